/*
 * Serves the total report only to a logged-in user and otherwise ends the request with an empty
 * response.
 */
using System;
using GARTATRO;

public partial class totalreport : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (GARTATRO.User.Current() == null)
        {
            Response.Clear();
            Response.End();
            return;
        }
        GARTATRO.WS.TotalReport.Load(sender, e);
    }
}
