/*
 * Serves the shortcut cache view at ~/Cache/Shortcut.aspx within the Cache.master layout.
 * FrameworkInitialize sets the master page, registers a ContentPlaceHolder1 template whose
 * container renders via __RenderBodyContent, and also adds a literal line break directly to the
 * page. The render method parses the id request value, takes an int-keyed HDShortcut dictionary
 * from HDShortcutController, and writes all shortcuts, one shortcut or "Item not found". The first
 * instance fills static fields with the dependency list for later instances to reuse, and each
 * block is wrapped in tracing calls that are skipped when their helper is absent.
 */
#pragma warning disable 1591

using System.Web;

namespace ASP {
    
    
    /// <summary>
    ///cache_shortcut_aspx 的派生类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class cache_shortcut_aspx : global::Cache_Shortcut, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared across instances; it keeps the dependency list from being rebuilt after the first
        /// constructor run.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Stores the wrapped dependencies that each instance registers in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///cache_shortcut_aspx 构造函数
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public cache_shortcut_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Cache/Shortcut.aspx";
            // The page, its code file, the master page and the master's code file make up the
            // list.
            if ((global::ASP.cache_shortcut_aspx.@__initialized == false)) {
                dependencies = new string[4];
                dependencies[0] = "~/Cache/Shortcut.aspx";
                dependencies[1] = "~/Cache/Shortcut.aspx.cs";
                dependencies[2] = "~/Cache/Cache.master";
                dependencies[3] = "~/Cache/Cache.master.cs";
                global::ASP.cache_shortcut_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.cache_shortcut_aspx.@__initialized = true;
            }
            // The value is in seconds, about 347 days.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Used by the content template builder to make the container render through
        /// __RenderBodyContent.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlBodyContent(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderBodyContent));
        }
        
        private void @__RenderBodyContent(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            
            #line 6 "/Cache/Shortcut.aspx"
            
#line default
#line hidden
            
            #line 1
            
            #line 1
            
            #line 1
            
            #line default
#line hidden
            // BeginRenderTracing and EndRenderTracing bracket each written block and only run when
            // the helper methods were resolved.
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Cache/Shortcut.aspx",
                        300,
                        6,
                        true});
            
            #line 306 "/Cache/Shortcut.aspx"
            @__w.Write("\r\n    ");
            
            #line default
#line hidden
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Cache/Shortcut.aspx",
                        306,
                        801,
                        false});
            
            #line 308 "/Cache/Shortcut.aspx"
            
    // A missing id falls back to "0". An id present but empty, such as "?id=", gives "" and
    // int.Parse throws FormatException; values too large for Int32 throw OverflowException.
    int id = int.Parse(Request["id"] ?? "0");
    System.Collections.Generic.Dictionary<int, GARTATRO.Models.HDShortcut> shortcuts = GARTATRO.Controllers.HDShortcutController.GetClonedCachedShortcuts();

    // Zero is the list-all case, so a shortcut keyed 0 is never shown on its own.
    if (id == 0)
    {
        foreach (GARTATRO.Models.HDShortcut shortcut in shortcuts.Values)
        {
            // Encoded first, then newlines become breaks: "k>1\nm" is written as "k&gt;1</br>m",
            // and the break tags are not escaped.
            Response.Write(HttpUtility.HtmlEncode(shortcut).Replace("\n", "</br>"));
            Response.Write("__________________________________");
            // A rule line and two breaks follow each shortcut; nothing is written if there are
            // none.
            Response.Write("</br></br>");
        }
    }
    else if (shortcuts.ContainsKey(id))
    {
        // Any nonzero id whose key exists, negative ones included, shows only that shortcut.
        Response.Write(HttpUtility.HtmlEncode(shortcuts[id]).Replace("\n", "</br>"));
    }
    else
    {
        // For example, id=20 when the dictionary holds keys 1 to 6.
        Response.Write("Item not found");
    }

            
            #line default
#line hidden
            this.@__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            
            #line 328 "/Cache/Shortcut.aspx"
            
            
            #line default
#line hidden
        }
        
        /// <summary>
        /// Resolves the helper type without throwing and returns its named public method, or null
        /// when either is missing.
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
        
        /// <summary>
        /// Looked up once by static initialisation, so requests do not repeat the reflection.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.cache_shortcut_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.cache_shortcut_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.cache_shortcut_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.cache_shortcut_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.cache_shortcut_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.cache_shortcut_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Sets Cache.master, routes the body template into ContentPlaceHolder1, then attaches a
        /// line-break literal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.cache_shortcut_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "Cache.master";
            this.InitializeCulture();
            this.AddContentTemplate("ContentPlaceHolder1", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlBodyContent)));
            // The page is cast to IParserAccessor so a child can be added the same way as parsed
            // markup.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 4 "/Cache/Shortcut.aspx"
            // This CRLF literal becomes a direct child of the page, added after the content
            // template is registered.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
            
            #line default
#line hidden
        }
        
        /// <summary>
        /// Order: base setup, then the control tree including the master page and literal, then
        /// dependencies, and input validation last, before rendering reads Request["id"].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.cache_shortcut_aspx.@__fileDependencies);
            // Request values are validated when read from here on; a markup-like id can throw
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value that differs from the one the other cache views return.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1005266328;
        }
        
        /// <summary>
        /// Passes the request to Page.ProcessRequest, which runs the page lifecycle.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
