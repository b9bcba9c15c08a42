/*
 * On each load stores the configuration server name; on the first load also fetches the server
 * list and redirects to a server-down page if that server is reported down.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization ;
using System.Data.OleDb;
using System.Management;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Microsoft.Win32 ;
using LSA;
using GARTATRO;



public partial class Configuration_DatabaseServer_Default : System.Web.UI.Page
{
    protected DataTable Servers = new DataTable();
    /// <summary>
    /// Static, so every request shares one value, overwritten on each page load.
    /// </summary>
    public static string Scanserver;

    protected void Page_Load(object sender, EventArgs e)
    {
        Server.ScriptTimeout = 30000000;
        Scanserver = ConfigurationServerSettings.getConfigurationServer();
        if (!Page.IsPostBack)
        {
            // Postbacks skip this, so Servers stays empty then.
            Servers = ConfigurationServerSettings.getServers();
            if (ConfigurationServerSettings.isConfigurationServerDown())
            {
                Response.Redirect("~/configuration/ServerDown.aspx");
            }
        }
        } 
}
