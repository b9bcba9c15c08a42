/*
 * Master page that applies the language setting and the page whitelist call on load, and picks the
 * main content CSS class.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class helpdesk_Client : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.SetLanguage();
        GARTATRO.General.Whitelist(this.Page);
    }
    protected string GetMaincontentClass()
    {
        // The scrollable wrapper class is used only when maincontent holds an adminsidebar
        // control, otherwise none.
        if (Page.FindControl("maincontent").FindControl("adminsidebar") != null)
        {
            return "portal-wrapper-scollable";
        }
        else
        {
            return "";
        }
    }
}
