/*
 * Gathers everything a print view of one helpdesk ticket needs and hands each result back through
 * a ref parameter, taking the ticket id from the current request's "tid" value. It first loads the
 * ticket row together with its type-3 note as the description, works out access, and may look up
 * the current agent's subscription type. The logo and look table are filled whatever the access
 * result. Only when access is granted does it go on to load settings, the requester, CC users, the
 * other notes, the requester's ticket history, the last updater, assets, schedules, custom fields
 * and description attachments. Both the notes and the description have their inline cid: image
 * sources rewritten to attachment download links before they are formatted as HTML.
 */
using System;
using System.Web;
using System.IO;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Controllers;


namespace GARTATRO.WS
{
    public class PrintPreview
    {
        /// <summary>
        /// Fills its ref parameters instead of returning a value, and sender and e are not read. A
        /// parameter that a branch never assigns keeps whatever the caller passed in. For example,
        /// subtype keeps its value when no subscription is found, and firstticket keeps its value
        /// when the requester has only one ticket.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref bool hasaccess, ref string hdlogo, ref DataTable hdheader, ref DataTable user, ref DataTable notes, ref DataTable ticketdetails, ref DataRow hdSettings, ref int subtype, ref int nroftickets, ref DateTime firstticket, ref DateTime lastticket, ref DataTable ccusers, ref DateTime updated, ref DataTable lastupdater, ref DataTable assets, ref DataTable schedule, ref DataTable agents, ref DataTable customfields, ref DataTable files)
        {
            // Every query below reads the ticket id from this request as the raw "tid" value.
            var context = HttpContext.Current;
            // TOP 1 with the inner join on notetype 3 picks the ticket together with its
            // description note. That note's text becomes the description column, and its noteid is
            // used later for the description's images and files. A ticket with no such note yields
            // no row, and the Rows[0] reads below depend on one being present.
            ticketdetails = DB.ExecuteDataset(@"SELECT TOP 1 htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.priority, htblticket.ticketstateid, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid,
                                                htblticket.deadline, GETDATE() AS datenow, htblticket.sourceid, htblsource.icon AS sourceicon, htblsource.name AS sourcename, htblticket.updated, htblnotes.note AS description, htblticket.flagged, htblusers.email AS fromemail, htblusers.img AS fromimg, 
                                                htblusers.name AS fromname, htblusers.upn AS fromupn, htblusers.username AS fromusername, htblticket.assetid, htblticket.spam, htblemailaccounts.displayname AS emailaccount,
                                                htblusers.userdomain AS fromuserdomain, htblteams.teamname, htblteams.color AS teamcolor, htblteams.img AS teamimg, htblusers_1.name AS agentname, htbltickettypes.notetype AS defnotetype,
                                                htblusers_1.img AS agentimg, htblusers_1.email AS agentemail, htblusers_1.upn AS agentupn, htblusers_1.username AS agentusername, htblticket.agentinitiated,
                                                htblusers_1.userdomain AS agentuserdomain, htblpriorities.name AS priorityname, htblpriorities.color AS prioritycolor, htblticketstates.statename, htblnotes.noteid, htblusers_1.userid AS agentuserid,
                                                htblticketstates.color AS statecolor, htblticketstates.description AS statedescription, htbltickettypes.typename, htbltickettypes.icon AS tickettypeicon, htblteams.teamid, htblticket.extradata
                                                FROM htblagents RIGHT OUTER JOIN htblticket 
                                                INNER JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid 
                                                LEFT OUTER JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid 
                                                LEFT OUTER JOIN htblteams ON htblticketteam.teamid = htblteams.teamid 
                                                LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid ON htblagents.agentid = htblticket.agentid 
                                                LEFT OUTER JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid 
                                                LEFT OUTER JOIN htblpriorities ON htblticket.priority = htblpriorities.priority 
                                                LEFT OUTER JOIN htblticketstates ON htblticket.ticketstateid = htblticketstates.ticketstateid 
                                                LEFT OUTER JOIN htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid 
                                                LEFT OUTER JOIN htblsource ON htblsource.sourceid = htblticket.sourceid 
                                                LEFT OUTER JOIN htblemailaccounts ON htblticket.accountid = htblemailaccounts.accountid 
                                                WHERE htblticket.ticketid=@tid AND htblnotes.notetype = 3", true, DB.NewDBParameter("@tid", context.Request["tid"]));

            // Access is worked out after the details query, so the details are loaded even when
            // access is denied. int.Parse requires tid to be a whole number.
            hasaccess = TicketController.HasTicketAccess(int.Parse(context.Request["tid"]));

            // The subscription lookup runs only for an agent who is neither the assigned agent nor
            // the requester and lacks the access-all-tickets permission. The ticket must also have
            // a team: teamid reads as an empty string when the left join found none.
            if (User.Current().IsAgent() && ticketdetails.Rows[0]["agentid"].ToString() != User.Current().AgentID.ToString() && ticketdetails.Rows[0]["fromuserid"].ToString() != User.Current().UserID.ToString() && !User.Current().IsInRole(Permission.AccessAllTickets) && ticketdetails.Rows[0]["teamid"].ToString() != "")
            {
                var dt = DB.ExecuteDataset("SELECT agentid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2", DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", ticketdetails.Rows[0]["teamid"].ToString()));
                // No row means the agent is not in the ticket's team, and only then is a
                // subscription looked up.
                if (dt.Rows.Count == 0)
                {
                    var sub = DB.ExecuteDataset("SELECT subscriberid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", true, DB.NewDBParameter("@p1", context.Request["tid"]), DB.NewDBParameter("@p2", User.Current().AgentID));
                    if (sub.Rows.Count != 0)
                    {
                        // The type column of the first subscriber row decides subtype. An agent
                        // with no subscription leaves subtype as it was passed in.
                        subtype = int.Parse(sub.Rows[0]["type"].ToString());
                    }
                }
            }


            //logo
            DirectoryInfo dir = new DirectoryInfo(FolderMethods.GetPath(LSFolder.HelpdeskLogo));
            // The first file in the logo folder becomes hdlogo. An empty or missing folder throws,
            // the exception is swallowed, and hdlogo stays unchanged.
            try
            {
                hdlogo = dir.GetFiles()[0].Name;
            }
            catch
            { }
            // Read from application state, so it is set whether or not the user has access.
            hdheader = (DataTable)context.Application["hdlook"];

            if (hasaccess)
            {
                // Only the first row of the application-level setup table is used.
                hdSettings = ((DataTable)context.Application["hdsetup"]).Rows[0];

                // The requester is found through the ticket's fromuserid. The CC query below reads
                // user.Rows[0], so this query must return a row.
                user = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.email, htblusers.img, htblusers.name, htblusers.username, htblusers.userdomain, 
                                        htblusers.metrocolor, htblusers.description, htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.fax, htblusers.company, htblusers.info,
                                        htblusers.department, htblusers.username AS adusername, htblusers.userdomain AS aduserdomain
                                        FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid
                                        WHERE (htblticket.ticketid = @tid)", true, DB.NewDBParameter("@tid", context.Request["tid"]));

                // Users related to the ticket with type 1 are listed as CC users. The requester is
                // excluded so they do not appear twice, and DISTINCT removes duplicate relations.
                ccusers = DB.ExecuteDataset(@"SELECT DISTINCT htblusers.userid, htblusers.email, htblusers.img, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.metrocolor, 
                                        htblusers.description, htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.fax, htblusers.company
                                        FROM htblticketuserrelation INNER JOIN htblusers ON htblticketuserrelation.userid = htblusers.userid
                                        WHERE (htblticketuserrelation.type = 1) AND htblusers.userid <> @uid AND ticketid = @p1", true, DB.NewDBParameter("@p1", context.Request["tid"]), DB.NewDBParameter("@uid", user.Rows[0]["userid"]));

                //notes
                var sort = User.Current().SortAscending ? "ASC" : "DESC";
                notes = DB.ExecuteDataset("SELECT     htblnotes.ticketid, htblnotes.noteid, htblnotes.userid, htblnotes.note, htblnotes.date, htblnotes.notetype, htblusers.email, htblusers.img, htblusers.name, htblusers.upn, htblusers.username, htblusers.userdomain, COALESCE(htblusers.name,COALESCE(htblusers.email, htblusers.userdomain +'\\'+ htblusers.username)) as Displayname, htblagents.agentid FROM         htblnotes INNER JOIN htblusers ON htblnotes.userid = htblusers.userid LEFT OUTER JOIN htblagents ON htblnotes.userid = htblagents.userid WHERE     (htblnotes.ticketid  = @tid) AND htblnotes.notetype <> 3 ORDER BY htblnotes.date " + sort, true, DB.NewDBParameter("@tid", context.Request["tid"]));

                // Adds working columns to each note row. files holds the note's attachment table,
                // edited and appendage describe its latest edit, and dtype marks how the note is
                // displayed: "1" normally, or "-2" for the case set at the end of the loop.
                notes.Columns.Add("files", typeof(DataTable));
                notes.Columns.Add("edited", typeof(bool));
                notes.Columns.Add("appendage", typeof(string));
                notes.Columns.Add("dtype", typeof(string));

                // These working values are shared by the note loop and the description rewrite, so
                // each scan resets them before it starts.
                string pics = "";
                string value = ""; string fileuid = "";
                int k = 0, posstart = 0, posend = 0;

                // Each pass runs one attachment query, one query per inline image and one
                // edit-history query for the note.
                for (int i = 0; i < notes.Rows.Count; i++)
                {
                    notes.Rows[i]["dtype"] = "1";
                    var dtFiles = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype FROM htblnotes
                                                    INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid", true, DB.NewDBParameter("@tid", context.Request["tid"]), DB.NewDBParameter("@nid", notes.Rows[i]["noteid"]));
                    foreach (DataRow att in dtFiles.Rows)
                    {
                        // A filename without any dot gets an extension taken from its media type,
                        // so the download has a usable name. For example, "image001" becomes
                        // "image001." followed by that media type's default extension.
                        if (att["filename"].ToString().IndexOf('.') == -1)
                        {
                            att["filename"] = att["filename"] + "." + General.GetDefaultExtension(att["mediatype"].ToString());
                        }
                    }
                    notes.Rows[i]["files"] = dtFiles;

                    // The note's HTML is rebuilt into pics. Text is copied up to each inline image
                    // source, and the cid reference there is replaced with a download link.
                    pics = "";
                    value = notes.Rows[i]["note"].ToString();
                    fileuid = "";
                    k = 0;

                    // The search starts at k, just past the previous match, and posstart is turned
                    // into an absolute position on the next line. The 9 used below is the length
                    // of src="cid:.
                    while ((posstart = value.Substring(k, value.Length - k).IndexOf("src=\"cid:")) > -1)
                    {
                        posstart = posstart + k;
                        // posend is the position of the quote that closes the content id. Worked
                        // example: for <img src="cid:abc">, posstart is 5, the id starts at 14,
                        // posend is 17 and the id is abc.
                        posend = value.Substring(posstart + 9).IndexOf('"') + posstart + 9;
                        fileuid = "";

                        // The uid is looked up by content id within this note only. If no
                        // attachment matches, the exception from Rows[0] is swallowed and the link
                        // gets an empty fileuid.
                        try
                        {
                            fileuid = DB.ExecuteDataset(@"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true,
                                DB.NewDBParameter("@p1", value.Substring(posstart + 9, posend - posstart - 9)),
                                DB.NewDBParameter("@p2", notes.Rows[i]["noteid"])).Rows[0][0].ToString();
                        }
                        catch
                        { }
                        // posstart + 5 keeps the text up to and including src=", which in the
                        // example is <img src=". The link and a closing quote are then appended,
                        // and k moves past the original closing quote to 18, so the cid:abc text
                        // is dropped.
                        pics = pics + value.Substring(k, posstart + 5 - k) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + fileuid + "&nid=" + notes.Rows[i]["noteid"] + "\"";
                        k = posend + 1;
                    }
                    // The text after the last match is appended unchanged. With no match at all,
                    // pics is the whole note.
                    pics = pics + value.Substring(k, value.Length - k);

                    //check is note was edited
                    DataTable dt1 = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.name, htblhistory.date
                                                                    FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid 
                                                                    WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 
                                                                    ORDER BY htblhistory.date desc", true, DB.NewDBParameter("@p1", notes.Rows[i]["noteid"]));
                    // The latest history entry of type 22 for this note supplies the edit line.
                    // The editor's name is HTML-encoded, and the date uses the current user's
                    // date-time format.
                    var edited = "";
                    if (dt1.Rows.Count > 0)
                    {
                        notes.Rows[i]["edited"] = true;
                        string name = (string)dt1.Rows[0]["name"];
                        DateTime date = (DateTime)dt1.Rows[0]["date"];
                        edited = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:") + " </b>" + HttpUtility.HtmlEncode(name) + " " + Tr.Do("on") + " " + date.ToString(User.Current().DateTimeFormat) + "</div>";
                    }
                    else
                    {
                        notes.Rows[i]["edited"] = false;
                    }

                    // The rewritten HTML replaces the stored note text in the row. Notes are
                    // formatted with false, while the description further down uses true.
                    notes.Rows[i]["note"] = HelpdeskActions.FormatExpandableNote(pics, false);
                    notes.Rows[i]["appendage"] = edited;

                    // dtype becomes "-2" for a type-1 note whose author is not the requester, is
                    // not an agent (agentid is empty from the left join) and is not among the CC
                    // users.
                    if (notes.Rows[i]["notetype"].ToString() == "1" && notes.Rows[i]["userid"].ToString() != ticketdetails.Rows[0]["fromuserid"].ToString() && notes.Rows[i]["agentid"].ToString() == "")
                    {
                        // isin starts true and is cleared as soon as the note's author is found
                        // among the CC users.
                        bool isin = true;
                        foreach (DataRow dr in ccusers.Rows)
                        {
                            if (dr["userid"].ToString() == notes.Rows[i]["userid"].ToString())
                            {
                                isin = false;
                                break;
                            }
                        }

                        if (isin)
                        {
                            notes.Rows[i]["dtype"] = "-2";
                        }
                    }
                }


                //user info 
                nroftickets = int.Parse(DB.ExecuteScalar("SELECT COUNT(ticketid) FROM htblticket WHERE fromuserid = @p1", true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["fromuserid"])).ToString());
                // The count is parsed from the scalar's string form. First and last ticket dates
                // are read only when the requester has more than one ticket; with exactly one,
                // both ref values keep what the caller passed.
                if (nroftickets > 1)
                {
                    firstticket = (DateTime)DB.ExecuteScalar("SELECT TOP 1 date FROM htblticket WHERE fromuserid = @p1 ORDER BY date ASC", true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["fromuserid"]));

                }
                if (nroftickets > 1)
                {
                    lastticket = (DateTime)DB.ExecuteScalar("SELECT TOP 1 date FROM htblticket WHERE fromuserid = @p1 ORDER BY date DESC", true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["fromuserid"]));
                }

                //pics + files
                fileuid = "";
                // The description gets the same cid rewrite as the notes. The description note's
                // id is used for both the attachment lookup and the links.
                value = ticketdetails.Rows[0]["description"].ToString();
                pics = ""; k = 0;

                while ((posstart = value.Substring(k, value.Length - k).IndexOf("src=\"cid:")) > -1)
                {
                    posstart = posstart + k;
                    posend = value.Substring(posstart + 9).IndexOf('"') + posstart + 9;
                    fileuid = "";

                    try
                    {
                        fileuid = DB.ExecuteDataset(@"select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true,
                            DB.NewDBParameter("@p1", value.Substring(posstart + 9, posend - posstart - 9)),
                            DB.NewDBParameter("@p2", ticketdetails.Rows[0]["noteid"])).Rows[0][0].ToString();
                    }
                    catch
                    { }
                    pics = pics + value.Substring(k, posstart + 5 - k) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + fileuid + "&nid=" + ticketdetails.Rows[0]["noteid"] + "\"";
                    k = posend + 1;
                }
                pics = pics + value.Substring(k, value.Length - k);
                // The description is formatted with true, unlike the notes.
                ticketdetails.Rows[0]["description"] = HelpdeskActions.FormatExpandableNote(pics, true);

                //Updates
                DateTime maxupdated = new DateTime();
                // maxupdated holds the ticket's updated time, while the updated ref parameter
                // receives the creation date. A null column fails the cast, and the value keeps
                // DateTime's default.
                try
                {
                    maxupdated = (DateTime)ticketdetails.Rows[0]["updated"];
                }
                catch
                { }
                updated = new DateTime();
                try
                {
                    updated = (DateTime)ticketdetails.Rows[0]["date"];
                }
                catch
                { }
                lastupdater = new DataTable();
                // The latest history row is fetched only when a creation date exists and the
                // updated time differs from it. Otherwise lastupdater stays an empty table with no
                // columns.
                if (ticketdetails.Rows[0]["date"].ToString() != "" && maxupdated != updated)
                {
                    lastupdater = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.username, htblusers.userdomain, 
                                                                htblusers.name, htblusers.userdomain AS ADdom, htblusers.username AS ADname, htblhistory.date
                                                                FROM htblusers INNER JOIN htblhistory ON htblusers.userid = htblhistory.userid
                                                                WHERE htblhistory.ticketid = @p1 ORDER BY htblhistory.date DESC", true, DB.NewDBParameter("@p1", ticketdetails.Rows[0]["ticketid"]));
                }

                // Lists the assets linked to the ticket with their type name and icons. The inner
                // join on tsysAssetTypes leaves out any asset whose type has no entry there.
                assets = DB.ExecuteDataset(@"SELECT     htblticketasset.ticketid, htblticketasset.assetid, tblAssets.AssetUnique, tblAssets.Domain, tblAssets.Username, tblAssets.Userdomain, tblAssets.FQDN, tblAssets.IPAddress, tblAssets.IPNumeric, tblAssets.SiteID, tblAssets.Scanserver, tblAssets.OScode, tblAssets.SP, tblAssets.Description, tblAssets.Descriptionlock, tblAssets.Assettype, tblAssets.AssetTypeLock, tblAssets.AssetName, tblAssets.AssetNameLock, tblAssets.Mac, tblAssets.Firstseen, tblAssets.Lastseen, tblAssets.Lasttried, tblAssets.Lasttriggered, tblAssets.LastScheduled, tblAssets.LastActiveScan, tblAssets.LastIPScan, tblAssets.LastLsPush, tblAssets.LastSaved, tblAssets.Uptime, tblAssets.Memory, tblAssets.NrProcessors, tblAssets.Processor, tblAssets.ServiceVersion, tblAssets.LsPushVersion, tblAssets.lastWorkgroupScan, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16, tsysAssetTypes.AssetTypeIcon10, tsysAssetTypes.AssetTypeIcon48 FROM         htblticketasset INNER JOIN tblAssets ON htblticketasset.assetid = tblAssets.AssetID INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE     (htblticketasset.ticketid  = @tid)", true, DB.NewDBParameter("@tid", context.Request["tid"]));

                // Lists the schedule entries not marked deleted. The creator's name falls back to
                // domain and username, and it is null when no agent user matches createdby.
                schedule = DB.ExecuteDataset(@"SELECT COALESCE(htblusers.name,htblusers.userdomain +'\\'+ htblusers.username) as agentname, htblschedule.createdby, htblschedule.description, htblschedule.title, 
                                                htblschedule.date, htblschedule.scheduleid, htblschedule.status, htblscheduletypes.color FROM htblschedule 
                                                LEFT OUTER JOIN htblagents on htblagents.agentid = htblschedule.createdby 
                                                LEFT OUTER JOIN htblusers on htblagents.userid = htblusers.userid 
                                                INNER JOIN htblscheduletypes ON htblschedule.typeid = htblscheduletypes.typeid WHERE ticketid=@tid AND htblschedule.deleted <> 1", true, DB.NewDBParameter("@tid", context.Request["tid"]));

                // Returns one row per agent assigned to each of the ticket's schedule entries,
                // carrying scheduleid so the rows can be matched to schedule entries. The name
                // falls back to the tblADusers display name.
                agents = DB.ExecuteDataset(@"SELECT COALESCE(htblusers.name,tblADusers.Displayname) as agentname , htblschedule.scheduleid
                         FROM htblagents INNER JOIN
                         htblscheduleagents ON htblagents.agentid = htblscheduleagents.AgentID INNER JOIN
                         htblschedule ON htblscheduleagents.ScheduleID = htblschedule.scheduleid INNER JOIN
                         htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN
                         tblADusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain INNER JOIN
                         htblticket ON htblschedule.ticketid = htblticket.ticketid WHERE htblticket.ticketid =@tid ", true, DB.NewDBParameter("@tid", context.Request["tid"]));

                // Any failure in this block leaves customfields as an empty table. That includes
                // int.Parse throwing on a ticket with no ticket type.
                try
                {
                    int id = int.Parse(ticketdetails.Rows[0]["tickettypeid"].ToString());

                    // Only fields with non-empty data are listed. daorder is the field's order
                    // index for this ticket type; when that is missing, it is the order index of a
                    // field linked through the field's value. Users who are not agents see only
                    // fields not flagged agentonly.
                    customfields = DB.ExecuteDataset(@"SELECT htblticketcustomfield.data, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable, htblticketcustomfield.fieldid, 
                                                    htblcustomfieldvalues.color, htblcustomfieldvalues.color2, CASE WHEN htbltickettypecustomfield.orderindex IS NULL 
                                                    THEN linkedtypes.orderindex ELSE htbltickettypecustomfield.orderindex END AS daorder
                                                    FROM         htblticketcustomfield INNER JOIN
                                                    htblcustomfields ON htblticketcustomfield.fieldid = htblcustomfields.fieldid INNER JOIN
                                                    htblticket ON htblticketcustomfield.ticketid = htblticket.ticketid LEFT OUTER JOIN
                                                    htbltickettypecustomfield ON htblticket.tickettypeid = htbltickettypecustomfield.tickettypeid AND 
                                                    htblcustomfields.fieldid = htbltickettypecustomfield.fieldid LEFT OUTER JOIN
                                                    htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid AND htblticketcustomfield.data = htblcustomfieldvalues.value

                                                    LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htblcustomfieldvalues.fieldid                                                    
													LEFT OUTER JOIN htblcustomfieldvalues linkedvalues ON linkedvalues.fieldvalueid = htblcustomfieldvaluelinks.fieldvalueid
													LEFT JOIN htblcustomfields linkedfields ON linkedfields.fieldid = linkedvalues.fieldid
													LEFT OUTER JOIN htbltickettypecustomfield linkedtypes ON linkedtypes.fieldid = linkedfields.fieldid AND linkedtypes.tickettypeid=htblticket.tickettypeid

                                                    WHERE     (htblticketcustomfield.ticketid = @tid) AND (htblticketcustomfield.data <> '') AND (htblticketcustomfield.data IS NOT NULL) " + (!User.Current().IsAgent() ? "AND (htbltickettypecustomfield.agentonly = 0 OR htbltickettypecustomfield.agentonly IS NULL) " : "") + "ORDER BY daorder, sortorder", true, DB.NewDBParameter("@tickettype", id), DB.NewDBParameter("@tid", context.Request["tid"]));
                    // Each row's name and label text are overwritten with the cached values for
                    // its field id, replacing the database text.
                    foreach (DataRow dr in customfields.Rows)
                    {
                        dr["name"] = CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.Name, dr["fieldid"].ToString(), null);
                        dr["labeltext"] = CacheController.GetItemFromCache(CacheItem.HDCustomField, TranslationAttribute.LabelText, dr["fieldid"].ToString(), null);
                    }


                }
                catch
                {
                    customfields = new DataTable();
                }
                // Lists the attachments of the description note only, leaving out deleted ones and
                // any file that is also a footer attachment, oldest note first.
                files = DB.ExecuteDataset("SELECT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblattachements.contentid, htblattachements.deleted, \r\n                                            htblattachements.attachmentid, htblfiles.bithash, htblattachements.noteid, htblattachements.mediatype FROM htblnotes INNER JOIN \r\n                                            htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid\r\n                                            WHERE (htblnotes.ticketid = @tid) AND htblfiles.fileid NOT IN (SELECT fileid FROM htblfooterattachements) AND htblattachements.deleted = 0 \r\n                                            AND htblnotes.notetype = 3 ORDER BY htblnotes.date ASC", true, DB.NewDBParameter("@tid", context.Request["tid"]));
            }
        }
    }
}
