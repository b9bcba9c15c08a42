// Calendar_CalendarActions, the code-behind of ~/Calendar/CalendarActions.aspx: the first commit's only copy
// (_NETFramework_Version_v4.0/App_Code/CalendarActions.aspx.cs) is another product's page that can't be built here (see
// build/site.helpdesk-calendar.props). Written from the generated class that derives from it: its actions go to
// GARTATRO.WS.CalendarActions (an agents' page, with session state).
using System;

public partial class Calendar_CalendarActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.CalendarActions.Load(sender, e);
    }
}
