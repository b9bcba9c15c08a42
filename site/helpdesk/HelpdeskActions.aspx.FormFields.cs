using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;

using GARTATRO.Models;
using GARTATRO.Controllers;
using GARTATRO.Enums;

public partial class helpdesk_HelpdeskActions : GARTATRO.NoViewStatePage
{
    #region Controls

    /* form email */
    protected HtmlForm submitemailfrm;

    /* form select template*/
    protected HtmlForm selecttemplatefrm;

    #endregion
}
