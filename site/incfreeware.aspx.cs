/*
 * Writes the file named in the request into the response after a site access check.
 */
using System;
using GARTATRO;

public partial class Incfreeware : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        General.Include(Request["file"],Response);
    }
}
