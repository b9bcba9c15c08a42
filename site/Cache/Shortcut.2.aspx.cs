/*
 * Cache_Shortcut page class whose load handler performs no work when the page loads.
 */
using System;
using System.Web;
using System.Data.SqlClient;
using System.Web.UI.DataVisualization;
using System.Web.UI.DataVisualization.Charting;
using LS.Helpers;

public partial class Cache_Shortcut : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
