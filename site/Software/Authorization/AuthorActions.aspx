<%@ Page Language="C#" AutoEventWireup="true" Inherits="software_Authorization_AuthorActions" EnableViewState="false" %>
