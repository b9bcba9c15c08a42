/*
 * Serves a scan status page: after a website access check, it hands the request to
 * GARTATRO.WS.FirstRunScan.Load, which fills the three status fields passed by reference.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class scanstatus : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// These defaults hold until FirstRunScan.Load overwrites them through its ref parameters.
    /// </summary>
    public bool Inprogress = false;
    public int Placeinqueue = 0;
    public bool serverdown = false;

    protected global::System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected global::ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before Load, so the access check comes ahead of any scan status lookup.
        GARTATRO.General.CheckWebsiteAccess();

        GARTATRO.WS.FirstRunScan.Load(sender, e, ref Inprogress, ref Placeinqueue, ref serverdown);
    }
}
