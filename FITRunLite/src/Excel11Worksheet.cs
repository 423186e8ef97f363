/*
 * Adapts an Excel worksheet to SpreadsheetPage and searches it for tag cells. FindFirstTag records
 * the first match, and FindNextTag then follows Excel's wrap-around search, stopping when it comes
 * back to that first address. FindFirstTag must therefore run before any FindNextTag on the same
 * sheet.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace FITRunLite
{
	public class Excel11Worksheet : SpreadsheetPage
	{
		Excel.Worksheet m_worksheet;
		SpreadsheetPageArea m_FirstTable = null;

		public override string Name
		{
			get
			{
				return m_worksheet.Name;
			}
		}

		public Excel11Worksheet(Excel.Worksheet sheet)
		{
			if(sheet==null)
				throw new ArgumentNullException("Excel11Worksheet.Excel11Worksheet() - sheet");

			m_worksheet = sheet;
		}

		public override SpreadsheetPageArea GetRangeAll()
		{
			// GetAddress takes zero-based indexes, so one less than the row and column counts
			// addresses the sheet's last cell, giving a range over the whole sheet.
			string addr = String.Format("A1:{0}", ExcelAdapter.GetAddress(m_worksheet.Rows.Count-1,m_worksheet.Columns.Count-1,false));
			Excel.Range range = m_worksheet.get_Range(addr, Type.Missing);
			Excel11Range retval = (range!=null)?new Excel11Range(range):null;
			return retval;
		}

		public override SpreadsheetPageArea FindFirstTag(string tag)
		{
			m_FirstTable = GetRangeAll().Find(tag);
			return (m_FirstTable!=null)?new Excel11Range(m_FirstTable):null;
		}

		public override SpreadsheetPageArea FindNextTag(SpreadsheetPageArea previous)
		{
			if(m_FirstTable==null)
				throw new InvalidOperationException("Excel11Worksheet.FindNextTag(): invoked before FindFirstTag");

			SpreadsheetPageArea table = null;

			Excel11Range range = previous as Excel11Range;
			if(range!=null)
			{
				SpreadsheetPageArea newTable = GetRangeAll().FindNext(range);
				// Excel's FindNext wraps to the top after the last match, so reaching the first
				// match's address again means every tag has been seen and null is returned.
				if(newTable.GetAddress()!=m_FirstTable.GetAddress())
					table = new Excel11Range(newTable);
			}

			return table;
		}
	}
}
