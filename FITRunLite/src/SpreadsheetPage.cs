/*
 * Abstract sheet with a name, a whole-sheet area and tag search; FindNextTag is meant to follow
 * FindFirstTag, which Excel11Worksheet enforces.
 */
using Excel = Microsoft.Office.Interop.Excel;

namespace FITRunLite
{
	public abstract class SpreadsheetPage
	{
		protected SpreadsheetPage()
		{
		}

		public abstract string Name
		{
			get;
		}

		public abstract SpreadsheetPageArea GetRangeAll();
		public abstract SpreadsheetPageArea FindFirstTag(string tag);
		public abstract SpreadsheetPageArea FindNextTag(SpreadsheetPageArea previous);
	}
}
