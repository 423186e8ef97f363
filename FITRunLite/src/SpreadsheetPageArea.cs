/*
 * Abstract range of cells offering offset cell reads, an address string and tag search,
 * implemented for Excel by Excel11Range.
 */
using Excel = Microsoft.Office.Interop.Excel;

namespace FITRunLite
{
	public abstract class SpreadsheetPageArea
	{
		protected SpreadsheetPageArea()
		{
		}

		public abstract Cell GetCellAtOffset(int row, int col);
		public abstract string GetAddress();
		public abstract SpreadsheetPageArea Find(string tag);
		public abstract SpreadsheetPageArea FindNext(SpreadsheetPageArea previous);
	}
}
