/*
 * Calls two builds of the research service, aliased r001 and r004, and the grades service
 * directly, then parses their XML answers by element name. The research tests build a query
 * packet, with the query text and start position, and check paging, the "No Data" answer,
 * per-message layout and registration. The grades test sets Thread.CurrentPrincipal through
 * SignedIn before each service is created, so the signed-in login decides the answer. Expected
 * names and counts come from the seeded databases.
 */
extern alias r001;
extern alias r004;
using System.Security.Principal;
using System.Threading;
using System.Xml;
using NUnit.Framework;

namespace ServiceTests
{
	/// <summary>
	/// The web services' own methods, called as the hosts call them, against the SQL Server stand-in
	/// that test.sh starts with databases/*.sql.
	/// </summary>
	public class ServiceTests
	{
		/// <summary>
		/// Namespace of the content elements such as Tabular, Heading and Char; Text instead
		/// matches any namespace.
		/// </summary>
		const string Content = "urn:Microsoft.Search.Response.Content";

		static string QueryPacket(string text, int startAt)
		{
			// The query text is joined in without escaping, so callers pass plain words only.
			return "<QueryPacket xmlns='urn:Microsoft.Search.Query'><Query domain='{1}'><QueryId>{2}</QueryId><Context><QueryText>"
				+ text + "</QueryText></Context><Range><StartAt>" + startAt + "</StartAt></Range></Query></QueryPacket>";
		}

		static XmlDocument Load(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document;
		}

		/// <summary>
		/// Index counts matching elements in document order; when there are too few, the list gives
		/// null and reading InnerText throws NullReferenceException.
		/// </summary>
		static string Text(XmlDocument document, string name, int index = 0)
		{
			return document.GetElementsByTagName(name, "*")[index].InnerText;
		}

		[Test]
		public void Query001AnswersOnePageOfMatchesFromTheStartAskedOrNoData()
		{
			r001::ResearchService.ResearchService service = new r001::ResearchService.ResearchService();
			// Asking from position 2 gives 5 Tabular rows of 7 matches, echoed as StartAt 2, Count
			// 5 and TotalAvailable 7.
			XmlDocument page = Load(service.Query(QueryPacket("project", 2)));
			Assert.AreEqual(5, page.GetElementsByTagName("Tabular", Content).Count);
			Assert.AreEqual("Tom Hale", Text(page, "Value", 1));
			Assert.AreEqual(new[] { "2", "5", "7" }, new[] { Text(page, "StartAt"), Text(page, "Count"), Text(page, "TotalAvailable") });

			// A word with no match still answers: Title "No Data" and TotalAvailable 0.
			XmlDocument none = Load(service.Query(QueryPacket("zebra", 1)));
			Assert.AreEqual("No Data", Text(none, "Title"));
			Assert.AreEqual("0", Text(none, "TotalAvailable"));
		}

		[Test]
		public void Query004WritesAHeadingParagraphAndSeparatorPerMessage()
		{
			// Two messages match "lunch"; each gives one Heading and one HorizontalRule, and the
			// first Char holds the sender followed by "- ".
			XmlDocument answer = Load(new r004::ResearchService.ResearchService().Query(QueryPacket("lunch", 1)));
			Assert.AreEqual(2, answer.GetElementsByTagName("Heading", Content).Count);
			Assert.AreEqual(2, answer.GetElementsByTagName("HorizontalRule", Content).Count);
			Assert.AreEqual("Tom Hale- ", answer.GetElementsByTagName("Char", Content)[0].InnerText);
			StringAssert.EndsWith("the project plan before lunch?", Text(answer, "P"));
		}

		[Test]
		public void RegistrationAnswersSuccess()
		{
			Assert.AreEqual("SUCCESS", Text(Load(new r001::ResearchService.ResearchService().Registration("<ProviderUpdate/>")), "Status"));
			Assert.AreEqual("SUCCESS", Text(Load(new r004::ResearchService.ResearchService().Registration("<ProviderUpdate/>")), "Status"));
		}

		/// <summary>The grades service called by a request signed in with this login (none when
		/// empty): ASP.NET puts the request's user on the thread.</summary>
		static grades.Service SignedIn(string login)
		{
			// The principal has no roles; an empty login gives an identity that is not
			// authenticated. It stays on the thread for every later call in the same test.
			Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(login), new string[0]);
			return new grades.Service();
		}

		[Test]
		public void GetGradesGivesTheCourseGradesToProfessorOneOnly()
		{
			// The same arguments fail with "Invalid user" once the first is 2 or the login
			// changes.
			XmlDocument grades = Load(SignedIn("professor1").Get_Grades(1, 1));
			string[] names = new string[3];
			for (int i = 0; i < 3; i++)
				names[i] = Text(grades, "Student_Name", i);
			CollectionAssert.AreEquivalent(new[] { "Alice Moore", "Ben Ortiz", "Carla Nguyen" }, names);
			Assert.AreEqual(3, grades.GetElementsByTagName("FinalExam").Count);
			Assert.AreEqual("Invalid user", SignedIn("professor1").Get_Grades(2, 1));
			// Professor 1's ids alone get nothing: not signed in, or signed in as another login.
			Assert.AreEqual("Invalid user", SignedIn("").Get_Grades(1, 1));
			Assert.AreEqual("Invalid user", SignedIn("student").Get_Grades(1, 1));
		}
	}
}
