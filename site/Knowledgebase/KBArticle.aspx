<%@ Page Language="C#" AutoEventWireup="true" CodeFile="KBArticle.aspx.cs" Inherits="Knowledgebase_KBArticle" %>
<%@ Import Namespace="System.Linq" %>

    <div id="kbmess">
        <%=kbData.Values.First().GetMessageTranslation()%>
    </div>
