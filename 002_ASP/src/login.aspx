<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" Debug="false"  ResponseEncoding="utf-8" EnableViewState="false"%>
