/*
 * Fills the three public scan status fields through Scanstatus.Load, for administrators only.
 */
using System;
using GARTATRO;
using GARTATRO.WS;

public partial class scanstatus : NoViewStatePage
{
    public bool Inprogress;
    public int Placeinqueue;
    public bool Serverdown;

    protected void Page_Load(object sender, EventArgs e)
    {
        // With no current user, the response is emptied and ended before any role check.
        if (User.Current() == null)
        {
            Response.Clear();
            Response.End();
            return;
        }
        User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Administrator);
        GARTATRO.WS.Scanstatus.Load(sender,e,out Inprogress, out Placeinqueue, out Serverdown);
    }
}
