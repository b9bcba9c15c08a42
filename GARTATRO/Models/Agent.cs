/*
 * Holds one agent's ID, active flag and linked Client, and works out the agent's teams on demand
 * from the team set that TeamController provides. No team data is stored here, so each read of
 * Teams scans the whole team set again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;

namespace GARTATRO.Models
{
    public class Agent
    {
        private int _AgentID;
        private bool _Active;
        private Client _Client;

        public Agent(int agentid, bool active, Client client)
        {
            this.AgentID = agentid;
            this.Active = active;
            this.Client = client;
        }

        public int AgentID
        {
            get { return this._AgentID; }
            set { this._AgentID = value; }
        }

        public bool Active
        {
            get { return this._Active; }
            set { this._Active = value; }
        }

        public Client Client
        {
            get { return this._Client; }
            set { this._Client = value; }
        }



        /// <summary>
        /// Builds a new dictionary on every read, keyed by TeamID, holding each team whose Members
        /// has this AgentID as a key; an agent in no team gets an empty dictionary, and Add throws
        /// ArgumentException if two teams share a TeamID.
        /// </summary>
        public Dictionary<int, Team> Teams
        {
            get
            {
                Dictionary<int, Team> result = new Dictionary<int, Team>();
                Dictionary<int,Team> allTeams = TeamController.GetClonedCachedTeams();

                foreach(Team t in allTeams.Values)
                {
                    if(t.Members.ContainsKey(this.AgentID))
                    {
                        result.Add(t.TeamID,t);
                    }
                }
                return result;
            }
        }
        /// <summary>
        /// Copies the ID and flag but passes on the same Client object, so edits to the clone's
        /// Client also show in the original.
        /// </summary>
        public Agent Clone() {
            Agent r = new Agent(this.AgentID,
                this.Active,
                this.Client);
    
            return r;
        }

        public override string ToString() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder("*** Agent ***   \n");
            sb.Append("AgentID : " + this.AgentID+ "\n");
            sb.Append("Active : " + this.Active+ "\n");
            sb.Append("Client : \n" + this.Client);
            sb.Append("******   \n");
            return sb.ToString();
        }
    }
}
