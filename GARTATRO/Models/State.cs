/*
 * Holds one state with a name, colour, description, replacement id, default flag, visibility flag
 * and per-language names. Two constructors set the same six fields from differently ordered
 * arguments. Visibility is set only by its initializer or setter. Clone uses the first
 * constructor, and GetNameTranslation falls back to Name when a language has no entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.Models {
  public class State {
    public State(int stateId, string name, string color, string description, Dictionary<Language, string> nameTranslations, int replacementId, bool isDefault) {
      StateID = stateId;
      Name = name;
      Color = color;
      Description = description;
      NameTranslations = nameTranslations;
      ReplacementID = replacementId;
      IsDefault = isDefault;
    }

    // A Constructor that accepts the parameters in different order
    public State(int stateId, string name, string color, string description, int replacementID, bool isDefault, Dictionary<Language, string> nameTranslations) {
      // The overload is picked by argument types: an int in the fifth position selects this one,
      // and a dictionary there selects the first.
      StateID = stateId;
      Name = name;
      Color = color;
      Description = description;
      ReplacementID = replacementID;
      IsDefault = isDefault;
      NameTranslations = nameTranslations;
    }


    public int StateID { get; set; }
    public string Name { get; set; }
    public string Color { get; set; }
    public string Description { get; set; }
    public Dictionary<Language, string> NameTranslations { get; set; }
    public int ReplacementID { get; set; }
    public bool IsDefault { get; set; }
    /// <summary>
    /// Starts true on every new instance, because neither constructor assigns it.
    /// </summary>
    public bool Visibility { get; set; } = true;

    /// <summary>
    /// Visibility isn't passed on, so the clone starts with true whatever the original holds;
    /// NameTranslations is shared, not copied.
    /// </summary>
    public State Clone() {
      var clone = new State(StateID, Name, Color, Description, NameTranslations, ReplacementID, IsDefault);
      return clone;
    }

    /// <summary>
    /// Uses an explicit lang, else the current user's Lang; a missing entry returns Name, and a
    /// null dictionary throws.
    /// </summary>
    public string GetNameTranslation(Language? lang = null) {
      Language l = lang ?? User.Current().Lang;
      if (NameTranslations.ContainsKey(l)) {
        return NameTranslations[l];
      }
      return Name;
    }

    public override string ToString() {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(string.Format("*** State ***  \n"));
      sb.Append("StateID : " + this.StateID + "\n");
      sb.Append("Name : " + this.Name + "\n");
      sb.Append("Color : " + this.Color + "\n");
      sb.Append("Description : " + this.Description + "\n");
      sb.Append("ReplacementID : " + this.ReplacementID + "\n");
      sb.Append("IsDefault : " + this.IsDefault + "\n");
      sb.Append("NameTranslations : \n");
      foreach (KeyValuePair<Language, string> pair in NameTranslations) {
        sb.Append("\t" + pair.Key + " : " + pair.Value + "\n");
      }
      sb.Append("******   \n");
      return sb.ToString();
    }

  }
}
