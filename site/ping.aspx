<%@ Page Language="C#" AutoEventWireup="true" Inherits="ping" EnableViewState="false" EnableSessionState="ReadOnly" %>
