-- Ralvorix database schema (SQLite, created by start.sh where out/SQLDATA/ralvorix.sdf is missing).
-- The tables and columns the site reads and writes, typed as SQL Server has them (read back through
-- stubs/System.Data.SqlServerCe: int -> Int32, bit -> bool, datetime -> DateTime), and the rows of a fresh install.

-- Tables
CREATE TABLE htblagentconfig (
    agentid int,
    emailonassigned bit DEFAULT 1,
    emailonagentupdate bit DEFAULT 1,
    emailonclientupdate bit DEFAULT 1,
    emailonstatechange bit DEFAULT 1,
    emailonmyupdate bit DEFAULT 1,
    emailoncreation bit DEFAULT 1,
    emailonteamchange bit DEFAULT 1,
    shortcuts bit DEFAULT 1,
    kbsort int DEFAULT 0,
    kbattachmentstop bit DEFAULT 0,
    allowselectotheruser bit DEFAULT 0,
    allowattachments bit DEFAULT 1
);
CREATE TABLE htblagentlicenses (
    licenseid INTEGER PRIMARY KEY AUTOINCREMENT,
    [key] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblagents (
    agentid INTEGER PRIMARY KEY AUTOINCREMENT,
    userid int,
    active bit DEFAULT 1,
    disabledbysystem bit DEFAULT 0,
    notificationschecked datetime,
    footer ntext COLLATE NOCASE
);
CREATE TABLE htblagentteam (
    agentid int,
    teamid int,
    webroleid int DEFAULT 1
);
CREATE TABLE htblassignexclusions (
    assignexclusionid INTEGER PRIMARY KEY AUTOINCREMENT,
    agentid int,
    ticketstateid int,
    [type] int,
    typeid int
);
CREATE TABLE htblattachements (
    attachmentid INTEGER PRIMARY KEY AUTOINCREMENT,
    contentid nvarchar(150) COLLATE NOCASE,
    deleted bit DEFAULT 0,
    fileid int,
    filename nvarchar(250) COLLATE NOCASE,
    mediatype nvarchar(250) COLLATE NOCASE,
    noteid int
);
CREATE TABLE htblautomaticclose (
    autocloseid INTEGER PRIMARY KEY AUTOINCREMENT,
    day1 bit DEFAULT 0,
    day2 bit DEFAULT 0,
    day3 bit DEFAULT 0,
    lastedited datetime,
    mail1 bit DEFAULT 0,
    mail2 bit DEFAULT 0,
    message1 ntext COLLATE NOCASE,
    message2 ntext COLLATE NOCASE,
    time1 int,
    time2 int,
    time3 int
);
CREATE TABLE htblautomaticcloseLang (
    autocloseid int,
    [language] int,
    message1 ntext COLLATE NOCASE,
    message2 ntext COLLATE NOCASE
);
CREATE TABLE htblautomaticcloseticketstates (
    autocloseid int,
    ticketstateid int
);
CREATE TABLE htblautomaticclosetickettypes (
    autocloseid int,
    tickettypeid int
);
CREATE TABLE htblbusinesshours (
    mon datetime,
    mon2 datetime,
    monnot bit DEFAULT 0,
    tue datetime,
    tue2 datetime,
    tuenot bit DEFAULT 0,
    wed datetime,
    wed2 datetime,
    wednot bit DEFAULT 0,
    thu datetime,
    thu2 datetime,
    thunot bit DEFAULT 0,
    fri datetime,
    fri2 datetime,
    frinot bit DEFAULT 0,
    sat datetime,
    sat2 datetime,
    satnot bit DEFAULT 0,
    sun datetime,
    sun2 datetime,
    sunnot bit DEFAULT 0
);
CREATE TABLE htblcalendarsettings (
    userid int,
    EventTypeFilter nvarchar(4000) COLLATE NOCASE,
    AgentFilter nvarchar(4000) COLLATE NOCASE,
    TeamFilter nvarchar(4000) COLLATE NOCASE,
    MyEventFilter bit DEFAULT 0
);
CREATE TABLE htblcustomfields (
    fieldid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(250) COLLATE NOCASE,
    [type] int,
    labeltext nvarchar(500) COLLATE NOCASE,
    editable bit DEFAULT 1,
    showinoverview bit DEFAULT 0,
    showinsummary bit DEFAULT 0,
    defvalue nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE htblcustomfieldsLang (
    fieldid int,
    [language] int,
    [name] nvarchar(250) COLLATE NOCASE,
    labeltext nvarchar(500) COLLATE NOCASE
);
CREATE TABLE htblcustomfieldvaluelinks (
    linkid INTEGER PRIMARY KEY AUTOINCREMENT,
    fieldid int,
    fieldvalueid int,
    parentfieldid int,
    sortorder int
);
CREATE TABLE htblcustomfieldvalues (
    fieldvalueid INTEGER PRIMARY KEY AUTOINCREMENT,
    fieldid int,
    [value] nvarchar(4000) COLLATE NOCASE,
    [color] nvarchar(20) COLLATE NOCASE,
    color2 nvarchar(20) COLLATE NOCASE,
    visible bit DEFAULT 1
);
CREATE TABLE htblcustomticketfilteritems (
    filteritemid INTEGER PRIMARY KEY AUTOINCREMENT,
    filterid int,
    itemid nvarchar(250) COLLATE NOCASE,
    [type] int,
    [value] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE htblcustomticketfilters (
    filterid INTEGER PRIMARY KEY AUTOINCREMENT,
    active bit DEFAULT 0,
    agentinit bit DEFAULT 0,
    agents nvarchar(250) COLLATE NOCASE,
    assigned bit DEFAULT 0,
    clients nvarchar(250) COLLATE NOCASE,
    datefrom datetime,
    dateto datetime,
    flagged int DEFAULT 0, -- 0 any, 1 flagged, 2 flagged and overdue, 3 not flagged (HelpdeskActions.AllTickets)
    [order] nvarchar(4) DEFAULT 'asc' COLLATE NOCASE, -- the built-in tabs' (AddDefaultCustomerFilters answers 1, asc); NOCASE: Tickets.js posts ASC/DESC
    related bit DEFAULT 0,
    search nvarchar(250) COLLATE NOCASE,
    slaovertime bit DEFAULT 0,
    [sort] int DEFAULT 1,
    spam bit DEFAULT 0,
    subscribed bit DEFAULT 0,
    [title] nvarchar(250) COLLATE NOCASE,
    [top] int DEFAULT 100,
    unanswered bit DEFAULT 0,
    unassigned bit DEFAULT 0,
    userid int
);
CREATE TABLE htbldeadlines (
    deadlineid INTEGER PRIMARY KEY AUTOINCREMENT,
    [description] nvarchar(500) COLLATE NOCASE,
    [image] nvarchar(250) COLLATE NOCASE,
    [time] int
);
CREATE TABLE htblemailaccountaliases (
    accountid int,
    displayname nvarchar(250) COLLATE NOCASE,
    email nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblemailaccounts (
    accountid INTEGER PRIMARY KEY AUTOINCREMENT,
    address nvarchar(250) COLLATE NOCASE,
    aliases nvarchar(250) COLLATE NOCASE,
    archivefolder nvarchar(250) COLLATE NOCASE,
    authentication int,
    authenticationincoming int,
    authenticationoutgoing int,
    [default] bit DEFAULT 0,
    displayname nvarchar(250) COLLATE NOCASE,
    errorincoming int DEFAULT 0,
    erroroutgoing int DEFAULT 0,
    inboxfolders nvarchar(250) COLLATE NOCASE,
    incomingmailserver nvarchar(250) COLLATE NOCASE,
    lastchanged datetime,
    lasttried datetime,
    noincoming bit DEFAULT 0,
    nooutgoing bit DEFAULT 0,
    [password] nvarchar(250) COLLATE NOCASE,
    passwordincoming nvarchar(250) COLLATE NOCASE,
    passwordkeyhash int,
    passwordoutgoing nvarchar(250) COLLATE NOCASE,
    protocol int,
    protocoloutgoing int,
    serverport int,
    smtpport int,
    smtpserver nvarchar(250) COLLATE NOCASE,
    ssl bit DEFAULT 0,
    sslincoming bit DEFAULT 0,
    ssloutgoing bit DEFAULT 0,
    trashfolder nvarchar(250) COLLATE NOCASE,
    [username] nvarchar(250) COLLATE NOCASE,
    usernameincoming nvarchar(250) COLLATE NOCASE,
    usernameoutgoing nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblemailaccountsLang (
    accountid int,
    displayname nvarchar(250) COLLATE NOCASE,
    [language] int
);
CREATE TABLE htblemailaccountsteams (
    accountid int,
    teamid int
);
CREATE TABLE htblemailfilters (
    filterid INTEGER PRIMARY KEY AUTOINCREMENT,
    [filter] nvarchar(250) COLLATE NOCASE,
    [type] int
);
CREATE TABLE htblemailsetup (
    footertype int DEFAULT 1,
    emailprefix nvarchar(50) COLLATE NOCASE DEFAULT '',
    interfacelinkhostname nvarchar(250) COLLATE NOCASE DEFAULT '',
    timeout int DEFAULT 100,
    addnewclient int DEFAULT 1,
    cannotaddclient bit DEFAULT 0,
    rejectunknownid bit DEFAULT 0,
    personalfooter bit DEFAULT 0,
    -- helpdesk e-mail configuration
    footer ntext COLLATE NOCASE DEFAULT '',
    accepteddomains nvarchar(4000) COLLATE NOCASE DEFAULT '',
    cannotaddclienttext ntext COLLATE NOCASE DEFAULT '',
    threshold int DEFAULT 0
);
CREATE TABLE htblemailtemplates (
    templateid INTEGER PRIMARY KEY AUTOINCREMENT,
    addnotehistory bit DEFAULT 0,
    enabled bit DEFAULT 0,
    [name] nvarchar(250) COLLATE NOCASE,
    outgoing bit DEFAULT 0,
    replytype int,
    subject nvarchar(250) COLLATE NOCASE,
    [text] ntext COLLATE NOCASE
);
CREATE TABLE htblemailtemplatesattachements (
    contentid nvarchar(150) COLLATE NOCASE,
    fileid int,
    filename nvarchar(250) COLLATE NOCASE,
    templateid int
);
CREATE TABLE htblemailtemplatesLang (
    [language] int,
    [name] nvarchar(250) COLLATE NOCASE,
    subject nvarchar(250) COLLATE NOCASE,
    templateid int,
    [text] ntext COLLATE NOCASE
);
CREATE TABLE htblemailtemplatespriorities (
    priority int,
    templateid int
);
CREATE TABLE htblemailtemplatesticketstates (
    templateid int,
    ticketstateid int
);
CREATE TABLE htblemailtemplatestickettypes (
    templateid int,
    tickettypeid int
);
CREATE TABLE htblemailverification (
    email nvarchar(250) COLLATE NOCASE,
    userdomain nvarchar(250) COLLATE NOCASE,
    userid int,
    [username] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htbleventinfochecks (
    agentid int,
    infoid int
);
CREATE TABLE htbleventreminders (
    eventreminderid INTEGER PRIMARY KEY AUTOINCREMENT,
    agentid int,
    checked bit DEFAULT 0,
    eventid int,
    nextreminder datetime
);
CREATE TABLE htblfiles (
    fileid INTEGER PRIMARY KEY AUTOINCREMENT,
    bithash nvarchar(250) COLLATE NOCASE,
    uid nvarchar(150) COLLATE NOCASE,
    uploaded datetime
);
CREATE TABLE htblfooterattachements (
    contentid nvarchar(150) COLLATE NOCASE,
    fileid int,
    filename nvarchar(250) COLLATE NOCASE,
    userid int
);
CREATE TABLE htblhistory (
    histid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid int,
    typeid int,
    userid int,
    agentid int,
    [action] nvarchar(4000) COLLATE NOCASE,
    [status] int DEFAULT 1,
    ticketstateid int,
    tickettypeid int,
    priority int,
    teamid int,
    assetid int,
    scheduleid int,
    noteid int,
    fieldid int,
    ruleid int,
    userid2 int,
    userid3 int,
    agentid2 int,
    [type] int,
    newvalue nvarchar(4000) COLLATE NOCASE,
    reason nvarchar(4000) COLLATE NOCASE,
    [date] datetime DEFAULT (datetime('now','localtime')),
    luceneadded bit DEFAULT 0
);
CREATE TABLE htblknowledgebase (
    kbid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(500) COLLATE NOCASE,
    [message] ntext COLLATE NOCASE,
    categoryid int,
    [type] nvarchar(50) COLLATE NOCASE,
    attachementid int,
    sortorder int,
    added datetime DEFAULT (datetime('now','localtime')),
    altered datetime,
    createdby int,
    alteredby int
);
CREATE TABLE htblknowledgebaseattachments (
    contentid nvarchar(150) COLLATE NOCASE,
    fileid int,
    filename nvarchar(250) COLLATE NOCASE,
    kbid int,
    mediatype nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblknowledgebasecategories (
    categoryid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(250) COLLATE NOCASE,
    [color] nvarchar(20) COLLATE NOCASE,
    sortorder int,
    useraccess bit DEFAULT 1
);
CREATE TABLE htblknowledgebasecategoriesLang (
    categoryid int,
    [language] int,
    [name] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblknowledgebasecategoriesteams (
    categoryid int,
    teamid int,
    editaccess bit DEFAULT 0
);
CREATE TABLE htblknowledgebaseLang (
    kbid int,
    [language] int,
    [name] nvarchar(500) COLLATE NOCASE,
    [message] ntext COLLATE NOCASE
);
CREATE TABLE htbllook (
    [name] nvarchar(250) COLLATE NOCASE,
    showname bit DEFAULT 1,
    nameshadow bit DEFAULT 0,
    customheader bit DEFAULT 0,
    singlebg bit DEFAULT 1,
    colorbg nvarchar(20) COLLATE NOCASE,
    colorgradient1 nvarchar(20) COLLATE NOCASE,
    colorgradient2 nvarchar(20) COLLATE NOCASE,
    colortext nvarchar(20) COLLATE NOCASE,
    font nvarchar(100) COLLATE NOCASE,
    selectedtabcolor nvarchar(20) COLLATE NOCASE,
    selectedtabtext nvarchar(20) COLLATE NOCASE,
    tabcolor nvarchar(20) COLLATE NOCASE,
    tabtext nvarchar(20) COLLATE NOCASE
);
CREATE TABLE htblnews (
    newsid INTEGER PRIMARY KEY AUTOINCREMENT,
    [type] int,
    [text] ntext COLLATE NOCASE,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 1,
    [sort] int
);
CREATE TABLE htblnewsLang (
    newsid int,
    [language] int,
    [description] nvarchar(500) COLLATE NOCASE,
    [text] ntext COLLATE NOCASE
);
CREATE TABLE htblnotehistory (
    [date] datetime DEFAULT (datetime('now','localtime')), [note] ntext COLLATE NOCASE,
    noteid int,
    userid int
);
CREATE TABLE htblnotes (
    noteid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid int,
    userid int,
    [date] datetime DEFAULT (datetime('now','localtime')),
    [note] ntext COLLATE NOCASE,
    notetype int,
    emailmessageid nvarchar(500) COLLATE NOCASE,
    servicechange bit DEFAULT 0,
    subject nvarchar(500) COLLATE NOCASE,
    timeworked int,
    timeworkeddate datetime,
    timeworkeduserid int
);
CREATE TABLE htblnotificationschecked (
    histid int,
    userid int
);
CREATE TABLE htbloldticketdata (
    changed datetime DEFAULT (datetime('now','localtime')),
    [description] nvarchar(500) COLLATE NOCASE,
    oldid int,
    subject nvarchar(250) COLLATE NOCASE,
    ticketid int,
    userid int
);
CREATE TABLE htblpriorities (
    priority INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(250) COLLATE NOCASE,
    [color] nvarchar(20) COLLATE NOCASE,
    sortorder int
);
CREATE TABLE htblprioritiesLang (
    priority int,
    [language] int,
    [name] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblreports (
    reportid INTEGER PRIMARY KEY AUTOINCREMENT,
    [title] nvarchar(250) COLLATE NOCASE,
    [query] ntext COLLATE NOCASE,
    builtin bit DEFAULT 0
);
CREATE TABLE htblreportsLang (
    reportid int,
    [language] int,
    [title] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblsavedcustomfilters (
    saveid INTEGER PRIMARY KEY AUTOINCREMENT,
    amount int,
    filterdata ntext COLLATE NOCASE,
    sortorder int,
    userid int
);
CREATE TABLE htblschedule (
    scheduleid INTEGER PRIMARY KEY AUTOINCREMENT,
    allday bit DEFAULT 0,
    createdby int,
    [date] datetime,
    deleted bit DEFAULT 0,
    [description] nvarchar(500) COLLATE NOCASE,
    enddate datetime,
    processed bit DEFAULT 0,
    [public] bit DEFAULT 0,
    reminder int,
    [status] int,
    ticketid int,
    [title] nvarchar(250) COLLATE NOCASE,
    typeid int
);
CREATE TABLE htblscheduleagents (
    agentid int,
    editallowed bit DEFAULT 0,
    scheduleid int
);
CREATE TABLE htblscheduleinfo (
    infoid INTEGER PRIMARY KEY AUTOINCREMENT,
    infotype int,
    scheduleid int,
    userid int,
    agentid int,
    eventreminderid int,
    checked bit DEFAULT 0,
    nextreminder datetime,
    [title] nvarchar(300) COLLATE NOCASE,
    datechanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE htblschedulerepeat (
    repeatid INTEGER PRIMARY KEY AUTOINCREMENT,
    amount int,
    [day] int,
    dayofmonth bit DEFAULT 0,
    enddate datetime,
    ends int,
    occurrences int,
    repeattype int,
    scheduleid int,
    weekdays nvarchar(50) COLLATE NOCASE
);
CREATE TABLE htblscheduleteams (
    editallowed bit DEFAULT 0,
    scheduleid int,
    teamid int
);
CREATE TABLE htblscheduletypes (
    typeid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(250) COLLATE NOCASE,
    [color] nvarchar(20) COLLATE NOCASE,
    agentavailable bit DEFAULT 0,
    [default] bit DEFAULT 0
);
CREATE TABLE htblscheduletypesLang (
    typeid int,
    [language] int,
    [name] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblsetup (
    firstrun bit DEFAULT 1,
    defaultsourceid int DEFAULT 1,
    disablenoteemails bit DEFAULT 0,
    showagentnotes bit DEFAULT 1,
    usecustomfolder bit DEFAULT 0,
    attfolderpass nvarchar(500) COLLATE NOCASE DEFAULT '',
    attfolderkeyhash int,
    attachmentsfolder nvarchar(500) COLLATE NOCASE DEFAULT '',
    attfolderlogin nvarchar(500) COLLATE NOCASE DEFAULT '',
    pasteventsdeletion int DEFAULT 180,
    emailtickets bit DEFAULT 1,
    defaulttickettype int DEFAULT 1,
    defaultpriority int DEFAULT 2,
    autoassign bit DEFAULT 0,
    assigntoeditor bit DEFAULT 0,
    assigntocreator bit DEFAULT 0,
    assigntype int DEFAULT 1,
    clientclose bit DEFAULT 1,
    clientsaddemail bit DEFAULT 0,
    showpriority bit DEFAULT 1,
    autoticketlink bit DEFAULT 1,
    ticketshover int DEFAULT 0,
    selectunrelated bit DEFAULT 0,
    selectsamelocation bit DEFAULT 0,
    standarddeadline int DEFAULT 0,
    editwarning int DEFAULT 0,
    disablehelpdesk bit DEFAULT 0,
    kbenabled bit DEFAULT 1,
    kbagentonly bit DEFAULT 0,
    allowkblinks bit DEFAULT 1,
    maxkbarticles int DEFAULT 5,
    showkbembeddedimages bit DEFAULT 1,
    shortcuts bit DEFAULT 1,
    usedeadlines bit DEFAULT 0,
    kbsort int DEFAULT 0,
    kbattachmentstop bit DEFAULT 0,
    allowselectotheruser bit DEFAULT 0,
    allowattachments bit DEFAULT 1
);
CREATE TABLE htblshortcuts (
    keyid INTEGER PRIMARY KEY AUTOINCREMENT,
    code int,
    [key] nvarchar(50) COLLATE NOCASE,
    effect nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblshortcutsLang (
    keyid int,
    [language] int,
    effect nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblshownclientrelations (
    relationtypeid int
);
CREATE TABLE htblsla (
    slaid INTEGER PRIMARY KEY AUTOINCREMENT,
    enabled bit DEFAULT 0,
    hours int,
    initial datetime,
    [name] nvarchar(250) COLLATE NOCASE,
    resolved datetime,
    sortorder int
);
CREATE TABLE htblslacompanies (
    company nvarchar(250) COLLATE NOCASE,
    slaid int
);
CREATE TABLE htblsladepartments (
    department nvarchar(250) COLLATE NOCASE,
    slaid int
);
CREATE TABLE htblslapriorities (
    priority int,
    slaid int
);
CREATE TABLE htblslasource (
    slaid int,
    sourceid int
);
CREATE TABLE htblslatickettypes (
    slaid int,
    tickettypeid int
);
CREATE TABLE htblslausers (
    slaid int,
    userid int
);
CREATE TABLE htblsource (
    sourceid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(250) COLLATE NOCASE,
    [description] nvarchar(500) COLLATE NOCASE,
    icon nvarchar(250) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE htblsourcelang (
    sourceid int,
    [language] int,
    [name] nvarchar(250) COLLATE NOCASE,
    [description] nvarchar(500) COLLATE NOCASE
);
CREATE TABLE htblspecialrules (
    ruleid INTEGER PRIMARY KEY AUTOINCREMENT,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 0,
    [name] nvarchar(250) COLLATE NOCASE,
    sortorder int,
    stopdispatching bit DEFAULT 0
);
CREATE TABLE htblspecialrulesactions (
    actionid INTEGER PRIMARY KEY AUTOINCREMENT,
    ruleid int,
    [type] int,
    typeid int
);
CREATE TABLE htblspecialrulesconditions (
    conditionid INTEGER PRIMARY KEY AUTOINCREMENT,
    [condition] nvarchar(250) COLLATE NOCASE,
    ruleid int,
    [text] ntext COLLATE NOCASE,
    [type] int
);
CREATE TABLE htblspecialrulesLang (
    [language] int,
    [name] nvarchar(250) COLLATE NOCASE,
    ruleid int
);
CREATE TABLE htblspecialrulestaskagents (
    agentid int,
    editallowed bit DEFAULT 0,
    ruletaskid int
);
CREATE TABLE htblspecialrulestasks (
    taskid INTEGER PRIMARY KEY AUTOINCREMENT,
    allday bit DEFAULT 0,
    [description] nvarchar(500) COLLATE NOCASE,
    minutesdelay int,
    minutesrequired int,
    ruleid int,
    showtoteam bit DEFAULT 0,
    [title] nvarchar(250) COLLATE NOCASE,
    typeid int
);
CREATE TABLE htblspecialrulestaskteams (
    editallowed bit DEFAULT 0,
    ruletaskid int,
    teamid int
);
CREATE TABLE htblteams (
    teamid INTEGER PRIMARY KEY AUTOINCREMENT,
    teamname nvarchar(250) COLLATE NOCASE,
    [color] nvarchar(20) COLLATE NOCASE,
    img nvarchar(250) COLLATE NOCASE DEFAULT ''
);
CREATE TABLE htblteamsLang (
    teamid int,
    [language] int,
    teamname nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htbltemplatecategories (
    categoryid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htbltemplates (
    templateid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(250) COLLATE NOCASE,
    [text] ntext COLLATE NOCASE,
    categoryid int
);
CREATE TABLE htbltemplatesLang (
    templateid int,
    [language] int,
    [name] nvarchar(250) COLLATE NOCASE,
    [text] ntext COLLATE NOCASE
);
CREATE TABLE htblticket (
    ticketid INTEGER PRIMARY KEY AUTOINCREMENT,
    subject nvarchar(500) COLLATE NOCASE,
    [date] datetime DEFAULT (datetime('now','localtime')),
    updated datetime DEFAULT (datetime('now','localtime')),
    priority int,
    ticketstateid int,
    tickettypeid int,
    fromuserid int,
    agentid int,
    sourceid int,
    accountid int,
    deadline datetime,
    replyaddress nvarchar(500) COLLATE NOCASE,
    alias nvarchar(500) COLLATE NOCASE,
    aliasemail nvarchar(500) COLLATE NOCASE,
    extradata ntext COLLATE NOCASE,
    clientconcerning int,
    assetid int,
    agentinitiated bit DEFAULT 0,
    autoclose bit DEFAULT 0,
    duplicateid int,
    histid int,
    userid_lastnote int,
    lastuserreply datetime,
    flagged bit DEFAULT 0,
    flaggeddate datetime,
    spam bit DEFAULT 0,
    ispersonal bit DEFAULT 0,
    ipaddress nvarchar(50) COLLATE NOCASE,
    resolvecalc bit DEFAULT 0,
    slaname nvarchar(250) COLLATE NOCASE DEFAULT '',
    slainitial datetime,
    slaresolved datetime,
    slabusiness bit DEFAULT 0,
    websitechange bit DEFAULT 0
);
CREATE TABLE htblticketasset (
    assetid int,
    ticketid int
);
CREATE TABLE htblticketcustomfield (
    ticketcustomfieldid INTEGER PRIMARY KEY AUTOINCREMENT,
    [data] ntext COLLATE NOCASE,
    fieldid int,
    ticketid int,
    tickettypecustomfieldid int,
    tickettypefieldid int DEFAULT 0
);
-- a deleted custom field (Ticket content's delcustomfield) takes the tickets' values along, as the database's cascade did: the search
-- index's thread (HdUpdateIndex) reads each ticket's fields and stops at a value whose field is gone
CREATE TRIGGER htblcustomfields_delete AFTER DELETE ON htblcustomfields
BEGIN
    DELETE FROM htblticketcustomfield WHERE fieldid = old.fieldid;
END;
CREATE TABLE htblticketmerges (
    newtid int,
    oldtid int
);
CREATE TABLE htblticketsfilter (
    filterid INTEGER PRIMARY KEY AUTOINCREMENT,
    tablefilter nvarchar(250) COLLATE NOCASE,
    field nvarchar(250) COLLATE NOCASE,
    filtervalue nvarchar(4000) COLLATE NOCASE,
    operator nvarchar(50) COLLATE NOCASE,
    comparator nvarchar(50) COLLATE NOCASE,
    grouped int
);
CREATE TABLE htblticketssummary (
    summaryid INTEGER PRIMARY KEY AUTOINCREMENT,
    userid int,
    customtime bit DEFAULT 0,
    standardtime int,
    time1 datetime,
    time2 datetime,
    endtoday bit DEFAULT 1,
    agents nvarchar(4000) COLLATE NOCASE,
    tickettypes nvarchar(4000) COLLATE NOCASE,
    [sort] int,
    [order] int,
    amount int
);
CREATE TABLE htblticketssummaryfilter (
    summaryid int,
    filterid int,
    filterorder int
);
CREATE TABLE htblticketstates (
    ticketstateid INTEGER PRIMARY KEY AUTOINCREMENT,
    statename nvarchar(250) COLLATE NOCASE,
    [color] nvarchar(20) COLLATE NOCASE,
    [description] nvarchar(500) COLLATE NOCASE,
    sortorder int,
    [default] bit DEFAULT 0,
    trackaswork bit DEFAULT 1,
    replacementid int,
    clientreplies int DEFAULT 0,
    taskstate bit DEFAULT 0
);
CREATE TABLE htblticketstatesLang (
    ticketstateid int,
    [language] int,
    statename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htblticketsubscribers (
    agentid int,
    subscriberid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid int,
    [type] int
);
CREATE TABLE htblticketteam (
    teamid int,
    ticketid int
);
CREATE TABLE htbltickettypecustomfield (
    tickettypecustomfieldid INTEGER PRIMARY KEY AUTOINCREMENT,
    tickettypeid int,
    fieldid int,
    orderindex tinyint,
    linked bit DEFAULT 0,
    requiredoncreation bit DEFAULT 0,
    requiredonclosing bit DEFAULT 0,
    agentonly bit DEFAULT 0,
    collapsed bit DEFAULT 0
);
CREATE TABLE htbltickettypes (
    tickettypeid INTEGER PRIMARY KEY AUTOINCREMENT,
    typename nvarchar(250) COLLATE NOCASE,
    icon nvarchar(250) COLLATE NOCASE DEFAULT '',
    agentid int,
    replacementid int,
    enabled bit DEFAULT 1,
    ignoredefaultstate bit DEFAULT 0,
    timeworked bit DEFAULT 0,
    initialdescription int DEFAULT 0,
    extraticketoptions int DEFAULT 0,
    initialpriority bit DEFAULT 0,
    addccusers bit DEFAULT 0,
    notetype int DEFAULT 1
);
CREATE TABLE htbltickettypesLang (
    tickettypeid int,
    [language] int,
    typename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE htbltickettypeteams (
    tickettypeid int,
    teamid int
);
-- a deleted ticket type's teams go with it (the database's cascade from htbltickettypes to htbltickettypeteams; deltickettype
-- deletes only the type, and addtickettype gives MAX(tickettypeid)+1 again, whose team rows TeamController's cache adds twice)
CREATE TRIGGER htbltickettypes_delete AFTER DELETE ON htbltickettypes
BEGIN
    DELETE FROM htbltickettypeteams WHERE tickettypeid = old.tickettypeid;
END;
CREATE TABLE htblticketuserrelation (
    [date] datetime,
    ticketid int,
    [type] int,
    userid int
);
CREATE TABLE htblusers (
    userid INTEGER PRIMARY KEY AUTOINCREMENT,
    [username] nvarchar(250) COLLATE NOCASE,
    userdomain nvarchar(250) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE,
    email nvarchar(250) COLLATE NOCASE,
    upn nvarchar(250) COLLATE NOCASE,
    img nvarchar(250) COLLATE NOCASE DEFAULT '',
    [description] nvarchar(500) COLLATE NOCASE,
    company nvarchar(250) COLLATE NOCASE,
    department nvarchar(250) COLLATE NOCASE,
    address nvarchar(500) COLLATE NOCASE,
    telephone nvarchar(100) COLLATE NOCASE,
    mobile nvarchar(100) COLLATE NOCASE,
    fax nvarchar(100) COLLATE NOCASE,
    info nvarchar(4000) COLLATE NOCASE,
    [password] nvarchar(500) COLLATE NOCASE,
    [language] int DEFAULT 1,
    roleid int,
    firstdayofweek int DEFAULT 1,
    calendarview int DEFAULT 1,
    ticketssort nvarchar(50) COLLATE NOCASE DEFAULT '10',
    NoMailAsUser bit DEFAULT 0,
    metrocolor nvarchar(20) COLLATE NOCASE,
    namelock bit DEFAULT 0,
    emaillock bit DEFAULT 0,
    descriptionlock bit DEFAULT 0,
    companylock bit DEFAULT 0,
    departmentlock bit DEFAULT 0,
    addresslock bit DEFAULT 0,
    telephonelock bit DEFAULT 0,
    mobilelock bit DEFAULT 0,
    faxlock bit DEFAULT 0
);
CREATE TABLE tblADComputers (
    assetid int,
    ou nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblADGroups (
    adobjectid int,
    [description] nvarchar(500) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblADMembership (
    childadobjectid int,
    parentadobjectid int
);
CREATE TABLE tblADObjects (
    adobjectid INTEGER PRIMARY KEY AUTOINCREMENT,
    lastscanned datetime,
    samaccountname nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblADusers (
    aduserid INTEGER PRIMARY KEY AUTOINCREMENT,
    address nvarchar(250) COLLATE NOCASE,
    adobjectid int,
    city nvarchar(250) COLLATE NOCASE,
    company nvarchar(250) COLLATE NOCASE,
    country nvarchar(250) COLLATE NOCASE,
    department nvarchar(250) COLLATE NOCASE,
    [description] nvarchar(500) COLLATE NOCASE,
    displayname nvarchar(250) COLLATE NOCASE,
    email nvarchar(250) COLLATE NOCASE,
    fax nvarchar(250) COLLATE NOCASE,
    Lastchanged datetime,
    manageradobjectid int,
    mobile nvarchar(250) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE,
    ou nvarchar(250) COLLATE NOCASE,
    picture image,
    street nvarchar(250) COLLATE NOCASE,
    telephone nvarchar(250) COLLATE NOCASE,
    upn nvarchar(250) COLLATE NOCASE,
    userdomain nvarchar(250) COLLATE NOCASE,
    [username] nvarchar(250) COLLATE NOCASE,
    whenchanged datetime,
    whencreated datetime,
    zip nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblAntivirus (
    assetid int,
    displayname nvarchar(250) COLLATE NOCASE,
    lastchanged datetime,
    onaccessscanningenabled bit DEFAULT 0,
    productuptodate bit DEFAULT 0
);
CREATE TABLE tblAssetComments (
    commentid INTEGER PRIMARY KEY AUTOINCREMENT,
    added datetime DEFAULT (datetime('now','localtime')),
    addedby nvarchar(250) COLLATE NOCASE,
    assetid int,
    [comment] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE tblAssetCustom (
    CustID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    [State] int DEFAULT 1,
    Lastchanged datetime DEFAULT (datetime('now','localtime')),
    Manufacturer nvarchar(300) COLLATE NOCASE,
    Model nvarchar(300) COLLATE NOCASE,
    Serialnumber nvarchar(300) COLLATE NOCASE,
    SystemSku nvarchar(300) COLLATE NOCASE,
    Location nvarchar(300) COLLATE NOCASE,
    Building nvarchar(300) COLLATE NOCASE,
    Department nvarchar(300) COLLATE NOCASE,
    Branchoffice nvarchar(300) COLLATE NOCASE,
    Contact nvarchar(300) COLLATE NOCASE,
    OrderNumber nvarchar(300) COLLATE NOCASE,
    PurchaseDate datetime,
    Warrantydate datetime,
    Comments nvarchar(4000) COLLATE NOCASE,
    BarCode nvarchar(300) COLLATE NOCASE,
    DNSName nvarchar(300) COLLATE NOCASE,
    HTTPserver nvarchar(300) COLLATE NOCASE,
    HTTPSserver nvarchar(300) COLLATE NOCASE,
    HTTPtitle nvarchar(300) COLLATE NOCASE,
    FTPheader nvarchar(300) COLLATE NOCASE,
    SMTPheader nvarchar(300) COLLATE NOCASE,
    SSHserver nvarchar(300) COLLATE NOCASE,
    SNMPoid nvarchar(300) COLLATE NOCASE,
    PrinterStatus int,
    PrintedPages int,
    LastPatched datetime,
    LastFullbackup datetime,
    LastFullimage datetime,
    PreventCleanup bit DEFAULT 0,
    ManufacturerLock bit DEFAULT 0,
    ModelLock bit DEFAULT 0,
    SerialnumberLock bit DEFAULT 0,
    LockSystemSku bit DEFAULT 0,
    LocationLock bit DEFAULT 0,
    ContactLock bit DEFAULT 0,
    PurchasedateLock bit DEFAULT 0,
    WarrantydateLock bit DEFAULT 0,
    Custom1 nvarchar(300) COLLATE NOCASE,
    Custom2 nvarchar(300) COLLATE NOCASE,
    Custom3 nvarchar(300) COLLATE NOCASE,
    Custom4 nvarchar(300) COLLATE NOCASE,
    Custom5 nvarchar(300) COLLATE NOCASE,
    Custom6 nvarchar(300) COLLATE NOCASE,
    Custom7 nvarchar(300) COLLATE NOCASE,
    Custom8 nvarchar(300) COLLATE NOCASE,
    Custom9 nvarchar(300) COLLATE NOCASE,
    Custom10 nvarchar(300) COLLATE NOCASE,
    Custom11 nvarchar(300) COLLATE NOCASE,
    Custom12 nvarchar(300) COLLATE NOCASE,
    Custom13 nvarchar(300) COLLATE NOCASE,
    Custom14 nvarchar(300) COLLATE NOCASE,
    Custom15 nvarchar(300) COLLATE NOCASE,
    Custom16 nvarchar(300) COLLATE NOCASE,
    Custom17 nvarchar(300) COLLATE NOCASE,
    Custom18 nvarchar(300) COLLATE NOCASE,
    Custom19 nvarchar(300) COLLATE NOCASE,
    Custom20 nvarchar(300) COLLATE NOCASE
);
CREATE TABLE tblAssetDocs (
    docid INTEGER PRIMARY KEY AUTOINCREMENT,
    addedby nvarchar(250) COLLATE NOCASE,
    assetid int,
    docguid nvarchar(150) COLLATE NOCASE,
    docname nvarchar(250) COLLATE NOCASE,
    -- assetdocs: the document's date (AssetDocs.aspx)
    added datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblAssetGroupLink (
    assetgrouplinkid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetgroupid int,
    assetid int
);
CREATE TABLE tblAssetGroups (
    assetgroupid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetgroup nvarchar(250) COLLATE NOCASE,
    dynamic bit DEFAULT 0, builtin bit DEFAULT 0
);
CREATE TABLE tblAssetMacAddress (
    assetid int,
    mac nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblAssetMergeLinks (
    newassetid int,
    oldassetid int
);
CREATE TABLE tblAssetRelations (
    relationid INTEGER PRIMARY KEY AUTOINCREMENT,
    childassetid int,
    comments nvarchar(4000) COLLATE NOCASE,
    lastchanged datetime,
    parentassetid int,
    posx int,
    posy int,
    startdate datetime,
    [type] int
);
CREATE TABLE tblAssets (
    AssetID INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetUnique nvarchar(300) COLLATE NOCASE,
    AssetName nvarchar(300) COLLATE NOCASE,
    Assettype int,
    [Domain] nvarchar(150) COLLATE NOCASE,
    [Username] nvarchar(150) COLLATE NOCASE,
    Userdomain nvarchar(150) COLLATE NOCASE,
    [Description] nvarchar(500) COLLATE NOCASE,
    IPAddress nvarchar(50) COLLATE NOCASE,
    IPNumeric bigint,
    Mac nvarchar(50) COLLATE NOCASE,
    FQDN nvarchar(300) COLLATE NOCASE,
    Processor nvarchar(300) COLLATE NOCASE,
    Memory int,
    NrProcessors int,
    Uptime decimal(18,0),
    OScode nvarchar(150) COLLATE NOCASE,
    SP int,
    Scanserver nvarchar(150) COLLATE NOCASE,
    LocationID int DEFAULT -1,
    SiteID int,
    Serviceversion nvarchar(50) COLLATE NOCASE,
    LsPushVersion nvarchar(50) COLLATE NOCASE,
    Firstseen datetime DEFAULT (datetime('now','localtime')),
    Lastseen datetime DEFAULT (datetime('now','localtime')),
    Lasttried datetime,
    LastActiveScan datetime,
    LastIPScan datetime,
    LastWorkgroupScan datetime,
    LastLsFallback datetime,
    LastLsPush datetime,
    LastScheduled datetime,
    LastTriggered datetime,
    Lastsaved datetime,
    ManualMac bit DEFAULT 0,
    AssetNameLock bit DEFAULT 0,
    AssettypeLock bit DEFAULT 0,
    DescriptionLock bit DEFAULT 0
);
CREATE TABLE tblAssetUserRelations (
    relationid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetid int,
    comments nvarchar(4000) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE,
    startdate datetime,
    [type] int,
    userdomain nvarchar(250) COLLATE NOCASE,
    [username] nvarchar(250) COLLATE NOCASE
);
-- an asset's own rows go with it (the database's cascade from tblAssets: the assets list's Delete, RemoveAssets, the edit page's
-- and a map's delete and the asset import's undo delete only the tblAssets row): its custom fields, its relations to assets as
-- parent or child (a deleted location's type-14 rows, which the Add to location dialog counts and location.aspx reads), to users
-- and to tickets, its groups, comments, documents, scanned details and their history, scan times, warranty and deployments. The
-- tickets that name it and a merged asset's link to its new asset (tblAssetMergeLinks, AssetMaster's redirect) stay.
CREATE TRIGGER tblAssets_delete AFTER DELETE ON tblAssets
BEGIN
    DELETE FROM htblticketasset WHERE assetid = old.AssetID;
    DELETE FROM tblADComputers WHERE assetid = old.AssetID;
    DELETE FROM tblAntivirus WHERE assetid = old.AssetID;
    DELETE FROM tblAssetComments WHERE assetid = old.AssetID;
    DELETE FROM tblAssetCustom WHERE AssetID = old.AssetID;
    DELETE FROM tblAssetDocs WHERE assetid = old.AssetID;
    DELETE FROM tblAssetGroupLink WHERE assetid = old.AssetID;
    DELETE FROM tblAssetMacAddress WHERE assetid = old.AssetID;
    DELETE FROM tblAssetRelations WHERE childassetid = old.AssetID OR parentassetid = old.AssetID;
    DELETE FROM tblAssetUserRelations WHERE assetid = old.AssetID;
    DELETE FROM tblBaseBoard WHERE assetid = old.AssetID;
    DELETE FROM tblCDROMDrive WHERE assetid = old.AssetID;
    DELETE FROM tblComputersystem WHERE assetid = old.AssetID;
    DELETE FROM tblCPlogoninfo WHERE assetid = old.AssetID;
    DELETE FROM tblcustdevprinter WHERE assetid = old.AssetID;
    DELETE FROM tblHyperVGuest WHERE assetid = old.AssetID;
    DELETE FROM tblLinuxNetworkDetection WHERE assetid = old.AssetID;
    DELETE FROM tblLinuxSystem WHERE assetid = old.AssetID;
    DELETE FROM tblMacNetwork WHERE assetid = old.AssetID;
    DELETE FROM tblMacOSInfo WHERE assetid = old.AssetID;
    DELETE FROM tblMacPartitions WHERE assetid = old.AssetID;
    DELETE FROM tblMacHardware WHERE assetid = old.AssetID;
    DELETE FROM tblMacDisplays WHERE assetid = old.AssetID;
    DELETE FROM tblMacFirewire WHERE assetid = old.AssetID;
    DELETE FROM tblMacCdrom WHERE assetid = old.AssetID;
    DELETE FROM tblMacMemory WHERE assetid = old.AssetID;
    DELETE FROM tblMacModem WHERE assetid = old.AssetID;
    DELETE FROM tblMacNetworkVolumes WHERE assetid = old.AssetID;
    DELETE FROM tblNetwork WHERE assetid = old.AssetID;
    DELETE FROM tblNtlog WHERE assetid = old.AssetID;
    DELETE FROM tblOperatingsystem WHERE assetid = old.AssetID;
    DELETE FROM tblPhysicalMemory WHERE AssetID = old.AssetID;
    DELETE FROM tblSNMPAssetMac WHERE assetid = old.AssetID;
    DELETE FROM tblSNMPInfo WHERE assetid = old.AssetID;
    DELETE FROM tblSoftware WHERE assetid = old.AssetID;
    DELETE FROM tblSoundDevice WHERE assetid = old.AssetID;
    DELETE FROM tblSqlServers WHERE assetid = old.AssetID;
    DELETE FROM tblUps WHERE assetid = old.AssetID;
    DELETE FROM tblUptime WHERE assetid = old.AssetID;
    DELETE FROM tblVideoController WHERE assetid = old.AssetID;
    DELETE FROM tblvmwaredisk WHERE assetid = old.AssetID;
    DELETE FROM tblVmwareGuest WHERE assetid = old.AssetID;
    DELETE FROM tblvmwareinfo WHERE assetid = old.AssetID;
    DELETE FROM tblVmwareNetwork WHERE assetid = old.AssetID;
    DELETE FROM tblVproAMT WHERE assetid = old.AssetID;
    DELETE FROM tblWarranty WHERE assetid = old.AssetID;
    DELETE FROM tsysLastScan WHERE assetid = old.AssetID;
    DELETE FROM tsysPackageLogs WHERE AssetID = old.AssetID;
    DELETE FROM tsysPackageScheduleAsset WHERE assetid = old.AssetID;
    DELETE FROM tsysWarrantyQueue WHERE AssetID = old.AssetID;
    DELETE FROM tblDiskdrives WHERE assetid = old.AssetID;
    DELETE FROM tblSerialnumber WHERE assetid = old.AssetID;
    DELETE FROM tblSystemEnclosure WHERE assetid = old.AssetID;
    DELETE FROM tblProcessor WHERE assetid = old.AssetID;
    DELETE FROM tblBIOS WHERE assetid = old.AssetID;
    DELETE FROM tblPhysicalMemoryArray WHERE assetid = old.AssetID;
    DELETE FROM tblNetworkAdapter WHERE assetid = old.AssetID;
    DELETE FROM tblSoftwareHist WHERE AssetID = old.AssetID;
    DELETE FROM tblUsersInGroupHist WHERE AssetID = old.AssetID;
    DELETE FROM tblQuickFixEngineeringHist WHERE AssetID = old.AssetID;
    DELETE FROM tblIEActiveXHist WHERE AssetID = old.AssetID;
    DELETE FROM tblIEExtensionsHist WHERE AssetID = old.AssetID;
    DELETE FROM tblAutorunHist WHERE AssetID = old.AssetID;
    DELETE FROM tblSharesHist WHERE AssetID = old.AssetID;
    DELETE FROM tblGroupsHist WHERE AssetID = old.AssetID;
    DELETE FROM tblMonitorHist WHERE AssetID = old.AssetID;
    DELETE FROM tblIDEControllerHist WHERE AssetID = old.AssetID;
    DELETE FROM tblPhysicalMemoryHist WHERE AssetID = old.AssetID;
    DELETE FROM tblPhysicalMemoryArrayHist WHERE AssetID = old.AssetID;
    DELETE FROM tblIEBHOHist WHERE AssetID = old.AssetID;
    DELETE FROM tblIEBarsHist WHERE AssetID = old.AssetID;
END;
CREATE TABLE tblBaseBoard (
    assetid int,
    manufacturer nvarchar(250) COLLATE NOCASE,
    product nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblCDROMDrive (
    assetid int,
    caption nvarchar(250) COLLATE NOCASE,
    drive nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblComputersystem (
    assetid int,
    domainrole int,
    systemtype nvarchar(250) COLLATE NOCASE,
    partofdomain bit DEFAULT 0
);
CREATE TABLE tblConfigLog (
    ConfigLogID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Date] datetime DEFAULT (datetime('now','localtime')),
    [Username] nvarchar(150) COLLATE NOCASE,
    Userdomain nvarchar(150) COLLATE NOCASE,
    ActionID int,
    [Description] nvarchar(4000) COLLATE NOCASE,
    OldValue nvarchar(4000) COLLATE NOCASE,
    NewValue nvarchar(4000) COLLATE NOCASE,
    ControlType nvarchar(50) COLLATE NOCASE
);
CREATE TABLE tblCPlogoninfo (
    assetid int,
    [domain] nvarchar(250) COLLATE NOCASE,
    [username] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblcustdevprinter (
    assetid int,
    tonernr int
);
CREATE TABLE tblDomainroles (
    domainrole int,
    domainrolename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblHyperVGuest (
    hypervguestid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetid int,
    lastchanged datetime
);
CREATE TABLE tblHyperVGuestNetwork (
    hypervguestid int,
    macaddress nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblLicenses (
    licenseidid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    licensecontact nvarchar(250) COLLATE NOCASE,
    licensecontract bit DEFAULT 0,
    licenseexpiration datetime,
    licenseowner nvarchar(250) COLLATE NOCASE,
    licensetype int,
    licensetypecomments nvarchar(250) COLLATE NOCASE,
    priceperlicense decimal(18,2),
    softwarename nvarchar(250) COLLATE NOCASE
);
-- a licence's name is its key (LicenseActions' editlicenses, tbloslicenses: "This License name already exists!" on the unique violation 25016)
CREATE UNIQUE INDEX ix_tbllicenses_softwarename ON tblLicenses (softwarename);
CREATE TABLE tblLinuxNetworkDetection (
    assetid int,
    ipv4 nvarchar(250) COLLATE NOCASE,
    ipv6 nvarchar(250) COLLATE NOCASE,
    mac nvarchar(250) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE,
    subnetmask nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblLinuxSystem (
    assetid int,
    osrelease nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblLoginLog (
    LoginLogID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Date] datetime DEFAULT (datetime('now','localtime')),
    Success bit DEFAULT 0,
    IPAddress nvarchar(50) COLLATE NOCASE,
    [Username] nvarchar(300) COLLATE NOCASE
);
CREATE TABLE tblMacNetwork (
    assetid int,
    gateway nvarchar(250) COLLATE NOCASE,
    ipv4 nvarchar(250) COLLATE NOCASE,
    ipv4mask nvarchar(250) COLLATE NOCASE,
    mac nvarchar(250) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacOSInfo (
    assetid int,
    systemversion nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacPartitions (
    assetid int,
    [Name] nvarchar(250) COLLATE NOCASE,
    MountPoint nvarchar(250) COLLATE NOCASE,
    FileSystem nvarchar(250) COLLATE NOCASE,
    Size nvarchar(250) COLLATE NOCASE,
    FreeSpace nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacHardware (
    assetid int,
    MachineModel nvarchar(250) COLLATE NOCASE,
    CpuType nvarchar(250) COLLATE NOCASE,
    CpuSpeed nvarchar(250) COLLATE NOCASE,
    PhysicalMemory nvarchar(250) COLLATE NOCASE,
    SerialNumber nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacDisplays (
    assetid int,
    [Name] nvarchar(250) COLLATE NOCASE,
    Resolution nvarchar(250) COLLATE NOCASE,
    PixelDepth nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacFirewire (
    assetid int,
    [Name] nvarchar(250) COLLATE NOCASE,
    Speed nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacCdrom (
    assetid int,
    [Name] nvarchar(250) COLLATE NOCASE,
    Firmware nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacMemory (
    assetid int,
    [Name] nvarchar(250) COLLATE NOCASE,
    Size nvarchar(250) COLLATE NOCASE,
    [Type] nvarchar(250) COLLATE NOCASE,
    Speed nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacModem (
    assetid int,
    [Name] nvarchar(250) COLLATE NOCASE,
    Model nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblMacNetworkVolumes (
    assetid int,
    [Name] nvarchar(250) COLLATE NOCASE,
    MountPoint nvarchar(250) COLLATE NOCASE,
    FileSystem nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblNetwork (
    assetid int,
    defaultipgateway nvarchar(250) COLLATE NOCASE,
    [description] nvarchar(500) COLLATE NOCASE,
    ipaddress nvarchar(250) COLLATE NOCASE,
    ipenabled bit DEFAULT 0,
    ipsubnet nvarchar(250) COLLATE NOCASE,
    macaddress nvarchar(250) COLLATE NOCASE,
    dhcpenabled bit DEFAULT 0,
    dnsserversearchorder nvarchar(500) COLLATE NOCASE
);
CREATE TABLE tblNtlog (
    eventlogid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetid int,
    eventcode int,
    eventtype int,
    logfileid int,
    loguserid int,
    messageid int,
    sourcenameid int,
    timegenerated datetime
);
CREATE TABLE tblNtlogFile (
    logfileid INTEGER PRIMARY KEY AUTOINCREMENT,
    logfile nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblNtlogMessage (
    messageid INTEGER PRIMARY KEY AUTOINCREMENT,
    [message] ntext COLLATE NOCASE
);
CREATE TABLE tblNtlogSource (
    sourcenameid INTEGER PRIMARY KEY AUTOINCREMENT,
    sourcename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblNtlogUser (
    loguserid INTEGER PRIMARY KEY AUTOINCREMENT,
    loguser nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblOperatingsystem (
    assetid int,
    caption nvarchar(250) COLLATE NOCASE,
    servicepackmajorversion int,
    windowsdirectory nvarchar(250) COLLATE NOCASE,
    registereduser nvarchar(250) COLLATE NOCASE,
    organization nvarchar(250) COLLATE NOCASE,
    serialnumber nvarchar(250) COLLATE NOCASE,
    installdate datetime,
    OSID INTEGER PRIMARY KEY AUTOINCREMENT,
    othertypedescription nvarchar(250) COLLATE NOCASE,
    oslanguage int
);
CREATE TABLE tblOsLicenses (
    oslicenseidid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    licensecontact nvarchar(250) COLLATE NOCASE,
    licenseowner nvarchar(250) COLLATE NOCASE,
    os nvarchar(250) COLLATE NOCASE,
    priceperlicense decimal(18,2)
);
CREATE UNIQUE INDEX ix_tbloslicenses_os ON tblOsLicenses (os);
CREATE TABLE tblOSSublicenseDocs (
    docid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    doclink nvarchar(250) COLLATE NOCASE,
    docname nvarchar(250) COLLATE NOCASE,
    oslicenseidid int
);
CREATE TABLE tblOssubLicenses (
    oslicensesubid INTEGER PRIMARY KEY AUTOINCREMENT,
    os nvarchar(250) COLLATE NOCASE,
    oslicenseidid int
);
-- a deleted OS licence's operating systems go with it (the database's cascade: LicenseActions' deloslicense deletes the tblOsLicenses
-- row only), so that another licence can take them (ix_tblossublicenses_os)
CREATE TRIGGER tblOsLicenses_delete AFTER DELETE ON tblOsLicenses
BEGIN
    DELETE FROM tblOssubLicenses WHERE oslicenseidid = old.oslicenseidid;
END;
CREATE TABLE tblOSSublicensesOrders (
    oslicensesuborderid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    licensekey nvarchar(250) COLLATE NOCASE,
    nrlicenses int,
    orderdate datetime,
    ordernumber nvarchar(300) COLLATE NOCASE,
    oslicenseidid int,
    priceperlicense decimal(18,2)
);
CREATE TABLE tblPhysicalMemory (
    AssetID int,
    memorytype int,
    devicelocator nvarchar(250) COLLATE NOCASE,
    capacity bigint,
    speed int
);
CREATE TABLE tblSNMPAssetMac (
    assetid int,
    assetmacaddress nvarchar(250) COLLATE NOCASE,
    ifindex int,
    lastseen datetime,
    online bit DEFAULT 0
);
CREATE TABLE tblSNMPIfTypes (
    iftype int,
    iftypename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblSNMPInfo (
    assetid int,
    ifadminstatus int,
    ifalias nvarchar(250) COLLATE NOCASE,
    ifdescription nvarchar(250) COLLATE NOCASE,
    ifindex int,
    ifipaddress nvarchar(250) COLLATE NOCASE,
    ifmacaddress nvarchar(250) COLLATE NOCASE,
    ifmask nvarchar(250) COLLATE NOCASE,
    ifmtu int,
    ifname nvarchar(250) COLLATE NOCASE,
    ifoperstatus int,
    ifspeed bigint,
    iftype int,
    portname nvarchar(250) COLLATE NOCASE,
    uplink bit DEFAULT 0,
    vlan nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblSafeguids (
    guid nvarchar(250) COLLATE NOCASE,
    remark nvarchar(500) COLLATE NOCASE
);
CREATE TABLE tblSoftware (
    assetid int,
    lastchanged datetime,
    msi bit DEFAULT 0,
    softid int,
    softwareversion nvarchar(250) COLLATE NOCASE,
    installdate datetime,
    currentuser bit DEFAULT 0
);
CREATE TABLE tblSoftwareUni (
    softid INTEGER PRIMARY KEY AUTOINCREMENT,
    added datetime,
    approved int DEFAULT 0,
    ostype nvarchar(250) COLLATE NOCASE,
    softwarename nvarchar(250) COLLATE NOCASE,
    softwarepublisher nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblSoundDevice (
    assetid int,
    caption nvarchar(250) COLLATE NOCASE,
    manufacturer nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblSqlDatabases (
    datafilessizekb bigint,
    logfilessizekb bigint,
    logfilesusedsizekb bigint,
    [name] nvarchar(250) COLLATE NOCASE,
    sqlserverid int
);
CREATE TABLE tblSqlLicenseDocs (
    comments nvarchar(4000) COLLATE NOCASE,
    doclink nvarchar(250) COLLATE NOCASE,
    docname nvarchar(250) COLLATE NOCASE,
    licenseid int
);
CREATE TABLE tblSqlLicenses (
    licenseid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    licensecontact nvarchar(250) COLLATE NOCASE,
    licenseexpiration datetime,
    licenseowner nvarchar(250) COLLATE NOCASE,
    licensetype int,
    licensetypecomments nvarchar(250) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE,
    nrofterms int,
    priceperserver decimal(18,2),
    priceperterm decimal(18,2),
    sharedcal bit DEFAULT 0
);
CREATE TABLE tblSqlLicensesOrders (
    licenseorderid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    licenseid int,
    nrlicenses int,
    orderdate datetime,
    ordernumber nvarchar(300) COLLATE NOCASE,
    priceperlicense decimal(18,2)
);
CREATE TABLE tblSqlLicensesServerOrders (
    licenseorderid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    licenseid int,
    nrlicenses int,
    orderdate datetime,
    ordernumber nvarchar(300) COLLATE NOCASE,
    priceperlicense decimal(18,2)
);
CREATE TABLE tblSqlServers (
    sqlserverid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetid int,
    datapath nvarchar(250) COLLATE NOCASE,
    displayversion nvarchar(250) COLLATE NOCASE,
    fileversion nvarchar(250) COLLATE NOCASE,
    installpath nvarchar(250) COLLATE NOCASE,
    iswow64 bit DEFAULT 0,
    [language] int,
    servicename nvarchar(250) COLLATE NOCASE,
    skuname nvarchar(250) COLLATE NOCASE,
    splevel nvarchar(250) COLLATE NOCASE,
    [version] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblSqlSubServers (
    subserverid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetname nvarchar(250) COLLATE NOCASE,
    licenseid int,
    [name] nvarchar(250) COLLATE NOCASE
);
-- a deleted SQL licence's servers go with it (the database's cascade: LicenseActions' delsqllicense deletes the tblSqlLicenses row only),
-- so that the compliance page lists them as servers without a licence
CREATE TRIGGER tblSqlLicenses_delete AFTER DELETE ON tblSqlLicenses
BEGIN
    DELETE FROM tblSqlSubServers WHERE licenseid = old.licenseid;
END;
CREATE TABLE tblState (
    [State] int,
    Statename nvarchar(100) COLLATE NOCASE
);
CREATE TABLE tblSublicenseDocs (
    docid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    doclink nvarchar(250) COLLATE NOCASE,
    docname nvarchar(250) COLLATE NOCASE,
    licenseidid int
);
CREATE TABLE tblSublicenses (
    licensesubid INTEGER PRIMARY KEY AUTOINCREMENT,
    licenseidid int,
    softwarename nvarchar(250) COLLATE NOCASE,
    softwarepublisher nvarchar(250) COLLATE NOCASE,
    softwareversion nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblSublicensesOrders (
    licensesuborderid INTEGER PRIMARY KEY AUTOINCREMENT,
    comments nvarchar(4000) COLLATE NOCASE,
    licenseidid int,
    licensekey nvarchar(250) COLLATE NOCASE,
    nrlicenses int,
    orderdate datetime,
    ordernumber nvarchar(300) COLLATE NOCASE,
    priceperlicense decimal(18,2)
);
CREATE TABLE tblUps (
    agentsoftwareversion nvarchar(250) COLLATE NOCASE,
    alarmspresent nvarchar(250) COLLATE NOCASE,
    assetid int,
    batterycurrent nvarchar(250) COLLATE NOCASE,
    batterystatus int,
    batterytemperature nvarchar(250) COLLATE NOCASE,
    batteryvoltage nvarchar(250) COLLATE NOCASE,
    estimatedchargeremaining int,
    estimatedminutesremaining int,
    secondsonbattery int,
    upssoftwareversion nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblUptime (
    assetid int,
    eventtime datetime,
    eventtype int
);
CREATE TABLE tblVideoController (
    adaptercompatibility nvarchar(250) COLLATE NOCASE,
    adapterram bigint,
    assetid int,
    caption nvarchar(250) COLLATE NOCASE,
    driverversion nvarchar(250) COLLATE NOCASE,
    videomodedescription nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblvmwaredisk (
    assetid int
);
CREATE TABLE tblVmwareGuest (
    guestid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetid int,
    cpucount int,
    isrunning bit DEFAULT 0,
    lastchanged datetime,
    memory int,
    [name] nvarchar(250) COLLATE NOCASE,
    toolsrunningstatus nvarchar(250) COLLATE NOCASE,
    toolsstatus nvarchar(250) COLLATE NOCASE,
    toolsversion nvarchar(250) COLLATE NOCASE,
    toolsversionstatus nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblVmwareGuestNetwork (
    guestid int,
    Lastchanged datetime,
    macaddress nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblvmwareinfo (
    assetid int
);
CREATE TABLE tblVmwareNetwork (
    assetid int,
    ipaddress nvarchar(250) COLLATE NOCASE,
    mac nvarchar(250) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE,
    subnet nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblVproAMT (
    assetid int,
    defaultttl nvarchar(250) COLLATE NOCASE,
    https bit DEFAULT 0,
    httpversion nvarchar(250) COLLATE NOCASE,
    rmcppingstatus nvarchar(250) COLLATE NOCASE,
    rmcppingversion nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblWarranty (
    warrantyid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetid int,
    lastwarrantysuccess datetime,
    purchasecountry nvarchar(250) COLLATE NOCASE,
    shipdate datetime
);
CREATE TABLE tblWarrantyDetails (
    servicetype nvarchar(250) COLLATE NOCASE,
    warrantyenddate datetime,
    warrantyid int,
    warrantystartdate datetime
);
CREATE TABLE tsysactions (
    actionid INTEGER PRIMARY KEY AUTOINCREMENT,
    [action] nvarchar(250) COLLATE NOCASE,
    advanced bit DEFAULT 0,
    confirmation bit DEFAULT 0,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 0,
    icon nvarchar(250) COLLATE NOCASE,
    ishyperlink bit DEFAULT 0,
    sortorder int
);
CREATE TABLE tsysadmins (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    adminname nvarchar(250) COLLATE NOCASE,
    [domain] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysAdsischedule (
    scheduleid INTEGER PRIMARY KEY AUTOINCREMENT,
    day1 bit DEFAULT 0,
    day1time datetime,
    day2 bit DEFAULT 0,
    day2time datetime,
    day3 bit DEFAULT 0,
    day3time datetime,
    day4 bit DEFAULT 0,
    day4time datetime,
    day5 bit DEFAULT 0,
    day5time datetime,
    day6 bit DEFAULT 0,
    day6time datetime,
    day7 bit DEFAULT 0,
    day7time datetime,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 0,
    errortext nvarchar(4000) COLLATE NOCASE,
    lastscanned datetime,
    netbiosdomain nvarchar(250) COLLATE NOCASE,
    scannow bit DEFAULT 0,
    scantarget nvarchar(250) COLLATE NOCASE,
    scantype int,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysAlertSchedule (
    alertid int,
    scheduleid int
);
CREATE TABLE tsysantivirus (
    software nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysApiKeys (
    keyid INTEGER PRIMARY KEY AUTOINCREMENT,
    [description] nvarchar(500) COLLATE NOCASE,
    [key] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysASDomains (
    [description] nvarchar(500) COLLATE NOCASE,
    domainname nvarchar(250) COLLATE NOCASE,
    enabled bit DEFAULT 1,
    errortext nvarchar(4000) COLLATE NOCASE,
    lastscanned datetime,
    netbiosname nvarchar(250) COLLATE NOCASE,
    scannow bit DEFAULT 0,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysASOU (
    ou nvarchar(250) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysASServers (
    activescanning bit DEFAULT 0,
    ActiveScanningInterval int,
    ActiveScanningMaxRescanTime int,
    ActiveScanningMinRescanTime int,
    assetgroupsscannow bit DEFAULT 0,
    clearqueue bit DEFAULT 0,
    computerscanned nvarchar(250) COLLATE NOCASE,
    concurrentthreads int,
    currentuser nvarchar(250) COLLATE NOCASE,
    day1rep nvarchar(250) COLLATE NOCASE,
    day2rep nvarchar(250) COLLATE NOCASE,
    day3rep nvarchar(250) COLLATE NOCASE,
    day4rep nvarchar(250) COLLATE NOCASE,
    day5rep nvarchar(250) COLLATE NOCASE,
    day6rep nvarchar(250) COLLATE NOCASE,
    day7rep nvarchar(250) COLLATE NOCASE,
    delcomp bit DEFAULT 0,
    delcompdays int,
    delconfigurationlogdays int,
    deldeploymentlogdays int,
    deleventdays int,
    delhist bit DEFAULT 0,
    delhistdays int,
    delloginlogdays int,
    dellogoninfo int,
    delsyslogdays int,
    deluptimedays int,
    dnsname nvarchar(300) COLLATE NOCASE,
    domainname nvarchar(250) COLLATE NOCASE,
    dofallbackscanning bit DEFAULT 0,
    enableproxy bit DEFAULT 0,
    enableproxyauth bit DEFAULT 0,
    enablewarrantyscanning bit DEFAULT 0,
    encryptionkeyhash int,
    endip nvarchar(50) COLLATE NOCASE,
    evfailure bit DEFAULT 0,
    evinfo bit DEFAULT 0,
    evsuccess bit DEFAULT 0,
    evwarning bit DEFAULT 0,
    ipscannow bit DEFAULT 0,
    ipscanthreads int,
    isdomain bit DEFAULT 0,
    kbagentonly bit DEFAULT 0,
    kbenabled bit DEFAULT 0,
    listenport int,
    mailserver bit DEFAULT 0,
    makeactive bit DEFAULT 0,
    maxdeploymentthreads int,
    naadcomp bit DEFAULT 0,
    nacomp bit DEFAULT 0,
    nacompdays int,
    nadicomp bit DEFAULT 0,
    proxydomain nvarchar(250) COLLATE NOCASE,
    proxylogin nvarchar(250) COLLATE NOCASE,
    proxyname nvarchar(250) COLLATE NOCASE,
    proxypassword nvarchar(250) COLLATE NOCASE,
    proxypasswordkeyhash int,
    proxyport int,
    proxytimeout int,
    refradcomp bit DEFAULT 0,
    refradusers bit DEFAULT 0,
    renamedcomputerdetection bit DEFAULT 0,
    rmadcomp bit DEFAULT 0,
    rmaduser bit DEFAULT 0,
    rmdicomp bit DEFAULT 0,
    rmdiuser bit DEFAULT 0,
    scanhistorydays int,
    servername nvarchar(250) COLLATE NOCASE,
    servicelastpolled datetime,
    servicestarted datetime,
    startip nvarchar(50) COLLATE NOCASE,
    [version] nvarchar(250) COLLATE NOCASE,
    workgroupscanning bit DEFAULT 0
);
CREATE TABLE tsysassetgroupfilter (
    filterid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetgroupid int,
    compare int,
    comparevalue nvarchar(250) COLLATE NOCASE,
    operator int,
    versioncomparevalue nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysAssetGroupScan (
    assetgroupscanid INTEGER PRIMARY KEY AUTOINCREMENT,
    asipend nvarchar(250) COLLATE NOCASE,
    assetgroupid int,
    assettype int,
    day1 bit DEFAULT 0,
    day1time datetime,
    day2 bit DEFAULT 0,
    day2time datetime,
    day3 bit DEFAULT 0,
    day3time datetime,
    day4 bit DEFAULT 0,
    day4time datetime,
    day5 bit DEFAULT 0,
    day5time datetime,
    day6 bit DEFAULT 0,
    day6time datetime,
    day7 bit DEFAULT 0,
    day7time datetime,
    [description] nvarchar(500) COLLATE NOCASE,
    dns bit DEFAULT 0,
    enabled bit DEFAULT 0,
    lastassettypescan datetime,
    minutes int,
    recurring bit DEFAULT 0,
    report nvarchar(250) COLLATE NOCASE,
    scannow bit DEFAULT 0,
    servername nvarchar(250) COLLATE NOCASE,
    [type] int,
    waittime int
);
CREATE TABLE tsysassetlinks (
    assetlink nvarchar(250) COLLATE NOCASE,
    vendor nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysAssetRelationTypes (
    relationtypeid INTEGER PRIMARY KEY AUTOINCREMENT,
    [name] nvarchar(250) COLLATE NOCASE,
    relationtypeicon10 nvarchar(250) COLLATE NOCASE,
    relationtypeicon16 nvarchar(250) COLLATE NOCASE,
    reversename nvarchar(250) COLLATE NOCASE,
    standard bit DEFAULT 0
);
CREATE TABLE tsysAssetTypeExclude (
    assettype int,
    [comment] nvarchar(4000) COLLATE NOCASE,
    scanserver nvarchar(250) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysAssetTypes (
    AssetType int,
    AssetTypename nvarchar(150) COLLATE NOCASE,
    AssetTypeIcon10 nvarchar(150) COLLATE NOCASE,
    AssetTypeIcon16 nvarchar(150) COLLATE NOCASE,
    AssetTypeIcon48 nvarchar(150) COLLATE NOCASE
);
CREATE TABLE tsysASSites (
    netbiosname nvarchar(250) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE,
    sitename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysASWorkgroups (
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 1,
    errortext nvarchar(4000) COLLATE NOCASE,
    lastscanned datetime,
    scannow bit DEFAULT 0,
    servername nvarchar(250) COLLATE NOCASE,
    workgroup nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysconfig (
    Config nvarchar(10) COLLATE NOCASE,
    SchemaVersion int,
    ServerCurrentlyUpdating nvarchar(250) COLLATE NOCASE,
    Firstrun bit DEFAULT 1,
    adminlogin bit DEFAULT 1,
    WebsiteAccess nvarchar(4000) COLLATE NOCASE DEFAULT '',
    DefaultLanguage int DEFAULT 1,
    LanguageUpdate int DEFAULT 0,
    showbanner bit DEFAULT 0,
    banner nvarchar(500) COLLATE NOCASE DEFAULT '',
    showrolechanges bit DEFAULT 0,
    rebuildTicketIndex bit DEFAULT 0,
    rebuildKBIndex bit DEFAULT 0,
    ForceHttps bit DEFAULT 0,
    Reportrefresh int DEFAULT 60,
    assetdashboard bit DEFAULT 1,
    assetstate nvarchar(50) COLLATE NOCASE,
    Actionpath nvarchar(250) COLLATE NOCASE DEFAULT '',
    Qrcodehostname nvarchar(250) COLLATE NOCASE DEFAULT '',
    wolport int DEFAULT 9,
    UpdateCheck bit DEFAULT 1,
    Lastupdatecheck datetime,
    Licensekey nvarchar(4000) COLLATE NOCASE DEFAULT '',
    Trialmode bit DEFAULT 0,
    Trialdateto datetime,
    MassEditInfo bit DEFAULT 1, LatestLspushVersion nvarchar(50) COLLATE NOCASE,
    UseFileEncryption bit DEFAULT 0,
    DoNotShrinkLogFiles bit DEFAULT 0,
    DeploymentRunMode int DEFAULT 1,
    DefaultPackageShare nvarchar(250) COLLATE NOCASE DEFAULT '',
    DefaultShareUsername nvarchar(250) COLLATE NOCASE DEFAULT '',
    DefaultSharePassword nvarchar(500) COLLATE NOCASE DEFAULT '',
    DefaultShareKeyHash int
);
CREATE TABLE tsysCredentials (
    credid INTEGER PRIMARY KEY AUTOINCREMENT,
    blank bit DEFAULT 0,
    credname nvarchar(250) COLLATE NOCASE,
    credtype int,
    flags bit DEFAULT 0,
    globalkey bit DEFAULT 0,
    keyhash int,
    [password] nvarchar(250) COLLATE NOCASE,
    password2 nvarchar(250) COLLATE NOCASE,
    sshkey ntext COLLATE NOCASE,
    [username] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysCurrentScans (
    priority bit DEFAULT 0,
    scanid int,
    scanserver nvarchar(250) COLLATE NOCASE,
    scantype int,
    target nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysCustomFieldTypes (
    typeid int,
    typename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE TsysCustomLayout (
    loginlogo nvarchar(250) COLLATE NOCASE DEFAULT '',
    showloginheader bit DEFAULT 0,
    loginheaderimg nvarchar(250) COLLATE NOCASE DEFAULT '',
    loginheadercolor nvarchar(20) COLLATE NOCASE DEFAULT '',
    loginheaderheight int DEFAULT 0,
    showloginmessage bit DEFAULT 0,
    loginmessage nvarchar(4000) COLLATE NOCASE DEFAULT '',
    loginmessagecolor nvarchar(20) COLLATE NOCASE DEFAULT '',
    loginmessageposition int DEFAULT 0,
    showloginfooter bit DEFAULT 0,
    loginfooterimg nvarchar(250) COLLATE NOCASE DEFAULT '',
    loginfootertext nvarchar(4000) COLLATE NOCASE DEFAULT '',
    loginfootercolor nvarchar(20) COLLATE NOCASE DEFAULT '',
    loginfootertextcolor nvarchar(20) COLLATE NOCASE DEFAULT '',
    loginfooterheight int DEFAULT 0
);
CREATE TABLE tsysCustomNames (
    customname nvarchar(250) COLLATE NOCASE,
    displayname nvarchar(250) COLLATE NOCASE,
    info nvarchar(250) COLLATE NOCASE,
    [type] int,
    [values] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE tsysDBObjects (
    DBobjName nvarchar(300) COLLATE NOCASE PRIMARY KEY,
    Displayname nvarchar(300) COLLATE NOCASE,
    [Query] ntext COLLATE NOCASE
);
CREATE TABLE tsysDomainControllers (
    domaincontrollerid INTEGER PRIMARY KEY AUTOINCREMENT,
    domaincontrollerdns nvarchar(250) COLLATE NOCASE,
    domainnetbios nvarchar(250) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysDomainCredentials (
    credid int,
    domainname nvarchar(250) COLLATE NOCASE,
    isworkgroup bit DEFAULT 0,
    priority int
);
CREATE TABLE tsysDomainExclude (
    [comment] nvarchar(4000) COLLATE NOCASE,
    [domain] nvarchar(250) COLLATE NOCASE,
    domainname nvarchar(250) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysDoNotScan (
    assetname nvarchar(250) COLLATE NOCASE,
    [comment] nvarchar(4000) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsyserrors (
    errorid INTEGER PRIMARY KEY AUTOINCREMENT,
    errortype int,
    errormsg nvarchar(4000) COLLATE NOCASE,
    added datetime DEFAULT (datetime('now','localtime')),
    Scanserver nvarchar(150) COLLATE NOCASE
);
CREATE TABLE tsyserrortype (
    errorname nvarchar(250) COLLATE NOCASE,
    errortype int
);
CREATE TABLE tsysEventAlerts (
    alertid INTEGER PRIMARY KEY AUTOINCREMENT, alertname nvarchar(250) COLLATE NOCASE, eventcode int, sourcename nvarchar(250) COLLATE NOCASE, sourcenameid int
);
CREATE TABLE tsyseventignore (
    ignoreid INTEGER PRIMARY KEY AUTOINCREMENT,
    [comment] nvarchar(4000) COLLATE NOCASE,
    eventcode int,
    sourcename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysFiles (
    fileid int,
    enabled bit DEFAULT 0,
    searchfile nvarchar(250) COLLATE NOCASE,
    versionid INTEGER PRIMARY KEY AUTOINCREMENT
);
CREATE TABLE tsyshisttables (
    display nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysIPExclude (
    [comment] nvarchar(4000) COLLATE NOCASE,
    ipaddress nvarchar(250) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysIPLocations (
    LocationID int,
    IPLocation nvarchar(300) COLLATE NOCASE,
    StartIP bigint,
    EndIP bigint,
    SharePassword nvarchar(500) COLLATE NOCASE, PackageShare nvarchar(500) COLLATE NOCASE, ShareUsername nvarchar(250) COLLATE NOCASE, RealStart nvarchar(50) COLLATE NOCASE, RealEnd nvarchar(50) COLLATE NOCASE,
    ShareKeyHash int
);
CREATE TABLE tsysIPRangeCredentials (
    credid int,
    iprangeid int,
    priority int
);
CREATE TABLE tsysIPScanRanges (
    iprangeid INTEGER PRIMARY KEY AUTOINCREMENT,
    day1 bit DEFAULT 0,
    day1time datetime,
    day2 bit DEFAULT 0,
    day2time datetime,
    day3 bit DEFAULT 0,
    day3time datetime,
    day4 bit DEFAULT 0,
    day4time datetime,
    day5 bit DEFAULT 0,
    day5time datetime,
    day6 bit DEFAULT 0,
    day6time datetime,
    day7 bit DEFAULT 0,
    day7time datetime,
    [description] nvarchar(500) COLLATE NOCASE,
    dontping bit DEFAULT 0,
    enabled bit DEFAULT 0,
    ipend nvarchar(250) COLLATE NOCASE,
    ipignoreknownwindows bit DEFAULT 0,
    ipignorewindows bit DEFAULT 0,
    ipstart nvarchar(250) COLLATE NOCASE,
    lastipscan datetime,
    minutes int,
    nossh bit DEFAULT 0,
    pingtimeout int DEFAULT 2,
    recurring bit DEFAULT 0,
    savepingedip bit DEFAULT 0,
    scannow bit DEFAULT 0,
    servername nvarchar(250) COLLATE NOCASE,
    sipport int,
    sshport int,
    waittime int
);
CREATE TABLE tsysLanguages (
    LanguageId INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar(100) COLLATE NOCASE,
    EnglishName nvarchar(100) COLLATE NOCASE,
    LanguageCode nvarchar(10) COLLATE NOCASE,
    Supported bit DEFAULT 0,
    Enabled bit DEFAULT 0
);
CREATE TABLE tsysLastScan (
    assetid int,
    cfgcode nvarchar(250) COLLATE NOCASE,
    lasttime datetime
);
CREATE TABLE tsyslicensetype (
    licensetype int,
    licensetypename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsyslogschedule (
    scheduleid INTEGER PRIMARY KEY AUTOINCREMENT,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 0,
    everyx nvarchar(1) COLLATE NOCASE,
    everyxvalue int,
    lastscanned datetime,
    netbiosdomain nvarchar(250) COLLATE NOCASE,
    scannow bit DEFAULT 0,
    scantarget nvarchar(250) COLLATE NOCASE,
    scantype int,
    servername nvarchar(250) COLLATE NOCASE,
    targettype int
);
CREATE TABLE tsysMailConfig (
    servername nvarchar(250) COLLATE NOCASE,
    smtppassword nvarchar(250) COLLATE NOCASE,
    smtppasswordkeyhash int, smtpserver nvarchar(250) COLLATE NOCASE, smtpport int, smtpfrom nvarchar(250) COLLATE NOCASE, smtpfromdisplay nvarchar(250) COLLATE NOCASE, smtpssl int DEFAULT 0, smtpauthenticate bit DEFAULT 0, smtpusername nvarchar(250) COLLATE NOCASE, alertreports bit DEFAULT 0, eventalerts bit DEFAULT 0
);
CREATE TABLE tsysMailgroups (
    mailgroup nvarchar(250) COLLATE NOCASE, members nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE tsysMemoryTypes (
    memoryname nvarchar(250) COLLATE NOCASE,
    memorytype int
);
CREATE TABLE tsysOIDlookup (
    lookupid INTEGER PRIMARY KEY AUTOINCREMENT,
    itemtype int,
    model nvarchar(250) COLLATE NOCASE,
    oid nvarchar(150) COLLATE NOCASE
);
CREATE TABLE tsysOS (
    oscode nvarchar(150) COLLATE NOCASE,
    osname nvarchar(250) COLLATE NOCASE,
    sortorder int,
    [Image] nvarchar(150) COLLATE NOCASE
);
CREATE TABLE tsysPackageExecution (
    lastrun datetime,
    packagescheduleid int,
    scanserver nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysPackageLogs (
    AssetID int,
    packageid int,
    servername nvarchar(250) COLLATE NOCASE,
    -- assetdocs: the run's outcome (AssetDeployments.aspx)
    added datetime DEFAULT (datetime('now','localtime')),
    success bit DEFAULT 0,
    executor nvarchar(250) COLLATE NOCASE,
    errormessage nvarchar(4000) COLLATE NOCASE,
    laststep nvarchar(250) COLLATE NOCASE,
    errorcode nvarchar(250) COLLATE NOCASE,
    [version] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysPackages (
    packageid INTEGER PRIMARY KEY AUTOINCREMENT,
    changedby nvarchar(250) COLLATE NOCASE,
    created datetime DEFAULT (datetime('now','localtime')),
    createdby nvarchar(250) COLLATE NOCASE,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 1,
    lastchanged datetime,
    packagename nvarchar(250) COLLATE NOCASE,
    rescan bit DEFAULT 0,
    runmode int DEFAULT -1,
    shutdownoption int,
    shutdowntime int,
    timeout int
);
CREATE TABLE tsysPackageSchedule (
    packagescheduleid INTEGER PRIMARY KEY AUTOINCREMENT,
    assetgroupid int,
    creationdate datetime,
    creator nvarchar(250) COLLATE NOCASE,
    deployafterscan bit DEFAULT 0,
    enabled bit DEFAULT 0,
    executor nvarchar(250) COLLATE NOCASE,
    filters ntext COLLATE NOCASE,
    haschanged bit DEFAULT 0,
    linktype int,
    modificationdate datetime,
    modifier nvarchar(250) COLLATE NOCASE,
    packageid int,
    reportparams ntext COLLATE NOCASE,
    reportquery nvarchar(250) COLLATE NOCASE,
    retrydate datetime,
    retrytime int,
    runmode int,
    runnow bit DEFAULT 0,
    scheduleid int,
    visible bit DEFAULT 0,
    wol bit DEFAULT 0,
    woltime datetime
);
-- a package that a deployment configuration names is not deleted (the database's foreign key: DeploymentActions.DeletePackage
-- answers then that the package's configurations go with it through cascadePackage)
CREATE TRIGGER tsysPackages_delete BEFORE DELETE ON tsysPackages
WHEN EXISTS (SELECT 1 FROM tsysPackageSchedule WHERE packageid = old.packageid)
BEGIN
    SELECT RAISE(ABORT, 'FOREIGN KEY constraint failed');
END;
CREATE TABLE tsysPackageScheduleAsset (
    assetid int,
    scheduleid int
);
CREATE TABLE tsysPackageStepConditionLinks (
    conditionnameid int,
    conditiontypeid int
);
CREATE TABLE tsysPackageStepConditionNames (
    conditionname nvarchar(250) COLLATE NOCASE,
    conditionnameid int
);
CREATE TABLE tsysPackageStepConditions (
    conditionid INTEGER PRIMARY KEY AUTOINCREMENT,
    conditionnameid int,
    conditiontypeid int,
    packagestepid int,
    specificationone nvarchar(250) COLLATE NOCASE,
    specificationtwo nvarchar(250) COLLATE NOCASE,
    [value] nvarchar(4000) COLLATE NOCASE
);
CREATE TABLE tsysPackageStepConditionTypes (
    conditiontypeid int,
    typename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysPackageSteps (
    packagestepid INTEGER PRIMARY KEY AUTOINCREMENT,
    commandline nvarchar(250) COLLATE NOCASE,
    editmode bit DEFAULT 0,
    exitcodes nvarchar(250) COLLATE NOCASE,
    msiname nvarchar(250) COLLATE NOCASE,
    msiparameters nvarchar(250) COLLATE NOCASE,
    msiversion nvarchar(250) COLLATE NOCASE,
    onfailure int,
    onsuccess int,
    packageid int,
    parameters nvarchar(250) COLLATE NOCASE,
    [path] nvarchar(250) COLLATE NOCASE,
    stepname nvarchar(250) COLLATE NOCASE,
    stepnr int,
    steptype int
);
CREATE TABLE tsysPackageStepTypes (
    steptype int,
    steptypename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsyspages (
    pageid INTEGER PRIMARY KEY AUTOINCREMENT,
    [image] nvarchar(250) COLLATE NOCASE,
    pagename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysPermissions (
    PermissionID int
);
CREATE TABLE tsysRegistry (
    regid INTEGER PRIMARY KEY AUTOINCREMENT,
    enabled bit DEFAULT 0,
    regpath nvarchar(250) COLLATE NOCASE,
    regvalue nvarchar(250) COLLATE NOCASE,
    rootkey nvarchar(100) COLLATE NOCASE
);
CREATE TABLE tsysRemoteDatabases (
    remotedatabaseid INTEGER PRIMARY KEY AUTOINCREMENT,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 0,
    [IP/DNS] nvarchar(250) COLLATE NOCASE,
    [password] nvarchar(250) COLLATE NOCASE,
    port int,
    runnow bit DEFAULT 0,
    scheduleid int
);
CREATE TABLE tsysreportpages (
    pageid int,
    homepageid INTEGER PRIMARY KEY AUTOINCREMENT,
    homepagequery nvarchar(250) COLLATE NOCASE,
    priority int,
    showcolor bit DEFAULT 0,
    sortorder int
);
CREATE TABLE tsysreports (
    Reportquery nvarchar(300) COLLATE NOCASE PRIMARY KEY,
    Reporttitle nvarchar(300) COLLATE NOCASE,
    Total int,
    Lastrun datetime,
    Created datetime,
    CreatedBy nvarchar(150) COLLATE NOCASE,
    Lastchanged datetime,
    ChangedBy nvarchar(150) COLLATE NOCASE,
    Sendmail bit DEFAULT 0
);
CREATE TABLE tsysRoleMembers (
    MemberID INTEGER PRIMARY KEY AUTOINCREMENT,
    RoleID int,
    Member nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysRolePermissions (
    RolePermissionID INTEGER PRIMARY KEY AUTOINCREMENT,
    RoleID int,
    PermissionID int
);
CREATE TABLE tsysRoles (
    RoleID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar(250) COLLATE NOCASE,
    [Default] bit DEFAULT 0
);
CREATE TABLE tsysscanqueue (
    queueid INTEGER PRIMARY KEY AUTOINCREMENT,
    scantarget nvarchar(250) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE,
    [type] int
);
CREATE TABLE tsysSchedule (
    scheduleid INTEGER PRIMARY KEY AUTOINCREMENT,
    executionmode nvarchar(50) COLLATE NOCASE,
    interval bigint,
    lastrun datetime,
    monthdays int,
    schedulename nvarchar(250) COLLATE NOCASE,
    starttime datetime,
    weekdays tinyint
);
-- a schedule that a deployment configuration names is not deleted (DeploymentSchedules.DeleteSchedule answers then that they go with it through cascadeSchedules)
CREATE TRIGGER tsysSchedule_delete BEFORE DELETE ON tsysSchedule
WHEN EXISTS (SELECT 1 FROM tsysPackageSchedule WHERE scheduleid = old.scheduleid)
BEGIN
    SELECT RAISE(ABORT, 'FOREIGN KEY constraint failed');
END;
CREATE TABLE tsysSerials (
    serialid int DEFAULT 1,
    enabled bit DEFAULT 0,
    product nvarchar(250) COLLATE NOCASE UNIQUE,
    regkey nvarchar(250) COLLATE NOCASE,
    [value] nvarchar(4000) COLLATE NOCASE,
    variations bit DEFAULT 0
);
CREATE TABLE tsysSqlLicenseTypes (
    licensetype int,
    licensetypename nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysUniqueIPCredentials (
    credid int,
    ipaddress nvarchar(250) COLLATE NOCASE,
    priority int
);
CREATE TABLE tsysUniqueWindowsCredentials (
    assetunique nvarchar(250) COLLATE NOCASE,
    credid int
);
CREATE TABLE tsysUpdate (
    Config int,
    TsysConfig datetime,
    HelpDeskConfig datetime,
    HelpDeskMailConfig datetime,
    OutgoingEmailTemplates datetime,
    AgentOptions datetime,
    webroleChanges datetime,
    License datetime,
    Productkeys datetime,
    Proxy datetime,
    [Data] datetime,
    Files datetime,
    Registry datetime,
    OidLookup datetime,
    EventsIgnore datetime,
    LogSchedule datetime,
    Waittime datetime,
    Deployment datetime,
    CredentialMappings datetime,
    AssetGroupScan datetime,
    DomainUserScanning datetime,
    ScheduledComputerScanning datetime,
    IpScanRanges datetime,
    IpExcluxions datetime,
    DomainExclusions datetime,
    AssetTypeExclusions datetime,
    DoNotScan datetime,
    AsDomains datetime,
    AsWorkgroups datetime,
    AsServers datetime,
    AsOU datetime,
    ASSites datetime
);
CREATE TABLE tsysuseractions (
    [action] nvarchar(250) COLLATE NOCASE,
    advanced bit DEFAULT 0,
    confirmation bit DEFAULT 0,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 0,
    icon nvarchar(250) COLLATE NOCASE,
    sortorder int
);
CREATE TABLE tsysUserSchedule (
    scheduleid INTEGER PRIMARY KEY AUTOINCREMENT,
    day1 bit DEFAULT 0,
    day1time datetime,
    day2 bit DEFAULT 0,
    day2time datetime,
    day3 bit DEFAULT 0,
    day3time datetime,
    day4 bit DEFAULT 0,
    day4time datetime,
    day5 bit DEFAULT 0,
    day5time datetime,
    day6 bit DEFAULT 0,
    day6time datetime,
    day7 bit DEFAULT 0,
    day7time datetime,
    [description] nvarchar(500) COLLATE NOCASE,
    enabled bit DEFAULT 0,
    errortext nvarchar(4000) COLLATE NOCASE,
    lastscanned datetime,
    netbiosdomain nvarchar(250) COLLATE NOCASE,
    scannow bit DEFAULT 0,
    scantarget nvarchar(250) COLLATE NOCASE,
    servername nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysvendorlogos (
    logo nvarchar(250) COLLATE NOCASE,
    vendor nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysWaittime (
    cfgcode nvarchar(250) COLLATE NOCASE,
    cfgname nvarchar(250) COLLATE NOCASE,
    trackchanges bit DEFAULT 0,
    waitdays int
);
CREATE TABLE tsysWarrantyQueue (
    AssetID int,
    Added datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tsysWebControls (
    canedit bit DEFAULT 0,
    controlid int,
    controlname nvarchar(250) COLLATE NOCASE,
    disablehelpdesk bit DEFAULT 0,
    icon nvarchar(250) COLLATE NOCASE,
    isdefault bit DEFAULT 0,
    nohelpdesk bit DEFAULT 0,
    [path] nvarchar(250) COLLATE NOCASE,
    preload bit DEFAULT 0
);
CREATE TABLE tsysWebRoles (
    authid int,
    authmembers nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysWebTabControls (
    TabControlID INTEGER PRIMARY KEY AUTOINCREMENT,
    TabID int,
    ControlID int,
    RowID int,
    ColumnID int,
    [State] ntext COLLATE NOCASE
);
CREATE TABLE tsysWebTabs (
    TabID INTEGER PRIMARY KEY AUTOINCREMENT,
    TabName nvarchar(250) COLLATE NOCASE,
    PageID int,
    TemplateID int,
    Sortorder int,
    GlobalTabs bit DEFAULT 0,
    Helpdesk bit DEFAULT 0
);
CREATE TABLE tsysWebUsers (
    PageID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Username] nvarchar(250) COLLATE NOCASE,
    DateFormat nvarchar(20) COLLATE NOCASE,
    sortascending bit DEFAULT 0
);
CREATE TABLE tsysWebUsersGlobalTabs (
    PageID int,
    TabID int,
    Sortorder int
);

-- Rows of a fresh install
INSERT INTO tsysconfig (Config, SchemaVersion, Firstrun, adminlogin, WebsiteAccess, DefaultLanguage, LanguageUpdate, showbanner, banner, showrolechanges, rebuildTicketIndex, rebuildKBIndex, ForceHttps, Reportrefresh, assetdashboard, UpdateCheck, Trialmode, MassEditInfo)
VALUES ('LSW', 134, 1, 1, '', 1, 0, 0, '', 0, 0, 0, 0, 60, 1, 1, 0, 1);
INSERT INTO tsysUpdate (Config) VALUES (1);
-- the scanning server of this machine (the scanning service registers it at install; stubs/ScanServer stands in for it)
INSERT INTO tsysASServers (servername, dnsname, domainname, isdomain, currentuser, startip, endip, computerscanned) VALUES ('localhost', '', 'WORKGROUP', 0, '', '', '', '0');
-- the global scanning credentials (Windows, SNMP, SSH, VMware) the first-run wizard fills in
INSERT INTO tsysCredentials (credname, credtype, globalkey, username, [password]) VALUES ('Global Windows', 1, 1, '', ''), ('Global SNMP', 2, 1, '', ''),
('Global SSH', 3, 1, '', ''), ('Global VMWare', 4, 1, '', '');
INSERT INTO TsysCustomLayout (loginlogo, showloginheader, showloginmessage, showloginfooter) VALUES ('', 0, 0, 0);
INSERT INTO tsysLanguages (LanguageId, Name, EnglishName, LanguageCode, Supported, Enabled) VALUES (1, 'English', 'English', 'ENG', 1, 1);
-- the other languages of GARTATRO.Enums.Language (LanguageId its value), which the translations page enables
INSERT INTO tsysLanguages (LanguageId, Name, EnglishName, LanguageCode, Supported, Enabled) VALUES
(2, 'shqip', 'Albanian', 'SQI', 1, 0), (3, 'Schwiizertüütsch', 'Swiss German', 'GSW', 1, 0), (4, 'አማርኛ', 'Amharic', 'AMH', 1, 0),
(5, 'العربية', 'Arabic', 'ARA', 1, 0), (6, 'հայերեն', 'Armenian', 'HYE', 1, 0), (7, 'অসমীয়া', 'Assamese', 'ASM', 1, 0),
(8, 'azərbaycan', 'Azerbaijani', 'AZE', 1, 0), (9, 'Bashkir', 'Bashkir', 'BAK', 1, 0), (10, 'euskara', 'Basque', 'EUS', 1, 0),
(11, 'беларуская', 'Belarusian', 'BEL', 1, 0), (12, 'বাংলা', 'Bangla', 'BNG', 1, 0), (13, 'bosanski', 'Bosnian (Cyrillic)', 'BSC', 1, 0),
(14, 'brezhoneg', 'Breton', 'BRE', 1, 0), (15, 'български', 'Bulgarian', 'BUL', 1, 0), (16, 'català', 'Catalan', 'CAT', 1, 0),
(17, '中文', 'Chinese (Simplified)', 'ZHO', 1, 0), (18, 'Corsican', 'Corsican', 'COS', 1, 0), (19, 'hrvatski', 'Croatian', 'HRV', 1, 0),
(20, 'čeština', 'Czech', 'CES', 1, 0), (21, 'dansk', 'Danish', 'DAN', 1, 0), (22, 'Dari', 'Dari', 'PRS', 1, 0), (23, 'Divehi', 'Divehi', 'DIV', 1, 0),
(24, 'Nederlands', 'Dutch', 'NLD', 1, 0), (25, 'Afrikaans', 'Afrikaans', 'AFR', 1, 0), (26, 'eesti', 'Estonian', 'EST', 1, 0),
(27, 'føroyskt', 'Faroese', 'FAO', 1, 0), (28, 'Filipino', 'Filipino', 'FIL', 1, 0), (29, 'suomi', 'Finnish', 'FIN', 1, 0),
(30, 'français', 'French', 'FRA', 1, 0), (31, 'West-Frysk', 'Western Frisian', 'FRY', 1, 0), (32, 'galego', 'Galician', 'GLG', 1, 0),
(33, 'ქართული', 'Georgian', 'KAT', 1, 0), (34, 'Deutsch', 'German', 'DEU', 1, 0), (35, 'Ελληνικά', 'Greek', 'ELL', 1, 0),
(36, 'kalaallisut', 'Kalaallisut', 'KAL', 1, 0), (37, 'ગુજરાતી', 'Gujarati', 'GUJ', 1, 0), (38, 'Hausa', 'Hausa', 'HAU', 1, 0),
(39, 'עברית', 'Hebrew', 'HEB', 1, 0), (40, 'हिन्दी', 'Hindi', 'HIN', 1, 0), (41, 'magyar', 'Hungarian', 'HUN', 1, 0),
(42, 'íslenska', 'Icelandic', 'ISL', 1, 0), (43, 'Igbo', 'Igbo', 'IBO', 1, 0), (44, 'Indonesia', 'Indonesian', 'IND', 1, 0),
(45, 'Inuktitut', 'Inuktitut', 'IKU', 1, 0), (46, 'Gaeilge', 'Irish', 'GLE', 1, 0), (47, 'isiXhosa', 'Xhosa', 'XHO', 1, 0),
(48, 'isiZulu', 'Zulu', 'ZUL', 1, 0), (49, 'italiano', 'Italian', 'ITA', 1, 0), (50, '日本語', 'Japanese', 'JPN', 1, 0),
(51, 'ಕನ್ನಡ', 'Kannada', 'KAN', 1, 0), (52, 'қазақ тілі', 'Kazakh', 'KAZ', 1, 0), (53, 'ខ្មែរ', 'Khmer', 'KHM', 1, 0),
(54, 'K''iche''', 'K''iche''', 'QUT', 1, 0), (55, 'Kinyarwanda', 'Kinyarwanda', 'KIN', 1, 0), (56, 'Kiswahili', 'Swahili', 'SWA', 1, 0),
(57, 'कोंकणी', 'Konkani', 'KOK', 1, 0), (58, '한국어', 'Korean', 'KOR', 1, 0), (59, 'кыргызча', 'Kyrgyz', 'KIR', 1, 0), (60, 'ລາວ', 'Lao', 'LAO', 1, 0),
(61, 'latviešu', 'Latvian', 'LAV', 1, 0), (62, 'lietuvių', 'Lithuanian', 'LIT', 1, 0), (63, 'dolnoserbšćina', 'Lower Sorbian', 'DSB', 1, 0),
(64, 'Lëtzebuergesch', 'Luxembourgish', 'LTZ', 1, 0), (65, 'македонски', 'Macedonian', 'MKD', 1, 0), (66, 'Bahasa Melayu', 'Malay', 'MSA', 1, 0),
(67, 'മലയാളം', 'Malayalam', 'MYM', 1, 0), (68, 'Malti', 'Maltese', 'MLT', 1, 0), (69, 'Maori', 'Maori', 'MRI', 1, 0),
(70, 'Mapudungun', 'Mapudungun', 'ARN', 1, 0), (71, 'मराठी', 'Marathi', 'MAR', 1, 0), (72, 'Mohawk', 'Mohawk', 'MOH', 1, 0),
(73, 'монгол', 'Mongolian', 'MON', 1, 0), (74, 'नेपाली', 'Nepali', 'NEP', 1, 0), (75, 'norsk', 'Norwegian', 'NOB', 1, 0),
(76, 'nynorsk', 'Norwegian Nynorsk', 'NNO', 1, 0), (77, 'Occitan', 'Occitan', 'OCI', 1, 0), (78, 'ଓଡ଼ିଆ', 'Odia', 'ORI', 1, 0),
(79, 'پښتو', 'Pashto', 'PUS', 1, 0), (80, 'فارسی', 'Persian', 'FAS', 1, 0), (81, 'polski', 'Polish', 'POL', 1, 0),
(82, 'português', 'Portuguese', 'POR', 1, 0), (83, 'ਪੰਜਾਬੀ', 'Punjabi', 'PAN', 1, 0), (84, 'Quechua', 'Quechua', 'QUB', 1, 0),
(85, 'română', 'Romanian', 'RON', 1, 0), (86, 'rumantsch', 'Romansh', 'ROH', 1, 0), (87, 'русский', 'Russian', 'RUS', 1, 0),
(88, 'anarâškielâ', 'Inari Sami', 'SMN', 1, 0), (89, 'Sami (Lule)', 'Sami (Lule)', 'SMJ', 1, 0),
(90, 'Sami (Northern)', 'Sami (Northern)', 'SMF', 1, 0), (91, 'Sami (Skolt)', 'Sami (Skolt)', 'SMS', 1, 0),
(92, 'Sami (Southern)', 'Sami (Southern)', 'SMA', 1, 0), (93, 'Sanskrit', 'Sanskrit', 'SAN', 1, 0), (94, 'Gàidhlig', 'Scottish Gaelic', 'GLA', 1, 0),
(95, 'Serbian', 'Serbian', 'SRN', 1, 0), (96, 'Sesotho sa Leboa', 'Northern Sotho', 'NSO', 1, 0), (97, 'Setswana', 'Tswana', 'TSN', 1, 0),
(98, 'සිංහල', 'Sinhala', 'SIN', 1, 0), (99, 'slovenčina', 'Slovak', 'SLK', 1, 0), (100, 'slovenščina', 'Slovenian', 'SLV', 1, 0),
(101, 'español', 'Spanish', 'SPA', 1, 0), (102, 'svenska', 'Swedish', 'SWE', 1, 0), (103, 'Syriac', 'Syriac', 'SYR', 1, 0),
(104, 'Тоҷикӣ', 'Tajik', 'TGK', 1, 0), (105, 'Tamaziɣt n laṭlaṣ', 'Central Atlas Tamazight', 'TZM', 1, 0), (106, 'தமிழ்', 'Tamil', 'TAM', 1, 0),
(107, 'Tatar', 'Tatar', 'TAT', 1, 0), (108, 'తెలుగు', 'Telugu', 'TEL', 1, 0), (109, 'ไทย', 'Thai', 'THA', 1, 0),
(110, 'བོད་སྐད་', 'Tibetan', 'BOD', 1, 0), (111, 'Türkçe', 'Turkish', 'TUR', 1, 0), (112, 'türkmençe', 'Turkmen', 'TUK', 1, 0),
(113, 'українська', 'Ukrainian', 'UKR', 1, 0), (114, 'hornjoserbšćina', 'Upper Sorbian', 'HSB', 1, 0), (115, 'اردو', 'Urdu', 'URD', 1, 0),
(116, 'ئۇيغۇرچە', 'Uyghur', 'UIG', 1, 0), (117, 'o‘zbek', 'Uzbek', 'UZB', 1, 0), (118, 'Tiếng Việt', 'Vietnamese', 'VIE', 1, 0),
(119, 'Cymraeg', 'Welsh', 'CYM', 1, 0), (120, 'Wolof', 'Wolof', 'WOL', 1, 0), (121, 'саха тыла', 'Sakha', 'SAH', 1, 0),
(122, 'ꆈꌠꉙ', 'Sichuan Yi', 'III', 1, 0), (123, 'Èdè Yorùbá', 'Yoruba', 'YOR', 1, 0);
INSERT INTO tblState (State, Statename) VALUES (1, 'Active'), (2, 'Non-active');
-- the custom fields' types (GARTATRO.Enums.CustomFieldType, typeid its value, typename its description), which the asset pages'
-- custom fields (typeid < 10) and the helpdesk's offer
INSERT INTO tsysCustomFieldTypes (typeid, typename) VALUES (0, 'Textbox'), (1, 'Textarea'), (2, 'Date'), (3, 'Checkbox'), (4, 'Combobox'),
(5, 'Radiobuttons'), (6, 'Hyperlink'), (7, 'Currency'), (8, 'Numeric'), (9, 'Time'), (10, 'Color Combobox'), (11, 'DateTime'), (12, 'Multi Select');
-- the location of assets whose IP address stands in no IP location (AssetActions sets LocationID -1; the asset page joins on it)
INSERT INTO tsysIPLocations (LocationID, IPLocation) VALUES (-1, '');
INSERT INTO tsysAssetTypes (AssetType, AssetTypename, AssetTypeIcon10, AssetTypeIcon16, AssetTypeIcon48) VALUES
(-1, 'Windows', 'windows10.png', 'windows16.png', 'windows48.png'),
(11, 'Linux', 'linux10.png', 'linux16.png', 'linux48.png'),
(12, 'Unix', 'unix10.png', 'unix16.png', 'unix48.png'),
(13, 'Apple Mac', 'mac10.png', 'mac16.png', 'mac48.png'),
(16, 'Printer', 'printer10.png', 'printer16.png', 'printer48.png'),
(21, 'VMware', 'vmware10.png', 'vmware16.png', 'vmware48.png'),
(66, 'Location', 'location10.png', 'location16.png', 'location48.png');
INSERT INTO tblDomainroles (domainrole, domainrolename) VALUES (0, 'Standalone Workstation'), (1, 'Member Workstation'), (2, 'Standalone Server'),
(3, 'Member Server'), (4, 'Backup Domain Controller'), (5, 'Primary Domain Controller');
INSERT INTO tsysPermissions (PermissionID) VALUES (0), (1), (2), (3), (4), (5), (6), (7), (8), (9), (10), (11), (12), (13), (14), (15), (16), (17),
(18), (19), (20), (21), (22), (23), (24), (26), (27), (28), (29), (30), (31), (32), (33), (34), (35), (36), (37), (38), (39), (40), (41), (42),
(43), (44), (45), (46), (47), (48), (49), (53), (54);
INSERT INTO tsysRoles (RoleID, Name, [Default]) VALUES (1, 'Administrator', 0);
INSERT INTO tsysRolePermissions (RoleID, PermissionID) SELECT 1, PermissionID FROM tsysPermissions;
INSERT INTO htblusers (userid, username, userdomain, name, email, img, language, roleid, firstdayofweek, calendarview, ticketssort, NoMailAsUser)
VALUES (1, 'Unauthenticated', '..', 'Built-in admin', '', '', 1, 1, 1, 1, '10', 0);
INSERT INTO tsysWebUsers (PageID, Username, DateFormat, sortascending) VALUES (1, '..\Unauthenticated', 'MM/dd/yyyy', 0);
INSERT INTO htblteams (teamid, teamname, color, img) VALUES (1, 'Helpdesk', '#3c78b4', '');
INSERT INTO htblsetup (firstrun, defaultsourceid, disablenoteemails, showagentnotes, usecustomfolder, attfolderpass, pasteventsdeletion) VALUES (1, 1, 0, 1, 0, '', 180);
INSERT INTO htblemailsetup (footertype, emailprefix, interfacelinkhostname, timeout, addnewclient, cannotaddclient, rejectunknownid, personalfooter) VALUES (1, '', '', 100, 1, 0, 0, 0);
INSERT INTO htbllook (name, showname, nameshadow, customheader, singlebg, colorbg, colorgradient1, colorgradient2, colortext, font, selectedtabcolor, selectedtabtext, tabcolor, tabtext)
VALUES ('Helpdesk', 1, 0, 0, 1, '#3c78b4', '#3c78b4', '#2a5580', '#ffffff', 'Arial', '#ffffff', '#000000', '#dddddd', '#000000');
INSERT INTO htblbusinesshours (mon, mon2, monnot, tue, tue2, tuenot, wed, wed2, wednot, thu, thu2, thunot, fri, fri2, frinot, sat, sat2, satnot, sun, sun2, sunnot)
VALUES ('1900-01-01 08:00:00', '1900-01-01 17:00:00', 0, '1900-01-01 08:00:00', '1900-01-01 17:00:00', 0, '1900-01-01 08:00:00', '1900-01-01 17:00:00', 0,
'1900-01-01 08:00:00', '1900-01-01 17:00:00', 0, '1900-01-01 08:00:00', '1900-01-01 17:00:00', 0, '1900-01-01 00:00:00', '1900-01-01 00:00:00', 1,
'1900-01-01 00:00:00', '1900-01-01 00:00:00', 1);
INSERT INTO htblticketstates (ticketstateid, statename, color, description, sortorder, [default], trackaswork, replacementid, clientreplies, taskstate) VALUES
(1, 'Closed', '#808080', 'The ticket is resolved.', 4, 0, 0, NULL, 0, 0),
(2, 'Open', '#3c78b4', 'The ticket waits for an agent.', 1, 1, 1, NULL, 0, 0),
(3, 'In progress', '#e69a28', 'An agent works on the ticket.', 2, 0, 1, NULL, 0, 0),
(4, 'Awaiting user', '#8cb43c', 'The ticket waits for a reply of the user.', 3, 0, 0, NULL, 0, 0);
INSERT INTO htblpriorities (priority, name, color, sortorder) VALUES (1, 'Low', '#8cb43c', 1), (2, 'Medium', '#e69a28', 2), (3, 'High', '#d23c3c', 3);
INSERT INTO htbltickettypes (tickettypeid, typename, icon, agentid, replacementid, enabled, ignoredefaultstate, timeworked, initialdescription, extraticketoptions, initialpriority, addccusers, notetype)
VALUES (1, 'General', 'blank.png', NULL, NULL, 1, 0, 0, 2, 1, 0, 0, 1); -- initial description 2 Optional: shown, not required, as New ticket reads it
INSERT INTO htbltickettypeteams (tickettypeid, teamid) VALUES (1, 1);
INSERT INTO htblsource (sourceid, name, description, icon) VALUES (1, 'Portal', 'Tickets made in the web console.', '');
INSERT INTO htblsource (sourceid, name, description, icon) VALUES (2, 'E-mail', 'Tickets made from e-mails.', ''), (3, 'API', 'Tickets made through the API or imported.', ''), (4, 'Phone', '', ''), (5, 'In person', '', ''); -- GARTATRO.Enums.TicketSource; Import tickets writes 3
-- the helpdesk's keyboard shortcuts (Alt + key), one per ShortcutID that the masters' handlers switch on; code is the key's code (e.which)
INSERT INTO htblshortcuts (keyid, code, [key], effect) VALUES (1, 72, 'Alt + H', 'Go to the start page'), (2, 84, 'Alt + T', 'Go to the tickets'),
(3, 67, 'Alt + C', 'Go to the calendar'), (4, 75, 'Alt + K', 'Go to the knowledgebase'), (5, 78, 'Alt + N', 'Create a new ticket'),
(6, 83, 'Alt + S', 'Show the keyboard shortcuts'), (7, 33, 'Alt + PageUp', 'Go to the previous tab'), (8, 34, 'Alt + PageDown', 'Go to the next tab'),
(9, 88, 'Alt + X', 'Close the ticket'), (10, 65, 'Alt + A', 'Edit the ticket'), (11, 71, 'Alt + G', 'Go to a ticket by its number');
-- a package's step types (GARTATRO.CF.DeploymentActions.AddStep's cases 1-6, named as the package details' script keys their icons) and
-- the condition step's condition types (GARTATRO.Enums.DeploymentConditionType)
INSERT INTO tsysPackageStepTypes (steptype, steptypename) VALUES (1, 'Installer'), (2, 'Command'), (3, 'KillProcess'), (4, 'Script'), (5, 'Condition'),
(6, 'MSIUninstaller');
INSERT INTO tsysPackageStepConditionTypes (conditiontypeid, typename) VALUES (1, 'File'), (2, 'Registry'), (3, 'OSArchitecture'), (4, 'OS');
INSERT INTO htblscheduletypes (typeid, name, color, agentavailable, [default]) VALUES (1, 'Appointment', '#3c78b4', 0, 1);
INSERT INTO htblreports (reportid, title, builtin, query) VALUES (1, 'My teammates', 1,
'SELECT DISTINCT htblusers.name AS Agent, htblteams.teamname AS Team FROM htblagentteam INNER JOIN htblagentteam AS mine ON mine.teamid = htblagentteam.teamid INNER JOIN htblagents ON htblagents.agentid = htblagentteam.agentid INNER JOIN htblusers ON htblusers.userid = htblagents.userid INNER JOIN htblteams ON htblteams.teamid = htblagentteam.teamid WHERE mine.agentid = @agentid ORDER BY htblteams.teamname, htblusers.name');
-- The chart that a new helpdesk tab's Chart widget names (WebUser.SetHelpdeskTab): an agent's chart queries are the named queries
-- holding 'chartHD' (GARTATRO.Widgets.Chart), titled 'Chart: ...'; the widget names a ticket type's column typename by tickettypeid and
-- puts its team restriction in place of [teamrestriction] (over htblticketteam, as HelpdeskActions.GetTeamLimitation writes it).
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES ('web50repchartHDTicketTypesSummary', 'Chart: Ticket types summary',
'SELECT htblticket.tickettypeid, '''' AS typename, COUNT(DISTINCT htblticket.ticketid) AS Tickets FROM htblticket LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.spam <> 1 [teamrestriction] GROUP BY htblticket.tickettypeid');
-- The queries that GARTATRO.DB.ExecuteObject runs by name (tsysDBObjects) for the main master (GARTATRO.WS.MainMaster.Init):
-- the user's dashboard tabs, the menu's counts and the scanning menu's reports. No table of the first commit records an asset's
-- scanning errors (the scanning service is a stand-in), so the DNS, access denied and other scanning error reports list none.
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50getusertabs', 'Dashboard tabs of a user',
'SELECT tsysWebTabs.TabID AS tabid, tsysWebTabs.TabName, tsysWebTabs.GlobalTabs, tsysWebTabs.Sortorder, CASE WHEN tsysWebTabs.Helpdesk = 1 THEN ''1'' ELSE ''0'' END AS hd FROM tsysWebTabs WHERE tsysWebTabs.PageID = @pageID
UNION SELECT tsysWebTabs.TabID, tsysWebTabs.TabName, tsysWebTabs.GlobalTabs, tsysWebUsersGlobalTabs.Sortorder, CASE WHEN tsysWebTabs.Helpdesk = 1 THEN ''1'' ELSE ''0'' END FROM tsysWebTabs INNER JOIN tsysWebUsersGlobalTabs ON tsysWebUsersGlobalTabs.TabID = tsysWebTabs.TabID WHERE tsysWebUsersGlobalTabs.PageID = @pageID AND tsysWebTabs.PageID <> @pageID'),
('web50domaincount', 'Active assets per domain',
'SELECT tblAssets.Domain, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 GROUP BY tblAssets.Domain ORDER BY tblAssets.Domain'),
('web50assetoverview', 'Active assets per asset type',
'SELECT tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetCustom.State = 1 GROUP BY tsysAssetTypes.AssetType, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon10 ORDER BY tsysAssetTypes.AssetTypename'),
('web50neverscannedos', 'Windows assets whose operating system was never scanned',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress, tblAssets.Lasttried FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblOperatingsystem ON tblOperatingsystem.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND tblOperatingsystem.AssetID IS NULL'),
('web50dnserrors', 'Assets with DNS errors', 'SELECT AssetID, AssetName FROM tblAssets WHERE 1 = 0'),
('web50accessdeniederrors', 'Assets with access denied errors', 'SELECT AssetID, AssetName FROM tblAssets WHERE 1 = 0'),
('web50offlineorfirewalled', 'Assets offline or firewalled at their last scan attempt',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress, tblAssets.Lasttried, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Lasttried > tblAssets.Lastseen'),
('web50otherscanningerrors', 'Assets with other scanning errors', 'SELECT AssetID, AssetName FROM tblAssets WHERE 1 = 0'),
('web50nolocation', 'Assets without a location',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND (tblAssets.LocationID IS NULL OR tblAssets.LocationID NOT IN (SELECT LocationID FROM tsysIPLocations))');
-- A report's page (~/Report/report.aspx: GARTATRO.WS.Reportaspx.Report_Load): the title of a report (tsysreports).
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50GetReportTitle', 'Title of a report', 'SELECT Reporttitle FROM tsysreports WHERE Reportquery = @p1');
-- The asset page's master (GARTATRO.WS.AssetMaster.Init): the links of the asset's vendor, and its scanning errors (no table
-- of the first commit records them per asset: none).
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50getassetlink', 'Links of a vendor', 'SELECT assetlink, vendor FROM tsysassetlinks WHERE vendor = @vendor'),
('web50errors', 'Scanning errors of an asset', 'SELECT errortype, errormsg, added FROM tsyserrors WHERE 1 = 0 AND @AssetID IS NOT NULL');
-- The dashboard's widget pages (~/Widgets/OSOverview.aspx):
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50OSOverview', 'Active Windows assets per operating system',
'SELECT tsysOS.OSname AS Description, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 GROUP BY tsysOS.OSname ORDER BY tsysOS.OSname');
-- The widget catalogue (GARTATRO.WS.Default reads ControlName, Path, Icon, CanEdit, Preload; CF.Widgets IsDefault; ids 31-45 are the
-- helpdesk's): the controls that the default tabs of a new dashboard name (WebUser.SetWebDetails, SetHelpdeskTab). Widgets with
-- settings (CanEdit) are known by the state their rows start with; the others by the tab they stand on.
INSERT INTO tsysWebControls (controlid, controlname, [path], icon, canedit, isdefault, nohelpdesk, disablehelpdesk, preload) VALUES
(1, 'Dashboard', '/Widgets/DashBoard.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(2, 'Computer OU overview', '/Widgets/CompOUOverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(4, 'Publisher overview', '/Widgets/publisheroverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(5, 'Manufacturer overview', '/Widgets/ManufacturerOverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(6, 'Chassis overview', '/Widgets/ChassisOverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(7, 'Domain overview', '/Widgets/DomainOverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(8, 'User OU overview', '/Widgets/UserOUOverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(9, 'All reports', '/Widgets/AllReports.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(10, 'Last users', '/Widgets/lastusers.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(11, 'Last assets', '/Widgets/LastAssets.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(12, 'Asset overview', '/Widgets/AssetOverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(13, 'Scan status', '/Widgets/ScanStatus.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(14, 'Ralvorix news', '/Widgets/Ralvorixnews.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(15, 'Event summary', '/Widgets/eventsummary.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(16, 'Computer models', '/Widgets/compmodel.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(17, 'OS overview', '/Widgets/OSOverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(18, 'IP locations', '/Widgets/IPLocations.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(19, 'Windows OS', '/Widgets/WindowsOS.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(20, 'One report', '/Widgets/onereport.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(21, 'Chart', '/Widgets/Chart.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(22, 'Bookmarks', '/Widgets/bookmarks.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(24, 'Security advisories', '/Widgets/securityadvisory.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(25, 'Event filter', '/Widgets/EventFilter.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(26, 'Scan server assets', '/Widgets/ScanserverAssetsOverview.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(31, 'Helpdesk news', '/Widgets/HelpdeskNews.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(32, 'Tickets', '/Widgets/Tickets.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(33, 'Follow up', '/Widgets/FollowUp.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(34, 'Note', '/Widgets/note.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(36, 'Unresolved tickets', '/Widgets/Unresolved.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(37, 'Helpdesk report', '/Widgets/HelpdeskReport.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(39, 'State summary', '/Widgets/StateSummary.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(45, 'Active agents', '/Widgets/ActiveAgents.aspx', '/images/widget.png', 0, 1, 0, 0, 0);
-- The reports that the one-report widgets of a new dashboard's Servers, Software and General tabs name (WebUser.SetWebDetails;
-- OneReport's settings list tsysreports, and with none its title is the first's): the active servers (tblComputersystem's
-- Domainrole above 1, as the event summary widget counts servers), the software added (Action 1) or removed in the last 24 hours
-- (tblSoftwareHist, as an asset's history reads it) and the scanning servers' errors (tsyserrors, of a type other than 5, which
-- the server log marks as information).
INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web40repallservers', 'Server: All servers', 0),
('web40repsoftchangeslast24h', 'Software: Changes in the last 24 hours', 0), ('web50repallscanningerrors', 'Error: All scanning errors', 0);
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web40repallservers', 'Server: All servers',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblDomainroles.Domainrolename AS Role, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblComputersystem ON tblComputersystem.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblDomainroles ON tblDomainroles.Domainrole = tblComputersystem.Domainrole WHERE tblAssetCustom.State = 1 AND tblComputersystem.Domainrole > 1 ORDER BY tblAssets.AssetName'),
('web40repsoftchangeslast24h', 'Software: Changes in the last 24 hours',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftwareHist.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher, CASE WHEN tblSoftwareHist.[Action] = 1 THEN ''Added'' ELSE ''Removed'' END AS Change, tblSoftwareHist.Lastchanged FROM tblSoftwareHist INNER JOIN tblAssets ON tblAssets.AssetID = tblSoftwareHist.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftwareHist.SoftID WHERE tblSoftwareHist.Lastchanged > DATEADD(hour, -24, GETDATE()) ORDER BY tblSoftwareHist.Lastchanged DESC'),
('web50repallscanningerrors', 'Error: All scanning errors',
'SELECT tsyserrortype.Errorname AS Type, tsyserrors.Errormsg AS Message, tsyserrors.Scanserver, tsyserrors.Added AS Added FROM tsyserrors LEFT OUTER JOIN tsyserrortype ON tsyserrortype.ErrorType = tsyserrors.Errortype WHERE tsyserrors.Errortype <> 5 ORDER BY tsyserrors.Errorid DESC');
-- The reports that the dashboard's overview widgets and the assets list link, with their value in the link: the active assets of
-- an asset type (the asset overview widget, the list's Type), the active Windows assets of a domain (the domain overview
-- widget, a report's Domain column) and the active assets that a scanning server scans (the scan server assets widget).
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('Web50getdevicebytype', 'Active assets of an asset type',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Description, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = @devicetype ORDER BY tblAssets.AssetName'),
('Web50getdomain', 'Active Windows assets of a domain',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblAssets.IPAddress, tblAssets.Description, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND tblAssets.Domain = @domain ORDER BY tblAssets.AssetName'),
('web50serverassets', 'Active assets of a scanning server',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetCustom.State = 1 AND tblAssets.Scanserver = @scanserver ORDER BY tblAssets.AssetName');
-- The charts that the Chart widgets of a new dashboard's Dashboard, Hardware and General tabs name (WebUser.SetWebDetails): Chart lists
-- the reports titled 'Chart: ...' (tsysreports) and runs the named query (its first column the labels, the next the values) over the
-- active assets: per type, per state, per BIOS age in years (tblBIOS.releasedate, Win32_BIOS's ReleaseDate), Windows computers per
-- manufacturer, per OS language (tblOperatingsystem.oslanguage, Win32_OperatingSystem's OSLanguage code) and per OS (tsysOS).
INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50repchartAssettype', 'Chart: Assets by type', 0),
('web50repChartAssetSum', 'Chart: Asset summary', 0), ('web50repbiosage', 'Chart: BIOS age', 0),
('web50repchartcompmanufacturer', 'Chart: Computers by manufacturer', 0), ('web50repchartwinlang', 'Chart: Windows language', 0),
('web50repchartwinOS', 'Chart: Windows OS', 0);
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50repchartAssettype', 'Chart: Assets by type',
'SELECT tsysAssetTypes.AssetTypename AS Type, COUNT(tblAssets.AssetID) AS Assets FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetCustom.State = 1 GROUP BY tsysAssetTypes.AssetTypename ORDER BY Assets DESC'),
('web50repChartAssetSum', 'Chart: Asset summary',
'SELECT tblState.Statename AS State, COUNT(tblAssets.AssetID) AS Assets FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblState ON tblState.State = tblAssetCustom.State GROUP BY tblState.State, tblState.Statename ORDER BY tblState.State'),
('web50repbiosage', 'Chart: BIOS age',
'SELECT CAST(DATEDIFF(year, tblBIOS.releasedate, GETDATE()) AS nvarchar) + '' years'' AS Age, COUNT(tblBIOS.AssetID) AS Assets FROM tblBIOS INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblBIOS.AssetID WHERE tblAssetCustom.State = 1 AND tblBIOS.releasedate IS NOT NULL GROUP BY DATEDIFF(year, tblBIOS.releasedate, GETDATE()) ORDER BY DATEDIFF(year, tblBIOS.releasedate, GETDATE())'),
('web50repchartcompmanufacturer', 'Chart: Computers by manufacturer',
'SELECT tblAssetCustom.Manufacturer, COUNT(tblAssets.AssetID) AS Computers FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblAssetCustom.Manufacturer, '''') <> '''' GROUP BY tblAssetCustom.Manufacturer ORDER BY Computers DESC'),
('web50repchartwinlang', 'Chart: Windows language',
'SELECT tblOperatingsystem.oslanguage AS Language, COUNT(tblAssets.AssetID) AS Computers FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblOperatingsystem ON tblOperatingsystem.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND tblOperatingsystem.oslanguage IS NOT NULL GROUP BY tblOperatingsystem.oslanguage ORDER BY Computers DESC'),
('web50repchartwinOS', 'Chart: Windows OS',
'SELECT tsysOS.OSname AS OS, COUNT(tblAssets.AssetID) AS Computers FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 GROUP BY tsysOS.OSname ORDER BY Computers DESC');
-- Software licence tracking (~/Software/licenses/licensecalc.aspx, code-behind licensecalc): per licence and per software it
-- covers, the active assets that have the software installed (number in use), the licences ordered (nrlicenses), the difference
-- (missing, negative where licences are left) and the price of what is missing.
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50licenses', 'Software license compliance',
'SELECT tblLicenses.LicenseidID AS licenseidid, tblLicenses.softwareName AS license, tsyslicensetype.LicenseTypeName AS licensetypename,
 COALESCE(inuse.Total, 0) AS [number in use], COALESCE(orders.Total, 0) AS nrlicenses, tblLicenses.Priceperlicense,
 COALESCE(inuse.Total, 0) - COALESCE(orders.Total, 0) AS missing,
 CASE WHEN COALESCE(inuse.Total, 0) > COALESCE(orders.Total, 0) THEN (COALESCE(inuse.Total, 0) - COALESCE(orders.Total, 0)) * tblLicenses.Priceperlicense END AS price,
 tblLicenses.LicenseOwner, tblLicenses.LicenseContact, tblSublicenses.softwareName AS softwarename, tblSublicenses.softwareVersion AS softwareversion,
 installed.SoftwarePublisher AS softwarepublisher, COALESCE(installed.Total, 0) AS subtotal
FROM tblLicenses LEFT OUTER JOIN tsyslicensetype ON tsyslicensetype.LicenseType = tblLicenses.LicenseType
LEFT OUTER JOIN (SELECT LicenseidID, SUM(Nrlicenses) AS Total FROM tblSublicensesOrders GROUP BY LicenseidID) AS orders ON orders.LicenseidID = tblLicenses.LicenseidID
LEFT OUTER JOIN (SELECT tblSublicenses.LicenseidID, COUNT(DISTINCT tblSoftware.AssetID) AS Total FROM tblSublicenses
 INNER JOIN tblSoftwareUni ON tblSoftwareUni.softwareName = tblSublicenses.softwareName
 INNER JOIN tblSoftware ON tblSoftware.SoftID = tblSoftwareUni.SoftID AND tblSoftware.softwareVersion = tblSublicenses.softwareVersion
 INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblSoftware.AssetID WHERE tblAssetCustom.State = 1 GROUP BY tblSublicenses.LicenseidID) AS inuse ON inuse.LicenseidID = tblLicenses.LicenseidID
LEFT OUTER JOIN tblSublicenses ON tblSublicenses.LicenseidID = tblLicenses.LicenseidID
LEFT OUTER JOIN (SELECT tblSoftwareUni.softwareName, tblSoftware.softwareVersion, MAX(tblSoftwareUni.SoftwarePublisher) AS SoftwarePublisher, COUNT(DISTINCT tblSoftware.AssetID) AS Total FROM tblSoftware
 INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.SoftID
 INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblSoftware.AssetID WHERE tblAssetCustom.State = 1
 GROUP BY tblSoftwareUni.softwareName, tblSoftware.softwareVersion) AS installed ON installed.softwareName = tblSublicenses.softwareName AND installed.softwareVersion = tblSublicenses.softwareVersion
ORDER BY tblLicenses.softwareName, tblLicenses.LicenseidID, tblSublicenses.softwareName, tblSublicenses.softwareVersion');
-- the licence type that LicenseActions gives every licence it adds (11): a licence's info tab saves the type its select
-- posts, which lists these (no file of the first commit names the others); one licence a device, as licensecalc counts
INSERT INTO tsyslicensetype (licensetype, licensetypename) VALUES (11, 'Per device');
-- the SQL Server licence types that a SQL licence's info tab lists (LicenseActions.GetSQLInfo) and its Save parses (UpdateSQLLicense):
-- no file of the first commit names them; named for what the info and orders tabs count for each: 1 priced per server alone (its
-- orders: servers), 2 per processor, 3 per core, 4 per server and per CAL (shared or per server), 5 per month (an expiration), and
-- the tabs' other type, per developer
INSERT INTO tsysSqlLicenseTypes (licensetype, licensetypename) VALUES (1, 'Per server'), (2, 'Per processor'), (3, 'Per core'),
(4, 'Server + CAL'), (5, 'Per month'), (6, 'Per developer');
-- scanning methods (site.scanningmethods.props): the fresh install's scanning server scans IP ranges with the service options' default 50 threads (the scan time estimate of an IP range divides by them)
UPDATE tsysASServers SET ipscanthreads = 50 WHERE ipscanthreads IS NULL;
-- The asset's other pages (assetsub): a Windows asset's logical disks, and the named queries of a Windows asset's page
-- (GARTATRO.WS.AssetMaster.Init: its Active Directory OU and disk space; GARTATRO.WS.Asset.Load: its event log summary,
-- its last events and its Hyper-V guests); a computer's license keys and software (~/softcomp.aspx: GARTATRO.WS.Softcomp).
CREATE TABLE tblDiskdrives (
    assetid int,
    caption nvarchar(250) COLLATE NOCASE,
    drivetype int,
    freespace bigint,
    size bigint,
    lastchanged datetime,
    [description] nvarchar(250) COLLATE NOCASE,
    filesystem nvarchar(250) COLLATE NOCASE,
    volumeserialnumber nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblSerialnumber (
    assetid int,
    product nvarchar(250) COLLATE NOCASE,
    productid nvarchar(250) COLLATE NOCASE,
    productkey nvarchar(250) COLLATE NOCASE,
    lastchanged datetime
);
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('Web50GetAD', 'Active Directory OU of a computer', 'SELECT tblADComputers.OU FROM tblADComputers WHERE tblADComputers.AssetID = @comp'),
('web50getdiskspace', 'Disk space of a computer',
'SELECT tblDiskdrives.Caption, tblDiskdrives.Size, tblDiskdrives.Freespace, tblDiskdrives.Size - tblDiskdrives.Freespace AS Used FROM tblDiskdrives WHERE tblDiskdrives.AssetID = @comp AND tblDiskdrives.DriveType = 3 ORDER BY tblDiskdrives.Caption'),
('web50eventsummary', 'Event log entries of a computer per event type',
'SELECT tblNtlog.Eventtype, COUNT(tblNtlog.EventlogID) AS Total FROM tblNtlog WHERE tblNtlog.AssetID = @comp GROUP BY tblNtlog.Eventtype ORDER BY tblNtlog.Eventtype'),
('web50getEvent1comp', 'Last event log entries of a computer',
'SELECT TOP 10 tblNtlog.Eventcode, tblNtlog.Eventtype, tblNtlog.TimeGenerated, tblNtlogSource.Sourcename, tblNtlogMessage.Message FROM tblNtlog INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID INNER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID WHERE tblNtlog.AssetID = @comp ORDER BY tblNtlog.TimeGenerated DESC'),
('web50HyperVguests', 'Hyper-V guests of a host',
'SELECT DISTINCT tblHyperVGuest.HypervguestID, tblHyperVGuest.Lastchanged, tblAssets.AssetID, tblAssets.AssetName FROM tblHyperVGuest LEFT OUTER JOIN tblHyperVGuestNetwork ON tblHyperVGuestNetwork.HypervguestID = tblHyperVGuest.HypervguestID LEFT OUTER JOIN tblAssetMacAddress ON tblAssetMacAddress.Mac = tblHyperVGuestNetwork.MacAddress LEFT OUTER JOIN tblAssets ON tblAssets.AssetID = tblAssetMacAddress.AssetID WHERE tblHyperVGuest.AssetID = @assetid ORDER BY tblHyperVGuest.Lastchanged DESC'),
('web50softwarescreen', 'Software of a computer',
'SELECT tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher, tblSoftware.Installdate AS [Install date], tblSoftware.CurrentUser, tblSoftware.MSI, tblSoftwareUni.Approved, tblSoftware.Lastchanged FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = @assetid ORDER BY tblSoftwareUni.softwareName, tblSoftware.softwareVersion'),
('web50hwSerials', 'License keys of a computer',
'SELECT tblSerialnumber.Product, tblSerialnumber.ProductID, tblSerialnumber.ProductKey, tblSerialnumber.Lastchanged FROM tblSerialnumber WHERE tblSerialnumber.AssetID = @comp ORDER BY tblSerialnumber.Product');
-- dashboard configuration (site.dashconfig.props): the built-in report pages of the dashboard widget (ids 1-7, which
-- GARTATRO.CF.Dashboardactions does not delete; the default tabs of a new web user select them, WebUser.SetWebDetails)
INSERT INTO tsyspages (pageid, pagename, [image]) VALUES
(1, 'General', 'dashboardsm.gif'),
(2, 'Software', 'dashboardsm.gif'),
(3, 'Hardware', 'dashboardsm.gif'),
(4, 'Servers', 'dashboardsm.gif'),
(5, 'Workstations', 'dashboardsm.gif'),
(6, 'Active Directory', 'dashboardsm.gif'),
(7, 'Devices', 'dashboardsm.gif');
-- The small pages (smallpages): the named queries of an asset's hover card (~/hoverasset.aspx: GARTATRO.WS.HoverAsset) and of
-- a user's page (~/user.aspx: GARTATRO.WS.Useraspx): the computers the user was last seen logged on to, the user actions.
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50hover', 'Hover card of an asset',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16 AS icon, tblAssets.IPAddress, tblAssets.Domain, tblAssets.Description, tblAssets.Username, tblAssets.Userdomain, tblAssets.Lastseen FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssets.AssetID = @assetid'),
('Web50searchuserlogon', 'Computers a user was last seen logged on to',
'SELECT TOP 10 tblAssets.AssetID, tblAssets.AssetName, tblAssets.Lastseen AS logontime FROM tblAssets WHERE tblAssets.Username = @username AND tblAssets.Userdomain = @userdomain ORDER BY tblAssets.Lastseen DESC'),
('Web50userActionsB', 'Basic user actions',
'SELECT tsysuseractions.[action], tsysuseractions.[description], tsysuseractions.icon, tsysuseractions.confirmation FROM tsysuseractions WHERE tsysuseractions.enabled = 1 AND tsysuseractions.advanced = 0 ORDER BY tsysuseractions.sortorder'),
('Web50userActionsA', 'Advanced user actions',
'SELECT tsysuseractions.[action], tsysuseractions.[description], tsysuseractions.icon, tsysuseractions.confirmation FROM tsysuseractions WHERE tsysuseractions.enabled = 1 AND tsysuseractions.advanced = 1 ORDER BY tsysuseractions.sortorder');
-- An asset's report details (reportdet: ~/reportdet.aspx, executed by ~/comprep.aspx): the hardware the scanner collects that
-- no table held yet (chassis, processors, BIOS, memory arrays, network adapters; sizes as WMI gives them: bytes, memory array
-- capacity in KB), the chassis type names (SMBIOS), and the named queries the page reads by name, columns as the page reads them.
CREATE TABLE tblSystemEnclosure (
    assetid int,
    chassistypes int,
    manufacturer nvarchar(250) COLLATE NOCASE,
    serialnumber nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblProcessor (
    assetid int,
    caption nvarchar(250) COLLATE NOCASE,
    [name] nvarchar(250) COLLATE NOCASE,
    manufacturer nvarchar(250) COLLATE NOCASE,
    datawidth int,
    l2cachesize int,
    maxclockspeed int
);
CREATE TABLE tblBIOS (
    assetid int,
    caption nvarchar(250) COLLATE NOCASE,
    manufacturer nvarchar(250) COLLATE NOCASE,
    smbiosbiosversion nvarchar(250) COLLATE NOCASE,
    serialnumber nvarchar(250) COLLATE NOCASE,
    releasedate datetime
);
CREATE TABLE tblPhysicalMemoryArray (
    assetid int,
    maxcapacity bigint,
    memorydevices int
);
CREATE TABLE tblNetworkAdapter (
    assetid int,
    [description] nvarchar(500) COLLATE NOCASE,
    macaddress nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tsysChassisTypes (
    chassistype int,
    chassisname nvarchar(250) COLLATE NOCASE,
    [Image] nvarchar(150) COLLATE NOCASE
);
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50oneasset', 'Report details: an asset',
'SELECT tblAssets.AssetID, tblAssets.AssetName AS Assetname, tblAssets.Description, tblAssets.Domain, tblAssets.Memory, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssetCustom.Serialnumber, tsysvendorlogos.logo AS vendorlogo FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tsysvendorlogos ON tsysvendorlogos.vendor = tblAssetCustom.Manufacturer WHERE tblAssets.AssetID = @assetid'),
('web50hwos', 'Report details: operating system',
'SELECT tblOperatingsystem.Caption, tblOperatingsystem.ServicePackMajorVersion, tblOperatingsystem.WindowsDirectory, tblOperatingsystem.RegisteredUser, tblOperatingsystem.Organization, tblOperatingsystem.SerialNumber, tblOperatingsystem.InstallDate FROM tblOperatingsystem WHERE tblOperatingsystem.AssetID = @AssetID'),
('web50hwsystem', 'Report details: computer system',
'SELECT tblComputersystem.Partofdomain, tblComputersystem.SystemType FROM tblAssets LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblAssets.AssetID WHERE tblAssets.AssetID = @AssetID'),
('web50hwchassis', 'Report details: chassis',
'SELECT tsysChassisTypes.Chassisname, tblSystemEnclosure.Manufacturer FROM tblSystemEnclosure LEFT OUTER JOIN tsysChassisTypes ON tsysChassisTypes.ChassisType = tblSystemEnclosure.ChassisTypes WHERE tblSystemEnclosure.AssetID = @AssetID'),
('web50hwprocessor', 'Report details: processors',
'SELECT tblProcessor.Caption, tblProcessor.Name, tblProcessor.Manufacturer, tblProcessor.DataWidth, tblProcessor.L2CacheSize, tblProcessor.MaxClockSpeed FROM tblProcessor WHERE tblProcessor.AssetID = @AssetID'),
('web50hwsound', 'Report details: sound cards',
'SELECT tblSoundDevice.Caption, tblSoundDevice.Manufacturer FROM tblSoundDevice WHERE tblSoundDevice.AssetID = @AssetID'),
('web50hwvideo', 'Report details: video cards',
'SELECT tblVideoController.Caption, tblVideoController.AdapterCompatibility, tblVideoController.AdapterRam / 1048576 AS AdapterRam, tblVideoController.DriverVersion, tblVideoController.VideoModeDescription FROM tblVideoController WHERE tblVideoController.AssetID = @AssetID'),
('web50hwdrives', 'Report details: disks',
'SELECT tblDiskdrives.Caption AS name, tblDiskdrives.Description AS description, tblDiskdrives.FileSystem, CAST(tblDiskdrives.Freespace / 1048576 AS nvarchar(50)) + '' MB'' AS [free space], CAST(tblDiskdrives.Size / 1048576 AS nvarchar(50)) + '' MB'' AS [Total size], tblDiskdrives.VolumeSerialNumber AS serial FROM tblDiskdrives WHERE tblDiskdrives.AssetID = @AssetID ORDER BY tblDiskdrives.Caption'),
('web50hwbios', 'Report details: BIOS',
'SELECT tblBIOS.Caption, tblBIOS.Manufacturer, tblBIOS.SMBIOSBIOSVersion, tblBIOS.Serialnumber FROM tblBIOS WHERE tblBIOS.AssetID = @AssetID'),
('web50hwmemory', 'Report details: memory modules',
'SELECT tblPhysicalMemory.DeviceLocator, tblPhysicalMemory.Capacity / 1048576 AS [Capacity (MB)], tsysMemoryTypes.MemoryName AS TypeDetail, tblPhysicalMemory.Speed FROM tblPhysicalMemory LEFT OUTER JOIN tsysMemoryTypes ON tsysMemoryTypes.MemoryType = tblPhysicalMemory.MemoryType WHERE tblPhysicalMemory.AssetID = @AssetID ORDER BY tblPhysicalMemory.DeviceLocator'),
('web50hwmemoryarray', 'Report details: memory arrays',
'SELECT tblPhysicalMemoryArray.MaxCapacity / 1024 AS [MaxCapacity (MB)], tblPhysicalMemoryArray.MemoryDevices FROM tblPhysicalMemoryArray WHERE tblPhysicalMemoryArray.AssetID = @AssetID'),
('web50hwnetwork', 'Report details: network adapters',
'SELECT tblNetworkAdapter.Description, tblNetwork.IPAddress AS [ip address], tblNetworkAdapter.MACAddress AS Mac, CASE WHEN tblNetwork.DHCPEnabled = 1 THEN ''Yes'' ELSE ''No'' END AS DHCP, tblNetwork.DefaultIPGateway AS Gateway, tblNetwork.DNSServerSearchOrder AS DNS, tblNetwork.IPSubnet FROM tblNetworkAdapter LEFT OUTER JOIN tblNetwork ON tblNetwork.AssetID = tblNetworkAdapter.AssetID AND tblNetwork.MACAddress = tblNetworkAdapter.MACAddress WHERE tblNetworkAdapter.AssetID = @AssetID ORDER BY tblNetworkAdapter.Description'),
('web50hwsoftware', 'Report details: software',
'SELECT tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = @AssetID ORDER BY tblSoftwareUni.softwareName, tblSoftware.softwareVersion');

-- a dashboard tab's widgets go with it (the database's cascade from tsysWebTabs to tsysWebTabControls; RemoveTab.aspx
-- and WidgetHandler.ashx?MethodName=DeleteTabs delete only the tab)
CREATE TRIGGER tsysWebTabs_delete AFTER DELETE ON tsysWebTabs
BEGIN
    DELETE FROM tsysWebTabControls WHERE TabID = old.TabID;
END;
-- the fresh scanning server's cleanup and service options (Configuration/ServerOptions; GARTATRO.CF.DatabaseServer
-- reads them as numbers): the days and threads its Save falls back to where a field is missing (uptime, configuration and login
-- logs have none there: 60 as the other logs), the proxy timeout at the form's minimum, scan logging off (-1)
UPDATE tsysASServers SET listenport = 9524, concurrentthreads = 12, maxdeploymentthreads = 12, delhistdays = 60, deleventdays = 60,
delsyslogdays = 30, dellogoninfo = 240, deldeploymentlogdays = 60, delcompdays = 180, nacompdays = 180, deluptimedays = 60,
delconfigurationlogdays = 60, delloginlogdays = 60, proxyport = 0, proxytimeout = 100, scanhistorydays = -1 WHERE servername = 'localhost';
-- More widget pages (job widgets2): ~/Widgets/ManufacturerOverview.aspx, ChassisOverview.aspx (an asset's chassis, SMBIOS types).
INSERT INTO tsysChassisTypes (Chassistype, ChassisName, [Image]) VALUES
(1, 'Other', 'chassis.png'), (2, 'Unknown', 'chassis.png'), (3, 'Desktop', 'desktop.png'), (4, 'Low Profile Desktop', 'desktop.png'),
(5, 'Pizza Box', 'desktop.png'), (6, 'Mini Tower', 'tower.png'), (7, 'Tower', 'tower.png'), (8, 'Portable', 'laptop.png'),
(9, 'Laptop', 'laptop.png'), (10, 'Notebook', 'laptop.png'), (11, 'Hand Held', 'handheld.png'), (12, 'Docking Station', 'chassis.png'),
(13, 'All in One', 'desktop.png'), (14, 'Sub Notebook', 'laptop.png'), (15, 'Space-Saving', 'desktop.png'), (16, 'Lunch Box', 'chassis.png'),
(17, 'Main System Chassis', 'server.png'), (18, 'Expansion Chassis', 'chassis.png'), (19, 'SubChassis', 'chassis.png'),
(20, 'Bus Expansion Chassis', 'chassis.png'), (21, 'Peripheral Chassis', 'chassis.png'), (22, 'Storage Chassis', 'chassis.png'),
(23, 'Rack Mount Chassis', 'server.png'), (24, 'Sealed-Case PC', 'desktop.png'), (30, 'Tablet', 'handheld.png'),
(31, 'Convertible', 'laptop.png'), (32, 'Detachable', 'laptop.png');
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50manufactureroverview', 'Active assets per manufacturer',
'SELECT tblAssetCustom.Manufacturer AS Vendor, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 GROUP BY tblAssetCustom.Manufacturer ORDER BY tblAssetCustom.Manufacturer'),
('web50chassis', 'Active Windows assets per chassis',
'SELECT COALESCE(tsysChassisTypes.ChassisName, ''Not scanned'') AS chassis, COALESCE(tblSystemEnclosure.ChassisTypes, 0) AS chassistype, COALESCE(tsysChassisTypes.[Image], ''chassis.png'') AS image, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblSystemEnclosure ON tblSystemEnclosure.AssetID = tblAssets.AssetID LEFT OUTER JOIN tsysChassisTypes ON tsysChassisTypes.Chassistype = tblSystemEnclosure.ChassisTypes WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 GROUP BY tsysChassisTypes.ChassisName, tblSystemEnclosure.ChassisTypes, tsysChassisTypes.[Image] ORDER BY chassis');
-- ~/Widgets/DashBoard.aspx (job widgets2): its settings select a page of reports, the first by default.
-- ~/Widgets/UserOUOverview.aspx (job widgets2): the users of each domain, and of each OU of a domain.
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50getuserdomains', 'Active Directory users per domain',
'SELECT tblADusers.Userdomain AS domain, COUNT(tblADusers.ADUserID) AS Total FROM tblADusers GROUP BY tblADusers.Userdomain ORDER BY tblADusers.Userdomain'),
('web50GetuserOUsbydomain', 'Active Directory users per OU of a domain',
'SELECT tblADusers.Userdomain AS domain, tblADusers.OU AS myOU, COUNT(tblADusers.ADUserID) AS total FROM tblADusers WHERE tblADusers.Userdomain = @domain GROUP BY tblADusers.Userdomain, tblADusers.OU ORDER BY tblADusers.OU');
-- ~/Widgets/ScanStatus.aspx (job widgets2): each scanning server's scans in process and queued (tsysCurrentScans.ScanType:
-- 1 a queued Windows scan, 2 in process; 3 a queued IP scan, 4 in process).
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50GetScanQueue', 'Scans of each scanning server',
'SELECT tsysASServers.Servername AS servername, (SELECT COUNT(*) FROM tsysCurrentScans WHERE tsysCurrentScans.Scanserver = tsysASServers.Servername AND tsysCurrentScans.ScanType = 2) AS cpuInprocess, (SELECT COUNT(*) FROM tsysCurrentScans WHERE tsysCurrentScans.Scanserver = tsysASServers.Servername AND tsysCurrentScans.ScanType = 1) AS cpuinqueue, (SELECT COUNT(*) FROM tsysCurrentScans WHERE tsysCurrentScans.Scanserver = tsysASServers.Servername AND tsysCurrentScans.ScanType = 4) AS IPInprocess, (SELECT COUNT(*) FROM tsysCurrentScans WHERE tsysCurrentScans.Scanserver = tsysASServers.Servername AND tsysCurrentScans.ScanType = 3) AS IPInqueue FROM tsysASServers ORDER BY tsysASServers.Servername');
-- ~/configuration/RelationalMapping/Default.aspx (job relmap): the standard (locked) relation types of a fresh install;
-- the ones an admin adds are numbered from 200 on.
INSERT INTO tsysAssetRelationTypes (relationtypeid, [name], reversename, relationtypeicon10, relationtypeicon16, standard) VALUES
(1, 'Connected to', 'Connected to', 'connected10.png', 'connected16.png', 1),
(2, 'Contains', 'Is part of', 'contains10.png', 'contains16.png', 1),
(3, 'Used by', 'Uses', 'userel10.png', 'userel16.png', 1),
(4, 'Backed up by', 'Backs up', 'backup10.png', 'backup16.png', 1);
-- The user pages configuration (job userpages): a user action's description is its key (UserpagesActions: "This Description
-- already exists!" on SQL Server Compact's unique violation 25016).
CREATE UNIQUE INDEX ix_tsysuseractions_description ON tsysuseractions ([description]);
-- The scanning credentials' mappings (Credentialsactions.SelectLoad): each mapping of a credential is a key (the save answers
-- "This IP address + credential already exists!" ... on the unique violation).
CREATE UNIQUE INDEX ix_tsysuniqueipcredentials ON tsysUniqueIPCredentials (ipaddress, credid);
CREATE UNIQUE INDEX ix_tsysiprangecredentials ON tsysIPRangeCredentials (iprangeid, credid);
CREATE UNIQUE INDEX ix_tsysdomaincredentials ON tsysDomainCredentials (domainname COLLATE NOCASE, credid);
CREATE UNIQUE INDEX ix_tsysuniquewindowscredentials ON tsysUniqueWindowsCredentials (assetunique COLLATE NOCASE, credid);
-- The keys that the first commit's refusals rest on (each add or edit answers its message on SQL Server Compact's unique violation
-- 25016, with no SELECT before the write): an asset action's description and a support link's vendor (AssetpagesActions: "This
-- Description exists!", "This Vendor already exists!"), an SNMP OID (AssetmappingActions: "This OID already exists!"), a credential's
-- name (Credentialsactions: "This Credential name already exists!"), a licence's software and operating systems, each in a single
-- licence (LicenseActions: "... can only be added to a single license.", "This sublicense already exists!"), and a scanning
-- server's targets and exclusions (ScanningServerActions: "This DNS name / OU Filter / Site Filter / workgroup / IP range / IP
-- address already exists!"; a site filter belongs to its domain's NetBIOS name).
CREATE UNIQUE INDEX ix_tsysactions_description ON tsysactions ([description]);
CREATE UNIQUE INDEX ix_tsysassetlinks_vendor ON tsysassetlinks (vendor);
CREATE UNIQUE INDEX ix_tsysoidlookup_oid ON tsysOIDlookup (oid);
CREATE UNIQUE INDEX ix_tsyscredentials_credname ON tsysCredentials (credname);
CREATE UNIQUE INDEX ix_tblsublicenses_software ON tblSublicenses (softwarename, softwareversion);
CREATE UNIQUE INDEX ix_tblossublicenses_os ON tblOssubLicenses (os);
CREATE UNIQUE INDEX ix_tsysasdomains ON tsysASDomains (domainname, servername);
CREATE UNIQUE INDEX ix_tsysasou ON tsysASOU (ou, servername);
CREATE UNIQUE INDEX ix_tsysassites ON tsysASSites (sitename, netbiosname, servername);
CREATE UNIQUE INDEX ix_tsysasworkgroups ON tsysASWorkgroups (workgroup, servername);
CREATE UNIQUE INDEX ix_tsysipscanranges ON tsysIPScanRanges (ipstart, ipend, servername);
CREATE UNIQUE INDEX ix_tsysipexclude ON tsysIPExclude (ipaddress, servername);
-- The non-Windows asset pages (linuxmac): a Linux asset's software (~/softlinux.aspx) and an asset's last scan per scan
-- method (~/scannedpc.aspx), columns as the pages read them.
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50softwarelinux', 'Software of a Linux computer',
'SELECT tblSoftwareUni.Approved, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher, tblSoftware.Installdate FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = @assetid ORDER BY tblSoftwareUni.softwareName, tblSoftware.softwareVersion'),
('web50lastscancomp', 'Last scan of an asset per scan method',
'SELECT tsysWaittime.CFGname, tsysWaittime.Waitdays, tsysLastScan.Lasttime, NULL AS Scantime FROM tsysLastScan INNER JOIN tsysWaittime ON tsysWaittime.CFGcode = tsysLastScan.CFGcode WHERE tsysLastScan.AssetID = @comp ORDER BY tsysWaittime.CFGname');
-- OS licence compliance (~/Software/licenses/licensecalcOS.aspx, code-behind licensecalcos): per OS licence and per operating
-- system it covers (tblOssubLicenses.OS, matched as LicenseActions matches it: Caption + ' ' + OtherTypeDescription), the active
-- assets running it (number in use), the licences ordered (nrlicenses), the difference (missing) and the price of what is missing.
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50OSlicenses', 'Operating system license compliance',
'SELECT tblOsLicenses.OSLicenseidID AS OSlicenseidid, tblOsLicenses.OS AS license,
 COALESCE(inuse.Total, 0) AS [number in use], COALESCE(orders.Total, 0) AS nrlicenses, COALESCE(tblOsLicenses.Priceperlicense, 0) AS Priceperlicense,
 COALESCE(inuse.Total, 0) - COALESCE(orders.Total, 0) AS missing,
 CASE WHEN COALESCE(inuse.Total, 0) > COALESCE(orders.Total, 0) THEN (COALESCE(inuse.Total, 0) - COALESCE(orders.Total, 0)) * tblOsLicenses.Priceperlicense END AS price,
 tblOsLicenses.LicenseOwner, tblOsLicenses.LicenseContact, tblOssubLicenses.OS AS OS, COALESCE(installed.Total, 0) AS subtotal
FROM tblOsLicenses
LEFT OUTER JOIN (SELECT OSLicenseidID, SUM(Nrlicenses) AS Total FROM tblOSSublicensesOrders GROUP BY OSLicenseidID) AS orders ON orders.OSLicenseidID = tblOsLicenses.OSLicenseidID
LEFT OUTER JOIN (SELECT tblOssubLicenses.OSLicenseidID, COUNT(DISTINCT tblOperatingsystem.AssetID) AS Total FROM tblOssubLicenses
 INNER JOIN tblOperatingsystem ON RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '''') + '' '' + COALESCE(tblOperatingsystem.OtherTypeDescription, ''''))) = tblOssubLicenses.OS
 INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblOperatingsystem.AssetID WHERE tblAssetCustom.State = 1 GROUP BY tblOssubLicenses.OSLicenseidID) AS inuse ON inuse.OSLicenseidID = tblOsLicenses.OSLicenseidID
LEFT OUTER JOIN tblOssubLicenses ON tblOssubLicenses.OSLicenseidID = tblOsLicenses.OSLicenseidID
LEFT OUTER JOIN (SELECT RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '''') + '' '' + COALESCE(tblOperatingsystem.OtherTypeDescription, ''''))) AS OS, COUNT(DISTINCT tblOperatingsystem.AssetID) AS Total FROM tblOperatingsystem
 INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblOperatingsystem.AssetID WHERE tblAssetCustom.State = 1
 GROUP BY RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '''') + '' '' + COALESCE(tblOperatingsystem.OtherTypeDescription, '''')))) AS installed ON installed.OS = tblOssubLicenses.OS
ORDER BY tblOsLicenses.OS, tblOsLicenses.OSLicenseidID, tblOssubLicenses.OS');
-- the history of all assets (~/history.aspx: web50fullhistory, newest first, grouped by hour: each asset's first scan
-- and the changes of the history tables that the asset's own history, web50comphistory, reads) and an asset's scan times
-- (~/AssetScanTime.aspx: web50scantime, the last scan per scan method).
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50fullhistory', 'History of all assets',
'SELECT h.AssetID, tblAssets.AssetName, h.item, h.[action], h.Lastchanged AS lastchanged FROM (
 SELECT AssetID, ''First added'' AS item, 1 AS [action], Firstseen AS Lastchanged FROM tblAssets
 UNION ALL SELECT AssetID, ''Software'', [Action], Lastchanged FROM tblSoftwareHist
 UNION ALL SELECT AssetID, ''Users in group'', [Action], Lastchanged FROM tblUsersInGroupHist
 UNION ALL SELECT AssetID, ''Hotfix'', [Action], Lastchanged FROM tblQuickFixEngineeringHist
 UNION ALL SELECT AssetID, ''IE ActiveX'', [Action], Lastchanged FROM tblIEActiveXHist
 UNION ALL SELECT AssetID, ''IE extension'', [Action], Lastchanged FROM tblIEExtensionsHist
 UNION ALL SELECT AssetID, ''Autorun'', [Action], Lastchanged FROM tblAutorunHist
 UNION ALL SELECT AssetID, ''Share'', [Action], Lastchanged FROM tblSharesHist
 UNION ALL SELECT AssetID, ''Group'', [Action], Lastchanged FROM tblGroupsHist
 UNION ALL SELECT AssetID, ''Monitor'', [Action], Lastchanged FROM tblMonitorHist
 UNION ALL SELECT AssetID, ''IDE controller'', [Action], Lastchanged FROM tblIDEControllerHist
 UNION ALL SELECT AssetID, ''Memory'', [Action], Lastchanged FROM tblPhysicalMemoryHist
 UNION ALL SELECT AssetID, ''Memory array'', [Action], Lastchanged FROM tblPhysicalMemoryArrayHist
 UNION ALL SELECT AssetID, ''IE BHO'', [Action], Lastchanged FROM tblIEBHOHist
 UNION ALL SELECT AssetID, ''IE bar'', [Action], Lastchanged FROM tblIEBarsHist
) h INNER JOIN tblAssets ON tblAssets.AssetID = h.AssetID ORDER BY h.Lastchanged DESC, h.AssetID DESC'),
('web50scantime', 'Scan times of an asset',
'SELECT tsysWaittime.CFGname, tsysWaittime.Waitdays, tsysLastScan.Lasttime, NULL AS Scantime FROM tsysWaittime LEFT OUTER JOIN tsysLastScan ON tsysLastScan.CFGcode = tsysWaittime.CFGcode AND tsysLastScan.AssetID = @assetid ORDER BY tsysWaittime.CFGname');
-- the 20 custom fields of an asset that a fresh install holds, unnamed and of text type (tsysCustomNames, read by the
-- asset import, the edit asset page and the assets list), named with two digits: ORDER BY Customname reads them as Custom1-20 and the
-- mass edit (AssetActions, Substring(6, 2)) turns Custom01 into the column Custom1.
INSERT INTO tsysCustomNames (customname, displayname, info, [type], [values]) VALUES
('Custom01', '', '', 0, ''),
('Custom02', '', '', 0, ''),
('Custom03', '', '', 0, ''),
('Custom04', '', '', 0, ''),
('Custom05', '', '', 0, ''),
('Custom06', '', '', 0, ''),
('Custom07', '', '', 0, ''),
('Custom08', '', '', 0, ''),
('Custom09', '', '', 0, ''),
('Custom10', '', '', 0, ''),
('Custom11', '', '', 0, ''),
('Custom12', '', '', 0, ''),
('Custom13', '', '', 0, ''),
('Custom14', '', '', 0, ''),
('Custom15', '', '', 0, ''),
('Custom16', '', '', 0, ''),
('Custom17', '', '', 0, ''),
('Custom18', '', '', 0, ''),
('Custom19', '', '', 0, ''),
('Custom20', '', '', 0, '');
-- a Mac's hardware (~/hardwaremac.aspx?AssetID=<id>[&subdet=<category>]: web50hwmac<category>, the columns shown as
-- they come) for each category the page links: the overview, system, display, partitions, FireWire, network, macOS, CD/DVD,
-- memory, modem and network volumes.
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50hwmac', 'Mac hardware', 'SELECT tblAssets.AssetName, tblAssets.Processor, tblAssets.Memory, tblMacOSInfo.SystemVersion FROM tblAssets LEFT OUTER JOIN tblMacOSInfo ON tblMacOSInfo.AssetID = tblAssets.AssetID WHERE tblAssets.AssetID = @assetid'),
('web50hwmacMacOS', 'Mac hardware: macOS', 'SELECT tblMacOSInfo.SystemVersion FROM tblMacOSInfo WHERE tblMacOSInfo.AssetID = @assetid'),
('web50hwmacNetwork', 'Mac hardware: network', 'SELECT tblMacNetwork.Name, tblMacNetwork.IPv4, tblMacNetwork.IPv4mask, tblMacNetwork.Gateway, tblMacNetwork.Mac FROM tblMacNetwork WHERE tblMacNetwork.AssetID = @assetid ORDER BY tblMacNetwork.Name'),
('web50hwmacSystem', 'Mac hardware: system', 'SELECT MachineModel, CpuType, CpuSpeed, PhysicalMemory, SerialNumber FROM tblMacHardware WHERE AssetID = @assetid'),
('web50hwmacDisplay', 'Mac hardware: displays', 'SELECT Name, Resolution, PixelDepth FROM tblMacDisplays WHERE AssetID = @assetid ORDER BY Name'),
('web50hwmacDiskpartition', 'Mac hardware: partitions', 'SELECT Name, MountPoint, FileSystem, Size, FreeSpace FROM tblMacPartitions WHERE AssetID = @assetid ORDER BY Name'),
('web50hwmacFirewire', 'Mac hardware: FireWire', 'SELECT Name, Speed FROM tblMacFirewire WHERE AssetID = @assetid ORDER BY Name'),
('web50hwmacCdrom', 'Mac hardware: CD/DVD drives', 'SELECT Name, Firmware FROM tblMacCdrom WHERE AssetID = @assetid ORDER BY Name'),
('web50hwmacMemorydevices', 'Mac hardware: memory', 'SELECT Name, Size, [Type], Speed FROM tblMacMemory WHERE AssetID = @assetid ORDER BY Name'),
('web50hwmacModem', 'Mac hardware: modems', 'SELECT Name, Model FROM tblMacModem WHERE AssetID = @assetid ORDER BY Name'),
('web50hwmacNetworkVolumes', 'Mac hardware: network volumes', 'SELECT Name, MountPoint, FileSystem FROM tblMacNetworkVolumes WHERE AssetID = @assetid ORDER BY Name');
-- helpdesk actions (13a): a ticket's former subjects, which the subject history dialog (HelpdeskActions.aspx?action=editsubjecthistory) lists
CREATE TABLE htbloldticketsubjects (
    oldsubjectid INTEGER PRIMARY KEY AUTOINCREMENT,
    ticketid int,
    userid int,
    subject nvarchar(500) COLLATE NOCASE,
    changed datetime DEFAULT (datetime('now','localtime'))
);
-- the catalogue's rows of the widgets with their own settings (~/Widgets/RSS.aspx: feedurl, feedcount, layout, refresh;
-- Iframe.aspx: url, height, title, daily urls; MonthlyTickets.aspx: report, year; an agents' widget, so among the helpdesk's 32-45), and the computers of each domain and OU
-- (~/Widgets/CompOUOverview.aspx: the active Windows assets, their OU of tblADComputers).
INSERT INTO tsysWebControls (controlid, controlname, [path], icon, canedit, isdefault, nohelpdesk, disablehelpdesk, preload) VALUES
(46, 'RSS feed', '/Widgets/RSS.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(47, 'Site', '/Widgets/Iframe.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(44, 'Monthly tickets', '/Widgets/MonthlyTickets.aspx', '/images/widget.png', 1, 1, 0, 0, 0);
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50getdomains', 'Active Windows assets per domain',
'SELECT tblAssets.Domain AS domain, COUNT(tblAssets.AssetID) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 GROUP BY tblAssets.Domain ORDER BY tblAssets.Domain'),
('web50GetOUsbydomain', 'Active Windows assets per OU of a domain',
'SELECT tblAssets.Domain AS domain, tblADComputers.OU AS ou, COUNT(tblAssets.AssetID) AS total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND tblAssets.Domain = @domain GROUP BY tblAssets.Domain, tblADComputers.OU ORDER BY tblADComputers.OU');
-- the widgets of parts 005 and 028 (build/site.widgetsb.props). Catalogue rows of the widgets that the default
-- tabs don't name (their names as the pages title them), and the named queries the widget pages read, columns as they read them:
-- the publishers of the software installed on active assets, the computer manufacturers of active assets and a
-- manufacturer's models, the users last seen logged on to an asset; a time chart (TimeChart.aspx: the named queries whose name
-- holds 'timechart', 'timechartHD' for agents; titled 'Timechart: ...'; one column Date is counted per hour, day, month or year).
INSERT INTO tsysWebControls (controlid, controlname, [path], icon, canedit, isdefault, nohelpdesk, disablehelpdesk, preload) VALUES
(151, 'Active users', '/Widgets/ActiveClients.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(152, 'New ticket', '/Widgets/NewTicket.aspx', '/images/widget.png', 0, 1, 0, 0, 0),
(153, 'Ticket info meter', '/Widgets/Gauge.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(154, 'Agent tracker', '/Widgets/AgentTracker.aspx', '/images/widget.png', 1, 1, 0, 0, 0),
(155, 'Time chart', '/Widgets/TimeChart.aspx', '/images/widget.png', 1, 1, 0, 0, 0);
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50publisheroverview', 'Software publishers',
'SELECT COALESCE(tblSoftwareUni.SoftwarePublisher, '''') AS Softwarepublisher, COUNT(*) AS Total FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.SoftID
 INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblSoftware.AssetID WHERE tblAssetCustom.State = 1 GROUP BY COALESCE(tblSoftwareUni.SoftwarePublisher, '''') ORDER BY Total DESC'),
('web50computervendortotal', 'Computers per manufacturer',
'SELECT COALESCE(tblAssetCustom.Manufacturer, '''') AS Vendor, COUNT(*) AS Total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
 WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 GROUP BY COALESCE(tblAssetCustom.Manufacturer, '''') ORDER BY Total DESC'),
('web50Getmodels', 'Computer models of a manufacturer',
'SELECT COALESCE(tblAssetCustom.Model, '''') AS themodel, COUNT(*) AS total FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
 WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @manufacturer GROUP BY COALESCE(tblAssetCustom.Model, '''') ORDER BY total DESC'),
('web50timechartHDtickets', 'Timechart: Tickets created', 'SELECT htblticket.[date] AS Date FROM htblticket WHERE htblticket.spam <> 1'),
('Web50LastSeenUsers', 'Users last seen',
'SELECT TOP 15 tblAssets.Username, tblAssets.Userdomain, MAX(tblAssets.Lastseen) AS Lastseen FROM tblAssets WHERE COALESCE(tblAssets.Username, '''') <> ''''
 GROUP BY tblAssets.Username, tblAssets.Userdomain ORDER BY MAX(tblAssets.Lastseen) DESC');
-- the settings store and a licence procedure. The settings store of LS.Configuration.Setting (namespace, section, key), read by the database options page
-- ~/configuration/DatabaseOptions/Default.aspx; a fresh install holds the schema version. The page's ShrinkLog option (1: the log files are
-- shrunk) is tsysconfig.DoNotShrinkLogFiles, which its Options.aspx?action=shrinkLog saves.
CREATE VIEW tsysSettings ([Namespace], Section, [Key], [Value]) AS SELECT 'SYSTEM', 'DB', 'VERSION', CAST(SchemaVersion AS TEXT) FROM tsysconfig
UNION ALL SELECT 'ASSETS', 'DatabaseOptions', 'ShrinkLog', CASE WHEN DoNotShrinkLogFiles = 1 THEN '0' ELSE '1' END FROM tsysconfig;
-- The SQL Server licence compliance ~/Software/licenses/licensecalcsql.aspx runs the procedure Web1DcalculateNewSOFTlic
-- (@id = 'SQLServerTab') through bvba_BvbaConnector: its statements are its result sets. Table1: the SQL Servers of active assets
-- that no licence's servers (tblSqlSubServers: Name matched with LIKE against version and edition, AssetName against the asset, as
-- LicenseActions matches them) cover; Table2: the licence types; Table3: per SQL licence, the servers it covers and their price.
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('Web1DcalculateNewSOFTlic', 'License compliance of a tab',
'SELECT @id AS Tab;
SELECT DISTINCT tblAssets.AssetID, tblAssets.AssetName, tblSqlServers.displayVersion AS Version, tblSqlServers.skuName AS Edition FROM tblSqlServers
 INNER JOIN tblAssets ON tblAssets.AssetID = tblSqlServers.AssetID INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID
 WHERE tblAssetCustom.State = 1 AND NOT EXISTS (SELECT SubServerID FROM tblSqlSubServers WHERE (tblSqlServers.displayVersion + '' '' + tblSqlServers.skuName) LIKE tblSqlSubServers.Name AND tblAssets.AssetName LIKE tblSqlSubServers.AssetName)
 ORDER BY tblAssets.AssetName;
SELECT LicenseType, LicenseTypeName FROM tsysSqlLicenseTypes ORDER BY LicenseType;
SELECT tblSqlLicenses.LicenseID, tblSqlLicenses.Name AS License, tsysSqlLicenseTypes.LicenseTypeName AS Type, COUNT(DISTINCT tblSqlServers.sqlServerId) AS Servers,
 COALESCE(tblSqlLicenses.Priceperserver, 0) * COUNT(DISTINCT tblSqlServers.sqlServerId) AS Price
 FROM tblSqlLicenses LEFT OUTER JOIN tsysSqlLicenseTypes ON tsysSqlLicenseTypes.LicenseType = tblSqlLicenses.LicenseType
 LEFT OUTER JOIN tblSqlSubServers ON tblSqlSubServers.LicenseID = tblSqlLicenses.LicenseID
 LEFT OUTER JOIN tblAssets ON tblAssets.AssetName LIKE tblSqlSubServers.AssetName
 LEFT OUTER JOIN tblSqlServers ON tblSqlServers.AssetID = tblAssets.AssetID AND (tblSqlServers.displayVersion + '' '' + tblSqlServers.skuName) LIKE tblSqlSubServers.Name
 GROUP BY tblSqlLicenses.LicenseID, tblSqlLicenses.Name, tsysSqlLicenseTypes.LicenseTypeName, tblSqlLicenses.Priceperserver ORDER BY tblSqlLicenses.Name');
-- the filters of an e-mail alert on the event log (~/configuration/Emailalerts/Emailactions.aspx?action=getalertdetails,
-- addFilter, delalertdetails; GARTATRO.CF.Emailactions): what an event must (not) equal or be like (compare: 1 computer, 2 event
-- ID, 3 event type, 4 log file, 5 source, 6 user, 7 domain, 8 message; operator: 1 equal, 2 not equal, 3 like, 4 not like).
CREATE TABLE tsysEventAlertFilters (
    filterid INTEGER PRIMARY KEY AUTOINCREMENT,
    alertid int,
    compare int,
    operator int,
    comparevalue nvarchar(500) COLLATE NOCASE
);
-- the quick search (~/quicksearch.aspx; ~/goto.aspx opens a result through General.ProcessSearch): the assets (name, IP
-- address, FQDN, description), tickets (subject, number), helpdesk users (name, e-mail) and users (account, display name) that
-- match; @q is the text followed by %, @qf the text within %. type 1 asset (searchfield AssetID), 2 ticket (ticketid), 3 helpdesk
-- user (userid), 4 user (domain\username, also its thumbnail). And the dashboard's report pages (~/Pages/AssetInDashboard.aspx).
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50fullsearch', 'Quick search',
'SELECT searchfield, type, line1, line2, thumbnail FROM (
 SELECT CAST(tblAssets.AssetID AS nvarchar(20)) AS searchfield, 1 AS type, tblAssets.AssetName AS line1,
  COALESCE(tsysAssetTypes.AssetTypename, '''') + '' '' + COALESCE(tblAssets.IPAddress, '''') AS line2, tsysAssetTypes.AssetTypeIcon16 AS thumbnail
 FROM tblAssets LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
 WHERE tblAssets.AssetName LIKE @q OR tblAssets.IPAddress LIKE @q OR tblAssets.FQDN LIKE @q OR tblAssets.[Description] LIKE @qf
 UNION ALL
 SELECT CAST(htblticket.ticketid AS nvarchar(20)), 2, htblticket.subject, ''Ticket '' + CAST(htblticket.ticketid AS nvarchar(20)) + COALESCE('' - '' + htblticketstates.statename, ''''), ''''
 FROM htblticket LEFT OUTER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid
 WHERE htblticket.spam <> 1 AND (htblticket.subject LIKE @qf OR CAST(htblticket.ticketid AS nvarchar(20)) + ''%'' = @q)
 UNION ALL
 SELECT CAST(htblusers.userid AS nvarchar(20)), 3, htblusers.[name], COALESCE(htblusers.email, ''''), ''''
 FROM htblusers WHERE htblusers.[name] LIKE @qf OR htblusers.email LIKE @q
 UNION ALL
 SELECT tblADusers.userdomain + ''\'' + tblADusers.[username], 4,
  CASE WHEN COALESCE(tblADusers.displayname, '''') = '''' THEN tblADusers.userdomain + ''\'' + tblADusers.[username] ELSE tblADusers.displayname END,
  COALESCE(tblADusers.[description], ''''), tblADusers.userdomain + ''\'' + tblADusers.[username]
 FROM tblADusers WHERE tblADusers.[username] LIKE @q OR tblADusers.displayname LIKE @qf
) AS found ORDER BY type, line1'),
('web50GetReportpages', 'Reports of the dashboard''s report pages',
'SELECT tsysreportpages.homepagequery AS HomepageQuery, tsysreports.Reporttitle AS Homepagetitle FROM tsysreportpages INNER JOIN tsysreports ON tsysreports.Reportquery = tsysreportpages.homepagequery ORDER BY tsysreportpages.pageid, tsysreportpages.sortorder');
-- the markup pages with inline code. An asset's history ~/hist.aspx?AssetID= (web50comphistory: the asset's first scan
-- and each change that its history tables hold, newest first, grouped by hour; the page reads the change's details from its
-- table by trackercode), a Mac asset's software ~/softmac.aspx?AssetID= (web50softwaremac), and the Active Directory users
-- per company and per department of a company (~/Widgets/UserDepartments.aspx, catalogue row 23); the reports that the Mac
-- software's and the widget's links open (~/Report/report.aspx?det=...: the Mac assets with a software, of a version; the users
-- of a company, of its department).
CREATE TABLE tblSoftwareHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    SoftID int,
    softwareVersion nvarchar(250) COLLATE NOCASE,
    Installdate datetime,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblUsersInGroupHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    Domainname nvarchar(250) COLLATE NOCASE,
    Username nvarchar(250) COLLATE NOCASE,
    Groupname nvarchar(250) COLLATE NOCASE,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblQuickFixEngineeringUni (
    QFEID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Description] nvarchar(500) COLLATE NOCASE,
    HotFixID nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblQuickFixEngineeringHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    QFEID int,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblIEActiveXHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    Codebase nvarchar(500) COLLATE NOCASE,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblIEExtensionsHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    Control nvarchar(250) COLLATE NOCASE,
    ButtonText nvarchar(250) COLLATE NOCASE,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblAutorunUni (
    AutorunUNI INTEGER PRIMARY KEY AUTOINCREMENT,
    Caption nvarchar(250) COLLATE NOCASE,
    Command nvarchar(500) COLLATE NOCASE
);
CREATE TABLE tblAutorunHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    AutorunUNI int,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblSharesUni (
    ShareUniqueID INTEGER PRIMARY KEY AUTOINCREMENT,
    Caption nvarchar(250) COLLATE NOCASE,
    [Name] nvarchar(250) COLLATE NOCASE,
    [Path] nvarchar(500) COLLATE NOCASE,
    [Type] int
);
CREATE TABLE tblSharesHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    ShareUniqueID int,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblGroupUni (
    GroupID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] nvarchar(250) COLLATE NOCASE
);
CREATE TABLE tblGroupsHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    GroupID int,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblMonitorHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    MonitorModel nvarchar(250) COLLATE NOCASE,
    MonitorManufacturer nvarchar(250) COLLATE NOCASE,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblIDEControllerHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    Caption nvarchar(250) COLLATE NOCASE,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblPhysicalMemoryHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    DeviceLocator nvarchar(250) COLLATE NOCASE,
    Capacity float,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblPhysicalMemoryArrayHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    MemoryDevices int,
    MaxCapacity decimal(18,0),
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblIEBHOHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    Control nvarchar(250) COLLATE NOCASE,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblIEBarsHist (
    Trackercode INTEGER PRIMARY KEY AUTOINCREMENT,
    AssetID int,
    Control nvarchar(250) COLLATE NOCASE,
    [Action] int,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
INSERT INTO tsysWebControls (controlid, controlname, [path], icon, canedit, isdefault, nohelpdesk, disablehelpdesk, preload) VALUES
(23, 'User departments', '/Widgets/UserDepartments.aspx', '/images/widget.png', 0, 1, 0, 0, 0);
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('web50comphistory', 'History of an asset',
'SELECT DATEADD(hh, DATEDIFF(hh, 0, h.Lastchanged), 0) AS byhour, h.item, h.trackercode, h.[action], h.Lastchanged AS lastchanged FROM (
 SELECT ''firstseen'' AS item, 0 AS trackercode, 1 AS [action], Firstseen AS Lastchanged FROM tblAssets WHERE AssetID = @comp
 UNION ALL SELECT ''software'', Trackercode, [Action], Lastchanged FROM tblSoftwareHist WHERE AssetID = @comp
 UNION ALL SELECT ''usersingroup'', Trackercode, [Action], Lastchanged FROM tblUsersInGroupHist WHERE AssetID = @comp
 UNION ALL SELECT ''quickfixengineering'', Trackercode, [Action], Lastchanged FROM tblQuickFixEngineeringHist WHERE AssetID = @comp
 UNION ALL SELECT ''ieactivex'', Trackercode, [Action], Lastchanged FROM tblIEActiveXHist WHERE AssetID = @comp
 UNION ALL SELECT ''ieextensions'', Trackercode, [Action], Lastchanged FROM tblIEExtensionsHist WHERE AssetID = @comp
 UNION ALL SELECT ''autorun'', Trackercode, [Action], Lastchanged FROM tblAutorunHist WHERE AssetID = @comp
 UNION ALL SELECT ''shares'', Trackercode, [Action], Lastchanged FROM tblSharesHist WHERE AssetID = @comp
 UNION ALL SELECT ''groups'', Trackercode, [Action], Lastchanged FROM tblGroupsHist WHERE AssetID = @comp
 UNION ALL SELECT ''monitor'', Trackercode, [Action], Lastchanged FROM tblMonitorHist WHERE AssetID = @comp
 UNION ALL SELECT ''idecontroller'', Trackercode, [Action], Lastchanged FROM tblIDEControllerHist WHERE AssetID = @comp
 UNION ALL SELECT ''physicalmemory'', Trackercode, [Action], Lastchanged FROM tblPhysicalMemoryHist WHERE AssetID = @comp
 UNION ALL SELECT ''physicalmemoryarray'', Trackercode, [Action], Lastchanged FROM tblPhysicalMemoryArrayHist WHERE AssetID = @comp
 UNION ALL SELECT ''iebho'', Trackercode, [Action], Lastchanged FROM tblIEBHOHist WHERE AssetID = @comp
 UNION ALL SELECT ''iebars'', Trackercode, [Action], Lastchanged FROM tblIEBarsHist WHERE AssetID = @comp) h
 ORDER BY h.Lastchanged DESC, h.trackercode DESC'),
('web50softwaremac', 'Software of a Mac computer',
'SELECT tblSoftwareUni.Approved, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftware.Installdate FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftware.AssetID = @assetid ORDER BY tblSoftwareUni.softwareName, tblSoftware.softwareVersion'),
('web50companytotal', 'Active Directory users per company',
'SELECT COALESCE(tblADusers.Company, '''') AS company, COUNT(tblADusers.ADUserID) AS total FROM tblADusers GROUP BY COALESCE(tblADusers.Company, '''') ORDER BY company'),
('web50getdepartments', 'Active Directory users per department of a company',
'SELECT COALESCE(tblADusers.Department, '''') AS department, COUNT(tblADusers.ADUserID) AS total FROM tblADusers WHERE COALESCE(tblADusers.Company, '''') = @company GROUP BY COALESCE(tblADusers.Department, '''') ORDER BY department'),
('Web50FindsoftwareFullMac', 'Mac assets with a software',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblAssets INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblAssets.Assettype = 13 AND tblSoftwareUni.softwareName = @soft ORDER BY tblAssets.AssetName'),
('Web50FindsoftwareFullMacVersion', 'Mac assets with a version of a software',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblAssets INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblAssets.Assettype = 13 AND tblSoftwareUni.softwareName = @soft AND COALESCE(tblSoftware.softwareVersion, '''') = @v ORDER BY tblAssets.AssetName'),
('web50findbycompany', 'Users in a company',
'SELECT tblADusers.Userdomain, tblADusers.Username, tblADusers.Displayname, tblADusers.Department, tblADusers.Email FROM tblADusers WHERE COALESCE(tblADusers.Company, '''') = @company ORDER BY tblADusers.Username'),
('web50findbycompanyanddepartment', 'Users in a department of a company',
'SELECT tblADusers.Userdomain, tblADusers.Username, tblADusers.Displayname, tblADusers.Email FROM tblADusers WHERE COALESCE(tblADusers.Company, '''') = @company AND COALESCE(tblADusers.Department, '''') = @department ORDER BY tblADusers.Username');
-- the catalogue's row of the calendar events widget (~/Widgets/Tasks.aspx: the agent's event reminders; an agents' widget, among the helpdesk's 32-45).
INSERT INTO tsysWebControls (controlid, controlname, [path], icon, canedit, isdefault, nohelpdesk, disablehelpdesk, preload) VALUES
(38, 'Calendar events', '/Widgets/Tasks.aspx', '/images/widget.png', 0, 1, 0, 0, 0);
-- the tables the last assets widget (~/Widgets/LastAssets.aspx) reads, over the tables that hold the same facts: an asset
-- (tblAssets: id, name, last seen, OS), its type and image (a Windows computer's is its OS's, tsysOS, else its type's), the
-- types' icons (tsysAssetTypes) and a user's asset type filter (no table keeps one: every type for every web user).
CREATE VIEW assets AS SELECT AssetID AS ID, AssetName, Lastseen AS lasttime, OScode AS OS FROM tblAssets;
CREATE VIEW dat_assets_temp AS SELECT tblAssets.AssetID, tblAssets.Assettype AS AssetType, tblAssets.OScode AS OS,
COALESCE(tsysOS.[Image], tsysAssetTypes.AssetTypeIcon10) AS compimage FROM tblAssets LEFT OUTER JOIN tsysOS ON tsysOS.oscode = tblAssets.OScode
LEFT OUTER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype;
CREATE VIEW assettypes AS SELECT AssetType AS AssetTypeID, AssetTypeIcon10 FROM tsysAssetTypes;
CREATE VIEW userfilter AS SELECT tsysWebUsers.PageID AS userid, 'AssetType' AS filtertype, tsysAssetTypes.AssetType AS [Value] FROM tsysWebUsers, tsysAssetTypes;
-- scanning queue: the fresh install's scanning server has started and polled, as the service that registers it writes; the
-- queue's actions (GARTATRO.CF.ScanningQueueActions, also on "Clear queue") read both as dates. Dated a day before the database: the
-- stand-in service polls nothing, so the helpdesk's server check (polled in the last 90 s) sees it not polling, as before
UPDATE tsysASServers SET servicestarted = datetime('now', 'localtime', '-1 day'), servicelastpolled = datetime('now', 'localtime', '-1 day') WHERE servicestarted IS NULL;
-- The reports that the first commit's pages link by name (~/Report/report.aspx?det=<name>&@<parameter>=..., rows from
-- ReportJson.aspx), each over the tables its linking page reads, the asset's id and name first: the assets with a software, a
-- version of it (the Linux ones: Reportaspx links a [Linux Software] column to them), a publisher's software (software
-- authorization, an asset's software, licence compliance, publisher overview); the computers of a vendor and model (computer
-- models widget, an asset group's rows), the assets of a manufacturer or model (manufacturer overview, a report's Manufacturer
-- and Model columns), a chassis type (chassis overview, 0 not scanned), an OS and service pack (Windows OS widget), an OS (a
-- report's OSname column), an OS description (OS overview: tsysOS; OS licence compliance: caption and other description); the
-- events of a source in the last days on servers, workstations or all (event summary widget); the users of a domain (user OU
-- overview, a report's Userdomain column) and of an OU, the computers of an OU (the user and computer OU overviews' trees); the
-- assets of an IP location (IP locations widget: '' undefined) and of a static asset group (a scanning target's group); an
-- asset's features and antivirus (its software page, also their exports) and the assets with a feature; the assets where a custom
-- scan found a file (@name: the searched path, its folder variables as %) or a registry value (@regkey: root key\path, @vn: the
-- value's name); the assets with a license key of a product, the SQL Servers of an edition and of an edition under a SQL licence
-- (as the SQL licence compliance matches servers); a scanning server's deployment logs (the Deployment menu's Logs). A file,
-- registry value or feature is written where the scanning service finds it.
CREATE TABLE tblFeatures (
    AssetID int,
    featureName nvarchar(250) COLLATE NOCASE,
    featureCaption nvarchar(250) COLLATE NOCASE,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblFileVersions (
    AssetID int,
    FilePathfull nvarchar(500) COLLATE NOCASE,
    FileVersion nvarchar(250) COLLATE NOCASE,
    Filesize bigint,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
CREATE TABLE tblRegistry (
    AssetID int,
    Regkey nvarchar(500) COLLATE NOCASE,
    Valuename nvarchar(250) COLLATE NOCASE,
    [Value] nvarchar(4000) COLLATE NOCASE,
    Lastchanged datetime DEFAULT (datetime('now','localtime'))
);
INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES
('Web50FindsoftwareFull', 'Assets with a software',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblAssets INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftwareUni.softwareName = @soft ORDER BY tblAssets.AssetName'),
('Web50FindsoftwareFullVersion', 'Assets with a version of a software',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblAssets INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblSoftwareUni.softwareName = @soft AND COALESCE(tblSoftware.softwareVersion, '''') = @v ORDER BY tblAssets.AssetName'),
('Web50FindsoftwareFullLinux', 'Linux assets with a software',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS [Linux Software], tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblAssets INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblAssets.Assettype = 11 AND tblSoftwareUni.softwareName = @soft ORDER BY tblAssets.AssetName'),
('Web50FindsoftwareFullLinuxVersion', 'Linux assets with a version of a software',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS [Linux Software], tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblAssets INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE tblAssets.Assettype = 11 AND tblSoftwareUni.softwareName = @soft AND COALESCE(tblSoftware.softwareVersion, '''') = @v ORDER BY tblAssets.AssetName'),
('Web50FindSoftwareByPublisher', 'Software of a publisher',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSoftwareUni.softwareName AS Software, tblSoftware.softwareVersion AS Version, tblSoftwareUni.SoftwarePublisher AS Publisher FROM tblAssets INNER JOIN tblSoftware ON tblSoftware.AssetID = tblAssets.AssetID INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID WHERE COALESCE(tblSoftwareUni.SoftwarePublisher, '''') = @publisher ORDER BY tblSoftwareUni.softwareName, tblAssets.AssetName'),
('Web50findbyvendor', 'Active Windows computers of a vendor',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @vendor ORDER BY tblAssets.AssetName'),
('Web50findbyvendorandmodel', 'Active Windows computers of a vendor and model',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @vendor AND COALESCE(tblAssetCustom.Model, '''') = @model ORDER BY tblAssets.AssetName'),
('Web50findallbyvendor', 'Active assets of a vendor',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetCustom.State = 1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @vendor ORDER BY tblAssets.AssetName'),
('web50getbymanufacturer', 'Active assets of a manufacturer',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetCustom.State = 1 AND COALESCE(tblAssetCustom.Manufacturer, '''') = @manufacturer ORDER BY tblAssets.AssetName'),
('web50findbymodel', 'Active assets of a model',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetCustom.State = 1 AND COALESCE(tblAssetCustom.Model, '''') = @model ORDER BY tblAssets.AssetName'),
('Web50GetChassis', 'Active Windows computers of a chassis type',
'SELECT tblAssets.AssetID, tblAssets.AssetName, COALESCE(tsysChassisTypes.ChassisName, ''Not scanned'') AS Chassis, tblAssetCustom.Manufacturer, tblAssetCustom.Model, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblSystemEnclosure ON tblSystemEnclosure.AssetID = tblAssets.AssetID LEFT OUTER JOIN tsysChassisTypes ON tsysChassisTypes.Chassistype = tblSystemEnclosure.ChassisTypes WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tblSystemEnclosure.ChassisTypes, 0) = CAST(@chassis AS int) ORDER BY tblAssets.AssetName'),
('Web50GetOSSP', 'Active Windows computers of an operating system and service pack',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysOS.OSname, tblAssets.SP, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND COALESCE(tsysOS.OSname, ''Not scanned'') = @OS AND COALESCE(tblAssets.SP, 0) = CAST(@SP AS int) ORDER BY tblAssets.AssetName'),
('Web50getdevicebyos', 'Active assets of an operating system',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysOS.OSname, tblAssets.SP, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode WHERE tblAssetCustom.State = 1 AND tsysOS.OSname = @os ORDER BY tblAssets.AssetName'),
('web50getOSbyDescription', 'Active assets of an operating system description',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysOS.OSname, tblOperatingsystem.Caption, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode LEFT OUTER JOIN tblOperatingsystem ON tblOperatingsystem.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND (tsysOS.OSname = @OS OR RTRIM(LTRIM(COALESCE(tblOperatingsystem.Caption, '''') + '' '' + COALESCE(tblOperatingsystem.OtherTypeDescription, ''''))) = @OS) ORDER BY tblAssets.AssetName'),
('Web50geteventsummaryAll', 'Events of a source in the last days',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblNtlog.Eventcode, tblNtlog.Eventtype, tblNtlogSource.Sourcename AS Source, tblNtlog.TimeGenerated, tblNtlogMessage.Message FROM tblNtlog INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID INNER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID WHERE tblNtlog.SourcenameID = @sourcenameid AND tblNtlog.TimeGenerated >= DATEADD(day, -@lastdays, GETDATE()) ORDER BY tblNtlog.TimeGenerated DESC'),
('Web50geteventsummaryServ', 'Events of a source on servers in the last days',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblNtlog.Eventcode, tblNtlog.Eventtype, tblNtlogSource.Sourcename AS Source, tblNtlog.TimeGenerated, tblNtlogMessage.Message FROM tblNtlog INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID INNER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID WHERE tblNtlog.SourcenameID = @sourcenameid AND tblNtlog.TimeGenerated >= DATEADD(day, -@lastdays, GETDATE()) AND tblComputersystem.Domainrole > 1 ORDER BY tblNtlog.TimeGenerated DESC'),
('Web50geteventsummaryWork', 'Events of a source on workstations in the last days',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblNtlog.Eventcode, tblNtlog.Eventtype, tblNtlogSource.Sourcename AS Source, tblNtlog.TimeGenerated, tblNtlogMessage.Message FROM tblNtlog INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID INNER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID WHERE tblNtlog.SourcenameID = @sourcenameid AND tblNtlog.TimeGenerated >= DATEADD(day, -@lastdays, GETDATE()) AND tblComputersystem.Domainrole < 2 ORDER BY tblNtlog.TimeGenerated DESC'),
('web50findusersbydomain', 'Users of a domain',
'SELECT tblADusers.Userdomain, tblADusers.Username, tblADusers.Displayname, tblADusers.OU, tblADusers.Email FROM tblADusers WHERE COALESCE(tblADusers.Userdomain, '''') = @domain ORDER BY tblADusers.Username'),
('web50findusersbyou', 'Users of an OU',
'SELECT tblADusers.Userdomain, tblADusers.Username, tblADusers.Displayname, tblADusers.OU, tblADusers.Email FROM tblADusers WHERE tblADusers.OU = @ou ORDER BY tblADusers.Username'),
('web50findcompbyou', 'Active Windows computers of an OU',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.Domain, tblADComputers.OU, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID WHERE tblAssetCustom.State = 1 AND tblAssets.Assettype = -1 AND tblADComputers.OU = @ou ORDER BY tblAssets.AssetName'),
('web50get1iplocation', 'Active assets of an IP location',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblAssets.IPAddress, tsysIPLocations.IPLocation, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN tsysIPLocations ON tsysIPLocations.LocationID = tblAssets.LocationID WHERE tblAssetCustom.State = 1 AND tblAssets.IPAddress <> '''' AND tsysIPLocations.IPLocation = @iplocation ORDER BY tblAssets.AssetName'),
('web50getassetgroups', 'Assets of an asset group',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename AS Type, tblAssets.IPAddress, tblAssets.Lastseen FROM tblAssets INNER JOIN tblAssetGroupLink ON tblAssetGroupLink.AssetID = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype WHERE tblAssetGroupLink.AssetGroupID = @assetgroupid ORDER BY tblAssets.AssetName'),
('web50hwfeatures', 'Features of a computer',
'SELECT tblFeatures.featureCaption, tblFeatures.featureName FROM tblFeatures WHERE tblFeatures.AssetID = @assetid ORDER BY tblFeatures.featureCaption'),
('web50FeaturesRep', 'Assets with a feature',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblFeatures.featureCaption AS Caption, tblFeatures.featureName AS Feature FROM tblAssets INNER JOIN tblFeatures ON tblFeatures.AssetID = tblAssets.AssetID WHERE tblFeatures.featureName = @feat ORDER BY tblAssets.AssetName'),
('web50FeaturesRepCapt', 'Assets with a feature caption',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblFeatures.featureCaption AS Caption, tblFeatures.featureName AS Feature FROM tblAssets INNER JOIN tblFeatures ON tblFeatures.AssetID = tblAssets.AssetID WHERE tblFeatures.featureCaption = @feat ORDER BY tblAssets.AssetName'),
('web50hwantivirus', 'Antivirus of a computer',
'SELECT tblAntivirus.DisplayName AS Antivirus, tblAntivirus.LastChanged FROM tblAntivirus WHERE tblAntivirus.AssetID = @assetid
 UNION ALL SELECT tblSoftwareUni.softwareName, tblSoftware.Lastchanged FROM tblSoftware INNER JOIN tblSoftwareUni ON tblSoftwareUni.SoftID = tblSoftware.softID INNER JOIN tsysantivirus ON tblSoftwareUni.softwareName LIKE tsysantivirus.Software WHERE tblSoftware.AssetID = @assetid'),
('web50singlefilereport', 'Assets where a file was found',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblFileVersions.FilePathfull AS [File], tblFileVersions.FileVersion AS [File version], tblFileVersions.Filesize AS [Size], tblFileVersions.Lastchanged FROM tblAssets INNER JOIN tblFileVersions ON tblFileVersions.AssetID = tblAssets.AssetID WHERE tblFileVersions.FilePathfull LIKE @name ORDER BY tblAssets.AssetName'),
('web50registrysinglekey', 'Assets where a registry value was found',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblRegistry.Regkey, tblRegistry.Valuename, tblRegistry.[Value], tblRegistry.Lastchanged FROM tblAssets INNER JOIN tblRegistry ON tblRegistry.AssetID = tblAssets.AssetID WHERE tblRegistry.Regkey = @regkey AND tblRegistry.Valuename = @vn ORDER BY tblAssets.AssetName'),
('web50scannedlicensekeysproduct', 'Scanned license keys of a product',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSerialnumber.Product, tblSerialnumber.ProductID, tblSerialnumber.ProductKey, tblSerialnumber.Lastchanged FROM tblAssets INNER JOIN tblSerialnumber ON tblSerialnumber.AssetID = tblAssets.AssetID WHERE tblSerialnumber.Product = @product ORDER BY tblAssets.AssetName'),
('web50scannedqlserversedition', 'Scanned SQL Servers of an edition',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSqlServers.displayVersion AS Version, tblSqlServers.skuName AS Edition, tblSqlServers.spLevel AS [Service pack], tblSqlServers.serviceName AS Service FROM tblAssets INNER JOIN tblSqlServers ON tblSqlServers.AssetID = tblAssets.AssetID WHERE tblSqlServers.skuName = @edition ORDER BY tblAssets.AssetName'),
('web50scannedqlserverslicense', 'Scanned SQL Servers of an edition under a licence',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tblSqlServers.displayVersion AS Version, tblSqlServers.skuName AS Edition, tblSqlLicenses.Name AS License FROM tblAssets INNER JOIN tblSqlServers ON tblSqlServers.AssetID = tblAssets.AssetID
 INNER JOIN tblSqlSubServers ON (tblSqlServers.displayVersion + '' '' + tblSqlServers.skuName) LIKE tblSqlSubServers.Name AND tblAssets.AssetName LIKE tblSqlSubServers.AssetName
 INNER JOIN tblSqlLicenses ON tblSqlLicenses.LicenseID = tblSqlSubServers.LicenseID WHERE tblSqlServers.skuName = @edition AND tblSqlLicenses.Name = @license ORDER BY tblAssets.AssetName'),
('web50deploymentLogs', 'Deployment logs of a scanning server',
'SELECT tblAssets.AssetID, tblAssets.AssetName, tsysPackageLogs.PackageID, tsysPackages.PackageName AS Package, CASE WHEN tsysPackageLogs.Success = 1 THEN ''Success'' ELSE ''Failed'' END AS Result, tsysPackageLogs.Laststep AS [Last step], tsysPackageLogs.Errorcode AS [Error code], tsysPackageLogs.Errormessage AS [Error message], tsysPackageLogs.Executor, tsysPackageLogs.Added FROM tsysPackageLogs INNER JOIN tblAssets ON tblAssets.AssetID = tsysPackageLogs.AssetID LEFT OUTER JOIN tsysPackages ON tsysPackages.PackageID = tsysPackageLogs.PackageID WHERE tsysPackageLogs.Servername = @Servername ORDER BY tsysPackageLogs.Added DESC');
