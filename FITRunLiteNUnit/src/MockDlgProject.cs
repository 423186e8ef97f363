/*
 * Wraps the base project dialog's text boxes and its m_Project field in read/write properties, so
 * tests can fill in fields and read results without showing the form. Both constructors run the
 * base constructor first, then InitializeComponent, which only renames and resizes the existing
 * text boxes. The base class must therefore already have created them, or the first assignment
 * throws NullReferenceException.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FITRunLite ;


namespace FITRunLiteNUnit
{
	/// <summary>
	/// Project dialog that exposes its fields for testing.
	/// </summary>
	public class MockDlgProject : DlgProject
	{

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MockDlgProject()
		{
			InitializeComponent();
		}

		public MockDlgProject( Project project ) : base( project )
		{
			InitializeComponent();
		}

		public string MockXlatFile
		{
			get { return textBoxXlatFile.Text ; }
			set { textBoxXlatFile.Text = value ;}
		}

		public string MockTestTool
		{
			get { return textBoxTestTool.Text ; }
			set { textBoxTestTool.Text = value ;}
		}

		public string MockName
		{
			get { return textBoxName.Text ; }
			set { textBoxName.Text = value ;}
		}

		public string MockLastTestRun
		{
			get { return textBoxLastTestRun.Text ; }
			set { textBoxLastTestRun.Text = value ;}
		}

		public string MockWiki
		{
			get { return textBoxWiki.Text ; }
			set { textBoxWiki.Text = value ;}
		}

		public string MockTestFixturesDir
		{
			get { return textBoxTestFixturesDir.Text ; }
			set { textBoxTestFixturesDir.Text = value ;}
		}

		public string MockDefaultTestDir
		{
			get { return textBoxDefaultTestDir.Text ; }
			set { textBoxDefaultTestDir.Text = value ;}
		}

		public Project MockProject
		{
			// Assigning this replaces the project the dialog works on without going through the
			// constructor.
			get { return m_Project ;  }
			set { m_Project = value ; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned here, so it stays null and only base.Dispose does any
			// work.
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
			this.textBoxXlatFile.Name = "textBoxXlatFile";
			this.textBoxXlatFile.Size = new System.Drawing.Size(224, 20);
			this.textBoxTestTool.Name = "textBoxTestTool";
			this.textBoxTestTool.Size = new System.Drawing.Size(224, 20);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(120, 20);
			this.textBoxLastTestRun.Location = new System.Drawing.Point(168, 24);
			this.textBoxLastTestRun.Name = "textBoxLastTestRun";
			this.textBoxWiki.Name = "textBoxWiki";
			this.textBoxWiki.Size = new System.Drawing.Size(312, 20);
			this.textBoxTestFixturesDir.Name = "textBoxTestFixturesDir";
			this.textBoxTestFixturesDir.Size = new System.Drawing.Size(224, 20);
			this.textBoxDefaultTestDir.Name = "textBoxDefaultTestDir";
			this.textBoxDefaultTestDir.Size = new System.Drawing.Size(224, 20);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 342);
			this.Name = "MockDlgProject";
			this.Text = "MockDlgProject";
		}
		#endregion
	}
}
