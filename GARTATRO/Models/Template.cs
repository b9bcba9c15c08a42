/*
 * Holds a reusable text template with a name, body text, category, and per-language versions of
 * both name and text. Two lookup methods pick the entry for a requested language or the current
 * user's language, and fall back to the untranslated Name or Text.
 */
using System.Collections.Generic;
using GARTATRO;
using GARTATRO.Enums;

namespace GARTATRO.Models
{
    public class Template
    {
        public Template(int TemplateID, string Name, string Text, TemplateCategory Category, Dictionary<Language, string> NameTranslations, Dictionary<Language, string> TextTranslations)
        {
            this.TemplateID = TemplateID;
            this.Name = Name;
            this.Text = Text;
            this.Category = Category;
            this.NameTranslations = NameTranslations;
            this.TextTranslations = TextTranslations;
        }

        public int TemplateID { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }

        public TemplateCategory Category { get; set; }

        public Dictionary<Language, string> NameTranslations { get; set; }

        public Dictionary<Language, string> TextTranslations { get; set; }

        /// <summary>
        /// The copy shares the Category object and both translation dictionaries with this
        /// template.
        /// </summary>
        public Template Clone()
        {
            Template tClone = new Template(this.TemplateID, this.Name, this.Text,this.Category, this.NameTranslations, this.TextTranslations);
            return tClone;
        }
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
        /// Works like GetNameTranslation but against TextTranslations; for example, with one
        /// language in TextTranslations, asking for any other language returns Text unchanged.
        /// </summary>
        public string GetTextTranslation(Language? lang = null)
        {
            Language l = lang ?? User.Current().Lang;
            if (this.TextTranslations.ContainsKey(l))
            {
                return this.TextTranslations[l];
            }
            return this.Text;
        }

    }
}
