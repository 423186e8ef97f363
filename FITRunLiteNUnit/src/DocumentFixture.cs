/*
 * Checks Document: storing the project and file name, the dirty flag, Refresh, saving and
 * reloading, and change notifications. Setup creates a program document wired to Update, which
 * reports each notification by throwing an exception whose message names what changed. The
 * notification tests catch that exception and compare its message. If no notification arrives, the
 * "should not be thrown" exception is caught instead, and its message fails the assertion.
 */
using NUnit.Framework;
using FITRunLite;
using System;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class DocumentFixture
	{
		[SetUp]
        public void TestCaseSetup()
        {
            MockProgram.Instance.NewDocument(new Document.NotifyEventHandler(Update));
        }

        [Test]
        public void GetSetProject()
        {
            Project p = new Project();

            Document document= new Document();
            document.Project = p;

            Assert.AreSame(p, document.Project, "project set and then get");
        }

        [Test]
        public void SetGetFileName()
        {
            Document document = new Document();
            Assert.IsNull(document.GetFileName(), "file name not set");

            document.SetFileName("testme");
			Assert.AreEqual("testme", document.GetFileName(), "file name set");
       }

        [Test]
        public void DirtyDoc()
        {
            Document document = new Document();
         	// A new document starts dirty, before any project is edited or saved.
         	Assert.IsTrue(document.IsDirty(), "document initially dirty");

            document.SetDirty(false);
         	Assert.IsFalse(document.IsDirty(), "document not dirty");

            document.SetDirty(true);
         	Assert.IsTrue(document.IsDirty(), "document dirty again");
        }

        [Test]
        public void Refresh()
        {
			MockProject mockProj = new MockProject();
            Document document = new Document();

            document.Project = mockProj;
         	// MockProject records whether Refresh reached it, which shows that Document.Refresh
         	// passes the call on to its project.
         	Assert.IsFalse(mockProj.MockRefreshStatus, "not refreshed");

            document.Refresh();
         	Assert.IsTrue(mockProj.MockRefreshStatus, "refreshed");
        }

        [Test]
        public void SaveAndLoad()
        {
            Document document = new Document();

			// A new Document already holds a Project, so its properties can be set without
			// assigning one first.
			document.Project.Name = "Name";
			document.Project.FITExe = "TestTool";
			document.Project.TestFixturesDir = "CUT";
			document.Project.DefaultTestDir = "Results";
			document.Project.XlatFilename = "Xlat";

			// Save fails until SaveAs has given the document a file name. The target path must be
			// writable on the test machine.
			Assert.IsFalse(document.Save(), "can't save document without setting filename");

            document.SaveAs(Samples.Dir + "\\Test.xml");
			Assert.AreEqual(Samples.Dir + "\\Test.xml", document.GetFileName(), "file name set");

			Assert.IsTrue(document.Save(), "can save document now filename is set");

			// Loads into a separate Document with no change handler, so the checked values come
			// only from the saved file.
			Document other = Document.Load(Samples.Dir + "\\Test.xml", null);
			Assert.AreEqual("Name",		other.Project.Name, 			 "Name property");
			Assert.AreEqual("TestTool",	other.Project.FITExe, 			 "TestToolExe property");
			Assert.AreEqual("CUT",		other.Project.TestFixturesDir, 	 "TestFixturesDirDir property");
			Assert.AreEqual("Results",	other.Project.DefaultTestDir, 	 "DefaultTestDir property");
			Assert.AreEqual("Xlat",		other.Project.XlatFilename, 	 "Xlatfilename property");
		}

        [Test]
        public void NotifyFileName()
        {
			// Uses the program document created in Setup, the only one wired to Update.
			Document document = MockProgram.Instance.GetDocument();
			document.SetDirty(false);
         	Assert.IsFalse(document.IsDirty(), "document not dirty");

			try
			{
				document.SetFileName("new");
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				Assert.AreEqual("notify new filename", 	e.Message, 	"view updated");
			}

         	// The notification leaves the dirty flag false.
         	Assert.IsFalse(document.IsDirty(), "document not dirty");
       }

        [Test]
        public void NotifyProject()
        {
			Document document = MockProgram.Instance.GetDocument();
			document.SetDirty(false);
         	Assert.IsFalse(document.IsDirty(), "document not dirty");

			try
			{
				document.Project = new Project();
				throw new Exception("this should not be thrown");
			}
			catch (Exception e)
			{
				Assert.AreEqual("notify new project", 	e.Message, 	"view updated");
			}

         	Assert.IsFalse(document.IsDirty(), "document not dirty");
        }

		/// <summary>
		/// Compares the changed object with the document's current project first, then with its
		/// file name. The document must therefore store the new value before raising the event;
		/// otherwise neither branch matches and nothing is thrown.
		/// </summary>
		private void Update(Document doc, DocChangeEventArgs e)
		{
			if (e.changed.Equals(doc.Project))
				throw new Exception("notify new project");
			else if (e.changed.Equals(doc.GetFileName()))
				throw new Exception("notify new filename");
		}
	}
}
