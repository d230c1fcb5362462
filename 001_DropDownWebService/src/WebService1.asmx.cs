/*
 * Serves web methods that client script can call: one returns a fixed greeting, and one returns
 * every Id and Stopage row from a SQL table as a list of CountryInfo objects. LoadddlForm opens a
 * connection using the "booking" connection string and fills a DataSet through a data adapter. It
 * then copies the first table's rows into the list it returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace DropDownWebService
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    [System.Web.Script.Services.ScriptService]
    public class WebService1 : System.Web.Services.WebService
    {
        List<CountryInfo> countryInfo;

        [WebMethod]
        public string HelloWorld()
        {
            return "Hello World";
        }
        

        public List<CountryInfo> CountryInformation{
            get{ return countryInfo; }
            set { countryInfo = value; }
        }

        /// <summary>
        /// Shape of each returned row; callers receive its public Id and Stopage properties.
        /// </summary>
        public class CountryInfo
        {
            private int id;
            private string stopage;

            public int Id
            {
                get { return id; }
                set { id = value; }
            }

            public string Stopage
            {
                get { return stopage; }
                set { stopage = value; }
            }
        }


        [WebMethod]
        public List<CountryInfo> LoadddlForm() 
        {
            List<CountryInfo> lstCountryInfo = new List<CountryInfo>();
            
            DataSet dsGeneric;
            // The using blocks close the connection before any rows are converted, so the code
            // after them reads only the in-memory DataSet.
            using (System.Data.SqlClient.SqlConnection conGeneric = new System.Data.SqlClient.SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["booking"].ToString()))
            {
                using (System.Data.SqlClient.SqlCommand cmdGeneric = new System.Data.SqlClient.SqlCommand("select Id,Stopage from tblStopageMeta ", conGeneric))
                {
                    // Fill leaves a connection that was already open still open, and the
                    // surrounding using block closes it.
                    conGeneric.Open();

                    cmdGeneric.Connection = conGeneric;
                    cmdGeneric.CommandType = CommandType.Text;

                    using (System.Data.SqlClient.SqlDataAdapter sqlDaGeneric = new System.Data.SqlClient.SqlDataAdapter(cmdGeneric))
                    {
                        dsGeneric = new DataSet();
                        // The single select produces one table, which is why only Tables[0] is
                        // read below.
                        sqlDaGeneric.Fill(dsGeneric);
                    }
                }
            }
           

            try 
            {
                // If the query returns no rows, no items are added and an empty list is returned.
                if (dsGeneric != null && dsGeneric.Tables.Count > 0)
                {
                    if (dsGeneric.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsGeneric.Tables[0].Rows)
                        {
                            // A row with Id 7 and Stopage "North" becomes Id = 7, Stopage =
                            // "North". A DBNull Stopage becomes an empty string, while a DBNull Id
                            // makes Convert.ToInt32 throw.
                            lstCountryInfo.Add(new CountryInfo()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Stopage = dr["Stopage"].ToString()
                            });

                        }

                    }
                }

            }
            catch (Exception ex) { throw ex; }

            // The result is never null; it is empty when the table has no rows.
            return lstCountryInfo;
        }
      
    }
}
