<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_MainPage_MainPageActions" EnableViewState="false" %>
