// ASP.main_master, the generated class of ~/main.master: what none of its pieces holds (App_Web_x5cy3jic.2.cs: the
// form; App_Web_main.master.eaa9db6f.2.cs: the head's links; _Helpdesk/Main.master.cs: the head's script). Written from
// them: the constructor, the control tree they hang in, the head and its placeholder, and the body, whose markup
// (the menus) the first commit does not hold: its plainest form here, the elements the head's script looks up.
namespace ASP {
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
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

        // the body: the form (parameterContainer.Controls[0]) after the elements the head's script fills
        private void @__Render__control6(HtmlTextWriter @__w, Control parameterContainer) {
            @__w.Write("\r\n    <div id=\"notificationsdiv\" style=\"display: none;\"><table><tbody></tbody></table></div>\r\n    ");
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n");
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
