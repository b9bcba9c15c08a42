<%@ Page Language="C#" Inherits="GARTATRO.NoViewStatePage" EnableViewState="false" ResponseEncoding="utf-8" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
    // The scanning targets of one scanning server (GARTATRO.CF.ScanningTargets.Load), which Default.aspx executes into
    // #scanningtargetsdiv and reloads there: no markup nor class of this page stands anywhere, so its plainest form.
    protected DataTable Targets;
    protected string Scanserver, Target, Description;
    protected int Enabled, Type, Selected, PageIndex, Amount;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        GARTATRO.CF.ScanningTargets.Load(sender, e, ref Scanserver, ref Targets, ref Enabled, ref Type, ref Target, ref Description, ref Selected, ref PageIndex, ref Amount);
    }

    // what the actions (CHKactaddscanningtarget, actDelScanTarget) find a target by (UniqueInfo), as the add's answer names it
    protected static string UniqueInfo(DataRow row)
    {
        switch (Convert.ToInt32(row["Targettype"]))
        {
            case 0: return row["Domainname"] + "|||" + row["Netbiosname"];
            case 1: return row["Workgroup"].ToString();
            case 2: return row["Ipstart"] + "-" + row["Ipend"];
            case 3: case 4: case 5: return row["AssetGroupScanID"].ToString();
            default: return row["ScheduleID"].ToString();
        }
    }
</script>
<table id="scanningtargets" width="100%" border="0" cellpadding="4" style="border-collapse: collapse">
    <tr class="dummy"><td>Enabled</td><td>Type</td><td>Target</td><td>Description</td><td>Last scanned</td><td>Error</td><td></td></tr>
<% foreach (DataRow row in Targets.Rows) { %>
    <tr class="targettype<%: row["Targettype"] %>" data-uniqueinfo="<%: UniqueInfo(row) %>">
        <td><input type="checkbox" class="checkenabled" title="Enabled" <%= row["Enabled"].ToString() == "1" || row["Enabled"].ToString() == "True" ? "checked=\"checked\"" : "" %>/></td>
        <td class="lock" axis="type"><%: row["stnm"] %></td>
        <td class="lock" axis="target" style="color: <%: row["color"] %>" title="<%: row["scantime"] %>"><%: row["Target"] %></td>
        <td class="lock" axis="description"><%: row["Description"] %></td>
        <td class="lock"><%: row["LastScanned"] %></td>
        <td class="lock"><%: row["ErrorText"] %></td>
        <td><a class="actDelScanTarget" href="#" title="Delete scanning target"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" /></a></td>
    </tr>
<% } %>
</table>
<p id="countscanningtargets" style="display: none;"><%= Amount %></p>
