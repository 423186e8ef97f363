/*
 * Stand-in for the FIT framework for .NET: the fixture base. RunPage runs each table of a page
 * through the fixture class named in its first cell, found by full name among the loaded
 * assemblies. Cells are marked right, wrong (expected and actual shown), ignored or exception, and
 * the counts are kept for the whole run.
 */
using System;
using System.Globalization;
using System.Net;
using System.Reflection;

namespace fit
{
	public abstract class Fixture
	{
		public static int Right, Wrong, Ignored, Exceptions;

		public static string Counts => string.Format("{0} right, {1} wrong, {2} ignored, {3} exceptions", Right, Wrong, Ignored, Exceptions);

		public abstract void doTable(Table table);

		public static string RunPage(string html)
		{
			Page page = new Page(html);
			foreach (Table table in page.Tables)
			{
				if (table.Rows.Count == 0 || table.Rows[0].Count == 0)
					continue;
				Cell first = table.Rows[0][0];
				try
				{
					((Fixture)Create(first.Text)).doTable(table);
				}
				catch (Exception e)
				{
					exception(first, e);
				}
			}
			return page.ToString();
		}

		public static object Create(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name);
				if (type != null)
					return Activator.CreateInstance(type);
			}
			throw new TypeLoadException("Fixture class not found: " + name);
		}

		public static object Parse(string text, Type type)
		{
			return type == typeof(string) ? text : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		protected static string Show(object value)
		{
			return WebUtility.HtmlEncode(value == null ? "null" : value.ToString());
		}

		/// <summary>Calls method on target and compares its result with the cell; an empty cell just shows it.</summary>
		protected static void check(Cell cell, MethodInfo method, object target)
		{
			try
			{
				object actual = method.Invoke(target, null);
				if (cell.Text.Length == 0)
				{
					cell.Mark("ignore", Show(actual));
					Ignored++;
				}
				else if (Equals(Parse(cell.Text, method.ReturnType), actual))
				{
					cell.Mark("pass", "");
					Right++;
				}
				else
					wrong(cell, " <i>expected</i><hr>" + Show(actual) + " <i>actual</i>");
			}
			catch (Exception e)
			{
				exception(cell, e);
			}
		}

		protected static void wrong(Cell cell, string note)
		{
			cell.Mark("fail", note);
			Wrong++;
		}

		protected static void exception(Cell cell, Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			cell.Mark("error", "<hr><pre>" + WebUtility.HtmlEncode(e.GetType().Name + ": " + e.Message) + "</pre>");
			Exceptions++;
		}

		protected static MethodInfo Method(Type type, string name, int parameters)
		{
			foreach (MethodInfo method in type.GetMethods())
				if (method.Name == name && method.GetParameters().Length == parameters)
					return method;
			throw new MissingMethodException(type.FullName, name);
		}
	}
}
