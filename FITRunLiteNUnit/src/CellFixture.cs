/*
 * Checks that Cell.ToString returns its text whether the cell holds a string or a double, so
 * 101.11 comes back as "101.11".
 */
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the Cell.  (All this is pretty dull as 
	/// we cannot interact with the spreadsheet.)</summary>
	[TestFixture] public class CellFixture
	{
		/// <summary> Test we have a correct string implementation
		/// </summary>
		[Test] public void ToStringOutput()
		{
			Cell a = new Cell( "hello" );
			Assert.AreEqual( "hello", a.ToString() );
			
			Cell b = new Cell( 101.11 );
			Assert.AreEqual( "101.11", b.ToString() );
		}

	}
}
