using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;

using GARTATRO.Models;
using LS.Helpers;
using GARTATRO.Controllers;
using GARTATRO.Enums;

public partial class helpdesk_HelpdeskActions : HandlerPage
{
    #region Controls

    /* form email */
    protected HtmlForm submitemailfrm;

    /* form select template*/
    protected HtmlForm selecttemplatefrm;

    #endregion
}
