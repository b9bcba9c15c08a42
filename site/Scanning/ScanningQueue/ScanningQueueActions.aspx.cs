/*
 * Serves scanning queue action requests: it stops with an empty response when no user is signed
 * in, checks scanning-target access, runs shared load logic, then handles a clearQueue action.
 */
using GARTATRO.Enums;
using System;

public class Scanning_ScanningQueue_ScanningQueueActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
	protected System.Web.Profile.DefaultProfile Profile
	{
		get
		{
			return (System.Web.Profile.DefaultProfile)Context.Profile;
		}
	}
	protected ASP.global_asax ApplicationInstance
	{
		get
		{
			return (ASP.global_asax)Context.ApplicationInstance;
		}
	}

	protected void Page_Load(object sender, EventArgs e)
	{
        // With no current user, the response is cleared and ended so no later step runs.
        if (GARTATRO.User.Current() == null)
        {
            Response.Clear();
            Response.End();
            return;
        }
        GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessScanningTargets);
		GARTATRO.CF.ScanningQueueActions.Load(sender, e);
		if (Request["action"] != null && Request["action"].Equals("clearQueue"))
		{
			string text = Request["serverName"];
			// int.Parse throws when type is absent or not numeric, such as "abc".
			int type = int.Parse(Request["type"]);
			string query = "";
			GARTATRO.CF.ScanningQueueActions.ClearQueue(text, type, query);
		}
	}
}
