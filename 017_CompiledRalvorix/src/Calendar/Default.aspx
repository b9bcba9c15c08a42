<%@ Page Language="C#" MasterPageFile="~/helpdesk/helpdesk.master" AutoEventWireup="true" EnableViewState="false" Inherits="calendar_calendar" Title="Calendar" %>
<asp:Content ID="HeaderContent" ContentPlaceHolderID="helpdeskhead" runat="server">
    <script type="text/javascript">
        // the calendar (fullcalendar.js.aspx in the helpdesk master): its events from CalendarActions.aspx?action=getevents, an event's
        // dialog from ?action=scheduleinfo (a new one on a selection, an event's on its click)
        function renderCalendar(view, done) {
            $('#calendar').fullCalendar('refetchEvents');
            if (done) done();
        }
        function eventDialog(query) {
            StandardDialog('<%= GARTATRO.General.PathPrefix() %>Calendar/CalendarActions.aspx?action=scheduleinfo' + query, '<%= GARTATRO.Tr.Do("Event", GARTATRO.Tr.TranslationEncoding.Javascript) %>', function () { renderCalendar(); });
        }
        $(document).ready(function () {
            $('#calendar').fullCalendar({
                defaultView: $('#calendar').data('view'),
                header: { left: 'prev,next today', center: 'title', right: 'month,agendaWeek,agendaDay,list' },
                selectable: true,
                events: function (start, end, timezone, callback) {
                    $.getJSON('<%= GARTATRO.General.PathPrefix() %>Calendar/CalendarActions.aspx', { action: 'getevents', start: start.format('YYYY-MM-DD'), end: end.format('YYYY-MM-DD') }, function (events) {
                        var shown = $('.eventtype:checked').map(function () { return parseInt(this.value); }).get();
                        callback($.grep(events, function (e) { return $.inArray(e.typeid, shown) >= 0; }));
                    });
                },
                select: function () { eventDialog(''); },
                eventRender: function (e, el) { el.attr('title', $.fullCalendar.eventDetails(e)); el.find('.fc-title').text($.fullCalendar.eventTitle(e)); },
                eventClick: function (e) { eventDialog('&id=' + e.id); return false; }
            });
            $('.eventtype').change(function () { renderCalendar(); });
        });
    </script>
</asp:Content>
<asp:Content ID="BodyContent" ContentPlaceHolderID="helpdeskcontent" runat="server">
    <div id="eventtypes">
    <% foreach (var t in eventtypes.Values) { %>
        <label><input type="checkbox" class="eventtype" value="<%= t.EventTypeID %>" checked="checked" /> <%= System.Web.HttpUtility.HtmlEncode(t.Name) %></label>
    <% } %>
    </div>
    <div id="calendar" data-view="<%= defview %>"></div>
</asp:Content>
