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

    // a target's own row (its schedule and options, as its edit dialog loads them), shown under its Show schedule / Show options
    static readonly string[] Tables = { null, null, "tsysIPScanRanges WHERE IprangeID", "tsysAssetGroupScan WHERE AssetGroupScanID", "tsysAssetGroupScan WHERE AssetGroupScanID",
        "tsysAssetGroupScan WHERE AssetGroupScanID", "tsysAdsischedule WHERE ScheduleID", "tsysAdsischedule WHERE ScheduleID", "tsysUserSchedule WHERE ScheduleID",
        "tsyslogschedule WHERE ScheduleID", "tsyslogschedule WHERE ScheduleID" };

    protected static DataRow Stored(DataRow row)
    {
        int type = Convert.ToInt32(row["Targettype"]);
        if (Tables[type] == null) return null;
        DataTable stored = GARTATRO.DB.ExecuteDataset("SELECT * FROM " + Tables[type] + " = @p1", GARTATRO.DB.NewDBParameter("@p1", type == 2 ? row["IprangeID"] : UniqueInfo(row)));
        return stored.Rows.Count == 0 ? null : stored.Rows[0];
    }

    static bool Yes(DataRow s, string column) { return s != null && s.Table.Columns.Contains(column) && (s[column].ToString() == "1" || s[column].ToString() == "True"); }

    protected static string Schedule(DataRow s)
    {
        var parts = new System.Collections.Generic.List<string>();
        for (int d = 1; d <= 7; d++)
            if (Yes(s, "Day" + d)) parts.Add(System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat.DayNames[d % 7] + " " + (s["Day" + d + "time"] is DateTime ? ((DateTime)s["Day" + d + "time"]).ToString("HH:mm") : s["Day" + d + "time"]));
        if (Yes(s, "Recurring")) parts.Add("every " + s["Waittime"] + (s["Minutes"].ToString() == "1" ? " minutes" : " hours"));
        if (s != null && s.Table.Columns.Contains("EveryXvalue")) parts.Add("every " + s["EveryXvalue"] + (s["EveryX"].ToString() == "M" ? " minutes" : " hours"));
        return string.Join(", ", parts);
    }

    protected static string Options(DataRow row, DataRow s)
    {
        var parts = new System.Collections.Generic.List<string>();
        if (row["Targettype"].ToString() == "0")
        {
            string[] dc = row["Domainname"].ToString().Split('.');
            foreach (DataRow ou in GARTATRO.DB.ExecuteDataset("SELECT OU FROM tsysASOU WHERE OU LIKE @p1", GARTATRO.DB.NewDBParameter("@p1", "%dc=" + dc[0] + ",dc=" + (dc.Length > 1 ? dc[1] : "") + "%")).Rows) parts.Add("OU filter: " + ou["OU"]);
            foreach (DataRow site in GARTATRO.DB.ExecuteDataset("SELECT Sitename FROM tsysASSites WHERE NetbiosName = @p1", GARTATRO.DB.NewDBParameter("@p1", row["Netbiosname"])).Rows) parts.Add("Site filter: " + site["Sitename"]);
        }
        if (s != null && s.Table.Columns.Contains("PingTimeout")) parts.Add("Ping time-out: " + s["PingTimeout"]);
        string[][] boxes = { new[] { "DontPing", "Don't ping" }, new[] { "SavePingedIP", "Save pinged IP" }, new[] { "IPIgnoreWindows", "Ignore Windows" },
            new[] { "IPIgnoreKnownWindows", "Scan New Windows Only" }, new[] { "NoSSH", "No SSH" }, new[] { "DNS", "Use DNS name" } };
        foreach (string[] box in boxes) if (Yes(s, box[0])) parts.Add(box[1]);
        if (s != null && s.Table.Columns.Contains("SSHport")) parts.Add("SSH port: " + s["SSHport"] + ", SIP port: " + s["SIPPort"]);
        return string.Join(", ", parts);
    }

    // a row's Show schedule / Show options link and what it shows (hidden), where the target has any
    protected static string Details(string text, string kind)
    {
        return text == "" ? "" : "<a href=\"#\" class=\"showdetails show" + kind + "\"><img width=\"9\" height=\"9\" src=\"" + GARTATRO.General.PathPrefix() + "images/expand.gif\"/>&nbsp;Show " + kind
            + "</a><div class=\"details\" style=\"display: none;\">" + HttpUtility.HtmlEncode(text) + "</div>";
    }
</script>
<table id="scanningtargets" width="100%" border="0" cellpadding="4" style="border-collapse: collapse">
    <tr class="dummy"><td>Enabled</td><td>Type</td><td>Target</td><td>Description</td><td>Schedule</td><td>Options</td><td>Last scanned</td><td>Error</td><td></td><td></td><td></td></tr>
<% foreach (DataRow row in Targets.Rows) { DataRow stored = Stored(row); %>
    <tr class="targettype<%: row["Targettype"] %>" data-uniqueinfo="<%: UniqueInfo(row) %>">
        <td><input type="checkbox" class="checkenabled" title="Enabled" <%= row["Enabled"].ToString() == "1" || row["Enabled"].ToString() == "True" ? "checked=\"checked\"" : "" %>/></td>
        <td class="lock" axis="type"><%: row["stnm"] %></td>
        <td class="lock" axis="target" style="color: <%: row["color"] %>" title="<%: row["scantime"] %>"><%= row["Targettype"].ToString() == "3" ? GARTATRO.General.GroupLink(row) : HttpUtility.HtmlEncode(row["Target"]) %></td>
        <td class="lock" axis="description"><%: row["Description"] %></td>
        <td class="lock"><%= Details(Schedule(stored), "schedule") %></td>
        <td class="lock"><%= Details(Options(row, stored), "options") %></td>
        <td class="lock lastscanned"><%: row["LastScanned"] %></td>
        <td class="lock errortext"><%: row["ErrorText"] %></td>
        <td class="scannowcell"></td>
        <td><a class="actEditScanTarget" href="ScanningServerActions.aspx?action=actEditScanTarget&amp;type=<%= Convert.ToInt32(row["Targettype"]) + 1 %>&amp;UniqueInfo=<%: HttpUtility.UrlEncode(UniqueInfo(row)) %>&amp;Servername=<%: HttpUtility.UrlEncode(Scanserver) %>" title="Edit scanning target"><img src="<%= GARTATRO.General.PathPrefix() %>images/edit.png" alt="Edit" /></a></td>
        <td><a class="actDelScanTarget" href="#" title="Delete scanning target"><img src="<%= GARTATRO.General.PathPrefix() %>images/delete16.png" /></a></td>
    </tr>
<% } %>
</table>
<p id="countscanningtargets" style="display: none;"><%= Amount %></p>
