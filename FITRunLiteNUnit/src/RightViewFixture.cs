/*
 * Tests how the right-hand view chooses the page its browser shows. Before every test, Setup
 * resets the shared MockProgram singleton and wraps a fresh MockBrowser in a new RightView. Each
 * test then reads either the last address the view sent to the browser, through MockGetUrl, or the
 * last error recorded by MockProgram. The LoadURL tests cover a plain address, the special "error"
 * address, and an unknown address that falls back to PageNotAvailable.htm. The Update tests put a
 * Project, TestDoc or TestSuite in a TreeNode's Tag and expect that object's page, and the
 * Get...Page tests call the page lookups directly with good and null input.
 */
using System.IO;
using System.Windows.Forms;
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the RightView.</summary>
	[TestFixture] public class RightViewFixture
	{
		/// <summary>
		/// Rebuilt in Setup, so no test sees another test's view.
		/// </summary>
		private RightView    m_RightView;
		/// <summary>
		/// The mock keeps the last address it was asked to show; it stays null if the view never
		/// navigated.
		/// </summary>
		private MockBrowser  m_Browser;

		/// <summary>
		/// MockProgram is a singleton that outlives each test, so it is given a new document before
		/// the view that uses it is built.
		/// </summary>
		[SetUp] public void Setup()
		{
			// setup the mock programs singleton
			MockProgram.Instance.NewDocument( null );

			// create the browser
			m_Browser   = new MockBrowser();

			// create a right view of the browser
			m_RightView = new RightView( m_Browser );
		}

		[Test] public void LoadGoodURL()
		{
			// load a url
			m_RightView.LoadURL( "www.test.com" );

			// perform the test
			Assert.AreEqual( "www.test.com", m_Browser.MockGetUrl(), "address" );
		}

		/// <summary>
		/// This failure never reaches the browser. It is checked through MockProgram's message,
		/// which has the form "method(): text".
		/// </summary>
		[Test] public void LoadErrorURL()
		{
			// load a url
			m_RightView.LoadURL( "error" );

			// perform the test
			Assert.AreEqual( "RightView.LoadURL(): unknown error", MockProgram.Instance.MockGetErrorMsg(), "error" );
		}

		[Test] public void LoadUnknownURL()
		{
			// load a url
			m_RightView.LoadURL( "unknownurl" );

			// perform the test
			string address = Path.GetFileName( m_Browser.MockGetUrl() );
			// GetFileName drops the directory, so the check holds wherever the fallback page is
			// stored.
			Assert.AreEqual( "PageNotAvailable.htm", address, "error" );
		}

		/// <summary>
		/// With no node, no document and null as the third argument, the view is expected to show
		/// the start page.
		/// </summary>
		[Test] public void UpdateAllNull()
		{
			// all the objects are null, this should show the start page
			m_RightView.Update( null, null, null );

			// perform the test
			Assert.AreEqual( "http://www.project-home.example/start.htm", m_Browser.MockGetUrl(), "startup" );
		}

		/// <summary>
		/// A document with no selected node is expected to leave the browser untouched, so its
		/// address stays null.
		/// </summary>
		[Test] public void UpdateNone()
		{
			// the node is null, this should not call the Navigate
			m_RightView.Update( null, new Document(), null );

			// perform the test
			Assert.IsNull( m_Browser.MockGetUrl(), "no update" );
		}

		[Test] public void UpdateChangeProject()
		{
			// set the project web page
			Project project = new Project();
			project.WebPage = "webpage";

			// create a document where the TreeNode.Tag is a project
			Document doc = new Document();
			doc.Project = project;
			TreeNode node = new TreeNode();
			// Update chooses the page by the type of the object in the node's Tag.
			node.Tag    = project;

			// update the view with the selected node
			m_RightView.Update( node, doc, null );

			// perform the test
			Assert.AreEqual( "webpage", m_Browser.MockGetUrl(), "no update" );
		}

		[Test] public void UpdateChangeTestDoc()
		{
			// create a test doc with a webpage
			TestDoc testdoc = new TestDoc();
			// The project's page is "webpage" and the test doc's is "webpageX". Expecting
			// "webpageX" proves the selected test doc's page wins over its project's page.
			testdoc.WebPage = "webpageX";

			// add the testdoc to the project
			Project project = new Project();
			project.WebPage = "webpage";
			project.AddTestDoc( testdoc, "dir" );

			// create a document where the TreeNode.Tag is a testdoc
			Document doc = new Document();
			doc.Project = project;
			TreeNode node = new TreeNode();
			node.Tag    = testdoc;

			// update the view with the selected node
			m_RightView.Update( node, doc, null );

			// perform the test
			string address = Path.GetFileName( m_Browser.MockGetUrl() );
			Assert.AreEqual( "webpageX", address, "result update" );
		}

		[Test] public void UpdateChangeTestSuite()
		{
			// create a test suite
			TestSuite suite = new TestSuite();
			suite.FITOutputFile = "results";

			// add the test suite to the project and the testdoc
			TestSuite[] suites = { suite };

			// create a test doc with the test suites
			TestDoc testdoc = new TestDoc();
			testdoc.TestSuites = suites;

			// add the testdoc to the project
			Project project = new Project();
			project.WebPage = "webpage";
			project.AddTestDoc( testdoc, "dir" );
			// LastTestRun must be something other than "No test results". With "No test results"
			// the lookup returns ResultsNotAvailable.htm instead of the suite's output file.
			project.LastTestRun = "now";

			// create a document where the TreeNode.Tag is a test suite
			Document doc    = new Document();
			doc.Project = project;
			TreeNode node   = new TreeNode();
			node.Tag        = suite;

			// update the view with the selected node
			m_RightView.Update( node, doc, null );

			// perform the test
			string address = Path.GetFileName( m_Browser.MockGetUrl() );
			// The suite's page is its FITOutputFile, compared by file name only.
			Assert.AreEqual( "results", address, "result update" );
		}

		[Test] public void GetGoodProjectPage()
		{
			// set the project web page
			Project project     = new Project();
			project.WebPage     = "webpage";

			// perform the test
			Assert.AreEqual( "webpage", m_RightView.GetProjectPage( project ), "project" );
		}

		/// <summary>
		/// A null project gives the fallback page instead of throwing.
		/// </summary>
		[Test] public void GetBadProjectPage()
		{
			// perform the test
			string address = Path.GetFileName( m_RightView.GetProjectPage( null ) );
			Assert.AreEqual( "PageNotAvailable.htm", address, "error" );
		}

		[Test] public void GetGoodTestDocPage()
		{
			// set the test doc web page
			TestDoc testdoc     = new TestDoc();
			testdoc.WebPage     = "webpage";

			// perform the test
			Assert.AreEqual( "webpage", m_RightView.GetTestDocPage( testdoc ), "Test doc" );
		}

		[Test] public void GetBadTestDocPage()
		{
			// perform the test
			string address = Path.GetFileName( m_RightView.GetTestDocPage( null ) );
			Assert.AreEqual( "PageNotAvailable.htm", address, "error" );
		}

		[Test] public void GetGoodTestSuitePage()
		{
			// set the project web page
			Project project     = new Project();
			project.LastTestRun = "now";

			// set up a good testsuite
			TestSuite testsuite     = new TestSuite();
			testsuite.FITOutputFile = "webpage";

			// perform the test
			Assert.AreEqual( "webpage", m_RightView.GetTestSuitePage( project, testsuite ), "Test suite" );
		}

		/// <summary>
		/// With a real run time and a null suite, the lookup is expected to return
		/// PageNotAvailable.htm.
		/// </summary>
		[Test] public void GetBadTestSuitePage()
		{
			// set the project web page
			Project project     = new Project();
			project.LastTestRun = "now";

			// perform the test
			string address = Path.GetFileName( m_RightView.GetTestSuitePage( project, null ) );
			Assert.AreEqual( "PageNotAvailable.htm", address, "error" );
		}

		/// <summary>
		/// The same null suite with LastTestRun set to "No test results" is expected to give
		/// ResultsNotAvailable.htm. So the run-time check decides the result before the suite is
		/// examined.
		/// </summary>
		[Test] public void GetNoResultTestSuitePage()
		{
			// set the project web page
			Project project     = new Project();
			project.LastTestRun = "No test results";

			// perform the test
			string address = Path.GetFileName( m_RightView.GetTestSuitePage( project, null ) );
			Assert.AreEqual( "ResultsNotAvailable.htm", address, "error" );
		}

	}
}
