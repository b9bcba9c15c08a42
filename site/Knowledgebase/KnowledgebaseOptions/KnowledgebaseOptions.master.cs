/*
 * Master page code-behind that adds no logic beyond the base MasterPage class.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Knowledgebase_KnowledgebaseOptions_KnowledgebaseOptions : System.Web.UI.MasterPage
{
    /// <summary>
    /// Load handler is empty, so no code runs when this master page loads.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
