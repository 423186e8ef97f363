/*
 * Tests Spreadsheet with MockSpreadsheetApp standing in for the spreadsheet program.
 * MockSpreadsheetApp.p_OpenCnt is a static count of open files, and it must be zero before and
 * after each read, so every read must close what it opens. The mock reports five sheets for
 * "testfile", while "BadFile" produces an error through MockProgram rather than an exception.
 * GetTableDimension and MakeTable are checked against a 3 by 4 mock area, and GetTables runs on
 * the first sheet name found.
 */
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the SpreadSheet.</summary>
	[TestFixture] public class SpreadSheetFixture
	{

		/// <summary>
		/// Test the GetTestSuiteNames() method for a valid document
		/// </summary>
		[Test] public void GetTestSuiteNames()
		{
			// it is imperative that the app object is called before IsWorksheetAvailable
			// is called because of the way it interacts with the Mock version
			Assert.AreEqual( 0, MockSpreadsheetApp.p_OpenCnt, "no open files" );
			// The app object is created before any worksheet query, as the mock requires.
			Spreadsheet sheet = new Spreadsheet( new MockSpreadsheetApp() );

			// get the # of available worksheets
			string[] suitenames = sheet.GetTestSuiteNames( "testfile" );
			Assert.AreEqual( 5, suitenames.Length, "five pages" );
			Assert.AreEqual( 0, MockSpreadsheetApp.p_OpenCnt, "no open files" );
		}

		[Test] public void GetTestSuiteNamesBad()
		{
			// it is imperative that the app object is called before IsWorksheetAvailable
			// is called because of the way it interacts with the Mock version
			Assert.AreEqual( 0, MockSpreadsheetApp.p_OpenCnt, "no open files" );
			// An error is recorded first, so the assert after the read proves that
			// GetTestSuiteNames replaced it with its own message.
			MockProgram.Instance.ErrorMsg( "ErrorMsg()", "This is an error!" );
			Assert.AreEqual( "ErrorMsg(): This is an error!", MockProgram.Instance.MockGetErrorMsg(), "Error message" );
			Spreadsheet sheet = new Spreadsheet( new MockSpreadsheetApp() );

			// get the available worksheet
			string[] suitenames = sheet.GetTestSuiteNames( "BadFile" );
			Assert.AreEqual( "Spreadsheet.GetTestSuiteNames(): Bad File", MockProgram.Instance.MockGetErrorMsg(), "Bad file error MockSpreadsheetFile" );
			Assert.AreEqual( 0, MockSpreadsheetApp.p_OpenCnt, "no open files" );
		}

		[Test] public void GetTableDimension()
		{
			// mock a pagearea
			MockSpreadsheetPageArea area = new MockSpreadsheetPageArea( 3, 4 );
			Spreadsheet sheet = new Spreadsheet( new MockSpreadsheetApp() );

			// be the gods and determine the extent of the testdata areas
			Assert.AreEqual( 2, sheet.GetTableDimension( area, true ),  "third row, first col is null" );
			Assert.AreEqual( 3, sheet.GetTableDimension( area, false ), "fourth col, second row is null" );
		}

		[Test] public void MakeTable()
		{
			// mock a pagearea
			MockSpreadsheetPageArea area = new MockSpreadsheetPageArea( 3, 4 );
			Spreadsheet sheet = new Spreadsheet( new MockSpreadsheetApp() );

			// be the gods and determine the extent of the testdata areas
			Table table = sheet.MakeTable( area );
			Assert.AreEqual( 2, table.RowCnt,   "two rows" );
			Assert.AreEqual( 3, table.ColCnt,   "three columns" );
			// DocRef records where the table starts in the sheet.
			Assert.AreEqual( "$1$A", table.DocRef,  "address" );
		}

		// test somewhat integrated test of spreadsheet procesesing
		[Test] public void GetTables()
		{
			// it is imperative that the app object is called before IsWorksheetAvailable
			// is called because of the way it interacts with the Mock version
			Assert.AreEqual( 0, MockSpreadsheetApp.p_OpenCnt, "no open files" );
			Spreadsheet sheet = new Spreadsheet( new MockSpreadsheetApp() );

			// get the # of available worksheets
			string[] suitenames = sheet.GetTestSuiteNames( "testfile" );
			Assert.AreEqual( 5, suitenames.Length, "five pages" );
			Assert.AreEqual( 0, MockSpreadsheetApp.p_OpenCnt, "no open files" );

			// test the first worksheet
			Table[] tables = sheet.GetTables( "testfile", suitenames[0] );
			Assert.AreEqual( 1, tables.Length, "one table found in first worksheet" );
		}

	}
}
