/*
 * Holds the sample directory path that other fixtures build file paths from, such as the FIT
 * executable and the spreadsheet used by RunFITFixture. Its one test checks that every file those
 * tests need is present.
 */
using System.IO;
using FITRunLite;
using NUnit.Framework;

namespace FITRunLiteNUnit
{
	/// <summary>Test Fixture for the sample files.</summary>
	[TestFixture] public class Samples
	{
		/// <summary>
		/// The Samples folder beside the test assembly, where the build puts the sample files.
		/// Most sample paths are built as Dir plus a backslash plus the file name.
		/// </summary>
		public static readonly string Dir = Path.Combine(Path.GetDirectoryName(typeof(Samples).Assembly.Location), "Samples");

		/// <summary>
		/// Make sure that the samples are installed
		/// </summary>
		[Test] public void CheckSamplesAreFound()
		{
			// Assert note that we use the fullpath to access
			Assert.IsTrue( File.Exists( Dir + @"\fit.dll" ),                 "FIT.dll is in sample dir" );
			Assert.IsTrue( File.Exists( Dir + @"\Payroll.dll" ),             "Payroll.dll is in sample dir" );
			Assert.IsTrue( File.Exists( Dir + @"\PayrollFIT.dll" ),          "PayrollFIT.dll is in sample dir" );
			Assert.IsTrue( File.Exists( Dir + @"\PayrollUnitTest.xls" ),     "PayrollUnitTest.xls is in sample dir" );
			Assert.IsTrue( File.Exists( Dir + @"\runFile.exe" ),             "runFile.exe is in sample dir" );
			Assert.IsTrue( File.Exists( Dir + @"\UnitTest.xls" ),            "UnitTest.xls is in sample dir" );
			Assert.IsTrue( File.Exists( Dir + @"\FITLiteUnitTest.xsl" ),     "FITLiteUnitTest.xsl is in sample dir" );
			Assert.IsTrue( File.Exists( Dir + @"\test.xml" ),                "test.xml is in sample dir" );
		}
	}
}
