/*
 * Checks Program's static file hashing: the expected text length, the placeholder and error
 * returned for a missing file, and the exact hash of a sample spreadsheet.
 */
using System.IO;
using NUnit.Framework;

using FITRunLite;

namespace FITRunLiteNUnit
{
[TestFixture]
public class ProgramFixture
{
	[SetUp]
	public void Setup()
	{
		MockProgram.Instance.NewDocument(null);
	}

	[Test]
	public void GetHashStringLen()
	{
		// 47 fits sixteen two-digit hex pairs joined by fifteen hyphens (16 × 2 + 15), the shape
		// of the expected hash below.
		Assert.AreEqual(47,Program.GetHashStringLen(), "good hash string length is 47");
	}

	[Test]
	public void GetHashForFileNotFound()
	{
		string str;
		str = Program.GetHashForFile("FileNotFound");
		Assert.IsFalse(str.Length == 47, "not a valid hash");
		Assert.AreEqual("(Hash value for file not available)", str, "bad hash");
		Assert.AreEqual("Program.GetHashForFile(): File not found: FileNotFound", MockProgram.Instance.MockGetErrorMsg(), "error");
	}
	
	[Test]
	public void GetHashForFile()
	{
		string str;
		string filename = Samples.Dir + @"\UnitTest.xls";
		
		str = Program.GetHashForFile(filename);
		Assert.AreEqual(47,str.Length, "valid hash");
		Assert.AreEqual("41-BF-FA-BF-F4-7E-56-78-A3-39-15-D3-66-85-76-26",str, "correct hash");
	}
	


} // class ProgramFixture
} // namespace
