<%@ Page Language="C#" Inherits="Configuration_GetIcons" ResponseEncoding="utf-8" EnableViewState="false" EnableEventValidation="false" %>
