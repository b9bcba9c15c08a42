using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Knowledgebase_Knowledgebase_KnowledgebaseActions : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.KnowledgeBase);
        GARTATRO.CF.KnowledgebaseActions.Load(sender, e);
    }
}
