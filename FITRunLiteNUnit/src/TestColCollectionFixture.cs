/*
 * Checks that the column collection keeps columns in the order they were added, lets an index
 * replace one in place, empties on Clear and copies into an array in the same order.
 */
using System;
using NUnit.Framework;

using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class TestColCollectionFixture
	{
		private TestColCollection m_TestCols;

		[SetUp]
		public void Setup()
		{
			// SetUp runs before each test, so every test starts from three columns. The first gets
			// its name through the property and the others through the constructor, so both paths
			// are covered.
			m_TestCols = new TestColCollection();
			TestCol col1 = new TestCol();
			col1.Name = "one";
			m_TestCols.Add(col1);

			TestCol col2 = new TestCol("two");
			m_TestCols.Add(col2);

			TestCol col3 = new TestCol("three");
			m_TestCols.Add(col3);
		}

		[Test]
		public void Index()
		{
			Assert.AreEqual(3, m_TestCols.Count);
			Assert.AreEqual("one", m_TestCols[0].Name, "testA");
			Assert.AreEqual("two", m_TestCols[1].Name, "testB");
			Assert.AreEqual("three", m_TestCols[2].Name, "testC");

			TestCol colD = new TestCol("hello");
			m_TestCols[1] = colD;
			Assert.AreEqual("hello", m_TestCols[1].Name, "colD");

			m_TestCols.Clear();
			Assert.AreEqual(0, m_TestCols.Count);
		}

		[Test]
		public void CopyTo()
		{
			TestCol[] tests = new TestCol[3];
			Assert.IsNull(tests[0], " tests-A");
			Assert.IsNull(tests[1], " tests-B");
			Assert.IsNull(tests[2], " tests-C");

			m_TestCols.CopyTo(tests);
			Assert.AreEqual("one", tests[0].Name, "testA");
			Assert.AreEqual("two", tests[1].Name, "testB");
			Assert.AreEqual("three", tests[2].Name, "testC");
		}
	}
}
