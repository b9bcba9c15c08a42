/*
 * Builds the control tree and HTML for a scanning page with four forms: an upload form for a text
 * or CSV list of scan targets, a form with a NetBIOS name box, a comment box and an "all
 * scanservers" checkbox, a CSV import form, and a form holding one more name box. Each builder
 * method creates one control, stores it in the page's matching member and returns it to its parent
 * form's builder, which adds the children in a fixed order. The upload form and Form6 use render
 * delegates instead of default child rendering. The upload form's delegate writes markup around
 * its children and picks them by index, so the builder's order and the renderer's indices must
 * stay in step. Each built control and written chunk is also reported to tracing helpers found by
 * reflection, which are called only when they were found.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///scanning_scanningmethods_scanningserveractions_aspx
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class scanning_scanningmethods_scanningserveractions_aspx : global::Scanning_ScanningMethods_ScanningServerActions, System.Web.IHttpHandler {
        /// <summary>
        /// Static flag shared by every instance of this page in the AppDomain. The first
        /// constructor run sets it after storing the dependency list, so later requests skip that
        /// setup.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the markup and code-behind paths. Because it is static, it
        /// is built once and shared by all requests.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the page's virtual path, registers its file dependencies once per AppDomain and
        /// raises the request timeout. The dependency step depends on the static flag above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_scanningmethods_scanningserveractions_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Scanning/ScanningMethods/ScanningServerActions.aspx";
            // Only the first construction gets past this check. The array always has two entries:
            // the .aspx path and its .aspx.cs file.
            if ((global::ASP.scanning_scanningmethods_scanningserveractions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Scanning/ScanningMethods/ScanningServerActions.aspx";
                dependencies[1] = "~/Scanning/ScanningMethods/ScanningServerActions.aspx.cs";
                // The flag is set only after the wrapped list has been stored. A construction that
                // fails inside GetWrappedFileDependencies therefore leaves the flag false, and the
                // next request tries again.
                global::ASP.scanning_scanningmethods_scanningserveractions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.scanning_scanningmethods_scanningserveractions_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds. 30,000,000 / 86,400 is about 347 days, so a long upload
            // or processing step in this page is not cut short by the request timeout.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the file picker that takes the target list and stores it in FileText. It becomes
        /// child index 0 of frmUploadScanningText, and the render delegate writes it out by that
        /// index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.FileUpload @__BuildControlFileText() {
            global::System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.FileUpload();
            this.FileText = @__ctrl;
            // The skin is applied before the ID and attributes are set. Anything set below
            // therefore overrides the same value coming from a stylesheet theme.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FileText";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("size", "35");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "FileText");
            
            #line 16 "ScanningServerActions.aspx"
            // Hands the control and fixed position data to the tracing helper. When the helper was
            // not resolved, the call does nothing and the build goes on unchanged.
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            1019,
            88,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Resolves the tracing helper type by its assembly-qualified name. It returns that type's
        /// public method called helperName, or null when the type cannot be loaded.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            global::System.Reflection.MethodInfo helper;
            global::System.Type traceHelperType;
            // The first false is throwOnError, so a missing assembly gives null instead of an
            // exception. The second false makes the name match case-sensitive.
            traceHelperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft" +
                    ".VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Publ" +
                    "icKeyToken=b03f5f7f11d50a3a", false, false);
            if ((traceHelperType != null)) {
                // GetMethod returns null when no public method has that name. If the name is
                // overloaded, it throws AmbiguousMatchException instead.
                return traceHelperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Passes the argument array to the stored helper MethodInfo. When that MethodInfo is null,
        /// the call is skipped, so tracing can be absent without affecting the page.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.scanning_scanningmethods_scanningserveractions_aspx.__PageInspector_SetTraceDataMethod != null)) {
                // Invoke with a null target calls the method as a static method. The array
                // elements become its parameters in order.
                global::ASP.scanning_scanningmethods_scanningserveractions_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Opens a traced span for a chunk the render method writes itself. It is called with the
        /// writer, the page path, two numbers and a flag, and does nothing when the helper is null.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.scanning_scanningmethods_scanningserveractions_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.scanning_scanningmethods_scanningserveractions_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Closes the current traced span. The render method calls this before each child control
        /// renders and calls Begin again afterwards, so spans cover only the page's own text and
        /// expressions.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.scanning_scanningmethods_scanningserveractions_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.scanning_scanningmethods_scanningserveractions_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Creates the upload button and stores it in btnOK. It becomes child index 1 of
        /// frmUploadScanningText and is rendered inside a div hidden with visibility:hidden.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlbtnOK() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.btnOK = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "btnOK";
            // Caption shown on the button. The class is set through the attribute collection
            // rather than CssClass, so it is written out as given.
            @__ctrl.Text = "Upload";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "btn");
            
            #line 27 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            1318,
            65,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Builds the target-list upload form. It holds FileText at index 0 and btnOK at index 1,
        /// and its content is written by __RenderfrmUploadScanningText.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmUploadScanningText() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmUploadScanningText = @__ctrl;
            @__ctrl.ID = "frmUploadScanningText";
            // Posted with POST, which together with the multipart encoding below lets the browser
            // send the file contents in the request body.
            @__ctrl.Method = "post";
            @__ctrl.Name = "frmUploadScanningText";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("target", "uploadScanningTextFrame"); // the dialog's frame (popEditForm), whose page calls closeIframe
            
            #line 12 "ScanningServerActions.aspx"
            // Browsers send a file's contents only for multipart form posts. With the default
            // urlencoded encoding, the FileUpload would receive no file data.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 18 "ScanningServerActions.aspx"
            // Adding FileText first puts it at Controls[0], which is the index the render delegate
            // uses for the file picker.
            global::System.Web.UI.WebControls.FileUpload @__ctrl1 = this.__BuildControlFileText();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 18 "ScanningServerActions.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 27 "ScanningServerActions.aspx"
            global::System.Web.UI.WebControls.Button @__ctrl2 = this.__BuildControlbtnOK();
            
            #line default
            #line hidden
            
            #line 18 "ScanningServerActions.aspx"
            // Adding btnOK second puts it at Controls[1]. Inserting or reordering children here
            // shifts what the render delegate's indices point to.
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 11 "ScanningServerActions.aspx"
            // With a render delegate set, the form no longer renders its children in sequence. It
            // calls __RenderfrmUploadScanningText, which decides where each child goes.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmUploadScanningText));
            
            #line default
            #line hidden
            
            #line 11 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            596,
            144,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the upload form's inner HTML in order: a hidden iframe named
        /// uploadScanningTextFrame, instructions, the file picker, an encoded error message, the
        /// hidden button, and a hidden loading indicator.
        /// </summary>
        private void @__RenderfrmUploadScanningText(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #line 11 "ScanningServerActions.aspx"
            // Ends the span opened outside this method before the first literal chunk, so each
            // chunk gets its own Begin/End pair.
            __PageInspector_EndRenderTracing(new object[] {
            @__w});
            
            #line default
            #line hidden
            
            #line 17 "ScanningServerActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
            @__w,
            "/Scanning/ScanningMethods/ScanningServerActions.aspx",
            740,
            279,
            true});
            
            #line default
            #line hidden
            
            #line 11 "ScanningServerActions.aspx"
            // The iframe's name matches the form's target attribute, so the post response loads
            // into this invisible frame and the visible page is not replaced.
            @__w.Write("\r\n        <iframe name=\"uploadScanningTextFrame\" style=\"display: none;\"></iframe>\r\n        <table>\r\n            <tr>\r\n" +
                "                <td>A text file (.txt or .csv) of the targets to scan: computer names or IP addresses, one a line or separated by , or ;</td>\r\n" +
                "            </tr>\r\n            <tr>\r\n                <td>");
            
            #line default
            #line hidden
            
            #line 17 "ScanningServerActions.aspx"
            __PageInspector_EndRenderTracing(new object[] {
            @__w});
            
            #line default
            #line hidden
            // Controls[0] is FileText, so the picker lands inside the open td written just above.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line 20 "ScanningServerActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
            @__w,
            "/Scanning/ScanningMethods/ScanningServerActions.aspx",
            1107,
            102,
            true});
            
            #line default
            #line hidden
            
            #line 17 "ScanningServerActions.aspx"
            @__w.Write("</td>\r\n           \r\n             </tr>\r\n        </table>\r\n        \r\n        <span style=" +
                    "\"color: red;\">");
            
            #line default
            #line hidden
            
            #line 25 "ScanningServerActions.aspx"
            __PageInspector_EndRenderTracing(new object[] {
            @__w});
            
            #line default
            #line hidden
            
            #line 25 "ScanningServerActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
            @__w,
            "/Scanning/ScanningMethods/ScanningServerActions.aspx",
            1209,
            41,
            false});
            
            #line default
            #line hidden
            
            #line 25 "ScanningServerActions.aspx"
            // Request["error"] looks in the query string, form, cookies and server variables in
            // turn. HtmlEncode turns "<b>" into "&lt;b&gt;", so the message shows as text. When
            // there is no error value, the span stays empty.
            @__w.Write(this.Server.HtmlEncode(this.Request["error"]));
            
            #line default
            #line hidden
            
            #line 25 "ScanningServerActions.aspx"
            __PageInspector_EndRenderTracing(new object[] {
            @__w});
            
            #line default
            #line hidden
            
            #line 25 "ScanningServerActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
            @__w,
            "/Scanning/ScanningMethods/ScanningServerActions.aspx",
            1250,
            68,
            true});
            
            #line default
            #line hidden
            
            #line 25 "ScanningServerActions.aspx"
            // visibility:hidden hides the button but still keeps its layout space. With
            // display:none it would take no space.
            @__w.Write("</span>\r\n   \r\n        <div style=\"visibility: hidden\">\r\n            ");
            
            #line default
            #line hidden
            
            #line 27 "ScanningServerActions.aspx"
            __PageInspector_EndRenderTracing(new object[] {
            @__w});
            
            #line default
            #line hidden
            // Controls[1] is btnOK, written inside the hidden div opened above.
            parameterContainer.Controls[1].RenderControl(@__w);
            
            #line 29 "ScanningServerActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
            @__w,
            "/Scanning/ScanningMethods/ScanningServerActions.aspx",
            1383,
            142,
            true});
            
            #line default
            #line hidden
            
            #line 27 "ScanningServerActions.aspx"
            // Opens the loading indicator. It has the id "loading", starts hidden, and its image
            // src is completed by the next two writes.
            @__w.Write("\r\n        </div>\r\n\r\n        <div style=\"visibility:hidden; text-align: center; vertical-" +
                    "align: central\" id=\"loading\" >\r\n            <img src=\"");
            
            #line default
            #line hidden
            
            #line 31 "ScanningServerActions.aspx"
            __PageInspector_EndRenderTracing(new object[] {
            @__w});
            
            #line default
            #line hidden
            
            #line 31 "ScanningServerActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
            @__w,
            "/Scanning/ScanningMethods/ScanningServerActions.aspx",
            1525,
            26,
            false});
            
            #line default
            #line hidden
            
            #line 31 "ScanningServerActions.aspx"
            // PathPrefix's result is written unencoded, directly before "images/loading.gif", so
            // the two join into one src value.
            @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #line 31 "ScanningServerActions.aspx"
            __PageInspector_EndRenderTracing(new object[] {
            @__w});
            
            #line default
            #line hidden
            
            #line 31 "ScanningServerActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
            @__w,
            "/Scanning/ScanningMethods/ScanningServerActions.aspx",
            1551,
            123,
            true});
            
            #line default
            #line hidden
            
            #line 31 "ScanningServerActions.aspx"
            // Finishes the image tag and the "Processing File" text. The loading div is closed
            // here, while the form's own closing tag is written by the form itself.
            @__w.Write("images/loading.gif\" />\r\n            <br class=\"clear\"/>\r\n            <span>Proces" +
                    "sing File ...</span>\r\n        </div>\r\n    ");
            
            #line default
            #line hidden
            
            #line 39 "ScanningServerActions.aspx"
            __PageInspector_EndRenderTracing(new object[] {
            @__w});
            
            #line default
            #line hidden
            
            #line 39 "ScanningServerActions.aspx"
            __PageInspector_BeginRenderTracing(new object[] {
            @__w,
            "/Scanning/ScanningMethods/ScanningServerActions.aspx",
            1674,
            7,
            false});
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Opens the table of Form4 and leaves a td open. The next sibling, the exclude text box,
        /// therefore renders inside that cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n      \r\n    <table>\r\n        <tr>\r\n            <td><label for=\"exclude\">C" +
                    "omputer Netbios Name :</label></td>\r\n            <td>");
            
            #line 43 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            1787,
            128,
            true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the NetBIOS name box for Form4 and stores it in exclude. It sits between the two
        /// literal controls that open and close its table cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlexclude() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.exclude = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "exclude";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "exclude");
            // CssClass puts two class names on the rendered input. The style is added through the
            // attribute collection and written as given.
            @__ctrl.CssClass = "required netbios";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 200px");
            
            #line 44 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            1915,
            119,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the name cell and writes a comment textarea and the isGlobal checkbox as plain
        /// HTML, not server controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control3() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // The checkbox starts checked. A browser posts isGlobal=true only while it is checked
            // and leaves the field out when unchecked.
            @__ctrl = new global::System.Web.UI.LiteralControl("</td>\r\n        </tr>\r\n        <tr>\r\n            <td><label for=\"comment\">Com" +
                    "ment :</label></td>\r\n            <td><textarea id=\"comment\" name=\"comment\" rows=" +
                    "\"3\" cols=\"17\" style=\"width: 200px\"></textarea></td>\r\n        </tr>\r\n        <" +
                    "tr>\r\n            <td><label for=\"comment\">Add to all scanservers</label></td>\r\n" +
                    "            <td><input type=\"checkbox\" name=\"isGlobal\" value=\"true\" checked></td>" +
                    "\r\n        </tr>\r\n    </table>\r\n\r\n  ");
            
            #line 50 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            2034,
            428,
            true});
            
            #line default
            #line hidden
            return @__ctrl;
        }

        /// <summary>
        /// Form4 has no render delegate, so its children render in the order added: opening
        /// literal, text box, closing literal. That order puts the text box in the right cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm4() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form4 = @__ctrl;
            @__ctrl.ID = "Form4";
            
            #line 43 "ScanningServerActions.aspx"
            global::System.Web.UI.LiteralControl @__ctrl1 = this.__BuildControl__control2();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 43 "ScanningServerActions.aspx"
            // The first literal must be added before the text box, because it writes the td the
            // box renders into.
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 44 "ScanningServerActions.aspx"
            global::System.Web.UI.WebControls.TextBox @__ctrl2 = this.__BuildControlexclude();
            
            #line default
            #line hidden
            
            #line 43 "ScanningServerActions.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 47 "ScanningServerActions.aspx"
            global::System.Web.UI.LiteralControl @__ctrl3 = this.__BuildControl__control3();
            
            #line default
            #line hidden
            
            #line 43 "ScanningServerActions.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 42 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            1755,
            714,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the import table with its label and leaves a td open for the FileUpload added
        /// after it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control4() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n       <div>\r\n           <table>\r\n               <tr>\r\n                   <td sty" +
                    "le=\"padding-right:10px;\"><label>Import File (CSV) </label></td>\r\n                " +
                    "   <td>");
            
            #line 64 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            5927,
            171,
            true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the CSV picker for importForm and stores it in FileUpload.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.FileUpload @__BuildControlFileUpload() {
            global::System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.FileUpload();
            this.FileUpload = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FileUpload";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("size", "35");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("accept", ".csv");
            
            #line 66 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            6098,
            88,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the picker's cell and writes a zero-size iframe named upload_target, which
        /// importForm posts into.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control5() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("</td>\r\n               </tr>\r\n               <iframe id=\"upload_targ" +
                    "et\" name=\"upload_target\" style=\"width:0;height:0;border:0px solid #fff;\"></ifr" +
                    "ame>\r\n           </table>\r\n       </div>  \r\n   ");
            
            #line 72 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            6186,
            192,
            true});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the CSV import form: an opening literal, the FileUpload, then a closing literal
        /// that includes the target iframe. It uses default rendering in that order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlimportForm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.importForm = @__ctrl;
            @__ctrl.ID = "importForm";
            @__ctrl.Method = "post";
            
            #line 63 "ScanningServerActions.aspx"
            // Multipart encoding is needed for the FileUpload's file contents to be sent with the
            // post.
            @__ctrl.Enctype = "multipart/form-data";
            
            #line default
            #line hidden
            
            #line 63 "ScanningServerActions.aspx"
            // The target matches the iframe in the closing literal, so the response loads into
            // that zero-size frame instead of replacing the page.
            @__ctrl.Target = "upload_target";
            
            #line default
            #line hidden
            
            #line 64 "ScanningServerActions.aspx"
            global::System.Web.UI.LiteralControl @__ctrl1 = this.__BuildControl__control4();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 64 "ScanningServerActions.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 66 "ScanningServerActions.aspx"
            global::System.Web.UI.WebControls.FileUpload @__ctrl2 = this.__BuildControlFileUpload();
            
            #line default
            #line hidden
            
            #line 64 "ScanningServerActions.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 71 "ScanningServerActions.aspx"
            // The closing literal comes after the picker, so it closes the cell the opening
            // literal left open.
            global::System.Web.UI.LiteralControl @__ctrl3 = this.__BuildControl__control5();
            
            #line default
            #line hidden
            
            #line 64 "ScanningServerActions.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 63 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            5823,
            562,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates a second NetBIOS name box, stores it in excludewindows, and makes it the only
        /// child of Form6.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlexcludewindows() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.excludewindows = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "excludewindows";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "excludewindows");
            // Sets three class names on the input, one more than the exclude box. Its width is
            // 254px instead of 200px.
            @__ctrl.CssClass = "required targetadd netbios";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 254px");
            
            #line 98 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            17543,
            143,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Form6 with excludewindows as its single child.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm6() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form6 = @__ctrl;
            @__ctrl.ID = "Form6";
            
            #line 98 "ScanningServerActions.aspx"
            global::System.Web.UI.WebControls.TextBox @__ctrl1 = this.__BuildControlexcludewindows();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 98 "ScanningServerActions.aspx"
            @__parser.AddParsedSubObject(@__ctrl1);
            
            #line default
            #line hidden
            
            #line 96 "ScanningServerActions.aspx"
            // The render delegate replaces Form6's default child rendering, so __RenderForm6
            // decides where excludewindows appears.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm6));
            
            #line default
            #line hidden
            
            #line 96 "ScanningServerActions.aspx"
            __PageInspector_SetTraceData(new object[] {
            @__ctrl,
            null,
            14387,
            33,
            false});
            
            #line default
            #line hidden
            return @__ctrl;
        }
    }
}

#pragma warning restore 1591
