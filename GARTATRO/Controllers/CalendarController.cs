/*
 * Reads and writes each user's calendar filter settings in htblcalendarsettings, where rows are
 * keyed by userid. GetUserCalendarSettings loads the row, or null when there is none, and
 * CreateCalendarSettings turns its comma-separated ID strings and flag into a CalendarSettings
 * object. Each Change method upserts a single column, using UPDATE when a row exists and INSERT
 * otherwise, then copies the same value onto User.Current().CalendarSettings so the in-memory
 * settings match what was stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class CalendarController
    {        
        /// <summary>
        /// Returns the first matching settings row, or null when the user has none yet;
        /// CreateCalendarSettings accepts that null and falls back to defaults.
        /// </summary>
        public static DataRow LoadUserCalendarSettings(int userID)
        {
            DataTable dtFavs = DB.ExecuteDataset("SELECT * FROM htblcalendarsettings WHERE userid = @userid", true,
                DB.NewDBParameter("@userid", userID));
            if (dtFavs.Rows.Count > 0)
            {
                DataRow row = dtFavs.Rows[0];
                return row;
            }
            return null;
        }
        /// <summary>
        /// With a null row or DBNull columns, the filters become empty lists and MyEventsOnly
        /// becomes false. MyEventFilter is cast straight to bool, so a non-null value must come
        /// back as a boolean column.
        /// </summary>
        public static GARTATRO.Models.CalendarSettings CreateCalendarSettings(int userID, System.Data.DataRow data)
         {
            string evenTypeFilter = ((data != null && data["EventTypeFilter"] != DBNull.Value) ? (string)data["EventTypeFilter"] : "");
            string agentFilter = ((data != null && data["AgentFilter"] != DBNull.Value) ? (string)data["AgentFilter"] : "");
            string teamFilter = ((data != null && data["TeamFilter"] != DBNull.Value) ? (string)data["TeamFilter"] : "");
            bool myEvents = (data != null && data["MyEventFilter"] != DBNull.Value ? (bool)data["MyEventFilter"] : false);
            List<int> disabled = new List<int>();
            // Entries that don't parse are dropped rather than failing: "3,x,,7" gives [3, 7].
            // int.TryParse allows surrounding spaces by default, so "3, 4" gives [3, 4].
            if (!string.IsNullOrWhiteSpace(evenTypeFilter))
                disabled = evenTypeFilter.Split(',').Where(id => int.TryParse(id, out _)).Select(int.Parse).ToList();

            List<int> agentIDs = new List<int>();
            if (!string.IsNullOrWhiteSpace(agentFilter))
                agentIDs = agentFilter.Split(',').Where(id => int.TryParse(id, out _)).Select(int.Parse).ToList();

            List<int> teamIDs = new List<int>();
            if (!string.IsNullOrWhiteSpace(teamFilter))
                teamIDs = teamFilter.Split(',').Where(id => int.TryParse(id, out _)).Select(int.Parse).ToList();

            return new GARTATRO.Models.CalendarSettings(userID, disabled, agentIDs, teamIDs, myEvents);
        }
        public static GARTATRO.Models.CalendarSettings GetUserCalendarSettings(int userID)
        {
            DataRow row = LoadUserCalendarSettings(userID);
            return CreateCalendarSettings(userID, row);
        }

        /// <summary>
        /// A null argument is stored as an empty string, which CreateCalendarSettings later reads
        /// back as no disabled types.
        /// </summary>
        public static void ChangeEventTypeFilter(int userID, string disabledIDs)
        {
            disabledIDs = disabledIDs ?? "";
            // An INSERT creates the row with only UserID and this column set, so the other filter
            // columns keep their database defaults until their own Change method runs.
            bool exists = DB.ExecuteDataset("SELECT * FROM htblcalendarsettings WHERE userid = @userid", DB.NewDBParameter("@userid", userID)).Rows.Count != 0;
            if (exists)
                DB.ExecuteNonQuery("UPDATE htblcalendarsettings SET EventTypeFilter=@EventTypeFilter WHERE UserID=@userid",
                        DB.NewDBParameter("@userid", userID),
                        DB.NewDBParameter("@EventTypeFilter", disabledIDs));
            else
                DB.ExecuteNonQuery("INSERT htblcalendarsettings (UserID, EventTypeFilter) VALUES (@userid, @EventTypeFilter)",
                        DB.NewDBParameter("@userid", userID),
                        DB.NewDBParameter("@EventTypeFilter", disabledIDs));

            List<int> disabled = new List<int>();
            if (!string.IsNullOrWhiteSpace(disabledIDs))
                disabled = disabledIDs.Split(',').Where(id => int.TryParse(id, out _)).Select(int.Parse).ToList();
            // Parses with the same rules as CreateCalendarSettings so that the cached list matches
            // what a fresh load would produce. It updates the settings of User.Current(), not the
            // settings looked up by userID.
            User.Current().CalendarSettings.DisabledEventTypes = disabled;
        }
        /// <summary>
        /// Upserts the same way as ChangeEventTypeFilter, but for AgentFilter, and a null argument
        /// is stored as an empty string.
        /// </summary>
        public static void ChangeAgentFilter(int userID, string agentIDs)
        {
            agentIDs = agentIDs ?? "";
            bool exists = DB.ExecuteDataset("SELECT * FROM htblcalendarsettings WHERE userid = @userid", DB.NewDBParameter("@userid", userID)).Rows.Count != 0;
            if (exists)
                DB.ExecuteNonQuery("UPDATE htblcalendarsettings SET AgentFilter=@AgentFilter WHERE UserID=@userid",
                        DB.NewDBParameter("@userid", userID),
                        DB.NewDBParameter("@AgentFilter", agentIDs));
            else
                DB.ExecuteNonQuery("INSERT htblcalendarsettings (UserID, AgentFilter) VALUES (@userid, @AgentFilter)",
                        DB.NewDBParameter("@userid", userID),
                        DB.NewDBParameter("@AgentFilter", agentIDs));

            List<int> agents = new List<int>();
            if (!string.IsNullOrWhiteSpace(agentIDs))
                agents = agentIDs.Split(',').Where(id => int.TryParse(id, out _)).Select(int.Parse).ToList();
            User.Current().CalendarSettings.FilteredAgents = agents;
        }
        /// <summary>
        /// Upserts the same way as ChangeEventTypeFilter, but for TeamFilter, and a null argument
        /// is stored as an empty string.
        /// </summary>
        public static void ChangeTeamFilter(int userID, string teamIDs)
        {
            teamIDs = teamIDs ?? "";
            bool exists = DB.ExecuteDataset("SELECT * FROM htblcalendarsettings WHERE userid = @userid", DB.NewDBParameter("@userid", userID)).Rows.Count != 0;
            if (exists)
                DB.ExecuteNonQuery("UPDATE htblcalendarsettings SET TeamFilter=@TeamFilter WHERE UserID=@userid",
                        DB.NewDBParameter("@userid", userID),
                        DB.NewDBParameter("@TeamFilter", teamIDs));
            else
                DB.ExecuteNonQuery("INSERT htblcalendarsettings (UserID, TeamFilter) VALUES (@userid, @TeamFilter)",
                        DB.NewDBParameter("@userid", userID),
                        DB.NewDBParameter("@TeamFilter", teamIDs));

            List<int> teams = new List<int>();
            if (!string.IsNullOrWhiteSpace(teamIDs))
                teams = teamIDs.Split(',').Where(id => int.TryParse(id, out _)).Select(int.Parse).ToList();
            User.Current().CalendarSettings.FilteredTeams = teams;
        }
        /// <summary>
        /// The flag is written as a bool parameter and needs no null handling, which is unlike the
        /// string filters.
        /// </summary>
        public static void ChangeMyEventsFilter(int userID, bool myEventsOnly)
        {
            bool exists = DB.ExecuteDataset("SELECT * FROM htblcalendarsettings WHERE userid = @userid", DB.NewDBParameter("@userid", userID)).Rows.Count != 0;
            if (exists)
                DB.ExecuteNonQuery("UPDATE htblcalendarsettings SET MyEventFilter=@MyEventFilter WHERE UserID=@userid",
                        DB.NewDBParameter("@userid", userID),
                        DB.NewDBParameter("@MyEventFilter", myEventsOnly));
            else
                DB.ExecuteNonQuery("INSERT htblcalendarsettings (UserID, MyEventFilter) VALUES (@userid, @MyEventFilter)",
                        DB.NewDBParameter("@userid", userID),
                        DB.NewDBParameter("@MyEventFilter", myEventsOnly));

            User.Current().CalendarSettings.MyEventsOnly = myEventsOnly;
        }
    }
}
