namespace GARTATRO
{
    /// <summary>
    /// The base of the report pages' code-behinds (report, Reportdet): a page without view state that says whether it is
    /// refreshed (each sets IsPageRefreshed in its constructor; nothing of the first commit reads it).
    /// </summary>
    public class ReportPage : NoViewStatePage
    {
        public bool IsPageRefreshed { get; set; }
    }
}
