<%@ Page Language="C#" AutoEventWireup="true" validateRequest="false" EnableSessionState="False" ResponseEncoding="utf-8" EnableViewState="false" %>
