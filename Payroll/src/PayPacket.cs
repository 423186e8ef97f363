/*
 * Pairs an employee with a week number and gross pay in pence, and collects such packets so one
 * week of one tax year can be picked out. A packet stores its figures and the staff member's tax
 * details. Tax and net pay are never stored: they are worked out again on each ToString call from
 * those details. GetStaffPayPackets matches on the week and on the Year string of each packet's
 * tax details.
 */
using System;
using System.Collections;
using DateTime = System.DateTime;

namespace Payroll
{
	/// <summary>
	/// Class modelling a (netted) pay packet to be issued to a member of staff 
	/// </summary>
	public class PayPacket
	{
		/// <summary>
		/// the member of staff to whom this payments are to be made
		/// </summary>
		private Staff	m_Staff;
		/// <summary>
		/// this employees' tax details
		/// </summary>
		private TaxDetails m_TaxDetails;
		/// <summary>
		/// Week number of the payment
		/// </summary>
		private int		m_WeekNo;
		/// <summary>
		/// Gross (before income tax) salary amount due
		/// </summary>
		private int		m_GrossPay;

		/// <summary>
		/// Constructor.
		/// Sets the payment to be made up as a pay packet
		/// </summary>
		/// <param name="staff">a member of staff</param>
		/// <param name="WeekNo">for weekly payments - week in step with their TaxCode</param>
		/// <param name="GrossPay">
		/// total gross weekly pay for a weekly employee
		/// </param>
		public PayPacket(Staff staff, int WeekNo, int GrossPay)
		{
			m_Staff = staff;
			// Takes the tax details the staff member holds at this moment, and a null staff throws
			// here. GetStaffPayPackets later reads the year from this reference.
			m_TaxDetails = staff.TaxInfo;
			m_WeekNo = WeekNo;
			m_GrossPay = GrossPay;
		}

		/// <summary>
		/// pretty print a pay packet
		/// </summary>
		public override string ToString()
		{
			// Net pay is gross minus this tax. For example, gross 1000 with a TaxDetails04 code of
			// 40 gives an allowance of 40, tax of (1000 - 40) / 40 = 24 and net pay of 976.
			int tax = m_TaxDetails.WklyIncomeTax(m_GrossPay);
			return string.Format(
				"{0}: {1}, Gross pay [{2}], Tax [{3}], Net pay [{4}]", 
				m_Staff.StaffID, m_Staff.Name, 
				m_GrossPay, tax, (m_GrossPay - tax));
		}

		/// <summary>
		/// Gets the employee the member of staff member 
		/// </summary>
		public Staff Employee
		{
			get { return m_Staff; }
		}

		/// <summary>
		/// Gets details of employee income tax code, etc
		/// </summary>
		public TaxDetails TaxInfo
		{
			get { return m_TaxDetails; }
		}
		
		/// <summary>
		/// Gets the week number code
		/// </summary>
		public int WeekNo
		{
			get { return m_WeekNo; }
		}
		
		/// <summary>
		/// Gets the earnings, in pence
		/// </summary>
		public int GrossPay
		{
			get { return m_GrossPay; }
		}
	}

	/// <summary>
	/// Class for packing PayPacket objects together 
	/// </summary>
	public class PayPacketList
	{
		/// <summary>
		/// the arraylist we're wrapping... it's very stl!
		/// </summary>
		private System.Collections.ArrayList	m_PayPacketList;

		/// <summary>
		/// Constructor 
		/// set the base arraylist class up for use
		/// </summary>
		public PayPacketList()
		{
			m_PayPacketList = new System.Collections.ArrayList();
		}


		/// <summary>
		/// gets the number of payments held
		/// </summary>
		public int Count
		{
			get { return m_PayPacketList.Count; }
		}

		/// <summary>
		/// Adds a pay packet to the list
		/// </summary>
		/// <param name="packet">the pay packet to add</param>
		public void Add(PayPacket packet)
		{
			// Null packets are dropped silently, so every stored entry can be dereferenced when
			// the list is filtered.
			if (packet != null)
				m_PayPacketList.Add(packet);
		}

		/// <summary>
		/// Destroys all pay list entries
		/// </summary>
		public void Clear()
		{
			m_PayPacketList.Clear();
		}

		/// <summary>
		/// Builds an array of PayPacket objects found amongst the wrapped
		/// arraylist excluding those of the wrong week number and tax year.
		/// </summary>
		/// <param name="WeekNo">the week number sought</param>
		/// <param name="taxyear">the tax year sought</param>
		/// <returns>the matching pay packets</returns>
		public PayPacket[] GetStaffPayPackets(int WeekNo, string taxyear)
		{
			PayPacket[] array = null;
			System.Collections.ArrayList list = new System.Collections.ArrayList();

			// Entries are tested in insertion order, so the result keeps that order. Year strings
			// are compared by value, not by reference.
			foreach (PayPacket payslip in m_PayPacketList)
				if (payslip.WeekNo == WeekNo &&
					payslip.TaxInfo.Year == taxyear)
						list.Add(payslip);

			// The array is sized to the number of matches, so no match gives an empty array rather
			// than null.
			array = new PayPacket[list.Count];
			list.CopyTo(array);

			return array;
		}
	}
}
