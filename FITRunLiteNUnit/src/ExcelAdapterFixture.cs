/*
 * Checks ExcelAdapter.GetAddress, which turns a zero-based row and column into a cell address,
 * with dollar signs when the third argument is true. Columns run A–Z and then AA–ZZ. Column 701
 * (ZZ) is the last one accepted, and 702 throws.
 */
using NUnit.Framework;
using System;
using System.Windows.Forms;
using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class ExcelAdapterFixture
	{
		[Test]
		public void GetAddress()
		{
			Assert.AreEqual("A1",  ExcelAdapter.GetAddress(0,0, false), 	"0,0");
			Assert.AreEqual("$A$1",  ExcelAdapter.GetAddress(0,0, true), 	"0,0");
			Assert.AreEqual("B1",  ExcelAdapter.GetAddress(0,1, false), 	"0,1");
			Assert.AreEqual("C1",  ExcelAdapter.GetAddress(0,2, false), 	"0,2");
			Assert.AreEqual("Y1",  ExcelAdapter.GetAddress(0,24, false), 	"0,24");
			Assert.AreEqual("Z1",  ExcelAdapter.GetAddress(0,25, false), 	"0,25");
			Assert.AreEqual("AA1",  ExcelAdapter.GetAddress(0,26, false), 	"0,26");
			Assert.AreEqual("AZ1",  ExcelAdapter.GetAddress(0,51, false), 	"0,51");
			Assert.AreEqual("BA1",  ExcelAdapter.GetAddress(0,52, false), 	"0,52");
			// Two-letter columns start at 26. For 53: 53 − 26 = 27 = 1 × 26 + 1, which gives B and
			// then B.
			Assert.AreEqual("BB1",  ExcelAdapter.GetAddress(0,53, false), 	"0,53");
			Assert.AreEqual("ZZ1",  ExcelAdapter.GetAddress(0,701, false), 	"0,701");
			try
			{
				ExcelAdapter.GetAddress(0,702, false);
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				// Only the first 13 characters of the message are compared. If nothing is thrown,
				// the "should not be thrown" exception is caught here and fails this check.
				Assert.AreEqual("Specified arg", e.Message.Substring(0, 13), "out of range");
			}

			// Rows are zero-based as well, so row 9 is written as 10.
			Assert.AreEqual("A2",  ExcelAdapter.GetAddress(1,0, false), 	"1,0");
			Assert.AreEqual("A10",  ExcelAdapter.GetAddress(9,0, false), 	"9,0");
			Assert.AreEqual("A11",  ExcelAdapter.GetAddress(10,0, false), 	"10,0");
			Assert.AreEqual("AA10",  ExcelAdapter.GetAddress(9,26, false), 	"9,26");
			Assert.AreEqual("AA11",  ExcelAdapter.GetAddress(10,26, false), "9,26");
		}

	}
}
