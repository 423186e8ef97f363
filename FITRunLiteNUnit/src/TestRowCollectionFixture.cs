/*
 * Checks that the row collection keeps rows in the order added, replaces a row by index, empties
 * on Clear and copies into an array in order. Each row is told apart by the Expected text of its
 * only cell.
 */
using System;

using NUnit.Framework;

using FITRunLite;

namespace FITRunLiteNUnit
{
	
	[TestFixture]
	public class TestRowCollectionFixture
	{
		private TestRowCollection m_TestRows;

		[SetUp]
		public void Setup()
		{
			m_TestRows = new TestRowCollection();
			// Each row holds a single cell, so TestCells[0].Expected is the only value that
			// identifies it in the assertions below.
			TestRow td1 = new TestRow();
			td1.AddNewTestCell("one");
			m_TestRows.Add(td1);

			TestRow td2 = new TestRow();
			td2.AddNewTestCell("two");
			m_TestRows.Add(td2);

			TestRow td3 = new TestRow();
			td3.AddNewTestCell("three");
			m_TestRows.Add(td3);
		}

		[Test]
		public void Index()
		{
			Assert.AreEqual(3, m_TestRows.Count);
			Assert.AreEqual("one", m_TestRows[0].TestCells[0].Expected, "testA");
			Assert.AreEqual("two", m_TestRows[1].TestCells[0].Expected, "testB");
			Assert.AreEqual("three", m_TestRows[2].TestCells[0].Expected, "testC");

			TestRow td = new TestRow();
			td.AddNewTestCell("four");
			// Setting index 1 makes the new row, with cell "four", the one read back at that
			// position.
			m_TestRows[1] = td;
			Assert.AreEqual("four", m_TestRows[1].TestCells[0].Expected, "testD");

			m_TestRows.Clear();
			Assert.AreEqual(0, m_TestRows.Count);
		}

		[Test]
		public void CopyTo()
		{
			TestRow[] tds = new TestRow[3];
			Assert.IsNull(tds[0], " tests-A");
			Assert.IsNull(tds[1], " tests-B");
			Assert.IsNull(tds[2], " tests-C");

			m_TestRows.CopyTo(tds);
			Assert.AreEqual("one", tds[0].TestCells[0].Expected, "testA");
			Assert.AreEqual("two", tds[1].TestCells[0].Expected, "testB");
			Assert.AreEqual("three", tds[2].TestCells[0].Expected, "testC");
		}
	}
}
