/*
 * Lists every employee in the shared team for comparison with the table rows; getTargetClass names
 * StaffAdapter as the row type and query wraps each employee in one.
 */
using System;
using fit;
namespace PayrollFIT
{
    public class StaffDataFixture : RowFixture
    {
        public override Type getTargetClass()
        {
            return typeof(StaffAdapter);
        }

        public override object[] query()
        {
            Payroll.Staff[] staffs = Payroll.App.Instance.team.Employees;
            int count = staffs.Length;
            StaffAdapter[] results = new StaffAdapter[count];
            for(int i = 0; i < count; i++)
            {
                results[i] = new StaffAdapter(staffs[i]);
            }
            return results;
        }
    }
}
