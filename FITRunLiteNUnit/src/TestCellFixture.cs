/*
 * Checks that a TestCell returns the Expected value it was given.
 */
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the TestCell.</summary>
	[TestFixture] public class TestCellFixture
	{
		/// <summary>
		/// Test the user level properties
		/// </summary>
		[Test] public void Properties()
		{
			// Set up the test data
			TestCell testcell = new TestCell();
			testcell.Expected = "567";

			// perform the test
			Assert.AreEqual( "567",  testcell.Expected,   "Expected" );
		}
	}
}
