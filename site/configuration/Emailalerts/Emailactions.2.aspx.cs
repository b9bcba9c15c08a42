/*
 * Handles only the first (non-postback) request: after a permission check, the "action" query
 * value picks one data load. The choices are the report list, the event types, or one alert's
 * details. Each load runs a named query through Database.GetDataTable. Results go to public fields
 * for the page markup, or are bound to list controls.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;



using LS.ActionEngine;
using System.Net.Mail;
using System.Data.SqlClient;

public partial class Configuration_Emailalerts_Emailactions : System.Web.UI.Page
{
    public DataTable Result;
    public int AlertID;

    public string SourcenameID;
    public string Eventcode;
    public string Sourcename;

    protected string query;
    /// <summary>
    /// Starts empty, so the parameterless queries in getEventTypes and getReports send no
    /// parameters; only the alert-details branch replaces it.
    /// </summary>
    protected SqlParameter[] Parameters = new SqlParameter[0];

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before the action branches, on postbacks as well.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        
        if (!IsPostBack && Request["action"] == "addmailreport")
        {
            getReports();
        }
        else if (!IsPostBack && Request["action"] == "addeventalert")
        {

            if (!IsPostBack)
            {
                getEventTypes();
            }

        }
        else if (!IsPostBack && Request["action"] == "getalertdetails")
        {
            if (!IsPostBack)
            {
                // int.Parse throws if AlertID is absent or not an integer.
                AlertID = int.Parse(Request["AlertID"]);
                query = "Actions.Getalertdetails";
                Parameters = new SqlParameter[1];
                Parameters[0] = new SqlParameter("@ID", AlertID);
                DataTable getalertdetails = Database.GetDataTable(query, Parameters);
                // With no rows, the three string fields stay null and lstAlertDetails is not
                // bound.
                if (getalertdetails.Rows.Count > 0)
                {
                    Eventcode = (string)getalertdetails.Rows[0]["Eventcode"];
                    // A DBNull SourcenameID becomes the empty string, while Eventcode and
                    // Sourcename are cast directly.
                    if (getalertdetails.Rows[0]["SourcenameID"] == DBNull.Value)
                    {
                        SourcenameID = "";
                    }
                    else
                    {
                        SourcenameID = (string)getalertdetails.Rows[0]["SourcenameID"];
                    }

                    Sourcename = (string)getalertdetails.Rows[0]["Sourcename"];
                    lstAlertDetails.DataSource = getalertdetails;
                    lstAlertDetails.DataBind();
                }
            }
        }

    }

    protected void getEventTypes()
    {
        if (!IsPostBack)
        {
            
            query = "Actions.GetEventTypes";

            // Unlike getReports, no control is bound here; Result is left for the markup.
            Result = Database.GetDataTable(query, Parameters);

        }

    }

    protected void getReports()
    {
        if (!IsPostBack)
        {
            
            query = "Actions.getTSysReports";

            Result = Database.GetDataTable(query, Parameters);
            // An empty result leaves lstreports unbound.
            if (Result.Rows.Count > 0)
            {
                lstreports.DataSource = Result;
                lstreports.DataBind();
            }
        }
    }

}
