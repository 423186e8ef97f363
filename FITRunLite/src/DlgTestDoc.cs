/*
 * Edits one TestDoc. The constructor copies the document's name, wiki page, workbook path and
 * folders into the form and hashes the workbook right away. The browse buttons fill the path
 * boxes. IsValid gates both the OK button and UpdateTestDoc. Nothing is written back to the
 * TestDoc until UpdateTestDoc is called, normally after ShowDialog returns OK, and it then changes
 * the same instance that was passed in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FITRunLite
{
	/// <summary>
	/// Summary description for DlgTestDoc.
	/// </summary>
	public class DlgTestDoc : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label1;
		protected System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label2;
		protected System.Windows.Forms.TextBox textBoxExcelFile;
		private System.Windows.Forms.Button buttonBrowseExcel;
		private System.Windows.Forms.OpenFileDialog openFileDialogXLS;
		private System.Windows.Forms.Label label3;
		protected System.Windows.Forms.TextBox textBoxFITInputDir;
		private System.Windows.Forms.Button buttonBrowseInputDir;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.Label label4;
		protected System.Windows.Forms.TextBox textBoxFITOutputDir;
		private System.Windows.Forms.Button buttonBrowseOutputDir;
		protected System.Windows.Forms.Label labelFileMAC;
		private System.Windows.Forms.Button buttonCalcFileMAC;
		private System.Windows.Forms.Label label7;
		protected System.Windows.Forms.TextBox textBoxWiki;
		/// <summary>
		/// Null when the parameterless constructor was used; IsValid and UpdateTestDoc both refuse
		/// to work in that case.
		/// </summary>
		protected TestDoc m_testdoc;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgTestDoc()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public DlgTestDoc(TestDoc testdoc)
		{
			if(testdoc == null)
				throw new System.ArgumentNullException("DlgTestDoc.DlgTestDoc(): testdoc");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.textBoxName.Text = testdoc.Name;
			this.textBoxWiki.Text = testdoc.WebPage;
			this.textBoxExcelFile.Text = testdoc.SpecFilename;
			this.textBoxFITOutputDir.Text = testdoc.FITOutputDir;
			this.textBoxFITInputDir.Text = testdoc.FITInputDir;
			// Fills the hash label for the loaded path before the dialog is shown. The handler
			// reads only the text box, so it can run before m_testdoc is assigned.
			buttonCalcFileMAC_Click(null,null);
			m_testdoc = testdoc;
		}

		/// <summary>
		/// Updates the model with the values showing in the dialog
		/// </summary>
		/// <returns>the updated test doc, null if the values are not valid</returns>
		public TestDoc UpdateTestDoc()
		{
			if(m_testdoc == null)
				throw new System.InvalidOperationException("DlgTestDoc.UpdateTestDoc() - m_testdoc is null");

			// IsValid recomputes the hash and may show an error box, so calling this after OK
			// checks the workbook again; on failure nothing is copied and null is returned.
			TestDoc testdoc = null;
			if(IsValid())
			{
				// Takes the hash that IsValid has just written to the label, so the stored value
				// matches the file as it is now.
				this.m_testdoc.SpecFileMAC = this.labelFileMAC.Text;
				this.m_testdoc.Name = this.textBoxName.Text;
				this.m_testdoc.WebPage = this.textBoxWiki.Text;
				this.m_testdoc.SpecFilename = this.textBoxExcelFile.Text;
				this.m_testdoc.FITOutputDir = this.textBoxFITOutputDir.Text;
				this.m_testdoc.FITInputDir = this.textBoxFITInputDir.Text;
				testdoc = this.m_testdoc;
			}
			return testdoc;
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgTestDoc));
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxExcelFile = new System.Windows.Forms.TextBox();
			this.buttonBrowseExcel = new System.Windows.Forms.Button();
			this.openFileDialogXLS = new System.Windows.Forms.OpenFileDialog();
			this.textBoxFITInputDir = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonBrowseInputDir = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxFITOutputDir = new System.Windows.Forms.TextBox();
			this.buttonBrowseOutputDir = new System.Windows.Forms.Button();
			this.labelFileMAC = new System.Windows.Forms.Label();
			this.buttonCalcFileMAC = new System.Windows.Forms.Button();
			this.textBoxWiki = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(309, 288);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 16;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(221, 288);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 15;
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
			this.label2.Location = new System.Drawing.Point(8, 104);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Excel workbook file reference";
			// 
			// textBoxExcelFile
			// 
			this.textBoxExcelFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxExcelFile.Location = new System.Drawing.Point(8, 120);
			this.textBoxExcelFile.Name = "textBoxExcelFile";
			this.textBoxExcelFile.Size = new System.Drawing.Size(288, 20);
			this.textBoxExcelFile.TabIndex = 5;
			this.textBoxExcelFile.Text = "";
			// 
			// buttonBrowseExcel
			// 
			this.buttonBrowseExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseExcel.Location = new System.Drawing.Point(309, 120);
			this.buttonBrowseExcel.Name = "buttonBrowseExcel";
			this.buttonBrowseExcel.TabIndex = 6;
			this.buttonBrowseExcel.Text = "Browse...";
			this.buttonBrowseExcel.Click += new System.EventHandler(this.buttonBrowseExcel_Click);
			// 
			// openFileDialogXLS
			// 
			this.openFileDialogXLS.DefaultExt = "xls";
			this.openFileDialogXLS.Filter = "Excel files (*.xls)|*.xls|All Files (*.*)|*.*";
			this.openFileDialogXLS.Title = "Reference to Excel Workbook";
			// 
			// textBoxFITInputDir
			// 
			this.textBoxFITInputDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFITInputDir.Location = new System.Drawing.Point(8, 200);
			this.textBoxFITInputDir.Name = "textBoxFITInputDir";
			this.textBoxFITInputDir.ReadOnly = true;
			this.textBoxFITInputDir.Size = new System.Drawing.Size(288, 20);
			this.textBoxFITInputDir.TabIndex = 10;
			this.textBoxFITInputDir.Text = "";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 184);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(256, 16);
			this.label3.TabIndex = 9;
			this.label3.Text = "Directory used for generating FIT input files";
			// 
			// buttonBrowseInputDir
			// 
			this.buttonBrowseInputDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseInputDir.Location = new System.Drawing.Point(309, 200);
			this.buttonBrowseInputDir.Name = "buttonBrowseInputDir";
			this.buttonBrowseInputDir.TabIndex = 11;
			this.buttonBrowseInputDir.Text = "Browse...";
			this.buttonBrowseInputDir.Click += new System.EventHandler(this.buttonBrowseInputDir_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 232);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(288, 16);
			this.label4.TabIndex = 12;
			this.label4.Text = "Directory used to store output files generated by FIT";
			// 
			// textBoxFITOutputDir
			// 
			this.textBoxFITOutputDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFITOutputDir.Location = new System.Drawing.Point(8, 248);
			this.textBoxFITOutputDir.Name = "textBoxFITOutputDir";
			this.textBoxFITOutputDir.ReadOnly = true;
			this.textBoxFITOutputDir.Size = new System.Drawing.Size(288, 20);
			this.textBoxFITOutputDir.TabIndex = 13;
			this.textBoxFITOutputDir.Text = "";
			// 
			// buttonBrowseOutputDir
			// 
			this.buttonBrowseOutputDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowseOutputDir.Location = new System.Drawing.Point(309, 248);
			this.buttonBrowseOutputDir.Name = "buttonBrowseOutputDir";
			this.buttonBrowseOutputDir.TabIndex = 14;
			this.buttonBrowseOutputDir.Text = "Browse...";
			this.buttonBrowseOutputDir.Click += new System.EventHandler(this.buttonBrowseOutputDir_Click);
			// 
			// labelFileMAC
			// 
			this.labelFileMAC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelFileMAC.Location = new System.Drawing.Point(8, 152);
			this.labelFileMAC.Name = "labelFileMAC";
			this.labelFileMAC.Size = new System.Drawing.Size(288, 32);
			this.labelFileMAC.TabIndex = 7;
			this.labelFileMAC.Text = "(hash for file not found)";
			// 
			// buttonCalcFileMAC
			// 
			this.buttonCalcFileMAC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCalcFileMAC.Location = new System.Drawing.Point(309, 152);
			this.buttonCalcFileMAC.Name = "buttonCalcFileMAC";
			this.buttonCalcFileMAC.TabIndex = 8;
			this.buttonCalcFileMAC.Text = "Get Hash";
			this.buttonCalcFileMAC.Click += new System.EventHandler(this.buttonCalcFileMAC_Click);
			// 
			// textBoxWiki
			// 
			this.textBoxWiki.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxWiki.Location = new System.Drawing.Point(8, 72);
			this.textBoxWiki.Name = "textBoxWiki";
			this.textBoxWiki.Size = new System.Drawing.Size(376, 20);
			this.textBoxWiki.TabIndex = 3;
			this.textBoxWiki.Text = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 16);
			this.label7.TabIndex = 2;
			this.label7.Text = "Doc wiki page";
			// 
			// DlgTestDoc
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(408, 318);
			this.Controls.Add(this.textBoxWiki);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.buttonCalcFileMAC);
			this.Controls.Add(this.labelFileMAC);
			this.Controls.Add(this.buttonBrowseOutputDir);
			this.Controls.Add(this.textBoxFITOutputDir);
			this.Controls.Add(this.textBoxFITInputDir);
			this.Controls.Add(this.textBoxExcelFile);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.buttonBrowseInputDir);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.buttonBrowseExcel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(300, 336);
			this.Name = "DlgTestDoc";
			this.ShowInTaskbar = false;
			this.Text = "Test Doc - Reference to Excel Workbook";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonBrowseExcel_Click(object sender, System.EventArgs e)
		{
			if(this.openFileDialogXLS.ShowDialog() == DialogResult.OK)
				this.textBoxExcelFile.Text = openFileDialogXLS.FileName;
		}

		private void buttonCalcFileMAC_Click(object sender, System.EventArgs e)
		{
			this.labelFileMAC.Text = Program.GetHashForFile(this.textBoxExcelFile.Text);
		}

		private void buttonBrowseInputDir_Click(object sender, System.EventArgs e)
		{
			// One FolderBrowserDialog serves both folder buttons, so it opens on whichever folder
			// was picked last.
			if(this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
				this.textBoxFITInputDir.Text = this.folderBrowserDialog.SelectedPath;
		}

		private void buttonBrowseOutputDir_Click(object sender, System.EventArgs e)
		{
			if(this.folderBrowserDialog.ShowDialog() == DialogResult.OK)
				this.textBoxFITOutputDir.Text = this.folderBrowserDialog.SelectedPath;
		}

		protected bool IsValid()
		{
			bool result = false;
			if(this.m_testdoc == null)
				Program.m_instance.ErrorMsg("DlgTestDoc.IsValid()", "testdoc is null");
			else
			{
				// Success is judged only by length. Any label text whose length differs from
				// GetHashStringLen() is treated as a missing or unnamed workbook. The checks stop
				// at the first failure and show one message.
				this.labelFileMAC.Text = Program.GetHashForFile(this.textBoxExcelFile.Text);
				if(this.labelFileMAC.Text.Length != Program.GetHashStringLen())
					Program.m_instance.ErrorMsg("DlgTestDoc.IsValid()","Excel file not specified, or not found");
				else if(this.textBoxFITInputDir.Text.Length == 0)
					Program.m_instance.ErrorMsg("DlgTestDoc.IsValid()","FIT Input Directory not specified");
				else if(this.textBoxFITOutputDir.Text.Length == 0)
					Program.m_instance.ErrorMsg("DlgTestDoc.IsValid()","FIT Output Directory not specified");
				else
					result = true;
			}
			return result;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(IsValid())
			{
				// Only a valid form sets OK and closes; otherwise the error has been shown and the
				// dialog stays open. Cancel closes through its own DialogResult without
				// validation.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}
}
