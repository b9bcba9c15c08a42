using GARTATRO.Enums.Finders;
using GARTATRO.WS;

/// <summary>
/// Server side for a search string query
/// </summary>
public partial class Autosuggest : Autosuggestaspx
{
    /// <summary>
    /// Sets the finder types for the Search window
    /// </summary>
    public Autosuggest()
    {
        this.Finders = FinderType.AD_Name | FinderType.AD_Mail | FinderType.Asset | FinderType.IP |
                       FinderType.MAC | FinderType.User | FinderType.Custom | FinderType.Packge | FinderType.Certificate;
    }
}
