/*
 * Builds and renders the first-run wizard shell page: a head with two meta tags and a title, links
 * to an icon, style sheets and scripts, and a body containing only a top banner image.
 * FrameworkInitialize calls __BuildControlTree. That method assembles an HtmlHead through the
 * __BuildControl__controlN methods and installs __Render__control1 as the page's render delegate.
 * __Render__control1 sends no-cache headers, runs a permission check, writes the doctype and
 * renders the head. The head's own delegate, __Render__control2, renders the three head children
 * by index and writes the resource links. Each built control is passed to SetTraceData, and each
 * written segment is bracketed by Begin/EndRenderTracing; all of these calls are skipped when the
 * tracing helper cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class firstrun_aspx : global::firstrun, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances; once true, later constructions reuse the stored dependency
        /// list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Built once in the constructor and added to every instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public firstrun_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/firstrun.aspx";
            // Only the first instance builds the list, which here has two entries: the .aspx
            // markup and its code-behind file.
            if ((global::ASP.firstrun_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/firstrun.aspx";
                dependencies[1] = "~/firstrun.aspx.cs";
                global::ASP.firstrun_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.firstrun_aspx.@__initialized = true;
            }
            // Value in seconds, assigned on every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "X-UA-Compatible");
            @__ctrl.Content = "IE=edge,chrome=1";
            object[] _parameters;
            // The SetTraceData array has five slots: the control, slot 1 left null, two numbers
            // and a flag. The same layout is used by every builder in this class.
            _parameters = new object[5];
            _parameters[0] = @__ctrl;
            _parameters[2] = 665;
            _parameters[3] = 62;
            _parameters[4] = false;
            this.__PageInspector_SetTraceData(_parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Returns null when the helper assembly cannot be loaded or when it has no public method
        /// with that name, so every tracing wrapper can check a single field.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // Locate the helper class.
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            if (helperType != null) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        private void __PageInspector_SetTraceData(object[] parameters) {
            // Invoked as a static method (null target); skipped entirely when the helper was not
            // resolved.
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            // No-op when the Begin method was not found.
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        private void __PageInspector_EndRenderTracing(object[] parameters) {
            // No-op when the End method was not found.
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("Lansweeper First Run Wizard");
            object[] _parameters;
            _parameters = new object[5];
            _parameters[0] = @__ctrl;
            _parameters[2] = 740;
            _parameters[3] = 27;
            _parameters[4] = true;
            this.__PageInspector_SetTraceData(_parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control5();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            object[] _parameters;
            _parameters = new object[5];
            _parameters[0] = @__ctrl;
            _parameters[2] = 733;
            _parameters[3] = 42;
            _parameters[4] = false;
            this.__PageInspector_SetTraceData(_parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "Content-Type");
            @__ctrl.Content = "text/html; charset=utf-8";
            object[] _parameters;
            _parameters = new object[5];
            _parameters[0] = @__ctrl;
            _parameters[2] = 781;
            _parameters[3] = 69;
            _parameters[4] = false;
            this.__PageInspector_SetTraceData(_parameters);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // Creates the head control for the head tag; its children are added in the order
            // compatibility meta, title, content-type meta.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The add order fixes the child indexes that __Render__control2 uses: 0 is the
            // compatibility meta, 1 is the title, 2 is the content-type meta. Reordering these
            // calls changes the order of the rendered head.
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl3);
            // With this delegate set, the head's children are rendered only through
            // __Render__control2, not by default child rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            object[] _parameters;
            _parameters = new object[5];
            _parameters[0] = @__ctrl;
            _parameters[2] = 638;
            _parameters[3] = 21;
            _parameters[4] = false;
            this.__PageInspector_SetTraceData(_parameters);
            return @__ctrl;
        }
        
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Starts by closing a trace segment rather than opening one, and ends by opening one
            // that is still open when the method returns; the pairs span control boundaries, so
            // moving these calls shifts which segment each one closes.
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            // Renders the head children by fixed index; this works only while the head has at
            // least three children in the order set in __BuildControl__control2.
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            parameterContainer.Controls[2].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                850,
                38,
                true});
            @__w.Write("\r\n    <link rel=\"shortcut icon\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                888,
                32,
                false});
            // ResolveUrl turns the application-relative path into a path the browser can use,
            // wherever the application is mounted.
            @__w.Write(this.ResolveUrl("~/favicon.ico"));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                920,
                79,
                true});
            @__w.Write("\" type=\"image/x-icon\" />    \r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                999,
                35,
                false});
            @__w.Write(this.ResolveUrl("~/css/style.aspx"));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1034,
                1,
                true});
            // The "?" followed by the encoded result of GetWebversion(false) makes the style sheet
            // URL change whenever that value changes. If it returned 5.1, the link would end in
            // style.aspx?5.1.
            @__w.Write("?");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1035,
                29,
                false});
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1064,
                55,
                true});
            @__w.Write("\" />\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1119,
                63,
                false});
            // The jQuery UI style sheet path is resolved the same way, with no version query
            // appended.
            @__w.Write(this.ResolveUrl("~/css/lansweeper/jquery-ui-1.10.1.custom.css"));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1182,
                23,
                true});
            @__w.Write("\" />\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1205,
                43,
                false});
            // The script tags load jQuery first, then jQuery UI, then the browser plugin; later
            // scripts use jQuery, so this order should stay.
            @__w.Write(this.ResolveUrl("~/js/jquery-1.9.1.min.js"));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1248,
                53,
                true});
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1301,
                54,
                false});
            @__w.Write(this.ResolveUrl("~/js/jquery-ui-1.10.1.custom.min.js"));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1355,
                53,
                true});
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1408,
                45,
                false});
            @__w.Write(this.ResolveUrl("~/js/jquery.browser.min.js"));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1453,
                40,
                true});
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1580,
                42,
                true});
            @__w.Write("\r\n    <script type=\"text/javascript\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1622,
                40,
                false});
            // Page-specific script, versioned with the same "?" plus encoded GetWebversion(false)
            // suffix as the main style sheet.
            @__w.Write(this.ResolveUrl("~/js/FirstRun.js.aspx"));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1662,
                1,
                true});
            @__w.Write("?");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1663,
                29,
                false});
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1692,
                53,
                true});
            @__w.Write("\"></script>\r\n    <script type=\"text/javascript\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1745,
                42,
                false});
            // Shared site script, resolved with ResolveUrl and versioned like FirstRun.js.aspx.
            @__w.Write(this.ResolveUrl("~/js/lansweeper.js.aspx"));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1787,
                1,
                true});
            @__w.Write("?");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1788,
                29,
                false});
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1817,
                30,
                true});
            @__w.Write("\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1847,
                25,
                false});
            // Unlike the earlier links, the validation scripts are built from PathPrefix() plus a
            // relative path rather than from ResolveUrl.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1872,
                34,
                true});
            @__w.Write("js/jquery.validate_1-11-1.js.aspx?");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1906,
                29,
                false});
            // Encoded like every other version suffix, so characters in the value cannot break out
            // of the src attribute.
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                1935,
                75,
                true});
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2010,
                25,
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2035,
                37,
                true});
            // The additional-methods script comes after the validate script it extends, and is
            // versioned the same way.
            @__w.Write("js/Validate-additional-methods-v6.js?");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2072,
                29,
                false});
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2101,
                53,
                true});
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2154,
                26,
                false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2180,
                21,
                true});
            // CustomControls.js is loaded last, after the validation scripts.
            @__w.Write("js/CustomControls.js?");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2201,
                29,
                false});
            @__w.Write(HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2230,
                133,
                true});
            // Inline style rule for the .body class, written at the end of the head.
            @__w.Write("\" type=\"text/javascript\"></script>\r\n    <style type=\"text/css\">\r\n    .body {\tbackg" +
                    "round-color:#FFF;\r\n\tfont-size:12px;}\r\n\t</style>\r\n  ");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            // This Begin call has no matching End here; the segment is left open when the head
            // finishes rendering.
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2363,
                7,
                false});
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.firstrun_aspx @__ctrl) {
            // No ContentType is set here, so the response uses the page's default content type;
            // the encoding is UTF-8, matching the content-type meta tag.
            @__ctrl.ResponseEncoding = "utf-8";
            // View state and event validation are off; the rendered page contains no form or
            // postback controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Runs before the head is built and rendered, so the culture setting applies to
            // everything the page writes.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The head becomes the page's only parsed child, which is why __Render__control1
            // renders it as Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            // The page's own output then comes entirely from __Render__control1.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                268,
                193,
                false});
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            // Expires is in minutes; -1 marks the response as already expired.
            Response.Expires = -1;
            // The permission check runs after the headers and before any markup, with the
            // EditConfiguration permission value.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                461,
                177,
                true});
            // Writes the XHTML 1.0 Transitional doctype and the opening html tag; the head must
            // follow directly, so it is rendered next.
            @__w.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\"\r\n\"http://www.w" +
                    "3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n<html xmlns=\"http://www.w3.org/1" +
                    "999/xhtml\">\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            // Renders the HtmlHead built in __BuildControlTree, which in turn runs
            // __Render__control2 for its contents.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2370,
                107,
                true});
            // The body holds only a fixed-width top banner; the page itself has no wizard markup.
            @__w.Write("\r\n<body>\r\n<div class=\"grtop\" style=\"position: static;\">\r\n  <div style=\"float:l" +
                    "eft;width:148px;\" ><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2477,
                25,
                false});
            // The banner image path is PathPrefix() followed by images/lansweeper.png.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                @__w,
                "/firstrun.aspx",
                2502,
                137,
                true});
            // Closes the banner, the body and the html element; nothing is written after this
            // segment.
            @__w.Write("images/lansweeper.png\" width=\"124\" height=\"26\" border=\"0\" style=\"padding-left:12" +
                    "px;padding-top:6px;\" /></div>\r\n</div>\r\n</body>\r\n</html>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                @__w});
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters: the base setup comes first, then the string resource pointer, then
            // the control tree that creates the head and installs the render delegate, and last
            // the file dependencies.
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.firstrun_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.firstrun_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed value that identifies this page type; it is the same for every instance.
            return 2085547025;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Delegates to Page.ProcessRequest, which runs the full page lifecycle for this
            // handler.
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once when the type is initialized; it stays null if the helper is missing,
        /// making each SetTraceData call in the builders a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
