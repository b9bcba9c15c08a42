/*
 * Works out SLA deadlines for helpdesk tickets, rewrites note HTML with ticket links and a
 * collapsible quoted-mail block, and stores a ticket filter tab built from request values. CalcSLA
 * picks the first enabled SLA that matches each event row. It then walks the SLA duration forward
 * over either whole working days or per-day business hours, and writes the deadlines back to the
 * row and to htblticket. GetMinutesBetween counts business minutes using the same per-day
 * businesshours columns. FormatExpandableNote runs the two AddTicketLink overloads, which share
 * one link counter by ref, and caches its mail regex list in application state.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Web.Script.Serialization;
using System.Text.RegularExpressions;
using System.Linq;
using HtmlAgilityPack;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// For each event row, computes slainitial, slaresolved and slaname and saves them to
        /// htblticket. When active is true, the countdown starts from the database's current time;
        /// otherwise it starts from the first qualifying note's date or the event's own date. Rows
        /// are changed in place, so callers see the new values in the same DataTable.
        /// </summary>
        internal static void CalcSLA(DataTable events, bool active)
        {
            // Application-wide row of opening hours: columns "mon".."sun" hold the start time,
            // "mon2".."sun2" the end time, and "monnot".."sunnot" flag the day as not working.
            DataRow businesshours = (DataRow)HttpContext.Current.Application["businesshours"];

            // Nothing is computed when all seven days are flagged not working. This also keeps the
            // day-skipping loops below from running forever.
            if (!(Boolean.Parse(businesshours["sunnot"].ToString()) && Boolean.Parse(businesshours["monnot"].ToString()) && Boolean.Parse(businesshours["tuenot"].ToString()) && 
                Boolean.Parse(businesshours["wednot"].ToString()) && Boolean.Parse(businesshours["thunot"].ToString()) && Boolean.Parse(businesshours["frinot"].ToString()) && 
                Boolean.Parse(businesshours["satnot"].ToString())))
            {
                foreach (DataRow ev in events.Rows)
                {
                    // Rows whose ticketstateid is "1" keep their current SLA values.
                    if (ev["ticketstateid"].ToString() != "1")
                    {
                        // Each LEFT JOIN with "OR ... IS NULL" lets an SLA with no rows in that
                        // criteria table match any ticket. An SLA that has criteria rows must
                        // match one of them. Company and department are compared with LIKE, using
                        // the ticket's value as the pattern. TOP 1 with ORDER BY sortorder keeps
                        // only the lowest-sortorder enabled match.
                        string age1 = "SELECT TOP 1 htblsla.slaid, htblsla.name, htblsla.hours, htblsla.initial, htblsla.resolved, GETDATE() AS datenow                                   \r\n" +
                                        "                                        FROM htblsla \r\n" +
                                        "                                        LEFT JOIN htblslatickettypes ON htblsla.slaid = htblslatickettypes.slaid \r\n" +
                                        "                                        LEFT JOIN htblsladepartments ON htblsla.slaid = htblsladepartments.slaid \r\n" +
                                        "                                        LEFT JOIN htblslacompanies ON htblsla.slaid = htblslacompanies.slaid \r\n" +
                                        "                                        LEFT JOIN htblslausers ON htblsla.slaid = htblslausers.slaid \r\n" +
                                        "                                        LEFT JOIN htblslapriorities ON htblsla.slaid = htblslapriorities.slaid \r\n" +
                                        "                                        LEFT JOIN htblslasource ON htblsla.slaid = htblslasource.slaid \r\n" +
                                        "                                        WHERE (htblslasource.sourceid = @p1 OR htblslasource.sourceid IS NULL) AND (htblslapriorities.priority = @p2 OR htblslapriorities.priority IS NULL) AND \r\n" +
                                        "                                        (htblslausers.userid = @p3 OR htblslausers.userid IS NULL) AND (htblslacompanies.company LIKE @p4 OR htblslacompanies.company IS NULL) AND \r\n" +
                                        "                                        (htblsladepartments.department LIKE @p5 OR htblsladepartments.department IS NULL) AND (htblslatickettypes.tickettypeid = @p6 OR htblslatickettypes.tickettypeid IS NULL)\r\n" +
                                        "                                        AND htblsla.enabled = 1 ORDER BY sortorder ASC";

                        // Parameters are bound by name, so their order in the array does not need
                        // to follow the SQL text.
                        IDbDataParameter[] parameter = new IDbDataParameter[6];
                        parameter[0] = DB.NewDBParameter("@p1", ev["sourceid"]);
                        parameter[1] = DB.NewDBParameter("@p2", ev["priority"]);
                        parameter[2] = DB.NewDBParameter("@p3", ev["fromuserid"]);
                        parameter[3] = DB.NewDBParameter("@p4", ev["company"]);
                        parameter[4] = DB.NewDBParameter("@p5", ev["department"]);
                        parameter[5] = DB.NewDBParameter("@p6", ev["tickettypeid"]);

                        DataTable dt1 = DB.ExecuteDataset(age1, parameter);

                        // Looks for a note of notetype 1 written by someone other than the
                        // ticket's fromuserid. Whether such a note exists chooses which deadline
                        // is computed: resolved if it exists, initial if not.
                        string age2 = "SELECT TOP 1 htblnotes.date FROM htblnotes JOIN htblticket ON htblnotes.ticketid = htblticket.ticketid AND \r\n" +
                                            "                            htblnotes.userid <> htblticket.fromuserid WHERE (htblnotes.notetype = 1) AND htblnotes.ticketid = @p1";
                        IDbDataParameter[] parameter2 = { DB.NewDBParameter("@p1", ev["ticketid"]) };
                        DataTable dt2 = DB.ExecuteDataset(age2, parameter2);

                        // A ticket with no matching SLA is skipped, leaving its row and database
                        // values unchanged.
                        if (dt1.Rows.Count > 0)
                        {
                            DateTime initialdate;
                            TimeSpan suma;

                            // The SLA's initial and resolved columns store a duration as a
                            // datetime counted from 1900-01-01. For example, 1900-01-02 04:00
                            // gives a duration of 28 hours.
                            suma = (dt2.Rows.Count == 0 ? (DateTime)dt1.Rows[0]["initial"] : (DateTime)dt1.Rows[0]["resolved"]) - DateTime.Parse("1900-01-01 00:00:00.000");
                            initialdate = (active ? (DateTime)dt1.Rows[0]["datenow"] : (dt2.Rows.Count == 0 ? (DateTime)ev["date"] : (DateTime)dt2.Rows[0]["date"]));

                            // An SLA whose hours value is "0" counts calendar time and skips only
                            // non-working days. Any other value counts only the business hours of
                            // each day.
                            if (dt1.Rows[0]["hours"].ToString() == "0")
                            {
                                // Indexed by (int)DayOfWeek, so index 0 is Sunday, matching the
                                // order of the columns read here.
                                bool[] isNotWorkingList = new bool[7] { Boolean.Parse(businesshours["sunnot"].ToString()), Boolean.Parse(businesshours["monnot"].ToString()),
                                                                Boolean.Parse(businesshours["tuenot"].ToString()), Boolean.Parse(businesshours["wednot"].ToString()),
                                                                Boolean.Parse(businesshours["thunot"].ToString()), Boolean.Parse(businesshours["frinot"].ToString()),
                                                                Boolean.Parse(businesshours["satnot"].ToString())};
                                // False until the first day has been handled. It makes only the
                                // first non-working day jump to the end of that day; later
                                // non-working days move forward a full day.
                                bool initial = false;

                                // Example with Saturday and Sunday off and a 30-hour duration
                                // starting Friday 10:00. Friday takes 24 hours, leaving 6, and
                                // moves to Saturday 10:00. Saturday and Sunday each move one day.
                                // Monday adds the remaining 6 hours, ending Monday 16:00.
                                while (suma.Ticks > 0)
                                {
                                    if (isNotWorkingList[(int)(initialdate.DayOfWeek)])
                                    {
                                        if (!initial)
                                        {
                                            // Moves to General.EndOfDay of the current date plus
                                            // two seconds. The next check then sees a later day
                                            // instead of repeating the same date.
                                            initialdate = initialdate.AddMinutes((General.EndOfDay(initialdate) - initialdate).TotalMinutes).AddSeconds(2);
                                            initial = true;
                                        }
                                        else
                                        {
                                            initialdate = initialdate.AddDays(1);
                                        }
                                    }
                                    else
                                    {
                                        // Whole days are taken in 24-hour steps so each new date
                                        // gets its own working-day check. The remainder is added
                                        // in one step.
                                        if (suma.TotalHours >= 24)
                                        {
                                            suma = suma.Add(new TimeSpan(-1, 0, 0, 0));
                                            initialdate = initialdate.AddDays(1);
                                        }
                                        else
                                        {
                                            initialdate += suma;
                                            suma = new TimeSpan(0, 0, 0, 0);
                                        }
                                        initial = true;
                                    }
                                }

                                // If the deadline lands on a non-working day, it moves forward
                                // whole days while keeping the time of day.
                                while (isNotWorkingList[(int)(initialdate.DayOfWeek)])
                                    initialdate = initialdate.AddDays(1);

                                // When a qualifying note exists, only the resolved deadline is
                                // computed and slainitial gets the database's current time.
                                // Otherwise slainitial is computed and slaresolved gets the SLA's
                                // raw resolved value, which is still counted from 1900-01-01.
                                if (dt2.Rows.Count > 0)
                                {
                                    ev["slaresolved"] = initialdate;
                                    ev["slainitial"] = (DateTime)dt1.Rows[0]["datenow"];
                                }
                                else
                                {
                                    ev["slainitial"] = initialdate;    
                                    ev["slaresolved"] = (DateTime)dt1.Rows[0]["resolved"];
                                }
                            }
                            else
                            {
                                string day;

                                // Each pass handles one calendar day. It clamps the start to that
                                // day's opening time, uses up the time until closing, and moves to
                                // the next midnight while time remains.
                                while (suma.Ticks > 0)
                                {
                                    // Monday is the default because every other weekday is set by
                                    // the switch.
                                    day = "mon";

                                    switch (initialdate.DayOfWeek)
                                    {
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
                                        case DayOfWeek.Sunday:
                                            day = "sun";
                                            break;
                                    }

                                    DateTime beginTime = (DateTime)businesshours[day];
                                    DateTime endTime = (DateTime)businesshours[day + "2"];

                                    if (!(Boolean)businesshours[day + "not"])
                                    {
                                        // Raises the start to the opening time, dropping seconds.
                                        // With opening at 09:30: 08:15 becomes 09:30, 09:10
                                        // becomes 09:30, and 10:05 stays 10:05.
                                        int hour = (initialdate.Hour < beginTime.Hour) ? beginTime.Hour : initialdate.Hour;
                                        int minute = (initialdate.Hour < beginTime.Hour) ? beginTime.Minute : (initialdate.Hour == beginTime.Hour && initialdate.Minute < beginTime.Minute) ? beginTime.Minute : initialdate.Minute;

                                        initialdate = new DateTime(initialdate.Year, initialdate.Month, initialdate.Day, hour, minute, 0);

                                        DateTime endOfDay = new DateTime(initialdate.Year, initialdate.Month, initialdate.Day, endTime.Hour, endTime.Minute, 0);

                                        // A start at or after closing time adds nothing on this
                                        // day; the remaining duration carries over to the next
                                        // day.
                                        if (initialdate < endOfDay)
                                        {
                                            TimeSpan ddif = endOfDay - initialdate;

                                            // Example with 09:00–17:00 hours and 10 hours starting
                                            // Monday 15:00. Monday gives 2 hours, leaving 8.
                                            // Tuesday starts at 00:00, is clamped to 09:00, and
                                            // its 8 hours cover the rest exactly, so the deadline
                                            // is Tuesday 17:00.
                                            if (ddif >= suma)
                                            {
                                                initialdate = initialdate + suma;
                                                suma = new TimeSpan(0);
                                            }
                                            else
                                            {
                                                suma -= ddif;
                                            }
                                        }
                                    }
                                    // The date only advances while time remains, so a deadline
                                    // that is met stays on the current day.
                                    if (suma.Ticks > 0)
                                    {
                                        initialdate = initialdate.AddDays(1);
                                        initialdate = new DateTime(initialdate.Year, initialdate.Month, initialdate.Day, 0, 0, 0);
                                    }
                                }

                                // Same choice as the calendar branch: a qualifying note means the
                                // resolved deadline was computed, otherwise the initial one.
                                if (dt2.Rows.Count > 0)
                                {
                                    ev["slaresolved"] = initialdate;
                                    ev["slainitial"] = (DateTime)dt1.Rows[0]["datenow"];
                                }
                                else
                                {
                                    ev["slainitial"] = initialdate;   
                                    ev["slaresolved"] = (DateTime)dt1.Rows[0]["resolved"];
                                }
                            }

                            ev["slaname"] = dt1.Rows[0]["name"];

                            string age3 = "UPDATE htblticket SET slainitial = @p1, slaresolved = @p2, slaname = @p3, resolvecalc = @p5, slabusiness = @p4 WHERE ticketid = @px";
                            IDbDataParameter[] parameter3 = new IDbDataParameter[6];
                            // DBNull converts to an empty string, so an unset deadline is saved as
                            // 1900-01-01 instead.
                            parameter3[0] = DB.NewDBParameter("@p1", ev["slainitial"].ToString() == "" ? DateTime.Parse("1900-01-01 00:00:00.000") : ev["slainitial"]);
                            parameter3[1] = DB.NewDBParameter("@p2", ev["slaresolved"].ToString() == "" ? DateTime.Parse("1900-01-01 00:00:00.000") : ev["slaresolved"]);
                            parameter3[2] = DB.NewDBParameter("@p3", ev["slaname"]);
                            // slabusiness records which branch ran: 0 for calendar time, 1 for
                            // business hours. resolvecalc is 1 when the resolved deadline was the
                            // one computed.
                            parameter3[3] = DB.NewDBParameter("@p4", dt1.Rows[0]["hours"].ToString() == "0" ? 0 : 1);
                            parameter3[4] = DB.NewDBParameter("@px", ev["ticketid"]);
                            parameter3[5] = DB.NewDBParameter("@p5", dt2.Rows.Count > 0 ? 1 : 0);

                            DB.ExecuteNonQuery(age3, parameter3);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the business minutes between two moments, summed day by day from startDate's
        /// date to endDate's date. Non-working days add nothing, and seconds are dropped on both
        /// ends. Example with 09:00–17:00 hours, from Monday 16:00 to Tuesday 10:30: Monday gives
        /// 60 minutes and Tuesday gives 90, for 150 in total.
        /// </summary>
        internal static double GetMinutesBetween(DateTime startDate, DateTime endDate, DataRow businesshours)
        {
            string day;
            double elapsedMinutes = 0;

            while (startDate < endDate)
            {
                day = "mon";

                switch (startDate.DayOfWeek)
                {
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
                    case DayOfWeek.Sunday:
                        day = "sun";
                        break;
                }

                DateTime beginTime = (DateTime)businesshours[day];
                DateTime endTime = (DateTime)businesshours[day + "2"];

                // On a non-working day nothing is added, and the loop still moves on to the next
                // midnight.
                if (!Boolean.Parse(businesshours[day + "not"].ToString()))
                {
                    // Clamps the start to the opening time in the same way as in CalcSLA.
                    if (startDate.Hour < beginTime.Hour)
                        startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, beginTime.Hour, beginTime.Minute, 0);
                    else
                        startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, startDate.Hour, (startDate.Hour == beginTime.Hour && startDate.Minute < beginTime.Minute) ? beginTime.Minute : startDate.Minute, 0);

                    // Only on endDate's own date is the closing time lowered to endDate. An end
                    // after closing leaves the normal closing time in place.
                    if (startDate.Year == endDate.Year && startDate.Month == endDate.Month && startDate.Day == endDate.Day)
                    {
                        if (endDate.Hour < endTime.Hour)
                            endTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, endDate.Hour, endDate.Minute, 0);
                        else
                            endTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, endTime.Hour, (endDate.Hour == endTime.Hour && endDate.Minute < endTime.Minute) ? endDate.Minute : endTime.Minute, 0);
                    }

                    TimeSpan dif = new DateTime(startDate.Year, startDate.Month, startDate.Day, endTime.Hour, endTime.Minute, 0) - startDate;
                    // A negative span, such as a start after closing or an end before opening,
                    // adds nothing.
                    if (dif.Ticks > 0)
                        elapsedMinutes = elapsedMinutes + dif.TotalMinutes;
                }

                // Moves to the next midnight, so every later day is clamped to its opening time.
                startDate = startDate.AddDays(1);
                startDate = new DateTime(startDate.Year, startDate.Month, startDate.Day, 0, 0, 0);
            }

            return elapsedMinutes;
        }

        /// <summary>
        /// Returns the note with ticket links added when the autoticketlink setting is on. Unless
        /// chat is true, it also wraps the first recognised quoted-mail header and everything after
        /// it in a collapsible block.
        /// </summary>
        internal static string FormatExpandableNote(string note, bool chat)
        {
            List<string> mailRecognitions = new List<string>();
            HttpContext cont = HttpContext.Current;

            // Reads the autoticketlink flag from the first row of the hdsetup table held in
            // application state.
            if (Utils.FixDbNull<bool>(((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["autoticketlink"]))
            {
                HtmlDocument htmlNote = new HtmlDocument();
                htmlNote.LoadHtml(note);

                // One counter is shared by the whole tree walk, so the limit of about 200 links
                // applies to the note as a whole.
                int linkCounter = 0;
                AddTicketLink(htmlNote.DocumentNode, ref linkCounter);

                note = htmlNote.DocumentNode.InnerHtml;
            }
            
            if (chat == false)
            {
                // The regex list is built once and kept in application state. A copy is read so
                // this call's list is separate from the stored one.
                if (cont.Application["filtermailregex"] != null )
                    mailRecognitions = new List<string>(((List<string>)cont.Application["filtermailregex"]));
                else
                {
                    // The e-mail prefix is inserted into one pattern unescaped, so any regex
                    // characters in it act as part of the pattern.
                    string eprefix = DB.ExecuteScalar("SELECT TOP 1 emailprefix FROM htblemailsetup", new IDbDataParameter[0] { }).ToString();
                    DataTable accounts = DB.ExecuteDataset("SELECT displayname FROM htblemailaccounts", new IDbDataParameter[0] { });

                    mailRecognitions.Add("<hr(\\n|.)*?>");
                    mailRecognitions.Add("From:\\s[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}(\\n|.)*Date:\\s\\w\\w\\w, \\d\\d? \\w\\w\\w \\d\\d\\d\\d \\d\\d?\\:\\d\\d\\:\\d\\d \\+\\d\\d\\d\\d(\\n|.)*?");
                    mailRecognitions.Add("Date:\\s\\w\\w\\w, \\d\\d? \\w\\w\\w \\d\\d\\d\\d \\d\\d?\\:\\d\\d\\:\\d\\d \\+\\d\\d\\d\\d(\\n|.)*?From:\\s[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}(\\n|.)*?To:\\s[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}(\\n|.)*?Subject:\\s.*?\\[\\[" + eprefix + " Ticket #([0-9]+)\\]\\](\\n|.)*?");
                    mailRecognitions.Add("On\\s...,(?:.|\\r|\\n)*?<[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}>\\swrote:(\\n|.)*");
                    mailRecognitions.Add("---------- Forwarded message ----------");
                    mailRecognitions.Add("From:\\s+[-0-9a-zA-Z.+_&]+\\s\\[mailto:[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}\\]\\]?");

                    // Adds two patterns per mail account, one for each "Sent:" date layout.
                    // Display names are escaped so they match literally.
                    foreach (DataRow dr in accounts.Rows)
                    {
                        mailRecognitions.Add("From:\\s" + Regex.Escape(dr["displayname"].ToString()) + "\\s\\[mailto:[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}\\](\\n|.)*?Sent:\\s\\d\\d\\s[a-zA-Z]{3,9}\\s\\d\\d\\d\\d\\s\\d\\d\\:\\d\\d\\s\\w\\w");
                        mailRecognitions.Add("From:\\s" + Regex.Escape(dr["displayname"].ToString()) + "\\s\\[mailto:[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}\\](\\n|.)*?Sent:\\s[a-zA-Z]{3,9},\\s[a-zA-Z]{3,9}\\s\\d\\d,\\s\\d\\d\\d\\d\\s\\d\\d\\:\\d\\d\\s\\w\\w");
                    }

                    mailRecognitions.Add("(<[^>]*>)?From:(</[^>]*>)?\\s[-0-9a-zA-Z.+_&]+[^\\n<>]*\\<[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}\\>\\]?\\r?\\n(<[^>]*>)?Date:(</[^>]*>)?\\s[a-zA-Z]{3,9},\\s\\d\\d?\\s[a-zA-Z]{3,9}\\s\\d\\d\\d?\\d?\\s\\d\\d?:\\d\\d?:\\d\\d?[^\\n]*\\n");
                    mailRecognitions.Add("(<[^>]*>)?From:(</[^>]*>)?\\s[^\\[]*\\s\\[mailto:[-0-9a-zA-Z.+_]+\\@[-0-9a-zA-Z.+_]+\\.[a-zA-Z]{2,4}\\]\\r\\n(<[^>]*>)?Sent:(</[^>]*>)?\\s[^\\r?\\n]*\\r?\\n(<[^>]*>)?To:(</[^>]*>)?\\s[^\\r?\\n]*\\r?\\n(<[^>]*>)?Subject:(</[^>]*>)?\\s?");
                    
                    // A copy is stored, which later calls reuse instead of rebuilding the list.
                    cont.Application["filtermailregex"] = new List<string>(mailRecognitions);
                }

                // Patterns are tried in list order and only the first one that matches is used. An
                // earlier pattern therefore wins even if a later pattern would match at an earlier
                // position.
                foreach (string regStr in mailRecognitions)
                {
                    Match match = Regex.Match(note, regStr, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (match.Success)
                    {
                        // Everything before the match stays visible. The matched text and the rest
                        // of the note go inside the inner div that follows the expand span.
                        note = note.Substring(0, match.Index) + "<div><div class=\"expandablenotediv\">" +
                            "<span class=\"expandablenotespan\" data-expanded=\"0\">" +
                            "<img alt=\"expand\" src=\"" + General.PathPrefix() + "images/expand.gif\" width=\"9\" height=\"9\"/>" +
                            "&nbsp;------------------------------------------------------------------------------------------------------------------------</span>" +
                            "<div>" + note.Substring(match.Index, note.Length - match.Index) + "</div></div></div>";
                        break;
                    }
                }
            }

            return note;
        }

        /// <summary>
        /// Walks the HTML tree depth-first, adding ticket links only in leaf nodes that are not
        /// inside an &lt;a&gt; element.
        /// </summary>
        private static void AddTicketLink(HtmlNode node, ref int depth)
        {
            const int maxhtmldepth = 200;
            // The name depth is misleading: it counts links added, not nesting depth, because only
            // the string overload increases it.
            if (depth > maxhtmldepth)
            {
                // too deep, no more linking
                return;
            }
            if (node.HasChildNodes == false)
            {
                if (node.ParentNode != null && node.ParentNode.Name == "a")
                {
                    // do not attempt autolink on a link
                }
                else
                {
                    // text node
                    //only parse if length > 1
                    if (node.InnerHtml.Length > 1)
                        node.InnerHtml = AddTicketLink(node.InnerHtml, ref depth);
                }
            }
            else
            {
                // Children are visited from last to first.
                for (int i = node.ChildNodes.Count - 1; i >= 0; i--)
                {
                    AddTicketLink(node.ChildNodes[i], ref depth);
                }
            }

        }

        /// <summary>
        /// Links "#number" references that name an existing ticket in htblticket. It links one
        /// reference, then calls itself on the same part to handle the rest.
        /// </summary>
        private static string AddTicketLink(string note, ref int depth)
        {
            if (depth > 200)
            {
                return note;
            }

            HttpContext cont = HttpContext.Current;

            // The capture group keeps existing <a>...</a> elements as their own parts in the split
            // result. The check below skips them, so text already inside a link is never linked
            // again.
            var split = Regex.Split(note, "(<a[\\s\\S]+?>[\\s\\S]+?<\\/a>)");

            // Removes the empty strings that Split leaves around captured delimiters.
            var parts = split.Where(x => !String.IsNullOrEmpty(x)).ToArray();

            for (int i = 0; i < parts.Length; i++)
            {
                if (parts[i].Length > 3 && parts[i].Substring(0,2) == "<a" && parts[i][parts[i].Length-1] == '>')
                {
                    continue;
                }

                // Matches "#" followed by digits only when no letter or & sits on either side.
                // Entities such as "&#39;" and words like "a#1b" are therefore left alone. Matches
                // are sorted last first.
                var m = Regex.Matches(parts[i], @"(?<![a-zA-Z&])#\d*\b(?![a-zA-Z&])").Cast<Match>().OrderByDescending(x=>x.Index).ToList();

                var matches = m.Select(x=> new Tuple<string,int>(x.Value, x.Index)).ToArray();
                int ticketId;

                foreach (var match in matches)
                {
                    // "\d*" also matches a bare "#", which leaves an empty number and is skipped.
                    if (String.IsNullOrEmpty(match.Item1.Substring(1)))
                    {
                        continue;
                    }

                    // Numbers too large for int fail TryParse and stay as plain text.
                    if (!int.TryParse(match.Item1.Substring(1), out ticketId))
                    {
                        continue;
                    }

                    DataTable ticket = DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE ticketid = @ticketid",
                                      new IDbDataParameter[1] { DB.NewDBParameter("@ticketid", ticketId) });

                    if (ticket.Rows.Count == 0)
                    {
                        continue;
                    }

                    parts[i] = parts[i].Substring(0, match.Item2) + "<a href=\"http" + (cont.Request.IsSecureConnection ? "s" : "") + "://" + cont.Request.Url.Host + ":" + cont.Request.Url.Port
                                        + General.PathPrefix() + "helpdesk/Ticket.aspx?tid=" + ticketId + "\">#" + ticketId + "</a>" + parts[i].Substring(match.Item2 + match.Item1.Length);

                    depth++;

                    // Re-splits this part so the new <a> is skipped and the next reference is
                    // linked. Each pass increases depth, which limits the recursion.
                    parts[i] = AddTicketLink(parts[i], ref depth);

                    break;
                }
            }

            return String.Join("",parts);
        }

        /// <summary>
        /// Builds a filter row from the request and stores it as the current user's tab under the
        /// integer request value fid. The tab's existing sortorder is kept.
        /// </summary>
        private static void SetCustomFilter()
        {
            HttpContext cont = HttpContext.Current;

            Dictionary<string, string>[] filters = new Dictionary<string, string>[7];
            JavaScriptSerializer js = new JavaScriptSerializer();

            for (int i = 0; i < 7; i++)
            {
                filters[i] = new Dictionary<string, string>();
            }

            // deserialize
            try
            {
                // Each slot is filled in the order these lines run. If deserialization fails, the
                // exception is swallowed, and the slots not yet filled stay as empty dictionaries.
                // If the agent filter fails, for example, the client and source filters are also
                // empty.
                filters[0] = js.Deserialize<Dictionary<string, string>>(cont.Request["statusfilters"]);
                filters[1] = js.Deserialize<Dictionary<string, string>>(cont.Request["typefilters"]);
                filters[2] = js.Deserialize<Dictionary<string, string>>(cont.Request["priorityfilters"]);
                filters[3] = js.Deserialize<Dictionary<string, string>>(cont.Request["teamfilters"]);
                filters[6] = js.Deserialize<Dictionary<string, string>>(cont.Request["agentfilters"]);
                filters[5] = js.Deserialize<Dictionary<string, string>>(cont.Request["clientfilters"]);
                filters[4] = js.Deserialize<Dictionary<string, string>>(cont.Request["sourcefilters"]);
            }
            catch { }

            // The rows returned are not used; only the table's columns are kept, as the layout for
            // the new row.
            DataTable dt = DB.ExecuteDataset("SELECT * FROM htblcustomticketfilters WHERE filterid = 0", new IDbDataParameter[0] { });
            dt.Columns.Add("page");
            dt.Columns.Add("filters", new DataTable().GetType());
            dt.Columns.Add("sortorder", new int().GetType());

            int sortorder;

            DataRow dr = dt.NewRow();
            dr["title"] = "";
            // Agent and client filters are stored as "key##value" pairs joined by "//". For
            // example, {"5":"x","7":"y"} becomes "5##x//7##y".
            dr["agents"] = string.Join("//", filters[6].Select(entry => entry.Key + "##" + entry.Value).ToArray());
            dr["clients"] = string.Join("//", filters[5].Select(entry => entry.Key + "##" + entry.Value).ToArray());
            dr["flagged"] = cont.Request["flagged"] ?? "-1";
            dr["datefrom"] = General.GetSaveDate((cont.Request["datefrom"] ?? "").Replace(" ", ""), true);
            dr["dateto"] = General.GetSaveDate((cont.Request["dateto"] ?? "").Replace(" ", ""), true);
            dr["spam"] = (cont.Request["isspam"] == "1" ? true : false);
            dr["slaovertime"] = (cont.Request["slaovertime"] == "1" ? true : false);
            dr["assigned"] = (cont.Request["assigned"] == "1" ? true : false);
            dr["unassigned"] = (cont.Request["unassigned"] == "1" ? true : false);
            dr["related"] = (cont.Request["related"] == "1" ? true : false);
            dr["subscribed"] = (cont.Request["subscribed"] == "1" ? true : false);
            dr["unanswered"] = (cont.Request["unanswered"] == "1" ? true : false);
            dr["top"] = cont.Request["top"];
            // An empty page value becomes "1".
            dr["page"] = cont.Request["page"] == "" ? "1" : cont.Request["page"];
            dr["order"] = cont.Request["order"];
            // A missing or non-numeric sort value leaves sortorder at 0.
            Int32.TryParse(cont.Request["sort"], out sortorder);
            dr["sort"] = sortorder;
            dr["search"] = "";
            dr["agentinit"] = (cont.Request["agentinit"] == "1" ? true : false);
            
            // Tabs is shared per user, so both reading the old sortorder and replacing the entry
            // happen under TabsLock.
            lock (User.Current().TabsLock)
            {
                Dictionary<int, DataRow> tabs = User.Current().Tabs;
                // A tab not seen before gets sortorder 0.
                dr["sortorder"] = tabs.ContainsKey(Int32.Parse(cont.Request["fid"])) ? (int)tabs[Int32.Parse(cont.Request["fid"])]["sortorder"] : 0;

                DataTable dtf = new DataTable();

                dtf.Columns.Add("type");
                dtf.Columns.Add("itemid");

                // convert to datatable
                for (int i = 0; i < 5; i++)
                {
                    // Slots 0–4 (status, type, priority, team, source) go into a table, with the
                    // slot index stored as the type. Agents and clients are kept in the string
                    // columns instead.
                    foreach (string val in filters[i].Select(entry => entry.Key + "##" + entry.Value).ToArray())
                    {
                        if (val != "")
                        {
                            DataRow nrow = dtf.NewRow();
                            nrow[0] = i;
                            nrow[1] = val;
                            dtf.Rows.Add(nrow);
                        }
                    }
                }

                dr["filters"] = dtf;

                // Replaces any existing tab with the same fid.
                tabs[Int32.Parse(cont.Request["fid"])] = dr;
            }
        }
    }
}
