/*
 * The main window through the real program class: a new document shows its project node, adding a
 * test doc shows its suites, and a saved project opens again with its test doc.
 */
using System.IO;
using System.Windows.Forms;
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteTests
{
	/// <summary>
	/// Each test runs against the one shared WinProgram.Instance: Setup resets it to an empty
	/// document before building the form, so every test begins with the single project node named
	/// "default" that NewDocumentShowsProjectNode checks.
	/// </summary>
	[TestFixture]
	public class MainFormTests
	{
		private MainForm m_Form;
		private TreeView m_Tree;

		[SetUp]
		public void Setup()
		{
			WinProgram.Instance.EmptyDocument();
			m_Form = new MainForm();
			// Only the form's top-level controls are searched, and the last TreeView found wins;
			// the tests need one to be there.
			foreach(Control control in m_Form.Controls)
				if(control is TreeView)
					m_Tree = (TreeView)control;
		}

		[TearDown]
		public void TearDown()
		{
			m_Form.Dispose();
		}

		/// <summary>
		/// Adds a test doc to the current document's project, reading its spec from
		/// PayrollUnitTest.xls beside the test assembly; the "BusinessLogic" suite the tests expect
		/// comes from that spreadsheet.
		/// </summary>
		private Project AddPayrollTestDoc()
		{
			Project project = WinProgram.Instance.GetDocument().Project;
			TestDoc testdoc = new TestDoc();
			testdoc.Name = "Payroll";
			testdoc.SpecFilename = Path.Combine(TestContext.CurrentContext.TestDirectory, "PayrollUnitTest.xls");
			project.AddTestDoc(testdoc, Path.GetTempPath());
			return project;
		}

		[Test]
		public void NewDocumentShowsProjectNode()
		{
			Assert.AreEqual(1, m_Tree.Nodes.Count);
			Assert.AreSame(WinProgram.Instance.GetDocument().Project, m_Tree.Nodes[0].Tag);
			Assert.AreEqual("default", m_Tree.Nodes[0].Text);
		}

		[Test]
		public void AddTestDocShowsSuite()
		{
			AddPayrollTestDoc();
			// The tree nests project, then test doc, then suites, and it is updated by AddTestDoc
			// alone, with no call on the form.
			TreeNode docNode = m_Tree.Nodes[0].Nodes[0];
			Assert.AreEqual("Payroll", docNode.Text);
			Assert.AreEqual(1, docNode.Nodes.Count);
			Assert.AreEqual("BusinessLogic", docNode.Nodes[0].Text);
		}

		[Test]
		public void SaveAndOpenRoundTrip()
		{
			Project project = AddPayrollTestDoc();
			project.Name = "Payroll project";
			// GetTempFileName creates an empty file, which SaveAsDocument writes over; saving must
			// clear the dirty flag.
			string file = Path.GetTempFileName();
			WinProgram.Instance.SaveAsDocument(file);
			Document saved = WinProgram.Instance.GetDocument();
			Assert.IsFalse(saved.IsDirty(), "saved");

			// Opening goes through the form, which must swap in a new Document and rebuild the
			// tree from it; the file can be deleted once it has been read.
			m_Form.OpenDocument(file);
			File.Delete(file);
			Assert.AreNotSame(saved, WinProgram.Instance.GetDocument());
			Assert.AreSame(WinProgram.Instance.GetDocument().Project, m_Tree.Nodes[0].Tag);
			Assert.AreEqual("Payroll project", WinProgram.Instance.GetDocument().Project.Name);
			Assert.AreEqual("Payroll project", m_Tree.Nodes[0].Text);
			Assert.AreEqual("BusinessLogic", m_Tree.Nodes[0].Nodes[0].Nodes[0].Text);
		}
	}
}
