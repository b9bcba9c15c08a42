<%@ Page Language="C#" MasterPageFile="~/helpdesk/helpdesk.master" AutoEventWireup="true" EnableViewState="false" Inherits="calendar_calendar" Title="Calendar" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="helpdeskhead" runat="server">
    <script type="text/javascript">
        // the calendar (fullcalendar.js.aspx in the helpdesk master): its events from CalendarActions.aspx?action=getevents, an event's
        // dialog from ?action=scheduleinfo (a new one on a selection, an event's on its click); each change of the filters (event types,
        // agents, teams, my events) is saved through CalendarActions.aspx?action=change*filter, then the events are fetched anew
        function renderCalendar(view, done) {
            $('#calendar').fullCalendar('refetchEvents');
            if (done) done();
        }
        function eventDialog(query) {
            StandardDialog('<%= GARTATRO.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=scheduleinfo' + query, '<%= GARTATRO.Tr.Do("Event", GARTATRO.Tr.TranslationEncoding.Javascript) %>', function (data) {
                data = JSON.parse(data);
                if (data.Error) CustomAlert(data.Emsg, 'Error', 'error');
                else renderCalendar();
            });
        }
        function saveFilter(action, data) {
            $.post('<%= GARTATRO.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=' + action, data, function () { renderCalendar(); });
        }
        // the event dialog's "make me creator" drops the event's reminder from the master's list (main.master.js's #eventreminders)
        function removeEventNotification(id) {
            $('#eventreminders tr.eventreminder[data-id="' + id + '"]').remove();
            $('#eventreminders').toggle($('#eventreminders tr.eventreminder').length > 0);
        }
        function ids(boxes) {
            return $(boxes).map(function () { return this.value; }).get().join(',');
        }
        $(document).ready(function () {
            $('#calendar').fullCalendar({
                defaultView: $('#calendar').data('view'),
                defaultDate: $('#calendar').data('date'),
                header: { left: 'prev,next today', center: 'title', right: 'month,agendaWeek,agendaDay,list' },
                selectable: true,
                events: function (start, end, timezone, callback) {
                    $.getJSON('<%= GARTATRO.General.PathPrefix() %>Calendar/CalendarActions.aspx', { action: 'getevents', start: start.format('YYYY-MM-DD'), end: end.format('YYYY-MM-DD') }, callback);
                },
                select: function (start, end) { eventDialog('&start=' + start.format() + '&end=' + end.format()); },
                eventRender: function (e, el) { el.attr('title', $.fullCalendar.eventDetails(e)); el.find('.fc-title').text($.fullCalendar.eventTitle(e)); },
                eventClick: function (e) { eventDialog('&id=' + e.id); return false; }
            });
            if ($('#calendar').data('event')) eventDialog('&id=' + $('#calendar').data('event'));
            $('.eventtype').change(function () { saveFilter('changeeventtypefilter', { disabledIDs: ids('.eventtype:not(:checked)') }); });
            $('.agentfilter').change(function () { saveFilter('changeagentfilter', { agentIDs: ids('.agentfilter:checked') }); });
            $('.teamfilter').change(function () { saveFilter('changeteamfilter', { teamIDs: ids('.teamfilter:checked') }); });
            $('#myevents').change(function () { saveFilter('changemyeventsfilter', { myEventsOnly: this.checked }); });
        });
    </script>
</asp:Content>
<asp:Content ID="BodyContent" ContentPlaceHolderID="helpdeskcontent" runat="server">
    <div id="eventtypes">
    <% foreach (var t in eventtypes.Values) { %>
        <label><input type="checkbox" class="eventtype" value="<%= t.EventTypeID %>"<%= settings.DisabledEventTypes.Contains(t.EventTypeID) ? "" : " checked=\"checked\"" %> /> <%= System.Web.HttpUtility.HtmlEncode(t.Name) %></label>
    <% } %>
    </div>
    <div id="agentfilter"><%= GARTATRO.Tr.Do("Agents") %>:
    <% foreach (var a in agents) { %>
        <label><input type="checkbox" class="agentfilter" value="<%= a.AgentID %>"<%= settings.FilteredAgents.Contains(a.AgentID) ? " checked=\"checked\"" : "" %> /> <%= System.Web.HttpUtility.HtmlEncode(a.Client.Name) %></label>
    <% } %>
    </div>
    <div id="teamfilter"><%= GARTATRO.Tr.Do("Teams") %>:
    <% foreach (var t in teams) { %>
        <label><input type="checkbox" class="teamfilter" value="<%= t.TeamID %>"<%= settings.FilteredTeams.Contains(t.TeamID) ? " checked=\"checked\"" : "" %> /> <%= System.Web.HttpUtility.HtmlEncode(t.Name) %></label>
    <% } %>
    </div>
    <label><input type="checkbox" id="myevents"<%= settings.MyEventsOnly ? " checked=\"checked\"" : "" %> /> <%= GARTATRO.Tr.Do("My events") %></label>
    <% var linked = currentReminder != null ? currentReminder.Event : currentEvent; // ?reid= (a reminder's links) or ?eid=: the event's date, its dialog open %>
    <div id="calendar" data-view="<%= defview %>"<% if (linked != null) { %> data-date="<%= linked.Start.ToString("yyyy-MM-dd") %>" data-event="<%= linked.EventID %>"<% } %>></div>
</asp:Content>
