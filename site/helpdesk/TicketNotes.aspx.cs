/*
 * Code-behind for a ticket notes page that checks access and then delegates loading.
 */
using System;
using System.Web;
using GARTATRO;
using System.Data;


public partial class helpdesk_TicketNotes : GARTATRO.NoViewStatePage
{
    public System.Data.DataTable notes;
    public System.Data.DataTable ticketdata;
    public int subtype;
    public int maxnotesperpage = 50;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Fields go by ref so Load can fill them; maxnotesperpage starts at 50 but may be changed.
        GARTATRO.WS.TicketNotes.Load(sender, e, ref notes, ref ticketdata, ref subtype, ref maxnotesperpage);
    }
}
