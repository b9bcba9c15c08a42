/*
 * Builds and renders a print view of one helpdesk ticket. FrameworkInitialize calls
 * __BuildControlTree, which sets page options, builds a head control and a form control, adds them
 * as children in that order and installs __Render__control1 as the render delegate. At render time
 * that delegate writes the page markup itself and renders child 0, the head, near the top. It
 * renders child 1, the form, only when hasaccess is true, so the order of the two
 * AddParsedSubObject calls must match those indices. The header shows the ticket number, a logo
 * picked from hdlogo and the customheader and showname flags of hdheader's first row, and
 * optionally a name, and the markup writes are bracketed by __PageInspector begin/end tracing
 * calls.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// helpdesk_printpreview_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class helpdesk_printpreview_aspx : global::helpdesk_PrintPreview, System.Web.IHttpHandler {
        
        #line hidden
        /// <summary>
        /// Runs once from FrameworkInitialize and fills the page's own control collection. After it
        /// returns, Controls[0] is the head and Controls[1] is the form, and normal child rendering
        /// is replaced by the custom render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.helpdesk_printpreview_aspx @__ctrl) {
            // Page-level settings are applied before any child control is created, so the head and
            // form are built under them; with view state off, controls on this page keep no view
            // state between requests.
            this.ResponseEncoding = "utf-8";
            this.EnableViewState = false;
            this.EnableEventValidation = false;
            
            // Culture is initialized here, ahead of building the head and form, so anything
            // culture-dependent in those builders already sees the request culture.
            this.InitializeCulture();

            
            #line default
            #line hidden
            
 // The head is built first on purpose: it must become child 0, because the render delegate renders
 // Controls[0] right after the opening html tag.
 global::System.Web.UI.HtmlControls.HtmlHead @__control2 = @__BuildControl__control2();

#line default
#line hidden
            // Adding through IParserAccessor appends each control to the page's Controls
            // collection in call order, which fixes the indices the render delegate uses.
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));


#line default
#line hidden
            // Head goes in at index 0.
            @__parser.AddParsedSubObject(@__control2);
            
            #line default
            #line hidden
            
            
            #line default
            #line hidden
            
 // The form is built second, so it lands at index 1.
 global::System.Web.UI.HtmlControls.HtmlForm @__control3 = @__BuildControlform1();

#line default
#line hidden
            
            #line default
            #line hidden
            
            // Form goes in at index 1; swapping this call with the head's would put the form where
            // the head is expected and the head where the ticket body is expected.
            @__parser.AddParsedSubObject(@__control3);
            
            #line default
            #line hidden
            
            
            #line default
            #line hidden
            // With a render delegate set, the page no longer renders its children one after
            // another. Children appear only where __Render__control1 calls RenderControl on them,
            // so a child the delegate never renders produces no output.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        #line hidden
        /// <summary>
        /// Writes the whole HTML document to the writer in strict top-to-bottom order, because
        /// HtmlTextWriter output cannot be reordered afterwards. parameterContainer is the page, so
        /// its Controls are the two children added in __BuildControlTree. Conditional blocks here
        /// decide which fragments and which child controls reach the response.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            
            #region __PageInspector Code Render Tracing Block
            // Begin and End tracing calls come in pairs around each markup write; the arguments
            // after the writer are passed through unchanged to the tracing helper.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 450, 174, true});
            #endregion
            
            // Doctype and opening html tag must come before the head is rendered.
            @__w.Write("\r\n\r\n<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3" +
            ".org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n\r\n<html xmlns=\"http://www.w3.org/1" +
            "999/xhtml\">\r\n");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            // Renders the head control (child 0) between the opening html tag and the body.
            parameterContainer.Controls[0].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 10580, 205, true});
            #endregion
            
            // Opens a small box fixed at the top-right corner; the text that follows the literal #
            // is the ticket number.
            @__w.Write("\r\n<body>\r\n    <div style=\"position: absolute; top: 5px; right: 5px; font-size" +
            ": 20px; background-color: #f0f5fa; border-radius: 3px; padding: 3px; box-shadow: " +
            "1px 1px 6px #ddd; border: 1px solid #ccc;\"><b>#");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 10785, 40, false});
            #endregion
            
            // Reads the first row of ticketdetails, so the table must hold at least one row or the
            // indexer throws. HtmlEncode turns the value into encoded text before writing.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["ticketid"]));
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 10825, 74, true});
            #endregion
            
            // Starts the header logo link; the href value is written next, and the closing quote
            // follows in a later write.
            @__w.Write("</b></div>\r\n    <div style=\"height: 71px;\">\r\n        <a id=\"hdlogo\" href=\"");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 10899, 43, false});
            #endregion
            
            // ResolveUrl maps the app-relative ~/ path against the application root. For example,
            // with the application at /site, this writes /site/helpdesk/Default.aspx.
            @__w.Write(base.ResolveUrl("~/helpdesk/Default.aspx"));
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 10942, 16, true});
            #endregion
            
            // Closes the href attribute and the opening a tag; the logo and name markup inside the
            // link follows.
            @__w.Write("\">\r\n            ");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 10958, 81, false});
            #endregion
            
 // Chooses the logo. A custom image is used only when hdlogo is not the empty string and
 // customheader is true; otherwise the default image is used when customheader is false or
 // showname is false. The (bool) unboxing throws if the column value is DBNull. Example:
 // customheader true, showname true, hdlogo empty gives no image at all, only the name written
 // further down.
 if (hdlogo != "" && (bool)hdheader.Rows[0]["customheader"])
            {

                
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11039, 104, true});
            #endregion
            
            // Opens the custom logo img tag; the src value is built from the next three writes.
            @__w.Write("\r\n                <img style=\"float: left; max-height: 70px; padding-left: 3px; paddin" +
            "g-top: 3px;\" src=\"");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11143, 25, false});
            #endregion
            
 // The src value is PathPrefix(), then the fixed folder helpdesk/logo/, then the encoded hdlogo.
 // For hdlogo a.png it ends in helpdesk/logo/a.png after whatever PathPrefix returns.
 @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11168, 14, true});
            #endregion
            
            @__w.Write("helpdesk/logo/");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11182, 13, false});
            #endregion
            
                   // Encoding keeps a quote or angle bracket in the stored file name from ending
                   // the src attribute early.
                   @__w.Write(System.Web.HttpUtility.HtmlEncode(hdlogo));
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11195, 24, true});
            #endregion
            
                         // Closes the src attribute and the custom img tag; an empty alt is
                         // written.
                         @__w.Write("\" alt=\"\"/>\r\n            ");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11219, 110, false});
            #endregion
            
              
            }
            else if (!(bool)hdheader.Rows[0]["customheader"] || !(bool)hdheader.Rows[0]["showname"])
            {

                
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11329, 104, true});
            #endregion
            
            // Default logo branch. Reached when the custom-logo test fails and at least one of
            // customheader or showname is false, for example customheader false with any hdlogo.
            @__w.Write("\r\n                <img style=\"float: left; max-height: 70px; padding-left: 3px; paddin" +
            "g-top: 3px;\" src=\"");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11433, 25, false});
            #endregion
            
 @__w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11458, 46, true});
            #endregion
            
            // The default image path is the same PathPrefix value followed by a fixed file under
            // images.
            @__w.Write("images/logo_orange.png\" alt=\"\"/>\r\n            ");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11504, 123, false});
            #endregion
            
              
            }
            // Separate from the logo choice, so the name can appear next to either image or on its
            // own. It needs both showname and customheader to be true: with customheader true,
            // showname true and hdlogo x.png, both the custom logo and the name are written.
            if ((bool)hdheader.Rows[0]["showname"] && (bool)hdheader.Rows[0]["customheader"])
            {

                
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11627, 44, true});
            #endregion
            
            // The font-family value is filled from the header row, so the style attribute is split
            // across three writes.
            @__w.Write("\r\n                <span style=\"font-family: ");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11671, 31, false});
            #endregion
            
  // The font value is encoded, so quotes in the stored font name cannot end the style attribute
  // early.
  @__w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["font"]));
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11702, 109, true});
            #endregion
            
                                   @__w.Write("; text-decoration: none; float: left; font-size: 24px; color: #000000;" +
            " margin-left: 10px; margin-top: 20px;\">");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11811, 31, false});
            #endregion
            
                                                                                                                                                                                                                                                                           // Name text from the same header row, encoded before
                                                                                                                                                                                                                                                                           // writing.
                                                                                                                                                                                                                                                                           @__w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["name"]));
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11842, 21, true});
            #endregion
            
                                                                                                                                                                                                                                                  // Closes the name span; the next unconditional write
                                                                                                                                                                                                                                                  // closes the link.
                                                                                                                                                                                                                                                  @__w.Write("</span>\r\n            ");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11863, 7, false});
            #endregion
            
              
            }
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11870, 43, true});
            #endregion
            
            // Closes the link and header div whichever branches above ran, so the markup stays
            // balanced in every case.
            @__w.Write("\r\n        </a>\r\n    </div>\r\n    <br/>\r\n    ");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11913, 26, false});
            #endregion
            
 // Access gate: with hasaccess true the ticket heading and the form are written; otherwise only a
 // denial message is written and the form is never rendered.
 if (hasaccess)
    {

        
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 11939, 258, true});
            #endregion
            
            // The heading holds two spans, the ticket number and then the subject.
            @__w.Write("\r\n        <h2><span>#");

        
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 12197, 40, false});
            #endregion
            
                                   @__w.Write(ticketdetails.Rows[0]["ticketid"]);
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 12237, 19, true});
            #endregion
            
                                                         @__w.Write("&nbsp;</span><span>");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 12256, 39, false});
            #endregion
            
                                                                // Subject comes from the same first row of
                                                                // ticketdetails and is encoded.
                                                                @__w.Write(System.Web.HttpUtility.HtmlEncode(ticketdetails.Rows[0]["subject"]));
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 12295, 22, true});
            #endregion
            
                                                                                             @__w.Write("</span></h2>\r\n        ");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
    // Renders the form (child 1). Because this call sits only inside the hasaccess branch, none of
    // the form's content reaches the response for a user without access.
    parameterContainer.Controls[1].RenderControl(@__w);
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 47933, 6, true});
            #endregion
            
                                                              @__w.Write("\r\n    ");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 47939, 19, false});
            #endregion
            
}
    else
    {

        
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 47958, 80, true});
            #endregion
            
            // Denial message written in place of the heading and form.
            @__w.Write("\r\n        <p style=\"color: #ff2222; margin-left: 15px;\">Access denied!</p>\r\n    ");

        
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 48038, 7, false});
            #endregion
            
}
    
            
            #line default
            #line hidden
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #region __PageInspector Code Render Tracing Block
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/helpdesk/PrintPreview.aspx", 48045, 39, true});
            #endregion
            
            // Closing markup is written after both branches, so the document ends the same way
            // with or without access.
            @__w.Write("<br class=\"clear\"/>\r\n</body>\r\n</html>\r\n");
            #region __PageInspector Code Render Tracing Block
            __PageInspector_EndRenderTracing(new object[] { @__w});
            #endregion
            
            #line default
            #line hidden
        }
        
        #line hidden
        /// <summary>
        /// Order matters here: the base initialization runs first, then the string resource pointer
        /// is set, which the build step may read from. The tree is built before file dependencies
        /// are added and input validation is turned on, so every child exists before later page
        /// stages.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(@__stringResource, 0);
            // Passing this page as the control to fill means the render delegate later finds its
            // children in this page's own Controls.
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(@__fileDependencies);
            // Turns on request validation, so request collections are checked when code reads them
            // later in the request.
            this.Request.ValidateInput();
        }
        
        #line hidden
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed constant for this page type.
            return -1536646558;
        }
        
        #line hidden
        /// <summary>
        /// Request handling passes straight to the base page, which runs the page lifecycle that
        /// leads to FrameworkInitialize and later to rendering.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        #line hidden

        /// <summary>
        /// Static initializers: each MethodInfo is looked up by name once, when the type is first
        /// used, and then shared by all requests to this page.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod
                = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod
                = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod
                = __PageInspector_LoadHelper("EndRenderTracing");
    }
}

#pragma warning restore 1591
