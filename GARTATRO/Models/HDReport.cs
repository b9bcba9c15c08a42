/*
 * Holds a report definition: ID, default title, a query string, a Builtin flag and per-Language
 * title translations. GetTitleTranslation picks the title for a given or current-user language,
 * with Title as the fallback; Clone and ToString work over the same properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GARTATRO.Enums;


namespace GARTATRO.Models{
	public class HDReport {
		private int _reportId;
		private string _title;
		private string _query;
		private bool _builtin;
		private Dictionary<Language, string> _titleTranslations;
		
		public HDReport(int reportId, string title, string query, bool builtin, Dictionary<Language, string> titleTranslations) {
			ReportID = reportId;
			Title = title;
			Query = query;
			Builtin = builtin;
			TitleTranslations = titleTranslations;
		}
	
		public int ReportID { get => _reportId; set => _reportId = value; }
		public string Title { get => _title; set => _title = value; }
		public string Query { get => _query; set => _query = value; }
		public bool Builtin { get => _builtin; set => _builtin = value; }
        public Dictionary<Language, string> TitleTranslations { get => _titleTranslations; set => _titleTranslations = value; }
		
		/// <summary>
		/// Shallow copy that shares the TitleTranslations dictionary with the original.
		/// </summary>
		public HDReport Clone() {
			HDReport type = new HDReport(ReportID, Title, Query, Builtin, TitleTranslations);
			return type;
		}
 
        /// <summary>
        /// With lang null the language comes from User.Current(); for example, a report whose
        /// dictionary lacks that language returns Title. TitleTranslations must be non-null.
        /// </summary>
        public string GetTitleTranslation(Language? lang = null) {
            Language l = (lang == null) ? User.Current().Lang : lang.GetValueOrDefault();
            if (TitleTranslations.ContainsKey(l)) {
                return TitleTranslations[l];
            }
            return Title;
        }       
		
		public override string ToString() {
            StringBuilder sb = new StringBuilder("*** HDReport ***  \n");
            sb.Append("ReportID : " + ReportID + "\n");
            sb.Append("Title : " + Title + "\n");
            // Query is printed verbatim, so the dump contains the full query text.
            sb.Append("Query : " + Query + "\n");
            sb.Append("Builtin : " + Builtin + "\n");
            sb.Append("TitleTranslations : \n");
            foreach (KeyValuePair<Language, string> tt in TitleTranslations) {
                sb.Append("\t" + tt.Key + " : " + tt.Value + "\n");
            }
            sb.Append("******   \n");
            return sb.ToString();
        }
	}
}
