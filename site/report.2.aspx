<%@ page language="C#" autoeventwireup="false" %><%
    Response.Redirect(GARTATRO.General.PathPrefix() + "Report/report.aspx" + Request.Url.Query);%>
