/*
 * Holds one team's display data (name, image, colour and per-language names) plus lookups of its
 * ticket types, members and team leads, each keyed by integer id. The constructor and Clone store
 * the passed dictionaries as they are, and GetNameTranslation picks a localized name with a
 * fallback. The three ShouldSerialize methods keep the ticket-type, member and team-lead
 * collections out of serialized output, while ToString still writes all of them as a text dump.
 */
using System.Collections.Generic;
using System.Linq;
using GARTATRO;
using System.Text;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    public class Team
    {
        public Team(int teamId, string name, string image, Dictionary<Language, string> nameTranslations, string color, Dictionary<int, TicketType> ticketTypes, Dictionary<int, Agent> members, Dictionary<int, Agent> teamleads)
        {
            this.TeamID = teamId;
            this.Name = name;
            this.Image = image;
            this.NameTranslations = nameTranslations;
            this.Color = color;
            this.TicketTypes = ticketTypes;
            this.Members = members;
            this.Teamleads = teamleads;
        }

        public int TeamID { get; set; }

        public string Name { get; set; }

        public string Image { get; set; }

        public Dictionary<Language, string> NameTranslations { get; set; }

        public string Color { get; set; }

        public Dictionary<int, TicketType> TicketTypes { get; set; }

        public Dictionary<int, Agent> Members { get; set; }

        public Dictionary<int, Agent> Teamleads { get; set; } 

        /// <summary>
        /// The clone gets the same dictionary instances, not copies, so adding or removing a member
        /// through the clone also changes this team's Members.
        /// </summary>
        public Team Clone()
        {
            Team tClone = new Team(this.TeamID, this.Name, this.Image, this.NameTranslations, this.Color, this.TicketTypes,
            this.Members, this.Teamleads);
            return tClone;
        }

        /// <summary>
        /// Uses the given language, or the current user's language when none is passed; a language
        /// with no entry in NameTranslations returns Name.
        /// </summary>
        public string GetNameTranslation(Language? lang = null)
        {
            Language l = lang ?? User.Current().Lang;
            if (this.NameTranslations.ContainsKey(l))
            {
                return this.NameTranslations[l];
            }
            return this.Name;
        }

        /// <summary>
        /// Returning false tells serializers that follow the ShouldSerialize naming convention to
        /// leave TicketTypes out; Members and Teamleads are handled the same way below.
        /// </summary>
        public bool ShouldSerializeTicketTypes()
        {
            return false;
        }

        /// <summary>
        /// All four dictionaries are enumerated, so none may be null here; each ticket type and
        /// agent is written through its own ToString, indented by a tab.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("*** Team ***  \n");
            sb.Append("TeamID : " + this.TeamID + "\n");
            sb.Append("Name : " + this.Name + "\n");
            sb.Append("Image : " + this.Image + "\n");
            sb.Append("Color : " + this.Color + "\n");
            sb.Append("NameTranslations : \n");
            foreach (KeyValuePair<Language, string> trans in this.NameTranslations)
            {
                sb.Append("\t" + trans.Key + " : " + trans.Value + "\n");	
            }
            sb.Append("TicketTypes : \n");
            foreach (TicketType tt in this.TicketTypes.Values)
            {
                sb.Append("\t" + tt + "\n");	
            }
            sb.Append("Members : \n");
            foreach (Agent u in this.Members.Values)
            {
                sb.Append("\t" + u + "\n");	
            }
            sb.Append("Teamleads : \n");
            foreach (Agent u in this.Teamleads.Values) {
            sb.Append("\t" + u + "\n"); }
            sb.Append("******   \n");
            return sb.ToString();
        }
        public bool ShouldSerializeMembers() {
            return false;
        }
        public bool ShouldSerializeTeamleads() {
            return false;
        }
    }
}
