/*
 * Holds one knowledge-base category: ordering, article count, colour, a user-access flag, an
 * int-keyed access map and per-language names. Clone rebuilds it through the single constructor,
 * and GetNameTranslation picks a localized name with a fallback to Name. ToString lists every
 * scalar field and then each entry of both dictionaries.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.Models {
  public class KBCategory {
    public KBCategory(int kbCatergoryId, string name, int sortOrder, int articleCount, string color, bool userAccess, Dictionary<Language, string> nameTranslations, Dictionary<int, bool> teamAccess) {
      KBCatergoryID = kbCatergoryId;
      Name = name;
      SortOrder = sortOrder;
      ArticleCount = articleCount;
      Color = color;
      UserAccess = userAccess;
      NameTranslations = nameTranslations;
      TeamAccess = teamAccess;
    }


    public int KBCatergoryID { get; set; }
    public string Name { get; set; }
    public int SortOrder { get; set; }
    public int ArticleCount { get; set; }
    public string Color { get; set; }
    public bool UserAccess { get; set; }
    public Dictionary<Language, string> NameTranslations { get; set; }
    /// <summary>
    /// Each int key maps to its own flag; ToString prints every entry as "key : value" under its
    /// own heading.
    /// </summary>
    public Dictionary<int, bool> TeamAccess { get; set; }
    
    /// <summary>
    /// Shallow: NameTranslations and TeamAccess are the same dictionary instances in both copies,
    /// so changing access on the clone also changes the original.
    /// </summary>
    public KBCategory Clone() {
      var clone = new KBCategory(KBCatergoryID, Name, SortOrder, ArticleCount, Color, UserAccess, NameTranslations, TeamAccess);
      return clone;
    }

    /// <summary>
    /// Uses lang if given, else User.Current().Lang; a language with no entry returns Name, and a
    /// null NameTranslations throws.
    /// </summary>
    public string GetNameTranslation(Language? lang = null) {
      Language l = lang ?? User.Current().Lang;
      if (NameTranslations.ContainsKey(l)) {
        return NameTranslations[l];
      }
      return Name;
    }

    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Format("*** KBCategory ***  \n"));
      sb.Append("KBCatergoryID : " + this.KBCatergoryID + "\n");
      sb.Append("Name : " + this.Name + "\n");
      sb.Append("SortOrder : " + this.SortOrder + "\n");
      sb.Append("ArticleCount : " + this.ArticleCount + "\n");
      sb.Append("Color : " + this.Color + "\n");
      sb.Append("SortOrder : " + this.SortOrder + "\n");
      sb.Append("UserAccess : " + this.UserAccess + "\n");
      sb.Append("NameTranslations : \n");
      foreach (KeyValuePair<Language, string> pair in NameTranslations) {
        sb.Append("\t" + pair.Key + " : " + pair.Value + "\n");
      }
      sb.Append("TeamAccess : \n");
      foreach (KeyValuePair<int, bool> pair in TeamAccess) {
        sb.Append("\t" + pair.Key + " : " + pair.Value + "\n");
      }
      sb.Append("******   \n");
      return sb.ToString();
    }
  }
}
