// ASP.asset_master, the generated class of ~/asset.master: what none of its pieces holds (ASP/asset_master.cs: the
// constructor and the head's placeholder assethead; ASP/asset_master.Head.cs: the head; ASP/asset_master.Detail.cs: the page's
// placeholder assetdetail). Written from them: the control tree (the head and the page in ~/main.master's HeadContent
// and MainContent) and the page's frame (__RenderContent2): the asset's pages (#assetMenuLeft, its Edit), the asset's header
// (with its Rescan, New ticket, the head script's .executeNow, #addtolocation / #removelocation, and vPro), its actions, its relations, then assetdetail.
namespace ASP {
    using System.Web;
    using System.Web.UI;

    public partial class asset_master {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(asset_master @__ctrl) {
            @__ctrl.MasterPageFile = "~/main.master";
            @__ctrl.AddContentTemplate("HeadContent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent1)));
            @__ctrl.AddContentTemplate("MainContent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent2)));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }

        // MainContent of ~/main.master: the asset's header (name, type, IP address, state, location), then the page
        private void @__RenderContent2(HtmlTextWriter __w, Control parameterContainer) {
            if (DsAsset.Rows.Count > 0) {
                System.Data.DataRow a = DsAsset.Rows[0];
                // the asset's pages that fit its kind (Assettype -1 Windows, 11 Linux, 13 Mac, 66 a location), with Init's counts
                string kind = a["Assettype"].ToString();
                __w.Write("\r\n    <div id=\"assetMenuLeft\"><ul>");
                MenuItem(__w, "Summary", "asset.aspx", "asp.asset_aspx");
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditData)) MenuItem(__w, "Edit", "editasset.aspx", "asp.editasset_aspx");
                if (kind == "66") MenuItem(__w, "Map", "Map.aspx", null);
                if (kind == "-1") {
                    MenuItem(__w, "Hardware", "hardware.aspx", "asp.hardware_aspx");
                    MenuItem(__w, "Software", "softcomp.aspx", "asp.softcomp_aspx");
                    MenuItem(__w, "Events", "events.aspx", "asp.events_aspx");
                    if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessUptimeInformation)) MenuItem(__w, "Uptime", "uptime.aspx", "asp.uptime_aspx");
                    MenuItem(__w, "Configuration report", "configrep.aspx", null);
                }
                if (kind == "13") { MenuItem(__w, "Hardware", "hardwaremac.aspx", "asp.hardwaremac_aspx"); MenuItem(__w, "Software", "softmac.aspx", "asp.softmac_aspx"); }
                if (kind == "11") MenuItem(__w, "Software", "softlinux.aspx", "asp.softlinux_aspx");
                if (kind != "66") { MenuItem(__w, "History", "hist.aspx", "asp.hist_aspx"); MenuItem(__w, "Scan time", "AssetScanTime.aspx", "asp.assetscantime_aspx"); }
                if (location.Rows.Count > 0) MenuItem(__w, "Location", "location.aspx", "asp.location_aspx");
                MenuItem(__w, "Documents (" + DocCount + ")", "AssetDocs.aspx", "asp.assetdocs");
                MenuItem(__w, "Comments (" + CommentCount + ")", "AssetComments.aspx", "asp.assetcomments_aspx");
                if (kind == "-1") MenuItem(__w, "Deployments (" + DeploymentCount + ")", "AssetDeployments.aspx", "asp.assetdeployments_aspx");
                MenuItem(__w, "Tickets (" + unclosedtickets + " open of " + tickets + ")", "AssetTickets.aspx", "asp.assettickets_aspx");
                MenuItem(__w, "Dashboard compliance", "Pages/AssetInDashboard.aspx", null);
                __w.Write("\r\n    </ul></div>\r\n    <div id=\"assetheader\">\r\n        <img src=\"" + GARTATRO.General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(a["AssetTypeIcon48"]) + "\" alt=\"\"/>");
                __w.Write("\r\n        <h1 id=\"assetname\">" + HttpUtility.HtmlEncode(a["AssetName"]) + "</h1>");
                __w.Write("\r\n        <span id=\"assettype\">" + HttpUtility.HtmlEncode(a["AssetTypename"]) + "</span>");
                __w.Write("\r\n        <span id=\"assetip\">" + HttpUtility.HtmlEncode(a["IP Address"]) + "</span>");
                __w.Write("\r\n        <span id=\"assetstate\">" + HttpUtility.HtmlEncode(a["Statename"]) + "</span>");
                // the asset's location, with the head script's links: taken off it (#removelocation), or put on one (#addtolocation, as the script writes it)
                __w.Write("\r\n        <span id=\"assetlocation\">" + (location.Rows.Count > 0
                    ? "<a href=\"" + GARTATRO.General.PathPrefix() + "asset.aspx?AssetID=" + HttpUtility.HtmlEncode(location.Rows[0]["AssetID"]) + "\">" + HttpUtility.HtmlEncode(location.Rows[0]["AssetName"]) + "</a>&nbsp;<a id=\"removelocation\" href=\"#\"><img class=\"removelocation\" src=\"" + GARTATRO.General.PathPrefix() + "images/delete.png\" alt=\"Remove from location\"/></a>"
                    : "<a href=\"" + GARTATRO.General.PathPrefix() + "Report/report.aspx?det=web50nolocation&title=Assets%20without%20a%20location\">Undefined</a>&nbsp;<a id=\"addtolocation\" href=\"" + GARTATRO.General.PathPrefix() + "AssetActions.aspx?action=addtolocation&assetid=" + HttpUtility.HtmlEncode(a["AssetID"]) + "&icon=" + HttpUtility.HtmlEncode(a["AssetTypeIcon16"]) + "\"><img class=\"addlocation\" src=\"" + GARTATRO.General.PathPrefix() + "images/addloc.png\" alt=\"Add to location\"/></a>") + "</span>");
                // the asset's Rescan (a full scan queued for its scanning server through rescan.aspx), sent by the head's script (askrescan)
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Rescan))
                    __w.Write("\r\n        <a class=\"rescan\" href=\"" + HttpUtility.HtmlAttributeEncode(GARTATRO.General.PathPrefix() + "rescan.aspx?scantarget=" + a["AssetID"] + "&type=2&scanserver=" + HttpUtility.UrlEncode(a["Scanserver"].ToString())) + "\">Rescan</a>");
                // a ticket about the asset (Init's createticket: an agent, or a user whose relation to it is shown to clients), NewTicket.aspx puts it on the ticket
                if (createticket) __w.Write("\r\n        <a href=\"" + GARTATRO.General.PathPrefix() + "helpdesk/NewTicket.aspx?aid=" + HttpUtility.HtmlEncode(a["AssetID"]) + "\">New ticket</a>");
                // a Windows asset's deployment, opened by the head's script (.executeNow); vPro AMT's own web page where Init found it
                if (kind == "-1" && GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Deployment)) __w.Write("\r\n        <a class=\"executeNow\" href=\"#\">Deploy Package</a>");
                if (Vproenabled) __w.Write("\r\n        <a href=\"" + HttpUtility.HtmlAttributeEncode(Vprourl) + "\" target=\"_blank\">vPro AMT " + HttpUtility.HtmlEncode(Vproversion) + "</a>");
                __w.Write("\r\n    </div>");
                // the asset actions of Configuration > Asset pages (Init's DsBasic, then DsAdvanced), listed as the user page lists its own: the icon
                // picked there, the description, the command with its {actionpath} filled in as its title; one rendered as a hyperlink links its URL,
                // asking first (CalendarActions' "Are you sure") where it asks for confirmation
                if (DsBasic.Rows.Count + DsAdvanced.Rows.Count > 0) {
                    __w.Write("\r\n    <div id=\"assetactions\"><h2>Actions</h2>\r\n        <ul>");
                    foreach (System.Data.DataTable t in new[] { DsBasic, DsAdvanced })
                        foreach (System.Data.DataRow r in t.Rows) {
                            string command = r["Action"].ToString().Replace("{actionpath}", Actionpath);
                            string item = "<img src=\"" + GARTATRO.General.PathPrefix() + "actions/" + HttpUtility.HtmlEncode(r["Icon"]) + "\" width=\"16\" height=\"16\" alt=\"\"/> " + HttpUtility.HtmlEncode(r["Description"]);
                            if (r["ishyperlink"] is bool link && link)
                                item = "<a href=\"" + HttpUtility.HtmlAttributeEncode(command) + "\" target=\"_blank\"" + (r["confirmation"] is bool ask && ask
                                    ? " onclick=\"return confirm('" + HttpUtility.HtmlAttributeEncode(GARTATRO.Tr.Do("Are you sure", GARTATRO.Tr.TranslationEncoding.Javascript)) + "')\"" : "") + ">" + item + "</a>";
                            __w.Write("\r\n            <li title=\"" + HttpUtility.HtmlAttributeEncode(command) + "\">" + item + "</li>");
                        }
                    __w.Write("\r\n        </ul>\r\n    </div>");
                }
                // the asset's relations (Init's combinedrelations): to another asset or a user, each linked to its page
                if (combinedrelations.Rows.Count > 0) {
                    __w.Write("\r\n    <table id=\"assetrelations\">\r\n        <tr><th>Relation</th><th>Asset or user</th><th>Start date</th><th>Comments</th></tr>");
                    foreach (System.Data.DataRow r in combinedrelations.Rows)
                        __w.Write("\r\n        <tr><td>" + HttpUtility.HtmlEncode(r["Type"]) + "</td><td><a href=\"" + HttpUtility.HtmlAttributeEncode(GARTATRO.General.PathPrefix() + (r["isuser"].ToString() == "1"
                            ? "user.aspx?username=" + HttpUtility.UrlEncode(r["uname"].ToString()) + "&userdomain=" + HttpUtility.UrlEncode(r["udom"].ToString()) : "asset.aspx?AssetID=" + r["otherassetid"]))
                            + "\">" + HttpUtility.HtmlEncode(r["assetname"]) + "</a></td><td>" + (r["StartDate"] is System.DateTime start ? start.ToString(GARTATRO.User.Current().DateFormat) : "")
                            + "</td><td>" + HttpUtility.HtmlEncode(r["Comments"]) + "</td></tr>");
                    __w.Write("\r\n    </table>");
                }
                __w.Write("\r\n    <div id=\"assetdetaildiv\">\r\n        ");
            }
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write(DsAsset.Rows.Count > 0 ? "\r\n    </div>\r\n" : "\r\n");
        }

        // a page of the asset in #assetMenuLeft, marked where it is the current page (Currentpage: its class, from AssetMaster.Init)
        private void MenuItem(HtmlTextWriter __w, string title, string page, string pageclass) {
            string link = "<a href=\"" + GARTATRO.General.PathPrefix() + page + "?AssetID=" + HttpUtility.HtmlEncode(DsAsset.Rows[0]["AssetID"]) + "\">" + HttpUtility.HtmlEncode(title) + "</a>";
            __w.Write("\r\n        <li" + (Currentpage == pageclass ? " class=\"selected\"><b>" + link + "</b>" : ">" + link) + "</li>");
        }
    }
}
