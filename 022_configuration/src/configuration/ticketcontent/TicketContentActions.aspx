<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_TicketContent_TicketContentActions" EnableViewState="false" %>
