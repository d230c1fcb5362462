/*
 * Passes the typed term to a stored procedure, copies each returned row into a Countries object,
 * and writes the list straight into the HTTP response as a JSON array instead of returning it.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Services;
using System.Web.Script.Serialization;
using System.Web.Configuration;
using System.Data.SqlClient;
using System.Configuration;


namespace jQueryUIAutocompleteWithIcons
{
    /// <summary>
    /// Summary description for CountriesService
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class CountriesService : System.Web.Services.WebService
    {
        [WebMethod]
        public void GetCountriesDetails(string term)
        {
            string CS = ConfigurationManager.ConnectionStrings["DBCS"].ConnectionString;
            List<Countries> LstAllCountries = new List<Countries>();
            using (SqlConnection con = new SqlConnection(CS))
            {
                SqlCommand cmd = new SqlCommand("spGetCountriesDetailsWithIcons", con);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The stored procedure decides how the term is matched; when no rows come back,
                // the response is still an empty JSON array.
                cmd.Parameters.AddWithValue("@term", term);
                con.Open();
                SqlDataReader rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    Countries C = new Countries();
                    // These column names must match the procedure's result set exactly, or the
                    // reader's indexer throws.
                    C.Id = Convert.ToInt32(rdr["Id"]);
                    C.CountryName = rdr["CountryName"].ToString();
                    C.IconPath = rdr["IconPath"].ToString();
                    LstAllCountries.Add(C);
                }
            }
            // Serialization happens after the using block, so the connection is already closed
            // when the response is written.
            JavaScriptSerializer js = new JavaScriptSerializer();
            Context.Response.Write(js.Serialize(LstAllCountries));
        }
    }
}
