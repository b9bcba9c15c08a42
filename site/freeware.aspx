<%@ Page Language="C#" Inherits="freeware" %>
