/*
 * Answers a ticket page's periodic poll with a JSON object describing what changed since the
 * client's last known note and schedule IDs. After an access check it records, in dictionaries
 * held in application state, which users are editing the ticket or writing a note, each with a
 * timestamp, and reports the other users whose stamps are under ten seconds old. It then queries
 * the ticket, its new notes, attachments, schedules, history, subscribers, CC users and requester,
 * rewrites inline "cid:" image sources into attachment download URLs, and renders calendar (.ics)
 * attachments, worked time, SLA and flag state as HTML fragments. Everything is collected in one
 * JsPollTicket and written to the current page's response; a ticket the user may not access yields
 * only the Redirect flag.
 */
using System;
using System.Web;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using GARTATRO.Controllers;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
    /// <summary>
    /// Reads tid, lastnoteid and lastscheduleid with int.Parse and no fallback, so the client must
    /// send all three as integers or the parse throws before any JSON is written.
    /// </summary>
    private static void PollTicket() {
     // One parameter array variable is rebuilt before every query; each query gets a fresh array,
     // so a query never sees values left over from the previous one.
     IDbDataParameter[] p;
     JsPollTicket j = new JsPollTicket();
     // The handler is cast to a Page only so the JSON can be written through its Response at the
     // end of the method.
     System.Web.UI.Page p0 = (System.Web.UI.Page)HttpContext.Current.Handler;
     HttpContext context = HttpContext.Current;
     int tid = int.Parse(context.Request["tid"]);
     int lastnoteid = int.Parse(context.Request["lastnoteid"]);
     int lastscheduleid = int.Parse(context.Request["lastscheduleid"]);
     // A missing addingnote parameter counts as 0, which takes the branch below that removes this
     // user from the note writers of the ticket.
     int addingnote = int.Parse((context.Request["addingnote"] != null) ? context.Request["addingnote"] : "0");
     // isinternal is parsed only when addingnote was sent as well; in every other case the stamp
     // is stored as non-internal.
     bool isinternal = context.Request["addingnote"]!=null && context.Request["isinternal"]!=null ? bool.Parse(context.Request["isinternal"]) : false;
     int editmode;
     // Without access only Redirect is set. No presence stamps are written or read, and the final
     // Response.Write still sends the JSON.
     if (!TicketController.HasTicketAccess(tid))
     {
      j.Redirect = true;
     }
     else
     {
      // editmode is parsed only after the access check, so a denied request does not need it.
      editmode = int.Parse(context.Request["editmode"]);
      j.EditRestriction = 0;
      // editwarning is read from the first row of the cached setup table; the values 1, 2 and 3
      // are mapped to EditRestriction further down.
      int editSetting = int.Parse(((DataTable)context.Application["hdsetup"]).Rows[0]["editwarning"].ToString());
      bool ticketedited = false;
      // The editing registry is created on first use. It maps ticket ID to a map from user ID to a
      // UserStamp holding display name and time.
      if (context.Application["edittickets"] == null)
      {
       context.Application["edittickets"] = new Dictionary<int, Dictionary<int, UserStamp>>();
      }
      // All requests lock this one shared object, so reads and writes of the editing registry are
      // serialized across every ticket, not per ticket.
      lock (context.Application["edittickets"])
      {
      // An empty inner map is added for a ticket seen for the first time, so the indexing below
      // finds a key.
      if (!((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["edittickets"]).ContainsKey(tid))
      {
       ((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["edittickets"]).Add(tid, new Dictionary<int, UserStamp>());
      }
      try {
      // Lists every other user whose stamp is under 10 seconds old, joined with ", ". For example,
      // stamps 3 s and 20 s old produce only the first name. Stale entries are left in the map
      // here, not removed.
      foreach (KeyValuePair<int, UserStamp> item in ((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["edittickets"])[tid]) {
       int key = item.Key;
       // User IDs are compared as strings, so the current user's own stamp never marks the ticket
       // as edited for that user.
       if (key.ToString() != User.Current().UserID.ToString())
        if (item.Value.time > DateTime.Now.AddSeconds (-10)) { ticketedited = true; if (j.EditingUsers != "") { j.EditingUsers = j.EditingUsers + ", "; }; j.EditingUsers = j.EditingUsers + item.Value.name; }
      }
      ;} catch {}
      // The own stamp is refreshed only after the others were read. A client that keeps sending
      // editmode=1 more often than every 10 seconds stays listed for the other viewers.
      if (editmode == 1)
      {
       if (((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["edittickets"])[tid].ContainsKey(int.Parse(User.Current().UserID.ToString())))
       {
        ((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["edittickets"])[tid][int.Parse(User.Current().UserID.ToString())] = new UserStamp(User.Current().Displayname, DateTime.Now, null);
       }
       else
       {
        ((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["edittickets"])[tid].Add(int.Parse(User.Current().UserID.ToString()), new UserStamp(User.Current().Displayname, DateTime.Now, null));
       }
      }
      }
      // Maps the setting to the client flag only when someone else is editing: setting 1 or any
      // other value keeps 0, setting 2 gives 1, and setting 3 gives 2.
      if (editSetting != 1) {
       if (ticketedited) {
        if (editSetting == 2) { j.EditRestriction = 1; }
        if (editSetting == 3) { j.EditRestriction = 2; }
       }
      }
      // Edit rights are fetched once. They decide whether internal note writers are shown and
      // which attachments are returned further down.
      bool hasedit = TicketController.HasEditRights(tid);
      // Unlike the editing registry, the note-writer registry is not created here, so
      // Application["addingnotes"] must already hold the nested dictionary before this lock is
      // taken.
      lock (context.Application["addingnotes"])
      {
      if (addingnote == 1)
      {
       // If the ticket has no inner map yet, the indexer throws KeyNotFoundException, the catch
       // swallows it, and this poll records nothing for the user.
       try { ((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["addingnotes"])[tid][int.Parse(User.Current().UserID.ToString())] = new UserStamp(User.Current().Displayname, DateTime.Now, isinternal); } catch {}
      }
      else
      {
       // When the user is not writing, the own entry is dropped. A missing ticket map is ignored
       // through the catch.
       try
       {
        ((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["addingnotes"])[tid].Remove(int.Parse(User.Current().UserID.ToString()));
       }
       catch {}
      }
      // The counter starts at 0 on every poll, so it counts only the writers that are active now.
      j.AddingNotes = 0;
      // Keys are gathered first and removed after the loop, because changing a Dictionary while
      // enumerating it makes the enumerator throw InvalidOperationException.
      List<int> remove = new List<int>();
      try {
      foreach (KeyValuePair<int, UserStamp> item in ((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["addingnotes"])[tid])
      {
       int key = item.Key;
       // The current user is skipped, so a user never counts as a writer on their own poll.
       if (key.ToString() != User.Current().UserID.ToString())
       {
        if (item.Value.time > DateTime.Now.AddSeconds(-10))
        {
         // Internal note writers are counted only for viewers with edit rights. For other viewers
         // those entries, like any entry 10 seconds old or older, are removed from the shared map.
         if ((item.Value.isinternal && hasedit != false) || !item.Value.isinternal)
         {
          // AddingNotes ends as the number of names joined into NoteUsers.
          j.AddingNotes += 1;
          if (j.NoteUsers != "")
          {
           j.NoteUsers = j.NoteUsers + ", ";
          }
          j.NoteUsers = j.NoteUsers + item.Value.name;
         }
         else
          remove.Add(item.Key);
        }
        else
         remove.Add(item.Key);
       }
      }
      ;} catch {}
      // Runs after enumeration has ended, still inside the lock, so removals are serialized with
      // other requests.
      foreach (int i in remove)
      {
       ((Dictionary<int, Dictionary<int, UserStamp>>)context.Application["addingnotes"])[tid].Remove(i);
      }
      }
      // One row per ticket. slatime is the SLA deadline minus GETDATE(), chosen by resolvecalc.
      // fld is the number of days until flaggeddate, or '' when flaggeddate equals the 1900-01-01
      // value. flagcolor buckets those days: 1900 value gives blue, under 3 gives red, under 8
      // orange, under 31 yellow, otherwise purple. For example, a flag date 5 days ahead gives fld
      // 5 and orange.
      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@p1", tid);
      System.Data.DataTable td = DB.ExecuteDataset(@"SELECT  htblticket.ticketid, htblticket.ticketstateid, htblticket.sourceid, htblticket.priority, htblticket.fromuserid, htblticket.tickettypeid, 
                                                        htblticket.date, htblagents.userid AS agentuserid, htblticket.ispersonal, htblticket.updated, htblticket.subject, htblusers.userdomain AS fromuserdomain, htblusers.username AS fromusername,
                                                        htblticket.agentid, htblusers.department, htblusers.company, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() 
                                                        ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype, htblticket.slaname, CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '' ELSE DATEDIFF(day,GETDATE(),htblticket.flaggeddate) END AS fld, htblticket.flagged,
                                                        CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' ELSE 'purple' END AS flagcolor
                                                        FROM htblticket LEFT JOIN htblusers ON htblusers.userid = htblticket.fromuserid LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid
                                                        WHERE (htblticket.ticketid = @p1)", true, p);
      // An empty agentid means the ticket has no agent, and AgentImg stays unset.
      if (td.Rows[0]["agentid"].ToString() != "")
      {
       // FirstOrDefault on key-value pairs returns a default pair with a null Value when no cached
       // agent matches, which the null test below relies on.
       var agt = GARTATRO.Controllers.AgentController.GetClonedCachedAgents().Where(a=>a.Value.AgentID == int.Parse(td.Rows[0]["agentid"].ToString())).FirstOrDefault().Value;
       var runningsessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];
       // Picks the icon: no cached agent gives user.png, an inactive agent gives
       // agent_disabled.png, an active agent with an authenticated running session whose username
       // and domain match case-insensitively gives agent.png, and otherwise inactive_agent.png.
       j.AgentImg = agt == null ? "user.png" : agt.Active ? runningsessions.Values.Any(w => w.UserName.ToLower() == agt.Client.Username.ToLower() && w.UserDomain.ToLower() == agt.Client.Userdomain.ToLower() && w.IsAuthenticated == true) ? "agent.png" : "inactive_agent.png" : "agent_disabled.png";
      }
      // AddCCClient is raised for non-agents or agents without AlterClient, and only when the
      // ticket's type allows adding CC users.
      if (!User.Current().IsInRole(GARTATRO.Enums.Permission.AlterClient) || !User.Current().IsAgent())
      {
       if (GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes()[int.Parse(td.Rows[0]["tickettypeid"].ToString())].Addccusers)
       {
        j.AddCCClient = true;
       }
      }

      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@p1", tid);
      // Subject and Description are filled only when htbloldticketdata has a row for this ticket;
      // otherwise both stay unset in the response.
      if (DB.ExecuteDataset ("SELECT oldid FROM htbloldticketdata WHERE ticketid = @p1", true, p).Rows.Count > 0) {
       //Description
       p = new IDbDataParameter[1];
       p[0] = DB.NewDBParameter("@p1", tid);
       // The description comes from the ticket's notetype 3 note; Rows[0] expects that note to
       // exist.
       System.Data.DataTable originalmail = DB.ExecuteDataset(@"SELECT note, noteid FROM htblnotes WHERE notetype = 3 AND ticketid = @p1", true, p);
       j.Subject = HttpUtility.HtmlEncode (td.Rows[0]["subject"].ToString ());
       // The HTML is copied piece by piece into replaced. Text between matches is kept as is, and
       // each cid reference becomes a download URL.
       string org = originalmail.Rows[0]["note"].ToString();
       string replaced = "";
       int startpos = 0;
       int cidpos;
       // Example with org = <img src="cid:abc">: the match is at 5, the content ID starts at 14
       // and ends at the quote at 17, so it is "abc". The kept prefix is the first 10 characters,
       // <img src=", and then the URL and a closing quote follow. Scanning resumes at 18, so ">"
       // is the tail.
       while ((cidpos = org.Substring(startpos, org.Length - startpos).IndexOf("src=\"cid:")) > -1) {
        cidpos += startpos;
        string uid = "";
        int cidendpos = org.Substring(cidpos + 9).IndexOf('"') + cidpos + 9;
        // If no attachment matches the content ID and note, Rows[0] throws, uid stays empty, and
        // the URL is still written with an empty fileuid.
        try {
         p = new IDbDataParameter[2];
         p[0] = DB.NewDBParameter("@p1", org.Substring (cidpos + 9, cidendpos - cidpos - 9));
         p[1] = DB.NewDBParameter("@p2", originalmail.Rows[0]["noteid"]);
         uid = DB.ExecuteDataset ("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true, p).Rows[0][0].ToString();
        } catch {
        }
        replaced += "" + org.Substring (startpos, cidpos + 5 - startpos) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + originalmail.Rows[0]["noteid"] + "\"";
        startpos = cidendpos + 1;
       }
       // Appends whatever follows the last match, or the whole note when it has no cid reference.
       replaced += org.Substring(startpos, org.Length - startpos);
       // true is passed for the description; ticket notes below pass false.
       j.Description = FormatExpandableNote(replaced, true);
       p = new IDbDataParameter[2];
       p[0] = DB.NewDBParameter("@tid", tid);
       p[1] = DB.NewDBParameter("@nid", originalmail.Rows[0]["noteid"]);
       System.Data.DataTable icalrows = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype FROM htblnotes
                                                    INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid AND htblattachements.filename LIKE '%.ics'", true, p);
       // Duplicate .ics rows for the same file are reduced to the first per fileid. The test for
       // an empty table is needed because CopyToDataTable throws on an empty sequence.
       if (icalrows.Rows.Count != 0) icalrows = icalrows.AsEnumerable().GroupBy(a => a["fileid"].ToString()).Select(b => b.FirstOrDefault()).CopyToDataTable();
       string icaldesc = "";
       foreach (DataRow att in icalrows.Rows)
       {
        // Each calendar file is parsed to rows of strings, used here as 0 start, 1 end, 2 title, 3
        // description and 4 location. A file whose result has Error set adds nothing.
        JsReturnObject result = ReadCalendarFile(int.Parse(att["fileid"].ToString()));

        if (!result.Error)
        {
         foreach (string[] s in result.AddedRows)
         {
          // The start text is parsed back with the user's DateTimeFormat, so it must match that
          // format or ParseExact throws. Only month, day and weekday are taken from it for the
          // date badge.
          DateTime startdate = System.DateTime.ParseExact(s[0], User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
          string startmonth = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(startdate.Month));
          string startday = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(startdate.DayOfWeek));
          icaldesc += "<table class=\"icalendartable\"><tbody><tr><td style=\"background-color: #eee;\" valign=\"top\"><table class=\"icalendartabledisplay\" cellpadding=\"3\"><tbody><tr><td><b>" + startmonth + "</b></td></tr><tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + startdate.Day + "</b></td></tr><tr><td><b>" + startday + "</b></td></tr></tbody></table></td>";
          icaldesc += "<td><table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\"><tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(s[2]) + "</b></td></tr>";
          icaldesc += "<tr><td><table><tbody><tr><td valign=\"top\"><b>" + Tr.Do("When") + ":</b> </td><td valign=\"top\">" + s[0] + "</td></tr>";
          // The End line is shown only when the end text differs from the start text.
          if (s[0] != s[1])
          {
           icaldesc += "<tr><td valign=\"top\"><b>" + Tr.Do("End") + ":</b> </td><td valign=\"top\">" + s[1] + "</td></tr>";
          }
          icaldesc += "<tr><td valign=\"top\"><b>" + Tr.Do("Where") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(s[4]) + "</td></tr>";
          icaldesc += "<tr><td valign=\"top\"><b>" + Tr.Do("Description") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(s[3]) + "</td></tr></tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
         }
        }
       }
       // Calendar blocks are placed before the description text.
       j.Description = icaldesc + j.Description; 
      }

      //Options
      lock (CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TicketTypes_lock))
       j.TimeWorked = TicketTypeController.GetClonedCachedTicketTypes()[int.Parse (td.Rows[0]["tickettypeid"].ToString())].TimeWorked ? 1 : 0;
      // TimeWorked was copied from the ticket type while the ticket-type cache lock was held; the
      // breakdown below runs only when the type tracks worked time.
      if (j.TimeWorked == 1) {
       p = new IDbDataParameter[1];
       p[0] = DB.NewDBParameter("@p1", tid);
       // The inner join drops notes whose timeworkeduserid has no user row.
       System.Data.DataTable dt = DB.ExecuteDataset(@"SELECT noteid, timeworked, timeworkeddate, htblusers.name FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.timeworkeduserid
                                                            WHERE ticketid = @p1 AND timeworked IS NOT NULL AND timeworked <> ''", true, p);
       double allworked = 0;
       foreach (DataRow dr in dt.Rows) {
        // timeworked holds whole minutes, and int.Parse throws on other text. Example: 1565 gives
        // d = 1, h = 26 - 24 = 2, m = 1565 - 120 - 1440 = 5, so "1 days 2 hours 5 minutes". Zero
        // parts are left out.
        double total = int.Parse(dr["timeworked"].ToString());
        //Days
        int d = (int)Math.Floor(total / 60 / 24);
        //Hours
        int h = (int)Math.Floor(total / 60) - (d * 24);
        //Minutes
        int m = (int)(total - (h * 60) - (d * 24 * 60));
        // The sum covers only notes that passed the filter, and it feeds the ticket-wide total
        // below.
        allworked += total;
        string print = "<b>&nbsp;" + Tr.Do("Worked on") + ":&nbsp;</b><span>";
        if (d != 0) { print += d + "&nbsp;" + Tr.Do("days") + "&nbsp;"; }
        if (h != 0) { print += h + "&nbsp;" + Tr.Do("hours") + "&nbsp;"; }
        if (m != 0) { print += m + "&nbsp;" + Tr.Do("minutes") + "&nbsp;"; }
        print += "</span><span style=\"color: #888;\">(" + dr["name"] + "&nbsp;-&nbsp;" + ((DateTime)dr["timeworkeddate"]).ToString(User.Current().DateTimeFormat) + ")</span>";
        // Each entry is "noteid|html", which the client splits at the first pipe.
        j.NotesTimeWorked.Add(dr["noteid"]+"|"+print);
       }
       // A total of 0 minutes sends an empty string, not "0 minutes".
       if (allworked == 0)
       {
        j.TimeWorkedOn = "";
       }
       else
       {
        //Days
        int d = (int)Math.Floor(allworked / 60 / 24);
        //Hours
        int h = (int)Math.Floor(allworked / 60) - (d * 24);
        //Minutes
        int m = (int)(allworked - (h * 60) - (d * 24 * 60));
        // Uses the same day, hour and minute split as each note. For example, 90 minutes in total
        // gives "1 hours 30 minutes".
        j.TimeWorkedOn = (d != 0 ? d + "&nbsp;" + Tr.Do("days") + "&nbsp;" : "") + (h != 0 ? h + "&nbsp;" + Tr.Do("hours") + "&nbsp;" : "") + (m != 0 ? m + "&nbsp;" + Tr.Do("minutes") + "&nbsp;" : "");
       }
      }
      p = new IDbDataParameter[2];
      p[0] = DB.NewDBParameter("@p1", tid);
      p[1] = DB.NewDBParameter("@userid", td.Rows[0]["fromuserid"]);
      // CC users are the relation rows of type 1, without the ticket's requester. This table is
      // also reused below to decide OutsideNotes.
      System.Data.DataTable cc = DB.ExecuteDataset(@"SELECT DISTINCT htblusers.name, htblusers.username, htblusers.userdomain, htblusers.email, htblusers.userid, htblusers.address,
                                                        htblusers.company, htblusers.telephone, htblusers.mobile, htblusers.department FROM htblticketuserrelation 
                                                        JOIN htblusers ON htblticketuserrelation.userid = htblusers.userid
                                                        WHERE (htblticketuserrelation.type = 1) AND (htblticketuserrelation.ticketid = @p1) AND htblusers.userid <> @userid", true, p);
      // Every text field is HTML-encoded; userid and the image version are passed through raw.
      foreach (DataRow dri in cc.Rows)
       j.CCusers.Add(new string[] { dri["userid"].ToString(), HttpUtility.HtmlEncode(dri["name"].ToString()), HttpUtility.HtmlEncode(dri["username"].ToString()), HttpUtility.HtmlEncode(dri["userdomain"].ToString()), HttpUtility.HtmlEncode(dri["email"].ToString()), HttpUtility.HtmlEncode(dri["address"].ToString()), HttpUtility.HtmlEncode(dri["company"].ToString()), HttpUtility.HtmlEncode(dri["department"].ToString()), HttpUtility.HtmlEncode(dri["telephone"].ToString()), HttpUtility.HtmlEncode(dri["mobile"].ToString()), GetUserImageVersion(dri["userid"].ToString(), dri["userdomain"].ToString(), dri["username"].ToString())});


      // ispersonal is cast straight to bool, so a DBNull value there would throw
      // InvalidCastException.
      j.Ispersonal = (bool)td.Rows[0]["ispersonal"] ? 1 : 0;
      //Conversation
      bool showagentnotes = false;
      // A setup value that does not parse as a boolean leaves showagentnotes false.
      bool.TryParse(((DataTable)context.Application["hdsetup"]).Rows[0]["showagentnotes"].ToString(), out showagentnotes);
      if (User.Current().IsAgent() && td.Rows[0]["agentid"].ToString() != "" && User.Current().AgentID.ToString() == td.Rows[0]["agentid"].ToString()) { showagentnotes = true; }
      // The extra notetype 2 filter is added only for non-agents when showagentnotes is false;
      // agents never get it.
      string showagentnotesql = showagentnotes || User.Current().IsAgent() ? "" : "AND htblnotes.notetype <> 2 ";
      p = new IDbDataParameter[4];
      p[0] = DB.NewDBParameter("@tid", tid);
      p[1] = DB.NewDBParameter("@CurrentAgentID", User.Current().AgentID);
      p[2] = DB.NewDBParameter("@lastnoteid", lastnoteid);
      // Passed as a boolean and compared with 1 in SQL, so it is true only for agents holding
      // AccessAllTickets.
      p[3] = DB.NewDBParameter("@showall", User.Current().IsAgent() && User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets));
      // Returns notes newer than lastnoteid, oldest first. A notetype 2 note passes if its type
      // belongs to one of the agent's teams, the agent is assigned or subscribed, the ticket's
      // team is one of the agent's, or showall is set.
      System.Data.DataTable lastnotes = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblnotes.noteid, htblnotes.userid, htblnotes.note, htblnotes.date, htblagents.agentid,
                                                htblnotes.notetype, htblusers.email, htblusers.img, htblusers.name, htblusers.upn, htblusers.username, htblusers.userdomain,
                                                COALESCE(htblusers.name,COALESCE(htblusers.email, htblusers.userdomain +'\\'+ htblusers.username)) as Displayname, htblusers.description
                                                FROM htblnotes 
                                                JOIN htblusers ON htblnotes.userid = htblusers.userid 
                                                JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid 
                                                LEFT JOIN htblagents ON htblnotes.userid = htblagents.userid
                                                LEFT JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                                WHERE htblnotes.ticketid  = @tid AND htblnotes.noteid > @lastnoteid 
                                                AND (htblnotes.notetype <> 2 OR htblnotes.notetype IS NULL or htblticket.tickettypeid in (select distinct htbltickettypeteams.tickettypeid from htblagentteam JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @CurrentAgentID)
                                                or htblticket.agentid = @CurrentAgentID 
                                                or htblticket.ticketid in (select ticketid from htblticketsubscribers where agentid=@CurrentAgentID)
                                                or htblticketteam.teamid in (select teamid from htblagentteam where agentid=@CurrentAgentID)
                                                or @showall = 1) " + showagentnotesql + " ORDER BY htblnotes.date ASC", true, p);
      // These working columns are filled per note and read when Lastnotes is built.
      lastnotes.Columns.Add("mayedit");
      lastnotes.Columns.Add("dtype", typeof(System.String));
      lastnotes.Columns.Add("calendar", typeof(System.String));
      foreach (System.Data.DataRow n in lastnotes.Rows)
      {
       // dtype is "1" for every note sent by this poll.
       n["dtype"] = "1";
       string replaced = "";
       string all = n["note"].ToString();
       int startpos = 0;
       int cidpos;
       while ((cidpos = all.Substring(startpos, all.Length - startpos).IndexOf("src=\"cid:")) > -1) {
        cidpos += startpos;
        int cidendpos = all.Substring(cidpos + 9).IndexOf('"') + cidpos +9;
        string uid = "";
        try {
         p = new IDbDataParameter[2];
         p[0] = DB.NewDBParameter("@p1", all.Substring (cidpos + 9, cidendpos - cidpos - 9));
         p[1] = DB.NewDBParameter("@p2", n["noteid"]);
         uid = DB.ExecuteDataset ("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true, p).Rows[0][0].ToString();
        } catch {
        }
        replaced += "" + all.Substring (startpos, cidpos + 5 - startpos) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + n["noteid"] + "\"";
        startpos = cidendpos + 1;
       }
       replaced += all.Substring(startpos, all.Length - startpos);

       p = new IDbDataParameter[1];
       p[0] = DB.NewDBParameter("@p1", n["noteid"]);
       // The newest history row of typeid 22 for the note supplies the "Last Edit By" footer.
       System.Data.DataTable editrow = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.name, htblhistory.date FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid 
                                                                WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 ORDER BY htblhistory.date desc", true, p);
       string isedited = "";
       if (editrow.Rows.Count > 0)
       {
        string name = HttpUtility.HtmlEncode((string)editrow.Rows[0]["name"]);
        DateTime time = (DateTime)editrow.Rows[0]["date"];
        isedited = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:") + " </b>" + name + " " + Tr.Do("on") + " " + time.ToString(User.Current().DateTimeFormat) + "</div>";
       }
       // The footer is appended after trimming the formatted note, so it always comes last.
       n["note"] = FormatExpandableNote(replaced, false).Trim() + isedited;
       // A note may be edited by its own author, by an agent whose AgentID matches the note's
       // agent, by an agent with EditClientNotes when the author is not an agent, or by an agent
       // with EditOtherAgentsNotes when the author is an agent.
       if ((User.Current().IsAgent() && n["agentid"].ToString() == "" && User.Current().IsInRole(GARTATRO.Enums.Permission.EditClientNotes)) || (User.Current().IsAgent() && n["agentid"].ToString() != "" && User.Current().IsInRole(GARTATRO.Enums.Permission.EditOtherAgentsNotes)) || (User.Current().IsAgent() && n["agentid"].ToString() == User.Current().AgentID.ToString() || n["userid"].ToString() == User.Current().UserID.ToString()))
       {
        n["mayedit"] = "1";
       }
       else
       {
        n["mayedit"] = "0";
       }

       p = new IDbDataParameter[2];
       p[0] = DB.NewDBParameter("@tid", tid);
       p[1] = DB.NewDBParameter("@nid", n["noteid"]);
       // Uses the same per-note .ics lookup and rendering as the description, but the HTML is
       // stored per note instead.
       System.Data.DataTable icalrows = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype FROM htblnotes
                                                    INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid AND htblattachements.filename LIKE '%.ics'", true, p);
       if (icalrows.Rows.Count != 0) icalrows = icalrows.AsEnumerable().GroupBy(a => a["fileid"].ToString()).Select(b => b.FirstOrDefault()).CopyToDataTable();
       string icaldesc = "";
       foreach (DataRow att in icalrows.Rows)
       {
        JsReturnObject result = ReadCalendarFile(int.Parse(att["fileid"].ToString()));

        if (!result.Error)
        {
         foreach (string[] s in result.AddedRows)
         {
          DateTime startdate = System.DateTime.ParseExact(s[0], User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
          string startmonth = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(startdate.Month));
          string startday = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(startdate.DayOfWeek));
          icaldesc += "<table class=\"icalendartable\"><tbody><tr><td style=\"background-color: #eee;\" valign=\"top\"><table class=\"icalendartabledisplay\" cellpadding=\"3\"><tbody><tr><td><b>" + startmonth + "</b></td></tr><tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + startdate.Day + "</b></td></tr><tr><td><b>" + startday + "</b></td></tr></tbody></table></td>";
          icaldesc += "<td><table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\"><tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(s[2]) + "</b></td></tr>";
          icaldesc += "<tr><td><table><tbody><tr><td valign=\"top\"><b>" + Tr.Do("When") + ":</b> </td><td valign=\"top\">" + s[0] + "</td></tr>";
          if (s[0] != s[1])
          {
           icaldesc += "<tr><td valign=\"top\"><b>" + Tr.Do("End") + ":</b> </td><td valign=\"top\">" + s[1] + "</td></tr>";
          }
          icaldesc += "<tr><td valign=\"top\"><b>" + Tr.Do("Where") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(s[4]) + "</td></tr>";
          icaldesc += "<tr><td valign=\"top\"><b>" + Tr.Do("Description") + ":</b> </td><td valign=\"top\">" + HttpUtility.HtmlEncode(s[3]) + "</td></tr></tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
         }
        }
       }
       // Stored separately and placed before the note text when Lastnotes is built.
       n["calendar"] = icaldesc;
      }
      p = new IDbDataParameter[3];
      p[0] = DB.NewDBParameter("@tid", tid);
      p[1] = DB.NewDBParameter("@lastnoteid", lastnoteid);
      p[2] = DB.NewDBParameter("@userid", User.Current().UserID);
      // Attachments of new notes that are not deleted and not footer attachments, newest first.
      // Without edit rights only notetype 1 and 3 notes and the user's own notes count.
      System.Data.DataTable filenames = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblattachements.attachmentid, htblattachements.deleted, 
                                                    htblfiles.bithash, htblnotes.noteid, htblattachements.mediatype FROM htblnotes 
                                                    INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                    WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid > @lastnoteid AND htblfiles.fileid NOT IN (SELECT fileid FROM htblfooterattachements) 
                                                    AND htblattachements.deleted = 0 " + (hasedit ? "" : "AND (htblnotes.notetype = 1 OR htblnotes.notetype = 3 OR htblnotes.userid = @userid) ") + "ORDER BY htblnotes.date DESC", true, p);
      // A file name without a dot gets an extension from its media type, so the icon lookup and
      // download see one. For example, "scan" with a PDF type becomes "scan." plus that extension.
      foreach (DataRow r in filenames.Rows) { if (r["filename"].ToString().IndexOf('.') == -1) { r["filename"] = r["filename"] + "." + General.GetDefaultExtension(r["mediatype"].ToString()); } }
      p = new IDbDataParameter[2];
      p[0] = DB.NewDBParameter("@tid", tid);
      p[1] = DB.NewDBParameter("@lastscheduleid", lastscheduleid);
      // Schedule entries newer than lastscheduleid and not deleted. Only their IDs are used later,
      // because the displayed data comes from the event cache.
      System.Data.DataTable schedule = DB.ExecuteDataset(@"SELECT htblusers.name,htblusers.username, htblusers.userdomain,htblschedule.createdby, htblagents.userid, htblschedule.description, htblschedule.title, 
                                                    htblschedule.date, htblschedule.scheduleid, htblschedulerepeat.ends, htblschedulerepeat.occurrences, htblschedulerepeat.enddate AS enddate2, 
                                                    htblschedule.allday, htblschedulerepeat.repeatid, htblschedulerepeat.amount, htblschedulerepeat.repeattype, htblschedulerepeat.weekdays, 
                                                    htblschedulerepeat.dayofmonth, htblschedulerepeat.day, htblschedule.enddate FROM htblschedule 
                                                    LEFT OUTER JOIN htblagents on htblagents.agentid=htblschedule.createdby
                                                    LEFT OUTER JOIN htblusers on htblagents.userid=htblusers.userid
                                                    LEFT OUTER JOIN htblschedulerepeat ON htblschedulerepeat.scheduleid = htblschedule.scheduleid
                                                    WHERE     (ticketid = @tid) AND htblschedule.scheduleid > @lastscheduleid AND htblschedule.deleted <> 1", true, p);
      // The loop runs backwards so that removing a row cannot shift the rows still to be checked.
      // AcceptChanges then drops rows that Delete only marked.
      for (int y = schedule.Rows.Count - 1; y >= 0; y--)
      {
       DataRow row = schedule.Rows[y];
       if (!EventController.IsEventVisible((int)row["scheduleid"]))
       {
        row.Delete();
       }
      }
      schedule.AcceptChanges();
      foreach (DataRow n in lastnotes.Rows)
      {
       // The array positions are the client's contract: index 2 is calendar HTML plus note HTML,
       // and index 3 is the note date in the user's date format plus HH:mm.
       j.Lastnotes.Add(new string[] { n["noteid"].ToString(), n["notetype"].ToString(), n["calendar"].ToString() + n["note"], ((DateTime)n["date"]).ToString(User.Current().DateFormat + " HH:mm"), n["userid"].ToString(), n["email"].ToString(), HttpUtility.HtmlEncode(n["userdomain"].ToString()), HttpUtility.HtmlEncode(n["username"].ToString()), HttpUtility.HtmlEncode(n["Displayname"].ToString()), HttpUtility.HtmlEncode(n["name"].ToString()), n["img"].ToString(), n["mayedit"].ToString(), n["dtype"].ToString(), GetUserImageVersion(n["userid"].ToString(), n["userdomain"].ToString(), n["username"].ToString()) });
      }
      foreach (DataRow r in filenames.Rows)
      {
       // File names are HTML-encoded after Strings.Shorten, while the icon is chosen from the full
       // name.
       if (!Convert.ToBoolean(r["deleted"])) { j.Lastfiles.Add(new string[] { r["uid"].ToString(), HttpUtility.HtmlEncode(Strings.Shorten(r["filename"].ToString(), 50, 4)), General.GetIcon(r["filename"].ToString()), r["fileid"].ToString(), r["noteid"].ToString(), r["bithash"].ToString(), r["attachmentid"].ToString(), r["fileid"].ToString() }); }
      }
      foreach (DataRow r in schedule.Rows)
      {
       // Event details come from the cached event for each visible ID, including the editability
       // and repeat summary sent to the client.
       GARTATRO.Models.Event ev = EventController.GetCachedEvent((int)r["scheduleid"]);
       j.Lastschedules.Add(new string[] { ev.EventID.ToString(), ev.Title, ev.Start.ToString(User.Current().ShortDateTimeFormat), ev.End.ToString(User.Current().ShortDateTimeFormat), ev.Description, ev.Creator.Client.Name, EventController.IsEventEditable(ev).ToString(), ev.IsRepeating.ToString(), ev.EndType.ToString(), ev.Occurences.ToString(),ev.IsRepeating ? ev.GetRepeatSummary() : ""});
      }
      // updated is cast directly, so the column must not be null.
      j.LastUpdate = (DateTime)td.Rows[0]["updated"];
      //Deleted attachments
      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@ticketid", tid);
      // Covers every deleted attachment of the ticket, regardless of lastnoteid, so the client can
      // drop files it already shows.
      string sql = "Select attachmentid from htblattachements where deleted = 1 and noteid in (SELECT noteid from htblnotes where ticketid = @ticketid)";
      System.Data.DataTable dda = DB.ExecuteDataset(sql, true, p);
      foreach (System.Data.DataRow row in dda.Rows)
      {
       j.DeletedAttachments.Add(new string[] { row["attachmentid"].ToString() });
      }

      //Last action
      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@p1", tid);
      // Takes the highest history status other than 1, and 1 when there is none. For example,
      // statuses 1, 2 and 3 give 3.
      System.Data.DataTable statusdt = DB.ExecuteDataset("SELECT status FROM htblhistory WHERE status <> 1 AND ticketid = @p1 ORDER BY status DESC", true, p);
      j.Status = statusdt.Rows.Count == 0 ? 1 : int.Parse(statusdt.Rows[0]["status"].ToString());

      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@p1", tid);
      // Second ticket row with the assigned agent's names and the state, type, team and priority
      // IDs. Rows[0] expects the ticket to exist.
      DataRow tr = DB.ExecuteDataset(@"SELECT htblusers.username, htblusers.userdomain, htblusers.name name, htblticket.ticketstateid, htblticket.tickettypeid, htblticketteam.teamid, htblticket.priority
                                            FROM htblticket LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN htblusers ON htblagents.userid = htblusers.userid 
                                            LEFT OUTER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.ticketid = @p1", true, p).Rows[0];
      string tickettypename = "";
      string tickettypeicon = "";
      // Every cache lookup below runs while its own cache's lock is held.
      lock (CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TicketTypes_lock))
      {
       tickettypename = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, tr["tickettypeid"].ToString());
       tickettypeicon = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Icon, tr["tickettypeid"].ToString());
      }
      string teamname = "";
      string teamcolor = "";
      lock (CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Teams_lock))
      {
       teamname = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, tr["teamid"].ToString());
       teamcolor = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Color, tr["teamid"].ToString());
      }
      string prioritycolor = "";
      string priorityname = "";
      lock (CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Priorities_lock))
      {
       prioritycolor = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Color, tr["priority"].ToString());
       priorityname = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Priority, GARTATRO.Enums.TranslationAttribute.Name, tr["priority"].ToString());
      }
      string ticketstate = "";
      lock (CacheController.GetFromCache(GARTATRO.Enums.CacheItem.TicketStates_lock))
      {
       ticketstate = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketState, GARTATRO.Enums.TranslationAttribute.Name, tr["ticketstateid"].ToString());
      }
      // The order of this array is what the client reads. Names are HTML-encoded; the icon, team
      // color and state style are passed through raw.
      j.TicketData = new string[] { HttpUtility.HtmlEncode(tr["name"].ToString()), HttpUtility.HtmlEncode(tr["username"].ToString()), HttpUtility.HtmlEncode(tr["userdomain"].ToString()), HttpUtility.HtmlEncode(ticketstate), GetStateStyle(tr["ticketstateid"].ToString(), null), tr["ticketstateid"].ToString(), HttpUtility.HtmlEncode(tickettypename), tickettypeicon, HttpUtility.HtmlEncode(teamname), teamcolor, HttpUtility.HtmlEncode(prioritycolor), HttpUtility.HtmlEncode(priorityname) };

      //Editted notes
      p = new IDbDataParameter[2];
      p[0] = DB.NewDBParameter("@lastnoteid", lastnoteid);
      p[1] = DB.NewDBParameter("@p1", tid);
      // Notes already sent (noteid at or below lastnoteid) that have typeid 22 history from the
      // last 15 seconds. A note with several such rows comes back more than once through the join.
      System.Data.DataTable editedthings = DB.ExecuteDataset(@"SELECT htblnotes.noteid, htblnotes.note, htblnotes.userid FROM htblnotes INNER JOIN htblhistory ON htblhistory.noteid = htblnotes.noteid 
                                                        WHERE htblnotes.ticketid = @p1 AND htblhistory.typeid = 22 AND htblnotes.noteid <= @lastnoteid AND htblhistory.date > DATEADD(second, -15, GETDATE())", true, p);
      List<string> editedlist = new List<string>();
      foreach (DataRow e in editedthings.Rows)
      {
       // editedlist makes sure each note is processed and sent only once per poll.
       if (editedlist.IndexOf(e["noteid"].ToString()) == -1)
       {
        string replaced = "";
        string org = e["note"].ToString();
        int startpos = 0;
        int cidpos;
        while ((cidpos = org.Substring(startpos, org.Length - startpos).IndexOf("src=\"cid:")) > -1) {
         cidpos += startpos;
         int cidendpos = org.Substring(cidpos + 9).IndexOf('"') + cidpos +9;
         string uid = "";
         try {
          p = new IDbDataParameter[2];
          p[0] = DB.NewDBParameter("@p1", org.Substring (cidpos + 9, cidendpos - cidpos - 9));
          p[1] = DB.NewDBParameter("@p2", e["noteid"]);
          uid = DB.ExecuteDataset ("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true, p).Rows[0][0].ToString();
         } catch {
         }
         replaced += "" + org.Substring (startpos, cidpos + 5 - startpos) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + uid + "&nid=" + e["noteid"] + "\"";
         startpos = cidendpos + 1;
        }
        replaced += org.Substring(startpos, org.Length - startpos);

        p = new IDbDataParameter[1];
        p[0] = DB.NewDBParameter("@p1", e["noteid"]);
        System.Data.DataTable editrow = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.name, htblhistory.date
                                                                FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid  
                                                                WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 
                                                                ORDER BY htblhistory.date desc", true, p);
        string isedited = "";
        if (editrow.Rows.Count > 0)
        {
         string name = HttpUtility.HtmlEncode((string)editrow.Rows[0]["name"]);
         DateTime time = (DateTime)editrow.Rows[0]["date"];
         isedited = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:") + " </b>" + name + " " + Tr.Do("on") + " " + time.ToString(User.Current().DateTimeFormat) + "</div>";
        }

        // Same cid rewriting and footer as new notes, but the formatted note is not trimmed here.
        e["note"] = FormatExpandableNote(replaced, false) + isedited;
        // The edit flag here is narrower than mayedit above: only the author or an agent with
        // EditClientNotes gets "1".
        j.EditedNotes.Add(new string[] { e["noteid"].ToString(), e["note"].ToString(), (e["userid"].ToString() == User.Current().UserID.ToString() || (User.Current().IsAgent() && User.Current().IsInRole(GARTATRO.Enums.Permission.EditClientNotes))) ? "1" : "0" });
        editedlist.Add(e["noteid"].ToString());
       }
      }
      //ActionLog
      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@p1", tid);
      // The newest history row of any kind gives the "last updated" line; its status picks both
      // the image s{status}.png and the resolved or not resolved title.
      System.Data.DataTable actionlog = DB.ExecuteDataset(@"SELECT TOP 1 htblhistory.status, htblusers.name, htblhistory.date, htblusers.userdomain, htblusers.username FROM htblusers 
                                                        INNER JOIN htblhistory ON htblusers.userid = htblhistory.userid INNER JOIN htblticket ON htblhistory.ticketid = htblticket.ticketid 
                                                        WHERE htblticket.ticketid = @p1 ORDER BY htblhistory.date DESC", true, p);
      if (actionlog.Rows.Count > 0) {
       j.UpdateText = "<img alt=\"\" title=\"" + (actionlog.Rows[0]["status"].ToString() == "1" ? Strings.UCaseFirst(Tr.Do("resolved")) : Strings.UCaseFirst(Tr.Do("not resolved"))) + "\" src=\"" + General.PathPrefix() + "images/s" + actionlog.Rows[0]["status"] + ".png\"/>&nbsp;" + Tr.Do("last updated on") + " " + DateTime.Parse(actionlog.Rows[0]["date"].ToString()).ToString(User.Current().DateFormat + " HH:mm") + " " + Tr.Do("by") + " ";
       bool linked = false;
       // The name becomes a user popup link only with AccessAssetManagement, a non-empty domain
       // and username, and not the ".." and "Unauthenticated" pair; otherwise it is shown bold.
       if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && actionlog.Rows[0]["userdomain"].ToString() != "" && actionlog.Rows[0]["username"].ToString() != "")
       {
        if (!(actionlog.Rows[0]["userdomain"].ToString() == ".." && actionlog.Rows[0]["username"].ToString() == "Unauthenticated"))
        {
         j.UpdateText += "<a class=\"popup\" rel=\"u||" + actionlog.Rows[0]["userdomain"] + "||" + actionlog.Rows[0]["username"] + "\" href=\"" + General.PathPrefix() + "user.aspx?username=" + actionlog.Rows[0]["username"] + "&userdomain=" + actionlog.Rows[0]["userdomain"] + "\">" + HttpUtility.HtmlEncode(actionlog.Rows[0]["name"]) + "</a>";
         linked = true;
        }
       }
       if (!linked)
        j.UpdateText += "<b>" + HttpUtility.HtmlEncode(actionlog.Rows[0]["name"]) + "</b>";
      }
      //SLA
      if (td.Rows[0]["slatime"].ToString() != "")
      {
       // A non-null slatime is rendered inline unless the ticket state ID is "1", in which case
       // GetTicketSLAHtml builds the text from the ticket's update time.
       if (tr["ticketstateid"].ToString() != "1")
       {
        // SQL datetime subtraction returns an offset from 1900-01-01, so subtracting that base
        // gives a signed span. For example, a deadline 2 h 30 m ahead gives +2:30, and one overdue
        // by an hour gives -1:00.
        TimeSpan sla = (DateTime)td.Rows[0]["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
        int c = sla.Ticks < 0 ? -1 : 1;
        // && binds tighter than ||, so the text is red when under 31 minutes remain or when the
        // span is negative. For example, 20 minutes left is red and 2 h 30 m is black.
        string color = sla.Days * c == 0 && sla.Hours * c == 0 && sla.Minutes * c < 31 || c == -1 ? "#ff0000" : "#000000";
        // c flips the negative parts back to positive after a "- " prefix, so an hour overdue
        // shows "- 0d 1h 0m". slatype false means initial response with clock_green, and true
        // means resolve time.
        j.SLA = "<span title=\"" + (!bool.Parse(td.Rows[0]["slatype"].ToString()) ? Tr.Do("Initial response time") : Tr.Do("Resolve time")) + "\" style=\"color: " + color + ";\"><img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix() + "images/" + (!bool.Parse(td.Rows[0]["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain") + ".png\"/><b style=\"margin-right: 2px;\">" + (c < 0 ? "- " : "") + sla.Days * c + "d " + sla.Hours * c + "h " + sla.Minutes * c + "m</b><b style=\"font-weight: normal; font-size: 10px;\">(" + HttpUtility.HtmlEncode(td.Rows[0]["slaname"]) + ")</b></span>";
       }
       else
       {
        j.SLA = GetTicketSLAHtml(tid, (DateTime)td.Rows[0]["updated"]);
       }
      }

      //Age
      TimeSpan age = (DateTime)td.Rows[0]["date"] - DateTime.Now;
      // The creation date minus now is negative for past dates, but custom TimeSpan format strings
      // print no sign, so the age shows as positive parts such as "3d 4h 5m".
      j.Age = age.ToString("d'd 'h'h 'm'm'");

      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@p1", tid);
      // Subscribers are sorted by name. Only subscriptions whose agent has a user row are
      // returned.
      System.Data.DataTable subscribersdt = DB.ExecuteDataset(@"SELECT subscriberid, [type], htblusers.name,
                                                        htblusers.username, htblusers.userdomain, htblagents.userid FROM htblticketsubscribers INNER JOIN htblagents ON htblagents.agentid = htblticketsubscribers.agentid INNER JOIN 
                                                        htblusers ON htblusers.userid = htblagents.userid WHERE htblticketsubscribers.ticketid = @p1 ORDER BY name ASC", true, p);
      foreach (DataRow dr in subscribersdt.Rows)
      {
       j.Subscribers.Add(new string[] { dr["subscriberid"].ToString(), dr["type"].ToString(), dr["name"].ToString(), dr["username"].ToString(), dr["userdomain"].ToString(), dr["userid"].ToString() });
      }
      // Sent only for flagged tickets: "0|blue" when there is no flag date, otherwise days and
      // color, such as "5|orange".
      if (bool.Parse(td.Rows[0]["flagged"].ToString())) { j.Flag = td.Rows[0]["fld"].ToString() == "" ? "0|blue" : td.Rows[0]["fld"] + "|" + td.Rows[0]["flagcolor"]; }

      //Unsent notes
      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@p1", tid);
      // Distinct note IDs from history rows of status 2 with typeid 11, 12 or 30.
      System.Data.DataTable unsentnotes = DB.ExecuteDataset(@"SELECT DISTINCT noteid FROM htblhistory WHERE ticketid = @p1 AND status = 2 AND noteid IS NOT NULL AND (typeid = 11 OR typeid = 30 OR typeid = 12)", true, p);
      foreach (DataRow nnr in unsentnotes.Rows)
      {
       j.Unsentnotes.Add(int.Parse(nnr["noteid"].ToString()));
      }

      // Custom fields
      int tickettypeid = int.Parse(td.Rows[0]["tickettypeid"].ToString());
      // The custom field HTML for the ticket's type is rendered and added as one entry.
      j.Customfields.Add(RenderTicketCustomFields(tid, tickettypeid, true));

      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@p1", tid);
      // The newest htbloldticketdata row gives the "Last Edit By" footer for the description.
      System.Data.DataTable mostrecentdescriptionedit = DB.ExecuteDataset(@"SELECT TOP 1  htblusers.name, htbloldticketdata.changed
                                                                    FROM htblusers INNER JOIN htbloldticketdata ON htbloldticketdata.userid = htblusers.userid 
                                                                    WHERE htbloldticketdata.ticketid = @p1 ORDER BY htbloldticketdata.changed desc", true, p);
      if (mostrecentdescriptionedit.Rows.Count > 0)
      {
       string name = HttpUtility.HtmlEncode((string)mostrecentdescriptionedit.Rows[0]["name"]);
       DateTime dt = (DateTime)mostrecentdescriptionedit.Rows[0]["changed"];
       j.DescriptionEdit = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:") + " </b>" + name + " " + Tr.Do("on") + " " + dt.ToString(User.Current().DateTimeFormat) + "</div>";
      }

      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@ticketid", tid);
      // A notetype 1 note counts as an outside note when its author is not the requester, not an
      // agent and not among the CC users loaded above.
      System.Data.DataTable kats = DB.ExecuteDataset("SELECT htblnotes.noteid, htblnotes.userid, htblagents.agentid FROM htblnotes LEFT JOIN htblagents ON htblnotes.userid = htblagents.userid WHERE htblnotes.ticketid = @ticketid AND htblnotes.notetype = 1", p);
      foreach (DataRow drrr in kats.Rows)
      {
       if (drrr["userid"].ToString() != td.Rows[0]["fromuserid"].ToString() && drrr["agentid"].ToString() == "")
       {
        bool add = true;
        foreach (DataRow rrrr in cc.Rows)
        {
         if (rrrr["userid"].ToString() == drrr["userid"].ToString())
         {
          add = false;
          break;
         }
        }
        if (add)
         j.OutsideNotes.Add(drrr["noteid"].ToString());
       }
      }

      System.Data.DataTable recenttickets = new System.Data.DataTable();
      // A client viewing their own ticket gets all of their non-spam tickets. An agent gets the
      // requester's tickets, limited by the team SQL when AccessAllTickets is missing. Anyone else
      // gets an empty table.
      if (!User.Current().IsAgent() && td.Rows[0]["fromuserid"].ToString() == User.Current().UserID.ToString())
      {
       p = new IDbDataParameter[2];
       p[0] = DB.NewDBParameter("@p1", td.Rows[0]["fromuserid"]);
       p[1] = DB.NewDBParameter("@p2", context.Request["tid"]);
       recenttickets = DB.ExecuteDataset(@"SELECT ticketid, subject, ticketstateid, date FROM htblticket WHERE fromuserid = @p1 AND spam <> 1 ORDER by date DESC", true, p);
      }
      else if (User.Current().IsAgent())
      {
       List<IDbDataParameter> p2 = new List<IDbDataParameter>();
       bool limitedticketaccess = !User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets);
       string teamsql = "";
       string userid = User.Current().UserID.ToString();
       string agentid = User.Current().AgentID.ToString();
       object[] o;
       // currentindex is passed by reference to GetTeamLimitation. Judging by the casts, its
       // result holds the SQL fragment in o[0] and the matching parameter list in o[1].
       int currentindex = 2;

       o = GetTeamLimitation(ref currentindex, null);
       p2 = (List<IDbDataParameter>)o[1];
       teamsql = o[0].ToString();


       p2.Add(DB.NewDBParameter("@agentid", agentid));
       p2.Add(DB.NewDBParameter("@userid", userid));
       p2.Add(DB.NewDBParameter("@p1", td.Rows[0]["fromuserid"]));
       // The team fragment is added only for agents without AccessAllTickets, and the results are
       // sorted newest first.
       recenttickets = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.subject, htblticket.ticketstateid, htblticket.date FROM htblticket LEFT OUTER JOIN
                                                        htblticketteam ON htblticketteam.ticketid = htblticket.ticketid WHERE htblticket.fromuserid = @p1 AND htblticket.spam <> 1 " + (User.Current().IsAgent() ? limitedticketaccess ? teamsql : "" : "AND htblticket.fromuserid = @userid") + " ORDER by date DESC", true, p2.ToArray());
      }
      // ClientData stays unset when the requester is not in the client cache.
      GARTATRO.Models.Client cl = GARTATRO.Controllers.ClientController.GetCachedClient(int.Parse(td.Rows[0]["fromuserid"].ToString()));
      if (cl != null)
      {
       // "#" and ":" are removed from the name parts of the thumbnail URL. The raw display name is
       // still appended after &name=.
       string clurl = General.PathPrefix() + "thumbnail.aspx?user=";
       if (!string.IsNullOrEmpty(cl.Username) && !string.IsNullOrEmpty(cl.Userdomain)) // a user of no domain account (Add user, a mail) has them NULL
        clurl += cl.Username.Replace("#", "").Replace(":", "") + "&domain=" + cl.Userdomain.Replace("#", "").Replace(":", "") + "&size=32&name=" + cl.Name + GetUserImageVersion("" + cl.ClientID, cl.Userdomain ?? "", cl.Username ?? "");
       else
        clurl += cl.Name.Replace("#", "").Replace(":", "") + "&size=32&uid=" + cl.ClientID + "&name=" + cl.Name + GetUserImageVersion("" + cl.ClientID, "", "");
       // The last three values are the number of recent tickets, the date of the oldest one (last
       // row, because the order is descending) and the date of the newest (first row); with no
       // rows they are "0", "" and "".
       j.ClientData = new string[] { td.Rows[0]["fromuserid"].ToString(), HttpUtility.HtmlEncode(cl.Name ?? ""), HttpUtility.HtmlEncode(cl.Username ?? ""), HttpUtility.HtmlEncode(cl.Userdomain ?? ""), HttpUtility.HtmlEncode(cl.Email ?? ""), HttpUtility.HtmlEncode(cl.Address ?? ""), HttpUtility.HtmlEncode(cl.Company ?? ""), HttpUtility.HtmlEncode(cl.Department ?? ""), HttpUtility.HtmlEncode(cl.Telephone ?? ""), HttpUtility.HtmlEncode(cl.Mobile ?? ""), HttpUtility.HtmlEncode(cl.Info ?? ""), recenttickets.Rows.Count <= 0 ? "0" : "" + recenttickets.Rows.Count, recenttickets.Rows.Count <= 0 ? "" : ((DateTime)recenttickets.Rows[recenttickets.Rows.Count - 1]["date"]).ToString(User.Current().DateFormat + " HH:mm"), recenttickets.Rows.Count <= 0 ? "" : ((DateTime)recenttickets.Rows[0]["date"]).ToString(User.Current().DateFormat + " HH:mm"), clurl };
      }
      p = new IDbDataParameter[1];
      p[0] = DB.NewDBParameter("@ticketid", tid);
      // The total number of history rows for the ticket; the int cast expects COUNT to come back
      // as an Int32.
      j.HistoryCount = (int)DB.ExecuteScalar("SELECT COUNT(histid) FROM htblhistory WHERE ticketid = @ticketid", p);
     }

     // Runs on both paths, so a denied request still gets a JSON body carrying only Redirect.
     p0.Response.Write(j.GetJson ()); //Json
    }
    }
}
