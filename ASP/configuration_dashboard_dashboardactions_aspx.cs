/*
 * Renders one of three HTML pieces for editing dashboard pages, chosen by the request's action
 * value, and writes each only on a first request, never on a postback. The constructor records the
 * page's file dependencies once per type. FrameworkInitialize builds two forms as the page's
 * children and installs __Render__control1 as the page's render delegate. That delegate writes a
 * report picker (addreport), the page name and image form (addpage), or three priority lists built
 * from the rows in Results (showdashboarddetails). Each written piece is wrapped in calls to
 * optional tracing helpers, which are looked up by reflection and skipped when they cannot be
 * found.
 */
#pragma warning disable 1591

namespace ASP
{
    
    /// <summary>
    ///configuration_dashboard_dashboardactions_aspx
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_dashboard_dashboardactions_aspx : global::configuration_Dashboard_Dashboardactions, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time setup in the constructor. Because the field is static, it is shared
        /// by every instance of this page in the application domain, so only the first instance
        /// builds the dependency list and later instances skip that block.
        /// </summary>
        private static bool __initialized;
        /// <summary>
        /// Passed to SetStringResourcePointer in FrameworkInitialize. Nothing in this class assigns
        /// it, so the value handed over there is the field's default.
        /// </summary>
        private static object __stringResource;
        /// <summary>
        /// Holds the wrapped form of the markup path and the code-behind path. It is filled once by
        /// the first constructor call and handed to AddWrappedFileDependencies in
        /// FrameworkInitialize for every instance, so all instances share one dependency object.
        /// </summary>
        private static object __fileDependencies;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_dashboard_dashboardactions_aspx() {
            // Local array used only while the static dependency list is being built; it is not
            // kept once the wrapped form has been stored.
            string[] dependencies;
            // Set on every instance, outside the static guard, so each page object carries its
            // app-relative path even when the dependency setup below is skipped.
            this.AppRelativeVirtualPath = "~/configuration/Dashboard/Dashboardactions.aspx";
            // Runs only while __initialized is still false. In the usual case that is just the
            // first construction, and every later instance reuses the static __fileDependencies.
            if ((global::ASP.configuration_dashboard_dashboardactions_aspx.__initialized == false)) {
                // Exactly two entries, the markup file and its code-behind file, so a change to
                // either one is recorded as a dependency of this page.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/Dashboard/Dashboardactions.aspx";
                dependencies[1] = "~/configuration/Dashboard/Dashboardactions.aspx.cs";
                // Converts the plain path array into the wrapped form that
                // AddWrappedFileDependencies accepts later. The result is stored statically and is
                // not rebuilt for each request.
                global::ASP.configuration_dashboard_dashboardactions_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is raised only after __fileDependencies has been assigned, so an
                // instance that sees true also finds the dependency field already filled.
                global::ASP.configuration_dashboard_dashboardactions_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 allows a request to run for about
            // 347 days (30000000 / 86400 ≈ 347.2). It is set on every construction, not only
            // inside the one-time block.
            this.Server.ScriptTimeout = 30000000;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            // The markup of the first form's only child: a hidden input whose name and id are both
            // "selected". In the addreport branch, the client script writes the JSON list of
            // picked report ids into this field, so submitting the form sends the picks under the
            // name "selected".
            @__ctrl = new System.Web.UI.LiteralControl(@"
      <input type=""hidden"" name=""selected"" id=""selected""/>
  ");
            // Register Data for PageInspector on build
            object[] __parametersxjeEczQrPgQYuJPbu4GTFw = new object[] {
                @__ctrl,
                null,
                4365,
                62,
                true};
            // Hands the new control, a null, two numbers and true to the tracing helper unchanged.
            // If the helper could not be resolved this call does nothing, so building the control
            // never depends on tracing being present.
            this.__PageInspector_SetTraceData(__parametersxjeEczQrPgQYuJPbu4GTFw);
            return @__ctrl;
        }

        /// <summary>
        /// Resolves one static method of the tracing helper type by name. It returns the
        /// MethodInfo, or null when the type or the method cannot be found. The three static
        /// MethodInfo fields at the end of the class are filled from this method.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError set to false, Type.GetType returns null instead of throwing when
            // the named assembly or type cannot be loaded. The page therefore still builds and
            // renders where the tracing assembly is absent.
            var helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);
            // Only a resolved type is searched. Otherwise control falls through to the null
            // return, and that null makes the wrapper methods below skip their calls.
            if (helperType != null) {
                // GetMethod looks the name up among public members and returns null when there is
                // no match, so a renamed helper also leaves the field null.
                return helperType.GetMethod(helperName);
            }
            // A null result marks tracing as unavailable for the whole application domain, because
            // the fields that store it are static and are set once.
            return null;
        }

        /// <summary>
        /// Invokes the helper's static SetTraceData with null as the target, unpacking the array as
        /// its arguments. When the lookup failed the method is a no-op, which is why every control
        /// builder can call it without checking first.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            // Each call re-checks the static field, but the field is only ever set in its
            // initializer, so the answer is the same for every call in a given domain.
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Opens a traced region on the writer through the static helper, passing the writer, the
        /// markup path, two numbers and a flag. When the helper is absent nothing happens.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if(__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Closes the region most recently opened on the writer. Like the other wrappers, it does
        /// nothing when the helper could not be resolved.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if(__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            // First form of the page. No render delegate is set on it, so when the page renders
            // it, its children are written in their normal order.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Builds the hidden "selected" input literal before the form adds it as a child, so
            // the form's only child exists by the time the form is returned.
            System.Web.UI.LiteralControl @__control3 = this.@__BuildControl__control3();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // AddParsedSubObject appends the literal to the form's children, making it the form's
            // Controls[0].
            @__parser.AddParsedSubObject(@__control3);
            // Register Data for PageInspector on build
            object[] __parametersI0ZZitWQAoP1uOLwQRKACw = new object[] {
                @__ctrl,
                null,
                4344,
                90,
                false};
            // Registers the finished form with the tracing helper just before it is returned to
            // __BuildControlTree, where it becomes the page's first child.
            this.__PageInspector_SetTraceData(__parametersI0ZZitWQAoP1uOLwQRKACw);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlpagename() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            // Builds the page-name text box. It later becomes Controls[0] of the second form, and
            // __Render__control4 renders it by that index.
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            // Stored in the pagename field before any other setting, so code that reads
            // this.pagename gets this very control and its posted text.
            this.pagename = @__ctrl;
            // The skin is applied before ID, style and CssClass are set, so these explicit values
            // override any matching skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            // The ID also determines the name the browser posts the value under.
            @__ctrl.ID = "pagename";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:200px;");
            // Sets the CSS class to "required" through CssClass, while the width is written as a
            // raw style attribute.
            @__ctrl.CssClass = "required";
            // Register Data for PageInspector on build
            object[] __parametersVTaZCIEWTDggra0A0GL7Gg = new object[] {
                @__ctrl,
                null,
                5104,
                97,
                false};
            this.__PageInspector_SetTraceData(__parametersVTaZCIEWTDggra0A0GL7Gg);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlpageimage() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            // Builds the image-name text box. It later becomes Controls[1] of the second form.
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.pageimage = @__ctrl;
            // The class "jqimgchange" is set as a raw attribute rather than through CssClass. The
            // addpage script selects this class for its focusout handler, so renaming the class
            // breaks the image preview.
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "jqimgchange");
            @__ctrl.ID = "pageimage";
            // The default text "dashboardsm.gif" matches the src that __Render__control4 writes
            // for the preview image, so the text box and the preview agree when the form first
            // appears.
            @__ctrl.Text = "dashboardsm.gif";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:200px;");
            // Register Data for PageInspector on build
            object[] __parameters7JCdOG73_DC9Q9ktoLaP8g = new object[] {
                @__ctrl,
                null,
                5342,
                121,
                false};
            this.__PageInspector_SetTraceData(__parameters7JCdOG73_DC9Q9ktoLaP8g);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            // Second form of the page, given the class "frmConfigPopup" as a raw attribute. It is
            // rendered only in the addpage branch.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // The children are added in a fixed order. The page-name box goes in first as
            // Controls[0] and the image box second as Controls[1], and __Render__control4 reads
            // them by exactly those indexes, so swapping these calls would swap the two fields in
            // the table.
            System.Web.UI.WebControls.TextBox @__control5 = this.@__BuildControlpagename();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__control5);
            System.Web.UI.WebControls.TextBox @__control6 = this.@__BuildControlpageimage();
            // Reuses the same parser accessor, so this box is appended after the page-name box and
            // not placed before it.
            @__parser.AddParsedSubObject(@__control6);
            // With a render delegate set, the form does not write its children in sequence. It
            // calls __Render__control4, which places each text box inside table cells, so both
            // children must keep the positions the delegate expects.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control4));
            // Register Data for PageInspector on build
            object[] __parametersBQlpv1aZw_v_wuqzU1Axtg = new object[] {
                @__ctrl,
                null,
                4948,
                44,
                false};
            this.__PageInspector_SetTraceData(__parametersBQlpv1aZw_v_wuqzU1Axtg);
            return @__ctrl;
        }

        /// <summary>
        /// Render delegate of the second form. parameterContainer is that form. The method writes a
        /// two-row table: the page-name label and box, then the image label, the image box and a
        /// preview image with id examplepageimg whose src is PathPrefix() followed by
        /// "images/dashboardsm.gif".
        /// </summary>
        private void @__Render__control4(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The method starts by closing a traced region and ends by opening one with no
            // matching close. The tracing stays balanced only through the Begin and End calls
            // around the place where the page renders this form.
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/Dashboard/Dashboardactions.aspx",
                        4992,
                        112,
                        true});
            // Opens the table and the first row, then leaves a cell open for the page-name box,
            // which is rendered next.
            __w.Write("\n      <table>\n        <tr>\n            <td><label style=\"width:80px;\">Page Name: </label></td>\n" +
                    "            <td>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Controls[0] of this form is the pagename text box, because it was added first in
            // __BuildControl__control4.
            parameterContainer.Controls[0].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/Dashboard/Dashboardactions.aspx",
                        5201,
                        141,
                        true});
            // Closes the page-name row, whose third cell is a single non-breaking space, and opens
            // the image row up to the cell for the image box.
            __w.Write("</td>\n            <td>&nbsp;</td>\n        </tr>\n        <tr>\n            <td><label style=\"width:80px;\">" +
                    "Image: </label></td>\n            <td>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Controls[1] of this form is the pageimage text box, the second child added.
            parameterContainer.Controls[1].RenderControl(__w);
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/Dashboard/Dashboardactions.aspx",
                        5463,
                        59,
                        true});
            // The preview image's id, examplepageimg, is the element whose src the addpage script
            // replaces whenever the image box loses focus.
            __w.Write("</td>\n            <td><img id=\"examplepageimg\" alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/Dashboard/Dashboardactions.aspx",
                        5522,
                        26,
                        false});
            // The prefix is written as is into the src attribute, with no encoding. A prefix P
            // gives the src P + "images/dashboardsm.gif", and the path written next must fit after
            // it.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/Dashboard/Dashboardactions.aspx",
                        5548,
                        62,
                        true});
            // Completes the preview src and closes the table. The file name here must match the
            // pageimage default text for the preview to start in step with the box.
            __w.Write("images/dashboardsm.gif\"/></td>\n        </tr>\n      </table>\n  ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // Left open on purpose. It is closed by the End call that follows the form's rendering
            // in the addpage branch of __Render__control1.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/Dashboard/Dashboardactions.aspx",
                        5610,
                        7,
                        false});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_dashboard_dashboardactions_aspx @__ctrl) {
            // Response text is encoded as UTF-8 for this page.
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is switched off, so none of the controls keep values across posts in the
            // hidden view-state field.
            @__ctrl.EnableViewState = false;
            // Event validation is switched off, so posted values are not checked against a list
            // recorded at render time.
            @__ctrl.EnableEventValidation = false;
            // Culture is set up before any child control is created, so the controls are built
            // under the culture chosen there.
            this.InitializeCulture();
            // The first form, holding the hidden "selected" input, is created and then appended to
            // the page. It becomes the page's Controls[0].
            System.Web.UI.HtmlControls.HtmlForm @__control2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__control2);
            // The second form, holding the page-name and image boxes, is appended after the first
            // and becomes Controls[1]. The branches of __Render__control1 rely on both indexes.
            System.Web.UI.HtmlControls.HtmlForm @__control4 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__control4);
            // With this delegate in place the page writes neither form on its own. Each form
            // appears only in the branch of __Render__control1 that calls RenderControl on it. No
            // branch renders both, and ASP.NET allows only one server-side form to be rendered.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Render delegate of the page. parameterContainer is the page itself. It sets no-cache
        /// headers and then picks one branch by the lower-cased action value, and only when
        /// IsPostBack is false. For any other action, or for any postback, it writes nothing except
        /// tracing calls. A request without an action value gets null from Request, so ToLower
        /// throws. Every request must therefore carry action.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Register Begin RenderTracing data for PageInspector
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/Dashboard/Dashboardactions.aspx",
                        313,
                        188,
                        false});
            // Headers are set here, before this method writes anything to the body, while they can
            // still be changed.
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            // Response.Expires is measured in minutes, so -1 marks the response as already
            // expired.
            this.Response.Expires = -1;
            // Report picker branch. The action match ignores case, so "AddReport" also takes it.
            // It renders a script, the first form, and a list of every row in Results.
            if (((this.Request["action"].ToLower() == "addreport") 
                        && (this.IsPostBack == false))) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                // Register Begin WriteLiteral data for PageInspector
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/Dashboard/Dashboardactions.aspx",
                            501,
                            3843,
                            true});
                // The click handler is attached to document and filtered by "#popupcont li", so it
                // also covers list items added after this script runs. Each click toggles the
                // item's "selected" class, then stores the ids of all selected items as a JSON
                // array. For example, picking items with ids a and b stores ["a","b"], and
                // clearing both stores [].
                __w.Write("\n<script type=\"text/javascript\">\n    // the reports picked (their queries), sent as a JSON array in the field selected\n    $(document).on('click', '#popupcont li', function () {\n        $(this).toggleClass('selected');\n        $('#selected').val(JSON.stringify($('#popupcont li.selected').map(function () { return this.id; }).get()));\n    });\n</script>\n");
                // End Render Tracing data for PageInspector for Literal content
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                // Page Controls[0] is the first form, containing the hidden "selected" input that
                // the script fills. The list written next sits outside this form, so the picks
                // reach the post only through that hidden field.
                parameterContainer.Controls[0].RenderControl(__w);
                // Register Begin WriteLiteral data for PageInspector
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/Dashboard/Dashboardactions.aspx",
                            4434,
                            54,
                            true});
                // The list container's id, "popupcont", is the one the click handler filters on. A
                // different id would stop the picks from being recorded.
                __w.Write("\n\n  <div id=\"popupcont\">\n  <ul class=\"popupselect\">\n  ");
                // End Render Tracing data for PageInspector for Literal content
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                // Register Begin Control Render Tracing data for PageInspector
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/Dashboard/Dashboardactions.aspx",
                            4488,
                            47,
                            false});
                // One list item per row, in the table's row order. Results must be a non-null
                // table by render time. An empty table produces an empty list, and the hidden
                // field then stays unset until an item is clicked.
                foreach (System.Data.DataRow row in Results.Rows) {
                    // End Control Render Tracing data for PageInspector
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin WriteLiteral data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4535,
                                19,
                                true});
                    __w.Write("\n  \n       <li id=\"");
                    // End Render Tracing data for PageInspector for Literal content
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin Render Tracing data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4554,
                                23,
                                false});
                    // Reportquery is HTML-encoded into the id attribute. The browser decodes it
                    // when parsing, so this.id in the script, and therefore the JSON sent in
                    // "selected", holds the original query text.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Reportquery"]));
                    // End Render Tracing data for PageInspector for arbitrary expression
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin WriteLiteral data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4577,
                                2,
                                true});
                    __w.Write("\">");
                    // End Render Tracing data for PageInspector for Literal content
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin Render Tracing data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4579,
                                23,
                                false});
                    // The report title is HTML-encoded, so any markup in a title is shown as text
                    // and not parsed.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(row["Reporttitle"]));
                    // End Render Tracing data for PageInspector for arbitrary expression
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin WriteLiteral data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4602,
                                14,
                                true});
                    __w.Write("</li>\n  \n  \n  ");
                    // End Render Tracing data for PageInspector for Literal content
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin Control Render Tracing data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4616,
                                7,
                                false});
                }
                // End Control Render Tracing data for PageInspector
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                // Register Begin WriteLiteral data for PageInspector
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/Dashboard/Dashboardactions.aspx",
                            4623,
                            18,
                            true});
                // Closes the list and its container. Nothing else is written in this branch apart
                // from the trailing tracing call.
                __w.Write("\n  </ul>\n  </div>\n");
                // End Render Tracing data for PageInspector for Literal content
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                // Register Begin Control Render Tracing data for PageInspector
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/configuration/Dashboard/Dashboardactions.aspx",
                            4641,
                            78,
                            false});
            }
            else {
                // Page-setup branch, again only on a first request. It writes a preview script and
                // then the second form.
                if (((this.Request["action"].ToLower() == "addpage") 
                            && (this.IsPostBack == false))) {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin WriteLiteral data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4719,
                                148,
                                true});
                    // On focusout of the image box (class jqimgchange), the preview's src becomes
                    // the server prefix, then "images/", then whatever was typed. For example,
                    // typing home.gif points the preview at prefix + "images/home.gif". The typed
                    // value is appended as entered.
                    __w.Write("\n    <script type=\"text/javascript\">\n        $(document).on(\'focusout\', \'.jqimgchange" +
                            "\', function () {\n            $(\'#examplepageimg\').attr(\'src\', \'");
                    // End Render Tracing data for PageInspector for Literal content
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin Render Tracing data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4867,
                                26,
                                false});
                    // The prefix is baked into the JavaScript string literal at render time, so
                    // the client script uses the same prefix as the server-written preview src.
                    __w.Write(GARTATRO.General.PathPrefix());
                    // End Render Tracing data for PageInspector for arbitrary expression
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin WriteLiteral data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                4893,
                                55,
                                true});
                    // Closes the string concatenation and the script. The relative part "images/"
                    // matches the one __Render__control4 writes for the initial preview.
                    __w.Write("images/\' + $(this).val());\n        });\n    </script>\n  ");
                    // End Render Tracing data for PageInspector for Literal content
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Page Controls[1] is the second form. Rendering it runs __Render__control4,
                    // which produces the table with both text boxes and the preview image that the
                    // script above refers to.
                    parameterContainer.Controls[1].RenderControl(__w);
                    // Register Begin WriteLiteral data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                5617,
                                9,
                                true});
                    // Only whitespace is written between the form and the end of this branch.
                    __w.Write("\n  \n  \n  ");
                    // End Render Tracing data for PageInspector for Literal content
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    // Register Begin Control Render Tracing data for PageInspector
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/configuration/Dashboard/Dashboardactions.aspx",
                                5626,
                                88,
                                false});
                }
                else {
                    // Details branch. It requires an id value that parses as an Int32. It writes a
                    // sortable-list script and three lists holding the Results rows whose Priority
                    // is 1, 2 or 3.
                    if (((this.Request["action"].ToLower() == "showdashboarddetails") 
                                && (this.IsPostBack == false))) {
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    5714,
                                    60,
                                    true});
                        // Opens a script whose selectors are all scoped to the element
                        // pagedetails_N, where N is the parsed id. This keeps the lists of one
                        // dashboard page apart from those of another.
                        __w.Write("\n  \n  <script type=\"text/javascript\">\n      $(\"#pagedetails_");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    5774,
                                    30,
                                    false});
                        // int.Parse throws if id is missing or not a whole number in the Int32
                        // range, so a bad id breaks this render. Writing the parsed value means
                        // only digits and an optional minus sign reach the script. For example,
                        // "7" and " 7" both write 7, because default parsing allows surrounding
                        // whitespace.
                        __w.Write(int.Parse(this.Request["id"]));
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    5804,
                                    398,
                                    true});
                        // Makes every connectedSortable list under pagedetails_N sortable and
                        // links them through connectWith. Items can then be dragged between the
                        // Priority 1, 2 and 3 lists as well as within one list.
                        __w.Write(" .connectedSortable\").sortable({ connectWith: '.connectedSortable' });\n      $(\"#pagedetails_");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    6202,
                                    30,
                                    false});
                        // Each occurrence parses id again. They all yield the same number because
                        // the request value does not change during the render.
                        __w.Write(int.Parse(this.Request["id"]));
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    6232,
                                    66,
                                    true});
                        // Removes every sortupdate handler already on these lists before binding
                        // the new one. This way only the handler from this script runs on an
                        // update, however many were bound before.
                        __w.Write(" .connectedSortable\").unbind(\"sortupdate\");\n      $(\"#pagedetails_");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    6298,
                                    30,
                                    false});
                        __w.Write(int.Parse(this.Request["id"]));
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    6328,
                                    197,
                                    true});
                        // On each sortupdate, the handler serializes the item order of the list
                        // that fired and reads that list's element id, such as sort2_7 for
                        // Priority 2 of page 7, before posting both.
                        __w.Write(" .connectedSortable\").bind(\"sortupdate\", function (event, ui) {\n     " +
                                "     var order = $(this).sortable(\"serialize\");\n          var id = $(this" +
                                ").prop(\"id\");\n          //save to DB\n          $.post(\"");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    6525,
                                    26,
                                    false});
                        // Prefix for the save URL. It comes from the same server call used for the
                        // image paths.
                        __w.Write(GARTATRO.General.PathPrefix());
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    6551,
                                    250,
                                    true});
                        // Posts the serialized order to this page with action=saveprior and id set
                        // to the list's element id, for example "sort2_7", not a bare number.
                        // 'json' is the expected response type. The failure callback does nothing
                        // because its only statement is commented out. saveprior matches none of
                        // the three branches of this render method, so nothing but tracing is
                        // written here for it.
                        __w.Write("Configuration/Dashboard/Dashboardactions.aspx?action=saveprior&id=\" + id, or" +
                                "der, \'json\').fail(function (data) {\n              // CustomAlert(\"save: " +
                                "\" + order.toString());\n          });\n      });\n       \n       //hide fo" +
                                "r toggle\n      $(\"#pagedetails_");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    6801,
                                    30,
                                    false});
                        // Shows the details container after the sortable setup, so it becomes
                        // visible even when it starts out hidden.
                        __w.Write(int.Parse(this.Request["id"]));
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    6831,
                                    229,
                                    true});
                        // The "Hide details" link and its collapse icon use a fixed relative path
                        // ("../../images/..."), unlike the other images, which use PathPrefix().
                        // The container opened here gets the id pagedetails_N that every selector
                        // in the script targets.
                        __w.Write("\").show();\n\n  </script>\n  \n  \n  \n     <a href=\"#\" class=\"showdetails\"><" +
                                "img src=\"../../images/collapse.gif\" width=\"9\" height=\"9\" style=\"padding-" +
                                "top:1px\"/>&nbsp;Hide details</a>\n            <div class=\"pagedetails\" id" +
                                "=\"pagedetails_");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    7060,
                                    30,
                                    false});
                        // The container id must use the same parsed number as the script's
                        // selectors, otherwise sorting and saving would attach to nothing.
                        __w.Write(int.Parse(this.Request["id"]));
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    7090,
                                    339,
                                    true});
                        // Each priority block has a heading, an "Add reports" link (class
                        // addreport) and a list. The list id sort1_N becomes the id posted to
                        // saveprior when Priority 1 changes.
                        __w.Write("\">\n            <b>Priority 1</b> <a href=\"#\" class=\"addreport\">Add reports</a>\n            <ul id=\"sort1_");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    7429,
                                    30,
                                    false});
                        // The Priority 1 list id ends with the same parsed page number as the
                        // container.
                        __w.Write(int.Parse(this.Request["id"]));
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    7459,
                                    43,
                                    true});
                        // The class connectedSortable puts this list in the set made sortable and
                        // connected by the script.
                        __w.Write("\" class=\"connectedSortable\">\n \n            ");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Control Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    7502,
                                    143,
                                    false});
                        // Selects the rows of Results whose Priority reads "1", ordered by
                        // Sortorder ascending. The key is typed object, so the default comparer
                        // compares the raw values, and all Sortorder values must be comparable
                        // with each other, for example all of one numeric type. OrderBy is stable:
                        // values 3,1,2 come out 1,2,3, and equal values keep their table order.
                        foreach (System.Data.DataRow thisObject in System.Data.EnumerableRowCollectionExtensions.OrderBy<System.Data.DataRow, object>(System.Data.EnumerableRowCollectionExtensions.Where<System.Data.DataRow>(System.Data.DataTableExtensions.AsEnumerable(Results), ((System.Func<System.Data.DataRow, bool>)((System.Data.DataRow id) => {
                            // Comparing the string form lets both an integer 1 and the text "1"
                            // match. A DBNull gives an empty string and matches no priority, and a
                            // row whose Priority is not 1, 2 or 3 appears in none of the three
                            // lists.
                            return (id["Priority"].ToString() == "1");
                        }))), ((System.Func<System.Data.DataRow, object>)((System.Data.DataRow o) => {
                            // Returns the raw column value as the sort key, with no conversion, so
                            // the database type of Sortorder decides the ordering.
                            return o["Sortorder"];
                        })))) {
                            // End Control Render Tracing data for PageInspector
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7645,
                                        25,
                                        true});
                            // Each item's id is HomepageID, an underscore, and HomepageID again,
                            // so 12 gives "12_12". sortable("serialize") splits such ids at the
                            // separator into a key and a value, so this item adds 12[]=12 to the
                            // posted order.
                            __w.Write("\n                <li id=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7670,
                                        22,
                                        false});
                            // HomepageID is written through its string form, with no encoding,
                            // into the id attribute.
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7692,
                                        1,
                                        true});
                            __w.Write("_");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7693,
                                        22,
                                        false});
                            // The second half of the item id repeats the same HomepageID, and it
                            // is the value part that serialize extracts.
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7715,
                                        46,
                                        true});
                            __w.Write("\">\n                    <span class=\"sorttext\">");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7761,
                                        23,
                                        false});
                            // The title is HTML-encoded before being placed in the sorttext span.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(thisObject["Reporttitle"]));
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7784,
                                        44,
                                        true});
                            __w.Write("</span>\n                    <div><input id=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7828,
                                        22,
                                        false});
                            // The checkbox id is the bare HomepageID, without the underscore form
                            // the list item uses.
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7850,
                                        38,
                                        true});
                            // In the Priority 1 list the checkbox also carries title="showcolor".
                            // The Priority 2 and 3 lists leave the title out.
                            __w.Write("\" title=\"showcolor\" class=\"showcolor\" ");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Control Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7888,
                                        30,
                                        false});
                            // The unboxing cast requires Showcolor to hold a real bool. A DBNull
                            // in that column throws InvalidCastException and stops the render.
                            // When the value is true the checked attribute is added, and otherwise
                            // the box starts unchecked.
                            if ((bool)thisObject["Showcolor"]) {
                                // End Control Render Tracing data for PageInspector
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                // Register Begin WriteLiteral data for PageInspector
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/configuration/Dashboard/Dashboardactions.aspx",
                                            7918,
                                            19,
                                            true});
                                // Adds the checked attribute with spaces on both sides, so it
                                // stays separate from the attributes around it.
                                __w.Write(" checked=\"checked\" ");
                                // End Render Tracing data for PageInspector for Literal content
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                // Register Begin Control Render Tracing data for PageInspector
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/configuration/Dashboard/Dashboardactions.aspx",
                                            7937,
                                            7,
                                            false});
                            }
                            // End Control Render Tracing data for PageInspector
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        7944,
                                        80,
                                        true});
                            // Closes the checkbox markup and starts the "down" link, whose icon
                            // path begins with the server prefix.
                            __w.Write(" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img" +
                                    " src=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        8024,
                                        26,
                                        false});
                            // Down and up arrows take their path from PathPrefix(). The delete
                            // icon written later uses a fixed relative path.
                            __w.Write(GARTATRO.General.PathPrefix());
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        8050,
                                        92,
                                        true});
                            __w.Write("img/ContextMenu/arrow_down.png\" /></a>\n                    <a href=\"#\" class=" +
                                    "\"up\"><img src=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        8142,
                                        26,
                                        false});
                            __w.Write(GARTATRO.General.PathPrefix());
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        8168,
                                        165,
                                        true});
                            // Up arrow, then a removerep link with the delete icon, then the end
                            // of the list item. Each item therefore has three links, with classes
                            // down, up and removerep.
                            __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class" +
                                    "=\"removerep\"><img src=\"../../images/delete16.png\" /></a>\n                " +
                                    "</li>\n            ");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Control Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        8333,
                                        6,
                                        false});
                        }
                        // End Control Render Tracing data for PageInspector
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    8339,
                                    271,
                                    true});
                        // Closes the Priority 1 list, then writes one hidden list item. It has the
                        // same inner structure as the real items but no id, an empty title span
                        // and an unchecked checkbox without an id. It appears once per render,
                        // between the Priority 1 and Priority 2 blocks, and because it lacks the
                        // connectedSortable class it is not one of the sortable lists.
                        __w.Write("\n            </ul>\n            <ul class=\"template\" style=\"display: none;\">\n                <li><span class=\"sorttext\"></span><div><input class=\"showcolor\" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img src=\"");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    8610,
                                    26,
                                    false});
                        // The hidden item uses the same prefixed arrow paths as the real items.
                        __w.Write(GARTATRO.General.PathPrefix());
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    8636,
                                    92,
                                    true});
                        __w.Write("img/ContextMenu/arrow_down.png\" /></a>\n                    <a href=\"#\" class=" +
                                "\"up\"><img src=\"");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    8728,
                                    26,
                                    false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    8754,
                                    503,
                                    true});
                        // Finishes the hidden item and opens the Priority 2 block. Its list id is
                        // sort2_N, so a change there posts an id starting with sort2_.
                        __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class=\"removerep\"><img src=\"../../images/delete16.png\" /></a></li>\n            </ul>\n            <b>Priority 2</b> <a href=\"#\" class=\"addreport\">Add reports</a>\n            <ul id=\"sort2_");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    9257,
                                    30,
                                    false});
                        // Same parsed page number as the container and the other lists.
                        __w.Write(int.Parse(this.Request["id"]));
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    9287,
                                    42,
                                    true});
                        __w.Write("\" class=\"connectedSortable\">\n\n            ");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Control Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    9329,
                                    142,
                                    false});
                        // Same query as the Priority 1 list, but filtered on "2". Each priority
                        // scans the whole of Results again, so a row with Priority 2 is written
                        // only here.
                        foreach (System.Data.DataRow thisObject in System.Data.EnumerableRowCollectionExtensions.OrderBy<System.Data.DataRow, object>(System.Data.EnumerableRowCollectionExtensions.Where<System.Data.DataRow>(System.Data.DataTableExtensions.AsEnumerable(Results), ((System.Func<System.Data.DataRow, bool>)((System.Data.DataRow id) => {
                            // Matches on the string form, so an integer 2 and the text "2" are
                            // treated alike.
                            return (id["Priority"].ToString() == "2");
                        }))), ((System.Func<System.Data.DataRow, object>)((System.Data.DataRow o) => {
                            return o["Sortorder"];
                        })))) {
                            // End Control Render Tracing data for PageInspector
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9471,
                                        25,
                                        true});
                            // Each Priority 2 item gets the same HomepageID_HomepageID id and
                            // inner layout as a Priority 1 item, so items moved between lists keep
                            // a consistent form.
                            __w.Write("\n                <li id=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9496,
                                        22,
                                        false});
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9518,
                                        1,
                                        true});
                            __w.Write("_");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9519,
                                        22,
                                        false});
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9541,
                                        46,
                                        true});
                            __w.Write("\">\n                    <span class=\"sorttext\">");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9587,
                                        23,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(thisObject["Reporttitle"]));
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9610,
                                        45,
                                        true});
                            // Unlike the Priority 1 item, this checkbox markup has no title
                            // attribute, only the id and the showcolor class.
                            __w.Write("</span>\n                     <div><input id=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9655,
                                        22,
                                        false});
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9677,
                                        20,
                                        true});
                            // The showcolor class is kept, so any handler that selects on the
                            // class treats Priority 2 checkboxes like Priority 1 ones.
                            __w.Write("\" class=\"showcolor\" ");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Control Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9697,
                                        30,
                                        false});
                            // Same requirement as Priority 1: Showcolor must be a non-null bool,
                            // or the cast throws.
                            if ((bool)thisObject["Showcolor"]) {
                                // End Control Render Tracing data for PageInspector
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                // Register Begin WriteLiteral data for PageInspector
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/configuration/Dashboard/Dashboardactions.aspx",
                                            9727,
                                            19,
                                            true});
                                __w.Write(" checked=\"checked\" ");
                                // End Render Tracing data for PageInspector for Literal content
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                // Register Begin Control Render Tracing data for PageInspector
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/configuration/Dashboard/Dashboardactions.aspx",
                                            9746,
                                            7,
                                            false});
                            }
                            // End Control Render Tracing data for PageInspector
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9753,
                                        80,
                                        true});
                            __w.Write(" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img" +
                                    " src=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9833,
                                        26,
                                        false});
                            __w.Write(GARTATRO.General.PathPrefix());
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9859,
                                        92,
                                        true});
                            __w.Write("img/ContextMenu/arrow_down.png\" /></a>\n                    <a href=\"#\" class=" +
                                    "\"up\"><img src=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9951,
                                        26,
                                        false});
                            __w.Write(GARTATRO.General.PathPrefix());
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        9977,
                                        165,
                                        true});
                            // Same three item links (down, up, removerep) as the Priority 1 items.
                            __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class" +
                                    "=\"removerep\"><img src=\"../../images/delete16.png\" /></a>\n                " +
                                    "</li>\n            ");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Control Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10142,
                                        6,
                                        false});
                        }
                        // End Control Render Tracing data for PageInspector
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    10148,
                                    352,
                                    true});
                        // Closes Priority 2 and opens Priority 3 with list id sort3_N. This block
                        // has no hidden template list of its own.
                        __w.Write("\n            </ul>\n            <b>Priority 3</b> <a href=\"#\" class=\"addreport\">Add reports</a>\n            <ul id=\"sort3_");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    10500,
                                    30,
                                    false});
                        // Same parsed page number once more. All three lists and the container
                        // share it.
                        __w.Write(int.Parse(this.Request["id"]));
                        // End Render Tracing data for PageInspector for arbitrary expression
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    10530,
                                    42,
                                    true});
                        __w.Write("\" class=\"connectedSortable\">\n\n            ");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Control Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    10572,
                                    144,
                                    false});
                        // Third pass over Results, keeping rows whose Priority reads "3", ordered
                        // by Sortorder with the same comparable-values requirement.
                        foreach (System.Data.DataRow thisObject in System.Data.EnumerableRowCollectionExtensions.OrderBy<System.Data.DataRow, object>(System.Data.EnumerableRowCollectionExtensions.Where<System.Data.DataRow>(System.Data.DataTableExtensions.AsEnumerable(Results), ((System.Func<System.Data.DataRow, bool>)((System.Data.DataRow id) => {
                            // As in the other filters, values are compared as text, so 3 and "3"
                            // both match.
                            return (id["Priority"].ToString() == "3");
                        }))), ((System.Func<System.Data.DataRow, object>)((System.Data.DataRow o) => {
                            return o["Sortorder"];
                        })))) {
                            // End Control Render Tracing data for PageInspector
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10716,
                                        25,
                                        true});
                            // Priority 3 items have the same id scheme as the other lists, so
                            // serialize yields the same key and value form whichever list an item
                            // ends up in.
                            __w.Write("\n                <li id=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10741,
                                        22,
                                        false});
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10763,
                                        1,
                                        true});
                            __w.Write("_");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10764,
                                        22,
                                        false});
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10786,
                                        46,
                                        true});
                            __w.Write("\">\n                    <span class=\"sorttext\">");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10832,
                                        23,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(thisObject["Reporttitle"]));
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10855,
                                        44,
                                        true});
                            __w.Write("</span>\n                    <div><input id=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10899,
                                        22,
                                        false});
                            __w.Write(thisObject["HomepageID"]);
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10921,
                                        20,
                                        true});
                            // As in Priority 2, the checkbox has no title attribute.
                            __w.Write("\" class=\"showcolor\" ");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Control Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10941,
                                        30,
                                        false});
                            // The same bool cast decides whether the checked attribute is written.
                            if ((bool)thisObject["Showcolor"]) {
                                // End Control Render Tracing data for PageInspector
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                // Register Begin WriteLiteral data for PageInspector
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/configuration/Dashboard/Dashboardactions.aspx",
                                            10971,
                                            19,
                                            true});
                                __w.Write(" checked=\"checked\" ");
                                // End Render Tracing data for PageInspector for Literal content
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                // Register Begin Control Render Tracing data for PageInspector
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            "/configuration/Dashboard/Dashboardactions.aspx",
                                            10990,
                                            7,
                                            false});
                            }
                            // End Control Render Tracing data for PageInspector
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        10997,
                                        80,
                                        true});
                            __w.Write(" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img" +
                                    " src=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        11077,
                                        26,
                                        false});
                            __w.Write(GARTATRO.General.PathPrefix());
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        11103,
                                        92,
                                        true});
                            __w.Write("img/ContextMenu/arrow_down.png\" /></a>\n                    <a href=\"#\" class=" +
                                    "\"up\"><img src=\"");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        11195,
                                        26,
                                        false});
                            __w.Write(GARTATRO.General.PathPrefix());
                            // End Render Tracing data for PageInspector for arbitrary expression
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin WriteLiteral data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        11221,
                                        165,
                                        true});
                            __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class" +
                                    "=\"removerep\"><img src=\"../../images/delete16.png\" /></a>\n                " +
                                    "</li>\n            ");
                            // End Render Tracing data for PageInspector for Literal content
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            // Register Begin Control Render Tracing data for PageInspector
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/configuration/Dashboard/Dashboardactions.aspx",
                                        11386,
                                        6,
                                        false});
                        }
                        // End Control Render Tracing data for PageInspector
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin WriteLiteral data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    11392,
                                    46,
                                    true});
                        // Closes the Priority 3 list and the pagedetails_N container opened before
                        // the Priority 1 block.
                        __w.Write("\n\n            </ul>\n            </div>\n  \n\n\n  ");
                        // End Render Tracing data for PageInspector for Literal content
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        // Register Begin Control Render Tracing data for PageInspector
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/configuration/Dashboard/Dashboardactions.aspx",
                                    11438,
                                    7,
                                    false});
                    }
                }
            }
            // End Control Render Tracing data for PageInspector
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Sets up the page before its lifecycle events run. The base setup runs first, then the
        /// string resource pointer is set, the control tree is built, the file dependencies are
        /// attached, and request validation is switched on. The tree has to exist before rendering,
        /// because the render delegates read children by index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // The base setup runs before anything else, so this page's own settings are applied on
            // top of it.
            base.FrameworkInitialize();
            // Points the page at the static string resource, offset 0, before the tree is built.
            this.SetStringResourcePointer(global::ASP.configuration_dashboard_dashboardactions_aspx.__stringResource, 0);
            // Builds the two forms and installs the page render delegate on this instance.
            this.@__BuildControlTree(this);
            // Attaches the static dependency object created by the first constructor call. Every
            // instance adds the same object.
            this.AddWrappedFileDependencies(global::ASP.configuration_dashboard_dashboardactions_aspx.__fileDependencies);
            // Switches on request validation for later reads of the query string, form and
            // cookies. The render reads action and id through Request, so those reads are checked,
            // and a value that looks like markup raises HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed number that is the same for every instance of this page type and does
        /// not depend on any state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() { 
            // A constant with no link to the page's content. It stays the same across requests.
            return -503010510;
        }
        
        /// <summary>
        /// Entry point for handling a request. Handing it to the base runs the whole page
        /// lifecycle, including FrameworkInitialize, the events and the render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // Nothing is added before or after the base processing.
            base.ProcessRequest(context);
        }

        /// <summary>
        /// Static initializer, run once when the type is initialized. It holds the SetTraceData
        /// method, or null when the tracing helper cannot be resolved, in which case
        /// __PageInspector_SetTraceData does nothing.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Resolved the same way. A null here turns every Begin call in both render delegates into
        /// a no-op without changing the HTML that is written.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// The matching End method. All three lookups succeed or fail together only when the helper
        /// type itself is missing. If the type loads, each method name is looked up separately.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }

}

#pragma warning restore 1591
