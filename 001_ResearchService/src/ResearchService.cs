/*
 * Answers the research pane's web service calls. Registration returns an empty response. Query
 * passes the request's query text to DataLayer and fills the response from the returned table. The
 * range start is raised to at least 1, the page size is fixed at five, and the row count becomes
 * the total available. Matching rows are written as a paged table; an empty result gives a single
 * document item saying no data was found.
 */
using System;
using System.Data;
using System.Web;

using Microsoft.Samples.Office.ResearchService;

namespace ResearchService {
	/// <summary>
	/// Contains most of the logic for the ResearchService.
	/// </summary>
    public class ResearchService 
			: Microsoft.Samples.Office.ResearchService.ResearchWebService {
		public ResearchService() { }
		
		/// Always respond to Registration requestes with an empty response.
		public override 
				Microsoft.Samples.Office.ResearchService.Registration.RegistrationResponse 
				Registration(
				
				Microsoft.Samples.Office.ResearchService.Registration.RegistrationRequest request
				
				) {
			Microsoft.Samples.Office.ResearchService.Registration.RegistrationResponse res 
				= new Microsoft.Samples.Office.ResearchService.Registration.RegistrationResponse();


			return res;
		}

		public override 
				Microsoft.Samples.Office.ResearchService.Query.QueryResponse 
				Query(
				
				Microsoft.Samples.Office.ResearchService.Query.QueryRequest request
				
				) {
			Microsoft.Samples.Office.ResearchService.Query.QueryResponse res 
		 		= new Microsoft.Samples.Office.ResearchService.Query.QueryResponse();
					
			DataLayer oDataLayer;
			
			oDataLayer = new DataLayer();
			
			System.Data.DataTable dt = oDataLayer.RetrieveData(request.QueryText);
						
			//There are 3 parameters we need to deal with. 
			// RangeStart == Where do the results start
			// RangeCount == how many results do we return
			// RangeTotalAvailable == How many results do we have.

			int RecordsPerPage = 5;
			int ActualStartAt = 1;

			// A start of zero or below falls back to 1; for example, RangeStartAt 0 gives 1, while
			// 6 is kept as 6.
			if(request.RangeStartAt >= 1) {
				ActualStartAt = request.RangeStartAt;
			}

			res.RangeStart = ActualStartAt;
			// The rows this page holds: five, or fewer on the last page.
			res.RangeCount = Math.Max(0, Math.Min(RecordsPerPage, dt.Rows.Count - ActualStartAt + 1));
			// Reports the full row count, not just one page, so 12 matches give 12 here while
			// the first page's RangeCount is 5.
			res.RangeTotalAvailable = Convert.ToInt32(dt.Rows.Count);

			if(dt.Rows.Count > 0) {
				Microsoft.Samples.Office.ResearchService.Query.ContentResponseWriter crw 
					= new Microsoft.Samples.Office.ResearchService.Query.ContentResponseWriter();

				crw.WriteTable(dt, true, false, false, false, false, "", RecordsPerPage, ActualStartAt);

				res.WriteResponse(crw);
			}
			else
			{
				Microsoft.Samples.Office.ResearchService.Query.DocumentResponseWriter drw 
					= new Microsoft.Samples.Office.ResearchService.Query.DocumentResponseWriter();

				drw.WriteItem("No Data", "Your search did not return any data");
				
				res.WriteResponse(drw);
			}

			return res;
		}
    }
}
