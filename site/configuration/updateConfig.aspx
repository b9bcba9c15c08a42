<%@ Page Language="C#" Inherits="Configuration_updateConfig" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
