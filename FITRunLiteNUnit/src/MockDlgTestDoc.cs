/*
 * Wraps the base test document dialog's text boxes, one label and its m_testdoc field in
 * read/write properties, and exposes the protected IsValid check, so tests can set fields and
 * check validation without showing the form. InitializeComponent only sets the form's size and
 * name after the base constructor has run.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FITRunLite ;

namespace FITRunLiteNUnit
{
	/// <summary>
	/// Test document dialog that exposes its fields for testing.
	/// </summary>
	public class MockDlgTestDoc : DlgTestDoc
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MockDlgTestDoc()
		{
			InitializeComponent();
		}

		public MockDlgTestDoc( TestDoc doc ) : base( doc )
		{
			InitializeComponent();
		}

		public string MockName
		{
			get { return textBoxName.Text ; }
			set { textBoxName.Text = value ;}
		}
		public string MockWiki
		{
			get { return textBoxWiki.Text ; }
			set { textBoxWiki.Text = value ;}
		}
		public string MockExcelFile
		{
			get { return textBoxExcelFile.Text ; }
			set { textBoxExcelFile.Text = value ;}
		}
		public string MockFITInputDir
		{
			get { return textBoxFITInputDir.Text ; }
			set { textBoxFITInputDir.Text = value ;}
		}
		public string MockFITOutputDir
		{
			get { return textBoxFITOutputDir.Text ; }
			set { textBoxFITOutputDir.Text = value ;}
		}
		public string MockFileMAC
		{
			// Reads and writes a label, not a text box.
			get { return labelFileMAC.Text ; }
			set { labelFileMAC.Text = value ;}
		}
		public TestDoc MockTestdoc
		{
			get { return m_testdoc ; }
			set { m_testdoc = value ; }
		}
		/// <summary>
		/// Returns the base class's IsValid result unchanged, so tests can call it directly.
		/// </summary>
		public bool CheckValid()
		{
			return IsValid() ;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned in this class, so it stays null and only base.Dispose
			// does any work.
			if( disposing )
			{
				if(components != null)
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 310);
			this.Name = "MockDlgTestDoc";
			this.Text = "MockDlgTestDoc";
		}
		#endregion
	}
}
