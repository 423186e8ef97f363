/*
 * Tests TableRow over a three-string array that Setup rebuilds before each test. The tests check
 * the column count and reading cells by index.
 */
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Class for testing TableRow class.</summary>
	[TestFixture] public class TableRowFixture
	{
		private string[] m_cells;

		[SetUp] public void Setup()
		{
			m_cells = new string[3];
			m_cells[0] = "one";
			m_cells[1] = "two";
			m_cells[2] = "three";
		}

		/// <summary>
		/// Test the column count 
		/// </summary>
		[Test] public void GetColCnt()
		{
			// Set up the test data
			TableRow row = new TableRow( m_cells );

			// perform the test
			Assert.AreEqual( 3, row.GetColCnt(), "3 cols" );
		}
				
		/// <summary>
		/// Test the cell access
		/// </summary>
		[Test] public void GetCell()
		{
			// Set up the test data
			TableRow row = new TableRow( m_cells );

			// perform the test
			Assert.AreEqual( "one",    row.GetCell( 0 ), "one" );
			Assert.AreEqual( "two",    row.GetCell( 1 ), "two" );
			Assert.AreEqual( "three",  row.GetCell( 2 ), "three" );
			// An index one past the end returns null instead of throwing, so callers can probe
			// past the last column.
			Assert.IsNull( row.GetCell( 3 ), "null" );
		}
	}
}
