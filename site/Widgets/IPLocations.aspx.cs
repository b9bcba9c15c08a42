/*
 * Renders an HTML fragment that counts active assets with a non-empty IP address per IP location,
 * with each location linking to a report. Render runs two grouped queries: one for named locations
 * and one for assets whose location is -1 or has a blank name. The second group's rows are written
 * first, each labelled "Undefined", followed by a divider line. If there are no defined locations,
 * nothing at all is written, even when undefined rows exist.
 */
using System.Data;
using System.Web;
using System.Web.UI;

public partial class widgets_iplocations : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState
{
    /// <summary>
    /// Counts only assets whose tblAssetCustom.State is 1 and whose IP is non-empty. Results are
    /// grouped by location name, so two LocationIDs sharing a name appear as a single row.
    /// </summary>
    private const string DefinedLocationsQuery =
        "SELECT tsysIPLocations.IPLocation, COUNT(tblAssets.AssetID) AS Total FROM tblAssets JOIN\r\n" +
        "                                                tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID JOIN\r\n" +
        "                                                tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID\r\n" +
        "                                                WHERE (tblAssetCustom.State = 1) AND (tblAssets.IPAddress <> '') AND (tblAssets.IPAddress IS NOT NULL) AND tsysIPLocations.LocationID <> -1 AND tsysIPLocations.IPLocation <> ''\r\n" +
        "                                                GROUP BY tsysIPLocations.IPLocation\r\n" +
        "                                                ORDER BY tsysIPLocations.IPLocation";

    /// <summary>
    /// Uses the same filters as DefinedLocationsQuery but inverts the location test. Each distinct
    /// name among location -1 and blank-named locations becomes its own "Undefined" row.
    /// </summary>
    private const string UndefinedLocationsQuery =
        "SELECT tsysIPLocations.IPLocation, COUNT(tblAssets.AssetID) AS Total FROM tblAssets JOIN\r\n" +
        "                                                tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID JOIN\r\n" +
        "                                                tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID\r\n" +
        "                                                WHERE (tblAssetCustom.State = 1) AND (tblAssets.IPAddress <> '') AND (tblAssets.IPAddress IS NOT NULL) AND (tsysIPLocations.LocationID = -1 OR tsysIPLocations.IPLocation = '')\r\n" +
        "                                                GROUP BY tsysIPLocations.IPLocation\r\n" +
        "                                                ORDER BY tsysIPLocations.IPLocation";

    /// <summary>
    /// Shared row markup that stops inside the open href attribute, so each caller must write the
    /// URL and then close the quote itself.
    /// </summary>
    private const string RowStart =
        "\r\n                <tr>\r\n                    <td width=\"10\" align=\"left\" ><img src=\"images/iplocation10.png\" width=\"10\" height=\"10\" /></td>\r\n                    <td align=\"left\" >\r\n                        <a href=\"";

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        // Render writes raw markup and never calls the base Render, so view state and event
        // validation would serve no purpose.
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // These three settings make browsers and proxies refetch the widget on every request; an
        // Expires value of -1 marks the response as already expired.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        // The permission check runs before either query, so unauthorised requests never reach the
        // database.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        DataTable locations = GARTATRO.DB.ExecuteDataset(DefinedLocationsQuery, new IDbDataParameter[0]);
        DataTable undefinedLocations = GARTATRO.DB.ExecuteDataset(UndefinedLocationsQuery, new IDbDataParameter[0]);

        // Only the defined set is tested here, which means undefined counts are never shown on
        // their own.
        if (locations.Rows.Count > 0)
        {
            writer.Write("\r\n    <div class=\"dragbox-content\">\r\n        ");
            if (undefinedLocations.Rows.Count > 0)
            {
                writer.Write("\r\n            <table class=\"iploctable\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\r\n            ");
                foreach (DataRow row in undefinedLocations.Rows)
                {
                    writer.Write(RowStart);
                    writer.Write(GARTATRO.General.PathPrefix());
                    // The title is fixed, while the parameter carries the stored name (possibly
                    // blank) so the report can select that exact group.
                    writer.Write("Report/report.aspx?det=web50get1IPlocation&amp;title=IP Location Undefined&amp;@iplocation=");
                    writer.Write(HttpUtility.UrlEncode(row["iplocation"].ToString()));
                    writer.Write("\">Undefined</a>\r\n                    </td>\r\n                    <td align=\"right\" width=\"50\" >");
                    writer.Write(HttpUtility.HtmlEncode(row["Total"]));
                    writer.Write(" </td>\r\n                </tr> \r\n            ");
                }
                writer.Write("\r\n            </table>\r\n            <div class=\"lijntje\" style=\"margin: 5px 0px;\"></div>\r\n        ");
            }

            writer.Write("\r\n        <table class=\"iploctable\" width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" >\r\n            \r\n            ");
            foreach (DataRow row in locations.Rows)
            {
                writer.Write(RowStart);
                writer.Write(GARTATRO.General.PathPrefix());
                // The URL-encoded name is used in both the title and the parameter, so "Main
                // Office" becomes "Main+Office" in each.
                writer.Write("Report/report.aspx?det=web50get1IPlocation&amp;title=IP Location ");
                writer.Write(HttpUtility.UrlEncode(row["iplocation"].ToString()));
                writer.Write("&amp;@iplocation=");
                writer.Write(HttpUtility.UrlEncode(row["iplocation"].ToString()));
                writer.Write("\">");
                // The link text is HTML-encoded rather than URL-encoded, because here it is
                // element content and not part of a URL.
                writer.Write(HttpUtility.HtmlEncode(row["iplocation"]));
                writer.Write("</a>\r\n                    </td>\r\n                    <td align=\"right\" width=\"50\" >");
                writer.Write(HttpUtility.HtmlEncode(row["Total"]));
                writer.Write(" </td>\r\n                </tr>\r\n            ");
            }
            writer.Write("\r\n        </table>\r\n       ");

            // The config link is shown only to users who hold the EditConfiguration permission.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
            {
                writer.Write("<div style=\"float:right\"><a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("configuration/AssetGroups/\" class=\"sml\">config</a></div>");
            }

            // Closes the dragbox-content div opened at the start of this block.
            writer.Write("\r\n    </div>\r\n");
        }
    }
}
