/*
 * Exercises Project: its default and settable properties, test case counting, per-run file naming,
 * and adding and deleting test docs. Setup builds a fresh project of three docs and starts a new
 * document whose change handler is Update. The notification tests attach that project to the
 * document, clear the dirty flag and change one value. They expect Update to throw an exception
 * whose message names that value, and then expect the document to be dirty again.
 */
using System;
using NUnit.Framework;
using System.Runtime.InteropServices;

using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class ProjectFixture
	{
		/// <summary>
		/// Rebuilt by Setup before each test; only the notification tests attach it to the
		/// document, by assigning it to document.Project.
		/// </summary>
		private Project m_project;
		/// <summary>
		/// Kept so NotifyChangeTestDocs can assign the same array back to the project.
		/// </summary>
		private TestDoc [] m_docs;

		[SetUp]
		public void Setup()
		{
			// Registers Update as the document's change handler; the notification tests rely on
			// its exception travelling back out of the property setter.
			MockProgram.Instance.NewDocument(new Document.NotifyEventHandler(Update));
			m_project = new Project();
			// One cases array is shared by all three suites, and one suites array by all three
			// docs. The project therefore counts 3 × 3 × 2 = 18 test cases, though only two
			// TestCase objects exist.
			TestCase[] cases = new TestCase[2];
			cases[0] = new TestCase();
			cases[0].Name = "a";
			cases[1] = new TestCase();
			cases[1].Name = "b";
			TestSuite[] suites = new TestSuite[3];
			suites[0] = new TestSuite();
			suites[0].Name = "1";
			suites[0].TestCases = cases;
			suites[1] = new TestSuite();
			suites[1].Name = "2";
			suites[1].TestCases = cases;
			suites[2] = new TestSuite();
			suites[2].Name = "3";
			suites[2].TestCases = cases;
			m_docs = new TestDoc[3];
			m_docs[0] = new TestDoc();
			m_docs[0].Name = "1";
			m_docs[0].TestSuites = suites;
			m_docs[1] = new TestDoc();
			m_docs[1].TestSuites = suites;
			m_docs[1].Name = "2";
			m_docs[2] = new TestDoc();
			m_docs[2].TestSuites = suites;
			m_docs[2].Name = "3";
			m_project.TestDocs = m_docs;
		}

		[Test]
		public void Properties()
		{
			Project project = new Project();
			// Defaults of a new Project; IsValidTestRun is expected to return false while
			// LastTestRun still holds "No test results".
			Assert.AreEqual("default", project.Name, "default property");
			Assert.AreEqual("c:\\", project.DefaultTestDir, "default test dir");
			Assert.AreEqual("No test results", project.LastTestRun, "last test run");
			Assert.IsNotNull(project.GetTestDocs(), "test doc collection");
			project.Name = "Name";
			project.WebPage = "http://www.test.com";
			project.FITExe = "TestTool";
			project.TestFixturesDir = "CUT";
			project.DefaultTestDir = "Results";
			project.XlatFilename = "Xlat";
			string date = DateTime.Now.ToLongDateString();
			project.LastTestRun = date;

			Assert.AreEqual("Name", project.Name, "Name property");
			Assert.AreEqual("http://www.test.com", project.WebPage, "WebPage property");
			Assert.AreEqual("TestTool", project.FITExe, "TestToolExe property");
			Assert.AreEqual("CUT", project.TestFixturesDir, "TestFixturesDirDir property");
			Assert.AreEqual("Results", project.DefaultTestDir, "TestResultDir property");
			Assert.AreEqual("Xlat", project.XlatFilename, "Xlatfilename property");
			Assert.AreEqual(date, project.LastTestRun, "LastTestRun property");
		}

		[Test]
		public void Refresh()
		{
			Assert.AreEqual(18, m_project.GetTestCaseCount(), "18 test cases");
			// The count is still 18 after Refresh, so Refresh must keep the docs, suites and cases
			// Setup installed.
			m_project.Refresh();
			Assert.AreEqual(18, m_project.GetTestCaseCount(), "18 test cases");
		}

		[Test]
		public void SetupNextTestSuite()
		{
			DateTime rightNow = DateTime.Now;
			// Rebuilds the expected name fragment: the year, then two-digit month and day, an
			// underscore, two-digit hour, minute and second, and three-digit milliseconds, all
			// separated by hyphens. The input and output names add a leading backslash and
			// "IP.htm" or "OP.htm".
			string fragment = String.Format("{0}-{1:00}-{2:00}_{3:00}-{4:00}-{5:00}-{6:000}", rightNow.Year,
				rightNow.Month, rightNow.Day, rightNow.Hour, rightNow.Minute, rightNow.Second,
				rightNow.Millisecond);
			string ipfilename = String.Format("\\{0}IP.htm", fragment);
			string opfilename = String.Format("\\{0}OP.htm", fragment);
			m_project.TestFixturesDir = "fixtures";
			
			// Both calls receive the same rightNow, so the second suite, built from the first,
			// gets identical file names and the same fixture path.
			TestSuite suite0 = m_project.SetupNextTestSuite(null, rightNow);
			TestSuite suite1 = m_project.SetupNextTestSuite(suite0, rightNow);
			
			Assert.AreEqual("fixtures", suite0.FixturePath, "fixtures-A");
			Assert.AreEqual("fixtures", suite1.FixturePath, "fixtures-B");
			Assert.AreEqual(ipfilename, suite0.FITInputFile, "InputFile-A");
			Assert.AreEqual(ipfilename, suite1.FITInputFile, "InputFile-B");
			Assert.AreEqual(opfilename, suite0.FITOutputFile, "OutputFile-A");
			Assert.AreEqual(opfilename, suite1.FITOutputFile, "OutputFile-B");
		}

		[Test]
		public void GetTestCaseCount()
		{
			Assert.AreEqual(18, m_project.GetTestCaseCount(), "18 test cases");
		}

		[Test]
		public void IsValidTestRun()
		{
			Assert.IsFalse(m_project.IsValidTestRun(), "test not run");
			// Replacing the default text with a date followed by a short time makes IsValidTestRun
			// return true.
			m_project.LastTestRun = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString();
			Assert.IsTrue(m_project.IsValidTestRun(), "test run");
		}

		[Test]
		public void GetTestDocs()
		{
			TestDocCollection docs = m_project.GetTestDocs();
			Assert.AreEqual(3, docs.Count, "three docs");
			Assert.AreEqual("1", docs[0].Name, "1");
			Assert.AreEqual("2", docs[1].Name, "2");
			Assert.AreEqual("3", docs[2].Name, "3");
		}

		[Test]
		public void AddTestDoc()
		{
			Assert.AreEqual(3, m_project.TestDocs.Length, "three docs initially");
			TestDoc doc = new TestDoc();
			// A doc with no directories set takes the default directory for both input and output,
			// and is appended at index 3.
			m_project.AddTestDoc(doc, "defaultdir");
			Assert.AreEqual(4, m_project.TestDocs.Length, "four docs");
			Assert.AreEqual("defaultdir", m_project.TestDocs[3].FITInputDir, "default in");
			Assert.AreEqual("defaultdir", m_project.TestDocs[3].FITOutputDir, "default out");
			TestDoc doc2 = new TestDoc();
			doc2.FITInputDir = "in";
			doc2.FITOutputDir = "out";
			// A doc whose directories are already set keeps them; the default does not overwrite
			// them.
			m_project.AddTestDoc(doc2, "defaultdir");
			Assert.AreEqual(5, m_project.TestDocs.Length, "five docs");
			Assert.AreEqual("in", m_project.TestDocs[4].FITInputDir, "in");
			Assert.AreEqual("out", m_project.TestDocs[4].FITOutputDir, "out");
		}

		[Test]
		public void DeleteTestDoc()
		{
			Assert.AreEqual(3, m_project.TestDocs.Length, "three docs initially");
			TestDoc doc = m_project.TestDocs[1];
			// Deleting the middle doc closes the gap and keeps the order, leaving "1" then "3".
			m_project.DeleteTestDoc(doc);
			Assert.AreEqual(2, m_project.TestDocs.Length, "two docs");
			Assert.AreEqual("1", m_project.TestDocs[0].Name, "1");
			Assert.AreEqual("3", m_project.TestDocs[1].Name, "3");
		}

		[Test]
		public void NotifyChangeProjectName()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			// The assignment should reach Update through the document and throw. The throw below
			// runs only if no notification arrived, and its message then fails the assertion in
			// the catch block.
			try
			{
				m_project.Name = "new";
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new project", exception.Message, "view updated");
			}
			// Update's exception skips any code after the handler call in the setter, so this
			// check passes only if the document was marked dirty before the handler ran.
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeWebPage()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			try
			{
				m_project.WebPage = "new";
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new web page", exception.Message, "view updated");
			}
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeDefaultTestDir()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			try
			{
				m_project.DefaultTestDir = "new";
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new test dir", exception.Message, "view updated");
			}
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeFITExe()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			try
			{
				m_project.FITExe = "new";
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new FITExe", exception.Message, "view updated");
			}
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeTestFixturesDir()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			try
			{
				m_project.TestFixturesDir = "new";
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new TestFixturesDir", exception.Message, "view updated");
			}
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeXlatFilename()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			try
			{
				m_project.XlatFilename = "new";
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new XlatFilename", exception.Message, "view updated");
			}
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeLastTestRun()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			try
			{
				m_project.LastTestRun = "new";
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new LastTestRun", exception.Message, "view updated");
			}
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeTestDocs()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			try
			{
				// Assigning the array the project already holds still raises a notification.
				m_project.TestDocs = m_docs;
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new test doc", exception.Message, "view updated");
			}
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		[Test]
		public void NotifyChangeAddDocument()
		{
			Document document = MockProgram.Instance.GetDocument();
			document.Project = m_project;
			document.SetDirty(false);
			Assert.IsFalse(document.IsDirty(), "document not dirty");
			try
			{
				// Adding a doc reports the same change value as replacing the TestDocs array, so
				// Update gives the same message.
				m_project.AddTestDoc(new TestDoc(), "dir");
				throw new Exception("this should not be thrown");
			}
			catch(Exception exception)
			{
				Assert.AreEqual("notify new test doc", exception.Message, "view updated - new doc");
			}
			Assert.IsTrue(document.IsDirty(), "document dirty again");
		}

		/// <summary>
		/// Finds which project value changed by comparing e.changed with each current value in turn
		/// and throwing for the first match. An earlier check wins on equal values: setting WebPage
		/// to the current Name would report "notify new project". If nothing matches, nothing is
		/// thrown and the caller's own exception fails the test. Each test uses "new", which
		/// differs from the Name, DefaultTestDir and LastTestRun defaults.
		/// </summary>
		private void Update(Document doc, DocChangeEventArgs e)
		{
			// Equals is called on e.changed, so a notification whose changed value is null would
			// throw NullReferenceException here rather than match anything.
			if (e.changed.Equals(doc.Project.Name))
				throw new Exception("notify new project");
			if (e.changed.Equals(doc.Project.WebPage))
				throw new Exception("notify new web page");
			if (e.changed.Equals(doc.Project.DefaultTestDir))
				throw new Exception("notify new test dir");
			if (e.changed.Equals(doc.Project.FITExe))
				throw new Exception("notify new FITExe");
			if (e.changed.Equals(doc.Project.TestFixturesDir))
				throw new Exception("notify new TestFixturesDir");
			if (e.changed.Equals(doc.Project.XlatFilename))
				throw new Exception("notify new XlatFilename");
			if (e.changed.Equals(doc.Project.LastTestRun))
				throw new Exception("notify new LastTestRun");
			if (e.changed.Equals(doc.Project.GetTestDocs()))
				throw new Exception("notify new test doc");
		}

	} 
}
