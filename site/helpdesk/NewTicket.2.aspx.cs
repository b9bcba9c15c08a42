/*
 * Runs the current user's website-access check during page pre-initialisation, then the shared
 * helpdesk pre-init step for this page, in that order.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using LS.Database;
using GARTATRO.Enums;
using LS.Helpdesk;
using GARTATRO.WS;
using MySql.Data.MySqlClient;
using GARTATRO.Models;
using Newtonsoft.Json.Linq;
using ZXing.Rendering;

public partial class helpdesk_NewTicket : GARTATRO.NoViewStatePage
{
    #region Protected methods and properties

    /// <summary>
    /// The page has no handlers beyond this pre-init step.
    /// </summary>
    protected void Page_PreInit(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.HelpdeskActions2.HdPagePreInit(Page);
    }
    #endregion

}
