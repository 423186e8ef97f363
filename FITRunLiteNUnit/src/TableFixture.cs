/*
 * Tests Table, which is built from an array of TableRow and a document reference. Setup makes a
 * five-slot row array whose slots start as null. The Properties test uses the array unfilled, and
 * GetCell fills every slot with the same three-cell row.
 */
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Class for testing Table class.</summary>
	[TestFixture] public class TableFixture
	{
		private TableRow[]  m_rows;
		private string[] m_cells;

		[SetUp] public void Setup()
		{
			m_cells = new string[3];
			m_cells[0] = "one";
			m_cells[1] = "two";
			m_cells[2] = "three";

			m_rows = new TableRow[5];
		}

		/// <summary>
		/// Test the user level properties
		/// </summary>
		[Test] public void Properties()
		{
			// Set up the test data
			Table table = new Table( m_rows, "testA" );

			// perform the test
			Assert.AreEqual( "testA",   table.DocRef,   "docref" );
			Assert.AreEqual( 5,         table.RowCnt,   "rows" );
			// RowCnt is the array length even when every row is null, and with no real row ColCnt
			// is 0.
			Assert.AreEqual( 0,         table.ColCnt,   "cols" );
		}

		/// <summary>
		/// Test table access
		/// </summary>
		[Test] public void GetCell()
		{
			int cnt = 0;
			while ( cnt < 5 )
			{
				// Each slot gets its own TableRow over the same strings, so each row reads "one",
				// "two", "three".
				m_rows[cnt] = new TableRow( m_cells );
				cnt++;
			}

			// Set up the test data
			Table table = new Table( m_rows, "testA" );

			// perform the test
			Assert.AreEqual( 3,      table.ColCnt,  "cols" );
			Assert.AreEqual( "one",    table.GetCell( 0, 0 ), "0,0" );
			Assert.AreEqual( "one",    table.GetCell( 1, 0 ), "1,0" );
			Assert.AreEqual( "one",    table.GetCell( 2, 0 ), "2,0" );
			Assert.AreEqual( "one",    table.GetCell( 3, 0 ), "3,0" );
			Assert.AreEqual( "one",    table.GetCell( 4, 0 ), "4,0" );
			// Row 5 is past the last row and column 3 is past the last column, and both give null
			// instead of throwing.
			Assert.IsNull( table.GetCell( 5, 0 ),"5,0" );
			Assert.AreEqual( "one",    table.GetCell( 2, 0 ), "2,0" );
			Assert.AreEqual( "two",    table.GetCell( 2, 1 ), "2,1" );
			Assert.AreEqual( "three",  table.GetCell( 2, 2 ), "2,2" );
			Assert.IsNull( table.GetCell( 2, 3 ), "2,3" );
		}
	}
}
