/*
 * Holds a source record: ID, default name, an icon string, a default description and separate
 * per-Language dictionaries for name and description translations. Each Get…Translation method
 * looks up the given language, or User.Current()'s language when none is passed, and falls back to
 * the untranslated string when the key is absent. Clone copies the scalar fields but shares both
 * dictionaries, and ToString lists every field and translation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARTATRO.Enums;


namespace GARTATRO.Models{
	public class HDSource 
    {
		private int _sourceId;
		private string _name;
		private string _icon;
		private string _description;
		private Dictionary<Language, string> _nameTranslations;
		private Dictionary<Language, string> _descriptionTranslations;
		
		/// <summary>
		/// Stores the dictionaries by reference, without copying or null checks; both must be
		/// non-null before any translation method or ToString is called.
		/// </summary>
		public HDSource(int sourceId, string name, string icon, string description, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> descriptionTranslations) {
			SourceID = sourceId;
			Name = name;
			Icon = icon;
			Description = description;
			NameTranslations = nameTranslations;
			DescriptionTranslations = descriptionTranslations;
		}
	
		public int SourceID { get => _sourceId; set => _sourceId = value; }
		public string Name { get => _name; set => _name = value; }
		public string Icon { get => _icon; set => _icon = value; }
		public string Description { get => _description; set => _description = value; }
        public Dictionary<Language, string> NameTranslations { get => _nameTranslations; set => _nameTranslations = value; }
        public Dictionary<Language, string> DescriptionTranslations { get => _descriptionTranslations; set => _descriptionTranslations = value; }
		
		
		/// <summary>
		/// Shallow copy: editing a translation on the clone also edits the original's dictionary.
		/// </summary>
		public HDSource Clone() {
			HDSource type = new HDSource(SourceID, Name, Icon, Description, NameTranslations, DescriptionTranslations);
			return type;
		}
		
        public string GetNameTranslation(Language? lang = null) {
            Language l = (lang == null) ? User.Current().Lang : lang.GetValueOrDefault();
            if (NameTranslations.ContainsKey(l)) {
                return NameTranslations[l];
            }
            return Name;
        }
        /// <summary>
        /// Independent of GetNameTranslation: a language may have a translated name but no
        /// translated description, in which case this returns Description.
        /// </summary>
        public string GetDescriptionTranslation(Language? lang = null) {
            Language l = (lang == null) ? User.Current().Lang : lang.GetValueOrDefault();
            if (DescriptionTranslations.ContainsKey(l)) {
                return DescriptionTranslations[l];
            }
            return Description;
        }

        public override string ToString() {
            StringBuilder sb = new StringBuilder("*** HDSource ***  \n");
            sb.Append("SourceID : " + SourceID + "\n");
            sb.Append("Name : " + Name + "\n");
            sb.Append("Icon : " + Icon + "\n");
            sb.Append("Description : " + Description + "\n");
            sb.Append("NameTranslations : \n");
            foreach (KeyValuePair<Language, string> nt in NameTranslations) {
                sb.Append("\t" + nt.Key + " : " + nt.Value + "\n");
            }
            sb.Append("DescriptionTranslations : \n");
            // Name translations print before description translations, each under its own heading.
            foreach (KeyValuePair<Language, string> dtt in DescriptionTranslations) {
                sb.Append("\t" + dtt.Key + " : " + dtt.Value + "\n");
            }
            sb.Append("******   \n");
            return sb.ToString();
        }
    }
}
