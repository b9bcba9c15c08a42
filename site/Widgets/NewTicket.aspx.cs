/*
 * Renders a dashboard widget holding a single "New ticket" button, but only after checking that
 * the current user may use the website. Its inline script also sets the enclosing tab's title in
 * the top-level window.
 */
using System.Web.UI;
using GARTATRO;

public class Widgets_NewTicket : BaseControl
{
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();
        Request.ValidateInput();
    }

    protected override void Render(HtmlTextWriter writer)
    {
        GARTATRO.General.CheckWebsiteAccess();
        // Access needs either the WebsiteAccess permission or agent status. Anyone else is
        // redirected to noaccess.aspx, with the permission's description in the query string.
        if ((!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess)) && (!GARTATRO.User.Current().IsAgent()))
        { Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.WebsiteAccess) + "%20or%20Agent%20Permissions"); }

        string prefix = GARTATRO.General.PathPrefix();

        // The script targets the element whose id is WTitle followed by TabControlID in
        // window.top's document. The title uses Javascript encoding because it sits inside a
        // single-quoted script string.
        writer.Write("\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function () {\r\n        $('#WTitle"
            + TabControlID
            + "', window.top.document).text('"
            + GARTATRO.Tr.Do("New ticket", GARTATRO.Tr.TranslationEncoding.Javascript)
            + "');\r\n    });\r\n    \r\n</script>\r\n");

        // The PathPrefix value is prepended to both the link and the image source.
        writer.Write("<div class=\"dragbox-content\">\r\n    <div id=\"defnewtick\">\r\n        <a href=\""
            + prefix
            + "helpdesk/NewTicket.aspx?tid=-5\" class=\"btn\" style=\"width: 94%;\"><span style=\"float: left; margin-left: 18px; margin-top: 5px;\"><img alt=\"\" src=\""
            + prefix
            + "images/starnew.png\" width=\"48\" height=\"48\"/></span><span style=\"font-size: 16px; float: left; padding-bottom: 5px; margin-left: 5px; margin-top: 10px;\">"
            + GARTATRO.Tr.Do("New ticket", GARTATRO.Tr.TranslationEncoding.None)
            + "</span></a>\r\n    </div>\r\n</div>");
    }

    /// <summary>
    /// Both accessors cast the Context objects to their typed forms.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
}
