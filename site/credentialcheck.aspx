<%@ Page Language="C#" AutoEventWireup="true" CodeFile="CredentialCheck.aspx.cs" Inherits="CredentialCheck" EnableSessionState="ReadOnly" validateRequest="false" ResponseEncoding="utf-8" EnableEventValidation="false" EnableViewState="false" %>
<%@ Import Namespace="GARTATRO" %>

<%General.CheckWebsiteAccess();%>
