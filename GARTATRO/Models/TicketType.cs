/*
 * Describes a ticket type: display settings, assignment ids, on/off flags, option values, its
 * custom fields keyed by integer id, and per-language names. Clone passes the same values and
 * dictionary instances into the constructor. GetNameTranslation resolves a localized name with a
 * fallback to Name, and ToString writes a multi-line dump of the scalar settings and the
 * translations.
 */
using System.Collections.Generic;
using System.Linq;
using GARTATRO;
using System.Text;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    public class TicketType
    {
        /// <summary>
        /// Parameters are assigned one-to-one to the matching properties; both dictionaries are
        /// stored as given, not copied, so later changes the caller makes to them show through this
        /// object.
        /// </summary>
        public TicketType(int ticketTypeId, string name, string color, string icon, int agentId, int replacementId, bool enabled, bool ignoreDefaultState, Dictionary<int, HDCustomField> customFields, int initialdescription, int extraticketoptions, bool timeWorked, bool initialpriority, bool addccusers, Dictionary<Language, string> nameTranslations)
        {
            this.TicketTypeID = ticketTypeId;
            this.Name = name;
            this.Color = color;
            this.Icon = icon;
            this.AgentID = agentId;
            this.ReplacementID = replacementId;
            this.Enabled = enabled;
            this.IgnoreDefaultState = ignoreDefaultState;
            this.CustomFields = customFields;
            this.Initialdescription = initialdescription;
            this.Extraticketoptions = extraticketoptions;
            this.TimeWorked = timeWorked;
            this.Initialpriority = initialpriority;
            this.Addccusers = addccusers;
            this.NameTranslations = nameTranslations;
        }

        public int TicketTypeID { get; set; }

        public string Name { get; set; }

        public string Color { get; set; }

        public string Icon { get; set; }

        public int AgentID { get; set; }

        public int ReplacementID { get; set; }

        public bool Enabled { get; set; }

        public bool IgnoreDefaultState { get; set; }

        public Dictionary<int, HDCustomField> CustomFields { get; set; }

        public int Initialdescription { get; set; }

        public int Extraticketoptions { get; set; }

        public bool TimeWorked { get; set; }

        public bool Initialpriority { get; set; }

        public bool Addccusers { get; set; }

        public Dictionary<Language, string> NameTranslations { get; set; }

        /// <summary>
        /// The arguments follow the constructor's parameter order exactly; because neighbours share
        /// types (four ints, five bools), swapping two of them would still compile. The clone
        /// shares CustomFields and NameTranslations with this instance.
        /// </summary>
        public TicketType Clone()
        {
            TicketType ttClone = new TicketType(this.TicketTypeID, this.Name, this.Color, this.Icon, this.AgentID, this.ReplacementID,
            this.Enabled, this.IgnoreDefaultState, this.CustomFields, this.Initialdescription, this.Extraticketoptions, this.TimeWorked, this.Initialpriority,
            this.Addccusers,this.NameTranslations);
            return ttClone;
        }

        /// <summary>
        /// An explicit language wins; otherwise the current user's language is used, and a language
        /// missing from NameTranslations yields Name.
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
        /// CustomFields are not written, only the scalar properties and each translation as a
        /// tab-indented "language : name" line; NameTranslations must be non-null or the loop
        /// throws.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("*** TicketType ***  \n");
            sb.Append("TicketTypeID : " + this.TicketTypeID + "\n");
            sb.Append("Name : " + this.Name + "\n");
            sb.Append("Color : " + this.Color + "\n");
            sb.Append("Icon : " + this.Icon + "\n");
            sb.Append("AgentID : " + this.AgentID + "\n");
            sb.Append("ReplacementID : " + this.ReplacementID + "\n");
            sb.Append("Enabled : " + this.Enabled + "\n");
            sb.Append("IgnoreDefaultState : " + this.IgnoreDefaultState + "\n");
            sb.Append("Initialdescription : " + this.Initialdescription + "\n");
            sb.Append("Extraticketoptions : " + this.Extraticketoptions + "\n");
            sb.Append("TimeWorked : " + this.TimeWorked + "\n");
            sb.Append("Initialpriority : " + this.Initialpriority + "\n");
            sb.Append("Addccusers : " + this.Addccusers + "\n");
            sb.Append("NameTranslations : \n");
            foreach (KeyValuePair<Language, string> trans in this.NameTranslations)
            {
                sb.Append("\t" + trans.Key + " : " + trans.Value + "\n");	
            }
            sb.Append("******   \n");
            return sb.ToString();
        }

    }
}
