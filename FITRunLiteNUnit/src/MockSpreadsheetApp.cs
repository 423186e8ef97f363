/*
 * Spreadsheet application that always reports itself installed and opens a MockSpreadsheetFile for
 * any name; p_OpenCnt counts files constructed minus files closed.
 */
using NUnit.Framework;
using FITRunLite;

namespace FITRunLiteNUnit
{
	public class MockSpreadsheetApp : SpreadsheetApp
	{
		static public int p_OpenCnt = 0;
		public override bool IsInstalled()
		{
			// always installed
			return true;
		}
		public override string Name
		{
			get { return "MockSpreadsheetApp"; }
		}
		public override SpreadsheetFile OpenFile(string filename)
		{
			return new MockSpreadsheetFile(filename);
		}
	} // class MockSpreadsheetApp

} // namespace
