/*
 * Stand-in for the research service class library's web service base (no registry serves it): the
 * research pane's two SOAP methods take its request packet as an XML string, build the typed
 * request, call the typed Registration or Query that a service overrides and return the response
 * packet as an XML string.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using Microsoft.Samples.Office.ResearchService.Query;
using Microsoft.Samples.Office.ResearchService.Registration;

namespace Microsoft.Samples.Office.ResearchService
{
	/// <remarks>The pane's namespace, urn:Microsoft.Search, is set on each method: a service class
	/// does not inherit its base's WebService attribute under Mono.</remarks>
	public abstract class ResearchWebService : WebService
	{
		[WebMethod, SoapDocumentMethod("urn:Microsoft.Search/Registration", RequestNamespace = "urn:Microsoft.Search", ResponseNamespace = "urn:Microsoft.Search")]
		public string Registration(string registrationXml)
		{
			return Registration(new RegistrationRequest()).ToXml();
		}

		[WebMethod, SoapDocumentMethod("urn:Microsoft.Search/Query", RequestNamespace = "urn:Microsoft.Search", ResponseNamespace = "urn:Microsoft.Search")]
		public string Query(string queryXml)
		{
			QueryRequest request = new QueryRequest(queryXml);
			return Query(request).ToXml(request);
		}

		public abstract RegistrationResponse Registration(RegistrationRequest request);

		public abstract QueryResponse Query(QueryRequest request);
	}
}
