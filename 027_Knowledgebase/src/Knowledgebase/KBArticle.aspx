<%@ Page Language="C#" AutoEventWireup="true" CodeFile="KBArticle.aspx.cs" Inherits="Knowledgebase_KBArticle" %>

    <div id="kbmess">
        <%=kbData.Values.First().GetMessageTranslation()%>
    </div>
