/*
 * Renders an HTML table showing, per scanserver, how many assets have custom state 1, each name
 * linking to a report of that server's assets. Render checks permission first, then runs one
 * grouped query and writes one table row per result row.
 */
using System.Data;
using System.Web;
using System.Web.UI;

public class widgets_scanserverassetsoverview_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState {
    protected override void FrameworkInitialize() {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer) {
        // These three headers stop browsers and proxies from caching the counts.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        // Runs before the query, so the data is read only for users who pass this access check.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

        //show active assets per scanserver
        DataTable dt = GARTATRO.DB.ExecuteDataset(@"SELECT tblAssets.Scanserver, COUNT(tblAssets.AssetID) AS Total 
                FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID
                GROUP BY tblAssets.Scanserver, tblAssetCustom.State HAVING (tblAssetCustom.State = 1)");

        writer.Write("\r\n<div class=\"dragbox-content\">\r\n    <table class=\"serverstable\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\r\n        ");
        // Grouping includes State and HAVING keeps only State 1, so each scanserver yields at most
        // one row.
        foreach (DataRow dr in dt.Rows) {
            writer.Write("\r\n            <tr>\r\n                <td align=\"left\" >");
            // A row with an empty scanserver name gets neither a link nor a count cell.
            if (dr["Scanserver"].ToString() != "") {
                writer.Write("\r\n                        <a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("Report/report.aspx?det=web50serverassets&amp;title=Assets linked to Scanserver ");
                // URL-encoded for the query string; the separators are written as &amp; because
                // the URL sits inside an HTML attribute.
                writer.Write(HttpUtility.UrlEncode(dr["Scanserver"].ToString()));
                writer.Write("&amp;@scanserver=");
                writer.Write(HttpUtility.UrlEncode(dr["Scanserver"].ToString()));
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(dr["Scanserver"]));
                writer.Write("</a>\r\n                </td>\r\n                <td align=\"right\" width=\"50\" >");
                writer.Write(HttpUtility.HtmlEncode(dr["Total"]));
                writer.Write(" </td>\r\n                ");
            }
            writer.Write("\r\n            </tr>\r\n        ");
        }
        writer.Write("\r\n    </table>\r\n</div>");
    }
}
