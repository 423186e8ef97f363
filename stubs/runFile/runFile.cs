/*
 * Stand-in for the FIT framework's page runner: runFile <input page> <output page> <fixture folder>.
 * Loads the assemblies in the fixture folder, runs every table of the input page, writes the
 * marked page, prints the counts and exits non-zero when a cell was wrong or threw.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using fit;

static class RunFile
{
	static int Main(string[] args)
	{
		if (args.Length != 3)
		{
			Console.Error.WriteLine("usage: runFile <input page> <output page> <fixture folder>");
			return 2;
		}
		// FITRunLite builds its paths with backslashes.
		args = args.Select(a => Path.DirectorySeparatorChar == '/' ? a.Replace('\\', '/') : a).ToArray();
		try
		{
			foreach (string file in Directory.GetFiles(args[2]))
			{
				if (!file.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && !file.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
					continue;
				AssemblyName name;
				try { name = AssemblyName.GetAssemblyName(file); }
				catch (BadImageFormatException) { continue; }
				if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == name.Name))
					Assembly.LoadFrom(file);
			}
			File.WriteAllText(args[1], Fixture.RunPage(File.ReadAllText(args[0])));
		}
		catch (Exception e)
		{
			Console.Error.WriteLine("runFile: " + e.Message);
			return 2;
		}
		Console.WriteLine(Fixture.Counts);
		return Fixture.Wrong + Fixture.Exceptions > 0 ? 1 : 0;
	}
}
