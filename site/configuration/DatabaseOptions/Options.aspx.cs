/*
 * An ASP.NET page whose load handler makes two permission checks on the current user and then has
 * GARTATRO.CF.Databaseoptions.Load fill two public fields: a DataTable and a dictionary of long
 * values keyed by string. The checkbox and textbox fields are control references, and the handler
 * does not touch them.
 */
using System;
using System.Web.UI;
using GARTATRO;
using System.Security.Principal;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections.Generic;

/// <summary>
/// Implementing IRequiresSessionState gives the page read-write access to session state during the
/// request.
/// </summary>
public class Configuration_ScanningMethods_Options : GARTATRO.NoViewStatePage, IRequiresSessionState
{
    protected Literal litData;
    protected CheckBox MAKEACTIVE;
    protected CheckBox NACOMP;
    protected TextBox NACOMPDAYS;
    protected CheckBox DELCOMP;
    protected TextBox DELCOMPDAYS;
    protected CheckBox RMADCOMP;
    protected CheckBox NAADCOMP;
    protected CheckBox RMDICOMP;
    protected CheckBox NADICOMP;
    protected CheckBox REFRADCOMP;
    protected CheckBox RMADUSER;
    protected CheckBox RMDIUSER;
    protected CheckBox REFRADUSERS;
    protected CheckBox DELHIST;
    protected TextBox DELHISTDAYS;
    protected HtmlForm frmServerOptions;
    /// <summary>
    /// Hides the base ApplicationInstance with a typed version, casting Context.ApplicationInstance
    /// to ASP.global_asax; the cast throws if the running application object is of another type.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }
    protected void Page_Load(object sender, EventArgs e)
    {

        // Both checks run, in this order, before any data is loaded.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ViewDBTables);

        // Passing both fields by ref lets Load assign new objects to DsTableSpace and Size.
        GARTATRO.CF.Databaseoptions.Load(ref DsTableSpace, ref Size);


    }
    protected System.Web.UI.WebControls.TextBox DELEVENTDAYS;
    protected System.Web.UI.WebControls.TextBox DELSYSLOGDAYS;
    protected System.Web.UI.WebControls.TextBox DELLOGONINFO;
    protected System.Web.UI.WebControls.TextBox Listenport;
    protected System.Web.UI.WebControls.TextBox ConcurrentThreads;
    protected System.Web.UI.WebControls.TextBox IPscanThreads;
    protected System.Web.UI.WebControls.GridView grdresult;
    /// <summary>
    /// Set only through the ref call in Page_Load.
    /// </summary>
    public System.Data.DataTable DsTableSpace;
    public Dictionary<string, long> Size;
}
