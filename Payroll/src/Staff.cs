/*
 * Models employees and a register of them. Each Staff gets its ID from a static counter shared by
 * every instance, so IDs follow creation order across the whole program, not the order in which
 * staff are added to a StaffList. StaffList keeps insertion order, hands out array snapshots and
 * finds staff by ID with a linear scan.
 */
using System;
using System.Collections;

namespace Payroll
{
	/// <summary>
	/// Represents a person who works for us 
	/// </summary>
	public class Staff
	{
		/// <summary>
		/// Name of the employee
		/// </summary>
		private string		m_Name;
		/// <summary>
		/// PAYE details
		/// </summary>
		private TaxDetails	m_TaxDetails;
		/// <summary>
		/// Unique identifier
		/// </summary>
		private int			m_StaffID;
		/// <summary>
		/// The staffID to give the next member of staff
		/// </summary>
		private static int	m_LastStaffID = 1;

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="aName">Employee name</param>
		/// <param name="aTaxCode">Employee PAYE code detail</param>
		public Staff(string aName,  TaxDetails aTaxCode)
		{
			m_Name          = aName;
			m_TaxDetails    = aTaxCode;

			// This is a post-increment, so the first Staff gets 1 and the counter moves to 2. The
			// counter is static, so it is never kept separately for each list.
			m_StaffID = m_LastStaffID++;
		}

		/// <summary>
		/// resets the staff id numbering to start again from 1
		/// </summary>
		public static void ResetStaffID()
		{
			// Existing Staff keep their IDs, so staff created after a reset can share an ID with
			// older ones. Lookup then returns whichever of them was added first.
			m_LastStaffID = 1;
		}

		/// <summary>
		/// overriden ToString() method to print staff details nicely
		/// </summary>
		public override string ToString()
		{
			return string.Format("{0}: {1}, taxcode[{2}]", 
				m_StaffID, m_Name, m_TaxDetails.ToString() );
		}

		/// <summary>
		/// Gets name of staff member 
		/// </summary>
		public string Name
		{
			get { return m_Name; }
		}

		/// <summary>
		/// Gets tax details for staff member 
		/// </summary>
		public TaxDetails TaxInfo
		{
			get { return m_TaxDetails; }
		}

		/// <summary>
		/// Gets the staffID
		/// </summary>
		public int StaffID
		{
			get { return m_StaffID; }
		}
	}

	/// <summary>
	/// Designed as a container class for Staff objects.
	/// </summary>
	public class StaffList
	{
		/// <summary>
		/// 'Handle' to collection class - an ArrayList
		/// </summary>
		private System.Collections.ArrayList	m_StaffList;

		/// <summary>
		/// Constructor 
		/// </summary>
		public StaffList()
		{
			m_StaffList = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Gets the number of staff entries in the list 
		/// </summary>
		public int Count
		{
			get { return m_StaffList.Count; }
		}

		/// <summary>
		/// Adds staff entry to the list 
		/// </summary>
		/// <param name="employee">New employee object</param>
		/// <returns>The new employee's "staffid"</returns>
		public int Add(Staff employee)
		{
			// A null employee returns 0, which no real Staff receives because IDs start at 1.
			int id = 0;
			if (employee != null)
			{
				this.m_StaffList.Add(employee);
				id = employee.StaffID;
			}
			return id;
		}
	
		/// <summary>
		/// Clear the list 
		/// </summary>
		public void Clear()
		{
			this.m_StaffList.Clear();
		}

		/// <summary>
		/// Gets an array copy of the staff entries 
		/// </summary>
		public Staff[] Employees
		{
			get
			{
				// A new array is built on each call, so adding to or clearing the list afterwards
				// does not change it. The Staff objects in it are the same ones the list holds.
				Staff[] array = new Staff[m_StaffList.Count];
				m_StaffList.CopyTo(array);

				return array;
			}
		}

		/// <summary>
		/// Searches the list for a staff entry by staff ID 
		/// </summary>
		/// <param name="StaffID">
		/// the id of the employee sought
		/// </param>
		/// <returns>
		/// a reference to the member of staff in question or a null
		/// reference if the employee id is not known
		/// </returns>
		public Staff Lookup(int StaffID)
		{
			Staff employee = null;

			// This is a linear scan that stops at the first match, and an unknown ID leaves
			// employee null.
			foreach (Staff member in this.m_StaffList)
			{
				if (member.StaffID == StaffID)
				{
					employee = member;
					break;
				}
			}

			return employee;
		}
	}

}
