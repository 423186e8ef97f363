/*
 * Shows a test project while it runs. The constructor builds a RunFIT for the project and sizes
 * the progress bar to its test case count, and Load starts a 500 ms UI timer. Each tick asks
 * RunFIT for the next suite and advances the bar by that suite's test count. A null suite closes
 * the dialog, and closing, whether by Cancel or on completion, stops the timer and stamps the
 * project's last run time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FITRunLite
{
	/// <summary>
	/// Summary description for DlgTestRun.
	/// </summary>
	public class DlgTestRun : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		protected System.Windows.Forms.ProgressBar progressBar;
		protected System.Windows.Forms.Label labelTestSuiteRunningInfo;
		protected System.Windows.Forms.Label labelProjectInfo;
		private System.Windows.Forms.Timer m_Timer;
		/// <summary>
		/// Null after the parameterless constructor, in which case Load, Closed and the tick
		/// handler all do nothing.
		/// </summary>
		private RunFIT m_RunFIT;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DlgTestRun()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public DlgTestRun(Project project)
		{
			if(project == null)
				throw new System.ArgumentNullException("DlgTestRun.DlgTestRun(): project");

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.m_RunFIT = new RunFIT(project);
			this.labelProjectInfo.Text = string.Format(
				"Project {0} references {1} workbooks with {2} testcases",
				project.Name,
				project.GetTestDocs().Count,
				project.GetTestCaseCount());
			this.labelTestSuiteRunningInfo.Text = "Preparing to run tests, please wait";
			this.progressBar.Maximum = project.GetTestCaseCount();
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DlgTestRun));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.labelTestSuiteRunningInfo = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.labelProjectInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(112, 112);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(120, 23);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "Cancel";
			// 
			// labelTestSuiteRunningInfo
			// 
			this.labelTestSuiteRunningInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelTestSuiteRunningInfo.Location = new System.Drawing.Point(24, 72);
			this.labelTestSuiteRunningInfo.Name = "labelTestSuiteRunningInfo";
			this.labelTestSuiteRunningInfo.Size = new System.Drawing.Size(296, 16);
			this.labelTestSuiteRunningInfo.TabIndex = 1;
			this.labelTestSuiteRunningInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(32, 96);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(280, 8);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 2;
			// 
			// labelProjectInfo
			// 
			this.labelProjectInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelProjectInfo.Location = new System.Drawing.Point(24, 16);
			this.labelProjectInfo.Name = "labelProjectInfo";
			this.labelProjectInfo.Size = new System.Drawing.Size(296, 40);
			this.labelProjectInfo.TabIndex = 3;
			this.labelProjectInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DlgTestRun
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(344, 142);
			this.Controls.Add(this.labelProjectInfo);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelTestSuiteRunningInfo);
			this.Controls.Add(this.buttonCancel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(208, 160);
			this.Name = "DlgTestRun";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Running Customer Tests";
			this.Load += new System.EventHandler(this.DlgTestRun_Load);
			this.Closed += new System.EventHandler(this.DlgTestRun_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void DlgTestRun_Load(object sender, System.EventArgs e)
		{
			if(this.m_RunFIT != null)
			{
				this.m_Timer = new System.Windows.Forms.Timer();
				this.m_Timer.Tick += new System.EventHandler(TimerEventProcessor);
				this.m_Timer.Interval = 500;			// milliseconds
				this.m_Timer.Start();
			}
		}

		private void DlgTestRun_Closed(object sender, System.EventArgs e)
		{
			if(this.m_RunFIT != null)
			{
				this.m_Timer.Stop();
				this.m_RunFIT.SetProjectLastTestRun(System.DateTime.Now);
			}
		}

		protected void TimerEventProcessor(Object myObject, EventArgs myEventArgs) 
		{ 
			if(this.m_RunFIT != null)
			{
				try
				{
					TestSuite suite = null;
					// The Windows Forms timer ticks on the UI thread, so the dialog does not
					// respond while DoTimerEvent works; a null result ends the run.
					if((suite = this.m_RunFIT.DoTimerEvent(System.DateTime.Now)) == null)
					{
						this.Close();
					}
					else
						UpdateProgress(suite);
				}
				catch(System.Exception exc)
				{
					// An exception stops further ticks but leaves the dialog open, so the user
					// closes it with Cancel, which still records the run time.
					this.m_Timer.Stop();
					Program.m_instance.ErrorMsg("DlgTestRun.TimerEventProcessor()",exc.Message);
				}
			}
		} 

		protected void UpdateProgress(TestSuite suite)
		{
			if(suite != null)
			{
				this.labelTestSuiteRunningInfo.Text = suite.GetInfo();
				int NumberOfTestsInSuite = suite.GetTestCaseCount();
				// Setting Value outside Minimum to Maximum throws, so the range is widened first.
				// For example, with Value 8, Maximum 10 and a suite of 5 tests, Maximum becomes 14
				// and Value becomes 13.
				if(this.progressBar.Value + NumberOfTestsInSuite > this.progressBar.Maximum)
					progressBar.Maximum = this.progressBar.Value + NumberOfTestsInSuite + 1;
				if(this.progressBar.Value + NumberOfTestsInSuite < this.progressBar.Minimum)
					progressBar.Minimum = this.progressBar.Value + NumberOfTestsInSuite - 1;
				this.progressBar.Value += NumberOfTestsInSuite;
			}
		}
	}
}
