/*
 * Widget page that writes its whole HTML by hand in Render: after setting response options in
 * FrameworkInitialize, it turns off caching, checks the WebsiteAccess permission, runs
 * web50publisheroverview and writes one table row per publisher with a link to a by-publisher
 * report and its total.
 */
using System.Data;
using System.Web;
using System.Web.UI;

public partial class Widgets_PublisherOverview : Page
{
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();
        // Turns on ASP.NET request validation, so request collections read later are checked for
        // dangerous input.
        Request.ValidateInput();
    }

    /// <summary>
    /// Returning false stops automatic wiring of Page_Load-style handlers, which is why all work
    /// happens inside Render.
    /// </summary>
    protected override bool SupportAutoEvents
    {
        get { return false; }
    }

    protected override void Render(HtmlTextWriter writer)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
 
        DataTable dt = GARTATRO.DB.ExecuteObject("web50publisheroverview", true);

        writer.Write("\r\n<div class=\"dragbox-content\">\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n        ");
        foreach (DataRow row in dt.Rows)
        {
            string publisher = row["Softwarepublisher"].ToString();
            string encodedPublisher = HttpUtility.UrlEncode(publisher);

            writer.Write("\r\n        <tr>\r\n                <td class=\"stippel\"><a href=\"");
            // The publisher is URL-encoded for both the parameter and the title, so "A & B"
            // becomes "A+%26+B" and cannot split the query string.
            writer.Write(GARTATRO.General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareByPublisher&@publisher=" + encodedPublisher + "&title=Software by publisher " + encodedPublisher + "\">");
            // An empty publisher is shown as "Unknown", while its link still carries an empty
            // publisher parameter.
            if (publisher != "")
            {
                writer.Write(HttpUtility.HtmlEncode(row["Softwarepublisher"]));
            }
            else
            {
                writer.Write("Unknown");
            }
            writer.Write("\r\n                </a></td>\r\n                <td align=\"right\" class=\"stippel\">" + HttpUtility.HtmlEncode(row["Total"]) + "</td>\r\n      </tr>\r\n        ");
        }
        writer.Write("\r\n    </table>\r\n</div>");
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
}
