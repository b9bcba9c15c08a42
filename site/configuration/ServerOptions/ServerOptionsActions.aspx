<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_ServerOptions_ServerOptionsActions" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
