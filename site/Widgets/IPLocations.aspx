<%@ Page Language="C#" AutoEventWireup="true" Inherits="widgets_iplocations" %>
