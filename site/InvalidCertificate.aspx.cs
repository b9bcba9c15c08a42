/*
 * Ends the visitor's session on every load of this page, discarding any state stored for them.
 */
using GARTATRO.Models;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class InvalidCertificate : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Session.Abandon();
    }
}
