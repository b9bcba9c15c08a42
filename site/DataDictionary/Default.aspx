<%@ Page Language="C#" AutoEventWireup="false" EnableViewState="false" EnableEventValidation="false" ResponseEncoding="utf-8" %>
<%
    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ViewDBTables);
    System.Data.DataTable tables = GARTATRO.DB.ExecuteDataset("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES ORDER BY TABLE_NAME");
%>
<div id="reptitle">Database Documentation</div>
<div id="toc">
<% foreach (System.Data.DataRow table in tables.Rows) { %><a href="#<%: table["TABLE_NAME"] %>"><%: table["TABLE_NAME"] %></a><br /><% } %>
</div>
<% foreach (System.Data.DataRow table in tables.Rows) {
       System.Data.DataTable columns = GARTATRO.DB.ExecuteDataset("SELECT TOP 0 * FROM [" + table["TABLE_NAME"] + "]"); %>
<h3 id="<%: table["TABLE_NAME"] %>"><%: table["TABLE_NAME"] %> <a href="#toc">top</a></h3>
<table class="configtable"><thead><tr><th>Column</th><th>Type</th></tr></thead><tbody>
<% foreach (System.Data.DataColumn column in columns.Columns) { %><tr><td><%: column.ColumnName %></td><td><%: column.DataType.Name %></td></tr><% } %>
</tbody></table>
<% } %>
