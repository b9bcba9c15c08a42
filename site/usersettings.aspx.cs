/*
 * Serves the user settings page: each load runs the current user's website access check, then
 * fills the page's public fields from one shared settings loader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

public partial class usersettings : GARTATRO.NoViewStatePage
{
    public string dateformat;
    public string webusername;
    public GARTATRO.Enums.Language language;
    public Dictionary<int, int> templatetypes;
    public DataTable agconf  = new DataTable();
    public DataTable hdSettings;
    
    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Runs after the access check; agconf goes in as an empty table, while templatetypes and
        // hdSettings go in as null by ref.
        GARTATRO.WS.Usersettings.Load(sender, e, out dateformat, out webusername, out language, ref agconf, ref templatetypes, ref hdSettings);
    }
}
