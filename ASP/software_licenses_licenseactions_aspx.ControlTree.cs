// ASP.software_licenses_licenseactions_aspx, the generated class of ~/Software/licenses/LicenseActions.aspx (the customer's
// software licences: logic GARTATRO.CF.LicenseActions): what none of its five pieces holds. The page's render
// (ASP/software_licenses_licenseactions_aspx.PageRender.cs) draws, per action, the form at Controls[0..8]: frmlicense
// (getinfo), Form1 (addsoftware), Form2 (addorder), Form3 (adddoc), Form4 (addos), frmos (getosinfo), Form5 (addsqllicense),
// Form6 (getsqlinfo), Form7 (addsqlserver). Written from them: the control tree, the last form (its builder stands in no
// piece: the hidden field selected that AddSQLServers reads, as Form1 and Form4 hold it), the page inspector's helpers,
// FrameworkInitialize and the session state the user needs.
namespace ASP {

    public partial class software_licenses_licenseactions_aspx : System.Web.SessionState.IRequiresSessionState {

        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm7() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form7 = @__ctrl;
            @__ctrl.ID = "Form7";
            ((System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    <input type=\"hidden\" name=\"selected\" id=\"selected\" />\r\n"));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(software_licenses_licenseactions_aspx @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.__BuildControlfrmlicense());
            @__parser.AddParsedSubObject(this.__BuildControlForm1());
            @__parser.AddParsedSubObject(this.__BuildControlForm2());
            @__parser.AddParsedSubObject(this.__BuildControlForm3());
            @__parser.AddParsedSubObject(this.__BuildControlForm4());
            @__parser.AddParsedSubObject(this.__BuildControlfrmos());
            @__parser.AddParsedSubObject(this.__BuildControlForm5());
            @__parser.AddParsedSubObject(this.__BuildControlForm6());
            @__parser.AddParsedSubObject(this.__BuildControlForm7());
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            this.__BuildControlTree(this);
        }
    }
}
