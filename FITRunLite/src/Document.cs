/*
 * Holds the project tree behind an observer scheme. Every DocumentItem keeps a parent link,
 * NotifyDoc marks the parent dirty and passes a DocChangeEventArgs upward, and the root Document
 * hands it to its subscribed handlers. Document also saves and loads itself as XML through
 * XmlSerializer. Only the public Project property is written, so the file name and dirty flag are
 * rebuilt after Load, and SetParent must run afterwards to rewire the children's parent links.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace FITRunLite
{
	/// <summary>
	/// EventArgs for Observer Pattern
	/// </summary>
	public class DocChangeEventArgs:EventArgs
	{
		private readonly Object m_changed;

		public DocChangeEventArgs(Object changed)
		{
			m_changed = changed;
		}

		public Object changed
		{
			get{return this.m_changed;}
		}
	}

	/// <summary>
	/// Document Item
	/// </summary>
	public abstract class DocumentItem
	{
		protected DocumentItem m_Parent;
		public abstract void SetParent(DocumentItem parent);
		public abstract void SetDirty(bool val);
		public abstract void Notify(DocChangeEventArgs e);
		public abstract void Refresh();

		// What was to be held in the Abstract so that concrete Classes had access trough inheritance 
		protected void NotifyDoc(Object changed)
		{
			// Items not yet attached to a parent raise nothing.
			if(m_Parent != null)
			{
				m_Parent.SetDirty(true);
				m_Parent.Notify(new DocChangeEventArgs(changed));
			}
		}
	}

	/// <summary>
	/// The root document item holding the project.
	/// </summary>
	[XmlRootAttribute("FITDocument")]
	public class Document: DocumentItem
	{
		private Project m_Project;
		protected string m_FileName;
		protected bool m_Dirty;

		public delegate void NotifyEventHandler(Document project, DocChangeEventArgs e);
		protected event NotifyEventHandler m_Observers;	// observer pattern; add self wit a delegate

		public Document()
		{
			m_Project = new Project();
			this.SetParent(null);
			// A new document counts as unsaved until SaveAs succeeds.
			this.m_Dirty = true;
		}

		public override void Refresh()
		{
			if(this.m_Project == null)
				throw new System.InvalidOperationException("Document.Refresh(): m_Project is null");
			this.m_Project.Refresh();
		}

		public override void SetParent(DocumentItem parent)
		{
			// The root never has a parent: the argument is ignored, and only the project's link
			// back to this document is set.
			this.m_Parent = null;
			if(this.m_Project == null)
				throw new System.InvalidOperationException("Document.SetParent(): m_Project is null");
			this.m_Project.SetParent(this);
		}

		public override void Notify(DocChangeEventArgs e)
		{
			if(this.m_Observers != null)
			{
				m_Observers(this, e); 
			}
		}

		public override void SetDirty(bool val)
		{
			this.m_Dirty = val;
		}

		public bool IsDirty()
		{
			return this.m_Dirty;
		}

		public void SetObserver(Document.NotifyEventHandler handler)
		{
			if(handler == null)
				throw new System.ArgumentNullException("Document.SetObserver(): handler");
			m_Observers += handler;
			// Fires at once so a new observer can show the current state without waiting for a
			// change.
			Notify(new DocChangeEventArgs(this));
		}

		public virtual bool Save()
		{
			bool result = false;
			// When no file exists at m_FileName, this returns false without writing anything, and
			// the caller must use SaveAs.
			if(File.Exists(this.m_FileName))
				result = SaveAs(this.m_FileName);
			return result;
		}

		public bool SaveAs(string filename)
		{
			bool result = false;
			FileStream fileStream = null;
			try
			{
				XmlSerializer s = new XmlSerializer(typeof(Document));
				// FileMode.Create replaces any existing file. On any failure the error is shown,
				// false is returned and the dirty flag stays as it was.
				fileStream = new FileStream(filename, FileMode.Create);
				s.Serialize(fileStream, this);
				this.m_Dirty = false;
				this.SetFileName(filename);
				result = true;
			}
			catch(System.Exception exc)
			{
				Program.m_instance.ErrorMsg("Document.SaveAs()",exc.Message);
			}
			finally
			{
				if(fileStream != null)
					fileStream.Close();
			}
			return result;
		}

		public static Document Load(string filename, NotifyEventHandler handler)
		{
			Document document = null;
			FileStream fileStream = null;
			try
			{
				Program.m_instance.EmptyDocument();
				fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
				XmlSerializer s = new XmlSerializer(typeof(Document));
				document = s.Deserialize(fileStream) as Document;
				// XmlSerializer runs the constructor, which sets the flag to true, so it is
				// cleared here.
				document.m_Dirty = false;
				document.SetParent(null); // set children right
				document.SetFileName(filename);			// invokes delegate
				if(handler != null)
					document.SetObserver(handler);
			}
			catch(System.Exception exc)
			{
				// A failure while opening or deserializing leaves document null, so null is
				// returned.
				Program.m_instance.ErrorMsg("Document.Load()",exc.Message);
			}
			finally
			{
				if(fileStream != null)
					fileStream.Close();
			}
			return document;
		}

		[System.Xml.Serialization.XmlElementAttribute("Project")]
		public Project Project
		{
			get{return this.m_Project;}
			set
			{
				// XmlSerializer also calls this during Load, before any observer is attached; a
				// null value throws here.
				value.SetParent(this);
				this.m_Project = value;
				Notify(new DocChangeEventArgs(this.m_Project));
			}
		}

		public string GetFileName()
		{
			return this.m_FileName;
		}

		public void SetFileName(string filename)
		{
			this.m_FileName = filename;
			this.Notify(new DocChangeEventArgs(this.m_FileName));
		}
	}
}
