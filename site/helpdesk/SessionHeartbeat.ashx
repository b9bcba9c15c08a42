<%@ WebHandler Language="C#" Class="SessionHeartbeat" %>
// The session's heartbeat that ~/js/main.master.js.aspx asks for every 30 seconds (for the users who are no agents, whose
// helpdesk cache it does not refresh): held by no file of the first commit, written plainly. Asking for it keeps the session.

using System.Web;
using System.Web.SessionState;

public class SessionHeartbeat : IHttpHandler, IRequiresSessionState
{
    public bool IsReusable { get { return true; } }

    public void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "text/plain";
        context.Response.Write(context.Session.IsNewSession ? "0" : "1");
    }
}
