/*
 * Exercises a test document: its plain properties, counting cases across its suites, stepping from
 * one suite to the next, reloading suites from a spec file, and change notification. The
 * notification tests put a project into the mock program's document and then change one property.
 * They rely on the registered handler throwing an exception whose message names the property that
 * was reported. The caught message is checked, and then the document's dirty flag.
 */
using System;
using NUnit.Framework;

using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class TestDocFixture
	{
		private TestDoc m_TestDoc;
		private TestSuite[] m_Suites;

		[SetUp]
		public void Setup()
		{
			// Registers Update as the document's change handler before each test; every notify
			// test depends on this hook to learn which value changed.
			MockProgram.Instance.NewDocument(new Document.NotifyEventHandler(Update));

			m_TestDoc = new TestDoc();

			TestCase[] cases = new TestCase[2];
			cases[0] = new TestCase();
			cases[0].Name = "a";
			cases[1] = new TestCase();
			cases[1].Name = "b";

			m_Suites = new TestSuite[3];
			m_Suites[0] = new TestSuite();
			m_Suites[0].Name = "1";
			// All three suites share the same two-case array, so the document holds 3 × 2 = 6
			// cases in total.
			m_Suites[0].TestCases = cases;
			m_Suites[1] = new TestSuite();
			m_Suites[1].Name = "2";
			m_Suites[1].TestCases = cases;
			m_Suites[2] = new TestSuite();
			m_Suites[2].Name = "3";
			m_Suites[2].TestCases = cases;
			m_TestDoc.TestSuites = m_Suites;
		}

		[Test]
		public void Properties()
		{
			TestDoc testDoc = new TestDoc();
			testDoc.Name = "Name";
			testDoc.WebPage = "web";
			testDoc.SpecFilename = "Filename";
			testDoc.FITInputDir = "inDir";
			testDoc.FITOutputDir = "outDir";
			testDoc.SpecFileMAC = "MAC";

			Assert.AreEqual("Name", testDoc.Name, "Name");
			Assert.AreEqual("web", testDoc.WebPage, "web");
			Assert.AreEqual("Filename", testDoc.SpecFilename, "SpecFilename");
			Assert.AreEqual("inDir", testDoc.FITInputDir, "FITInputDir");
			Assert.AreEqual("outDir", testDoc.FITOutputDir, "FITOutputDir");
			Assert.AreEqual("MAC", testDoc.SpecFileMAC, "SpecFileMAC");
		}

		[Test]
		public void TestCaseCount()
		{
			Assert.AreEqual(6, m_TestDoc.GetTestCaseCount(), "3 test cases");
		}

		[Test]
		public void GetNextTestSuite()
		{
			Assert.AreEqual(3, m_TestDoc.TestSuites.Length, "3 suites");

			// Passing null yields the first suite; passing a suite yields the one after it.
			TestSuite suite = m_TestDoc.GetNextTestSuite(null);
			Assert.AreEqual("1", suite.Name, "1");

			TestSuite suite2 = m_TestDoc.GetNextTestSuite(suite);
			Assert.AreEqual("2", suite2.Name, "2");

			TestSuite suite3 = m_TestDoc.GetNextTestSuite(suite2);
			Assert.AreEqual("3", suite3.Name, "3");

			// Asking again with the second suite returns the third once more, so the next suite is
			// looked up from the argument each time and no cursor advances between calls.
			TestSuite Suite4 = m_TestDoc.GetNextTestSuite(suite2);
			Assert.AreEqual("3", Suite4.Name, "3 - found again");

			// After the last suite there is nothing left, so null comes back.
			TestSuite Suite5 = m_TestDoc.GetNextTestSuite(suite3);
			Assert.IsNull(Suite5, "no more found");
		}

		[Test]
		public void RefreshNoDoc()
		{
			// A spec file that cannot be found leaves the suites built in SetUp untouched.
			m_TestDoc.SpecFilename = "notfoundfile";
			m_TestDoc.Refresh();
			Assert.AreEqual("1", m_TestDoc.TestSuites[0].Name, "1");
			Assert.AreEqual("2", m_TestDoc.TestSuites[1].Name, "2");
			Assert.AreEqual("3", m_TestDoc.TestSuites[2].Name, "3");
		}

		[Test]
		public void RefreshUnreadableDoc()
		{
			// A spec file that is there but is no workbook is reported, and the suites stay.
			string file = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(file, "not a workbook");
			m_TestDoc.SpecFilename = file;
			m_TestDoc.Refresh();
			System.IO.File.Delete(file);
			Assert.AreEqual(3, m_TestDoc.TestSuites.Length, "suites kept");
			StringAssert.StartsWith("Spreadsheet.GetTestSuiteNames()", MockProgram.Instance.MockGetErrorMsg());
		}

		[Test]
		public void RefreshValidDoc()
		{
			// Needs the sample workbook at this absolute path; loading it replaces the three SetUp
			// suites with the single suite read from the file.
			m_TestDoc.SpecFilename = Samples.Dir + @"\PayrollUnitTest.xls";
			m_TestDoc.Refresh();
			Assert.AreEqual(1, m_TestDoc.TestSuites.Length);
			Assert.AreEqual("BusinessLogic", m_TestDoc.TestSuites[0].Name, "1");
		}

		[Test]
		public void TestSuites()
		{
			Assert.AreEqual("1", m_TestDoc.TestSuites[0].Name, "1");
			Assert.AreEqual("2", m_TestDoc.TestSuites[1].Name, "2");
			Assert.AreEqual("3", m_TestDoc.TestSuites[2].Name, "3");

			TestSuite[] newSuites = new TestSuite[2];
			newSuites[0] = new TestSuite();
			newSuites[0].Name = "a";
			newSuites[1] = new TestSuite();
			newSuites[1].Name = "b";
			m_TestDoc.TestSuites = newSuites;

			TestSuiteCollection suites = m_TestDoc.GetTestSuites();
			Assert.AreEqual(2, suites.Count, "two elements");
			Assert.AreEqual("a", suites[0].Name, "a");
			Assert.AreEqual("b", suites[1].Name, "b");
		
		}

		[Test]
		public void NotifyChangeName()
		{
			Document doc = MockProgram.Instance.GetDocument();
			doc.SetDirty(false);
			Assert.IsFalse(doc.IsDirty(), "document not dirty");

			Project proj = new Project();
			proj.AddTestDoc(m_TestDoc, "dir");
			// Update walks this project's test documents, so the test document must be in the
			// project set on the document before any property changes.
			doc.Project = proj;

			try
			{
				// The setter's notification reaches Update, which throws, and the exception leaves
				// the setter. The next line runs only if no notification was sent, and its message
				// then fails the assertion.
				m_TestDoc.Name = "new";
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				Assert.AreEqual("notify new name", e.Message, "view updated - new name");
			}

			// The dirty flag is checked after the handler has thrown out of the setter, so the
			// change has to mark the document dirty before the handler runs.
			Assert.IsTrue(doc.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeWebpage()
		{
			Document doc = MockProgram.Instance.GetDocument();
			doc.SetDirty(false);
			Assert.IsFalse(doc.IsDirty(), "document not dirty");

			Project proj = new Project();
			proj.AddTestDoc(m_TestDoc, "dir");
			doc.Project = proj;

			try
			{
				m_TestDoc.WebPage = "new";
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				Assert.AreEqual("notify new webpage", e.Message, "view updated - new name");
			}

			Assert.IsTrue(doc.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeSpecFilename()
		{
			Document doc = MockProgram.Instance.GetDocument();
			doc.SetDirty(false);
			Assert.IsFalse(doc.IsDirty(), "document not dirty");

			Project proj = new Project();
			proj.AddTestDoc(m_TestDoc, "dir");
			doc.Project = proj;

			try
			{
				m_TestDoc.SpecFilename = "new";
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				Assert.AreEqual("notify new file", e.Message, "view updated - new name");
			}

			Assert.IsTrue(doc.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeFITInputDir()
		{
			Document doc = MockProgram.Instance.GetDocument();
			doc.SetDirty(false);
			Assert.IsFalse(doc.IsDirty(), "document not dirty");

			Project proj = new Project();
			proj.AddTestDoc(m_TestDoc, "dir");
			doc.Project = proj;

			try
			{
				m_TestDoc.FITInputDir = "new";
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				Assert.AreEqual("notify new input dir", e.Message, "view updated - new name");
			}

			Assert.IsTrue(doc.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeFITOutputDir()
		{
			Document doc = MockProgram.Instance.GetDocument();
			doc.SetDirty(false);
			Assert.IsFalse(doc.IsDirty(), "document not dirty");

			Project proj = new Project();
			proj.AddTestDoc(m_TestDoc, "dir");
			doc.Project = proj;

			try
			{
				m_TestDoc.FITOutputDir = "new";
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				Assert.AreEqual("notify new output dir", e.Message, "view updated - new name");
			}

			Assert.IsTrue(doc.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeSpecFileMAC()
		{
			Document doc = MockProgram.Instance.GetDocument();
			doc.SetDirty(false);
			Assert.IsFalse(doc.IsDirty(), "document not dirty");

			Project proj = new Project();
			proj.AddTestDoc(m_TestDoc, "dir");
			doc.Project = proj;

			try
			{
				m_TestDoc.SpecFileMAC = "new";
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				// Unlike the other notify tests, two messages are accepted here and any other
				// message fails the test.
				if (e.Message != "notify new LastTestRun" && e.Message != "notify new mac")
					Assert.Fail(e.Message);
			}

			Assert.IsTrue(doc.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeTestSuites()
		{
			Document doc = MockProgram.Instance.GetDocument();
			doc.SetDirty(false);
			Assert.IsFalse(doc.IsDirty(), "document not dirty");

			Project proj = new Project();
			proj.AddTestDoc(m_TestDoc, "dir");
			doc.Project = proj;

			try
			{
				// Assigning the same array again is still expected to notify, and Update matches
				// it against the document's suite collection.
				m_TestDoc.TestSuites = m_Suites;
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				Assert.AreEqual("notify new suites", e.Message, "view updated - new name");
			}

			Assert.IsTrue(doc.IsDirty(), "document dirty again");
		}

		/// <summary>
		/// Turns each notification into an exception whose message says which property of a project
		/// test document the changed value equals. Values are compared in a fixed order, suites
		/// first and then the strings, and the first match wins. A change that matches nothing
		/// returns quietly, which the tests then see as the "should not be thrown" exception.
		/// </summary>
		private void Update(Document doc, DocChangeEventArgs e)
		{
			Project proj = doc.Project;
			foreach (TestDoc td in proj.TestDocs)
			{
				// SetUp sets none of the string properties, so in each test only the one just
				// changed to "new" is expected to match.
				if (e.changed.Equals(td.GetTestSuites()))
					throw new Exception("notify new suites");
				else if (e.changed.Equals(td.SpecFileMAC))
					throw new Exception("notify new mac");
				else if (e.changed.Equals(td.FITOutputDir))
					throw new Exception("notify new output dir");
				else if (e.changed.Equals(td.FITInputDir))
					throw new Exception("notify new input dir");
				else if (e.changed.Equals(td.SpecFilename))
					throw new Exception("notify new file");
				else if (e.changed.Equals(td.WebPage))
					throw new Exception("notify new webpage");
				else if (e.changed.Equals(td.Name))
					throw new Exception("notify new name");
			}
		}
	}
}
