/*
 * Checks site access, then sets public fields to a URL-encoded feed address, a count and a layout
 * value.
 */
using System;
using System.Web;

public class Controls_ralvorixnews : GARTATRO.BaseControl, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    public string MyCount;
    public string MyUrl;
    public string llayout;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.CheckWebsiteAccess();

        // Users without website-access permission pass only as agents; others go to the no-access
        // page.
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.WebsiteAccess) && !GARTATRO.User.Current().IsAgent())
            Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.WebsiteAccess) + "%20or%20Agent%20Permissions");

        WidgetForm.Action = FormAction;
        ShowWidget();
    }

    private void ShowWidget()
    {
        LoadState();
        // Uses the fixed feed address when State or its feedurl element is missing; both are
        // URL-encoded.
        MyUrl = HttpUtility.UrlEncode(State != null && State.Element("feedurl") != null ? State.Element("feedurl").Value : "http://www.newsvendor.example/blog-rss.aspx");
        MyCount = "5";
        llayout = "2";        
    }
}
