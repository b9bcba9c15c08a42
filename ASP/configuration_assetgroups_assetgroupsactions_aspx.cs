/*
 * Serves one page that answers several popup and fragment requests for asset-group configuration,
 * choosing its output from the "action" request value. The constructor and FrameworkInitialize
 * build five HtmlForm children in a fixed order. A custom render method sets no-cache headers,
 * then walks an if/else chain on action, writing inline script and markup and rendering at most
 * one of those forms, which it picks by index. Filters, IP locations, lookup tables and the record
 * being edited come from inherited members indexed by column name. Each output fragment is wrapped
 * in tracing calls, and these do nothing when the tracing helper assembly cannot be loaded.
 */
namespace ASP
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    using GARTATRO.CF;
    
    /// <summary>
    /// Page class for ~/configuration/Assetgroups/AssetgroupsActions.aspx. Form1, Form2, groupname,
    /// FileText, importForm, ImportRangesAD and tempSelectedOptions are assigned here but not
    /// declared, so they are fields of the base class. Session state is requested through
    /// IRequiresSessionState, so the base class's data members can use the session while rendering.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_assetgroups_assetgroupsactions_aspx : global::configuration_AssetGroups_AssetgroupsActions, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Static, so one flag is shared by every instance of the page type in the process. It
        /// turns true after the first constructor run, and later instances then skip building the
        /// dependency list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list that the first constructor run builds.
        /// FrameworkInitialize passes it to AddWrappedFileDependencies on every request, so each
        /// page instance registers the same two files without rebuilding the list.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs once per request, because each request gets its own page instance. It sets the
        /// app-relative path, fills the shared dependency list on first use only, and raises the
        /// request time limit on every instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_assetgroups_assetgroupsactions_aspx() {
            string[] dependencies;
            // The page framework resolves app-relative paths for this instance from this value. It
            // names the markup file that is also listed first among the dependencies below.
            this.AppRelativeVirtualPath = "~/configuration/Assetgroups/AssetgroupsActions.aspx";
            // Check-then-set on a static flag: only the first constructed instance builds and
            // stores the dependency list, and every later instance reuses the stored object
            // unchanged.
            if ((global::ASP.configuration_assetgroups_assetgroupsactions_aspx.@__initialized == false)) {
                // The array has two entries: the markup file and its code file. The page therefore
                // depends on both, and a change to either one counts as a change to the page.
                dependencies = new string[2];
                dependencies[0] = "~/configuration/Assetgroups/AssetgroupsActions.aspx";
                dependencies[1] = "~/configuration/Assetgroups/AssetgroupsActions.aspx.cs";
                // Converts the virtual paths into the stored form that FrameworkInitialize later
                // hands to AddWrappedFileDependencies. It must be assigned before the flag is set,
                // so that no instance sees the flag true while the list is still unset.
                global::ASP.configuration_assetgroups_assetgroupsactions_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configuration_assetgroups_assetgroupsactions_aspx.@__initialized = true;
            }
            // HttpServerUtility.ScriptTimeout is measured in seconds. 30000000 seconds is about
            // 347 days, so in practice the framework does not end long requests such as file
            // imports on a timeout. The value is reassigned on every construction, not only the
            // first.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds Form1, the add/edit IP range location form. It gets no child controls. Its whole
        /// body is written by __RenderForm1, and it is rendered as Controls[0] for the
        /// frmaddiprangelocation and editIPLocation actions.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stores the form on the inherited Form1 field so that code-behind members can reach
            // it by name as well as through the page's Controls collection.
            this.Form1 = @__ctrl;
            @__ctrl.ID = "Form1";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            // With a render delegate set, the form writes its own opening and closing form tags
            // and calls __RenderForm1 for everything between them, in place of rendering child
            // controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderForm1));
            // Registers the new control with the tracing helper when that helper is loaded, and
            // otherwise does nothing. The numbers in the array are passed through unchanged.
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 2601, 74, false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes Form1's inner markup. First come three hidden fields holding the loaded record's
        /// start IP, end IP and location ID. Then come visible inputs for the location name, start
        /// IP, end IP, package share, share username and password. Every value attribute depends on
        /// editLocation, so the add form comes out with no values at all, and the password input
        /// never has one.
        /// </summary>
        private void @__RenderForm1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Each literal or code fragment below sits between EndRenderTracing for the previous
            // segment and BeginRenderTracing for the next. Removing or moving a Write means
            // keeping these pairs in the same alternating order.
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 2675, 14, true});
            @__w.Write("\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 2689, 59, false});
            // Computed once from the request and reused by every value attribute below.
            // CurrentIPLocation is read only when this is true, so the add path never reads the
            // current record.
            bool editLocation = (Request["action"] == "editIPLocation");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 2748, 35, true});
            @__w.Write("\r\n            <input type=\"hidden\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 2783, 78, false});
            // OldStartIP and OldEndIP carry the range as it was loaded, so a submitted edit posts
            // both the original range and the possibly changed StartIP and EndIP. When first
            // shown, they hold the same RealStart and RealEnd values as the visible inputs below.
            if (editLocation)
            {
                // Goes through Response.Write instead of @__w. It appears between the surrounding
                // fragments only because @__w writes through to the same response output in order.
                Response.Write("value='" + CurrentIPLocation["RealStart"] + "'");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 2861, 55, true});
            @__w.Write(" name=\"OldStartIP\"/>\r\n            <input type=\"hidden\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 2916, 76, false});
            if (editLocation)
            {
                Response.Write("value='" + CurrentIPLocation["RealEnd"] + "'");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 2992, 53, true});
            @__w.Write(" name=\"OldEndIP\"/>\r\n            <input type=\"hidden\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 3045, 79, false});
            if (editLocation)
            {
                // Identifies the record being edited. On the add form the input has no value
                // attribute, so it is posted as an empty string.
                Response.Write("value='" + CurrentIPLocation["LocationID"] + "'");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 3124, 206, true});
            // The visible inputs are posted as IPLocation, StartIP, EndIP, PackageShare,
            // ShareUsername and SharePassword. The ids txtshareusername and txtsharepassword are
            // what the document-ready script in the main render targets.
            @__w.Write(" name=\"LocationID\"/>\r\n\r\n            <label style=\"width: 110px;\">Location name:</label>\r\n            <input type=\"text\" id=\"txtlocationname\" name=\"IPLocation\" class=\"required stylish\" style=\"width: 240px;\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 3330, 123, false});
            // Free-text values sit inside a single-quoted attribute, so they go through
            // HtmlAttributeEncode. For example, a name such as Bob's & Co is written as Bob&#39;s
            // &amp; Co, and the quote does not end the attribute early.
            if (editLocation)
                Response.Write("value='" + System.Web.HttpUtility.HtmlAttributeEncode(CurrentIPLocation["IPLocation"].ToString()) + "'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 3453, 262, true});
            // StartIP and EndIP carry the classes required and ipv4 next to stylish. In edit mode
            // they are filled with RealStart and RealEnd, the same values the hidden Old fields
            // hold.
            @__w.Write("/>\r\n            <br class=\"clear\" />\r\n            <label style=\"width: 110px;\">Start IP:</label>\r\n            <input type=\"text\" name=\"StartIP\" class=\"required stylish ipv4\" style=\"width: 240px;\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 3715, 78, false});
            if (editLocation)
                Response.Write("value='" + CurrentIPLocation["RealStart"] + "'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 3793, 256, true});
            @__w.Write("/>\r\n            <br class=\"clear\" />\r\n            <label style=\"width: 110px;\">End IP:</label>\r\n            <input type=\"text\" name=\"EndIP\" class=\"required stylish ipv4\" style=\"width: 240px;\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 4049, 76, false});
            if (editLocation)
                Response.Write("value='" + CurrentIPLocation["RealEnd"] + "'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 4125, 268, true});
            // Package share, share username and password have no required class here, so they are
            // optional on the add form. In edit mode, the document-ready script in the main render
            // makes username and password required when the location already has a package share.
            @__w.Write("/>\r\n            <br class=\"clear\" />\r\n            <label style=\"width: 110px;\">Package share:</label>\r\n            <input type=\"text\" id=\"txtpackageshare\" name=\"PackageShare\" class=\"stylish\" style=\"width: 240px;\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 4393, 125, false});
            if (editLocation)
                Response.Write("value='" + System.Web.HttpUtility.HtmlAttributeEncode(CurrentIPLocation["PackageShare"].ToString()) + "'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 4518, 527, true});
            @__w.Write("/>\r\n            <br class=\"clear\" />\r\n            <label style=\"width: 110px;\">Share username:</label>\r\n            <input type=\"text\" id=\"txtshareusername\" name=\"ShareUsername\" class=\"stylish\" style=\"width: 240px;\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 5045, 126, false});
            if (editLocation)
                Response.Write("value='" + System.Web.HttpUtility.HtmlAttributeEncode(CurrentIPLocation["ShareUsername"].ToString()) + "'");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 5171, 156, true});
            @__w.Write("> </input>\r\n            <br class=\"clear\" />\r\n            <label style=\"width: 110px;\">\r\n                Share Password:\r\n            </label>\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 5403, 517, true});
            // The password input never gets a value attribute, so an existing share password is
            // never sent back to the browser. An edit always shows it blank, and it has to be
            // typed again whenever it is required.
            @__w.Write("<input type=\"password\" id=\"txtsharepassword\" name=\"SharePassword\" class=\"stylish\" style=\"width: 240px;\" />\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 5920, 7, false});
        }
        
        /// <summary>
        /// Looks up a public static method by name on the tracing helper type. Type.GetType is
        /// called with throwOnError set to false, so a missing assembly gives null instead of an
        /// exception, and this method then returns null. GetMethod also returns null for a name it
        /// cannot find. Callers treat null as "tracing off".
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // No helper assembly means no helper methods. All three MethodInfo fields below then
            // hold null, and every tracing wrapper skips its call.
            if ((helpers == null)) {
                return null;
            }
            return helpers.GetMethod(helperName);
        }
        
        /// <summary>
        /// Calls the helper's SetTraceData through reflection when it was found. The null target
        /// passed to Invoke works because the helper method is static. When the helper is missing
        /// the call is skipped, so the rendered HTML does not depend on tracing.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a tracing segment through the cached MethodInfo, passing the writer, the markup
        /// path and the numbers unchanged. It does nothing when the method was not found.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the current tracing segment for the given writer. As with the other wrappers, a
        /// null MethodInfo turns the call into a no-op.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The static label text that opens Form2. It is added as the form's first child, so it
        /// renders before the groupname box.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n<label style=\"width: 90px; margin-top: 10px\">\r\n    Group name:" +
                    "\r\n</label>\r\n");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 6137, 76, true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the group name text box and stores it on the inherited groupname field, so
        /// code-behind can read the value posted for it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControlgroupname() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.groupname = @__ctrl;
            // The style-sheet theme skin, if there is one, is applied before the settings below,
            // so the values set explicitly afterwards take precedence over skin values.
            @__ctrl.ApplyStyleSheetSkin(this);
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "required stylish");
            // Neither the form nor any other container between the box and the page adds a naming
            // prefix, so the box renders with both id and name groupname.
            @__ctrl.ID = "groupname";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 256px; max-width: none; margin-top: 10px");
            // Registers the text box for tracing. Like every SetTraceData call here, it has no
            // effect on the output.
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 6213, 151, false});
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 6364, 2, true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Form2, the add-group popup used by frmAddGroup and addDynamicGroup. Its children
        /// are the label literal, the groupname text box and a trailing newline. They are added in
        /// that order, so they render in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlForm2() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.Form2 = @__ctrl;
            @__ctrl.ID = "Form2";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            System.Web.UI.LiteralControl @__control2;
            @__control2 = this.@__BuildControl__control2();
            // AddParsedSubObject appends each child to the form's control collection in call
            // order. Changing the order of these calls changes the order of the markup.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__control2);
            System.Web.UI.WebControls.TextBox @__control3;
            @__control3 = this.@__BuildControlgroupname();
            @__parser.AddParsedSubObject(@__control3);
            System.Web.UI.LiteralControl @__control4;
            @__control4 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__control4);
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 6082, 291, false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the filter editor form. It has no ID and is not stored on any field, so the main
        /// render can reach it only as Controls[2] in the addFilter and editFilter branch. Its body
        /// is written entirely by __Render__control4.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Without this delegate the form would render no body, because no parsed children are
            // added to it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control4));
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 31590, 21, false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the filter editor: a hidden input echoing assetGroupID, then a one-row table. The
        /// row holds the filter type select, the operator select, and an empty filterSection cell
        /// that the page script fills for the chosen type. The selected options depend on
        /// CurrentFilter only when action is editFilter.
        /// </summary>
        private void @__Render__control4(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31611, 38, true});
            @__w.Write("\r\n        <input type=\"hidden\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31649, 29, false});
            // assetGroupID comes straight from the request, so it is HTML-encoded before going
            // into the attribute. A numeric id such as 42 passes through unchanged.
            @__w.Write(HttpUtility.HtmlEncode(Request["assetGroupID"]));
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31678, 186, true});
            @__w.Write("\"/>\r\n        <table id=\"filterTable\">\r\n            <tr>\r\n                <td>\r\n                    <select name=\"filterType\" id=\"filterTypeDrp\" class=\"stylish\">\r\n                        ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31864, 50, false});
            // The first block of options holds the fixed filter types. Each option's value is the
            // integer key and its text is FilterTypes[key], and the options follow the
            // collection's enumeration order.
            foreach (int i in FilterTypes.Keys)
            {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31914, 41, true});
                @__w.Write("\r\n                        <option value=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31955, 15, false});
                @__w.Write(i);
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31970, 2, true});
                @__w.Write("\" ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31972, 135, false});
                // In edit mode, selects the fixed type whose key equals the stored Compare,
                // compared as strings; for example, Compare "7" selects the option with value 7.
                // Because && short-circuits, CurrentFilter is never read in add mode.
                if (Request["action"] == "editFilter" && CurrentFilter["Compare"].ToString() == i.ToString())
                {
                    Response.Write("selected");
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32107, 1, true});
                @__w.Write(">");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32108, 28, false});
                @__w.Write(FilterTypes[i]);
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32136, 35, true});
                @__w.Write("</option>\r\n                        ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32171, 80, false});
            }
            
            // The second block of options has one entry per custom field row. The data attribute
            // holds the field's Values, which the client script later splits on newlines. The
            // value is the CustomNames key that maps to this row's Customname, the id is the
            // Customname itself, and the text is the encoded Displayname.
            foreach (DataRow row in CustomFields.Rows)
            {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32251, 40, true});
                @__w.Write("\r\n                        <option data=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32291, 62, false});
                // Values is HTML-attribute encoded so that it stays one attribute. Newlines are
                // kept, because the client code splits on them to build select or radio choices
                // for custom types 4 and 5.
                @__w.Write(HttpUtility.HtmlAttributeEncode(row["Values"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32353, 9, true});
                @__w.Write("\" value=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32362, 117, false});
                // Single throws unless exactly one CustomNames entry has this row's Customname as
                // its value. CustomNames and CustomFields must therefore match one to one: a field
                // with no key, or a name mapped by two keys, stops the render with an exception.
                @__w.Write(HttpUtility.HtmlAttributeEncode(CustomNames.Single(x => x.Value == row["Customname"].ToString()).Key.ToString()));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32479, 6, true});
                @__w.Write("\" id=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32485, 66, false});
                @__w.Write(HttpUtility.HtmlAttributeEncode(row["Customname"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32551, 2, true});
                @__w.Write("\" ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32553, 220, false});
                // A custom option is selected only in edit mode, only when the stored Compare is
                // above 18 (the range that marks custom fields), and only when CustomNames maps
                // that number to this row's Customname. Compare is parsed with int.Parse, which
                // throws on non-numeric text, and && ensures the parse runs only after the action
                // test.
                if (Request["action"] == "editFilter" && int.Parse(CurrentFilter["Compare"].ToString()) > 18 && CustomNames[int.Parse(CurrentFilter["Compare"].ToString())] == row["Customname"].ToString())
                {
                    Response.Write("selected");
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32773, 1, true});
                @__w.Write(">");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32774, 58, false});
                // Displayname is HTML-encoded as element text. The id and value attributes above
                // use attribute encoding instead.
                @__w.Write(HttpUtility.HtmlEncode(row["Displayname"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32832, 35, true});
                @__w.Write("</option>\r\n                        ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32867, 6, false});
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 32873, 199, true});
            // The operator select numbers its options 1 to 6. The filter list uses the same
            // numbers when it turns Operator into text, so the two mappings must be changed
            // together.
            @__w.Write("\r\n                    </select>\r\n                </td>\r\n                <td>\r\n                    <select name=\"" +
                    "operator\" id=\"operatorDrp\" class=\"stylish\">\r\n                        <option value=\"" +
                    "1\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33072, 127, false});
            // Each option repeats the edit-mode test for its own number, so at most one option is
            // marked selected. In add mode none is marked, and the browser shows the first option,
            // Equal To.
            if (Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 1)
            {
                Response.Write("selected");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33199, 61, true});
            @__w.Write(">Equal To</option>\r\n                        <option value=\"2\"");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33260, 127, false});
            // Operator is parsed again for every option. A non-numeric stored Operator throws at
            // the first test, before any selected mark is written.
            if (Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 2)
            {
                Response.Write("selected");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33387, 66, true});
            @__w.Write(">Not Equal To</option>\r\n                        <option value=\"3\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33453, 127, false});
            if (Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 3)
            {
                Response.Write("selected");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33580, 58, true});
            @__w.Write(">Like</option>\r\n                        <option value=\"4\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33638, 127, false});
            if (Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 4)
            {
                Response.Write("selected");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33765, 62, true});
            @__w.Write(">Not Like</option>\r\n                        <option value=\"5\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33827, 127, false});
            if (Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 5)
            {
                Response.Write("selected");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 33954, 78, true});
            @__w.Write(">Greater Than or Equal To</option>\r\n                        <option value=\"6\" ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34032, 127, false});
            if (Request["action"] == "editFilter" && int.Parse(CurrentFilter["Operator"].ToString()) == 6)
            {
                Response.Write("selected");
            }
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34159, 192, true});
            // filterSection starts empty. swapFilterType clears it and inserts the value control
            // for the chosen type each time it runs, so only one control is present at a time.
            @__w.Write(">Less Than or Equal To</option>\r\n                    </select>\r\n                </td>\r\n                <td id=\"filterSection\">\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34351, 7, false});
        }
        
        /// <summary>
        /// Opening markup of the import form: a table with the label for the CSV file and the open
        /// cell where the file picker is inserted.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n       <div>" +
                    "\r\n           <table>" +
                    "\r\n               <tr>" +
                    "\r\n                   <td style=\"padding-right:10px;\"><label>Import File (CSV) </" +
                    "label></td>" +
                    "\r\n                   <td>");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 45474, 171, true});
            return @__ctrl;
        }
        
        /// <summary>
        /// The file picker is stored on the inherited FileText field so code-behind can read the
        /// uploaded file. The accept attribute only narrows what the browser's file dialog offers;
        /// it does not limit what can be posted.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.FileUpload @__BuildControlFileText() {
            System.Web.UI.WebControls.FileUpload @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.FileUpload();
            this.FileText = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            // FileUpload renders its name from this ID, so the posted file part is named FileText.
            @__ctrl.ID = "FileText";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("size", "35");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("accept", ".csv");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 45645, 86, false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Closes the table and adds the hidden upload_target iframe that importForm targets. The
        /// upload's response loads in that invisible frame instead of replacing the page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("</td>\r\n               </tr>\r\n               <iframe id=\"upload_target\" na" +
                    "me=\"upload_target\" style=\"width:0;height:0;border:0px solid #fff;\"></iframe>" +
                    "\r\n           </table>\r\n       </div>  \r\n   ");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 45731, 192, true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds importForm, which posts the CSV upload to the importiplocation action. Its
        /// children are the opening literal, the file picker and the closing literal with the
        /// iframe, in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlimportForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.importForm = @__ctrl;
            @__ctrl.ID = "importForm";
            // The file upload needs a POST with multipart/form-data encoding; without both, the
            // file contents would not reach the server.
            @__ctrl.Method = "post";
            // This relative action is what renders, but the script in the importipranges branch
            // replaces it in the browser with the PathPrefix-based URL for the same action.
            @__ctrl.Action = "AssetgroupsActions.aspx?action=importiplocation";
            @__ctrl.Enctype = "multipart/form-data";
            // The target names the hidden iframe written in this form's own closing literal, so
            // the page stays in place while the upload runs.
            @__ctrl.Target = "upload_target";
            System.Web.UI.LiteralControl @__control5;
            @__control5 = this.@__BuildControl__control5();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__control5);
            System.Web.UI.WebControls.FileUpload @__control6;
            @__control6 = this.@__BuildControlFileText();
            @__parser.AddParsedSubObject(@__control6);
            System.Web.UI.LiteralControl @__control7;
            @__control7 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__control7);
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 45313, 617, false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Opens the fixed-size wrapper div of the range picker screen, which ImportRangesAD closes
        /// at the end of its table literal.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n    <div id=\"tblImportOptionswrap\" style=\"height: 376px; width: 341px;ma" +
                    "x-width: 341px;\">" +
                    "\r\n        ");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 53160, 101, true});
            return @__ctrl;
        }
        
        /// <summary>
        /// A hidden input stored on the inherited tempSelectedOptions field. It gives the
        /// ImportRangesAD form a posted field that code-behind can read as
        /// tempSelectedOptions.Value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltempSelectedOptions() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.tempSelectedOptions = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            // The ID fixes both the rendered id and the posted name as tempSelectedOptions,
            // because no naming container adds a prefix.
            @__ctrl.ID = "tempSelectedOptions";
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 53261, 62, false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Markup of the range table. The header has a column search box, search_1, and the body is
        /// written empty, so every row has to come from somewhere other than this literal. The
        /// hidden upload_target2 iframe that ImportRangesAD posts into is also written here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n        <table id=\"addImportOptions\" class=\"selecttable\" style=\"width: 100%\">" +
                    "\r\n            \r\n            <thead>\r\n                <tr>\r\n                    <th class=\"fo" +
                    "cusedElement\" width=\"20px;\"></th>\r\n                    <th>Active directory IP Ran" +
                    "ges</th>\r\n                </tr>\r\n                <tr>\r\n                    <th wi" +
                    "dth=\"20px;\"></th>\r\n                    <th style=\"padding-right: 4px\"><input type=\"tex" +
                    "t\" id=\"search_1\" class=\"colsearch\" style=\"width: 100%\" /></th>\r\n                </tr>" +
                    "\r\n            </thead>\r\n            <iframe id=\"upload_target2\" name=\"upload_targe" +
                    "t2\" style=\"width:0;height:0;border:0px solid #fff;\"></iframe>\r\n            <tbod" +
                    "y></tbody>\r\n       </table>\r\n    </div>\r\n");
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 53323, 708, true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds ImportRangesAD, which posts to importiplocationAD as multipart data into the
        /// hidden upload_target2 iframe. Its children are the wrapper opening, the hidden
        /// tempSelectedOptions field and the table markup, added in that order.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlImportRangesAD() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.ImportRangesAD = @__ctrl;
            @__ctrl.ID = "ImportRangesAD";
            @__ctrl.Method = "post";
            // The relative action renders as written. The loadimportrangesADScreen script then
            // overwrites it in the browser with a PathPrefix-based URL for the same action.
            @__ctrl.Action = "AssetgroupsActions.aspx?action=importiplocationAD";
            @__ctrl.Enctype = "multipart/form-data";
            // upload_target2 is the iframe inside this form's table literal, so a post from this
            // form does not navigate the page away.
            @__ctrl.Target = "upload_target2";
            System.Web.UI.LiteralControl @__control7;
            @__control7 = this.@__BuildControl__control7();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__control7);
            System.Web.UI.HtmlControls.HtmlInputHidden @__control8;
            @__control8 = this.@__BuildControltempSelectedOptions();
            @__parser.AddParsedSubObject(@__control8);
            System.Web.UI.LiteralControl @__control9;
            @__control9 = this.@__BuildControl__control8();
            @__parser.AddParsedSubObject(@__control9);
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 52992, 1046, false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Sets the page-level options and builds the control tree. FrameworkInitialize calls it on
        /// every request, before any lifecycle event, so the forms exist by the time the render
        /// delegate needs them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_assetgroups_assetgroupsactions_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off for the whole page, so no control values round-trip between
            // requests. Each action reads what it needs from the request and the inherited data
            // members.
            @__ctrl.EnableViewState = false;
            // Turns off the framework's check of posted values against the values registered while
            // rendering.
            @__ctrl.EnableEventValidation = false;
            // Any culture set in InitializeCulture is in effect before a control is built.
            // Culture-dependent output, such as the currency symbol in the filter script and the
            // date parsing in the filter list, follows that culture.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__control1;
            @__control1 = this.@__BuildControlForm1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // The five forms are added in this order, and the render method picks them by
            // position: 0 Form1, 1 Form2, 2 the unnamed filter form, 3 importForm, 4
            // ImportRangesAD. Inserting or reordering a child here shifts every index the render
            // method uses.
            @__parser.AddParsedSubObject(@__control1);
            System.Web.UI.HtmlControls.HtmlForm @__control2;
            @__control2 = this.@__BuildControlForm2();
            @__parser.AddParsedSubObject(@__control2);
            System.Web.UI.HtmlControls.HtmlForm @__control3;
            @__control3 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__control3);
            System.Web.UI.HtmlControls.HtmlForm @__control4;
            @__control4 = this.@__BuildControlimportForm();
            @__parser.AddParsedSubObject(@__control4);
            System.Web.UI.HtmlControls.HtmlForm @__control5;
            @__control5 = this.@__BuildControlImportRangesAD();
            @__parser.AddParsedSubObject(@__control5);
            // With a render delegate on the page, children do not render by themselves. Only the
            // form that __Render__control1 calls RenderControl on reaches the output, which keeps
            // each request within the single server form that Web Forms allows to render.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Produces the whole response body. It sets the no-cache headers, then tests action
        /// against each supported value in order and writes the first branch that matches. A
        /// request whose action matches no branch gets an empty body. Every branch except
        /// loadFilters also requires that the request is not a postback.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 428, 258, false});
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;

            // The add and edit popups for IP range locations share this branch. __RenderForm1
            // tells them apart by testing the same action value again.
            if ((Request["action"] == "frmaddiprangelocation" || Request["action"] == "editIPLocation") && !IsPostBack)
            {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 686, 80, true});
                @__w.Write("\r\n        <script>\r\n            $(document).ready(function() {\r\n                ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 766, 100, false});
                // Edit only: when the stored location already has a package share, the ready
                // script marks share username and password required. Because the password input
                // always starts blank, saving such a location means typing the password again.
                if (Request["action"] == "editIPLocation" && CurrentIPLocation["PackageShare"].ToString() != "")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 866, 146, true});
                    @__w.Write("\r\n                $(\"#txtshareusername\").prop(\"required\", true);\r\n                $(\"#txtsharepassword\").prop(\"required\", true);\r\n                ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 1012, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 1017, 1584, true});
                @__w.Write("\r\n            });\r\n        </script>\r\n");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                // Controls[0] is Form1, because of the order of AddParsedSubObject calls in
                // __BuildControlTree.
                parameterContainer.Controls[0].RenderControl(@__w);
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 5927, 2, true});
                @__w.Write("\r\n");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 5929, 151, false});
            }
            else if ((Request["action"] == "frmAddGroup" || Request["action"] == "addDynamicGroup") && !IsPostBack)
            {
                // frmAddGroup and addDynamicGroup both render Form2 exactly as built, so the
                // markup is identical for the two actions.
                __PageInspector_EndRenderTracing(new object[] {@__w});
                // Controls[1] is Form2, the second child added in __BuildControlTree.
                parameterContainer.Controls[1].RenderControl(@__w);
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 6373, 2, true});
                @__w.Write("\r\n");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 6375, 92, false});
            }
            else if (Request["action"] == "loadFilters")
            {
                // Filter list for one asset group. Unlike the other branches it has no IsPostBack
                // test. It writes script variables holding URLs built from PathPrefix and the
                // encoded assetGroupID, then a table with one row per Filters row followed by a
                // dummy row.
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 6467, 432, true});
                @__w.Write("\r\n<script type=\"text/javascript\">\r\n    var filterImages = \"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 6899, 25, false});
                // PathPrefix is placed in front of every page and image path written in this
                // branch, so all of these URLs resolve from the same base.
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 6924, 507, true});
                @__w.Write("images/\";\r\n    var editFilterUrl = \"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 7431, 25, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 7456, 81, true});
                @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=editFilter&assetGroupID=");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 7537, 29, false});
                // assetGroupID is HTML-encoded before it goes into the query string inside the
                // script literal. Ordinary numeric ids pass through unchanged.
                @__w.Write(HttpUtility.HtmlEncode(Request["assetGroupID"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 7566, 441, true});
                @__w.Write("&filterID=\";\r\n    var loadFiltersUrl = \"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 8007, 25, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 8032, 82, true});
                @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=loadFilters&assetGroupID=");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 8114, 29, false});
                @__w.Write(HttpUtility.HtmlEncode(Request["assetGroupID"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 8143, 289, true});
                // The Add filter link opens the addFilter action for the same asset group. Its rel
                // value, filterTbl, names the table written just below.
                @__w.Write("\";\r\n</script>\r\n<div id=\"filters\">\r\n    <a class=\"btn AddForm\" rel=\"filterTbl\" title=\"Add filter\" href=\"AssetgroupsActions.aspx?action=addFilter&amp;assetGroupID=");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 8432, 29, false});
                @__w.Write(HttpUtility.HtmlEncode(Request["assetGroupID"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 8461, 614, true});
                @__w.Write("\">Add filter</a>\r\n    <table id=\"filterTbl\" cellspacing=\"0\" cellpadding=\"0\" class=\"tablelayout\">\r\n        <thead>\r\n            <tr>\r\n                <th width=\"16px\"></th>\r\n                <th class=\"dummy\">Filter ID</th>\r\n                <th class=\"dummy\">Type ID</th>\r\n                <th>Filter</th>\r\n                <th>Operator</th>\r\n                <th>Value</th>\r\n                <th></th>\r\n                <th width=\"16px\"></th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9075, 41, false});
                // One table row per filter. Each row carries the filter's FilterID and Compare in
                // hidden-class cells, plus a readable filter name, operator text and value,
                // followed by a delete link.
                foreach (DataRow row in Filters.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9116, 50, true});
                    @__w.Write("\r\n            <tr>\r\n                <td><img src=\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9166, 26, false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9192, 120, true});
                    @__w.Write("images/filter.png\" width=\"16\" height=\"16\" class=\"assetgrimg\" /></td>\r\n                <td class=\"dummy\" axis=\"filterID\">");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9312, 18, false});
                    // FilterID goes through the object overload of HtmlEncode, so a non-string
                    // column value is converted before it is encoded.
                    @__w.Write(HttpUtility.HtmlEncode(row["FilterID"]));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9330, 66, true});
                    @__w.Write("</td>\r\n                <td class=\"lock dummy\" axis=\"filterTypeID\">");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9396, 17, false});
                    @__w.Write(row["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9413, 62, true});
                    @__w.Write("</td>\r\n                <td class=\"lock\">\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9475, 510, false});
                    // id picks where the name comes from. Below 19 the type is fixed and
                    // FilterTypes names it; 19 and above is a custom field. For example, Compare 7
                    // reads FilterTypes[7], while Compare 25 reads CustomNames[25], finds the
                    // CustomFields row with that Customname and shows its Displayname.
                    var id = int.Parse(row["Compare"].ToString());
                    string filtername;
                    if (id < 19)
                    {
                        filtername = FilterTypes[id];
                    }
                    else
                    {
                        // DataTable.Select filters CustomFields by the custom name placed in
                        // single quotes, and [0] takes the first matching row. If no row matches,
                        // the [0] index throws.
                        filtername = CustomFields.Select("Customname = '" + CustomNames[int.Parse(row["Compare"].ToString())] + "'")[0]["Displayname"].ToString();
                    }
                    Response.Write(HttpUtility.HtmlEncode(filtername));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 9985, 93, true});
                    @__w.Write("\r\n                </td>\r\n                <td class=\"lock centeredText\">\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 10078, 956, false});
                    String sign;
                    // Operator numbers become labels: 1 Equal To, 2 Not Equal To, 3 Like, 4 Not
                    // Like, 5 >=, 6 <=. Any other number gives an empty cell. The edit form spells
                    // 5 and 6 out in words, while this list shows symbols.
                    int oInt = int.Parse(row["Operator"].ToString());
                    switch (oInt)
                    {
                        case 1: sign = "Equal To"; break;
                        case 2: sign = "Not Equal To"; break;
                        case 3: sign = "Like"; break;
                        case 4: sign = "Not Like"; break;
                        case 5: sign = ">="; break;
                        case 6: sign = "<="; break;
                        default: sign = ""; break;
                    }
                    Response.Write(sign);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 11034, 80, true});
                    @__w.Write("\r\n                </td>\r\n                <td class=\"lock\">\r\n                    ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 11114, 1618, false});
                    // comparevalue starts as the stored text and is replaced for types whose
                    // stored form is not what is shown. Type 3 appends VersionCompareValue after a
                    // space, so Editor and 5.2 show as "Editor 5.2". Types 7, 12, 14 and 18 store
                    // numeric ids that the GetAssetTypeByID, GetStateByID, GetDomainRoleByID and
                    // GetChassisByID lookups turn into names.
                    String comparevalue = row["Comparevalue"].ToString();
                    switch (int.Parse(row["Compare"].ToString()))
                    {
                        // The version value is appended even when it is empty, which leaves a
                        // trailing space after the stored value.
                        case 3: comparevalue = row["Comparevalue"] + " " + row["VersionCompareValue"];
                            break;
                        case 7: comparevalue = GARTATRO.CF.AssetgroupsActions.GetAssetTypeByID(int.Parse(comparevalue)); break;
                        case 12: comparevalue = GARTATRO.CF.AssetgroupsActions.GetStateByID(int.Parse(comparevalue)); break;
                        case 14: comparevalue = GARTATRO.CF.AssetgroupsActions.GetDomainRoleByID(int.Parse(comparevalue)); break;
                        case 18: comparevalue = GARTATRO.CF.AssetgroupsActions.GetChassisByID(int.Parse(comparevalue)); break;
                    }

                    // Custom fields, with Compare above 18, ask GetCustomType for their type. Type
                    // 2 is treated as a date: DateTime.Parse reads the stored text with the
                    // current culture, the result is formatted with the user's DateFormat, and
                    // only the part before the first space is kept, which drops any time the
                    // format adds. Stored text that cannot be parsed throws.
                    if (int.Parse(row["Compare"].ToString()) > 18)
                    {
                        int customtype = GARTATRO.CF.AssetgroupsActions.GetCustomType(int.Parse(row["Compare"].ToString()));
                        if (customtype == 2)
                        {
                            var date = DateTime.Parse(comparevalue);
                            // Split(' ')[0] always returns at least one element, so a format with
                            // no space keeps the whole formatted string.
                            comparevalue = date.ToString(GARTATRO.User.Current().DateFormat).Split(' ')[0];
                        }
                    }
                    Response.Write(HttpUtility.HtmlAttributeEncode(comparevalue));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 12732, 234, true});
                    @__w.Write("\r\n                </td>\r\n                <td class=\"lock\">\r\n                </td>\r\n                <td class=\"lock\">\r\n                    <a class=\"table-action-deletelink\" href=\"#\" rel=\"delFilter\">\r\n                        <img src=\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 12966, 26, false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 12992, 83, true});
                    @__w.Write("images/delete16.png\" /></a>\r\n                </td>\r\n            </tr>\r\n            ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 13075, 9, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 13084, 86, true});
                // After the data rows comes one more row with class dummy and empty cells, apart
                // from the icon and a delete link. It is written even when Filters has no rows, so
                // the tbody never ends up empty.
                @__w.Write("\r\n            <tr class=\"dummy\">\r\n                <td>\r\n                    <img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 13170, 26, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 13196, 626, true});
                @__w.Write("images/filter.png\" width=\"16\" height=\"16\" class=\"assetgrimg\" /></td>\r\n                <td class=\"dummy\"></td>\r\n                <td class=\"lock dummy\"></td>\r\n                <td></td>\r\n                <td></td>\r\n                <td></td>\r\n                <td></td>\r\n                <td>\r\n                    <a class=\"table-action-deletelink\" href=\"#\" rel=\"delFilter\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 13822, 25, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 13847, 111, true});
                @__w.Write("images/delete16.png\" /></a>\r\n                </td>\r\n            </tr>\r\n        </tbody>\r\n    </table>\r\n</div>\r\n");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 13958, 210, false});
            }
            else if ((Request["action"] == "addFilter" || Request["action"] == "editFilter") && !IsPostBack)
            {
                // addFilter and editFilter share this branch. editFilter decides whether stored
                // values from CurrentFilter are written into the script, and every read of
                // CurrentFilter below is guarded by it, so add mode never touches the record.
                bool editFilter = Request["action"] == "editFilter";
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14168, 381, true});
                // The ready handler connects the type select's change event to swapFilterType,
                // then builds the value control once for the starting type, so filterSection is
                // never left empty on open.
                @__w.Write("\r\n<script type=\"text/javascript\">\r\n      $(document).ready(function () {\r\n          $(\"#filterTypeDrp\").change(function () { swapFilterType($(this).val()); });\r\n          ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14549, 16, false});
                // Edit mode starts from the stored Compare. The select already shows that type
                // through the selected mark written in __Render__control4, so only the control
                // needs building.
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14565, 28, true});
                    @__w.Write("\r\n          swapFilterType(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14593, 29, false});
                    // Compare is written raw into a double-quoted JS string. That is enough for
                    // the integer values it holds, but other text would change the script.
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14622, 15, true});
                    @__w.Write("\");\r\n          ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14637, 10, false});
                }
                else
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14647, 49, true});
                    // Add mode has no option marked selected, so the script sets the select to 11
                    // itself before building the type-11 control. The two literal 11 values must
                    // be changed together.
                    @__w.Write("\r\n          $(\"#filterTypeDrp\").val(\"11\"); // the type select shows the type the form is swapped to");
                    @__w.Write("\r\n          swapFilterType(\"11\");    \r\n          ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14696, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 14701, 393, true});
                // swapFilterType first removes any versionRow left by type 3. Types below 19 then
                // go through the client switch written below, and types 19 and up go to the $.post
                // branch. A text case gets the stored value only when editing a filter whose
                // Compare is that same case, so switching to another type starts with an empty
                // field.
                @__w.Write("\r\n      });\r\n      function swapFilterType(type) {\r\n          var input, option;\r\n          $(\"#versionRow\").remove();\r\n          if (parseInt(type) < 19) {\r\n              switch (type) {\r\n              case \"1\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 15094, 156, false});
                // The stored value ends up inside a double-quoted JS literal, so it is
                // JavaScript-string encoded: a " becomes \" and a \ becomes \\, and the literal
                // stays intact.
                if (editFilter && CurrentFilter["Compare"].ToString() == "1")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 15250, 179, true});
                @__w.Write("\"}).addClass(\"stylish\");\r\n                      break;\r\n              case \"2\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 15429, 156, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "2")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 15585, 179, true});
                @__w.Write("\"}).addClass(\"stylish\");\r\n                      break;\r\n              case \"6\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 15764, 156, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "6")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 15920, 179, true});
                @__w.Write("\"}).addClass(\"stylish\");\r\n                      break;\r\n              case \"9\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 16099, 156, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "9")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 16255, 204, true});
                // Cases 9 and 13 carry the numeric, number and required classes. The
                // $(".numeric").numeric() call after the switch picks them up by class; the other
                // text cases get only stylish.
                @__w.Write("\"}).addClass(\"stylish numeric number required\");\r\n                      break;\r\n              case \"13\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 16459, 157, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "13")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 16616, 204, true});
                @__w.Write("\"}).addClass(\"stylish numeric number required\");\r\n                      break;\r\n              case \"15\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 16820, 157, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "15")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 16977, 180, true});
                @__w.Write("\"}).addClass(\"stylish\");\r\n                      break;\r\n              case \"16\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 17157, 157, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "16")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 17314, 180, true});
                @__w.Write("\"}).addClass(\"stylish\");\r\n                      break;\r\n              case \"17\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 17494, 157, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "17")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 17651, 179, true});
                // Case 3 is the only fixed type with two inputs: the value, and a Version input
                // placed in a new versionRow under the filter table. swapFilterType removes that
                // row first on every call, so switching away from type 3 never leaves it behind.
                @__w.Write("\"}).addClass(\"stylish\");\r\n                      break;\r\n              case \"3\":\r\n                  input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 17830, 156, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "3")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 17986, 228, true});
                @__w.Write("\"}).addClass(\"stylish\");\r\n                      var tr = $(\"<tr/>\",{id:\"versionRow\"});\r\n                  var td = $(\"<td/>\").css(\"padding-left\",\"8px\");\r\n                  var versionInput = $(\"<input/>\",{name:\"version\", value:\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 18214, 199, false});
                // The JS-encoded Compare is compared to "3". Digits pass through that encoding
                // unchanged, so the test gives the same result as comparing the plain value.
                if (editFilter && HttpUtility.JavaScriptStringEncode(CurrentFilter["Compare"].ToString()) == "3")
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["VersionComparevalue"].ToString()));
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 18413, 578, true});
                // Each select-based case (5, 7, 8, 10, 11, 12, 14, 18) writes one option per row
                // of a server table into the script. When editing that same type, it then adds an
                // input.val line that picks the stored value.
                @__w.Write("\"}).addClass(\"stylish\");\r\n                  td.append(versionInput);\r\n                  tr.append($(\"<td/>\").text(\"Version\")).append(td);\r\n                  $(\"#filterTable\").append(tr);\r\n                  break;\r\n              case \"5\":\r\n                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\r\n                  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 18991, 85, false});
                // IP location names serve as both value and text, so a type-5 filter stores the
                // location name itself.
                foreach (DataRow row in IPLocations.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19076, 54, true});
                    @__w.Write("\r\n                  option = $(\"<option/>\", { value: '");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19130, 76, false});
                    // The value goes into a single-quoted JS literal. JavaScriptStringEncode
                    // escapes single quotes as well as double quotes, so the literal holds
                    // together.
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["IPLocation"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19206, 38, true});
                    @__w.Write("' });\r\n                  option.text(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19244, 76, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["IPLocation"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19320, 66, true});
                    @__w.Write("\");\r\n                  option.appendTo(input);\r\n                  ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19386, 86, false});
                }
                // The input.val line is written after the option loop, because jQuery can only
                // select an option that already exists in the select.
                if (editFilter && CurrentFilter["Compare"].ToString() == "5")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19472, 11, true});
                    @__w.Write("input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19483, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19564, 3, true});
                    @__w.Write("\");");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19567, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19572, 172, true});
                @__w.Write("\r\n                  break;\r\n              case \"7\":\r\n                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\r\n                  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19744, 83, false});
                // Asset types use the AssetType key as the value and show AssetTypeName. The
                // filter list turns the stored key back into a name through GetAssetTypeByID (case
                // 7 there).
                foreach (DataRow row in AssetTypes.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19827, 54, true});
                    @__w.Write("\r\n                  option = $(\"<option/>\", { value: '");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19881, 74, false});
                    // The key is JavaScript-string encoded like the other values, so it keeps the
                    // single-quoted literal intact whatever its type converts to.
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["AssetType"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19955, 38, true});
                    @__w.Write("' });\r\n                  option.text(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 19993, 78, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["AssetTypeName"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20071, 66, true});
                    @__w.Write("\");\r\n                  option.appendTo(input);\r\n                  ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20137, 86, false});
                }
                if (editFilter && CurrentFilter["Compare"].ToString() == "7")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20223, 11, true});
                    @__w.Write("input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20234, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20315, 3, true});
                    @__w.Write("\");");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20318, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20323, 172, true});
                @__w.Write("\r\n                  break;\r\n              case \"8\":\r\n                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\r\n                  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20495, 69, false});
                // The OS name is both the option's value and its text, so the stored filter value
                // is the name itself.
                foreach (DataRow row in Oss.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20564, 51, true});
                    @__w.Write("\r\n                  option = $(\"<option/>\",{value:\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20615, 50, false});
                    // In the value, each double quote is escaped with a backslash by Replace. The
                    // text below goes through JavaScriptStringEncode instead.
                    @__w.Write(row["OSname"].ToString().Replace("\"", "\\\""));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20665, 9, true});
                    @__w.Write("\", text:\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20674, 64, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["OSname"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20738, 67, true});
                    @__w.Write("\"});\r\n                  option.appendTo(input);\r\n                  ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20805, 86, false});
                }
                if (editFilter && CurrentFilter["Compare"].ToString() == "8")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20891, 11, true});
                    @__w.Write("input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20902, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20983, 3, true});
                    @__w.Write("\");");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20986, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 20991, 173, true});
                @__w.Write("\r\n                  break;\r\n              case \"10\":\r\n                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\r\n                  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21164, 85, false});
                // Scan server names are used as both value and text, and both are
                // JavaScript-string encoded.
                foreach (DataRow row in ScanServers.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21249, 51, true});
                    @__w.Write("\r\n                  option = $(\"<option/>\",{value:\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21300, 76, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["Servername"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21376, 9, true});
                    @__w.Write("\", text:\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21385, 76, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["Servername"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21461, 67, true});
                    @__w.Write("\"});\r\n                  option.appendTo(input);\r\n                  ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21528, 87, false});
                }
                if (editFilter && CurrentFilter["Compare"].ToString() == "10")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21615, 11, true});
                    @__w.Write("input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21626, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21707, 3, true});
                    @__w.Write("\");");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21710, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 21715, 435, true});
                // Case 11 offers a fixed pair of choices built in the browser instead of from a
                // server table. Its edit test follows the same pattern as the table-based cases.
                @__w.Write("\r\n                  break;\r\n              case \"11\":\r\n                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\r\n                  $.each([\"X86-based PC\", \"x64-based PC\"], function () { $(\"<option/>\", { value: this, text: this }).appendTo(input); });\r\n                  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22150, 62, false});
                if (editFilter && CurrentFilter["Compare"].ToString() == "11")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22212, 11, true});
                    @__w.Write("input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22223, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22304, 3, true});
                    @__w.Write("\");");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22307, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22312, 173, true});
                @__w.Write("\r\n                  break;\r\n              case \"12\":\r\n                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\r\n                  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22485, 75, false});
                // States store the State key and show StateName. The filter list maps the key back
                // through GetStateByID (case 12 there).
                foreach (DataRow row in States.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22560, 51, true});
                    @__w.Write("\r\n                  option = $(\"<option/>\",{value:\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22611, 66, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["State"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22677, 9, true});
                    @__w.Write("\", text:\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22686, 70, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["StateName"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22756, 67, true});
                    @__w.Write("\"});\r\n                  option.appendTo(input);\r\n                  ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22823, 87, false});
                }
                if (editFilter && CurrentFilter["Compare"].ToString() == "12")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22910, 11, true});
                    @__w.Write("input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 22921, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23002, 3, true});
                    @__w.Write("\");");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23005, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23010, 173, true});
                @__w.Write("\r\n                  break;\r\n              case \"14\":\r\n                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\r\n                  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23183, 85, false});
                // Domain roles store the Domainrole key and show Domainrolename. The filter list
                // maps the key back through GetDomainRoleByID (case 14 there).
                foreach (DataRow row in DomainRoles.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23268, 51, true});
                    @__w.Write("\r\n                  option = $(\"<option/>\",{value:\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23319, 76, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["Domainrole"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23395, 9, true});
                    @__w.Write("\", text:\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23404, 80, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["Domainrolename"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23484, 67, true});
                    @__w.Write("\"});\r\n                  option.appendTo(input);\r\n                  ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23551, 87, false});
                }
                if (editFilter && CurrentFilter["Compare"].ToString() == "14")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23638, 11, true});
                    @__w.Write("input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23649, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23730, 3, true});
                    @__w.Write("\");");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23733, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23738, 175, true});
                @__w.Write("\r\n                  break;  \r\n              case \"18\":\r\n                  input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\"}).addClass(\"stylish\");\r\n                  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23913, 79, false});
                // Chassis types store ChassisType and show ChassisName. The filter list maps the
                // key back through GetChassisByID (case 18 there).
                foreach (DataRow row in Chassiss.Rows)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 23992, 54, true});
                    @__w.Write("\r\n                  option = $(\"<option/>\", { value: '");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24046, 74, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(row["ChassisType"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24120, 38, true});
                    @__w.Write("' });\r\n                  option.text(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24158, 74, false});
                    // The name is JavaScript-string encoded first and the result is then
                    // HTML-encoded. option.text sets plain text, so whatever the two passes
                    // produce is what is shown.
                    @__w.Write(HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(row["ChassisName"].ToString())));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24232, 66, true});
                    @__w.Write("\");\r\n                  option.appendTo(input);\r\n                  ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24298, 87, false});
                }
                if (editFilter && CurrentFilter["Compare"].ToString() == "18")
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24385, 11, true});
                    @__w.Write("input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24396, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24477, 3, true});
                    @__w.Write("\");");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24480, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24485, 197, true});
                // The default case covers types below 19 with no case of their own, such as 4, and
                // builds a plain text input. Unlike the named cases, its prefill does not check
                // Compare, so in edit mode any type that falls here gets the stored value.
                @__w.Write("\r\n                  break;\r\n              default:\r\n                  input = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\" }).addClass(\"stylish\");\r\n                  input.val(\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24682, 135, false});
                // In add mode an empty string is written, which leaves input.val("") and an empty
                // box.
                if (editFilter)
                {
                    Response.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                }
                else
                {
                    Response.Write("");
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24817, 173, true});
                // After the switch, the new control replaces filterSection's contents. The
                // datepicker, time picker and numeric plugins are then bound by class, with the
                // date format and first weekday taken from the current user's settings.
                @__w.Write("\");\r\n              }\r\n              $(\"#filterSection\").empty();\r\n              $(\"#filterSection\").append(input);\r\n              $(\".datepicker\").datepicker({ dateFormat: '");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 24990, 36, false});
                @__w.Write(GARTATRO.User.Current().JDateFormat);
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25026, 14, true});
                @__w.Write("', firstDay: '");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25040, 39, false});
                @__w.Write(GARTATRO.User.Current().Firstdayofweek);
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25079, 136, true});
                // Types 19 and up: the script posts the type number to this page's getcustomtype
                // action and builds the control in the callback. The control appears only after
                // that request returns, and nothing is built if it fails.
                @__w.Write("' });\r\n              $(\".timepicker\").LSTimePicker();\r\n              $(\".numeric\").numeric();\r\n          }else {\r\n              $.post(\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25215, 25, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25240, 379, true});
                // values comes from the data attribute of the selected option, written in
                // __Render__control4, split on newlines; data "Red\nBlue" gives ["Red","Blue"],
                // and a missing attribute gives [""]. The custom types are 1 textarea, 2 date box,
                // 3 Yes checkbox, 4 select of values, 5 radio group of values, 7 number with
                // currency symbol, 8 required number, 9 time, and anything else a text box.
                @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=getcustomtype\", { compare: type }, function (custom) {\r\n                  var values = ($(\"#filterTypeDrp option:selected\").attr(\"data\") || \"\").split(\"\\n\");\r\n                  switch (custom.type) {\r\n                  case \"1\":\r\n                      input = $(\"<textarea/>\", { name: \"filter\", id: \"filterInput\" }).addClass(\"stylish\");\r\n                      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25619, 15, false});
                // Every custom prefill is wrapped in a client test, type == stored Compare.
                // Picking a different custom field while editing therefore gives an empty control
                // instead of the old value.
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25634, 35, true});
                    @__w.Write("\r\n                      if(type == ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25669, 29, false});
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25698, 42, true});
                    @__w.Write("){\r\n                          input.text(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25740, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25821, 52, true});
                    @__w.Write("\");\r\n                      }\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25873, 6, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 25879, 401, true});
                // Type 3 is a checkbox that posts Yes when ticked. In edit mode it is ticked only
                // when the stored value is exactly Yes.
                @__w.Write("\r\n                      break;\r\n                  case \"2\":\r\n                      input = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\" }).addClass(\"stylish datepicker\");\r\n                      break;\r\n                  case \"3\":\r\n                      input = $(\"<input/>\", { type: \"checkbox\", name: \"filter\", id: \"filterInput\", value: \"Yes\" });\r\n                      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 26280, 16, false});
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 26296, 35, true});
                    @__w.Write("\r\n                      if(type == ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 26331, 29, false});
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 26360, 36, true});
                    @__w.Write(") {\r\n                          if (\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 26396, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 26477, 248, true});
                    // The comparison runs in the browser between two string literals, so case and
                    // spacing must match Yes exactly.
                    @__w.Write("\" == \"Yes\") {\r\n                              input.prop(\"checked\", true);\r\n                          } else {\r\n                              input.prop(\"checked\", false);\r\n                          }\r\n                      }\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 26725, 6, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 26731, 412, true});
                // Type 4 fills a select with the values. In edit mode input.val then picks the
                // option equal to the stored value.
                @__w.Write("\r\n                      break;\r\n                  case \"4\":\r\n                      input = $(\"<select/>\", { name: \"filter\", id: \"filterInput\" }).addClass(\"stylish\");\r\n                      $.each(values, function () { $(\"<option/>\", { value: this, text: this }).appendTo(input); });\r\n                      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27143, 15, false});
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27158, 35, true});
                    @__w.Write("\r\n                      if(type == ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27193, 31, false});
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27224, 42, true});
                    @__w.Write(") {\r\n                          input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27266, 83, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27349, 52, true});
                    @__w.Write("\");\r\n                      }\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27401, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27406, 361, true});
                // Type 5 builds one radio button per value inside a span, all named filter, so
                // only one can be chosen. In edit mode each button is compared with the stored
                // value as it is built.
                @__w.Write("\r\n                      break;\r\n                  case \"5\":\r\n                      input = $(\"<span/>\");\r\n                      $.each(values, function () {\r\n                          var rbtn = $(\"<input/>\", { type: \"radio\", name: \"filter\", value: this });\r\n                          ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27767, 75, false});
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27842, 39, true});
                    @__w.Write("\r\n                          if(type == ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27881, 29, false});
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27910, 40, true});
                    @__w.Write(") {\r\n                              if (\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 27950, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 28031, 165, true});
                    // this inside $.each is the current value. The loose == compares it with the
                    // stored string, so the matching button gets checked.
                    @__w.Write("\" == this) {\r\n                                  rbtn.prop(\"checked\", true);\r\n                              }\r\n                          }\r\n                          ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 28196, 33, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 28229, 546, true});
                // field is kept separate from input because input becomes the wrapping span that
                // also holds the currency symbol. That is why the edit prefill below targets
                // field.
                @__w.Write("\r\n                          input.append(rbtn).append($(\"<span/>\").text(this));\r\n                      });\r\n                      break;\r\n                  case \"7\":\r\n                      var field = $(\"<input/>\", { type: \"text\", name: \"filter\", id: \"filterInput\" }).addClass(\"stylish numeric\");\r\n                      input = $(\"<span/>\").append(field);\r\n                      var currency = $(\"<span/>\", { text: \"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 28775, 99, false});
                // The current culture's currency symbol is HTML-encoded twice, first by
                // Server.HtmlEncode and then by HttpUtility.HtmlEncode, before it is placed in the
                // span's text. A symbol such as $ passes through both passes unchanged.
                @__w.Write(HttpUtility.HtmlEncode(HttpContext.Current.Server.HtmlEncode(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol)));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 28874, 75, true});
                @__w.Write("\"});\r\n                      input.append(currency);\r\n                      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 28949, 15, false});
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 28964, 35, true});
                    @__w.Write("\r\n                      if(type == ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 28999, 29, false});
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29028, 42, true});
                    @__w.Write(") {\r\n                          field.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29070, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29151, 52, true});
                    @__w.Write("\");\r\n                      }\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29203, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29208, 226, true});
                // Type 8 is a required numeric text box. The numeric() call after the switch runs
                // for every custom type and picks it up by class.
                @__w.Write("\r\n                      break;\r\n                  case \"8\":\r\n                      input = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\"}).addClass(\"stylish numeric number required\");\r\n                      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29434, 15, false});
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29449, 35, true});
                    @__w.Write("\r\n                      if(type == ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29484, 29, false});
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29513, 42, true});
                    @__w.Write(") {\r\n                          input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29555, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29636, 52, true});
                    @__w.Write("\");\r\n                      }\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29688, 6, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29694, 239, true});
                // Type 9 gets the timepicker class. The time picker is bound after the switch only
                // when custom.type is 9.
                @__w.Write("\r\n                      break;\r\n                  case \"9\":\r\n                      input = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\"}).addClass(\"timepicker\").addClass(\"stylish time required\");\r\n                      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29933, 15, false});
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29948, 35, true});
                    @__w.Write("\r\n                      if(type == ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 29983, 29, false});
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30012, 42, true});
                    @__w.Write(") {\r\n                          input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30054, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30135, 52, true});
                    @__w.Write("\");\r\n                      }\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30187, 6, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30193, 203, true});
                // Custom types not listed above get a plain text box, prefilled in edit mode when
                // the chosen field is the stored one.
                @__w.Write("\r\n                      break; \r\n                  default:\r\n                      input = $(\"<input/>\", { type: \"text\",  name: \"filter\", id: \"filterInput\" }).addClass(\"stylish\");\r\n                      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30396, 15, false});
                if (editFilter)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30411, 35, true});
                    @__w.Write("\r\n                      if(type == ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30446, 29, false});
                    @__w.Write(CurrentFilter["Compare"]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30475, 42, true});
                    @__w.Write(") {\r\n                          input.val(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30517, 81, false});
                    @__w.Write(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30598, 52, true});
                    @__w.Write("\");\r\n                      }\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30650, 6, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30656, 233, true});
                // After building, the control replaces filterSection's contents. The datepicker is
                // set up only for custom type 2 and the time picker only for type 9, while
                // numeric() runs for every type.
                @__w.Write("\r\n                  }\r\n                  $(\"#filterSection\").empty();\r\n                  $(\"#filterSection\").append(input);\r\n                  if(custom.type == \"2\"){\r\n                      $(\".datepicker\").datepicker({ dateFormat: '");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30889, 36, false});
                @__w.Write(GARTATRO.User.Current().JDateFormat);
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30925, 14, true});
                @__w.Write("', firstDay: '");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30939, 39, false});
                @__w.Write(GARTATRO.User.Current().Firstdayofweek);
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 30978, 29, true});
                @__w.Write("' });\r\n                      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31007, 188, false});
                DateTime parsedDate;
                // In edit mode, when the stored value parses as a date, a line is added that sets
                // the picker to that date. TryParse reads the JS-encoded text with the current
                // culture, and on failure nothing is written. This line has no type == Compare
                // check, so it applies to whichever type-2 field is chosen.
                if (editFilter && DateTime.TryParse(HttpUtility.JavaScriptStringEncode(CurrentFilter["Comparevalue"].ToString()), out parsedDate))
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31195, 73, true});
                    @__w.Write("\r\n                      $('.datepicker').datepicker('setDate', new Date(\"");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31268, 35, false});
                    // The parsed date is formatted with the culture's default pattern and cut at
                    // the first space. This keeps the date part for the client's Date constructor
                    // and drops the time.
                    @__w.Write(parsedDate.ToString().Split(' ')[0]);
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31303, 28, true});
                    @__w.Write("\"));\r\n                      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31331, 5, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 31336, 254, true});
                // Closes the callback, the type branch and the script, then opens the div that
                // holds the filter form.
                @__w.Write("\r\n                  }\r\n                  if(custom.type == \"9\") {\r\n                      $(\".timepicker\").LSTimePicker();\r\n                  }\r\n                  $(\".numeric\").numeric();\r\n              }); \r\n          }\r\n      }\r\n  </script>\r\n<div>\r\n    ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                // Controls[2] is the unnamed filter form. Its table supplies filterTypeDrp,
                // operatorDrp and filterSection, the elements the script above works with.
                parameterContainer.Controls[2].RenderControl(@__w);
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34358, 10, true});
                @__w.Write("\r\n</div>\r\n");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34368, 75, false});
            }
            else if (Request["action"] == "loadiplocations" && !IsPostBack)
            {
                // IP range location list. It writes a style block, Add and Import links, a table
                // with a filter header row, one row per location, a dummy row, and a hidden count.
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34443, 33, true});
                @__w.Write("\r\n <style type=\"text/css\">\r\n     ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34476, 29, false});
                // hasherror comes from the base class. When it is false, the style hides every
                // element with class iprangelocationsPasswordHash, so the password status column
                // shows only when hasherror is true.
                if (!hasherror)
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34505, 107, true});
                    @__w.Write("\r\n        #iprangelocations .iprangelocationsPasswordHash {\r\n            display: none;\r\n        } \r\n      ");
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34612, 7, false});
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 34619, 499, true});
                // The Add link opens the add form for frmaddiprangelocation. The Import link,
                // further on, points at importipranges.
                @__w.Write("\r\n </style>\r\n    <div id=\"iprangelocations_list\">\r\n        <a class=\"btn AddForm\" rel=\"iprangelocations\" title=\"Add IP range location\" href=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 35118, 25, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 35143, 550, true});
                @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=frmaddiprangelocation\">Add IP range location</a>\r\n        <a class=\"btn\" id=\"importipranges\" href=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 35693, 25, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 35718, 1325, true});
                @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=importipranges\">Import</a>\r\n        <table id=\"iprangelocations\" cellspacing=\"0\" cellpadding=\"0\" class=\"tablelayout\">\r\n            <thead>\r\n                <tr>\r\n                    <th width=\"16px\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 37043, 25, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 37068, 1524, true});
                @__w.Write("images/network.gif\" width=\"16\" height=\"16\" /></th>\r\n                    <th>Location name</th>\r\n                    <th>Start IP</th>\r\n                    <th>End IP</th>\r\n                    <th>Package share</th>\r\n                    <th>Share username</th>\r\n                    <th class=\"iprangelocationsPasswordHash\"></th>\r\n                    <th width=\"16\"></th>\r\n                    <th width=\"16\"></th>\r\n                </tr>\r\n                <tr>\r\n                    <th><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 38592, 25, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 38617, 1250, true});
                // Each filter box shows the matching request value (name, start, end, share or
                // sharename), attribute-encoded, so a request that carries these values sees them
                // in the boxes again.
                @__w.Write("images/filter.png\" width=\"16\" height=\"16\" /></th>\r\n                    <th><input type=\"text\" id=\"iplocfilter1\" value=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 39867, 22, false});
                // A missing request value comes back from the Request indexer as null, and
                // HtmlAttributeEncode then writes nothing, leaving an empty value.
                @__w.Write(HttpUtility.HtmlAttributeEncode(Request["name"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 39889, 78, true});
                @__w.Write("\"/></th>\r\n                    <th><input type=\"text\" id=\"iplocfilter2\" value=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 39967, 23, false});
                @__w.Write(HttpUtility.HtmlAttributeEncode(Request["start"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 39990, 78, true});
                @__w.Write("\"/></th>\r\n                    <th><input type=\"text\" id=\"iplocfilter3\" value=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40068, 21, false});
                @__w.Write(HttpUtility.HtmlAttributeEncode(Request["end"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40089, 78, true});
                @__w.Write("\"/></th>\r\n                    <th><input type=\"text\" id=\"iplocfilter4\" value=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40167, 23, false});
                @__w.Write(HttpUtility.HtmlAttributeEncode(Request["share"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40190, 78, true});
                @__w.Write("\"/></th>\r\n                    <th><input type=\"text\" id=\"iplocfilter5\" value=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40268, 27, false});
                @__w.Write(HttpUtility.HtmlAttributeEncode(Request["sharename"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40295, 244, true});
                @__w.Write("\"/></th>\r\n                    <th class=\"iprangelocationsPasswordHash\"></th>\r\n                    <th width=\"16\"></th>\r\n                    <th width=\"16\"></th>\r\n                </tr>\r\n            </thead>\r\n            <tbody>\r\n                ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40539, 108, false});
                // One row per IP location, skipping LocationID -1. The (int) cast unboxes the
                // column value, so the column must hold an int: another numeric type or DBNull
                // throws InvalidCastException.
                foreach (DataRow row in IPLocations.Rows)
                {
                    if ((int)row["LocationID"] != -1)
                    {
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40647, 58, true});
                        @__w.Write("\r\n                <tr>\r\n                    <td><img src=\"");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40705, 27, false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40732, 94, true});
                        @__w.Write("images/network.gif\" width=\"16\" height=\"16\" /></td>\r\n                    <td axis=\"IPLocation\">");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40826, 35, false});
                        @__w.Write(HttpUtility.HtmlEncode(row["IPLocation"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40861, 83, true});
                        @__w.Write("</td>\r\n                    <td axis=\"Realstart\" class=\"ipv4 required startip lock\">");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40944, 34, false});
                        @__w.Write(HttpUtility.HtmlEncode(row["Realstart"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 40978, 79, true});
                        @__w.Write("</td>\r\n                    <td axis=\"Realend\" class=\"ipv4 required endip lock\">");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41057, 32, false});
                        @__w.Write(HttpUtility.HtmlEncode(row["Realend"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41089, 63, true});
                        @__w.Write("</td>\r\n                    <td axis=\"PackageShare\"class=\"lock\">");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41152, 37, false});
                        @__w.Write(HttpUtility.HtmlEncode(row["PackageShare"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41189, 65, true});
                        @__w.Write("</td>\r\n                    <td axis=\"ShareUsername\" class=\"lock\">");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41254, 38, false});
                        @__w.Write(HttpUtility.HtmlEncode(row["ShareUsername"].ToString()));
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41292, 100, true});
                        @__w.Write("</td>\r\n                    <td class=\"lock iprangelocationsPasswordHash\" style=\"text-align: center\">");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41392, 118, false});
                        // The status cell shows online.png when SharePassword is empty. Otherwise
                        // it shows bugsmall.gif with a tooltip about mismatched hashes. The cell
                        // is visible only when hasherror is true.
                        if (row["SharePassword"].ToString() == "")
                        {
                            __PageInspector_EndRenderTracing(new object[] {@__w});
                            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41510, 10, true});
                            @__w.Write("<img src=\"");
                            __PageInspector_EndRenderTracing(new object[] {@__w});
                            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41520, 25, false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] {@__w});
                            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41545, 44, true});
                            @__w.Write("images/online.png\" style=\"margin: 0 auto;\"/>");
                            __PageInspector_EndRenderTracing(new object[] {@__w});
                            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41589, 150, false});
                        }
                        else
                        {
                            __PageInspector_EndRenderTracing(new object[] {@__w});
                            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41739, 10, true});
                            @__w.Write("<img src=\"");
                            __PageInspector_EndRenderTracing(new object[] {@__w});
                            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41749, 25, false});
                            @__w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] {@__w});
                            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41774, 108, true});
                            @__w.Write("images/bugsmall.gif\" style=\"margin: 0 auto;\" title=\"Packet share password and website hashes don't" +
                                    " match.\"/>");
                            __PageInspector_EndRenderTracing(new object[] {@__w});
                            __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41882, 7, false});
                        }
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 41889, 122, true});
                        // The edit link opens editIPLocation with this row's LocationID in the
                        // query, and its rel value, iprangelocations, names the table.
                        @__w.Write("</td>\r\n                    <td style=\"text-align: center;\" class=\"lock\"><a href=\"" + GARTATRO.General.PathPrefix() + "configuration/Assetgroups/AssetgroupsActions.aspx?action=editIPLocation&amp;LocationID=" + row["LocationID"] + "\" class=\"editLocation AddForm\" rel=\"iprangelocations\" title=\"Edit IP range location\"><img alt=\"\" src=\"");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 42011, 25, false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 42036, 200, true});
                        @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td style=\"text-align: center;\"><a href=\"#\" class=\"deliplocation\" rel=\"deliplocation\" class=\"table-action-deletelink\"><img src=\"");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 42236, 27, false});
                        @__w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 42263, 77, true});
                        @__w.Write("images/delete16.png\" /></a></td>\r\n                </tr>\r\n                    ");
                        __PageInspector_EndRenderTracing(new object[] {@__w});
                        __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 42340, 25, false});
                    }
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 42365, 72, true});
                // After the data rows comes one dummy row with empty cells apart from the icon and
                // a delete link. It is written even when IPLocations has no rows.
                @__w.Write("\r\n                <tr class=\"dummy\">\r\n                    <td><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 42437, 26, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 42463, 676, true});
                @__w.Write("images/network.gif\" width=\"16\" height=\"16\" /></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td class=\"iprangelocationsPasswordHash\"></td>\r\n                    <td></td>\r\n                    <td><a href=\"#\" class=\"deliplocation\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 43139, 26, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 43165, 155, true});
                @__w.Write("images/delete16.png\" /></a></td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        <input type=\"hidden\" id=\"iplocationscount\" value=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 43320, 10, false});
                // count comes from the base class and is written into the hidden iplocationscount
                // input. Nothing here derives it from the rows written above.
                @__w.Write(count);
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 43330, 17, true});
                @__w.Write("\"/>\r\n    </div>\r\n");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 43347, 81, false});
            }
            else if (Request["action"] == "importipranges" && !IsPostBack)
            {
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 43428, 143, true});
                // Import popup. The script repoints importForm's action at the PathPrefix-based
                // importiplocation URL when the document is ready.
                @__w.Write("\r\n    \r\n        <script type=\"text/javascript\">\r\n            $(document).ready(function () {\r\n                $(\"#importForm\").attr(\"action\", \"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 43571, 26, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 43597, 853, true});
                // When the hidden upload_target iframe finishes loading, which is when the upload
                // response arrives, the script reloads the location list into
                // #iprangelocations_wrapper.
                @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=importiplocation\");\r\n                $(\"#upload_target\").on(\"load\", function () { $(\"#iprangelocations_wrapper\").load(\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 44450, 27, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 44477, 836, true});
                @__w.Write("configuration/Assetgroups/AssetgroupsActions.aspx?action=loadiplocations\"); });\r\n            });\r\n        </script>\r\n    ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                // Controls[3] is importForm, the fourth child added in __BuildControlTree.
                parameterContainer.Controls[3].RenderControl(@__w);
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 45930, 15, true});
                @__w.Write("   \r\n    \r\n    ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 45945, 98, false});
            }
            else if (Request["action"] == "loadimportrangesADScreen" && !IsPostBack)
            {
                // Range picker screen for importiplocationAD. The script sets ImportRangesAD's
                // action to the PathPrefix-based URL and defines adRangesUrl for the
                // loadimportrangesAD action.
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 46043, 137, true});
                @__w.Write("\r\n   \r\n     <script type=\"text/javascript\">\r\n     \r\n     $(document).ready(function () {\r\n\r\n        $(\"#ImportRangesAD\").attr(\"action\", \"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 46180, 27, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 46207, 2472, true});
                @__w.Write("configuration/AssetGroups/AssetgroupsActions.aspx?action=importiplocationAD\");\r\n        var adRangesUrl = \"");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 48679, 27, false});
                @__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 48706, 87, true});
                @__w.Write("configuration/AssetGroups/AssetgroupsActions.aspx?action=loadimportrangesAD&servername=");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 48793, 27, false});
                // servername is taken from the request and HTML-encoded before it is placed in the
                // URL inside the script literal.
                @__w.Write(HttpUtility.HtmlEncode(Request["servername"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 48820, 4172, true});
                @__w.Write("\";\r\n     });\r\n     </script>\r\n     ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                // Controls[4] is ImportRangesAD, the last child added in __BuildControlTree.
                parameterContainer.Controls[4].RenderControl(@__w);
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 54038, 13, true});
                @__w.Write("\r\n       \r\n  ");
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/configuration/Assetgroups/AssetgroupsActions.aspx", 54051, 5, false});
            }
            // Closes the last open tracing segment, whichever branch ran, and also when no branch
            // matched.
            __PageInspector_EndRenderTracing(new object[] {@__w});
        }
        
        /// <summary>
        /// Called by the page framework before the request lifecycle events. It runs the base setup
        /// first, then builds the control tree, so the five forms exist before any event, and then
        /// registers the file dependencies the constructor stored.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Passing the page itself as the container adds the forms directly to the page's
            // Controls. The render method relies on this when it indexes
            // parameterContainer.Controls.
            this.@__BuildControlTree(this);
            // Uses the static list built by the first constructor run. Each instance registers the
            // same two files.
            this.AddWrappedFileDependencies(global::ASP.configuration_assetgroups_assetgroupsactions_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed constant for this page type. Nothing is computed at runtime.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1991590022;
        }
        
        /// <summary>
        /// Passes the request to the base page pipeline unchanged. The output comes from
        /// __Render__control1 when that pipeline renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        
        /// <summary>
        /// Resolved once when the type initializes, before any instance is constructed. It is null
        /// when the tracing type or method is missing, and the matching wrapper then does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// Cached lookup used by __PageInspector_BeginRenderTracing, with the same null-means-off
        /// rule.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Cached lookup used by __PageInspector_EndRenderTracing, with the same null-means-off
        /// rule.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.configuration_assetgroups_assetgroupsactions_aspx.__PageInspector_LoadHelper("EndRenderTracing");
    }
}
