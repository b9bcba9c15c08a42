/*
 * Copies or transfers one helpdesk agent's setup to another user, and merges duplicate user
 * accounts by email, all through direct SQL. Each agent method reads the source agent from the
 * "agentselect" request value and the target user from "id". Each writes an audit log entry and
 * answers with a JSON object, which carries an error flag and message when something throws. The
 * copy has a preview mode that only returns the source's settings. The transfer rewrites every
 * reference to the source agent and user so that it points to the target.
 */
using GARTATRO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace GARTATRO.CF {
  public partial class HelpdeskUsersActions {
    /// <summary>
    /// Has two modes, chosen by "senddata". When it is "1", nothing is written: the source's active
    /// flag and permission id are returned, followed by one row per team. Otherwise the source's
    /// active flag, teams, mail opt-ins, assign exclusion, custom filters and ticket sort are
    /// written onto the target.
    /// </summary>
    private static void CopyFromAgent() {
      var page = (Page)HttpContext.Current.Handler;
      var httpContext = HttpContext.Current;
      var jsResponse = new GARTATRO.WS.Exclude.JsReturnObject();
      var activeAgent = 0;

      #region ------------ eerste deel

      try {
        // A missing or non-numeric value throws here, and the outer catch turns it into an error
        // response.
        activeAgent = int.Parse(httpContext.Request["agentselect"]);

        #region ----------- active agent Teams

        // The inner join keeps only those team links whose team still exists in htblteams, so
        // dangling links are not copied.
        var activeAgentTeams = DB.ExecuteDataset(@"SELECT htblagentteam.teamid, htblagentteam.webroleid
                                                    FROM htblagentteam INNER JOIN htblteams ON htblagentteam.teamid = htblteams.teamid
                                                    WHERE (htblagentteam.agentid = @p1)", DB.NewDBParameter("@p1", activeAgent));

        #endregion

        #region ----------- active agent config

        // Row 0 of this set is read in both modes, so an unknown agent id throws when that row is
        // indexed.
        var activeAgentConfig = DB.ExecuteDataset("SELECT htblusers.userid, htblagents.active, htblusers.ticketssort, htblusers.roleid permissionid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblagents.agentid = @p1", DB.NewDBParameter("@p1", activeAgent)); // inclusief active status

        #endregion

        // This is the target user, identified by user id rather than agent id.
        var passiveUserID = int.Parse(httpContext.Request["id"]);

        var passiveUserName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", DB.NewDBParameter("@userid", passiveUserID)));

        // Despite its name, this holds the user id of the agent chosen in agentselect, that is,
        // the source. It is used to look up the source's display name for the audit text.
        var passiveAgentID = (int)DB.ExecuteScalar("Select userid from htblagents  where agentid = @agentid", DB.NewDBParameter("@agentid", int.Parse(httpContext.Request["agentselect"])));

        var activeUserName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", DB.NewDBParameter("@userid", passiveAgentID)));

        // Any value other than "1", including an absent one, takes the write path.
        if (httpContext.Request["senddata"] == null || httpContext.Request["senddata"] != "1") { // NIET doorsturen naar de client maar we gaan deze info opslaan
          #region ----- passive agent Teams

          // The target's agent row supplies both its agent id and its current active flag. A user
          // with no agent row fails at Rows[0].
          var passiveAgent = DB.ExecuteDataset(@"SELECT agentid, active FROM htblagents WHERE userid = @p1", DB.NewDBParameter("@p1", httpContext.Request["id"]));

          var passiveAgentId = int.Parse(passiveAgent.Rows[0]["agentid"].ToString());

          #endregion


          #region ---------- aantal van de X agent verandert

          // The licence check runs only when copying would add an active agent, meaning the source
          // is active and the target is not. For example, with 5 licensed agents maxagents is 6,
          // and the copy is refused once 6 or more agents are counted active.
          if (bool.Parse(activeAgentConfig.Rows[0]["active"].ToString()) == true && bool.Parse(passiveAgent.Rows[0]["active"].ToString()) == false) {
            var maxagents = User.Current().License.LicensedAgents + 1;
            var actagents = int.Parse(DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents WHERE (active = 1)").ToString());
            if (maxagents <= actagents) {
              //zet een uitzondering
              throw new GARTATRO.Exceptions.CustomException("You do not have enough agent licenses to make this agent active.", "");
            }
          }
          #endregion

          #region ------------ update htblagents met payload

          // The target's active flag is set to match the source's. The licence check above guards
          // only the inactive-to-active change.
          DB.ExecuteNonQuery("UPDATE htblagents SET active = @p1 WHERE agentid = @p3"
          , DB.NewDBParameter("@p1", bool.Parse(activeAgentConfig.Rows[0]["active"].ToString()) ? 1 : 0)
          , DB.NewDBParameter("@p3", passiveAgentId));

          #endregion


          #region ------------ teams kopieren

          // Existing team links are deleted first, so the target ends up with exactly the source's
          // teams rather than a merge of both.
          DB.ExecuteNonQuery("DELETE FROM htblagentteam WHERE agentid = @p1", DB.NewDBParameter("@p1", passiveAgentId));

          foreach (DataRow row in activeAgentTeams.Rows) {
            DB.ExecuteNonQuery(@"INSERT htblagentteam (agentid, teamid, webroleid) VALUES (@p1,@p2,@p3)"
             , DB.NewDBParameter("@p1", passiveAgentId)
             , DB.NewDBParameter("@p2", row["teamid"])
             , DB.NewDBParameter("@p3", row["webroleid"]));
          }

          #endregion

          #region ------------ optin instellingen

          //eerst de actieve instellingen van de te kopieren agent ophalen
          var activeAgentOptin = DB.ExecuteDataset(@"SELECT * FROM htblagentconfig WHERE agentid = @p1", DB.NewDBParameter("@p1", activeAgent));

          // er is een mogelijkheid dat de passieve agent geen record heeft in de configtabel!
          var agentExists = DB.ExecuteDataset(@"SELECT * FROM htblagentconfig WHERE agentid = @p1", DB.NewDBParameter("@p1", passiveAgentId)).Rows.Count > 0 ? true : false;

          // agentconfig is de ACTIVE agent
          // passiveagentid is de passieve agent
          if (activeAgentOptin.Rows.Count > 0) {
            // Not every agent has a row in htblagentconfig, so the opt-ins are updated when a row
            // exists and inserted otherwise.
            if (agentExists == true) {
              DB.ExecuteNonQuery(@"UPDATE htblagentconfig SET emailonassigned = @p1, emailonagentupdate = @p2, emailonclientupdate = @p3, emailonstatechange = @p4 WHERE agentid = @p5",
              DB.NewDBParameter("@p1", activeAgentOptin.Rows[0]["emailonassigned"]),
              DB.NewDBParameter("@p2", activeAgentOptin.Rows[0]["emailonagentupdate"]),
              DB.NewDBParameter("@p3", activeAgentOptin.Rows[0]["emailonclientupdate"]),
              DB.NewDBParameter("@p4", activeAgentOptin.Rows[0]["emailonstatechange"]),
              DB.NewDBParameter("@p5", passiveAgentId));
            } else {
              DB.ExecuteNonQuery(@"INSERT htblagentconfig (agentid,emailonassigned,emailonagentupdate,emailonclientupdate,emailonstatechange) VALUES (@p5,@p1,@p2,@p3,@p4)",
              DB.NewDBParameter("@p1", activeAgentOptin.Rows[0]["emailonassigned"]),
              DB.NewDBParameter("@p2", activeAgentOptin.Rows[0]["emailonagentupdate"]),
              DB.NewDBParameter("@p3", activeAgentOptin.Rows[0]["emailonclientupdate"]),
              DB.NewDBParameter("@p4", activeAgentOptin.Rows[0]["emailonstatechange"]),
              DB.NewDBParameter("@p5", passiveAgentId));
            }
          } else {  // de bron had niks in... zet alles op aan dan!
            // With no source config row, all four mail opt-ins on the target are set to 1.
            if (agentExists == true) {
              DB.ExecuteNonQuery(@"UPDATE htblagentconfig SET emailonassigned = @p1, emailonagentupdate = @p2, emailonclientupdate = @p3, emailonstatechange = @p4 WHERE agentid = @p5",
              DB.NewDBParameter("@p1", 1),
              DB.NewDBParameter("@p2", 1),
              DB.NewDBParameter("@p3", 1),
              DB.NewDBParameter("@p4", 1),
              DB.NewDBParameter("@p5", passiveAgentId));
            } else {
              DB.ExecuteNonQuery(@"INSERT htblagentconfig (agentid,emailonassigned,emailonagentupdate,emailonclientupdate,emailonstatechange) VALUES (@p5,@p1,@p2,@p3,@p4)",
              DB.NewDBParameter("@p1", 1),
              DB.NewDBParameter("@p2", 1),
              DB.NewDBParameter("@p3", 1),
              DB.NewDBParameter("@p4", 1),
              DB.NewDBParameter("@p5", passiveAgentId));
            }
          }

          #endregion

          #region ------------ uitzonderingen toekennen

          //  Controleren of de geselecteerde agent ergens als uitzondering staat!!!
          if (DB.ExecuteDataset("SELECT assignexclusionid FROM htblassignexclusions WHERE typeid = @p1 AND type = 1", DB.NewDBParameter("@p1", activeAgent)).Rows.Count > 0) {
            // if exists: unquie!
            try { DB.ExecuteNonQuery(@"INSERT htblassignexclusions (type, typeid) VALUES (1, @p1)", DB.NewDBParameter("@p1", passiveAgentId)); } catch { }
          }

          #endregion

          #region ------------ agentfilter instellingen

          // de te kopieren instellingen ophalen

          #region ----- custom filter
          var allUserFilters = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE userid = @p1", DB.NewDBParameter("@p1", activeAgentConfig.Rows[0]["userid"]));// htblcustomticketfilters
          // Each custom ticket filter of the source user is duplicated for the target user,
          // together with its filter items.
          foreach (DataRow row in allUserFilters.Rows) {
            // This id is written straight into the SELECT list, so every copied filter row is
            // owned by the target user, while the other columns come from the source filter.
            var userID = int.Parse(httpContext.Request["id"].ToString());

            // inserten
            int newFilterID;
            // newFilterID receives the id of the freshly inserted filter. The following statement
            // needs it to attach the copied items to the new filter and not the old one.
            DB.ExecuteInsert("INSERT htblcustomticketfilters (title, agents, clients, flagged, datefrom, dateto, spam, userid, assigned, unassigned, related, slaovertime, subscribed) \r\n                                        SELECT title, agents, clients, flagged, datefrom, dateto, spam, " + userID + ", assigned, unassigned, related, slaovertime, subscribed FROM htblcustomticketfilters\r\n                                        WHERE filterid = @p1",
                out newFilterID, DB.NewDBParameter("@p1", row["filterid"]));

            // The items are copied with INSERT…SELECT, keeping their type and itemid and
            // re-pointing them at the new filter.
            DB.ExecuteNonQuery("INSERT htblcustomticketfilteritems (filterid, type, itemid) SELECT " + newFilterID + ", type, itemid FROM htblcustomticketfilteritems WHERE filterid = @p1",
            DB.NewDBParameter("@p1", row["filterid"]));
          }
          #endregion

          #region---- Settings
          // Only ticketssort is copied from the source's user settings.
          DB.ExecuteNonQuery("UPDATE htblusers SET ticketssort = @p2 WHERE userid = @p3",
            DB.NewDBParameter("@p2", activeAgentConfig.Rows[0]["ticketssort"]),
            DB.NewDBParameter("@p3", httpContext.Request["id"]));
          #endregion

          // On success in write mode, the response carries the target user id as its only row.
          jsResponse.AddedRows.Add(new string[] { httpContext.Request["id"] });
          #endregion
        } else {
          // DOORSTUREN NA CONTROLE :)
          // We koppelen dit nu per onderdeel

          // -------- active en permissionid
          jsResponse.AddedRows.Add(new string[] { bool.Parse(activeAgentConfig.Rows[0]["active"].ToString()) ? "1" : "0", activeAgentConfig.Rows[0]["permissionid"].ToString() });

          // -------- Teams
          foreach (DataRow tm in activeAgentTeams.Rows) {
            // After the first row of [active, permissionid], each following row is a [teamid,
            // webroleid] pair in the order the team query returned them.
            jsResponse.AddedRows.Add(new string[] { tm["teamid"].ToString(), tm["webroleid"].ToString() });
          }
        }

        // The audit entry is written in both modes, including the preview mode that changes
        // nothing.
        var configAction = 1;

        AuditLog.Log(configAction, "Copied configuration from agent '" + activeUserName + "' to agent '" + passiveUserName + "'. (Users)", User.Current());

      } catch (Exception ex) {
        // CustomException carries a message meant for the user and is not written to the error
        // log. Any other exception is logged to file first.
        if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }

        jsResponse.Error = true;
        jsResponse.Emsg = ex.Message;
        // The target id is echoed back even on failure, so the client can tell which row the error
        // belongs to.
        jsResponse.AddedRows.Add(new string[] { httpContext.Request["id"] });
      }
      #endregion

      // Clearing first makes the JSON the whole response body.
      page.Response.Clear();
      page.Response.Write(jsResponse.GetJson());
    }
    /// <summary>
    /// Moves all work from the source agent to the target user's agent. Ticket, history, note,
    /// schedule, subscriber, rule and exclusion references are rewritten from the source ids to the
    /// target ids, and then a transfer history item is added per affected ticket.
    /// </summary>
    internal static void TransferFromAgent() {
      var page = (Page)HttpContext.Current.Handler;
      var jsResponse = new GARTATRO.WS.Exclude.JsReturnObject();

      try {
        var agentselect = int.Parse(HttpContext.Current.Request["agentselect"]);
        // The agent id of the target user. Agent-id columns are rewritten to this value, while
        // user-id columns are rewritten to passiveUserid.
        var thisAgentID = int.Parse(DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @p1", DB.NewDBParameter("@p1", HttpContext.Current.Request["id"])).ToString());


        #region ------------ ZORG EERST VOOR EEN GELDIGE AGENT

        // The target must already belong to at least one team. If the lookup or parse fails for
        // any reason, that failure is replaced by a CustomException with a message for the user.
        try {
          var anyTeam = int.Parse(DB.ExecuteScalar("SELECT TOP 1 teamid FROM htblagentteam WHERE agentid = @p1", DB.NewDBParameter("@p1", thisAgentID)).ToString());
        } catch {
          throw new GARTATRO.Exceptions.CustomException("The destination agent requires a team.", "");
        }

        #endregion

        // The source agent's user id, used for every user-id column below.
        var activeUserid = int.Parse(DB.ExecuteScalar("SELECT userid FROM htblagents WHERE agentid = @p2", DB.NewDBParameter("@p2", agentselect)).ToString());

        var activeUserName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", DB.NewDBParameter("@userid", activeUserid)));

        var passiveUserid = int.Parse(HttpContext.Current.Request["id"]);

        var passiveUserName = Utils.FixDbNull<string>(DB.ExecuteScalar("Select name from htblUsers  where userid = @userid", DB.NewDBParameter("@userid", passiveUserid)));


        #region ------------ VERVANGEN NA ACTIVEREN
        // Van de oude over de nieuwe
        var oldTicketsCreatedAgent = DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE fromuserid = @p1", DB.NewDBParameter("@p1", activeUserid));
        // Both ticket lists are read before the updates. Afterwards the old ids would no longer
        // match, and the history items at the end could not be created.
        var oldTicketsAssignedAgent = DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE agentid = @p2", DB.NewDBParameter("@p2", agentselect));


        // Columns holding a user id (fromuserid, userid, userid2, userid3, userid_lastnote) move
        // from activeUserid to passiveUserid.
        DB.ExecuteNonQuery("UPDATE htblticket SET fromuserid = @p1 WHERE fromuserid = @p2", DB.NewDBParameter("@p1", passiveUserid), DB.NewDBParameter("@p2", activeUserid));
        DB.ExecuteNonQuery("UPDATE htblhistory SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", passiveUserid), DB.NewDBParameter("@p2", activeUserid));
        DB.ExecuteNonQuery("UPDATE htblhistory SET userid2 = @p1 WHERE userid2 = @p2", DB.NewDBParameter("@p1", passiveUserid), DB.NewDBParameter("@p2", activeUserid));
        DB.ExecuteNonQuery("UPDATE htblhistory SET userid3 = @p1 WHERE userid3 = @p2", DB.NewDBParameter("@p1", passiveUserid), DB.NewDBParameter("@p2", activeUserid));
        // Columns holding an agent id move from agentselect to thisAgentID.
        DB.ExecuteNonQuery("UPDATE htblticket SET agentid = @p1 WHERE agentid = @p2", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));
        DB.ExecuteNonQuery("UPDATE htblhistory SET agentid = @p1 WHERE agentid = @p2", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));
        DB.ExecuteNonQuery("UPDATE htblhistory SET agentid2 = @p1 WHERE agentid2 = @p2", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));
        DB.ExecuteNonQuery("UPDATE htblnotes SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", passiveUserid), DB.NewDBParameter("@p2", activeUserid));
        // For history rows of typeid 5, the action column is treated as an agent id and rewritten
        // the same way.
        DB.ExecuteNonQuery("UPDATE htblhistory SET action = @p1, luceneadded = 0 WHERE action = @p2 AND typeid = 5", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));//luceneadded toegevoegd om perfomance reset te doen
        DB.ExecuteNonQuery("UPDATE htblticket SET userid_lastnote = @p1 WHERE userid_lastnote = @p2", DB.NewDBParameter("@p1", passiveUserid), DB.NewDBParameter("@p2", activeUserid));
        DB.ExecuteNonQuery("UPDATE htbloldticketdata SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", passiveUserid), DB.NewDBParameter("@p2", activeUserid));
        DB.ExecuteNonQuery("UPDATE htbltickettypes SET agentid = @p1 WHERE agentid = @p2", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));


        // htblscheduleagents

        var htblscheduleagentsTickets = DB.ExecuteDataset("SELECT * FROM htblscheduleagents WHERE agentid = @p1", DB.NewDBParameter("@p1", agentselect));
        // A blanket update could leave the target listed twice on one schedule, so each schedule
        // of the source is handled on its own.
        foreach (DataRow row in htblscheduleagentsTickets.Rows) {
          var checkExists = DB.ExecuteDataset("SELECT scheduleid FROM htblscheduleagents WHERE scheduleid = @p1 AND agentid = @p2",
            DB.NewDBParameter("@p1", row["scheduleid"]),
            DB.NewDBParameter("@p2", thisAgentID));

          // When the target is already on this schedule, the source's row is simply removed.
          // Otherwise the source's row is handed over to the target.
          if (checkExists.Rows.Count > 0) {

            // oude verwijderen... de nieuwe hebben we al!
            DB.ExecuteNonQuery("DELETE FROM htblscheduleagents WHERE agentid = @p1 AND scheduleid = @p2",
              DB.NewDBParameter("@p1", agentselect),
              DB.NewDBParameter("@p2", row["scheduleid"]));
          } else {
            DB.ExecuteNonQuery("UPDATE htblscheduleagents SET agentid = @p2 WHERE agentid = @p4 AND scheduleid= @p1",

              DB.NewDBParameter("@p1", row["scheduleid"]),
              DB.NewDBParameter("@p2", thisAgentID),
              DB.NewDBParameter("@p4", agentselect));
          }

        }






        DB.ExecuteNonQuery("UPDATE htblhistory SET agentid = @p1 WHERE agentid = @p2", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));
        DB.ExecuteNonQuery("UPDATE htblhistory SET agentid2 = @p1 WHERE agentid2 = @p2", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));
        // Ticket subscriptions move to the target agent.
        DB.ExecuteNonQuery("UPDATE htblticketsubscribers SET agentid = @p1 WHERE agentid = @p2", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));

        // htblticketuserrelation
        DB.ExecuteNonQuery("UPDATE htblticketuserrelation SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", passiveUserid), DB.NewDBParameter("@p2", activeUserid));

        // Special rule actions of type 5 and assign exclusions of type 1 store an agent id in
        // typeid, so they follow the agent.
        DB.ExecuteNonQuery("UPDATE htblspecialrulesactions SET typeid = @p1 WHERE typeid = @p2 AND [type] = 5", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));
        // uitzondering
        DB.ExecuteNonQuery("UPDATE htblassignexclusions SET typeid = @p1 WHERE typeid = @p2 AND [type] = 1", DB.NewDBParameter("@p1", thisAgentID), DB.NewDBParameter("@p2", agentselect));


        foreach (DataRow row in oldTicketsCreatedAgent.Rows) {
          // UserID2 records the target user and UserID3 the source user in each history item.
          var histDict = new Dictionary<Enums.HistoryItem, object> { {Enums.HistoryItem.UserID2, passiveUserid}, { Enums.HistoryItem.UserID3, activeUserid }
                                };

          // Tickets the source user created get an AgentTransferClient item, and tickets the
          // source agent was assigned get an AgentTransferAgent item.
          GARTATRO.Controllers.HistoryController.InsertHistory(Enums.HistoryType.AgentTransferClient, (int)(row["ticketid"] ?? 0), histDict, 0);
        }

        foreach (DataRow row in oldTicketsAssignedAgent.Rows) {
          var histDict = new Dictionary<Enums.HistoryItem, object> { {Enums.HistoryItem.UserID2, passiveUserid}, { Enums.HistoryItem.UserID3, activeUserid }
                                };

          GARTATRO.Controllers.HistoryController.InsertHistory(Enums.HistoryType.AgentTransferAgent, (int)(row["ticketid"] ?? 0), histDict, 0);
        }


        var configAction = 1;

        // The audit entry is written only after every update above has succeeded, because any
        // exception skips it.
        AuditLog.Log(configAction, "Copied agent information from agent '" + activeUserName + "' to agent '" + passiveUserName + "'. (Users)", User.Current());
        #endregion

      } catch (Exception ex) {
        // Error handling matches CopyFromAgent: a CustomException is reported without a file log,
        // and the target id is echoed back.
        if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); }
        jsResponse.Error = true;
        jsResponse.Emsg = ex.Message;
        jsResponse.AddedRows.Add(new string[] { HttpContext.Current.Request["id"] });
      }


      page.Response.Clear();
      page.Response.Write(jsResponse.GetJson());
    }
    /// <summary>
    /// When another user already has the requested email, that user's tickets, notes, history and
    /// ticket relations are moved to "userid" and the other user is deleted. Then the email is set
    /// on "userid" and its pending verification is removed. When no other user has the email,
    /// nothing is changed.
    /// </summary>
    private static void ValidateEmailRequest() {
      var id = int.Parse(System.Web.HttpContext.Current.Request["userid"]);

      #region ------ Bijwerken

      string email = System.Web.HttpContext.Current.Request["email"];

      // ophalen van het systeem
      var qsql = "SELECT * FROM htblusers WHERE email = @email AND userid <> @userid";
      var parms = new IDbDataParameter[] { DB.NewDBParameter("@email", email), DB.NewDBParameter("@userid", id) };
      // Only the first matching user (Rows[0]) is merged.
      var dsuser = DB.ExecuteDataset(qsql, parms);

      if (dsuser.Rows.Count > 0) {
        DataRow oldUserData = dsuser.Rows[0];

        // These history updates also set luceneadded to 0, so the rewritten rows are picked up
        // again by the search indexing.
        DB.ExecuteNonQuery(@"UPDATE htblhistory SET userid = @newUserID, luceneadded = 0 WHERE userid = @oldUserID",
            DB.NewDBParameter("@newUserID", id),
            DB.NewDBParameter("@oldUserID", oldUserData["userid"]));

        DB.ExecuteNonQuery(@"UPDATE htblhistory SET userid2 = @newUserID, luceneadded = 0 WHERE userid2 = @oldUserID",
            DB.NewDBParameter("@newUserID", id),
            DB.NewDBParameter("@oldUserID", oldUserData["userid"]));

        DB.ExecuteNonQuery(@"UPDATE htblhistory SET userid3 = @newUserID, luceneadded = 0 WHERE userid3 = @oldUserID",
            DB.NewDBParameter("@newUserID", id),
            DB.NewDBParameter("@oldUserID", oldUserData["userid"]));

        DB.ExecuteNonQuery(@"UPDATE htblticket SET fromuserid = @newUserID WHERE fromuserid = @oldUserID",
            DB.NewDBParameter("@newUserID", id),
            DB.NewDBParameter("@oldUserID", oldUserData["userid"]));

        DB.ExecuteNonQuery(@"UPDATE htblnotes SET userid = @newUserID WHERE userid = @oldUserID",
            DB.NewDBParameter("@newUserID", id),
            DB.NewDBParameter("@oldUserID", oldUserData["userid"]));

        DB.ExecuteNonQuery(@"UPDATE htblticketuserrelation SET userid = @p1 WHERE userid = @p2", DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", oldUserData["userid"]));

        // The old user is deleted only after all references to it have been moved.
        DB.ExecuteNonQuery("DELETE htblusers WHERE userid =  @userid", DB.NewDBParameter("@userid", oldUserData["userid"]));

        // The email is written only inside this branch, after the duplicate account is gone.
        DB.ExecuteNonQuery("UPDATE htblusers SET email = @email WHERE userid = @userid", DB.NewDBParameter("@email", email), DB.NewDBParameter("@userid", id));
        DB.ExecuteNonQuery(@"DELETE htblemailverification WHERE userid = @userid", DB.NewDBParameter("@userid", id));


        // History of every ticket now tied to the user, through creation, a relation or a note, is
        // marked for reindexing.
        string query = "UPDATE htblhistory SET luceneadded = 0 WHERE htblhistory.ticketid in (SELECT ticketid FROM htblticket WHERE fromuserid = @p1) OR \r\n" +
                                    "htblhistory.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1) OR \r\n" +
                                    "htblhistory.ticketid IN (SELECT ticketid FROM htblnotes WHERE userid = @p1)";


        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", id));

      }

      #endregion
    }

    /// <summary>
    /// Drops any pending email verification rows for the user in "userid" and changes nothing else.
    /// </summary>
    internal static void DeleteEmailRequest() {
      var id = int.Parse(System.Web.HttpContext.Current.Request["userid"]);

      DB.ExecuteNonQuery(@"DELETE htblemailverification WHERE userid = @userid", DB.NewDBParameter("@userid", id));

    }

  }
}
