// Code-behind of ~/Widgets/ActiveAgents.aspx (Inherits="Widgets_ActiveAgents", CodeFile="ActiveAgents.aspx.cs"), which no file
// of the first commit holds: the other active agents of the signed-in agent's teams who are signed in now (the site's running
// sessions), as Widgets_ActiveClients lists the users.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using GARTATRO;

public partial class Widgets_ActiveAgents : BaseControl
{
    public DataTable ActiveAgents;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckAgentRedirect();

        ActiveAgents = DB.ExecuteDataset("SELECT DISTINCT u.name, u.username, u.userdomain, u.userid, u.img, a.agentid FROM htblusers AS u " +
            "INNER JOIN htblagents AS a ON a.userid = u.userid INNER JOIN htblagentteam AS t ON t.agentid = a.agentid " +
            "WHERE a.active = 1 AND a.agentid <> @agentid AND t.teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @agentid) ORDER BY u.name",
            DB.NewDBParameter("@agentid", GARTATRO.User.Current().AgentID));

        List<int> signedIn;
        lock (Application["lock_runningSessions"])
        {
            signedIn = ((Dictionary<string, WebUser>)Application["runningSessions"]).Values.Select(w => w.AgentID).ToList();
        }
        foreach (DataRow row in ActiveAgents.Select())
        {
            if (!signedIn.Contains(Convert.ToInt32(row["agentid"]))) row.Delete();
        }
        ActiveAgents.AcceptChanges();
    }
}
