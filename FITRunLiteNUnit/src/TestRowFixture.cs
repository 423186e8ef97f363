/*
 * Checks that a test row builds its cells one at a time and that assigning a cell array replaces
 * them. A further method turns a table's rows into test rows.
 */
using NUnit.Framework;

using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class TestRowFixture
	{

		[Test]
		public void Properties()
		{
			TestRow testRow = new TestRow();
			// Each call appends one cell whose Expected value is the given text, so three calls
			// give three cells in call order.
			testRow.AddNewTestCell("one");
			testRow.AddNewTestCell("two");
			testRow.AddNewTestCell("three");
			Assert.AreEqual(3, testRow.TestCells.Length, "three cells");
			Assert.AreEqual("one", testRow.TestCells[0].Expected, "one");
			Assert.AreEqual("two", testRow.TestCells[1].Expected, "two");
			Assert.AreEqual("three", testRow.TestCells[2].Expected, "three");

			TestCell[] cells = new TestCell[1];
			cells[0] = new TestCell();
			cells[0].Expected = "four";
			// Assigning the array replaces the cells outright: afterwards index 0 holds "four"
			// instead of "one".
			testRow.TestCells = cells;
			Assert.AreEqual("four", testRow.TestCells[0].Expected, "four");
		}

		[Test]
		public void ProcessRows()
		{
			string[] vals1 = new string[3]{"one", "two", "three"};
			string[] vals2 = new string[3]{"four", "five", "six"};
			string[] vals3 = new string[3]{"seven", "eight", "nine"};
			TableRow[] rows = new TableRow[3]{ new TableRow (vals1),
											   new TableRow(vals2),
											   new TableRow(vals3) };
			Table table = new Table(rows, "testA");
			TestRow[] tds = TestRow.ProcessRows(table);

			Assert.AreEqual("seven", tds[0].TestCells[0].Expected, "1");
			Assert.AreEqual("eight", tds[0].TestCells[1].Expected, "2");
			Assert.AreEqual("nine", tds[0].TestCells[2].Expected, "3");
			Assert.AreEqual(3, tds[0].TestCells.Length, "-");
		}
	}
}
