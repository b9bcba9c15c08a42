<%@ Page Language="C#" Inherits="exportlicenses" %>
