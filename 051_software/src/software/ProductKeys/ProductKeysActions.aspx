<%@ Page Language="C#" AutoEventWireup="true" Inherits="Configuration_ProductKeys_ProductKeysActions" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
