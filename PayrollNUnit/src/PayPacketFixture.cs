/*
 * Checks that a pay packet exposes the staff member, tax details, week and gross pay it was built
 * with, and that its text report shows gross pay, tax and net pay. Staff numbering is reset before
 * each test.
 */
using NUnit.Framework;

using Payroll;

namespace PayrollNUnit
{
    [TestFixture]
    public class PayPacketFixture
    {
        [SetUp]
        public void TestSetup()
        {
            Staff.ResetStaffID();
        }

        [Test]
        public void Properties()
        {
            Staff will = new Staff("Wills", new TaxDetails04(99));
            PayPacket packet = new PayPacket(will, 1, 100);
            Assert.AreEqual("Wills", packet.Employee.Name, "Will's pay packet");
            Assert.AreEqual("2004:99", packet.TaxInfo.ToString(), "Tax code for 2004");
            Assert.AreEqual(1, packet.WeekNo, "week one");
            Assert.AreEqual(100, packet.GrossPay, "$100");
        }

        [Test]
        public void Report()
        {
            Staff will = new Staff("Wills", new TaxDetails04(30));
            PayPacket packet = new PayPacket(will, 1, 100);
            // The expected tax of 2 on gross pay of 100 gives net pay of 98; the week and the
            // staff number are both 1 here, so the leading "1" matches either.
            Assert.AreEqual("1: Wills, Gross pay [100], Tax [2], Net pay [98]",
                packet.ToString(),
                "payroll details for Wills, week 1 2004");
        }
    }
}
