/*
 * Builds and renders a credential page that returns one HTML dialog fragment per request, chosen
 * by the action value: a global-credential form, an edit form filled from the first row of
 * Credentials, an add form with a type selector, or a CSV import form. FrameworkInitialize builds
 * the control tree, adding the four forms as page children at indices 0 to 3, and the page's
 * render delegate picks one of them by index and writes client script before it. The form render
 * methods also reach their own server children by position, so each builder's add order is a
 * contract with a render method. Every stretch of output is wrapped in trace begin and end calls,
 * which do nothing unless a tracing helper type can be loaded when the class is first used.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    /// Page class over configuration_Credentials_credentialsactions, which provides the Credentials
    /// table and the control fields (lblLogin, login, chkWinp, ScanSSHLink, FileText and the forms)
    /// that the builder methods assign. Implementing IRequiresSessionState gives each request
    /// read-write access to session state.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class scanning_credentials_credentialsactions_aspx : global::configuration_Credentials_credentialsactions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag that the first constructor call sets once it has built the dependency list.
        /// Later instances skip that work and reuse the shared array held in __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handed to SetStringResourcePointer in FrameworkInitialize together with offset 0.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the .aspx markup and its .aspx.cs code-behind. The first
        /// constructor call builds it, and FrameworkInitialize attaches it to every instance, which
        /// ties the page to those two files.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Records the page's app-relative path, fills the shared dependency list on first use, and
        /// raises the script timeout on this request's server object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public scanning_credentials_credentialsactions_aspx() {
            this.AppRelativeVirtualPath = "~/Scanning/Credentials/credentialsactions.aspx";
            // Only the first instance builds the array. Every later instance finds the flag set
            // and goes straight to the timeout line.
            if ((global::ASP.scanning_credentials_credentialsactions_aspx.@__initialized == false)) {
                global::ASP.scanning_credentials_credentialsactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/Scanning/Credentials/credentialsactions.aspx",
                        "~/Scanning/Credentials/credentialsactions.aspx.cs"});
                // The flag is set after the array is stored, so __fileDependencies is already
                // filled by the time any instance can read the flag as true.
                global::ASP.scanning_credentials_credentialsactions_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 is about 347 days (30000000 /
            // 86400). In practice, requests to this page are not cut off by the script timeout.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the fixed "Login: " text that becomes the only child of the lblLogin label. The
        /// trace call hands the new control to the tracing helper when one is loaded; otherwise it
        /// does nothing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("Login: ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2601,
                        7,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Looks up a public method by name on a tracing type that is found by assembly-qualified
        /// name. Both GetType flags are false, so a missing assembly or type returns null instead
        /// of throwing, and this method then returns null as well. It is called only from the three
        /// static field initializers below, once each when the class is initialized.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            Type type = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Vis" +
                    "ualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKey" +
                    "Token=b03f5f7f11d50a3a", false, false);
            // When the type is absent, every trace wrapper sees a null MethodInfo and does
            // nothing, so the page renders the same markup with or without the tracing assembly.
            if ((type != null)) {
                return type.GetMethod(helperName);
            }
            return null;
        }
        /// <summary>
        /// Resolved once during static initialization. If GetMethod finds no public method with
        /// this name, the field stays null and SetTraceData calls are skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        /// <summary>
        /// Forwards a control together with its trace values to the helper. Every builder below
        /// calls it right before returning its control.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
				// Invoked with a null target because the helper method is static. The object array
				// becomes the argument list, so its length and element order must match that
				// method's parameters.
				__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Cached lookup for the call that opens a traced stretch of output. Each wrapper checks
        /// only its own MethodInfo, so if one helper method is missing the others still run.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        /// <summary>
        /// Called by the render methods before each literal, expression or control output, with the
        /// writer, the page path and three trace values.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
				__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Cached lookup for the call that closes a traced stretch of output. The render methods
        /// pair it with the Begin call, passing only the writer.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// Called immediately before the next Begin or before a child control renders, so each
        /// stretch of output is closed before the next one starts.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
				__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        /// <summary>
        /// Builds the label for the global form's login box. It stores the label in the lblLogin
        /// field, points its for attribute at the login input, and gives it the "Login: " literal
        /// as its only child.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControllblLogin() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("label");
            this.lblLogin = @__ctrl;
            @__ctrl.ID = "lblLogin";
            // The value "login" matches the ID set on the login HtmlInputText, so the rendered
            // label refers to that box.
            @__ctrl.Attributes["for"] = "login";
            // AddParsedSubObject places the literal inside the label, so the label renders as a
            // label element wrapping the text "Login: ".
            global::System.Web.UI.LiteralControl @__control2 = this.@__BuildControl__control2();
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__control2);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2553,
                        63,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the global form's login text box. Name and ID are both "login", so the posted
        /// field name and client lookups through #login refer to the same element.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControllogin() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.login = @__ctrl;
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Name = "login";
            @__ctrl.ID = "login";
            // Starts with the class markers required and usernamecheck. For id Windows, the
            // editglobal script adds windowslogin and nospecialsigns to the same element through
            // #login.
            @__ctrl.Attributes["class"] = "required usernamecheck";
            @__ctrl.Attributes["autocomplete"] = "off";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2631,
                        110,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the "Password: " text that becomes the only child of lblPassword.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control3() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("Password: ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2823,
                        10,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the password label for the global form, stores it in lblPassword, and nests the
        /// "Password: " literal inside it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControllblPassword() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("label");
            this.lblPassword = @__ctrl;
            @__ctrl.ID = "lblPassword";
            @__ctrl.Attributes["for"] = "name";
            global::System.Web.UI.LiteralControl @__control3 = this.@__BuildControl__control3();
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__control3);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2773,
                        68,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server CheckBox shown beside the global form's password box;
        /// ApplyStyleSheetSkin applies the page theme's skin to it when one is set. The rel
        /// attribute holds password1, which is the id of the literal password input written by
        /// __RenderfrmNewCredentials. The togglePasswordMode class marks it the same way as the
        /// edit form's showpassword box and the add form's ScanSSHLink.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlchkWinp() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.chkWinp = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "chkWinp";
            // Attributes set on a server CheckBox go onto a span around the input. That wrapper
            // span is what the editglobal script finds through closest("span") to hide and show
            // the toggle.
            @__ctrl.Attributes["class"] = "togglePasswordMode";
            @__ctrl.Attributes["rel"] = "password1";
            // The editglobal script changes this label to "Show community" for id SNMP, selecting
            // it with label[for="chkWinp"].
            @__ctrl.Text = "Show password";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        3170,
                        108,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the global-credentials form and adds its four server children in a fixed order:
        /// lblLogin (0), login (1), lblPassword (2) and chkWinp (3). __RenderfrmNewCredentials
        /// renders them by those indices between literal table markup. Inserting, removing or
        /// reordering an AddParsedSubObject call here therefore changes what appears in each table
        /// cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmNewCredentials() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmNewCredentials = @__ctrl;
            // The frmConfigPopup class is shared with frmEditCredentials and Form1. The import
            // form does not set it.
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            @__ctrl.ID = "frmNewCredentials";
            @__ctrl.Action = "#";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__control4 = this.@__BuildControllblLogin();
            @__parser.AddParsedSubObject(@__control4);
            global::System.Web.UI.HtmlControls.HtmlInputText @__control5 = this.@__BuildControllogin();
            @__parser.AddParsedSubObject(@__control5);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__control6 = this.@__BuildControllblPassword();
            @__parser.AddParsedSubObject(@__control6);
            global::System.Web.UI.WebControls.CheckBox @__control7 = this.@__BuildControlchkWinp();
            @__parser.AddParsedSubObject(@__control7);
            // SetRenderMethodDelegate replaces the form's normal rendering of its children with
            // __RenderfrmNewCredentials. That method receives this form as parameterContainer and
            // writes the surrounding HTML itself.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmNewCredentials));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        2397,
                        80,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the global form as a two-row table: the login label and box in the first row; the
        /// password label, a literal password input and the show checkbox in the second. An empty
        /// FrmValError div follows the table. Each literal and each child control is written
        /// between its own trace Begin and End calls.
        /// </summary>
        private void @__RenderfrmNewCredentials(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        2477,
                        76,
                        true});
            // Opens the table and the first row's first cell, which holds the login label.
            @__w.Write("\r\n    <table border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n\r\n  <tr>\r\n    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Index 0 is lblLogin, as added by __BuildControlfrmNewCredentials.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        2616,
                        15,
                        true});
            @__w.Write("</td>\r\n    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Index 1 is the login text box.
            parameterContainer.Controls[1].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        2741,
                        32,
                        true});
            @__w.Write("</td>\r\n  </tr>\r\n  <tr>\r\n    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Index 2 is lblPassword, which opens the second row.
            parameterContainer.Controls[2].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        2841,
                        11,
                        true});
            @__w.Write("</td>\r\n    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        2928,
                        116,
                        true});
            // The password box is literal markup rather than a server control. Its id password1
            // must stay in step with the rel value on chkWinp. The tag is left open so that
            // optional attributes can follow it.
            @__w.Write("\r\n    <td><input style=\"display: none\"/><input type=\"password\" name=\"password1\" id=\"pass" +
                    "word1\" autocomplete=\"off\"   ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        3044,
                        45,
                        false});
            // For query id SNMP, the password box gets tabindex -1, which removes it from keyboard
            // tab order; any other id, or no id, writes nothing here. The comparison is ordinal
            // and case-sensitive, so "snmp" does not match.
            if ((base.Request.QueryString["id"] == "SNMP")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            3089,
                            15,
                            true});
                @__w.Write(" tabindex=\"-1\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            3104,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        3111,
                        59,
                        true});
            // Closes the input tag with a five-asterisk placeholder instead of any stored secret.
            // onfocus empties the box, so typed text replaces the placeholder instead of being
            // appended to it.
            @__w.Write(" onfocus=\"this.value=\'\';\" class=\"required\" value=\"*****\"/> ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Index 3 is chkWinp, rendered straight after the password input it is paired with.
            parameterContainer.Controls[3].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        3278,
                        72,
                        true});
            // Closes the table and writes the FrmValError div, which this code leaves empty.
            @__w.Write("</td>\r\n  \r\n  \r\n  </tr>\r\n</table>\r\n\r\n<div id=\"FrmValError\">\r\n\t\t</div>\r\n\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        3350,
                        7,
                        false});
        }
        
        /// <summary>
        /// Builds the edit form without server children. Everything inside it, including the values
        /// read from the stored record, comes from __RenderfrmEditCredentials, which is set as this
        /// form's render delegate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmEditCredentials() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.frmEditCredentials = @__ctrl;
            // Uses the frmConfigPopup class, like the other dialog forms. The id
            // frmEditCredentials is the name by which the page render branch for editcred reaches
            // it, at index 1.
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            @__ctrl.ID = "frmEditCredentials";
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderfrmEditCredentials));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        6806,
                        70,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the edit form for one stored credential and reads every value from
        /// Credentials.Rows[0], so the table must hold at least one row before rendering when
        /// action is editcred. Credtype, compared as a string, selects the variant: "1" Windows,
        /// "2" SNMP v1/v2, "5" SNMP v3 and "6" SSH certificate, the same codes as the add form's
        /// type options. Password, passphrase, key and encryption-key fields carry a five-asterisk
        /// placeholder and never the stored value.
        /// </summary>
        private void @__RenderfrmEditCredentials(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        6876,
                        122,
                        true});
            // The type select is written disabled, so the type cannot be changed here, and
            // browsers leave a disabled select out of a form submission.
            @__w.Write("\r\n  \r\n<table id=\"editcredd\">\r\n<tr>\r\n    <td>Type: </td>\r\n    <td><select disable" +
                    "d=\"disabled\">\r\n            <option value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        6998,
                        71,
                        false});
            // The option value is the string that GARTATRO.CF.Credentialsactions.GetType returns
            // for the Credtype cell. For every type except "2", the same call also supplies the
            // visible option text below.
            @__w.Write(GARTATRO.CF.Credentialsactions.GetType(Credentials.Rows[0]["Credtype"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7069,
                        21,
                        true});
            @__w.Write("\">\r\n                 ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7090,
                        60,
                        false});
            // For Credtype "2", the visible text is the fixed "SNMP (v1/v2)" instead of the lookup
            // result. ToString makes numeric and text cells compare the same way, and a DBNull
            // cell becomes an empty string, which falls into the else branch.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "2")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7150,
                            50,
                            true});
                @__w.Write("\r\n                 SNMP (v1/v2)\r\n                 ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7200,
                            12,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7232,
                            71,
                            false});
                // Non-SNMP-v1/v2 types show the lookup result as the option's visible text, so the
                // value attribute and the label match.
                @__w.Write(GARTATRO.CF.Credentialsactions.GetType(Credentials.Rows[0]["Credtype"]));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7303,
                            19,
                            true});
                @__w.Write("\r\n                 ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7322,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7329,
                        197,
                        true});
            // Closes the single option and the select, then opens the Name row. Its input's value
            // attribute is completed by the encoded Credname below.
            @__w.Write("\r\n            </option>\r\n        </select></td>\r\n    <td class=\"frmerrorcontainer\"></t" +
                    "d>\r\n</tr>\r\n<tr>\r\n    <td>Name: </td>\r\n    <td><input type=\"text\" name=\"name\" id=\"name" +
                    "\" class=\"required\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7526,
                        38,
                        false});
            // Credname is HTML-encoded so that quotes or angle brackets in a stored name do not
            // end the value attribute or add markup.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Credentials.Rows[0]["Credname"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7564,
                        81,
                        true});
            // Ends the Name row and opens the Login row's tr tag, leaving it open for an optional
            // inline style.
            @__w.Write("\" autocomplete=\"off\"/></td>\r\n    <td class=\"frmerrorcontainer\"></td>\r\n</tr>\r\n" +
                    "<tr ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7645,
                        61,
                        false});
            // For SNMP v1/v2 the whole Login row is hidden with an inline style. For every other
            // type it is shown.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "2")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7706,
                            23,
                            true});
                @__w.Write("style=\"display: none;\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7729,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7735,
                        73,
                        true});
            // Starts the Login input and leaves its attribute list open for the conditional
            // disabled flag and class list that follow.
            @__w.Write(" >\r\n    <td>Login: </td>\r\n    <td><input type=\"text\"  autocomplete=\"off\" ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7808,
                        61,
                        false});
            // For Credtype "2", the login input is also disabled. It still carries the stored
            // Username value but is left out of a submission.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "2")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7869,
                            20,
                            true});
                @__w.Write("disabled=\"disabled\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7889,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7895,
                        17,
                        true});
            // Opens the class attribute, which stays open until after the optional Windows
            // markers. For example, Credtype "1" yields class="required windowslogin
            // nospecialsigns usernamecheck", and Credtype "3" yields class="required ".
            @__w.Write(" class=\"required ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        7912,
                        61,
                        false});
            // Only Credtype "1" receives the Windows login markers. The editcred script adds
            // windowslogin again when the type lookup reads windows.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "1")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            7973,
                            41,
                            true});
                @__w.Write("windowslogin nospecialsigns usernamecheck");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8014,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        8020,
                        33,
                        true});
            // Closes the class attribute and writes the name, the id and the start of the value
            // attribute, which the encoded Username completes.
            @__w.Write("\" name=\"login\" id=\"login\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        8053,
                        37,
                        false});
            // Username is HTML-encoded for the same attribute-context reason as Credname.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Credentials.Rows[0]["Username"]));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        8090,
                        83,
                        true});
            // Ends the Login row and opens the cell that holds the type-specific label for the
            // password row.
            @__w.Write("\" /></td>\r\n    <td class=\"frmerrorcontainer\"></td>\r\n</tr>\r\n<tr>\r\n    <td>\r\n  " +
                    "      ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        8173,
                        61,
                        false});
            // The password row's label depends on Credtype: "2" shows Community, "6" shows
            // Passphrase, and any other value, including an unknown or empty type, shows Password.
            // The input beneath it is the same for all types.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "2")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8234,
                            33,
                            true});
                @__w.Write("\r\n        Community:\r\n\r\n         ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8267,
                            81,
                            false});
            }
            else if ((Credentials.Rows[0]["Credtype"].ToString() == "6")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8348,
                            36,
                            true});
                @__w.Write("\r\n            Passphrase:\r\n         ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8384,
                            39,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8423,
                            41,
                            true});
                @__w.Write("\r\n                Password:\r\n            ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8464,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        8471,
                        276,
                        true});
            // This password input has id "password", and the showpassword checkbox names it in
            // rel. That pairs them the same way chkWinp is paired with password1 in the global
            // form. The placeholder is cleared on focus here as well.
            @__w.Write("\r\n    </td>\r\n    <td><input type=\"password\" name=\"password\" id=\"password\" value=\"*****\" onfocus=\"this.value='';\" autocomplete=\"off\"/></td>\r\n    <td class=\"frmerrorcontainer\"></td>\r\n</tr>\r\n<tr>\r\n    <td>&nbsp;</td>\r\n    <td><input type=\"checkbox\" class=\"togglePasswordMode\" rel=\"password\" id=\"showpassword\"/><label for=\"showpassword\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        8747,
                        60,
                        false});
            // Only the checkbox label text changes with the type. Its id and rel attribute stay
            // fixed.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "2")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8807,
                            41,
                            true});
                @__w.Write("\r\n            Show Community\r\n           ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8848,
                            12,
                            false});
            }
            else {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8860,
                            35,
                            true});
                @__w.Write("\r\n         Show password\r\n         ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            8895,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        8902,
                        31,
                        true});
            // Closes the label and the show-password row. The type-specific rows that follow are
            // written straight into the same table.
            @__w.Write("\r\n     </label></td>\r\n</tr>\r\n\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        8933,
                        176,
                        false});
            // Flags is read into option once and decoded differently depending on the type. For
            // "2" it decides which SNMP version boxes start checked; for "5" it gives the
            // preselected authentication and encryption entries. versionoption and authoption
            // start at 0, which selects None in both v3 selects.
            int option = 0;
            int versionoption = 0;
            int authoption = 0;

            // TryParse leaves option at 0 when Flags is empty, DBNull (whose ToString is empty) or
            // not an integer. Option 0 leaves both SNMP boxes checked and both v3 selects on None.
            int.TryParse(Credentials.Rows[0]["Flags"].ToString(), out option);
            // SNMP v1/v2 adds a nested table with one checkbox per protocol version. Both
            // checkboxes are posted under their own names when checked.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "2"))
            {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            9109,
                            195,
                            true});
                @__w.Write("\r\n        <tr>\r\n            <td>&nbsp;</td>\r\n            <td>\r\n                <table>\r\n                    <tr>\r\n                        <td><input type=\"checkbox\" id=\"usesnmp1\" name=\"usesnmp1\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            9304,
                            35,
                            false});
                // usesnmp1 is checked unless option is 2. Worked values: option 1 checks only v1,
                // option 2 checks only v2, and 0 or any other value checks both.
                if (option != 2)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                9339,
                                17,
                                true});
                    @__w.Write("checked=\"checked\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                9356,
                                6,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            9362,
                            220,
                            true});
                @__w.Write("/></td>\r\n                        <td><label for=\"usesnmp1\">Use SNMP(v1)</label></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td><input type=\"checkbox\" id=\"usesnmp2\" name=\"usesnmp2\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            9582,
                            35,
                            false});
                // This condition is true for every value of option except 1, which gives the
                // second half of the table above.
                if (option == 2 || option != 1)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                9617,
                                17,
                                true});
                    @__w.Write("checked=\"checked\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                9634,
                                6,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            9640,
                            177,
                            true});
                @__w.Write("/></td>\r\n                        <td><label for=\"usesnmp2\">Use SNMP(v2)</label></td>\r\n                    </tr>\r\n                </table>\r\n            </td>\r\n        </tr>\r\n    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            9817,
                            71,
                            false});
            }
            // SNMP v3 ("5") adds an encryption key input and two selects whose preselected entries
            // are decoded from option.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "5"))
            {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            9888,
                            397,
                            true});
                // The key input has id password2, separate from the main password field. It shows
                // a placeholder that focus clears, like the other secret fields.
                @__w.Write("\r\n    <tr class=\"snmpv3items\">\r\n        <td>Encryption key:</td>\r\n        <td><input type=\"password\" name=\"password2\" id=\"password2\" value=\"*****\" onfocus=\"this.value='';\" autocomplete=\"off\"/></td>\r\n        <td class=\"frmerrorcontainer\"></td>\r\n    </tr>");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            10285,
                            473,
                            false});
                // The switch splits option into two choices. Values 1 and 2 set versionoption
                // directly, and each run of three values starting at 16, 32, 48, 64 and 80 sets
                // authoption to 1 through 5. Any other value, including 0, leaves both at 0.
                switch (option)
                {
                    case 1:
                        versionoption = 1;
                        break;
                    case 2:
                        versionoption = 2;
                        break;
                    case 16:
                    case 17:
                    case 18:
                        authoption = 1;
                        break;
                    case 32:
                    case 33:
                    case 34:
                        authoption = 2;
                        break;
                    case 48:
                    case 49:
                    case 50:
                        authoption = 3;
                        break;
                    case 64:
                    case 65:
                    case 66:
                        authoption = 4;
                        break;
                    case 80:
                    case 81:
                    case 82:
                        authoption = 5;
                        break;
                }
                // For option above 16, versionoption is recomputed from parity: even gives 2, odd
                // gives 1. For example, 49 gives authoption 3 and, being odd, versionoption 1,
                // selecting MD5 and AES 192. 34 gives authoption 2 and versionoption 2, selecting
                // SHA and AES 128. Option 2 gives versionoption 2 from the switch and authoption
                // 0, selecting SHA and None.
                if (option > 16)
                {
                    if (option % 2 == 0)
                    {
                        versionoption = 2;
                    }
                    else
                    {
                        versionoption = 1;
                    }
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            10758,
                            172,
                            true});
                // Opens the authtype select. versionoption chooses its selected entry, and the
                // option values are 0 None, 1 MD5 and 2 SHA.
                @__w.Write("\r\n    <tr class=\"snmpv3items\">  \r\n       <td>Authentication type:</td>\r\n        <td>\r\n            <select id=\"authtype\" name=\"authtype\">\r\n                <option value=\"0\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            10930,
                            21,
                            false});
                // Exactly one of the three versionoption tests matches, because versionoption is
                // only ever 0, 1 or 2. So exactly one authtype option carries selected.
                if ((versionoption == 0))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                10951,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                10970,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            10977,
                            50,
                            true});
                @__w.Write(">None</option>\r\n                <option value=\"1\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11027,
                            21,
                            false});
                if ((versionoption == 1))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11048,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11067,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11074,
                            49,
                            true});
                @__w.Write(">MD5</option>\r\n                <option value=\"2\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11123,
                            21,
                            false});
                if ((versionoption == 2))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11144,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11163,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11170,
                            279,
                            true});
                // Closes authtype and opens privacytype. authoption chooses its selected entry,
                // and the option values here are 0, 16, 32, 48, 64 and 80, while the add form's
                // privacytype uses 0 to 5.
                @__w.Write(">SHA</option>\r\n            </select>\r\n        </td>\r\n        <td class=\"frmerrorcontainer\"></td>\r\n    </tr>\r\n    <tr class=\"snmpv3items\">\r\n        <td>Encryption type:</td>\r\n        <td>\r\n            <select id=\"privacytype\" name=\"privacytype\">\r\n                <option value=\"0\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11449,
                            21,
                            false});
                // authoption is only ever 0 through 5, so exactly one of the six privacytype
                // entries is written as selected.
                if ((authoption == 0))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11470,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11489,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11496,
                            51,
                            true});
                @__w.Write(">None</option>\r\n                <option value=\"16\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11547,
                            21,
                            false});
                if ((authoption == 1))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11568,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11587,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11594,
                            50,
                            true});
                @__w.Write(">DES</option>\r\n                <option value=\"32\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11644,
                            21,
                            false});
                if ((authoption == 2))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11665,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11684,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11691,
                            54,
                            true});
                @__w.Write(">AES 128</option>\r\n                <option value=\"48\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11745,
                            21,
                            false});
                if ((authoption == 3))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11766,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11785,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11792,
                            54,
                            true});
                @__w.Write(">AES 192</option>\r\n                <option value=\"64\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11846,
                            21,
                            false});
                if ((authoption == 4))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11867,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11886,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11893,
                            54,
                            true});
                @__w.Write(">AES 256</option>\r\n                <option value=\"80\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11947,
                            21,
                            false});
                if ((authoption == 5))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11968,
                                19,
                                true});
                    @__w.Write("selected=\"selected\"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                11987,
                                7,
                                false});
                }
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            11994,
                            118,
                            true});
                // Closes privacytype and its row. The editcred script triggers a change on
                // #authtype after load.
                @__w.Write(">Triple DES</option>\r\n            </select>\r\n        </td>\r\n        <td class=\"frmerrorcontainer\"></td>\r\n    </tr>\r\n\r\n");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            12112,
                            83,
                            false});
            }
            // SSH certificate ("6") adds a private key textarea named SSHKey. Its text is the
            // placeholder instead of the stored key.
            if ((Credentials.Rows[0]["Credtype"].ToString() == "6"))
            {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            12195,
                            317,
                            true});
                @__w.Write("\r\n    <tr>\r\n        <td>Private key:</td>\r\n        <td><textarea name=\"SSHKey\" id=\"SSHKey\" rows=\"6\" cols=\"40\">*****</textarea></td>\r\n        <td><img class=\"infoIcon\" title=\"\" src=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            12512,
                            25,
                            false});
                // PathPrefix() output is written in front of images/unknown16.png to form the
                // icon's src. The infoIcon class is what the editcred script attaches its
                // exampleSSH2.png tooltip to.
                @__w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            12537,
                            64,
                            true});
                @__w.Write("images/unknown16.png\" style=\"cursor: help;\"></td>\r\n    </tr>\r\n\r\n");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            12601,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        12608,
                        72,
                        true});
            // Closes the table and opens a hidden credtype input. Because the visible type select
            // is disabled, this hidden field is what carries the type when the form is submitted.
            @__w.Write("\r\n</table>\r\n\r\n<input type=\"hidden\" id=\"credtype\" name=\"credtype\" value=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        12680,
                        49,
                        false});
            // The stored type code is HTML-encoded before being placed in the hidden field's value
            // attribute.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(Credentials.Rows[0]["Credtype"].ToString()));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        12729,
                        15,
                        true});
            @__w.Write("\"/>\r\n        \r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        12744,
                        7,
                        false});
        }
        
        /// <summary>
        /// Builds the add form's show-password checkbox. Its rel points at password1, the id of the
        /// add form's password input, and it is Form1's only server child, rendered at index 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.CheckBox @__BuildControlScanSSHLink() {
            global::System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.CheckBox();
            this.ScanSSHLink = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ScanSSHLink";
            @__ctrl.Attributes["class"] = "togglePasswordMode";
            @__ctrl.Attributes["rel"] = "password1";
            @__ctrl.Text = "Show password";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        18998,
                        112,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the add-credential form. Apart from ScanSSHLink, all of its content is literal
        /// markup written by __RenderForm1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.Form1 = @__ctrl;
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            @__ctrl.ID = "Form1";
            @__ctrl.Action = "#";
            global::System.Web.UI.WebControls.CheckBox @__control12 = this.@__BuildControlScanSSHLink();
            ((global::System.Web.UI.IParserAccessor)(@__ctrl)).AddParsedSubObject(@__control12);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm1));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        17446,
                        67,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the add form: a type select, Name, Login and Password rows, then rows for SNMP
        /// v1/v2, SNMP v3 and SSH certificate fields. A row tagged credfield plus tN belongs to
        /// type N. The addcred script shows only the rows for the selected type and disables the
        /// inputs in the others. Rows without credfield, such as Type, Name and Password, are shown
        /// for every type.
        /// </summary>
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        17513,
                        283,
                        true});
            @__w.Write("\r\n<table border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\r\n    <tr>\r\n        <td>Type:</td>\r\n        <td><select id=\"type\" name=\"type\" ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        17796,
                        68,
                        false});
            // When the request's "to" value is Windows or uniquewin, the type select is written
            // disabled, which keeps it on its first option, Windows (1). Request[...] searches the
            // query string, form, cookies and server variables in that order, so "to" may come
            // from any of them.
            if (((base.Request["to"] == "Windows") 
                        || (base.Request["to"] == "uniquewin")))
            {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            17864,
                            21,
                            true});
                @__w.Write(" disabled=\"disabled\" ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Scanning/Credentials/credentialsactions.aspx",
                            17885,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        17892,
                        1106,
                        true});
            // Type option values 1 to 6 are the Credtype codes the edit form tests for. Windows is
            // listed first and so starts selected, and the initial change trigger then shows the
            // t1 rows. The Login row is tagged for every type except 2, so it is hidden only for
            // SNMP v1/v2.
            @__w.Write(">\r\n            <option value=\"1\">Windows</option>\r\n            <option value=\"2\">SNMP (v1/v2)</option>\r\n            <option value=\"5\">SNMP (v3)</option>\r\n            <option value=\"3\">SSH</option>\r\n            <option value=\"6\">SSH certificate</option>\r\n            <option value=\"4\">VMware</option>\r\n        </select></td>\r\n    </tr>\r\n    <tr>\r\n        <td>Name:</td>\r\n        <td><input type=\"text\" name=\"name\" id=\"name\" class=\"required\" autocomplete=\"off\"/></td>\r\n    </tr>\r\n    <tr class=\"credfield t1 t3 t4 t5 t6\">\r\n        <td>Login:</td>\r\n        <td><input type=\"text\" name=\"login\" id=\"login\" class=\"required\" autocomplete=\"off\"/></td>\r\n    </tr>\r\n    <tr>\r\n        <td>Password:</td>\r\n        <td><input type=\"password\" name=\"password\" id=\"password1\" autocomplete=\"off\"/> ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Index 0 is ScanSSHLink, placed right after the password input it is paired with.
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        19110,
                        2278,
                        true});
            // Both SNMP version boxes start checked, the same state the edit form shows for a
            // Flags value of 0. The privacytype options here are numbered 0 to 5.
            @__w.Write("</td>\r\n    </tr>\r\n    <tr class=\"credfield t2\">\r\n        <td>&nbsp;</td>\r\n        <td><input type=\"checkbox\" id=\"usesnmp1\" name=\"usesnmp1\" checked=\"checked\"/><label for=\"usesnmp1\">Use SNMP(v1)</label>\r\n            <input type=\"checkbox\" id=\"usesnmp2\" name=\"usesnmp2\" checked=\"checked\"/><label for=\"usesnmp2\">Use SNMP(v2)</label></td>\r\n    </tr>\r\n    <tr class=\"credfield t5\">\r\n        <td>Authentication type:</td>\r\n        <td><select id=\"authtype\" name=\"authtype\"><option value=\"0\">None</option><option value=\"1\">MD5</option><option value=\"2\">SHA</option></select></td>\r\n    </tr>\r\n    <tr class=\"credfield t5\">\r\n        <td>Encryption type:</td>\r\n        <td><select id=\"privacytype\" name=\"privacytype\"><option value=\"0\">None</option><option value=\"1\">DES</option><option value=\"2\">AES 128</option><option value=\"3\">AES 192</option><option value=\"4\">AES 256</option><option value=\"5\">Triple DES</option></select></td>\r\n    </tr>\r\n    <tr class=\"credfield t5\">\r\n        <td>Encryption key:</td>\r\n        <td><input type=\"password\" name=\"password2\" id=\"password2\" autocomplete=\"off\"/></td>\r\n    </tr>\r\n    <tr class=\"credfield t6\">\r\n        <td>Private key:</td>\r\n        <td><textarea name=\"sshKey\" id=\"sshKey\" rows=\"6\" cols=\"40\"></textarea></td>\r\n        <td><img class=\"infoIcon\" title=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        21388,
                        25,
                        false});
            // PathPrefix() output is written in front of the info icon's image path, as in the
            // edit form.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        21413,
                        72,
                        true});
            @__w.Write("images/unknown16.png\" style=\"cursor: help;\"></td>\r\n    </tr>\r\n</table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        21485,
                        7,
                        false});
        }
        
        /// <summary>
        /// Opening literal of the import form: a div and a table whose first cell labels the file
        /// input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control4() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n       <div>\r\n           <table>\r\n               <tr>\r\n                   <t" +
                    "d style=\"padding-right:10px;\"><label>Import File (CSV) </label></td>\r\n            " +
                    "       <td>");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        23147,
                        171,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the FileUpload for the CSV file. accept ".csv" only narrows the browser's file
        /// picker and does not limit what can be posted. size 35 sets the rendered width of the
        /// input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.FileUpload @__BuildControlFileText() {
            global::System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.FileUpload();
            this.FileText = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FileText";
            @__ctrl.Attributes["size"] = "35";
            @__ctrl.Attributes["accept"] = ".csv";
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        23318,
                        86,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closing literal that ends the import table and also writes the zero-size upload_target
        /// iframe that the import form targets.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control5() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("</td>\r\n               </tr>\r\n               <iframe id=\"upload_target\" name=\"" +
                    "upload_target\" style=\"width:0;height:0;border:0px solid #fff;\"></iframe>\r\n      " +
                    "     </table>\r\n       </div>  \r\n   ");
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        23404,
                        192,
                        true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the CSV import form. multipart/form-data sends the file body with the post, and
        /// Target upload_target loads the response into the hidden iframe instead of replacing the
        /// dialog. The form has no render delegate, so its three children render in order: the
        /// opening literal, FileText, then the closing literal with the iframe.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlimportForm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.importForm = @__ctrl;
            @__ctrl.ID = "importForm";
            @__ctrl.Method = "post";
            // The upload goes back to this page with action=importcredentials in the query string.
            @__ctrl.Action = "/Scanning/credentials/credentialsactions.aspx?action=importcredentials";
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.Target = "upload_target";
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.LiteralControl @__control8 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__control8);
            global::System.Web.UI.WebControls.FileUpload @__control9 = this.@__BuildControlFileText();
            @__parser.AddParsedSubObject(@__control9);
            global::System.Web.UI.LiteralControl @__control10 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__control10);
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        22963,
                        640,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets page-wide options and adds the four forms as page children in a fixed order:
        /// frmNewCredentials (0), frmEditCredentials (1), Form1 (2) and importForm (3).
        /// __Render__control1 renders each form by that index, so this order and those indices must
        /// change together.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.scanning_credentials_credentialsactions_aspx @__ctrl) {
            // Sends the response as UTF-8, so stored names and logins with non-ASCII characters
            // are written in that encoding.
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state off, control state is not carried between requests in hidden fields.
            // With event validation off, posted values are not checked against the values the page
            // rendered.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any control is built, so whatever culture it sets is
            // already in place for the builders and for rendering.
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            global::System.Web.UI.HtmlControls.HtmlForm @__control1 = this.@__BuildControlfrmNewCredentials();
            @__parser.AddParsedSubObject(@__control1);
            global::System.Web.UI.HtmlControls.HtmlForm @__control11 = this.@__BuildControlfrmEditCredentials();
            @__parser.AddParsedSubObject(@__control11);
            global::System.Web.UI.HtmlControls.HtmlForm @__control14 = this.@__BuildControlForm1();
            @__parser.AddParsedSubObject(@__control14);
            global::System.Web.UI.HtmlControls.HtmlForm @__control16 = this.@__BuildControlimportForm();
            @__parser.AddParsedSubObject(@__control16);
            // The page's output comes from __Render__control1 rather than from rendering the four
            // forms in sequence. A form appears only where that method calls its RenderControl.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes no-cache headers on every request. On a first request (not a postback) it then
        /// emits one dialog fragment chosen by the action value: editglobal renders
        /// frmNewCredentials, editcred renders frmEditCredentials, addcred renders Form1 and
        /// loadimportcredentials renders importForm, each preceded by its own script or text. A
        /// postback or any other action value writes no form. editglobal and editcred are read from
        /// the query string only; addcred and loadimportcredentials use Request[...], which also
        /// accepts form fields, cookies and server variables.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Scanning/Credentials/credentialsactions.aspx",
                        309,
                        217,
                        false});
            base.Response.CacheControl = "no-cache";

            base.Response.AddHeader("Pragma", "no-cache");

            base.Response.Expires = -1;

            if (!this.IsPostBack)
            {
                if (base.Request.QueryString["action"] == "editglobal" && !this.IsPostBack)
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                526,
                                217,
                                true});
                    // The editglobal script hides the checkbox's wrapper span until a key is
                    // released in any password input. As a result, the show-password toggle
                    // appears only after the user starts typing a new value over the placeholder.
                    @__w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(\"#chkWinp\").closest(\"span\").hide();\r\n   " +
                            " $(\"input[type=\'password\']\").on(\"keyup\", function(event) {\r\n        $(\"#chkWinp\"" +
                            ").closest(\"span\").show();\r\n        \r\n    });\r\n\r\n\r\n    ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                743,
                                47,
                                false});
                    // For id Windows, the login box gains windowslogin and nospecialsigns. Ids are
                    // compared case-sensitively, so a different casing matches neither this branch
                    // nor the SNMP branches.
                    if ((base.Request.QueryString["id"] == "Windows"))
                    {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    790,
                                    76,
                                    true});
                        @__w.Write("$(\"#login\").addClass(\"windowslogin\");$(\"#login\").addClass(\"nospecialsigns\");");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    866,
                                    57,
                                    false});
                    }
                    // For id SNMP, the checkbox's label text becomes "Show community" as soon as
                    // the script runs.
                    if ((base.Request.QueryString["id"] == "SNMP"))
                    {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    923,
                                    67,
                                    true});
                        @__w.Write("\r\n  \r\n    $(\'label[for=\"chkWinp\"]\').text(\"Show community\");\r\n\r\n    ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    990,
                                    7,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                997,
                                921,
                                true});
                    // Opens a focus handler for every password input and captures the focused
                    // element's id, which the SNMP branch uses to pick its target.
                    @__w.Write("\r\n    $(\"input[type='password']\").on(\"focus\", function () {\r\n        var id = $(this).attr(\"id\");\r\n        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                1918,
                                44,
                                false});
                    // Inside the focus handler, SNMP removes the required class from whichever
                    // password input gained focus and sets the label text again.
                    if ((base.Request.QueryString["id"] == "SNMP"))
                    {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    1962,
                                    122,
                                    true});
                        @__w.Write("\r\n        $(\"#\"+id).removeClass(\"required\");\r\n     \r\n        $(\'label[for=" +
                                "\"chkWinp\"]\').text(\"Show community\");\r\n\r\n        ");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    2084,
                                    7,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                2091,
                                19,
                                true});
                    @__w.Write("\r\n\r\n\r\n    });\r\n    ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                2110,
                                44,
                                false});
                    // For SNMP, password1 also loses required straight away, before any focus
                    // event.
                    if ((base.Request.QueryString["id"] == "SNMP"))
                    {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    2154,
                                    40,
                                    true});
                        @__w.Write("$(\"#password1\").removeClass(\"required\");");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    2194,
                                    7,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                2201,
                                98,
                                true});
                    // Inserts an icon image before the dialog title element. Its src is built from
                    // PathPrefix(), "images/", the id and "16.png".
                    @__w.Write("\r\n    $(\"#ui-dialog-title-DialogLoader\").before(\"<img style=\'float:left; padding-" +
                            "right:5px;\' src=\'");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                2299,
                                26,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                2325,
                                7,
                                true});
                    @__w.Write("images/");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                2332,
                                31,
                                false});
                    // The id is HTML-encoded and used as the icon file name; for example, id=SNMP
                    // gives PathPrefix() + images/SNMP16.png.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(base.Request.QueryString["id"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                2363,
                                34,
                                true});
                    @__w.Write("16.png\' />\");\r\n</script>\r\n\r\n\r\n\r\n\r\n");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    // Index 0 is frmNewCredentials.
                    parameterContainer.Controls[0].RenderControl(@__w);
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                3357,
                                9,
                                true});
                    @__w.Write(" \r\n\r\n\r\n\r\n");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                3366,
                                61,
                                false});
                }
                else if (base.Request.QueryString["action"] == "editcred")
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                3427,
                                191,
                                true});
                    // On document ready, the editcred script triggers a change on #authtype and
                    // attaches tooltips to .infoIcon images; each tooltip shows exampleSSH2.png.
                    @__w.Write("\r\n\r\n\r\n\r\n\r\n<script type=\"text/javascript\">\r\n\r\n    $(document).ready(function() {" +
                            "\r\n        $(\'#authtype\').trigger(\'change\');\r\n        $(\".infoIcon\").tooltip({ \r\n" +
                            "            content: \"<img src=\'");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                3618,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                3643,
                                551,
                                true});
                    @__w.Write("images/exampleSSH2.png' />\"\r\n        });\r\n    });\r\n    $(\"#ui-dialog-title-DialogLoader\").before(\"<img style='float:left; padding-right:5px;' src='");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                4194,
                                26,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                4220,
                                7,
                                true});
                    @__w.Write("images/");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                4227,
                                71,
                                false});
                    // The dialog icon name comes from the same GetType lookup as the edit form's
                    // type option; for example, a lookup result of Windows gives
                    // images/Windows16.png.
                    @__w.Write(GARTATRO.CF.Credentialsactions.GetType(Credentials.Rows[0]["Credtype"]));
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                4298,
                                761,
                                true});
                    @__w.Write("16.png' />\");\r\n    $(\"input[type='password']\").on(\"focus\", function () {\r\n        var id = $(this).attr(\"id\");\r\n        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                5059,
                                44,
                                false});
                    // These SNMP checks test the query id and not the stored Credtype, so they
                    // apply only when the request passes id=SNMP.
                    if ((base.Request.QueryString["id"] == "SNMP"))
                    {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    5103,
                                    34,
                                    true});
                        @__w.Write("$(\"#\"+id).removeClass(\"required\");");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    5137,
                                    7,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                5144,
                                732,
                                true});
                    // Closes the password focus handler and opens a matching handler for
                    // textareas, such as the SSH certificate's SSHKey box.
                    @__w.Write("\r\n    });\r\n    $(\"textarea\").on(\"focus\", function () {\r\n        var id = $(this).attr(\"id\");\r\n        ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                5876,
                                44,
                                false});
                    if ((base.Request.QueryString["id"] == "SNMP"))
                    {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    5920,
                                    34,
                                    true});
                        @__w.Write("$(\"#\"+id).removeClass(\"required\");");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    5954,
                                    7,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                5961,
                                543,
                                true});
                    // Right after the handlers are bound, the script sets id to "password". For
                    // SNMP it then removes required from the edit form's password input
                    // immediately, using the same statement text as the focus handlers.
                    @__w.Write("\r\n    });\r\n    var id = \"password\";\r\n    ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                6504,
                                44,
                                false});
                    if ((base.Request.QueryString["id"] == "SNMP"))
                    {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    6548,
                                    34,
                                    true});
                        @__w.Write("$(\"#\"+id).removeClass(\"required\");");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    6582,
                                    110,
                                    false});
                    }
                    // The lookup result is lower-cased before it is compared with "windows", so
                    // any casing of that text adds windowslogin to #login. The edit form's markup
                    // already writes the Windows classes for Credtype "1".
                    if (GARTATRO.CF.Credentialsactions.GetType(Credentials.Rows[0]["Credtype"]).ToLower() == "windows")
                    {
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    6692,
                                    37,
                                    true});
                        @__w.Write("$(\"#login\").addClass(\"windowslogin\");");
                        this.__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        this.__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/Scanning/Credentials/credentialsactions.aspx",
                                    6729,
                                    7,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                6736,
                                70,
                                true});
                    // Closes the script. The ui-tooltip min-width widens tooltips to 440px so the
                    // example image fits.
                    @__w.Write("\r\n</script>\r\n\r\n<style> \r\n.ui-tooltip{min-width: 440px;}\r\n</style>\r\n\r\n ");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    // Index 1 is frmEditCredentials.
                    parameterContainer.Controls[1].RenderControl(@__w);
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                12751,
                                7,
                                true});
                    @__w.Write(" \r\n\r\n\r\n");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                12758,
                                68,
                                false});
                }
                else if (((base.Request["action"] == "addcred") 
                            && (this.IsPostBack != true)))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                12826,
                                142,
                                true});
                    // The addcred script attaches the exampleSSH2.png tooltip to .infoIcon images
                    // and inserts a dialog icon with the id tmpdialogicon, so the change handler
                    // can swap its source later.
                    @__w.Write("\r\n\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () { \r\n    " +
                            "    $(\".infoIcon\").tooltip({ \r\n            content: \"<img src=\'");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                12968,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                12993,
                                174,
                                true});
                    @__w.Write("images/exampleSSH2.png\' />\"        \r\n        });\r\n    });\r\n    $(\"#ui-dialog-" +
                            "title-DialogLoader\").before(\"<img id=\'tmpdialogicon\' style=\'float:left; padding" +
                            "-right:5px;\' src=\'");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                13167,
                                27,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                13194,
                                425,
                                true});
                    // The dialog icon starts as Windows16.png to match the default type. credicons
                    // maps each type code to an icon name; codes 2 and 5 share SNMP, and codes 3
                    // and 6 share SSH.
                    @__w.Write("images/Windows16.png' />\");\r\n    var credicons = { 1: \"Windows\", 2: \"SNMP\", 3: \"SSH\", 4: \"VMware\", 5: \"SNMP\", 6: \"SSH\" };\r\n    $(\"#type\").change(function () {\r\n        var t = $(this).val();\r\n        $(\"#tmpdialogicon\").attr(\"src\", \"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                13619,
                                27,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                13646,
                                409,
                                true});
                    // Each type change swaps the icon, hides every credfield row and disables its
                    // inputs, then shows and enables only the rows tagged with the chosen code.
                    // Disabled inputs are skipped by serialize(). For example, choosing 5 leaves
                    // Login and the three t5 rows active and hides the t2 checkboxes and the t6
                    // key. t is the select's string value, and the loose == makes "1" equal 1.
                    @__w.Write("images/\" + credicons[t] + \"16.png\");\r\n        $(\"#Form1 tr.credfield\").hide().find(\"input, select, textarea\").prop(\"disabled\", true);\r\n        $(\"#Form1 tr.t\" + t).show().find(\"input, select, textarea\").prop(\"disabled\", false);\r\n        $(\"#login\").toggleClass(\"windowslogin nospecialsigns\", t == 1); // a Windows login, as the global Windows credential's edit checks it\r\n    });\r\n    $(function () { $(\"#type\").trigger(\"change\"); });\r\n    var addcredactions = \"");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                14055,
                                27,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                14082,
                                3364,
                                true});
                    // Submission is intercepted. The form is posted with $.post to action=addcred,
                    // and the reply is parsed as JSON: an Error flag shows Emsg in an alert and
                    // keeps the dialog open, while success reloads the page. A reply that is not
                    // JSON makes JSON.parse throw, so neither the alert nor the reload runs.
                    @__w.Write("Scanning/Credentials/credentialsactions.aspx?action=addcred\";\r\n    $(\"#Form1\").submit(function (e) {\r\n        e.preventDefault();\r\n        $.post(addcredactions, $(this).serialize(), function (answer) {\r\n            var result = JSON.parse(answer);\r\n            if (result.Error) { alert(result.Emsg); return; }\r\n            location.reload();\r\n        });\r\n    });\r\n</script>\r\n\r\n<style>\r\n.ui-tooltip{min-width: 440px;}\r\n</style>\r\n\r\n");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    // Index 2 is Form1.
                    parameterContainer.Controls[2].RenderControl(@__w);
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                21492,
                                7,
                                true});
                    @__w.Write(" \r\n\r\n\r\n");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                21499,
                                87,
                                false});
                }
                else if (((base.Request["action"] == "loadimportcredentials") 
                            && (this.IsPostBack != true)))
                {
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                21586,
                                1377,
                                true});
                    // The import branch first writes a paragraph listing the CSV header columns in
                    // the order the file is expected to use.
                    @__w.Write("\r\n<p>Import credentials from a CSV file whose first row is the header: Credential Name, Username, Password, Credential Type, Authentication type (SNMPv3), Privacy type (SNMPv3), Encryption (SNMPv3), SSH Key (SSH Certificate).</p>\r\n");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    // Index 3 is importForm.
                    parameterContainer.Controls[3].RenderControl(@__w);
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                23603,
                                11,
                                true});
                    @__w.Write("   \r\n    \r\n");
                    this.__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    this.__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/Scanning/Credentials/credentialsactions.aspx",
                                23614,
                                16,
                                false});
                }
            }
            // Closes the last open trace stretch. For postbacks and unmatched actions, this End
            // call directly follows the opening Begin.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Runs when the page is initialized for a request. After the base setup, it attaches the
        /// string resource, builds the whole control tree through __BuildControlTree, and then
        /// registers the two file dependencies collected by the constructor, so every control field
        /// is set before any page event reads it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.scanning_credentials_credentialsactions_aspx.@__stringResource, 0);
            // Must run after base.FrameworkInitialize and before the dependencies are added, so
            // that the page-wide settings and the four forms are in place for the rest of the
            // lifecycle.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.scanning_credentials_credentialsactions_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed value for this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -858857234;
        }
        
        /// <summary>
        /// Passes the request to the base Page pipeline, which runs the init, load and render
        /// stages for this instance, ending in __Render__control1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
