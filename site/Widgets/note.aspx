<%@ Page Language="C#" Inherits="Controls_note" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
<script type="text/javascript">
    $(document).ready(function () {
        $('#WTitle<%=TabControlID%>', window.top.document).text('<%=GARTATRO.Tr.Do("Note", GARTATRO.Tr.TranslationEncoding.Javascript)%>');
    });
</script>
<div class="dragbox-content">
<form id="WidgetForm" runat="server" target="frmwidget">
    <asp:TextBox ID="txtnote" runat="server" TextMode="MultiLine" Rows="6" style="width: 98%;" />
    <input type="submit" class="widgetssavebutton" value="<%=GARTATRO.Tr.Do("Save", GARTATRO.Tr.TranslationEncoding.HTMLAttribute)%>" />
</form>
</div>
