/*
 * The main window: the project tree on the left (LeftView), the page of the selected item on the
 * right (RightView) and the File and Project menus. The document's observer keeps both views up to
 * date, and selecting, expanding or collapsing a node is handed to the views.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AxDHTMLEDLib;

namespace FITRunLite
{
	/// <summary>
	/// Main window of FITRunLite.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuFileNew;
		private System.Windows.Forms.MenuItem menuFileOpen;
		private System.Windows.Forms.MenuItem menuFileSave;
		private System.Windows.Forms.MenuItem menuFileSaveAs;
		private System.Windows.Forms.MenuItem menuFileExit;
		private System.Windows.Forms.MenuItem menuProject;
		private System.Windows.Forms.MenuItem menuProjectProperties;
		private System.Windows.Forms.MenuItem menuProjectAddTestDoc;
		private System.Windows.Forms.MenuItem menuProjectEdit;
		private System.Windows.Forms.MenuItem menuProjectDeleteTestDoc;
		private System.Windows.Forms.MenuItem menuProjectRunTests;
		/// <summary>
		/// Its ImageList is the list the constructor fills. HideSelection false keeps the selected
		/// node highlighted while the browser has focus.
		/// </summary>
		private System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.ImageList imageList;
		private System.Windows.Forms.Splitter splitter;
		/// <summary>
		/// Docked to fill, it takes the space to the right of the splitter, and RightView wraps it.
		/// </summary>
		private AxDHTMLEDLib.AxDHTMLEdit browser;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Both views wrap controls made by InitializeComponent, so they are built only after it
		/// runs.
		/// </summary>
		private LeftView m_LeftView;
		private RightView m_RightView;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// One blank placeholder image for each index LeftView sets, with their +2 variants.
			for(int i = 0; i < 12; i++)
				this.imageList.Images.Add(new Bitmap(16, 16));

			// The views are created before the document, so both exist whenever DocumentChanged
			// runs; NewDocument receives that handler.
			m_LeftView = new LeftView(this.treeView);
			m_RightView = new RightView(this.browser);
			WinProgram.Instance.NewDocument(new Document.NotifyEventHandler(DocumentChanged));
			// Called with no node, document or event, so the right pane is set up before any node
			// is selected.
			m_RightView.Update(null, null, null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuFileNew = new System.Windows.Forms.MenuItem();
			this.menuFileOpen = new System.Windows.Forms.MenuItem();
			this.menuFileSave = new System.Windows.Forms.MenuItem();
			this.menuFileSaveAs = new System.Windows.Forms.MenuItem();
			this.menuFileExit = new System.Windows.Forms.MenuItem();
			this.menuProject = new System.Windows.Forms.MenuItem();
			this.menuProjectProperties = new System.Windows.Forms.MenuItem();
			this.menuProjectAddTestDoc = new System.Windows.Forms.MenuItem();
			this.menuProjectEdit = new System.Windows.Forms.MenuItem();
			this.menuProjectDeleteTestDoc = new System.Windows.Forms.MenuItem();
			this.menuProjectRunTests = new System.Windows.Forms.MenuItem();
			this.treeView = new System.Windows.Forms.TreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.splitter = new System.Windows.Forms.Splitter();
			this.browser = new AxDHTMLEDLib.AxDHTMLEdit();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuFile,
				this.menuProject});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuFileNew,
				this.menuFileOpen,
				this.menuFileSave,
				this.menuFileSaveAs,
				this.menuFileExit});
			this.menuFile.Text = "&File";
			this.menuFileNew.Index = 0;
			this.menuFileNew.Text = "&New";
			this.menuFileNew.Click += new System.EventHandler(this.menuFileNew_Click);
			this.menuFileOpen.Index = 1;
			this.menuFileOpen.Text = "&Open...";
			this.menuFileOpen.Click += new System.EventHandler(this.menuFileOpen_Click);
			this.menuFileSave.Index = 2;
			this.menuFileSave.Text = "&Save";
			this.menuFileSave.Click += new System.EventHandler(this.menuFileSave_Click);
			this.menuFileSaveAs.Index = 3;
			this.menuFileSaveAs.Text = "Save &As...";
			this.menuFileSaveAs.Click += new System.EventHandler(this.menuFileSaveAs_Click);
			this.menuFileExit.Index = 4;
			this.menuFileExit.Text = "E&xit";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuProject
			// 
			this.menuProject.Index = 1;
			this.menuProject.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuProjectProperties,
				this.menuProjectAddTestDoc,
				this.menuProjectEdit,
				this.menuProjectDeleteTestDoc,
				this.menuProjectRunTests});
			this.menuProject.Text = "&Project";
			this.menuProjectProperties.Index = 0;
			this.menuProjectProperties.Text = "&Properties...";
			this.menuProjectProperties.Click += new System.EventHandler(this.menuProjectProperties_Click);
			this.menuProjectAddTestDoc.Index = 1;
			this.menuProjectAddTestDoc.Text = "&Add Test Doc...";
			this.menuProjectAddTestDoc.Click += new System.EventHandler(this.menuProjectAddTestDoc_Click);
			this.menuProjectEdit.Index = 2;
			this.menuProjectEdit.Text = "&Edit";
			this.menuProjectEdit.Click += new System.EventHandler(this.menuProjectEdit_Click);
			this.menuProjectDeleteTestDoc.Index = 3;
			this.menuProjectDeleteTestDoc.Text = "&Delete Test Doc";
			this.menuProjectDeleteTestDoc.Click += new System.EventHandler(this.menuProjectDeleteTestDoc_Click);
			this.menuProjectRunTests.Index = 4;
			this.menuProjectRunTests.Text = "&Run Tests";
			this.menuProjectRunTests.Click += new System.EventHandler(this.menuProjectRunTests_Click);
			// 
			// treeView
			// 
			this.treeView.Dock = System.Windows.Forms.DockStyle.Left;
			this.treeView.HideSelection = false;
			this.treeView.ImageList = this.imageList;
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(200, 400);
			this.treeView.TabIndex = 0;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
			this.treeView.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpandCollapse);
			this.treeView.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterExpandCollapse);
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// splitter
			// 
			this.splitter.Location = new System.Drawing.Point(200, 0);
			this.splitter.Name = "splitter";
			this.splitter.Size = new System.Drawing.Size(3, 400);
			this.splitter.TabIndex = 1;
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Name = "browser";
			this.browser.TabIndex = 2;
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.Controls.Add(this.browser);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.treeView);
			this.Menu = this.mainMenu;
			this.Name = "MainForm";
			this.Text = "FITRunLite";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Observer of the document: brings both views up to date
		/// </summary>
		private void DocumentChanged(Document doc, DocChangeEventArgs e)
		{
			// The tree is updated first, so the node passed to RightView is the selection after
			// the change.
			m_LeftView.Update(doc, e);
			m_RightView.Update(m_LeftView.GetSelectedNode(), doc, e);
		}

		/// <summary>
		/// Opens a saved project; a project that cannot be loaded leaves a new one in its place
		/// </summary>
		public void OpenDocument(string filename)
		{
			Document.NotifyEventHandler handler = new Document.NotifyEventHandler(DocumentChanged);
			// A new document is made only when loading fails and no document exists. If loading
			// fails while one is open, that one stays.
			if(!WinProgram.Instance.LoadDocument(filename, handler) && WinProgram.Instance.GetDocument() == null)
				WinProgram.Instance.NewDocument(handler);
		}

		private void menuFileNew_Click(object sender, System.EventArgs e)
		{
			WinProgram.Instance.NewDocument(new Document.NotifyEventHandler(DocumentChanged));
		}

		private void menuFileOpen_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = WinProgram.ProjectFilter;
			if(dlg.ShowDialog() == DialogResult.OK)
				OpenDocument(dlg.FileName);
		}

		private void menuFileSave_Click(object sender, System.EventArgs e)
		{
			// When SaveDocument returns false, the user is asked for a file name instead.
			if(!WinProgram.Instance.SaveDocument())
				WinProgram.Instance.SaveAsAskingName();
		}

		private void menuFileSaveAs_Click(object sender, System.EventArgs e)
		{
			WinProgram.Instance.SaveAsAskingName();
		}

		private void menuFileExit_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, so Exit goes through the same SaveChanges check as the
			// window's close box.
			this.Close();
		}

		private void menuProjectProperties_Click(object sender, System.EventArgs e)
		{
			// Always edits the document's project, whichever tree node is selected.
			m_LeftView.EditProjectNode(WinProgram.Instance.GetDocument().Project);
		}

		private void menuProjectAddTestDoc_Click(object sender, System.EventArgs e)
		{
			Project project = WinProgram.Instance.GetDocument().Project;
			TestDoc testdoc = new TestDoc();
			// The dialog insists on both folders, so they start at the project's default.
			testdoc.FITInputDir = project.DefaultTestDir;
			testdoc.FITOutputDir = project.DefaultTestDir;
			DlgTestDoc dlg = new DlgTestDoc(testdoc);
			// Because of the &&, UpdateTestDoc runs only after OK, and the test doc is added only
			// when it returns non-null. Otherwise the new TestDoc is dropped.
			if(dlg.ShowDialog() == DialogResult.OK && dlg.UpdateTestDoc() != null)
				project.AddTestDoc(testdoc, project.DefaultTestDir);
		}

		private void menuProjectEdit_Click(object sender, System.EventArgs e)
		{
			// Edit and Delete both act on whatever node the tree has selected.
			m_LeftView.EditSelectedNode();
		}

		private void menuProjectDeleteTestDoc_Click(object sender, System.EventArgs e)
		{
			m_LeftView.DeleteSelectedNode();
		}

		private void menuProjectRunTests_Click(object sender, System.EventArgs e)
		{
			DlgTestRun dlg = new DlgTestRun(WinProgram.Instance.GetDocument().Project);
			// The dialog's result is not used.
			dlg.ShowDialog();
		}

		private void treeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The event argument is null because a selection is not a document change.
			m_RightView.Update(e.Node, WinProgram.Instance.GetDocument(), null);
		}

		private void treeView_AfterExpandCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Expand and collapse share this handler, so LeftView gets the node in both cases.
			m_LeftView.ExpandCollapseNode(e.Node);
		}

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Setting Cancel to true when SaveChanges returns false keeps the window open.
			e.Cancel = !WinProgram.Instance.SaveChanges();
		}
	}
}
