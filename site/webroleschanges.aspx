<%@ Page Language="C#" AutoEventWireup="true" CodeFile="WebrolesChanges.aspx.cs" Inherits="WebrolesChanges" EnableSessionState="ReadOnly" %>
