/*
 * Opens a sample workbook through Excel11Adapter and checks how tagged tables are found.
 * Worksheets come back in order, FindFirstTag returns the first area headed by the tag, and
 * FindNextTag continues from a previous area and returns null once none remain. Each area reports
 * its absolute address and reads cells relative to the tag cell. The test needs the product
 * installed and the sample workbook at the given path.
 */
using FITRunLite;
using NUnit.Framework;
using System.Windows.Forms;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class Excel11AdapterFixture
	{
		[Test]
		public void IsInstalled()
		{
			Assert.AreEqual("Excel11", 			 Excel11Adapter.ProductName, "name of product");
			// Fails on any machine where the adapter reports the product as absent.
			Assert.IsTrue(Excel11Adapter.Instance.IsInstalled(), "product installed on this PC");
		}

		[Test]
		public void CheckExcel11Adapter()
		{
			SpreadsheetFile file = Excel11Adapter.Instance.OpenFile(Samples.Dir + "\\UnitTest.xls");
			try
			{
				Assert.AreEqual("$TEST$", Spreadsheet.TableTag);

				Assert.AreEqual(file.Name, 			"UnitTest.xls",	"Book has been opened");
				Assert.AreEqual(3,		file.Pages.Length, 				"Book has three worksheets");

	            SpreadsheetPage[] sheets = file.Pages;
				Assert.AreEqual("A",	sheets[0].Name,					"first worksheet is A");
				Assert.AreEqual("B",	sheets[1].Name,					"second worksheet is B");
				Assert.AreEqual("C",	sheets[2].Name,					"third worksheet is C");

				SpreadsheetPage sheetA = sheets[0];

				//check first table
				SpreadsheetPageArea page1 = sheetA.FindFirstTag(Spreadsheet.TableTag);
				// The area's address is the tag cell itself, written as an absolute address with
				// dollar signs.
				Assert.AreEqual("$B$3",		page1.GetAddress(),			"address for table1");
				// Offset (0,0) is the tag cell, so it reads back the tag text.
				Assert.AreEqual("$TEST$",	page1.GetCellAtOffset(0,0).ToString());
				Assert.AreEqual("100",		page1.GetCellAtOffset(1,0).ToString());
				Assert.AreEqual("2",		page1.GetCellAtOffset(1,1).ToString());
				Assert.AreEqual("3",		page1.GetCellAtOffset(1,2).ToString());
				Assert.AreEqual("4",		page1.GetCellAtOffset(1,3).ToString());
				Assert.AreEqual("5",		page1.GetCellAtOffset(2,0).ToString());
				Assert.AreEqual("6.666",	page1.GetCellAtOffset(2,1).ToString());
				Assert.AreEqual("7",		page1.GetCellAtOffset(2,2).ToString());
				Assert.AreEqual("8",		page1.GetCellAtOffset(2,3).ToString());

				// check second table
				SpreadsheetPageArea page2 = sheetA.FindNextTag(page1);
				// Tables are found in row order: B3, then D9, then B16.
				Assert.AreEqual("$D$9",		page2.GetAddress(),			"address for table2");
				Assert.AreEqual("$TEST$",	page2.GetCellAtOffset(0,0).ToString());
				Assert.AreEqual("200",		page2.GetCellAtOffset(1,0).ToString());

				// check third table
				SpreadsheetPageArea page3 = sheetA.FindNextTag(page2);
				Assert.AreEqual("$B$16",	page3.GetAddress(),			"address for table3");
				Assert.AreEqual("$TEST$",	page3.GetCellAtOffset(0,0).ToString());
				Assert.AreEqual("300",		page3.GetCellAtOffset(1,0).ToString());

				// check fourth table
				SpreadsheetPageArea page4 = sheetA.FindNextTag(page3);
				// Once no tag follows, FindNextTag returns null rather than starting again at the
				// first table.
				Assert.IsNull(				page4,						"no table4");

				// check sheet B
				SpreadsheetPage			sheetB = sheets[1];
				Assert.IsNull(sheetB.FindFirstTag(Spreadsheet.TableTag),			"no tables in sheet B");

				// check sheet C
				SpreadsheetPage			sheetC = sheets[2];
				SpreadsheetPageArea pageC1 = sheetC.FindFirstTag(Spreadsheet.TableTag);
				Assert.AreEqual("$E$8",		pageC1.GetAddress(),		"address for table4");
				Assert.AreEqual("$TEST$",	pageC1.GetCellAtOffset(0,0).ToString());
				Assert.AreEqual("a",		pageC1.GetCellAtOffset(0,1).ToString());
				Assert.AreEqual("b",		pageC1.GetCellAtOffset(0,2).ToString());
				// An offset past the table's last cell, or a negative offset, gives null.
				Assert.IsNull(				pageC1.GetCellAtOffset(0,3));
				Assert.IsNull(				pageC1.GetCellAtOffset(-1,-1));
			}
			finally
			{
				// Releases the workbook whether or not an assertion above has failed.
				file.Close();
			}
		}
	}
}
