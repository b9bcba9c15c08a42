/*
 * Handles the helpdesk SLA requests and also streams helpdesk attachment files. The SLA work
 * covers moving a ticket's deadline to an offset from now, applying a named custom SLA, clearing
 * an SLA, and recalculating deadlines for a table of tickets. The three Push...SLA handlers share
 * one pattern: read request fields, run the same per-ticket permission check, update htblticket,
 * add a history entry, and write a JsReturnObject as JSON whether or not an error occurred.
 * PushCustomSLAData hands each ticket to AlterSLADate, which walks a duration forward across the
 * business-hours row kept in application state. DoSlaRecalculations repeats that walk for a
 * prepared table of tickets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Data;
using System.IO;
using Rebex.Net;
using GARTATRO.Enums;
using System.Data.SqlClient;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using System.Web.Configuration;
using System.Security.Cryptography;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        

        #region Alter SLA

        /// <summary>
        /// Moves each selected ticket's deadline to the database's current time plus the requested
        /// day/hour/minute offset. Tickets whose resolvecalc flag is set get a new slaresolved; the
        /// others get a new slainitial. The permission loop runs to the end before the update loop
        /// starts.
        /// </summary>
        private static void PushAlterSLAData()
        {
            HttpContext context = HttpContext.Current;
            // The response is written through the Page handler, so this must run while a Page
            // handles the request.
            Page page = context.Handler as Page;
            JsReturnObject response = new JsReturnObject();

            try
            {
                // Each of the three fields must parse as an integer; a missing or non-numeric
                // value throws and comes back as the error message.
                int converterDay = int.Parse(context.Request["sladay"]);
                int converterHour = int.Parse(context.Request["slahour"]);
                int converterMin = int.Parse(context.Request["slaminute"]);
                // create object for all the ticket-values
                System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                // Only the dictionary keys are used, as ticket ids; the values are never read.
                Dictionary<string, string> chkvalues = ser.Deserialize<Dictionary<string, string>>(context.Request[Strings.UCaseFirst(Strings.UCaseFirst(Tr.Do("Alter", Tr.TranslationEncoding.None)))]);

                // testing of ticketid's
                StringBuilder rechterror = new StringBuilder();
                // chk turns false only when some ticket lacks edit rights; a failed SLA permission
                // check throws straight away instead.
                bool chk = true;
                if ((User.Current().UserDomain != "..") || User.Current().UserName.ToLower() != "unauthenticated")
                {
                    foreach (KeyValuePair<string, string> kp in chkvalues)
                    {
                        int ticketid = int.Parse(kp.Key);

                        string query = @"SELECT htblagentteam.webroleid FROM htblagentteam 
                                            JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                            WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                        // A row exists when the agent belongs to a team linked to this ticket with
                        // webroleid 2.
                        bool teamAlterRight = (DB.ExecuteDataset(query, DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);

                        string query2 = @"SELECT htblagentteam.webroleid FROM htblagentteam 
                                                         JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                                         WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                        // Same join without the webroleid filter, so any team membership linking
                        // the agent to the ticket counts.
                        bool AdminRight = (DB.ExecuteDataset(query2, DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);

                        // A ticket without edit rights is only recorded, so that all such tickets
                        // can be named in one message. An editable ticket fails the SLA check, and
                        // throws at once, unless the agent both has a team link and holds
                        // Permission.AlterSla, or has a webroleid 2 team link.
                        if (!Controllers.TicketController.HasEditRights(ticketid))
                        {
                            rechterror.Append("#" + ticketid + ", ");
                            chk = false;
                        }
                        else if ((AdminRight && User.Current().IsInRole(Permission.AlterSla)) == false)
                        {
                            if (teamAlterRight == false)
                            {
                                throw new CustomException("No permission to alter the sla.");
                            }

                        }
                    }
                }
                if (chk == false)
                {
                    // Example: tickets 12 and 15 fail, the builder holds "#12, #15, " and the
                    // trimmed message ends in "#12, #15".
                    throw new CustomException("You have no edit rights to ticket: " + rechterror.ToString().TrimEnd(new char[] { ',', ' ' }));
                }

                // Each ticket's flags are read on their own, so tickets in one request can have
                // different columns updated.
                foreach (KeyValuePair<string, string> kp in chkvalues)
                {
                    string chekquery = "SELECT slainitial, slaresolved, resolvecalc, GETDATE() AS datenow from htblticket WHERE ticketid = @p1";
                    // Rows[0] assumes the ticket exists; an unknown id throws, ends the loop and
                    // is returned as the error. The current time comes from the database in the
                    // same query.
                    DataRow row = DB.ExecuteDataset(chekquery, DB.NewDBParameter("@p1", kp.Key)).Rows[0];

                    // resolvecalc is a bit column whose string form is "True" or "False", which
                    // bool.Parse accepts.
                    if (bool.Parse(row["resolvecalc"].ToString()))
                    {
                        string updatequery = "UPDATE htblticket SET slaresolved = @p1 WHERE ticketid = @p2";
                        // Offset in minutes: 1 day, 2 hours and 30 minutes gives 30 + 120 + 1440 =
                        // 1590, so a read time of 10:00 yields 12:30 the next day.
                        DB.ExecuteNonQuery(updatequery, DB.NewDBParameter("@p1", ((DateTime)row["datenow"]).AddMinutes(converterMin + (converterHour * 60) + (converterDay * 24 * 60))),
                            DB.NewDBParameter("@p2", kp.Key));
                    }
                    else
                    {
                        string updatequery = "UPDATE htblticket SET slainitial = @p1 WHERE ticketid = @p2";
                        DB.ExecuteNonQuery(updatequery, DB.NewDBParameter("@p1", ((DateTime)row["datenow"]).AddMinutes(converterMin + (converterHour * 60) + (converterDay * 24 * 60))),
                        DB.NewDBParameter("@p2", kp.Key));
                    }

                    // The history entry stores the same computed deadline as its Action value.
                    Dictionary<GARTATRO.Enums.HistoryItem, object> history = new Dictionary<HistoryItem, object>
                                     {
                                         {GARTATRO.Enums.HistoryItem.AgentID, User.Current().AgentID},
                                         {GARTATRO.Enums.HistoryItem.Action, ((DateTime)row["datenow"]).AddMinutes(converterMin + (converterHour * 60) + (converterDay * 24 * 60))}, 
                                         {GARTATRO.Enums.HistoryItem.Status, 1}
                                     };
                    Controllers.HistoryController.InsertHistory(HistoryType.TicketSLAtimeincreased, int.Parse(kp.Key), history);
                }
            }
            catch (Exception ex)
            {
                // Every failure, the CustomException permission errors included, is logged and its
                // message returned in Emsg instead of surfacing as an HTTP error.
                ErrorLogging.LogToFile(ex);
                response.Error = true;
                response.Emsg = ex.Message;
            }

            // Placed after the try/catch so the caller gets JSON on success and on error alike.
            page.Response.Write(response.GetJson());
        }
     
        /// <summary>
        /// Applies a custom SLA to one ticket. hours acts as a mode switch: 0 counts the duration
        /// in calendar time while skipping configured days off, and any other value counts only
        /// time inside each day's business hours. Whether the ticket has a notetype 1 note decides
        /// the start date, the duration set and which columns get the result. When all seven days
        /// are marked off, nothing is written, not even history.
        /// </summary>
        private static void AlterSLADate(int ticketid, string slaname, int hours, int days, int hours2, int minutes, int days2, int hours3, int minutes2, bool checknownow)
        {
            // The businesshours row needs, per day, a start time column (sun..sat), an end time
            // column with suffix 2, and a day-off flag with suffix not.
            DataRow slasettings = (DataRow)HttpContext.Current.Application["businesshours"];
            bool alldaysoff = (bool.Parse(slasettings["sunnot"].ToString()) && bool.Parse(slasettings["monnot"].ToString()) && bool.Parse(slasettings["tuenot"].ToString()) &&
                               bool.Parse(slasettings["wednot"].ToString()) && bool.Parse(slasettings["thunot"].ToString()) && bool.Parse(slasettings["frinot"].ToString()) &&
                               bool.Parse(slasettings["satnot"].ToString()));

            // With every day off neither walk below could use up the duration and would loop
            // forever, so the whole update is skipped.
            if (alldaysoff == false)
            {
                // Oldest note of type 1, if any. When it exists, the second duration (days2,
                // hours3, minutes2) counts from that note's date; otherwise the first (days,
                // hours2, minutes) counts from the ticket's own date.
                string slaquery = "SELECT TOP 1 date from htblnotes WHERE notetype = 1 AND ticketid = @p1 ORDER BY date ASC";
                DataTable slatbl = DB.ExecuteDataset(slaquery, DB.NewDBParameter("@p1", ticketid));

                string scalar1 = "SELECT date, GETDATE() AS datenow FROM htblticket WHERE ticketid = @p1";
                DataRow ticketrow = DB.ExecuteDataset(scalar1, DB.NewDBParameter("@p1", ticketid)).Rows[0];

                if (hours == 0)
                {
                    DateTime startdate = DateTime.Parse("1900-01-01 00:00:00.000");
                    TimeSpan ts;

                    if (slatbl.Rows.Count != 0)
                        ts = (startdate.AddMinutes(minutes2 + (hours3 * 60) + (days2 * 24 * 60)) - DateTime.Parse("1900-01-01 00:00:00.000"));
                    else
                        ts = (startdate.AddMinutes(minutes + (hours2 * 60) + (days * 24 * 60)) - DateTime.Parse("1900-01-01 00:00:00.000"));

                    DateTime ticketdate;
                    // With checknownow the count starts at the database's current time instead of
                    // the note or ticket date.
                    if (checknownow == false)
                    {
                        if (slatbl.Rows.Count != 0)
                            ticketdate = (DateTime)slatbl.Rows[0]["date"];
                        else
                            ticketdate = (DateTime)ticketrow["date"];
                    }
                    else
                        ticketdate = (DateTime)ticketrow["datenow"];


                    DateTime date3 = ticketdate;
                    #region backup.otherhere
                    // Indexed by DayOfWeek, which runs from Sunday = 0 to Saturday = 6, the same
                    // order as the columns read here; true means the day is off.
                    bool[] notarray = { bool.Parse(slasettings["sunnot"].ToString()), bool.Parse(slasettings["monnot"].ToString()), bool.Parse(slasettings["tuenot"].ToString()),
                                          bool.Parse(slasettings["wednot"].ToString()), bool.Parse(slasettings["thunot"].ToString()), bool.Parse(slasettings["frinot"].ToString()),
                                          bool.Parse(slasettings["satnot"].ToString()) };

                    // A day off only moves the date. A working day uses up a full 24 hours if at
                    // least that much remains, otherwise the remainder is added and the walk ends.
                    // Example with Saturday and Sunday off, start Friday 10:00, duration 2 days 3
                    // hours: Friday leaves 27h and moves to Saturday, Saturday and Sunday are
                    // skipped, Monday leaves 3h and moves to Tuesday 10:00, and Tuesday adds 3h to
                    // reach Tuesday 13:00.
                    while (ts.Ticks > 0)
                    {
                        bool test = notarray[(int)date3.DayOfWeek];
                        if (test == true)
                        {
                            date3 = date3.AddDays(1);
                        }
                        else if (ts.TotalHours >= 24)
                        {
                            ts = ts.Add(new TimeSpan(-1, 0, 0, 0));
                            date3 = date3.AddDays(1);
                        }
                        else
                        {
                            date3 = date3.Add(ts);
                            ts = new TimeSpan(0, 0, 0, 0);
                        }

                    }
                    // Adding the remainder can land on a day off, so the deadline moves to the
                    // next working day at the same time of day.
                    while (notarray[(int)date3.DayOfWeek] == true)
                    {
                        date3 = date3.AddDays(1);
                    }
                    #endregion

                    // With a first note present, slainitial is stamped with the current time, the
                    // computed date becomes slaresolved and resolvecalc is set to 1.
                    if (slatbl.Rows.Count > 0)
                    {
                        string query = "UPDATE htblticket SET slainitial = GETDATE(), slaresolved = @p2, slaname = @p3, resolvecalc = 1, slabusiness = 0 WHERE ticketid = @id";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p2", date3), DB.NewDBParameter("@p3", slaname), DB.NewDBParameter("@id", ticketid));
                    }
                    else
                    {
                        // Without a note, the computed date becomes slainitial. slaresolved then
                        // holds the second duration as an offset from the base date, and
                        // resolvecalc is 0. DoSlaRecalculations turns slaresolvedX back into a
                        // duration by subtracting that same base date.
                        string query = "UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = 0, slabusiness = 0 WHERE ticketid = @id";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", date3), DB.NewDBParameter("@p2", DateTime.Parse("1900-01-01 00:00:00.000").AddMinutes(minutes2 + (hours3 * 60) + (days2 * 24 * 60))),
                            DB.NewDBParameter("@p3", slaname), DB.NewDBParameter("@id", ticketid));
                    }
                                
                }
                else
                {
                    // Business-hours mode, stored with slabusiness = 1; the duration and start
                    // date are chosen as in the calendar branch.
                    DateTime startdate = DateTime.Parse("1900-01-01 00:00:00.000");
                    TimeSpan ts;

                    if (slatbl.Rows.Count != 0)
                        ts = (startdate.AddMinutes(minutes2 + (hours3 * 60) + (days2 * 24 * 60)) - DateTime.Parse("1900-01-01 00:00:00.000"));
                    else
                        ts = (startdate.AddMinutes(minutes + (hours2 * 60) + (days * 24 * 60)) - DateTime.Parse("1900-01-01 00:00:00.000"));

                    DateTime ticketdate;
                    if (checknownow == false)
                    {
                        if (slatbl.Rows.Count != 0)
                            ticketdate = (DateTime)slatbl.Rows[0]["date"];
                        else
                            ticketdate = (DateTime)ticketrow["date"];
                    }
                    else
                        ticketdate = (DateTime)ticketrow["datenow"];



                    DateTime date3 = ticketdate;
                    // Each pass handles one day. On a working day, a time before opening is moved
                    // up to opening, and the span until that day's closing time is used up; any
                    // remainder carries to midnight of the next day. Example with hours 08:00 to
                    // 17:30, start Monday 17:00, 2 hours: Monday uses 30 minutes, Tuesday starts
                    // at 00:00, moves to 08:00, and the remaining 1h30 gives Tuesday 09:30.
                    while (ts.Ticks > 0)
                    {
                        // The switch covers all seven DayOfWeek values, so the default is always
                        // replaced; the strings are the column name prefixes read below.
                        string day = "mon";

                        switch (date3.DayOfWeek)
                        {
                            case DayOfWeek.Sunday:
                                day = "sun";
                                break;
                            case DayOfWeek.Monday:
                                day = "mon";
                                break;
                            case DayOfWeek.Tuesday:
                                day = "tue";
                                break;
                            case DayOfWeek.Wednesday:
                                day = "wed";
                                break;
                            case DayOfWeek.Thursday:
                                day = "thu";
                                break;
                            case DayOfWeek.Friday:
                                day = "fri";
                                break;
                            case DayOfWeek.Saturday:
                                day = "sat";
                                break;
                        }

                        // Only the hour and minute of these stored values are used.
                        DateTime bhoursstart = (DateTime)slasettings[day];
                        DateTime bhoursend = (DateTime)slasettings[day + "2"];

                        if (bool.Parse(slasettings[day + "not"].ToString()) == false)
                        {
                            if (date3.Hour < bhoursstart.Hour)
                            {
                                date3 = new DateTime(date3.Year, date3.Month, date3.Day, bhoursstart.Hour, (date3.Minute < bhoursstart.Minute ? bhoursstart.Minute : date3.Minute), 0);
                            }
                            else
                            {
                                date3 = new DateTime(date3.Year, date3.Month, date3.Day, date3.Hour, (date3.Hour == bhoursstart.Hour && date3.Minute < bhoursstart.Minute ? bhoursstart.Minute : date3.Minute), 0);

                            }
                            // Closing time on the same date as date3.
                            DateTime ticketendtime = new DateTime(date3.Year, date3.Month, date3.Day, bhoursend.Hour, bhoursend.Minute, 0);
                            // Starting at or after closing time uses none of this day.
                            if (date3 < ticketendtime)
                            {
                                TimeSpan converter = (ticketendtime - date3);
                                // The remaining duration fits before closing, so the deadline
                                // lands inside this day and the walk ends.
                                if (converter >= ts)
                                {
                                    date3 += ts;
                                    ts = new TimeSpan();
                                }
                                else
                                {
                                    ts -= converter;
                                }
                            }
                        }

                        // Advances only while time is left, so a deadline that fits into the
                        // current day keeps its exact time.
                        if (ts.Ticks > 0)
                        {
                            date3 = date3.AddDays(1);
                            date3 = new DateTime(date3.Year, date3.Month, date3.Day, 0, 0, 0);
                        }

                    }

                    // Same writes as in calendar mode, but with slabusiness = 1, which makes
                    // DoSlaRecalculations use the business-hours walk for this ticket.
                    if (slatbl.Rows.Count > 0)
                    {
                        string query = "UPDATE htblticket SET slainitial = GETDATE(), slaresolved = @p2, slaname = @p3, resolvecalc = 1, slabusiness = 1 WHERE ticketid = @id";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p2", date3), DB.NewDBParameter("@p3", slaname), DB.NewDBParameter("@id", ticketid));
                    }
                    else
                    {
                        string query = "UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = 0, slabusiness = 1 WHERE ticketid = @id";
                        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", date3), DB.NewDBParameter("@p2", DateTime.Parse("1900-01-01 00:00:00.000").AddMinutes(minutes2 + (hours3 * 60) + (days2 * 24 * 60))),
                            DB.NewDBParameter("@p3", slaname), DB.NewDBParameter("@id", ticketid));
                    }

                }

                // Runs after either branch and records the SLA name, which the caller has already
                // HTML-encoded.
                Dictionary<GARTATRO.Enums.HistoryItem, object> history = new Dictionary<HistoryItem, object>
                                     {
                                         {GARTATRO.Enums.HistoryItem.AgentID, User.Current().AgentID},
                                         {GARTATRO.Enums.HistoryItem.Action, slaname}, 
                                         {GARTATRO.Enums.HistoryItem.Status, 1}
                                     };
                Controllers.HistoryController.InsertHistory(HistoryType.CustomSLAadded, ticketid, history);
            }
        }


        /// <summary>
        /// Applies a named custom SLA to each ticket in the request, after the same permission
        /// checks as PushAlterSLAData. All fields are parsed up front: the mode switch hours, two
        /// day/hour/minute durations and the nowdate checkbox. One bad field therefore fails the
        /// request before any ticket is touched.
        /// </summary>
        private static void PushCustomSLAData()
        {
            HttpContext context = HttpContext.Current;
            Page page = context.Handler as Page;
            JsReturnObject response = new JsReturnObject();

            try
            {
                // Encoded before storage, so slaname and the history entry hold the HTML-escaped
                // text.
                string slaname = HttpUtility.HtmlEncode(context.Request["slaname"]);
                int hours = int.Parse(context.Request["hours"]);
                int days = int.Parse(context.Request["sladay1"]);
                int hours2 = int.Parse(context.Request["slahour1"]);
                int minutes = int.Parse(context.Request["slaminute1"]);
                int days2 = int.Parse(context.Request["sladay2"]);
                int hours3 = int.Parse(context.Request["slahour2"]);
                int minutes2 = int.Parse(context.Request["slaminute2"]);
                // A checked HTML checkbox posts "on"; a missing field or any other value means
                // false.
                bool checknownow = (context.Request["nowdate"] == "on");

                // create object for all the ticket-values
                System.Web.Script.Serialization.JavaScriptSerializer ser = new System.Web.Script.Serialization.JavaScriptSerializer();
                Dictionary<string, string> chkvalues = ser.Deserialize<Dictionary<string, string>>(context.Request[Tr.Do("Ok", Tr.TranslationEncoding.None)]);

                // testing of ticketid's
                StringBuilder rechterror = new StringBuilder();
                bool chk = true;
                if ((User.Current().UserDomain != "..") || User.Current().UserName.ToLower() != "unauthenticated")
                {
                    foreach (KeyValuePair<string, string> kp in chkvalues)
                    {
                        int ticketid = int.Parse(kp.Key);

                        
                        string query = @"SELECT htblagentteam.webroleid FROM htblagentteam 
                                            JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                            WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                        bool teamAlterRight = (DB.ExecuteDataset(query, DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);

                        string query2 = @"SELECT htblagentteam.webroleid FROM htblagentteam 
                                                         JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                                         WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                        bool AdminRight = (DB.ExecuteDataset(query2, DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);

                        // Same check order as in PushAlterSLAData: edit-right failures are
                        // collected, SLA permission failures throw at once.
                        if (!Controllers.TicketController.HasEditRights(ticketid))
                        {
                            rechterror.Append("#" + ticketid + ", ");
                            chk = false;
                        }
                        else if ((AdminRight && User.Current().IsInRole(Permission.AlterSla)) == false)
                        {
                            if (teamAlterRight == false)
                            {
                                throw new CustomException("No permission to alter the sla.");
                            }

                        }
                    }
                }
                if (chk == false)
                {
                    throw new CustomException("You have no edit rights to ticket: " + rechterror.ToString().TrimEnd(new char[] { ',', ' ' }));
                }

                foreach (KeyValuePair<string, string> kp in chkvalues)
                {
                    // Tickets are handled one at a time; an exception from one stops the rest and
                    // is returned as the error.
                    AlterSLADate(int.Parse(kp.Key), slaname, hours, days, hours2, minutes, days2, hours3, minutes2, checknownow);
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                response.Error = true;
                response.Emsg = ex.Message;
            }

            page.Response.Write(response.GetJson());
        }
        #endregion



        #region attachments

        
        /// <summary>
        /// Streams a helpdesk file named by fileuid as a download, offering the stored attachment
        /// name as the file name. Any failure, from a missing field to a missing file, ends in an
        /// empty 404 response rather than an error message.
        /// </summary>
        private static void PushAttachmentRequest()
        {
            HttpContext context = HttpContext.Current;

                try
                { // send attachment
                   
                    // A missing fileuid makes Trim throw, which the outer catch turns into a 404.
                    string uid = context.Request["fileuid"].Trim();

                    object fileNameObj;
                    try
                    {
                        string query = @"SELECT TOP 1 htblfooterattachements.filename FROM htblfiles INNER JOIN
                                            htblfooterattachements ON htblfiles.fileid = htblfooterattachements.fileid
                                            WHERE (htblfiles.uid = @p2) AND (htblfooterattachements.userid = @p1)";
                        // The name tied to the current user is tried first, then one with no user,
                        // and the uid itself is the last fallback. A failed lookup also falls back
                        // to the uid, so the name never blocks the download.
                        fileNameObj = DB.ExecuteScalar(query, true, DB.NewDBParameter("@p1", User.Current().UserID), DB.NewDBParameter("@p2", uid));

                        if (fileNameObj == null)
                        {
                            query = @"SELECT TOP 1 htblfooterattachements.filename FROM htblfiles INNER JOIN
                                            htblfooterattachements ON htblfiles.fileid = htblfooterattachements.fileid
                                            WHERE (htblfiles.uid = @p2) AND (htblfooterattachements.userid IS NULL)";
                            fileNameObj = DB.ExecuteScalar(query, true, DB.NewDBParameter("@p2", uid));
                        }

                        if (fileNameObj == null)
                        {
                            fileNameObj = uid;
                        }
                    }
                    catch
                    {
                        fileNameObj = uid;
                    }

                    // A uid that includes any directory part is refused, so the file opened below
                    // lies directly in the helpdesk files folder.
                    if (Path.GetFileName(uid) != uid)
                    {
                        throw new CustomException("file not found on fileserver...");
                    }

                    string location = FolderMethods.GetPath(LSFolder.HelpdeskFiles);
                    // The trailing backslash is trimmed first so that the join gives exactly one
                    // separator.
                    string fileLoc = location.TrimEnd(new char[] { '\\' }) + "\\" + uid; //pad naar file
                    
                    // does the file exist ???
                    if (!File.Exists(fileLoc))
                    {
                        throw new CustomException("file not found on fileserver...");
                    }

                    context.Response.Clear();
                    // The looked-up name appears only in this header; the file read from disk is
                    // always the uid.
                    context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + fileNameObj + "\"");
                    context.Response.ContentType = "application/octet-stream";

                    // TransmitFile sends the file from disk without loading it into memory first.
                    context.Response.TransmitFile(fileLoc);
                    context.Response.Flush();
                }
                catch
                {
                    // Clear discards headers already added, so the 404 carries no attachment
                    // header.
                    context.Response.Clear();
                    context.Response.StatusCode = 404;
                    context.Response.End();
                }
        }
        #endregion


        /// <summary>
        /// Recaluculates the current sla timer to the time right now. If a ticket has an sla at the moment it will be recalculated.
        /// </summary>
        /// <param name="vTickets">The list of the tickets.</param>
        internal static void DoSlaRecalculations(DataTable vTickets)
        {
            // Each row of vTickets must supply ticketid, slabusiness, notedate and slaresolvedX.
            // slaresolvedX holds the duration as an offset from the base date, and notedate is
            // where counting starts; the result is written back with resolvecalc = 1. With every
            // day off the walks could not finish, so no row is touched.
            DataRow slasettings = (DataRow)HttpContext.Current.Application["businesshours"];
            bool alldaysoff = (bool.Parse(slasettings["sunnot"].ToString()) && bool.Parse(slasettings["monnot"].ToString()) && bool.Parse(slasettings["tuenot"].ToString()) &&
                               bool.Parse(slasettings["wednot"].ToString()) && bool.Parse(slasettings["thunot"].ToString()) && bool.Parse(slasettings["frinot"].ToString()) &&
                               bool.Parse(slasettings["satnot"].ToString()));

            if (alldaysoff == false)
            {
                foreach (DataRow row in vTickets.Rows)
                {
                    // space for the new date
                    DateTime newSlaResolveDate = DateTime.Parse("1900-01-01 00:00:00.000");

                    // calc automatic sla
                    if (!(bool)row["slabusiness"])
                    {
                        // Calendar mode, the same walk as in AlterSLADate: days off are skipped,
                        // 24 hours are used per working day, and the remainder is added on the
                        // last day.
                        TimeSpan ts = (DateTime)row["slaresolvedX"] - DateTime.Parse("1900-01-01 00:00:00.000");
                        DateTime date3 = (DateTime)row["notedate"];
                        bool[] notarray = { bool.Parse(slasettings["sunnot"].ToString()), bool.Parse(slasettings["monnot"].ToString()), bool.Parse(slasettings["tuenot"].ToString()),
                                  bool.Parse(slasettings["wednot"].ToString()), bool.Parse(slasettings["thunot"].ToString()), bool.Parse(slasettings["frinot"].ToString()),
                                  bool.Parse(slasettings["satnot"].ToString()) };

                        while (ts.Ticks > 0)
                        {
                            bool test = notarray[(int)date3.DayOfWeek];
                            if (test == true)
                            {
                                date3 = date3.AddDays(1);
                            }
                            else if (ts.TotalHours >= 24)
                            {
                                ts = ts.Add(new TimeSpan(-1, 0, 0, 0));
                                date3 = date3.AddDays(1);
                            }
                            else
                            {
                                date3 = date3.Add(ts);
                                ts = new TimeSpan(0, 0, 0, 0);
                            }

                        }
                        while (notarray[(int)date3.DayOfWeek] == true)
                        {
                            date3 = date3.AddDays(1);
                        }

                        newSlaResolveDate = date3;
                    }
                    else   // calculate custom sla
                    {
                        // If slaresolvedX cannot be cast, for instance when it is DBNull, the base
                        // date is kept and the duration is zero.
                        DateTime slatbl = DateTime.Parse("1900-01-01 00:00:00.000");
                        try
                        {
                            slatbl = (DateTime)row["slaresolvedX"];
                        }
                        catch
                        {
                        }

                        TimeSpan ts = slatbl - DateTime.Parse("1900-01-01 00:00:00.000");

                        DateTime date3 = (DateTime)row["notedate"];

                        // A zero duration sets the deadline to the database's current time instead
                        // of walking.
                        if (ts.Ticks == 0)
                        {
                            newSlaResolveDate = (DateTime)DB.ExecuteScalar("SELECT GETDATE()");
                        }
                        else
                        {
                            while (ts.Ticks > 0)
                            {
                                string day = "mon";

                                switch (date3.DayOfWeek)
                                {
                                    case DayOfWeek.Sunday:
                                        day = "sun";
                                        break;
                                    case DayOfWeek.Monday:
                                        day = "mon";
                                        break;
                                    case DayOfWeek.Tuesday:
                                        day = "tue";
                                        break;
                                    case DayOfWeek.Wednesday:
                                        day = "wed";
                                        break;
                                    case DayOfWeek.Thursday:
                                        day = "thu";
                                        break;
                                    case DayOfWeek.Friday:
                                        day = "fri";
                                        break;
                                    case DayOfWeek.Saturday:
                                        day = "sat";
                                        break;
                                }

                                DateTime bhoursstart = (DateTime)slasettings[day];
                                DateTime bhoursend = (DateTime)slasettings[day + "2"];

                                if (bool.Parse(slasettings[day + "not"].ToString()) == false)
                                {
                                    if (date3.Hour < bhoursstart.Hour)
                                    {
                                        date3 = new DateTime(date3.Year, date3.Month, date3.Day, bhoursstart.Hour, (date3.Minute < bhoursstart.Minute ? bhoursstart.Minute : date3.Minute), 0);
                                    }
                                    else
                                    {
                                        date3 = new DateTime(date3.Year, date3.Month, date3.Day, date3.Hour, (date3.Hour == bhoursstart.Hour && date3.Minute < bhoursstart.Minute ? bhoursstart.Minute : date3.Minute), 0);

                                    }
                                    DateTime ticketendtime = new DateTime(date3.Year, date3.Month, date3.Day, bhoursend.Hour, bhoursend.Minute, 0);
                                    if (date3 < ticketendtime)
                                    {
                                        TimeSpan converter = (ticketendtime - date3);
                                        if (converter >= ts)
                                        {
                                            date3 += ts;
                                            ts = new TimeSpan();
                                        }
                                        else
                                        {
                                            ts -= converter;
                                        }
                                    }
                                }

                                // Recorded before the move to the next midnight, which here
                                // happens on every pass, so the final value is the point where the
                                // duration ran out and not the following day.
                                newSlaResolveDate = date3;

                                date3 = date3.AddDays(1);
                                date3 = new DateTime(date3.Year, date3.Month, date3.Day, 0, 0, 0);

                            }
                        }
                    }

                    // update the sla resolve date
                    string query = "UPDATE htblticket SET slaresolved = @p1, resolvecalc = 1 WHERE ticketid = @p2";
                    // Runs for every row; a row with a zero custom duration gets the current time
                    // as its deadline.
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", newSlaResolveDate), DB.NewDBParameter("@p2", row["ticketid"]));
                }
            }
        }






        /// <summary>
        /// Clears the SLA from each ticket in the pipe-separated ticks field, after requiring an
        /// agent and running the same per-ticket checks as the other SLA handlers.
        /// </summary>
        private static void PushRemoveSLAData()
        {
            HttpContext context = HttpContext.Current;
            Page page = context.Handler as Page;
            JsReturnObject response = new JsReturnObject();

            try
            {
                // create object for all the ticket-values
                string ticketidString = context.Request["ticks"];
                // Example: "12|15" gives [12, 15]; an empty or non-numeric part throws and is
                // reported as the error.
                List<int> ticketids = ticketidString.Split(new char[] { '|' }).Select(int.Parse).ToList();

                // Checked after parsing, so a malformed list reports its parse error before the
                // agent check.
                if (User.Current().IsAgent() == false)
                {
                    throw new CustomException("No permission to adjust SLA.");
                }

                // testing of ticketid's
                StringBuilder rechterror = new StringBuilder();
                bool chk = true;
                if ((User.Current().UserDomain != "..") || User.Current().UserName.ToLower() != "unauthenticated")
                {
                    foreach (int ticketid in ticketids)
                    {
                        string query = @"SELECT htblagentteam.webroleid FROM htblagentteam 
                                            JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                            WHERE htblagentteam.webroleid = 2 AND htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                        bool teamAlterRight = (DB.ExecuteDataset(query, DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);

                        string query2 = @"SELECT htblagentteam.webroleid FROM htblagentteam 
                                                         JOIN htblticketteam On htblticketteam.teamid = htblagentteam.teamid 
                                                         WHERE htblagentteam.agentid = @p2 AND htblticketteam.ticketid = @p3";
                        bool AdminRight = (DB.ExecuteDataset(query2, DB.NewDBParameter("@p3", ticketid), DB.NewDBParameter("@p2", User.Current().AgentID)).Rows.Count > 0);


                        if (!Controllers.TicketController.HasEditRights(ticketid))
                        {
                            rechterror.Append("#" + ticketid + ", ");
                            chk = false;
                        }
                        else if ((AdminRight && User.Current().IsInRole(Permission.AlterSla)) == false)
                        {
                            if (teamAlterRight == false)
                            {
                                throw new CustomException("No permission to alter the sla.");
                            }
                        }
                    }
                }
                if (chk == false)
                {
                    throw new CustomException("You have no edit rights to ticket: " + rechterror.ToString().TrimEnd(new char[] { ',', ' ' }));
                }

                foreach (int ticketid in ticketids)
                {
                    // Both deadlines become NULL and the name empty; slabusiness keeps its value.
                    string query = "UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = 0 WHERE ticketid = @px";
                    DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", DBNull.Value), DB.NewDBParameter("@p2", DBNull.Value), DB.NewDBParameter("@p3", ""), DB.NewDBParameter("@px", ticketid));

                    Dictionary<GARTATRO.Enums.HistoryItem, object> history = new Dictionary<HistoryItem, object>
                                     {
                                         {GARTATRO.Enums.HistoryItem.AgentID, User.Current().AgentID}, 
                                         {GARTATRO.Enums.HistoryItem.Status, 1}
                                     };
                    // Unlike the other SLA entries, a removal stores no Action value.
                    Controllers.HistoryController.InsertHistory((HistoryType.SLARemoved), ticketid, history);
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex);
                response.Error = true;
                response.Emsg = ex.Message;
            }

            page.Response.Write(response.GetJson());
        }
    }
}
