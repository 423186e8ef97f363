/*
 * Stand-in for the research service class library's query packets (no registry serves it): reads
 * the query text and range start from the research pane's query packet, and writes the response
 * packet with its range and the results that a content or document writer holds.
 */
using System;
using System.Data;
using System.Xml;

namespace Microsoft.Samples.Office.ResearchService.Query
{
	public class QueryRequest
	{
		public string QueryText;
		public int RangeStartAt;
		internal string Domain, QueryId;

		internal QueryRequest(string queryXml)
		{
			XmlDocument packet = new XmlDocument();
			packet.LoadXml(queryXml);
			QueryText = Text(packet, "QueryText");
			int.TryParse(Text(packet, "StartAt"), out RangeStartAt);
			QueryId = Text(packet, "QueryId");
			Domain = (packet.GetElementsByTagName("Query", "urn:Microsoft.Search.Query")[0] as XmlElement)?.GetAttribute("domain");
		}

		static string Text(XmlDocument packet, string name)
		{
			XmlNodeList nodes = packet.GetElementsByTagName(name, "urn:Microsoft.Search.Query");
			return nodes.Count > 0 ? nodes[0].InnerText : "";
		}
	}

	public class QueryResponse
	{
		public int RangeStart, RangeCount, RangeTotalAvailable;
		ResponseWriter results;

		public void WriteResponse(ResponseWriter writer)
		{
			results = writer;
		}

		internal string ToXml(QueryRequest request)
		{
			ResponseWriter packet = new ResponseWriter("ResponsePacket", "urn:Microsoft.Search.Response");
			packet.Root.SetAttribute("revision", "1");
			XmlElement response = packet.Add(packet.Root, "Response");
			response.SetAttribute("domain", request.Domain);
			packet.Add(response, "QueryId", request.QueryId);
			XmlElement range = packet.Add(response, "Range");
			packet.Add(range, "StartAt", RangeStart.ToString());
			packet.Add(range, "Count", RangeCount.ToString());
			packet.Add(range, "TotalAvailable", RangeTotalAvailable.ToString());
			XmlElement found = packet.Add(range, "Results");
			if (results != null)
				found.AppendChild(packet.Doc.ImportNode(results.Root, true));
			packet.Add(response, "Status", "SUCCESS");
			return packet.Doc.OuterXml;
		}
	}

	/// <summary>Results in one of the response formats, built as the root element of a document.</summary>
	public class ResponseWriter
	{
		internal readonly XmlDocument Doc = new XmlDocument();
		internal readonly XmlElement Root;

		internal ResponseWriter(string root, string ns)
		{
			Root = (XmlElement)Doc.AppendChild(Doc.CreateElement(root, ns));
		}

		internal XmlElement Add(XmlElement parent, string name, string text = null)
		{
			XmlElement element = (XmlElement)parent.AppendChild(Doc.CreateElement(name, Root.NamespaceURI));
			if (text != null)
				element.InnerText = text;
			return element;
		}
	}

	public class ContentResponseWriter : ResponseWriter
	{
		public ContentResponseWriter() : base("Content", "urn:Microsoft.Search.Response.Content")
		{
		}

		/// <summary>A heading with the given text over what the sub-writer holds.</summary>
		public void WriteHeading(string text, bool collapsible, bool collapsed, ContentResponseWriter content)
		{
			XmlElement heading = Add(Root, "Heading");
			heading.SetAttribute("collapsible", collapsible ? "true" : "false");
			heading.SetAttribute("collapsed", collapsed ? "true" : "false");
			Add(heading, "Text", text);
			foreach (XmlNode node in content.Root.ChildNodes)
				heading.AppendChild(Doc.ImportNode(node, true));
		}

		/// <summary>A paragraph of plain text, or of content markup such as Char elements.</summary>
		public void WriteParagraph(string text, bool markup)
		{
			if (!markup)
			{
				Add(Root, "P", text);
				return;
			}
			// The markup's elements, such as Char, are read in the content namespace.
			XmlDocument paragraph = new XmlDocument();
			paragraph.LoadXml("<P xmlns=\"" + Root.NamespaceURI + "\">" + text + "</P>");
			Root.AppendChild(Doc.ImportNode(paragraph.DocumentElement, true));
		}

		public void WriteHorizontalLineSeparator()
		{
			Add(Root, "HorizontalRule");
		}

		/// <summary>
		/// One page of the table, pageSize rows from the 1-based row startAt, each row a name/value
		/// table of its columns. The flags and heading that no caller sets are accepted and ignored.
		/// </summary>
		public void WriteTable(DataTable table, bool columnNames, bool collapsible, bool collapsed, bool bold, bool markup, string heading, int pageSize, int startAt)
		{
			for (int row = startAt - 1; row < table.Rows.Count && row < startAt - 1 + pageSize; row++)
			{
				XmlElement tabular = Add(Root, "Tabular");
				foreach (DataColumn column in table.Columns)
				{
					XmlElement record = Add(tabular, "Record");
					if (columnNames)
						Add(record, "Name", column.ColumnName);
					Add(record, "Value", Convert.ToString(table.Rows[row][column]));
				}
			}
		}
	}

	public class DocumentResponseWriter : ResponseWriter
	{
		public DocumentResponseWriter() : base("Documents", "urn:Microsoft.Search.Response.Document")
		{
		}

		public void WriteItem(string title, string description)
		{
			XmlElement document = Add(Root, "Document");
			Add(document, "Title", title);
			Add(document, "Description", description);
		}
	}
}
