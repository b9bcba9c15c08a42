/*
 * Builds the head section of the helpdesk print-preview page and writes its markup. The
 * constructor records the page's virtual path and, once per process, its file dependencies. The
 * head is built with a title and two meta tags in a fixed order, then given a render delegate.
 * That delegate draws those three children by position and then writes the stylesheet and script
 * links and an inline script whose contents depend on the current user and a session key. Each
 * build and render step reports to tracing helpers found by reflection, and each report does
 * nothing when its helper is absent.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_printpreview_aspx : global::helpdesk_PrintPreview, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first instance has computed the file dependencies, so later instances skip
        /// that work and reuse the stored result.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list shared by every instance of this page, filled on first
        /// construction.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets up each new page instance: fixes its app-relative path, computes shared file
        /// dependencies once, and raises the script timeout for this request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_printpreview_aspx() {
            string[] dependencies;
            // The path uses the "~/" application-root form, so it stays the same wherever the
            // application is mounted.
            this.AppRelativeVirtualPath = "~/helpdesk/PrintPreview.aspx";
            // Only the first construction takes this branch; after it the static flag is true and
            // the stored dependencies are reused.
            if ((global::ASP.helpdesk_printpreview_aspx.@__initialized == false)) {
                // Lists the page markup and its code-behind file, so a change to either one
                // invalidates the page.
                dependencies = new string[2];
                dependencies[0] = "~/helpdesk/PrintPreview.aspx";
                dependencies[1] = "~/helpdesk/PrintPreview.aspx.cs";
                // The wrapped result is stored in a static field, so it is shared by all instances
                // and not rebuilt per request.
                global::ASP.helpdesk_printpreview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.helpdesk_printpreview_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 / 86,400 gives about 347 days before the
            // request is cut off.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the empty title element that becomes the first child of the head, position 0,
        /// which the head's render method relies on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            // The five-slot array carries the control at index 0 and fixed values at 2 to 4; index
            // 1 is never set and stays null.
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 651;
            __tracingData[3] = 15;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a static tracing method by name and returns null when the helper type cannot be
        /// loaded. Passing false for throwOnError means a missing assembly gives null instead of an
        /// exception, so pages still run without the helper.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpersType != null)) {
                // GetMethod returns null when no public method has that name, so the caller gets
                // null in that case too.
                return helpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Passes trace data to the cached set-trace-data method when one was found; with a null
        /// cache entry the call is skipped, so tracing never affects page output.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.helpdesk_printpreview_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.helpdesk_printpreview_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a render-trace span for the text about to be written; skipped entirely when the
        /// helper method is unavailable.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.helpdesk_printpreview_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.helpdesk_printpreview_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the current render-trace span; like the other wrappers it invokes a static
        /// method, so the first Invoke argument is null.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.helpdesk_printpreview_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.helpdesk_printpreview_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the second head child, position 1, a meta tag with http-equiv X-UA-Compatible
        /// asking browsers to use their newest rendering mode.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "X-UA-Compatible");
            @__ctrl.Content = "IE=edge,chrome=1";
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 672;
            __tracingData[3] = 64;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the third head child, position 2, declaring the document as UTF-8 HTML.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "Content-Type");
            @__ctrl.Content = "text/html; charset=utf-8";
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 742;
            __tracingData[3] = 69;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the head control and adds the title and both meta tags in that order. The render
        /// method below reads Controls[0], [1] and [2], so adding, removing or reordering children
        /// here changes which element each index renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl3 = this.@__BuildControl__control3();
            // AddParsedSubObject is used instead of Controls.Add so the children are attached the
            // same way the markup parser would attach them.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl4 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl5 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl5);
            // Once this delegate is set, the head renders through __Render__control2 instead of
            // only drawing its children, which lets literal markup follow them.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control2));
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 624;
            __tracingData[3] = 21;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the head contents. It draws the three built children, then writes the favicon
        /// link, two stylesheets, a series of scripts and an inline script. Every literal or
        /// computed write sits between a Begin and an End tracing call. The chain opens with an End
        /// and finishes with a Begin left open, so a new write must go between an End and the next
        /// Begin to keep the pairs balanced.
        /// </summary>
        private void @__Render__control2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __tracingData = new object[1];
            __tracingData[0] = @__w;
            this.__PageInspector_EndRenderTracing(__tracingData);
            // Index access assumes exactly the order built in __BuildControl__control2: title,
            // X-UA-Compatible meta, then Content-Type meta.
            parameterContainer.Controls[0].RenderControl(@__w);
            parameterContainer.Controls[1].RenderControl(@__w);
            parameterContainer.Controls[2].RenderControl(@__w);
            // In these Begin calls the last argument is true before literal markup and false
            // before computed output, a pattern followed throughout this method.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        811,
                        38,
                        true});
            @__w.Write("\r\n    <link rel=\"shortcut icon\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        849,
                        32,
                        false});
            // ResolveUrl turns "~/" into the application root; for an application at /app this
            // writes /app/favicon.ico.
            @__w.Write(this.ResolveUrl("~/favicon.ico"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        881,
                        75,
                        true});
            @__w.Write("\" type=\"image/x-icon\" />\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        956,
                        60,
                        false});
            // The web version is appended as the query string, so the stylesheet URL changes
            // whenever that value changes. If it returned "5", an application at /app would get
            // /app/css/style.aspx?5.
            @__w.Write(this.ResolveUrl(("~/css/style.aspx?" + GARTATRO.General.GetWebversion(false))));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1016,
                        55,
                        true});
            @__w.Write("\" />\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1071,
                        88,
                        false});
            // Uses the same version query as the main stylesheet, so both stylesheet URLs change
            // together.
            @__w.Write(this.ResolveUrl(("~/css/ralvorix/jquery-ui-1.10.1.custom.css?" + GARTATRO.General.GetWebversion(false))));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1159,
                        23,
                        true});
            @__w.Write("\" />\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1182,
                        43,
                        false});
            @__w.Write(this.ResolveUrl("~/js/jquery-1.9.1.min.js"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1225,
                        75,
                        true});
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1300,
                        26,
                        false});
            // PathPrefix is written as is and followed directly by the relative script path in the
            // next literal, so its return value alone decides the start of this URL.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1326,
                        77,
                        true});
            @__w.Write("js/jquery.browser.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1403,
                        42,
                        false});
            // Here the version is not part of the resolved path; it is written separately after a
            // literal "?" and HTML-encoded.
            @__w.Write(this.ResolveUrl("~/js/ralvorix.js.aspx"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1445,
                        1,
                        true});
            @__w.Write("?");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1446,
                        29,
                        false});
            // HTML-encoding keeps any quote or angle bracket in the version from ending the src
            // attribute early.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1475,
                        75,
                        true});
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1550,
                        54,
                        false});
            @__w.Write(this.ResolveUrl("~/js/jquery-ui-1.10.1.custom.min.js"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1604,
                        75,
                        true});
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1679,
                        44,
                        false});
            @__w.Write(this.ResolveUrl("~/js/jquery.dataTables.js"));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1723,
                        75,
                        true});
            @__w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1798,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1823,
                        123,
                        true});
            // This literal ends one script tag, opens the inline script and starts a JavaScript
            // string assignment that the next write completes.
            @__w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n        window.dateFormat = \"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1946,
                        35,
                        false});
            // Fills window.dateFormat with the current user's date format, HTML-encoded, inside
            // the double-quoted script string opened just before.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().DateFormat));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        1981,
                        7068,
                        true});
            // The inline ready handler shows the sort and remove controls of a fieldset only while
            // it is hovered, and lets the remove control delete its whole fieldset.
            @__w.Write("\";\r\n        $(document).ready(function () {\r\n            $('fieldset').hover(function () { $(this).find('.sort, .removefieldset').css('visibility', 'visible'); }, function () { $(this).find('.sort, .removefieldset').css('visibility', 'hidden'); });\r\n            $('.removefieldset').click(function () { $(this).closest('fieldset').remove(); });\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        9049,
                        90,
                        false});
            // Chooses which script to emit for the extra user data area. Because of short-circuit
            // &&, the session is read only for agents. Both an agent role and a non-null
            // "custompage.aspx" session entry are needed to load the custom page; in every other
            // case the area's parent is removed.
            if ((GARTATRO.User.Current().IsAgent() 
                        && (this.Session["custompage.aspx"] != null))) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9139,
                            44,
                            true});
                // Starts a jQuery load call that fetches the custom page into #extraUserData; the
                // URL is assembled from the writes that follow.
                @__w.Write("\r\n                $(\'#extraUserData\').load(\'");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9183,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9208,
                            46,
                            true});
                @__w.Write("helpdesk/CustomPages/CustomPage.aspx?username=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9254,
                            76,
                            false});
                // This branch reads row 0 of ticketdetails, so that table must have at least one
                // row whenever it runs. UrlEncode makes the username safe inside the query string;
                // for example "a b" becomes "a+b".
                @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromusername"].ToString()));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9330,
                            7,
                            true});
                @__w.Write("&email=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9337,
                            73,
                            false});
                // The sender's email is URL-encoded the same way, so characters such as "&" or "+"
                // cannot break the query string.
                @__w.Write(System.Web.HttpUtility.UrlEncode(ticketdetails.Rows[0]["fromemail"].ToString()));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9410,
                            5,
                            true});
                @__w.Write("&tid=");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9415,
                            40,
                            false});
                // The ticket id goes through the object overload of Write, which writes the
                // value's string form with no encoding.
                @__w.Write(ticketdetails.Rows[0]["ticketid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9455,
                            320,
                            true});
                // Closes the load call and its string argument, ending the emitted JavaScript
                // statement for the agent case.
                @__w.Write("');\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9775,
                            27,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9802,
                            73,
                            true});
                // For everyone else the client script removes the parent of #extraUserData, so the
                // whole area disappears and not only its empty contents.
                @__w.Write("\r\n                $(\'#extraUserData\').parent().remove();   \r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/PrintPreview.aspx",
                            9875,
                            7,
                            false});
            }
            // Both branches arrive here with a Begin still open, and this End closes it before the
            // shared closing markup is written.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        9882,
                        691,
                        true});
            // Closes the ready handler and the inline script block, so every path through the
            // branch produces balanced script markup.
            @__w.Write("\r\n        });\r\n    </script>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This final Begin is left open when the method returns, so its matching End comes
            // from outside this method.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/PrintPreview.aspx",
                        10573,
                        7,
                        false});
        }
        
        /// <summary>
        /// Creates the page's form control with ID "form1" and hands the rendering of its contents
        /// to __Renderform1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Assigns the instance field before any other setup, so page code can reach the form
            // through form1 once this method has run.
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // With the delegate set, the form's contents come from __Renderform1 rather than only
            // from its child controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            object[] __tracingData = new object[5];
            __tracingData[0] = @__ctrl;
            __tracingData[2] = 12317;
            __tracingData[3] = 32;
            __tracingData[4] = false;
            this.__PageInspector_SetTraceData(__tracingData);
            return @__ctrl;
        }
    }
}
