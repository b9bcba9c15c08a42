// ASP.report_reports_master, the generated class of ~/Report/Reports.master, which no file of the first commit holds
// (nor its markup). Written from its page (ASP.report_report_aspx fills HeadContent and MainContent) and its code-behind
// Reports_Reports: a master in ~/main.master whose two placeholders stand in main.master's two.
namespace ASP {
    using System.Web.UI;
    using System.Web.UI.WebControls;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class report_reports_master : global::Reports_Reports {

        protected ContentPlaceHolder HeadContent;

        protected ContentPlaceHolder MainContent;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public report_reports_master() {
            ((UserControl)(this)).AppRelativeVirtualPath = "~/Report/Reports.master";
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ContentPlaceHolder @__BuildControlPlaceHolder(string id) {
            ContentPlaceHolder @__ctrl = new ContentPlaceHolder();
            @__ctrl.ID = id;
            ITemplate template = this.ContentTemplates == null ? null : (ITemplate)this.ContentTemplates[id];
            if (template != null) {
                this.InstantiateInContentPlaceHolder(@__ctrl, template);
            }
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(Control @__ctrl) {
            ((IParserAccessor)(@__ctrl)).AddParsedSubObject(this.HeadContent = this.@__BuildControlPlaceHolder("HeadContent"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(Control @__ctrl) {
            ((IParserAccessor)(@__ctrl)).AddParsedSubObject(this.MainContent = this.@__BuildControlPlaceHolder("MainContent"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.MasterPageFile = "~/main.master";
            this.AddContentTemplate("HeadContent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent2)));
        }
    }
}
