/*
 * Hosts a visual query builder with an object tree, canvas, grid, SQL editor and status bar for
 * editing reports. Every handler only forwards to static methods on
 * GARTATRO.WS.QuerybuilderReport, passing fields and controls by ref so that helper can read them
 * and assign new values back. The private fields currenterror, dbParams, javascript, repname,
 * reptitle and run are shared by the save and execute handlers. Since the control is created anew
 * for each request, these fields start from their initial values on every postback unless a helper
 * sets them.
 */
using System;
using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
using GARTATRO.WS;
using GARTATRO.Enums;

public class QueryBuilderReport : System.Web.UI.UserControl
{
    protected HiddenField dBobjName;
    protected ScriptManager ScriptManager1;
    protected QueryBuilderControl QueryBuilderControl1;
    protected SubQueryNavigationBar SubQueryNavigationBar1;
    protected Canvas Canvas1;
    protected Grid Grid1;
    protected StatusBar statbar;
    protected UpdatePanel UpdatePanel1;
    protected Button Save;
    protected Button Execute;
    protected Button SaveAs;
    protected SqlEditor SQLEditor1;
    protected ObjectTree ObjectTree1;

    /// <summary>
    /// Passed by ref into Init, so after initialisation it holds whatever text the helper assigned.
    /// </summary>
    public string SQL = "";
    private string currenterror = "";
    private string dbParams = "";
    public string javascript = "";
    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    private string repname;
    private string reptitle;
    private bool run;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The EditReports role check runs before the helper loads the builder.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditReports);
        QuerybuilderReport.Page_Load(sender, e, ref this.QueryBuilderControl1, ref this.SQLEditor1);
    }

    public void QueryBuilderControl1_Init(object sender, EventArgs e)
    {
        GARTATRO.WS.QuerybuilderReport.Init(ref this.QueryBuilderControl1, ref this.SQL);
    }

    protected void SaveQuery(object sender, EventArgs e)
    {
        GARTATRO.WS.QuerybuilderReport.SaveQuery(ref this.currenterror, ref this.dbParams, ref this.javascript, ref this.repname, ref this.reptitle, ref this.run, ref this.QueryBuilderControl1, this.GetType());
    }
    protected void SaveQueryAs(object sender, EventArgs e)
    {
        // The title from the posted "reporttitle" field goes into a local variable, so changes the
        // helper makes by ref do not reach the reptitle field used by SaveQuery and ExecuteQuery.
        string reptitle = this.Request["reporttitle"];
        GARTATRO.WS.QuerybuilderReport.SaveAs(ref QueryBuilderControl1, ref reptitle);
    }

    protected void ExecuteQuery(object sender, EventArgs e)
    {
        GARTATRO.WS.QuerybuilderReport.ExecuteQuery(ref this.dbParams, ref this.javascript, ref this.repname, ref this.reptitle, ref this.run, ref this.QueryBuilderControl1, ref this.currenterror);
    }

    protected void QueryBuilderControl1_OnSQLUpdated(object sender, EventArgs e)
    {
        GARTATRO.WS.QuerybuilderReport.OnSQLUpdated(sender, e, ref statbar);
    }
    /// <summary>
    /// Receives the parsed SQL, the error text, the failing token and its position, and forwards
    /// them with the status bar.
    /// </summary>
    protected void queryBuilder1_SqlError(object sender, String sql, String error, String errorToken, ActiveDatabaseSoftware.ActiveQueryBuilder.Pos errorTokenPos)
    {
        GARTATRO.WS.QuerybuilderReport.OnSQLError(sender, sql, error, errorToken, errorTokenPos, ref statbar);
    }
}
