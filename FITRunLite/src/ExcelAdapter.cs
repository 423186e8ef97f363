/*
 * Converts zero-based row and column indexes into an A1-style cell address, optionally absolute,
 * for columns up to ZZ.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace FITRunLite
{
	/// <summary>
	/// Provides Excel specific helpers such as A1 style cell address generation.
	/// </summary>
	public class ExcelAdapter
	{
		public static string GetAddress(int row, int col, bool absolute)
		{
			// 701 is the zero-based index of ZZ, the last column that two letters can name.
			if(col>26*26+25)
				throw new ArgumentOutOfRangeException("ExcelAdapter.GetAddress(): Col > 701");

			char c1 = 'A';
			char c2 = ' ';

			int colA1 = 1;
			// Counts columns one at a time, resetting the last letter to A and advancing the first
			// letter every 26 columns. For example, col 27 gives AB, and with row 4 and absolute
			// set the result is $AB$5.
			while(colA1<(col+1))
			{
				if(colA1%26!=0)
					c1++;
				else
				{
					c1 = 'A';
					if(c2==' ')
						c2 = 'A';
					else
						c2++;
				}

				colA1++;
			}
			string column = (c2==' ')?String.Format("{0}", c1):String.Format("{0}{1}", c2, c1);

			string abs = (absolute?"${0}${1}":"{0}{1}");

			return String.Format(abs, column, row+1);
		}
	}
}
