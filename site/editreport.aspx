<%@ Page Language="C#" AutoEventWireup="true" Inherits="editreport" ResponseEncoding="utf-8" EnableEventValidation="false" %>
<%@ Register Src="~/QueryBuilderReport.ascx" TagName="QueryBuilderReport" TagPrefix="uc" %>
<%-- The report editor ~/editreport.aspx?det=<report>: its markup stands in no file of the first commit, written plainly around
     its controls (the head, the body, the form and the query builder control, which loads, runs and saves the report; the checksum of the title that a save
     sends, General.ValidChecksum checks it, and the title that each save needs; the form by its id, as MS AJAX's PageRequestManager calls
     onsubmit as its own and submits only where it answers true; jQuery, which the saves' answers call). --%>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><title>Edit report</title><script src="js/jquery-1.9.1.min.js" type="text/javascript"></script></head>
<body id="Body1" runat="server">
<form id="serverform" runat="server" onsubmit="var f = document.getElementById('serverform'), v = f.reporttitle.value, d = ''; if (v == '') { alert('Report title is required...'); return false; } for (var i = 0; i < v.length; i++) d += v.charCodeAt(i); var s = String(parseFloat(d) / 15).toUpperCase().replace(/[.,]/g, ''); f.chksm.value = s.length > 10 ? s.substring(0, 10) : s; return true;">
    <div id="reportheader">
        <% if (showTitle) { %><label for="reporttitle">Title</label> <input type="text" id="reporttitle" name="reporttitle" value="<%: reporttitle %>" /><% } %>
        <input type="hidden" name="chksm" />
        Last saved: <span id="lastsaved"><%: lastsaved %></span> by <span id="lastsavedby"><%: lastsavedby %></span>
        <% if (prevlink != "") { %><a href="<%: prevlink %>">Back</a><% } %>
    </div>
    <uc:QueryBuilderReport ID="QueryBuilder1" runat="server" />
</form>
</body>
</html>
