/*
 * Names the individual rights a role can hold, each with a display label in DescriptionAttribute.
 * Two groups are declared: asset and scanning rights first, then helpdesk and ticket rights, whose
 * values interleave. The values cover 0 to 49 and 53 to 55, with 50, 51 and 52 unused. The
 * numbers, not the declaration order, identify a permission, so a new member needs an unused
 * value.
 */
namespace GARTATRO.Enums {
    
    
    /// <summary>
    /// The enum has no [Flags] and its values are sequential, so members cannot be OR-ed into a
    /// set. For example, AccessAssetManagement (1) | AccessScanningTargets (2) gives 3, which is
    /// AccessScanningCredentials.
    /// </summary>
    public enum Permission : int {
        
        [System.ComponentModel.Description("Website Access")]
        WebsiteAccess = 0,
        
        [System.ComponentModel.Description("Access Asset Management")]
        AccessAssetManagement = 1,
        
        [System.ComponentModel.Description("Access Scanning Targets")]
        AccessScanningTargets = 2,
        
        [System.ComponentModel.Description("Access Scanning Credentials")]
        AccessScanningCredentials = 3,
        
        [System.ComponentModel.Description("Access Data Selection")]
        AccessDataSelection = 4,
        
        /// <summary>
        /// The member says Edit but the label says "Access Configuration". Likewise EditData shows
        /// as "Edit Asset Data".
        /// </summary>
        [System.ComponentModel.Description("Access Configuration")]
        EditConfiguration = 5,
        
        [System.ComponentModel.Description("View Database Tables")]
        ViewDBTables = 6,
        
        [System.ComponentModel.Description("Edit Asset Data")]
        EditData = 7,
        
        [System.ComponentModel.Description("View Basic Actions")]
        BasicActions = 8,
        
        [System.ComponentModel.Description("View Advanced Actions")]
        AdvancedActions = 9,
        
        [System.ComponentModel.Description("Wake On Lan")]
        WakeOnLan = 10,
        
        [System.ComponentModel.Description("Rescan Computers")]
        Rescan = 11,
        
        [System.ComponentModel.Description("Add Asset Comments")]
        AddComments = 12,
        
        [System.ComponentModel.Description("Add Asset Docs")]
        AddDocs = 13,
        
        [System.ComponentModel.Description("Edit License Compliance")]
        EditLicenseCompliance = 14,
        
        [System.ComponentModel.Description("Edit Reports")]
        EditReports = 15,
        
        [System.ComponentModel.Description("Alter Global Dashboard Tabs")]
        GlobalTabs = 16,
        
        [System.ComponentModel.Description("Access Deployment")]
        Deployment = 17,
        
        /// <summary>
        /// The value 43 sits in the asset group even though the ticket group below uses 18 to 42.
        /// Enum.GetValues sorts by value, so it returns this member after SetPersonal (42), not
        /// after Deployment.
        /// </summary>
        [System.ComponentModel.Description("View Reports Containing Helpdesk Tables")]
        ViewHelpdeskReports = 43,
        
        [System.ComponentModel.Description("View License Keys")]
        ViewLicenseKeys = 44,

        [System.ComponentModel.Description("Access Uptime Information")]
        AccessUptimeInformation = 47,

        /// <summary>
        /// The values 53 and 54 follow a gap: 50, 51 and 52 belong to no member.
        /// </summary>
        [System.ComponentModel.Description("View License Compliance")]
        ViewLicenseCompliance = 53,

        [System.ComponentModel.Description("Edit License Key Settings")]
        EditLicenseKeySettings = 54,


        /// <summary>
        /// The helpdesk group restarts numbering at 18, immediately after Deployment (17), and runs
        /// without gaps to 42.
        /// </summary>
        [System.ComponentModel.Description("Allow full access to all tickets regardless of team or type")]
        AccessAllTickets = 18,
        
        [System.ComponentModel.Description("Assign To Self When Creating Ticket")]
        AssignToSelf = 19,
        
        [System.ComponentModel.Description("Assign Tickets To Other Agents / Unassign Other Agents")]
        AssignOtherAgents = 20,
        
        [System.ComponentModel.Description("Edit User Notes")]
        EditClientNotes = 21,
        
        [System.ComponentModel.Description("Edit Other Agent's Notes")]
        EditOtherAgentsNotes = 22,
        
        [System.ComponentModel.Description("Create Internal Notes")]
        CreateInternalNotes = 23,
        
        [System.ComponentModel.Description("Make Public Notes")]
        CreatePublicNotes = 24,
        

        // the helpdesk master hides the portal's dashboard tab from a role that has it; no role of a fresh install has it
        [System.ComponentModel.Description("No Helpdesk Portal")]
        NoHelpdeskPortal = 25,

        [System.ComponentModel.Description("Alter Knowledgebase Articles")]
        AlterKnowledgebaseArticles = 26,
        
        [System.ComponentModel.Description("Access Calendar")]
        AccessCalendar = 27,
        
        [System.ComponentModel.Description("Alter Calendar Events")]
        AlterEvents = 28,
        
        [System.ComponentModel.Description("Perform Ticket Actions")]
        PerformTicketActions = 29,
        
        [System.ComponentModel.Description("Alter State")]
        AlterStates = 30,
        
        [System.ComponentModel.Description("Alter Other Agent's Ticket State")]
        AlterOtherAgentsStates = 31,
        
        [System.ComponentModel.Description("Alter Priority")]
        AlterPriority = 32,
        
        [System.ComponentModel.Description("Alter Type")]
        AlterType = 33,
        
        [System.ComponentModel.Description("Alter Teams")]
        AlterTeams = 34,
        
        [System.ComponentModel.Description("Alter SLA")]
        AlterSla = 35,
        
        [System.ComponentModel.Description("Merge Tickets")]
        MergeTickets = 36,
        
        [System.ComponentModel.Description("Alter User")]
        AlterClient = 37,
        
        [System.ComponentModel.Description("Alter Follow Up")]
        AlterFollowUp = 38,
        
        [System.ComponentModel.Description("Alter Subscribers")]
        AlterSubscribers = 39,
        
        [System.ComponentModel.Description("Duplicate Ticket")]
        DupliclateTicket = 40,
        
        /// <summary>
        /// SetSpam is labelled "Ignore Tickets", so neither the name nor the label contains the
        /// other.
        /// </summary>
        [System.ComponentModel.Description("Ignore Tickets")]
        SetSpam = 41,
        
        [System.ComponentModel.Description("Set Personal")]
        SetPersonal = 42,
        
        /// <summary>
        /// The value 45 skips 43 and 44, which are taken by ViewHelpdeskReports and ViewLicenseKeys
        /// in the first group.
        /// </summary>
        [System.ComponentModel.Description("Delete Tickets")]
        DeleteTickets = 45,
        
        [System.ComponentModel.Description("Edit ticket description/subject")]
        EditTicketDescription = 46,
        
        [System.ComponentModel.Description("Delete attachments")]
        DeleteAttachments = 48,
        
        [System.ComponentModel.Description("Edit templates")]
        EditTemplates = 49,

        /// <summary>
        /// KeepOneTab is 55, the highest value in the enum.
        /// </summary>
        [System.ComponentModel.Description("Keep One Tab")]
        KeepOneTab = 55,
    }
}
