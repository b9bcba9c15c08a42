/*
 * Backs the ticket view page. On load, one shared loader fills the page's public fields by
 * reference. After loading finishes, Page_LoadComplete narrows the note-adding flags using those
 * values. Page_PreInit and Page_Load both run the user's website-access check before anything
 * else. Page_LoadComplete relies on Page_Load having filled ticketdetails and subtype; when the
 * ticket table is empty, both flags stay true.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Models;

public partial class helpdesk_ticket : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState

{
    public DataTable userdetails;
    public DataTable ticketdetails = new DataTable();
    public DataTable customfields;
    public int independantCFCount;
    public List<Event> events = new List<Event>();
    public DataTable users;
    public List<string[]> assets;
    public DataTable files;
    public DataTable notes;
    public int lastnoteid;
    public int lastfile;
    public int lastschedule;
    public int historycnt;
    public DataTable asset;
    public DataTable ticketsFromUser;
    public bool spam;
    /// <summary>
    /// Starts at 1, and the loader may overwrite it through its ref parameter.
    /// </summary>
    public int sendstatus = 1;
    public string deadlineimg;
    /// <summary>
    /// Both flags start true and are only cleared in Page_LoadComplete.
    /// </summary>
    public bool mayaddnote = true;
    public bool abletoadd = true;
    public List<Client> ccusers;
    public bool interfacelinks;
    public bool isleader;
    public DataTable subscribed;
    public int subtype;
    public bool showpriority;
    public DataTable agents;
    public int maxnotesperpage = 50;
    public bool rendercustomheader;
    public bool requiredFields = true;
    public bool systemnotes;
    public string timeworkedon = "";
    public bool descriptionaltered;
    public bool HasEditRights;
    public string descriptionedit = "";
    public string agentimg = "";
    public bool ticketDeleted;
    public bool mayChangeState;

    #region Protected methods and properties

    protected void Page_PreInit(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.HelpdeskActions2.HdPagePreInit(Page);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Every field is passed by ref, so the loader may replace even the instances already
        // created for ticketdetails and events.
        GARTATRO.WS.Ticket.Load(sender, e, ref userdetails, ref ticketdetails, ref customfields, ref independantCFCount, ref events, ref users, ref assets, ref files, ref notes, ref lastnoteid, ref lastfile, ref lastschedule, ref historycnt, ref asset, ref ticketsFromUser, ref spam, ref sendstatus, ref deadlineimg, ref ccusers, ref interfacelinks, ref isleader, ref subscribed, ref subtype, ref showpriority, ref agents, ref requiredFields, ref rendercustomheader, ref systemnotes, ref descriptionaltered, ref timeworkedon, ref HasEditRights, ref descriptionedit, ref agentimg, ref ticketDeleted, ref mayChangeState);
    }

    protected void Page_LoadComplete(object sender, System.EventArgs e)
    {
        if (ticketdetails.Rows.Count > 0)
        {
            // Subtype 3 clears both flags whoever the user is.
            if (subtype == 3)
            {
                mayaddnote = false;
                abletoadd = false;                
            }
            else
            {
                // For other subtypes, both flags are cleared only for an agent who is not the
                // ticket's fromuserid and holds neither note permission; the int cast expects
                // fromuserid to hold an int.
                if (GARTATRO.User.Current().UserID != (int)ticketdetails.Rows[0]["fromuserid"] && GARTATRO.User.Current().IsAgent() &&
                    !GARTATRO.User.Current().IsInRole(Permission.CreatePublicNotes) && !GARTATRO.User.Current().IsInRole(Permission.CreateInternalNotes))
                {
                    mayaddnote = false;
                    abletoadd = false;
                }
                // The state id is compared as text; state "1" clears mayaddnote but leaves
                // abletoadd unchanged.
                if (ticketdetails.Rows[0]["ticketstateid"].ToString() == "1")
                    mayaddnote = false;
            }
        }
    }
    #endregion
}
