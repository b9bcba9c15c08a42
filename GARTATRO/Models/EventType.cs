/*
 * Describes an event type with an ID, a default name, availability and default flags, a color
 * string and per-Language name translations. GetNameTranslation looks up a display name in the
 * translation dictionary and falls back to Name; when no language is passed it uses the language
 * of User.Current(). Clone and ToString work over the same properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARTATRO.Enums;


namespace GARTATRO.Models{
	public class EventType {

		private int _eventTypeId;

		private string _name;
		private bool _isAgentAvailable;
		private bool _isDefault;
		private string _color;
        private Dictionary<Language, string> _nameTranslations;
		
		public EventType(int eventTypeId, string name, bool isAgentAvailable, bool isDefault, string color, Dictionary<Language, string> nameTranslations) {
			EventTypeID = eventTypeId;
			Name = name;
			IsAgentAvailable = isAgentAvailable;
			IsDefault = isDefault;
			Color = color;
			NameTranslations = nameTranslations;
		}
	
		public int EventTypeID { get => _eventTypeId; set => _eventTypeId = value; }
		public string Name { get => _name; set => _name = value; }
		public bool IsAgentAvailable { get => _isAgentAvailable; set => _isAgentAvailable = value; }
		public bool IsDefault { get => _isDefault; set => _isDefault = value; }
		public string Color { get => _color; set => _color = value; }
        public Dictionary<Language, string> NameTranslations { get => _nameTranslations; set => _nameTranslations = value; }
		
		
		/// <summary>
		/// Shallow copy: the NameTranslations dictionary is shared, so adding or changing a
		/// translation on the clone also changes the original.
		/// </summary>
		public EventType Clone() {
			EventType em = new EventType(EventTypeID, Name, IsAgentAvailable, IsDefault, Color, NameTranslations);
			return em;
		}
		
        /// <summary>
        /// NameTranslations must be non-null. Example: with translations for only one language,
        /// asking for any other language returns Name unchanged.
        /// </summary>
        public string GetNameTranslation(Language? lang = null) {
            // lang is known to be non-null in the else branch, so GetValueOrDefault just unwraps
            // it.
            Language l = (lang == null) ? User.Current().Lang : lang.GetValueOrDefault();
            if (NameTranslations.ContainsKey(l)) {
                return NameTranslations[l];
            }
            return Name;
        }

		public override string ToString() {
            StringBuilder sb = new StringBuilder("*** EventType ***   \n");
            sb.Append("EventTypeID : " + EventTypeID + "\n");
            sb.Append("Name : " + Name + "\n");
            sb.Append("IsAgentAvailable : " + IsAgentAvailable + "\n");
            sb.Append("IsDefault : " + IsDefault + "\n");
            sb.Append("Color : " + Color + "\n");
            sb.Append("NameTranslations : \n");
            foreach (KeyValuePair<Language, string> nt in NameTranslations) {
                sb.Append("\t" + nt.Key + " : " + nt.Value + "\n");
            }
            sb.Append("******   \n");
            return sb.ToString();
        }
	}
}
