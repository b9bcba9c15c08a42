/*
 * Holds one knowledge-base article with its category, audit ids and per-language name and message
 * texts. Three constructors fill different subsets of the properties and leave the rest at their
 * defaults, and Clone copies through the full one. GetNameTranslation and GetMessageTranslation
 * pick the text for a given language. They fall back first to the current user's language and then
 * to the untranslated Name or Message. The message text is also passed through
 * KBArticleController.ParseInlineAttachments. ToString writes every field and both translation
 * maps as a multi-line dump.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.Models {
  public class KBArticle {

    /// <summary>
    /// Sets all fifteen properties one-to-one, which is what lets Clone reproduce the article field
    /// for field.
    /// </summary>
    public KBArticle(int kbArticleId, string message, int attachementId, string name, string type, int sortOrder, DateTime added, KBCategory category, string highlight, string highlightname, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> messageTranslations, DateTime altered, int createdby, int alteredby) {
      KBArticleID = kbArticleId;
      Message = message;
      AttachementID = attachementId;
      Name = name;
      Type = type;
      SortOrder = sortOrder;
      Added = added;
      Category = category;
      Highlight = highlight;
      HighlightName = highlightname;
      NameTranslations = nameTranslations;
      MessageTranslations = messageTranslations;
      Altered = altered;
      CreatedBy = createdby;
      AlteredBy = alteredby;
    }

    // A much reduced constructor
    public KBArticle(int kbArticleId, string message, string name, int sortOrder, DateTime added, KBCategory category, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> messageTranslations, DateTime altered, int createdby, int alteredby) {
      // AttachementID stays 0 and Type, Highlight and HighlightName stay null for articles built
      // this way.
      KBArticleID = kbArticleId;
      Message = message;
      Name = name;
      SortOrder = sortOrder;
      Added = added;
      Category = category;
      NameTranslations = nameTranslations;
      MessageTranslations = messageTranslations;
      Altered = altered;
      CreatedBy = createdby;
      AlteredBy = alteredby;
    }

    // a reduced constructor 
    public KBArticle(KBCategory category, int kbArticleId, string message, string name, string highlight, string highlightname, Dictionary<Language, string> nameTranslations, Dictionary<Language, string> messageTranslations) {
      // Added and Altered stay DateTime.MinValue, and SortOrder, AttachementID, CreatedBy and
      // AlteredBy stay 0, so callers using this overload must not rely on those fields.
      KBArticleID = kbArticleId;
      Message = message;
      Name = name;
      Category = category;
      Highlight = highlight;
      HighlightName = highlightname;
      NameTranslations = nameTranslations;
      MessageTranslations = messageTranslations;
    }


    public int KBArticleID { get; set; }
    public string Message { get; set; }
    public int AttachementID { get; set; }
    public string Name { get; set; }
    public string Type { get; set; }
    public int SortOrder { get; set; }
    public DateTime Added { get; set; }
    public KBCategory Category { get; set; }
    public string Highlight { get; set; }
    public string HighlightName { get; set; }
    public Dictionary<Language, string> NameTranslations { get; set; }
    public Dictionary<Language, string> MessageTranslations { get; set; }

    public DateTime Altered { get; set; }
    public int CreatedBy { get; set; }
    public int AlteredBy { get; set; }
    
    /// <summary>
    /// Shallow copy: the clone shares the same Category object and the same two translation
    /// dictionaries, so editing a translation through either instance changes both; only the scalar
    /// and string fields are independent.
    /// </summary>
    public KBArticle Clone() {
      var clone = new KBArticle(KBArticleID, Message, AttachementID, Name, Type, SortOrder, Added, Category, Highlight, HighlightName, NameTranslations, MessageTranslations, Altered, CreatedBy, AlteredBy);
      return clone;
    }

    /// <summary>
    /// An explicit lang wins, and null means the current user's Lang. Example: if NameTranslations
    /// holds only a German entry, a request for French returns Name. A null NameTranslations
    /// throws, because every constructor stores the dictionary as passed.
    /// </summary>
    public string GetNameTranslation(Language? lang = null) {
      Language l = lang ?? User.Current().Lang;
      if (NameTranslations.ContainsKey(l)) {
        return NameTranslations[l];
      }
      return Name;
    }

    /// <summary>
    /// Chooses the language the same way as GetNameTranslation, but both the translated text and
    /// the Message fallback go to KBArticleController.ParseInlineAttachments together with
    /// KBArticleID before being returned.
    /// </summary>
    public string GetMessageTranslation(Language? lang = null) {
      Language l = lang ?? User.Current().Lang;
      if (MessageTranslations.ContainsKey(l)) {
        return KBArticleController.ParseInlineAttachments(KBArticleID, MessageTranslations[l]);
      }
      return KBArticleController.ParseInlineAttachments(KBArticleID, Message);

    }

    /// <summary>
    /// A null Category prints as an empty line because string concatenation treats null as empty,
    /// but a null translation dictionary throws in its foreach; a set Category contributes its own
    /// multi-line ToString block.
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Format("*** KBArticle ***  \n"));
      sb.Append("KBArticleID : " + this.KBArticleID + "\n");
      sb.Append("Message : " + this.Message + "\n");
      sb.Append("AttachementID : " + this.AttachementID + "\n");
      sb.Append("Name : " + this.Name + "\n");
      sb.Append("Type : " + this.Type + "\n");
      sb.Append("SortOrder : " + this.SortOrder + "\n");
      sb.Append("Added : " + this.Added + "\n");
      sb.Append("Category : \n" + this.Category + "\n");
      sb.Append("Highlight : " + this.Highlight + "\n");
      sb.Append("HighlightName : " + this.HighlightName + "\n");
      sb.Append("Altered : " + this.Altered + "\n");
      sb.Append("CreatedBy : " + this.CreatedBy + "\n");
      sb.Append("AlteredBy : " + this.AlteredBy + "\n");
      sb.Append("NameTranslations : \n");
      foreach (KeyValuePair<Language, string > pair in NameTranslations) {
        sb.Append("\t" + pair.Key + " : " + pair.Value + "\n");
      }
      sb.Append("MessageTranslations : \n");
      foreach (KeyValuePair<Language, string> pair in MessageTranslations) {
        sb.Append("\t" + pair.Key + " : " + pair.Value + "\n");
      }
      sb.Append("******   \n");
      return sb.ToString();
    }
  }
}
