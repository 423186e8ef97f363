/*
 * Serializable model of a test project: its name, web page, test-runner executable, fixture and
 * default directories, XSLT file, last run time and test docs. It takes its parent through
 * SetParent, passes that link down to every test doc, and forwards notifications and dirty flags
 * up to the parent. SetupNextTestSuite walks the test docs in order to pick the next suite and
 * gives it timestamped input and output paths.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace FITRunLite
{
	[XmlRootAttribute("Project")]
	public class Project : DocumentItem
	{
		public const String InvalidTestRunDesc = "No test results";

		string		m_Name;
		string		m_WebPage;
		string	    m_TestToolExe;
		string		m_TestFixturesDir;
		string		m_DefaultTestDir;
		string		m_XlatFilename;
		string		m_LastTestRun;
		TestDocCollection m_TestDocs;

		public Project()
		{
			m_TestDocs = new TestDocCollection();
			m_Name = "default";
			// New projects start with the no-results marker, so IsValidTestRun is false until a
			// run time is stored.
			m_LastTestRun = InvalidTestRunDesc;
			m_DefaultTestDir = @"c:\";
		}

		#region UI Event Handlers

		// Called to ensure that project is fully populated
		// with all necessary fields etc.
		public override void Refresh()
		{
			if(m_TestDocs==null)
				throw new InvalidOperationException("Project.Refresh(): m_TestDocs is null");

			foreach(TestDoc testdoc in m_TestDocs)
				testdoc.Refresh();
		}
		#endregion

		// Called whenever the project has been added to a document
		public override void SetParent(DocumentItem parent)
		{
			if(parent==null)
				throw new ArgumentNullException("Project.SetParent(): parent");

			if(m_TestDocs==null)
				throw new InvalidOperationException("Project.SetParent(): m_TestDocs is null");

			m_Parent = parent;

			foreach(TestDoc testdoc in m_TestDocs)
				testdoc.SetParent(this);
		}

		public override void Notify(DocChangeEventArgs e)
		{
			// Notify and SetDirty need SetParent to have run first; otherwise they throw.
			if(m_Parent==null)
				throw new InvalidOperationException("Project.Notify(): m_Parent is null");

			m_Parent.Notify(e);
		}

		public override void SetDirty(bool val)
		{
			if(m_Parent==null)
				throw new InvalidOperationException("Project.SetDirty(): m_Parent is null");

			m_Parent.SetDirty(val);
		}

		public TestSuite SetupNextTestSuite(TestSuite lastsuite, DateTime now)
		{
			TestSuite retval = null;

			// Test docs are asked in order, and the first suite returned wins. When the doc
			// holding lastsuite yields nothing, lastsuite is cleared, so the following doc is
			// asked with null.
			foreach(TestDoc testdoc in m_TestDocs)
			{
				if((retval=testdoc.GetNextTestSuite(lastsuite))!=null)
				{
					retval.FITInputFile = testdoc.FITInputDir + @"\";
					retval.FITOutputFile = testdoc.FITOutputDir + @"\";
					break;
				}

				// lastsuite was in the context of the last testdoc
				if(testdoc.GetTestSuites().Contains(lastsuite))
					lastsuite = null;
			}

			if(retval!=null)
			{
				// Builds a stamp of the form yyyy-MM-dd_HH-mm-ss-fff, so a suite's files end in
				// that stamp plus IP.htm for input and OP.htm for output, after the doc's
				// directory and a backslash.
				String YMDHMSM = String.Format("{0}-{1:00}-{2:00}_{3:00}-{4:00}-{5:00}-{6:000}",
											   now.Year,now.Month, now.Day,
											   now.Hour, now.Minute, now.Second, now.Millisecond);
				retval.FITInputFile += String.Format("{0}IP.htm", YMDHMSM);
				retval.FITOutputFile += String.Format("{0}OP.htm", YMDHMSM);
				retval.FixturePath = TestFixturesDir;
			}

			return retval;
		}

		public int GetTestCaseCount()
		{
			int count = 0;
			foreach(TestDoc testdoc in m_TestDocs)
				count += testdoc.GetTestCaseCount();

			return count;
		}
		
		public bool IsValidTestRun()
		{
			// Any value other than the exact marker text, including a stored run time, counts as a
			// valid run.
			return m_LastTestRun.CompareTo(InvalidTestRunDesc)==0?false:true;
		}

		public void AddTestDoc(TestDoc exceldoc, string defaultTestDir)
		{
			if(m_TestDocs==null || exceldoc==null || defaultTestDir==null)
				Program.m_instance.ErrorMsg("Project.AddTestDoc()", "m_TestDocs is null");
			else
			{
				// Empty or missing input and output directories fall back to defaultTestDir; the
				// MAC is cleared and the doc refreshed before it joins the collection and gets
				// this project as its parent.
				exceldoc.FITInputDir = (exceldoc.FITInputDir==null || exceldoc.FITInputDir.Length<=0)?defaultTestDir:exceldoc.FITInputDir;
				exceldoc.FITOutputDir = (exceldoc.FITOutputDir==null || exceldoc.FITOutputDir.Length<=0)?defaultTestDir:exceldoc.FITOutputDir;
				exceldoc.SpecFileMAC = "";
				exceldoc.Refresh();
				m_TestDocs.Add(exceldoc);
				exceldoc.SetParent(this);
				// The collection itself is passed as the changed object, the same one
				// LeftView.Update compares against GetTestDocs.
				NotifyDoc(m_TestDocs);
			}
		}

		public void DeleteTestDoc(TestDoc exceldoc)
		{
			if(m_TestDocs==null)
				Program.m_instance.ErrorMsg("Project.DeleteTestDoc()", "m_TestDocs is null");
			else
			{
				m_TestDocs.Remove(exceldoc);
				NotifyDoc(m_TestDocs);
			}
		}
		
		public TestDocCollection GetTestDocs()
		{
			return m_TestDocs;
		}

		#region public properties
		[XmlElement("Name")]
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				// Each setter stores the value and passes that new value itself to NotifyDoc, so a
				// listener can tell by equality which member changed.
				NotifyDoc(m_Name=value);
			}
		}

		[XmlElement("WebPage")]
		public string WebPage
		{
			get
			{
				return m_WebPage;
			}
			set
			{
				NotifyDoc(m_WebPage=value);
			}
		}

		[XmlElement("DefaultTestDir")]
		public string DefaultTestDir
		{
			get
			{
				return m_DefaultTestDir;
			}
			set
			{
				NotifyDoc(m_DefaultTestDir=value);
			}
		}

		[XmlElement("FITExe")]
		public string FITExe
		{
			get
			{
				return m_TestToolExe;
			}
			set
			{
				NotifyDoc(m_TestToolExe=value);
			}
		}

		[XmlElement("TestFixturesDir")]
		public string TestFixturesDir
		{
			get
			{
				return m_TestFixturesDir;
			}
			set
			{
				NotifyDoc(m_TestFixturesDir=value);
			}
		}

		[XmlElement("XlatFilename")]
		public string XlatFilename
		{
			get
			{
				return m_XlatFilename;
			}
			set
			{
				NotifyDoc(m_XlatFilename=value);
			}
		}

		[XmlElement("LastTestRun")]
		public string LastTestRun
		{
			get
			{
				return m_LastTestRun;
			}
			set
			{
				NotifyDoc(m_LastTestRun=value);
			}
		}

		[XmlArray("TestDocList"), XmlArrayItem("TestDoc")]
		public TestDoc[] TestDocs
		{
			get
			{
				// The getter hands out a copy, so changes to the returned array do not reach the
				// collection.
				TestDoc[] retval = new TestDoc[m_TestDocs.Count];
				m_TestDocs.CopyTo(retval);
				return retval;
			}

			set
			{
				// Used during deserialization: the collection is replaced wholesale, and the new
				// docs get no parent here, since Project.SetParent is what links them.
				m_TestDocs = new TestDocCollection();
				for(int i=0; i<value.Length; i++)
					m_TestDocs.Add(value[i]);
		
				NotifyDoc(m_TestDocs);
			}
		}
		#endregion
	}
}
