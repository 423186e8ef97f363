/*
 * Defines what any tax record must give: a weekly tax figure in pence from earnings in pence, and
 * a year string that PayPacketList uses to select packets. TaxDetails04 fills this in with an
 * allowance that depends on the tax code, then divides by the code using integer division.
 */
using System;
using Console = System.Console;

namespace Payroll
{
	/// <summary>
	/// Base class for tax details of PAYE entry 
	/// </summary>
	public abstract class TaxDetails
	{
		/// <summary>
		/// Employee's tax code
		/// </summary>
		protected int m_TaxCode;

		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="TaxCode">Employee's tax code</param>
		public TaxDetails(int TaxCode)
		{
			this.m_TaxCode = TaxCode;
		}

		/// <summary>
		/// gets amount of tax to be deducted in a week
		/// </summary>
		/// <param name="Earnings">income, in pence</param>
		/// <returns>Tax (in pence)</returns>
		public abstract int WklyIncomeTax(int Earnings);
		
		/// <summary>
		/// gets the tax code
		/// </summary>
		public int TaxCode
		{
			get { return m_TaxCode; }
		}

		/// <summary>
		/// gets the tax year ID
		/// </summary>
		public abstract string Year
		{
			get;
		}
	}


	/// <summary>
	/// 2004-2005 implementation of employee tax record
	/// </summary>
	public class TaxDetails04 : TaxDetails
	{
		/// <summary>
		/// Constructor 
		/// </summary>
		/// <param name="TaxCode">Employee's tax code</param>
		public TaxDetails04(int TaxCode) : base(TaxCode) { }
		
		/// <summary>
		/// gets amount of tax to be deducted in a week
		/// </summary>
		/// <param name="Earnings">income, in pence</param>
		/// <returns>
		/// Tax (in pence)
		/// </returns>
		public override int WklyIncomeTax(int Earnings)
		{
			int tax = 0;
			// Zero or negative codes, and earnings no higher than the allowance, give no tax, which
			// also keeps the division below from dividing by zero. Integer division truncates:
			// earnings 1000 with code 60 use an allowance of 30, giving (1000 - 30) / 60 = 16.
			if (m_TaxCode > 0 && Earnings > WklyTaxFreeAllow())
				tax = (Earnings - WklyTaxFreeAllow()) / m_TaxCode;
			return tax;
		}

		/// <summary>
		/// calculates the value of the taxfree allowance
		/// </summary>
		/// <returns>amount, in pence a week</returns>
		public int WklyTaxFreeAllow()
		{
			// Codes below 50 get 40 pence a week and all others get 30, so code 49 gives 40 and
			// code 50 gives 30.
			return (m_TaxCode < 50)? 40: 30;
		}

		/// <summary>
		/// gets tax year id
		/// </summary>
		public override string Year
		{
			// PayPacketList.GetStaffPayPackets compares against this exact string.
			get { return "2004"; }
		}

		/// <summary>
		/// debug report on tax detail
		/// </summary>
		public override string ToString()
		{
			return string.Format("2004:{0}", m_TaxCode);
		}
	}
}
