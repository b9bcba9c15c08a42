/*
 * Builds Team objects from the team tables and keeps a cached dictionary of them in step with the
 * database. A team row is combined with its name translations, its member rows from the agent link
 * join (resolved to Agent objects from AgentController's cache) and its ticket types, and
 * CreateTeam assembles these into one Team. DownloadTeams does this for every team row, while
 * UpdateTeam refreshes a single team, either by rewriting the fields of the Team already cached or
 * by adding a newly built one. The cached dictionary is shared state fetched from CacheController,
 * and cloning it or changing it is done while holding the object stored under
 * CacheItem.Teams_lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Timers;
using Newtonsoft.Json.Linq;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class TeamController
    {
        /// <summary>
        /// Returns every team row ordered by name, with the four columns that CreateTeam(DataRow)
        /// reads.
        /// </summary>
        internal static DataTable GetAllTeamsQuery()
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.color, htblteams.img, htblteams.teamname
                                FROM htblteams 
                                ORDER BY teamname");

            return dt;
        }

        /// <summary>
        /// Returns the row for the given team id, or null when no row matches; if several rows
        /// matched, only the first would be used.
        /// </summary>
        internal static DataRow GetTeamQuery(int id)
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.color, htblteams.img, htblteams.teamname
                                FROM htblteams 
                                WHERE teamid = @teamid", true, DB.NewDBParameter("@teamid", id));
            if (dt.Rows.Count != 0)
            {
                return dt.Rows[0];
            }
            return null;
        }

        /// <summary>
        /// Returns one row per language that has a name entry for this team; the ordering by
        /// language only decides the order in which translations are added to the dictionary.
        /// </summary>
        internal static DataTable GetTeamTranslationsQuery(int teamid)
        {
            return DB.ExecuteDataset(@"SELECT [language] , teamname
                                FROM htblteamsLang
                                WHERE  teamid = @id
                                ORDER BY [language]",
                                true,
                                    DB.NewDBParameter("@id", teamid));
        }

        /// <summary>
        /// Joins the team with its agent links, so one row comes back per link of that team;
        /// callers read agentid and webroleid from these rows.
        /// </summary>
        internal static DataTable GetMembersQuery(int teamid)
        {
            return DB.ExecuteDataset(@"SELECT * FROM htblteams
                                      JOIN htblagentteam ON htblagentteam.teamid = htblteams.teamid
                                      WHERE htblteams.teamid = @id", true, DB.NewDBParameter("@id", teamid));
        }

        /// <summary>
        /// Builds a complete Team from a team row by running three further queries: translations,
        /// members and ticket types. Agents are taken from AgentController's cache rather than
        /// loaded here, so each member entry holds whatever that cache returns for the agent id.
        /// </summary>
        internal static Team CreateTeam(DataRow row)
        {
            DataTable translations = GetTeamTranslationsQuery((int)row["teamid"]);

            Dictionary<int, Agent> members = new Dictionary<int, Agent>();
            Dictionary<int, Agent> teamleads;

            Dictionary<Language, string> teamNameTranlations = new Dictionary<Language, string>();
            foreach (DataRow translation in translations.Rows)
            {
                // Blank or NULL names are skipped, so such a language is simply missing from the
                // dictionary instead of mapping to an empty string.
                if (translation["teamname"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)translation["teamname"]))
                {
                    teamNameTranlations.Add((Language)translation["language"], (string)translation["teamname"]);
                }
            }

            DataTable dtMembers = GetMembersQuery((int)row["teamid"]);
            members = new Dictionary<int, Agent>();
            teamleads = new Dictionary<int, Agent>();
            if (dtMembers != null)
            {
                foreach (DataRow member in dtMembers.Rows)
                {
                    // Add members
                    if (!members.ContainsKey((int)member["agentid"]))
                    {
                        // The ContainsKey check means an agent that shows up in several join rows
                        // is added to members only once.
                        members.Add(
                               (int)member["agentid"],
                               AgentController.GetCachedAgent((int)member["agentid"])
                           );
                    }

                    // Add teamleads
                    if ((int)member["webroleid"] == 2)
                    {
                        // Rows whose webroleid is 2 are also put in teamleads, so such an agent
                        // appears in both dictionaries.
                        teamleads.Add(
                            (int)member["agentid"],
                            AgentController.GetCachedAgent((int)member["agentid"])
                        );
                    }
                }
            }

            Dictionary<int, TicketType> tts = TicketType(Utils.FixDbNull<int>(row["teamid"]));

            Team team = new Team(
                Utils.FixDbNull<int>(row["teamid"]),
                Utils.FixDbNull<string>(row["teamname"]),
                Utils.FixDbNull<string>(row["img"]),
                teamNameTranlations,
                Utils.FixDbNull<string>(row["color"]),
                tts,
                members,
                teamleads);

            return team;
        }

        /// <summary>
        /// With usecache true, a cache hit returns the shared cached Team instance itself; on a
        /// miss, or with usecache false, the team is built fresh from the database and is not
        /// stored in the cache. Returns null when neither the cache nor the table has the id.
        /// </summary>
        internal static Team CreateTeam(int teamid, bool usecache)
        {
            Team team = null;

            // Check cache before querying the Team from the database.
            if (usecache == true)
            {
                team = GetCachedTeam(teamid);
            }

            if (team == null)
            {
                // Load Team from database
                DataRow row = GetTeamQuery(teamid);
                if (row != null) { team = CreateTeam(row); }
            }

            return team;
        }

        /// <summary>
        /// Builds a Team for every team row and keys them by TeamID; if an id repeats, the first
        /// row is kept.
        /// </summary>
        internal static Dictionary<int, Team> DownloadTeams()
        {
            DataTable dt = GetAllTeamsQuery();

            Dictionary<int, Team> team = new Dictionary<int, Team>();
            foreach (DataRow row in dt.Rows)
            {
                GetMembersQuery((int)row["teamid"]);

                Team t = CreateTeam(row);
                if (team.ContainsKey(t.TeamID) == false)
                {
                    team.Add(t.TeamID, t);
                }
            }

            return team;
        }

        /// <summary>
        /// Builds the ticket type dictionary for one team from ticket types joined with their team
        /// links; the query turns a replacementid equal to the type's own id into NULL. A
        /// TicketType found in TicketTypeController's cache is used as is, and only ids missing
        /// from that cache are built from the query row.
        /// </summary>
        private static Dictionary<int, TicketType> TicketType(int teamid)
        {
            // Get all the Ticket Types that apply to this team.
            DataTable dtTT = DB.ExecuteDataset(@"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename, htbltickettypes.icon, htbltickettypes.agentid, CASE WHEN htbltickettypes.replacementid = htbltickettypes.tickettypeid THEN NULL ELSE htbltickettypes.replacementid END AS replacementid, htbltickettypes.timeworked,
                                CASE WHEN htbltickettypeteams.teamid IS NULL THEN 'false' ELSE htbltickettypes.enabled END AS enabled, htbltickettypes.ignoredefaultstate, 
                                htbltickettypes.initialdescription, htbltickettypes.extraticketoptions, htbltickettypes.initialpriority, htbltickettypes.addccusers 
								FROM htbltickettypes 
								LEFT JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid 
                                WHERE teamid = @id", true, DB.NewDBParameter("@id", teamid));

            Dictionary<int, TicketType> ticketTypes = new Dictionary<int, TicketType>();
            foreach (DataRow row in dtTT.Rows)
            {
                TicketType tt = TicketTypeController.GetCachedTicketType((int)row["tickettypeid"]);

                if (tt == null)
                {
                    tt = TicketTypeController._ToTicketType(row);
                }

                ticketTypes.Add(tt.TicketTypeID, tt);
            }

            return ticketTypes;
        }

        #region External Functions

        /// <summary>
        /// GetClonedCachedTeams
        /// Returns a complete list of all our Teams
        /// </summary>
        /// <returns>New copies of the Teams dictionary</returns>
        public static Dictionary<int, Team> GetClonedCachedTeams()
        {
            Dictionary<int, Team> teams = (Dictionary<int, Team>)CacheController.GetFromCache(CacheItem.Team);
            // When the cache holds no dictionary, an empty dictionary is returned.
            Dictionary<int, Team> clone_teams = new Dictionary<int, Team>();

            // Clone a copy of each so each request gets it's own cache item.
            if (teams != null)
            {
                // Cloning under Teams_lock keeps UpdateTeam and DeleteTeam from changing the
                // dictionary or a team's fields midway; the returned clones can then be changed
                // without touching the cache.
                lock (CacheController.GetFromCache(CacheItem.Teams_lock))
                {
                    foreach (Team t in teams.Values)
                    {
                        clone_teams.Add(t.TeamID, t.Clone());
                    }
                }
            }

            return clone_teams;
        }

        /// <summary>
        /// GetCachedTeams
        /// Returns a complete list of all our Teams
        /// </summary>
        /// <returns>A Dictionary of our Teams</returns>
        public static Dictionary<int, Team> GetCachedTeams()
        {
            // Returns the cached dictionary itself, not a copy, so changes callers make to it
            // change the cache; if nothing is cached, a new empty dictionary is returned instead.
            Dictionary<int, Team> team = (Dictionary<int, Team>)CacheController.GetFromCache(CacheItem.Team) ?? new Dictionary<int, Team>();
            return team;
        }
        /// <summary>
        /// GetCachedTeam - Used by the Controller to find a specific team
        /// </summary>
        /// <param name="teamID">Int of the Team ID</param>
        /// <returns>Team</returns>
        public static Team GetCachedTeam(int teamID)
        {
            // The lookup goes into the shared dictionary, so the Team returned is the cached
            // instance that every other caller also sees.
            Dictionary<int, Team> TeamDictionary = GetCachedTeams();

            if (TeamDictionary.ContainsKey(teamID))
            {
                return TeamDictionary[teamID];
            }

            return null;
        }

        /// <summary>
        /// Update our Team cache
        /// </summary>
        /// <param name="id">Team ID to be updated</param>
        /// <returns>The updated Team</returns>
        public static Team UpdateTeam(int id)
        {
            // Stays null when the team has no row in the table; the cache is then left as it is.
            Team t = null;
            Dictionary<int, Team> teams = GetCachedTeams();
            DataTable dt = DB.ExecuteDataset(@"SELECT htblteams.teamid, htblteams.color, htblteams.img, htblteams.teamname FROM htblteams 
                                                WHERE teamid = @p1",
                                                 true,
                                                 DB.NewDBParameter("@p1", id));

            if (dt.Rows.Count > 0)
            {
                // For a team already cached, its members, translations and ticket types are
                // queried first, outside the lock, and then the existing Team object is rewritten
                // in place, so holders of that instance see the new values while clones taken
                // earlier keep the old ones.
                if (teams.ContainsKey(id))
                {
                    DataTable dtMembers = GetMembersQuery(id);
                    Dictionary<int, Agent> members = new Dictionary<int, Agent>();
                    Dictionary<int, Agent> teamleads = new Dictionary<int, Agent>();

                    if (dtMembers != null)
                    {
                        foreach (DataRow member in dtMembers.Rows)
                        {
                            // Add members
                            if (!members.ContainsKey((int)member["agentid"]))
                            {
                                members.Add(
                                       (int)member["agentid"],
                                       AgentController.GetCachedAgent((int)member["agentid"])
                                   );
                            }

                            // Add teamleads
                            if ((int)member["webroleid"] == 2)
                            {
                                teamleads.Add(
                                    (int)member["agentid"],
                                    AgentController.GetCachedAgent((int)member["agentid"])
                                );
                            }
                        }
                    }

                    DataTable dttrans = GetTeamTranslationsQuery(id);

                    Dictionary<Language, string> trans = new Dictionary<Language, string>();
                    foreach (DataRow tran in dttrans.Rows)
                    {
                        if (tran["teamname"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)tran["teamname"]))
                        {
                            trans.Add((Language)tran["language"], (string)tran["teamname"]);
                        }
                    }

                    Dictionary<int, TicketType> tts = TicketType(id);
                    // All seven fields are assigned inside one lock, so a clone made under the
                    // same lock sees either the old or the new team, never a mix.
                    lock (CacheController.GetFromCache(CacheItem.Teams_lock))
                    {
                        t = teams[id];
                        t.Name = Utils.FixDbNull<string>(dt.Rows[0]["teamname"]);
                        t.Color = Utils.FixDbNull<string>(dt.Rows[0]["color"]);
                        t.Image = Utils.FixDbNull<string>(dt.Rows[0]["img"]);
                        t.Members = members;
                        t.Teamleads = teamleads;
                        t.TicketTypes = tts;
                        t.NameTranslations = trans;
                    }
                }
                else
                {
                    // A team not yet cached is built in full by CreateTeam and then inserted into
                    // the cached dictionary.
                    t = CreateTeam(dt.Rows[0]);
                    lock (CacheController.GetFromCache(CacheItem.Teams_lock))
                    {
                        teams[id] = t;
                    }
                }
            }

            return t;
        }

        /// <summary>
        /// Update all teams in our cache
        /// </summary>
        public static void UpdateAllTeams()
        {
            // Enumerates a cloned dictionary, so UpdateTeam can write to the cached one during the
            // loop without invalidating this enumeration. Only teams already in the cache are
            // refreshed; new rows in the table are not picked up here.
            Dictionary<int, Team> cached_teams = GetClonedCachedTeams();
            foreach (int id in cached_teams.Keys)
            {
                UpdateTeam(id);
            }
        }

        /// <summary>
        /// Update our cached teams and remove one
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Complete list of teams</returns>
        public static Dictionary<int, Team> DeleteTeam(int id)
        {
            // Removes the team from the cache only; no database call is made here. Returns the
            // cached dictionary itself after the removal.
            Dictionary<int, Team> teams = GetCachedTeams();
            lock (CacheController.GetFromCache(CacheItem.Teams_lock))
            {
                if (teams.ContainsKey(id))
                {
                    teams.Remove(id);
                }
            }

            return teams;
        }

        public static void PrintCachedTeams()
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<int, Team> tmpteam = GetClonedCachedTeams();
            foreach (Team t in tmpteam.Values)
            {
                sb.Append(t + "\n");
            }
        }
        #endregion
    }
}
