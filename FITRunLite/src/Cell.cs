/*
 * Wraps a raw cell value and renders it as text through the value's own ToString.
 */
using System;

namespace FITRunLite
{
	public class Cell
	{
		private Object m_Cell;

		public Cell(Object cell)
		{
			m_Cell = cell;
		}

		public override string ToString()
		{
			return m_Cell.ToString();
		}
	}
}
