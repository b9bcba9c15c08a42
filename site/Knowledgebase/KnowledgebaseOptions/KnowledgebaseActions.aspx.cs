/*
 * Page load checks the current user's EditConfiguration permission, then passes the load event to
 * GARTATRO.CF.KnowledgebaseActions.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Knowledgebase_Knowledgebase_KnowledgebaseActions : GARTATRO.NoViewStatePage, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This check comes before the shared Load call, so that handler starts only after the
        // check returns.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.KnowledgebaseActions.Load(sender, e);
    }

    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    protected System.Web.UI.HtmlControls.HtmlForm addkbfrm;

    protected System.Web.UI.HtmlControls.HtmlForm kbeditfrm;
}
