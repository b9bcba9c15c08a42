// ASP.helpdesk_helpdesk_master, the generated class of ~/helpdesk/helpdesk.master: what none of its pieces holds
// (ASP/helpdesk_helpdesk_master.ControlTree.cs: the control tree and its two content templates of ~/main.master;
// ASP/helpdesk_helpdesk_master.MenuBar.cs: the menu bar; ASP/helpdesk_helpdesk_master.MenuTabs.cs:
// the menu bar's tabs and filters; ASP/helpdesk_helpdesk_master.Head.cs: the head). Written from
// them: the constructor, the head's and the page's placeholders (helpdeskhead, helpdeskcontent, which the helpdesk's
// pages fill), the content of ~/main.master's MainContent (the menu bar, the filter panel, then the page) and the tracing helpers.
namespace ASP {
    using System.Collections.Generic;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public partial class helpdesk_helpdesk_master {

        private static bool @__initialized;

        private static object @__stringResource;

        protected HtmlGenericControl hdmenubar;

        protected ContentPlaceHolder helpdeskhead;

        protected ContentPlaceHolder helpdeskcontent;

        private ITemplate @__Template_helpdeskhead;

        private ITemplate @__Template_helpdeskcontent;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_helpdesk_master() {
            ((UserControl)(this)).AppRelativeVirtualPath = "~/helpdesk/helpdesk.master";
            if ((global::ASP.helpdesk_helpdesk_master.@__initialized == false)) {
                global::ASP.helpdesk_helpdesk_master.@__initialized = true;
            }
            this.ContentPlaceHolders.Add("helpdeskhead");
            this.ContentPlaceHolders.Add("helpdeskcontent");
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        private void @__PageInspector_SetTraceData(params object[] parameters) {
            if ((@__PageInspector_SetTraceDataMethod != null)) {
                @__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void @__PageInspector_EndRenderTracing(params object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ContentPlaceHolder @__BuildControlhelpdeskhead() {
            ContentPlaceHolder @__ctrl = new ContentPlaceHolder();
            this.helpdeskhead = @__ctrl;
            @__ctrl.ID = "helpdeskhead";
            if ((this.ContentTemplates != null)) {
                this.@__Template_helpdeskhead = ((ITemplate)(this.ContentTemplates["helpdeskhead"]));
            }
            if ((this.@__Template_helpdeskhead != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_helpdeskhead);
            }
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ContentPlaceHolder @__BuildControlhelpdeskcontent() {
            ContentPlaceHolder @__ctrl = new ContentPlaceHolder();
            this.helpdeskcontent = @__ctrl;
            @__ctrl.ID = "helpdeskcontent";
            if ((this.ContentTemplates != null)) {
                this.@__Template_helpdeskcontent = ((ITemplate)(this.ContentTemplates["helpdeskcontent"]));
            }
            if ((this.@__Template_helpdeskcontent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_helpdeskcontent);
            }
            return @__ctrl;
        }

        // HeadContent of ~/main.master: __RenderContent1 writes the helpdesk's head, then Controls[0] (helpdeskhead)
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(Control @__ctrl) {
            ((IParserAccessor)(@__ctrl)).AddParsedSubObject(this.@__BuildControlhelpdeskhead());
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__RenderContent1));
        }

        // MainContent of ~/main.master: the menu bar (its tabs and filters), then the page (helpdeskcontent)
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(Control @__ctrl) {
            IParserAccessor @__parser = ((IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.@__BuildControlhdmenubar());
            @__parser.AddParsedSubObject(new LiteralControl("\r\n    <div id=\"underactionsbar\"></div>\r\n    "));
            Control filters = new Control();
            filters.SetRenderMethodDelegate(new RenderMethod(this.@__Renderfilters));
            @__parser.AddParsedSubObject(filters);
            @__parser.AddParsedSubObject(new LiteralControl("\r\n    <div id=\"helpdeskcontentdiv\">\r\n        "));
            @__parser.AddParsedSubObject(this.@__BuildControlhelpdeskcontent());
            @__parser.AddParsedSubObject(new LiteralControl("\r\n    </div>\r\n"));
        }

        // The filter panel #filtersdiv (the master's markup after its menu bar is lost; helpdesk.master.js sizes it), on the pages whose script
        // reads it: a ticket's (its search box: ticket.js opens #<n> or the list with that search) and the tickets list, where an agent also
        // gets the tab's filter by the sections of filteritems (HelpdeskMaster.Load), each section's items from the master's collections,
        // ticked as the tab's filter holds them, a section that the filter uses open and bold. Tickets.js applies a change (refreshFilter).
        private void @__Renderfilters(HtmlTextWriter @__w, Control parameterContainer) {
            bool list = filteritems != null && filtertabs.ContainsKey(filterid);
            if (!list && TicketID <= 0) return;
            System.Data.DataRow tab = list ? filtertabs[filterid] : null;
            @__w.Write("<div id=\"filtersdiv\" style=\"float: left; width: 200px; margin-right: 10px; overflow: auto;\"><input type=\"text\" id=\"ticketsearchleft\" style=\"width: 190px;\" placeholder=\""
                + GARTATRO.Tr.Do("Search tickets", GARTATRO.Tr.TranslationEncoding.Html) + "\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(list ? tab["search"].ToString() : "") + "\"/><div id=\"ticketsearcherr\" style=\"color: #cc0000;\"></div>");
            if (list && GARTATRO.User.Current().IsAgent()) {
                var on = ((System.Data.DataTable)tab["filters"]).Rows.Cast<System.Data.DataRow>().Select(r => r["type"] + "|" + r["itemid"]).ToList();
                string[] agentnames = tab["agents"].ToString().Split(new[] { "//" }, System.StringSplitOptions.RemoveEmptyEntries);
                System.Func<object, string> date = d => d is System.DateTime ? ((System.DateTime)d).ToString(GARTATRO.User.Current().DateFormat, System.Globalization.CultureInfo.InvariantCulture) : "";
                FilterSection(@__w, 0, "Date", GARTATRO.Tr.Do("From") + " <input type=\"text\" id=\"datefromfilter\" style=\"width: 90px;\" value=\"" + date(tab["datefrom"]) + "\"/><br/><label><input type=\"checkbox\" id=\"datetoon\"" + (date(tab["dateto"]) != "" ? " checked=\"checked\"" : "") + "/> "
                    + GARTATRO.Tr.Do("To") + "</label> <input type=\"text\" id=\"datetofilter\" style=\"width: 90px;\" value=\"" + date(tab["dateto"]) + "\"/>");
                FilterSection(@__w, 1, "State", FilterBoxes("statusfilters", ticketstates.Values.Where(s => s.ReplacementID <= 0).ToDictionary(s => s.StateID.ToString(), s => s.GetNameTranslation(null)), id => on.Contains("0|" + id)));
                FilterSection(@__w, 2, "Type", FilterBoxes("typefilters", tickettypes.Values.Where(t => t.ReplacementID <= 0).ToDictionary(t => t.TicketTypeID.ToString(), t => t.GetNameTranslation(null)), id => on.Contains("1|" + id)));
                FilterSection(@__w, 3, "Priority", FilterBoxes("priorityfilters", priorities.Values.OrderBy(p => p.SortOrder).ToDictionary(p => p.PriorityID.ToString(), p => p.GetNameTranslation(null)), id => on.Contains("2|" + id)));
                FilterSection(@__w, 4, "Agent team", FilterBoxes("teamfilters", teams.Values.ToDictionary(t => t.TeamID.ToString(), t => t.GetNameTranslation(null)), id => on.Contains("3|" + id)));
                FilterSection(@__w, 5, "Agent", FilterBoxes("agentfilters", agents.Values.Select(a => a.Client.Name).Distinct().ToDictionary(n => n, n => n), n => agentnames.Contains(n)));
                FilterSection(@__w, 6, "User", "<input type=\"text\" id=\"userfilter\" style=\"width: 180px;\" title=\"" + GARTATRO.Tr.Do("Names joined by //", GARTATRO.Tr.TranslationEncoding.Html) + "\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(tab["clients"].ToString()) + "\"/>");
                FilterSection(@__w, 7, "Source", FilterBoxes("sourcefilters", hdsource.Values.ToDictionary(s => s.SourceID.ToString(), s => s.GetNameTranslation(null)), id => on.Contains("4|" + id) || on.Contains("6|" + id)));
                int flagged;
                int.TryParse(tab["flagged"].ToString(), out flagged);
                string[] flags = { "All tickets", "Flagged", "Flag date passed", "Not flagged" };
                FilterSection(@__w, 8, "Flagged", string.Concat(flags.Select((f, i) => "<label><input type=\"radio\" name=\"flaggedfilter\" value=\"" + i + "\"" + (i == flagged ? " checked=\"checked\"" : "") + "/> " + GARTATRO.Tr.Do(f) + "</label><br/>")));
                var others = new Dictionary<string, string> { { "assigned", "Assigned to me" }, { "unassigned", "Unassigned" }, { "related", "Related to me" }, { "slaovertime", "SLA over time" }, { "subscribed", "Subscribed" }, { "spam", "Spam" } };
                FilterSection(@__w, 9, "Other", string.Concat(others.Select(o => "<label><input type=\"checkbox\" data-flag=\"" + (o.Key == "spam" ? "isspam" : o.Key) + "\"" + (tab[o.Key].ToString() == "True" ? " checked=\"checked\"" : "") + "/> " + GARTATRO.Tr.Do(o.Value) + "</label><br/>")));
            }
            @__w.Write("</div>");
        }

        private void FilterSection(HtmlTextWriter @__w, int item, string title, string body) {
            @__w.Write("<div class=\"filtersection\"><a href=\"#\" class=\"filtertitle\"" + (filteritems[item] ? " style=\"font-weight: bold;\"" : "") + ">" + GARTATRO.Tr.Do(title, GARTATRO.Tr.TranslationEncoding.Html)
                + "</a><div" + (filteritems[item] ? "" : " style=\"display: none;\"") + ">" + body + "</div></div>");
        }

        private static string FilterBoxes(string name, Dictionary<string, string> items, System.Func<string, bool> ticked) {
            return string.Concat(items.Select(i => "<label><input type=\"checkbox\" data-list=\"" + name + "\" value=\"" + System.Web.HttpUtility.HtmlAttributeEncode(i.Key) + "\"" + (ticked(i.Key) ? " checked=\"checked\"" : "") + "/> "
                + System.Web.HttpUtility.HtmlEncode(i.Value) + "</label><br/>"));
        }
    }
}
