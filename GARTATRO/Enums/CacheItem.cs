/*
 * Defines a fixed set of named integer codes from 0 to 63, and attaches a lowercase or mixed-case
 * string to each one through System.ComponentModel.DescriptionAttribute. The string can be read
 * back by reflection, while ToString() returns the member name. The two often differ, so callers
 * must pick one consistently. The members fall into three runs by description: 0 to 36 carry plain
 * names, 37 to 58 end in "_lock", and 59 to 63 carry plain names again. No member has more than
 * one value, and no value is shared.
 */
namespace GARTATRO.Enums {
    
    
    /// <summary>
    /// The underlying type is int and every value is explicit, so reordering the lines would not
    /// change any number. Casting an int outside 0 to 63 still compiles, but it gives a value that
    /// Enum.IsDefined reports as undefined.
    /// </summary>
    public enum CacheItem : int {
        /// <summary>
        /// The description is not the member name, and the two differ in case and often in number:
        /// Client reads back as "clients". A lookup keyed by description will therefore not match a
        /// lookup keyed by ToString().
        /// </summary>
        [System.ComponentModel.Description("clients")]
        Client = 0,
        [System.ComponentModel.Description("agents")]
        Agent = 1,
        [System.ComponentModel.Description("tickettypes")]
        TicketType = 2,
        [System.ComponentModel.Description("ticketstates")]
        TicketState = 3,
        [System.ComponentModel.Description("priorities")]
        Priority = 4,
        [System.ComponentModel.Description("teams")]
        Team = 5,
        [System.ComponentModel.Description("eventtypes")]
        EventType = 6,
        [System.ComponentModel.Description("kbcategories")]
        KBCategory = 7,
        [System.ComponentModel.Description("news")]
        News = 8,
        [System.ComponentModel.Description("hdcustomfields")]
        HDCustomField = 9,
        [System.ComponentModel.Description("kbarticles")]
        KBArticle = 10,
        [System.ComponentModel.Description("hdreports")]
        HDReport = 11,
        [System.ComponentModel.Description("hdshortcuts")]
        HDShortcut = 12,
        [System.ComponentModel.Description("hdsource")]
        HDSource = 13,
        [System.ComponentModel.Description("events")]
        Event = 14,
        [System.ComponentModel.Description("languages")]
        Languages = 15,
        [System.ComponentModel.Description("templatecategories")]
        TemplateCategory = 16,
        [System.ComponentModel.Description("templates")]
        Template = 17,
        /// <summary>
        /// From here on, descriptions keep the member's capitalisation ("License",
        /// "TicketCustomField"), whereas the earlier ones are all lowercase. An ordinal,
        /// case-sensitive string comparison has to match each exactly as written.
        /// </summary>
        [System.ComponentModel.Description("License")]
        License = 18,
        [System.ComponentModel.Description("TicketCustomField")]
        TicketCustomField = 19,
        [System.ComponentModel.Description("Ticketdescription")]
        Ticketdescription = 20,
        [System.ComponentModel.Description("TranslationContainer")]
        TranslationContainer = 21,
        [System.ComponentModel.Description("AgentTeams")]
        AgentTeams = 22,
        [System.ComponentModel.Description("TeamMembers")]
        TeamMembers = 23,
        [System.ComponentModel.Description("WebUsers")]
        WebUsers = 24,
        [System.ComponentModel.Description("WebRoles")]
        WebRoles = 25,
        [System.ComponentModel.Description("CredentialMappings")]
        CredentialMappings = 26,
        [System.ComponentModel.Description("TerminateThreads")]
        TerminateThreads = 27,
        /// <summary>
        /// This description begins in lowercase ("refreshThreads") while its neighbours begin in
        /// uppercase, so a case-sensitive match must use this exact casing.
        /// </summary>
        [System.ComponentModel.Description("refreshThreads")]
        RefreshThreads = 28,
        /// <summary>
        /// The member name is singular but the description is plural ("SessionCounts"), and
        /// SessionCounts_lock (50) takes the plural form.
        /// </summary>
        [System.ComponentModel.Description("SessionCounts")]
        SessionCount = 29,
        [System.ComponentModel.Description("ConnectionString")]
        ConnectionString = 30,
        [System.ComponentModel.Description("IsSqlServer")]
        IsSqlServer = 31,
        [System.ComponentModel.Description("SQLVersion")]
        SQLVersion = 32,
        [System.ComponentModel.Description("SQLLogging")]
        SQLLogging = 33,
        [System.ComponentModel.Description("WebVersion")]
        WebVersion = 34,
        [System.ComponentModel.Description("LoginReturn")]
        LoginReturn = 35,
        [System.ComponentModel.Description("IISVersion")]
        IISVersion = 36,
        /// <summary>
        /// The "_lock" run begins here. Its stems do not always match the earlier descriptions:
        /// "hdreport_lock" is singular where HDReport is "hdreports". Several earlier members, such
        /// as Client, Agent and License, have no "_lock" counterpart.
        /// </summary>
        [System.ComponentModel.Description("hdreport_lock")]
        HDReport_lock = 37,
        [System.ComponentModel.Description("tickettypes_lock")]
        TicketTypes_lock = 38,
        [System.ComponentModel.Description("ticketstates_lock")]
        TicketStates_lock = 39,
        [System.ComponentModel.Description("teams_lock")]
        Teams_lock = 40,
        [System.ComponentModel.Description("priorities_lock")]
        Priorities_lock = 41,
        [System.ComponentModel.Description("eventtypes_lock")]
        Eventtypes_lock = 42,
        [System.ComponentModel.Description("kbcategories_lock")]
        KBCategories_lock = 43,
        [System.ComponentModel.Description("news_lock")]
        News_lock = 44,
        [System.ComponentModel.Description("hdcustomfields_lock")]
        HDCustomfields_lock = 45,
        [System.ComponentModel.Description("kbarticles_lock")]
        KBArticles_lock = 46,
        [System.ComponentModel.Description("hdshortcuts_lock")]
        HDShortcuts_lock = 47,
        [System.ComponentModel.Description("TerminateThreads_lock")]
        TerminateThreads_lock = 48,
        [System.ComponentModel.Description("ErrorLog_lock")]
        ErrorLog_lock = 49,
        [System.ComponentModel.Description("SessionCounts_lock")]
        SessionCounts_lock = 50,
        [System.ComponentModel.Description("templatecategories_lock")]
        TemplateCategories_lock = 51,
        [System.ComponentModel.Description("templates_lock")]
        Templates_lock = 52,
        [System.ComponentModel.Description("scanningmenureports_lock")]
        ScanningMenuReports_lock = 53,
        [System.ComponentModel.Description("LoginReturn_lock")]
        LoginReturn_lock = 54,
        [System.ComponentModel.Description("Events_lock")]
        Events_lock = 55,
        [System.ComponentModel.Description("HDSource_lock")]
        HDSource_lock = 56,
        [System.ComponentModel.Description("TicketCustomField_lock")]
        TicketCustomField_lock = 57,
        [System.ComponentModel.Description("Ticketdescription_lock")]
        Ticketdescription_lock = 58,
        /// <summary>
        /// After the last "_lock" member (58), the plain names resume at 59 and run to the end.
        /// </summary>
        [System.ComponentModel.Description("Error")]
        Error = 59,
        [System.ComponentModel.Description("ConnectionStatus")]
        ConnectionStatus = 60,
        [System.ComponentModel.Description("ScanServerStatus")]
        ScanServerStatus = 61,
        [System.ComponentModel.Description("OldCustomCss")]
        OldCustomCss = 62,
        /// <summary>
        /// CurrentError is the highest value, 63. A new member would need 64 or above to keep
        /// existing numbers unchanged.
        /// </summary>
        [System.ComponentModel.Description("CurrentError")]
        CurrentError = 63,
    }
}
