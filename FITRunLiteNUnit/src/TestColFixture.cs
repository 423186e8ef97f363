/*
 * Tests TestCol. It checks the Name property, and it checks that the static ProcessHeaders reads
 * column names from a two-row Table.
 */
using FITRunLite;

using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the TestCol.</summary>
	[TestFixture] public class TestColFixture
	{
		/// <summary>
		/// Test the user level properties
		/// </summary>
		[Test] public void Properties()
		{
			// Set up the test data
			TestCol col = new TestCol();
			col.Name = "Name";

			// perform the test
			Assert.AreEqual( "Name",     col.Name,     "Name" );
		}

		/// <summary>
		/// Test the extraction of the headers
		/// </summary>
		[Test] public void ProcessHeaders()
		{
			// create the headers
			string[] headers = new string[3];
			headers[0] = "one";
			headers[1] = "two";
			headers[2] = "three";

			// create the row of data
			string[] row1 = new string[3];
			row1[0] = "four";
			row1[1] = "five";
			row1[2] = "six";

			// convert to string tables
			TableRow[] strings = new TableRow[2];
			strings[0] = new TableRow( headers );
			strings[1] = new TableRow( row1 );

			// create the table we are interested in
			Table table = new Table( strings, "testA" );

			// perform the test
			TestCol[] namerow = TestCol.ProcessHeaders( table );
			Assert.AreEqual( "four",       namerow[0].Name, "1" );
			Assert.AreEqual( "five",       namerow[1].Name, "2" );
			Assert.AreEqual( "six",        namerow[2].Name, "3" );
		}
	}
}
