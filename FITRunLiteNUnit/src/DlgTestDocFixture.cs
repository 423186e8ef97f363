/*
 * Checks the test-workbook dialog. Building it loads a TestDoc into its controls, and
 * UpdateTestDoc either writes the edits back into that same TestDoc or returns null. The invalid
 * and valid cases differ only in the workbook path, a bare name versus the sample workbook on
 * disk, so that path alone decides whether validation passes.
 */
using NUnit.Framework;
using System.Windows.Forms;
using FITRunLite;

namespace FITRunLiteNUnit
{
	[TestFixture]
	public class DlgTestDocFixture
	{
		private TestDoc				m_testdoc;
		private MockDlgTestDoc		m_dlg;

		[SetUp]
        public void Setup()
        {
            // Starts each test from a fresh program document with no change handler before the
            // dialog is built.
            MockProgram.Instance.NewDocument(null);

			m_testdoc = new TestDoc();
			m_testdoc.Name = "Name";
			m_testdoc.WebPage = "Webpage";
			m_testdoc.SpecFilename = "Excel";
			m_testdoc.FITInputDir = "in";
			m_testdoc.FITOutputDir = "out";
			m_testdoc.SpecFileMAC = "mac";

			m_dlg = new MockDlgTestDoc(m_testdoc);
		}

		[Test]
		public void Initialise()
		{
			Assert.AreSame(m_testdoc, 	m_dlg.MockTestdoc, "testdoc set");
			Assert.AreEqual("Name",  	m_dlg.MockName, "Name");
			Assert.AreEqual("Webpage",  m_dlg.MockWiki, "Webpage");
			Assert.AreEqual("Excel",  	m_dlg.MockExcelFile, "Excel");
			Assert.AreEqual("in",  	    m_dlg.MockFITInputDir, "in");
			Assert.AreEqual("out",  	m_dlg.MockFITOutputDir, "out");
			// The stored SpecFileMAC "mac" is not shown; the dialog displays this placeholder text
			// instead.
			Assert.AreEqual("(Hash value for file not available)",  	m_dlg.MockFileMAC, "mac");
		}

		[Test]
		public void UpdateTestDocInvalid()
		{
			m_dlg.MockName = "Name1";
			m_dlg.MockWiki = "Webpage1";
			m_dlg.MockExcelFile = "Excel1";
			m_dlg.MockFITInputDir = "in1";
			m_dlg.MockFITOutputDir = "out1";

            // With the workbook path "Excel1", validation fails and UpdateTestDoc returns null
            // instead of the TestDoc.
            TestDoc testdoc = m_dlg.UpdateTestDoc();
			Assert.IsNull(testdoc);
		}

		[Test]
		public void IsValid()
		{
			m_dlg.MockName = "Name1";
			m_dlg.MockWiki = "Webpage1";
            m_dlg.MockExcelFile = Samples.Dir + "\\UnitTest.xls";
			m_dlg.MockFITInputDir = "in1";
			m_dlg.MockFITOutputDir = "out1";

            Assert.IsTrue(m_dlg.CheckValid(), "valid");
		}

		[Test]
		public void UpdateTestDocValid()
		{
			m_dlg.MockName = "Name1";
			m_dlg.MockWiki = "Webpage1";
            m_dlg.MockExcelFile = Samples.Dir + "\\UnitTest.xls";
			m_dlg.MockFITInputDir = "in1";
			m_dlg.MockFITOutputDir = "out1";

            TestDoc testdoc = m_dlg.UpdateTestDoc();
			Assert.AreSame(testdoc, 	m_testdoc, "same object returned");
			Assert.AreEqual("Name1",				m_testdoc.Name, "Name");
			Assert.AreEqual("Webpage1",				m_testdoc.WebPage, "Webpage");
            Assert.AreEqual(Samples.Dir + "\\UnitTest.xls",	m_testdoc.SpecFilename, "Excel");
            Assert.AreEqual("in1",					m_testdoc.FITInputDir, "in");
			Assert.AreEqual("out1",					m_testdoc.FITOutputDir, "out");
			// Updating replaces the "mac" set in Setup with this value, so this expectation
			// depends on the sample workbook at that path.
			Assert.AreEqual("41-BF-FA-BF-F4-7E-56-78-A3-39-15-D3-66-85-76-26",	m_testdoc.SpecFileMAC, "mac");
		}
	}
}
