/*
 * Loads one block of history records for display: after the asset-management permission check, it
 * reads an optional "start" request value, turns bad or negative input into zero, and fetches
 * reclength rows from that offset into DsHistory.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class history : GARTATRO.NoViewStatePage
{

    public DataTable Results = new DataTable();
    public DataTable DsHistory;
    public int pos = 0;
    public int reclength = 50;
    public int oldcomputer = -1;
    public DateTime oldhour = DateTime.Now.AddYears(-50);

    public int rowtel = 0;

    public DataColumn mycolumn;
    public int start = 0;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        if (Request["start"] != null)
        {
            try
            {
                // Text such as "abc", or a number too large for an int, throws here and falls back
                // to 0.
                start = Convert.ToInt32(Request["start"]);
            }
            catch (Exception)
            {
                start = 0;
            }
        }

        // Negative offsets such as -50 are clamped to 0.
        if (start <= 0)
        {
            start = 0;
        }

        DsHistory = GARTATRO.DB.ExecuteObject("web50fullhistory", start, reclength);
        
    }
}
