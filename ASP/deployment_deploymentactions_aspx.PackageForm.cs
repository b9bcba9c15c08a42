/*
 * Builds a form holding a static HTML table where a user enters a package's name, description,
 * maximum duration, shutdown or reboot options, rescan flag and run mode, and adds it to the
 * page's control tree. Tracing hooks are reached through reflection: a method is looked up by name
 * on a type resolved from an assembly-qualified name, and three wrappers call it only when the
 * lookup gave a non-null method. The page-tree builder sets page options, adds two forms in a
 * fixed order, then sets the page's own render delegate.
 */
namespace ASP {
    
    
    public partial class deployment_deploymentactions_aspx : Deployment_DeploymentActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Gives null when Type.GetType cannot resolve the type, and GetMethod also gives null when
        /// no public method has that name, so every caller must accept a null result.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType =
                System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes with a null target, so the hook is called as a static method, and does nothing
        /// when the method was not found.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same null guard as the other wrappers, which lets rendering go ahead when no tracing
        /// hook is present.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes a trace span on the given writer, and does nothing without a hook.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Sets a render delegate on the form, so its markup comes from __Render__control2 rather
        /// than from child controls, then passes the new form to the trace-data hook before
        /// returning it.
        /// </summary>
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
        
        /// <summary>
        /// Starts with an End call and finishes with a Begin call, so trace spans pair up across
        /// this method's boundaries rather than inside it, and each literal write sits between its
        /// own Begin and End.
        /// </summary>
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
            // The package name input carries a "required" class, and the duration spinners default
            // to 0 minutes and 1 hour; the img src attribute is left open so the application root
            // can be written into it.
            __w.Write("\r\n    <table>\r\n        <tr>\r\n            <td><label for=\"packageNameTxt\">Package Name</label></td>\r\n            <td colspan=\"3\"><input type=\"text\" id=\"packageNameTxt\" name=\"packageName\" class=\"stylish required\" spellcheck=\"false\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"packageDescriptionTxt\">Description</label></td>\r\n            <td colspan=\"3\"><textarea id=\"packageDescriptionTxt\" name=\"description\" class=\"stylish\" spellcheck=\"false\"></textarea></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Max. Duration</label></td>\r\n            <td><input class=\"spinner\" id=\"newTimeoutMinSpn\" name=\"timeOutMins\" min=\"0\" value=\"0\"/> <span>Minutes</span></td>\r\n            <td><input class=\"spinner\" id=\"newTimeoutHourSpn\" name=\"timeOutHours\" min=\"0\" value=\"1\"/> <span>Hours</span></td>\r\n            <td><img class=\"infoIcon\" src=\"");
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
            // ResolveUrl("~/") gives the application root path, HTML-encoded before it is written;
            // for an app at /tools this yields /tools/, so the src ends up as
            // /tools/images/info.png.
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
            // Both shutdown checkboxes share the name shutdownOption with values 1 and 2, so
            // checking both posts two values. The runMode radios default to -1, "Select On
            // Deployment".
            __w.Write("images/info.png\" title=\"The deployment stops when it runs longer.\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Shutdown</label></td>\r\n            <td colspan=\"3\">\r\n                <input id=\"newShutdownChk\" class=\"shutdownOption\" type=\"checkbox\" name=\"shutdownOption\" value=\"1\"/> <label for=\"newShutdownChk\">Shutdown</label>\r\n                <input id=\"newRebootChk\" class=\"shutdownOption\" type=\"checkbox\" name=\"shutdownOption\" value=\"2\"/> <label for=\"newRebootChk\">Reboot</label>\r\n                <input class=\"spinner shutdownSpinner\" name=\"shutdownSec\" min=\"0\" value=\"0\"/> <span>Seconds</span>\r\n                <input class=\"spinner shutdownSpinner\" name=\"shutdownMin\" min=\"0\" value=\"0\"/> <span>Minutes</span>\r\n                <input class=\"spinner shutdownSpinner\" name=\"shutdownHour\" min=\"0\" value=\"0\"/> <span>Hours</span>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"newRescanChk\">Rescan</label></td>\r\n            <td colspan=\"3\"><input type=\"checkbox\" id=\"newRescanChk\" name=\"rescan\" value=\"true\"/></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Run Mode</label></td>\r\n            <td colspan=\"3\">\r\n                <input type=\"radio\" name=\"runMode\" id=\"newRunModeSelect\" value=\"-1\" checked=\"checked\"/> <label for=\"newRunModeSelect\">Select On Deployment</label>\r\n                <input type=\"radio\" name=\"runMode\" id=\"newRunModeSystem\" value=\"1\"/> <label for=\"newRunModeSystem\">System Account</label>\r\n                <input type=\"radio\" name=\"runMode\" id=\"newRunModeCredentials\" value=\"2\"/> <label for=\"newRunModeCredentials\">Scanning Credentials</label>\r\n                <input type=\"radio\" name=\"runMode\" id=\"newRunModeLoggedOn\" value=\"3\"/> <label for=\"newRunModeLoggedOn\">Currently Logged On</label>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");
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
            // Sets the response encoding to UTF-8 for the rendered HTML.
            __ctrl.ResponseEncoding = "utf-8";
            // Turns off view state and event validation, so posted values are not checked against
            // what was rendered and no view state travels with the page.
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            // Culture is set up before any controls are built.
            this.InitializeCulture();
            // The step form is added before the package form, and parsed sub-objects keep the
            // order in which they are added, so it renders first.
            System.Web.UI.HtmlControls.HtmlForm __ctrl3 = this.__BuildControlstepFrm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(__ctrl3);
            // The package form built above becomes the second child of the page.
            System.Web.UI.HtmlControls.HtmlForm __ctrl2 = this.__BuildControl__control2();
            @__parser.AddParsedSubObject(__ctrl2);
            // Sets the page's own render delegate last, after both forms have been added as
            // children.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}
