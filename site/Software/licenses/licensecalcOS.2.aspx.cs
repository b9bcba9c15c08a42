/*
 * Runs a stored procedure on page load, fills a DataSet with its results and keeps the first
 * result table in a protected field.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.Sql;

public partial class licensecalcos : System.Web.UI.Page
{
    protected System.Data.DataSet ds;
    protected System.Data.DataTable dscomputers;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Renames the "Server=" and ";User Id=" keys of the configured connection string to "Data
        // Source=" and ";User ID=".
        string connectionString = LsSettings.Instance.DtConnectionString.Replace("Server=", "Data Source=").Replace(";User Id=", ";User ID=");
        
        SqlConnection lscnn = new SqlConnection(connectionString);
  
        lscnn.Open();
        
         SqlCommand LsCommand = new SqlCommand("web50getOSlicensecalc", lscnn);
                LsCommand.CommandType = CommandType.StoredProcedure;
                SqlDataAdapter da = new SqlDataAdapter(LsCommand);
                ds = new System.Data.DataSet();
                da.Fill(ds);

  lscnn.Close();
   
       // Only the first result set is kept; indexing throws if the procedure returned none.
       dscomputers = ds.Tables[0];
        
     }
}
