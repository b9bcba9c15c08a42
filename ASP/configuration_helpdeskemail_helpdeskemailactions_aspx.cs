/*
 * Builds the server-side control tree for a form that configures a help-desk mail account. The
 * form collects a display name and address, an incoming server and port (default 143), an
 * authentication check box with credential boxes, three folder names, and an outgoing SMTP server
 * and port (default 25) with a second check box and credential pair. The constructor fixes the
 * page's virtual path and records its file dependencies once per type in static fields. Each
 * control builder creates one control, stores it in the matching field, applies the theme skin,
 * sets its ID, classes and defaults, reports the control to an optional trace hook, and returns
 * it. The form builder calls the fifteen child builders in a fixed order, attaches each result as
 * a parsed child, and then hands rendering to a render delegate.
 */
namespace ASP { 
    using System;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;


    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        /// <summary>
        /// Set to true after the first instance stores the dependency list, so later instances skip
        /// rebuilding it.
        /// </summary>
        static bool @__initialized;
        
        static object @__stringResource;

        /// <summary>
        /// Holds the result of GetWrappedFileDependencies for the .aspx and its .aspx.cs, shared by
        /// every instance of this page type.
        /// </summary>
        static object @__fileDependencies;

        /// <summary>
        /// Runs for every request that creates the page, but builds the dependency array only while
        /// __initialized is still false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdeskemail_helpdeskemailactions_aspx() {
            string[] dependencies;
            // Set before anything else so the path is already in place when the dependency lookup
            // and later page processing run.
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx";
            if ((global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx";
                dependencies[1] = "~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx.cs";
                // Both files are listed, so the stored dependencies cover the markup and the
                // code-behind source.
                global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 allows a request to run about 347 days
            // before it is stopped.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the display-name text box, stores it in the displayname field for code-behind
        /// access, and returns it for the form builder to attach.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControldisplayname() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.displayname = @__ctrl;
            // The skin is applied first so that the ID, class and style set on the following lines
            // win over any skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "displayname";
            @__ctrl.CssClass = "required";
            @__ctrl.Attributes["style"] = "width:260px";
            // Passes the new control to the trace hook together with fixed position values; when
            // no hook method was found this does nothing.
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 23357, 99, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a public method by name on the page-inspector trace helper type, returning null
        /// when the type cannot be loaded or has no such method.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // With throwOnError set to false, a missing assembly or type yields null instead of an
            // exception, so pages still work without the tracing library.
            System.Type calledtype = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((calledtype != null)) {
                // GetMethod returns null when the name matches no public method, which the callers
                // treat the same as a missing type.
                return calledtype.GetMethod(helperName);
            }
            else {
                return null;
            }
        }

        /// <summary>
        /// Forwards the array as arguments to the cached static method, passing a null target; it
        /// is skipped when the lookup returned null.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same null-guarded static invoke as SetTraceData, but using the cached begin-render
        /// method.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Counterpart of BeginRenderTracing, calling the cached end-render method under the same
        /// null check.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.configuration_helpdeskemail_helpdeskemailactions_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Creates the email-address text box with the same skin, ID, class and width steps as the
        /// display-name box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControladdress() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.address = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "address";
            // The class attribute carries two tokens, "required" and "email", separated by a
            // space.
            @__ctrl.CssClass = "required email";
            @__ctrl.Attributes["style"] = "width:260px";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 23609, 101, false });
            return @__ctrl;
        }

        /// <summary>
        /// Creates the incoming mail server box; unlike the earlier boxes it sets the class through
        /// the raw Attributes collection instead of CssClass.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlmailserver() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.mailserver = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "mailserver";
            @__ctrl.Attributes["style"] = "width:260px";
            @__ctrl.Attributes["class"] = "required";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 27382, 95, false });
            return @__ctrl;
        }

        /// <summary>
        /// Creates the incoming port box, sized with a Width unit of 60 pixels rather than an
        /// inline style string.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlserverport() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.serverport = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "serverport";
            @__ctrl.CssClass = "digits required";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(60);
            // The port starts as the text "143", so the form shows that value until the user or
            // the code-behind changes it.
            @__ctrl.Text = "143";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 27477, 99, false });
            return @__ctrl;
        }

        /// <summary>
        /// Creates the incoming-server authentication check box, labelled by its Text and starting
        /// unchecked.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlauthentication() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.authentication = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "authentication";
            @__ctrl.Text = "Server requires authentication";
            @__ctrl.Checked = false;
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 28207, 104, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the incoming username box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlusername() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.username = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "username";
            @__ctrl.CssClass = "required";
            // Setting the HTML disabled attribute, rather than Enabled, leaves the control enabled
            // on the server while the browser shows it disabled and leaves its value out of the
            // posted form.
            @__ctrl.Attributes["disabled"] = "disabled";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 28615, 96, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the incoming password box in Password mode, so the browser masks the input and
        /// the typed value is not written back into the page when it renders again.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlpassword() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.password = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            @__ctrl.ID = "password";
            @__ctrl.CssClass = "required";
            // Asks the browser not to autofill this field; like the username box, it starts
            // disabled through the HTML attribute.
            @__ctrl.Attributes["autocomplete"] = "off";
            @__ctrl.Attributes["disabled"] = "disabled";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 28910, 135, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the inbox folders box with an extra name entry in its attribute collection and
        /// the default text "Inbox".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlinboxfolders() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.inboxfolders = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "inboxfolders";
            @__ctrl.Attributes["name"] = "inboxfolders";
            @__ctrl.Attributes["style"] = "width:260px";
            @__ctrl.Attributes["class"] = "required";
            @__ctrl.Text = "Inbox";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 29660, 122, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the archive folder box, built the same way as the inbox box but with the default
        /// "Helpdesk_archive".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlarchivefolder() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.archivefolder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "archivefolder";
            @__ctrl.Attributes["name"] = "archivefolder";
            @__ctrl.Attributes["style"] = "width:260px";
            @__ctrl.Attributes["class"] = "required";
            @__ctrl.Text = "Helpdesk_archive";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 29997, 135, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the ignored-folder box with the default "Helpdesk_ignore", following the same
        /// pattern as the other folder boxes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlignoredfolder() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.ignoredfolder = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ignoredfolder";
            @__ctrl.Attributes["name"] = "ignoredfolder";
            @__ctrl.Attributes["style"] = "width:260px";
            @__ctrl.Attributes["class"] = "required";
            @__ctrl.Text = "Helpdesk_ignore";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 30373, 134, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the SMTP server box, which sets its class through Attributes in the same way as
        /// the incoming server box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPserver() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.SMTPserver = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SMTPserver";
            @__ctrl.Attributes["style"] = "width:260px";
            @__ctrl.Attributes["class"] = "required";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 35181, 95, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the SMTP port box at 60 pixels wide with the digit and required class tokens.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSMTPport() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.SMTPport = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SMTPport";
            @__ctrl.CssClass = "digits required";
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Pixel(60);
            // Starts with the text "25", in the same way the incoming port starts with "143".
            @__ctrl.Text = "25";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 35276, 96, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the SMTP authentication check box, a separate control from the incoming one with
        /// the same label and unchecked start.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlauthentication2() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.authentication2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "authentication2";
            @__ctrl.Text = "Server requires authentication";
            @__ctrl.Checked = false;
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 36006, 105, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the SMTP username box, starting browser-disabled through the HTML attribute like
        /// the incoming username box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlusername2() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.username2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "username2";
            @__ctrl.CssClass = "required";
            @__ctrl.Attributes["disabled"] = "disabled";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 36416, 97, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the SMTP password box with the same masking, no-autofill and browser-disabled
        /// settings as the incoming password box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlpassword2() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.password2 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.TextMode = System.Web.UI.WebControls.TextBoxMode.Password;
            @__ctrl.ID = "password2";
            @__ctrl.CssClass = "required";
            @__ctrl.Attributes["autocomplete"] = "off";
            @__ctrl.Attributes["disabled"] = "disabled";
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 36712, 136, false });
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the form, stores it in addemailaccountfrm, fills it with the fifteen child
        /// controls and sets how it renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControladdemailaccountfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            System.Web.UI.WebControls.TextBox __ctrl0;
            System.Web.UI.WebControls.TextBox __ctrl1;
            System.Web.UI.WebControls.TextBox __ctrl2;
            System.Web.UI.WebControls.TextBox __ctrl3;
            System.Web.UI.WebControls.CheckBox __ctrl4;
            System.Web.UI.WebControls.TextBox __ctrl5;
            System.Web.UI.WebControls.TextBox __ctrl6;
            System.Web.UI.WebControls.TextBox __ctrl7;
            System.Web.UI.WebControls.TextBox __ctrl8;
            System.Web.UI.WebControls.TextBox __ctrl9;
            System.Web.UI.WebControls.TextBox __ctrl10;
            System.Web.UI.WebControls.TextBox __ctrl11;
            System.Web.UI.WebControls.CheckBox __ctrl12;
            System.Web.UI.WebControls.TextBox __ctrl13;
            System.Web.UI.WebControls.TextBox __ctrl14;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addemailaccountfrm = @__ctrl;
            @__ctrl.ID = "addemailaccountfrm";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            @__ctrl.Attributes["style"] = "width:500px; min-height: 450px;";
            __ctrl0 = this.__BuildControldisplayname();
            // The parser interface lets the form take each control as a parsed child, which adds
            // it to the form's Controls collection.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Children are attached in the order they are built here, so display name is
            // Controls[0] and the SMTP password is Controls[14]; moving a builder call changes
            // those positions.
            __parser.AddParsedSubObject(__ctrl0);
            __ctrl1 = this.__BuildControladdress();
            __parser.AddParsedSubObject(__ctrl1);
            __ctrl2 = this.__BuildControlmailserver();
            __parser.AddParsedSubObject(__ctrl2);
            __ctrl3 = this.__BuildControlserverport();
            __parser.AddParsedSubObject(__ctrl3);
            __ctrl4 = this.__BuildControlauthentication();
            __parser.AddParsedSubObject(__ctrl4);
            __ctrl5 = this.__BuildControlusername();
            __parser.AddParsedSubObject(__ctrl5);
            __ctrl6 = this.__BuildControlpassword();
            __parser.AddParsedSubObject(__ctrl6);
            __ctrl7 = this.__BuildControlinboxfolders();
            __parser.AddParsedSubObject(__ctrl7);
            __ctrl8 = this.__BuildControlarchivefolder();
            __parser.AddParsedSubObject(__ctrl8);
            __ctrl9 = this.__BuildControlignoredfolder();
            __parser.AddParsedSubObject(__ctrl9);
            __ctrl10 = this.__BuildControlSMTPserver();
            __parser.AddParsedSubObject(__ctrl10);
            __ctrl11 = this.__BuildControlSMTPport();
            __parser.AddParsedSubObject(__ctrl11);
            __ctrl12 = this.__BuildControlauthentication2();
            __parser.AddParsedSubObject(__ctrl12);
            __ctrl13 = this.__BuildControlusername2();
            __parser.AddParsedSubObject(__ctrl13);
            __ctrl14 = this.__BuildControlpassword2();
            __parser.AddParsedSubObject(__ctrl14);
            // With a render delegate set, the form's children are rendered by
            // __Renderaddemailaccountfrm, which receives the form and the writer, instead of by
            // the default child loop.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddemailaccountfrm));
            // The form is reported to the trace hook only after all its children are attached and
            // the delegate is set.
            this.__PageInspector_SetTraceData(new object[] { @__ctrl, null, 18667, 108, false });
            return @__ctrl;
        }
    }
}
