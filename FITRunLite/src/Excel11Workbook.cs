/*
 * Wraps an Excel interop workbook as a SpreadsheetFile, exposing its name, its worksheets as
 * pages, and a close that discards unsaved changes.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace FITRunLite
{
	public class Excel11Workbook : SpreadsheetFile
	{
		Excel.Workbook m_workbook;

		public override string Name
		{
			get
			{
				return m_workbook.Name;
			}
		}

		public Excel11Workbook(Excel.Workbook book)
		{
			if(book==null)
				throw new ArgumentNullException("Excel11Workbook.Excel11Workbook() - book");

			m_workbook = book;
		}

		public override void Close()
		{
			m_workbook.Close(false, Type.Missing,Type.Missing);
		}

		public override SpreadsheetPage[] Pages
		{
			get
			{
				Excel11Worksheet[] sheets = new Excel11Worksheet[m_workbook.Worksheets.Count];
				for(int ws = 0; ws < m_workbook.Worksheets.Count; ws++)
					sheets[ws] = new Excel11Worksheet(m_workbook.Worksheets[ws+1] as Excel.Worksheet);
				return sheets;
			}
		}
	}
}
