using System;
using System.Data;
using System.Web.UI.WebControls;

/// <summary>Code-behind of ~/deployment/Deployment.master (written: it stands in no file of the first commit; its generated class
/// ASP.deployment_deployment_master fills the two placeholders and lists the scanning servers' deployment logs).</summary>
public partial class deployment_Deployment : System.Web.UI.MasterPage
{
    protected ContentPlaceHolder HeadContent;
    protected ContentPlaceHolder MainContent;
    public DataTable ScanServers;

    protected void Page_Load(object sender, EventArgs e)
    {
        ScanServers = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysASServers ORDER BY ServerName");
    }
}
