/*
 * Shows the web page for the selected tree node, loading it into either a DHTML edit control or a
 * Browser subclass. Projects and test docs show their own WebPage, and suites show their last
 * result file. Missing pages fall back to local error pages in the application directory.
 */
using System;
using System.Windows.Forms;
using AxDHTMLEDLib;

namespace FITRunLite
{
	public class RightView
	{
		AxDHTMLEdit m_DHTMLEdit = null;
		Browser		m_Browser = null;

		public RightView(Object browser)
		{
			if(browser==null)
				throw new ArgumentNullException("RightView.RightView(): browser");

			if(browser is AxDHTMLEdit)
				m_DHTMLEdit = browser as AxDHTMLEdit;

			// If the object were both kinds, OpenURL would prefer the DHTML control.
			if(browser is Browser)
				m_Browser = browser as Browser;

			if(m_Browser==null && m_DHTMLEdit==null)
				throw new ArgumentException("RightView.RightView(): unknown browser");
		}

		public void LoadURL(string url)
		{
			try
			{
				OpenURL(url);
			}
			catch(Exception e)
			{
				// Only the control's resource-not-found error (HRESULT 0x800C0005, whatever the
				// message's language) brings up the local not-available page; any other failure is
				// reported through ErrorMsg.
				if(e.HResult==unchecked((int)0x800C0005))
					OpenURL(GetErrorPage("PageNotAvailable.htm"));
				else
					Program.m_instance.ErrorMsg("RightView.LoadURL()", e.Message);
			}
		}

		public void Update(TreeNode selectedNode, Document doc, DocChangeEventArgs e)
		{
			string url = null;

			// All-null arguments mean startup, which loads the fixed start page.
			if(selectedNode==null && doc==null && e==null)
				url = "http://www.project-home.example/start.htm";
			else if(selectedNode!=null && doc!=null && doc.Project!=null)
			{
				if(selectedNode.Tag is Project)
					url = GetProjectPage(selectedNode.Tag as Project);

				if(selectedNode.Tag is TestDoc)
					url = GetTestDocPage(selectedNode.Tag as TestDoc);

				if(selectedNode.Tag is TestSuite)
					url = GetTestSuitePage(doc.Project, selectedNode.Tag as TestSuite);
			}

			if(url!=null)
				LoadURL(url);
		}

		public string GetTestDocPage(TestDoc testdoc)
		{
			string url = GetErrorPage("PageNotAvailable.htm");
			
			if(testdoc!=null && testdoc.WebPage!=null && testdoc.WebPage.Length>0)
				url = testdoc.WebPage;

			return url;
		}

		public string GetTestSuitePage(Project project, TestSuite suite)
		{
			string url = GetErrorPage("PageNotAvailable.htm");
			
			// Results are shown only after a recorded test run. Then a suite with an output file
			// path shows that file, and any other suite shows the not-available page.
			if(!project.IsValidTestRun())
				url = GetErrorPage("ResultsNotAvailable.htm");
			else

			if(suite!=null && suite.FITOutputFile!=null && suite.FITOutputFile.Length>0)
				url = suite.FITOutputFile;

			return url;
		}

		public string GetProjectPage(Project project)
		{
			string url = GetErrorPage("PageNotAvailable.htm");
			
			if(project!=null && project.WebPage!=null && project.WebPage.Length>0)
				url = project.WebPage;

			return url;
		}

		private string GetErrorPage(string page)
		{
			return AppDomain.CurrentDomain.BaseDirectory + @"\" + page;
		}

		private void OpenURL(string url)
		{
			if(m_DHTMLEdit!=null)
				m_DHTMLEdit.LoadURL(url);
			else
				m_Browser.LoadURL(url);
		}
	}
}
