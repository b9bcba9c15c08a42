<%@ Page Language="C#" AutoEventWireup="true" Inherits="AssetScanTime" %>
