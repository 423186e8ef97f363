/*
 * Project subclass whose Refresh only records that it ran, readable and resettable through
 * MockRefreshStatus, and whose parent, notification and dirty hooks do nothing, so changing it
 * raises no document change.
 */
using FITRunLite;

namespace FITRunLiteNUnit
{
	public class MockProject : Project
	{
		private bool m_RefreshDone;
		public MockProject() { m_RefreshDone = false; }
		public override void Refresh() { m_RefreshDone = true; }
		public override void SetParent(DocumentItem parent) { return; }
		public override void Notify(DocChangeEventArgs e) { return; }
		public override void SetDirty(bool val) { return; }
		public bool MockRefreshStatus
		{
			get { return m_RefreshDone; }
			set { m_RefreshDone = value; }
		}

	} // class MockProject

} // namespace
