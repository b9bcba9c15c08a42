<%@ Page Language="C#" MasterPageFile="~/Knowledgebase/KnowledgebaseOptions/KnowledgebaseOptions.master" EnableViewState="false" Title="Import Articles" %>
<%-- Import Articles (the knowledgebase menu's #kbimport, KnowledgebasePageActions' kbmenuli): stands in no file of the first commit. Its
     plainest markup: the .csv file of articles (the columns GARTATRO.WS.KnowledgebasePageActions.ImportKnowledgebaseArticles checks), sent
     by script (the master holds the form) to ~/Knowledgebase/KnowledgebasePageActions.aspx?action=importarticles, and the answer it writes. --%>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
  <script type="text/javascript">
    $(document).ready(function () {
      $('#importbutton').click(function () {
        var form = new FormData();
        form.append('importfile', $('#importfile')[0].files[0] || new File([], '')); // none chosen: an empty file, as a form posts it
        $.ajax({ url: $('#importfrm').data('url'), type: 'POST', data: form, processData: false, contentType: false, success: function (data) {
          data = JSON.parse(data);
          var text = data.error ? data.message : '<%=GARTATRO.Tr.Do("Articles imported", GARTATRO.Tr.TranslationEncoding.Javascript)%>: ' + data.success;
          $.each(data.rowerrors, function (i, r) { text += '\n' + r.rowNumber + ': ' + r.message; });
          $('#importresult').text(text).toggleClass('error', data.error);
        }});
        return false;
      });
    });
  </script>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
  <h2><%=GARTATRO.Tr.Do("Import Articles")%></h2>
  <p><%=GARTATRO.Tr.Do("A .csv file: Category, Title, Text, Attachments (files in the folder Knowledgebase/kbfiles, separated by |)")%></p>
  <div id="importfrm" data-url="<%=GARTATRO.General.PathPrefix()%>Knowledgebase/KnowledgebasePageActions.aspx?action=importarticles">
    <input type="file" id="importfile" name="importfile" accept=".csv" />
    <a href="#" id="importbutton" class="btn"><%=GARTATRO.Tr.Do("Import")%></a>
  </div>
  <pre id="importresult"></pre>
</asp:Content>
