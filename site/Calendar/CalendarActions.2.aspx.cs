/*
 * Builds an XML calendar feed for a range of IDs taken from the query string and writes it as the
 * whole response. Event lists from Event are gathered first, then agents, event types, assigned
 * users and teams are read into dictionaries keyed by ID. Those dictionaries are used to write
 * type entries, agent rows, per-type team and user rows, and finally one event element per
 * collected event. The output is built by string concatenation and sent with content type
 * text/xml.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web.Configuration;
using GARTATRO.Models;
using GARTATRO;

public partial class Calendar_CalendarActions : LansweeperPage
{
    /// <summary>
    /// Holds the SQL text for each query in turn; it is reassigned before every DoSelect call.
    /// </summary>
    String sqlQ;

    protected void Page_Load(object sender, EventArgs e)
    {

        DataAccessLayer instDAL = new DataAccessLayer();
        DataAccessLayer instCentralAdminDAL = new DataAccessLayer(WebConfigurationManager.AppSettings["CentralAdmin"]);

        // A missing lowerID or upperID converts to 0; a non-numeric value makes Convert.ToInt32
        // throw.
        var lowerID = Convert.ToInt32(Request.QueryString["lowerID"]);
        var upperID = Convert.ToInt32(Request.QueryString["upperID"]);

        Event instEvent = new Event();
        List<Event> lstNewEvents = new List<Event>();

        lstNewEvents.AddRange(instEvent.GetCompliance(lowerID, upperID));
        lstNewEvents.AddRange(instEvent.GetProblems(lowerID, upperID));
        lstNewEvents.AddRange(instEvent.GetChanges(lowerID, upperID));
        lstNewEvents.AddRange(instEvent.GetAssets(lowerID, upperID));
        lstNewEvents.AddRange(instEvent.GetConfigurationItems(lowerID, upperID));
        lstNewEvents.AddRange(instEvent.GetOther(lowerID, upperID));

        // Only an explicit "0" skips this block; if the parameter is absent the value is null,
        // which differs from "0", so failed logons are added. The two checks below behave the same
        // way.
        if (Request.QueryString["failedlogons"] != "0")
        {
            Event instEndpointEvents = new Event();

            var arrFailedLogons = instEndpointEvents.GetFailedLogons();
            lstNewEvents.AddRange(arrFailedLogons);
        }

        if (Request.QueryString["futurescans"] != "0")
        {
            Event instEndpointEvents = new Event();

            var arrFutureScans = instEndpointEvents.GetFutureScans();
            lstNewEvents.AddRange(arrFutureScans);
        }

        if (Request.QueryString["missingescans"] != "0")
        {
            Event instEndpointEvents = new Event();

            var arrMissingScans = instEndpointEvents.GetMissingScans();
            lstNewEvents.AddRange(arrMissingScans);
        }

        Dictionary<int, Agent> dicAgent = new Dictionary<int, Agent>();

        // Agents come from the central admin database, while event types, users and teams below
        // come from the default one.
        sqlQ = "SELECT agentID, agentName FROM [Agent] WITH (NOLOCK)" +
               "WHERE [removed] IS NULL AND agentID < 999900000 AND agentID >= " + lowerID;
        instCentralAdminDAL.Command = sqlQ;

        DoSelect("rptAgentResults", ref instCentralAdminDAL);

        while (rptAgentResults.Read()) {
          var agent = new Agent();
          agent.ID = Convert.ToInt32(rptAgentResults["agentId"]);
          agent.Name = Convert.ToString(rptAgentResults["agentName"]);
          // Dictionary.Add throws if two rows share an agentID.
          dicAgent.Add(agent.ID, agent);
        }

        Dictionary<int, EventType> dicType = new Dictionary<int, EventType>();

        sqlQ = "SELECT id, description FROM [EventType] WITH (NOLOCK)";
        instDAL.Command = sqlQ;

        DoSelect("rptTypeResults", ref instDAL);

        while (rptTypeResults.Read()) {
          var type = new EventType();
          type.ID = Convert.ToInt32(rptTypeResults["id"]);

          String eventString = Convert.ToString(rptTypeResults["description"]);
          // Each placeholder from [0] to [9] is removed and only the ends are trimmed, so "Scan
          // [0] missed" becomes "Scan  missed" with two inner spaces.
          eventString = eventString.Replace("[0]", "").Replace("[1]", "").Replace("[2]", "").Replace("[3]", "");
          eventString = eventString.Replace("[4]", "").Replace("[5]", "").Replace("[6]", "").Replace("[7]", "");
          eventString = eventString.Replace("[8]", "").Replace("[9]", "").Trim();

          type.Name = eventString;

          dicType.Add(type.ID, type);
        }

        sqlQ = "SELECT agentID, userName, teamID FROM [Agent] WITH (NOLOCK, INDEX(agentIDIndex)) " +
               "WHERE [removed] IS NULL AND agentID < 9999 AND agentID >= " + lowerID + " AND teamID IS NOT NULL";
        instDAL.Command = sqlQ;

        DoSelect("rptUserResults", ref instDAL);

        // Keyed by agentID; TeamID links each user to an entry in dicTeams.
        Dictionary<int, User> dicAssigned = new Dictionary<int, User>();

        while (rptUserResults.Read()) {
          var agent = new User();
          agent.ID = Convert.ToInt32(rptUserResults["agentID"]);
          agent.Name = Convert.ToString(rptUserResults["userName"]);
          agent.TeamID = Convert.ToInt32(rptUserResults["teamID"]);

          dicAssigned.Add(agent.ID, agent);
        }

        sqlQ = "SELECT teamID, [name] FROM Team WITH (NOLOCK)";

        instDAL.Command = sqlQ;
        DoSelect("rptTeamResults", ref instDAL);

        Dictionary<int, Team> dicTeams = new Dictionary<int, Team>();

        while (rptTeamResults.Read()) {
          var team = new Team();
          team.Name = Convert.ToString(rptTeamResults["name"]);
          team.ID = Convert.ToInt32(rptTeamResults["teamID"]);

          dicTeams.Add(team.ID, team);
        }

        String strOutput = "<calendar css=\"april\">";

        // This is a deferred query, so it is evaluated again by each Contains call below and sees
        // the events list as it stands then.
        var availableEvents = lstNewEvents.Where(kvp => kvp.TypeID != null).Select(kvp => kvp.TypeID).Distinct();
        var listAvailableEvents = new List<EventType>();
        foreach (var avEvents in availableEvents)
        {
            // Every distinct non-null TypeID must exist in dicType, otherwise the indexer throws
            // KeyNotFoundException.
            listAvailableEvents.Add(dicType[(int) avEvents]);
        }

        // Writes one type element per type that at least one collected event uses, sorted by
        // cleaned name.
        foreach (var typePair in dicType.Where(kvp => availableEvents.Contains(kvp.Key)).OrderBy(t => t.Value.Name)) {
          strOutput += "<type id=\"" + typePair.Key + "\" description=\"" + typePair.Value.SafeText + "\"/>";
        }

        foreach (var agentPair in dicAgent.OrderBy(a => a.Value.Safename)) {
          strOutput += "<ar id=\"" + agentPair.Key + "\">" + agentPair.Value.SafeText;

          // Within each agent row only the type with key 0, if it is in use, is written as an a
          // element.
          foreach (var typePair in dicType.Where(kvp => availableEvents.Contains(kvp.Key)).OrderBy(t => t.Value.Name))
            if ((int)typePair.Key == 0)
              strOutput += "<a id=\"" + typePair.Key + "\" type=\"" + typePair.Value.SafeText + "\"/>";

          strOutput += "</ar>";
        }

        foreach (var availEvent in listAvailableEvents.OrderBy(ev => ev.Name)) {
          strOutput += "<ar id=\"" + availEvent.ID + "\">" + availEvent.SafeText + "</ar>";

          // A team is listed only if at least one assigned user has its TeamID, so teams with no
          // users are left out.
          foreach (var teamPair in dicTeams.Where(kvp => dicAssigned.Any(k => k.Value.TeamID == kvp.Key)).OrderBy(t => t.Value.Safename)) {
            // The row id joins team and event type, so team 3 under type 7 gives "A3-7".
            strOutput += "<ar id=\"A" + teamPair.Key + "-" + availEvent.ID + "\" lnk=\"show:[Team]" + teamPair.Key + teamPair.Value.SafeText + "\" click=\"showall\">" + teamPair.Value.SafeText + "</ar>";

            foreach (var agentPair in dicAssigned.Where(kvp => kvp.Value.TeamID == teamPair.Key).OrderBy(a => a.Value.Safename)) {
              strOutput += "<ar id=\"[User]" + agentPair.Key + "\">" + agentPair.Value.SafeText + "</ar>";
            }

          }
        }
        strOutput += "<events>";

        // Events keep the order in which they were added: compliance, problems, changes, assets,
        // configuration items, other, then the optional failed logon, future scan and missing scan
        // sets.
        foreach (var newEvent in lstNewEvents) {
          strOutput += "<event rel=\"" + newEvent.TypeID + "\" id=\"" + newEvent.ID + "\">";
          // The html, id and title elements all carry the same SafeText.
          strOutput += "<html code=\"0\"><![CDATA[" + newEvent.SafeText + "]]></html>";
          strOutput += "<id code=\"0\"><![CDATA[" + newEvent.SafeText + "]]></id>";
          strOutput += "<title code=\"0\"><![CDATA[" + newEvent.SafeText + "]]></title>";
          // SafeDate is passed as the format string for both start and end dates.
          strOutput += "<st code=\"0\"><![CDATA[" + newEvent.StartDate.ToString(newEvent.SafeDate) + "]]></st>";
          strOutput += "<fn code=\"0\"><![CDATA[" + newEvent.EndDate.ToString(newEvent.SafeDate) + "]]></fn>";
          strOutput += "</event>";
        }

        strOutput += "</events>";

        strOutput += "</calendar>";

        // Clear drops any output already buffered, so the body holds only the XML, and End stops
        // further page processing.
        Response.Clear();
        Response.ContentType = "text/xml";
        Response.Write(strOutput);
        Response.End();
    }
}
