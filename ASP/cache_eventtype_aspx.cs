/*
 * Serves the event-type cache view at ~/Cache/EventType.aspx inside the Cache.master layout.
 * FrameworkInitialize builds the control tree, which sets the master page and registers a template
 * for ContentPlaceHolder1 whose container renders through __RenderBodyContent. That method reads
 * the id request value, takes an int-keyed EventType dictionary from EventTypeController, and
 * writes every item, one item or a not-found message. The first instance built stores the file
 * dependencies in static fields that later instances reuse, and each written block sits between
 * tracing calls that do nothing when their helper type is absent.
 */
#pragma warning disable 1591

using System.Web;

namespace ASP {
    
    
    /// <summary>
    ///cache_eventtype_aspx 的派生类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class cache_eventtype_aspx : global::Cache_EventType, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; the first constructor run sets it, and later constructors skip
        /// rebuilding the dependency list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        /// <summary>
        ///cache_eventtype_aspx 构造函数
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public cache_eventtype_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Cache/EventType.aspx";
            // Only the first construction builds the list of the page file, its code file, the
            // master page and the master's code file.
            if ((global::ASP.cache_eventtype_aspx.@__initialized == false)) {
                dependencies = new string[4];
                dependencies[0] = "~/Cache/EventType.aspx";
                dependencies[1] = "~/Cache/EventType.aspx.cs";
                dependencies[2] = "~/Cache/Cache.master";
                dependencies[3] = "~/Cache/Cache.master.cs";
                global::ASP.cache_eventtype_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.cache_eventtype_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows about 347 days per request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Called by the content template builder; rather than adding child controls, it makes the
        /// container render through __RenderBodyContent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlBodyContent(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderBodyContent));
        }
        
        private void @__RenderBodyContent(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 6 "/Cache/EventType.aspx"
            
#line default
#line hidden
            
            #line 1
            
            #line 1
            
            #line 1
            
            #line default
#line hidden
            // Begin and End tracing calls are paired around each written block; both are no-ops
            // when the helper method was not found.
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Cache/EventType.aspx",
                        303,
                        6,
                        true});
            
            #line 309 "/Cache/EventType.aspx"
            @__w.Write("\r\n    ");
            
            #line default
#line hidden
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Cache/EventType.aspx",
                        309,
                        807,
                        false});
            
            #line 311 "/Cache/EventType.aspx"
            
    // Request["id"] searches the query string, form, cookies and server variables. A missing value
    // becomes "0", but an empty value such as "?id=" or a non-numeric one makes int.Parse throw
    // FormatException, and one beyond Int32 range throws OverflowException.
    int id = int.Parse(Request["id"] ?? "0");
    System.Collections.Generic.Dictionary<int, GARTATRO.Models.EventType> eventTypes = GARTATRO.Controllers.EventTypeController.GetClonedCachedEventTypes();

    // Zero means list everything, so an item stored under key 0 can never be shown on its own.
    if (id == 0)
    {
        foreach (GARTATRO.Models.EventType type in eventTypes.Values)
        {
            // Encoding comes before the newline swap so the inserted break tags stay markup: text
            // "a<b\nc" becomes "a&lt;b</br>c". The item is encoded through its string form.
            Response.Write(HttpUtility.HtmlEncode(type).Replace("\n", "</br>"));
            // Each item ends with a rule line and two breaks; an empty dictionary writes nothing.
            Response.Write("__________________________________");
            Response.Write("</br></br>");
        }
    }
    else if (eventTypes.ContainsKey(id))
    {
        Response.Write(HttpUtility.HtmlEncode(eventTypes[id]).Replace("\n", "</br>"));
    }
    else
    {
        // Any nonzero id without a matching key lands here, for example id=5 when the keys are 1
        // to 4.
        Response.Write("Item not found");
    }

            
            #line default
#line hidden
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line 331 "/Cache/EventType.aspx"
            
            
            #line default
#line hidden
        }
        
        /// <summary>
        /// Looks up the helper type by assembly-qualified name without throwing; returns null when
        /// the type is missing, and GetMethod returns null when the named public method is missing.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neut" +
                    "ral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            else {
                return null;
            }
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.cache_eventtype_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.cache_eventtype_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.cache_eventtype_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.cache_eventtype_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.cache_eventtype_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.cache_eventtype_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Sets Cache.master as the master page and places this page's body into its
        /// ContentPlaceHolder1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.cache_eventtype_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "Cache.master";
            this.InitializeCulture();
            this.AddContentTemplate("ContentPlaceHolder1", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlBodyContent)));
        }
        
        /// <summary>
        /// Order matters: base setup first, then the control tree with its master page setting,
        /// then the file dependencies, and input validation last, before rendering reads any
        /// request value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.cache_eventtype_aspx.@__fileDependencies);
            // Once enabled, request collections are checked when they are read, so a markup-like
            // id can throw HttpRequestValidationException at the Request["id"] read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -708851166;
        }
        
        /// <summary>
        /// Forwards to Page.ProcessRequest, which runs the full page lifecycle.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
