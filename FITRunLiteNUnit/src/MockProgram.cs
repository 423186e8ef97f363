/*
 * Installs one private instance as Program.Instance from its static constructor, and keeps the
 * last error message and the current Document in memory. Load and save only change the file name
 * and dirty flag, with no file access.
 */
using System;
using FITRunLite ;


namespace FITRunLiteNUnit
{
	/// <summary>
	/// Application stand-in that keeps errors and the document in memory.
	/// </summary>
	public class MockProgram : Program
	{
		private string          m_ErrorMsg ;
		private Document        m_Document ;


		static MockProgram()
		{
			try
			{
				// Runs once, before MockProgram is first used, so Program.Instance is replaced for
				// every later caller.
				Program.Instance = new MockProgram();
			}
			catch ( Exception e )
			{
				FatalErrorAbend( "MockProgram() ctor", e.Message );
			}
		}

		private MockProgram()
		{
		}

		public new static MockProgram Instance
		{
			get { return Program.Instance as MockProgram ; }
		}

		public override void ErrorMsg(string source, string msg)
		{
			// Overwrites any earlier message; ErrorMsg("A", "b") leaves "A: b".
			m_ErrorMsg = source + ": " + msg ;
		}

		public string MockGetErrorMsg()
		{
			return m_ErrorMsg ;
		}

		public void MockClearErrorMsg()
		{
			m_ErrorMsg = null ;
		}

		public override Document GetDocument()
		{
			return m_Document;
		}

		public override bool NewDocument( Document.NotifyEventHandler handler )
		{
			bool empty = true ;
			// A dirty document is kept, and false is returned; the handler is still attached to
			// that kept document.
			if ( m_Document != null && m_Document.IsDirty() )
				empty = false ;
			if ( empty )
				m_Document = new Document() ;
			if ( handler != null )
				m_Document.SetObserver( handler ) ;
			return empty ;
		}

		public override bool LoadDocument( string filename, Document.NotifyEventHandler handler )
		{
			bool empty = true ;
			if ( m_Document != null && m_Document.IsDirty() )
				empty = false ;
			if ( empty )
			{
				m_Document = new Document() ;
				m_Document.SetFileName( filename ) ;
			}
			if ( handler != null )
				m_Document.SetObserver( handler ) ;
			return empty ;
		}

		public override bool SaveDocument()
		{
			bool saved = false ;
			// True only when a file name has been set, for example by SaveAsDocument or
			// LoadDocument.
			if ( m_Document != null )
				saved = ( m_Document.GetFileName() == null ) ? false : true ;
			return saved ;
		}

		public override void SaveAsDocument( string filename )
		{
			if ( m_Document == null )
				Instance.ErrorMsg( "MockProgram.SaveAsDocument()",
					"m_Document is null" ) ;
			else
			{
				m_Document.SetFileName( filename ) ;
				m_Document.SetDirty( false ) ;
			}
		}

		public override void EmptyDocument()
		{
			m_Document = null ;
		}
	}
}
