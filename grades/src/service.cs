/*
 * Provides one web method that returns a professor's grades for a course as DataSet XML, but only
 * after bValidUser accepts the signed-in caller. The query joins the student, professor, course
 * and grades tables and filters on the two ids as SQL parameters.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
namespace grades {
    [WebService(Namespace = "http://myCollege.edu/")]
    public class Service : System.Web.Services.WebService {
        public Service() {
        }

        [WebMethod()]
        public string Get_Grades(long nProfessorID, long lngCourseID) {
            string strRet;
            if (bValidUser(nProfessorID, lngCourseID)) {
                // The connection string comes from the "Grades" entry. The finally block closes
                // the connection whether Fill succeeds or throws.
                SqlConnection objConn = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["Grades"].ConnectionString);
                DataSet objDS = new DataSet();
                try {
                    string strSQL = "SELECT tbl_Student.Student_Name, tbl_Grades.Quiz_Grade, tbl_Grades.HomeWork, tbl_Grades.MidTerm, tbl_Grades.Participation, tbl_Grades.FinalExam FROM tbl_Student INNER JOIN (tbl_Professor INNER JOIN (tbl_Course INNER JOIN tbl_Grades ON tbl_Course.Course_ID=tbl_Grades.Course_ID) ON tbl_Professor.Professor_ID=tbl_Grades.Professor_ID) ON tbl_Student.Student_ID=tbl_Grades.Student_ID WHERE tbl_Professor.Professor_ID=@profID AND tbl_Course.Course_ID=@courseID";

                    SqlCommand objCmd = new SqlCommand(strSQL, objConn);
                    objCmd.Parameters.Add("@profID", nProfessorID);
                    objCmd.Parameters.Add("@courseID", lngCourseID);
                    SqlDataAdapter objDA = new SqlDataAdapter(objCmd);
                    objDA.Fill(objDS);
                    // If no rows match, the XML holds an empty result rather than an error.
                    strRet = objDS.GetXml();
                } catch (Exception ex) {
                    // The bare throw rethrows the original exception with its stack intact.
                    throw;
                } finally {
                    objConn.Close();
                }
            } else {
                // The refusal comes back as this text and not as a fault, so callers must compare
                // the result with it.
                strRet = "Invalid user";
            }

            return strRet;
        }

        private bool bValidUser(object nProfessorid, object lngCourseid) {
            // The caller must be signed in (ASP.NET puts the request's user on the thread) as the
            // professor's own login, which the setting "Professor" + id names.
            System.Security.Principal.IIdentity caller = System.Threading.Thread.CurrentPrincipal.Identity;
            // For example, professor 1 and course 1 need the caller's login to equal the
            // "Professor1" setting. Any other id pair fails the final tests. If the caller is not
            // authenticated, evaluation stops before the setting is read.
            return caller.IsAuthenticated && caller.Name == System.Configuration.ConfigurationManager.AppSettings["Professor" + nProfessorid]
                && Convert.ToInt64(nProfessorid) == 1 && Convert.ToInt64(lngCourseid) == 1;
        }
    }
}
