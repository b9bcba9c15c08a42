<%@ Page Language="C#" Inherits="GARTATRO.NoViewStatePage" EnableViewState="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
    // The scanning exclusions of one scanning server (GARTATRO.CF.ScanningMethods.LoadExclusions), which Default.aspx
    // executes into #exclusionsWrapper and reloads there: no markup nor class of this page stands anywhere, so its plainest form.
    protected DataTable Servers, IpExclude, Donotscan, ExcludeType, EventIgnore, ExcludeDomain;
    protected string Scanserver;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        GARTATRO.CF.ScanningMethods.LoadExclusions(ref Scanserver, ref Servers, ref IpExclude, ref Donotscan, ref ExcludeType, ref EventIgnore, ref ExcludeDomain);
    }
</script>
<table id="scanningexclusions" width="90%" border="0" cellpadding="4" style="border-collapse: collapse">
    <tr class="dummy"><td>Type</td><td>Exclusion</td><td>Comment</td><td></td></tr>
<% foreach (DataRow row in IpExclude.Rows) { %>
    <tr><td>IP Address / Range</td><td><a href="#" rel="<%: row["IPaddress"] %>"><%: row["IPaddress"] %></a></td><td><%: row["Comment"] %></td><td><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" class="delExclude" data-type="4" title="Delete" style="cursor: pointer;"/></td></tr>
<% } foreach (DataRow row in Donotscan.Rows) { %>
    <tr><td>Windows Computer</td><td><a href="#" rel="<%: row["AssetName"] %>"><%: row["AssetName"] %></a></td><td><%: row["Comment"] %></td><td><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" class="delExclude" data-type="1" title="Delete" style="cursor: pointer;"/></td></tr>
<% } foreach (DataRow row in ExcludeDomain.Rows) { %>
    <tr><td>Domain</td><td><a href="#" rel="<%: row["DomainName"] %>"><%: row["DomainName"] %></a></td><td><%: row["Comment"] %></td><td><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" class="delExclude" data-type="2" title="Delete" style="cursor: pointer;"/></td></tr>
<% } foreach (DataRow row in ExcludeType.Rows) { %>
    <tr><td>Asset Type</td><td><a href="#" rel="<%: row["AssetTypename"] %>"><%: row["AssetTypename"] %></a></td><td><%: row["Comment"] %></td><td><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" class="delExclude" data-type="3" title="Delete" style="cursor: pointer;"/></td></tr>
<% } foreach (DataRow row in EventIgnore.Rows) { %>
    <tr><td>Event Source - Event ID</td><td><span rel="<%: row["IgnoreID"] %>"><%: row["Sourcename"] %> - <%: row["Eventcode"] %></span></td><td><%: row["Comment"] %></td><td><img src="<%=GARTATRO.General.PathPrefix()%>images/delete16.png" class="delExclude" data-type="5" title="Delete" style="cursor: pointer;"/></td></tr>
<% } %>
</table>
