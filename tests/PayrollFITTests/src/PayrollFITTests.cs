/*
 * Runs the payroll fixtures through the FIT runner as FITRunLite starts it (runFile.exe with the
 * input page, the output page and the fixture folder), on the example page and on a copy with one
 * wrong expected tax.
 */
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using NUnit.Framework;

namespace PayrollFITTests
{
    [TestFixture]
    public class PayrollFITTests
    {
        static string Dir => TestContext.CurrentContext.TestDirectory;

        static string Example => File.ReadAllText(Path.Combine(Dir, "PayrollExample.htm"));

        static int Run(string page, out string output)
        {
            string input = Path.Combine(Dir, "in.htm"), result = Path.Combine(Dir, "out.htm");
            File.WriteAllText(input, page);
            Process runner = Process.Start(new ProcessStartInfo(Path.Combine(Dir, "runFile.exe"),
                "\"" + input + "\" \"" + result + "\" \"" + Dir + "\"") { UseShellExecute = false });
            runner.WaitForExit();
            output = File.ReadAllText(result);
            return runner.ExitCode;
        }

        [Test]
        public void ExamplePageIsAllRight()
        {
            Assert.AreEqual(0, Run(Example, out string output), output);
            Assert.AreEqual(13, Regex.Matches(output, "class=\"pass\"").Count, output);
            Assert.IsFalse(Regex.IsMatch(output, "class=\"(fail|error)\""), output);
        }

        [Test]
        public void WrongExpectedTaxIsMarkedWithTheActual()
        {
            string page = Example.Replace("<td>60</td><td>1000</td><td>16</td>", "<td>60</td><td>1000</td><td>17</td>");
            Assert.AreEqual(1, Run(page, out string output));
            StringAssert.Contains("class=\"fail\" bgcolor=\"#ffcfcf\">17 <i>expected</i><hr>16 <i>actual</i>", output);
            Assert.AreEqual(12, Regex.Matches(output, "class=\"pass\"").Count, output);
        }
    }
}
