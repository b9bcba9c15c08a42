/*
 * Loads one helpdesk user record by the uid request value and the non-spam tickets that user sent
 * or is linked to, leaving both in public fields for the page markup. A non-agent gets tickets
 * only for their own record, an agent gets them team-filtered unless allowed all tickets, and any
 * other viewer gets an empty table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using LsEnums = GARTATRO.Enums;
using System.Web.Configuration;

public partial class hduser : NoViewStatePage
{
    public DataTable hduserdata = new DataTable();
    public DataTable tickets = new DataTable();
    public bool editing;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Any value other than "1", or no value, leaves editing false.
        if (Request["edit"] == "1") { editing = true; }

        hduserdata = DB.ExecuteDataset(@"SELECT htblusers.* FROM htblusers WHERE htblusers.userid = @p1", true, DB.NewDBParameter("@p1", Request["uid"]));

        // Rows[0] requires the uid to match at least one user row.
        if (!GARTATRO.User.Current().IsAgent() && hduserdata.Rows[0]["userid"].ToString() == GARTATRO.User.Current().UserID.ToString())
        {
            tickets = DB.ExecuteDataset(@"SELECT * FROM htblticket WHERE (fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND spam <> 1 ORDER by date DESC", true,
                DB.NewDBParameter("@p1", hduserdata.Rows[0]["userid"]));
        }
        else if (GARTATRO.User.Current().IsAgent())
        {
            // True when the agent lacks AccessAllTickets, which adds the team join and the agent
            // filter below.
            bool showSpam = !GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets);

            // For example, a restricted agent sees a ticket only if one of their teams owns it, it
            // is assigned to them, or they sent it.
            tickets = DB.ExecuteDataset("SELECT htblticket.* FROM htblticket " +
                (showSpam ? "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " : "") +
                @"WHERE (htblticket.fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND htblticket.spam <> 1 " +
                (showSpam ? @"AND (htblticketteam.teamid IN(SELECT teamid FROM htblagentteam WHERE agentid = @aid) OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid) " : "") +
                "ORDER by date DESC", true,
                DB.NewDBParameter("@p1", hduserdata.Rows[0]["userid"]), DB.NewDBParameter("@aid", GARTATRO.User.Current().AgentID), DB.NewDBParameter("@uid", GARTATRO.User.Current().UserID));
        }
        else { tickets = new DataTable(); }

    }
}
