/*
 * Edits one Project. The constructor copies the project's name, wiki page, default test folder,
 * FIT runner, fixture folder and XSLT file into the form, and shows its last test run. Nothing is
 * written back to the Project until UpdateProject is called, normally after ShowDialog returns OK,
 * and it then changes the same instance that was passed in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FITRunLite
{
	/// <summary>
	/// Summary description for DlgProject.
	/// </summary>
	public class DlgProject : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each button closes the dialog through its DialogResult, and InitializeComponent also
		/// makes them the AcceptButton and CancelButton, so Enter and Escape do the same.
		/// </summary>
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The text boxes are protected, so a derived form can read or prefill them before
		/// UpdateProject copies them out.
		/// </summary>
		protected System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// InitializeComponent makes this box ReadOnly, so UpdateProject normally writes back the
		/// value the constructor showed.
		/// </summary>
		protected System.Windows.Forms.TextBox textBoxLastTestRun;
		private System.Windows.Forms.Label label3;
		protected System.Windows.Forms.TextBox textBoxWiki;
		private System.Windows.Forms.Label label4;
		protected System.Windows.Forms.TextBox textBoxDefaultTestDir;
		private System.Windows.Forms.Label label5;
		protected System.Windows.Forms.TextBox textBoxTestTool;
		private System.Windows.Forms.Label label6;
		protected System.Windows.Forms.TextBox textBoxTestFixturesDir;
		private System.Windows.Forms.Label label7;
		protected System.Windows.Forms.TextBox textBoxXlatFile;
		/// <summary>
		/// Null when the parameterless constructor was used; UpdateProject refuses to work then.
		/// </summary>
		protected Project m_Project;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Leaves every box empty and attaches no project.
		/// </summary>
		public DlgProject()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public DlgProject(Project project)
		{
			// Checked before InitializeComponent, so a null project fails before any control is
			// created.
			if(project == null)
				throw new System.ArgumentNullException("DlgProject.DlgProject(): project");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The boxes are filled only after InitializeComponent, which creates them and sets
			// each Text to an empty string.
			this.textBoxName.Text = project.Name;
			this.textBoxWiki.Text = project.WebPage;
			this.textBoxDefaultTestDir.Text = project.DefaultTestDir;
			this.textBoxTestTool.Text = project.FITExe;
			this.textBoxTestFixturesDir.Text = project.TestFixturesDir;
			this.textBoxXlatFile.Text = project.XlatFilename;
			this.textBoxLastTestRun.Text = project.LastTestRun;
			// Keeps the caller's reference, not a copy, so UpdateProject changes that same object.
			m_Project = project;
		}

		/// <summary>
		/// Updates the model with the values showing in the dialog
		/// </summary>
		/// <returns>the updated project</returns>
		public Project UpdateProject()
		{
			if(m_Project == null)
				throw new System.InvalidOperationException("DlgProject.UpdateProject() - m_Project is null");

			// Every field is assigned whether it changed or not, so all seven Project setters run
			// on each call. Calling this after Cancel would still apply the typed edits.
			this.m_Project.Name = this.textBoxName.Text;
			this.m_Project.WebPage = this.textBoxWiki.Text;
			this.m_Project.DefaultTestDir = this.textBoxDefaultTestDir.Text;
			this.m_Project.FITExe = this.textBoxTestTool.Text;
			this.m_Project.TestFixturesDir = this.textBoxTestFixturesDir.Text;
			this.m_Project.XlatFilename = this.textBoxXlatFile.Text;
			this.m_Project.LastTestRun = this.textBoxLastTestRun.Text;
			return this.m_Project;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a call with disposing true releases the component container before the base
			// form cleans up.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgProject));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxLastTestRun = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxWiki = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxDefaultTestDir = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxTestTool = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxTestFixturesDir = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxXlatFile = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(269, 312);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 15;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(181, 312);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 14;
			this.buttonCancel.Text = "Cancel";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(8, 24);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(128, 20);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(168, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(104, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Last test run";
			// 
			// textBoxLastTestRun
			// 
			this.textBoxLastTestRun.Location = new System.Drawing.Point(168, 24);
			this.textBoxLastTestRun.Name = "textBoxLastTestRun";
			this.textBoxLastTestRun.ReadOnly = true;
			this.textBoxLastTestRun.Size = new System.Drawing.Size(176, 20);
			this.textBoxLastTestRun.TabIndex = 3;
			this.textBoxLastTestRun.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Project wiki page";
			// 
			// textBoxWiki
			// 
			this.textBoxWiki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxWiki.Location = new System.Drawing.Point(8, 72);
			this.textBoxWiki.Name = "textBoxWiki";
			this.textBoxWiki.Size = new System.Drawing.Size(336, 20);
			this.textBoxWiki.TabIndex = 5;
			this.textBoxWiki.Text = "";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(256, 16);
			this.label4.TabIndex = 6;
			this.label4.Text = "Default directory for FIT input and output files";
			// 
			// textBoxDefaultTestDir
			// 
			this.textBoxDefaultTestDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDefaultTestDir.Location = new System.Drawing.Point(8, 120);
			this.textBoxDefaultTestDir.Name = "textBoxDefaultTestDir";
			this.textBoxDefaultTestDir.Size = new System.Drawing.Size(336, 20);
			this.textBoxDefaultTestDir.TabIndex = 7;
			this.textBoxDefaultTestDir.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(256, 16);
			this.label5.TabIndex = 8;
			this.label5.Text = "FIT runner executable";
			// 
			// textBoxTestTool
			// 
			this.textBoxTestTool.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxTestTool.Location = new System.Drawing.Point(8, 168);
			this.textBoxTestTool.Name = "textBoxTestTool";
			this.textBoxTestTool.Size = new System.Drawing.Size(336, 20);
			this.textBoxTestTool.TabIndex = 9;
			this.textBoxTestTool.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 200);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(256, 16);
			this.label6.TabIndex = 10;
			this.label6.Text = "Directory holding the test fixtures";
			// 
			// textBoxTestFixturesDir
			// 
			this.textBoxTestFixturesDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxTestFixturesDir.Location = new System.Drawing.Point(8, 216);
			this.textBoxTestFixturesDir.Name = "textBoxTestFixturesDir";
			this.textBoxTestFixturesDir.Size = new System.Drawing.Size(336, 20);
			this.textBoxTestFixturesDir.TabIndex = 11;
			this.textBoxTestFixturesDir.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 248);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(288, 16);
			this.label7.TabIndex = 12;
			this.label7.Text = "XSLT file that turns a test suite into a FIT page";
			// 
			// textBoxXlatFile
			// 
			this.textBoxXlatFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxXlatFile.Location = new System.Drawing.Point(8, 264);
			this.textBoxXlatFile.Name = "textBoxXlatFile";
			this.textBoxXlatFile.Size = new System.Drawing.Size(336, 20);
			this.textBoxXlatFile.TabIndex = 13;
			this.textBoxXlatFile.Text = "";
			// 
			// DlgProject
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(352, 342);
			this.Controls.Add(this.textBoxXlatFile);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.textBoxTestFixturesDir);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.textBoxTestTool);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.textBoxDefaultTestDir);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxWiki);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxLastTestRun);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 360);
			this.Name = "DlgProject";
			this.ShowInTaskbar = false;
			this.Text = "Project Properties";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
