/*
 * Builds and renders a popup configuration page whose output depends on the "action" request
 * value, and only on a first request that is not a postback. FrameworkInitialize calls
 * __BuildControlTree, which creates two forms and installs __Render__control1 as the page's render
 * delegate. Form1 holds six input controls and Form2 holds none. The page delegate sends no-cache
 * headers and then renders Form1 for "adduseraction" or Form2 for "actallowedadminadd", and in a
 * separate check renders an HTML table of administrator rows for "getallowedadmins". Each form's
 * own render delegate picks its children by index, so the child order set in the builders must
 * match those indexes, and all output is reported to trace helpers that are found by reflection
 * and skipped when absent.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;

using System.IO;

namespace ASP
{
    /// <summary>
    /// The class derives from Configuration_UserPages_UserpagesActions and inherits from it the
    /// control fields it assigns (Description, aAction, Form1 and the rest) and the DsAdmins and
    /// count members it reads, since none of them is declared here. IRequiresSessionState gives
    /// each request read-write access to session state.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class configuration_userpages_userpagesactions_aspx : Configuration_UserPages_UserpagesActions, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        /// <summary>
        /// Guards the one-time setup in the constructor. Once it is true, later instances skip
        /// rebuilding the dependency list and reuse the stored object.
        /// </summary>
        private static bool __initialized;

        private static object __stringResource;

        /// <summary>
        /// Holds the wrapped form of the two dependency paths. FrameworkInitialize passes it to
        /// AddWrappedFileDependencies on every instance, so it has to be set before
        /// FrameworkInitialize runs, and the constructor sees to that.
        /// </summary>
        private static object __fileDependencies;

        [System.Diagnostics.DebuggerNonUserCode]
        public configuration_userpages_userpagesactions_aspx() {
            // The app-relative path is an instance property, so it is set on every construction,
            // unlike the static dependency list below.
            AppRelativeVirtualPath = "~/configuration/UserPages/UserpagesActions.aspx";
            if (!__initialized) {
                // Both the markup file and its code file are listed, so a change to either makes
                // ASP.NET treat the built page as out of date.
                string[] dependencies = new string[2];
                dependencies[0] = "~/configuration/UserPages/UserpagesActions.aspx";
                dependencies[1] = "~/configuration/UserPages/UserpagesActions.aspx.cs";
                __fileDependencies = GetWrappedFileDependencies(dependencies);
                __initialized = true;
            }
            // ScriptTimeout is counted in seconds, so 30000000 lets a request run for roughly 347
            // days (30000000 / 86400) before ASP.NET aborts it.
            Server.ScriptTimeout = 30000000;
        }

/// <summary>
/// Builds the Description text box, which becomes child 0 of Form1. The skin is applied before the
/// explicit CssClass, ID and width style, so those later assignments override anything the skin
/// sets for the same properties. The new control is then reported to the trace helper.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private System.Web.UI.WebControls.TextBox __BuildControlDescription() {
    
    System.Web.UI.WebControls.TextBox @__ctrl;
    @__ctrl = new System.Web.UI.WebControls.TextBox();
    
// Storing the control in the inherited field means code that reads Description gets the same
// instance that is added to Form1.
Description =  @__ctrl;
 @__ctrl.ApplyStyleSheetSkin(Page); 
 @__ctrl.CssClass = "required"; 
 @__ctrl.ID = "Description"; 
    ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", @"width:240px;");
    __PageInspector_SetTraceData(new object[] { @__ctrl, null, 701, 100, false });
    return @__ctrl;
}

        /// <summary>
        /// Finds a public static method on the trace helper type by name. Type.GetType is called
        /// with throwOnError set to false, so it returns null instead of throwing when the assembly
        /// can't be loaded, and this method then returns null. GetMethod likewise returns null for
        /// a name that doesn't exist. A null result is what turns the matching __PageInspector_*
        /// wrapper below into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // locate the helper type at Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers
            Type helperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", /*throwOnError*/ false, /*ignoreCase*/ false);
            if (helperType != null) {
                // locate the method by name
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Calls SetTraceData only when the lookup succeeded. The null check lets the page render
        /// normally where the helper assembly isn't present. Invoke gets a null target because the
        /// helper method is static.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters) {
            if (__PageInspector_SetTraceDataMethod != null) {
                // invoke helper method to report location mapping
                __PageInspector_SetTraceDataMethod.Invoke(/* obj (static member, so null) */ null, parameters);
            }
        }

        /// <summary>
        /// Opens a traced span on the writer when BeginRenderTracing was found. Nothing the page
        /// writes depends on this call.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                // invoke helper method to report location mapping
                __PageInspector_BeginRenderTracingMethod.Invoke(/* obj (static member, so null) */ null, parameters);
            }
        }

        /// <summary>
        /// Closes a traced span when EndRenderTracing was found. Like the other wrappers it does
        /// nothing when the lookup returned null.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                // invoke helper method to report location mapping
                __PageInspector_EndRenderTracingMethod.Invoke(/* obj (static member, so null) */ null, parameters);
            }
        }

        /// <summary>
        /// Static initializers run once, when the type is first used. The three reflection lookups
        /// therefore happen once per AppDomain, and every instance shares their results, null or
        /// not.
        /// </summary>
        private static  System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");

        private static  System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");

        private static  System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

/// <summary>
/// Builds the aAction text box in the same way as Description. It becomes child 1 of Form1 and is
/// rendered after the "Action:" label.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private System.Web.UI.WebControls.TextBox __BuildControlaAction() {
    
    System.Web.UI.WebControls.TextBox @__ctrl;
    @__ctrl = new System.Web.UI.WebControls.TextBox();
    
aAction =  @__ctrl;
 @__ctrl.ApplyStyleSheetSkin(Page); 
 @__ctrl.CssClass = "required"; 
 @__ctrl.ID = "aAction"; 
    ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", @"width:240px;");
    __PageInspector_SetTraceData(new object[] { @__ctrl, null, 882, 96, false });
    return @__ctrl;
}

/// <summary>
/// Builds the Sortorder box with two class tokens, a narrower 60px width and a preset Text of
/// "1000", so the field is already filled when first shown. It is child 2 of Form1, but it renders
/// after the icon select, not straight after aAction.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private System.Web.UI.WebControls.TextBox __BuildControlSortorder() {
    
    System.Web.UI.WebControls.TextBox @__ctrl;
    @__ctrl = new System.Web.UI.WebControls.TextBox();
    
Sortorder =  @__ctrl;
 @__ctrl.ApplyStyleSheetSkin(Page); 
 @__ctrl.CssClass = "required digits"; 
 @__ctrl.ID = "Sortorder"; 
 @__ctrl.Text = "1000"; 
    ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", @"width:60px;");
    __PageInspector_SetTraceData(new object[] { @__ctrl, null, 1649, 116, false });
    return @__ctrl;
}

/// <summary>
/// Builds the Enabled check box with Checked set to true, so it starts ticked. It is child 3 of
/// Form1.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private System.Web.UI.WebControls.CheckBox __BuildControlEnabled() {
    
    System.Web.UI.WebControls.CheckBox @__ctrl;
    @__ctrl = new System.Web.UI.WebControls.CheckBox();
    
Enabled =  @__ctrl;
 @__ctrl.ApplyStyleSheetSkin(Page); 
 @__ctrl.ID = "Enabled"; 
 @__ctrl.Text = "Enabled"; 
 @__ctrl.Checked = true; 
    __PageInspector_SetTraceData(new object[] { @__ctrl, null, 1801, 73, false });
    return @__ctrl;
}

/// <summary>
/// Builds the Confirmation check box. Checked is never set and CheckBox defaults to false, so it
/// starts unticked. It is child 4 of Form1.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private System.Web.UI.WebControls.CheckBox __BuildControlConfirmation() {
    
    System.Web.UI.WebControls.CheckBox @__ctrl;
    @__ctrl = new System.Web.UI.WebControls.CheckBox();
    
Confirmation =  @__ctrl;
 @__ctrl.ApplyStyleSheetSkin(Page); 
 @__ctrl.ID = "Confirmation"; 
 @__ctrl.Text = "Ask for confirmation"; 
    __PageInspector_SetTraceData(new object[] { @__ctrl, null, 1913, 76, false });
    return @__ctrl;
}

/// <summary>
/// Builds the Advanced check box, which also starts unticked. It is child 5 of Form1 and the last
/// control __RenderForm1 renders.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private System.Web.UI.WebControls.CheckBox __BuildControlAdvanced() {
    
    System.Web.UI.WebControls.CheckBox @__ctrl;
    @__ctrl = new System.Web.UI.WebControls.CheckBox();
    
Advanced =  @__ctrl;
 @__ctrl.ApplyStyleSheetSkin(Page); 
 @__ctrl.ID = "Advanced"; 
 @__ctrl.Text = "Advanced action"; 
    __PageInspector_SetTraceData(new object[] { @__ctrl, null, 2028, 67, false });
    return @__ctrl;
}

/// <summary>
/// The order of the AddParsedSubObject calls fixes the Controls indexes 0 to 5 that __RenderForm1
/// uses. Reordering or inserting a control here shifts those indexes, and the wrong control would
/// then render after each label. SetRenderMethodDelegate hands the form's inner content to
/// __RenderForm1, so the labels and the icon select exist only there. Form1 itself becomes child 0
/// of the page.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm1() {
    
    System.Web.UI.HtmlControls.HtmlForm @__ctrl;
    @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
    
Form1 =  @__ctrl;
 @__ctrl.ID = "Form1"; 
    ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", @"frmConfigPopup");
    System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
    @__parser.AddParsedSubObject(__BuildControlDescription());
    @__parser.AddParsedSubObject(__BuildControlaAction());
    @__parser.AddParsedSubObject(__BuildControlSortorder());
    @__parser.AddParsedSubObject(__BuildControlEnabled());
    @__parser.AddParsedSubObject(__BuildControlConfirmation());
    @__parser.AddParsedSubObject(__BuildControlAdvanced());
    ((System.Web.UI.HtmlControls.HtmlForm)@__ctrl).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm1));
    __PageInspector_SetTraceData(new object[] { @__ctrl, null, 580, 55, false });
    return @__ctrl;
}

/// <summary>
/// Writes Form1's inner markup, alternating literal labels with the form's child controls. Between
/// Action and Sort order it builds an Icon select from files on disk rather than from a server
/// control, so its chosen value is posted only under the plain field name "Icon".
/// </summary>
private void __RenderForm1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 635, 66, true });
    __w.Write("\r\n    \r\n    <label style=\"width:80px;\">Description: </label>\r\n    ");
    __PageInspector_EndRenderTracing(new object[] { __w });
 parameterContainer.Controls[0].RenderControl(__w);
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 801, 81, true });
    __w.Write("\r\n    <br class=\"clear\" />\r\n    <label style=\"width:80px;\">Action: </label>\r\n    ");
    __PageInspector_EndRenderTracing(new object[] { __w });
 parameterContainer.Controls[1].RenderControl(__w);
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 978, 147, true });
    __w.Write("\r\n    <br class=\"clear\" />\r\n\r\n    <label style=\"width:80px;\">Icon: </label>\r\n    \r\n    <select title=\"Icon\" name=\"Icon\" style=\"width:240px;\">\r\n    ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1125, 207, false });
 // Server.MapPath turns ~/actions into a physical folder. When that folder doesn't exist an empty
 // array is used instead of calling GetFiles, so the select is written with no options.
 DirectoryInfo dir = new DirectoryInfo(Server.MapPath("~/actions")); FileInfo[] files = dir.Exists ? dir.GetFiles() : new FileInfo[0]; foreach (FileInfo f in files) { 
    // The C# string comparison is ordinal and case-sensitive, so only a file named exactly
    // "Thumbs.db" is skipped. A file named "thumbs.db" would still be listed as an option.
    if (f.Name != "Thumbs.db")        {
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1332, 27, true });
    __w.Write("\r\n\r\n        <option value=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1359, 15, false });
    // The file name is HTML-encoded both in the value attribute and in the option text. For
    // example, "a&b.gif" is written as a&amp;b.gif, and the browser decodes it back to a&b.gif
    // when it displays and posts it.
    __w.Write(System.Web.HttpUtility.HtmlEncode(f.Name));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1374, 2, true });
    __w.Write("\" ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1376, 34, false });
                       // Only a file named exactly "action.gif" gets the selected attribute. If no
                       // file has that name, no option is marked and the browser shows the first
                       // option as chosen.
                       if (f.Name == "action.gif") {
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1410, 21, true });
    __w.Write(" selected=\"selected\" ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1431, 7, false });
                                                                }
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1438, 2, true });
    __w.Write(" >");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1440, 15, false });
    __w.Write(System.Web.HttpUtility.HtmlEncode(f.Name));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1455, 15, true });
    __w.Write("</option>\r\n    ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1470, 8, false });
        }        }
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1478, 171, true });
    __w.Write("\r\n\t                                \r\n\t                               \r\n    </select>\r\n\r\n    <br class=\"clear\" />\r\n    <label style=\"width:80px;\">Sort order: </label>\r\n    ");
    __PageInspector_EndRenderTracing(new object[] { __w });
 // Controls[2] is Sortorder, placed after the select has been closed.
 parameterContainer.Controls[2].RenderControl(__w);
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1765, 36, true });
    __w.Write("\r\n    <br class=\"clear\" />\r\n        ");
    __PageInspector_EndRenderTracing(new object[] { __w });
 // Controls[3], [4] and [5] are Enabled, Confirmation and Advanced, each written after a clearing
 // line break.
 parameterContainer.Controls[3].RenderControl(__w);
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1874, 39, true });
    __w.Write("\r\n        <br class=\"clear\"/>\r\n        ");
    __PageInspector_EndRenderTracing(new object[] { __w });
 parameterContainer.Controls[4].RenderControl(__w);
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 1989, 39, true });
    __w.Write("\r\n        <br class=\"clear\"/>\r\n        ");
    __PageInspector_EndRenderTracing(new object[] { __w });
 parameterContainer.Controls[5].RenderControl(__w);
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 2095, 365, true });
    // The chksm field is plain markup, not a control in the tree, so no server-side field on this
    // page refers to it.
    __w.Write("\r\n        <br class=\"clear\"/>\r\n        <input type=\"hidden\" name=\"chksm\" id=\"chksm\" value=\"\"/>\r\n");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 2460, 7, false });
}

/// <summary>
/// Form2 gets no child controls. All of its content is written by __RenderForm2. It becomes child 1
/// of the page.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private System.Web.UI.HtmlControls.HtmlForm __BuildControlForm2() {
    
    System.Web.UI.HtmlControls.HtmlForm @__ctrl;
    @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
    
Form2 =  @__ctrl;
 @__ctrl.ID = "Form2"; 
    ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", @"frmConfigPopup");
    ((System.Web.UI.HtmlControls.HtmlForm)@__ctrl).SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm2));
    __PageInspector_SetTraceData(new object[] { @__ctrl, null, 2554, 55, false });
    return @__ctrl;
}

/// <summary>
/// Writes Domain and AdminName input fields. They are filled from one row when a non-zero id is
/// supplied and left blank otherwise.
/// </summary>
private void __RenderForm2(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 2609, 10, true });
    __w.Write("\r\n        ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 2619, 176, false });
 // A missing id becomes "0" through ??, and "0" skips the query in favour of an empty DataTable,
 // so add mode shows blank fields. Any other id string, for example "12", is passed as the @ID
 // parameter rather than joined into the SQL text, and the result is used as a DataTable.
 DataTable dt = (Request["id"] ?? "0") != "0" ? GARTATRO.DB.ExecuteDataset("SELECT * FROM tsysadmins WHERE ID = @ID", new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@ID", Request["id"]) }) : new DataTable(); 
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 2795, 276, true });
    __w.Write("\r\n        <input type=\"hidden\" name=\"chksm\" id=\"chksm\" value=\"\"/>\r\n        <table>\r\n            <tbody>\r\n                <tr>\r\n                    <td>Domain/Computer:</td>\r\n                    <td><input type=\"text\" class=\"required\" name=\"Domain\" id=\"Domain\" value=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3071, 58, false });
                                                                      // Only Rows[0] is read. When the query returns no
                                                                      // rows, for example for an id with no match,
                                                                      // Rows.Count is 0 and an empty string is encoded, so
                                                                      // the field is blank just as in add mode.
                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows.Count > 0 ? dt.Rows[0]["Domain"] : ""));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3129, 281, true });
    __w.Write("\"/></td>\r\n                </tr>\r\n                <tr>\r\n                    <td>Name:</td>\r\n                    <td><input type=\"text\" class=\"required\" name=\"AdminName\" id=\"AdminName\" value=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3410, 61, false });
                                                                      // AdminName follows the same rule as Domain: the
                                                                      // first row's value when there is one, an empty
                                                                      // value otherwise.
                                                                      __w.Write(System.Web.HttpUtility.HtmlEncode(dt.Rows.Count > 0 ? dt.Rows[0]["AdminName"] : ""));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3471, 107, true });
    __w.Write("\"/></td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        <br class=\"clear\" />\r\n    ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3578, 7, false });
}

/// <summary>
/// Sets page-level options before any child exists. The response is encoded as utf-8, view state is
/// switched off so there is no __VIEWSTATE round trip, and event validation is off so posted values
/// aren't checked against what was rendered. InitializeCulture runs before the forms are built.
/// Form1 is added before Form2, which gives them the page Controls indexes 0 and 1 that
/// __Render__control1 relies on.
/// </summary>
[System.Diagnostics.DebuggerNonUserCode]
private void __BuildControlTree(configuration_userpages_userpagesactions_aspx __ctrl) {
    
__ctrl.ResponseEncoding = "utf-8";
__ctrl.EnableViewState = false;
__ctrl.EnableEventValidation = false;
    this.InitializeCulture();
    System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
    @__parser.AddParsedSubObject(__BuildControlForm1());
    @__parser.AddParsedSubObject(__BuildControlForm2());
    __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
}

/// <summary>
/// Because this delegate replaces the page's own child rendering, a form it doesn't render
/// explicitly produces no output at all. On a postback none of the branches match, so only the
/// headers below take effect.
/// </summary>
private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 391, 187, false });
Response.CacheControl = "no-cache"; 
Response.AddHeader("Pragma", "no-cache");
Response.Expires = -1;

    // "adduseraction" and "actallowedadminadd" are chained with else-if, so at most one form
    // renders. The comparison is case-sensitive, so "AddUserAction" matches neither.
    if (!IsPostBack && Request["action"] == "adduseraction")    {
    __PageInspector_EndRenderTracing(new object[] { __w });
 parameterContainer.Controls[0].RenderControl(__w);
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 2467, 2, true });
    __w.Write("\r\n");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 2469, 75, false });
 } else if (!IsPostBack && Request["action"] == "actallowedadminadd")    {
    __PageInspector_EndRenderTracing(new object[] { __w });
 parameterContainer.Controls[1].RenderControl(__w);
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3585, 2, true });
    __w.Write("\r\n");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3587, 75, false });
 } 
      // This check is not chained to the two above. Request["action"] yields a single string, so
      // in practice at most one of the three branches runs for any request.
      if (!IsPostBack && Request["action"] == "getallowedadmins")    {
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3662, 120, true });
    __w.Write("\r\n    <table class=\"configtable\" id=\"tblallowedadmins\">\r\n        <thead>\r\n            <tr style=\"background-image: url('");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3782, 26, false });
                                              __w.Write(GARTATRO.General.PathPrefix());
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3808, 166, true });
    __w.Write("images/topbar.png\');\">\r\n                <th class=\"lock\"></th>\r\n                <th class=\"dummy\"></th>\r\n                <th style=\"cursor: pointer\" class=\"adminsort ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 3974, 34, false });
                                                                              // When sort is "2", the Domain header gets
                                                                              // "sorting_" plus the encoded order value. For
                                                                              // example, sort=2&order=asc produces
                                                                              // class="adminsort sorting_asc". If order is absent,
                                                                              // HtmlEncode returns null, nothing is written, and
                                                                              // the class ends in a bare "sorting_".
                                                                              if (Request["sort"] == "2") { 
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4008, 8, true });
    __w.Write("sorting_");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4016, 23, false });
                                                                                                                       __w.Write(System.Web.HttpUtility.HtmlEncode(Request["order"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4039, 7, false });
                                                                              }
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4046, 85, true });
    __w.Write("\">Domain/Computer</th>\r\n                <th style=\"cursor: pointer\" class=\"adminsort ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4131, 34, false });
                                                                              // A sort value of "3" marks the Name header in the
                                                                              // same way. Any other value leaves both headers with
                                                                              // only the adminsort class.
                                                                              if (Request["sort"] == "3") { 
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4165, 8, true });
    __w.Write("sorting_");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4173, 23, false });
                                                                                                                       __w.Write(System.Web.HttpUtility.HtmlEncode(Request["order"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4196, 7, false });
                                                                              }
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4203, 306, true });
    __w.Write("\">Name</th>\r\n                <th width=\"16\"></th>\r\n                <th width=\"16\"></th>\r\n            </tr>\r\n            <tr>\r\n                <th class=\"lock\"></th>\r\n                <th class=\"dummy\"></th>\r\n                <th><input type=\"text\" class=\"filtercol\" id=\"domfilter\" value=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4509, 19, false });
                                                                              // The dom and name request values are echoed,
                                                                              // encoded, into the two filter inputs so they show
                                                                              // the text that was sent.
                                                                              __w.Write(System.Web.HttpUtility.HtmlEncode(Request["dom"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4528, 89, true });
    __w.Write("\"></th>\r\n                <th><input type=\"text\" class=\"filtercol\" id=\"namefilter\" value=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4617, 20, false });
                                                                       __w.Write(System.Web.HttpUtility.HtmlEncode(Request["name"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4637, 151, true });
    __w.Write("\"></th>\r\n                <th width=\"16\"></th>\r\n                <th width=\"16\"></th>\r\n            </tr>\r\n        </thead>\r\n        <tbody>\r\n            ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4788, 58, false });
 // Iterates the inherited DsAdmins table in its stored order. In this method, sort, order, dom and
 // name affect only header classes and input values, not which rows are written or in what order.
 foreach (DataRow dr in DsAdmins.Rows) { 
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4846, 97, true });
    __w.Write("\r\n                <tr>\r\n                    <td class=\"lock\">\r\n                        <img src=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4943, 26, false });
                                              __w.Write(GARTATRO.General.PathPrefix());
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 4969, 140, true });
    __w.Write("images/administrator.png\" alt=\"\" width=\"16\" height=\"16\" />\r\n                    </td>\r\n                    <td axis=\"ID\" class=\"dummy lock\">");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5109, 14, false });
                                     // The row ID is written three times: in the cell marked
                                     // axis="ID", and in the rel attribute of both the edit link
                                     // and the delete link.
                                     __w.Write(System.Web.HttpUtility.HtmlEncode(dr["ID"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5123, 58, true });
    __w.Write("</td>\r\n                    <td axis=\"Domain\" class=\"lock\">");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5181, 18, false });
                                           __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Domain"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5199, 61, true });
    __w.Write("</td>\r\n                    <td axis=\"AdminName\" class=\"lock\">");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5260, 21, false });
                                                 __w.Write(System.Web.HttpUtility.HtmlEncode(dr["AdminName"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5281, 116, true });
    __w.Write("</td>\r\n                    <td class=\"lock secondlast\">\r\n                        <a href=\"#\" class=\"editadmin\" rel=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5397, 15, false });
                                                   __w.Write(System.Web.HttpUtility.HtmlEncode(dr["ID"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5412, 47, true });
    __w.Write("\" title=\"Edit adminisitrator\"><img alt=\"\" src=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5459, 25, false });
                                                                                          __w.Write(GARTATRO.General.PathPrefix());
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5484, 173, true });
    __w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a>\r\n                    </td>\r\n                    <td style=\"text-align: center;\" class=\"lock\">\r\n                        <a rel=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5657, 15, false });
                                  __w.Write(System.Web.HttpUtility.HtmlEncode(dr["ID"]));
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5672, 38, true });
    __w.Write("\" class=\"deladmin\" href=\"#\"><img src=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5710, 25, false });
                                                                                                                 __w.Write(GARTATRO.General.PathPrefix());
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5735, 113, true });
    __w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a>\r\n                    </td>\r\n                </tr>\r\n            ");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5848, 7, false });
         } 
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5855, 83, true });
    __w.Write("\r\n        </tbody>\r\n    </table>\r\n    <input type=\"hidden\" id=\"adminscount\" value=\"");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5938, 12, false });
                                                // The hidden adminscount field takes its value from
                                                // the inherited count member, not from
                                                // DsAdmins.Rows.Count.
                                                __w.Write(count);
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5950, 5, true });
    __w.Write("\"/>\r\n");
    __PageInspector_EndRenderTracing(new object[] { __w });
    __PageInspector_BeginRenderTracing(new object[] { __w, "/configuration/UserPages/UserpagesActions.aspx", 5955, 6, false });
}
    __PageInspector_EndRenderTracing(new object[] { __w });
}

        /// <summary>
        /// The order matters. The base setup runs first, then the control tree is built, then the
        /// file dependencies are registered, and last ValidateInput turns on request validation.
        /// After that, reads of Form, QueryString and Cookies, such as Request["action"], throw
        /// HttpRequestValidationException when they contain markup-like input.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            __BuildControlTree(this);
            AddWrappedFileDependencies(__fileDependencies);
            Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        public override int GetTypeHashCode() {
            return 245143131;
        }

        /// <summary>
        /// Only forwards to the base class, which runs the page lifecycle, including
        /// FrameworkInitialize and the render delegates above.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
