namespace ASP {
    
    
    public partial class deployment_deploymentactions_aspx : Deployment_DeploymentActions, System.Web.IHttpHandler {
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType =
                System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control2));
            object[] __pageInspectorParameters = new object[] {
                    ((object)(@__ctrl)),
                    null,
                    ((int)(86492)),
                    ((int)(22)),
                    ((bool)(false))};
            this.__PageInspector_SetTraceData(__pageInspectorParameters);
            return @__ctrl;
        }
        
        private void __Render__control2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorParameters = new object[] {
                    ((object)(__w))};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            object[] __pageInspectorParameters1 = new object[] {
                    ((object)(__w)),
                    "/deployment/DeploymentActions.aspx",
                    ((int)(86514)),
                    ((int)(2793)),
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters1);
            this.WriteUTF8ResourceString(__w, 91972, 2793, true);
            object[] __pageInspectorParameters2 = new object[] {
                    ((object)(__w))};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters2);
            object[] __pageInspectorParameters3 = new object[] {
                    ((object)(__w)),
                    "/deployment/DeploymentActions.aspx",
                    ((int)(89307)),
                    ((int)(21)),
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters3);
            __w.Write(System.Web.HttpUtility.HtmlEncode(base.ResolveUrl("~/")));
            object[] __pageInspectorParameters4 = new object[] {
                    ((object)(__w))};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters4);
            object[] __pageInspectorParameters5 = new object[] {
                    ((object)(__w)),
                    "/deployment/DeploymentActions.aspx",
                    ((int)(89328)),
                    ((int)(1616)),
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters5);
            this.WriteUTF8ResourceString(__w, 94765, 1616, true);
            object[] __pageInspectorParameters6 = new object[] {
                    ((object)(__w))};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters6);
            object[] __pageInspectorParameters7 = new object[] {
                    ((object)(__w)),
                    "/deployment/DeploymentActions.aspx",
                    ((int)(90944)),
                    ((int)(7)),
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters7);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(deployment_deploymentactions_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl3 = this.__BuildControlstepFrm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControl__control2();
            @__parser.AddParsedSubObject(__ctrl2);
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}
