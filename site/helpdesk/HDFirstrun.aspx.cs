/*
 * Serves a page whose load handler does nothing; its Profile and ApplicationInstance properties
 * hide the inherited ones and return the context's objects cast to their generated types.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.DirectoryServices;
using System.Web.Services;
using System.Security.Cryptography.X509Certificates;

public partial class helpdesk_HDFirstrun : GARTATRO.NoViewStatePage
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl master_xuaCompatibleMeta;

    protected new System.Web.Profile.DefaultProfile Profile
    {
        // The cast throws if the context profile is not a DefaultProfile.
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    #region Methods
    protected void Page_Load(object sender, EventArgs e)
    {

    }
    #endregion
}
