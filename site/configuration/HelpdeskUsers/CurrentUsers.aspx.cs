/*
 * Loads helpdesk user, team, role and agent license data for the page: Page_Load runs a permission
 * check on the current user, then a single call fills every public field by reference.
 */
using GARTATRO;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Web.Profile;
using System.Data;

public partial class configuration_HelpdeskUsers_CurrentUsers : GARTATRO.NoViewStatePage
{
    /// <summary>
    /// These fields hold default values until Page_Load passes them by reference to the data call.
    /// </summary>
    public DataTable DsUsers, DsTeams;
    public int count;
    public Dictionary<int, WebRole> DsRoles;
    public int agentlicenses, agentlicensesused;
    public bool agenttrial;
    public DataTable DsAllTeams;
    public string awaitingapproval;

    /// <summary>
    /// Hides the base Profile with a typed cast of Context.Profile, which throws if the profile is
    /// another type.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)Context.Profile;
        }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // This check runs before the data load, so the fields are filled only after it returns.
        GARTATRO.User.Current().CheckRoleRedirect((GARTATRO.Enums.Permission)5);

        GARTATRO.WS.HelpdeskUsers.Users(ref DsUsers, ref DsTeams, ref count, ref DsRoles, ref agentlicenses, ref agentlicensesused, ref agenttrial, ref DsAllTeams, ref awaitingapproval);
    }
}
