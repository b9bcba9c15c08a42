/*
 * Page load is handed to HelpdeskKnowledgebase.KBArticle together with this page's article
 * dictionary.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using GARTATRO.Models;
using GARTATRO.WS;
using System.Collections.Generic;
using GARTATRO.Enums;


public partial class Knowledgebase_KBArticle : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Starts empty, so it holds articles only after Page_Load runs.
    /// </summary>
    public Dictionary<int, KBArticle> kbData = new Dictionary<int, KBArticle>();

    protected void Page_Load(object sender, EventArgs e)
    {
        // Passed by ref, so the callee may replace the whole dictionary rather than only add
        // entries.
        HelpdeskKnowledgebase.KBArticle(sender, e, ref kbData);
    }
}
