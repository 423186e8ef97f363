/*
 * Wraps one Staff so a row fixture can compare its name, staff number and tax details, each read
 * straight from that object.
 */
using Payroll;
namespace PayrollFIT
{
    public class StaffAdapter
    {
        private Staff m_Staff;
        public StaffAdapter(Staff staff)
        {
            m_Staff = staff;
        }
        public string FirstName()
        {
            return m_Staff.Name;
        }
        public int StaffNo()
        {
            return m_Staff.StaffID;
        }
        public string CurrentTaxcode()
        {
            // The TaxInfo object's string form, not the numeric tax code.
            return m_Staff.TaxInfo.ToString();
        }

    }
}
