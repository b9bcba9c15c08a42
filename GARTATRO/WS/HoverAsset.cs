/*
 * Gathers the data for a hover popup from the request's "comp" value and hands it back to the
 * calling page through ref parameters. The prefix of comp picks the kind: "u||" for a directory
 * user, "hdu||" for a helpdesk user by id, "hdi||" for a ticket and "cal||" for a calendar event,
 * while any other value except "undefined" is treated as an asset id. Each branch sets type and
 * fills only the outputs it needs. A second stage then loads relation lists for asset and user
 * hovers and binds the user repeater. Any exception turns the result into HoverType.Error, and it
 * is logged unless it is a CustomException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.Controllers;
using GARTATRO.Exceptions;

namespace GARTATRO.WS
{
    /// <summary>
    /// Has no fields or state; all the work is in the static Load, so callers never need an
    /// instance.
    /// </summary>
    public class HoverAsset
    {
        public HoverAsset()
        {

        }

        /// <summary>
        /// The page passes its own fields by ref, and Load overwrites only those that belong to the
        /// chosen hover kind. Every other field keeps the value the caller passed in, so the page
        /// must set sensible defaults for all of them first, including type.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref DataTable itemData, ref Event ev, ref int children, ref HoverType type, ref DataTable lastlogon, ref int assetid, ref DataTable dsAssetRelations, ref int tasks, ref int notes, ref int agentnotes, ref string[] metroimgs, ref string lastnote, ref DataTable subscribers, ref int subtype, ref HtmlTableRow assetrelationsdiv, ref HtmlTableRow userrelationsdiv, ref Repeater relationsrepeateruser, ref int comments, ref int docs, ref int deploym, ref bool showpriority, ref bool inlocation)
        {
            // Reads the request, response and application state of the current ASP.NET request, so
            // Load only works inside a live request.
            HttpContext app = HttpContext.Current;
            
            try
            {
                // When comp is absent, no branch runs and type keeps the value the caller passed
                // in, which then decides whether the relation stage below runs.
                if (app.Request["comp"] != null)
                {
                    // Expected form is "u||domain||username" with URL-encoded parts. For
                    // "u||dom||name", Substring(3) gives "dom||name" and the split gives ["dom",
                    // "name"].
                    if (app.Request["comp"].Length >= 3 && app.Request["comp"].Substring(0, 3) == "u||")
                    {
                        //Is user
                        User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
                        // Username of the signed-in user, used below so that a user hovering over
                        // their own name gets an error result instead of a card.
                        string loggedIn = DB.ExecuteScalar("SELECT username FROM htblusers WHERE userid = @p1", true, DB.NewDBParameter("@p1", User.Current().UserID)).ToString();
                        // When comp has no second "||", the split has one element and usersplit[1]
                        // throws. The catch then turns that into HoverType.Error.
                        string[] usersplit = app.Request["comp"].Substring(3, app.Request["comp"].Length - 3).Split(new string[] { "||" }, StringSplitOptions.None);
                        // The name comparison is case-sensitive, so a self-hover that differs only
                        // in letter case still passes this check.
                        if (!usersplit[1].Equals(loggedIn) && !String.IsNullOrWhiteSpace(usersplit[1]))
                        {
                            type = HoverType.User;
                            // The constant column isfound is 1 for every directory match. The page
                            // can use it to tell real matches from the fallback row built below.
                            itemData = DB.ExecuteDataset(@"SELECT Userdomain, Username, Displayname, Description, whenCreated, whenChanged, OU, email, Telephone, 1 AS [isfound], UPN FROM tblADusers
                                                WHERE (Userdomain = @userdomain) AND (Username = @username)",
                                   true, DB.NewDBParameter("@userdomain", HttpUtility.UrlDecode(usersplit[0])), DB.NewDBParameter("@username", HttpUtility.UrlDecode(usersplit[1])));
                            // No directory entry was found, so a minimal row is built with only
                            // the domain, the username and a display name. Its isfound and other
                            // columns stay DBNull.
                            if (itemData.Rows.Count == 0)
                            {
                                //Not found in AD, get the name from htblusers
                                DataTable dt = DB.ExecuteDataset("SELECT name FROM htblusers WHERE (userdomain = @userdomain) AND (username = @username)", DB.NewDBParameter("@userdomain", HttpUtility.UrlDecode(usersplit[0])), DB.NewDBParameter("@username", HttpUtility.UrlDecode(usersplit[1])));
                                DataRow row = itemData.NewRow();
                                row["Userdomain"] = HttpUtility.UrlDecode(usersplit[0]);
                                row["Username"] = HttpUtility.UrlDecode(usersplit[1]);
                                // Prefers the name stored in htblusers and falls back to the
                                // decoded username when that table has no match either.
                                row["Displayname"] = dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : HttpUtility.UrlDecode(usersplit[1]);
                                itemData.Rows.Add(row);
                            }
                            // The last-logon data comes from a stored procedure and is given the
                            // split parts as received, without URL decoding.
                            lastlogon = DB.ExecuteObject("Web50searchuserlogon", true, DB.NewDBParameter("@username", usersplit[1]), DB.NewDBParameter("@userdomain", usersplit[0]));
                        }
                        else
                        {
                            type = HoverType.Error;
                        }
                    }
                    else if (app.Request["comp"].Length >= 5 && app.Request["comp"].Substring(0, 5) == "hdu||")
                    {
                        //is helpdesk user USER BY USERID
                        string loggedIn = DB.ExecuteScalar("SELECT username FROM htblusers WHERE userid = @p1", true, DB.NewDBParameter("@p1", User.Current().UserID)).ToString();
                        // Substring(3) keeps the "||" that follows the prefix. For "hdu||42" the
                        // split gives ["", "42"], so usersplit[1] holds the id text.
                        string[] usersplit = app.Request["comp"].Substring(3, app.Request["comp"].Length - 3).Split(new string[] { "||" }, StringSplitOptions.None);
                        // Needs a non-empty id that differs from the signed-in username. In
                        // addition, either the viewer is an agent or the target userid owns at
                        // least one agent record. So non-agents can only open cards of agents.
                        if (!usersplit[1].Equals(loggedIn) && !String.IsNullOrWhiteSpace(usersplit[1]) && (User.Current().IsAgent() || Int32.Parse(DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents WHERE userid = @p1", true, DB.NewDBParameter("@p1", app.Request["comp"].Substring(5))).ToString()) > 0))
                        {
                            type = HoverType.HelpdeskUser;
                            // Profile columns are read straight from htblusers by userid. An
                            // unknown id gives an empty table while type is still HelpdeskUser.
                            itemData = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.email, htblusers.img, htblusers.name, htblusers.upn, htblusers.username, 
                                                            htblusers.userdomain, htblusers.metrocolor, htblusers.description, htblusers.address, htblusers.telephone, 
                                                            htblusers.mobile, htblusers.fax, htblusers.company, htblusers.info, htblusers.department, htblusers.info 
                                                            FROM htblusers WHERE htblusers.userid = @p1", true, DB.NewDBParameter("@p1", app.Request["comp"].Substring(5)));
                        }
                        else
                        {
                            type = HoverType.Error;
                        }
                    }
                    else if (app.Request["comp"].Length >= 5 && app.Request["comp"].Substring(0, 5) == "hdi||")
                    {
                        //is helpdesk user USER BY INFO
                        string loggedIn = DB.ExecuteScalar("SELECT username FROM htblusers WHERE userid = @p1", true, DB.NewDBParameter("@p1", User.Current().UserID)).ToString();
                        string[] usersplit = app.Request["comp"].Substring(3, app.Request["comp"].Length - 3).Split(new string[] { "||" }, StringSplitOptions.None);
                        // Priority is shown to agents, and to everyone else only when the helpdesk
                        // setup table cached in application state has showpriority set in its
                        // first row. That row must exist, or the cast and index throw into the
                        // catch.
                        showpriority = User.Current().IsAgent() || (bool)((DataTable)app.Application["hdsetup"]).Rows[0]["showpriority"];
                        // A ticket id that is not a number makes Int32.Parse throw, and the catch
                        // reports Error. A valid id the user may not see gives Error without a
                        // query.
                        if (TicketController.HasTicketAccess(Int32.Parse(app.Request["comp"].Substring(5))))
                        {
                            if (!usersplit[1].Equals(loggedIn) && !String.IsNullOrWhiteSpace(usersplit[1]))
                            {

                                type = HoverType.Ticket;
                                
                                    // TOP 1 with an INNER JOIN on notes of notetype 3 means a
                                    // ticket without such a note returns no row. itemData.Rows[0]
                                    // further down then throws, and the catch reports Error. The
                                    // slatime column counts down to the resolve deadline when
                                    // resolvecalc is 1 and to the initial-response deadline
                                    // otherwise. The flagcolor column maps days until flaggeddate
                                    // as follows: under 3 is red, under 8 is orange, under 31 is
                                    // yellow, and anything else is purple. The 1900-01-01
                                    // sentinel, meaning no flag date, gives blue, so a flag due in
                                    // 5 days shows orange.
                                    itemData = DB.ExecuteDataset(@"SELECT TOP 1 GETDATE() AS datenow, htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.priority, htblticket.ticketstateid, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, 
                                                htblticket.deadline, htblticket.sourceid, htblsource.icon AS sourceicon, htblticket.updated, htblnotes.note AS description, htblticket.flagged, htblusers.email AS fromemail, htblusers.img AS fromimg, 
                                                htblusers.name AS fromname, htblusers.upn AS fromupn, htblusers.username AS fromusername, htblticket.assetid, htblticket.spam, htblemailaccounts.displayname AS emailaccount,
                                                htblusers.userdomain AS fromuserdomain, htblteams.teamname, htblteams.color AS teamcolor, htblteams.img AS teamimg, htblusers_1.name AS agentname, htblusers.company, htblusers.department,
                                                htblusers_1.img AS agentimg, htblusers_1.email AS agentemail, htblusers_1.upn AS agentupn, htblusers_1.username AS agentusername, htblusers_1.userid AS agentuserid,
                                                htblusers_1.userdomain AS agentuserdomain, htblpriorities.name AS priorityname, htblpriorities.color AS prioritycolor, htblticketstates.statename, htblticket.ispersonal,
                                                htblticketstates.color AS statecolor, htblticketstates.description AS statedescription, htbltickettypes.typename, htbltickettypes.icon AS tickettypeicon, htblteams.teamid, htblticket.extradata,
                                                CASE WHEN htblticket.resolvecalc = 1 THEN htblticket.slaresolved - GETDATE() ELSE htblticket.slainitial - GETDATE() END AS slatime, CASE WHEN htblticket.resolvecalc = 1 THEN 1 ELSE 0 END AS slatype, htblticket.slaname,
                                                CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '' ELSE DATEDIFF(day,GETDATE(),htblticket.flaggeddate) END AS fld, htblticket.flagged,
                                                CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' ELSE 'purple' END AS flagcolor
                                                FROM htblagents RIGHT OUTER JOIN htblticket 
                                                INNER JOIN htblnotes ON htblnotes.ticketid = htblticket.ticketid 
                                                LEFT OUTER JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid 
                                                LEFT OUTER JOIN htblteams ON htblticketteam.teamid = htblteams.teamid 
                                                LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid ON htblagents.agentid = htblticket.agentid 
                                                LEFT OUTER JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid LEFT OUTER JOIN htblpriorities ON htblticket.priority = htblpriorities.priority 
                                                LEFT OUTER JOIN htblticketstates ON htblticket.ticketstateid = htblticketstates.ticketstateid 
                                                LEFT OUTER JOIN htbltickettypes ON htblticket.tickettypeid = htbltickettypes.tickettypeid 
                                                LEFT OUTER JOIN htblsource ON htblsource.sourceid = htblticket.sourceid 
                                                LEFT OUTER JOIN htblemailaccounts ON htblticket.accountid = htblemailaccounts.accountid
                                                WHERE htblticket.ticketid=@tid AND htblnotes.notetype = 3",
                                   true, DB.NewDBParameter("@tid", app.Request["comp"].Substring(5)));

                                // children here is the number of assets linked to the ticket, not
                                // a count of child assets as in the asset branch.
                                children = HelpdeskActions.GetTicketAssets(Int32.Parse(app.Request["comp"].Substring(5)), false).Count;
                                // tasks counts schedule entries tied to the ticket.
                                tasks = Int32.Parse(DB.ExecuteScalar("SELECT COUNT(scheduleid) FROM htblschedule WHERE ticketid = @tid", true, DB.NewDBParameter("@tid", app.Request["comp"].Substring(5))).ToString());

                                // Note counts keyed by note type. Missing keys read as zero.
                                Dictionary<int, int> notecounts = HelpdeskActions.GetTicketNotesCount(Int32.Parse(app.Request["comp"].Substring(5)), false);
                                notes = notecounts.ContainsKey(1) ? notecounts[1] : 0;
                                // Only agents get a count for note type 2; everyone else sees 0
                                // even when such notes exist.
                                agentnotes = !User.Current().IsAgent() ? 0 : notecounts.ContainsKey(2) ? notecounts[2] : 0;

                                metroimgs = HelpdeskActions.GetTicketMozaiek(Int32.Parse(app.Request["comp"].Substring(5)), false, false);

                                // Lists the agents subscribed to the ticket, along with their user
                                // names and images.
                                subscribers = DB.ExecuteDataset(@"SELECT htblticketsubscribers.agentid, htblticketsubscribers.type, htblticketsubscribers.subscriberid, htblusers.username, htblusers.userdomain, htblusers.img, htblusers.name
                                            FROM  htblticketsubscribers INNER JOIN htblagents ON htblticketsubscribers.agentid = htblagents.agentid INNER JOIN htblusers ON htblagents.userid = htblusers.userid
                                            WHERE htblticketsubscribers.ticketid = @p1", true, DB.NewDBParameter("@p1", app.Request["comp"].Substring(5)));

                                // This runs only for an agent who is neither assigned nor the
                                // requester, lacks AccessAllTickets and is looking at a ticket
                                // that has a team. In every other case subtype keeps the caller's
                                // value.
                                if (User.Current().IsAgent() && (itemData.Rows[0]["agentid"].ToString() != User.Current().AgentID.ToString()) && (itemData.Rows[0]["fromuserid"].ToString() != User.Current().UserID.ToString()) && !User.Current().IsInRole(Permission.AccessAllTickets) && itemData.Rows[0]["teamid"].ToString() != "")
                                {
                                    //Agent is not assigned and not the requester
                                    //Check subscribed or not
                                    DataTable dt = DB.ExecuteDataset("SELECT agentid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2", true, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", itemData.Rows[0]["teamid"].ToString()));
                                    // An agent who is in the ticket's team keeps the caller's
                                    // subtype. Outsiders get their subscriber type, or -1 when
                                    // they have no subscription row.
                                    if (dt.Rows.Count == 0)
                                    {
                                        //Not in agent team
                                        DataTable customSubtype = DB.ExecuteDataset("SELECT subscriberid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", true, DB.NewDBParameter("@p1", app.Request["comp"].Substring(5)), DB.NewDBParameter("@p2", User.Current().AgentID));
                                        if (customSubtype.Rows.Count > 0)
                                        {
                                            // When the agent has several subscription rows for the
                                            // ticket, only the first returned row counts.
                                            subtype = Int32.Parse(customSubtype.Rows[0]["type"].ToString());
                                        }
                                        else
                                        {
                                            subtype = -1; //no access, never seen or subscribed
                                        }
                                    }
                                }
                            }                            
                            else
                            {
                                type = HoverType.Error;
                            }
                        }
                        else
                        {
                            type = HoverType.Error;
                        }
                    }
                    else if (app.Request["comp"].Length > 5 && app.Request["comp"].Substring(0, 5) == "cal||")
                    {
                        //Check access
                        User.Current().CheckRoleRedirect(Permission.AccessCalendar);
                        // A non-numeric event id throws here, and the catch reports Error.
                        int eventid = Int32.Parse(app.Request["comp"].Substring(5));
                        ev = EventController.GetCachedEvent(eventid);
                        //Check if hover can show private event
                        if (!EventController.IsEventVisible(ev))
                        {
                            // Response.End stops the request by raising ThreadAbortException, so
                            // type is never set to Event for a hidden event. The general catch
                            // below also receives that exception.
                            app.Response.End();
                        }

                        type = HoverType.Event;
                    }
                    else if (app.Request["comp"] != "undefined")
                    {
                        User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
                        // comp is passed as the asset id as is. type is not changed here, so the
                        // relation stage below runs only if the caller passed HoverType.Asset in.
                        itemData = DB.ExecuteObject("web50hover", true, DB.NewDBParameter("@assetid", app.Request["comp"]));
                        // TryParse leaves children at 0 when the count can't be parsed.
                        Int32.TryParse(DB.ExecuteDataset("SELECT COUNT(ChildAssetID) FROM tblAssetRelations WHERE ParentAssetID=@assetid", true, DB.NewDBParameter("@assetid", app.Request["comp"])).Rows[0][0].ToString(), out children);

                        List<IDbDataParameter> sqlpara = new List<IDbDataParameter>();

                        // Agents without AccessAllTickets get the team restriction appended to the
                        // ticket count query.
                        bool limit = !User.Current().IsInRole(Permission.AccessAllTickets);
                        string limitstr = "";
                        string userid = User.Current().UserID.ToString();
                        // For non-agents this value is never used, since the @agentid parameter is
                        // added only in the agent block below.
                        string badstr = (!User.Current().IsAgent()) ? "-5" : User.Current().AgentID.ToString();

                        if (User.Current().IsAgent())
                        {
                            int aids = 2;
                            // The helper returns a two-element array: index 0 is a SQL condition
                            // string and index 1 is the parameter list that string needs. These
                            // parameters replace the empty list created above.
                            Object[] arr = HelpdeskActions.GetTeamLimitation(ref aids, null);
                            sqlpara = (List<IDbDataParameter>)arr[1];
                            limitstr = arr[0].ToString();
                            sqlpara.Add(DB.NewDBParameter("@agentid", badstr));
                        }

                        sqlpara.Add(DB.NewDBParameter("@userid", userid));
                        sqlpara.Add(DB.NewDBParameter("@comp", app.Request["comp"]));
                        // The WHERE clause is built in one of three ways. A restricted agent gets
                        // the team condition, an agent with AccessAllTickets gets no extra filter,
                        // and a non-agent only counts tickets they raised themselves through
                        // @userid. The LEFT JOIN on ticket teams can repeat a ticket that has
                        // several teams, and each such row is counted.
                        tasks = Int32.Parse(DB.ExecuteScalar(@"SELECT COUNT(htblticketasset.ticketid) FROM htblticketasset INNER JOIN htblticket ON htblticket.ticketid = htblticketasset.ticketid 
                                                            LEFT OUTER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticketasset.assetid = @comp" + (User.Current().IsAgent() ? ((limit) ? (limitstr) : "") : " AND htblticket.fromuserid = @userid"), true, sqlpara.ToArray()).ToString());

                        comments = Int32.Parse(DB.ExecuteScalar("SELECT COUNT(CommentID) FROM tblAssetComments WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", app.Request["comp"])).ToString());
                        docs = Int32.Parse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssetDocs WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", app.Request["comp"])).ToString());
                        // Counts package log rows for the asset, so a package that has run several
                        // times counts once per log row.
                        deploym = Int32.Parse(DB.ExecuteScalar("SELECT COUNT(p.PackageID) FROM tsysPackageLogs pl JOIN tsysPackages p ON p.PackageID = pl.PackageID WHERE AssetID = @p1", true, DB.NewDBParameter("@p1", app.Request["comp"])).ToString());
                        // inlocation is true when the asset appears as the child in any relation
                        // row.
                        inlocation = DB.ExecuteDataset("SELECT ParentAssetID FROM tblAssetRelations WHERE ChildAssetID = @p1", true, DB.NewDBParameter("@p1", app.Request["comp"])).Rows.Count > 0;
                    }
                    else
                    {
                        type = HoverType.Error;
                    }
                }

                // Only asset hovers reach this block: the asset branch leaves type unchanged, so
                // it relies on the caller's incoming value.
                if (type == HoverType.Asset)
                {
                    // Three unions: assets the hovered asset is a child of (except relation type
                    // 14), labelled with the relation's Name; assets it is the parent of, labelled
                    // with ReverseName; and users linked to it. isuser marks the user rows with 1,
                    // and fullassetname keeps the untruncated name for display.
                    dsAssetRelations = DB.ExecuteDataset(@"SELECT tblAssets_1.AssetName AS assetname, tblAssets_1.AssetName AS fullassetname, '' AS uname, '' AS udom, tblAssetRelations.Comments, tblAssetRelations.ParentAssetID AS otherassetid, 
                                            tsysAssetTypes_1.AssetTypeIcon16 AS icon, tsysAssetRelationTypes.Name AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType, 0 AS isuser
                                            FROM         tblAssets AS tblAssets_1 INNER JOIN
                                                                  tblAssetRelations ON tblAssets_1.AssetID = tblAssetRelations.ParentAssetID INNER JOIN
                                                                  tsysAssetTypes AS tsysAssetTypes_1 ON tblAssets_1.Assettype = tsysAssetTypes_1.AssetType INNER JOIN
                                                                  tsysAssetRelationTypes ON tblAssetRelations.Type = tsysAssetRelationTypes.RelationTypeID
                                            WHERE     (tblAssetRelations.ChildAssetID = @assetid) AND (tsysAssetRelationTypes.RelationTypeID <> 14)
                                            UNION
                                            SELECT     tblAssets.AssetName AS assetname, tblAssets.AssetName AS fullassetname, '' AS uname, '' AS udom, tblAssetRelations_1.Comments, tblAssetRelations_1.ChildAssetID AS otherassetid, 
                                                                  tsysAssetTypes.AssetTypeIcon16 AS icon, tsysAssetRelationTypes_1.ReverseName AS Type, tsysAssetRelationTypes_1.RelationTypeIcon16 AS iconType, 
                                                                  0 AS isuser
                                            FROM         tblAssetRelations AS tblAssetRelations_1 INNER JOIN
                                                                  tblAssets AS tblAssets ON tblAssetRelations_1.ChildAssetID = tblAssets.AssetID INNER JOIN
                                                                  tsysAssetTypes AS tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType INNER JOIN
                                                                  tsysAssetRelationTypes AS tsysAssetRelationTypes_1 ON tblAssetRelations_1.Type = tsysAssetRelationTypes_1.RelationTypeID
                                            WHERE     (tblAssetRelations_1.ParentAssetID = @assetid)
                                            UNION
                                            SELECT     tblADusers.Name AS assetname, tblADusers.Name AS fullassetname, tblAssetUserRelations.Username AS uname, tblAssetUserRelations.Userdomain AS udom, tblAssetUserRelations.Comments, 
                                                                  0 AS otherassetid, '' AS icon, tsysAssetRelationTypes_2.Name AS Type, tsysAssetRelationTypes_2.RelationTypeIcon16 AS iconType, 1 AS isuser
                                            FROM         tblAssetUserRelations INNER JOIN
                                                                  tsysAssetRelationTypes AS tsysAssetRelationTypes_2 ON tblAssetUserRelations.Type = tsysAssetRelationTypes_2.RelationTypeID INNER JOIN
                                                                  tblADusers ON tblAssetUserRelations.Username = tblADusers.Username AND tblAssetUserRelations.Userdomain = tblADusers.Userdomain
                                            WHERE     (tblAssetUserRelations.AssetID = @assetid)", true, DB.NewDBParameter("@assetid", app.Request["comp"]));

                    // No relations hides the relations table row. The table itself is still
                    // returned, empty.
                    if (dsAssetRelations.Rows.Count == 0)
                    {
                        assetrelationsdiv.Visible = false;
                    }
                    else
                    {
                        foreach (DataRow r in dsAssetRelations.Rows)
                        {
                            // Shortens only the display column. A 25-character name becomes its
                            // first 20 characters followed by "...", while fullassetname stays
                            // whole.
                            if (r["assetname"].ToString().Length > 20)
                            {
                                r["assetname"] = r["assetname"].ToString().Substring(0, 20) + "...";
                            }
                        }

                        DataView dv = dsAssetRelations.DefaultView;
                        // Sorting happens after truncation, so names that match in their first 20
                        // characters end up side by side in unspecified order.
                        dv.Sort = "Type ASC, assetname asc";
                        // ToTable returns a new table in the view's sort order. Without this step
                        // the caller would receive the unsorted rows, because the view's order
                        // does not change the table itself.
                        dsAssetRelations = dv.ToTable();
                    }
                }

                else if (type == HoverType.User)
                {
                    // Re-splits comp the same way as the user branch, which already ensured both
                    // parts exist before setting type to User.
                    string[] usersplit = app.Request["comp"].Substring(3, app.Request["comp"].Length - 3).Split(new string[] { "||" }, StringSplitOptions.None);
                    // Truncation and sorting are done in SQL here, and TOP 100000 caps the result.
                    // Unlike the directory lookup above, the username and domain are passed
                    // without URL decoding.
                    dsAssetRelations = DB.ExecuteDataset(@"SELECT TOP 100000 tblAssetUserRelations.Comments, tblAssetUserRelations.AssetID AS otherassetid, CASE WHEN LEN(tblAssets.AssetName) > 20 THEN (SUBSTRING(tblAssets.AssetName, 0, 20) + '...') ELSE tblAssets.AssetName END AS assetname, tblAssets.AssetName AS assetnamefull, tsysAssetTypes.AssetTypeIcon16 AS icon, tsysAssetRelationTypes.ReverseName AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType FROM tsysAssetRelationTypes INNER JOIN tblAssetUserRelations INNER JOIN tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType ON tblAssetUserRelations.AssetID = tblAssets.AssetID ON tsysAssetRelationTypes.RelationTypeID = tblAssetUserRelations.Type WHERE tblAssetUserRelations.Username=@username AND tblAssetUserRelations.Userdomain=@domain ORDER BY Type ASC, tblAssets.AssetName ASC",
                        true, DB.NewDBParameter("@username", usersplit[1]), DB.NewDBParameter("@domain", usersplit[0]));

                    if (dsAssetRelations.Rows.Count == 0)
                    {
                        // The row is hidden when no assets are linked. The repeater is still bound
                        // below, so it renders nothing.
                        userrelationsdiv.Visible = false;
                    }
                    relationsrepeateruser.DataSource = dsAssetRelations;
                    relationsrepeateruser.DataBind();
                }
            }
            catch (Exception ex)
            {
                // CustomException failures are not written to the log file. Every other exception
                // is logged, and in both cases the hover result becomes Error.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                type = HoverType.Error;
            }
        }
    }
}
