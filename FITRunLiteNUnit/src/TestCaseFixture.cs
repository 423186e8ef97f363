/*
 * Tests TestCase. It checks the Name, DocRef and Method properties, then how Initialise turns a
 * three-row Table into a test definition. The first row gives Name from its second cell and Method
 * from its third, the second row gives the column names, and the remaining rows become test rows
 * of expected values. The TestCols and TestRows setters are then shown to replace their arrays.
 */
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the TestCase.</summary>
	[TestFixture] public class TestCaseFixture
	{
		/// <summary>
		/// Test the user level properties
		/// </summary>
		[Test] public void Properties()
		{
			// Set up the test data
			TestCase testdata = new TestCase();
			testdata.Name = "Name";
			testdata.DocRef = "DocRef";
			testdata.Method = "Method";

			// perform the test
			Assert.AreEqual( "Name",     testdata.Name,     "Name" );
			Assert.AreEqual( "DocRef",   testdata.DocRef,   "DocRef" );
			Assert.AreEqual( "Method",   testdata.Method,   "Method" );
		}
		
		/// <summary>
		/// Test the initialize function
		/// </summary>
		[Test] public void Initialize()
		{
			// create the headers
			string[] headers = new string[3];
			headers[0] = "one";
			headers[1] = "two";
			headers[2] = "three";

			// create the rows
			string[] row1 = new string[3];
			row1[0] = "four";
			row1[1] = "five";
			row1[2] = "six";

			string[] row2 = new string[3];
			row2[0] = "seven";
			row2[1] = "eight";
			row2[2] = "nine";

			// convert to string tables
			TableRow[] strings = new TableRow[3];
			strings[0] = new TableRow( headers );
			strings[1] = new TableRow( row1 );
			strings[2] = new TableRow( row2 );

			// Set up the test data
			Table table = new Table( strings, "testA" );

			// perform the test
			TestCase testdata = new TestCase();
			// With the rows {one, two, three}, {four, five, six} and {seven, eight, nine}, this
			// yields Name "two", Method "three", columns four/five/six, and one test row.
			testdata.Initialise( table );

			// check the testdata was parsed correctly
			Assert.AreEqual( "testA",    testdata.DocRef, "DocRef" );
			Assert.AreEqual( "two",      testdata.Name, "Name" );
			Assert.AreEqual( "three",    testdata.Method, "Method" );
			
			Assert.AreEqual( 3,          testdata.TestCols.Length, "three cols" );
			Assert.AreEqual( "four",     testdata.TestCols[0].Name, "col 1" );
			Assert.AreEqual( "five",     testdata.TestCols[1].Name, "col 2" );
			Assert.AreEqual( "six",      testdata.TestCols[2].Name, "col 3" );
			
			// change the columns
			TestCol[] newheadrow1 = new TestCol[1];
			newheadrow1[0] = new TestCol( "bye" );
			// The setter replaces the whole column array, so one column now stands in for three.
			testdata.TestCols = newheadrow1;
			Assert.AreEqual( "bye", testdata.TestCols[0].Name, "change cols" );

			// Three table rows give one test row, because the first two rows are used for the name
			// and the column headers.
			Assert.AreEqual( 1,          testdata.TestRows.Length, "one row" );
			Assert.AreEqual( "seven",    testdata.TestRows[0].TestCells[0].Expected, "cell 1" );
			Assert.AreEqual( "eight",    testdata.TestRows[0].TestCells[1].Expected, "cell 2" );
			Assert.AreEqual( "nine",     testdata.TestRows[0].TestCells[2].Expected, "cell 3" );
			
			// change the row count
			TestRow[] newrow = new TestRow[1];
			newrow[0] = new TestRow();
			// AddNewTestCell adds a cell whose Expected value is the given text.
			newrow[0].AddNewTestCell( "hi" );
			testdata.TestRows = newrow;
			Assert.AreEqual( "hi",  	testdata.TestRows[0].TestCells[0].Expected, "changed rows" );
		}

	}
}
