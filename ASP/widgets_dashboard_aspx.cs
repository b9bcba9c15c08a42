/*
 * Serves a dashboard widget page. It builds a hidden form holding a page picker and a save button,
 * then renders an HTML table of report links from the inherited dsreports rows, grouped under a
 * header whenever the priority changes, and ends with a script that refreshes each row's count
 * from a JSON endpoint. FrameworkInitialize builds the control tree, and that step installs
 * __Render__control1 as the page's render delegate, so the output follows that method rather than
 * the order of the child controls. Every block of output is wrapped in Begin/End tracing calls
 * that go through reflection-loaded helpers; these do nothing when the helper type is absent.
 * Static state is shared across instances: the first constructed instance computes the file
 * dependency list once, and the three helper method handles are resolved once when the type
 * initializes.
 */
#pragma warning disable 1591

namespace ASP {
    #line 1 "c:\sites\web\beta\Widgets\DashBoard.aspx"
    using System;
    
    #line default
    #line hidden
    using System.Data;
    
    #line 1 "c:\sites\web\beta\Widgets\DashBoard.aspx"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 1 "c:\sites\web\beta\Widgets\DashBoard.aspx"
    using System.Web;
    
    #line default
    #line hidden
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    #line 1 "c:\sites\web\beta\Widgets\DashBoard.aspx"
    using GARTATRO;
    
    #line default
    #line hidden
    
    /// <summary>
    /// Extends DashBoard and fills inherited members that are not declared here: SelectPage, save
    /// and WidgetForm. It also reads the inherited dsreports, State and TabControlID while
    /// rendering. IRequiresSessionState makes ASP.NET load read-write session state before this
    /// handler processes the request.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_dashboard_aspx : global::DashBoard, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        #line 1 "c:\sites\web\beta\Widgets\DashBoard.aspx"
        
        #line default
        #line hidden

        /// <summary>
        /// Set by the first constructor that runs. Later instances then reuse the list already
        /// stored in __fileDependencies instead of building it again; it is never reset.
        /// </summary>
        private static bool __initialized;

        /// <summary>
        /// Handed to SetStringResourcePointer with offset 0 during FrameworkInitialize, ahead of
        /// building the control tree.
        /// </summary>
        private static object __stringResource;

        /// <summary>
        /// Shared wrapped dependency list covering the markup path and its .cs companion. Every
        /// instance attaches it in FrameworkInitialize, so each page object is tied to both paths.
        /// </summary>
        private static object __fileDependencies;
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public widgets_dashboard_aspx() {
            // Virtual path the page reports for itself. The first dependency entry below uses the
            // same path, so the two must stay in step if the page moves.
            this.AppRelativeVirtualPath = "~/Widgets/DashBoard.aspx";
            // Only the first instance builds the dependency list; every later constructor skips
            // straight to the timeout setting.
            if ((global::ASP.widgets_dashboard_aspx.__initialized == false)) {
                // Two entries: the page markup and its code-behind file, in that order.
                string[] fileDependencies = new string[2];
                fileDependencies[0] = "~/Widgets/DashBoard.aspx";
                fileDependencies[1] = "~/Widgets/DashBoard.aspx.cs";
                // GetWrappedFileDependencies converts the plain path strings into the form
                // AddWrappedFileDependencies takes later. The result is kept in a static field and
                // shared by all instances rather than rebuilt per request.
                global::ASP.widgets_dashboard_aspx.__fileDependencies = this.GetWrappedFileDependencies(fileDependencies);
                // Set only after the list is stored, so an instance that sees true finds
                // __fileDependencies already filled in.
                global::ASP.widgets_dashboard_aspx.__initialized = true;
            }
            // ScriptTimeout is measured in seconds. 30,000,000 seconds divided by 86,400 is
            // roughly 347 days, so this lifts the execution limit for the request that constructs
            // the page far beyond any normal render of the report table.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #line 19 "c:\sites\web\beta\Widgets\DashBoard.aspx"
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl __ctrl;

            __ctrl = new System.Web.UI.LiteralControl();
            
            #line 694 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden
            
            #line 697 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            __ctrl.Text = "\r\n        Page:\r\n        ";
            
            #line default
            #line hidden

            // Registers the new control with the tracing helper. The array holds the control, a
            // null, two integers and a flag, and is passed through unchanged. When the helper
            // could not be loaded, this call does nothing.
            object[] parameters = new object[] { __ctrl, null, 694, 25, true};
            this.__PageInspector_SetTraceData(parameters);

            return __ctrl;
        }
        /// <summary>
        /// Looks up a public static method by name on the tracing helper type. With throwOnError:
        /// false, Type.GetType returns null instead of throwing when the helper assembly cannot be
        /// found. In that case this method returns null, and the wrapper that uses the result skips
        /// its call on every request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type tracedType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=" +
                                "14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false);

            // Return the method from the traced type's helper.
            if (tracedType != null) {
                // GetMethod returns null when no public method with that name exists. A helper
                // assembly lacking one of the three names therefore disables only the matching
                // wrapper.
                return tracedType.GetMethod(helperName);
            }

            // The traced type does not exist. Return null.
            return null;
        }
        
        /// <summary>
        /// Forwards control registration to the static helper, passing a null target and the array
        /// as the argument list. It is skipped whenever the lookup returned null, so page building
        /// never depends on the helper being present.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a tracing span for the block written next. In __Render__control1 each Begin is
        /// matched by an End on the same writer before the next Begin, including inside every
        /// branch of the report loop, so the spans nest evenly whichever path a row takes.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the span opened by the previous BeginRenderTracing. Its argument array holds only
        /// the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList __BuildControlSelectPage() {
            System.Web.UI.WebControls.DropDownList __ctrl;

            __ctrl = new System.Web.UI.WebControls.DropDownList();
            this.SelectPage = __ctrl;
            // Applies any stylesheet theme skin before the declared attributes are set, so the ID
            // and binding fields assigned next take precedence over skin values.
            __ctrl.ApplyStyleSheetSkin(this);
            
            #line 719 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden
            
            #line 719 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            __ctrl.ID = "SelectPage";
            
            #line default
            #line hidden
            
            #line 719 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            // When the list is data bound, each row's pagename column becomes the visible item
            // text and its pageid column becomes the item value.
            __ctrl.DataTextField = "pagename";
            
            #line default
            #line hidden
            
            #line 719 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            __ctrl.DataValueField = "pageid";
            
            #line default
            #line hidden

            object[] parameters = new object[] { __ctrl, null, 719, 131, false};
            this.__PageInspector_SetTraceData(parameters);

            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control3() {
            System.Web.UI.LiteralControl __ctrl;

            __ctrl = new System.Web.UI.LiteralControl();
            
            #line 850 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden
            
            #line 853 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            __ctrl.Text = "\r\n        <br />\r\n        <br class=\"clear\" />\r\n        ";
            
            #line default
            #line hidden

            object[] parameters = new object[] { __ctrl, null, 850, 56, true};
            this.__PageInspector_SetTraceData(parameters);

            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button __BuildControlsave() {
            System.Web.UI.WebControls.Button __ctrl;

            __ctrl = new System.Web.UI.WebControls.Button();
            this.save = __ctrl;
            __ctrl.ApplyStyleSheetSkin(this);
            
            #line 906 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden
            
            #line 906 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            // Class used to style the button; the style block at the end of the page does not
            // define it.
            __ctrl.CssClass = "widgetssavebutton";
            
            #line default
            #line hidden
            
            #line 906 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            __ctrl.ID = "save";
            
            #line default
            #line hidden
            
            #line 906 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            // View state is turned off on the button itself; the page also turns it off for
            // everything in __BuildControlTree.
            __ctrl.EnableViewState = false;
            
            #line default
            #line hidden

            object[] parameters = new object[] { __ctrl, null, 906, 92, false};
            this.__PageInspector_SetTraceData(parameters);

            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control4() {
            System.Web.UI.LiteralControl __ctrl;

            __ctrl = new System.Web.UI.LiteralControl();
            
            #line 998 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden
            
            #line 1001 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            __ctrl.Text = "\r\n        ";
            
            #line default
            #line hidden

            object[] parameters = new object[] { __ctrl, null, 998, 10, true};
            this.__PageInspector_SetTraceData(parameters);

            return __ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm __ctrl;

            __ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = __ctrl;
            
            #line 638 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden
            
            #line 638 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            __ctrl.ID = "WidgetForm";
            
            #line default
            #line hidden
            
            #line 638 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            // A form target makes the browser load the form's submission into the window or frame
            // named frmwidget, instead of the window that shows this widget.
            __ctrl.Target = "frmwidget";
            
            #line default
            #line hidden
            System.Web.UI.LiteralControl __ctrl1;
            __ctrl1 = this.__BuildControl__control2();
            // Children are added through IParserAccessor.AddParsedSubObject, the same path the
            // framework uses for content declared in markup, so the form treats them as its own
            // content.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.WebControls.DropDownList __ctrl2;
            __ctrl2 = this.__BuildControlSelectPage();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.LiteralControl __ctrl3;
            __ctrl3 = this.__BuildControl__control3();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.WebControls.Button __ctrl4;
            __ctrl4 = this.__BuildControlsave();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.LiteralControl __ctrl5;
            __ctrl5 = this.__BuildControl__control4();
            __parser.AddParsedSubObject(__ctrl5);

            // Registers the finished form with the tracing helper only after all five children
            // have been attached.
            object[] parameters = new object[] { __ctrl, null, 638, 377, false};
            this.__PageInspector_SetTraceData(parameters);

            return __ctrl;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(widgets_dashboard_aspx __ctrl) {
            // Sets the response up as HTML sent in UTF-8, matching the markup written by the
            // render delegate.
            __ctrl.ContentType = "text/html";
            __ctrl.ResponseEncoding = "utf-8";
            // With view state off at page level, child controls such as SelectPage do not restore
            // their item lists from view state on postback. Whatever fills the picker has to do so
            // again on each request.
            __ctrl.EnableViewState = false;
            // Event validation is off, so values posted for the picker or button are not checked
            // against the items and controls rendered earlier.
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any child control is created, so culture settings are
            // in place while the form is built.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // The form is the only child this method adds to the page. That is why the render
            // delegate can reach it as Controls[0].
            __parser.AddParsedSubObject(__ctrl1);
            // Once a render delegate is set, the page renders by calling __Render__control1
            // instead of rendering its children one after another. The form therefore appears only
            // where that method calls RenderControl.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        /// <summary>
        /// Writes the whole response body in order: cache headers and the access check, the hidden
        /// edit panel with the form, one table row per report with a header whenever the priority
        /// changes, an optional config link, a style block and a closing script. parameterContainer
        /// is the page itself, so its first control is the form. The Begin/End tracing pairs around
        /// each write do not change the output.
        /// </summary>
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The first span covers the code section that sets headers and checks access, before
            // any markup is written.
            object[] renderParameters = new object[] { __w, @"/Widgets/DashBoard.aspx", 317, 196, false};
            this.__PageInspector_BeginRenderTracing(renderParameters);
            
            #line 317 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden

    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;
    // The WebsiteAccess permission check runs on every render, before any report markup reaches
    // the writer.
    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
    
            #line 323 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden
            object[] renderParameters1 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters1);
            object[] renderParameters2 = new object[] { __w, @"/Widgets/DashBoard.aspx", 513, 125, true};
            this.__PageInspector_BeginRenderTracing(renderParameters2);
            // The edit panel is hidden with display:none. It holds an empty form followed by
            // WidgetForm, so the picker and save button are present in the document but start out
            // invisible.
            __w.Write("\r\n<div class=\"dragbox-content\">\r\n    <div class=\"editpanel\" style=\"display: none\">\r\n        <" +
                    "form>\r\n        </form>\r\n        ");
            object[] renderParameters3 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters3);

            // Renders the form and its five children at this point, so they land inside the hidden
            // edit panel and not at the page's top level.
            parameterContainer.Controls[0].RenderControl(__w);
            object[] renderParameters4 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1015, 91, true};
            this.__PageInspector_BeginRenderTracing(renderParameters4);
            // Opens the table that holds the priority headers and report rows; the table is closed
            // after the loop ends.
            __w.Write("\r\n    </div>\r\n    <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\" width=\"100%\">" +
                    "\r\n        ");
            object[] renderParameters5 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters5);
            object[] renderParameters6 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1106, 385, false};
            this.__PageInspector_BeginRenderTracing(renderParameters6);
            
            #line 1106 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden

        // Loop state shared across rows. current_priority holds the last priority seen, compared
        // as text, and total, error and errortxt are reset at the start of each row.
        int priority = -1;
        // Starting at "0" means a first row whose priority prints as 0 gets no header, while any
        // other first value gets one.
        string current_priority = "0";
        bool error = false;
        string errortxt = "";
        int total = 0;

        // Rows are written in the order the table holds them, and a header appears each time the
        // priority text changes. Rows need to arrive sorted by priority to get one header per
        // group. For priorities 1,1,2, headers appear before the first and third rows; for 1,2,1,
        // three headers appear.
        foreach (DataRow rep in dsreports.Rows)
        {
            // Comparison is by string, so a value stored as 1 and one stored as "1" count as the
            // same group.
            if (current_priority != rep["priority"].ToString())
            {
                // Records the new group value before the header is written, so the following rows
                // with the same priority skip this block.
                current_priority = rep["priority"].ToString();
                object[] renderParameters51 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters51);
                object[] renderParameters7 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1491, 147, true};
                this.__PageInspector_BeginRenderTracing(renderParameters7);
                // Opens the header row, which spans six columns and nests its own full-width table
                // for the label.
                __w.Write("\r\n        <tr>\r\n            <td colspan=\"6\">\r\n                <table border=" +
                        "\"0\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\">\r\n                    ");
                object[] renderParameters8 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters8);
                object[] renderParameters9 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1638, 45, false};
                this.__PageInspector_BeginRenderTracing(renderParameters9);
                if (priority != -1)
                {
                    object[] renderParameters52 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters52);
                    object[] renderParameters10 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1683, 96, true};
                    this.__PageInspector_BeginRenderTracing(renderParameters10);
                    __w.Write("\r\n                    <tr>\r\n                        <td>\r\n                    " +
                            "        <img src=\"");
                    object[] renderParameters53 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters53);
                    object[] renderParameters11 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1779, 25, false};
                    this.__PageInspector_BeginRenderTracing(renderParameters11);
                    __w.Write(GARTATRO.General.PathPrefix());
                    object[] renderParameters54 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters54);
                    object[] renderParameters12 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1804, 122, true};
                    this.__PageInspector_BeginRenderTracing(renderParameters12);
                    __w.Write("images/space.gif\" width=\"5\" height=\"14\" />\r\n                       " +
                            " </td>\r\n                    </tr>\r\n                    ");
                    object[] renderParameters55 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters55);
                    object[] renderParameters13 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1926, 6, false};
                    this.__PageInspector_BeginRenderTracing(renderParameters13);
                }
                object[] renderParameters56 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters56);
                object[] renderParameters14 = new object[] { __w, @"/Widgets/DashBoard.aspx", 1932, 596, true};
                this.__PageInspector_BeginRenderTracing(renderParameters14);
                __w.Write("\r\n                    <tr>\r\n                        <td><b>");
                object[] renderParameters57 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters57);
                object[] renderParameters15 = new object[] { __w, @"/Widgets/DashBoard.aspx", 2528, 180, false};
                this.__PageInspector_BeginRenderTracing(renderParameters15);
                
                #line 1553 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                
                #line default
                #line hidden
                
                #line 1556 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                // Maps the priority to its label: 1 is High priority, 2 is Important and 3 is
                // Informational. Any other integer matches no case and leaves the bold cell empty.
                // Convert.ToInt32 accepts the stored value whether it is a number or numeric text.
                switch (Convert.ToInt32(rep["priority"]))
                {
                    case 1:
                        
                        #line default
                        #line hidden
                        object[] renderParameters58 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters58);
                        object[] renderParameters16 = new object[] { __w, @"/Widgets/DashBoard.aspx", 2708, 13, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters16);
                        __w.Write("High priority");
                        object[] renderParameters59 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters59);
                        object[] renderParameters17 = new object[] { __w, @"/Widgets/DashBoard.aspx", 2721, 82, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters17);
                        
                        #line 1559 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                        break;
                    case 2:
                        
                        #line default
                        #line hidden
                        object[] renderParameters60 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters60);
                        object[] renderParameters18 = new object[] { __w, @"/Widgets/DashBoard.aspx", 2803, 9, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters18);
                        __w.Write("Important");
                        object[] renderParameters61 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters61);
                        object[] renderParameters19 = new object[] { __w, @"/Widgets/DashBoard.aspx", 2812, 82, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters19);
                        
                        #line 1561 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                        break;
                    case 3:
                        
                        #line default
                        #line hidden
                        object[] renderParameters62 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters62);
                        object[] renderParameters20 = new object[] { __w, @"/Widgets/DashBoard.aspx", 2894, 13, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters20);
                        __w.Write("Informational");
                        object[] renderParameters63 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters63);
                        object[] renderParameters21 = new object[] { __w, @"/Widgets/DashBoard.aspx", 2907, 76, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters21);
                        
                        #line 1563 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                        break;
                }

                
                #line default
                #line hidden
                object[] renderParameters64 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters64);
                object[] renderParameters22 = new object[] { __w, @"/Widgets/DashBoard.aspx", 2983, 465, true};
                this.__PageInspector_BeginRenderTracing(renderParameters22);
                // Closes the label cell, the nested table and the header row before the report row
                // that triggered the header is written.
                __w.Write("</b></td>\r\n                    </tr>\r\n                </table>\r\n            </td>\r\n        </tr>\r\n        ");
                
                object[] renderParameters65 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters65);
                object[] renderParameters23 = new object[] { __w, @"/Widgets/DashBoard.aspx", 3448, 6, false};
                this.__PageInspector_BeginRenderTracing(renderParameters23);
            }
            object[] renderParameters66 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters66);
            object[] renderParameters24 = new object[] { __w, @"/Widgets/DashBoard.aspx", 3454, 22, true};
            this.__PageInspector_BeginRenderTracing(renderParameters24);
            // Each report row gets the id rep_ followed by the HTML-encoded HomepageQuery. The
            // closing script finds rows by this id to update their counts, so the id must match
            // the first element of each AddedRows entry the endpoint returns.
            __w.Write("\r\n        <tr id=\"rep_");
            object[] renderParameters67 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters67);
            object[] renderParameters25 = new object[] { __w, @"/Widgets/DashBoard.aspx", 3476, 39, false};
            this.__PageInspector_BeginRenderTracing(renderParameters25);
            __w.Write(System.Web.HttpUtility.HtmlEncode(rep["HomepageQuery"].ToString()));
            object[] renderParameters68 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters68);
            object[] renderParameters26 = new object[] { __w, @"/Widgets/DashBoard.aspx", 3515, 16, true};
            this.__PageInspector_BeginRenderTracing(renderParameters26);
            __w.Write("\">\r\n            ");
            object[] renderParameters69 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters69);
            object[] renderParameters27 = new object[] { __w, @"/Widgets/DashBoard.aspx", 3531, 821, false};
            this.__PageInspector_BeginRenderTracing(renderParameters27);
            
            #line 1603 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden

            // Resets these per row so a total or error state from the previous report never
            // carries over into this one.
            total = 0;
            error = false;
            errortxt = "";
            try
            {
                // This is an unboxing cast, so it succeeds only when the column holds a boxed int.
                // DBNull, long or text values throw InvalidCastException, which the catch turns
                // into the error state. A total of -1 reaches the same state through the explicit
                // throw.
                total = (int)rep["Total"];
                if (total == -1) { throw new Exception("Error while opening report"); }
                if (errortxt != "") { error = true; }
                
            }
            catch 
            {

                // Any failure while reading the total marks the row as an error. The exception is
                // discarded, and the row still renders with an error link instead of stopping the
                // page.
                error = true;
                
            }
            // Three display paths share the same report link: error rows, rows whose showcolor
            // flag is true, and all other rows. Only the icon, the link class and the count text
            // differ between them.
            if (!error)
            {
                // The cast requires showcolor to hold a non-null boolean. It sits outside the try,
                // so a bad value here throws out of rendering instead of marking the row as an
                // error.
                if ((bool)rep["showcolor"])
                {
                    // With showcolor set, a zero total shows the ok icon, a grey link and a fixed
                    // (0). A non-zero total shows the nok icon, a red link and the actual count.
                    if (total == 0)
                    {
                        object[] renderParameters70 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters70);
                        object[] renderParameters28 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4352, 57, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters28);
                        // Opens the 10-pixel icon cell that precedes the link cell in every report
                        // row.
                        __w.Write("\r\n            <td width=\"10\">\r\n                <img src=\"");
                        object[] renderParameters71 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters71);
                        object[] renderParameters29 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4409, 25, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters29);
                        __w.Write(GARTATRO.General.PathPrefix());
                        object[] renderParameters72 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters72);
                        object[] renderParameters30 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4434, 150, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters30);
                        // ok.png marks a report with nothing to show. The link gets class
                        // disabled, which the style block at the end colours grey; the link still
                        // points at the report.
                        __w.Write("images/ok.png\" width=\"10\" height=\"10\" hspace=\"4\" align=\"absbott" +
                                "om\" />\r\n            </td>\r\n            <td>\r\n                <a cl" +
                                "ass=\"disabled\" href=\"");
                        object[] renderParameters73 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters73);
                        object[] renderParameters31 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4584, 25, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters31);
                        __w.Write(GARTATRO.General.PathPrefix());
                        object[] renderParameters74 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters74);
                        object[] renderParameters32 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4609, 23, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters32);
                        // The report link is built as the path prefix, report.aspx, det set to the
                        // URL-encoded HomepageQuery, and title set to the URL-encoded
                        // HomepageTitle. The ampersand is written as &amp; because it sits inside
                        // an HTML attribute. For example, query "a b" and title "X&Y" give
                        // det=a+b&amp;title=X%26Y.
                        __w.Write("Report/report.aspx?det=");
                        object[] renderParameters75 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters75);
                        object[] renderParameters33 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4632, 63, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters33);
                        // URL encoding keeps spaces, ampersands and other reserved characters in
                        // the query from breaking the link's parameters.
                        __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageQuery"].ToString()));
                        object[] renderParameters76 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters76);
                        object[] renderParameters34 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4695, 11, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters34);
                        __w.Write("&amp;title=");
                        object[] renderParameters77 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters77);
                        object[] renderParameters35 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4706, 63, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters35);
                        __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageTitle"].ToString()));
                        object[] renderParameters78 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters78);
                        object[] renderParameters36 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4769, 24, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters36);
                        __w.Write("\">\r\n                    ");
                        object[] renderParameters79 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters79);
                        object[] renderParameters37 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4793, 29, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters37);
                        // Link text uses the HtmlEncode overload that takes an object, so the raw
                        // column value is encoded without an explicit ToString call.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(rep["HomepageTitle"]));
                        object[] renderParameters80 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters80);
                        object[] renderParameters38 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4822, 82, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters38);
                        // The closing script rewrites the text of spans with class lg. Here the
                        // text is fixed at (0) because this branch only runs when total is zero.
                        __w.Write("\r\n                </a><span class=\"lg\">(0)</span>\r\n               " +
                                " </td>\r\n            ");
                        object[] renderParameters81 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters81);
                        object[] renderParameters39 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4904, 61, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters39);
                        
                        #line 1635 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                    }
                    else
                    {
                        
                        #line default
                        #line hidden
                        object[] renderParameters82 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters82);
                        object[] renderParameters40 = new object[] { __w, @"/Widgets/DashBoard.aspx", 4965, 57, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters40);
                        // Same icon cell layout as the zero branch; only the image changes to
                        // nok.png.
                        __w.Write("\r\n            <td width=\"10\">\r\n                <img src=\"");
                        object[] renderParameters83 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters83);
                        object[] renderParameters41 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5022, 25, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters41);
                        __w.Write(GARTATRO.General.PathPrefix());
                        object[] renderParameters84 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters84);
                        object[] renderParameters42 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5047, 155, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters42);
                        // The link gets class errorr, which the style block below colours red,
                        // including on hover, to flag a report with a non-zero total.
                        __w.Write("images/nok.png\" width=\"10\" height=\"10\" hspace=\"4\"\r\n          " +
                                "          align=\"absbottom\" />\r\n            </td>\r\n            <t" +
                                "d>\r\n                <a href=\"");
                        object[] renderParameters85 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters85);
                        object[] renderParameters43 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5202, 25, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters43);
                        __w.Write(GARTATRO.General.PathPrefix());
                        object[] renderParameters86 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters86);
                        object[] renderParameters44 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5227, 23, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters44);
                        __w.Write("Report/report.aspx?det=");
                        object[] renderParameters87 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters87);
                        object[] renderParameters45 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5250, 63, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters45);
                        __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageQuery"].ToString()));
                        object[] renderParameters88 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters88);
                        object[] renderParameters46 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5313, 11, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters46);
                        __w.Write("&amp;title=");
                        object[] renderParameters89 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters89);
                        object[] renderParameters47 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5324, 63, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters47);
                        __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageTitle"].ToString()));
                        object[] renderParameters90 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters90);
                        object[] renderParameters48 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5387, 60, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters48);
                        __w.Write("\"\r\n                    class=\"errorr\">\r\n                    ");
                        object[] renderParameters91 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters91);
                        object[] renderParameters49 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5447, 29, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters49);
                        __w.Write(System.Web.HttpUtility.HtmlEncode(rep["HomepageTitle"]));
                        object[] renderParameters92 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters92);
                        object[] renderParameters50 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5476, 23, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters50);
                        __w.Write("</a> <span class=\"lg\">(");
                        object[] renderParameters93 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters93);
                        object[] renderParameters94 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5499, 13, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters94);
                        // Writes the integer through the writer's int overload. A total of 12
                        // makes the span read (12).
                        __w.Write(total);
                        object[] renderParameters95 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters95);
                        object[] renderParameters96 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5512, 41, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters96);
                        // Closes the count span and the link cell; the row itself is closed after
                        // the branches rejoin.
                        __w.Write(")</span>\r\n            </td>\r\n            ");
                        object[] renderParameters97 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters97);
                        object[] renderParameters98 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5553, 65, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters98);
                        
                        #line 1664 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                    }
                }
                else
                {
                    
                    #line default
                    #line hidden
                    object[] renderParameters83 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters83);
                    object[] renderParameters99 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5618, 57, true};
                    this.__PageInspector_BeginRenderTracing(renderParameters99);
                    // Without showcolor, every row shows the neutral button icon whatever its
                    // total; only the link class changes with the count.
                    __w.Write("\r\n            <td width=\"10\">\r\n                <img src=\"");
                    object[] renderParameters84 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters84);
                    object[] renderParameters100 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5675, 25, false};
                    this.__PageInspector_BeginRenderTracing(renderParameters100);
                    __w.Write(GARTATRO.General.PathPrefix());
                    object[] renderParameters85 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters85);
                    object[] renderParameters101 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5700, 149, true};
                    this.__PageInspector_BeginRenderTracing(renderParameters101);
                    __w.Write("images/button.gif\" width=\"10\" height=\"10\" align=\"absbottom\"\r\n        " +
                            "            hspace=\"4\" />\r\n            </td>\r\n            <td>\r\n            " +
                            "    ");
                    object[] renderParameters86 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters86);
                    object[] renderParameters102 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5849, 43, false};
                    this.__PageInspector_BeginRenderTracing(renderParameters102);
                    
                    #line 1676 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                    // A zero total gets the disabled, grey link and any other total a plain link.
                    // Both branches print the count, so the first always shows (0).
                    if (total == 0)
                    {
                        
                        #line default
                        #line hidden
                        object[] renderParameters109 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters109);
                        object[] renderParameters103 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5892, 44, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters103);
                        // Class disabled only colours the link grey through the style block; the
                        // href is still written and the link stays clickable.
                        __w.Write("\r\n                <a class=\"disabled\" href=\"");
                        object[] renderParameters110 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters110);
                        object[] renderParameters104 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5936, 25, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters104);
                        __w.Write(GARTATRO.General.PathPrefix());
                        object[] renderParameters111 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters111);
                        object[] renderParameters105 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5961, 23, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters105);
                        __w.Write("Report/report.aspx?det=");
                        object[] renderParameters112 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters112);
                        object[] renderParameters106 = new object[] { __w, @"/Widgets/DashBoard.aspx", 5984, 63, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters106);
                        __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageQuery"].ToString()));
                        object[] renderParameters206 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters206);
                        object[] renderParameters107 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6047, 11, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters107);
                        __w.Write("&amp;title=");
                        object[] renderParameters207 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters207);
                        object[] renderParameters108 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6058, 63, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters108);
                        __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageTitle"].ToString()));
                        
                        object[] renderParameters115 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters115);
                        object[] renderParameters118 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6121, 24, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters118);
                        __w.Write("\">\r\n                    ");
                        object[] renderParameters119 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters119);
                        object[] renderParameters116 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6145, 29, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters116);
                        __w.Write(System.Web.HttpUtility.HtmlEncode(rep["HomepageTitle"]));
                        object[] renderParameters120 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters120);
                        object[] renderParameters117 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6174, 23, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters117);
                        __w.Write("</a> <span class=\"lg\">(");
                        object[] renderParameters121 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters121);
                        object[] renderParameters122 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6197, 11, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters122);
                        // Prints the total as read from the row, which in this branch is always 0.
                        __w.Write(total);
                        object[] renderParameters123 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters123);
                        object[] renderParameters124 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6208, 26, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters124);
                        __w.Write(")</span>\r\n                ");
                        object[] renderParameters125 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters125);
                        object[] renderParameters126 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6234, 53, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters126);
                        
                        #line 1702 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                    }
                    else
                    {
                        
                        #line default
                        #line hidden
                        object[] renderParameters127 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters127);
                        object[] renderParameters128 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6287, 27, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters128);
                        // Plain link with no class, used for non-zero totals when showcolor is
                        // off.
                        __w.Write("\r\n                <a href=\"");
                        object[] renderParameters129 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters129);
                        object[] renderParameters130 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6314, 25, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters130);
                        __w.Write(GARTATRO.General.PathPrefix());
                        object[] renderParameters131 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters131);
                        object[] renderParameters132 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6339, 23, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters132);
                        __w.Write("Report/report.aspx?det=");
                        object[] renderParameters133 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters133);
                        object[] renderParameters134 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6362, 63, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters134);
                        __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageQuery"].ToString()));
                        object[] renderParameters135 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters135);
                        object[] renderParameters136 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6425, 11, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters136);
                        __w.Write("&amp;title=");
                        object[] renderParameters137 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters137);
                        object[] renderParameters138 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6436, 63, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters138);
                        __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageTitle"].ToString()));
                        object[] renderParameters139 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters139);
                        object[] renderParameters140 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6499, 24, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters140);
                        __w.Write("\">\r\n                    ");
                        object[] renderParameters141 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters141);
                        object[] renderParameters142 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6523, 29, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters142);
                        __w.Write(System.Web.HttpUtility.HtmlEncode(rep["HomepageTitle"]));
                        object[] renderParameters143 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters143);
                        object[] renderParameters144 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6552, 23, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters144);
                        __w.Write("</a> <span class=\"lg\">(");
                        object[] renderParameters145 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters145);
                        object[] renderParameters146 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6575, 11, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters146);
                        // Writes the non-zero total inside the lg span that the closing script can
                        // later overwrite.
                        __w.Write(total);
                        object[] renderParameters147 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters147);
                        object[] renderParameters148 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6586, 26, true};
                        this.__PageInspector_BeginRenderTracing(renderParameters148);
                        __w.Write(")</span>\r\n                ");
                        object[] renderParameters149 = new object[] { __w};
                        this.__PageInspector_EndRenderTracing(renderParameters149);
                        object[] renderParameters150 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6612, 6, false};
                        this.__PageInspector_BeginRenderTracing(renderParameters150);
                        
                        #line 1724 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                    }
                    
                    #line default
                    #line hidden
                    object[] renderParameters208 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters208);
                    object[] renderParameters151 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6618, 33, true};
                    this.__PageInspector_BeginRenderTracing(renderParameters151);
                    // Closes the link cell shared by both branches without showcolor.
                    __w.Write("\r\n            </td>\r\n            ");
                    object[] renderParameters209 = new object[] { __w};
                    this.__PageInspector_EndRenderTracing(renderParameters209);
                    object[] renderParameters152 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6651, 52, false};
                    this.__PageInspector_BeginRenderTracing(renderParameters152);
                    
                    #line 1726 "c:\sites\web\beta\Widgets\DashBoard.aspx"
                }
            }
            else
            {
                
                #line default
                #line hidden
                object[] renderParameters130 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters130);
                object[] renderParameters153 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6703, 57, true};
                this.__PageInspector_BeginRenderTracing(renderParameters153);
                // Error rows show the nok icon and a link carrying both the errorr and disabled
                // classes. The link text starts with an error prefix, and the count span stays
                // empty.
                __w.Write("\r\n            <td width=\"10\">\r\n                <img src=\"");
                object[] renderParameters131 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters131);
                object[] renderParameters154 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6760, 25, false};
                this.__PageInspector_BeginRenderTracing(renderParameters154);
                __w.Write(GARTATRO.General.PathPrefix());
                object[] renderParameters132 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters132);
                object[] renderParameters155 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6785, 179, true};
                this.__PageInspector_BeginRenderTracing(renderParameters155);
                __w.Write("images/nok.png\" width=\"10\" height=\"10\" align=\"absbottom\"\r\n             " +
                        "       hspace=\"4\" />\r\n            </td>\r\n            <td>\r\n               " +
                        " <a class=\"errorr disabled\" href=\"");
                object[] renderParameters133 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters133);
                object[] renderParameters156 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6964, 25, false};
                this.__PageInspector_BeginRenderTracing(renderParameters156);
                __w.Write(GARTATRO.General.PathPrefix());
                object[] renderParameters134 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters134);
                object[] renderParameters157 = new object[] { __w, @"/Widgets/DashBoard.aspx", 6989, 23, true};
                this.__PageInspector_BeginRenderTracing(renderParameters157);
                __w.Write("Report/report.aspx?det=");
                object[] renderParameters135 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters135);
                object[] renderParameters158 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7012, 63, false};
                this.__PageInspector_BeginRenderTracing(renderParameters158);
                __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageQuery"].ToString()));
                object[] renderParameters136 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters136);
                object[] renderParameters159 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7075, 11, true};
                this.__PageInspector_BeginRenderTracing(renderParameters159);
                __w.Write("&amp;title=");
                object[] renderParameters137 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters137);
                object[] renderParameters160 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7086, 63, false};
                this.__PageInspector_BeginRenderTracing(renderParameters160);
                __w.Write(System.Web.HttpUtility.UrlEncode(rep["HomepageTitle"].ToString()));
                object[] renderParameters161 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters161);
                object[] renderParameters162 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7149, 73, true};
                this.__PageInspector_BeginRenderTracing(renderParameters162);
                // Error text placed in front of the report title inside the link, so the report
                // name still shows next to the failure.
                __w.Write("\">\r\n                    ##ERROR: Cannot open report\r\n                    ");
                object[] renderParameters163 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters163);
                object[] renderParameters164 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7222, 29, false};
                this.__PageInspector_BeginRenderTracing(renderParameters164);
                // Reads the title under the spelling Homepagetitle. DataRow lookup by column name
                // falls back to a case-insensitive match when no exact name exists, so this reads
                // the same HomepageTitle column as the other branches.
                __w.Write(System.Web.HttpUtility.HtmlEncode(rep["Homepagetitle"]));
                object[] renderParameters165 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters165);
                object[] renderParameters166 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7251, 62, true};
                this.__PageInspector_BeginRenderTracing(renderParameters166);
                // The count span is left empty here. The closing script can still fill it if the
                // endpoint returns an entry for this row's id.
                __w.Write("</a> <span class=\"lg\"></span>\r\n            </td>\r\n            ");
                object[] renderParameters167 = new object[] { __w};
                this.__PageInspector_EndRenderTracing(renderParameters167);
                object[] renderParameters168 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7313, 6, false};
                this.__PageInspector_BeginRenderTracing(renderParameters168);
                
                #line 1759 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            }

            
            #line default
            #line hidden
            object[] renderParameters113 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters113);
            object[] renderParameters169 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7319, 25, true};
            this.__PageInspector_BeginRenderTracing(renderParameters169);
            // Closes the report row; all three display paths meet again before this write.
            __w.Write("\r\n        </tr>\r\n        ");
            object[] renderParameters114 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters114);
            object[] renderParameters170 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7344, 6, false};
            this.__PageInspector_BeginRenderTracing(renderParameters170);
            
            #line 1765 "c:\sites\web\beta\Widgets\DashBoard.aspx"
        }
        
            
            #line default
            #line hidden
            object[] renderParameters171 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters171);
            object[] renderParameters172 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7350, 20, true};
            this.__PageInspector_BeginRenderTracing(renderParameters172);
            // Closes the report table once every row in dsreports has been written; an empty table
            // produces no rows and no headers.
            __w.Write("\r\n    </table>\r\n    ");
            object[] renderParameters173 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters173);
            object[] renderParameters174 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7370, 74, false};
            this.__PageInspector_BeginRenderTracing(renderParameters174);
            
            #line 1768 "c:\sites\web\beta\Widgets\DashBoard.aspx"
            
            #line default
            #line hidden
           // The config link is written only for users whose IsInRole check for EditConfiguration
           // passes. Others get nothing between the table and the closing div.
           if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) { 
            object[] renderParameters175 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters175);
            object[] renderParameters176 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7444, 47, true};
            this.__PageInspector_BeginRenderTracing(renderParameters176);
            __w.Write("<div style=\"float: right\">\r\n          <a href=\"");
            object[] renderParameters177 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters177);
            object[] renderParameters178 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7491, 25, false};
            this.__PageInspector_BeginRenderTracing(renderParameters178);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] renderParameters179 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters179);
            object[] renderParameters180 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7516, 60, true};
            this.__PageInspector_BeginRenderTracing(renderParameters180);
            // Completes the config link: it points at the Dashboard folder under the configuration
            // path and uses class sml.
            __w.Write("configuration/Dashboard/\" class=\"sml\">config</a></div>\r\n    ");
            object[] renderParameters181 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters181);
            object[] renderParameters182 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7576, 7, false};
            this.__PageInspector_BeginRenderTracing(renderParameters182);
            
            #line 1770 "c:\sites\web\beta\Widgets\DashBoard.aspx"
        }
        
            
            #line default
            #line hidden
            object[] renderParameters183 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters183);
            object[] renderParameters184 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7583, 254, true};
            this.__PageInspector_BeginRenderTracing(renderParameters184);
            // Closes the dragbox-content div and defines the link colours: disabled links grey,
            // errorr links red and still red on hover. The script that follows uses $, so jQuery
            // must already be loaded where this markup ends up.
            __w.Write("\r\n</div>\r\n<style type=\"text/css\">\r\n    a.disabled\r\n    {\r\n        color: g" +
                    "rey;\r\n    }\r\n    \r\n    a.errorr\r\n    {\r\n        color: red;\r\n    }\r\n    a.er" +
                    "rorr:hover\r\n    {\r\n        color: red;\r\n    }\r\n</style>\r\n<script type=\"text/javas" +
                    "cript\">\r\n    $(\'#WTitle");
            object[] renderParameters185 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters185);
            object[] renderParameters186 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7837, 19, false};
            this.__PageInspector_BeginRenderTracing(renderParameters186);
            // TabControlID is written raw into two selectors: the title element WTitle plus the
            // id, and the container drbox plus the id. With TabControlID 7, the script targets
            // #WTitle7 and rows under #drbox7.
            __w.Write(this.TabControlID);
            object[] renderParameters187 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters187);
            object[] renderParameters188 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7856, 45, true};
            this.__PageInspector_BeginRenderTracing(renderParameters188);
            // The title lookup passes window.top.document as the context, so the title element is
            // searched for in the topmost window's document rather than in this page's own
            // document.
            __w.Write("\', window.top.document).text(\" Alert Report: ");
            object[] renderParameters189 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters189);
            object[] renderParameters190 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7901, 41, false};
            this.__PageInspector_BeginRenderTracing(renderParameters190);
            // Uses the selected item's text, since ListItem.ToString returns Text. SelectPage must
            // hold a selected item by this point: on an empty list SelectedItem is null and the
            // call throws, ending the render partway through the script.
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.SelectPage.SelectedItem.ToString()));
            object[] renderParameters191 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters191);
            object[] renderParameters192 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7942, 37, true};
            this.__PageInspector_BeginRenderTracing(renderParameters192);
            // After setting the title, the script requests fresh totals without reloading the
            // widget.
            __w.Write("\");\r\n    //update totals\r\n    $.get(\"");
            object[] renderParameters193 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters193);
            object[] renderParameters194 = new object[] { __w, @"/Widgets/DashBoard.aspx", 7979, 26, false};
            this.__PageInspector_BeginRenderTracing(renderParameters194);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] renderParameters195 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters195);
            object[] renderParameters196 = new object[] { __w, @"/Widgets/DashBoard.aspx", 8005, 54, true};
            this.__PageInspector_BeginRenderTracing(renderParameters196);
            // Asks widgetactions.aspx for the report totals of the page identified by State's
            // SelectPage element, and hands the response text to the callback.
            __w.Write("Widgets/widgetactions.aspx?action=getreporttotal&page=");
            object[] renderParameters197 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters197);
            object[] renderParameters198 = new object[] { __w, @"/Widgets/DashBoard.aspx", 8059, 39, false};
            this.__PageInspector_BeginRenderTracing(renderParameters198);
            // The value stored in State under SelectPage becomes the page parameter. It can differ
            // from the picker's own selection, which only feeds the title above.
            __w.Write(System.Web.HttpUtility.HtmlEncode(State.Element("SelectPage").Value));
            object[] renderParameters199 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters199);
            object[] renderParameters200 = new object[] { __w, @"/Widgets/DashBoard.aspx", 8098, 161, true};
            this.__PageInspector_BeginRenderTracing(renderParameters200);
            // The callback parses the response as JSON and walks its AddedRows array. Each entry
            // is read as a pair: element 0 is the row id suffix and element 1 the new count. For
            // an entry ["q1", 5], the .lg span inside #drbox<TabControlID> #rep_q1 becomes (5).
            // Entries with no matching row select nothing and change nothing.
            __w.Write("\", function (data) {\r\n\r\n        var json = $.parseJSON(data);\r\n\r\n        $(j" +
                    "son.AddedRows).each(function() {\r\n            //rep_\r\n            var row = $(" +
                    "\"#drbox");
            object[] renderParameters201 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters201);
            object[] renderParameters202 = new object[] { __w, @"/Widgets/DashBoard.aspx", 8259, 19, false};
            this.__PageInspector_BeginRenderTracing(renderParameters202);
            __w.Write(this.TabControlID);
            object[] renderParameters203 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters203);
            object[] renderParameters204 = new object[] { __w, @"/Widgets/DashBoard.aspx", 8278, 1334, true};
            this.__PageInspector_BeginRenderTracing(renderParameters204);
            // Finishes the selector with the rep_ prefix used for row ids and writes the count
            // wrapped in parentheses, the same format the server-side rows use.
            __w.Write(" #rep_\" + this[0]);\r\n            row.find(\".lg\").text(\"(\" + this[1] + \")\");\r\n        });\r\n    });\r\n</script>\r\n");
            object[] renderParameters205 = new object[] { __w};
            this.__PageInspector_EndRenderTracing(renderParameters205);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Installs the shared string resource pointer before any control is built, so building
            // the tree can use it.
            this.SetStringResourcePointer(global::ASP.widgets_dashboard_aspx.__stringResource, 0);
            // Building here, before Init, means SelectPage, save and WidgetForm are already
            // assigned when the inherited lifecycle code first runs.
            this.__BuildControlTree(this);
            // Attaches the dependency list that the first constructor stored; every instance adds
            // the same shared list.
            this.AddWrappedFileDependencies(global::ASP.widgets_dashboard_aspx.__fileDependencies);
            // ValidateInput checks nothing straight away. It makes later reads of Form,
            // QueryString and Cookies validate their contents and throw
            // HttpRequestValidationException when potentially dangerous input is found.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a constant, so every instance of this page type reports the same type hash.
            return -807977815;
        }
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Static initializers resolve the three tracing methods once, when the type first
        /// initializes. A null in any of these fields makes the matching wrapper skip its call for
        /// the life of the application domain.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Handle behind BeginRenderTracing, resolved by name the same way; it may be null
        /// independently of the other two.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Handle behind EndRenderTracing. If it resolves while the Begin handle does not, only the
        /// closing calls reach the helper.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}

#pragma warning restore 1591
