/*
 * Spreadsheet file that raises MockSpreadsheetApp.p_OpenCnt when constructed and lowers it on
 * Close, so a test can see whether every opened file was closed again.
 */
using System;
using NUnit.Framework;
using FITRunLite;

namespace FITRunLiteNUnit
{
	public class MockSpreadsheetFile : SpreadsheetFile
	{
		private string m_Name;
		private bool m_Fail;
		public MockSpreadsheetFile(string name)
		{
			m_Name = name;
			// The name "BadFile" opens without error but makes Pages throw, so failures while
			// reading pages can be exercised.
			m_Fail = (name == "BadFile") ? true : false;
			MockSpreadsheetApp.p_OpenCnt++;
		}
		public override string Name
		{
			get { return m_Name; }
		}

		public override void Close()
		{
			MockSpreadsheetApp.p_OpenCnt--;
		}

		public override SpreadsheetPage[] Pages
		{
			get
			{
				if (m_Fail)
					throw new System.Exception("Bad File");
				MockSpreadsheetPage[] pages = new MockSpreadsheetPage[5];
				for (int i = 0; i < 5; i++)
					pages[i] = new MockSpreadsheetPage(String.Format("Page-{0}", i));
				return pages;
			}
		}
	} // class MockSpreadsheetFile

} // namespace
