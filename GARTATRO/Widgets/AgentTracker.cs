/*
 * Builds the filter controls and computes per-agent ticket statistics and chart series for a
 * reporting widget on an ASP.NET Web Forms page. Load fills the team, agent, chart type, legend
 * position and range lists. It then either captures the posted filter values into the widget's XML
 * state and saves them, or restores the saved state, and in both cases hands over to LoadData.
 * LoadData turns that state into a date window, a list of agent user ids and an optional team
 * limitation, then runs an optional report query and a set of statistics queries for each agent,
 * filling the ref lists in agent order. Three chart helpers finally turn each report table into
 * serialized series, tick and legend strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Controllers;
using System.Xml.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using GARTATRO.WS;

namespace GARTATRO.Widgets
{
    /// <summary>
    /// Holder for the widget's static entry points; the constructor does nothing and every result
    /// travels back through the ref parameters of Load.
    /// </summary>
    public class AgentTracker
    {
        public AgentTracker()
        {
        }
        /// <summary>
        /// Entry point for a request. Every ref argument from error onward is an output that
        /// LoadData replaces with fresh values. The list controls are filled with items first,
        /// because LoadData then sets their SelectedValue or SelectedIndex, and ASP.NET list
        /// controls need the matching item to exist by then. The IsSaveState branch decides whether
        /// the filter comes from the posted form or from previously saved state; both paths end in
        /// the same LoadData call.
        /// </summary>
        public static void Load(ref HtmlForm WidgetForm, ref DropDownList selectteams, ref DropDownList selectagent, ref DropDownList selectagent2, ref DropDownList selectreport, ref RadioButtonList charttype, ref CheckBox chkdatatable, ref CheckBox chkShowlegend, ref DropDownList drplegendposition, ref string error, ref List<DataTable> data, ref string chartoptions, ref List<List<string>> chartdata, ref List<string> legend, ref List<string> ticks, ref string txtstartdate, ref string txtenddate, ref TextBox txtrange1, ref TextBox txtrange2, ref CheckBox chkagentdata, ref List<DataTable> agentdata, ref bool chktoday, ref List<DataTable> subscriptions, ref List<int> avgworked, ref List<string> agentslist, ref List<DataTable> tabledata, ref List<Tuple<string,string>> mostworkedon, ref List<Tuple<string, string>> leastworkedon, ref List<int> avgresponse, ref HtmlSelect rangeselect, ref HtmlInputRadioButton rangeTypeAT1, ref HtmlInputRadioButton rangeTypeAT2, ref List<Tuple<string, string>> bestresponse, ref List<Tuple<string, string>> worstresponse, ref List<int> avgresolution, ref List<int> slapercentage, ref string date1, ref string date2)
        {
            HttpContext _context = HttpContext.Current;
            // The current handler is the hosting BaseControl; its FormAction becomes the form's
            // post target and its State carries the filter between requests.
            BaseControl widget = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = widget.FormAction;
            // Users with AccessAllTickets get every user that has an agent row and a positive
            // userid. Others only get agents who share at least one team with the current agent,
            // through the nested htblagentteam lookup keyed on @p1, the current AgentID.
            DataTable t = DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.name FROM htblusers 
                                                    INNER JOIN htblagents ON htblagents.userid = htblusers.userid " + (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) ? " WHERE htblusers.userid > 0 " : "WHERE htblagents.agentid IN (SELECT agentid FROM htblagentteam WHERE teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @p1)) AND htblusers.userid > 0 ") + "ORDER BY htblusers.name", true, DB.NewDBParameter("@p1", User.Current().AgentID));
            // Same permission split for teams: either all teams, or only the teams the current
            // agent belongs to. The ORDER BY belongs to the restricted branch only.
            DataTable f = DB.ExecuteDataset("SELECT teamid, teamname FROM htblteams " + (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets) ? "" : "WHERE teamid IN (SELECT teamid FROM htblagentteam WHERE agentid = @p1) ORDER BY teamname"), true, DB.NewDBParameter("@p1", User.Current().AgentID));

            selectagent.DataSource = t;
            selectagent.DataTextField = "name";
            selectagent.DataValueField = "userid";
            selectagent.DataBind();
            // The placeholder row with userid 0 is inserted after selectagent has been bound, so
            // only selectagent2 offers it. LoadData reads an agent2 value of "0" as no second
            // agent.
            DataRow i = t.NewRow();
            i["userid"] = "0";
            i["name"] = Tr.Do("None selected") + "...";
            t.Rows.InsertAt(i, 0);

            selectagent2.DataSource = t;
            selectagent2.DataTextField = "name";
            selectagent2.DataValueField = "userid";
            selectagent2.DataBind();
            
            // Team value "0" is the placeholder that LoadData reads as no team, so it uses the one
            // or two selected agents instead of a whole team.
            DataRow n = f.NewRow();
            n["teamid"] = "0";
            n["teamname"] = Tr.Do("None selected") + "...";
            f.Rows.InsertAt(n, 0);

            selectteams.DataSource = f;
            selectteams.DataTextField = "teamname";
            selectteams.DataValueField = "teamid";
            selectteams.DataBind();

            // LoadData compares the item values Pie, Column, Bar and Line in lower case in its
            // chart switch. Line has no case of its own and takes the default vertical series path
            // with empty renderer options.
            charttype.Items.Clear();
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_pie.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Pie", Tr.TranslationEncoding.Html), "Pie"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_column.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Column", Tr.TranslationEncoding.Html), "Column"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/bar.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Bar", Tr.TranslationEncoding.Html), "Bar"));
            charttype.Items.Add(new ListItem("<img src=\"" + General.PathPrefix() + "images/chart_line.png\" width=\"16\" height=\"16\" /> " + Tr.Do("Line", Tr.TranslationEncoding.Html), "Line"));

            // The values are compass codes running clockwise from nw to w; LoadData restores one
            // of them from state or defaults to ne.
            drplegendposition.Items.Clear();
            drplegendposition.Items.Add(new ListItem(Tr.Do("Top-Left"), "nw"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Top"), "n"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Top-Right"), "ne"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Right"), "e"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Bottom-Right"), "se"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Bottom"), "s"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Bottom-Left"), "sw"));
            drplegendposition.Items.Add(new ListItem(Tr.Do("Left"), "w"));

            // Values run from 1 to 11 in the same order as the items, so an option's value always
            // equals SelectedIndex + 1. LoadData relies on this both when restoring the saved
            // value and when choosing the date window.
            rangeselect.Items.Clear();
            rangeselect.Items.Add(new ListItem(Tr.Do("Last 24 Hours"), "1"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Today"), "2"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Yesterday"), "3"));
            rangeselect.Items.Add(new ListItem(Tr.Do("This Week"), "4"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Last 7 Days"), "5"));
            rangeselect.Items.Add(new ListItem(Tr.Do("This Month"), "6"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Last 30 Days"), "7"));
            rangeselect.Items.Add(new ListItem(Tr.Do("This Year"), "8"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Last 12 Months"), "9"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Previous Year"), "10"));
            rangeselect.Items.Add(new ListItem(Tr.Do("Last 5 years"), "11"));

            // On a saving request most filter fields are read straight from the posted form by
            // control name. The exceptions are showdata and showlegend, which come from the
            // checkbox controls, and today, which comes from the chktoday argument.
            if (widget.IsSaveState())
            {
                // A form field that was not posted becomes an empty element, so LoadData reads an
                // empty string for it.
                widget.State = new XElement("bc.State", "");
                widget.State.Add(new XElement("agent", _context.Request["selectagent"]));
                widget.State.Add(new XElement("agent2", _context.Request["selectagent2"]));
                widget.State.Add(new XElement("report", _context.Request["selectreport"]));
                widget.State.Add(new XElement("charttype", _context.Request["charttype"]));
                widget.State.Add(new XElement("showdata", chkdatatable.Checked));
                widget.State.Add(new XElement("showlegend", chkShowlegend.Checked));
                widget.State.Add(new XElement("legendposition", _context.Request["drplegendposition"]));               
                // The date fields carry the TabControlID suffix in their posted name, so several
                // instances of the widget on one page keep separate date inputs.
                widget.State.Add(new XElement("startdate", _context.Request["txtstartdate" + widget.TabControlID]));
                // When the today checkbox is posted as "on", the saved end date is the current
                // date in the user's format instead of the typed text.
                widget.State.Add(new XElement("enddate", _context.Request["chktoday" + widget.TabControlID] == "on" ? DateTime.Now.ToString(User.Current().DateFormat) : _context.Request["txtenddate" + widget.TabControlID]));
                widget.State.Add(new XElement("range1", _context.Request["txtrange1"]));
                widget.State.Add(new XElement("range2", _context.Request["txtrange2"]));
                // An HTML checkbox posts "on" only when it is ticked, so a missing value is saved
                // as false.
                widget.State.Add(new XElement("agentdata", _context.Request["chkagentdata"] == "on"));
                widget.State.Add(new XElement("today", chktoday));
                widget.State.Add(new XElement("team", _context.Request["selectteams"]));
                // Falls back to "2" when no range was posted; LoadData maps this to index 1, the
                // Today option.
                widget.State.Add(new XElement("rangeselect", _context.Request["rangeselect"] ?? "2"));
                // LoadData compares this value with "0" to choose between the preset range and the
                // custom start and end dates.
                widget.State.Add(new XElement("rangeTypeAT", _context.Request["rangeTypeAT"]));

                widget.SaveState();
                LoadData(ref selectteams, ref selectagent, ref selectagent2, ref selectreport, ref charttype, ref chkdatatable, ref chkShowlegend, ref drplegendposition, ref error, ref data, ref chartoptions, ref chartdata, ref legend, ref ticks, ref txtstartdate, ref txtenddate, ref txtrange1, ref txtrange2, ref chkagentdata, ref agentdata, ref chktoday, ref subscriptions, ref avgworked, ref agentslist, ref tabledata, ref mostworkedon, ref leastworkedon, ref avgresponse, ref rangeselect, ref rangeTypeAT1, ref rangeTypeAT2, ref bestresponse, ref worstresponse, ref avgresolution, ref slapercentage, ref date1, ref date2);
            }
            else
            {
                // Restores the saved State. When nothing was saved, State stays null and LoadData
                // applies its defaults.
                widget.LoadState();
                LoadData(ref selectteams, ref selectagent, ref selectagent2, ref selectreport, ref charttype, ref chkdatatable, ref chkShowlegend, ref drplegendposition, ref error, ref data, ref chartoptions, ref chartdata, ref legend, ref ticks, ref txtstartdate, ref txtenddate, ref txtrange1, ref txtrange2, ref chkagentdata, ref agentdata, ref chktoday, ref subscriptions, ref avgworked, ref agentslist, ref tabledata, ref mostworkedon, ref leastworkedon, ref avgresponse, ref rangeselect, ref rangeTypeAT1, ref rangeTypeAT2, ref bestresponse, ref worstresponse, ref avgresolution, ref slapercentage, ref date1, ref date2);
            }
        }

        /// <summary>
        /// Computes everything the widget renders, in this order: restore control values from State
        /// or defaults, derive the start and end DateTime, build the agent list, reset all outputs,
        /// run the chosen report per agent, optionally run the statistics queries per agent, then
        /// convert each report table into chart strings. data gets one entry per agent in
        /// agentslist order. So does each statistics list when the agent data checkbox is on. Index
        /// i therefore refers to the same agent across these lists.
        /// </summary>
        private static void LoadData(ref DropDownList teams, ref DropDownList agent, ref DropDownList agent2, ref DropDownList solved, ref RadioButtonList chart, ref CheckBox showdatatable, ref CheckBox showlegend, ref DropDownList legendposition, ref string error, ref List<DataTable> data, ref string options, ref List<List<string>> chartdata, ref List<string> legend, ref List<string> ticks, ref string startdate, ref string enddate, ref TextBox txtrange1, ref TextBox txtrange2, ref CheckBox chkagentdata, ref List<DataTable> agentdata, ref bool chktoday, ref List<DataTable> subscriptions, ref List<int> avgworked, ref List<string> agentslist, ref List<DataTable> tabledata, ref List<Tuple<string, string>> mostworkedon, ref List<Tuple<string, string>> leastworkedon, ref List<int> avgresponse, ref HtmlSelect rangeselect, ref HtmlInputRadioButton rangeTypeAT1, ref HtmlInputRadioButton rangeTypeAT2, ref List<Tuple<string, string>> bestresponse, ref List<Tuple<string, string>> worstresponse, ref List<int> avgresolution, ref List<int> slapercentage, ref string date1, ref string date2)
        {
            BaseControl widget = (BaseControl)HttpContext.Current.CurrentHandler;
            // A null State means nothing was saved yet. The current user becomes the first agent,
            // the custom range covers the seven days up to today, both range bounds are -1 (no
            // bound), and the preset range at index 1 (Today) is active.
            if (widget.State == null)
            {
                agent.SelectedValue = User.Current().UserID.ToString();
                agent2.SelectedValue = "0";
                chart.SelectedValue = "Pie";
                legendposition.SelectedValue = "ne";
                solved.SelectedValue = "0";
                showlegend.Checked = false;
                showdatatable.Checked = false;
                startdate = DateTime.Today.AddDays(-7d).ToString(User.Current().DateFormat);
                enddate = DateTime.Today.ToString(User.Current().DateFormat);
                txtrange1.Text = "-1";
                txtrange2.Text = "-1";
                chkagentdata.Checked = true;
                chktoday = false;
                teams.SelectedValue = "0";
                rangeselect.SelectedIndex = 1;
                rangeTypeAT1.Checked = true;
            }
            else
            {
                // chktoday is read first because the end date below depends on it. When it is true
                // the stored end date is ignored and today's date is used, so a saved filter keeps
                // following the current day.
                chktoday = bool.Parse(widget.State.Element("today").Value);
                agent.SelectedValue = widget.State.Element("agent").Value;
                agent2.SelectedValue = widget.State.Element("agent2").Value;
                chart.SelectedValue = widget.State.Element("charttype").Value;
                solved.SelectedValue = widget.State.Element("report").Value;
                showlegend.Checked = bool.Parse(widget.State.Element("showlegend").Value);
                showdatatable.Checked = bool.Parse(widget.State.Element("showdata").Value);
                legendposition.SelectedValue = widget.State.Element("legendposition").Value;
                startdate = widget.State.Element("startdate").Value;
                enddate = chktoday ? DateTime.Now.ToString(User.Current().DateFormat) : widget.State.Element("enddate").Value;
                txtrange1.Text = widget.State.Element("range1").Value;
                txtrange2.Text = widget.State.Element("range2").Value;
                chkagentdata.Checked = bool.Parse(widget.State.Element("agentdata").Value);
                teams.SelectedValue = widget.State.Element("team").Value;
                // The stored value is the option value from 1 to 11, so subtracting 1 gives the
                // index; the saving path stores "2" when nothing was posted.
                rangeselect.SelectedIndex = int.Parse(widget.State.Element("rangeselect").Value) - 1;

                // Only the exact value "0" selects the preset-range radio. Any other stored value,
                // including an empty one, selects the custom date radio.
                if (widget.State.Element("rangeTypeAT").Value == "0")
                {
                    rangeTypeAT1.Checked = true;
                }
                else
                {
                    rangeTypeAT2.Checked = true;
                }
            }


            DateTime start = new DateTime();
            DateTime end = new DateTime();

            // Preset windows are computed from the web server's clock. Every case except the first
            // runs from midnight to the last tick of a day.
            if (rangeTypeAT1.Checked)
            {
                DateTime date = DateTime.Today;
                DateTime now = DateTime.Now;

                switch (rangeselect.SelectedIndex + 1)
                {
                    case 1: //vorige 24 uur

                        // Cuts the current time back to the start of its hour and goes back 23
                        // hours; the window ends at the last second of the current hour, giving 24
                        // whole hours. At 14:37:20 the window runs from 15:00:00 the previous day
                        // to 14:59:59 today.
                        DateTime one = now.AddHours(-23);
                        DateTime two = one.AddMinutes(now.Minute * -1);
                        start = two.AddSeconds(now.Second * -1);
                        
                        DateTime temp = now.AddMinutes(now.Minute * -1);
                        temp = temp.AddSeconds(now.Second * -1);
                        temp = temp.AddHours(1);

                        end = temp.AddSeconds(-1);

                        break;

                    case 2: //vandaag
                        start = date;
                        end = date.AddDays(1).AddTicks(-1);
                        break;

                    case 3: //gisteren
                        start = date.AddDays(-1);
                        end = date.AddTicks(-1);
                        break;

                    case 4: //deze week
                        // DayOfWeek counts Sunday as 0; adding 6 modulo 7 makes Monday 0 and
                        // Sunday 6. On a Wednesday (3) this gives 2, so the week starts two days
                        // back on Monday. It ends one tick before the Monday five days later,
                        // which is the end of Sunday.
                        int dayofWeek = (Convert.ToInt32(date.DayOfWeek) + 6) % 7;
                        start = date.AddDays(-dayofWeek);
                        end = date.AddDays(7 - dayofWeek).AddTicks(-1);
                        break;

                    case 5: //laatste 7 dagen
                        // Six days back plus today makes seven whole days; the Last 30 Days case
                        // follows the same pattern with 29.
                        start = date.AddDays(-6);
                        end = date.AddDays(1).AddTicks(-1);
                        break;

                    case 6: // deze maand
                        // On the 17th of a 30-day month, day is 16. The start moves back 16 days
                        // to the 1st, and the end moves forward 30 - 1 - 16 = 13 days to the 30th,
                        // then to the last tick of that day.
                        int day = date.Day - 1;
                        start = date.AddDays(-day);
                        end = date.AddDays(DateTime.DaysInMonth(date.Year, date.Month) - 1 - day);
                        end = end.AddDays(1).AddTicks(-1);
                        break;

                    case 7: // laatste 30 dagen
                        start = date.AddDays(-29);
                        end = date.AddDays(1).AddTicks(-1);
                        break;

                    case 8: // deze jaar
                        // Whole calendar years, from 1 January to the last tick of 31 December.
                        // Previous Year shifts both years back by one. Last 5 Years covers the
                        // current year and the four before it.
                        start = new DateTime(date.Year, 01, 01);
                        end = new DateTime(date.Year, 12, 31);
                        end = end.AddDays(1).AddTicks(-1);
                        break;

                    case 9: // laatste 12 maanden
                        // The start is the first day of the month eleven months back, so together
                        // with the current month the window spans twelve calendar months. On the
                        // 17th, going back 11 months and then 16 days lands on the 1st. The end is
                        // the last tick of the current month's final day.
                        temp = date.AddMonths(-11);
                        start = temp.AddDays(-1 * (date.Day - 1));
                        temp = date.AddDays(DateTime.DaysInMonth(date.Year, date.Month) - date.Day);
                        temp = temp.AddDays(1);
                        end = temp.AddTicks(-1);
                        break;

                    case 10: // vorig jaar
                        start = new DateTime(date.Year - 1, 01, 01);
                        end = new DateTime(date.Year - 1, 12, 31);
                        end = end.AddDays(1).AddTicks(-1);
                        break;
                    case 11: //laatste 5 jaar
                        start = new DateTime(date.Year - 4, 01, 01);
                        end = new DateTime(date.Year, 12, 31);
                        end = end.AddDays(1).AddTicks(-1);
                        break;
                    // Used when the index falls outside 0..10, and gives the same window as Today.
                    default:
                        start = date;
                        end = date.AddDays(1).AddTicks(-1);
                        break;
                }
            }
            else
            {
                // Custom range: both texts must match the user's DateFormat exactly. A bad start
                // falls back to seven days ago, and a bad end or a set today flag gives the
                // current time. Both are then widened to whole days, from 00:00:00 on the start
                // day to 23:59:59 on the end day.
                if (!DateTime.TryParseExact(startdate, User.Current().DateFormat, null, System.Globalization.DateTimeStyles.None, out start)) start = DateTime.Today.AddDays(-7);
                if (chktoday || !DateTime.TryParseExact(enddate, User.Current().DateFormat, null, System.Globalization.DateTimeStyles.None, out end)) end = DateTime.Now;
                start = new DateTime(start.Year, start.Month, start.Day, 0, 0, 0);
                end = new DateTime(end.Year, end.Month, end.Day, 23, 59, 59);
            }
            
            // A bound of -1, which is also used when the text is not an integer, means that side
            // of the range is left out of the report query.
            int range1 = int.TryParse(txtrange1.Text, out range1) ? range1 : -1;
            int range2 = int.TryParse(txtrange2.Text, out range2) ? range2 : -1;

            agentslist = new List<string>();
            
            // Team "0" means the one or two explicitly chosen agents, and an empty first selection
            // falls back to the current user's AgentID. Any other team replaces the list with the
            // distinct user ids of all agents in that team.
            if (teams.SelectedValue == "0")
            {
                agentslist.Add(agent.SelectedValue == "" ? User.Current().AgentID.ToString() : agent.SelectedValue);
                if (agent2.SelectedValue != "0")
                {
                    agentslist.Add(agent2.SelectedValue);
                }
            }
            else
            {
                agentslist = DB.ExecuteDataset("SELECT DISTINCT htblagents.userid FROM htblagentteam INNER JOIN htblagents ON htblagents.agentid = htblagentteam.agentid WHERE htblagentteam.teamid = @p1", true, DB.NewDBParameter("@p1", teams.SelectedValue)).Rows.OfType<DataRow>().Select(GetUserID).ToList();
            }
           

            // All outputs are replaced with new instances rather than cleared, so list objects
            // passed in by the caller keep their old contents.
            data = new List<DataTable>();
            agentdata = new List<DataTable>();
            subscriptions = new List<DataTable>();
            mostworkedon = new List<Tuple<string, string>>();
            avgworked = new List<int>();
            legend = new List<string>();
            ticks = new List<string>();
            tabledata = new List<DataTable>();
            chartdata = new List<List<string>>();
            bestresponse = new List<Tuple<string, string>>();
            avgresponse = new List<int>();
            avgresolution = new List<int>();
            slapercentage = new List<int>();
            leastworkedon = new List<Tuple<string, string>>();
            worstresponse = new List<Tuple<string, string>>();
            // date1 and date2 are ddMMyyyy strings built by hand with zero padding: day 5 and
            // month 3 give "0503", followed by the year.
            date1 = "";
            if(start.Day <= 9)
            {
                date1 = "0";
            }
            date1 = date1 + start.Day.ToString();
            if(start.Month <= 9)
            {
                date1 = date1 + "0";
            }
            date1 = date1 + start.Month.ToString();
            date1 = date1 + start.Year.ToString();
            date2 = "";
            if(end.Day <= 9)
            {
                date2 = "0";
            }
            date2 = date2 + end.Day.ToString();
            if(end.Month <= 9)
            {
                date2 = date2 + "0";
            }
            date2 = date2 + end.Month.ToString();
            date2 = date2 + end.Year.ToString();

            // Without AccessAllTickets, GetTeamLimitation returns an SQL fragment in slot 0 and
            // its parameter list in slot 1. The fragment is appended to every query below except
            // the subscription count, and its parameters travel in dp together with @agentid and
            // @userid. With the permission, teamquery stays empty and no team restriction applies.
            bool users = User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets);
            string teamquery = "";
            List<System.Data.IDbDataParameter> dp = new List<System.Data.IDbDataParameter>();
            if (!users)
            {
                int limitationType = 10;
                Object[] limitation = HelpdeskActions.GetTeamLimitation(ref limitationType, null);
                teamquery = limitation[0].ToString();
                dp = dp.Concat((List<System.Data.IDbDataParameter>)limitation[1]).ToList();
                dp.Add(DB.NewDBParameter("@agentid", User.Current().AgentID));
                dp.Add(DB.NewDBParameter("@userid", User.Current().UserID));
            }
            

            string agentquery = "";


            // Report "1" counts tickets with ticketstateid 1 by their number of notetype 1 notes,
            // and report "2" counts those tickets per tickettypeid. Any other value, including the
            // default "0", runs no report and leaves an empty table for each agent.
            switch (solved.SelectedValue)
            {
                // The first SELECT adds a row for tickets without any notetype 1 note, reported as
                // 0 notes. It is left out when range1 is 1 or more, and that row is not filtered
                // by the range itself. The filter on sm uses BETWEEN when both bounds are set, sm
                // > @r1 when only range1 is set, and sm < @r2 when only range2 is set. With range1
                // 2 and range2 -1, only counts of three or more notes remain.
                case "1":
                    agentquery = (range1 >= 1 ? "" : "SELECT 0 AS [# notes], COUNT(htblticket.ticketid) AS [# tickets] from htblticket " +
                            @"INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid 
                            WHERE htblticket.ticketstateid = 1 AND htblagents.userid = @p1 AND htblticket.ticketstateid = 1 AND htblticket.date BETWEEN @d1 AND @d2 AND 
                            htblticket.ticketid not in (SELECT ticketid FROM htblnotes WHERE notetype = 1) " + teamquery +
                        "UNION ") +
                            @"SELECT sm AS [# notes], COUNT(ticketid) AS [# tickets] FROM (SELECT htblnotes.ticketid, COUNT(htblnotes.noteid) AS sm
                            FROM htblnotes INNER JOIN htblticket ON htblticket.ticketid = htblnotes.ticketid INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid 
                            WHERE (htblagents.userid = @p1) AND htblnotes.notetype = 1 AND htblticket.ticketstateid = 1  AND htblticket.date BETWEEN @d1 AND @d2 " + teamquery +
                            @"GROUP BY htblnotes.ticketid) AS cnt " + (range1 > -1 ? (range2 > -1 ? "WHERE sm BETWEEN @r1 AND @r2" : "WHERE sm > @r1") : (range2 > -1 ? "WHERE sm < @r2" : "")) +
                        " GROUP BY sm ORDER BY [# notes]";
                    break;
                // Applies the same bound logic as report 1 through HAVING to the ticket count per
                // type. With only one bound set, a type needs strictly more than @r1 or strictly
                // fewer than @r2 tickets.
                case "2":
                    agentquery = @"SELECT COUNT(htblticket.ticketid) AS Amount, htblticket.tickettypeid AS Type FROM htblticket 
                            INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid 
                            WHERE htblticket.ticketstateid = 1 AND (htblagents.userid = @p1) AND htblticket.date BETWEEN @d1 AND @d2 " + teamquery + " GROUP BY htblticket.tickettypeid" + (range1 > -1 ? (range2 > -1 ? " HAVING COUNT(htblticket.ticketid) BETWEEN @r1 AND @r2" : " HAVING COUNT(htblticket.ticketid) > @r1") : (range2 > -1 ? " HAVING COUNT(htblticket.ticketid) < @r2" : ""));
                    break;
                default:
                    break;
            }

            dp.Add(DB.NewDBParameter("@d1", start));
            dp.Add(DB.NewDBParameter("@d2", end));

            if (agentquery != "")
            {
                dp.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
                dp.Add(DB.NewDBParameter("@uid", User.Current().UserID));
                // @r1 and @r2 are added even when they are -1; the query text only references a
                // bound when it is set.
                dp.Add(DB.NewDBParameter("@r1", range1));
                dp.Add(DB.NewDBParameter("@r2", range2));

                foreach (string n in agentslist)
                {
                    // Each agent gets a copy of the shared list with its own @p1, so the previous
                    // agent's @p1 never piles up in dp.
                    List<System.Data.IDbDataParameter> ndp = new List<System.Data.IDbDataParameter>(dp);
                    ndp.Add(DB.NewDBParameter("@p1", n));
                    DataTable nt = DB.ExecuteDataset(agentquery, true, ndp.ToArray());

                    if (solved.SelectedValue == "2") // Query is different from the others so needs some extra configurations
                    {
                        // Replaces the numeric Type column with the cached type name and moves it
                        // to ordinal 0. The chart helpers take column 0 as each row's label and
                        // every later column as values.
                        nt.Columns.Add("Ticket type");

                        foreach (DataRow nrow in nt.Rows)
                        {
                            nrow["Ticket type"] = CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, nrow["Type"].ToString());
                        }
                        nt.Columns.Remove("Type");
                        nt.Columns["Ticket type"].SetOrdinal(0);

                    }

                    // data and tabledata receive the same DataTable instance, not copies.
                    data.Add(nt); // Add the extra datatable
                    
                    tabledata.Add(nt);
                }
            }

            else
            {
                // Keeps one data entry per agent even without a report, so the chart loop still
                // adds an empty series, tick and legend entry for each agent.
                foreach (string n in agentslist)
                {
                    data.Add(new DataTable()); // Add an empty datatable
                }
            }


            // Each statistics list below receives one value per agent in this loop, which keeps it
            // aligned with agentslist.
            if (chkagentdata.Checked)
            {
                foreach (string n in agentslist)
                {
                    List<System.Data.IDbDataParameter> ndp = new List<System.Data.IDbDataParameter>(dp);
                    // In the agentdata table, the tt 1 row counts the agent's non-spam tickets
                    // with ticketstateid 1 in the window, and the tt 2 row counts all of the
                    // agent's non-spam tickets in the window. The subscription query after it
                    // binds only @p1, so neither the date window nor the team limitation applies
                    // to it.
                    ndp.Add(DB.NewDBParameter("@p1", n));

                    // Get dataTable of Open/Awaiting amount of tickets
                    agentdata.Add(DB.ExecuteDataset(@"SELECT 1 AS tt, COUNT(htblticket.ticketid) AS cnt FROM htblticket INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid 
                                                        INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                                        WHERE (htblagents.userid = @p1) AND (htblticket.ticketstateid = 1) AND htblticket.spam <> 1 AND htblticket.date BETWEEN @d1 AND @d2 " + teamquery + @"UNION
                                                        SELECT 2 AS tt, COUNT(htblticket.ticketid) AS cnt FROM htblticket INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid 
                                                        INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid 
                                                        WHERE (htblagents.userid = @p1) AND htblticket.spam <> 1 AND htblticket.date BETWEEN @d1 AND @d2 " + teamquery, true, ndp.ToArray()));

                    // Get DataTable of subscribed tickets, for each type
                    subscriptions.Add(DB.ExecuteDataset("SELECT htblticketsubscribers.type, COUNT(htblticketsubscribers.ticketid) AS cnt FROM htblticketsubscribers " +
                                                       "INNER JOIN htblticket ON htblticket.ticketid = htblticketsubscribers.ticketid INNER JOIN htblagents ON htblagents.agentid = htblticketsubscribers.agentid WHERE " + "htblagents.userid = @p1 AND htblticket.ticketstateid <> 1 GROUP BY htblticketsubscribers.type ORDER BY htblticketsubscribers.type", true, DB.NewDBParameter("@p1", n)));

                    // Get workedtime for each ticket of tyoe 'Closed'
                    int avgworkedtemp = -1; // Average amount of minutes that are worked on a ticket
                    // Results are stored as "minutes,ticketid" in Item1 and the subject in Item2.
                    // The starting "0, 0" carries ticket id 0, which int.Parse reads despite the
                    // space. The least-worked check treats that id as not yet set, so the first
                    // ticket always replaces it. An agent without history rows keeps these
                    // placeholders and an average of -1.
                    Tuple<string, string> mostworkedtemp = new Tuple<string, string>("0, 0", "");
                    Tuple<string, string> leastworkedtemp = new Tuple<string, string>("0, 0", "");

                    // Rows are history entries with the listed typeids for tickets with
                    // ticketstateid 1 created in the window. The tickets come from the first 100
                    // ticket ids, in id order, on which the agent has any history. Sorting by
                    // ticket and then date makes consecutive rows form each ticket's timeline.
                    // trackaswork comes from a left join, so it is empty when the state has no
                    // matching row.
                    DataTable tickets = DB.ExecuteDataset(@"SELECT htblhistory.ticketid, htblhistory.date, htblhistory.typeid, htblhistory.ticketstateid, htblhistory.agentid, htblticket.subject,
                                        htblticketstates.trackaswork, htblagents.userid FROM htblhistory INNER JOIN htblticket ON htblhistory.ticketid = htblticket.ticketid INNER JOIN 
                                        htblagents ON htblagents.agentid = htblhistory.agentid LEFT OUTER JOIN
                                        htblticketstates ON htblhistory.ticketstateid = htblticketstates.ticketstateid 
                                        INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid 
                                        WHERE (htblhistory.ticketid IN (SELECT DISTINCT TOP 100 ticketid FROM htblhistory AS htblhistory_1
                                                   INNER JOIN htblagents ON htblagents.agentid = htblhistory_1.agentid WHERE (htblagents.userid = @p1)
                                                   ORDER BY ticketid)) AND (htblticket.ticketstateid = 1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 13 OR 
                                                   htblhistory.typeid = 30 OR htblhistory.typeid = 31 OR htblhistory.typeid = 5) AND htblticket.date BETWEEN @d1 AND @d2 AND htblticket.spam <> 1 " + teamquery + "ORDER BY htblhistory.ticketid, htblhistory.date", true, ndp.ToArray());

                    if (tickets.Rows.Count > 0)
                    {

                        // worked sums time over all tickets and currentworked over the ticket in
                        // progress. ticketcount starts at 1 for the first ticket and grows at each
                        // ticket change, so it ends as the number of distinct tickets.
                        TimeSpan worked = new TimeSpan(0), currentworked = new TimeSpan(0);
                        int ticketcount = 1;
                        string ticketid = tickets.Rows[0]["ticketid"].ToString();
                        string user = tickets.Rows[0]["userid"].ToString();

                        // Each row is paired with the row before it. The gap between them counts
                        // as worked time only when both rows belong to one ticket and the row is
                        // not a typeid 5 entry. The tracked user must also equal agent n; this
                        // user is taken from the ticket's first row and replaced at each typeid 5
                        // row. Finally, the earlier row's trackaswork must parse as true, because
                        // that state was in force during the gap. Rows at 10:00 in a tracked state
                        // and at 10:30 give 30 minutes.
                        for (int j = 1; j < tickets.Rows.Count; j++)
                        {

                            if (ticketid != tickets.Rows[j]["ticketid"].ToString())
                            {
                                // Als het de vorige keer niet de meest bewerkte ticket is dan nu kijken of dit nu wel zo is
                                ticketcount++; // Aantal tickets + 1

                                // At a ticket change, the finished ticket, whose last row is j -
                                // 1, is compared with the stored extremes before its counter
                                // resets. The gap across the two tickets is never counted. A
                                // ticket with 0 minutes never becomes the most worked because the
                                // comparison is strict.
                                if (currentworked.TotalMinutes > int.Parse(mostworkedtemp.Item1.Split(',')[0]))
                                {
                                    mostworkedtemp = new Tuple<string, string>((int)currentworked.TotalMinutes + "," + tickets.Rows[j - 1]["ticketid"].ToString(), tickets.Rows[j - 1]["subject"].ToString());
                                }

                                if (int.Parse(leastworkedtemp.Item1.Split(',')[1]) == 0 || (currentworked.TotalMinutes < int.Parse(leastworkedtemp.Item1.Split(',')[0])))
                                {
                                    leastworkedtemp = new Tuple<string, string>((int)currentworked.TotalMinutes + "," + tickets.Rows[j - 1]["ticketid"].ToString(), tickets.Rows[j - 1]["subject"].ToString());
                                }

                                

                                // Daarna begint hij bij 0 aan de volgende ticket
                                currentworked = new TimeSpan(0);
                                // The new ticket's first row also sets the user whose time is
                                // counted on it.
                                ticketid = tickets.Rows[j]["ticketid"].ToString();
                                user = tickets.Rows[j]["userid"].ToString();

                            }
                            else
                            {
                                if (tickets.Rows[j]["typeid"].ToString() == "5") // Assigned to different user
                                {
                                    user = tickets.Rows[j]["userid"].ToString();
                                }
                                else
                                {
                                    bool ontrack = false; // Is deze status te tracken als worked timespan?

                                    // An empty or non-boolean trackaswork makes TryParse fail, so
                                    // that gap is skipped.
                                    if (user == n && bool.TryParse(tickets.Rows[j - 1]["trackaswork"].ToString(), out ontrack))
                                    {
                                        if (ontrack)
                                        {
                                            currentworked = currentworked.Add(((DateTime)tickets.Rows[j]["date"]).Subtract((DateTime)tickets.Rows[j - 1]["date"]));
                                            worked = worked.Add(((DateTime)tickets.Rows[j]["date"]).Subtract((DateTime)tickets.Rows[j - 1]["date"]));
                                        }
                                    }
                                }
                            }

                        }

                        // De laatste ticket moet áls het klopt nog berekend
                        if (currentworked.TotalMinutes > int.Parse(mostworkedtemp.Item1.Split(',')[0]))
                        {
                            mostworkedtemp = new Tuple<string, string>((int)currentworked.TotalMinutes + "," + tickets.Rows[tickets.Rows.Count - 1]["ticketid"].ToString(), tickets.Rows[tickets.Rows.Count - 1]["subject"].ToString());
                        }

                        if (int.Parse(leastworkedtemp.Item1.Split(',')[1]) == 0 || (currentworked.TotalMinutes < int.Parse(leastworkedtemp.Item1.Split(',')[0])))
                        {
                            leastworkedtemp = new Tuple<string, string>((int)currentworked.TotalMinutes + "," + tickets.Rows[tickets.Rows.Count - 1]["ticketid"].ToString(), tickets.Rows[tickets.Rows.Count - 1]["subject"].ToString());
                        }
                        
                        // The average is in whole minutes, so 125 worked minutes over 2 tickets
                        // give 62. Tickets with no tracked time still count in ticketcount and
                        // lower the average.
                        avgworkedtemp = (int)(worked.TotalMinutes / ticketcount);
                    }

                    avgworked.Add(avgworkedtemp);
                    mostworkedon.Add(mostworkedtemp);
                    leastworkedon.Add(leastworkedtemp);

                    /**
                     * Get Responsetime for each ticket
                     * 
                     * Response is de eerste note die een agent plaatst, de ticket is dan in beheer genomen
                     * 
                     * Time that it takes before this happens is calculated
                     * */
                    DataTable firstnotes = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.date, MIN(htblnotes.date) AS notedate
                                                            FROM htblticket INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid INNER JOIN
                                                            htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblticket.fromuserid <> htblnotes.userid
                                                            INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                                            WHERE (htblagents.userid = @p1) AND (htblnotes.notetype = 1) AND htblticket.spam <> 1 AND htblticket.date BETWEEN @d1 AND @d2 " + teamquery + "GROUP BY htblticket.ticketid, htblticket.date, htblticket.subject", true, ndp.ToArray());

                    // Average time that it takes before a response is given
                    TimeSpan avgforthisagent = new TimeSpan(0);
                    // firstnotes holds, for each of the agent's tickets in the window, the
                    // earliest notetype 1 note written by anyone other than the ticket's
                    // fromuserid. The response time is that note's date minus the ticket date, and
                    // the tuples use the same "minutes,ticketid" and placeholder scheme as the
                    // worked-time tuples.
                    Tuple<string, string> bestresponsetemp = new Tuple<string, string>("0, 0", "");
                    Tuple<string, string> worstresponsetemp = new Tuple<string, string>("0, 0", "");

                    if (firstnotes.Rows.Count > 0)
                    {
                        foreach (DataRow row in firstnotes.Rows)
                        {
                            // Worst keeps the largest value under a strict greater-than test, so
                            // it stays at the placeholder when every response is zero minutes or
                            // less. Best takes the first ticket and then any smaller value.
                            TimeSpan tempavg = (DateTime)row["notedate"] - (DateTime)row["date"];
                            avgforthisagent = avgforthisagent.Add(tempavg);



                            if (tempavg.TotalMinutes > int.Parse(worstresponsetemp.Item1.Split(',')[0]))
                            {
                                worstresponsetemp = new Tuple<string, string>((int)tempavg.TotalMinutes + "," + row["ticketid"].ToString(), row["subject"].ToString());
                            }


                            if (int.Parse(bestresponsetemp.Item1.Split(',')[1]) == 0 || (tempavg.TotalMinutes < int.Parse(bestresponsetemp.Item1.Split(',')[0])))
                            {
                                bestresponsetemp = new Tuple<string, string>((int)tempavg.TotalMinutes + "," + row["ticketid"].ToString(), row["subject"].ToString());
                            }
                        }
                    }

                    // The total is cast to whole minutes before the integer division, and an empty
                    // table divides by 1 to give 0. Three responses totalling 100 minutes average
                    // 33.
                    avgresponse.Add((int)avgforthisagent.TotalMinutes / (firstnotes.Rows.Count == 0 ? 1 : firstnotes.Rows.Count)); // Average
                    bestresponse.Add(bestresponsetemp);
                    worstresponse.Add(worstresponsetemp);

                    // Calculate the average amount of time that a ticket is inside of the agent management
                    DataTable resolvedtickets = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.date, MAX(htblhistory.date) AS histdate
                                                                FROM htblticket INNER JOIN htblhistory ON htblhistory.ticketid = htblticket.ticketid 
                                                                INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid
                                                                INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                                                WHERE htblagents.userid = @p1 AND htblhistory.ticketstateid = 1 AND (htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblticket.spam <> 1
                                                                AND htblticket.ticketstateid = 1 AND htblticket.spam <> 1 AND htblticket.date BETWEEN @d1 AND @d2 " + teamquery + "GROUP BY htblticket.ticketid, htblticket.subject, htblticket.date", ndp.ToArray());

                    // resolvedtickets holds, per ticket, the latest history date with
                    // ticketstateid 1 and typeid 1 or 30. The time from the ticket date to that
                    // entry is summed here.
                    TimeSpan resolveavg = new TimeSpan(0);

                    foreach (DataRow row in resolvedtickets.Rows)
                    {
                        resolveavg = resolveavg.Add(((DateTime)row["histdate"]) - ((DateTime)row["date"]));
                    }

                    // Dividing by 1 when there are no rows keeps the result at 0; the double
                    // quotient is truncated toward zero.
                    avgresolution.Add((int)(resolveavg.TotalMinutes / (resolvedtickets.Rows.Count > 0 ? resolvedtickets.Rows.Count : 1)));

                    // Calculate the percentage of tickets that have been completed without exceeding the SLA time
                    // Query that finds the initial tickets that have been closed
                    int slacount = 0;
                    // slacount counts every ticket checked and wrongsla the ones past their
                    // deadline. Tickets with an empty slaname add to slacount but can never count
                    // as wrong.
                    int wrongsla = 0;
                    DataTable clsdslas = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved, htblticket.resolvecalc, htblhistory.date
                                                                    FROM htblticket INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid
                                                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid
                                                                    WHERE (htblticket.ticketstateid = 1) AND htblticket.spam <> 1 AND
                                                                    (htblhistory.ticketstateid = 1) AND (htblhistory.typeid = 1 OR htblhistory.typeid = 30) AND htblticket.date BETWEEN @d1 AND @d2 "
                                                                    + teamquery + @"AND htblagents.userid = @p1 ORDER BY htblticket.ticketid, htblhistory.date", true, ndp.ToArray());

                    // Query that find the initial tickets that are not yet closed
                    DataTable opnslas = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved, htblticket.resolvecalc, GETDATE() AS datenow
                                                                    FROM htblticket INNER JOIN htblagents ON htblagents.agentid = htblticket.agentid 
                                                                    INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid 
                                                                    WHERE (htblticket.ticketstateid <> 1) AND htblticket.spam <> 1 AND htblticket.date BETWEEN @d1 AND @d2 AND htblagents.userid = @p1 " + teamquery + "ORDER BY htblticket.ticketid", true, ndp.ToArray());

                    // clsdslas has one row per matching history entry, sorted by date within each
                    // ticket, so only the last row of each ticket is used. A row is the last one
                    // when j is the final index or the next row holds another ticket. Its date,
                    // the latest matching history entry, is the moment checked against the
                    // deadline.
                    for (int j = 0; j < clsdslas.Rows.Count; j++)
                    {
                        if (j >= (clsdslas.Rows.Count - 1) || (clsdslas.Rows[j]["ticketid"].ToString() != clsdslas.Rows[j + 1]["ticketid"].ToString()))
                        {
                            slacount++;

                            if (clsdslas.Rows[j]["slaname"].ToString() != "")
                            {
                                // When resolvecalc is true the deadline is slaresolved, otherwise
                                // slainitial. A deadline earlier than the checked date counts as a
                                // breach.
                                if (bool.Parse(clsdslas.Rows[j]["resolvecalc"].ToString()) == true)
                                {
                                    if ((DateTime)clsdslas.Rows[j]["slaresolved"] < (DateTime)clsdslas.Rows[j]["date"])
                                    {
                                        wrongsla++;
                                    }
                                }
                                else if ((DateTime)clsdslas.Rows[j]["slainitial"] < (DateTime)clsdslas.Rows[j]["date"])
                                {
                                    wrongsla++;
                                }


                            }

                        }
                    }

                    // Tickets whose ticketstateid is not 1 have one row each. They are checked
                    // against GETDATE(), the database server's current time, with the same choice
                    // of deadline as above.
                    for (int k = 0; k < opnslas.Rows.Count; k++)
                    {
                        slacount++;

                        if (opnslas.Rows[k]["slaname"].ToString() != "")
                        {
                            if (bool.Parse(opnslas.Rows[k]["resolvecalc"].ToString()) == true)
                            {
                                if ((DateTime)opnslas.Rows[k]["slaresolved"] < (DateTime)opnslas.Rows[k]["datenow"])
                                {
                                    wrongsla++;
                                }
                            }
                            else if ((DateTime)opnslas.Rows[k]["slainitial"] < (DateTime)opnslas.Rows[k]["datenow"])
                            {
                                wrongsla++;
                            }


                        }
                    }



                    // Forcing slacount to 1 avoids a division by zero. With no tickets wrongsla is
                    // also 0, so the percentage comes out as 0.
                    if (slacount == 0)
                    {
                        slacount = 1;
                    }

                    // The percentage is an integer rounded down: 7 tickets with 2 breaches give
                    // 500 / 7 = 71.
                    slapercentage.Add(((slacount - wrongsla) * 100) / slacount);

                }
            }

            // Converts each per-agent report table into chart strings. options is set on every
            // pass from the same chart type, so its final value matches every pass. Empty tables
            // skip the helper and add an empty series list and empty tick and legend strings,
            // which keeps chartdata, ticks and legend aligned with data.
            for (int i = 0; i < data.Count; i++)
            {
                DataTable graphdata = data[i];
                List<string> chartdatatemp = new List<string>();
                string ticktemp = "";
                string legendtemp = "";

                switch (chart.SelectedValue.ToLower())
                {
                    // Pie data comes from BarDataForChart, which never assigns its legend, so the
                    // legend entries for pie charts stay empty.
                    case "pie":
                        options = ",renderer: jQuery.jqplot.PieRenderer";

                        if (data[i].Rows.Count > 0)
                        {
                            BarDataForChart(ref graphdata, ref chartdatatemp, ref ticktemp, ref legendtemp);
                        }
                        break;
                    // Bar and Column share the renderer option but lay out their points
                    // differently. Bar uses [value, position] pairs from the horizontal helper,
                    // and Column uses plain value arrays.
                    case "bar":
                        options = ",renderer:$.jqplot.BarRenderer";

                        if (data[i].Rows.Count > 0)
                        {
                            BarHorizontalDataForChart(ref graphdata, ref chartdatatemp, ref ticktemp, ref legendtemp);
                        }
                        break;
                    case "column":
                        options = ",renderer:$.jqplot.BarRenderer";

                        if (data[i].Rows.Count > 0)
                        {
                            BarVerticalDataForChart(ref graphdata, ref chartdatatemp, ref ticktemp, ref legendtemp);
                        }
                        break;
                    default:
                        options = "";

                        if (data[i].Rows.Count > 0)
                        {
                            BarVerticalDataForChart(ref graphdata, ref chartdatatemp, ref ticktemp, ref legendtemp);
                        }
                        break;
                } 
                // The helpers take the table by ref but never replace it, so this writes back the
                // same instance.
                data[i] = graphdata;
                chartdata.Add(chartdatatemp);
                ticks.Add(ticktemp);
                legend.Add(legendtemp);
            }
        }

        /// <summary>
        /// Turns a report table into horizontal bar series. Column 0 supplies the category labels,
        /// and each later column becomes one series of [value, position] points, where position is
        /// the 1-based row number. Rows (Email, 5) and (Phone, 3) give the data "[[5,1],[3,2]]",
        /// the ticks ["Email","Phone"], and a legend of the value column names. The caller only
        /// invokes it with at least one row, and the code relies on at least one value column.
        /// </summary>
        private static void BarHorizontalDataForChart(ref DataTable datatable, ref List<string> data, ref string ticks, ref string legend)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();

            StringBuilder s = new StringBuilder();
            string[] tik = new string[datatable.Rows.Count];
            string[] leg = new string[datatable.Columns.Count - 1];

            for (int i = 1; i < datatable.Columns.Count; i++)
            {
                leg[i-1] = datatable.Columns[i].ColumnName;
            }

            data = new List<string>();

            // Voor elke kollom
            for (int i = 1; i < datatable.Columns.Count; i++)
            {
                int j = 0;
                s.Append('[');

                // Voeg deze data toe
                foreach (DataRow row in datatable.Rows)
                {
                    try
                    {
                        // A value that float.Parse rejects, including DBNull rendered as an empty
                        // string, is plotted as 0 at the same position.
                        s.Append("[" + js.Serialize(float.Parse(row[i].ToString())) + "," + (j + 1) + "],");
                    }
                    catch (Exception e)
                    {
                        s.Append("[0," + (j + 1) + "],");
                    }
                    // Ticks are filled only during the first series, so each row label is stored
                    // once.
                    if (i == 1)
                    {
                        tik[j] = row[0].ToString();
                    }
                    j++;
                }

                // Drops the comma after the last point; after the loop, the comma after the last
                // series is dropped too, leaving all series comma-separated in one string.
                s.Remove(s.Length - 1, 1);
                s.Append("],");
            }

            s.Remove(s.Length - 1, 1);
            data.Add(s.ToString());

            ticks = js.Serialize(tik);
            legend = js.Serialize(leg);
        }

        /// <summary>
        /// Builds pie data as one array of [label, value] pairs from columns 0 and 1, serialized as
        /// they are, so a row (Email, 4) becomes ["Email",4]. Further columns are ignored, legend
        /// is left untouched, and ticks repeat the labels.
        /// </summary>
        private static void BarDataForChart(ref DataTable datatable, ref List<string> data, ref string ticks, ref string legend)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            string[] tik = new string[datatable.Rows.Count];
            StringBuilder s = new StringBuilder();

            s.Append('[');

            int i = 0;

            foreach (DataRow row in datatable.Rows)
            {
                
               s.Append("[" + js.Serialize(row[0]) + "," + js.Serialize(row[1]) + "],");
               tik[i++] = row[0].ToString();
                
            }

            // Removes the comma after the last pair before the array is closed.
            s.Remove(s.Length - 1, 1);

            s.Append(']');
            
            data = new List<string>();

            data.Add(s.ToString());

            ticks = js.Serialize(tik);
        }

        /// <summary>
        /// Builds vertical series. Each column after the first becomes a float array serialized as
        /// JSON; column 0 gives the ticks and the value column names give the legend. The series
        /// are then joined with commas into element 0. With value columns [5,3] and [1,2], the list
        /// ends as "[5,3],[1,2]" followed by the unchanged second series "[1,2]".
        /// </summary>
        private static void BarVerticalDataForChart(ref DataTable datatable, ref List<string> chartdata, ref string ticks, ref string legend)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();

            float[] chartdataSet;

            string[] tik = new string[datatable.Rows.Count];
            string[] leg = new string[datatable.Columns.Count - 1];

            // Add legends
            for (int i = 1; i < datatable.Columns.Count; i++)
            {
                leg[i - 1] = datatable.Columns[i].ColumnName;
            }

            chartdata = new List<string>();

            // Voor elke kolom, execpt the 1st
            for (int i = 1; i < datatable.Columns.Count; i++)
            {
                int j = 0;
                chartdataSet = new float[datatable.Rows.Count];

                // Add the datapoints to the set
                foreach (DataRow row in datatable.Rows)
                {
                    try
                    {
                        // Unparseable values become 0, so every series keeps one entry per row.
                        chartdataSet[j] = float.Parse(row[i].ToString());
                    }
                    catch (Exception e)
                    {
                        chartdataSet[j] = 0;
                    }
                    if (i == 1)
                    {
                        tik[j] = row[0].ToString();
                    }
                    j++;
                }

                chartdata.Add(js.Serialize(chartdataSet));
            }

            // Place all sets in a single value
            StringBuilder builder = new StringBuilder();

            foreach (string s in chartdata)
            {
                builder.Append(s);
                builder.Append(',');
            }

            builder.Remove(builder.Length - 1, 1);

            // Overwrites the first series with the joined string; the later series remain in the
            // list.
            chartdata[0] = builder.ToString();

            ticks = js.Serialize(tik);
            legend = js.Serialize(leg);
        }

        /// <summary>
        /// Projection for the team member query: reads userid as an int and returns it as text,
        /// matching the string values in agentslist.
        /// </summary>
        private static string GetUserID(DataRow x)
        {
            return x.Field<int>("userid").ToString();
        }

    }
}
