/*
 * Checks the 2004 tax details: weekly income tax for a few codes and earnings, the weekly tax-free
 * allowance, and the code, year and text form they report.
 */
using NUnit.Framework;

using Payroll;

namespace PayrollNUnit
{
  [TestFixture]
  public class TaxDetailsFixture
  {
      [Test]
      public void WeeklyIncomeTax()
      {
          TaxDetails04 code0 = new TaxDetails04(0);
          TaxDetails04 code49 = new TaxDetails04(49);
          TaxDetails04 code50 = new TaxDetails04(50);

          // Zero earnings give zero tax under every code tried, and code 0 gives zero tax even on
          // $150.
          Assert.AreEqual(0, code0.WklyIncomeTax(150), "tax code 0, earnings $150");
          Assert.AreEqual(0, code0.WklyIncomeTax(0), "tax code 0, earnings $0");
          Assert.AreEqual(0, code49.WklyIncomeTax(0), "tax code 49, earnings $0");
          Assert.AreEqual(2, code49.WklyIncomeTax(150), "tax code 49, earnings $150");
          Assert.AreEqual(0, code50.WklyIncomeTax(0), "tax code 50, earnings $0");
          Assert.AreEqual(129, code50.WklyIncomeTax(6500), "tax code 50, earnings $6,500");

      }

      [Test]
      public void WeeklyTaxFreeAllow()
      {
          TaxDetails04 code49 = new TaxDetails04(49);
          // Codes 49 and 50 give allowances of 40 and 30, so the allowance changes between these
          // two codes.
          Assert.AreEqual(40, code49.WklyTaxFreeAllow(), "tax code 49");

          TaxDetails04 code50 = new TaxDetails04(50);
          Assert.AreEqual(30, code50.WklyTaxFreeAllow(), "tax code 50");

      }

      [Test]
      public void TaxCode()
      {
          TaxDetails04 code = new TaxDetails04(99);
          Assert.AreEqual(99, code.TaxCode, "tax code");
      }

      [Test]
      public void Year()
      {
          TaxDetails04 code = new TaxDetails04(99);
          Assert.AreEqual("2004", code.Year, "tax year");
      }

      [Test]
      public void Details()
      {
          TaxDetails04 code = new TaxDetails04(99);
          // The text form joins the year and the code with a colon.
          Assert.AreEqual("2004:99", code.ToString(), "tax details");
      }
  }
}
