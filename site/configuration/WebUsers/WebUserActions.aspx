<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_WebUsers_WebUserActions" EnableViewState="false" %>
