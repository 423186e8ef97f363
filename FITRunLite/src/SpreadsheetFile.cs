/*
 * Abstract workbook with a name, a close operation and its pages, implemented for Excel by
 * Excel11Workbook.
 */
using Excel = Microsoft.Office.Interop.Excel;

namespace FITRunLite
{
	public abstract class SpreadsheetFile
	{
		protected SpreadsheetFile()
		{
		}

		public abstract string Name
		{
			get;
		}

		public abstract void Close();

		public abstract SpreadsheetPage[] Pages
		{
			get;
		}
	}
}
