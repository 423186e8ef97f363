/*
 * Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel): only the types and
 * members that FITRunLite's Excel11 adapter calls. Workbooks are read for real, and read-only,
 * with ExcelDataReader; a sheet is 65536 rows by 256 columns and its cell values are given as
 * Excel's Value2 gives them (numbers as double, text as string, empty as null).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
	public enum XlReferenceStyle { xlA1 = 1 }
	public enum XlFindLookIn { xlValues = -4163 }
	public enum XlLookAt { xlWhole = 1 }
	public enum XlSearchOrder { xlByRows = 1 }
	public enum XlSearchDirection { xlNext = 1 }

	public class Application
	{
		private Workbooks m_Workbooks;
		/// <summary>What the last Find looked for; FindNext looks for it again, as in Excel.</summary>
		internal string FindWhat;

		public Application() { m_Workbooks = new Workbooks(this); }

		public Workbooks Workbooks { get { return m_Workbooks; } }
	}

	public class ApplicationClass : Application
	{
	}

	/// <summary>The open workbooks, in the order they were opened.</summary>
	public class Workbooks : IEnumerable
	{
		private Application m_App;
		internal List<Workbook> List = new List<Workbook>();

		internal Workbooks(Application app) { m_App = app; }

		public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }

		/// <summary>Reads every sheet of the file; the other arguments keep Excel's form and are not used.</summary>
		public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
			object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter,
			object Editable, object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
		{
			Workbook book = new Workbook(this, Filename.Substring(Filename.LastIndexOfAny(new char[] { '/', '\\' }) + 1));
			using (FileStream stream = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
			{
				do
				{
					List<object[]> rows = new List<object[]>();
					while (reader.Read())
					{
						object[] row = new object[reader.FieldCount];
						for (int col = 0; col < row.Length; col++)
						{
							object val = reader.GetValue(col);
							row[col] = (val is DateTime) ? ((DateTime)val).ToOADate() : val;
						}
						rows.Add(row);
					}
					book.Worksheets.List.Add(new Worksheet(m_App, reader.Name, rows));
				} while (reader.NextResult());
			}
			List.Add(book);
			return book;
		}
	}

	public class Workbook
	{
		private Workbooks m_Books;
		private string m_Name;
		private Sheets m_Sheets = new Sheets();

		internal Workbook(Workbooks books, string name) { m_Books = books; m_Name = name; }

		/// <summary>The file name without its folder.</summary>
		public string Name { get { return m_Name; } }

		public Sheets Worksheets { get { return m_Sheets; } }

		/// <summary>Nothing is ever written back; the workbook leaves the open workbooks.</summary>
		public void Close(object SaveChanges, object Filename, object RouteWorkbook)
		{
			m_Books.List.Remove(this);
		}
	}

	public class Sheets
	{
		internal List<Worksheet> List = new List<Worksheet>();

		public int Count { get { return List.Count; } }

		/// <summary>One-based, as in Excel.</summary>
		public object this[int index] { get { return List[index - 1]; } }
	}

	public class Worksheet
	{
		internal const int RowCount = 65536, ColCount = 256;
		internal Application App;
		private string m_Name;
		private List<object[]> m_Rows;

		internal Worksheet(Application app, string name, List<object[]> rows) { App = app; m_Name = name; m_Rows = rows; }

		public string Name { get { return m_Name; } }

		/// <summary>Its Count is the sheet's row count.</summary>
		public Range Rows { get { return new Range(this, 0, 0, RowCount - 1, 0); } }

		/// <summary>Its Count is the sheet's column count.</summary>
		public Range Columns { get { return new Range(this, 0, 0, 0, ColCount - 1); } }

		/// <summary>Takes an A1 address of one cell or of two cells joined by a colon, such as "A1:IV65536".</summary>
		public Range get_Range(object Cell1, object Cell2)
		{
			string[] ends = Cell1.ToString().Replace("$", "").Split(':');
			int[] first = ParseA1(ends[0]), last = ParseA1(ends[ends.Length - 1]);
			return new Range(this, first[0], first[1], last[0], last[1]);
		}

		/// <summary>Zero-based row and column of an address such as "AB12".</summary>
		private static int[] ParseA1(string a1)
		{
			int i = 0, col = 0;
			for (; i < a1.Length && Char.IsLetter(a1[i]); i++)
				col = col * 26 + Char.ToUpperInvariant(a1[i]) - 'A' + 1;
			return new int[] { Int32.Parse(a1.Substring(i)) - 1, col - 1 };
		}

		/// <summary>Null for an empty cell and for one outside the sheet.</summary>
		internal object GetValue(int row, int col)
		{
			return (row >= 0 && row < m_Rows.Count && col >= 0 && col < m_Rows[row].Length) ? m_Rows[row][col] : null;
		}

		internal int UsedRowCount { get { return m_Rows.Count; } }
	}

	/// <summary>A rectangle of cells, held as zero-based first and last row and column.</summary>
	public class Range
	{
		private Worksheet m_Sheet;
		private int m_Row1, m_Col1, m_Row2, m_Col2;

		internal Range(Worksheet sheet, int row1, int col1, int row2, int col2)
		{
			m_Sheet = sheet; m_Row1 = row1; m_Col1 = col1; m_Row2 = row2; m_Col2 = col2;
		}

		public Range Cells { get { return this; } }

		public int Count { get { return (m_Row2 - m_Row1 + 1) * (m_Col2 - m_Col1 + 1); } }

		/// <summary>The range moved by the given rows and columns.</summary>
		public Range get_Offset(int RowOffset, int ColumnOffset)
		{
			return new Range(m_Sheet, m_Row1 + RowOffset, m_Col1 + ColumnOffset, m_Row2 + RowOffset, m_Col2 + ColumnOffset);
		}

		/// <summary>The value of the range's first cell (only one-cell ranges are read).</summary>
		public object Value2 { get { return m_Sheet.GetValue(m_Row1, m_Col1); } }

		/// <summary>The absolute A1 address, such as $B$3 or $A$1:$IV$65536.</summary>
		public string get_Address(object RowAbsolute, object ColumnAbsolute, XlReferenceStyle ReferenceStyle, object External, object RelativeTo)
		{
			string first = Address(m_Row1, m_Col1);
			return (Count == 1) ? first : first + ":" + Address(m_Row2, m_Col2);
		}

		private static string Address(int row, int col)
		{
			string letters = "";
			for (int n = col + 1; n > 0; n = (n - 1) / 26)
				letters = (char)('A' + (n - 1) % 26) + letters;
			return "$" + letters + "$" + (row + 1);
		}

		/// <summary>
		/// Looks, row by row, for the first cell whose whole value equals What ignoring case,
		/// starting after the range's first cell and wrapping round to it. Null when none matches.
		/// </summary>
		public Range Find(object What, object After, object LookIn, object LookAt, object SearchOrder,
			XlSearchDirection SearchDirection, object MatchCase, object MatchByte, object SearchFormat)
		{
			m_Sheet.App.FindWhat = What.ToString();
			return Search(m_Row1, m_Col1);
		}

		/// <summary>Finds the last Find's value again after the given cell, wrapping round as Find does.</summary>
		public Range FindNext(object After)
		{
			Range after = (Range)After;
			return Search(after.m_Row1, after.m_Col1);
		}

		private Range Search(int afterRow, int afterCol)
		{
			Range first = null;
			int lastRow = Math.Min(m_Row2, m_Sheet.UsedRowCount - 1);
			for (int row = m_Row1; row <= lastRow; row++)
				for (int col = m_Col1; col <= m_Col2; col++)
				{
					object val = m_Sheet.GetValue(row, col);
					if (val == null || !String.Equals(val.ToString(), m_Sheet.App.FindWhat, StringComparison.OrdinalIgnoreCase))
						continue;
					Range hit = new Range(m_Sheet, row, col, row, col);
					if (row > afterRow || (row == afterRow && col > afterCol))
						return hit;
					if (first == null)
						first = hit;
				}
			return first;
		}
	}
}
