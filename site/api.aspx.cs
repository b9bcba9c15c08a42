/*
 * Exposes the API endpoint: GARTATRO.WS.Api.Load does the work, then the session is abandoned.
 */
using System;
using System.Data.SqlServerCe;
using System.Web;
using System.Web.UI.WebControls;
using GARTATRO;

public class api : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState {
    protected void Page_Load(object sender, System.EventArgs e) {
        GARTATRO.WS.Api.Load(sender, e);
        // Abandoning afterwards means no session state carries over between API calls.
        Session.Abandon();
    }
}
