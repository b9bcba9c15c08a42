using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

// The code-behind of ~/Knowledgebase/Default.aspx: the members its markup reads, filled by the page's logic
// GARTATRO.WS.HelpdeskKnowledgebase.Load (kben, the helpdesk's setup row whose kbsort orders the articles, by the page).
public partial class Knowledgebase : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public Dictionary<int, GARTATRO.Models.KBArticle> kbData = new Dictionary<int, GARTATRO.Models.KBArticle>();
    public Dictionary<int, GARTATRO.Models.KBCategory> kbcategories;
    public DataTable files = new DataTable();
    public int maxkbarticles;
    public DataRow hdlook;
    public DataRow kben;

    protected void Page_PreInit(object sender, EventArgs e)
    {
        GARTATRO.WS.HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        kben = ((DataTable)Application["hdsetup"]).Rows[0];
        // the knowledgebase disabled, or for agents only and the user no agent: the helpdesk's start page, as the masters' links and its actions read them
        if (!(bool)kben["kbenabled"] || ((bool)kben["kbagentonly"] && !GARTATRO.User.Current().IsAgent()))
            Response.Redirect(GARTATRO.General.PathPrefix() + "helpdesk/Default.aspx");
        GARTATRO.WS.HelpdeskKnowledgebase.Load(sender, e, ref kbData, ref kbcategories, ref files, ref maxkbarticles, ref hdlook);
    }
}
