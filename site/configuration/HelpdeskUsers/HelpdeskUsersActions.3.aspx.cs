/*
 * Part of the helpdesk user actions page class, derived from ConfigurationPageClass, that adds
 * four protected HtmlForm fields and no logic.
 */
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Resources;

using System.Net.Mail;
using System.Web.Services;

using Lansweeper.Utility;
using Lansweeper;


public partial class configuration_HelpdeskUsers_HelpdeskUsersActions : ConfigurationPageClass
{
    /// <summary>
    /// None of the four form fields has an initializer here, so each is null until something
    /// assigns it.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlForm frmaddteam;
    protected System.Web.UI.HtmlControls.HtmlForm addclientfrm;
    protected System.Web.UI.HtmlControls.HtmlForm selectuserfrm;
    protected System.Web.UI.HtmlControls.HtmlForm frmchangeteams;

}
