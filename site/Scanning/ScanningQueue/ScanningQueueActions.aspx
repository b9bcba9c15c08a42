<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ScanningQueueActions.aspx.cs" Inherits="Scanning_ScanningQueue_ScanningQueueActions" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<% 					
	Response.CacheControl = "no-cache";
	Response.AddHeader("Pragma", "no-cache"); 
	Response.Expires = -1;
%>
