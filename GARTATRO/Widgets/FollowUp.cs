/*
 * Lists flagged tickets whose state id is not 1, either for the current agent or for the agent's
 * teams, filtered by whether and when a follow-up date is set. Load either saves the posted report
 * choice, height and three show checkboxes as XML state, or loads saved state. BindFollowUps then
 * derives the title, height, options and report number from that state, builds the date conditions
 * and runs the ticket query into tickets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public class FollowUp
    {
        public FollowUp()
        {
        }

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref string title, ref string options, ref DataTable tickets, ref int height, ref int report)
        {
            var context = HttpContext.Current;

            BaseControl current = (BaseControl)HttpContext.Current.CurrentHandler;

            WidgetForm.Action = current.FormAction;

            if (current.IsSaveState())
            {
                current.State = new XElement("state", "");
                current.State.Add(new XElement("report", context.Request["whichfollowups"]));
                current.State.Add(new XElement("height", context.Request["followupheight"]));
                // The three checkboxes become a three-character string of 1s and 0s in order, and
                // a checkbox that is not posted counts as 0. For example, show1 and show3 checked
                // give "101".
                current.State.Add(new XElement("show", ((context.Request["show1"] ?? "0") == "on" ? "1" : "0") + ((context.Request["show2"] ?? "0") == "on" ? "1" : "0") + ((context.Request["show3"] ?? "0") == "on" ? "1" : "0")));

                current.SaveState();
                BindFollowUps(ref title, ref options, ref tickets, ref height, ref report);
            }
            else
            {
                current.LoadState();
                BindFollowUps(ref title, ref options, ref tickets, ref height, ref report);
            }

        }
        private static void BindFollowUps(ref string title, ref string options, ref DataTable tickets, ref int height, ref int report)
        {
            BaseControl current = (BaseControl)HttpContext.Current.CurrentHandler;

            if (current.State == null)
            {
                current.State = new XElement("state", "");
                current.State.Add(new XElement("report", "1"));
                current.State.Add(new XElement("height", "150"));
                current.State.Add(new XElement("show", "111"));
            }

            title = (string)current.State.Element("report") == "1" ? Tr.Do("Team follow ups" , Tr.TranslationEncoding.Javascript) : Tr.Do("My follow ups", Tr.TranslationEncoding.Javascript);

            // A missing or non-numeric height becomes 150, and a missing or non-numeric report
            // becomes 1.
            height = Int32.TryParse((string)current.State.Element("height"), out height) ? height : 150;
            options = current.State.Element("show").Value;
            report = Int32.TryParse((string)current.State.Element("report"), out report) ? report : 1;

            string showq = "";

            List<string> showqa = new List<string>();

            // Position 0 of options selects tickets with no flagged date, position 1 dates of
            // today or earlier, and position 2 later dates.
            if (options[0] == '1') showqa.Add("htblticket.flaggeddate IS NULL");

            if (options[1] == '1') showqa.Add("DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 1");

            if (options[2] == '1') showqa.Add("DATEDIFF(day,GETDATE(),htblticket.flaggeddate) > 0");

            // When position 0 is off, rows without a date are excluded outright. When no option is
            // on, "1 = 0" matches nothing. For example, "010" gives " AND htblticket.flaggeddate
            // IS NOT NULL AND (DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 1)".
            showq = (options[0] == '0' ? " AND htblticket.flaggeddate IS NOT NULL AND (" : " AND (") + (showqa.Count > 0 ? String.Join(" OR ", showqa.ToArray()) : "1 = 0") + ")";         

            // Report 1 matches the agent through team membership. Any other report value matches
            // the agentid column directly.
            if (report != 1)
            {
                showq += " AND agentid = @aid";
            }
            else
            {
                showq += " AND htblagentteam.agentid = @aid";
            }

            // The team joins can return one row for each team the ticket and the agent share, so
            // DISTINCT removes the repeats. The 1900-01-01 date gets fld 0 and blue. Other dates
            // are coloured by days left: under 3 red, under 8 orange, under 31 yellow, and
            // otherwise purple.
            tickets = DB.ExecuteDataset((@"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.flaggeddate, CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '0' ELSE DATEDIFF(day,GETDATE(),htblticket.flaggeddate) END AS fld, 
                            CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' 
                            WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' 
                            ELSE 'purple' END AS flagcolor FROM htblticket " + ( report == 1 ? "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN htblagentteam ON htblagentteam.teamid = htblticketteam.teamid " : "") + @"WHERE flagged = 1" + showq + @" AND htblticket.ticketstateid <> 1 ORDER BY flaggeddate ASC")
                , true, 
                DB.NewDBParameter("@aid",  User.Current().AgentID));
        }
    }
}
