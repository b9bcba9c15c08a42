// ASP.helpdesk_helpdesk_master, the generated class of ~/helpdesk/helpdesk.master: what none of its pieces holds
// (Calbevo.2015.4.21/helpdesk.helpdesk.master.cs: the control tree and its two content templates of ~/main.master;
// Server/helpdesk_helpdesk_master.ff8bcf72.cs: the menu bar; LiveSupportPHP/helpdesk/helpdesk.master__PageInspector.cs:
// the menu bar's tabs and filters; _self_healing_snapshots/.../helpdesk_helpdesk_master.cs: the head). Written from
// them: the constructor, the head's and the page's placeholders (helpdeskhead, helpdeskcontent, which the helpdesk's
// pages fill), the content of ~/main.master's MainContent (the menu bar, then the page) and the tracing helpers.
namespace ASP {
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
            @__parser.AddParsedSubObject(new LiteralControl("\r\n    <div id=\"underactionsbar\"></div>\r\n    <div id=\"helpdeskcontentdiv\">\r\n        "));
            @__parser.AddParsedSubObject(this.@__BuildControlhelpdeskcontent());
            @__parser.AddParsedSubObject(new LiteralControl("\r\n    </div>\r\n"));
        }
    }
}
