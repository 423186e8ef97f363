/*
 * Stand-in for the FIT framework for .NET: a row table. The second row names methods of
 * getTargetClass(); each expected row is matched on its first column with an object from query()
 * and its cells checked. A row with no match is marked missing; each object left over is added to
 * the table as a surplus row.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace fit
{
	public abstract class RowFixture : Fixture
	{
		public abstract Type getTargetClass();

		public abstract object[] query();

		public override void doTable(Table table)
		{
			if (table.Rows.Count < 2 || table.Rows[1].Count == 0)
				return;
			List<Cell> head = table.Rows[1];
			MethodInfo[] methods = new MethodInfo[head.Count];
			for (int c = 0; c < head.Count; c++)
				methods[c] = Method(getTargetClass(), head[c].Text.Replace("()", ""), 0);
			List<object> left = new List<object>(query());
			for (int r = 2; r < table.Rows.Count; r++)
			{
				List<Cell> row = table.Rows[r];
				if (row.Count == 0)
					continue;
				try
				{
					object key = Parse(row[0].Text, methods[0].ReturnType);
					object match = left.Find(o => Equals(key, methods[0].Invoke(o, null)));
					if (match == null)
					{
						wrong(row[0], " <i>missing</i>");
						continue;
					}
					left.Remove(match);
					for (int c = 0; c < row.Count && c < methods.Length; c++)
						check(row[c], methods[c], match);
				}
				catch (Exception e)
				{
					exception(row[0], e);
				}
			}
			foreach (object surplus in left)
			{
				table.Tail.Append("<tr>");
				for (int c = 0; c < methods.Length; c++)
				{
					Cell cell = new Cell { Body = Show(methods[c].Invoke(surplus, null)) };
					cell.Mark("fail", c == 0 ? " <i>surplus</i>" : "");
					table.Tail.Append(cell.Tag + cell.Body + "</td>");
				}
				table.Tail.Append("</tr>");
				Wrong++;
			}
		}
	}
}
