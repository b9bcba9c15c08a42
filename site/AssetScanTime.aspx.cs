/*
 * Renders the scan-time detail page for one asset, chosen by the AssetID request value, inside the
 * asset.master layout. FrameworkInitialize fills the head placeholder with a title and hands the
 * detail placeholder to assetdetail_Page_On_Load. That method reads the asset row, the
 * per-configuration rows from the web50scantime procedure and the latest Lspush version, then
 * writes the HTML straight to the writer. It first shows a two-column block of uptime, database,
 * scan server and timestamps, then a striped table of scan times. Every date goes through
 * FormatDate, so all timestamps follow the current user's date format.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;

public class AssetScanTime : System.Web.UI.Page
{
    /// <summary>
    /// Closes the cell left open by the Last LSFallback row, then starts the header row of the scan
    /// times table, so it must be written directly after that cell's content.
    /// </summary>
    private const string ScanTimesHeader =
        "\n</td>\n    </tr>\n    \n  <tr style=\"font-size:14px;color:white;background-image: url('images/uitgang_v2.png');background-repeat:no-repeat;\" class=\"ab\">\n" +
        "    <td colspan=\"3\" align=\"left\" style=\"color:white\"><br /> <strong class=\"rred\">[Scan times]</strong></td>\n" +
        "    <td align=\"left\" style=\"color:white\"><br /> Last</td>\n" +
        "    <td align=\"right\" style=\"color:white\"><br />Time</td>\n" +
        "    <td align=\"left\" style=\"color:white\"><br />Last</td>\n" +
        "    <td align=\"right\" style=\"color:white\"><br />Time</td>\n" +
        "    <td align=\"right\" style=\"color:white\"><br />&nbsp;</td>\n" +
        "  </tr>\n  ";

    /// <summary>
    /// Sets the master page and page options before any control is built; view state and event
    /// validation are off because the page only renders output and never posts back.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        MasterPageFile = "~/asset.master";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        // The first argument names the master page placeholder the template fills; the builders
        // run when the page builds its controls.
        AddContentTemplate("assethead", new CompiledTemplateBuilder(BuildAssetHead));
        AddContentTemplate("assetdetail", new CompiledTemplateBuilder(BuildAssetDetail));
    }

    private void BuildAssetHead(Control container)
    {
        container.Controls.Add(new LiteralControl("\n<title>Asset Scan Time</title>"));
    }

    private void BuildAssetDetail(Control container)
    {
        // Replaces the container's normal child rendering with a call to this method, so the
        // queries below run during rendering, not during Load.
        container.SetRenderMethodDelegate(assetdetail_Page_On_Load);
    }

    /// <summary>
    /// Casts directly to DateTime, so a DBNull or non-date value throws; callers either test for an
    /// empty string first or wrap the call in try/catch. A user format of dd-MM-yyyy yields a
    /// pattern of dd-MM-yyyy HH:mm:ss, a 24-hour time.
    /// </summary>
    private static string FormatDate(object value)
    {
        return ((DateTime)value).ToString(GARTATRO.User.Current().DateFormat + " HH:mm:ss");
    }

    protected void assetdetail_Page_On_Load(HtmlTextWriter w, Control container)
    {
        w.Write("\n");
        // The permission check comes before all three queries, so no asset data is read until it
        // has run.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.WebsiteAccess);
        // AssetID goes in as a parameter, not concatenated into the SQL text; dt2 holds one row
        // per scan configuration, which feeds the loop further down.
        DataTable dt = GARTATRO.DB.ExecuteDataset("select * from tblassets where assetid=@assetid", true, GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]));
        DataTable dt2 = GARTATRO.DB.ExecuteObject("web50scantime", true, GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]));
        // Only row 0 of this result is read, and only inside the Lspush branch.
        DataTable dtconfig = GARTATRO.DB.ExecuteDataset("select LatestLspushVersion from tsysconfig", true);
        // With no matching asset, only the leading newline is written and the whole detail block
        // is skipped.
        if (dt.Rows.Count > 0)
        {
            #region Uptime and db info
            w.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\n  ");
            // DBNull turns into an empty string through ToString, so this test hides the row for a
            // missing value. Uptime is treated as seconds. For example, 90061 gives 1 days 1 h 1
            // m, and the leftover second is not shown.
            if (dt.Rows[0]["uptime"].ToString() != "")
            {
                w.Write("\n  <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Uptime:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\">");
                TimeSpan tt = new TimeSpan(0, 0, 0, (int)Convert.ToInt64(dt.Rows[0]["uptime"]));
                w.Write(tt.Days);
                w.Write(" days ");
                w.Write(tt.Hours);
                w.Write(" h ");
                w.Write(tt.Minutes);
                w.Write(" m</td>\n  </tr>\n  ");
            }

            w.Write("\n\n  <tr>\n    <td align=\"right\" valign=\"top\"><strong>Database:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\">");
            // The application-level IsSqlServer entry must hold a boxed bool; it picks the label
            // only and does not change any query.
            if ((bool)HttpContext.Current.Application["IsSqlServer"])
            {
                w.Write("SQL Server");
            }
            else
            {
                w.Write("SQL CE");
            }
            w.Write("</td>\n  </tr>\n  <tr>\n     <td width=\"130\" align=\"right\" valign=\"top\"><strong>ScanServer:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\">");
            w.Write(Server.HtmlEncode(dt.Rows[0]["Scanserver"].ToString()));
            w.Write(" - ");
            w.Write(Server.HtmlEncode(dt.Rows[0]["ServiceVersion"].ToString()));
            w.Write("</td>\n  </tr>  ");

            if (dt.Rows[0]["Firstseen"].ToString() != "")
            {
                w.Write("\n  <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>First seen:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\">");
                w.Write(FormatDate(dt.Rows[0]["Firstseen"]));
                w.Write("</td>\n  </tr>\n  ");
            }
            if (dt.Rows[0]["Lastseen"].ToString() != "")
            {
                w.Write("\n  <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last seen:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\">");
                w.Write(FormatDate(dt.Rows[0]["Lastseen"]));
                w.Write("</td>\n  </tr>\n  ");
            }
            // Last tried appears, in red, only when it is present and its text differs from Last
            // seen. The two are compared as strings, not as dates.
            if (dt.Rows[0]["Lasttried"].ToString() != dt.Rows[0]["lastseen"].ToString() && dt.Rows[0]["Lasttried"].ToString() != "")
            {
                w.Write("\n  <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last tried:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\"><span class=\"rred\">");
                w.Write(FormatDate(dt.Rows[0]["Lasttried"]));
                w.Write("</span></td>\n  </tr>\n  ");
            }

            // This row and the scan-method rows after it always appear, printing Never when the
            // column is null, unlike the optional rows above.
            w.Write("\n   <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last Active Scan:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\"> ");
            if (dt.Rows[0]["lastactivescan"].ToString() != "")
            {
                w.Write(FormatDate(dt.Rows[0]["lastactivescan"]));
            }
            else
            {
                w.Write("Never");
            }

            w.Write("</td>\n  </tr>\n  <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last IP Range Scan:</strong>&nbsp;</td>\n      <td align=\"left\" class=\"stippel\"> ");
            if (dt.Rows[0]["lastipscan"].ToString() != "")
            {
                w.Write(FormatDate(dt.Rows[0]["lastipscan"]));
            }
            else
            {
                w.Write("Never");
            }

            w.Write("</td>\n  </tr>\n      <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\" class=\"stippel\"><strong>Last Workgroup Scan:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\"> ");
            if (dt.Rows[0]["lastWorkgroupScan"].ToString() != "")
            {
                w.Write(FormatDate(dt.Rows[0]["lastWorkgroupScan"]));
                w.Write(" ");
            }
            else
            {
                w.Write("Never");
            }

            w.Write("</td>\n  </tr> \n   <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\"><strong>Last Scheduled Scan:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\"> ");
            if (dt.Rows[0]["lastscheduled"].ToString() != "")
            {
                w.Write(FormatDate(dt.Rows[0]["lastscheduled"]));
            }
            else
            {
                w.Write("Never");
            }

            w.Write("</td>\n  </tr>\n   <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\" class=\"stippel\"><strong>Last Lspush Scan:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\"> ");
            if (dt.Rows[0]["lastlspush"].ToString() != "")
            {
                w.Write(FormatDate(dt.Rows[0]["lastlspush"]));
                w.Write(" - ");
                w.Write(Server.HtmlEncode(dt.Rows[0]["LsPushVersion"].ToString()));
                w.Write(" ");
                // An exact string comparison: any textual difference from the configured latest
                // version shows the warning, including an older or a newer one.
                if (dt.Rows[0]["LsPushVersion"].ToString() != dtconfig.Rows[0]["LatestLspushVersion"].ToString())
                {
                    w.Write("<span style=\"color:red\"> - Warning: Latest Lspush version is ");
                    w.Write(Server.HtmlEncode(dtconfig.Rows[0]["LatestLspushVersion"].ToString()));
                    w.Write("</span>");
                }
            }
            else
            {
                w.Write("Never");
            }

            w.Write("</td>\n  </tr>\n    <tr>\n    <td width=\"130\" align=\"right\" valign=\"top\" class=\"stippel\"><strong>Scan Last Triggered:</strong>&nbsp;</td>\n    <td align=\"left\" class=\"stippel\"> ");
            if (dt.Rows[0]["Lasttriggered"].ToString() != "")
            {
                w.Write(FormatDate(dt.Rows[0]["Lasttriggered"]));
                w.Write(" ");
            }
            else
            {
                w.Write("Never");
            }

            w.Write("</td>\n  </tr> \n  \n    <tr>\n        <td width=\"130\" align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap;\"><strong>Last LSFallback Scan:</strong>&nbsp;</td>\n        <td align=\"left\" class=\"stippel\">\n            ");
            if (dt.Rows[0]["LastLsFallBack"].ToString() != "")
            {
                w.Write(FormatDate(dt.Rows[0]["LastLsFallBack"]));
                w.Write("\n            ");
            }
            else
            {
                w.Write("Never");
            }

            // Ends the LSFallback cell and row and opens the scan times section in the same table.
            w.Write(ScanTimesHeader);

            // The row counter starts at 1, so the 2nd, 4th and later even rows get the ne class
            // for striping.
            int ms = 1;
            foreach (DataRow dr in dt2.Rows)
            {
                w.Write("\n  <tr ");
                if (ms % 2 == 0)
                {
                    w.Write("class=\"ne\" ");
                }
                w.Write(">\n    <td width=\"16\" align=\"center\" valign=\"middle\">");
                // A null lasttime shows the nok icon; any value shows the clock icon. PathPrefix
                // is placed in front of the image paths.
                if (dr.IsNull("lasttime"))
                {
                    w.Write("\n      <img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/nok.gif\" />\n      ");
                }
                else
                {
                    w.Write("\n      <img src=\"");
                    w.Write(GARTATRO.General.PathPrefix());
                    w.Write("images/clock.gif\" />\n      ");
                }
                w.Write("</td>\n    <td align=\"left\" style=\"text-transform:capitalize;white-space: nowrap;\">");
                // Waitdays -1 marks a configuration as disabled and shows its name in red. The
                // name is lowercased here and then capitalized by the cell's CSS text-transform.
                if (dr["Waitdays"].ToString() == "-1")
                {
                    w.Write("\n      <span class=\"rred\">");
                    w.Write(Server.HtmlEncode(dr["CFGname"].ToString().ToLowerInvariant()));
                    w.Write("</span>\n      ");
                }
                else
                {
                    w.Write(Server.HtmlEncode(dr["CFGname"].ToString().ToLowerInvariant()));
                    w.Write("\n      ");
                }
                w.Write("\n      </td>\n    <td align=\"right\" style=\"white-space: nowrap\">");
                // The wait column maps -1 to Disabled, 0 to Always, and otherwise prints the
                // encoded Waitdays value as it stands.
                if (dr["Waitdays"].ToString() == "-1")
                {
                    w.Write("\n      <span class=\"rred\">Disabled</span>\n      ");
                }
                else if (dr["Waitdays"].ToString() == "0")
                {
                    w.Write("Always");
                }
                else
                {
                    w.Write(HttpUtility.HtmlEncode(dr["waitdays"]));
                }
                w.Write("\n      &nbsp;&nbsp;</td>\n    <td align=\"left\" style=\"white-space: nowrap\">");
                // FormatDate throws on a null lasttime, and the empty catch leaves the date cell
                // blank in that case.
                try
                {
                    w.Write(FormatDate(dr["lasttime"]));
                    w.Write("&nbsp;\n      ");
                }
                catch { }
                w.Write("</td>\n    <td align=\"right\" style=\"white-space: nowrap\">");
                try
                {
                    w.Write(Convert.ToDouble(dr["Scantime"]).ToString("N2"));
                    w.Write("\n      ");
                }
                catch
                {
                    w.Write("\n      &nbsp;\n      ");
                }
                // Closes each data row with a trailing spacer cell, mirroring the empty last
                // header cell.
                w.Write("</td>\n    <td align=\"right\" >&nbsp;</td>\n  </tr>\n  ");
                // Incremented after every row, including rows whose date or time failed, so the
                // striping stays regular.
                ms++;
            }
            // Closes the single table opened at the start of the uptime block, which holds both
            // sections.
            w.Write("\n</table>");
            #endregion
        }
    }
}
