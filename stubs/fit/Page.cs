/*
 * Stand-in for the FIT framework for .NET: an HTML page split into its tables, rows and cells
 * (<table>, <tr>, <td>/<th>, any case, attributes kept). Everything outside the cells is kept as
 * it was, so ToString gives the page back with the cells as the fixtures marked them.
 */
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace fit
{
	public class Cell
	{
		public string Tag = "<td>", Body = "";

		public string Text => WebUtility.HtmlDecode(Regex.Replace(Body, "<[^>]*>", "")).Trim();

		/// <summary>Marks the cell as pass, fail, error or ignore and appends a note to its body.</summary>
		public void Mark(string kind, string note)
		{
			string colour = kind == "pass" ? "#cfffcf" : kind == "fail" ? "#ffcfcf" : kind == "error" ? "#ffffcf" : "#efefef";
			Tag = Regex.Replace(Tag, @"\s(class|bgcolor)\s*=\s*(""[^""]*""|'[^']*'|[^\s>]*)", "", RegexOptions.IgnoreCase);
			Tag = Tag.Insert(Tag.Length - 1, " class=\"" + kind + "\" bgcolor=\"" + colour + "\"");
			Body += note;
		}
	}

	public class Table
	{
		public List<List<Cell>> Rows = new List<List<Cell>>();
		/// <summary>Rows added by a fixture, written just before the table's end tag.</summary>
		public StringBuilder Tail = new StringBuilder();
	}

	public class Page
	{
		List<object> m_Parts = new List<object>();
		public List<Table> Tables = new List<Table>();

		public Page(string html)
		{
			Table table = null;
			List<Cell> row = null;
			Cell cell = null;
			int pos = 0;
			foreach (Match m in Regex.Matches(html, @"<(/?)(table|tr|td|th)\b[^>]*>", RegexOptions.IgnoreCase))
			{
				string before = html.Substring(pos, m.Index - pos), tag = m.Groups[2].Value.ToLowerInvariant();
				bool close = m.Groups[1].Length > 0;
				pos = m.Index + m.Length;
				if (cell != null)
					cell.Body += before;
				else
					m_Parts.Add(before);
				cell = null;
				if (!close && (tag == "td" || tag == "th") && row != null)
				{
					row.Add(cell = new Cell { Tag = m.Value });
					m_Parts.Add(cell);
					continue;
				}
				if (!close && tag == "table")
					Tables.Add(table = new Table());
				else if (!close && tag == "tr" && table != null)
					table.Rows.Add(row = new List<Cell>());
				else if (close && tag == "tr")
					row = null;
				else if (close && tag == "table" && table != null)
				{
					m_Parts.Add(table);
					table = null;
					row = null;
				}
				m_Parts.Add(m.Value);
			}
			m_Parts.Add(html.Substring(pos));
		}

		public override string ToString()
		{
			StringBuilder html = new StringBuilder();
			foreach (object part in m_Parts)
				html.Append(part is Cell c ? c.Tag + c.Body : part is Table t ? t.Tail.ToString() : (string)part);
			return html.ToString();
		}
	}
}
