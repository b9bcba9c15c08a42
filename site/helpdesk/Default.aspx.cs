// helpdesk_Default, the code-behind of ~/helpdesk/Default.aspx (the base of ASP.helpdesk_default_aspx): no file of the
// first commit holds it. Written from its generated class, which reads these members, and from the page's logic
// GARTATRO.CF.HelpdeskDefault.Load, which fills them: an agent's dashboard (tabs, widgets) or a user's portal (ticket
// counts, ticket types, last knowledgebase articles). The page reads the session (kbcategories, the user's tabs).
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO.WS.Exclude;

public class helpdesk_Default : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public int tabID;
    public int TemplateID = 1;
    public int NumberOfWidgets;
    public string Loadertext = "";
    public DataTable dsTabs;
    public JsReturnObject mytickets = new JsReturnObject();
    public JsReturnObject recentchanges = new JsReturnObject();
    public DataTable clienttickettypes = new DataTable();
    public DataTable tickettypeicons = new DataTable();
    public bool kbenabled;
    public Dictionary<int, GARTATRO.Models.KBArticle> lastkb = new Dictionary<int, GARTATRO.Models.KBArticle>();

    protected RadioButtonList template;
    protected DataList listDiv;
    protected HtmlGenericControl pageHeader;
    protected HtmlGenericControl mainWidgets;
    protected HtmlGenericControl body;

    // a user without AccessAssetManagement sees the page in ~/helpdesk/Client.master, as the other helpdesk pages
    protected void Page_PreInit(object sender, EventArgs e)
    {
        GARTATRO.WS.HelpdeskActions2.HdPagePreInit(this);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.CF.HelpdeskDefault.Load(sender, e, ref tabID, ref TemplateID, out NumberOfWidgets, ref Loadertext, ref dsTabs, template, pageHeader, mainWidgets, listDiv, ref mytickets, ref recentchanges, ref clienttickettypes, ref tickettypeicons, ref kbenabled, ref lastkb);
    }
}
