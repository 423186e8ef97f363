/*
 * Grid of strings where cell (i, j) reads "R{i}C{j}", except for two cells left null, for which
 * GetCellAtOffset returns null. For the 5-by-8 area, (2, 3) gives "R2C3", while (4, 0) and (1, 7)
 * give null.
 */
using System;
using FITRunLite;

namespace FITRunLiteNUnit
{
	public class MockSpreadsheetPageArea : SpreadsheetPageArea
	{
		private string[][] m_cells;
		public MockSpreadsheetPageArea(int rows, int cols)
		{
			// At least two rows are needed because row 1 receives a null. With 2 rows and 1
			// column, both nulls land on the same cell (1, 0).
			if ((rows < 2) || (cols < 1))
				throw(new System.Exception("MockSpreadsheetPageArea - ctor, rows must be >= 2 and cols must be >= 1"));
			m_cells = new string[rows][];
			for (int i = 0; i < rows; i++)
			{
				m_cells[i] = new string[cols];
				for (int j = 0; j < cols; j++)
					m_cells[i][j] = String.Format("R{0}C{1}",i,j);
			}
			// insert a null in the bottom LHS corner
			m_cells[rows-1][0] = null;
			// insert a null in the second row RHS cell (for NullString/String match test)
			m_cells[1][cols-1] = null;
		}
		public override SpreadsheetPageArea Find(string tag) {return null;} // not used
		public override SpreadsheetPageArea FindNext(SpreadsheetPageArea previous) {return null;} // not used
		public override Cell GetCellAtOffset(int row, int col)
		{
			return ((m_cells[row][col] != null) ? new Cell(m_cells[row][col]) : null);
		}
		public override string GetAddress()
		{
			return "$1$A";
		}
		public MockSpreadsheetPageArea MockGetFirst()
		{
			return new MockSpreadsheetPageArea(5,8);
		}
	} // class MockSpreadsheetPageArea

} // namespace
