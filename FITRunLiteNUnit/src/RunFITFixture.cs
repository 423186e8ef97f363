/*
 * Tests RunFIT, the engine that runs the external FIT executable for a project. The first test
 * checks that the run time is stored as the short date, a space, then the long time. The second
 * test starts a real run with the sample files under Samples.Dir. It keeps the input and output
 * paths from the first suite that DoTimerEvent returns, polls until DoTimerEvent returns null, and
 * then checks that both files exist before deleting them.
 */
using System;
using System.IO;
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the RunFIT engine.</summary>
	[TestFixture] public class RunFITFixture
	{
		/// <summary>
		/// Set the last test run time
		/// </summary>
		[Test] public void SetProjectLastTestRun()
		{
			// Set up the test data
			Project project     = new Project();

			// get the current time in a displayable format
			DateTime input      = DateTime.Now;
			// The expected text is built from the same DateTime with the same formatting calls, so
			// the check holds under any culture setting.
			string result       = input.ToShortDateString() + " " + input.ToLongTimeString();

			// create the engine and set the run time
			RunFIT engine       = new RunFIT( project );
			engine.SetProjectLastTestRun( input );

			// perform the test
			Assert.AreEqual( result, project.LastTestRun, "last test run time" );
		}

		/// <summary>
		/// Test the timerevent - uses the real FIT exe to see if it works
		/// </summary>
		[Test] public void DoTimerEvent()
		{
			// get the current time to report the tests that run after this time
			DateTime start = DateTime.Now;

			// setup a testdoc with data for the FIT test
			string tempdir  = Path.GetTempPath();
			TestDoc testdoc = new TestDoc();
			testdoc.Name    = "Quick Unit Test";
			testdoc.SpecFilename = Samples.Dir + @"\PayrollUnitTest.xls";

			Project project         = new Project();
			project.Name            = "Payroll Unit Test";
			project.TestFixturesDir = Samples.Dir;
			// Mono takes the runner's folder from the last '/' of its path, so no backslash here
			project.FITExe          = Path.Combine( Samples.Dir, "runFile.exe" );
			project.XlatFilename    = Samples.Dir + @"\FITLiteUnitTest.xsl";
			project.AddTestDoc( testdoc, tempdir );

			// mock - run the first run 
			RunFIT engine = new RunFIT( project );
			// The first call must return a suite. Its file paths are read here because the loop
			// below keeps calling until the result is null.
			TestSuite testsuite = engine.DoTimerEvent( start );
			Assert.IsNotNull( testsuite );

			// get values out of the suite
			string input    = testsuite.FITInputFile;
			string output   = testsuite.FITOutputFile;

			// loop for 4 seconds waiting for the return to be OK
			int cnt = 20;
			// cnt starts at 20 and each pass sleeps 200 ms, which allows about 4 seconds. Each
			// pass post-decrements cnt, so a timeout breaks out with cnt at -1 and the assert
			// below fails.
			while ( engine.DoTimerEvent( start ) != null )
			{
				// 200 milliseconds
				System.Threading.Thread.Sleep( 200 );
				if ( cnt-- <= 0 )
				{
					// waited too long, try the assert
					break;
				}
			}

			// see if the whole loop completed AND
			// the correct files were created
			Assert.IsTrue( cnt >= 0, "tests executed within allocated time" );
			Assert.IsTrue( File.Exists( input ),    "input file created" );
			Assert.IsTrue( File.Exists( output ),   "output file created" );

			// cleanup
			File.Delete( input );
			File.Delete( output );
		}

	}
}
