/*
 * Runs a project's test suites one at a time as external processes, driven by repeated calls to
 * DoTimerEvent. Each suite is serialized to XML in a temp file and transformed with the project's
 * XSLT into its timestamped input file. That file is passed, with the suite's output file and
 * fixture directory, to the project's test runner. Only one process id is tracked, so the next
 * suite starts only after the previous process has exited.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Xsl;
using System.Xml.Schema;

namespace FITRunLite
{
	public class RunFIT
	{
		int m_PID;
		Project m_Project;
		TestSuite m_RunningSuite;
		
		public RunFIT(Project project)
		{
			if(project==null)
				throw new ArgumentNullException("RunFIT.RunFIT() - project");

			m_Project = project;
			m_Project.Refresh();
			m_PID = 0;
		}

		public void SetProjectLastTestRun(DateTime now)
		{
			m_Project.LastTestRun = now.ToShortDateString() + ' ' + now.ToLongTimeString();
		}

		public TestSuite DoTimerEvent(DateTime now)
		{
			// An m_PID of zero means idle, so the next suite after the last one run is picked and
			// started. A suite whose XML or translation step fails leaves m_PID at zero, so the
			// next tick moves past it. Once no suite remains, null is returned.
			if(m_PID==0)
			{
				if((m_RunningSuite = m_Project.SetupNextTestSuite(m_RunningSuite, now))!=null)
					m_PID = RunTestSuite();
			}
			else if(IsComplete(m_PID))
				m_PID = 0;

			return m_RunningSuite;
		}

		int RunTestSuite()
		{
			int retval = 0;

			string xmlFile = Path.GetTempFileName();
			if(CreateXMLFile(xmlFile, m_RunningSuite))
			{
				if(TranslateFile(xmlFile, m_RunningSuite.FITInputFile, m_Project.XlatFilename))
					retval = Start(m_Project.FITExe, m_RunningSuite.FITInputFile, m_RunningSuite.FITOutputFile, m_RunningSuite.FixturePath);
			}
			// The temp XML only feeds the transform and is deleted whether or not serialization
			// or translation succeeded.
			File.Delete(xmlFile);


			return retval;
		}

		static bool IsComplete(int PID)
		{
			bool exited = true;

			try
			{
				// GetProcessById throws when the process no longer exists, and the empty catch
				// treats that as finished.
				using(Process p = Process.GetProcessById(PID))
					if(p!=null)
						exited = p.HasExited?true:false;
			}
			catch(Exception)
			{
			}


			return exited;
		}

		static int Start(String ExeFile, String inputfile, String outputfile, String TestFixtureDir)
		{
			int PID = 0;

			string Arguments =  "\"" + inputfile +  "\" \"" +
								outputfile + "\" \"" + TestFixtureDir + "\"";
			try
			{
				ProcessStartInfo start = new ProcessStartInfo();
				start.FileName = ExeFile;
				start.Arguments = (Arguments==null?"":Arguments);
				start.WindowStyle = ProcessWindowStyle.Minimized;

				Process proc = new Process();
				proc.StartInfo = start;
				proc.Start();
				// Waits half a second before reading the id; a start failure is rethrown with the
				// executable and arguments in its message and reaches DoTimerEvent's caller.
				System.Threading.Thread.Sleep(500);	// allow process id to be filled in
				PID = proc.Id;
				// Only the id is kept; IsComplete looks the process up again by it.
				proc.Close();
			}
			catch(Exception e)
			{
				string buf = String.Format("RunFIT.Start(): {0} Unable to start FIT {1} {2}", e.Message, (ExeFile==null?"(null)":ExeFile), (Arguments==null?"(null)":Arguments));
				throw new InvalidOperationException(buf);
			}

			return PID;
		}

		static bool TranslateFile(String Inputfile, String Outputfile, String XlatFile)
		{
			bool success = false;

			try
			{
				XmlResolver	resolver = new XmlUrlResolver();
				resolver.Credentials = System.Net.CredentialCache.DefaultCredentials;
				XslTransform  transform		= new XslTransform();
				transform.Load(XlatFile, resolver);
				transform.Transform(Inputfile, Outputfile, resolver);
				success = true;
			}
			catch(Exception e)
			{
				Program.m_instance.ErrorMsg("RunFIT.TranslateFile()", e.Message);
			}

			return success;
		}

		static bool CreateXMLFile(String filename, Object objToSerialize)
		{
			bool success = false;

			FileStream fs = null;
			try
			{
				XmlSerializer serializer = new XmlSerializer(objToSerialize.GetType());
				fs = new FileStream(filename, FileMode.Create);
				serializer.Serialize(fs, objToSerialize);
				success = true;
			}
			catch(Exception e)
			{
				Program.m_instance.ErrorMsg("RunFIT.CreateXMLFile()", e.Message);
			}
			finally
			{
				if(fs!=null)
					fs.Close();
			}

			return success;
		}
	}
}
