/*
 * Checks that a staff list counts its entries, keeps them in the order they were added, clears,
 * and finds staff by their number. Numbering is reset before each test, so Lookup can rely on the
 * first three staff created having the numbers 1 to 3.
 */
using NUnit.Framework;

using Payroll;

namespace PayrollNUnit
{
  [TestFixture]
  public class StaffListFixture
  {
    [SetUp]
    public void TestSetup()
    {
        Staff.ResetStaffID();
    }

    [Test]
    public void AddCheckPropsClear()
    {
        StaffList stafflist = new StaffList();
        Assert.AreEqual(0, stafflist.Count, "no employees in list");
        stafflist.Add(new Staff("Will", new TaxDetails04(707)));
        Assert.AreEqual(1, stafflist.Count, "one employee in list");
        stafflist.Add(new Staff("Mark", new TaxDetails04(999)));
        Assert.AreEqual(2, stafflist.Count, "two employees in list");
        stafflist.Add(new Staff("Mary", new TaxDetails04(101)));
        Assert.AreEqual(3, stafflist.Count, "three employees in list");
        
        // Employees must be an array whose length matches Count and whose order is the order of
        // adding.
        Assert.AreEqual(3, stafflist.Employees.Length, "Three employees in list");
        Assert.AreEqual("Will", stafflist.Employees[0].Name, "Will is first in list");
        Assert.AreEqual("Mark", stafflist.Employees[1].Name, "Mark is second in list");
        Assert.AreEqual("Mary", stafflist.Employees[2].Name, "Mary is third in list");
        stafflist.Clear();
        Assert.AreEqual(0, stafflist.Employees.Length, "no employees in list");
        Assert.AreEqual(0, stafflist.Count, "clear = no employees in list");

    }

    [Test]
    public void Lookup()
    {
        StaffList stafflist = new StaffList();
        Staff will = new Staff("Will", new TaxDetails04(707));
        Staff mark = new Staff("Mark", new TaxDetails04(999));
        Staff mary = new Staff("Mary", new TaxDetails04(101));
        stafflist.Add(will);
        stafflist.Add(mark);
        stafflist.Add(mary);
        // The numbers are queried out of adding order, so the match must come from the staff
        // number rather than a position; AreEqual compares the objects with Equals.
        Assert.AreEqual(mark, stafflist.Lookup(2), "find mark");
        Assert.AreEqual(mary, stafflist.Lookup(3), "find mary");
        Assert.AreEqual(will, stafflist.Lookup(1), "find will");
        // A number that no staff member holds must give null rather than an exception.
        Assert.IsNull(stafflist.Lookup(4), "find nobody");
    }
  }
}
