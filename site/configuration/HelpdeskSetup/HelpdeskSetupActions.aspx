<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_HelpdeskSetup_HelpdeskSetupActions" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
