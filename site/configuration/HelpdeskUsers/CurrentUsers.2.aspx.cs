/*
 * Fills public fields of this page class on every page load: the web roles that have at least one
 * member, the user table and the table of all teams. The other public counters and flags are not
 * set by this code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Models;
using System.Data;
using GalneRa;
using System.Data.SqlClient;

public partial class configuration_HelpdeskUsers_CurrentUsers : LabelsPageBase
{
    public List<KeyValuePair<int, WebRole>> DsRoles = new List<KeyValuePair<int, WebRole>>();
    public DataTable DsUsers = new DataTable();
    public DataTable DsAllTeams = new DataTable();
    public int count = 0;
    public int agentlicenses = 0;
    public bool agenttrial = false;
    public int agentlicensesused = 0;
    public string awaitingapproval = "0";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Roles whose Members collection is empty are filtered out, so a role with zero members
        // never appears in DsRoles.
        DsRoles = WebroleController.GetCachedWebRoles().Where(x => x.Value.Members.Count > 0).ToList();
        DsUsers = Users.Get();
        DsAllTeams = Users.GetAllTeams();

    }
}
