/*
 * Serves a popup page that holds one of two plain HTML forms for an API key record. One is an add
 * form whose key field is prefilled with a fresh GUID. The other is an edit form filled from the
 * tsysApiKeys row named by the request's id. FrameworkInitialize builds the control tree per
 * instance, adding the add form and then the edit form as the page's first and second children,
 * and installs a render delegate that picks between them from the action value on non-postback
 * requests. Page Inspector tracing calls, resolved once per type by reflection, bracket every
 * chunk of output and do nothing when the helper type can't be loaded.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Configuration;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// The base class configuration_Api_ApiActions supplies the Form3 and Form4 fields;
    /// IRequiresSessionState gives each request read-write session state.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_api_apiactions_aspx : global::configuration_Api_ApiActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor run; it guards the one-time dependency setup that all
        /// instances of the page type share.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer in FrameworkInitialize; nothing in this class assigns
        /// it, so it stays null.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list for ApiActions.aspx and its .aspx.cs, built once and attached to
        /// every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Resolved once when the type initializes; a null result turns the matching wrapper method
        /// into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = global::ASP.configuration_api_apiactions_aspx.__PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.configuration_api_apiactions_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.configuration_api_apiactions_aspx.__PageInspector_LoadHelper("EndRenderTracing");

        #line 1 "c:\services\Agent\webroot\configuration\Api\ApiActions.aspx"
        
        #line default
        #line hidden
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_api_apiactions_aspx() {
            this.AppRelativeVirtualPath = "~/configuration/Api/ApiActions.aspx";
            // Only while the flag is false is the dependency list built; later instances go
            // straight to the timeout line.
            if ((global::ASP.configuration_api_apiactions_aspx.@__initialized == false)) {
                string[] dependencies = new string[2];
                dependencies[0] = "~/configuration/Api/ApiActions.aspx";
                dependencies[1] = "~/configuration/Api/ApiActions.aspx.cs";
                global::ASP.configuration_api_apiactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_api_apiactions_aspx.@__initialized = true;
            }
            // ScriptTimeout counts seconds; unlike the dependency setup above, it is set again on
            // every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm3() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrlForm3;
            @__ctrlForm3 = new System.Web.UI.HtmlControls.HtmlForm();
            // Storing the form in the inherited Form3 field lets the base class reach it; the ID
            // and class then appear on the rendered form tag.
            this.Form3 = @__ctrlForm3;
            @__ctrlForm3.ID = "Form3";
            ((System.Web.UI.IAttributeAccessor)(@__ctrlForm3)).SetAttribute("class", "frmConfigPopup");
            // The form's body comes from __RenderForm3 instead of child controls, so its inputs
            // are literal markup with no server-side state.
            @__ctrlForm3.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm3));
            // The arguments are forwarded unchanged to the tracing helper and ignored when it is
            // unavailable.
            this.__PageInspector_SetTraceData(new object[] { @__ctrlForm3, null, 360, 55, false });
            return @__ctrlForm3;
        }
        
        private void @__RenderForm3(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Closes the trace segment the caller opened before the form tag and opens one for the
            // first literal block; each literal or expression below gets its own End/Begin pair.
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 415, 401, true });
            // Description and apikey inputs post under those names; the key's value attribute is
            // left open so the GUID written next lands inside its quotes.
            @__w.Write("\n        <table>\n            <tr>\n                <td><label>Description: </label></td>\n                <td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 360px;\" class=\"required\"/></td>\n            </tr>\n            <tr>\n                <td><label>Key: </label></td>\n                <td><input type=\"text\" id=\"apikey\" name=\"apikey\" style=\"width: 360px;\" class=\"required\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 816, 30, false });
            #line default
            #line hidden
            // A new GUID on every render, written through its default string form, e.g. 36
            // characters in 8-4-4-4-12 hex groups; reopening the popup suggests a different key
            // each time.
            @__w.Write(System.Guid.NewGuid());

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 846, 47, true });
            // Closes the value quote, then the input, row and table.
            @__w.Write("\"/></td>\n            </tr>\n        </table>\n   ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            // Left open here; the caller's next End call closes it after the form's closing tag.
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 893, 7, false });
            #line default
            #line hidden
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError false, a missing tracing assembly yields null instead of an
            // exception; the second false keeps the name match case-sensitive.
            Type helpersType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                // Looks up by name only; returns null if no public method has that name.
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.configuration_api_apiactions_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                // Invoked with a null target, so the helpers are static methods; the object array
                // is their argument list.
                global::ASP.configuration_api_apiactions_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_api_apiactions_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.configuration_api_apiactions_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_api_apiactions_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.configuration_api_apiactions_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm4() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrlForm4;
            @__ctrlForm4 = new System.Web.UI.HtmlControls.HtmlForm();
            // Same setup as Form3, stored in the inherited Form4 field.
            this.Form4 = @__ctrlForm4;
            @__ctrlForm4.ID = "Form4";
            ((System.Web.UI.IAttributeAccessor)(@__ctrlForm4)).SetAttribute("class", "frmConfigPopup");
            // Body rendered by __RenderForm4, which also runs the database query, so the query
            // happens only when this form is rendered.
            @__ctrlForm4.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm4));
            this.__PageInspector_SetTraceData(new object[] { @__ctrlForm4, null, 979, 55, false });
            return @__ctrlForm4;
        }
        
        private void @__RenderForm4(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Filled during rendering, not during page load.
            System.Data.DataRow keydetails;
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1034, 9, true });
            @__w.Write("\n        ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1043, 135, false });
            #line default
            #line hidden
 // Request["id"] searches query string, form, cookies and server variables in turn, and its value
 // goes in as parameter @p1 rather than into the SQL text. Rows[0] assumes at least one row came
 // back; with an unknown or missing id there is no row to index and rendering throws.
 keydetails = GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysApiKeys WHERE [keyid] = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"])).Rows[0]; 

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1178, 209, true });
            // Opens the description value attribute for the encoded text written next.
            @__w.Write("\n        <table>\n            <tr>\n                <td><label>Description: </label></td>\n                <td><input type=\"text\" id=\"description\" name=\"description\" style=\"width: 360px;\" class=\"required\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1387, 24, false });
            #line default
            #line hidden
            // Convert.ToString turns a DBNull description into an empty string; HtmlEncode escapes
            // quotes and angle brackets so the text stays inside value="...", e.g. a"b becomes
            // a&quot;b.
            @__w.Write(HttpUtility.HtmlEncode(Convert.ToString(keydetails["description"])));

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1411, 202, true });
            @__w.Write("\"/></td>\n            </tr>\n            <tr>\n                <td><label>Key: </label></td>\n                <td><input type=\"text\" id=\"apikey\" name=\"apikey\" style=\"width: 360px;\"  class=\"required\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1613, 16, false });
            #line default
            #line hidden
            // Same encoding for the stored key; the result must have a column named key or the
            // indexer throws.
            @__w.Write(HttpUtility.HtmlEncode(Convert.ToString(keydetails["key"])));

            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1629, 47, true });
            @__w.Write("\"/></td>\n            </tr>\n        </table>\n   ");
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1676, 7, false });
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_api_apiactions_aspx @__ctrl) {
            // Output is sent as UTF-8; view state and event validation are off for forms whose
            // fields are plain HTML inputs rather than server controls.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is set before any child control is built.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            System.Web.UI.HtmlControls.HtmlForm @__ctrl4;
            // Build order fixes child indexes: Form3 is added first and becomes Controls[0], Form4
            // becomes Controls[1]. __Render__control1 depends on these positions, so reordering or
            // inserting controls here changes which form each action shows.
            @__ctrl3 = this.@__BuildControlForm3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl4 = this.@__BuildControlForm4();
            @__parser.AddParsedSubObject(@__ctrl4);
            // The page renders through __Render__control1 instead of rendering all children, so at
            // most one form reaches the output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 295, 60, false });
            #line default
            #line hidden
            // String == is exact and case-sensitive, and a null action matches neither branch; on
            // postback neither form is rendered.
            if (Request["action"] == "addapikey" && !IsPostBack) {

                #line default
                #line hidden
                this.__PageInspector_EndRenderTracing(new object[] { @__w });
                // parameterContainer is the page itself, so Controls[0] is the add form.
                parameterContainer.Controls[0].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 900, 5, true });
                @__w.Write("    \n");
                this.__PageInspector_EndRenderTracing(new object[] { @__w });
                this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 905, 69, false });
                #line default
                #line hidden
            }
            else if (Request["action"] == "editapikey" && !IsPostBack) {

                #line default
                #line hidden
                this.__PageInspector_EndRenderTracing(new object[] { @__w });
                // Controls[1] is the edit form; rendering it triggers its database lookup.
                parameterContainer.Controls[1].RenderControl(@__w);
                this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1683, 5, true });
                @__w.Write("    \n");
                this.__PageInspector_EndRenderTracing(new object[] { @__w });
                this.__PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Api/ApiActions.aspx", 1688, 7, false });
                #line default
                #line hidden
            }
            #line default
            #line hidden
            // Closes whichever trace segment is open on every path, including when no branch
            // matched.
            this.__PageInspector_EndRenderTracing(new object[] { @__w });
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points the page's string resource at the static field before the tree is built.
            this.SetStringResourcePointer(global::ASP.configuration_api_apiactions_aspx.@__stringResource, 0);
            // The static parts are shared, but the controls are rebuilt for each page instance.
            this.@__BuildControlTree(this);
            // Ties this instance to the dependency list cached by the first constructor run.
            this.AddWrappedFileDependencies(global::ASP.configuration_api_apiactions_aspx.@__fileDependencies);
            // Marks Form, QueryString and Cookies for validation on first access, so a later read
            // of Request["id"] or Request["action"] can throw HttpRequestValidationException for
            // values that look like markup.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // The same fixed value for every instance; nothing in it derives from a field.
            return -737768824;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // No extra work; the request goes through the base Page pipeline.
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Configuration;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Holds only static creation methods; the private constructor prevents instances.
    /// </summary>
    internal class FastObjectFactory_app_web_w3uvai5n {
        private FastObjectFactory_app_web_w3uvai5n() {
        }
        
        #line 1 "c:\services\Agent\webroot\configuration\Api\ApiActions.aspx"
        
        #line default
        #line hidden
        private static object Create_ASP_configuration_api_apiactions_aspx() {
            
            #line 1 "c:\services\Agent\webroot\configuration\Api\ApiActions.aspx"
            // Each call returns a new page object, so no instance is shared between calls.
            return new global::ASP.configuration_api_apiactions_aspx();
            
            #line default
            #line hidden
        }
        
        #line 1 "c:\services\Agent\webroot\configuration\Api\HelpDeskApi.aspx"
        
        #line default
        #line hidden
        private static object Create_ASP_configuration_api_helpdeskapi_aspx() {
            
            #line 1 "c:\services\Agent\webroot\configuration\Api\HelpDeskApi.aspx"
            // Same pattern for the HelpDeskApi page class.
            return new global::ASP.configuration_api_helpdeskapi_aspx();
            
            #line default
            #line hidden
        }
    }
}
