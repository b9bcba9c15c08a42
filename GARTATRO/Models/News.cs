/*
 * Holds one news entry with a numeric type, an enabled flag, and a text and a description, each
 * with per-language translations. Both Get...Translation methods pick the language the same way:
 * an explicit argument, or else the current user's language. Each then falls back to its
 * untranslated field. Clone and ToString cover all seven constructor values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.Models {

  public class News {
    public News(int newsId, int type, string text, string description, bool enabled, Dictionary<Language, string> descriptionTranslations, Dictionary<Language, string> textTranslations) {
      NewsID = newsId;
      Type = type;
      Text = text;
      Description = description;
      Enabled = enabled;
      DescriptionTranslations = descriptionTranslations;
      TextTranslations = textTranslations;
    }

    public int NewsID { get; set; }
    public int Type { get; set; }
    public string Text { get; set; }
    public string Description { get; set; }
    public bool Enabled { get; set; }
    public Dictionary<Language, string> DescriptionTranslations { get; set; }
    public Dictionary<Language, string> TextTranslations { get; set; }

    /// <summary>
    /// Shallow copy: both translation dictionaries are shared with the original, so editing one
    /// through the clone edits both.
    /// </summary>
    public News Clone() {
      var clone = new News(NewsID, Type, Text, Description, Enabled, DescriptionTranslations, TextTranslations);
      return clone;
    }

    /// <summary>
    /// Example: DescriptionTranslations holds only an English entry, lang is null and the current
    /// user's Lang is English, so that entry is returned. Any other language returns Description.
    /// </summary>
    public string GetDescriptionTranslation(Language? lang = null) {
      Language l = lang ?? User.Current().Lang;
      if (DescriptionTranslations.ContainsKey(l)) {
        return DescriptionTranslations[l];
      }
      return Description;
    }

    /// <summary>
    /// Same lookup over TextTranslations with Text as the fallback; a null TextTranslations throws.
    /// </summary>
    public string GetTextTranslation(Language? lang = null) {
      Language l = lang ?? User.Current().Lang;
      if (TextTranslations.ContainsKey(l)) {
        return TextTranslations[l];
      }
      return Text;
    }

    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Format("*** News ***  \n"));
      sb.Append("NewsID : " + this.NewsID + "\n");
      sb.Append("Type : " + this.Type + "\n");
      sb.Append("Text : " + this.Text + "\n");
      sb.Append("Description : " + this.Description + "\n");
      sb.Append("Enabled : " + this.Enabled + "\n");
      sb.Append("DescriptionTranslations : \n");
      foreach (KeyValuePair<Language, string> pair in DescriptionTranslations) {
        sb.Append("\t" + pair.Key + " : " + pair.Value + "\n");
      }
      sb.Append("TextTranslations : \n");
      foreach (KeyValuePair<Language, string> pair in TextTranslations) {
        sb.Append("\t" + pair.Key + " : " + pair.Value + "\n");
      }
      sb.Append("******   \n");
      return sb.ToString();
    }
  }
}
