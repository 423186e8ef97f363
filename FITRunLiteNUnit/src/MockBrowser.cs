/*
 * Keeps the last URL passed to LoadURL for tests to read back, and throws for two fixed URLs so
 * error paths can be driven.
 */
using System;
using FITRunLite ;

namespace FITRunLiteNUnit
{
	/// <summary>
	/// Browser stand-in that records the last URL instead of loading it.
	/// </summary>
	public class MockBrowser : Browser
	{
		private string m_url ;

		/// <summary>
		/// Record the given URL; "error" and "unknownurl" throw
		/// </summary>
		/// <param name="url">url to load</param>
		public override void LoadURL( string url )
		{
			// Stored before the checks, so a failing URL is still readable afterwards.
			m_url = url ;
			if ( url == "error" )
				throw new Exception( "unknown error" ) ;
			if ( url == "unknownurl" )
				throw new System.Runtime.InteropServices.COMException( "Exception from HRESULT: 0x800C0005.", unchecked( (int)0x800C0005 ) ) ;
		}	

		public string MockGetUrl()
		{
			return m_url ;
		}
	}
}
