/*
 * Builds the data behind a tickets summary widget: the ticket types, teams and agents the current
 * user may filter on, a date-range dropdown, and a table of tickets with SLA countdowns, status
 * colors, time worked, note counts and custom fields. Load runs first. On a save-state request it
 * copies the posted checkboxes and fields into a new XML State element and saves it; otherwise it
 * asks the page to load its stored state. Either way it then calls LoadTickets, which reads that
 * same State element (or applies defaults when it is null), turns it into a date window and an SQL
 * filter, queries tickets and enriches each one with further per-ticket queries. Every result goes
 * back to the caller through ref parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public class TicketsSummary
    {
        public static void Load(
            object sender, EventArgs e, ref System.Web.UI.HtmlControls.HtmlForm WidgetForm,
            ref List<int> types, ref List<int> teams, ref List<int> agents,
            ref System.Web.UI.HtmlControls.HtmlSelect rangeselect, ref System.Web.UI.HtmlControls.HtmlInputRadioButton rangeTypeAT1,
            ref System.Web.UI.HtmlControls.HtmlInputRadioButton rangeTypeAT2,
            ref string txtstartdate, ref string txtenddate, ref bool chktoday,
            ref DataTable dttypes, ref DataTable dtteams, ref DataTable dtagents, ref DataTable tickets, 
            ref string height)
        {
            // The current HTTP handler must be a BaseControl, or the cast throws. Its State
            // element is the only channel between this method and LoadTickets.
            var CurrentPage = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;

            WidgetForm.Action = CurrentPage.FormAction;

            // Users without AccessAllTickets only see ticket types linked to one of their own
            // teams. @p1 is passed in both cases, even when the SQL text has no placeholder for
            // it.
            dttypes = DB.ExecuteDataset(@"SELECT htbltickettypes.tickettypeid, htbltickettypes.icon FROM htbltickettypes" + 
                (User.Current().IsInRole(Enums.Permission.AccessAllTickets) ? "" : " INNER JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid WHERE htbltickettypeteams.teamid IN \n                (SELECT teamid FROM htblagentteam WHERE agentid = @p1)") + " ORDER BY htbltickettypes.typename", DB.NewDBParameter("@p1", User.Current().AgentID));

            // Excludes the user whose username and domain concatenate to the quoted literal.
            // Restricted users only get agents who share at least one team with them.
            dtagents = DB.ExecuteDataset(@"SELECT htblagents.agentid, htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htblusers.img FROM htblusers INNER JOIN htblagents ON htblagents.userid = htblusers.userid 
                                                    WHERE htblusers.username + htblusers.userdomain <> 'Unauthenticated.' " +
                (User.Current().IsInRole(Enums.Permission.AccessAllTickets) ? "" : "AND htblagents.agentid IN (SELECT agentid FROM htblagentteam WHERE teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @p1))") +"ORDER BY htblusers.name", true, DB.NewDBParameter("@p1", User.Current().AgentID));

            // Restricted users see only their own teams. Only the restricted query carries an
            // ORDER BY.
            dtteams = DB.ExecuteDataset(@"SELECT teamid, teamname, color FROM htblteams " +
                (User.Current().IsInRole(Enums.Permission.AccessAllTickets) ? "" : "WHERE teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @p1) ORDER BY teamname"), 
                true, DB.NewDBParameter("@p1", User.Current().AgentID));

            //build the range dropdown
            rangeselect.Items.Clear();
            // Item values 1 to 11 match the cases of the date switch in LoadTickets, which uses
            // SelectedIndex + 1, so the items must stay in this order.
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("Last 24 Hours", Tr.TranslationEncoding.Html), "1"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("Today", Tr.TranslationEncoding.Html), "2"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("Yesterday", Tr.TranslationEncoding.Html), "3"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("This Week", Tr.TranslationEncoding.Html), "4"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("Last 7 Days", Tr.TranslationEncoding.Html), "5"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("This Month", Tr.TranslationEncoding.Html), "6"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("Last 30 Days", Tr.TranslationEncoding.Html), "7"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("This Year", Tr.TranslationEncoding.Html), "8"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("Last 12 Months", Tr.TranslationEncoding.Html), "9"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("Previous Year", Tr.TranslationEncoding.Html), "10"));
            rangeselect.Items.Add(new System.Web.UI.WebControls.ListItem(Tr.Do("Last 5 years", Tr.TranslationEncoding.Html), "11"));

            // Reset here; LoadTickets replaces them again from the saved state.
            types = new List<int>();
            teams = new List<int>();
            agents = new List<int>();

            // On a save-state request the posted form becomes the new state; otherwise the stored
            // state is restored.
            if (CurrentPage.IsSaveState())
            {
                #region Get POST Data

                string wtypes = "";
                foreach (System.Data.DataRow dr in dttypes.Rows)
                {
                    // The field name joins the tab control id, the category and the row id, so
                    // several widgets on one page post distinct fields. Example: with tab id 7 and
                    // types 1 and 3 checked, widget7type1 and widget7type3 post "on" and wtypes
                    // becomes "1,3". Only ids present in dttypes are looked at, so posted ids
                    // outside the user's permitted list are ignored.
                    if (HttpContext.Current.Request["widget" + CurrentPage.TabControlID + "type" + dr["tickettypeid"]] == "on")
                    {
                        if (wtypes != "") wtypes += ",";
                        wtypes += dr["tickettypeid"];
                    }
                }

                // Teams use the same pattern, limited to the ids in the permitted dtteams table.
                string wteams = "";
                foreach (System.Data.DataRow dr in dtteams.Rows)
                {
                    if (HttpContext.Current.Request["widget" + CurrentPage.TabControlID + "team" + dr["teamid"]] == "on")
                    {
                        if (wteams != "") wteams += ",";
                        wteams += dr["teamid"];
                    }
                }

                // Agents use the same pattern, limited to the ids in dtagents.
                string wagents = "";
                foreach (System.Data.DataRow dr in dtagents.Rows)
                {
                    if (HttpContext.Current.Request["widget" + CurrentPage.TabControlID + "agent" + dr["agentid"]] == "on")
                    {
                        if (wagents != "") wagents += ",";
                        wagents += dr["agentid"];
                    }
                }

                #endregion

                // State is rebuilt from scratch on each save. LoadTickets reads every one of these
                // elements by name and calls Value without a null check, so it needs all of them
                // present.
                CurrentPage.State = new XElement("bc.State", "");
                CurrentPage.State.Add(new XElement("types", wtypes));
                CurrentPage.State.Add(new XElement("teams", wteams));
                CurrentPage.State.Add(new XElement("agents", wagents));
                CurrentPage.State.Add(new XElement("startdate", HttpContext.Current.Request["txtstartdate" + CurrentPage.TabControlID]));
                // When "today" is checked, the saved end date is the current date in the user's
                // format. LoadTickets replaces it with the current date again on every load, so
                // the window keeps moving forward.
                CurrentPage.State.Add(new XElement("enddate", HttpContext.Current.Request["chktoday" + CurrentPage.TabControlID] == "on" ? DateTime.Now.ToString(User.Current().DateFormat) : HttpContext.Current.Request["txtenddate" + CurrentPage.TabControlID]));
                CurrentPage.State.Add(new XElement("today", HttpContext.Current.Request["chktoday" + CurrentPage.TabControlID] == "on"));
                // Unlike the other fields, rangeselect and rangeTypeAT are read without the tab
                // control id suffix. A missing range is stored as "2", the Today item.
                CurrentPage.State.Add(new XElement("rangeselect", HttpContext.Current.Request["rangeselect"] ?? "2"));
                // LoadTickets treats "0" as preset-range mode and any other value, including an
                // empty one, as custom-date mode.
                CurrentPage.State.Add(new XElement("rangeTypeAT", HttpContext.Current.Request["rangeTypeAT"]));
                CurrentPage.State.Add(new XElement("height", HttpContext.Current.Request["height" + CurrentPage.TabControlID]));

                CurrentPage.SaveState();

                // Must run after State is assigned, because LoadTickets reads that State.
                LoadTickets(ref types, ref teams, ref agents, ref rangeselect, ref rangeTypeAT1, ref rangeTypeAT2, ref txtstartdate, ref txtenddate, ref chktoday, ref tickets, ref height);

            }
            else
            {
                // If State is still null after this call, LoadTickets falls back to its defaults.
                CurrentPage.LoadState();

                LoadTickets(ref types, ref teams, ref agents, ref rangeselect, ref rangeTypeAT1, ref rangeTypeAT2, ref txtstartdate, ref txtenddate, ref chktoday, ref tickets, ref height);
                return;
            }
        }

        /// <summary>
        /// Turns the widget state into ticket filters and a date window, runs the main ticket
        /// query, and replaces tickets with one enriched row per ticket.
        /// </summary>
        private static void LoadTickets(ref List<int> types, ref List<int> teams, ref List<int> agents, ref System.Web.UI.HtmlControls.HtmlSelect rangeselect, ref System.Web.UI.HtmlControls.HtmlInputRadioButton rangeTypeAT1,
            ref System.Web.UI.HtmlControls.HtmlInputRadioButton rangeTypeAT2, ref string txtstartdate, ref string txtenddate, ref bool chktoday,
            ref DataTable tickets, ref string height)
        {
            var CurrentPage = (BaseControl)System.Web.HttpContext.Current.CurrentHandler;

            #region Set default filter values

            // Defaults are: no type, team or agent filter, custom fields set to the last seven
            // days, the Today item selected, and preset mode on.
            if (CurrentPage.State == null)
            {
                types = new List<int>();
                teams = new List<int>();
                agents = new List<int>();

                txtstartdate = DateTime.Today.AddDays(-7).ToString(User.Current().DateFormat);
                txtenddate = DateTime.Today.ToString(User.Current().DateFormat);
                chktoday = false;
                rangeselect.SelectedIndex = 1;
                rangeTypeAT1.Checked = true;
                height = "";
            }
            else
            {

                // Saved lists are comma-separated ids. Empty pieces are skipped, so an empty
                // element gives an empty list and means no filter; a non-numeric piece makes
                // int.Parse throw.
                string strtypes = CurrentPage.State.Element("types").Value;
                types = new List<int>();
                foreach (string val in strtypes.Split(','))
                {
                    if (val != "") types.Add(int.Parse(val));
                }

                string strteams = CurrentPage.State.Element("teams").Value;
                teams = new List<int>();
                foreach (string val in strteams.Split(','))
                {
                    if (val != "") teams.Add(int.Parse(val));
                }

                string stragents = CurrentPage.State.Element("agents").Value;
                agents = new List<int>();
                foreach (string val in stragents.Split(','))
                {
                    if (val != "") agents.Add(int.Parse(val));
                }
                // The element holds "true" or "false", as written by XElement from a bool.
                chktoday = bool.Parse(CurrentPage.State.Element("today").Value);
                txtstartdate = CurrentPage.State.Element("startdate").Value;
                txtenddate = chktoday ? DateTime.Now.ToString(User.Current().DateFormat) : CurrentPage.State.Element("enddate").Value;
                // Turns the saved item value, 1 to 11, back into a zero-based index.
                rangeselect.SelectedIndex = int.Parse(CurrentPage.State.Element("rangeselect").Value) - 1;
                if (CurrentPage.State.Element("rangeTypeAT").Value == "0")
                {
                    rangeTypeAT1.Checked = true;
                }
                else
                {
                    rangeTypeAT2.Checked = true;
                }
                height = CurrentPage.State.Element("height").Value;
            }

            #endregion

            #region Dates

            DateTime d1, d2;
            // Preset mode computes d1 and d2 from the selected dropdown item; custom mode uses the
            // typed dates.
            if (rangeTypeAT1.Checked)
            {
                DateTime today = DateTime.Today;

                DateTime tomorrow;
                DateTime as_of = DateTime.Now;

                // Values match the dropdown item values. Value 2 (Today) and any unknown value
                // take the default branch.
                switch (rangeselect.SelectedIndex + 1)
                {
                    case 1: // last 24 hours
                        // Covers 24 whole clock hours ending with the current one. Example: at
                        // 14:37:20, d1 is yesterday at 15:00:00 and d2 is today at 14:59:59.
                        d1 = as_of.AddHours(-23).AddMinutes(as_of.Minute * -1).AddSeconds(as_of.Second * -1);
                        d2 = as_of.AddMinutes(as_of.Minute * -1).AddSeconds(as_of.Second * -1).AddHours(1).AddSeconds(-1);
                        break;
                    case 3: // yesterday
                        d1 = today.AddDays(-1);
                        d2 = today.AddTicks(-1);
                        break;
                    case 4: // this week
                        // Weeks start on Monday: Sunday (0) becomes 6. Example: on a Wednesday mod
                        // is 2, so d1 is Monday and d2 is the last tick of Sunday.
                        int mod = Convert.ToInt32(today.DayOfWeek) - 1;
                        if (mod < 0) mod = 6;
                        d1 = today.AddDays(-mod);
                        d2 = today.AddDays(7 - mod).AddTicks(-1);
                        break;
                    case 5: // last 7 days
                        d1 = today.AddDays(-6);
                        d2 = today.AddDays(1).AddTicks(-1);
                        break;
                    case 6: // this month
                        // Example: on the 15th of a 30-day month, day is 14 and d1 is the 1st. The
                        // end is today plus 15 days, the 30th, then one day more and minus one
                        // tick, the last instant of the 30th.
                        int day = today.Day - 1;
                        d1 = today.AddDays(-day);
                        tomorrow = today.AddDays(DateTime.DaysInMonth(today.Year, today.Month) - 1 - day);
                        tomorrow = tomorrow.AddDays(1);
                        d2 = tomorrow.AddTicks(-1);
                        break;
                    case 7: // last 30 days
                        d1 = today.AddDays(-29);
                        tomorrow = today.AddDays(1);
                        d2 = tomorrow.AddTicks(-1);
                        break;
                    case 8: // this year
                        d1 = new DateTime(today.Year, 1, 1);
                        tomorrow = new DateTime(today.Year, 12, 31);
                        tomorrow = tomorrow.AddDays(1);
                        d2 = tomorrow.AddTicks(-1);
                        break;
                    case 9: // last 12 months
                        // Example: on the 15th, moving back 11 months and then back 14 days lands
                        // on the 1st of the month eleven months ago. The end is the last tick of
                        // the current month, so twelve whole calendar months are covered.
                        tomorrow = today.AddMonths(-11);
                        d1 = tomorrow.AddDays(-1 * (today.Day - 1));
                        tomorrow = today.AddDays(DateTime.DaysInMonth(today.Year, today.Month) - today.Day);
                        tomorrow = tomorrow.AddDays(1);
                        d2 = tomorrow.AddTicks(-1);
                        break;
                    case 10: // previous year
                        d1 = new DateTime(today.Year - 1, 1, 1);
                        tomorrow = new DateTime(today.Year - 1, 12, 31);
                        tomorrow = tomorrow.AddDays(1);
                        d2 = tomorrow.AddTicks(-1);
                        break;
                    case 11: // last 5 years
                        // The window covers the four previous calendar years and the current one,
                        // to its last tick.
                        d1 = new DateTime(today.Year - 4, 1, 1);
                        tomorrow = new DateTime(today.Year, 12, 31);
                        tomorrow = tomorrow.AddDays(1);
                        d2 = tomorrow.AddTicks(-1);
                        break;
                    default: // today
                        d1 = today;
                        tomorrow = today.AddDays(1);
                        d2 = tomorrow.AddTicks(-1);
                        break;
                }
            }
            else
            {
                // An unparsable start date falls back to seven days ago. An unparsable end date,
                // or a checked "today", uses now.
                if (!DateTime.TryParseExact(txtstartdate, User.Current().DateFormat, null, System.Globalization.DateTimeStyles.None, out d1)) d1 = DateTime.Today.AddDays(-7);
                if (chktoday || !DateTime.TryParseExact(txtenddate, User.Current().DateFormat, null, System.Globalization.DateTimeStyles.None, out d2)) d2 = DateTime.Now;
                // Both ends are widened to whole days; the end stops at 23:59:59, not at the last
                // tick.
                d1 = new DateTime(d1.Year, d1.Month, d1.Day, 0, 0, 0);
                d2 = new DateTime(d2.Year, d2.Month, d2.Day, 23, 59, 59);
            }
            #endregion

            bool perm = User.Current().IsInRole(Enums.Permission.AccessAllTickets);
            string where = "";

            // Ids within a category are ORed and the categories are ANDed. Example: types 3 and 5
            // give " AND (htblticket.tickettypeid = 3 OR htblticket.tickettypeid = 5)". An empty
            // list adds nothing.
            string temp = "";
            foreach (int id in types)
            {
                if (temp != "") temp += " OR ";
                temp += "htblticket.tickettypeid = " + id.ToString();
            }
            if (temp != "") where += " AND (" + temp + ")";

            temp = "";
            foreach (int id in teams)
            {
                if (temp != "") temp += " OR ";
                temp += "htblticketteam.teamid = " + id.ToString();
            }
            if (temp != "") where += " AND (" + temp + ")";

            temp = "";
            foreach (int id in agents)
            {
                if (temp != "") temp += " OR ";
                temp += "htblticket.agentid = " + id.ToString();
            }
            if (temp != "") where += " AND (" + temp + ")";

            // Restricted users only see tickets in one of their teams, assigned to them, raised by
            // their user id, or that they subscribe to.
            if (!perm)
            {
                where += " AND (htblticketteam.teamid IN(SELECT teamid FROM htblagentteam WHERE agentid = @aid) OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid AND ticketid IS NOT NULL)) ";
            }

            if (where != "" || perm)
            {
                // Because of the team and history joins, a ticket comes back as several
                // consecutive rows, sorted by ticket and then newest history first. closeddate is
                // set only on history rows of type 1 or 30 that carry state 1. datenow takes the
                // database server's clock, and every countdown below is measured against it.
                tickets = DB.ExecuteDataset(@"SELECT 
                      htblticket.ticketid, htblticket.subject, htblticket.date, htblticket.ticketstateid, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved, CASE WHEN htblticket.resolvecalc = 1 THEN 1 ELSE 0 END AS res, CASE WHEN (htblhistory.typeid = 1 OR
                      htblhistory.typeid = 30) AND htblhistory.ticketstateid = 1 THEN htblhistory.date ELSE NULL END AS closeddate, htblticket.tickettypeid, 
                      htblticket.ticketstateid, htblusers.img, htblusers.username, GETDATE() AS datenow, htblticket.fromuserid, htblticket.agentid, htblagents.userid AS agentuserid FROM htblticket INNER JOIN
                      htblticketteam ON htblticketteam.ticketid = htblticket.ticketid LEFT OUTER JOIN
                      htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                      htblusers ON htblagents.userid = htblusers.userid LEFT OUTER JOIN
                      htblhistory ON htblticket.ticketid = htblhistory.ticketid
                      WHERE htblticket.date BETWEEN @d1 AND @d2 " + where + " ORDER BY htblticket.ticketid ASC, htblhistory.histid DESC", true, DB.NewDBParameter("@d1", d1), DB.NewDBParameter("@d2", d2),
                     DB.NewDBParameter("@aid", User.Current().AgentID),
                     DB.NewDBParameter("@uid", User.Current().UserID));
            }
            else
            {
                tickets = new DataTable();
            }

            // Computed columns filled per ticket below; all except firstnote are untyped and hold
            // strings.
            tickets.Columns.Add("firstnote", typeof(DateTime));
            tickets.Columns.Add("time1");
            tickets.Columns.Add("time2");
            tickets.Columns.Add("color1");
            tickets.Columns.Add("color2");
            tickets.Columns.Add("color3"); // row color
            tickets.Columns.Add("worked");
            tickets.Columns.Add("clientnotes");
            tickets.Columns.Add("agentnotes");
            tickets.Columns.Add("customs");

            // Clone copies only the schema, including the added columns; the chosen rows are
            // imported into it.
            DataTable dt = tickets.Clone();

            // Ids of tickets already emitted, so later duplicate rows of the same ticket are
            // skipped.
            List<int> hidden = new List<int>();

            for (int i = 0; i < tickets.Rows.Count; i++)
            {
                if (hidden.Contains(int.Parse(tickets.Rows[i]["ticketid"].ToString()))) continue;
                // For a ticket in state 1, the loop moves forward over its rows until one has a
                // closeddate or the ticket's rows run out. Any other ticket keeps its first row,
                // the newest history. Example: a state-1 ticket whose rows, newest first, are a
                // note, a close and an open emits the close row.
                while (i + 1 < tickets.Rows.Count && tickets.Rows[i]["ticketstateid"].ToString() == "1" && tickets.Rows[i]["closeddate"].ToString() == "" && tickets.Rows[i]["ticketid"].ToString() == tickets.Rows[i + 1]["ticketid"].ToString())
                {
                    i++;
                }
                hidden.Add(int.Parse(tickets.Rows[i]["ticketid"].ToString()));

                #region get first note

                // Earliest note of type 1 written by any user who is an agent; it stays null when
                // there is none.
                DataTable firstnote = DB.ExecuteDataset(@"SELECT TOP 1 date FROM htblnotes WHERE notetype = 1 AND userid IN (SELECT userid FROM htblagents) AND ticketid = @p1 
                                                    ORDER BY date ASC", true, DB.NewDBParameter("@p1", tickets.Rows[i]["ticketid"]));

                tickets.Rows[i]["firstnote"] = (firstnote).Rows.Count > 0 ? firstnote.Rows[0][0] : DBNull.Value;

                #endregion

                #region localsla

                #region response

                // Row background starts white and turns pink when either SLA countdown below is
                // negative.
                tickets.Rows[i]["color3"] = "#ffffff";

                // A response countdown is shown only while no agent note exists, an initial SLA is
                // set, and the ticket has no closeddate.
                if (tickets.Rows[i]["firstnote"].ToString() != "" || tickets.Rows[i]["slainitial"].ToString() == "" || tickets.Rows[i]["closeddate"].ToString() != "")
                {
                    tickets.Rows[i]["time1"] = DBNull.Value;
                }
                else
                {
                    TimeSpan s = ((DateTime)tickets.Rows[i]["slainitial"] - (DateTime)tickets.Rows[i]["datenow"]);
                    int r = (int)s.TotalMinutes;
                    // Integer division splits the minutes and keeps the sign on every part.
                    // Example: 1570 minutes gives "1d 2h 10m ". -90 gives "-1h -30m ". Zero gives
                    // an empty string.
                    int d = r / 60 / 24;
                    int h = r / 60 - (d * 24);
                    int m = r - (d * 24 * 60) - (h * 60);
                    tickets.Rows[i]["time1"] = (d != 0 ? d.ToString() + "d " : "") +
                                                (h != 0 ? h.ToString() + "h " : "") +
                                                (m != 0 ? m.ToString() + "m " : "");

                    if (r < 0)
                    {
                        tickets.Rows[i]["color3"] = "#ffeded";
                    }
                }

                if (tickets.Rows[i]["slaname"].ToString() != "")
                {
                    // With an SLA name, red means there is no agent note yet or the first note
                    // came after slainitial; green otherwise. Without an SLA name the color is
                    // black.
                    if (tickets.Rows[i]["firstnote"].ToString() == "" || (DateTime)tickets.Rows[i]["firstnote"] > (DateTime)tickets.Rows[i]["slainitial"])
                    {
                        tickets.Rows[i]["color1"] = "#ff0000";
                    }
                    else
                    {
                        tickets.Rows[i]["color1"] = "#009900";
                    }
                }
                else
                {
                    tickets.Rows[i]["color1"] = "#000000";
                }
                #endregion

                #region resolution

                // A resolution countdown is shown only when there is no closeddate and slaresolved
                // is set.
                if (tickets.Rows[i]["closeddate"].ToString() != "" || tickets.Rows[i]["slaresolved"].ToString() == "")
                {
                    tickets.Rows[i]["time2"] = DBNull.Value;
                }
                else
                {
                    // When res is 1, slaresolved is an absolute deadline. Otherwise it holds a
                    // duration, stored as its distance from the fixed base DateTime, and is added
                    // to slainitial. Example: one day four hours past the base sets the deadline
                    // 28 hours after slainitial.
                    DateTime d3 = tickets.Rows[i]["res"].ToString() == "1" ? (DateTime)tickets.Rows[i]["slaresolved"] : ((DateTime)tickets.Rows[i]["slainitial"]).Add((DateTime)tickets.Rows[i]["slaresolved"] - new DateTime(1900, 1, 1, 0, 0, 0));

                    TimeSpan s = (d3 - (DateTime)tickets.Rows[i]["datenow"]);
                    int r = (int)s.TotalMinutes;
                    int d = r / 60 / 24;
                    int h = r / 60 - (d * 24);
                    int m = r - (d * 24 * 60) - (h * 60);
                    tickets.Rows[i]["time2"] = (d != 0 ? d.ToString() + "d " : "") +
                                                (h != 0 ? h.ToString() + "h " : "") +
                                                (m != 0 ? m.ToString() + "m " : "");

                    if (r < 0)
                    {
                        tickets.Rows[i]["color3"] = "#ffeded";
                    }
                }

                if (tickets.Rows[i]["slaname"].ToString() != "")
                {
                    // The deadline is measured at the close time, or at the server's current time
                    // while the ticket is still open.
                    DateTime cdate = tickets.Rows[i]["closeddate"].ToString() == "" ? (DateTime)tickets.Rows[i]["datenow"] : (DateTime)tickets.Rows[i]["closeddate"];
                    // The sum runs the other way round here, slaresolved plus slainitial's offset
                    // from the base. That equals slainitial plus slaresolved's offset, so this
                    // deadline matches d3.
                    DateTime d4 = tickets.Rows[i]["res"].ToString() == "1" ? (DateTime)tickets.Rows[i]["slaresolved"] : ((DateTime)tickets.Rows[i]["slaresolved"]).Add((DateTime)tickets.Rows[i]["slainitial"] - new DateTime(1900, 1, 1, 0, 0, 0));

                    if (cdate > d4)
                    {
                        tickets.Rows[i]["color2"] = "#ff0000";
                    }
                    else
                    {
                        tickets.Rows[i]["color2"] = "#009900";
                    }
                }
                else
                {
                    tickets.Rows[i]["color2"] = "#000000";
                }
                #endregion
                #endregion

                #region time worked

                // State-change history rows of types 1, 13, 30 and 31, oldest first, each flagged
                // by whether its state counts as work.
                DataTable worked = DB.ExecuteDataset(@"SELECT htblhistory.date, htblhistory.ticketstateid, htblticketstates.trackaswork, GETDATE() AS datenow FROM htblhistory INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblhistory.ticketstateid WHERE (htblhistory.ticketid = @p1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 13 OR htblhistory.typeid = 30 OR htblhistory.typeid = 31) ORDER BY htblhistory.date ASC", true, DB.NewDBParameter("@p1", tickets.Rows[i]["ticketid"]));
                if (worked.Rows.Count == 0)
                {
                    tickets.Rows[i]["worked"] = "";
                }
                else
                {
                    DateTime prevdate = (DateTime)worked.Rows[0]["date"];
                    TimeSpan tsworked = new TimeSpan(0);

                    // Each gap counts when the earlier row's state tracks as work, and the last
                    // open gap runs to datenow. Example: work at 9:00, non-work at 10:30, work at
                    // 11:00 and now 12:00 give 1h30 plus 1h, shown as "2h 30m ".
                    for (int j = 1; j < worked.Rows.Count; j++)
                    {
                        if (bool.Parse(worked.Rows[j - 1]["trackaswork"].ToString()))
                        {
                            tsworked = tsworked.Add(((DateTime)worked.Rows[j]["date"]) - prevdate);
                        }
                        prevdate = (DateTime)worked.Rows[j]["date"];
                    }
                    if (bool.Parse(worked.Rows[worked.Rows.Count - 1]["trackaswork"].ToString()))
                    {
                        tsworked = tsworked.Add(((DateTime)worked.Rows[0]["datenow"]) - prevdate);
                    }

                    // Parts are truncated toward zero, so seconds are dropped and a total under
                    // one minute gives an empty string.
                    int dw = (int)(tsworked.TotalMinutes / 60 / 24);
                    int hw = (int)((tsworked.TotalMinutes / 60) - (dw * 24));
                    int mw = (int)(tsworked.TotalMinutes - (dw * 24 * 60) - (hw * 60));

                    tickets.Rows[i]["worked"] = (dw != 0 ? dw + "d " : "") +
                                    (hw != 0 ? hw + "h " : "") +
                                    (mw != 0 ? mw + "m " : "");
                }
                #endregion

                #region stats

                // clientnotes counts type-1 notes written by the ticket's submitter; agentnotes,
                // on the next line, counts those written by the assigned agent's user.
                tickets.Rows[i]["clientnotes"] = DB.ExecuteScalar("SELECT COUNT(noteid) FROM htblnotes WHERE ticketid = @p1 AND userid = @p2 AND notetype = 1", DB.NewDBParameter("@p1", tickets.Rows[i]["ticketid"]), DB.NewDBParameter("@p2", tickets.Rows[i]["fromuserid"]));
                tickets.Rows[i]["agentnotes"] = DB.ExecuteScalar("SELECT COUNT(noteid) FROM htblnotes WHERE ticketid = @p1 AND userid = @p2 AND notetype = 1", DB.NewDBParameter("@p1", tickets.Rows[i]["ticketid"]), DB.NewDBParameter("@p2", tickets.Rows[i]["agentuserid"]));

                #endregion

                #region Customs

                // Fields with id 0 are skipped. The rest are joined with "||||", each as
                // Name|||Value|||Color|||Color2. A field is written only when its name, value and
                // color are non-empty, but the separator is added before that check.
                KeyValuePair<int, List<Models.TicketCustomField>> customFields = WS.HelpdeskActions.GetCustomFields(int.Parse(tickets.Rows[i]["ticketid"].ToString()), false);
                string lst = "";
                foreach (Models.TicketCustomField f in customFields.Value)
                {
                    if (f.FieldId.ToString() == "0") continue;
                    if (lst != "") lst += "||||";
                    if (f.Name != "" && f.Value != "" && f.Color != "")
                        lst += f.Name + "|||" + f.Value + "|||" + f.Color + "|||" + f.Color2;
                }
                tickets.Rows[i]["customs"] = lst;


                #endregion

                // Copies the finished row into dt, keeping ticketid order with one row per ticket.
                dt.ImportRow(tickets.Rows[i]);
            }

            // The caller receives only the deduplicated, enriched rows; the raw query result is
            // dropped.
            tickets = dt;
        }
    }
}
