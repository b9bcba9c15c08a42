/*
 * Reads the tab-control ID from the query string, loads that record, parses its Configuration XML
 * and keeps the settings element in filters.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using System.Data.SqlClient;
using Lansweeper;

public partial class Controls_eventfilter : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int tabcontrolid = 0;
        // A missing or non-numeric ID leaves tabcontrolid at 0, which is still passed to
        // GetSingle.
        int.TryParse(Request.QueryString["Tabs_Controls_ID"], out tabcontrolid);

        GARTATRO.Tabs_Controls dt = GARTATRO.Tabs_Controls.GetSingle(tabcontrolid);

        string configs = dt.Configuration;
        XDocument xml = XDocument.Parse(configs);
        // Yields null unless the root element is named settings.
        filters = xml.Element("settings");
    }
 
}
