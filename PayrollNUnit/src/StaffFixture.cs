/*
 * Checks a staff member's name, tax details, staff number and text form. Numbering is reset before
 * each test, so the first staff member created gets number 1.
 */
using NUnit.Framework;

using Payroll;

namespace PayrollNUnit
{
    [TestFixture]
    public class StaffFixture
    {
        [SetUp]
        public void TestSetup()
        {
            Staff.ResetStaffID();
        }

        [Test]
        public void Properties()
        {
            Staff will = new Staff("Will", new TaxDetails04(25));
            Assert.AreEqual("Will", will.Name, "Name");
            Assert.AreEqual("2004:25", will.TaxInfo.ToString(), "tax year 2004, code 25");
            Assert.AreEqual(1, will.StaffID, "staff ID");
        }

        [Test]
        public void StaffID()
        {
            // Each new staff member takes the next number, so after the reset Will, Mark and Mary
            // get 1, 2 and 3 in creation order.
            Staff will = new Staff("Will", new TaxDetails04(25));
            Assert.AreEqual(1, will.StaffID, "Will staff ID");

            Staff mark = new Staff("Mark", new TaxDetails04(6500));
            Assert.AreEqual(2, mark.StaffID, "Mark staff ID");

            Staff mary = new Staff("Mary", new TaxDetails04(30));
            Assert.AreEqual(3, mary.StaffID, "Mary staff ID");
        }

        [Test]
        public void StringConvert()
        {
            Staff will = new Staff("Will", new TaxDetails04(25));
            // The text form is the staff number, then the name, then the tax details written as
            // year:code.
            Assert.AreEqual("1: Will, taxcode[2004:25]", will.ToString(), "will's details");
        }
    }
}
