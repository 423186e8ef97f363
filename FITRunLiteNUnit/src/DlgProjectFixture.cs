/*
 * Checks that the project dialog copies every field of a Project into its controls when it is
 * built, and writes edited controls back into that same Project. Setup gives each field a distinct
 * value, so a field sent to the wrong control fails its own assertion. Each test then reads or
 * edits the dialog through the MockDlgProject accessors.
 */
using NUnit.Framework;
using System.Windows.Forms;
using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class DlgProjectFixture
	{
		/// <summary>
		/// Setup rebuilds this before every test, so edits made by UpdateProject never carry over
		/// into another test.
		/// </summary>
		private Project		  m_project;
		private MockDlgProject m_dlg;

		[SetUp]
		public void Setup()
		{				
			m_project = new Project();
			m_project.Name = "Test";
			m_project.WebPage = "Web";
			m_project.DefaultTestDir = "DefaultTestDir";
			m_project.FITExe = "FITExe";
			m_project.TestFixturesDir = "TestFixturesDir";
			m_project.XlatFilename = "Xlat";
			m_project.LastTestRun = "Last Run";

			m_dlg = new MockDlgProject(m_project);
		}

		[Test]
		public void Initialise()
		{
			Assert.AreSame(m_project, m_dlg.MockProject, "project set");
			// Control names differ from the Project property names: Wiki holds WebPage, TestTool
			// holds FITExe and XlatFile holds XlatFilename.
			Assert.AreEqual("Test", m_dlg.MockName, "Name");
			Assert.AreEqual("Web", m_dlg.MockWiki, 	"Web");
			Assert.AreEqual("DefaultTestDir", m_dlg.MockDefaultTestDir, "DefaultTestDir");
			Assert.AreEqual("FITExe", m_dlg.MockTestTool, "FITExe");
			Assert.AreEqual("TestFixturesDir", m_dlg.MockTestFixturesDir, "TestFixturesDir");
			Assert.AreEqual("Xlat", m_dlg.MockXlatFile, "Xlat");
			Assert.AreEqual("Last Run", m_dlg.MockLastTestRun, "Last Run");
		}

		[Test]
		public void UpdateProject()
		{
			m_dlg.MockName = "Test1";
			m_dlg.MockWiki = "Web1";
			m_dlg.MockDefaultTestDir = "DefaultTestDir1";
			m_dlg.MockTestTool = "FITExe1";
			m_dlg.MockTestFixturesDir = "TestFixturesDir1";
			m_dlg.MockXlatFile = "Xlat1";
			m_dlg.MockLastTestRun = "Last Run1";

            // Must update the Project passed to the constructor in place and return that instance,
            // not a new Project.
            Project p = m_dlg.UpdateProject();
			Assert.AreSame(p, m_project,						"same object returned");
			Assert.AreEqual("Test1",					m_project.Name, 				"Name");
			Assert.AreEqual("Web1",						m_project.WebPage, 				"Web");
			Assert.AreEqual("DefaultTestDir1",			m_project.DefaultTestDir, 		"DefaultTestDir");
			Assert.AreEqual("FITExe1",					m_project.FITExe, 				"FITExe");
			Assert.AreEqual("TestFixturesDir1",			m_project.TestFixturesDir, 		"TestFixturesDir");
			Assert.AreEqual("Xlat1",					m_project.XlatFilename, 		"Xlat");
			Assert.AreEqual("Last Run1",				m_project.LastTestRun, 			"Last Run");
		}
	}
}
