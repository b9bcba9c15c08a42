/*
 * Holds one user's calendar view settings: three lists of event type, agent and team IDs, and a
 * flag, all tied to a user ID.
 */
using System.Collections.Generic;
using System.Web;

namespace GARTATRO.Models
{
    public class CalendarSettings
	{
        private int _UserID;
        private List<int> _DisabledEventTypes;
        private List<int> _FilteredAgents;
        private List<int> _FilteredTeams;
        private bool _MyEventsOnly;

        /// <summary>
        /// The three lists are stored exactly as the caller passes them and are not copied, so
        /// later changes to those lists show here; null is accepted and kept.
        /// </summary>
        public CalendarSettings(int userId, List<int> disabledEventTypes, List<int> filteredAgents, List<int> filteredTeams, bool myEventsOnly)
        {
            UserID = userId;
            DisabledEventTypes = disabledEventTypes;
            FilteredAgents = filteredAgents;
            FilteredTeams = filteredTeams;
            MyEventsOnly = myEventsOnly;
        }

        public int UserID
        {
            get { return _UserID; }
            set { _UserID = value; }
        }
        public List<int> DisabledEventTypes
        {
            get { return _DisabledEventTypes; }
            set { _DisabledEventTypes = value; }
        }
        public List<int> FilteredAgents
        {
            get { return _FilteredAgents; }
            set { _FilteredAgents = value; }
        }
        public List<int> FilteredTeams
        {
            get { return _FilteredTeams; }
            set { _FilteredTeams = value; }
        }
        public bool MyEventsOnly
        {
            get { return _MyEventsOnly; }
            set { _MyEventsOnly = value; }
        }


    }
}
