<%@ Page Language="C#" AutoEventWireup="true" CodeFile="getJson.aspx.cs" Inherits="Configuration_AssetMapping_getJson" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" EnableSessionState="ReadOnly" %><%
    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
%>
