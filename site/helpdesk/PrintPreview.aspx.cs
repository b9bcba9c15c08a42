// helpdesk_PrintPreview, the code-behind of ~/helpdesk/PrintPreview.aspx (a ticket's printable page), which stands in no file
// of the first commit. Written from what calls it: the generated page renders the fields that GARTATRO.WS.PrintPreview.Load
// fills (by ref) for the ticket ?tid=.
using System;
using System.Data;

public partial class helpdesk_PrintPreview : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected bool hasaccess;
    protected string hdlogo = "";
    protected DataTable hdheader, user, notes, ticketdetails, ccusers, lastupdater, assets, schedule, agents, customfields, files;
    protected DataRow hdSettings;
    protected int subtype, nroftickets;
    protected DateTime firstticket, lastticket, updated;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.PrintPreview.Load(sender, e, ref hasaccess, ref hdlogo, ref hdheader, ref user, ref notes, ref ticketdetails, ref hdSettings, ref subtype,
            ref nroftickets, ref firstticket, ref lastticket, ref ccusers, ref updated, ref lastupdater, ref assets, ref schedule, ref agents, ref customfields, ref files);
    }
}
