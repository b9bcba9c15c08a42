/*
 * Lets a user rename a web tab stored in tsysWebTabs and, with the GlobalTabs permission, switch
 * whether the tab is global. A first request with a tabID query value loads the tab's name and
 * global flag into the form. A postback reads tabID and txtTabs from the form, checks that the tab
 * belongs to the user's page or is global, renames it and writes the HTML-encoded name into the
 * response. For GlobalTabs users it then stores the checkbox state and moves the tab just before
 * or after the page's 'Main page' tab. The tabid field is shared state: Page_Load must set it
 * before any helper runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public class EditTab : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Read by UpdateTab, PopulateTab and makeTabGlobal, so it must be assigned before they are
    /// called.
    /// </summary>
    public int tabid;
    public bool helpdesk;

    protected TextBox txtTabs;
    protected HiddenField txtTabID;
    protected CheckBox isGlobal;
    protected Panel globalConfig;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        HttpContext context = HttpContext.Current;
        WebUser ocUser = GARTATRO.User.Current();
        ocUser.CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);

        // The global settings panel is shown only to GlobalTabs users; on a first load it is
        // hidden again for helpdesk tabs.
        if (ocUser.IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
            globalConfig.Visible = true;
        if(IsPostBack)
        {
            // Convert.ToInt32 turns a missing value into 0 and throws FormatException on
            // non-numeric text.
            tabid = Convert.ToInt32(Request["tabID"]);
            //Security
            DataTable dt1 = DB.ExecuteDataset("SELECT GlobalTabs, Helpdesk FROM tsysWebTabs WHERE TabID = @p1 AND (PageID = @p2 OR GlobalTabs = 1)", DB.NewDBParameter("@p1", tabid), DB.NewDBParameter("@p2", ocUser.PageID));
            // The tab must belong to the user's page or be global, and users without GlobalTabs
            // may only edit non-global tabs.
            if (dt1.Rows.Count > 0 && (ocUser.IsInRole(GARTATRO.Enums.Permission.GlobalTabs) || !(bool)dt1.Rows[0]["GlobalTabs"]))
            {
                UpdateTab(Request.Form["txtTabs"]);
                if (ocUser.IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
                    makeTabGlobal(!Utils.FixDbNull<bool>(dt1.Rows[0]["Helpdesk"]) ? isGlobal.Checked : false);
            }
        }
        else
        {
            if (Request.QueryString["tabID"] != null)
            {
                pageid = ocUser.PageID.ToString();
                tabid = Convert.ToInt32(Request.QueryString["tabID"]);
                pageid = "0";

                // Stored in the hidden field so that the postback can send the id back.
                txtTabID.Value = tabid.ToString();
                if (Utils.FixDbNull<bool>(DB.ExecuteScalar("SELECT Helpdesk FROM tsysWebTabs WHERE TabID = @p1", DB.NewDBParameter("@p1", tabid))))
                {
                    globalConfig.Visible = false;
                }
                PopulateTab();
            }
        }
    }
    /// <summary>
    /// Updates the tab information
    /// </summary>
    /// <param name="newName">new tab name</param>
    private void UpdateTab(string newName)
    {
        //Security checks on Global Tab
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.GlobalTabs))
        {
            //Check if tab is global command
            if ((bool)DB.ExecuteScalar("SELECT GlobalTabs FROM tsysWebTabs WHERE TabID = @p1", DB.NewDBParameter("@p1", tabid)))
                return; //Return without doing anything
        }

        //Build Command
        string strCommand = "update tsysWebTabs set TabName=@p1 where TabID=@p2";
        IDbDataParameter par;
        // Past the global check only TabName changes; the encoded name written afterwards is the
        // page's reply to the postback.
        var paramCollection = new System.Collections.Generic.List<IDbDataParameter>();

        //Add params
        par = DB.NewDBParameter("@p1", newName);
        paramCollection.Add(par);
        par = DB.NewDBParameter("@p2", tabid);
        paramCollection.Add(par);

        //Update
        DB.ExecuteNonQuery(strCommand, paramCollection.ToArray());

        //Write Response
        Response.Write(HttpUtility.HtmlEncode(newName));
    }
    public string pageid = "0";

    private void PopulateTab()
    {
        // Reads the whole row but uses only TabName and Globaltabs.
        string strCommand = "select * from tsysWebTabs where TabID=@p1";
        IDbDataParameter par;
        var paramCollection = new System.Collections.Generic.List<IDbDataParameter>();

        par = DB.NewDBParameter("@p1", tabid);
        paramCollection.Add(par);

        DataTable dt = DB.ExecuteDataset(strCommand, paramCollection.ToArray());

        if (dt.Rows.Count > 0)
        {
            txtTabs.Text = dt.Rows[0]["TabName"].ToString();
            string globalTab = dt.Rows[0]["Globaltabs"].ToString();
            // A DBNull value converts to an empty string, so a null flag leaves the checkbox
            // unchanged.
            if (globalTab != null && !globalTab.Equals(""))
            {
                isGlobal.Checked = Convert.ToBoolean(dt.Rows[0]["Globaltabs"].ToString());
            }
        }
        dt = null;
    }
    /// <summary>
    /// Typed accessor that casts the context's profile.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    /// <summary>
    /// Typed accessor that casts the running application instance.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    private void makeTabGlobal(bool isGlobal)
    {
        // Redirects users without GlobalTabs even though Page_Load already checked the role.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.GlobalTabs);

        string strCommand = "select GlobalTabs, Sortorder, PageID from tsysWebTabs where TabID = @tabid";
        IDbDataParameter par;
        var paramCollection = new System.Collections.Generic.List<IDbDataParameter>();

        par = DB.NewDBParameter("@tabid", tabid);
        paramCollection.Add(par);

        DataTable dt = DB.ExecuteDataset(strCommand, paramCollection.ToArray());

        // Assumes the tab row exists; bool.Parse accepts the "True"/"False" text produced by
        // ToString on the bit column.
        bool prevState = bool.Parse(dt.Rows[0]["GlobalTabs"].ToString());
        int sortorder = int.Parse(dt.Rows[0]["Sortorder"].ToString());
        int pageid = int.Parse(dt.Rows[0]["PageID"].ToString());

        bool samestate = isGlobal == prevState;

        int mainpageSortOrder;

        // The sort order is recomputed only when the flag changes; otherwise the current value is
        // written back unchanged.
        if (!samestate)
        {
            string strCommand1 = "select Sortorder from tsysWebTabs where TabName = 'Main page' and PageID = @pageid";
            IDbDataParameter par1 = DB.NewDBParameter("@pageid", pageid);

            // Looks up the 'Main page' tab of the tab's own page; ToString throws if no such tab
            // exists.
            mainpageSortOrder = int.Parse(DB.ExecuteScalar(strCommand1, par1).ToString());

            // With 'Main page' at 5, a tab made global gets 4 (just before it) and a tab made
            // non-global gets 6 (just after it).
            if (isGlobal)
                sortorder = mainpageSortOrder - 1;
            else
                sortorder = mainpageSortOrder + 1;
        }

        string strCommand2 = "update tsysWebTabs set GlobalTabs=@globaltabs, Sortorder = @negasortorder where TabID=@tabid";
        ArrayList paramCollection2 = new ArrayList();

        // Convert.ToInt32 stores true as 1 and false as 0.
        paramCollection2.Add( DB.NewDBParameter("@globaltabs", Convert.ToInt32(isGlobal)) );
        paramCollection2.Add(DB.NewDBParameter("@negasortorder", sortorder));
        paramCollection2.Add(DB.NewDBParameter("@tabid", tabid));

        // ToArray(typeof(IDbDataParameter)) builds a typed array, so the cast to
        // IDbDataParameter[] holds.
        DB.ExecuteNonQuery(strCommand2, (IDbDataParameter[])paramCollection2.ToArray( typeof(IDbDataParameter) ));
    }
}
