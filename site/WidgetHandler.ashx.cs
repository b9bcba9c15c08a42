/*
 * Routes AJAX widget and tab requests, by the MethodName query value, to the matching static
 * method on GARTATRO.WS.WidgetHandler, passing the whole HttpContext so that method reads its
 * input and writes its own response.
 */
using System;
using System.Web;
using System.Web.SessionState;

/// <summary>
/// With IReadOnlySessionState, the handler can read session data but does not take the session
/// write lock, so concurrent widget calls from one user are not serialised.
/// </summary>
public class WidgetHandler : IHttpHandler, IReadOnlySessionState
{
    public void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "text/plain";
        string MethodName = context.Request.QueryString["MethodName"];

        // Matching is exact and case-sensitive; a missing or unknown MethodName calls nothing and
        // returns an empty text/plain body.
        if (MethodName == "DeleteWidgets")
        {
            GARTATRO.WS.WidgetHandler.DeleteWidgets(context);
        }
        else if (MethodName == "GetWidgets")
        {
            GARTATRO.WS.WidgetHandler.GetWidgets(context);
        }
        else if (MethodName == "Sort")
        {
            GARTATRO.WS.WidgetHandler.Sort(context);
        }
        else if (MethodName == "AddTabs")
        {
            GARTATRO.WS.WidgetHandler.AddTabs(context);
        }
        else if (MethodName == "SaveTemplate")
        {
            GARTATRO.WS.WidgetHandler.SaveTemplate(context);
        }
        else if (MethodName == "DeleteTabs")
        {
            GARTATRO.WS.WidgetHandler.DeleteTabs(context);
        }
        else if (MethodName == "ChangeTabOrder")
        {
            GARTATRO.WS.WidgetHandler.ChangeTabOrder(context);
        }
        
    }

    /// <summary>
    /// Returning false makes ASP.NET create a new handler instance for each request.
    /// </summary>
    public bool IsReusable
    {
        get
        {
            return false;
        }
    }
}
