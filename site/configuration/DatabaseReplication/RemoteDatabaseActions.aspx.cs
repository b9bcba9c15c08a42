/*
 * Checks the current user's website access, then fills the two public tables that the page markup
 * reads to prefill the remote database form.
 */
using System;
using System.Web.Security;
using System.Data;
using System.Security.Cryptography;

public class configuration_DatabaseReplication_RemoteDatabaseActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm Form4;

    public DataTable timeschedules = new DataTable();
    public DataTable RemoteDatabase = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        // Both tables are passed by ref, so Load may replace them.
        GARTATRO.CF.DatabaseReplicationActions.Load(ref this.timeschedules, ref this.RemoteDatabase);
    }
}
