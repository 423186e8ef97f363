/*
 * Records a forename and tax code, then OK adds a new Staff to the shared App.Instance team; Name
 * and TaxCode read back the staff last created or found.
 */
using fit;
using Payroll;
namespace PayrollFIT
{
    public class StaffListFixture : ActionFixture
    {
        private string m_Name;
        private int m_TaxCode;
        /// <summary>
        /// Both OK and FindByStaffID set this, so call one of them before Name or TaxCode.
        /// </summary>
        private Staff m_Staff;
        public void Forename( string name )
        {
            m_Name = name;
        }
        public void Taxband( int taxcode ){
            m_TaxCode = taxcode;
        }
        public void OK()
        {
            if ((m_Staff = new Staff(m_Name, new TaxDetails04(m_TaxCode) ) ) != null ) {
                App.Instance.team.Add( m_Staff );
            }
        }

        public void FindByStaffID( int id )
        {
            m_Staff = App.Instance.team.Lookup(id);
        }

        public string Name()
        {
            return m_Staff.Name;
        }
        public int TaxCode()
        {
            return m_Staff.TaxInfo.TaxCode;
        }

    }
}
