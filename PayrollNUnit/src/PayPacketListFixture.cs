/*
 * Builds a fresh list of three pay packets before every test, two for week 1 and one for week 2,
 * all under 2004 tax details. It then checks counting, clearing, and filtering by week and tax
 * year. Filtered results must come back in the order the packets were added.
 */
using NUnit.Framework;

using Payroll;

namespace PayrollNUnit
{
    [TestFixture]
    public class PayPacketListFixture
    {
        /// <summary>
        /// Rebuilt in TestSetup, so each test starts from the same three packets, whatever an
        /// earlier test cleared.
        /// </summary>
        private PayPacketList list;
        private Staff will;
        private Staff mark;

        [SetUp]
        public void TestSetup()
        {
            list = new PayPacketList();
            will = new Staff("Will", new TaxDetails04(99));
            mark = new Staff("Mark", new TaxDetails04(300));
            // Will appears twice, in weeks 1 and 2, so the week filter must separate packets that
            // belong to the same person.
            list.Add(new PayPacket(will, 1, 100));
            list.Add(new PayPacket(mark, 1, 200));
            list.Add(new PayPacket(will, 2, 500));
        }

        [Test]
        public void CountClear()
        {
            Assert.AreEqual(3, list.Count, "three packets in list");
            list.Clear();
            Assert.AreEqual(0, list.Count,
                "clear = no paypackets in list");

            // After Clear the lookup must still return an array, empty rather than null, because
            // Length is read on it.
            PayPacket[] staff = list.GetStaffPayPackets(1, "2004");
            Assert.AreEqual(0, staff.Length,
                "no paypackets for 2004, week 1 in list");
            staff = list.GetStaffPayPackets(2, "2004");
            Assert.AreEqual(0, staff.Length,
                "no paypackets for 2004, week 2 in list");
        }

        [Test]
        public void GetStaffPayPacketsWeek1()
        {

            // Week 1 holds Will's and Mark's packets; Will's was added first, so it must be at
            // index 0.
            PayPacket[] staff = list.GetStaffPayPackets(1, "2004");
            Assert.AreEqual(2, staff.Length,
                "two paypackets for 2004, week 1");
            Assert.AreEqual("Will", staff[0].Employee.Name,
                "Will is first in list");
            Assert.AreEqual("Mark", staff[1].Employee.Name,
                "Mark is second in list");
            Assert.AreEqual(100, staff[0].GrossPay,
               "first in list earnt $100");
            Assert.AreEqual(200, staff[1].GrossPay,
               "second in list earnt $200");
            Assert.AreEqual(1, staff[0].WeekNo,
               "first in list is week one");
            Assert.AreEqual(1, staff[1].WeekNo,
               "second in list is week one");
            Assert.AreEqual("2004", staff[0].TaxInfo.Year,
               "first in list is tax2004");
            Assert.AreEqual("2004", staff[1].TaxInfo.Year,
               "second in list is tax2004");
        }

        [Test]
        public void GetStaffPayPacketsWeek2()
        {

            // Only Will's $500 packet matches week 2; his week 1 packet must be left out.
            PayPacket[] staff = list.GetStaffPayPackets(2, "2004");
            Assert.AreEqual(1, staff.Length,
                "one paypacket for 2004, week 2");
            Assert.AreEqual("Will", staff[0].Employee.Name,
                "Will is first in list");
            Assert.AreEqual(500, staff[0].GrossPay,
               "first in list earnt $500");
            Assert.AreEqual(2, staff[0].WeekNo,
               "first in list is week one");
            Assert.AreEqual("2004", staff[0].TaxInfo.Year,
               "first in list is tax2004");
        }
    }
}
