<%@ Page Language="C#" AutoEventWireup="true" Inherits="configuration_TicketTransfer_TicketTransferActions" EnableViewState="false" %>
<%-- The actions of Import Tickets: stands in no file of the first commit. The code-behind checks the role; the import itself
     (?action=importtickets) is the helpdesk's, GARTATRO.WS.HelpdeskActions.Load, which writes its answer. --%>
<% string strdata = ""; GARTATRO.WS.HelpdeskActions.Load(this, EventArgs.Empty, ref strdata); %>
