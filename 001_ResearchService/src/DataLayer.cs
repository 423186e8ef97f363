/*
 * Runs the stored procedure with the search term as its only parameter and returns the rows it
 * yields as a single table named Table, using a new connection on each call.
 */
using System.Data;
using System.Data.SqlClient;

namespace ResearchService
{
	public class DataLayer
	{
		public DataLayer()
		{
		}

		public DataTable RetrieveData(string SearchTerm){

			System.Data.DataSet oDataSet;

			SqlCommand oSqlCommand;

			string strSqlConnection = System.Configuration.ConfigurationManager.ConnectionStrings["MessengerData"].ConnectionString;

			SqlConnection oSqlConnection = new SqlConnection(strSqlConnection);

			oSqlCommand = new SqlCommand("sp_SearchData", oSqlConnection);

			oSqlCommand.CommandType = CommandType.StoredProcedure;

			oSqlCommand.Parameters.Add("@SearchTerm", SearchTerm);

			SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter(oSqlCommand);

			oDataSet = new System.Data.DataSet();

			// Fill opens the closed connection itself and loads the procedure's result into the
			// table named Table.
			oSqlDataAdapter.Fill(oDataSet, "Table");

			oSqlConnection.Close();

			return oDataSet.Tables["Table"];

		}
	}
}
