<%@ Page Language="C#" AutoEventWireup="true" Inherits="Widgets_MonthlyTickets" %>
