/*
 * Checks the labels and progress bar of the test-run dialog for a project whose test count is
 * known. Setup builds three TestDocs that all share the same three TestSuites, and each suite
 * shares the same two TestCases. That gives 3 × 3 × 2 = 18 test cases. MockProgress then reports
 * one finished suite.
 */
using NUnit.Framework;
using System.Windows.Forms;
using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class DlgTestRunFixture
	{
		private Project		m_project;
		private MockDlgTestRun 	m_dlg;
		/// <summary>
		/// Kept so a test can pass one of the shared suites to MockProgress.
		/// </summary>
		private TestSuite[]	m_Suites;

		[SetUp]
		public void Setup()
		{				
			TestCase[] cases = new TestCase[2];
			cases[0] = new TestCase();
			cases[0].Name = "a";
			cases[1] = new TestCase();
			cases[1].Name = "b";

			m_Suites = new TestSuite[3];
			m_Suites[0] = new TestSuite();
			m_Suites[0].Name = "1";
			m_Suites[0].TestCases = cases;
			m_Suites[1] = new TestSuite();
			m_Suites[1].Name = "2";
			m_Suites[1].TestCases = cases;
			m_Suites[2] = new TestSuite();
			m_Suites[2].Name = "3";
			m_Suites[2].TestCases = cases;

			TestDoc[] docs = new TestDoc[3];
			docs[0] = new TestDoc();
			docs[0].Name = "1";
			docs[0].TestSuites = m_Suites;
			docs[1] = new TestDoc();
			docs[1].TestSuites = m_Suites;
			docs[1].Name = "2";
			docs[2] = new TestDoc();
			docs[2].TestSuites = m_Suites;
			docs[2].Name = "3";
			
			m_project = new Project();
			m_project.Name = "xyz";
			m_project.TestDocs = docs;

			m_dlg = new MockDlgTestRun(m_project);
		}

		[Test]
		public void InitialLabels()
		{
			Assert.AreEqual("Project xyz references 3 workbooks with 18 testcases", 	m_dlg.MockProjectInfo, "project info");
			Assert.AreEqual("Preparing to run tests, please wait", 						m_dlg.MockTestSuiteRunningInfo, "test suite info");
			// The bar's maximum is the total number of cases across all workbooks, not the number
			// of suites.
			Assert.AreEqual(18,			m_dlg.MockProgressBar.Maximum, "number of test cases");
		}

		[Test]
		public void UpdateProgress()
		{
			// Suite "2" holds two cases, so the bar moves to 2 and the label gives the case count
			// and then the suite name.
			m_dlg.MockProgress(m_Suites[1]);

			Assert.AreEqual("Project xyz references 3 workbooks with 18 testcases", 	m_dlg.MockProjectInfo, "project info");
			Assert.AreEqual("Running the 2 tests found in 2", 							m_dlg.MockTestSuiteRunningInfo, "test suite info");
			Assert.AreEqual(18,			m_dlg.MockProgressBar.Maximum, "number of test cases");
			Assert.AreEqual(2,			m_dlg.MockProgressBar.Value, "number of test cases done");
		}
	}
}
