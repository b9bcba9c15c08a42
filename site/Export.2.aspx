<%@ page language="C#" autoeventwireup="false" contenttype="text/html" responseencoding="utf-8" enableviewstate="false" enableEventValidation="false" %><%
    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
    GARTATRO.General.Export();%>
