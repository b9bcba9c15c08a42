/*
 * Holds a priority with a name, colour, sort order and per-language names. It adds a shallow
 * Clone, a language lookup that falls back to Name, and a ToString dump.
 * ShouldSerializeNameTranslations keeps NameTranslations out of serialized output.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.Models {
  public class Priority {
    public Priority(int priorityId, string name, string color, int sortOrder, Dictionary<Language, string> nameTranslations) {
      PriorityID = priorityId;
      Name = name;
      Color = color;
      SortOrder = sortOrder;
      NameTranslations = nameTranslations;
    }


    public int PriorityID { get; set; }
    public string Name { get; set; }
    public string Color { get; set; }
    public int SortOrder { get; set; }
    public Dictionary<Language, string> NameTranslations { get; set; }

    /// <summary>
    /// Shares the NameTranslations dictionary with the original rather than copying it.
    /// </summary>
    public Priority Clone() {
      var clone = new Priority(PriorityID, Name, Color, SortOrder, NameTranslations);
      return clone;
    }

    /// <summary>
    /// Uses an explicit lang, else the current user's Lang; a language with no entry returns Name.
    /// </summary>
    public string GetNameTranslation(Language? lang = null) {
      Language l = lang ?? User.Current().Lang;
      if (NameTranslations.ContainsKey(l)) {
        return NameTranslations[l];
      }
      return Name;
    }

    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Format("*** Priority ***  \n"));
      sb.Append("PriorityID : " + this.PriorityID + "\n");
      sb.Append("Name : " + this.Name + "\n");
      sb.Append("Color : " + this.Color + "\n");
      sb.Append("SortOrder : " + this.SortOrder + "\n");
      sb.Append("NameTranslations : \n");
      foreach (KeyValuePair<Language, string> pair in NameTranslations) {
        sb.Append("\t" + pair.Key + " : " + pair.Value + "\n");
      }
      sb.Append("******   \n");
      return sb.ToString();
    }

    /// <summary>
    /// Follows the ShouldSerialize&lt;Property&gt; naming pattern, so serializers that honour it
    /// omit NameTranslations on every call; the dictionary is still available to GetNameTranslation
    /// in code.
    /// </summary>
    public bool ShouldSerializeNameTranslations() {
      return false;
    }
  }
}
