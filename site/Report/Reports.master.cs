/*
 * Master page for the report pages: on each load it decides from the "det" request value whether
 * the page is read-only, then loads the server list and history table list into public fields.
 */
using System;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security;
using System.Data;

public partial class Reports_Reports : System.Web.UI.MasterPage
{
    public string url=GARTATRO.Utils.GetEncodedQueryString();
    public bool isreadonly = false;    
    public DataTable ScanServers;
    public DataTable dschanges;

    protected void Page_Load(object sender, EventArgs e)
    {
        var context = System.Web.HttpContext.Current;        
        string det=context.Request["det"];
        if (!string.IsNullOrEmpty(det))
        {
            det = context.Server.UrlDecode(det);
            // A decoded det of "all" or "changes", or any value IsReport rejects, makes the page
            // read-only.
            if (det == "all" || det=="changes" || !GARTATRO.General.IsReport(det))
            {
                this.isreadonly = true;
            }
        }
        else
        {
            // A missing or empty det is read-only too.
            this.isreadonly = true;    
        }
        // Both queries run on every load, postbacks included.
        ScanServers = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysASServers ORDER BY ServerName", true, new IDbDataParameter[0]);        
        dschanges = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsyshisttables ORDER BY Display", true, new IDbDataParameter[0]);
    }
}
