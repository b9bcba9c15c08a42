/*
 * Builds and renders a first-run setup page that asks what to scan and which credentials to use.
 * It covers an IP range and domain scanning, credentials for Windows, SNMP, SSH and VMware, and a
 * date format. When the framework initializes the page, it builds a tree of page, form and
 * thirteen child controls in a fixed order. Two render delegates then write fixed HTML around
 * those children by their position in the Controls collection, so the build order and the render
 * indices must stay in step. Static state is shared by every instance: a file-dependency list
 * computed by the first constructor, and three reflection handles to optional Page Inspector
 * tracing helpers. Every tracing call does nothing when its helper could not be resolved, so the
 * page output does not depend on them.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.SessionState;
    
    
    /// <summary>
    /// Page class for ~/wizard.aspx. It derives from Wizard, which supplies the control fields this
    /// class assigns (IPstart, ScanIP, dateformat and others) and the members IsDomain, NetbiosName
    /// and Currentuser that the render code reads. It implements IHttpHandler so ASP.NET can hand
    /// requests for this path to ProcessRequest, which runs the normal page lifecycle on a fresh
    /// instance per request.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class wizard_aspx : global::Wizard, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance in the application domain. It stays false
        /// until the first constructor has filled __fileDependencies; every later construction sees
        /// true and skips that work.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Passed to SetStringResourcePointer in FrameworkInitialize with offset 0. No code in this
        /// class assigns it, so the value handed over is whatever the field holds.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Holds the wrapped form of the two dependency paths produced by
        /// GetWrappedFileDependencies. It is written once by the first constructor and read by
        /// every FrameworkInitialize call, so each instance registers the same dependencies without
        /// rebuilding the list.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for every request because ASP.NET creates a new page instance each time. The
        /// virtual path is instance state and is set every time; the dependency list is static and
        /// is computed only on the first construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public wizard_aspx() {
            this.AppRelativeVirtualPath = "~/wizard.aspx";
            // First-construction guard. The dependency array is built only while the static flag
            // is still false.
            if ((@__initialized == false)) {
                string[] dependencies;
                // Exactly two dependencies: the markup file and its code file. Both are given as
                // app-relative paths so GetWrappedFileDependencies can resolve them against the
                // application root.
                dependencies = new string [2];
                dependencies[0] = "~/wizard.aspx";
                dependencies[1] = "~/wizard.aspx.cs";
                @__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after __fileDependencies has been assigned, so within one
                // thread a true flag always means the field is already filled.
                @__initialized = true;
            }
            // HttpServerUtility.ScriptTimeout is measured in seconds. 30000000 seconds is 30000000
            // / 86400 ≈ 347 days, so a request to this page is in practice never cut off by that
            // timeout. It is set again on each construction because it belongs to the current
            // request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the start-address text box and stores it in the inherited IPstart field first,
        /// so any code that reads the field gets the same instance that goes into the form.
        /// ApplyStyleSheetSkin(this) applies the page's stylesheet-theme skin before the explicit
        /// ID and attributes are set, so those explicit values win over the skin.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlIPstart() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.IPstart = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "IPstart";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ipv4 startip stylish");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:110px;");
            // The trace payload always has five slots. Slot 0 is the control, slot 1 is left null,
            // and slots 2 to 4 are constants passed through unchanged. The helper resolved by
            // reflection defines what they mean, and the call is skipped when that helper is
            // missing.
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 3676;
            __parameters[3] = 105;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves one tracing method by name. Type.GetType is called with throwOnError false, so
        /// a missing tracing assembly yields null instead of an exception. That null propagates:
        /// the method returns null and the wrapper that uses the result becomes a no-op. When the
        /// type is found, GetMethod looks up a public method with exactly the given name. This is
        /// called only from the three static field initializers at the end of the class, so the
        /// lookup happens once per type load and not per request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperClass = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // helperClass is null whenever the assembly or type cannot be loaded, for example when
            // no tracing tooling is installed; the method then returns null.
            if ((helperClass != null)) {
                return helperClass.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the resolved static SetTraceData method with a null target, spreading the array
        /// as its argument list. Reflection requires the array length to match the helper's
        /// parameter count, or Invoke throws TargetParameterCountException, and any exception
        /// thrown by the helper arrives wrapped in TargetInvocationException. Every control builder
        /// in this class passes a five-element array.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((__PageInspector_SetTraceDataMethod != null)) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same pattern as the SetTraceData wrapper, for the method that opens a traced section of
        /// markup. Callers always pass five elements: the writer, the markup path, two numbers and
        /// a flag.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes a traced section. Callers always pass a one-element array holding only the
        /// HtmlTextWriter. When the helper is absent nothing happens and the writer is untouched.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Mirrors __BuildControlIPstart for the end address. Only the field, the ID, the class
        /// list and the trace constants differ. Its ID "IPend" is what posted form data and
        /// FindControl lookups use.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlIPend() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.IPend = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "IPend";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "ipv4 endip stylish");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:110px;");
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 3933;
            __parameters[3] = 101;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the IP-range checkbox, stores it in the ScanIP field and makes it checked by
        /// default. The tree is rebuilt for every request, so this default is applied again each
        /// time before any posted data is processed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlScanIP() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.ScanIP = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ScanIP";
            @__ctrl.Checked = true;
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 4186;
            __parameters[3] = 71;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for the IP-range checkbox. It is the only builder whose control goes into no
        /// field, so it can be reached only as Controls[3] of the form. Setting AssociatedControlID
        /// makes the Label render as a label element whose for attribute points at ScanIP's client
        /// ID, so clicking the text toggles the checkbox. The ID is resolved when the label
        /// renders, so renaming ScanIP requires changing this string as well.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control2() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.AssociatedControlID = "ScanIP";
            // Fixed caption text; it is rendered as the label's content without further processing
            // in this class.
            @__ctrl.Text = "Enable IP range scanning (recommended)";
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 4269;
            __parameters[3] = 113;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same pattern as ScanIP, for domain scanning: stored in ScanDom, with ID "ScanDom" and
        /// checked by default on every request. lblDomain refers to it by this ID.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.CheckBox @__BuildControlScanDom() {
            System.Web.UI.WebControls.CheckBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.CheckBox();
            this.ScanDom = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "ScanDom";
            @__ctrl.Checked = true;
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 5469;
            __parameters[3] = 73;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Caption for ScanDom. Unlike the IP caption it goes into the lblDomain field, so other
        /// code can change it before rendering. The text contains the literal token #DOMAINNAME#;
        /// nothing in this class replaces that token, so it appears as written unless Text is
        /// changed elsewhere before render.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControllblDomain() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            this.lblDomain = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.AssociatedControlID = "ScanDom";
            @__ctrl.ID = "lblDomain";
            @__ctrl.Text = "Enable active scanning for domain #DOMAINNAME#";
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 5542;
            __parameters[3] = 137;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the Windows password control and stores it in passwordControlWin. RealName,
        /// FakeName and Trigger are the control's own string properties; this builder sets
        /// "WinPass", "WinPassFake" and "nextbtn". The SSH and VMware builders use the same
        /// pattern, with the same Trigger and only the name pair changed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private GARTATRO.CustomControls.LsPasswordControl @__BuildControlpasswordControlWin() {
            GARTATRO.CustomControls.LsPasswordControl @__ctrl;
            @__ctrl = new GARTATRO.CustomControls.LsPasswordControl();
            this.passwordControlWin = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "passwordControlWin";
            @__ctrl.RealName = "WinPass";
            @__ctrl.FakeName = "WinPassFake";
            @__ctrl.Trigger = "nextbtn";
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 7420;
            __parameters[3] = 123;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the SNMP community box with "public" as the initial text, reapplied on every
        /// request because the tree is rebuilt. Unlike the IP boxes, the width goes through the
        /// Width property as Unit(100, Percentage), which WebControl renders as a CSS width of
        /// 100%; the class list is still set as a raw attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSNMPcom() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.SNMPcom = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SNMPcom";
            @__ctrl.Text = "public";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "required stylish");
            @__ctrl.Width = new System.Web.UI.WebControls.Unit(100D, System.Web.UI.WebControls.UnitType.Percentage);
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 9804;
            __parameters[3] = 108;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// SSH username box, prefilled with "root" and styled with the "stylish" class only. No
        /// width is set, so its size comes from the skin or the stylesheet.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlSSHUsername() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.SSHUsername = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "SSHUsername";
            @__ctrl.Text = "root";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "stylish");
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 11957;
            __parameters[3] = 87;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// SSH password control. It uses the name pair "SSHPass"/"SSHPassFake" and the same
        /// "nextbtn" trigger as the Windows and VMware password controls.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private GARTATRO.CustomControls.LsPasswordControl @__BuildControlpasswordControlSSH() {
            GARTATRO.CustomControls.LsPasswordControl @__ctrl;
            @__ctrl = new GARTATRO.CustomControls.LsPasswordControl();
            this.passwordControlSSH = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "passwordControlSSH";
            @__ctrl.RealName = "SSHPass";
            @__ctrl.FakeName = "SSHPassFake";
            @__ctrl.Trigger = "nextbtn";
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 12113;
            __parameters[3] = 123;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// VMware username box, built exactly like SSHUsername with its own field and ID and the
        /// same "root" default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlVMwareUsername() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.VMwareUsername = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "VMwareUsername";
            @__ctrl.Text = "root";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "stylish");
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 14230;
            __parameters[3] = 90;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// VMware password control with the name pair "VMwarePass"/"VMwarePassFake". It is the last
        /// control the form adds before the date-format list, which puts it at Controls[11].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private GARTATRO.CustomControls.LsPasswordControl @__BuildControlpasswordControlVMware() {
            GARTATRO.CustomControls.LsPasswordControl @__ctrl;
            @__ctrl = new GARTATRO.CustomControls.LsPasswordControl();
            this.passwordControlVMware = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "passwordControlVMware";
            @__ctrl.RealName = "VMwarePass";
            @__ctrl.FakeName = "VMwarePassFake";
            @__ctrl.Trigger = "nextbtn";
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 14389;
            __parameters[3] = 132;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// First date-format option: value "1" for the dd/MM/yyyy pattern. ListItem does not derive
        /// from Control, so these item builders make no trace call and apply no skin.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "dd/MM/yyyy";
            return @__ctrl;
        }
        
        /// <summary>
        /// Second option: value "2" for MM/dd/yyyy. Only the Value string is reported as
        /// SelectedValue; the Text is what the user sees.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "MM/dd/yyyy";
            return @__ctrl;
        }
        
        /// <summary>
        /// Third option: value "3" for yyyy-MM-dd. Adding a fourth format means another item
        /// builder plus another Add call in __BuildControl__control3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "3";
            @__ctrl.Text = "yyyy-MM-dd";
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the radio list's item collection in a fixed order, which sets both the on-screen
        /// order and the index of each option: "1" is index 0, "2" is index 1, "3" is index 2. No
        /// item is marked Selected, so the list starts with nothing chosen and SelectedIndex is -1
        /// until a choice is made.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control3(System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            System.Web.UI.WebControls.ListItem @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl3);
        }
        
        /// <summary>
        /// Builds the date-format radio list and stores it in dateformat. The items are added
        /// straight into its Items collection before the list joins the form, so the list is
        /// complete when the form receives it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.RadioButtonList @__BuildControldateformat() {
            System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.RadioButtonList();
            this.dateformat = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "dateformat";
            this.@__BuildControl__control3(@__ctrl.Items);
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 16154;
            __parameters[3] = 291;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the server form and its thirteen children. The raw style attribute gives the form
        /// a fixed height of 255px. Each child's builder runs before the child is attached, so
        /// every field such as IPstart is assigned by the time the form is returned.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlfrmwizard() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.frmwizard = @__ctrl;
            @__ctrl.ID = "frmwizard";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "height: 255px;");
            System.Web.UI.WebControls.TextBox @__ctrl1;
            // The form's Controls indices come from the order of these AddParsedSubObject calls: 0
            // IPstart, 1 IPend, 2 ScanIP, 3 its caption, 4 ScanDom, 5 lblDomain, 6 Windows
            // password, 7 SNMPcom, 8 SSHUsername, 9 SSH password, 10 VMwareUsername, 11 VMware
            // password, 12 dateformat. __Renderfrmwizard renders by these numbers, so inserting,
            // removing or reordering a call shifts every later index, and the wrong control then
            // appears under a heading.
            @__ctrl1 = this.@__BuildControlIPstart();
            System.Web.UI.IParserAccessor @__parser;
            // IParserAccessor.AddParsedSubObject on the form appends each control to the form's
            // Controls collection, making it a child for lifecycle events and naming.
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlIPend();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.CheckBox @__ctrl3;
            @__ctrl3 = this.@__BuildControlScanIP();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.Label @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.CheckBox @__ctrl5;
            @__ctrl5 = this.@__BuildControlScanDom();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.Label @__ctrl6;
            @__ctrl6 = this.@__BuildControllblDomain();
            @__parser.AddParsedSubObject(@__ctrl6);
            GARTATRO.CustomControls.LsPasswordControl @__ctrl7;
            @__ctrl7 = this.@__BuildControlpasswordControlWin();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.TextBox @__ctrl8;
            @__ctrl8 = this.@__BuildControlSNMPcom();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.WebControls.TextBox @__ctrl9;
            @__ctrl9 = this.@__BuildControlSSHUsername();
            @__parser.AddParsedSubObject(@__ctrl9);
            GARTATRO.CustomControls.LsPasswordControl @__ctrl10;
            @__ctrl10 = this.@__BuildControlpasswordControlSSH();
            @__parser.AddParsedSubObject(@__ctrl10);
            System.Web.UI.WebControls.TextBox @__ctrl11;
            @__ctrl11 = this.@__BuildControlVMwareUsername();
            @__parser.AddParsedSubObject(@__ctrl11);
            GARTATRO.CustomControls.LsPasswordControl @__ctrl12;
            @__ctrl12 = this.@__BuildControlpasswordControlVMware();
            @__parser.AddParsedSubObject(@__ctrl12);
            System.Web.UI.WebControls.RadioButtonList @__ctrl13;
            @__ctrl13 = this.@__BuildControldateformat();
            @__parser.AddParsedSubObject(@__ctrl13);
            // With a render delegate set, the form writes its own tag and hands the rendering of
            // its children to __Renderfrmwizard. A child that the delegate never renders by index
            // does not appear in the output, even though it is in Controls and takes part in the
            // lifecycle.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderfrmwizard));
            object[] __parameters;
            __parameters = new object[5];
            __parameters[0] = @__ctrl;
            __parameters[2] = 2775;
            __parameters[3] = 59;
            __parameters[4] = false;
            this.__PageInspector_SetTraceData(__parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's body: fixed HTML chunks interleaved with Controls[n].RenderControl
        /// calls and a few computed values. Indices 0 to 12 match the order set up in
        /// __BuildControlfrmwizard. The Begin/End tracing calls around each write do nothing when
        /// the helpers are absent, and the HTML is the same either way.
        /// </summary>
        private void @__Renderfrmwizard(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorMarkupTracingParameters = new object[1];
            __pageInspectorMarkupTracingParameters[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters);
            object[] __pageInspectorMarkupTracingParameters1 = new object[5];
            __pageInspectorMarkupTracingParameters1[0] = __w;
            __pageInspectorMarkupTracingParameters1[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters1[2] = 2834;
            __pageInspectorMarkupTracingParameters1[3] = 289;
            __pageInspectorMarkupTracingParameters1[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters1);
            // Opens the IP-range table and stops inside an img src attribute. The URL is completed
            // by the next two writes: PathPrefix's output and then the "images/ip16.png" chunk.
            __w.Write("\r\n      <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n        <tr>\r\n          <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters2 = new object[1];
            __pageInspectorMarkupTracingParameters2[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters2);
            object[] __pageInspectorMarkupTracingParameters3 = new object[5];
            __pageInspectorMarkupTracingParameters3[0] = __w;
            __pageInspectorMarkupTracingParameters3[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters3[2] = 3123;
            __pageInspectorMarkupTracingParameters3[3] = 25;
            __pageInspectorMarkupTracingParameters3[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters3);
            // PathPrefix's return value is written without HTML encoding, directly in front of the
            // relative image path. If it returned "/app/", the src would become
            // "/app/images/ip16.png". The same prefix is written before every image on the page.
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters4 = new object[1];
            __pageInspectorMarkupTracingParameters4[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters4);
            object[] __pageInspectorMarkupTracingParameters5 = new object[5];
            __pageInspectorMarkupTracingParameters5[0] = __w;
            __pageInspectorMarkupTracingParameters5[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters5[2] = 3148;
            __pageInspectorMarkupTracingParameters5[3] = 528;
            __pageInspectorMarkupTracingParameters5[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters5);
            __w.Write("images/ip16.png\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n          <td><strong>IP Range Scanning</strong>\r\n            <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n              <tr>\r\n                <td><strong>Start IP Address:</strong><br />\r\n                  ");
            object[] __pageInspectorMarkupTracingParameters6 = new object[1];
            __pageInspectorMarkupTracingParameters6[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters6);
            // Controls[0] is the IPstart text box, placed under the "Start IP Address" heading.
            parameterContainer.Controls[0].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters7 = new object[5];
            __pageInspectorMarkupTracingParameters7[0] = __w;
            __pageInspectorMarkupTracingParameters7[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters7[2] = 3781;
            __pageInspectorMarkupTracingParameters7[3] = 152;
            __pageInspectorMarkupTracingParameters7[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters7);
            __w.Write("</td>\r\n              </tr>\r\n              <tr>\r\n                <td style=\"padding-top: 7p" +
                    "x;\"><strong>End IP Address:</strong><br />\r\n                  ");
            object[] __pageInspectorMarkupTracingParameters8 = new object[1];
            __pageInspectorMarkupTracingParameters8[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters8);
            // Controls[1] is IPend, placed in the second row of the inner IP table.
            parameterContainer.Controls[1].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters9 = new object[5];
            __pageInspectorMarkupTracingParameters9[0] = __w;
            __pageInspectorMarkupTracingParameters9[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters9[2] = 4034;
            __pageInspectorMarkupTracingParameters9[3] = 152;
            __pageInspectorMarkupTracingParameters9[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters9);
            __w.Write("</td>\r\n              </tr>\r\n            </table></td>\r\n        </tr>\r\n    " +
                    "    <tr>\r\n          <td>&nbsp;</td>\r\n          <td style=\"padding-top: 1" +
                    "0px;\">");
            object[] __pageInspectorMarkupTracingParameters10 = new object[1];
            __pageInspectorMarkupTracingParameters10[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters10);
            // Controls[2] is the ScanIP checkbox, in the row below the address boxes.
            parameterContainer.Controls[2].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters11 = new object[5];
            __pageInspectorMarkupTracingParameters11[0] = __w;
            __pageInspectorMarkupTracingParameters11[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters11[2] = 4257;
            __pageInspectorMarkupTracingParameters11[3] = 12;
            __pageInspectorMarkupTracingParameters11[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters11);
            __w.Write("\r\n          ");
            object[] __pageInspectorMarkupTracingParameters12 = new object[1];
            __pageInspectorMarkupTracingParameters12[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters12);
            // Controls[3] is the caption label for ScanIP, written right after the checkbox with
            // only whitespace between them.
            parameterContainer.Controls[3].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters13 = new object[5];
            __pageInspectorMarkupTracingParameters13[0] = __w;
            __pageInspectorMarkupTracingParameters13[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters13[2] = 4382;
            __pageInspectorMarkupTracingParameters13[3] = 242;
            __pageInspectorMarkupTracingParameters13[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters13);
            // Closes the IP-range table and opens the first highlighted box, which holds the
            // domain/workgroup section.
            __w.Write("</td>\r\n        </tr>\r\n      </table>\r\n      <br />\r\n<div style=\"margin-top" +
                    ": 4px; margin-bottom: 4px;padding: 4px;\" class=\"ui-state-highlight ui-corner-a" +
                    "ll\">\r\n  <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n    <tr>\r\n      <t" +
                    "d><img src=\"");
            object[] __pageInspectorMarkupTracingParameters14 = new object[1];
            __pageInspectorMarkupTracingParameters14[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters14);
            object[] __pageInspectorMarkupTracingParameters15 = new object[5];
            __pageInspectorMarkupTracingParameters15[0] = __w;
            __pageInspectorMarkupTracingParameters15[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters15[2] = 4624;
            __pageInspectorMarkupTracingParameters15[3] = 25;
            __pageInspectorMarkupTracingParameters15[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters15);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters16 = new object[1];
            __pageInspectorMarkupTracingParameters16[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters16);
            object[] __pageInspectorMarkupTracingParameters17 = new object[5];
            __pageInspectorMarkupTracingParameters17[0] = __w;
            __pageInspectorMarkupTracingParameters17[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters17[2] = 4649;
            __pageInspectorMarkupTracingParameters17[3] = 386;
            __pageInspectorMarkupTracingParameters17[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters17);
            __w.Write("images/domain16.png\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n      <td><strong>Domain / Workgroup Scanning</strong></td>\r\n    </tr>\r\n    <tr>\r\n      <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters18 = new object[1];
            __pageInspectorMarkupTracingParameters18[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters18);
            object[] __pageInspectorMarkupTracingParameters19 = new object[5];
            __pageInspectorMarkupTracingParameters19[0] = __w;
            __pageInspectorMarkupTracingParameters19[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters19[2] = 5035;
            __pageInspectorMarkupTracingParameters19[3] = 25;
            __pageInspectorMarkupTracingParameters19[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters19);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters20 = new object[1];
            __pageInspectorMarkupTracingParameters20[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters20);
            object[] __pageInspectorMarkupTracingParameters21 = new object[5];
            __pageInspectorMarkupTracingParameters21[0] = __w;
            __pageInspectorMarkupTracingParameters21[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters21[2] = 5060;
            __pageInspectorMarkupTracingParameters21[3] = 409;
            __pageInspectorMarkupTracingParameters21[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters21);
            __w.Write("images/information.png\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n      <td>\r\n              ");
            object[] __pageInspectorMarkupTracingParameters22 = new object[1];
            __pageInspectorMarkupTracingParameters22[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters22);
            // Controls[4] (ScanDom) and Controls[5] (lblDomain) are rendered back to back with no
            // markup between them, so the caption follows the checkbox directly.
            parameterContainer.Controls[4].RenderControl(__w);
            parameterContainer.Controls[5].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters23 = new object[5];
            __pageInspectorMarkupTracingParameters23[0] = __w;
            __pageInspectorMarkupTracingParameters23[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters23[2] = 5679;
            __pageInspectorMarkupTracingParameters23[3] = 203;
            __pageInspectorMarkupTracingParameters23[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters23);
            // Closes the domain section and opens the nested box for Windows credentials.
            __w.Write("\r\n              </td>\r\n          </tr>\r\n          </table>\r\n          " +
                    "<br />\r\n          <div style=\"margin-top: 4px; margin-bottom: 4px;paddi" +
                    "ng: 4px;\" class=\"ui-state-highlight ui-corner-all\"> <img src=\"");
            object[] __pageInspectorMarkupTracingParameters24 = new object[1];
            __pageInspectorMarkupTracingParameters24[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters24);
            object[] __pageInspectorMarkupTracingParameters25 = new object[5];
            __pageInspectorMarkupTracingParameters25[0] = __w;
            __pageInspectorMarkupTracingParameters25[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters25[2] = 5882;
            __pageInspectorMarkupTracingParameters25[3] = 25;
            __pageInspectorMarkupTracingParameters25[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters25);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters26 = new object[1];
            __pageInspectorMarkupTracingParameters26[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters26);
            object[] __pageInspectorMarkupTracingParameters27 = new object[5];
            __pageInspectorMarkupTracingParameters27[0] = __w;
            __pageInspectorMarkupTracingParameters27[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters27[2] = 5907;
            __pageInspectorMarkupTracingParameters27[3] = 465;
            __pageInspectorMarkupTracingParameters27[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters27);
            __w.Write("images/windows16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" alt=\"\" /> <strong>Windows credentials</strong>\r\n          <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n          <tr>\r\n            <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters28 = new object[1];
            __pageInspectorMarkupTracingParameters28[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters28);
            object[] __pageInspectorMarkupTracingParameters29 = new object[5];
            __pageInspectorMarkupTracingParameters29[0] = __w;
            __pageInspectorMarkupTracingParameters29[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters29[2] = 6372;
            __pageInspectorMarkupTracingParameters29[3] = 25;
            __pageInspectorMarkupTracingParameters29[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters29);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters30 = new object[1];
            __pageInspectorMarkupTracingParameters30[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters30);
            object[] __pageInspectorMarkupTracingParameters31 = new object[5];
            __pageInspectorMarkupTracingParameters31[0] = __w;
            __pageInspectorMarkupTracingParameters31[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters31[2] = 6397;
            __pageInspectorMarkupTracingParameters31[3] = 476;
            __pageInspectorMarkupTracingParameters31[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters31);
            // The skip checkbox and the username input below are plain HTML, not server controls,
            // so no server field holds them. By HTML form rules, chkWinskip is posted as a form
            // field only while it is checked, and WinUsername is posted under its name attribute.
            __w.Write("images/information.png\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n            <td><input type=\"checkbox\" id=\"chkWinskip\" name=\"chkWinskip\" /> <label for=\"chkWinskip\">Skip: no Windows credentials</label></td>\r\n          </tr>\r\n          <tr>\r\n            <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters32 = new object[1];
            __pageInspectorMarkupTracingParameters32[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters32);
            object[] __pageInspectorMarkupTracingParameters33 = new object[5];
            __pageInspectorMarkupTracingParameters33[0] = __w;
            __pageInspectorMarkupTracingParameters33[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters33[2] = 6873;
            __pageInspectorMarkupTracingParameters33[3] = 25;
            __pageInspectorMarkupTracingParameters33[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters33);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters34 = new object[1];
            __pageInspectorMarkupTracingParameters34[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters34);
            object[] __pageInspectorMarkupTracingParameters35 = new object[5];
            __pageInspectorMarkupTracingParameters35[0] = __w;
            __pageInspectorMarkupTracingParameters35[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters35[2] = 6898;
            __pageInspectorMarkupTracingParameters35[3] = 261;
            __pageInspectorMarkupTracingParameters35[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters35);
            __w.Write("images/user16.png\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n            <td><strong>Username:</strong><br />\r\n              <input type=\"text\" id=\"WinUsername\" name=\"WinUsername\" class=\"stylish\" value=\"");
            object[] __pageInspectorMarkupTracingParameters36 = new object[1];
            __pageInspectorMarkupTracingParameters36[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters36);
            object[] __pageInspectorMarkupTracingParameters37 = new object[5];
            __pageInspectorMarkupTracingParameters37[0] = __w;
            __pageInspectorMarkupTracingParameters37[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters37[2] = 7159;
            __pageInspectorMarkupTracingParameters37[3] = 17;
            __pageInspectorMarkupTracingParameters37[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters37);
            // Domain case: the value becomes the encoded NetBIOS name, a backslash, then
            // "Administrator". With NetbiosName "LAB" the input shows LAB\Administrator. If
            // NetbiosName is null, string concatenation treats it as empty, which leaves just
            // "\Administrator".
            if (this.IsDomain) {
                object[] __pageInspectorMarkupTracingParameters38 = new object[1];
                __pageInspectorMarkupTracingParameters38[0] = __w;
                this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters38);
                object[] __pageInspectorMarkupTracingParameters39 = new object[5];
                __pageInspectorMarkupTracingParameters39[0] = __w;
                __pageInspectorMarkupTracingParameters39[1] = "/wizard.aspx";
                __pageInspectorMarkupTracingParameters39[2] = 7176;
                __pageInspectorMarkupTracingParameters39[3] = 24;
                __pageInspectorMarkupTracingParameters39[4] = false;
                this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters39);
                __w.Write(System.Web.HttpUtility.HtmlEncode((NetbiosName + @"\")));
                object[] __pageInspectorMarkupTracingParameters40 = new object[1];
                __pageInspectorMarkupTracingParameters40[0] = __w;
                this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters40);
                object[] __pageInspectorMarkupTracingParameters41 = new object[5];
                __pageInspectorMarkupTracingParameters41[0] = __w;
                __pageInspectorMarkupTracingParameters41[1] = "/wizard.aspx";
                __pageInspectorMarkupTracingParameters41[2] = 7200;
                __pageInspectorMarkupTracingParameters41[3] = 13;
                __pageInspectorMarkupTracingParameters41[4] = true;
                this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters41);
                __w.Write("Administrator");
                object[] __pageInspectorMarkupTracingParameters42 = new object[1];
                __pageInspectorMarkupTracingParameters42[0] = __w;
                this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters42);
                object[] __pageInspectorMarkupTracingParameters43 = new object[5];
                __pageInspectorMarkupTracingParameters43[0] = __w;
                __pageInspectorMarkupTracingParameters43[1] = "/wizard.aspx";
                __pageInspectorMarkupTracingParameters43[2] = 7213;
                __pageInspectorMarkupTracingParameters43[3] = 57;
                __pageInspectorMarkupTracingParameters43[4] = false;
                this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters43);
            }
            else {
                // Non-domain case with no current user, whether null or empty: the prefill is the
                // fixed local-account form .\Administrator. It is written without encoding because
                // it is a constant holding no HTML-special characters.
                if (((this.Currentuser == null) 
                            || (this.Currentuser == ""))) {
                    object[] __pageInspectorMarkupTracingParameters44 = new object[1];
                    __pageInspectorMarkupTracingParameters44[0] = __w;
                    this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters44);
                    object[] __pageInspectorMarkupTracingParameters45 = new object[5];
                    __pageInspectorMarkupTracingParameters45[0] = __w;
                    __pageInspectorMarkupTracingParameters45[1] = "/wizard.aspx";
                    __pageInspectorMarkupTracingParameters45[2] = 7270;
                    __pageInspectorMarkupTracingParameters45[3] = 24;
                    __pageInspectorMarkupTracingParameters45[4] = false;
                    this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters45);
                    __w.Write(@".\Administrator");
                    object[] __pageInspectorMarkupTracingParameters46 = new object[1];
                    __pageInspectorMarkupTracingParameters46[0] = __w;
                    this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters46);
                    object[] __pageInspectorMarkupTracingParameters47 = new object[5];
                    __pageInspectorMarkupTracingParameters47[0] = __w;
                    __pageInspectorMarkupTracingParameters47[1] = "/wizard.aspx";
                    __pageInspectorMarkupTracingParameters47[2] = 7294;
                    __pageInspectorMarkupTracingParameters47[3] = 10;
                    __pageInspectorMarkupTracingParameters47[4] = false;
                    this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters47);
                }
                else {
                    object[] __pageInspectorMarkupTracingParameters48 = new object[1];
                    __pageInspectorMarkupTracingParameters48[0] = __w;
                    this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters48);
                    object[] __pageInspectorMarkupTracingParameters49 = new object[5];
                    __pageInspectorMarkupTracingParameters49[0] = __w;
                    __pageInspectorMarkupTracingParameters49[1] = "/wizard.aspx";
                    __pageInspectorMarkupTracingParameters49[2] = 7304;
                    __pageInspectorMarkupTracingParameters49[3] = 16;
                    __pageInspectorMarkupTracingParameters49[4] = false;
                    this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters49);
                    // Non-domain case with a known user: Currentuser is HTML-encoded before it
                    // goes inside the double-quoted attribute. A value such as a"b is written as
                    // a&quot;b, so the quote stays part of the value and does not end the
                    // attribute.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(this.Currentuser));
                    object[] __pageInspectorMarkupTracingParameters50 = new object[1];
                    __pageInspectorMarkupTracingParameters50[0] = __w;
                    this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters50);
                    object[] __pageInspectorMarkupTracingParameters51 = new object[5];
                    __pageInspectorMarkupTracingParameters51[0] = __w;
                    __pageInspectorMarkupTracingParameters51[1] = "/wizard.aspx";
                    __pageInspectorMarkupTracingParameters51[2] = 7320;
                    __pageInspectorMarkupTracingParameters51[3] = 12;
                    __pageInspectorMarkupTracingParameters51[4] = false;
                    this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters51);
                }
            }
            object[] __pageInspectorMarkupTracingParameters52 = new object[1];
            __pageInspectorMarkupTracingParameters52[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters52);
            object[] __pageInspectorMarkupTracingParameters53 = new object[5];
            __pageInspectorMarkupTracingParameters53[0] = __w;
            __pageInspectorMarkupTracingParameters53[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters53[2] = 7332;
            __pageInspectorMarkupTracingParameters53[3] = 88;
            __pageInspectorMarkupTracingParameters53[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters53);
            // Closes the value attribute and the username input, then writes the Password heading
            // that comes before the password control.
            __w.Write("\" />              <br />\r\n              <strong>Password:</strong><br />\r\n" +
                    "              ");
            object[] __pageInspectorMarkupTracingParameters54 = new object[1];
            __pageInspectorMarkupTracingParameters54[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters54);
            // Controls[6] is the Windows password control.
            parameterContainer.Controls[6].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters55 = new object[5];
            __pageInspectorMarkupTracingParameters55[0] = __w;
            __pageInspectorMarkupTracingParameters55[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters55[2] = 7543;
            __pageInspectorMarkupTracingParameters55[3] = 16;
            __pageInspectorMarkupTracingParameters55[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters55);
            __w.Write("\r\n              ");
            object[] __pageInspectorMarkupTracingParameters56 = new object[1];
            __pageInspectorMarkupTracingParameters56[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters56);
            object[] __pageInspectorMarkupTracingParameters57 = new object[5];
            __pageInspectorMarkupTracingParameters57[0] = __w;
            __pageInspectorMarkupTracingParameters57[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters57[2] = 7662;
            __pageInspectorMarkupTracingParameters57[3] = 1078;
            __pageInspectorMarkupTracingParameters57[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters57);
            // Closes the Windows box and the domain box, then opens the "Credentials of other
            // devices" box.
            __w.Write("</td>\r\n          </tr>\r\n          </table>\r\n          </div>\r\n</div>\r\n<br />\r\n<div style=\"margin-top: 4px; margin-bottom: 4px;padding: 4px;\" class=\"ui-state-highlight ui-corner-all\">\r\n  <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n    <tr>\r\n      <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters58 = new object[1];
            __pageInspectorMarkupTracingParameters58[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters58);
            object[] __pageInspectorMarkupTracingParameters59 = new object[5];
            __pageInspectorMarkupTracingParameters59[0] = __w;
            __pageInspectorMarkupTracingParameters59[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters59[2] = 8740;
            __pageInspectorMarkupTracingParameters59[3] = 25;
            __pageInspectorMarkupTracingParameters59[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters59);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters60 = new object[1];
            __pageInspectorMarkupTracingParameters60[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters60);
            object[] __pageInspectorMarkupTracingParameters61 = new object[5];
            __pageInspectorMarkupTracingParameters61[0] = __w;
            __pageInspectorMarkupTracingParameters61[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters61[2] = 8765;
            __pageInspectorMarkupTracingParameters61[3] = 493;
            __pageInspectorMarkupTracingParameters61[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters61);
            __w.Write("images/information.png\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n      <td><strong>Credentials of other devices</strong></td>\r\n    </tr>\r\n    <tr>\r\n      <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters62 = new object[1];
            __pageInspectorMarkupTracingParameters62[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters62);
            object[] __pageInspectorMarkupTracingParameters63 = new object[5];
            __pageInspectorMarkupTracingParameters63[0] = __w;
            __pageInspectorMarkupTracingParameters63[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters63[2] = 9258;
            __pageInspectorMarkupTracingParameters63[3] = 25;
            __pageInspectorMarkupTracingParameters63[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters63);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters64 = new object[1];
            __pageInspectorMarkupTracingParameters64[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters64);
            object[] __pageInspectorMarkupTracingParameters65 = new object[5];
            __pageInspectorMarkupTracingParameters65[0] = __w;
            __pageInspectorMarkupTracingParameters65[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters65[2] = 9283;
            __pageInspectorMarkupTracingParameters65[3] = 345;
            __pageInspectorMarkupTracingParameters65[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters65);
            __w.Write("images/blank.gif\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n      <td>\r\n        <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n        <tr>\r\n          <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters66 = new object[1];
            __pageInspectorMarkupTracingParameters66[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters66);
            object[] __pageInspectorMarkupTracingParameters67 = new object[5];
            __pageInspectorMarkupTracingParameters67[0] = __w;
            __pageInspectorMarkupTracingParameters67[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters67[2] = 9628;
            __pageInspectorMarkupTracingParameters67[3] = 25;
            __pageInspectorMarkupTracingParameters67[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters67);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters68 = new object[1];
            __pageInspectorMarkupTracingParameters68[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters68);
            object[] __pageInspectorMarkupTracingParameters69 = new object[5];
            __pageInspectorMarkupTracingParameters69[0] = __w;
            __pageInspectorMarkupTracingParameters69[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters69[2] = 9653;
            __pageInspectorMarkupTracingParameters69[3] = 151;
            __pageInspectorMarkupTracingParameters69[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters69);
            __w.Write("images/snmp16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom" +
                    "\" /></td>\r\n        <td><strong>SNMP v1/v2 community: </strong><br />\r\n   " +
                    "         ");
            object[] __pageInspectorMarkupTracingParameters70 = new object[1];
            __pageInspectorMarkupTracingParameters70[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters70);
            // Controls[7] is the SNMP community box. Its 100% width is relative to the table cell
            // it is written into here.
            parameterContainer.Controls[7].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters71 = new object[5];
            __pageInspectorMarkupTracingParameters71[0] = __w;
            __pageInspectorMarkupTracingParameters71[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters71[2] = 9912;
            __pageInspectorMarkupTracingParameters71[3] = 256;
            __pageInspectorMarkupTracingParameters71[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters71);
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n          <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters72 = new object[1];
            __pageInspectorMarkupTracingParameters72[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters72);
            object[] __pageInspectorMarkupTracingParameters73 = new object[5];
            __pageInspectorMarkupTracingParameters73[0] = __w;
            __pageInspectorMarkupTracingParameters73[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters73[2] = 10168;
            __pageInspectorMarkupTracingParameters73[3] = 25;
            __pageInspectorMarkupTracingParameters73[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters73);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters74 = new object[1];
            __pageInspectorMarkupTracingParameters74[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters74);
            object[] __pageInspectorMarkupTracingParameters75 = new object[5];
            __pageInspectorMarkupTracingParameters75[0] = __w;
            __pageInspectorMarkupTracingParameters75[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters75[2] = 10193;
            __pageInspectorMarkupTracingParameters75[3] = 516;
            __pageInspectorMarkupTracingParameters75[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters75);
            __w.Write("images/blank.gif\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n          <td>\r\n            <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n            <tr>\r\n              <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters76 = new object[1];
            __pageInspectorMarkupTracingParameters76[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters76);
            object[] __pageInspectorMarkupTracingParameters77 = new object[5];
            __pageInspectorMarkupTracingParameters77[0] = __w;
            __pageInspectorMarkupTracingParameters77[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters77[2] = 10709;
            __pageInspectorMarkupTracingParameters77[3] = 25;
            __pageInspectorMarkupTracingParameters77[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters77);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters78 = new object[1];
            __pageInspectorMarkupTracingParameters78[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters78);
            object[] __pageInspectorMarkupTracingParameters79 = new object[5];
            __pageInspectorMarkupTracingParameters79[0] = __w;
            __pageInspectorMarkupTracingParameters79[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters79[2] = 10734;
            __pageInspectorMarkupTracingParameters79[3] = 440;
            __pageInspectorMarkupTracingParameters79[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters79);
            __w.Write("images/blank.gif\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n              <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters80 = new object[1];
            __pageInspectorMarkupTracingParameters80[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters80);
            object[] __pageInspectorMarkupTracingParameters81 = new object[5];
            __pageInspectorMarkupTracingParameters81[0] = __w;
            __pageInspectorMarkupTracingParameters81[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters81[2] = 11174;
            __pageInspectorMarkupTracingParameters81[3] = 25;
            __pageInspectorMarkupTracingParameters81[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters81);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters82 = new object[1];
            __pageInspectorMarkupTracingParameters82[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters82);
            object[] __pageInspectorMarkupTracingParameters83 = new object[5];
            __pageInspectorMarkupTracingParameters83[0] = __w;
            __pageInspectorMarkupTracingParameters83[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters83[2] = 11199;
            __pageInspectorMarkupTracingParameters83[3] = 136;
            __pageInspectorMarkupTracingParameters83[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters83);
            __w.Write("images/linux16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom" +
                    "\" /></td>\r\n            <td><strong>Linux</strong> &amp; <img src=\"");
            object[] __pageInspectorMarkupTracingParameters84 = new object[1];
            __pageInspectorMarkupTracingParameters84[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters84);
            object[] __pageInspectorMarkupTracingParameters85 = new object[5];
            __pageInspectorMarkupTracingParameters85[0] = __w;
            __pageInspectorMarkupTracingParameters85[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters85[2] = 11335;
            __pageInspectorMarkupTracingParameters85[3] = 25;
            __pageInspectorMarkupTracingParameters85[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters85);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters86 = new object[1];
            __pageInspectorMarkupTracingParameters86[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters86);
            object[] __pageInspectorMarkupTracingParameters87 = new object[5];
            __pageInspectorMarkupTracingParameters87[0] = __w;
            __pageInspectorMarkupTracingParameters87[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters87[2] = 11360;
            __pageInspectorMarkupTracingParameters87[3] = 597;
            __pageInspectorMarkupTracingParameters87[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters87);
            __w.Write("images/unix16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" alt=\"\" /> <strong>Unix</strong> (SSH)<br />\r\n              Username:<br />\r\n              ");
            object[] __pageInspectorMarkupTracingParameters88 = new object[1];
            __pageInspectorMarkupTracingParameters88[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters88);
            // Controls[8] is the SSH username box, under the Linux & Unix (SSH) heading.
            parameterContainer.Controls[8].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters89 = new object[5];
            __pageInspectorMarkupTracingParameters89[0] = __w;
            __pageInspectorMarkupTracingParameters89[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters89[2] = 12044;
            __pageInspectorMarkupTracingParameters89[3] = 69;
            __pageInspectorMarkupTracingParameters89[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters89);
            __w.Write("\r\n              <br />\r\n              Password:<br />\r\n              ");
            object[] __pageInspectorMarkupTracingParameters90 = new object[1];
            __pageInspectorMarkupTracingParameters90[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters90);
            // Controls[9] is the SSH password control.
            parameterContainer.Controls[9].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters91 = new object[5];
            __pageInspectorMarkupTracingParameters91[0] = __w;
            __pageInspectorMarkupTracingParameters91[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters91[2] = 12236;
            __pageInspectorMarkupTracingParameters91[3] = 311;
            __pageInspectorMarkupTracingParameters91[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters91);
            __w.Write("</td>\r\n            </tr>\r\n            </table></td>\r\n        </tr>\r\n        <tr>\r\n          <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters92 = new object[1];
            __pageInspectorMarkupTracingParameters92[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters92);
            object[] __pageInspectorMarkupTracingParameters93 = new object[5];
            __pageInspectorMarkupTracingParameters93[0] = __w;
            __pageInspectorMarkupTracingParameters93[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters93[2] = 12547;
            __pageInspectorMarkupTracingParameters93[3] = 25;
            __pageInspectorMarkupTracingParameters93[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters93);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters94 = new object[1];
            __pageInspectorMarkupTracingParameters94[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters94);
            object[] __pageInspectorMarkupTracingParameters95 = new object[5];
            __pageInspectorMarkupTracingParameters95[0] = __w;
            __pageInspectorMarkupTracingParameters95[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters95[2] = 12572;
            __pageInspectorMarkupTracingParameters95[3] = 499;
            __pageInspectorMarkupTracingParameters95[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters95);
            __w.Write("images/blank.gif\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n          <td>\r\n            <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n            <tr>\r\n              <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters96 = new object[1];
            __pageInspectorMarkupTracingParameters96[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters96);
            object[] __pageInspectorMarkupTracingParameters97 = new object[5];
            __pageInspectorMarkupTracingParameters97[0] = __w;
            __pageInspectorMarkupTracingParameters97[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters97[2] = 13071;
            __pageInspectorMarkupTracingParameters97[3] = 25;
            __pageInspectorMarkupTracingParameters97[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters97);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters98 = new object[1];
            __pageInspectorMarkupTracingParameters98[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters98);
            object[] __pageInspectorMarkupTracingParameters99 = new object[5];
            __pageInspectorMarkupTracingParameters99[0] = __w;
            __pageInspectorMarkupTracingParameters99[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters99[2] = 13096;
            __pageInspectorMarkupTracingParameters99[3] = 456;
            __pageInspectorMarkupTracingParameters99[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters99);
            __w.Write("images/blank.gif\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n              <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters100 = new object[1];
            __pageInspectorMarkupTracingParameters100[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters100);
            object[] __pageInspectorMarkupTracingParameters101 = new object[5];
            __pageInspectorMarkupTracingParameters101[0] = __w;
            __pageInspectorMarkupTracingParameters101[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters101[2] = 13552;
            __pageInspectorMarkupTracingParameters101[3] = 25;
            __pageInspectorMarkupTracingParameters101[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters101);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters102 = new object[1];
            __pageInspectorMarkupTracingParameters102[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters102);
            object[] __pageInspectorMarkupTracingParameters103 = new object[5];
            __pageInspectorMarkupTracingParameters103[0] = __w;
            __pageInspectorMarkupTracingParameters103[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters103[2] = 13577;
            __pageInspectorMarkupTracingParameters103[3] = 653;
            __pageInspectorMarkupTracingParameters103[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters103);
            __w.Write("images/vmware16.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" alt=\"\" /> <strong>VMware</strong><br />\r\n              Username:<br />\r\n              ");
            object[] __pageInspectorMarkupTracingParameters104 = new object[1];
            __pageInspectorMarkupTracingParameters104[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters104);
            // Controls[10] is the VMware username box.
            parameterContainer.Controls[10].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters105 = new object[5];
            __pageInspectorMarkupTracingParameters105[0] = __w;
            __pageInspectorMarkupTracingParameters105[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters105[2] = 14320;
            __pageInspectorMarkupTracingParameters105[3] = 69;
            __pageInspectorMarkupTracingParameters105[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters105);
            __w.Write("\r\n              <br />\r\n              Password:<br />\r\n              ");
            object[] __pageInspectorMarkupTracingParameters106 = new object[1];
            __pageInspectorMarkupTracingParameters106[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters106);
            // Controls[11] is the VMware password control; the next chunk closes the nested
            // credential tables.
            parameterContainer.Controls[11].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters107 = new object[5];
            __pageInspectorMarkupTracingParameters107[0] = __w;
            __pageInspectorMarkupTracingParameters107[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters107[2] = 14521;
            __pageInspectorMarkupTracingParameters107[3] = 293;
            __pageInspectorMarkupTracingParameters107[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters107);
            __w.Write("</td>\r\n            </tr>\r\n            </table></td>\r\n        </tr>\r\n        </table></td>\r\n    </tr>\r\n    <tr>\r\n      <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters108 = new object[1];
            __pageInspectorMarkupTracingParameters108[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters108);
            object[] __pageInspectorMarkupTracingParameters109 = new object[5];
            __pageInspectorMarkupTracingParameters109[0] = __w;
            __pageInspectorMarkupTracingParameters109[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters109[2] = 14814;
            __pageInspectorMarkupTracingParameters109[3] = 25;
            __pageInspectorMarkupTracingParameters109[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters109);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters110 = new object[1];
            __pageInspectorMarkupTracingParameters110[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters110);
            object[] __pageInspectorMarkupTracingParameters111 = new object[5];
            __pageInspectorMarkupTracingParameters111[0] = __w;
            __pageInspectorMarkupTracingParameters111[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters111[2] = 14839;
            __pageInspectorMarkupTracingParameters111[3] = 503;
            __pageInspectorMarkupTracingParameters111[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters111);
            // Closes the other-devices box and opens the last highlighted box, which holds the
            // date format section.
            __w.Write("images/blank.gif\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n      <td>&nbsp;</td>\r\n    </tr>\r\n  </table>\r\n</div>\r\n<br />\r\n<div style=\"margin-top: 4px; margin-bottom: 4px;padding: 4px;\" class=\"ui-state-highlight ui-corner-all\">\r\n  <table border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n    <tr>\r\n      <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters112 = new object[1];
            __pageInspectorMarkupTracingParameters112[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters112);
            object[] __pageInspectorMarkupTracingParameters113 = new object[5];
            __pageInspectorMarkupTracingParameters113[0] = __w;
            __pageInspectorMarkupTracingParameters113[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters113[2] = 15342;
            __pageInspectorMarkupTracingParameters113[3] = 25;
            __pageInspectorMarkupTracingParameters113[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters113);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters114 = new object[1];
            __pageInspectorMarkupTracingParameters114[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters114);
            object[] __pageInspectorMarkupTracingParameters115 = new object[5];
            __pageInspectorMarkupTracingParameters115[0] = __w;
            __pageInspectorMarkupTracingParameters115[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters115[2] = 15367;
            __pageInspectorMarkupTracingParameters115[3] = 412;
            __pageInspectorMarkupTracingParameters115[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters115);
            __w.Write("images/blank.gif\" width=\"16\" height=\"16\" hspace=\"2\" alt=\"\" /></td>\r\n      <td>&nbsp;</td>\r\n    </tr>\r\n    <tr>\r\n      <td><img src=\"");
            object[] __pageInspectorMarkupTracingParameters116 = new object[1];
            __pageInspectorMarkupTracingParameters116[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters116);
            object[] __pageInspectorMarkupTracingParameters117 = new object[5];
            __pageInspectorMarkupTracingParameters117[0] = __w;
            __pageInspectorMarkupTracingParameters117[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters117[2] = 15779;
            __pageInspectorMarkupTracingParameters117[3] = 25;
            __pageInspectorMarkupTracingParameters117[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters117);
            __w.Write(GARTATRO.General.PathPrefix());
            object[] __pageInspectorMarkupTracingParameters118 = new object[1];
            __pageInspectorMarkupTracingParameters118[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters118);
            object[] __pageInspectorMarkupTracingParameters119 = new object[5];
            __pageInspectorMarkupTracingParameters119[0] = __w;
            __pageInspectorMarkupTracingParameters119[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters119[2] = 15804;
            __pageInspectorMarkupTracingParameters119[3] = 173;
            __pageInspectorMarkupTracingParameters119[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters119);
            __w.Write("images/calendar-select-week.png\" width=\"16\" height=\"16\" hspace=\"2\" alt=" +
                    "\"\"/></td>\r\n        <td><strong>Date Format</strong>\r\n          <input " +
                    "type=\"hidden\" id=\"isdom\" value=\"");
            object[] __pageInspectorMarkupTracingParameters120 = new object[1];
            __pageInspectorMarkupTracingParameters120[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters120);
            object[] __pageInspectorMarkupTracingParameters121 = new object[5];
            __pageInspectorMarkupTracingParameters121[0] = __w;
            __pageInspectorMarkupTracingParameters121[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters121[2] = 15977;
            __pageInspectorMarkupTracingParameters121[3] = 27;
            __pageInspectorMarkupTracingParameters121[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters121);
            // Writes "1" when IsDomain is true and "0" otherwise into the hidden isdom input.
            // Encoding leaves both values unchanged. The input has an id but no name attribute, so
            // browsers do not submit it with the form, and it can be read only by script on the
            // page.
            __w.Write(System.Web.HttpUtility.HtmlEncode((this.IsDomain ? "1" : "0")));
            object[] __pageInspectorMarkupTracingParameters122 = new object[1];
            __pageInspectorMarkupTracingParameters122[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters122);
            object[] __pageInspectorMarkupTracingParameters123 = new object[5];
            __pageInspectorMarkupTracingParameters123[0] = __w;
            __pageInspectorMarkupTracingParameters123[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters123[2] = 16004;
            __pageInspectorMarkupTracingParameters123[3] = 60;
            __pageInspectorMarkupTracingParameters123[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters123);
            __w.Write("\"/>\r\n          <input type=\"hidden\" id=\"netbiosname\" value=\"");
            object[] __pageInspectorMarkupTracingParameters124 = new object[1];
            __pageInspectorMarkupTracingParameters124[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters124);
            object[] __pageInspectorMarkupTracingParameters125 = new object[5];
            __pageInspectorMarkupTracingParameters125[0] = __w;
            __pageInspectorMarkupTracingParameters125[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters125[2] = 16064;
            __pageInspectorMarkupTracingParameters125[3] = 18;
            __pageInspectorMarkupTracingParameters125[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters125);
            // Mirrors NetbiosName into a hidden input that is also id-only and is never posted.
            // HttpUtility.HtmlEncode returns null for a null string and TextWriter.Write writes
            // nothing for null, so a null name leaves the attribute empty.
            __w.Write(System.Web.HttpUtility.HtmlEncode(this.NetbiosName));
            object[] __pageInspectorMarkupTracingParameters126 = new object[1];
            __pageInspectorMarkupTracingParameters126[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters126);
            object[] __pageInspectorMarkupTracingParameters127 = new object[5];
            __pageInspectorMarkupTracingParameters127[0] = __w;
            __pageInspectorMarkupTracingParameters127[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters127[2] = 16082;
            __pageInspectorMarkupTracingParameters127[3] = 72;
            __pageInspectorMarkupTracingParameters127[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters127);
            __w.Write("\"/></td>\r\n      </tr>\r\n      <tr>\r\n        <td>&nbsp;</td>\r\n        <td>");
            object[] __pageInspectorMarkupTracingParameters128 = new object[1];
            __pageInspectorMarkupTracingParameters128[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters128);
            // Controls[12] is the date-format radio list, the last child of the form.
            parameterContainer.Controls[12].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters129 = new object[5];
            __pageInspectorMarkupTracingParameters129[0] = __w;
            __pageInspectorMarkupTracingParameters129[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters129[2] = 16445;
            __pageInspectorMarkupTracingParameters129[3] = 45;
            __pageInspectorMarkupTracingParameters129[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters129);
            // Closes the date-format table and box. The closing tag of the surrounding wizard div
            // is written by __Render__control1 after the form.
            __w.Write("</td>\r\n      </tr>\r\n    </table>\r\n  </div>\r\n ");
            object[] __pageInspectorMarkupTracingParameters130 = new object[1];
            __pageInspectorMarkupTracingParameters130[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters130);
            object[] __pageInspectorMarkupTracingParameters131 = new object[5];
            __pageInspectorMarkupTracingParameters131[0] = __w;
            __pageInspectorMarkupTracingParameters131[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters131[2] = 16490;
            __pageInspectorMarkupTracingParameters131[3] = 7;
            __pageInspectorMarkupTracingParameters131[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters131);
        }
        
        /// <summary>
        /// Sets up the page itself and attaches the form. Encoding, view state and event validation
        /// are set before any child exists, then InitializeCulture runs, then the form subtree is
        /// built. This method runs on every request from FrameworkInitialize.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(wizard_aspx @__ctrl) {
            // The response is sent as UTF-8.
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is turned off for the page, and child controls inherit that setting.
            // Values set in code on one request are therefore not carried to the next through view
            // state; text boxes still receive their posted values.
            @__ctrl.EnableViewState = false;
            // With event validation off, the framework does not compare posted values and postback
            // events with what it rendered. Fields the server never rendered as controls, such as
            // WinUsername and chkWinskip, therefore raise no event-validation error.
            @__ctrl.EnableEventValidation = false;
            // Culture setup runs before any control is created, so everything built afterwards
            // sees the culture chosen here.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlfrmwizard();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The form becomes the page's Controls[0], which __Render__control1 renders by index.
            @__parser.AddParsedSubObject(@__ctrl1);
            // The page's own output comes from __Render__control1. Without a render call from that
            // delegate, the form would not be written.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the page-level output. It first marks the response as not cacheable and calls
        /// CheckWebsiteAccess, then writes the wizard heading and intro, the form and a closing
        /// div. These steps run at render time, after the page's load and postback-event stages,
        /// and before any markup from this method is written.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorMarkupTracingParameters = new object[5];
            __pageInspectorMarkupTracingParameters[0] = __w;
            __pageInspectorMarkupTracingParameters[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters[2] = 313;
            __pageInspectorMarkupTracingParameters[3] = 160;
            __pageInspectorMarkupTracingParameters[4] = false;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters);
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            // Called after the cache headers are set and before any wizard markup is written by
            // this method. Its checks and effects belong to GARTATRO.General.
            GARTATRO.General.CheckWebsiteAccess();
            object[] __pageInspectorMarkupTracingParameters1 = new object[1];
            __pageInspectorMarkupTracingParameters1[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters1);
            object[] __pageInspectorMarkupTracingParameters2 = new object[5];
            __pageInspectorMarkupTracingParameters2[0] = __w;
            __pageInspectorMarkupTracingParameters2[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters2[2] = 473;
            __pageInspectorMarkupTracingParameters2[3] = 2302;
            __pageInspectorMarkupTracingParameters2[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters2);
            // Opens the wizardcontent div and writes the heading and the intro paragraph that come
            // before the form.
            __w.Write("\r\n<div id=\"wizardcontent\">\r\n  <h2>Ralvorix First Run Wizard</h2>\r\n  <p>Choose what the scanning service scans and with which credentials. You can change all of this later under Scanning.</p>\r\n  ");
            object[] __pageInspectorMarkupTracingParameters3 = new object[1];
            __pageInspectorMarkupTracingParameters3[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters3);
            // Controls[0] of the page is the form built in __BuildControlTree. Rendering it runs
            // HtmlForm's own rendering, which calls __Renderfrmwizard for the body.
            parameterContainer.Controls[0].RenderControl(__w);
            object[] __pageInspectorMarkupTracingParameters4 = new object[5];
            __pageInspectorMarkupTracingParameters4[0] = __w;
            __pageInspectorMarkupTracingParameters4[1] = "/wizard.aspx";
            __pageInspectorMarkupTracingParameters4[2] = 16497;
            __pageInspectorMarkupTracingParameters4[3] = 9;
            __pageInspectorMarkupTracingParameters4[4] = true;
            this.__PageInspector_BeginRenderTracing(__pageInspectorMarkupTracingParameters4);
            // Closes the wizardcontent div opened by the first markup chunk.
            __w.Write("\r\n </div>");
            object[] __pageInspectorMarkupTracingParameters5 = new object[1];
            __pageInspectorMarkupTracingParameters5[0] = __w;
            this.__PageInspector_EndRenderTracing(__pageInspectorMarkupTracingParameters5);
        }
        
        /// <summary>
        /// Called by the framework early in ProcessRequest, before the load and render stages. The
        /// base call comes first, then the string resource pointer is set, then the control tree is
        /// built, and last the static dependency list is attached. The constructor always runs
        /// before this instance method, so __fileDependencies is already filled by then.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Uses the static list computed by the first constructor, so all instances register
            // the same two dependencies.
            this.AddWrappedFileDependencies(@__fileDependencies);
        }
        
        /// <summary>
        /// Returns the same constant for every instance of this page type; the framework receives
        /// this fixed value whenever it asks for the type's hash code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 272154102;
        }
        
        /// <summary>
        /// Delegates to Page.ProcessRequest, which drives the whole lifecycle for this request:
        /// FrameworkInitialize, the load and event stages, and then rendering through the delegates
        /// above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// The three static MethodInfo fields are initialized once, in textual order, during type
        /// initialization, so they are set before any constructor runs. Each is null when the
        /// tracing type is missing or has no method of that name, and the matching wrapper then
        /// skips the call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        /// <summary>
        /// Handle for BeginRenderTracing; __PageInspector_BeginRenderTracing invokes it only when
        /// it is not null.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        /// <summary>
        /// Handle for EndRenderTracing; it is null under the same conditions as the other two
        /// handles.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}
