/*
 * Each row sets TaxCode and GrossPay; CalcTax builds a fresh TaxDetails04 for that code and
 * returns its weekly income tax.
 */
using fit;
using Payroll;
namespace PayrollFIT
{
    public class Tax04Fixture:ColumnFixture
    {
        public int TaxCode;
        public int GrossPay;
        public int CalcTax()
        {
            int weeklyTax = 0;
            TaxDetails04 taxInfo = new TaxDetails04(TaxCode);
            weeklyTax = taxInfo.WklyIncomeTax(GrossPay);
            return weeklyTax;
        }
    }
}
