/*
 * Writes an HTML table of every report page whose query returns the requested asset, each linked
 * to the report viewer, or a compliant row when none match. The page list comes from a stored
 * procedure. On SQL Server each page's named object is queried directly. Other databases fetch the
 * query text from tsysDBObjects and filter its rows in memory. A failure for any page just leaves
 * that page out.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public partial class AssetInDashboard : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        // These three settings stop browsers and proxies from reusing an earlier response, so the
        // list reflects the asset's current state.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        DataTable dt = DB.ExecuteObject("web50GetReportpages", true);

        // Counts listed pages; a final count of zero produces the compliant row.
        int amountofconfigpages = 0 ;

        DataTable dt2 = new DataTable();

        Response.Write("\r\n<table border=\"0\" cellpadding=\"1\" cellspacing=\"0\">\r\n    ");
        foreach (DataRow drp in dt.DefaultView.Table.Rows) {
            bool error=false;
            // dt2 is reused for every page, so Reset clears the previous page's columns and rows
            // before this page's query fills it.
            dt2.Reset();
            try{
                if ((bool)Context.Application["IsSqlServer"])
                {
                    // The first attempt filters on an AssetID column; if it throws, the same
                    // request value is retried against a Computername column.
                    try {
                        dt2=DB.ExecuteDataset("SELECT AssetID FROM " + drp["HomepageQuery"] + "  WHERE " + "AssetID" + "=@p1", true, DB.NewDBParameter("@p1", Request["AssetID"]));
                    } catch {
                        dt2=DB.ExecuteDataset("SELECT Computername FROM " + drp["HomepageQuery"] + "  WHERE " + "Computername" + "=@p1", true, DB.NewDBParameter("@p1", Request["AssetID"]));
                    }
                } else {
                    // int.Parse throws on a missing or non-numeric AssetID, which the outer catch
                    // turns into an error for this page.
                    int assetid=int.Parse(Request["AssetID"]);
                    string query=(string)DB.ExecuteScalar("SELECT query FROM tsysDBObjects WHERE DBObjname like @objname", DB.NewDBParameter("@objname",drp["HomepageQuery"]));
                    dt2=DB.ExecuteDataset(query);
                    if (dt2.Columns.Contains("AssetID")) {
                        // CopyToDataTable throws when Select yields no rows, so an unmatched page
                        // lands in the catch and is skipped like a failed one.
                        dt2 = dt2.Select("AssetID=" + assetid).CopyToDataTable();
                    } else {
                        dt2 = dt2.Select("Computername=" + assetid).CopyToDataTable();
                    }
                }
            } catch { error=true; }
            
            // A page is listed only if its query ran and returned at least one row for the asset.
            if (!error && dt2.DefaultView.Table.Rows.Count > 0) {
                amountofconfigpages++;
                Response.Write("\r\n                <tr>\r\n                  <td width=\"12\"><img src=\"" +
                                General.PathPrefix() + "images/nok.png\" width=\"10\" height=\"10\" /></td>\r\n                    <td class=\"stippel\">\r\n                        <a href=\"" +
                                General.PathPrefix() + "Report/report.aspx?det=" + HttpUtility.UrlEncode(drp["HomepageQuery"].ToString()) +
                                "\"\r\n                           class=\"redlink\">\r\n                            " +
                                HttpUtility.HtmlEncode(drp["Homepagetitle"]) + "</a>\r\n                    </td>\r\n                </tr>\r\n            ");
            }
        }
        if (amountofconfigpages == 0)
        {

            Response.Write(@"
        <tr>
          <td colspan=""2"">
              Asset is compliant          </td>
        </tr>
    ");

        }
       
        Response.Write("\r\n</table>");
    }
}
