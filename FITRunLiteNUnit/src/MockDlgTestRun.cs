/*
 * Exposes the base test run dialog's progress bar and two info labels, and forwards a suite to the
 * protected UpdateProgress. A test can drive progress itself and then read back what the dialog
 * shows.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FITRunLite ;

namespace FITRunLiteNUnit
{
	/// <summary>
	/// Test run dialog that exposes its progress display for testing.
	/// </summary>
	public class MockDlgTestRun : DlgTestRun
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MockDlgTestRun()
		{
			InitializeComponent();
		}

		public MockDlgTestRun( Project project ) : base( project )
		{
			InitializeComponent();
		}

		public System.Windows.Forms.ProgressBar MockProgressBar
		{
			get { return progressBar ;}
		}

		public string MockTestSuiteRunningInfo
		{
			get { return labelTestSuiteRunningInfo.Text ; }
			set { labelTestSuiteRunningInfo.Text = value ;}
		}

		public string MockProjectInfo
		{
			get { return labelProjectInfo.Text ; }
			set { labelProjectInfo.Text = value ;}
		}

		public void MockProgress( TestSuite suite )
		{
			// Passes the suite straight to the base class; any effect on the bar or labels comes
			// from UpdateProgress.
			UpdateProgress( suite); 
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Unlike the other dialogs, InitializeComponent here creates components, so it is
			// disposed when disposing is true.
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
			this.Size = new System.Drawing.Size(300, 300);
			this.Text = "MockDlgTestRun";
		}
		#endregion
	}
}
