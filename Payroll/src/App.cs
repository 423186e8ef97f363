/*
 * Holds one shared staff register and one shared list of pay packets for the whole program,
 * reached through App.Instance.team and App.Instance.paypackets. Both lists are created once in
 * the static constructor and are never replaced, so callers clear them rather than swap them.
 */
namespace Payroll
{
	/// <summary>
	/// Singleton class for holding application data
	/// </summary>
	public class App
	{
		/// <summary>
		/// Private constructor for holder class
		/// </summary>
		private App() {}

		/// <summary>
		/// List of staff that work for us
		/// </summary>
		private StaffList		m_Team;
		/// <summary>
		/// List of pay packets to issue
		/// </summary>
		private PayPacketList	m_Paypackets;
		/// <summary>
		/// copy of the App object for the Singleton
		/// </summary>
		private static App m_instance = null;

		/// <summary>
		/// static constructor - initialises singleton instance
		/// </summary>
		static App() 
		{ 
			// m_instance has to be set first, because the next two lines reach the fields through
			// Instance, which would still return null before this assignment.
			m_instance = new App();
			Instance.m_Team			= new StaffList();
			Instance.m_Paypackets	= new PayPacketList();
		}

		/// <summary>
		/// Gets the single instance of an App object held in App.m_instance
		/// </summary>
		/// <remarks>
		/// that's called the Singleton Pattern!
		/// </remarks>
		public static App Instance
		{
			get { return m_instance; }
		}

		/// <summary>
		/// Gets the list of staff
		/// </summary>
		public StaffList team
		{
			get { return m_Team; }
		}

		/// <summary>
		///  Gets the list of paypackets waiting to be processed
		/// </summary>
		public PayPacketList paypackets
		{
			get { return m_Paypackets; }
		}
	}
}
