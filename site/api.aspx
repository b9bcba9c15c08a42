<%@ Page Language="C#" Inherits="api" EnableViewState="false" %>
