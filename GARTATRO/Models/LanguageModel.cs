/*
 * Mutable holder for a language record's id, names, code and two flags, filled through property
 * setters.
 */
using System.Web;

namespace GARTATRO.Models {
  public class LanguageModel {

    public LanguageModel() { }

    public int Id { get; set; }
    public string Name { get; set; }
    public string Code { get; set; }
    public bool Enabled { get; set; }
    public bool Supported { get; set; }
    public string EnglishName { get; set; }
  }
}
