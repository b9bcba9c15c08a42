/*
 * Builds an SLA widget that lists tickets whose initial-response or resolution deadline has
 * already passed. Load runs on each request of the hosting page: on a save it writes the two
 * checkbox states and the height into the page's State XML and saves it, otherwise it loads the
 * stored state. Both paths then call setvars. setvars fills in defaults when no state exists, adds
 * a team- and ownership-based visibility filter for users without full ticket access, runs the
 * query into tickets, and passes the checkbox values, height and a translated title back through
 * the ref arguments.
 */
using System;
using System.Xml.Linq;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;

namespace GARTATRO.Widgets {
    public class Unresolved {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref HtmlInputCheckBox initial, ref HtmlInputCheckBox resolved, ref string title, ref DataTable tickets, ref HtmlInputText widgetheight) {
            var widgetpage = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = widgetpage.FormAction;

            // Saving assigns a new State element, so only the three values written here are kept.
            if (widgetpage.IsSaveState()) {
                widgetpage.State = new XElement("state", "");
                widgetpage.State.Add(new XElement("initial", initial.Checked));
                widgetpage.State.Add(new XElement("resolved", resolved.Checked));
                int heightvalue;
                // If the height text is not a number, TryParse leaves 0, which setvars later
                // raises to the 150 minimum.
                Int32.TryParse(widgetheight.Value, out heightvalue);
                widgetpage.State.Add(new XElement("height", heightvalue));
                widgetpage.SaveState();
                // setvars runs after SaveState so the controls are refreshed from the state just
                // written.
                setvars(ref initial, ref resolved, ref title, ref tickets, ref widgetheight);
            } else {
                widgetpage.LoadState();
                setvars(ref initial, ref resolved, ref title, ref tickets, ref widgetheight);
            }
        }
        private static void setvars(ref HtmlInputCheckBox checkA, ref HtmlInputCheckBox checkB, ref string pagetitle, ref DataTable tickets, ref HtmlInputText widgetheight) {
            var widgetpage = (BaseControl)HttpContext.Current.CurrentHandler;
            // With no stored state, both checkboxes default to checked, so both overdue kinds are
            // shown, and the height defaults to 150.
            if (widgetpage.State == null) {
                widgetpage.State = new XElement("state", "");
                widgetpage.State.Add(new XElement("initial", true));
                widgetpage.State.Add(new XElement("resolved", true));
                widgetpage.State.Add(new XElement("height", 150));
            }
            var checkedA = bool.Parse(widgetpage.State.Element("initial").Value);
            var checkedB = bool.Parse(widgetpage.State.Element("resolved").Value);

            var parameters = new System.Collections.Generic.List<System.Data.IDbDataParameter>();
            parameters.Add(DB.NewDBParameter("@aid", User.Current().AgentID));
            parameters.Add(DB.NewDBParameter("@uid", User.Current().UserID));

            string permission = "";
            // The visibility filter is added for non-agents and for agents without
            // AccessAllTickets. Its OR conditions form one parenthesised group, which the last
            // append closes.
            if (!User.Current().IsAgent() || User.Current().IsInRole(Enums.Permission.AccessAllTickets) == false) {
                var q = 0;
                permission = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
                var Agent = Controllers.AgentController.GetCachedAgent(User.Current().AgentID);
                foreach (var item in Agent.Teams.Values) {
                    permission += " OR htblticketteam.teamid = " + item.TeamID;
                    DataTable dt = DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1", true, DB.NewDBParameter("@p1", item.TeamID));
                    foreach (DataRow item2 in dt.Rows) {
                        // q numbers the ticket-type parameters across all teams, so the names
                        // never repeat. For example, two types on the first team and one on the
                        // second give @p0, @p1 and @p2.
                        permission = permission + " OR htblticket.tickettypeid = @p" + q.ToString();
                        parameters.Add(DB.NewDBParameter("@p" + q.ToString(), item2["tickettypeid"]));
                        q++;
                    }
                }
                // An agent with no teams gets a team condition on -1 instead of a list of team
                // ids.
                if (Agent.Teams.Count == 0) {
                    permission += " OR htblticketteam.teamid = -1";
                }

                permission += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @aid AND ticketid IS NOT NULL)";

                permission += " OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid";

                permission += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @uid AND ticketid IS NOT NULL))";
            }

            // The deadline is slaresolved when resolvecalc is 1 and slainitial otherwise, and a
            // row is kept only when that deadline is before GETDATE(). With only the first box
            // checked, the query adds resolvecalc = 0; with only the second, resolvecalc = 1. With
            // both or neither checked, no filter is added. DISTINCT collapses the repeated rows
            // that the joins can produce, and the earliest deadline comes first.
            tickets = DB.ExecuteDataset(
                                        "SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.slaname, CASE WHEN htblticket.resolvecalc = 1 THEN htblticket.slaresolved ELSE htblticket.slainitial END AS slatime, htblticket.resolvecalc, GETDATE() AS datenow\n                                        FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid WHERE (CASE WHEN resolvecalc = 1 THEN slaresolved ELSE slainitial END < GETDATE())"
                                        + (checkedA && !checkedB ? " AND resolvecalc = 0" : "")
                                        + (!checkedA && checkedB ? " AND resolvecalc = 1" : "")
                                        + " AND (htblticket.ticketstateid <> 1) AND (htblticket.slaname IS NOT NULL) AND (htblticket.slaname <> '') AND (htblticket.spam <> 1) "
                                        + permission
                                        + " ORDER BY slatime ASC"
                                        , true, parameters.ToArray());

            int widgetheightwt = 150;
            try {
                // A stored height below 150 is raised to 150, and a missing or unparsable value
                // keeps the default of 150.
                widgetheightwt = Int32.Parse(widgetpage.State.Element("height").Value);
                if (widgetheightwt < 150) {
                    widgetheightwt = 150;
                }
            } catch {

            }

            checkA.Checked = checkedA;
            checkB.Checked = checkedB;
            widgetheight.Value = widgetheightwt.ToString();
            pagetitle = Tr.Do("Service-level agreement", Tr.TranslationEncoding.Html);
            // The title narrows only when exactly one box is checked; otherwise the general SLA
            // title stays.
            if (checkA.Checked && !checkB.Checked) {
                pagetitle = Tr.Do("SLA: Initial response needed", Tr.TranslationEncoding.Html);
            } else if (!checkA.Checked && checkB.Checked) {
                pagetitle = Tr.Do("SLA: Resolution needed", Tr.TranslationEncoding.Html);
            }
        }
    }
}
