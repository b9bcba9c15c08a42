// ASP.main_master, the generated class of ~/main.master: what none of its pieces holds (ASP/main_master.Form.cs: the
// form; ASP/main_master.HeadLinks.cs: the head's links; ASP/main_master.HeadScript.cs: the head's script). Written from
// them: the constructor, the control tree they hang in, the head and its placeholder, and the body, whose markup
// (the menus) the first commit does not hold: its plainest form here, the elements the head's script looks up.
namespace ASP {
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using GARTATRO;
    using GARTATRO.Enums;
    using System.Web.UI.WebControls;

    public partial class main_master : global::SiteMaster {

        private static bool @__initialized;

        private ITemplate @__Template_HeadContent;

        private ITemplate @__Template_MainContent;

        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public main_master() {
            ((UserControl)(this)).AppRelativeVirtualPath = "~/main.master";
            if ((global::ASP.main_master.@__initialized == false)) {
                global::ASP.main_master.@__initialized = true;
            }
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((@__PageInspector_SetTraceDataMethod != null)) {
                @__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_BeginRenderTracing(HtmlTextWriter writer, string sourceFilePath, int startLine, int documentLength, bool lineFeedLocation) {
            @__PageInspector_BeginRenderTracing(new object[] { writer, sourceFilePath, startLine, documentLength, lineFeedLocation });
        }

        private void @__PageInspector_EndRenderTracing(HtmlTextWriter writer) {
            @__PageInspector_EndRenderTracing(new object[] { writer });
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private HtmlMeta @__BuildControlmaster_xuaCompatibleMeta() {
            HtmlMeta @__ctrl = new HtmlMeta();
            this.master_xuaCompatibleMeta = @__ctrl;
            @__ctrl.ID = "master_xuaCompatibleMeta";
            @__ctrl.HttpEquiv = "X-UA-Compatible";
            @__ctrl.Content = "IE=edge";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private HtmlTitle @__BuildControl__control3() {
            HtmlTitle @__ctrl = new HtmlTitle();
            ((IParserAccessor)(@__ctrl)).AddParsedSubObject(new LiteralControl("Ralvorix"));
            return @__ctrl;
        }

        // the head's links and scripts: their render method is __Render__control4
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private PlaceHolder @__BuildControl__control4() {
            PlaceHolder @__ctrl = new PlaceHolder();
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control4));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ContentPlaceHolder @__BuildControlHeadContent() {
            ContentPlaceHolder @__ctrl = new ContentPlaceHolder();
            this.HeadContent = @__ctrl;
            @__ctrl.ID = "HeadContent";
            if ((this.ContentTemplates != null)) {
                this.@__Template_HeadContent = ((ITemplate)(this.ContentTemplates["HeadContent"]));
            }
            if ((this.@__Template_HeadContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_HeadContent);
            }
            return @__ctrl;
        }

        // the head: its render method __Rendermaster_Head renders Controls[0..3], then the head's script
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private HtmlHead @__BuildControlmaster_Head() {
            HtmlHead @__ctrl = new HtmlHead("head");
            this.master_Head = @__ctrl;
            @__ctrl.ID = "master_Head";
            IParserAccessor @__parser = ((IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.@__BuildControl__control3());
            @__parser.AddParsedSubObject(this.@__BuildControlmaster_xuaCompatibleMeta());
            @__parser.AddParsedSubObject(this.@__BuildControl__control4());
            @__parser.AddParsedSubObject(this.@__BuildControlHeadContent());
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Rendermaster_Head));
            return @__ctrl;
        }

        // the body: the menu, then the form (parameterContainer.Controls[0]) after the elements the head's script fills
        private void @__Render__control6(HtmlTextWriter @__w, Control parameterContainer) {
            this.@__RenderMenu(@__w);
            if (User.Current().IsAgent()) {
                // the agent's bell (the notifications below), star (the new tickets that no agent has), due event reminders and mail servers' globe
                // (shown where one has an error, its list below, as Client.master draws them), filled by main.master.js
                @__w.Write("\r\n    <div id=\"notifications\"><a href=\"#\"><img alt=\"Notifications\" src=\"" + General.PathPrefix() + "images/bell_grey.png\" /></a><span class=\"count\" style=\"display: none;\"></span></div>" +
                    "\r\n    <div id=\"newtickets\"><a href=\"#\"><img alt=\"New tickets\" src=\"" + General.PathPrefix() + "images/star_grey.png\" /></a><table style=\"display: none;\"><tbody></tbody></table></div>" +
                    "\r\n    <div id=\"eventreminders\" style=\"display: none;\"><a href=\"#\"><img alt=\"Events\" src=\"" + General.PathPrefix() + "images/date.png\" /><span></span></a><table style=\"display: none;\"><tbody></tbody></table></div>" +
                    "\r\n    <div id=\"mailservererrors\" style=\"display: none;\"><a href=\"#\"><img alt=\"Mail servers\" src=\"" + General.PathPrefix() + "images/globe--exclamation.png\" /></a></div>" +
                    "\r\n    <div id=\"mailservererrorsdiv\" style=\"display: none;\"><p>Mail servers:</p><table><tbody></tbody></table></div>");
            }
            @__w.Write("\r\n    <div id=\"notificationsdiv\" style=\"display: none;\"><table><tbody></tbody></table></div>\r\n    ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n");
        }

        // The menu: the pages of the site that are built, in the groups of its folders, each shown where the user's permissions
        // allow it (the permission the page itself checks; the knowledgebase where the master's kbenabled says so, the calendar
        // to agents, as the master's shortcuts decide). A page is added with one line.
        private sealed class MenuLink {
            public string Group, Title, Url;
            public Permission Permission;
            public System.Func<main_master, bool> Shown;

            public MenuLink(string group, string title, string url, Permission permission, System.Func<main_master, bool> shown = null) {
                Group = group; Title = title; Url = url; Permission = permission; Shown = shown;
            }
        }

        private static readonly MenuLink[] @__Menu = {
            new MenuLink("Dashboard", "Dashboard", "Default.aspx", Permission.AccessAssetManagement),
            new MenuLink("Assets and reports", "Assets", "Assets.aspx", Permission.AccessAssetManagement),
            new MenuLink("Assets and reports", "Reports", "Report/report.aspx?det=all", Permission.AccessAssetManagement),
            new MenuLink("Assets and reports", "New report", "editreport.aspx", Permission.EditReports),
            new MenuLink("Assets and reports", "New location", "Map.aspx?new=1", Permission.AccessAssetManagement),
            new MenuLink("Software", "Software authorization", "Software/Authorization/Default.aspx", Permission.EditLicenseCompliance),
            new MenuLink("Software", "Software licenses", "Software/licenses/SoftwareLicenses.aspx", Permission.EditLicenseCompliance),
            new MenuLink("Software", "License compliance", "Software/licenses/licensecalc.aspx", Permission.ViewLicenseCompliance),
            new MenuLink("Software", "OS licenses", "Software/licenses/WindowsLicenses.aspx", Permission.ViewLicenseCompliance),
            new MenuLink("Software", "OS license compliance", "Software/licenses/licensecalcOS.aspx", Permission.ViewLicenseCompliance),
            new MenuLink("Software", "SQL Server license compliance", "Software/licenses/licensecalcsql.aspx", Permission.ViewLicenseCompliance),
            new MenuLink("Software", "Product keys", "Software/ProductKeys/Default.aspx", Permission.EditLicenseKeySettings),
            new MenuLink("Software", "Antivirus", "Software/Antivirus/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Scanning", "Scanning targets", "Scanning/ScanningMethods/Default.aspx", Permission.AccessScanningTargets),
            new MenuLink("Scanning", "Scanning credentials", "Scanning/Credentials/Default.aspx", Permission.AccessScanningCredentials),
            new MenuLink("Scanning", "Custom scanning", "Scanning/CustomScanning/Default.aspx", Permission.AccessScanningTargets),
            new MenuLink("Scanning", "Scanning queue", "Scanning/ScanningQueue/Default.aspx", Permission.AccessScanningTargets),
            new MenuLink("Deployment", "Deployment packages", "deployment/", Permission.Deployment),
            new MenuLink("Deployment", "Package shares", "deployment/PackageShares.aspx", Permission.Deployment),
            new MenuLink("Helpdesk", "Helpdesk start page", "helpdesk/Default.aspx", Permission.WebsiteAccess),
            new MenuLink("Helpdesk", "Tickets", "helpdesk/Tickets.aspx", Permission.WebsiteAccess),
            new MenuLink("Helpdesk", "New ticket", "helpdesk/NewTicket.aspx", Permission.WebsiteAccess),
            new MenuLink("Helpdesk", "Calendar", "Calendar/Default.aspx", Permission.AccessCalendar, m => User.Current().IsAgent()),
            new MenuLink("Knowledgebase", "Knowledgebase", "Knowledgebase/Default.aspx", Permission.WebsiteAccess, m => m.kbenabled),
            new MenuLink("Knowledgebase", "Knowledgebase options", "Knowledgebase/KnowledgebaseOptions/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Knowledgebase", "Import articles", "Knowledgebase/KnowledgebaseOptions/ImportKnowledgebase.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "News page", "configuration/MainPage/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "License", "configuration/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Widgets", "configuration/Widgets/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Dashboard reports", "configuration/Dashboard/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Asset types", "configuration/AssetMapping/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Asset groups", "configuration/Assetgroups/default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Asset pages", "configuration/AssetPages/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Relation types", "configuration/RelationalMapping/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "User pages", "configuration/UserPages/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Server options", "Configuration/ServerOptions/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Server log", "configuration/serverlog/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Database replication", "configuration/DatabaseReplication/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Website users and roles", "configuration/WebUsers/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Helpdesk users", "configuration/HelpdeskUsers/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Helpdesk setup", "configuration/HelpdeskSetup/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Helpdesk look", "configuration/HelpdeskLook/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Helpdesk e-mail", "configuration/HelpdeskEmail/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Ticket content", "configuration/TicketContent/Default.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Import tickets", "configuration/TicketTransfer/TicketTransfer.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Helpdesk API", "configuration/Api/HelpdeskApi.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Translations", "configuration/Translations/Translations.aspx", Permission.EditConfiguration),
            new MenuLink("Configuration", "Browser plug-in", "ConfigurePlugin.aspx", Permission.BasicActions),
            new MenuLink("Configuration", "Your settings", "usersettings.aspx", Permission.WebsiteAccess),
        };

        private void @__RenderMenu(HtmlTextWriter @__w) {
            WebUser user = User.Current();
            @__w.Write("\r\n    <div id=\"menu\">\r\n");
            if (user.IsInRole(Permission.AccessAssetManagement)) {
                @__w.Write("        <form id=\"quicksearchform\" action=\"" + General.PathPrefix() + "quicksearch.aspx\" method=\"get\"><input type=\"text\" name=\"q\" id=\"quicksearch\" /> <input type=\"submit\" value=\"Search\" /></form>\r\n");
            }
            @__w.Write("        <ul class=\"menu\">");
            string group = null;
            foreach (MenuLink link in @__Menu) {
                if (!user.IsInRole(link.Permission) || (link.Shown != null && !link.Shown(this))) {
                    continue;
                }
                if (link.Group != group) {
                    @__w.Write((group == null ? "" : "</ul></li>") + "\r\n            <li class=\"menugroup\"><span>" + HttpUtility.HtmlEncode(link.Group) + "</span><ul>");
                    group = link.Group;
                }
                // "Your settings" (usersettings.aspx, a form without a head of its own) opens in a dialog of the page, whose scripts it uses
                string popup = link.Url == "usersettings.aspx" ? " onclick=\"Standardpopup(this.href, this.textContent); return false;\"" : "";
                // the knowledgebase's search under its link, as the first commit's menu item (KnowledgebasePageActions' kbmenuli) draws it: main.master.js binds it
                string search = link.Url == "Knowledgebase/Default.aspx" ? "<li><input type=\"text\" id=\"kbsearchinmenu\" name=\"search\" placeholder=\"" + Tr.Do("Knowledgebase Search", Tr.TranslationEncoding.HTMLAttribute) + "\" /><span id=\"kbsearchinmenuerr\" style=\"display: none;\"></span></li>" : "";
                @__w.Write("<li><a href=\"" + General.PathPrefix() + link.Url + "\"" + popup + ">" + HttpUtility.HtmlEncode(link.Title) + "</a></li>" + search);
            }
            @__w.Write((group == null ? "" : "</ul></li>") + "\r\n        </ul>\r\n    </div>");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(main_master @__ctrl) {
            IParserAccessor @__parser = ((IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new LiteralControl("<!DOCTYPE html>\r\n<html>\r\n"));
            @__parser.AddParsedSubObject(this.@__BuildControlmaster_Head());
            @__parser.AddParsedSubObject(this.@__BuildControl__control5());
            @__parser.AddParsedSubObject(this.@__BuildControl__control6());
            @__parser.AddParsedSubObject(new LiteralControl("\r\n</html>\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }
    }
}
