/*
 * Stand-in for the FIT framework for .NET: a column table. The second row names public fields,
 * set from each data row's cells, or methods written "Name()", whose results are checked against
 * the cells, left to right.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace fit
{
	public abstract class ColumnFixture : Fixture
	{
		public override void doTable(Table table)
		{
			if (table.Rows.Count < 2)
				return;
			List<Cell> head = table.Rows[1];
			MemberInfo[] members = new MemberInfo[head.Count];
			for (int c = 0; c < head.Count; c++)
			{
				string name = head[c].Text;
				try
				{
					members[c] = name.EndsWith("()") ? Method(GetType(), name.Substring(0, name.Length - 2), 0)
						: GetType().GetField(name) ?? throw new MissingFieldException(GetType().FullName, name);
				}
				catch (Exception e)
				{
					exception(head[c], e);
				}
			}
			for (int r = 2; r < table.Rows.Count; r++)
			{
				List<Cell> row = table.Rows[r];
				for (int c = 0; c < row.Count && c < members.Length; c++)
				{
					if (members[c] is MethodInfo method)
						check(row[c], method, this);
					else if (members[c] is FieldInfo field)
					{
						try
						{
							field.SetValue(this, Parse(row[c].Text, field.FieldType));
						}
						catch (Exception e)
						{
							exception(row[c], e);
						}
					}
				}
			}
		}
	}
}
