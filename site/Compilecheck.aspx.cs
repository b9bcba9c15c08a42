/*
 * Page whose Load event only calls the parameterless GARTATRO.WS.CompileCheck.Load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using GARTATRO;

public partial class Compilecheck : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.CompileCheck.Load();
    }
}
