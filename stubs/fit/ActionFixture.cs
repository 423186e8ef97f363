/*
 * Stand-in for the FIT framework for .NET: an action table. Rows "start Class", "enter Method
 * value", "press Method" and "check Method expected" act on the fixture itself until start names
 * another class; any other row (such as a header) is marked ignored.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace fit
{
	public abstract class ActionFixture : Fixture
	{
		public override void doTable(Table table)
		{
			object actor = this;
			for (int r = 1; r < table.Rows.Count; r++)
			{
				List<Cell> row = table.Rows[r];
				if (row.Count == 0)
					continue;
				try
				{
					switch (row[0].Text)
					{
						case "start":
							actor = Create(row[1].Text);
							break;
						case "enter":
							MethodInfo enter = Method(actor.GetType(), row[1].Text, 1);
							enter.Invoke(actor, new[] { Parse(row[2].Text, enter.GetParameters()[0].ParameterType) });
							break;
						case "press":
							Method(actor.GetType(), row[1].Text, 0).Invoke(actor, null);
							break;
						case "check":
							check(row[2], Method(actor.GetType(), row[1].Text, 0), actor);
							break;
						default:
							row[0].Mark("ignore", "");
							Ignored++;
							break;
					}
				}
				catch (Exception e)
				{
					exception(row[row.Count - 1], e);
				}
			}
		}
	}
}
