<%@ Page Language="C#" AutoEventWireup="true" ResponseEncoding="utf-8" EnableEventValidation="false" EnableViewState="false"  %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="LS" %>

<script language="C#" runat="server">
</SCRIPT>
<head>close this window<head>
<% Session.Abandon(); %>
