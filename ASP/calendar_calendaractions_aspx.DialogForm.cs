// ASP.calendar_calendaractions_aspx, the generated class of ~/Calendar/CalendarActions.aspx: what its only piece
// (ASP/calendar_calendaractions_aspx.DialogRender.cs: the event dialog's render, __Render__control1) does not hold. Written from that piece and the logic
// GARTATRO.WS.CalendarActions: the constructor, the control tree (the dialog's render, its form as Controls[0]), the tracing
// helpers and the dialog's form scheduleinfofrm in its plainest form: the fields the piece's script looks up and the save reads
// (eventid, title, typeid, startdate/starttime, enddate/endtime, allday, public, reminder, description, agents, teams, ticketid,
// the creator, the repeat fields), filled from the event ?id= (scheduleinfo: edit it, cloneevent: a copy of it).
namespace ASP {
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using GARTATRO;
    using GARTATRO.Controllers;
    using GARTATRO.Models;

    public partial class calendar_calendaractions_aspx {

        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        public calendar_calendaractions_aspx() {
            this.AppRelativeVirtualPath = "~/Calendar/CalendarActions.aspx";
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            return helperType != null ? helperType.GetMethod(helperName) : null;
        }

        private void @__PageInspector_BeginRenderTracing(params object[] parameters) {
            if (@__PageInspector_BeginRenderTracingMethod != null) { @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters); }
        }

        private void @__PageInspector_EndRenderTracing(params object[] parameters) {
            if (@__PageInspector_EndRenderTracingMethod != null) { @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters); }
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            HtmlForm form = new HtmlForm();
            form.ID = "scheduleinfofrm";
            form.Enctype = "multipart/form-data";
            form.SetRenderMethodDelegate(new RenderMethod(this.@__Renderscheduleinfofrm));
            ((IParserAccessor)(this)).AddParsedSubObject(form);
            this.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control1));
        }

        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }

        private void @__Renderscheduleinfofrm(HtmlTextWriter __w, Control parameterContainer) {
            WebUser user = GARTATRO.User.Current();
            int id;
            int.TryParse(Request["id"], out id);
            Event ev = id != 0 ? EventController.GetCachedEvent(id) : null;
            bool clone = Request["action"] == "cloneevent";
            // a new event starts where the calendar's selection starts (?start=, ?end=: a day, or a time in the week and day views)
            DateTime picked, pickedend = DateTime.MinValue;
            bool picks = DateTime.TryParse(Request["start"], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out picked);
            bool timed = picks && picked.TimeOfDay != TimeSpan.Zero && DateTime.TryParse(Request["end"], System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out pickedend);
            DateTime start = ev != null ? ev.Start : timed ? picked : (picks ? picked.Date : DateTime.Today).AddHours(Math.Min(DateTime.Now.Hour + 1, 23)); // the next hour, on the day picked
            DateTime end = ev != null ? ev.End : timed ? pickedend : start.AddHours(1);
            Func<string, string> h = HttpUtility.HtmlEncode;
            Func<bool, string> check = b => b ? " checked=\"checked\"" : "";
            __w.Write("<input type=\"hidden\" id=\"eventid\" name=\"eventid\" value=\"" + (ev != null && !clone ? id : 0) + "\"/>\r\n<table class=\"dialogtable\">");
            __w.Write("<tr><td>" + Tr.Do("Title") + "</td><td><input type=\"text\" id=\"title\" name=\"title\" maxlength=\"250\" value=\"" + h(ev != null ? ev.Title : "") + "\"/></td></tr>");
            __w.Write("<tr><td>" + Tr.Do("Type") + "</td><td><select id=\"typeid\" name=\"typeid\">");
            foreach (EventType type in EventTypeController.GetClonedCachedEventTypes().Values.OrderBy(t => t.Name)) {
                __w.Write("<option value=\"" + type.EventTypeID + "\"" + ((ev != null ? ev.EventType.EventTypeID == type.EventTypeID : type.IsDefault) ? " selected=\"selected\"" : "") + ">" + h(type.Name) + "</option>");
            }
            __w.Write("</select></td></tr>");
            __w.Write("<tr><td>" + Tr.Do("Start") + "</td><td><input type=\"text\" id=\"startdate\" name=\"startdate\" value=\"" + start.ToString(user.DateFormat) + "\"/> <input type=\"text\" id=\"starttime\" name=\"starttime\" value=\"" + start.ToString("HH:mm") + "\"/></td></tr>");
            __w.Write("<tr><td>" + Tr.Do("End") + "</td><td><input type=\"text\" id=\"enddate\" name=\"enddate\" value=\"" + end.ToString(user.DateFormat) + "\"/> <input type=\"text\" id=\"endtime\" name=\"endtime\" value=\"" + end.ToString("HH:mm") + "\"/></td></tr>");
            __w.Write("<tr><td></td><td><label><input type=\"checkbox\" id=\"allday\" name=\"allday\"" + check(ev != null && ev.IsAllDay) + "/> " + Tr.Do("All day") + "</label> <label><input type=\"checkbox\" id=\"public\" name=\"public\"" + check(ev != null && ev.IsPublic) + "/> " + Tr.Do("Public") + "</label></td></tr>");
            __w.Write("<tr><td>" + Tr.Do("Agents") + "</td><td><select id=\"agents\" name=\"agents\" multiple=\"multiple\">");
            foreach (Agent agent in AgentController.GetClonedCachedAgents().Values.Where(a => a.Active)) {
                __w.Write("<option value=\"" + agent.AgentID + "\"" + (ev != null && ev.Agents.ContainsKey(agent.AgentID) ? " selected=\"selected\"" : "") + ">" + h(agent.Client.Name) + "</option>");
            }
            __w.Write("</select></td></tr><tr><td>" + Tr.Do("Teams") + "</td><td><select id=\"teams\" name=\"teams\" multiple=\"multiple\">");
            foreach (Team team in TeamController.GetClonedCachedTeams().Values) {
                __w.Write("<option value=\"" + team.TeamID + "\"" + (ev != null && ev.Teams.ContainsKey(team.TeamID) ? " selected=\"selected\"" : "") + ">" + h(team.Name) + "</option>");
            }
            __w.Write("</select></td></tr>");
            __w.Write("<tr><td>" + Tr.Do("Ticket") + "</td><td id=\"scheduleticket\">" + (ev != null && ev.Ticket != null
                ? "<a href=\"" + General.PathPrefix() + "helpdesk/Ticket.aspx?tid=" + ev.Ticket.TicketID + "\">#" + ev.Ticket.TicketID + "</a><input type=\"hidden\" id=\"ticketid\" name=\"ticketid\" value=\"" + ev.Ticket.TicketID + "\"/> <a href=\"#\" id=\"removescheduleticket\" class=\"btn\">" + Tr.Do("Remove") + "</a>"
                : "<a href=\"#\" id=\"selectticket\" class=\"btn\">" + Tr.Do("Select ticket") + "</a>") + "</td></tr>");
            __w.Write("<tr><td>" + Tr.Do("Reminder") + "</td><td><input type=\"text\" id=\"reminder\" name=\"reminder\" value=\"" + (ev != null ? ev.ReminderTime : 0) + "\"/> " + Tr.Do("minutes") + "</td></tr>");
            __w.Write("<tr><td>" + Tr.Do("Description") + "</td><td><textarea id=\"description\" name=\"description\" rows=\"4\" cols=\"40\">" + h(ev != null ? ev.Description : "") + "</textarea></td></tr>");
            if (ev != null && !clone) {
                __w.Write("<tr><td>" + Tr.Do("Creator") + "</td><td><span id=\"creatorCell\">" + h(ev.Creator != null ? ev.Creator.Client.Name : "") + "</span>"
                    + (ev.Creator == null || ev.Creator.AgentID != user.AgentID ? " <a href=\"#\" id=\"makemecreator\" class=\"btn\">" + Tr.Do("Make me creator") + "</a>" : "")
                    + " <a href=\"#\" id=\"deleteevent\" class=\"btn\">" + Tr.Do("Delete") + "</a></td></tr>");
            }
            // repeat
            bool repeat = ev != null && ev.IsRepeating;
            int repeattype = repeat ? (int)ev.RepeatType : 1;
            __w.Write("<tr><td></td><td><label><input type=\"checkbox\" id=\"repeat\" name=\"repeat\"" + check(repeat) + "/> " + Tr.Do("Repeat") + "</label></td></tr></table>");
            __w.Write("<table id=\"repeatoptions\"" + (repeat ? "" : " style=\"display: none;\"") + "><tr><td>" + Tr.Do("Repeats") + "</td><td><select id=\"repeattype\" name=\"repeattype\">");
            string[] types = { "Daily", "Weekly", "Monthly", "Yearly" };
            for (int i = 1; i <= 4; i++) {
                __w.Write("<option value=\"" + i + "\"" + (i == repeattype ? " selected=\"selected\"" : "") + ">" + Tr.Do(types[i - 1]) + "</option>");
            }
            __w.Write("</select></td></tr><tr id=\"repeatamounttr\"><td>" + Tr.Do("Every") + "</td><td><input type=\"text\" id=\"amount\" name=\"amount\" value=\"" + (repeat ? ev.Amount : 1) + "\"/> <span id=\"amountlabel\"></span></td></tr>");
            __w.Write("<tr id=\"weekdayslist\"><td></td><td>");
            string[] days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
            for (int i = 1; i <= 7; i++) {
                DayOfWeek day = (DayOfWeek)(i % 7);
                __w.Write("<label><input type=\"checkbox\" id=\"weekday" + i + "\" name=\"weekday" + i + "\"" + check(repeat && ev.WeekDays != null && ev.WeekDays.Contains(day)) + "/> " + Tr.Do(days[i - 1]) + "</label> ");
            }
            bool bymonthday = repeat && ev.ByDayOfMonth;
            __w.Write("</td></tr><tr id=\"repeatbytr\"><td>" + Tr.Do("Repeat by") + "</td><td><label><input type=\"radio\" id=\"repeatby1\" name=\"repeatby\" value=\"1\"" + check(!bymonthday) + "/> " + Tr.Do("day of the week") + "</label> <label><input type=\"radio\" id=\"repeatby2\" name=\"repeatby\" value=\"2\"" + check(bymonthday) + "/> " + Tr.Do("day of the month") + "</label></td></tr>");
            __w.Write("<tr id=\"monthweekdaytr\"><td></td><td><select id=\"monthweekday\" name=\"monthweekday\">");
            string[] weeks = { "first", "second", "third", "fourth", "last" };
            for (int i = 1; i <= 5; i++) {
                __w.Write("<option value=\"" + i + "\"" + (repeat && ev.WeekNumber == i ? " selected=\"selected\"" : "") + ">" + Tr.Do(weeks[i - 1]) + "</option>");
            }
            __w.Write("</select> <select id=\"monthweekdayday\" name=\"monthweekdayday\">");
            for (int i = 1; i <= 7; i++) {
                __w.Write("<option value=\"" + (i % 7) + "\"" + (repeat && (int)ev.Weekday == i % 7 ? " selected=\"selected\"" : "") + ">" + Tr.Do(days[i - 1]) + "</option>");
            }
            __w.Write("</select></td></tr><tr id=\"monthdaytr\"><td>" + Tr.Do("Day") + "</td><td><input type=\"text\" id=\"monthday\" name=\"monthday\" value=\"" + (bymonthday ? ev.DayOfMonth : start.Day) + "\"/></td></tr>");
            int ends = repeat ? ev.EndType : 1;
            __w.Write("<tr><td>" + Tr.Do("Ends") + "</td><td><label><input type=\"radio\" id=\"ends1\" name=\"ends\" value=\"1\"" + check(ends == 1) + "/> " + Tr.Do("Never") + "</label><br/>"
                + "<label><input type=\"radio\" id=\"ends2\" name=\"ends\" value=\"2\"" + check(ends == 2) + "/> " + Tr.Do("After") + "</label> <input type=\"text\" id=\"occurrences\" name=\"occurrences\" value=\"" + (repeat ? ev.Occurences : 1) + "\"/> " + Tr.Do("times") + "<br/>"
                + "<label><input type=\"radio\" id=\"ends3\" name=\"ends\" value=\"3\"" + check(ends == 3) + "/> " + Tr.Do("On") + "</label> <input type=\"text\" id=\"repeatenddate\" name=\"repeatenddate\" value=\"" + (ends == 3 ? ev.RepeatEndDate.ToString(user.DateFormat) : "") + "\"/></td></tr>");
            __w.Write("<tr><td>" + Tr.Do("Summary") + "</td><td id=\"repeatsummary\"></td></tr></table>");
        }
    }
}
