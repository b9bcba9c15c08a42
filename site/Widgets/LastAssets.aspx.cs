/*
 * Builds an HTML widget listing the 15 most recently seen assets, limited to the asset types in
 * the current user's filter, and sends it in place of the page's normal output. Page_Load turns
 * off caching, queries the database and appends one table row per asset to the shared html
 * builder. Render then writes that builder as it stands, so it depends on Page_Load having filled
 * it first. A script from AutoRefresh reloads the widget every 30 seconds.
 */
using System;
using System.Text;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class LastAssets : System.Web.UI.Page
{
    /// <summary>
    /// Holds the whole response markup; because Render writes only this, anything declared in the
    /// .aspx markup is not sent.
    /// </summary>
    StringBuilder html = new StringBuilder();

    protected DataTable dt = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        // These three settings together stop browsers and proxies from reusing an old list, so
        // each timed reload fetches fresh rows.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        html.AppendLine("");

        html.AppendLine("    <div style=\"margin: 2px;\">");
        html.AppendLine("        <table border=\"0\" cellspacing=\"1\" cellpadding=\"0\">");
        html.Append("            ");

        // Both queries join the user's AssetType filter rows by PageID and keep the newest 15 by
        // lasttime. The else branch also requires the temp record's OS to match assets.OS through
        // LIKE under utf8_unicode_ci collation, or both to be NULL.
        if (GARTATRO.User.Current().AccountMode)
        {
            dt = DB.ExecuteDataset("SELECT lasttime, AssetName, AssetType, compimage, AssetID, AssetTypeIcon10" +
              " FROM assets, dat_assets_temp" +
              " LEFT OUTER JOIN assettypes ON dat_assets_temp.AssetType = assettypes.AssetTypeID" +
              " LEFT OUTER JOIN userfilter ON userfilter.Value = dat_assets_temp.AssetType" +
              " WHERE dat_assets_temp.AssetID = assets.ID AND userfilter.filtertype = 'AssetType'" +
              " AND userfilter.userid = " + GARTATRO.User.Current().PageID +
              " ORDER BY lasttime DESC LIMIT 15");
        }
        else
        {
            dt = DB.ExecuteDataset("SELECT lasttime, AssetName, AssetType, AssetID, compimage, AssetTypeIcon10" +
              " FROM assets, dat_assets_temp" +
              " LEFT OUTER JOIN assettypes ON dat_assets_temp.AssetType = assettypes.AssetTypeID" +
              " LEFT OUTER JOIN userfilter on userfilter.Value = dat_assets_temp.AssetType" +
              " WHERE dat_assets_temp.AssetID = assets.ID AND userfilter.filtertype = 'AssetType'" +
              " AND userfilter.userid = " + GARTATRO.User.Current().PageID +
              " AND (dat_assets_temp.OS COLLATE utf8_unicode_ci LIKE assets.OS OR (assets.OS IS NULL AND dat_assets_temp.OS IS NULL))" +
              " ORDER BY lasttime DESC LIMIT 15");
        }


        foreach (DataRow dr in dt.Rows)
        {
            html.AppendLine("  <tr>");
            // An assettype of -1 takes its icon from the row's own compimage; any other type uses
            // AssetTypeIcon10 from assettypes.
            html.AppendLine("                    <td align=\"left\" valign=\"top\" class=\"stippel\"><img src=\"images/" + (((int)dr["assettype"]) == -1 ? Server.HtmlEncode(dr["compimage"].ToString()) : Server.HtmlEncode(dr["AssetTypeIcon10"].ToString())) + "\" width=\"10\" height=\"10\" hspace=\"3\" vspace=\"2\" /></td>");
            html.AppendLine("");
            // AssetID fills both the popup anchor's rel value and the link's query string; every
            // database value is HTML-encoded before it is inserted.
            html.AppendLine("                    <td align=\"left\" valign=\"top\" class=\"stippel\"><a class=\"popup\" rel=\"" + Server.HtmlEncode(dr["AssetID"].ToString()) + "\" href=\"" + General.PathPrefix() + "Asset.aspx?AssetID=" + Server.HtmlEncode(dr["AssetID"].ToString()) + "\">" + Server.HtmlEncode(dr["AssetName"].ToString()) + "</a><br />");
            html.AppendLine("                    </td>");
            html.AppendLine("   ");
            html.Append("                    <td align=\"left\" valign=\"top\" class=\"stippel\">");

            // If lasttime cannot be cast to DateTime or formatted with the user's format, the date
            // is left out and the cell stays empty.
            try
            {
                html.Append("&nbsp;<span class=\"sml\">" + ((DateTime)dr["lasttime"]).ToString(GARTATRO.User.Current().DateTimeFormat) + "</span>");
            }
            catch
            {
            }

            html.AppendLine("</td>");
            html.AppendLine("                </tr>");
            html.AppendLine("    ");
            html.Append("            ");
        }

        html.AppendLine(" ");

        html.AppendLine("        </table>");
        html.AppendLine("    </div>");
        html.Append("    " + AutoRefresh(30) );
    }

    protected override void Render(HtmlTextWriter writer)
    {
        writer.Write(html.ToString());
    }

    /// <summary>
    /// num is in seconds and is converted to milliseconds, so 30 gives 30000. clearTimeout drops
    /// any pending timer before a new one is set, and that timer reloads the page by setting
    /// window.location to the current URL.
    /// </summary>
    protected string AutoRefresh(int num)
    {
        string script =
            "\n<script type=\"text/javascript\">\nvar sec= " +
            (num * 1000) + "\n" +
            "var t;\n" +
            "function refr(){\ntimedRefresh(sec);\n}\n" +
            "function timedRefresh(timeoutPeriod) {\n" +
            "//alert(timeoutPeriod);\n" +
            "clearTimeout(t);\n" +
            " t=setTimeout(\"window.location=window.document.URL\",timeoutPeriod);\n" +
            "\n}\nrefr();\n" +
            "\n</script>\n";
        return script;
    }
}
