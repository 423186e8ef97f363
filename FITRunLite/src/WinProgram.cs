/*
 * The Windows Forms program: installs its one instance as Program.Instance from its static
 * constructor, shows errors in message boxes and keeps the document being edited. Before a dirty
 * document is replaced it asks whether to save it: Yes saves (asking for a file name when the
 * document has none), No discards it and Cancel keeps it.
 */
using System;
using System.Windows.Forms;

namespace FITRunLite
{
	/// <summary>
	/// Program singleton for the Windows Forms application.
	/// </summary>
	public class WinProgram : Program
	{
		public const string ProjectFilter = "FITRunLite projects (*.xml)|*.xml|All Files (*.*)|*.*";

		private Document m_Document;

		static WinProgram()
		{
			try
			{
				Program.Instance = new WinProgram();
			}
			catch(Exception e)
			{
				FatalErrorAbend("WinProgram() ctor", e.Message);
			}
		}

		private WinProgram()
		{
		}

		public new static WinProgram Instance
		{
			get { return Program.Instance as WinProgram; }
		}

		[STAThread]
		public static void Main()
		{
			Application.Run(new MainForm());
		}

		public override void ErrorMsg(string source, string msg)
		{
			MessageBox.Show(msg, source, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public override Document GetDocument()
		{
			return m_Document;
		}

		public override bool NewDocument(Document.NotifyEventHandler handler)
		{
			if(!SaveChanges())
				return false;

			m_Document = new Document();
			if(handler != null)
				m_Document.SetObserver(handler);
			return true;
		}

		public override bool LoadDocument(string filename, Document.NotifyEventHandler handler)
		{
			if(!SaveChanges())
				return false;

			// Document.Load empties this program's document first and returns null on failure.
			m_Document = Document.Load(filename, handler);
			return m_Document != null;
		}

		public override bool SaveDocument()
		{
			return m_Document != null && m_Document.Save();
		}

		public override void SaveAsDocument(string filename)
		{
			if(m_Document == null)
				ErrorMsg("WinProgram.SaveAsDocument()", "m_Document is null");
			else
				m_Document.SaveAs(filename);
		}

		public override void EmptyDocument()
		{
			m_Document = null;
		}

		/// <summary>
		/// Asks whether to save a dirty document
		/// </summary>
		/// <returns>false when the user cancels, or the save fails</returns>
		public bool SaveChanges()
		{
			if(m_Document == null || !m_Document.IsDirty())
				return true;

			DialogResult answer = MessageBox.Show(
				String.Format("Save the changes to project {0}?", m_Document.Project.Name),
				"FITRunLite", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if(answer == DialogResult.Cancel)
				return false;
			return answer == DialogResult.No || SaveDocument() || SaveAsAskingName();
		}

		/// <summary>
		/// Saves the document under a name the user picks
		/// </summary>
		/// <returns>false when the user cancels, or the save fails</returns>
		public bool SaveAsAskingName()
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = ProjectFilter;
			if(dlg.ShowDialog() != DialogResult.OK)
				return false;
			SaveAsDocument(dlg.FileName);
			return !m_Document.IsDirty();
		}
	}
}
