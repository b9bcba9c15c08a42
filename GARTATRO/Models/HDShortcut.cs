/*
 * Holds a shortcut record: ID, an int Code, a Key string, a default Effect text and per-Language
 * translations of that effect. GetEffectTranslation returns the translation for the requested or
 * current user's language, else Effect; Clone copies the fields but shares the translation
 * dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARTATRO.Enums;


namespace GARTATRO.Models{
	public class HDShortcut {
		
		private int _shortcutId; 
		private int _code;
		private string _key;
		private string _effect;
        private Dictionary<Language, string> _effectTranslations;
		
		public HDShortcut(int shortcutId, int code, string key, string effect, Dictionary<Language, string> effectTranslations) {
			ShortcutID = shortcutId;
			Code = code;
			Key = key;
			Effect = effect;
			EffectTranslations = effectTranslations;
		}
	
		public int ShortcutID { get => _shortcutId; set => _shortcutId = value; }
		/// <summary>
		/// Code and Key are stored independently; nothing here keeps them consistent.
		/// </summary>
		public int Code { get => _code; set => _code = value; }
		public string Key { get => _key; set => _key = value; }
		public string Effect { get => _effect; set => _effect = value; }
        public Dictionary<Language, string> EffectTranslations { get => _effectTranslations; set => _effectTranslations = value; }
		
		public HDShortcut Clone() {
			HDShortcut type = new HDShortcut(ShortcutID, Code, Key, Effect, EffectTranslations);
			return type;
		}
 
        /// <summary>
        /// Example: if EffectTranslations holds only one language and lang is another, the method
        /// returns Effect. With lang null, User.Current().Lang is used. EffectTranslations must be
        /// non-null.
        /// </summary>
        public string GetEffectTranslation(Language? lang = null) {
            Language l = (lang == null) ? User.Current().Lang : lang.GetValueOrDefault();
            if (EffectTranslations.ContainsKey(l)) {
                return EffectTranslations[l];
            }
            return Effect;
        }       
		
		public override string ToString() {
            StringBuilder sb = new StringBuilder("*** HDShortcut ***  \n");
            sb.Append("ShortcutID : " + ShortcutID + "\n");
            sb.Append("Code : " + Code + "\n");
            sb.Append("Key : " + Key + "\n");
            sb.Append("Effect : " + Effect + "\n");
            sb.Append("EffectTranslations : \n");
            // Each translation goes on its own tab-indented line as language : text.
            foreach (KeyValuePair<Language, string> et in EffectTranslations) {
                sb.Append("\t" + et.Key + " : " + et.Value + "\n");
            }
            sb.Append("******   \n");
            return sb.ToString();
        }
	}
}
