/*
 * Renders a printable floor-map view of an asset: the page writes an HTML document whose head
 * holds the title, a stylesheet, jQuery and an inline ready script, and whose body holds a map
 * image. FrameworkInitialize builds the control tree before rendering, wiring the page, head and
 * title to their render methods. Rendering then runs __Render__control1, which calls into the
 * head's __Render__control2, which in turn renders the title through __Render__control3. The ready
 * script places one absolutely positioned pin per child asset row with usable coordinates,
 * optionally listing user and relation entries, and print=1 reduces the body to the map. Each
 * render step is bracketed by optional tracing calls that do nothing when the tracing helper type
 * cannot be loaded.
 */
#pragma warning disable 1591

namespace ASP
{
    using System;
    
    
    /// <summary>
    /// printpreview_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class printpreview_aspx : global::PrintPreview, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set by the first constructor call, so the dependency list is built once and then shared
        /// by every later instance of the page.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped form of the markup and code-behind paths; FrameworkInitialize
        /// registers it on each instance as the page's file dependencies.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public printpreview_aspx() {
            this.AppRelativeVirtualPath = "~/PrintPreview.aspx";
            // Only an instance that finds the flag unset builds the two-entry dependency array;
            // later constructors reuse the static result.
            if ((@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/PrintPreview.aspx";
                dependencies[1] = "~/PrintPreview.aspx.cs";
                @__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                @__initialized = true;
            }
            // ScriptTimeout is measured in seconds and is set on every construction, not only the
            // first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the title control and hands its rendering to __Render__control3, so the title
        /// text is computed at render time rather than stored in the control; the tracing call
        /// records the control when tracing is available.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control3() {
            global::System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTitle();
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control3));
            this.@__PageInspector_SetTraceData(@__ctrl, null, 601, 7, false);
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves the tracing helper type by assembly-qualified name with throwOnError false, so
        /// a missing assembly yields null instead of an exception; a null type or a missing method
        /// name both return null, which turns the matching wrapper below into a no-op.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType;
            helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Resolved once during static initialization; each of these three fields stays null when
        /// the helper type or the named method is absent.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = global::ASP.printpreview_aspx.@__PageInspector_LoadHelper("SetTraceData");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.printpreview_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.printpreview_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Invokes the helper as a static method with the given arguments, or does nothing when the
        /// lookup failed; the Begin and End wrappers follow the same rule.
        /// </summary>
        private void @__PageInspector_SetTraceData(params object[] parameters) {
            if ((@__PageInspector_SetTraceDataMethod != null)) {
                @__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(params object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the current traced span and opens the next one on the same writer; line and
        /// length pass through unchanged, and callers pass isLiteral true just before a fixed
        /// markup write.
        /// </summary>
        private void @__PageInspector_NextRenderTracing(global::System.Web.UI.HtmlTextWriter @__w, int line, int length, bool isLiteral) {
            this.@__PageInspector_EndRenderTracing(@__w);
            this.@__PageInspector_BeginRenderTracing(@__w, "/PrintPreview.aspx", line, length, isLiteral);
        }
        
        /// <summary>
        /// Writes a fixed label followed by the HTML-encoded AssetName of the first row of
        /// assetdata. assetdata must hold at least one row when the head is rendered, because
        /// Rows[0] is read without a check.
        /// </summary>
        private void @__Render__control3(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_NextRenderTracing(@__w, 608, 11, true);
            __w.Write("Location - ");
            this.@__PageInspector_NextRenderTracing(@__w, 619, 37, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(assetdata.Rows[0]["AssetName"]));
            this.@__PageInspector_NextRenderTracing(@__w, 656, 8, false);
        }
        
        /// <summary>
        /// Creates the head control and adds the title as its only parsed child, so Controls[0] in
        /// __Render__control2 is the title; the head's markup is then produced by
        /// __Render__control2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlHead @__BuildControl__control2() {
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlHead("head");
            global::System.Web.UI.HtmlControls.HtmlTitle __ctrl1;
            __ctrl1 = this.@__BuildControl__control3();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control2));
            this.@__PageInspector_SetTraceData(@__ctrl, null, 566, 21, false);
            return @__ctrl;
        }
        
        private void @__Render__control2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Scratch target for the TryParse calls below; only their success flags are used.
            int i;
            // Ends the open span before the title renders itself, then a new span is opened for
            // the markup that follows it.
            this.@__PageInspector_EndRenderTracing(@__w);
            // Controls[0] is the title added in __BuildControl__control2, so the title is the
            // first element written into the head.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.@__PageInspector_BeginRenderTracing(@__w, "/PrintPreview.aspx", 664, 59, true);
            __w.Write("\r\n            <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            this.@__PageInspector_NextRenderTracing(@__w, 723, 60, false);
            // The GetWebversion result is appended as a query string to the stylesheet and script
            // URLs, so those URLs change whenever that value changes.
            __w.Write(base.ResolveUrl("~/css/style.aspx?" + GARTATRO.General.GetWebversion(false)));
            this.@__PageInspector_NextRenderTracing(@__w, 783, 31, true);
            __w.Write("\" />\r\n            <script src=\"");
            this.@__PageInspector_NextRenderTracing(@__w, 814, 68, false);
            __w.Write(base.ResolveUrl("~/js/jquery-1.9.1.min.js?" + GARTATRO.General.GetWebversion(false)));
            this.@__PageInspector_NextRenderTracing(@__w, 882, 3483, true);
            __w.Write("\" type=\"text/javascript\"></script>\r\n            <script type=\"text/javascript\">\r\n                $(document).ready(function () {\r\n                    ");
            this.@__PageInspector_NextRenderTracing(@__w, 4365, 84, false);
            // With print=1 the ready script replaces the whole body with a copy of #map. Because
            // this runs before the pin appends in the same ready handler, the pins are added to
            // the copied element, which keeps the map id.
            if (Request["print"] != null && Request["print"] == "1") {
                this.@__PageInspector_NextRenderTracing(@__w, 4449, 124, true);
                __w.Write("\r\n                        var temp = $('#map').clone();\r\n                        $('body').html(temp);\r\n                    ");
                this.@__PageInspector_NextRenderTracing(@__w, 4573, 7, false);
            }
            this.@__PageInspector_NextRenderTracing(@__w, 4580, 618, true);
            __w.Write("\r\n                    ");
            this.@__PageInspector_NextRenderTracing(@__w, 5198, 360, false);
            // Each child asset row becomes one block of script that builds a pin's HTML string and
            // appends it to #map; rows are emitted in childassets row order.
            foreach(System.Data.DataRow dr in childassets.Rows) {
                // A row is placed only when both coordinates parse as integers and posX is above
                // -1; && short-circuits, so Int32.Parse runs only after TryParse succeeded.
                // Example: posX "120", posY "45" is placed; posX "-1" or posY "" skips the row and
                // writes no script for it, while a negative posY is still placed.
                if (Int32.TryParse(dr["posX"].ToString(), out i) && Int32.TryParse(dr["posY"].ToString(), out i) && Int32.Parse(dr["posX"].ToString()) > -1) {
                    this.@__PageInspector_NextRenderTracing(@__w, 5558, 55, true);
                    __w.Write("\r\n                                var selectedclass = '");
                    this.@__PageInspector_NextRenderTracing(@__w, 5613, 9, false);
                    // A match between the row's AssetID and the AssetID parameter writes
                    // positionedasset; a mismatch or a missing parameter writes nothing, and if
                    // the lookup throws the catch also writes nothing, leaving an empty string in
                    // the script.
                    try {
                        this.@__PageInspector_NextRenderTracing(@__w, 5622, 78, false);
                        __w.Write(dr["AssetID"].ToString() == Request["AssetID"] ? "positionedasset" : "");
                        this.@__PageInspector_NextRenderTracing(@__w, 5700, 14, false);
                    } catch { }
                    this.@__PageInspector_NextRenderTracing(@__w, 5714, 53, true);
                    __w.Write("';\r\n                                selectedclass = '");
                    this.@__PageInspector_NextRenderTracing(@__w, 5767, 9, false);
                    // Same pattern for RelationID against the rid parameter, assigning the result
                    // to the same script variable.
                    try {
                        this.@__PageInspector_NextRenderTracing(@__w, 5776, 77, false);
                        __w.Write(dr["RelationID"].ToString() == Request["rid"] ? "positionedasset" : "");
                        this.@__PageInspector_NextRenderTracing(@__w, 5853, 14, false);
                    } catch { }
                    this.@__PageInspector_NextRenderTracing(@__w, 5867, 69, true);
                    // posX and posY are each written twice, as data-left/data-top and as the
                    // inline left/top in pixels, so the data attributes and the displayed offsets
                    // start equal.
                    __w.Write("';\r\n                                var childhtml = '<div data-left=\"");
                    this.@__PageInspector_NextRenderTracing(@__w, 5936, 15, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["posX"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 5951, 12, true);
                    __w.Write("\" data-top=\"");
                    this.@__PageInspector_NextRenderTracing(@__w, 5963, 15, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["posY"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 5978, 35, true);
                    __w.Write("\" style=\"position: absolute; left: ");
                    this.@__PageInspector_NextRenderTracing(@__w, 6013, 15, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["posX"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 6028, 9, true);
                    __w.Write("px; top: ");
                    this.@__PageInspector_NextRenderTracing(@__w, 6037, 15, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["posY"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 6052, 108, true);
                    // selectedclass is concatenated into the class attribute by the browser when
                    // the script runs, not on the server.
                    __w.Write("px;\" class=\"ui-draggable ui-widget-content draggable stippel assetpin ' + selectedclass + '" +
                            "\" data-relation=\"");
                    this.@__PageInspector_NextRenderTracing(@__w, 6160, 21, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["RelationID"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 6181, 9, true);
                    __w.Write("\" title=\"");
                    this.@__PageInspector_NextRenderTracing(@__w, 6190, 20, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AssetName"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 6210, 12, true);
                    __w.Write("\"><img src=\"");
                    this.@__PageInspector_NextRenderTracing(@__w, 6222, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    this.@__PageInspector_NextRenderTracing(@__w, 6247, 7, true);
                    __w.Write("images/");
                    this.@__PageInspector_NextRenderTracing(@__w, 6254, 15, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Icon"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 6269, 74, true);
                    // The link target carries the row's AssetID, HTML-encoded, and the same value
                    // is repeated in rel.
                    __w.Write("\" width=\"16\" height=\"16\"/><span><a class=\"popup\" href=\"asset.aspx?AssetID=");
                    this.@__PageInspector_NextRenderTracing(@__w, 6343, 18, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AssetID"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 6361, 7, true);
                    __w.Write("\" rel=\"");
                    this.@__PageInspector_NextRenderTracing(@__w, 6368, 18, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AssetID"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 6386, 2, true);
                    __w.Write("\">");
                    this.@__PageInspector_NextRenderTracing(@__w, 6388, 20, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AssetName"]));
                    this.@__PageInspector_NextRenderTracing(@__w, 6408, 47, true);
                    __w.Write("</a></span>';\r\n                                ");
                    this.@__PageInspector_NextRenderTracing(@__w, 6455, 211, false);
                    // Unless basic=1 is requested, each pin also lists a user entry and its
                    // relations; a missing basic parameter counts as not basic.
                    if (Request["basic"] == null || Request["basic"] != "1") {
                        // The user entry is added only when both userdomain and username are
                        // non-empty; a DBNull cell turns into an empty string through ToString, so
                        // it is skipped as well.
                        if (dr["userdomain"].ToString() != "" && dr["username"].ToString() != "") {
                            this.@__PageInspector_NextRenderTracing(@__w, 6666, 133, true);
                            __w.Write("\r\n                                        childhtml += '<br class=\"clear\"/><div class" +
                                    "=\"lastlogon\" style=\"margin-top: 2px;\"><img src=\"");
                            this.@__PageInspector_NextRenderTracing(@__w, 6799, 25, false);
                            __w.Write(GARTATRO.General.PathPrefix());
                            this.@__PageInspector_NextRenderTracing(@__w, 6824, 20, true);
                            __w.Write("thumbnail.aspx?user=");
                            this.@__PageInspector_NextRenderTracing(@__w, 6844, 55, false);
                            // Values inside the thumbnail URL are URL-encoded, while values placed
                            // in attributes and link text are HTML-encoded.
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["username"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 6899, 8, true);
                            __w.Write("&domain=");
                            this.@__PageInspector_NextRenderTracing(@__w, 6907, 57, false);
                            __w.Write(System.Web.HttpUtility.UrlEncode(dr["userdomain"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 6964, 8, true);
                            __w.Write("&size=16");
                            this.@__PageInspector_NextRenderTracing(@__w, 6972, 108, false);
                            // The GetUserImageVersion result is written directly after size=16, so
                            // whatever it returns becomes part of the thumbnail URL unchanged.
                            __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", dr["userdomain"].ToString(), dr["username"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 7080, 187, true);
                            __w.Write("\" alt=\"\" width=\"16\" height=\"16\" style=\"float: left; border-radius: 2px;\"/>';\r\n   " +
                                    "                                     childhtml += '<a style=\"float: left;\" h" +
                                    "ref=\"#\" class=\"popup\" rel=\"u||");
                            // The rel value takes the form u||domain||username, built from the
                            // row's userdomain and username.
                            this.@__PageInspector_NextRenderTracing(@__w, 7267, 34, false);
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["userdomain"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 7301, 2, true);
                            __w.Write("||");
                            this.@__PageInspector_NextRenderTracing(@__w, 7303, 32, false);
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["username"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 7335, 2, true);
                            __w.Write("\">");
                            this.@__PageInspector_NextRenderTracing(@__w, 7337, 23, false);
                            __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Displayname"]));
                            this.@__PageInspector_NextRenderTracing(@__w, 7360, 50, true);
                            __w.Write("</a></div>';\r\n                                    ");
                            this.@__PageInspector_NextRenderTracing(@__w, 7410, 106, false);
                        }
                        // Every row of the relations table adds one entry with the same layout as
                        // the user entry, using the relation's own username, userdomain and
                        // Displayname; this cell must hold a DataTable, because it is cast
                        // directly.
                        foreach(System.Data.DataRow relation in ((System.Data.DataTable)dr["relations"]).Rows) {
                            this.@__PageInspector_NextRenderTracing(@__w, 7516, 135, true);
                            __w.Write("\r\n                                        childhtml += '<br class=\"clear\"/><div clas" +
                                    "s=\"locrelation\" style=\"margin-top: 2px;\"><img src=\"");
                            this.@__PageInspector_NextRenderTracing(@__w, 7651, 25, false);
                            __w.Write(GARTATRO.General.PathPrefix());
                            this.@__PageInspector_NextRenderTracing(@__w, 7676, 20, true);
                            __w.Write("thumbnail.aspx?user=");
                            this.@__PageInspector_NextRenderTracing(@__w, 7696, 58, false);
                            __w.Write(System.Web.HttpUtility.UrlEncode(relation["username"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 7754, 8, true);
                            __w.Write("&domain=");
                            this.@__PageInspector_NextRenderTracing(@__w, 7762, 60, false);
                            __w.Write(System.Web.HttpUtility.UrlEncode(relation["userdomain"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 7822, 8, true);
                            __w.Write("&size=16");
                            this.@__PageInspector_NextRenderTracing(@__w, 7830, 108, false);
                            __w.Write(GARTATRO.WS.HelpdeskActions.GetUserImageVersion("", relation["userdomain"].ToString(), relation["username"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 7938, 187, true);
                            __w.Write("\" alt=\"\" width=\"16\" height=\"16\" style=\"float: left; border-radius: 2px;\"/>';\r\n   " +
                                    "                                     childhtml += '<a style=\"float: left;\" h" +
                                    "ref=\"#\" class=\"popup\" rel=\"u||");
                            this.@__PageInspector_NextRenderTracing(@__w, 8125, 37, false);
                            __w.Write(System.Web.HttpUtility.HtmlEncode(relation["userdomain"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 8162, 2, true);
                            __w.Write("||");
                            this.@__PageInspector_NextRenderTracing(@__w, 8164, 35, false);
                            __w.Write(System.Web.HttpUtility.HtmlEncode(relation["username"].ToString()));
                            this.@__PageInspector_NextRenderTracing(@__w, 8199, 2, true);
                            __w.Write("\">");
                            this.@__PageInspector_NextRenderTracing(@__w, 8201, 26, false);
                            __w.Write(System.Web.HttpUtility.HtmlEncode(relation["Displayname"]));
                            this.@__PageInspector_NextRenderTracing(@__w, 8227, 52, true);
                            __w.Write("</a></div>';  \r\n                                    ");
                            this.@__PageInspector_NextRenderTracing(@__w, 8279, 47, false);
                        }
                    }
                    this.@__PageInspector_NextRenderTracing(@__w, 8326, 148, true);
                    // Closes the pin's outer div and appends the finished string to #map, so each
                    // pin appears only after all of its entries are built.
                    __w.Write("\r\n                                childhtml += '</div>';\r\n                                $('#map').append(childhtml);\r\n                            ");
                    this.@__PageInspector_NextRenderTracing(@__w, 8474, 129, false);
                }
            }
            // When relationoffset is any string other than "0;0", only a line break is added to
            // the script.
            if (relationoffset != "0;0") {
                __w.Write("\r\n");
            }
            this.@__PageInspector_NextRenderTracing(@__w, 8986, 124, true);
            // Fires the window resize event once, after every pin has been appended.
            __w.Write("\r\n                     \r\n                 $(window).trigger('resize');\r\n                });\r\n            </script>\r\n        ");
            this.@__PageInspector_NextRenderTracing(@__w, 9110, 7, false);
        }
        
        /// <summary>
        /// Sets page options, then builds the tree: the head becomes the page's only parsed child,
        /// so Controls[0] in __Render__control1 is the head, and page rendering goes to
        /// __Render__control1. View state is off, so none is emitted, and event validation is off,
        /// so posted event arguments are not checked against rendered controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.printpreview_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any child control is built.
            this.InitializeCulture();
            global::System.Web.UI.HtmlControls.HtmlHead @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            string assetId;
            this.@__PageInspector_BeginRenderTracing(@__w, "/PrintPreview.aspx", 319, 180, true);
            __w.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n\r\n    ");
            this.@__PageInspector_NextRenderTracing(@__w, 499, 57, false);
            // The head and body are written only for type=location; any other value yields just
            // the opening and closing html tags. The type parameter must be present, since
            // ToString is called on it directly.
            if (Request["type"].ToString() == "location") {
                this.@__PageInspector_EndRenderTracing(@__w);
                parameterContainer.Controls[0].RenderControl(@__w);
                this.@__PageInspector_BeginRenderTracing(@__w, "/PrintPreview.aspx", 9117, 280, true);
                __w.Write("\r\n        <body>\r\n            <div id=\"map\" style=\"position: relative;\">\r\n                <img id=\"mapimage\" alt=\"\" src=\"");
                this.@__PageInspector_NextRenderTracing(@__w, 9397, 239, false);
                // assetId starts empty and stays empty if reading the parameter throws; a missing
                // AssetID yields null, which string concatenation treats as empty.
                assetId = "";
                try {
                    assetId = Request["AssetID"];
                } catch (System.Exception) {
                }
                // The asset's picture is used only when assetpictures/<AssetID>.jpg exists under
                // the application root, for example assetpictures/42.jpg for AssetID 42; otherwise
                // images/floormap.png is shown.
                if (System.IO.File.Exists(Server.MapPath("~/ ") + "assetpictures/" + assetId + ".jpg")) {
                    this.@__PageInspector_NextRenderTracing(@__w, 9636, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    this.@__PageInspector_NextRenderTracing(@__w, 9661, 14, true);
                    __w.Write("assetpictures/");
                    this.@__PageInspector_NextRenderTracing(@__w, 9675, 12, false);
                    __w.Write(System.Web.HttpUtility.HtmlEncode(assetId));
                    this.@__PageInspector_NextRenderTracing(@__w, 9687, 9, true);
                    __w.Write(".jpg?ddd=");
                    this.@__PageInspector_NextRenderTracing(@__w, 9696, 34, false);
                    // Random.Next(0, 10000) returns 0 to 9999, written as the ddd query value, so
                    // repeated renders usually request a different URL for the same picture.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(new System.Random().Next(0, 10000)));
                    this.@__PageInspector_NextRenderTracing(@__w, 9730, 38, false);
                } else {
                    this.@__PageInspector_NextRenderTracing(@__w, 9768, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    this.@__PageInspector_NextRenderTracing(@__w, 9793, 19, true);
                    __w.Write("images/floormap.png");
                    this.@__PageInspector_NextRenderTracing(@__w, 9812, 28, false);
                }
                this.@__PageInspector_NextRenderTracing(@__w, 9840, 86, true);
                __w.Write("\r\n                \"/>\r\n                    \r\n            </div>\r\n        </body>\r\n    ");
                this.@__PageInspector_NextRenderTracing(@__w, 9926, 7, false);
            }
            // The closing html tag is written whatever the type parameter was.
            this.@__PageInspector_NextRenderTracing(@__w, 9933, 11, true);
            __w.Write("\r\n</html>\r\n");
            this.@__PageInspector_EndRenderTracing(@__w);
        }
        
        /// <summary>
        /// Runs before rendering in this order: base setup, control tree, file dependencies, then
        /// request validation. ValidateInput marks the query string, form and cookies for
        /// validation when they are next read, so the Request lookups in the render methods are
        /// checked.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant, so every instance reports the same type hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1189224298;
        }
        
        /// <summary>
        /// Delegates directly to the base handler, which runs the page lifecycle that calls
        /// FrameworkInitialize and later the render methods above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
