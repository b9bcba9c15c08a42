using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Models;

// Code-behind of ~/configuration/HelpdeskUsers/Default.aspx: no file of the first commit holds it. Written from what its
// generated class ASP.configuration_helpdeskusers_default_aspx reads; GARTATRO.WS.HelpdeskUsers.Load fills them.
public partial class configuration_HelpdeskUsers_Default : System.Web.UI.Page
{
    public DataTable DsTeams = new DataTable();
    public Dictionary<int, WebRole> DsRoles = new Dictionary<int, WebRole>();
    public DataTable OldWebroles = new DataTable();
    public bool hasdemotickets;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.WS.HelpdeskUsers.Load(ref DsTeams, ref DsRoles, ref OldWebroles, ref hasdemotickets);
    }
}
