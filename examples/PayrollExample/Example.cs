/*
 * Example use of the Payroll library: registers staff with 2004 tax codes, adds two weeks of pay
 * packets, then prints the packets of one week of tax year 2004 and a staff lookup by id.
 */
using System;
using Payroll;

namespace PayrollExample
{
	public class Example
	{
		public static void Main(string[] args)
		{
			int week = args.Length > 0 ? int.Parse(args[0]) : 1;
			App app = App.Instance;
			app.team.Add(new Staff("Will", new TaxDetails04(25)));
			int mark = app.team.Add(new Staff("Mark", new TaxDetails04(60)));
			app.team.Add(new Staff("Mary", new TaxDetails04(40)));

			foreach (Staff member in app.team.Employees)
			{
				app.paypackets.Add(new PayPacket(member, 1, 1000));
				app.paypackets.Add(new PayPacket(member, 2, 1500));
			}

			Console.WriteLine("Pay packets, week {0} of tax year 2004:", week);
			foreach (PayPacket packet in app.paypackets.GetStaffPayPackets(week, "2004"))
				Console.WriteLine(packet);

			Console.WriteLine("Staff {0}: {1}", mark, app.team.Lookup(mark));
		}
	}
}
