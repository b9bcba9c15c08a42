/*
 * Backs a report-editing page whose load handler passes its display fields and the query builder's
 * SQL to GARTATRO.WS.EditReport.Load, which can fill them in place, leaving the results in public
 * fields.
 */
using System.Web;
using System.Web.Caching;
using System.Web.DynamicData;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

/// <summary>
/// IReadOnlySessionState gives the page read-only session access, so ASP.NET does not hold an
/// exclusive session lock during requests.
/// </summary>
public class editreport : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    
    protected ASP.querybuilderreport_ascx QueryBuilder1;
    
    protected System.Web.UI.HtmlControls.HtmlForm serverform;
    
    protected System.Web.UI.HtmlControls.HtmlGenericControl Body1;
    
    /// <summary>
    /// These empty defaults stay in place wherever Load leaves a ref argument unchanged.
    /// </summary>
    public string lastsaved = "";
    
    public string lastsavedby = "";
    
    /// <summary>
    /// Passed as out, so Load must assign it and this initializer is always replaced.
    /// </summary>
    public string prevlink = "";
    
    public string reporttitle = "";
    
    public bool showTitle = true;

    // the report's title, when and by whom it was last saved, and the way back (GARTATRO.WS.EditReport, which nothing else starts)
    protected void Page_Load(object sender, System.EventArgs e) {
        // Passing QueryBuilder1.SQL by ref compiles only because SQL is a field; Load receives
        // current values and may overwrite them.
        GARTATRO.WS.EditReport.Load(sender, e, ref reporttitle, ref lastsaved, ref lastsavedby, out prevlink, ref showTitle, ref QueryBuilder1.SQL);
    }
}
