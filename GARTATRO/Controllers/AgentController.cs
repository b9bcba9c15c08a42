/*
 * Loads help desk agents from the database, turns each row into an Agent, and keeps them in a
 * dictionary keyed by agent ID that is read from the cache under CacheItem.Agent. Callers can look
 * up, clone, refresh or remove agents in that dictionary, and UpdateAgent and DeleteAgent signal
 * UpdateItem.AgentOptions after each change. AlterAgentTeams rewrites an agent's team links in
 * htblagentteam and makes the same membership and teamlead changes on the cached Team objects. The
 * license helpers compare the number of active agents with the current user's licensed agent
 * total.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO.Models;
using GARTATRO.Enums;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Handles all interactions with agents.
    /// </summary>
    public class AgentController
    {
        /// <summary>
        /// Returns up to 10000 agents. Each user field falls back to the matching tblADusers value,
        /// found by domain and username, when the htblusers value is empty or null. A null active
        /// flag becomes false, and rows are sorted by the resolved name.
        /// </summary>
        internal static DataTable GetAgents()
        {
            var newDt = DB.ExecuteDataset("SELECT TOP 10000 htblagents.agentid, htblagents.userid, CASE WHEN htblagents.active IS NULL THEN CAST(0 AS BIT) ELSE htblagents.active END AS active, htblusers.upn, htblusers.username, htblusers.userdomain, " +
                                                                    "CASE WHEN htblusers.email = '' OR htblusers.email IS NULL THEN tblADusers.Email ELSE htblusers.email END AS email, htblusers.img, " +
                                                                    "CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END AS name," +
                                                                    "CASE WHEN htblusers.company = '' OR htblusers.company IS NULL THEN tblADusers.Company ELSE htblusers.company END AS company, " +
                                                                    "CASE WHEN htblusers.department = '' OR htblusers.department IS NULL THEN tblADusers.Department ELSE htblusers.department END AS department," +
                                                                    "htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.info, " +
                                                                    "CASE WHEN htblusers.upn = '' OR htblusers.upn IS NULL THEN tblADusers.UPN ELSE htblusers.upn END AS upn " +
                                                                    "FROM htblagents JOIN htblusers ON htblagents.userid = htblusers.userid " +
                                                                    "LEFT JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username " +
                                                                    "ORDER BY CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END", true);
            return newDt;
        }
        /// <summary>
        /// Returns the ID, name and colour of every team linked to the agent in htblagentteam, for
        /// both member links and teamlead links.
        /// </summary>
        internal static DataTable GetTeamsByAgentID(int agentID)
        {
            var newDt = DB.ExecuteDataset("SELECT htblteams.teamid, htblteams.teamname, htblteams.color " +
                                               "FROM htblagentteam " +
                                               "JOIN htblteams on htblteams.teamid = htblagentteam.teamid " +
                                               "WHERE agentid=@agentID", true, DB.NewDBParameter("@agentID", agentID));
            return newDt;
        }
        /// <summary>
        /// Returns every column of the agents flagged disabledbysystem, lowest agent ID first.
        /// </summary>
        internal static DataTable GetAgentsDisabled()
        {
            return DB.ExecuteDataset("SELECT * FROM htblagents WHERE disabledbysystem = 1 ORDER BY agentid ASC");
        }
        public static int GetNumberOfUsedAgents()
        {
            // Only rows with active = 1 are counted, so agents whose active flag is null are left
            // out.
            return (int)DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents WHERE active = 1");
        }
        public static int GetNumberOfAvailableAgents()
        {
            // For example, 10 licensed agents and 7 active ones give 3. If more agents are active
            // than are licensed, the result is negative.
            return User.Current().License.LicensedAgents - GetNumberOfUsedAgents();
        }
        #region Caching

        internal static Agent BuildAgent(DataRow row)
        {
            // The client comes from the client cache by userid rather than from the user columns
            // in the row, so the row only supplies agentid, active and userid.
            var client = ClientController.GetCachedClient(Utils.FixDbNull<int>(row["userid"]));
            var agent = new Agent(Utils.FixDbNull<int>(row["agentid"]), Utils.FixDbNull<bool>(row["active"]), client);
            return agent;
        }

        internal static Dictionary<int, Agent> BuildAgentDictionary()
        {
            var dict = new Dictionary<int, Agent>();

            var agentTable = GetAgents();
            foreach (DataRow row in agentTable.Rows)
            {
                var agent = BuildAgent(row);
                // When several rows share an agent ID, the first one in name order is kept and the
                // rest are skipped.
                if (!dict.ContainsKey(agent.AgentID))
                {
                    dict.Add(agent.AgentID, agent);
                }
            }
            return dict;
        }

        /// <summary>
        /// Every cached agent is passed through Clone into a new dictionary with the same keys. If
        /// nothing is cached, the result is an empty dictionary.
        /// </summary>
        public static Dictionary<int, Agent> GetClonedCachedAgents()
        {
            var agents = (Dictionary<int, Agent>)CacheController.GetFromCache(CacheItem.Agent);
            var clonedDict = new Dictionary<int, Agent>();
            if (agents != null)
            {
                foreach (Agent agent in agents.Values)
                {
                    clonedDict.Add(agent.AgentID, agent.Clone());
                }
            }
            return clonedDict;
        }

        /// <summary>
        /// Get a dictionary of all Agents knowing Agent ID's.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, Agent> GetCachedAgents()
        {
            // On a cache miss this returns a new empty dictionary, so callers never get null.
            // Anything added to that fallback dictionary is not stored anywhere by this method.
            var agents = (Dictionary<int, Agent>)CacheController.GetFromCache(CacheItem.Agent) ?? new Dictionary<int, Agent>();
            return agents;
        }

        /// <summary>
        /// Returns a single Agent based on given Agent ID.
        /// Returns null if nothing was found.
        /// </summary>
        /// <param name="agentID"></param>
        /// <returns></returns>
	    public static Agent GetCachedAgent(int agentID)
	    {
	        var agents = GetCachedAgents();
	        if (agents.ContainsKey(agentID))
                return agents[agentID];
	        return null;
	    }

        /// <summary>
        /// Updates a single Agent in the cache. Can be used after creating or editing an agent.
        /// For both cases ID's are required to identify the rows in the database.
        /// </summary>
        /// <param name="id"></param>
        public static Agent UpdateAgent(int id)
        {
            Agent agent = null;
            var agents = GetCachedAgents();
            // Uses the same columns and AD fallbacks as GetAgents, limited to a single agent ID.
            string query = "SELECT TOP 10000 htblagents.agentid, htblagents.userid, CASE WHEN htblagents.active IS NULL THEN CAST(0 AS BIT) ELSE htblagents.active END AS active, htblusers.upn, htblusers.username, htblusers.userdomain, " +
                            "CASE WHEN htblusers.email = '' OR htblusers.email IS NULL THEN tblADusers.Email ELSE htblusers.email END AS email, htblusers.img, " +
                            "CASE WHEN htblusers.name = '' OR htblusers.name IS NULL THEN tblADusers.Displayname ELSE htblusers.name END AS name," +
                            "CASE WHEN htblusers.company = '' OR htblusers.company IS NULL THEN tblADusers.Company ELSE htblusers.company END AS company, " +
                            "CASE WHEN htblusers.department = '' OR htblusers.department IS NULL THEN tblADusers.Department ELSE htblusers.department END AS department," +
                            "htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.info," +
                            "CASE WHEN htblusers.upn = '' OR htblusers.upn IS NULL THEN tblADusers.UPN ELSE htblusers.upn END AS upn " +
                            "FROM htblagents JOIN htblusers ON htblagents.userid = htblusers.userid " +
                            "LEFT JOIN tblADusers ON tblADusers.Userdomain = htblusers.userdomain AND tblADusers.Username = htblusers.username " +
                            "WHERE htblagents.agentid = @p1";

            var newDt = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", id));
            // If no row comes back, the method returns null and leaves any cached entry in place,
            // but the AgentOptions update still fires.
            if (newDt.Rows.Count > 0)
            {
                // A known agent is updated in place, so other holders of the same Agent reference,
                // such as team member dictionaries, see the new active flag and client. An unknown
                // ID is built from the row and added.
                if (agents.ContainsKey(id))
                {
                    agent = agents[id];
                    agent.Active = Utils.FixDbNull<bool>(newDt.Rows[0]["active"]);
                    agent.Client = ClientController.GetCachedClient(Utils.FixDbNull<int>(newDt.Rows[0]["userid"]));
                }
                else
                {
                    agent = BuildAgent(newDt.Rows[0]);
                    agents[id] = agent;
                }
            }
            UpdateController.Update(UpdateItem.AgentOptions);
            return agent;
        }

        /// <summary>
        /// Deletes a single Agent from the cache based on given agent ID.
        /// Useful to call after removing an agent.
        /// </summary>
        /// <param name="id">ID in the table.</param>
        public static Dictionary<int, Agent> DeleteAgent(int id)
        {
            var agents = GetCachedAgents();
            // An ID that is not in the dictionary is ignored. The update is signalled either way,
            // and the same dictionary is returned.
            if (agents.ContainsKey(id))
            {
                agents.Remove(id);
            }
            UpdateController.Update(UpdateItem.AgentOptions);
            return agents;
        }

        /// <summary>
        /// teams holds the IDs of teams where the agent is a member, and leadership holds the IDs
        /// where the agent is a teamlead. Every existing link is deleted first and then re-inserted
        /// from these lists, so the final database state depends only on the arguments.
        /// </summary>
        public static void AlterAgentTeams(int agentID, List<int> teams, List<int> leadership)
        {
            var agent = GetCachedAgent(agentID);

            string queryString = "DELETE FROM htblagentteam WHERE agentid=@p1";
            DB.ExecuteNonQuery(queryString, DB.NewDBParameter("@p1", agentID));

            var teamsDict = TeamController.GetClonedCachedTeams();
            // The cloned team set is used only to list team IDs. The edits are made on the team
            // returned by GetCachedTeam for each ID.
            foreach (var team in teamsDict.Values)
            {
                var oldTeam = TeamController.GetCachedTeam(team.TeamID);
                // Membership and leadership are synchronised separately. A team that is in
                // leadership but not in teams gains the agent as a teamlead and loses them as a
                // member.
                if (teams.Contains(team.TeamID))
                {
                    if (!oldTeam.Members.ContainsKey(agentID))
                        oldTeam.Members.Add(agentID, agent);
                }
                else if (oldTeam.Members.ContainsKey(agentID))
                {
                    oldTeam.Members.Remove(agentID);
                }
                if (leadership.Contains(team.TeamID))
                {
                    if (!oldTeam.Teamleads.ContainsKey(agentID))
                        oldTeam.Teamleads.Add(agentID, agent);
                }
                else if (oldTeam.Teamleads.ContainsKey(agentID))
                {
                    oldTeam.Teamleads.Remove(agentID);
                }
            }

            // Teams that are also in leadership are skipped here, so each team gets one row:
            // webroleid 1 for a member and 2 for a teamlead. For example, teams {3,5} and
            // leadership {5,8} insert (3,1), (5,2) and (8,2).
            foreach (var team in teams)
            {
                if (!leadership.Contains(team))
                {
                    string queryString1 = "INSERT INTO htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)";
                    DB.ExecuteNonQuery(queryString1, DB.NewDBParameter("@p1", agentID), DB.NewDBParameter("@p2", team), DB.NewDBParameter("@p3", 1));
                }
            }
            foreach (var team in leadership)
            {
                string queryString2 = "INSERT INTO htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)";
                DB.ExecuteNonQuery(queryString2, DB.NewDBParameter("@p1", agentID), DB.NewDBParameter("@p2", team), DB.NewDBParameter("@p3", 2));
            }
        }

	    /// <summary>
        /// Builds a log of all agents in the cache.
        /// </summary>
        public static void PrintCachedAgents()
        {
            var returnValue = new System.Text.StringBuilder();
            // Appends each cloned agent's string form followed by a newline.
            var agents = GetClonedCachedAgents();
            foreach (var agent in agents.Values)
            {
                returnValue.Append(agent + "\n");
            }
        }
        #endregion

    }
}
