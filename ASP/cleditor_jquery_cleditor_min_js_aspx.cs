/*
 * Serves a JavaScript response that sets up a jQuery rich-text editor plugin for textareas, with
 * its button titles and prompt labels filled in at request time by calls into GARTATRO code. When
 * a request arrives, FrameworkInitialize builds the page, which sets the content type and encoding
 * and replaces normal control rendering with one render method. That method writes the script as
 * fixed text chunks alternating with computed values, so each label becomes part of a string
 * literal in the emitted script. Static fields hold the page's file dependency list, filled by the
 * first constructed instance, and two reflected tracing methods that stay null when their helper
 * type cannot be loaded. Each chunk written is bracketed by begin and end tracing calls, which do
 * nothing in that case.
 */
namespace ASP {
    #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
    using System;
    
    #line default
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Mail;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Adapters;
    
    #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
    
    #line default
    
    #line 2 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
    
    #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
    
    #line default
    using System.Web.Routing;
    using System.ComponentModel.DataAnnotations;
    using System.Web.ModelBinding;
    using System.Data;
    
    
    /// <summary>
    /// Page class whose whole output is the script text; it is its own HTTP handler, and its
    /// IReadOnlySessionState marker gives requests read-only session state, so serving the script
    /// needs no exclusive session lock.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class cleditor_jquery_cleditor_min_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances in the application domain: false until the first constructor has
        /// computed the dependency list, true afterwards so later constructors skip that work.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Dependency list for the page's own virtual path, built in the constructor and handed to
        /// each response in FrameworkInitialize; the constructor runs first, so it is set by the
        /// time it is read.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Looked up by name through reflection when the class is first initialized. When the
        /// helper type cannot be loaded the lookup yields null, and
        /// __PageInspector_BeginRenderTracing then does nothing, so output is the same with or
        /// without the helper.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Counterpart looked up the same way; when it is null every end-tracing call is a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Sets the page's app-relative path on each instance, then fills the shared dependency
        /// list, but only while the shared flag is still false. It runs before FrameworkInitialize,
        /// which reads that list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification="Machine generated view code")]
        public cleditor_jquery_cleditor_min_js_aspx() {
            string[] dependencies;
            // Set on each instance before the shared-state check, since each page object carries
            // its own path.
            this.AppRelativeVirtualPath = "~/cleditor/jquery.cleditor.min.js.aspx";
            if ((ASP.cleditor_jquery_cleditor_min_js_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/cleditor/jquery.cleditor.min.js.aspx";
                // The list holds a single entry, this page's own path, so the only file dependency
                // attached to the response is this one file.
                ASP.cleditor_jquery_cleditor_min_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.cleditor_jquery_cleditor_min_js_aspx.@__initialized = true;
            }
            // ScriptTimeout counts seconds: 30000000 seconds is about 347 days (30000000 / 86400 ≈
            // 347.2). It is set in the constructor, before any rendering starts.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Typed view of the current context's profile; the cast throws if the configured profile
        /// is not a DefaultProfile.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops the page from wiring handlers by naming convention, such as
        /// Page_Load. None is defined here, and all output comes from the render delegate set in
        /// __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Current application object cast to the site's global_asax type; the cast throws
        /// InvalidCastException if the application instance is of another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification="Machine generated view code")]
        private void @__BuildControlTree(ASP.cleditor_jquery_cleditor_min_js_aspx @__ctrl) {
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Marks the body as script. Without it, a response from this .aspx address would go
            // out with the page default of text/html.
            @__ctrl.ContentType = "text/javascript";
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // UTF-8 output keeps non-ASCII label text in the writes intact and sets the charset
            // sent with the content type.
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // No control on this page keeps state between requests, so view state is off.
            @__ctrl.EnableViewState = false;
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Event validation is off as well, because the page has no postback controls whose
            // values would need checking.
            @__ctrl.EnableEventValidation = false;
            
            #line default
            // Calls the page's culture hook before the render delegate is attached; this class
            // does not override it.
            this.InitializeCulture();
            // From here on, rendering the page means calling __Render__control1 with the response
            // writer. The page has no child controls, so that delegate writes the whole body.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the script body by interleaving fixed text with the results of GARTATRO calls, in
        /// the order they must appear in the script. The chunks only make valid script together:
        /// most fixed chunks end inside an open string literal, the next call's value fills it, and
        /// the following chunk closes it. Reordering or dropping a write breaks the quoting of
        /// everything after it.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The arguments are the writer, the page path, the start and length of the span in the
            // page's markup, and a flag that is true for the fixed-text writes and false for the
            // expression writes below. The spans follow on without gaps: the fixed chunk starting
            // at 225 with length 3273 ends at 3498, where the first label expression starts.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 195, 30, false });
            
            #line default
            
            #line 195 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Response.Expires counts minutes, so 10080 lets the browser reuse the script for 7
            // days (7 × 24 × 60 = 10080). It is set before the first body write, so a changed
            // label may not reach a browser until its cached copy expires.
            Response.Expires = 10080;
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 225, 3273, true });
            // Opens the script: a jQuery plugin wrapped in a function that receives jQuery as $,
            // its default options, and the start of buttons.init, one string of
            // name,title,command,popup entries separated by bars. Default controls are
            // space-separated names, where a lone bar starts a new toolbar group. The chunk stops
            // right after "bold," so the next write supplies that entry's title, and every title
            // slot below is filled the same way.
            @__w.Write("/* The site's HTML editor, with CLEditor's calls ($(textarea).cleditor(options), $.cleditor.buttons): a toolbar over an editable\r\n   frame that keeps its textarea's value. CLEditor is served by no package registry here: this is a plain one of the site's own. */\r\n(function ($) {\r\n\r\n    $.cleditor = {\r\n        defaultOptions: {\r\n            width: \"100%\",\r\n            height: 250,\r\n            controls: \"bold italic underline strikethrough subscript superscript | font size style | color highlight removeformat | \" +\r\n                      \"bullets numbering | outdent indent | alignleft center alignright justify | undo redo | rule image link unlink | \" +\r\n                      \"cut copy paste pastetext | print source\",\r\n            fonts: \"Arial,Courier New,Georgia,Tahoma,Times New Roman,Verdana\",\r\n            sizes: \"1,2,3,4,5,6,7\",\r\n            styles: [[\"Paragraph\", \"<p>\"], [\"Header 1\", \"<h1>\"], [\"Header 2\", \"<h2>\"], [\"Header 3\", \"<h3>\"]],\r\n            colors: \"000000 666666 cccccc ffffff ff0000 ff9900 ffff00 00ff00 00ffff 0000ff 9900ff ff00ff\",\r\n            bodyStyle: \"margin: 4px; font: 10pt Arial, Verdana; cursor: text\"\r\n        },\r\n        // name,title,command,popup|... (an empty command is the name; an empty popup is the name, none is no popup)\r\n        buttons: {\r\n            init:\r\n            \"bold,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3498, 53, false });
            
            #line default
            
            #line 3498 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The title sits inside a double-quoted script string that is later split on commas
            // and bars. A comma or bar in the returned value would shift the command and popup
            // fields of its entry or start a new entry. Every toolbar title call passes
            // TranslationEncoding.Javascript and an empty argument array.
            __w.Write(global::GARTATRO.Tr.Do("Bold",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3551, 27, true });
            
            #line default
            
            #line 3551 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // ",|" closes the bold entry with an empty command and no popup field, then opens the
            // next entry. Traced with T as the written title: "bold,T," splits into ["bold", "T",
            // ""]; the empty command falls back to the name "bold", and with only three parts
            // popupName is "", so a click runs execCommand("bold") directly.
            __w.Write(",|\" +\r\n            \"italic,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3578, 55, false });
            
            #line default
            
            #line 3578 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Italic",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3633, 30, true });
            
            #line default
            
            #line 3633 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"underline,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3663, 58, false });
            
            #line default
            
            #line 3663 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Underline",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3721, 34, true });
            
            #line default
            
            #line 3721 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"strikethrough,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3755, 62, false });
            
            #line default
            
            #line 3755 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Strikethrough",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3817, 30, true });
            
            #line default
            
            #line 3817 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"subscript,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3847, 58, false });
            
            #line default
            
            #line 3847 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Subscript",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3905, 32, true });
            
            #line default
            
            #line 3905 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"superscript,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3937, 60, false });
            
            #line default
            
            #line 3937 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Superscript",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3997, 25, true });
            
            #line default
            
            #line 3997 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"font,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4022, 53, false });
            
            #line default
            
            #line 4022 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Font",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4075, 34, true });
            
            #line default
            
            #line 4075 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The font entry gets command fontname and an empty fourth field. Traced:
            // "font,T,fontname," splits into four parts; with more than three parts the empty
            // popup falls back to the name, so popupName is "font" and a click opens the font list
            // instead of running a command.
            __w.Write(",fontname,|\" +\r\n            \"size,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4109, 58, false });
            
            #line default
            
            #line 4109 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Font Size",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4167, 35, true });
            
            #line default
            
            #line 4167 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",fontsize,|\" +\r\n            \"style,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4202, 54, false });
            
            #line default
            
            #line 4202 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Style",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4256, 38, true });
            
            #line default
            
            #line 4256 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",formatblock,|\" +\r\n            \"color,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4294, 59, false });
            
            #line default
            
            #line 4294 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Font Color",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4353, 40, true });
            
            #line default
            
            #line 4353 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",forecolor,|\" +\r\n            \"highlight,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4393, 69, false });
            
            #line default
            
            #line 4393 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Text Highlight Color",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4462, 50, true });
            
            #line default
            
            #line 4462 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Highlight names its popup explicitly: "highlight,T,hilitecolor,color" gives
            // popupName "color", so it shares the colour swatch list with the font colour button,
            // which reaches "color" through the empty-popup fallback. The next entry,
            // removeformat, ends like bold with no popup.
            __w.Write(",hilitecolor,color|\" +\r\n            \"removeformat,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4512, 66, false });
            
            #line default
            
            #line 4512 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Remove Formatting",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4578, 28, true });
            
            #line default
            
            #line 4578 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"bullets,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4606, 56, false });
            
            #line default
            
            #line 4606 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Bullets",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4662, 49, true });
            
            #line default
            
            #line 4662 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Bullets and numbering map to insertunorderedlist and insertorderedlist with no popup
            // field, so a click runs the list command on the frame directly and then copies the
            // frame back into the textarea.
            __w.Write(",insertunorderedlist|\" +\r\n            \"numbering,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4711, 58, false });
            
            #line default
            
            #line 4711 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Numbering",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4769, 45, true });
            
            #line default
            
            #line 4769 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",insertorderedlist|\" +\r\n            \"outdent,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4814, 56, false });
            
            #line default
            
            #line 4814 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Outdent",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4870, 27, true });
            
            #line default
            
            #line 4870 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"indent,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4897, 55, false });
            
            #line default
            
            #line 4897 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Indent",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4952, 30, true });
            
            #line default
            
            #line 4952 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"alignleft,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4982, 64, false });
            
            #line default
            
            #line 4982 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Align Text Left",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5046, 38, true });
            
            #line default
            
            #line 5046 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Alignment names differ from their commands: alignleft, center, alignright and
            // justify run justifyleft, justifycenter, justifyright and justifyfull.
            __w.Write(",justifyleft|\" +\r\n            \"center,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5084, 55, false });
            
            #line default
            
            #line 5084 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Center",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5139, 44, true });
            
            #line default
            
            #line 5139 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",justifycenter|\" +\r\n            \"alignright,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5183, 65, false });
            
            #line default
            
            #line 5183 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Align Text Right",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5248, 40, true });
            
            #line default
            
            #line 5248 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",justifyright|\" +\r\n            \"justify,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5288, 56, false });
            
            #line default
            
            #line 5288 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Justify",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5344, 36, true });
            
            #line default
            
            #line 5344 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Undo and redo keep an empty command field, so execCommand receives "undo" and "redo"
            // from the name fallback.
            __w.Write(",justifyfull|\" +\r\n            \"undo,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5380, 53, false });
            
            #line default
            
            #line 5380 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Undo",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5433, 25, true });
            
            #line default
            
            #line 5433 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"redo,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5458, 53, false });
            
            #line default
            
            #line 5458 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Redo",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5511, 25, true });
            
            #line default
            
            #line 5511 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"rule,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5536, 71, false });
            
            #line default
            
            #line 5536 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Insert Horizontal Rule",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5607, 46, true });
            
            #line default
            
            #line 5607 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Rule maps to inserthorizontalrule with no popup field, so a click inserts the rule
            // at once.
            __w.Write(",inserthorizontalrule|\" +\r\n            \"image,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5653, 61, false });
            
            #line default
            
            #line 5653 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Insert Image",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5714, 40, true });
            
            #line default
            
            #line 5714 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The image entry asks for the url prompt, but the image definition written near the
            // end of the script replaces this whole button object, so its title and popup come
            // from there instead.
            __w.Write(",insertimage,url|\" +\r\n            \"link,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5754, 65, false });
            
            #line default
            
            #line 5754 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Insert Hyperlink",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5819, 41, true });
            
            #line default
            
            #line 5819 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Link uses createlink with the url prompt; showPopup refuses to open that prompt when
            // nothing is selected in the frame.
            __w.Write(",createlink,url|\" +\r\n            \"unlink,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5860, 65, false });
            
            #line default
            
            #line 5860 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Remove Hyperlink",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5925, 24, true });
            
            #line default
            
            #line 5925 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Cut, copy and paste end like bold: each empty command becomes the name, so they call
            // execCommand with "cut", "copy" and "paste".
            __w.Write(",|\" +\r\n            \"cut,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5949, 52, false });
            
            #line default
            
            #line 5949 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Cut",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6001, 25, true });
            
            #line default
            
            #line 6001 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"copy,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6026, 53, false });
            
            #line default
            
            #line 6026 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Copy",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6079, 26, true });
            
            #line default
            
            #line 6079 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"paste,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6105, 54, false });
            
            #line default
            
            #line 6105 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Paste",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6159, 30, true });
            
            #line default
            
            #line 6159 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"pastetext,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6189, 62, false });
            
            #line default
            
            #line 6189 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Paste as Text",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6251, 37, true });
            
            #line default
            
            #line 6251 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Paste-as-text runs inserthtml through its own prompt, named by the empty fourth
            // field falling back to "pastetext"; that prompt escapes the typed text before
            // inserting it.
            __w.Write(",inserthtml,|\" +\r\n            \"print,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6288, 54, false });
            
            #line default
            
            #line 6288 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Print",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6342, 27, true });
            
            #line default
            
            #line 6342 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"source,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6369, 60, false });
            
            #line default
            
            #line 6369 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Last title in the list. The next chunk closes the init string right after it, so
            // "source,T" has only two parts, giving command "source" and no popup. buttonClick
            // handles source and print by name before it would run either as a command.
            __w.Write(global::GARTATRO.Tr.Do("Show Source",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6429, 13066, true });
            // Closes the init string, turns each entry into a button object keyed by name, and
            // deletes init so it is not taken for a button. $.fn.cleditor builds one editor per
            // matched element and stores it on the element, so calling it twice on a textarea
            // returns the first editor again. The constructor merges options over defaultOptions
            // in a fresh object, hides the textarea inside a new main div, builds toolbar groups
            // from the controls (a bar starts a group, unknown names are skipped), and writes an
            // empty design-mode document into an iframe.
            @__w.Write("\"\r\n        }\r\n    };\r\n\r\n    $.each($.cleditor.buttons.init.split(\"|\"), function (idx, item) {\r\n        var parts = item.split(\",\"), name = parts[0];\r\n        $.cleditor.buttons[name] = { name: name, title: parts[1] || name, command: parts[2] || name,\r\n            popupName: parts.length > 3 ? (parts[3] || name) : \"\" };\r\n    });\r\n    delete $.cleditor.buttons.init;\r\n\r\n    $.fn.cleditor = function (options) {\r\n        var editors = [];\r\n        this.each(function () {\r\n            if (!this.editor) this.editor = new cleditor(this, options);\r\n            editors.push(this.editor);\r\n        });\r\n        return $(editors);\r\n    };\r\n\r\n    function cleditor(area, options) {\r\n        var editor = this;\r\n        editor.options = options = $.extend({}, $.cleditor.defaultOptions, options);\r\n        editor.$area = $(area);\r\n        editor.$main = $('<div class=\"cleditorMain\"/>').insertBefore(area).append(editor.$area.hide());\r\n        var $toolbar = $('<div class=\"cleditorToolbar\"/>').prependTo(editor.$main), $group = $('<div class=\"cleditorGroup\"/>').appendTo($toolbar);\r\n        $.each(options.controls.split(\" \"), function (idx, name) {\r\n            var button = $.cleditor.buttons[name];\r\n            if (name == \"|\") $group = $('<div class=\"cleditorGroup\"/>').appendTo($toolbar);\r\n            else if (button) $('<div class=\"cleditorButton\"/>').attr(\"title\", button.title).text(button.title).appendTo($group)\r\n                .on(\"click\", function (e) { buttonClick(editor, button, $(this), e); });\r\n        });\r\n        editor.$frame = $('<iframe frameborder=\"0\"/>').css({ width: options.width, height: options.height }).appendTo(editor.$main);\r\n        editor.doc = editor.$frame[0].contentWindow.document;\r\n        editor.doc.open();\r\n        editor.doc.write('<!DOCTYPE html><html><head></head><body style=\"' + options.bodyStyle + '\"></body></html>');\r\n        editor.doc.close();\r\n        editor.doc.designMode = \"on\";\r\n        editor.updateFrame();\r\n        $(editor.doc).on(\"keyup mouseup\", function () { editor.updateTextArea(); });\r\n        // a key pressed in the frame reaches the page's key handlers as one pressed in its textarea (Ctrl + Enter sends a note)\r\n        $(editor.doc).on(\"keydown\", function (e) { editor.$area.trigger($.Event(\"keydown\", { which: e.which, keyCode: e.keyCode, ctrlKey: e.ctrlKey, altKey: e.altKey })); });\r\n        editor.$area.closest(\"form\").on(\"submit\", function () { editor.updateTextArea(); });\r\n    }\r\n\r\n    cleditor.prototype.updateFrame = function () { $(this.doc.body).html(this.$area.val()); return this; };\r\n    cleditor.prototype.updateTextArea = function () { if (!this.sourceMode) this.$area.val($(this.doc.body).html()); return this; };\r\n    cleditor.prototype.clear = function () { this.$area.val(\"\"); return this.updateFrame(); };\r\n    cleditor.prototype.focus = function () { (this.sourceMode ? this.$area : $(this.$frame[0].contentWindow)).focus(); return this; };\r\n    cleditor.prototype.hidePopups = function () { this.$main.find(\".cleditorPopup\").remove(); return this; };\r\n    cleditor.prototype.execCommand = function (command, value) {\r\n        this.doc.execCommand(command, false, value || null);\r\n        return this.updateTextArea();\r\n    };\r\n    cleditor.prototype.selectedText = function () { return String(this.$frame[0].contentWindow.getSelection()); };\r\n\r\n    function buttonClick(editor, button, $button, e) {\r\n        e.preventDefault();\r\n        editor.hidePopups();\r\n        if (button.name == \"source\") {\r\n            editor.sourceMode = !editor.sourceMode;\r\n            if (editor.sourceMode) { editor.$frame.hide(); editor.$area.show(); }\r\n            else { editor.updateFrame(); editor.$area.hide(); editor.$frame.show(); }\r\n        }\r\n        else if (button.name == \"print\") editor.$frame[0].contentWindow.print();\r\n        else if (button.popupName) showPopup(editor, button, $button);\r\n        else editor.execCommand(button.command);\r\n    }\r\n\r\n    var PROMPT_CLASS = \"cleditorPrompt\", LIST_CLASS = \"cleditorList\";\r\n\r\n    // a button's popup: a list to pick from (font, size, style, color) or a prompt (url, pastetext, the added buttons' own)\r\n    function showPopup(editor, button, $button) {\r\n        var popupName = button.popupName, $popup = $('<div class=\"cleditorPopup\"/>'), popupTypeClass = LIST_CLASS;\r\n        if (popupName == \"url\" && button.name == \"link\" && editor.selectedText() == \"\") {\r\n            var $message = $('<div class=\"cleditorMessage\"/>').text(\"");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // In the chunk just written, the frame body is loaded from the textarea, and the
            // textarea is refreshed from the frame on keyup, mouseup, form submit and after every
            // execCommand. Keydowns in the frame are raised again on the textarea carrying which,
            // keyCode, ctrlKey and altKey only. While sourceMode is on, updateTextArea does
            // nothing, so edits made in the visible textarea are kept until source mode ends and
            // updateFrame copies them back.
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Also in that chunk, buttonClick closes open popups first, then toggles source mode,
            // prints the frame, opens a popup, or runs the command, checked in that order.
            // showPopup starts with a guard: for the link button with an empty frame selection, it
            // shows the message written next beside the button, removes it after 2000 ms, and
            // opens no popup.
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 19495, 94, false });
            
            #line default
            
            #line 19495 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The message is the argument of jQuery .text() inside a double-quoted script string,
            // so it is shown as plain text and not parsed as markup.
            __w.Write(global::GARTATRO.Tr.Do("A selection is required when inserting a link",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 19589, 7686, true });
            // Picks the popup body. A button's own popupContent comes first and makes a prompt
            // unless popupClass says otherwise. Font and size build one entry per comma-separated
            // option; font entries are drawn in their own typeface, while size entries get no size
            // style. Style uses the [label, tag] pairs, and colour builds 14px swatches whose
            // data-value is "#" plus the hex. These stay lists, and a clicked entry's data-value
            // goes to the command. The url branch follows, with its label inside a single-quoted
            // string passed to htmlEncode.
            @__w.Write("\").insertAfter($button);\r\n            setTimeout(function () { $message.remove(); }, 2000);\r\n            return;\r\n        }\r\n        if (button.popupContent) {\r\n            $popup.html(button.popupContent);\r\n            popupTypeClass = button.popupClass || PROMPT_CLASS;\r\n        }\r\n        else if (popupName == \"font\" || popupName == \"size\") {\r\n            $.each(editor.options[popupName == \"font\" ? \"fonts\" : \"sizes\"].split(\",\"), function (idx, value) {\r\n                $('<div/>').text(value).css(popupName == \"font\" ? \"font-family\" : \"font-size\", popupName == \"font\" ? value : \"\").attr(\"data-value\", value).appendTo($popup);\r\n            });\r\n        }\r\n        else if (popupName == \"style\") {\r\n            $.each(editor.options.styles, function (idx, style) {\r\n                $('<div/>').text(style[0]).attr(\"data-value\", style[1]).appendTo($popup);\r\n            });\r\n        }\r\n        else if (popupName == \"color\") {\r\n            $.each(editor.options.colors.split(\" \"), function (idx, color) {\r\n                $('<div style=\"display: inline-block; width: 14px; height: 14px; margin: 1px;\"/>').css(\"background-color\", \"#\" + color).attr(\"data-value\", \"#\" + color).appendTo($popup);\r\n            });\r\n        }\r\n        else if (popupName === \"url\") {\r\n            $popup.html('<label>' + htmlEncode('");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27275, 58, false });
            
            #line default
            
            #line 27275 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Unlike the toolbar titles, which sit in double quotes, this value lands inside
            // single quotes.
            __w.Write(global::GARTATRO.Tr.Do("Enter URL", global::GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27333, 128, true });
            
            #line default
            
            #line 27333 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write("\') + \':<br /><input type=\"text\" value=\"http://\" style=\"width:200px\" /></label><br /><input type=\"button\" value=\"\' + htmlEncode(\'");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27461, 56, false });
            
            #line default
            
            #line 27461 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The same Submit label call appears in the paste-as-text prompt below; both sit
            // inside single-quoted script strings.
            __w.Write(global::GARTATRO.Tr.Do("Submit",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27517, 193, true });
            
            #line default
            
            #line 27517 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Ends the url markup and marks the popup as a prompt, so its button is wired instead
            // of its children. It then starts the paste-as-text markup the same way.
            __w.Write("\') + \'\" />\');\r\n            popupTypeClass = PROMPT_CLASS;\r\n        }\r\n\r\n        // Paste as Text\r\n        else if (popupName === \"pastetext\") {\r\n            $popup.html(\'<label>\' + htmlEncode(\'");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27710, 72, false });
            
            #line default
            
            #line 27710 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Paste your content here", global::GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27782, 121, true });
            
            #line default
            
            #line 27782 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Paste-as-text uses a three-row textarea instead of a text input. The shared prompt
            // handler reads the first text input or textarea it finds, which here is this
            // textarea.
            __w.Write("\') + \':<br /><textarea rows=\"3\" style=\"width:200px\"></textarea></label><br /><input type=\"button\" value=\"\' + htmlEncode(\'");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27903, 56, false });
            
            #line default
            
            #line 27903 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Submit",global::GARTATRO.Tr.TranslationEncoding.Javascript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27959, 19249, true });
            // Shows the popup after its button, then lets a button's own buttonClick go first. The
            // hook gets an object carrying only target, plus one with the editor, the button
            // element, the command and the popup, and returning false skips the default wiring.
            // Lists run the command with the clicked entry's data-value, then focus. Prompts read
            // the first text input or textarea. Paste-as-text escapes the value and turns newlines
            // into <br />, so "a<b\nc" becomes "a&lt;b<br />c". An empty value closes the popup
            // without running a command.
            @__w.Write("') + '\" />');\r\n            popupTypeClass = PROMPT_CLASS;\r\n        }\r\n        $popup.addClass(popupTypeClass).insertAfter($button);\r\n        if (button.buttonClick && button.buttonClick({ target: $button[0] }, { editor: editor, button: $button[0], command: button.command, popup: $popup[0] }) === false) return;\r\n        if (popupTypeClass == LIST_CLASS) {\r\n            $popup.children().on(\"click\", function () {\r\n                editor.hidePopups().execCommand(button.command, $(this).attr(\"data-value\")).focus();\r\n            });\r\n        }\r\n        else {\r\n            $popup.find(\":button\").on(\"click\", function () {\r\n                var value = $popup.find(\":text, textarea\").val();\r\n                if (popupName == \"pastetext\") value = $(\"<div/>\").text(value).html().replace(/\\n/g, \"<br />\");\r\n                editor.hidePopups();\r\n                if (value) editor.execCommand(button.command, value).focus();\r\n            });\r\n        }\r\n    }\r\n\r\n})(jQuery);\r\n\r\n// the code button: the pasted code as a block\r\n$.cleditor.buttons.code = {\r\n    name: \"code\",\r\n    title: \"");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The chunk just written also closes the plugin function and starts a code button
            // assigned directly to $.cleditor.buttons. It is not in init, so its object is
            // complete by hand: name, title, command, popupName, popupClass, popupContent and
            // buttonClick.
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 47208, 18, false });
            
            #line default
            
            #line 47208 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // These labels pass TranslationEncoding.Html instead of Javascript, and they still
            // land inside double-quoted script strings.
            __w.Write(global::GARTATRO.Tr.Do("Code",global::GARTATRO.Tr.TranslationEncoding.Html,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 47226, 131, true });
            
            #line default
            
            #line 47226 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The command is inserthtml with its own popupName. Because popupContent is set,
            // showPopup uses it as the popup body and popupClass as the class, skipping the
            // built-in branches.
            __w.Write("\",\r\n        command: \"inserthtml\",\r\n        popupName: \"pastecode\",\r\n        popupClass: \"cleditorPrompt\",\r\n        popupContent: \"");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 47357, 28, false });
            
            #line default
            
            #line 47357 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Paste the code",global::GARTATRO.Tr.TranslationEncoding.Html,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 47385, 81, true });
            
            #line default
            
            #line 47385 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // Attributes in this markup use single quotes because the whole popupContent is one
            // double-quoted script string, which a double quote would end.
            __w.Write(":<br /><textarea cols=\'40\' rows=\'3\'></textarea><br /><input type=\'button\' value=\'");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 47466, 18, false });
            
            #line default
            
            #line 47466 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Ok",global::GARTATRO.Tr.TranslationEncoding.Html,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 47484, 2560, true });
            // The code hook wires its own click handler and returns false. Without that, showPopup
            // would also attach its prompt handler, which would insert the same text again,
            // unescaped. The text is escaped and wrapped in a pre block, so "x<y" becomes
            // "<pre>x&lt;y</pre>", and an empty textarea inserts nothing. The image button that
            // starts next reuses the name image, replacing the one parsed from init.
            @__w.Write("'>\",\r\n    buttonClick: function (e, data) {\r\n        $(data.popup).find(\":button\").on(\"click\", function () {\r\n            var text = $(data.popup).find(\"textarea\").val();\r\n            data.editor.hidePopups();\r\n            if (text) data.editor.execCommand(data.command, \"<pre>\" + $(\"<div/>\").text(text).html() + \"</pre>\").focus();\r\n        });\r\n        return false;\r\n    }\r\n};\r\n\r\n// the image button: a picture uploaded (written into the text) or an url\r\n$.cleditor.buttons.image = {\r\n    name: \"image\",\r\n    title: \"");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 50044, 33, false });
            
            #line default
            
            #line 50044 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Insert/Upload Image",global::GARTATRO.Tr.TranslationEncoding.Html,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 50077, 389, true });
            // The image button uses command insertimage and a prompt whose markup is a
            // single-quoted script string, so its attributes use double quotes. The body is a
            // small table: a label, a file input limited to image types, a second label, and a
            // 40-character text input for a URL.
            @__w.Write("\",\r\n    command: \"insertimage\",\r\n    popupName: \"uploadimage\",\r\n    popupClass: \"cleditorPrompt\",\r\n    popupContent: '<table><tr><td>");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 50466, 29, false });
            
            #line default
            
            #line 50466 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Choose a File",global::GARTATRO.Tr.TranslationEncoding.Html,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 50495, 274, true });
            @__w.Write(":</td></tr>' +\r\n        '<tr><td><input type=\"file\" accept=\"image/*\" style=\"margin-bottom: 3px;\"/></td></tr>' +\r\n        '<tr><td>");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 50769, 30, false });
            
            #line default
            
            #line 50769 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Or enter a URL",global::GARTATRO.Tr.TranslationEncoding.Html,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 50799, 168, true });
            
            #line default
            
            #line 50799 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The submit button closes the markup. The hook below decides what it does, not
            // showPopup's prompt handler.
            __w.Write(":</td></tr>\' +\r\n            \'<tr><td><input type=\"text\" size=\"40\" value=\"\" style=\"margin-bottom: 3px;\"/></td></tr>\' +\r\n            \'</table><input type=\"button\" value=\"");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 50967, 22, false });
            
            #line default
            
            #line 50967 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Submit",global::GARTATRO.Tr.TranslationEncoding.Html,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 50989, 2289, true });
            // On click, the hook reads the first chosen file and the URL text before hidePopups
            // removes the popup. A non-empty URL wins and is inserted at once; only without one is
            // the file sent, as a multipart form with a single field named file. Setting
            // processData and contentType to false keeps jQuery from serialising the FormData or
            // setting the type itself, so the browser adds the multipart boundary. With neither a
            // URL nor a file, nothing happens.
            @__w.Write("\" />',\r\n    buttonClick: function (e, data) {\r\n        $(data.popup).find(\":button\").on(\"click\", function () {\r\n            var file = $(data.popup).find(\":file\")[0].files[0], url = $(data.popup).find(\":text\").val();\r\n            data.editor.hidePopups();\r\n            if (url) data.editor.execCommand(data.command, url).focus();\r\n            else if (file) {\r\n                var form = new FormData();\r\n                form.append(\"file\", file);\r\n                $.ajax({ url: '");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 53278, 25, false });
            
            #line default
            
            #line 53278 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            // The upload address is the value of GARTATRO.General.PathPrefix() followed by the
            // relative path in the next chunk, all inside a single-quoted script string.
            __w.Write(global::GARTATRO.General.PathPrefix());
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 53303, 2783, true });
            // The answer is parsed as markup and reduced to its text, so <div
            // id="image">name|||data:image/png;base64,...</div> becomes name|||data:..., and the
            // segment after the first "|||" is inserted as the image source. A reply of "0"
            // inserts nothing, and a reply without "|||" yields undefined, which execCommand
            // passes as null. The last statement adds code after image in the default controls.
            // Replace with a string swaps only the first match, turning "rule image link" into
            // "rule image code link" for editors created afterwards.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=cleditorimgupload', type: \"POST\", data: form, processData: false, contentType: false,\r\n                    success: function (answer) {\r\n                        // <div id=\"image\">the picture's name|||its data url</div>; 0: not a picture\r\n                        answer = $(\"<div/>\").html(answer).text();\r\n                        if (answer != \"0\") data.editor.execCommand(data.command, answer.split(\"|||\")[1]).focus();\r\n                    } });\r\n            }\r\n        });\r\n        return false;\r\n    }\r\n};\r\n$.cleditor.defaultOptions.controls = $.cleditor.defaultOptions.controls.replace(\"image\", \"image code\");");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
        }
        
        /// <summary>
        /// Looks up a static method by name on the tracing helper type named in the
        /// assembly-qualified string. Type.GetType is called with throwOnError false, so a missing
        /// assembly yields null instead of an exception and this returns null. GetMethod also
        /// returns null when the type lacks that name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string @helperName) {
            System.Type @helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visual" +
                    "Studio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyT" +
                    "oken=b03f5f7f11d50a3a", false, false);
            if ((@helper != null)) {
                return @helper.GetMethod(@helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards the arguments to the reflected static method with a null target. When the
        /// lookup failed it does nothing, so each call costs only the null check and the argument
        /// array built by the caller.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] @parameters) {
            if ((ASP.cleditor_jquery_cleditor_min_js_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.cleditor_jquery_cleditor_min_js_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, @parameters);
            }
        }
        
        /// <summary>
        /// Same guard for the end call, whose only argument is the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] @parameters) {
            if ((ASP.cleditor_jquery_cleditor_min_js_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.cleditor_jquery_cleditor_min_js_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, @parameters);
            }
        }
        
        /// <summary>
        /// Runs for each page instance before the page life cycle, in a fixed order: the base
        /// setup, then __BuildControlTree, which sets content type, encoding and the render
        /// delegate, then the shared dependency list is attached to the response, then request
        /// validation is switched on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification="Machine generated view code")]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            // Reads the static list the constructor filled; it is non-null here because this
            // instance's own constructor has already run.
            this.AddWrappedFileDependencies(ASP.cleditor_jquery_cleditor_min_js_aspx.@__fileDependencies);
            // ValidateInput marks the form, query string and cookie collections for checking,
            // which happens when they are read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed value for this page type; every instance returns the same number.
            return -78827423;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Entry point as IHttpHandler. It hands the request to the base page pipeline, which
            // calls FrameworkInitialize and later the render delegate.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
