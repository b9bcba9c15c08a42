/*
 * Shows a dashboard widget that lists helpdesk tickets with status 1 or 3 and their SLA data,
 * filtered by two checkboxes, and saves the widget's settings. A first request reads the user's
 * stored checkbox and height settings, the widget title and the ticket rows into the public
 * fields. A postback runs one SQL batch that deletes the widget row and then either re-inserts it
 * with the posted values or also deletes its Dashboards entry. It then signals the parent window.
 * Both paths use the connection string set at the start of Page_Load.
 */
using Lansweeper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Widgets_Unresolved : System.Web.UI.Page
{
    public string ConnStr;
    /// <summary>
    /// Filled only on a first request, from the ticket query. It stays null on postbacks.
    /// </summary>
    public DataTable tickets;
    public string title;

    protected void Page_Load(object sender, EventArgs e)
    {
        // retrieve connectionstring
        ConnStr = LansweeperCommon.ConnString(Context.User.Identity.Name, false);

        // initialize data
        if (Request.QueryString["update"] != "1") Common.PrefillCheckbox(initial);
        if (Request.QueryString["update"] != "1") Common.PrefillCheckbox(resolved);

        if (!IsPostBack)
        {
            // create connection to database
            using (var conn = new SqlConnection(ConnStr))
            {
                conn.Open();

                // select data from last dashboard edit
                using (var cmd = new SqlCommand("SELECT initial, resolved, height FROM DashboardWidget WHERE widgettype=4 AND userid=@userid", conn))
                {
                    // The user id is read from the session under a key made of DashboardID plus
                    // "userid".
                    cmd.Parameters.Add("@userid", SqlDbType.Int).Value = Session[DashboardID + "userid"];

                    using (var dt = new DataTable())
                    {
                        dt.Load(cmd.ExecuteReader());

                        // Only an exact single match is applied. With zero or several rows, the
                        // checkboxes and height keep their earlier values.
                        if (dt.Rows.Count == 1)
                        {
                            initial.Checked = bool.Parse(dt.Rows[0]["initial"].ToString());
                            resolved.Checked = bool.Parse(dt.Rows[0]["resolved"].ToString());
                            slawidgetheight.Value = int.Parse(dt.Rows[0]["height"].ToString()).ToString();
                        }
                    }
                }

                // select widget information
                using (var cmd = new SqlCommand("SELECT title FROM DashboardWidget WHERE dashboardwidgetid=@tabid", conn))
                {
                    cmd.Parameters.Add("@tabid", SqlDbType.Int).Value = Request.QueryString["tabid"];
                    // If no widget row matches, ExecuteScalar returns null and title stays null.
                    title = (string)cmd.ExecuteScalar();
                }

                // build query to retrieve unresolved tickets
                string query = @"SELECT A.ticketsnippetid AS ticketid,A.subject,A.ticketstatusid,A.rt AS resolvecalc,E.name AS 
                                    slaname,dateadd(minute,case when createdfrom=1 then sladatetimenew else dateadd(minute,isnull(cti,0),sladatetimenew) end, dt.datenow) AS slatime,dt.datenow 
                                    FROM helpdesk_ticketsnippet A INNER JOIN helpdesk_tickets B ON A.ticketsnippetid=B.ticketid INNER JOIN helpdesk_ticketsla 
                                    C ON A.ticketsnippetid=C.ticketid INNER JOIN helpdesk_sla E ON C.slaid=E.slaid INNER JOIN helpdesk_ticketslaprofilehours F ON 
                                    A.ticketsnippetid=F.ticketid CROSS JOIN helpdesk_syslogdate AS dt WHERE (A.ticketstatusid=1 OR A.ticketstatusid=3) {0} {1} ORDER BY slatime desc";

                // check what options the user has selected
                if (initial.Checked && !resolved.Checked) query = string.Format(query, "AND A.rt=0", "");
                else if (!initial.Checked && resolved.Checked) query = string.Format(query, "AND A.rt=1", "");
                else if (!initial.Checked && !resolved.Checked) query = string.Format(query, "AND 1!=1", "");
                else query = string.Format(query, "", initial.Checked ? "" : "AND rt=0");

                // create datatable with list of unresolved tickets
                using (var cmd = new SqlCommand(query, conn))
                {
                    using (var dt = new DataTable())
                    {
                        dt.Load(cmd.ExecuteReader());
                        tickets = dt;
                    }
                }

                // The client handler is attached to the resolved checkbox only when initial is
                // checked.
                if (initial.Checked) resolved.Attributes.Add("onclick", "ResolvedClicked();");
            }
        }
        else
        {
            // retrieve data from form when clicking on save
            using (var conn = new SqlConnection(ConnStr))
            {
                // The postback path ignores the "update" query value and acts on the posted
                // checkbox and height values.
                conn.Open();

                // The text starts as the WHERE clause shared by the delete. A DELETE prefix is
                // added next, and the follow-up statement is appended after it.
                using (var cmd = new SqlCommand(@"FROM DashboardWidget WHERE widgettype=4 AND dashboardwidgetid=@tabid AND userid=@userid", conn))
                {
                    cmd.Parameters.Add("@tabid", SqlDbType.Int).Value = Request.QueryString["tabid"];
                    cmd.Parameters.Add("@userid", SqlDbType.Int).Value = Session[DashboardID + "userid"];
                    // Both outcomes of the test give the same "DELETE " prefix. What is saved is
                    // decided by the statement appended below.
                    cmd.CommandText = (Request.Form.Keys[Request.Form.Keys.Count - 1] == "save" ? 
                        "DELETE " : "DELETE ") + cmd.CommandText;

                    // The last posted form key decides the action. If it is "save", the row is
                    // deleted and inserted again with the new settings. Otherwise the matching
                    // Dashboards row is removed as well.
                    if (Request.Form.Keys[Request.Form.Keys.Count-1] == "save") cmd.CommandText += @"; INSERT INTO DashboardWidget
                        (userid,widgettype,initial,resolved,height,title) VALUES (@userid,4,@initial,@resolved,@height,@title)";
                    else cmd.CommandText += @"; DELETE FROM Dashboards WHERE widgetid=@tabid AND userid=@userid";

                    if(Request.Form.Keys[Request.Form.Keys.Count-1] == "save")
                    {
                        cmd.Parameters.Add("@initial", SqlDbType.Bit).Value = initial.Checked;
                        cmd.Parameters.Add("@resolved", SqlDbType.Bit).Value = resolved.Checked;
                        int heightvalue;
                        // If the height does not parse, TryParse leaves heightvalue at 0. For
                        // example, "abc" stores a height of 0.
                        int.TryParse(slawidgetheight.Value, out heightvalue);
                        cmd.Parameters.Add("@height", SqlDbType.Int).Value = heightvalue;
                        // The title is read before the batch runs, so the value from the old row
                        // carries over into the new row.
                        using (var tcmd = new SqlCommand("SELECT title FROM DashboardWidget WHERE dashboardwidgetid=@tabid", conn))
                        {
                            tcmd.Parameters.Add("@tabid", SqlDbType.Int).Value = Request.QueryString["tabid"];
                            title = tcmd.ExecuteScalar() as string;
                        }
                        // A missing title is stored as SQL NULL instead of passing a null
                        // parameter value.
                        cmd.Parameters.Add("@title", SqlDbType.VarChar).Value = (object)title ?? DBNull.Value;
                    }

                    // Runs the delete and the follow-up statement as one batch on the same
                    // connection.
                    cmd.ExecuteNonQuery();
                }
            }

            // close iframe
            Response.Write(@"<script type=""text/javascript"">window.parent.SaveDashboardWidget(); location.href='about:blank';</script>");
        }
    }
}
