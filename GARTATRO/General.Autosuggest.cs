namespace GARTATRO
{
    public static partial class General
    {
        /// <summary>The search window's suggestions for a text (~/autosuggest.aspx, code-behind autosuggest), of every kind.</summary>
        public static string GetXML(string query)
        {
            return WS.Autosuggestaspx.Suggestions(query, (Enums.Finders.FinderType)511);
        }
    }
}
