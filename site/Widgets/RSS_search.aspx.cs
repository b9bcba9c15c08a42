/*
 * On postback, writes the posted selectedrss value back as JSON, one row holding it, with Error
 * set when it is empty; the user is first checked for website-access permission.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Profile;
using GARTATRO;

public class Widgets_RSS_search : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm frmrsssearch;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

        if (IsPostBack == true)
        {
            GARTATRO.WS.Exclude.JsReturnObject result = new GARTATRO.WS.Exclude.JsReturnObject();
            result.AddedRows.Add(new string[] { Request["selectedrss"].ToString() });
            // The row is added first, so an empty value still returns as a row.
            if (Request["selectedrss"] == "")
            {
                result.Error = true;
            }
            Response.Write(result.GetJson());
        }
    }
} 
