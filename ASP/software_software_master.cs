// ASP.software_software_master, the generated class of ~/Software/Software.master, which no file of the first commit
// holds (the software pages name it, with ~/main.master, among their dependencies). Written from its pages and its
// code-behind Software_Software: it stands in ~/main.master and hands the head and the page on through the two
// placeholders its pages fill (HeadContent, MainContent).
namespace ASP {
    using System.Web.UI;
    using System.Web.UI.WebControls;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class software_software_master : global::Software_Software {

        protected ContentPlaceHolder HeadContent;

        protected ContentPlaceHolder MainContent;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public software_software_master() {
            ((UserControl)(this)).AppRelativeVirtualPath = "~/Software/Software.master";
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private ContentPlaceHolder @__BuildControlPlaceHolder(string id) {
            ContentPlaceHolder @__ctrl = new ContentPlaceHolder();
            @__ctrl.ID = id;
            if ((this.ContentTemplates != null) && (this.ContentTemplates[id] != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, (ITemplate)this.ContentTemplates[id]);
            }
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(Control @__ctrl) {
            // what its pages call beyond the main master's scripts: Keith Wood's datepick (WindowsLicenses.aspx), on its plugin base, and
            // ConfigTable.js (MakeConfigtablesArray, popEditForm, popAlert*: Antivirus, ProductKeys, WindowsLicenses), as Config.master and Scanning.master link it
            ((IParserAccessor)(@__ctrl)).AddParsedSubObject(new LiteralControl("<script src=\"" + GARTATRO.General.PathPrefix() + "js/jquery.plugin.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\""
                + GARTATRO.General.PathPrefix() + "js/jquery.datepick.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\""
                + GARTATRO.General.PathPrefix() + "js/ConfigTable.js.aspx\" type=\"text/javascript\"></script>\r\n    "));
            this.HeadContent = this.@__BuildControlPlaceHolder("HeadContent");
            ((IParserAccessor)(@__ctrl)).AddParsedSubObject(this.HeadContent);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(Control @__ctrl) {
            this.MainContent = this.@__BuildControlPlaceHolder("MainContent");
            ((IParserAccessor)(@__ctrl)).AddParsedSubObject(this.MainContent);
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
