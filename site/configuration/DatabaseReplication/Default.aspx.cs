/*
 * Checks the current user's website access, fills two public tables of remote servers and
 * schedules for the page markup, and turns boolean text into a checked attribute.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Data;
using GARTATRO.CF;

public class configuration_DatabaseReplication_Default : GARTATRO.NoViewStatePage
{
    public DataTable RemoteServers = new DataTable();
    public DataTable Schedules = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Passed by ref, so Load may replace either table.
        GARTATRO.CF.DatabaseReplication.Load(ref RemoteServers, ref Schedules);
    }

    public string ConvertChecked(string s)
    {
        // Parse accepts only "true" or "false", ignoring case; other text throws.
        bool b = Boolean.Parse(s);
        if(b)
            return "checked='checked'";
        return "";
    }
}
