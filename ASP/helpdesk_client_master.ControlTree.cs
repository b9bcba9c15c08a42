/*
 * Builds the top-level control tree of the helpdesk_client_master master page. FrameworkInitialize
 * runs the base initialisation and then __BuildControlTree, which creates five child controls
 * through separate builder methods and appends them in a fixed order. Each builder can report its
 * new control to an optional tracing helper, whose methods are looked up once, by name, into
 * static fields. The append order is the render order, so the closing markup from
 * __BuildControl__control9 must stay last.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    public partial class helpdesk_client_master : global::helpdesk_Client {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl __BuildControl__control9() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n</html>\r\n");
            global::System.Object[] @__tempVar = new global::System.Object[5];
            @__tempVar[0] = @__ctrl;
            @__tempVar[2] = 50072;
            @__tempVar[3] = 11;
            @__tempVar[4] = true;
            this.__PageInspector_SetTraceData(@__tempVar);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.helpdesk_client_master __ctrl) {
            global::System.Web.UI.LiteralControl @__ctrl1;
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            global::System.Web.UI.LiteralControl @__ctrl6;
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl3;
            global::System.Web.UI.LiteralControl @__ctrl10;
            @__ctrl1 = this.__BuildControl__control2();
            // AddParsedSubObject appends to the page's Controls collection, so the five children
            // render in exactly this sequence: literal, head, literal, generic element, closing
            // literal. Swapping any two build-and-append pairs swaps their place in the output.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl6 = this.__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__ctrl3 = this.__BuildControlBody1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl10 = this.__BuildControl__control9();
            @__parser.AddParsedSubObject(@__ctrl10);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The tree is built after the base call, so all five children exist before any later
            // stage of the page reads Controls.
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
        
        /// <summary>
        /// Looked up once per type by helper name. The two fields below follow the same pattern for
        /// the begin-render and end-render calls.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = global::ASP.helpdesk_client_master.@__PageInspector_LoadHelper("SetTraceData");

        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.helpdesk_client_master.@__PageInspector_LoadHelper("BeginRenderTracing");

        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.helpdesk_client_master.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
