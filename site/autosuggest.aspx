<%@ Page Language="C#" AutoEventWireup="true" Inherits="Autosuggest" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
