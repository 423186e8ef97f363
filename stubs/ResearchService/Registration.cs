/*
 * Stand-in for the research service class library's registration packets (no registry serves it).
 * The services read nothing from the request, and set nothing on the response, which is written
 * as a successful provider update.
 */
namespace Microsoft.Samples.Office.ResearchService.Registration
{
	public class RegistrationRequest
	{
	}

	public class RegistrationResponse
	{
		internal string ToXml()
		{
			return "<ProviderUpdate xmlns=\"urn:Microsoft.Search.Registration.Response\" revision=\"1\"><Status>SUCCESS</Status></ProviderUpdate>";
		}
	}
}
