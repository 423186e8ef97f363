/*
 * Checks a test suite: its plain properties, replacing its test cases, building cases from tables,
 * and the summary text it reports.
 */
using NUnit.Framework;

using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class TestSuiteFixture
	{
		private TestSuite m_Suite;

		[SetUp]
		public void TestCaseSetup()
		{
			m_Suite = new TestSuite();
			TestCase[] cases = new TestCase[3];
			cases[0] = new TestCase();
			cases[0].Name = "1";
			cases[1] = new TestCase();
			cases[1].Name = "2";
			cases[2] = new TestCase();
			cases[2].Name = "3";
			// The suite name is set after the cases; GetInfo below expects both the count of 3 and
			// the name "suite-A" in its text.
			m_Suite.TestCases = cases;
			m_Suite.Name = "suite-A";
		}

		[Test]
		public void Properties()
		{
			TestSuite suite = new TestSuite();
			suite.Name = "Name";
			suite.FITInputFile = "Input";
			suite.FITOutputFile = "Output";
			suite.FixturePath = "Fixture";

			Assert.AreEqual("Name", suite.Name, "Name");
			Assert.AreEqual("Input", suite.FITInputFile, "input");
			Assert.AreEqual("Output", suite.FITOutputFile, "output");
			Assert.AreEqual("Fixture", suite.FixturePath, "fixture");
		}

		[Test]
		public void TestCases()
		{
			Assert.AreEqual(3, m_Suite.GetTestCaseCount(), "3 test cases");
			Assert.AreEqual("1", m_Suite.TestCases[0].Name, "1");
			Assert.AreEqual("2", m_Suite.TestCases[1].Name, "2");
			Assert.AreEqual("3", m_Suite.TestCases[2].Name, "3");

			TestCase[] newCases = new TestCase[2];
			newCases[0] = new TestCase();
			newCases[0].Name = "a";
			newCases[1] = new TestCase();
			newCases[1].Name = "b";
			// Assigning a new array replaces the cases, and GetTestCaseCount follows it from 3 to
			// 2.
			m_Suite.TestCases = newCases;

			Assert.AreEqual(2, m_Suite.GetTestCaseCount(), "2 test cases");
			Assert.AreEqual("a", m_Suite.TestCases[0].Name, "a");
			Assert.AreEqual("b", m_Suite.TestCases[1].Name, "b");
		}

		[Test]
		public void Initialise()
		{
			string[] vals1 = new string[3]{"one", "two", "three"};
			string[] vals2 = new string[3]{"four", "five", "six"};
			string[] vals3 = new string[3]{"seven", "eight", "nine"};

			TableRow[] rows = new TableRow[3]{ new TableRow (vals1),
												   new TableRow(vals2),
												   new TableRow(vals3) };
			// The three tables share the same three rows and differ only by name.
			Table[] doc = new Table[3]{new Table(rows, "testA"),
										   new Table(rows, "testB"),
										   new Table(rows, "testC")};

			TestSuite ts = new TestSuite();
			// Three tables of three rows each yield 3 cases. The first case's name and method
			// match the second and third cells of the first row, "two" and "three", and its DocRef
			// matches the first table's name, "testA".
			ts.Initialise("test-A", doc);

			Assert.AreEqual(3, ts.GetTestCaseCount(), "three");
			Assert.AreEqual("two", ts.TestCases[0].Name, "Name");
			Assert.AreEqual("three", ts.TestCases[0].Method, "Method");
			Assert.AreEqual("testA", ts.TestCases[0].DocRef, "DocRef");
		}

		[Test]
		public void GetInfo()
		{
			// The message embeds the case count, 3, and the suite name set in SetUp.
			Assert.AreEqual("Running the 3 tests found in suite-A", m_Suite.GetInfo(), "test suite info");
		}
	}
}
