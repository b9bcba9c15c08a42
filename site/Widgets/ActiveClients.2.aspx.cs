/*
 * Renders a dashboard widget that lists active users and lets the viewer filter them in the
 * browser. Page_Load fills the shared ActiveClients table in one of two ways. It either rebuilds
 * it from JSON cached under a key per tab, or queries Widgets.ActiveClients and writes a JSON copy
 * back to that cache. Render must run after Page_Load because it writes one table row per row of
 * that field, along with the search box and the jQuery that filters and titles the widget.
 */
using System;
using GARTATRO;
using System.Web;
using System.Web.UI;
using System.Data;

public partial class Widgets_ActiveClients : InventoryWidget
{
    /// <summary>
    /// Starts as an empty table, and each branch of Page_Load replaces it before Render reads it.
    /// </summary>
    DataTable ActiveClients = new DataTable();

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        // The widget keeps no view state between requests; everything it shows is rebuilt on each
        // load.
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Appending TabControlID gives each widget instance its own cache entry, so two tabs never
        // share one list.
        string keyValue = "ActiveClients" + TabControlID;
        string dataSetValue = Widgets.Get(keyValue);
        // The cache is reused only when LastModified is earlier than VersionControl.DataModified
        // and the stored value is present and not the empty JSON array "[]". An empty stored list
        // therefore causes a fresh query on every load.
        if (LastModified < VersionControl.DataModified && dataSetValue != null && dataSetValue != "[]")
        {
            // The cached JSON is turned back into a DataSet, and only its first table is used.
            ActiveClients = GARTATRO.Tools.DataSet(dataSetValue).Tables[0];
        }
        else
        {
            ActiveClients = Widgets.ActiveClients();
            DataSet activeClientsSet = new DataSet("Active Clients");
            // A copy is added because a DataTable can belong to only one DataSet. This keeps
            // ActiveClients itself out of the set that is serialized.
            activeClientsSet.Tables.Add(ActiveClients.Copy());
            Widgets.Set(keyValue, "ActiveClients", GARTATRO.Tools.DataSetToJson(activeClientsSet));
        }
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // When the table element has no children, the script hides the search box's parent and
        // adds a single translated "No users active" row.
        writer.Write("\r\n\r\n<div class=\"dragbox-content\">\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function () {\r\n\r\n            if ($('#agentsTbl");
        writer.Write(TabControlID);
        writer.Write("').children().length == 0) {\r\n                $(\"#agentsearch");
        writer.Write(TabControlID);
        writer.Write("\").parent().hide();\r\n                $('#agentsTbl");
        writer.Write(TabControlID);
        writer.Write("').append('<tr><td>' + htmlEncode('");
        // The text is encoded for JavaScript because it sits inside a quoted script string, and
        // htmlEncode is applied later in the browser.
        writer.Write(GARTATRO.Tr.Do("No users active", GARTATRO.Tr.TranslationEncoding.JavaScript, new object[0]));
        writer.Write("') + '.<\\/td><\\/tr>');\r\n            }\r\n\r\n            $(\"#agentsearch");
        writer.Write(TabControlID);
        // On each keyup, an empty box shows every row. Otherwise all rows are hidden, then rows
        // whose second or third cell contains the typed text are shown again. For example, typing
        // "an" leaves visible only the rows whose second or third cell contains "an".
        writer.Write("\").each(function () {\r\n                $(\"#agentsearch");
        writer.Write(TabControlID);
        writer.Write("\").on(\"keyup\", function () {\r\n                    var search = $('#agentsearch");
        writer.Write(TabControlID);
        writer.Write("').val();\r\n                    if (search == '') $(\"#agentsTbl");
        writer.Write(TabControlID);
        writer.Write(" tbody tr\").show();\r\n                    else {\r\n                        $(\"#agentsTbl");
        writer.Write(TabControlID);
        writer.Write(" tbody tr\").hide();\r\n                        $(\"#agentsTbl");
        writer.Write(TabControlID);
        writer.Write(" tbody tr td:nth-child(2):Contains('\" + search + \"')\").parent().show();\r\n                        $(\"#agentsTbl");
        writer.Write(TabControlID);
        // The widget title is set in the top window's document, not the frame this markup renders
        // in.
        writer.Write(" tbody tr td:nth-child(3):Contains('\" + search + \"')\").parent().show();\r\n                    }\r\n                });\r\n            });\r\n\r\n            $('#WTitle");
        writer.Write(TabControlID);
        writer.Write("', window.top.document).text('");
        writer.Write(GARTATRO.Tr.Do("Active users", GARTATRO.Tr.TranslationEncoding.JavaScript, new object[0]));
        writer.Write("');\r\n        })\r\n        \r\n    </script>\r\n    <div style=\"margin:5px;\">\r\n        <span style=\"margin-right: 5px;\">");
        writer.Write(GARTATRO.Tr.Do("Search", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
        writer.Write(" </span><input id=\"agentsearch");
        writer.Write(TabControlID);
        writer.Write("\" type=\"text\" style=\"width: 202px;\"/>\r\n    </div>\r\n    <div class=\"lijntje\"></div>\r\n    <table id=\"agentsTbl");
        writer.Write(TabControlID);
        writer.Write("\" style=\"width: 100%; margin-top:5px;\">\r\n        ");
        foreach (DataRow row in ActiveClients.Rows)
        {
            writer.Write("\r\n            <tr>\r\n                <td><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("Thumbnail.aspx?user=");
            writer.Write(HttpUtility.UrlEncode(row["username"].ToString()));
            writer.Write("&amp;domain=");
            writer.Write(HttpUtility.UrlEncode(row["userdomain"].ToString()));
            writer.Write("&amp;size=20&amp;file=");
            writer.Write(HttpUtility.HtmlAttributeEncode(row["img"].ToString()));
            // The version string is written directly after the encoded file name, inside the same
            // src query value.
            writer.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", row["userdomain"].ToString(), row["username"].ToString()));
            writer.Write("\" alt=\"\" width=\"20\" height=\"20\" hspace=\"6\" style=\"margin: 0px;\" class=\"avatar\"></td>\r\n                <td class=\"stippel\" style=\"width: 100%;\">\r\n                    ");
            // A profile link is written only for viewers with ViewInventory permission, and never
            // for the row whose user is "Unauthenticated" in domain "..". Every other case gets a
            // non-link span keyed by userid.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.ViewInventory) && !(row["username"].ToString() == "Unauthenticated" && row["userdomain"].ToString() == ".."))
            {
                // The rel value packs the type marker, domain and user name separated by "||", so
                // each part is attribute-encoded on its own.
                writer.Write("\r\n                        <a class=\"popup clientname\" rel=\"u||");
                writer.Write(HttpUtility.HtmlAttributeEncode(row["userdomain"].ToString()));
                writer.Write("||");
                writer.Write(HttpUtility.HtmlAttributeEncode(row["username"].ToString()));
                writer.Write("\" style=\"margin-left: 10px; color: #0084B4;\" href=\"/user.aspx?username=");
                writer.Write(HttpUtility.UrlEncode(row["username"].ToString()));
                writer.Write("&amp;userdomain=");
                writer.Write(HttpUtility.UrlEncode(row["userdomain"].ToString()));
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(row["name"].ToString()));
                writer.Write("</a>\r\n                    ");
            }
            else
            {
                writer.Write("\r\n                        <span style=\"color: #0084B4; cursor: pointer; margin-left: 10px;\" class=\"popup\" rel=\"hdu||");
                writer.Write(HttpUtility.HtmlAttributeEncode(row["userid"].ToString()));
                writer.Write("\" href=\"#\">");
                writer.Write(HttpUtility.HtmlEncode(row["name"].ToString()));
                writer.Write("</span>\r\n                    ");
            }
            writer.Write("\r\n                </td>\r\n            </tr>    \r\n        ");
        }
        writer.Write("\r\n    </table>\r\n    ");
        // The auto-refresh markup is appended inside the widget's content div, after the table.
        writer.Write(AutoRefresh(50));
        writer.Write("\r\n</div>");
    }
}
