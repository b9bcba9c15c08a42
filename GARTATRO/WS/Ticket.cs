/*
 * Gathers what a ticket page shows for the ticket id in the request's tid parameter and hands it
 * back through Load's ref parameters, while DeadlineImage picks the deadline icon. Load reads the
 * main ticket row first. Only if that row exists does it fetch custom fields, events, files,
 * notes, history and the requester's other tickets, rewrite note and description HTML, and update
 * session and application state, mostly under locks. A missing ticket is checked against the
 * config log and merge table. A ticket the user may not access is dropped from session lists and
 * redirected away. The custom header flag is read whether or not tid parses.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    /// <summary>
    /// Holds only static helpers, and the empty constructor keeps no state, so results go out
    /// through return values and Load's ref parameters.
    /// </summary>
    public class Ticket
    {
        public Ticket()
        {
        }

        /// <summary>The image of a ticket's deadline (its page's, the tickets list's rows): the first of htbldeadlines, the longest time first,
        /// whose time the time left passes, else the shortest's.</summary>
        public static string DeadlineImage(DateTime deadline, DateTime datenow)
        {
            // Stays empty unless some row's threshold is passed; the check after the loop relies
            // on that.
            string deadlineimg = "";
            // Rows come back longest time first, so the loop stops at the largest threshold the
            // remaining time exceeds. The [time] column is treated as whole minutes because it is
            // compared with TotalMinutes.
            DataTable deadlines = DB.ExecuteDataset(@"SELECT image, [time] FROM htbldeadlines ORDER by [time] DESC", true);
            TimeSpan timeleft = deadline - datenow;
            foreach (DataRow dr in deadlines.Rows)
            {
                // The comparison is strict over the descending rows. With thresholds 1440, 240 and
                // 0 and 300 minutes left, 300 > 1440 fails and 300 > 240 succeeds, so the 240
                // row's image is used. Exactly 240 minutes left would fall through to the 0 row.
                if (timeleft.TotalMinutes > int.Parse(dr["time"].ToString()))
                {
                    deadlineimg = dr["image"].ToString();
                    break;
                }
            }
            // No threshold was passed, for example when the deadline is already gone and timeleft
            // is negative. In that case the last row, the one with the shortest time, supplies the
            // image.
            if (deadlineimg == "")
                deadlineimg = deadlines.Rows[deadlines.Rows.Count-1]["image"].ToString();
            return deadlineimg;
        }

        /// <summary>
        /// Every result goes out through a ref parameter. Most are assigned only when tid parses
        /// and the ticket row is found, so callers must pre-initialise them; events in particular
        /// must be a live list because it is appended to, not replaced. The current HttpContext
        /// must carry Session entries opentickets (an OrderedDictionary) and lock_opentickets, and
        /// Application entries hdsetup, hdlook, addingnotes, edittickets and runningSessions.
        /// </summary>
        public static void Load(object sender, EventArgs e,ref DataTable userdetails, ref DataTable ticketdetails, ref DataTable customfields, ref int independantCFCount, ref List<Event> events, ref DataTable users, ref List<string[]> assets, ref DataTable files, ref DataTable notes, ref int lastnoteid, ref int lastfile, ref int lastschedule, ref int historycnt, ref DataTable asset, ref DataTable ticketsFromUser, ref bool spam, ref int sendstatus, ref string deadlineimg, ref List<Client> ccusers, ref bool interfacelinks, ref bool isleader, ref DataTable subscribed, ref int subtype, ref bool showPriority, ref DataTable agents, ref bool requiredFields, ref bool rendercustomheader, ref bool systemnotes, ref bool descriptionaltered, ref string timeworkedon, ref bool hasEditRights, ref string descriptionedit, ref string agentimg, ref bool ticketDeleted, ref bool mayChangeState)
        {
            // Request, Session, Application and Response all come from this one context, and
            // nothing below checks it for null, so Load only works inside a web request.
            HttpContext context = HttpContext.Current;
            // A nonew value names a tab to close. Its id is removed from the session's opentabs
            // map before anything else, whether or not tid is valid.
            if (context.Request["nonew"] != null)
            {
                Dictionary<int, string> openTabs = (Dictionary<int, string>)context.Session["opentabs"];
                // The empty catch absorbs a non-numeric nonew and a session with no opentabs map.
                // Removing an id that is not present simply returns false.
                try
                {
                    openTabs.Remove(int.Parse(context.Request["nonew"]));
                }
                catch { }

                // Reassigns the same map to the session entry; when the entry was missing, it
                // stays null.
                context.Session["opentabs"] = openTabs;
            }

            int id = 0;
            // A missing or non-numeric tid skips all ticket loading and leaves the ref values as
            // the caller passed them, apart from rendercustomheader at the end. The query below
            // returns a row only if the ticket has a notetype 3 note, whose text becomes
            // description, and a history row of one of the listed types, because both tables are
            // inner-joined. TOP 1 keeps a single row when several joined rows qualify.
            if (int.TryParse(context.Request["tid"], out id))
            {
                //*get ticket details
                ticketdetails = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.priority, htblticket.ticketstateid, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, htbltickettypes.ignoredefaultstate,
                                                htblticket.deadline, GETDATE() AS datenow, htblticket.sourceid, htblsource.icon AS sourceicon, htblticket.updated, htblnotes.note AS description, htblticket.flagged, htblusers.email AS fromemail, htblusers.img AS fromimg, 
                                                htblusers.name AS fromname, htblusers.upn AS fromupn, htblusers.username AS fromusername, htblticket.assetid, htblticket.spam, htblemailaccounts.displayname AS emailaccount, htblemailaccounts.address AS emailaddress,
                                                htblusers.userdomain AS fromuserdomain, htblteams.teamname, htblteams.color AS teamcolor, htblteams.img AS teamimg, htblusers_1.name AS agentname, htbltickettypes.notetype AS defnotetype,
                                                htblusers_1.img AS agentimg, htblusers_1.email agentemail, htblusers_1.upn AS agentupn, htblusers_1.username AS agentusername, htblticket.agentinitiated, htblticket.aliasemail,
                                                htblusers_1.userdomain AS agentuserdomain, htblpriorities.name AS priorityname, htblpriorities.color AS prioritycolor, htblticketstates.statename, htblnotes.noteid, htblusers_1.userid AS agentuserid,
                                                htblticketstates.color AS statecolor, htblticketstates.description AS statedescription, htbltickettypes.typename, htbltickettypes.icon AS tickettypeicon, htblteams.teamid, htblticket.extradata,
                                                htblhistory.userid AS creatoruserid, htblusers_creator.userdomain AS creatoruserdomain, htblusers_creator.username AS creatorusername, htblusers_creator.img AS creatorimg,
                                                htblusers_creator.name AS creatorname, htblticket.ispersonal, htblhistory_2.userid AS userid_hist, htblnotes.noteid, htbltickettypes.timeworked, htblticket.ipaddress, htblticket.slaname
                                                FROM htblagents RIGHT OUTER JOIN htblticket 
                                                JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid
                                                JOIN htblhistory ON htblhistory.ticketid = htblticket.ticketid
                                                LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid 
                                                LEFT JOIN htblteams ON htblticketteam.teamid = htblteams.teamid 
                                                LEFT JOIN htblusers ON htblusers.userid = htblticket.fromuserid ON htblagents.agentid = htblticket.agentid 
                                                LEFT JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid 
                                                LEFT JOIN htblpriorities ON htblticket.priority = htblpriorities.priority 
                                                LEFT JOIN htblticketstates ON htblticket.ticketstateid = htblticketstates.ticketstateid 
                                                LEFT JOIN htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid 
                                                LEFT JOIN htblsource ON htblsource.sourceid = htblticket.sourceid 
                                                LEFT JOIN htblemailaccounts ON htblticket.accountid = htblemailaccounts.accountid
                                                LEFT JOIN htblusers AS htblusers_creator ON htblusers_creator.userid = htblhistory.userid
                                                JOIN htblhistory AS htblhistory_2 ON htblhistory_2.histid = htblticket.histid 
                                                WHERE (htblhistory.typeID = 13 OR htblhistory.typeid = 31 OR htblhistory.typeid = 39) AND htblticket.ticketid=@tid AND htblnotes.notetype = 3",
                true, DB.NewDBParameter("@tid", id));

                // Zero rows means the ticket is gone, merged, or lacks the inner-joined rows. That
                // case is handled by the else branch far below.
                if (ticketdetails.Rows.Count > 0)
                {

                    // Parsed once, to supply the @typeid parameter of the independent custom field
                    // query.
                    var tickettypeid = int.Parse(ticketdetails.Rows[0]["tickettypeid"].ToString());

                    //descriptionaltered
                    var oldticketinfo = DB.ExecuteDataset("SELECT oldid FROM htbloldticketdata WHERE ticketid = @p1", true, DB.NewDBParameter("@p1", id));
                    // Any saved old copy of the ticket marks the description as altered. The flag
                    // is only ever set to true here, so otherwise the caller's value stands.
                    if (oldticketinfo.Rows.Count > 0)
                    {
                        descriptionaltered = true;
                    }

                    //required fields
                    requiredFields = HelpdeskActions.HasCustomFieldsFilled(id, false);


                    //This fails when spam column is null
                    try
                    {
                        // bool.Parse rejects the empty string that a null spam column turns into,
                        // so the catch maps that case, and any other unparsable value, to false.
                        spam = bool.Parse(ticketdetails.Rows[0]["spam"].ToString());
                    }
                    catch
                    {
                        spam = false;
                    }


                    //get custom fields
                    try
                    {
                        // Selects the fields of the ticket's type that hold non-empty data,
                        // ordered by orderindex; @isAgent lets agents also see agentonly fields.
                        // The next query counts ticket field rows outside the type's field set,
                        // and only that count is kept. Any failure in the block leaves
                        // customfields as an empty table, while independantCFCount keeps whatever
                        // was assigned before the failure.
                        customfields = DB.ExecuteDataset(@"SELECT *
                            FROM htbltickettypecustomfield 
                            JOIN htblcustomfields ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
                            JOIN htblticket ON htblticket.tickettypeid = htbltickettypecustomfield.tickettypeid
                            LEFT JOIN htblticketcustomfield ON htblticketcustomfield.ticketid = htblticket.ticketid AND htblticketcustomfield.tickettypefieldid = htbltickettypecustomfield.tickettypecustomfieldid 
                            LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                            LEFT JOIN htblcustomfieldvalues ON htblcustomfieldvalues.value = htblticketcustomfield.data AND htblcustomfieldvalues.fieldid = htblcustomfields.fieldid
                            WHERE (htbltickettypecustomfield.agentonly = 0 OR htbltickettypecustomfield.agentonly = @isAgent) 
                            AND htblticket.ticketid = @ticketid AND htbltickettypecustomfield.linked = 0
                            AND htblticketcustomfield.data != '' AND (htblticketcustomfield.data IS NOT NULL)
                            ORDER BY htbltickettypecustomfield.orderindex ASC", true,
                            DB.NewDBParameter("@ticketid", id), DB.NewDBParameter("@isAgent", User.Current().IsAgent()));

                        //Include independant customfields
                        independantCFCount = DB.ExecuteDataset(@"SELECT * FROM htblticketcustomfield                                     
                        JOIN htblcustomfields ON htblcustomfields.fieldid = htblticketcustomfield.fieldid 
                        WHERE htblticketcustomfield.tickettypefieldid NOT IN (
                        SELECT htbltickettypecustomfield.tickettypecustomfieldid
                            FROM htbltickettypecustomfield 
                            JOIN htblcustomfields ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
                            JOIN htblticket ON htblticket.tickettypeid = htbltickettypecustomfield.tickettypeid
                            LEFT JOIN htblticketcustomfield ON htblticketcustomfield.ticketid = htblticket.ticketid AND htblticketcustomfield.tickettypefieldid = htbltickettypecustomfield.tickettypecustomfieldid 
                            LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                            LEFT JOIN htblcustomfieldvalues ON htblcustomfieldvalues.value = htblticketcustomfield.data AND htblcustomfieldvalues.fieldid = htblcustomfields.fieldid
                            WHERE htblticket.ticketid = @ticketid
                        )
                        AND htblticketcustomfield.ticketid = @ticketid AND htblticketcustomfield.data != '' AND (htblticketcustomfield.data IS NOT NULL)
                        ORDER BY htblcustomfields.name", true, DB.NewDBParameter("@ticketid", id), DB.NewDBParameter("@typeid", tickettypeid)).Rows.Count;

                        // Overwrites each joined name and labeltext with the values
                        // CacheController returns for the Name and LabelText attributes of that
                        // fieldid.
                        foreach (DataRow dr in customfields.Rows)
                        {
                            dr["name"] = CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.Name, dr["fieldid"].ToString());
                            dr["labeltext"] = CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.LabelText, dr["fieldid"].ToString());
                        }

                    }
                    catch { customfields = new DataTable(); }

                    //*get events
                    DataTable eventsTable = DB.ExecuteDataset(@"SELECT COALESCE(name,userdomain +'\\'+ username) as agentname,htblschedule.createdby, htblschedule.description, htblschedule.title, htblschedule.date, 
                                                    htblschedule.allday, htblschedule.scheduleid, htblschedule.status, htblschedulerepeat.repeatid, htblschedulerepeat.ends, htblschedulerepeat.occurrences, 
                                                    htblschedulerepeat.enddate AS enddate2, htblschedulerepeat.amount, htblschedulerepeat.repeattype, htblschedulerepeat.weekdays, htblschedulerepeat.dayofmonth,
                                                    htblschedulerepeat.day, htblschedule.enddate
                                                    FROM htblschedule LEFT OUTER JOIN htblagents on htblagents.agentid=htblschedule.createdby LEFT OUTER JOIN htblusers on htblagents.userid=htblusers.userid
                                                    LEFT OUTER JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid
                                                    WHERE htblschedule.ticketid=@tid AND htblschedule.deleted = 0", true, DB.NewDBParameter("@tid", id));
                    // clean %NOW% events if user is no agent
                    for (int i = eventsTable.Rows.Count - 1; i >= 0; i--)
                    {
                        // Walks backwards and deletes every schedule row that
                        // EventController.IsEventVisible rejects, so those events never reach the
                        // events list.
                        var row = eventsTable.Rows[i];
                        if (!EventController.IsEventVisible((int)row["scheduleid"]))
                        {
                            // Delete only marks a fetched row as Deleted; the row stays in Rows
                            // until AcceptChanges.
                            row.Delete();
                        }
                    }
                    // Commits the deletions so the foreach below sees only visible rows. Reading a
                    // field of a row still marked Deleted would throw
                    // DeletedRowInaccessibleException.
                    eventsTable.AcceptChanges();

                    //*iterate Events by ticketid Table
                    foreach (DataRow dr in eventsTable.Rows)
                    {
                        // Only scheduleid is read from each row. The Event object itself comes
                        // from EventController.GetCachedEvent, and the list grows in the table's
                        // row order.
                        var _event = EventController.GetCachedEvent((int)dr["scheduleid"]);
                        events.Add(_event);
                    }


                    // Pairs agent names with scheduleid, one row per agent assigned to any
                    // schedule of this ticket, so the page can match them against events.
                    agents = DB.ExecuteDataset(@"SELECT htblusers.name AS agentname, htblschedule.scheduleid
                            FROM htblagents 
                            JOIN htblscheduleagents ON htblagents.agentid = htblscheduleagents.AgentID 
                            JOIN htblschedule ON htblscheduleagents.ScheduleID = htblschedule.scheduleid 
                            JOIN htblusers ON htblagents.userid = htblusers.userid 
                            JOIN htblticket ON htblschedule.ticketid = htblticket.ticketid
                            WHERE (htblticket.ticketid = @tid) ", true, DB.NewDBParameter("@tid", id));

                    // Returns a one-row table with the requester's details, keyed by the ticket's
                    // fromuserid. It is empty if that user row is missing, because the join is
                    // inner.
                    users = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.email, htblusers.img, htblusers.name , htblusers.username, htblusers.userdomain, htblusers.metrocolor, htblusers.description, 
                                                        htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.fax, htblusers.company, htblusers.info, htblusers.department, htblusers.username AS adusername, 
                                                        htblusers.userdomain AS aduserdomain FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid 
                                                        WHERE (htblticket.ticketid = @tid)",
                                                           true, DB.NewDBParameter("@tid", id));

                    // Kept for later: the note styling loop compares note authors against these
                    // CC'd clients.
                    ccusers = HelpdeskActions.GetTicketCCusers(id);
                    assets = HelpdeskActions.GetTicketAssets(id, true); // the first commit's GetLinkedAssets: the ticket's assets now, the cache renewed

                    //*get files

                    bool hasEditRightsTmp = TicketController.HasEditRights(id);

                    // Lists attachments of all the ticket's notes, oldest note first, skipping
                    // footer files and deleted attachments. Without edit rights, only notetype 1
                    // and 3 notes and notes written by the current user are included. The @userid
                    // parameter is passed in both cases, but only that clause references it.
                    files = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblattachements.contentid, htblattachements.deleted, 
                                                htblattachements.attachmentid, htblfiles.bithash, htblattachements.noteid, htblattachements.mediatype FROM htblnotes 
                                                INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                WHERE (htblnotes.ticketid = @tid) AND htblfiles.fileid NOT IN (SELECT fileid FROM htblfooterattachements) AND htblattachements.deleted = 0 " + (hasEditRightsTmp ? "" : "AND (htblnotes.notetype = 1 OR htblnotes.notetype = 3 OR htblnotes.userid = @userid) ") + "ORDER BY htblnotes.date ASC", true, DB.NewDBParameter("@tid", id), DB.NewDBParameter("@userid", User.Current().UserID));

                    // CopyToDataTable throws on an empty sequence, hence the count check. Grouping
                    // by bithash keeps one row per file content. LINQ grouping preserves
                    // first-seen order, so the copy from the earliest note wins.
                    if (files.Rows.Count != 0)
                    {
                        //filter duplicate rows form files datatable
                        files = (from r in files.AsEnumerable()
                                 group r by r.Field<string>("bithash") into r
                                 select r.First()).CopyToDataTable();
                    }

                    // Numbers nameless attachments in file order, so two blank names become
                    // attachm1 and attachm2.
                    var counter = 1;
                    //create a filename if filename doesn't exist in database
                    foreach (DataRow dr in files.Rows)
                    {
                        // The check runs after ToString, so both DBNull and an empty filename
                        // count as missing.
                        if (dr["filename"].ToString() == "")
                            dr["filename"] = "attachm" + (counter++);
                        // Runs after the blank-name step, so generated names also get an
                        // extension. For example, attachm1 becomes attachm1.png if
                        // General.GetDefaultExtension returns png for its mediatype. A name
                        // already holding any dot is left as it is.
                        if (dr["filename"].ToString().IndexOf('.') == -1)
                            dr["filename"] = dr["filename"] + "." + General.GetDefaultExtension(dr["mediatype"].ToString());
                    }

                    // First row of the hdsetup table held in Application state, reused below for
                    // showpriority and usedeadlines.
                    DataRow setup = ((DataTable)context.Application["hdsetup"]).Rows[0];

                    // Agents always see priority; other users see it only if the setup's
                    // showpriority flag is on.
                    showPriority = User.Current().IsAgent() || (bool)setup["showpriority"];

                    // Only the literal ASC or DESC is concatenated into the notes query, following
                    // the user's SortAscending setting.
                    string orderby = User.Current().SortAscending ? "ASC" : "DESC";

                    // Loads every note except the notetype 3 one, which is already the
                    // description, with author details. status starts as a constant 0 column so it
                    // can be filled from history below.
                    notes = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblnotes.noteid, htblnotes.userid, htblnotes.note, htblnotes.date, htblnotes.notetype, htblusers.email, htblusers.img, 0 AS status, htblnotes.timeworked,
                                                htblusers.name, htblusers.upn, htblusers.username, htblusers.userdomain, COALESCE(htblusers.name,COALESCE(htblusers.email, htblusers.userdomain +'\\'+ htblusers.username)) as Displayname, 
                                                htblusers.description, htblagents.agentid, htblnotes.timeworkeddate, htblusers_2.name AS timeworkedname 
                                                FROM htblnotes 
                                                JOIN htblusers ON htblnotes.userid = htblusers.userid 
                                                LEFT JOIN htblagents ON htblnotes.userid = htblagents.userid 
                                                LEFT JOIN htblusers AS htblusers_2 ON htblusers_2.userid = htblnotes.timeworkeduserid
                                                WHERE (htblnotes.ticketid  = @tid) AND htblnotes.notetype <> 3 
                                                ORDER BY htblnotes.date " + orderby,
                        true, DB.NewDBParameter("@tid", id));

                    // Fetches history rows of the listed type ids that point at a note, with their
                    // status, to stamp each note's status below.
                    var notesdeleted = DB.ExecuteDataset("SELECT DISTINCT noteid, status FROM htblhistory WHERE ticketid = @p1 AND noteid IS NOT NULL AND typeid IN (11, 12, 13, 30,31,50)", true, DB.NewDBParameter("@p1", id));

                    // Drops rows with a null status, then keeps one status per noteid: the first
                    // row of each group. If a note has two different statuses, whichever row the
                    // query returned first wins. Field<int> requires both columns to hold int
                    // values.
                    Dictionary<int, int> points = notesdeleted.AsEnumerable()
                        .Where(row => !row.IsNull(1))
                        .GroupBy(row => row.Field<int>(0))
                        .ToDictionary(g => g.Key, g => g.First().Field<int>(1));

                    foreach (DataRow dr in notes.Rows)
                    {
                        // Notes without a matching history status keep the 0 from the query.
                        if (points.ContainsKey(int.Parse(dr["noteid"].ToString())))
                        {
                            dr["status"] = points[int.Parse(dr["noteid"].ToString())];
                        }
                        // A note written by userid -1 switches systemnotes on; nothing here
                        // switches it off.
                        if (dr["userid"].ToString() == "-1")
                        {
                            systemnotes = true;
                        }
                    }



                    //*get notes
                    if (notes.Rows.Count <= 50)
                    {

                        // Only up to 50 notes are enriched below, each with several extra queries.
                        // With 51 or more notes, none of these five columns is added, cid: links
                        // stay untouched and FormatExpandableNote is not applied, so consumers
                        // must cope with their absence.
                        notes.Columns.Add("files", typeof(DataTable));
                        notes.Columns.Add("edited", typeof(bool));
                        notes.Columns.Add("appendage", typeof(string));
                        notes.Columns.Add("dtype", typeof(string));
                        notes.Columns.Add("calendar", typeof(string));
                        for (int i = 0; i < notes.Rows.Count; i++)
                        {
                            // Default display type; changed to -2 further down for notes styled as
                            // system replies.
                            notes.Rows[i]["dtype"] = "1";
                            // Fetches this note's attachments. Unlike the ticket-wide files list,
                            // this includes deleted attachments and footer files.
                            var dtNoteFiles = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype, htblattachements.attachmentid, htblattachements.deleted FROM htblnotes
                                                    JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid", true, DB.NewDBParameter("@tid", id), DB.NewDBParameter("@nid", notes.Rows[i]["noteid"]));


                            // Applies the same empty check and bithash dedupe as the ticket-wide
                            // list, here per note.
                            if (dtNoteFiles.Rows.Count != 0)
                            {
                                //filter duplicate rows form dtNoteFiles datatable
                                dtNoteFiles = (from r in dtNoteFiles.AsEnumerable()
                                               group r by r.Field<string>("bithash") into r
                                               select r.First()).CopyToDataTable();
                            }
                            foreach (DataRow dr in dtNoteFiles.Rows)
                            {
                                // Only the extension step applies here; blank names are not
                                // numbered per note.
                                if (dr["filename"].ToString().IndexOf('.') == -1)
                                    dr["filename"] = dr["filename"] + "." + General.GetDefaultExtension(dr["mediatype"].ToString());
                            }

                            // Stores the whole per-note table in the row's files cell, a
                            // DataTable-typed column.
                            notes.Rows[i]["files"] = dtNoteFiles;

                            string temp = "";
                            // cid: rewriting and calendar rendering run only for notes with
                            // attachments; otherwise the raw text goes straight to formatting.
                            if (dtNoteFiles.Rows.Count > 0)
                            {

                                var text = notes.Rows[i]["note"].ToString();

                                //*replace content IDs
                                int j = 0;
                                int cidstart;
                                // Finds each src="cid: in the unconsumed tail, with j marking
                                // where copying resumes. For <img src="cid:img1"> in note 42, the
                                // output becomes <img
                                // src="HelpdeskActions.aspx?action=getattachement&fileuid=U&nid=42">,
                                // where U is the uid of that note's attachment with contentid
                                // img1.
                                while ((cidstart = text.Substring(j, text.Length - j).IndexOf("src=\"cid:")) > -1)
                                {
                                    cidstart = cidstart + j;
                                    // 9 is the length of src="cid:, so the content id starts at
                                    // cidstart + 9 and cidend is the index of its closing quote.
                                    int cidend = text.Substring(cidstart + 9).IndexOf('"') + cidstart + 9;
                                    var uid = "";
                                    // A content id with no matching attachment on this note makes
                                    // Rows[0] throw. The catch leaves uid empty, so the link is
                                    // still written, with an empty fileuid.
                                    try
                                    {
                                        uid = DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true,
                                                                DB.NewDBParameter("@p1", text.Substring(cidstart + 9, cidend - cidstart - 9)), DB.NewDBParameter("@p2", notes.Rows[i]["noteid"])).Rows[0][0].ToString();
                                    }
                                    catch
                                    {

                                    }
                                    // cidstart + 5 - j copies everything up to and including src="
                                    // (five characters). The attachment URL and a new closing
                                    // quote then take the place of the cid: reference.
                                    temp += text.Substring(j, cidstart + 5 - j) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + notes.Rows[i]["noteid"] + "\"";
                                    // Resumes just after the original closing quote, dropping the
                                    // old content id.
                                    j = cidend + 1;
                                }
                                // Appends the text after the last cid: reference, or the whole
                                // note when there was none.
                                temp += text.Substring(j, text.Length - j);

                                // Collects HTML for every appointment in every .ics attachment of
                                // this note into the note's calendar cell, kept apart from the
                                // note text.
                                string iCalendarthing = "";
                                foreach (DataRow dr in dtNoteFiles.Rows)
                                {
                                    string filenames = dr["filename"].ToString();
                                    string[] file = filenames.Split('.');
                                    // Only the part after the last dot counts, compared
                                    // case-sensitively, so a name ending in .ICS is not read as a
                                    // calendar.
                                    if (file[file.Length - 1] == "ics")
                                    {
                                        //it's an icalendar file
                                        var result = HelpdeskActions.ReadCalendarFile(int.Parse(dr["fileid"].ToString()));
                                        // A result flagged Error adds nothing. Each AddedRows
                                        // entry is read by position: 0 is shown under When, 1
                                        // under End, 2 as the heading, 4 under Where and 3 under
                                        // Description.
                                        if (!result.Error)
                                        {
                                            foreach (string[] appointment in result.AddedRows)
                                            {

                                                // The start text must match the user's
                                                // DateTimeFormat exactly, or ParseExact throws and
                                                // the exception leaves Load uncaught. The parsed
                                                // date only feeds the month, day number and weekday
                                                // tile.
                                                var appdate = DateTime.ParseExact(appointment[0], User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                                                // Month and weekday abbreviations come from the
                                                // current culture and are passed to Tr.Do with Html
                                                // encoding.
                                                var appm = Tr.Do(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(appdate.Month), Tr.TranslationEncoding.Html);
                                                var appd = Tr.Do(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(appdate.DayOfWeek), Tr.TranslationEncoding.Html);
                                                // Builds the left cell, the date tile. The following
                                                // lines add the right cell with the heading, When,
                                                // the optional End, Where and Description; the
                                                // heading, location and description go through
                                                // HttpUtility.HtmlEncode.
                                                iCalendarthing += "<table class=\"icalendartable\"><tbody><tr><td style=\"background-color: #eee;\" valign=\"top\"><table class=\"icalendartabledisplay\" cellpadding=\"3\"><tbody><tr><td><b>" + appm + "</b></td></tr><tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + appdate.Day + "</b></td></tr><tr><td><b>" + appd + "</b></td></tr></tbody></table></td>";
                                                iCalendarthing += "<td><table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\"><tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(appointment[2]) + "</b></td></tr>";
                                                iCalendarthing += "<tr><td><table><tbody><tr><td valign=\"top\"><b>" + Tr.Do("When", Tr.TranslationEncoding.Html) + ":</b> </td><td valign=\"top\">" + appointment[0] + "</td></tr>";
                                                // End is shown only when its text differs from the
                                                // start's text.
                                                if (appointment[0] != appointment[1])
                                                    iCalendarthing += "<tr><td valign=\"top\"><b>" + Tr.Do("End", Tr.TranslationEncoding.Html) + ":</b> </td><td valign=\"top\">" + appointment[1] + "</td></tr>";
                                                iCalendarthing += "<tr><td valign=\"top\"><b>" + Tr.Do("Where", Tr.TranslationEncoding.Html) + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(appointment[4]) + "</td></tr>";
                                                iCalendarthing += "<tr><td valign=\"top\"><b>" + Tr.Do("Description", Tr.TranslationEncoding.Html) + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(appointment[3]) + "</td></tr></tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
                                            }
                                        }
                                    }
                                }
                                // Left as an empty string when no attachment is a readable .ics
                                // file.
                                notes.Rows[i]["calendar"] = iCalendarthing;
                            }
                            else
                            {
                                // Notes without attachments skip the cid: rewriting entirely.
                                temp = notes.Rows[i]["note"].ToString();
                            }
                            //Edited notes
                            var dtNoteEdits = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.name, htblhistory.date
                                                                    FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid 
                                                                    WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 
                                                                    ORDER BY htblhistory.date desc", true, DB.NewDBParameter("@p1", notes.Rows[i]["noteid"]));
                            var editablenote = "";
                            // Uses the newest history row of type 22 for this note. When one
                            // exists, the note is flagged edited and gets an appendage naming the
                            // editor and the edit time, formatted with the user's DateTimeFormat.
                            if (dtNoteEdits.Rows.Count > 0)
                            {
                                notes.Rows[i]["edited"] = true;
                                string name = HttpUtility.HtmlEncode((string)dtNoteEdits.Rows[0]["name"]);
                                DateTime date = (DateTime)dtNoteEdits.Rows[0]["date"];
                                editablenote = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:", Tr.TranslationEncoding.Html) + " </b>" + name + " " + Tr.Do("on", Tr.TranslationEncoding.Html) + " " + date.ToString(User.Current().DateTimeFormat) + "</div>";
                            }
                            else
                            {
                                notes.Rows[i]["edited"] = false;
                            }
                            // Both branches end here: the note cell is replaced by
                            // FormatExpandableNote's output for the rewritten text, called with
                            // false where the description call below passes true.
                            notes.Rows[i]["note"] = HelpdeskActions.FormatExpandableNote(temp, false);
                            notes.Rows[i]["appendage"] = editablenote;
                            //Check for notes that are not assigned to cc'd users, if they aren't make sure they are style for system replies
                            if (notes.Rows[i]["notetype"].ToString() == "1" && notes.Rows[i]["userid"].ToString() != ticketdetails.Rows[0]["fromuserid"].ToString() && notes.Rows[i]["agentid"].ToString() == "")
                            {
                                // Applies to notetype 1 notes whose author is neither the
                                // requester nor an agent. A CC'd author keeps dtype 1; anyone else
                                // gets -2 and sets systemnotes.
                                bool changestyle = true;
                                foreach (Client cc in ccusers)
                                {
                                    if (cc.ClientID == (int)notes.Rows[i]["userid"])
                                    {
                                        changestyle = false;
                                        break;
                                    }
                                }
                                if (changestyle)
                                {
                                    // Marks the note for system-reply styling on the page.
                                    notes.Rows[i]["dtype"] = "-2";
                                    systemnotes = true;
                                }
                            }
                        }


                    }

                    //Send these to the javascript
                    if (notes.Rows.Count > 0)
                        lastnoteid = (int)notes.Select("", "noteid DESC")[0]["noteid"];
                    else
                        lastnoteid = 0;

                    // lastnoteid above and lastfile here are the highest ids by value, not the
                    // newest by date, and both are 0 when the table is empty. lastfile reads the
                    // deduplicated files table, so the fileid of a dropped duplicate is not
                    // considered.
                    if (files.Rows.Count > 0)
                        lastfile = (int)files.Select("", "fileid DESC")[0]["fileid"];
                    else
                        lastfile = 0;

                    // Highest EventID among the visible events, or 0.
                    if (events.Count > 0)
                        lastschedule = events.OrderByDescending(b => b.EventID).First().EventID;
                    else
                        lastschedule = 0;

                    // Adds a calendar column to the main ticket row, for appointments found in the
                    // description note's .ics attachments.
                    ticketdetails.Columns.Add("calendar", typeof(string));
                    // Unlike the per-note loop, this query picks .ics files by filename LIKE, and
                    // it takes ticketid and noteid from the main ticket row.
                    var attachments = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype FROM htblnotes
                                                    INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid AND htblattachements.filename LIKE '%.ics'",
                        true, DB.NewDBParameter("@tid", ticketdetails.Rows[0]["ticketid"]), DB.NewDBParameter("@nid", ticketdetails.Rows[0]["noteid"]));

                    // Same empty check and bithash dedupe as the other attachment tables.
                    if (attachments.Rows.Count != 0)
                    {
                        //filter duplicate rows form attachments datatable
                        attachments = (from r in attachments.AsEnumerable()
                                       group r by r.Field<string>("bithash") into r
                                       select r.First()).CopyToDataTable();
                    }

                    string iCalendarthing2 = "";
                    // Builds the same HTML as the per-note calendar block, gathered into
                    // iCalendarthing2. A start text not matching the user's DateTimeFormat makes
                    // ParseExact throw here too.
                    foreach (DataRow dr in attachments.Rows)
                    {
                        var result = HelpdeskActions.ReadCalendarFile(int.Parse(dr["fileid"].ToString()));
                        if (!result.Error)
                        {
                            // Each appointment adds one full table; nothing is added when
                            // AddedRows is empty.
                            foreach (string[] appointment in result.AddedRows)
                            {
                                var appdate = DateTime.ParseExact(appointment[0], User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                                var appm = Tr.Do(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(appdate.Month), Tr.TranslationEncoding.Html);
                                var appd = Tr.Do(CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(appdate.DayOfWeek), Tr.TranslationEncoding.Html);
                                iCalendarthing2 += "<table class=\"icalendartable\"><tbody><tr><td style=\"background-color: #eee;\" valign=\"top\"><table class=\"icalendartabledisplay\" cellpadding=\"3\"><tbody><tr><td><b>" + appm + "</b></td></tr><tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + appdate.Day + "</b></td></tr><tr><td><b>" + appd + "</b></td></tr></tbody></table></td>";
                                iCalendarthing2 += "<td><table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\"><tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(appointment[2]) + "</b></td></tr>";
                                iCalendarthing2 += "<tr><td><table><tbody><tr><td valign=\"top\"><b>" + Tr.Do("When", Tr.TranslationEncoding.Html) + ":</b> </td><td valign=\"top\">" + appointment[0] + "</td></tr>";
                                if (appointment[0] != appointment[1])
                                    iCalendarthing2 += "<tr><td valign=\"top\"><b>" + Tr.Do("End", Tr.TranslationEncoding.Html) + ":</b> </td><td valign=\"top\">" + appointment[1] + "</td></tr>";
                                iCalendarthing2 += "<tr><td valign=\"top\"><b>" + Tr.Do("Where", Tr.TranslationEncoding.Html) + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(appointment[4]) + "</td></tr>";
                                iCalendarthing2 += "<tr><td valign=\"top\"><b>" + Tr.Do("Description", Tr.TranslationEncoding.Html) + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(appointment[3]) + "</td></tr></tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
                            }
                        }
                    }


                    // Left as an empty string when the description note has no readable .ics
                    // attachment.
                    ticketdetails.Rows[0]["calendar"] = iCalendarthing2;


                    // Counts the history rows the viewer may see. Rows not linked to a notetype 2
                    // note count in all cases. Rows linked to one count only when the agent
                    // handles the ticket type through a team, is assigned, subscribes, shares a
                    // team with the ticket, or has @showall, which is 1 only for agents with
                    // AccessAllTickets.
                    historycnt = (int)DB.ExecuteScalar(@"SELECT DISTINCT COUNT(htblhistory.histid)
                                    FROM htblhistory
                                    JOIN htblticket ON htblticket.ticketid = htblhistory.ticketid
                                    LEFT JOIN htblagents ON htblagents.agentid = htblhistory.agentid
                                    LEFT JOIN htblusers AS htblusers_ag ON htblusers_ag.userid = htblagents.userid
                                    LEFT JOIN htblagents AS htblagents_2 ON htblagents_2.agentid = htblhistory.agentid2
                                    LEFT JOIN htblusers AS htblusers_ag2 ON htblusers_ag2.userid = htblagents_2.userid
                                    LEFT JOIN htblusers ON htblusers.userid = htblhistory.userid
                                    LEFT JOIN htblusers AS htblusers_2 ON htblusers_2.userid = htblhistory.userid2
                                    LEFT JOIN htblusers AS htblusers_3 ON htblusers_3.userid = htblhistory.userid3
                                    LEFT JOIN tblAssets ON tblAssets.AssetID = htblhistory.assetid
                                    LEFT JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType
                                    LEFT JOIN htblcustomfields ON htblcustomfields.fieldid = htblhistory.fieldid
                                    LEFT JOIN htblspecialrules ON htblspecialrules.ruleid = htblhistory.ruleid
                                    LEFT JOIN htblnotes ON htblnotes.noteid = htblhistory.noteid
                                    LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                    WHERE (htblhistory.ticketid = @tid) 
                                    AND (htblnotes.notetype <> 2 or htblnotes.notetype IS NULL
                                        or htblticket.tickettypeid in (select distinct htbltickettypeteams.tickettypeid from htblagentteam JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @CurrentAgentID)
                                        or htblticket.agentid = @CurrentAgentID 
                                        or htblticket.ticketid in (select ticketid from htblticketsubscribers where agentid=@CurrentAgentID)
                                        or htblticketteam.teamid in (select teamid from htblagentteam where agentid=@CurrentAgentID)
                                        or @showall = 1)",
                        true, DB.NewDBParameter("@tid", id), DB.NewDBParameter("@CurrentAgentID", User.Current().AgentID),
                        DB.NewDBParameter("@CurrentUserID", User.Current().UserID), DB.NewDBParameter("@showall", (User.Current().IsAgent() && User.Current().IsInRole(Permission.AccessAllTickets))));

                    // Returns the asset linked by the ticket's assetid, with its type icon, domain
                    // and name.
                    asset = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tsysAssetTypes.AssetTypeIcon16, tblAssets.Domain, tblAssets.AssetName
                                        FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType 
                                        WHERE AssetID = @p1",
                        true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["assetid"]));


                    //set ticketsfrom user
                    if (!User.Current().IsAgent() && ticketdetails.Rows[0]["fromuserid"].ToString() == User.Current().UserID.ToString())
                    {
                        // A non-agent viewing their own ticket gets all of their non-spam tickets,
                        // this one included, newest first.
                        ticketsFromUser = DB.ExecuteDataset(@"SELECT ticketid, subject, ticketstateid, date FROM htblticket WHERE fromuserid = @p1 AND spam <> 1 ORDER by date DESC", true,
                           DB.NewDBParameter("@p1", ticketdetails.Rows[0]["fromuserid"]), DB.NewDBParameter("@p2", context.Request["tid"]));
                    }
                    else if (User.Current().IsAgent())
                    {


                        #region Tickets
                        // Holds true when the agent lacks AccessAllTickets; only then is the team
                        // limitation appended to the query below.
                        bool agentsPermAccessAllTickets = !User.Current().IsInRole(Permission.AccessAllTickets);

                        string ticketsList = "";
                        string agentid = User.Current().UserID.ToString();
                        string agentid2 = User.Current().AgentID.ToString();
                        // Starting value passed by reference into GetTeamLimitation; it is not
                        // read again afterwards.
                        int i = 2;

                        // Returns the SQL fragment at index 0 and its parameter list at index 1.
                        // The list is then extended with this query's own parameters.
                        object[] GetTeamLimitation = HelpdeskActions.GetTeamLimitation(ref i);

                        List<IDbDataParameter> dbParms = (List<IDbDataParameter>)GetTeamLimitation[1];
                        ticketsList = GetTeamLimitation[0].ToString();

                        dbParms.Add(DB.NewDBParameter("@agentid", agentid2));
                        dbParms.Add(DB.NewDBParameter("@userid", agentid));
                        // @p1 is the requester, matched against fromuserid in the query.
                        dbParms.Add(DB.NewDBParameter("@p1", ticketdetails.Rows[0]["fromuserid"]));


                        // Returns the requester's non-spam tickets, newest first, narrowed by the
                        // team fragment unless the agent may access all tickets.
                        ticketsFromUser = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.ticketstateid, htblticket.date FROM htblticket LEFT OUTER JOIN
                                                            htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.fromuserid = @p1 AND htblticket.spam <> 1 " + (User.Current().IsAgent() ? agentsPermAccessAllTickets ? ticketsList : "" : "AND htblticket.fromuserid = @userid") + " ORDER by date DESC", true, dbParms.ToArray());
                        #endregion

                    }
                    else
                    {
                        // Users who are neither agents nor the requester get an empty table, not
                        // null.
                        ticketsFromUser = new DataTable();
                    }

                    //*replace CIDs
                    string finalstring = "";
                    // Applies the same cid: rewrite as for notes to the description, using the
                    // description note's id. It runs whether or not that note has attachments.
                    string description = ticketdetails.Rows[0]["description"].ToString();
                    int start = 0;
                    int cidpos;
                    while ((cidpos = description.Substring(start, description.Length - start).IndexOf("src=\"cid:")) > -1)
                    {
                        cidpos = cidpos + start;
                        var uid = "";
                        // 1 + 8 is the same 9 characters of src="cid:; cidend is the content id's
                        // closing quote.
                        int cidend = description.Substring(cidpos + 1 + 8).IndexOf('"') + cidpos + 1 + 8;
                        try
                        {
                            // An unknown content id makes Rows[0] throw, and the catch leaves uid
                            // empty.
                            uid = DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true,
                                DB.NewDBParameter("@p1", description.Substring(cidpos + 1 + 8, cidend - cidpos - 9)), DB.NewDBParameter("@p2", ticketdetails.Rows[0]["noteid"])).Rows[0][0].ToString();
                        }
                        catch
                        { }
                        // Copies through src=" and writes the attachment URL, with nid set to the
                        // description note's id.
                        finalstring += description.Substring(start, cidpos + 5 - start) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + ticketdetails.Rows[0]["noteid"] + "\"";
                        start = cidend + 1;

                    }
                    // Appends the remaining text after the last reference, or the whole
                    // description when none was found.
                    finalstring += description.Substring(start, description.Length - start);


                    // The rewritten description replaces the raw one, passed through
                    // FormatExpandableNote with true as its second argument.
                    ticketdetails.Rows[0]["description"] = HelpdeskActions.FormatExpandableNote(finalstring, true);

                    //*get sendstatus
                    sendstatus = (int)DB.ExecuteScalar(@"SELECT TOP 1 status FROM htblhistory WHERE ticketid = @p1 ORDER BY date DESC", true, DB.NewDBParameter("@p1", id));

                    //*deadline image
                    deadlineimg = "";
                    // sendstatus, just above, is the status of the ticket's newest history row by
                    // date. The deadline icon is looked up only when setup enables deadlines;
                    // otherwise deadlineimg stays empty.
                    if (bool.Parse(setup["usedeadlines"].ToString()))
                    {
                        try
                        {
                            // A ticket with no deadline holds DBNull, and casting that to DateTime
                            // throws; the catch keeps deadlineimg empty. datenow is the database's
                            // GETDATE() from the main query, so both times come from one clock.
                            deadlineimg = DeadlineImage((DateTime)ticketdetails.Rows[0]["deadline"], (DateTime)ticketdetails.Rows[0]["datenow"]);
                        }
                        catch
                        {
                            //// could not load deadline image. no big deal since deadlineimg stays empty
                        }
                    }

                    //* Add the ticket to the edit and notenew dictionaries
                    lock (context.Application["addingnotes"])
                    {
                        // addingnotes maps a ticket id to a per-ticket map. The lock makes
                        // check-and-create atomic across concurrent requests, so an existing inner
                        // map is never replaced.
                        if (!((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)context.Application["addingnotes"]).ContainsKey(id))
                            ((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)context.Application["addingnotes"])[id] = new Dictionary<int, HelpdeskActions.UserStamp>();
                    }

                    lock (context.Application["edittickets"])
                    {
                        // Does the same for the edittickets map.
                        if (!((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)context.Application["edittickets"]).ContainsKey(id))
                            ((Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>)context.Application["edittickets"])[id] = new Dictionary<int, HelpdeskActions.UserStamp>();
                    }

                    // Read straight from the allowkblinks column of the hdsetup table.
                    interfacelinks = bool.Parse(((DataTable)context.Application["hdsetup"]).Rows[0]["allowkblinks"].ToString());

                    //*get if agent is leader of ticket & subscribed agents
                    isleader = User.Current().IsAgent() && (DB.ExecuteDataset(@"SELECT webroleid FROM htblagentteam WHERE webroleid = 2 AND teamid = @p1 AND agentid = @p2",
                                                                    true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["teamid"]), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);


                    // isleader, just above, requires the user to be an agent with a webroleid 2
                    // row in htblagentteam for the ticket's team. Subscribers come with their user
                    // details, sorted by name.
                    subscribed = DB.ExecuteDataset(@"SELECT htblticketsubscribers.agentid, htblticketsubscribers.type, htblticketsubscribers.subscriberid, htblusers.username, htblusers.userdomain, htblusers.img, htblusers.name, htblusers.userid
                                            FROM  htblticketsubscribers INNER JOIN htblagents ON htblticketsubscribers.agentid = htblagents.agentid INNER JOIN htblusers ON htblagents.userid = htblusers.userid
                                            WHERE htblticketsubscribers.ticketid = @p1 ORDER BY name ASC", true, DB.NewDBParameter("@p1", id));



                    //* Check the permissions on the ticket: Have to make this happen after notes load
                    var ticketAccess = TicketController.GetTicketAccess(id, ticketdetails);
                    //* If the agent cannot view internal notes, change the layout
                    if (ticketAccess == TicketAccessType.AgentViewOnly)
                    {
                        // The access type picks the layout: 3 for view-only agents and 2 for
                        // internal-only access. Other types leave subtype as it was passed in.
                        subtype = 3;
                    }
                    else if (ticketAccess == TicketAccessType.AgentInternalOnly || ticketAccess == TicketAccessType.ClientAndAgentInternalOnly)
                    {
                        subtype = 2;
                    }
                    // With no access, the ticket is removed from the session lists that could
                    // reopen it, its notifications are cleared, and the user is sent to the ticket
                    // list.
                    if (ticketAccess == TicketAccessType.None)
                    {
                        // if ticket is on opentabs remove it
                        if (context.Session["opentabs"] != null)
                        {
                            // Removes the id only if it is present, then writes the map back.
                            Dictionary<int, string> opentabs = (Dictionary<int, string>)context.Session["opentabs"];
                            if (opentabs.ContainsKey(id))
                            {
                                opentabs.Remove(id);
                            }
                            context.Session["opentabs"] = opentabs;
                        }

                        // also remove from opentickets if found
                        lock (context.Session["lock_opentickets"])
                        {
                            // opentickets must exist in the session here, because the cast result
                            // is used directly.
                            if (((OrderedDictionary)context.Session["opentickets"]).Contains(id))
                            {
                                OrderedDictionary opentickets = (OrderedDictionary)context.Session["opentickets"];
                                opentickets.Remove(id);
                                context.Session["opentickets"] = opentickets;
                            }
                        }

                        // Drops this ticket's notifications from the current user's cache.
                        var cache = User.Current().Cache;
                        cache.RemoveNotificationByTicketid(id);

                        // Response.Redirect(string) ends the response by throwing
                        // ThreadAbortException, so the rest of Load, including the time worked and
                        // custom header steps, does not run.
                        context.Response.Redirect("Tickets.aspx?notAllowed=true");
                    }
                    else
                    {

                        lock (context.Session["lock_opentickets"]) // lock on session - else multiple asynch calls may overwrite
                        {
                            // A ticket not yet listed is appended; existing entries keep their
                            // place.
                            if (!((OrderedDictionary)context.Session["opentickets"]).Contains(id))
                            {
                                //* Add ticket to halfway opened dictionary - Remove if we can load it or not in main.aspx
                                OrderedDictionary opentickets = (OrderedDictionary)context.Session["opentickets"];
                                opentickets.Add(id, ticketdetails.Rows[0]["subject"].ToString());
                                // Keeps at most 3 entries by dropping the oldest insertion first,
                                // so adding a fourth ticket removes the first.
                                while (opentickets.Count > 3)
                                {
                                    opentickets.RemoveAt(0);
                                }
                                context.Session["opentickets"] = opentickets;
                            }
                        }

                        //* lastopenedticket, is used for auto opening tabs, sends you to the last ticket you clicked on. (only if ticket is accessed from the same tab as where it was opened!
                        context.Session["lastopenedticket"] = new string[] { context.Request["tid"], ticketdetails.Rows[0]["subject"].ToString() };

                        // Viewed tickets form a most-recently-viewed list of up to 10. A ticket
                        // viewed again is removed and re-added, so it moves to the end with a
                        // fresh icon and subject, and the oldest entries fall off the front.
                        lock (User.Current().Lock_viewedtickets)
                        {
                            #region viewedtickets
                            String subject = ticketdetails.Rows[0]["subject"].ToString();
                            OrderedDictionary viewedtickets = User.Current().Viewedtickets;
                            if (!viewedtickets.Contains(id))
                                viewedtickets.Add(id,
                                    new string[] { ticketdetails.Rows[0]["tickettypeicon"].ToString(), subject });
                            else
                            {
                                viewedtickets.Remove(id);
                                viewedtickets.Add(id,
                                    new string[] { ticketdetails.Rows[0]["tickettypeicon"].ToString(), subject });
                            }
                            while (viewedtickets.Count > 10)
                            {
                                viewedtickets.RemoveAt(0);
                            }
                            // Assigned back so the User object holds the updated list.
                            User.Current().Viewedtickets = viewedtickets;
                            #endregion
                        }
                    }

                    // Selects notes with a non-empty timeworked value. The inner join skips notes
                    // whose timeworkeduserid has no user row.
                    var timeWorkedNotes = DB.ExecuteDataset(@"SELECT noteid, timeworked, timeworkeddate, htblusers.name FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.timeworkeduserid 
                                                                WHERE ticketid = @p1 AND timeworked IS NOT NULL AND timeworked <> ''", true, DB.NewDBParameter("@p1", id));

                    double timeworked = 0;
                    foreach (DataRow dr in timeWorkedNotes.Rows)
                    {
                        // Each timeworked value is parsed as whole minutes in an int; a
                        // non-numeric value throws here.
                        timeworked = timeworked + int.Parse(dr["timeworked"].ToString());
                    }

                    // No recorded time gives an empty string rather than a zero amount.
                    if (timeworked == 0)
                    {
                        timeworkedon = "";
                    }
                    else
                    {
                        //Time want to know how much time has been spend on the ticket in total
                        var days = (int)Math.Floor((timeworked / 60 / 24));
                        // Splits total minutes. 1565 gives days = 1 (1565 / 1440, floored) and
                        // hours = floor(125 / 60) = 2, leaving 5 minutes; this shows as 1 days 2
                        // hours 5 minutes with &nbsp; separators.
                        var hours = (int)Math.Floor((timeworked - days * 60 * 24) / 60);
                        // What remains after removing whole days and hours is the minute
                        // remainder, kept as a double.
                        timeworked = timeworked - (days * 24 * 60) - (hours * 60);

                        // Zero parts are left out, so 120 minutes yields only the hours part. The
                        // unit words are passed to Tr.Do with Html encoding.
                        timeworkedon = (days != 0 ? days + "&nbsp;" + Tr.Do("days", Tr.TranslationEncoding.Html) + "&nbsp;" : "") +
                                        (hours != 0 ? hours + "&nbsp;" + Tr.Do("hours", Tr.TranslationEncoding.Html) + "&nbsp;" : "") +
                                        (timeworked != 0 ? timeworked + "&nbsp;" + Tr.Do("minutes", Tr.TranslationEncoding.Html) + "&nbsp;" : "");
                    }
                    // Computed again for the caller; hasEditRightsTmp above only chose the files
                    // filter.
                    hasEditRights = TicketController.HasEditRights(id);

                    //Edited description from user
                    var descDataTable =  DB.ExecuteDataset(@"SELECT TOP 1  htblusers.name, htbloldticketdata.changed
                                                                    FROM htblusers INNER JOIN htbloldticketdata ON htbloldticketdata.userid = htblusers.userid 
                                                                    WHERE htbloldticketdata.ticketid = @p1 ORDER BY htbloldticketdata.changed desc", true,
                        DB.NewDBParameter("@p1", id));

                    // The newest saved old ticket data gives an appendage naming the user who
                    // changed the description and when. With none, descriptionedit stays as passed
                    // in.
                    if (descDataTable.Rows.Count > 0)
                    {
                        string name = HttpUtility.HtmlEncode((string)descDataTable.Rows[0]["name"]);
                        DateTime date = (DateTime)descDataTable.Rows[0]["changed"];
                        descriptionedit = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:", Tr.TranslationEncoding.Html) + " </b>" + name + " " + Tr.Do("on", Tr.TranslationEncoding.Html) + " " + date.ToString(User.Current().DateTimeFormat) + "</div>";
                    }

                    //* Get the image to show the state of the agent
                    if (ticketdetails.Rows[0]["agentid"].ToString() != "")
                    {
                        // Only a ticket with an assigned agent gets an agent state image.
                        int tagentid = int.Parse(ticketdetails.Rows[0]["agentid"].ToString());
                        // FirstOrDefault on the key/value pairs yields a default pair whose Value
                        // is null when the agent is not cached, which selects user.png below.
                        var tagent = AgentController.GetClonedCachedAgents().Where(a => a.Key == tagentid).FirstOrDefault().Value;
                        var runningSessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];
                        // Not cached gives user.png. Active with a running session carrying the
                        // same AgentID gives agent.png, active without one gives
                        // inactive_agent.png, and inactive gives agent_disabled.png.
                        agentimg = tagent == null ? "user.png" : tagent.Active ? runningSessions.Values.Any(a => a.AgentID == tagent.AgentID) ? "agent.png" : "inactive_agent.png" : "agent_disabled.png";
                    }

                    // 0 stands for no assigned agent.
                    mayChangeState = TicketController.MayChangeState(id, (int)ticketdetails.Rows[0]["fromuserid"], ticketdetails.Rows[0]["agentid"].ToString() != "" ? (int)ticketdetails.Rows[0]["agentid"] : 0);
                }
                else
                {
                    //is the ticket deletetd
                    ticketDeleted = DB.ExecuteDataset("SELECT actionid FROM tblConfigLog WHERE description LIKE '%Deleted ticket%' AND oldvalue = @ticketid", DB.NewDBParameter("@ticketid", id.ToString())).Rows.Count > 0;

                    // ticketDeleted, set just above, is true when the config log has a Deleted
                    // ticket entry whose oldvalue is this id. Either way, the id is dropped from
                    // opentickets under the session lock.
                    lock (context.Session["lock_opentickets"])
                    {
                        // Uses the same guarded check, remove and write-back as the access-denied
                        // path.
                        if (((OrderedDictionary)context.Session["opentickets"]).Contains(id))
                        {
                            OrderedDictionary opentickets = (OrderedDictionary)context.Session["opentickets"];
                            opentickets.Remove(id);
                            context.Session["opentickets"] = opentickets;
                        }
                    }



                    //* If ticket was not found, check if it was not merged
                    DataTable merges = DB.ExecuteDataset("SELECT newtid FROM htblticketmerges WHERE oldtid = @p1", true, DB.NewDBParameter("@p1", id));
                    // A merge record redirects to the surviving ticket's page; if there are
                    // several, the first returned row is used. Without one, the caller gets
                    // ticketDeleted and otherwise mostly untouched ref values.
                    if (merges.Rows.Count > 0)
                    {
                        // The path starts with General.PathPrefix(), and the redirect ends this
                        // response.
                        context.Response.Redirect(General.PathPrefix() + "helpdesk/Ticket.aspx?tid=" + merges.Rows[0][0]);
                    }
                }
            }

            //* get custom TicketPage header
            DataTable look = (DataTable)context.Application["hdlook"];
            // Runs for every request that gets this far, whether the ticket was found or not, and
            // reads the customheader flag from the hdlook table in Application state.
            rendercustomheader = (bool)look.Rows[0]["customheader"];
        }
    }
}
