/*
 * Named page whose tag search ignores the tag: FindFirstTag returns a new 5-by-8 area from
 * MockGetFirst and FindNextTag returns null, so each page yields exactly one table.
 */
using FITRunLite;

namespace FITRunLiteNUnit
{
	public class MockSpreadsheetPage : SpreadsheetPage
	{
		private string m_Name;
		private MockSpreadsheetPageArea m_table;
		public MockSpreadsheetPage(string name)
		{
			m_Name = name;
			m_table = new MockSpreadsheetPageArea(100,20);
		}
		public override string Name
		{
			get { return m_Name; }
		}
		public override SpreadsheetPageArea GetRangeAll()
		{
			return null;
		}
		public override SpreadsheetPageArea FindFirstTag(string tag)
		{
			return m_table.MockGetFirst();
		}
		public override SpreadsheetPageArea FindNextTag(SpreadsheetPageArea previous)
		{
			return null;
		}
	} // class MockSpreadsheetPage

} // namespace
