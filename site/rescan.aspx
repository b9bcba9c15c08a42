<%@ Page Language="C#" AutoEventWireup="true" Inherits="Rescan" EnableViewState="false" EnableSessionState="ReadOnly" %>
