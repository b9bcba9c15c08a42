/*
 * Code-behind for a configuration page whose only logic is a permission check made when the page
 * loads.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Serialization;
using System.Data.OleDb;
using GARTATRO.Enums;

public partial class configuration_TicketTransfer_TicketTransfer : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // There is no IsPostBack guard, so this check runs on every request, postbacks included.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
    }
}
