<%@ Page Title="Import Tickets" Language="C#" MasterPageFile="~/configuration/Config.master" AutoEventWireup="true" Inherits="configuration_TicketTransfer_TicketTransfer" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<%-- Import Tickets (Config.master's "tickettransfer" link): stands in no file of the first commit. Its plainest markup: the
     .csv file of tickets (the columns GARTATRO.WS.HelpdeskActions.ImportTicketsCsv checks), sent by script (the master holds the form) to the page's actions
     TicketTransferActions.aspx?action=importtickets, and the answer it writes. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
  <script type="text/javascript">
    $(document).ready(function () {
      $('#importbutton').click(function () {
        var form = new FormData();
        form.append('importfile', $('#importfile')[0].files[0] || new File([], '')); // none chosen: an empty file, as a form posts it
        $.ajax({ url: $('#importfrm').data('url'), type: 'POST', data: form, processData: false, contentType: false, success: function (data) {
          data = JSON.parse(data);
          var text = data.error ? data.message : data.success + ' <%=GARTATRO.Tr.Do("ticket(s) imported", GARTATRO.Tr.TranslationEncoding.Javascript)%>';
          $.each(data.rowerrors, function (i, r) { text += '\n' + r.rowNumber + ': ' + r.message; });
          $('#importresult').text(text).toggleClass('error', data.error);
        }});
        return false;
      });
    });
  </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <h2><%=GARTATRO.Tr.Do("Import Tickets")%></h2>
  <p><%=GARTATRO.Tr.Do("A .csv file: OLD_TICKET_ID, Subject, Description, Date, UserDisplayname, UserDomain, UserName, UserEmail, AgentDomain, AgentUsername, AgentEmail, Priority, State, Type, Attachments, CCUsers")%></p>
  <div id="importfrm" data-url="<%=GARTATRO.General.PathPrefix()%>configuration/TicketTransfer/TicketTransferActions.aspx?action=importtickets">
    <input type="file" id="importfile" name="importfile" accept=".csv" />
    <a href="#" id="importbutton" class="btn"><%=GARTATRO.Tr.Do("Import")%></a>
  </div>
  <pre id="importresult"></pre>
</asp:Content>
