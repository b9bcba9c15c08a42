/*
 * Shows and saves one helpdesk user, chosen by the uid request value. Page_Init loads that user's
 * row, with joined org-unit names and photo location, into hduserdata. For a user with the
 * EditHelpdeskUsers permission who posts action=save, it builds a controller from the posted
 * fields and an optional upload, runs the save and redirects back with an error or result message.
 * Page_Load later sets the page title from the loaded row, so it relies on Page_Init having run
 * first.
 */
using System;
using System.Data;

public partial class hduser : System.Web.UI.Page
{
    public System.Collections.Generic.Dictionary<string, string> GetAttributes()
    {
        // Each of the seventeen keys is added with whatever Request returns, null when the field
        // was not sent, so the controller always receives the same key set.
        var attributes = new System.Collections.Generic.Dictionary<string, string>();
        attributes.Add("name", Request["name"]);
        attributes.Add("description", Request["description"]);
        attributes.Add("company", Request["company"]);
        attributes.Add("department", Request["department"]);
        attributes.Add("info", Request["info"]);
        attributes.Add("email", Request["email"]);
        attributes.Add("address", Request["address"]);
        attributes.Add("telephone", Request["telephone"]);
        attributes.Add("mobile", Request["mobile"]);
        attributes.Add("fax", Request["fax"]);
        attributes.Add("delimg", Request["delimg"]);
        attributes.Add("orgunit", Request["orgunit"]);
        attributes.Add("jobtitle", Request["jobtitle"]);
        attributes.Add("assetrelation", Request["assetrelation"]);
        attributes.Add("contactrelation", Request["contactrelation"]);
        attributes.Add("location", Request["location"]);
        attributes.Add("licenserelation", Request["licenserelation"]);

        return attributes;
    }

    public GARTATRO.Controllers.HelpdeskUserController GetController(string uID)
    {
        var controller = new GARTATRO.Controllers.HelpdeskUserController(GARTATRO.User.Current());
        controller.UID = uID;
        controller.Attributes = GetAttributes();
        controller.SiteName = GARTATRO.WebRoot.SiteRoot;

        // Only the first uploaded file becomes the user image, in a buffer sized from its
        // ContentLength and filled from its input stream.
        if (Request.Files.Count > 0)
        {
            controller.UserImage = new GARTATRO.FileInfo();
            controller.UserImage.Bytes = new byte[Request.Files[0].ContentLength];
            controller.UserImage.FullPath = Request.Files[0].FileName;
            Request.Files[0].InputStream.Read(controller.UserImage.Bytes, 0, Request.Files[0].ContentLength);
        }

        return controller;
    }

    private string userID;
    protected bool editing;
    protected DataTable hduserdata;
    protected DataTable tickets;

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Page.Title = hduserdata.Rows[0]["name"].ToString();
    }

    protected void Page_Init(object sender, EventArgs e)
    {
        userID = Request["uid"];            

        this.hduserdata = GetHDUserData(userID);

        // The edit value from the request decides whether the page is in edit mode.
        editing = GARTATRO.General.CBool(Request["edit"]);
        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditHelpdeskUsers))
        {
            if ((Request["action"] ?? "") == "save") {
                // A save is attempted only when the stored row has a non-empty name.
                if (hduserdata.Rows[0]["name"].ToString() != "")
                {
                    // Response.Redirect ends the response, so after a save the rest of Page_Init,
                    // including the tickets fetch, does not run.
                    string result = GetController(userID).HDUsersActions_Actions("savehduser");
                    if (GARTATRO.General.CStr(result) != "")
                        Response.Redirect(GARTATRO.General.PathPrefix() + "hduser.aspx?uid=" + userID + "&error=" + result);
                    else
                        Response.Redirect(GARTATRO.General.PathPrefix() + "hduser.aspx?uid=" + userID + "&result=" + WSText(49624));
                }
            }
        }
        else
        {
            // Users without the edit permission who ask for edit mode are redirected to the plain
            // view with a message instead.
            if (editing)
                Response.Redirect(GARTATRO.General.PathPrefix() + "hduser.aspx?uid=" + userID + "&result=" + WSText(178366));
        }
        this.tickets = GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.ReportDataTable);        
    }

    private DataTable GetHDUserData(string uID)
    {
        const string compareValue = "@nocompare@";
        string uidcolumn = "userid";

        // The LEFT joins keep a user who has no photo key or org unit, and the user value is
        // passed as the @ID parameter rather than concatenated into the SQL.
        string strSql = "select hu.*, lbu.unitname, lbul.unitname as locationname, luk.KeyValue PhotoLocation"
                        + " FROM helpdeskusers hu"
                        + " LEFT JOIN LsHelpDeskUserKeys luk ON hu.userid = luk.UserId AND luk.KeySpace = 'PhotoLocation'"
                        + " LEFT OUTER JOIN ralvorixorgunits AS lbu ON hu.orgunitid = lbu.unitid"
                        + " LEFT OUTER JOIN ralvorixorgunits AS lbul ON hu.lsorgunitid = lbul.unitid"
                        + " where " + uidcolumn + " = @ID";
        var pars = new System.Collections.Generic.Dictionary<string, string>();
        pars.Add("@ID", uID + compareValue);
        return LSrootDB.GetPDataTable(strSql, pars);
    }
}
