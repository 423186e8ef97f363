/*
 * Answers research-pane queries by passing the query text to a stored procedure and writing each
 * returned row into a content writer as a heading, a paragraph and a separator line. Registration
 * returns a new response with nothing set on it. Query closes its connection in the finally block
 * on every path. A failed query is passed on to the caller; otherwise the response is built from
 * the writer after that.
 */
namespace ResearchService {
    using System;
    using System.Web;
    using System.Web.SessionState;
    using System.Data.SqlClient;
    using Microsoft.Samples.Office.ResearchService.Registration;
    using Microsoft.Samples.Office.ResearchService.Query;

    public class ResearchService : Microsoft.Samples.Office.ResearchService.ResearchWebService {
        public ResearchService() {
        }

        public override RegistrationResponse Registration(RegistrationRequest request) {
            RegistrationResponse response = new RegistrationResponse();

            return response;
        }

        public override QueryResponse Query(QueryRequest request) {
            QueryResponse response = new QueryResponse();
            string connectionString;
            SqlConnection connection;
            ContentResponseWriter myResponseWriter, mySubResponseWriter;
            myResponseWriter = new ContentResponseWriter();
            // The second writer is only handed to each WriteHeading call; nothing else in this
            // class writes to it.
            mySubResponseWriter = new ContentResponseWriter();


            connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["MessengerData"].ConnectionString;
            connection = new SqlConnection(connectionString);

            try {
                connection.Open();
                //Invoke a stored procedure and return documents to search results
                SqlCommand mySqlCommand = new SqlCommand("sp_SearchData", connection);
                mySqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                
                // The search term goes in as a typed NVarChar parameter of size 50 rather than
                // being joined into the command text.
                SqlParameter SearchParam = new SqlParameter("@SearchTerm", request.QueryText); 
                SearchParam.Direction = System.Data.ParameterDirection.Input;
                SearchParam.SqlDbType = System.Data.SqlDbType.NVarChar;
                SearchParam.Size = 50;

                mySqlCommand.Parameters.Add(SearchParam);  

                //iterate through the results, if nothing returned the while loop is not entered
                SqlDataReader dr = mySqlCommand.ExecuteReader();  
            
                // With no matching rows, the response is still built from an empty writer and
                // returned.
                while(dr.Read()){
                    // Create a Heading in the Task Pane
                    myResponseWriter.WriteHeading( "Message on " + dr["MessageDate"], false, false, mySubResponseWriter);
                    // Sender and text are escaped because the paragraph is markup: a sender such
                    // as A<B would otherwise break the Char element. Convert.ToString turns a
                    // DBNull column into an empty string.
                    myResponseWriter.WriteParagraph("<Char bold=\"true\">" + System.Security.SecurityElement.Escape(Convert.ToString(dr["FromName"])) + "- </Char>" + System.Security.SecurityElement.Escape(Convert.ToString(dr["MessageText"])), true);
                    myResponseWriter.WriteHorizontalLineSeparator();
                }
                            
            } 
            catch (System.Exception e) {                
                throw;
            } 
            finally {                
                // Calling Close on a connection that never opened does nothing, so this is also
                // safe to run when Open throws.
                connection.Close();
            }
            // Runs after the finally block, so every query that did not fail returns a response
            // holding the rows written.
            response.WriteResponse(myResponseWriter);
            return response;
        }
    }
}
