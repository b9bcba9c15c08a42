/*
 * Sets up the help-desk new-ticket page. Website access is checked in both PreInit and Load, and
 * shared help-desk setup runs in PreInit. In Load, NewTicket.Load fills the page's public fields
 * by reference. In PreRender, the page picks the ticket type the form starts with.
 */
using System;
using System.Web.UI;
using GARTATRO.WS;
using GARTATRO.Models;
using GARTATRO;
using System.Data;

public partial class helpdesk_NewTicket : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{

    public DateTime deadline;
    /// <summary>
    /// These fields are passed by ref to NewTicket.Load during Page_Load, so that call may replace
    /// the initial values set here.
    /// </summary>
    public DataTable assetrelations = new DataTable();
    public DataTable templates;
    public DataTable asset = new DataTable();
    public bool selectunrelated = false;
    public bool rendercustomheader = false;
    public DataTable foruser;
    public TicketType DefaultTicketType;
    public TicketType InitialTicketType;
    protected new System.Web.Profile.DefaultProfile Profile { get { return (System.Web.Profile.DefaultProfile)Context.Profile; } }
    protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
    public new ASP.helpdesk_helpdesk_master Master { get { return (ASP.helpdesk_helpdesk_master)base.Master; } }

    protected void Page_PreInit(Object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        
        HelpdeskActions2.HdPagePreInit(this);

        
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        
        NewTicket.Load(ref deadline, ref assetrelations, ref templates, ref asset, ref selectunrelated, ref rendercustomheader, ref foruser);

        
    }

    protected void Page_PreRender(object sender, EventArgs e)
    {
        // The stored setting is cast to int and used as a key into the master page's ticket types.
        this.DefaultTicketType = Master.tickettypes[(int)Master.hdSettings["defaulttickettype"]];

        // If the current user is an agent, we use the specified default ticket type
        // If not, we determine the replacement category and use that instead (if specified)

        if (GARTATRO.User.Current().IsAgent() || this.DefaultTicketType.ReplacementID == 0)
        {
            this.InitialTicketType = DefaultTicketType;
        }
        else
        {
            // For example, a non-agent whose default type has ReplacementID 7 starts on ticket
            // type 7.
            this.InitialTicketType = Master.tickettypes[this.DefaultTicketType.ReplacementID];
        }
    }
}
