<%@ Page Language="C#" AutoEventWireup="true" CodeFile="report.aspx.cs" Inherits="report" ResponseEncoding="utf-8" EnableEventValidation="false" EnableViewState="false"%>
