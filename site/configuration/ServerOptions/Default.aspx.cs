/*
 * Code-behind for an ASP.NET options page that declares server controls for retention and
 * deletion, proxy, warranty, event log scanning and thread settings. On each load it calls a
 * permission check for Permission.EditConfiguration and then fills three public fields through a
 * single loader call. The controls are only declared here, and nothing in this class reads or
 * writes them.
 */
using System;
using System.Web.UI.WebControls;
using GARTATRO.Enums;

public class Configuration_DatabaseServer_Default : GARTATRO.NoViewStatePage
{
    #region Delete Options

    /// <summary>
    /// ASP.NET assigns these protected fields to the markup's controls with matching IDs, so
    /// renaming one here or in the markup breaks that link.
    /// </summary>
    protected CheckBox MAKEACTIVE;
    protected CheckBox NACOMP;
    protected TextBox NACOMPDAYS;
    protected CheckBox DELCOMP;
    protected TextBox DELCOMPDAYS;
    protected CheckBox RMADCOMP;
    protected CheckBox NAADCOMP;
    protected CheckBox RMDICOMP;
    protected CheckBox NADICOMP;
    protected CheckBox REFRADCOMP;
    protected CheckBox RMADUSER;
    protected CheckBox RMDIUSER;
    protected CheckBox REFRADUSERS;
    protected CheckBox DELHIST;
    protected TextBox DELHISTDAYS;
    protected TextBox DELEVENTDAYS;
    protected TextBox DELSYSLOGDAYS;
    protected TextBox DELLOGONINFO;
    protected TextBox DELUptimeDays;
    protected TextBox DELDEPLOYMENTLOGDAYS;
    protected TextBox delconfigurationlogdays;
    protected TextBox delloginlogdays;
    protected CheckBox KEEPSCANLOGS;
    protected CheckBox DELETESCANLOGS;
    protected TextBox KEEPSCANLOGSDAYS;

    #endregion

    #region Proxy Options

    protected CheckBox enableProxy;
    protected TextBox proxyName;
    protected TextBox proxyPort;
    protected TextBox ProxyTimeout;
    protected CheckBox enableProxyAuth;
    protected TextBox proxyLogin;
    protected TextBox proxyPassword;
    protected Literal proxyhash;
    protected TextBox proxyDomain;

    #endregion

    #region Warranty Gateway

    protected CheckBox enableWarrantyScanning;

    #endregion

    #region Scan Eventlog

    protected CheckBox chkscanevwarning;
    protected CheckBox chkscanevinformation;
    protected CheckBox chkscanevsuccess;
    protected CheckBox chkscanevfailure;

    #endregion

    protected TextBox Listenport;
    protected TextBox ConcurrentThreads;
    protected TextBox IPscanThreads;
    protected TextBox MaxDeploymentThreads;
    protected CheckBox UseFileEncryption;
    protected CheckBox renamedComputerDetection;
    protected CheckBox fallbackScanning;

    /// <summary>
    /// These are public, so the page markup can reach them, and Page_Load fills them on every
    /// request.
    /// </summary>
    public string Scanserver;
    public string Servername;
    public System.Data.DataTable Servers;

    protected void Page_Load(object sender, EventArgs e)
    {
        // This runs before the load, so server data is fetched only after the EditConfiguration
        // check has been called.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        // Passing by ref lets the loader assign all three fields directly, replacing any values
        // they held.
        GARTATRO.CF.DatabaseServer.Load(ref Servername, ref Scanserver, ref Servers);
    }
}
