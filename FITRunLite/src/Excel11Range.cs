/*
 * Wraps an Excel Range as a SpreadsheetPageArea, giving single-cell value lookup at an offset, A1
 * addresses and tag search over the range. The copy constructor shares the same underlying Range
 * rather than creating a new one.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace FITRunLite
{
	public class Excel11Range : SpreadsheetPageArea
	{
		Excel.Range m_Range;

		public Excel11Range(Excel.Range range)
		{
			if(range==null)
				throw new ArgumentNullException("Excel11Range.Excel11Range() - range");

			m_Range = range;
		}

		public Excel11Range(SpreadsheetPageArea area)
		{
			Excel11Range range = area as Excel11Range;
			if(range==null)
				throw new ArgumentNullException("Excel11Range.Excel11Range() - area");

			m_Range = range.m_Range;
		}

		public override Cell GetCellAtOffset(int row, int col)
		{
			// Offsets are taken from a single anchor cell, such as a found tag, so a multi-cell
			// range is refused; an empty target cell yields null.
			if(m_Range.Cells.Count>1)
				throw new InvalidOperationException("Excel11Range.GetCellAtOffset(): range has more than one cell");

			Object val = m_Range.get_Offset(row, col).Value2;
			return (val!=null)?new Cell(val):null;
		}

		public override string GetAddress()
		{
			// Uses Excel's default absolute form, such as $B$3, which the worksheet compares
			// against its first match to detect wrap-around.
			return m_Range.get_Address(Type.Missing,
										Type.Missing,
										Excel.XlReferenceStyle.xlA1,
										Type.Missing,
										Type.Missing);
		}

		public override SpreadsheetPageArea Find(string tag)
		{
			// Matches whole cell values rather than formulas or partial text, scanning row by row
			// forward and ignoring case.
			Excel.Range found = m_Range.Find(tag,
											Type.Missing,
											Excel.XlFindLookIn.xlValues,
											Excel.XlLookAt.xlWhole,
											Excel.XlSearchOrder.xlByRows,
											Excel.XlSearchDirection.xlNext,
											false,
											Type.Missing,
											Type.Missing);
			Excel11Range retval = (found!=null)?new Excel11Range(found):null;

			return retval;
		}

		public override SpreadsheetPageArea FindNext(SpreadsheetPageArea previous)
		{
			Excel11Range next = null;

			Excel11Range previousRange = previous as Excel11Range;
			if(previousRange!=null)
			{
				// Excel's FindNext reuses the settings of the preceding Find on this range and
				// starts after the previous match.
				next = new Excel11Range(m_Range.FindNext(previousRange.m_Range));
			}

			return next;
		}
	}
}
