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
    using System.Web.UI.MobileControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.WebControls.Adapters;
    
    #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
    
    #line default
    
    #line 2 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
    using Ralvorix;
    
    #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
    
    #line default
    using System.Web.Routing;
    using System.ComponentModel.DataAnnotations;
    using System.Web.ModelBinding;
    using System.Data;
    using System.Web.UI.DataVisualization.Charting;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class cleditor_jquery_cleditor_min_js_aspx : System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification="Machine generated view code")]
        public cleditor_jquery_cleditor_min_js_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/cleditor/jquery.cleditor.min.js.aspx";
            if ((ASP.cleditor_jquery_cleditor_min_js_aspx.@__initialized == false)) {
                ASP.cleditor_jquery_cleditor_min_js_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/cleditor/jquery.cleditor.min.js.aspx";
                ASP.cleditor_jquery_cleditor_min_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.cleditor_jquery_cleditor_min_js_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        protected global::global_asax ApplicationInstance {
            get {
                return ((global::global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification="Machine generated view code")]
        private void @__BuildControlTree(ASP.cleditor_jquery_cleditor_min_js_aspx @__ctrl) {
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            @__ctrl.ContentType = "text/javascript";
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            @__ctrl.EnableViewState = false;
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 195, 30, false });
            
            #line default
            
            #line 195 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            Response.Expires = 10080;
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 225, 3273, true });
            this.WriteUTF8ResourceString(@__w, 0, 3273, true);
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3498, 53, false });
            
            #line default
            
            #line 3498 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Bold",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3551, 27, true });
            
            #line default
            
            #line 3551 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"italic,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 3578, 55, false });
            
            #line default
            
            #line 3578 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Italic",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Underline",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Strikethrough",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Subscript",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Superscript",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Font",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4075, 34, true });
            
            #line default
            
            #line 4075 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",fontname,|\" +\r\n            \"size,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4109, 58, false });
            
            #line default
            
            #line 4109 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Font Size",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Style",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Font Color",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Text Highlight Color",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4462, 50, true });
            
            #line default
            
            #line 4462 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",hilitecolor,color|\" +\r\n            \"removeformat,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4512, 66, false });
            
            #line default
            
            #line 4512 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Remove Formatting",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Bullets",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4662, 49, true });
            
            #line default
            
            #line 4662 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",insertunorderedlist|\" +\r\n            \"numbering,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 4711, 58, false });
            
            #line default
            
            #line 4711 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Numbering",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Outdent",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Indent",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Align Text Left",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5046, 38, true });
            
            #line default
            
            #line 5046 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",justifyleft|\" +\r\n            \"center,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5084, 55, false });
            
            #line default
            
            #line 5084 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Center",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Align Text Right",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Justify",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5344, 36, true });
            
            #line default
            
            #line 5344 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",justifyfull|\" +\r\n            \"undo,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5380, 53, false });
            
            #line default
            
            #line 5380 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Undo",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Redo",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Insert Horizontal Rule",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5607, 46, true });
            
            #line default
            
            #line 5607 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",inserthorizontalrule|\" +\r\n            \"image,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5653, 61, false });
            
            #line default
            
            #line 5653 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Insert Image",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5714, 40, true });
            
            #line default
            
            #line 5714 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",insertimage,url|\" +\r\n            \"link,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5754, 65, false });
            
            #line default
            
            #line 5754 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Insert Hyperlink",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5819, 41, true });
            
            #line default
            
            #line 5819 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",createlink,url|\" +\r\n            \"unlink,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5860, 65, false });
            
            #line default
            
            #line 5860 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Remove Hyperlink",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5925, 24, true });
            
            #line default
            
            #line 5925 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",|\" +\r\n            \"cut,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 5949, 52, false });
            
            #line default
            
            #line 5949 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Cut",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Copy",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Paste",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Paste as Text",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6251, 37, true });
            
            #line default
            
            #line 6251 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(",inserthtml,|\" +\r\n            \"print,");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6288, 54, false });
            
            #line default
            
            #line 6288 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Print",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Show Source",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 6429, 13066, true });
            this.WriteUTF8ResourceString(@__w, 3273, 13066, true);
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 19495, 94, false });
            
            #line default
            
            #line 19495 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("A selection is required when inserting a link",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 19589, 7686, true });
            this.WriteUTF8ResourceString(@__w, 16339, 7686, true);
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27275, 58, false });
            
            #line default
            
            #line 27275 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Enter URL", global::GARTATRO.Tr.TranslationEncoding.JavaScript, new object[0]));
            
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
            __w.Write(global::GARTATRO.Tr.Do("Submit",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27517, 193, true });
            
            #line default
            
            #line 27517 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write("\') + \'\" />\');\r\n            popupTypeClass = PROMPT_CLASS;\r\n        }\r\n\r\n        // Paste as Text\r\n        else if (popupName === \"pastetext\") {\r\n            $popup.html(\'<label>\' + htmlEncode(\'");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27710, 72, false });
            
            #line default
            
            #line 27710 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Paste your content here", global::GARTATRO.Tr.TranslationEncoding.JavaScript, new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27782, 121, true });
            
            #line default
            
            #line 27782 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write("\') + \':<br /><textarea rows=\"3\" style=\"width:200px\"></textarea></label><br /><input type=\"button\" value=\"\' + htmlEncode(\'");
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27903, 56, false });
            
            #line default
            
            #line 27903 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Submit",global::GARTATRO.Tr.TranslationEncoding.JavaScript,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 27959, 19249, true });
            this.WriteUTF8ResourceString(@__w, 24025, 19249, true);
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 47208, 18, false });
            
            #line default
            
            #line 47208 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.Tr.Do("Code",global::GARTATRO.Tr.TranslationEncoding.Html,new object[0]));
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 47226, 131, true });
            
            #line default
            
            #line 47226 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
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
            this.WriteUTF8ResourceString(@__w, 43274, 2560, true);
            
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
            this.WriteUTF8ResourceString(@__w, 45834, 389, true);
            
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
            this.WriteUTF8ResourceString(@__w, 46223, 274, true);
            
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
            this.WriteUTF8ResourceString(@__w, 46497, 2289, true);
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 53278, 25, false });
            
            #line default
            
            #line 53278 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __w.Write(global::GARTATRO.General.PathPrefix());
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_BeginRenderTracing(new object[] { __w, "/cleditor/jquery.cleditor.min.js.aspx", 53303, 2783, true });
            this.WriteUTF8ResourceString(@__w, 48786, 2783, true);
            
            #line default
            
            #line 1 "d:\web\cleditor\jquery.cleditor.min.js.aspx"
            __PageInspector_EndRenderTracing(new object[] { __w });
            
            #line default
        }
        
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string @helperName) {
            System.Type @helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visual" +
                    "Studio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyT" +
                    "oken=b03f5f7f11d50a3a", false, false);
            if ((@helper != null)) {
                return @helper.GetMethod(@helperName);
            }
            return null;
        }
        
        private void __PageInspector_BeginRenderTracing(object[] @parameters) {
            if ((ASP.cleditor_jquery_cleditor_min_js_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.cleditor_jquery_cleditor_min_js_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, @parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] @parameters) {
            if ((ASP.cleditor_jquery_cleditor_min_js_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                ASP.cleditor_jquery_cleditor_min_js_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, @parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Machine generated view code")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification="Machine generated view code")]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.cleditor_jquery_cleditor_min_js_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.cleditor_jquery_cleditor_min_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -78827423;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
