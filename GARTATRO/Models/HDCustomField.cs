/*
 * Carries the definition of one custom field: identity, CustomFieldType, label, display and
 * validation flags, order index, parent ID, a free-form Data string, CustomFieldValue entries
 * keyed by int, and per-Language translations for name and label text. The two Get…Translation
 * methods look up the given language, or the language of User.Current() when none is passed, and
 * fall back to Name or LabelText. Clone copies scalar fields but shares every dictionary; ToString
 * dumps most fields plus translations and values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARTATRO.Enums;


namespace GARTATRO.Models{
	public class HDCustomField 
    {
		private int _hdCustomFieldId;
		private string _name;
		private CustomFieldType _type;
		private string _labelText;
		private bool _editable;
		private bool _showInOverview;
		private string _data;
		
		/// <summary>
		/// Placement, linking and requirement flags follow; Required and RequiredOnClosing are
		/// separate flags, and nothing here ties one to the other.
		/// </summary>
		private int _typeCustomFieldId;
		private int _orderIndex;
		private bool _linked;
		private bool _required;
		private bool _requiredOnClosing;
		private bool _agentsOnly;
		private int _parentId;
	    /// <summary>
	    /// Keyed by int; ToString ignores the keys and only walks the values.
	    /// </summary>
	    private Dictionary<int, CustomFieldValue> _values;
        private Dictionary<Language, string> _nameTranslations;
        private Dictionary<Language, string> _labelTextTranslations;

        /// <summary>
        /// Takes all seventeen members positionally, so callers must keep the argument order
        /// exactly; runs of same-typed arguments, such as the four consecutive bools from linked to
        /// agentsOnly, mean a swap still compiles.
        /// </summary>
        public HDCustomField(int hdCustomFieldId, string name, CustomFieldType type, string labelText, bool editable, bool showInOverview, string data, int typeCustomFieldId, int orderIndex, bool linked, bool required, bool requiredOnClosing, bool agentsOnly, int parentId, Dictionary<int, CustomFieldValue> values, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> labelTextTranslations) {
			HDCustomFieldID = hdCustomFieldId;
			Name = name;
			Type = type;
			LabelText = labelText;
			Editable = editable;
			ShowInOverview = showInOverview;
			Data = data;
			
			TypeCustomFieldID = typeCustomFieldId;
			OrderIndex = orderIndex;
			Linked = linked;
			Required = required;
            RequiredOnClosing = requiredOnClosing;
			AgentsOnly = agentsOnly;
            ParentID = parentId;
            Values = values;
            NameTranslations = nameTranslations;
            LabelTextTranslations = labelTextTranslations;
		}

        public int HDCustomFieldID { get => _hdCustomFieldId; set => _hdCustomFieldId = value; }
        public string Name { get => _name; set => _name = value; }
        public CustomFieldType Type { get => _type; set => _type = value; }
        public string LabelText { get => _labelText; set => _labelText = value; }
        public bool Editable { get => _editable; set => _editable = value; }
        public bool ShowInOverview { get => _showInOverview; set => _showInOverview = value; }
        public string Data { get => _data; set => _data = value; }
        public int TypeCustomFieldID { get => _typeCustomFieldId; set => _typeCustomFieldId = value; }
        public int OrderIndex { get => _orderIndex; set => _orderIndex = value; }
        public bool Linked { get => _linked; set => _linked = value; }
        public bool Required { get => _required; set => _required = value; }
        public bool RequiredOnClosing { get => _requiredOnClosing; set => _requiredOnClosing = value; }
        public bool AgentsOnly { get => _agentsOnly; set => _agentsOnly = value; }
        public int ParentID { get => _parentId; set => _parentId = value; }
        public Dictionary<int, CustomFieldValue> Values { get => _values; set => _values = value; }
        public Dictionary<Language, string> NameTranslations { get => _nameTranslations; set => _nameTranslations = value; }
        public Dictionary<Language, string> LabelTextTranslations { get => _labelTextTranslations; set => _labelTextTranslations = value; }


        /// <summary>
        /// Shallow copy: Values, NameTranslations and LabelTextTranslations are the same dictionary
        /// instances, so edits to values or translations on either object show on both, and the
        /// CustomFieldValue objects are shared too.
        /// </summary>
        public HDCustomField Clone() {
            HDCustomField cf = new HDCustomField(HDCustomFieldID, Name, Type, LabelText, Editable, ShowInOverview, Data, TypeCustomFieldID, OrderIndex, Linked, Required, RequiredOnClosing, AgentsOnly, ParentID, Values, NameTranslations, LabelTextTranslations);
            return cf;
        }
        
        /// <summary>
        /// Resolves the name for lang, or for the current user's language when lang is null; a
        /// missing key returns Name. NameTranslations must be non-null.
        /// </summary>
        public string GetNameTranslation(Language? lang = null) {
            Language l = (lang == null) ? User.Current().Lang : lang.GetValueOrDefault();
            if (NameTranslations.ContainsKey(l)) {
                return NameTranslations[l];
            }
            return Name;
        }

        /// <summary>
        /// Same lookup as GetNameTranslation but against LabelTextTranslations, falling back to
        /// LabelText; a field with only one label translation returns LabelText for every other
        /// language.
        /// </summary>
        public string GetLabelTextTranslation(Language? lang = null) {
            Language l = (lang == null) ? User.Current().Lang : lang.GetValueOrDefault();
            if (LabelTextTranslations.ContainsKey(l)) {
                return LabelTextTranslations[l];
            }
            return LabelText;
        }

        /// <summary>
        /// Multi-line debug dump; bools print as True/False, and Type prints through the enum's
        /// ToString.
        /// </summary>
        public override string ToString() {
            StringBuilder sb = new StringBuilder("*** HDCustomField ***   \n");
            sb.Append("HDCustomFieldID : " + HDCustomFieldID + "\n");
            sb.Append("Name : " + Name + "\n");
            sb.Append("Type : " + Type + "\n");
            sb.Append("LabelText : " + LabelText + "\n");
            sb.Append("Editable : " + Editable + "\n");
            sb.Append("ShowInOverview : " + ShowInOverview + " \n");
            sb.Append("Data : " + Data + " \n");
            sb.Append("OrderIndex : " + OrderIndex + " \n");
            sb.Append("Linked : " + Linked + " \n");
            sb.Append("Required : " + Required + " \n");
            sb.Append("AgentsOnly : " + AgentsOnly + " \n");
            sb.Append("ParentID : " + ParentID + " \n");
            sb.Append("NameTranslations : \n");
            foreach (KeyValuePair<Language, string> nt in NameTranslations) {
                sb.Append("\t" + nt.Key + " : " + nt.Value + "\n");
            }
            sb.Append("LabelTextTranslations : \n");
            foreach (KeyValuePair<Language, string> ltt in LabelTextTranslations) {
                sb.Append("\t" + ltt.Key + " : " + ltt.Value + "\n");
            }

            sb.Append("Values : \n");
            // Walks Values.Values, so the int keys are not printed, and each entry contributes its
            // own ToString. Values and both translation dictionaries must be non-null for this
            // method to complete.
            foreach (CustomFieldValue cfv in Values.Values) {
                sb.Append("\t " + cfv + "\n");
            }

            sb.Append("******   \n");
            return sb.ToString();
        }
    }
}
