/*
 * Renders an HTML fragment for one asset group, made of three tables: assets in the group
 * (`result`), assets in other groups (`excluded`) and assets in no group (`freeAssets`). The three
 * tables, the `grouptitle` field and `InitializeCulture` all come from the base page.
 * `FrameworkInitialize` calls `__BuildControlTree`, which sets page options, adds the `h3` title
 * control and installs `__Render__control1` as the render delegate. Each table is written the same
 * way: a header row of column titles, a second header row of select-all and filter inputs, then
 * one body row per data row with a checkbox and formatted cells. Every chunk of output is wrapped
 * in optional trace calls that do nothing when the trace helper type cannot be loaded.
 */
namespace ASP
{
    using System;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    /// <summary>
    /// configuration_assetgroups_getgroupcurrent_aspx
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_assetgroups_getgroupcurrent_aspx : global::configuration_Assetgroups_GetGroupCurrent, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        #region Initialization 
        
        /// <summary>
        /// Static per type, so the file-dependency list below is built only by the first instance
        /// and reused by all later requests.
        /// </summary>
        private static bool __initialized;
        private static object __stringResource;
        /// <summary>
        /// Holds the wrapped dependency list from the first construction; `FrameworkInitialize`
        /// attaches it to every instance, so it must be set before that runs.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path on every instance, but fills the shared dependency list
        /// only on the first construction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public configuration_assetgroups_getgroupcurrent_aspx() {
            // Fixed app-relative path of the markup file; the dependency list below names the same
            // file.
            this.AppRelativeVirtualPath = "~/configuration/Assetgroups/GetGroupCurrent.aspx";
            // Only the first instance gets past this check; `__initialized` is never reset, so
            // later instances reuse the stored list.
            if ((global::ASP.configuration_assetgroups_getgroupcurrent_aspx.__initialized == false)) {
                // Lists the markup file and its code-behind file as the dependencies of this page,
                // in wrapped form for `AddWrappedFileDependencies`.
                global::ASP.configuration_assetgroups_getgroupcurrent_aspx.__fileDependencies = this.GetWrappedFileDependencies(new string[] {
                        "~/configuration/Assetgroups/GetGroupCurrent.aspx",
                        "~/configuration/Assetgroups/GetGroupCurrent.aspx.cs"});
                // Set only after `__fileDependencies` is assigned, so a later instance never sees
                // the flag without the list.
                global::ASP.configuration_assetgroups_getgroupcurrent_aspx.__initialized = true;
            }
            // `Server.ScriptTimeout` is in seconds, so 30,000,000 s is about 347 days (30,000,000
            // / 86,400 ≈ 347.2), which in effect removes the request time limit for this page.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #region Trace Event Handler Helpers 
        /// <summary>
        /// Looks up a static method by name on the trace helper type; returns null when the type or
        /// the method is absent, and every trace wrapper below then becomes a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // `throwOnError: false` makes `Type.GetType` return null instead of throwing when the
            // assembly cannot be loaded, so the page still runs without it.
            System.Type type = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", throwOnError: false, ignoreCase: false);
            // When the type loaded, `GetMethod` still returns null if no public method has that
            // name, giving the same no-op path.
            if (type != null) {
                return type.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Resolved once, when the type's static fields are first set up; a null result stays null
        /// for the life of the app domain.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        /// <summary>
        /// Forwards its arguments unchanged to the helper; the target is null because the helper is
        /// static.
        /// </summary>
        private void __PageInspector_SetTraceData(params object[] parameters) {
            // This null check is what keeps the page working when the helper could not be loaded.
            if (__PageInspector_SetTraceDataMethod != null) {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Resolved once like `SetTraceData`; each output chunk in the render method is bracketed
        /// by a begin call and an end call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        /// <summary>
        /// Receives the writer, the page path, two numbers and a flag, and passes them through
        /// untouched; the numbers are not read anywhere in this class.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params object[] parameters) {
            if (__PageInspector_BeginRenderTracingMethod != null) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Paired with `BeginRenderTracing`; both are resolved independently, so each may be null
        /// on its own.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        /// <summary>
        /// Closes the trace bracket for the chunk just written; does nothing when the method was
        /// not found.
        /// </summary>
        private void __PageInspector_EndRenderTracing(params object[] parameters) {
            if (__PageInspector_EndRenderTracingMethod != null) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        #endregion
        #endregion 
        
        /// <summary>
        /// Builds the `h3` heading with id `grouptitle`, stores it in the `grouptitle` field so
        /// base-page code can set its content, and returns it to `__BuildControlTree`.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControlgrouptitle() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

            // The tag name passed here is the element that `HtmlGenericControl` renders, so the
            // heading comes out as `<h3 id="grouptitle">`.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("h3");

            #line default
            #line hidden
            // Assigned before the ID is set; the field and the returned value are the same
            // instance.
            this.grouptitle = @__ctrl;

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

            // The ID is the client id of the heading, and base-page code can also find the control
            // by it.
            @__ctrl.ID = "grouptitle";

            #line default
            #line hidden
            // Passes the control and fixed position numbers to the optional tracer; nothing
            // happens when it is unavailable.
            this.__PageInspector_SetTraceData(@__ctrl, null, 6462, 40, false);
            return @__ctrl;
        }
        
        /// <summary>
        /// Configures the page, adds the title control as its only parsed child, then hands
        /// rendering to `__Render__control1`. The child must be added before rendering, because the
        /// render method reads it back as `Controls[0]`.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlTree(configuration_assetgroups_getgroupcurrent_aspx @__ctrl) {


#line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

	// Encodes the response as UTF-8, so column names and values with non-ASCII characters reach
	// the client unchanged.
	@__ctrl.ResponseEncoding="utf-8";

#line default
#line hidden

#line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

	// View state is off, so nothing from the control tree is round-tripped in a hidden field; the
	// fragment carries its state in the plain hidden inputs it writes.
	@__ctrl.EnableViewState=false;

#line default
#line hidden

#line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

	// Event validation is off, so posted values are not checked against the controls rendered
	// here.
	@__ctrl.EnableEventValidation=false;

#line default
#line hidden

#line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

// Lets the base page set the thread culture before rendering; this affects culture-dependent
// formatting such as the `DateTime` text below.
this.InitializeCulture();

#line default
#line hidden

#line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

													
	// Local that receives the built heading; it shadows the field only inside this method.
	System.Web.UI.HtmlControls.HtmlGenericControl grouptitle;

#line default
#line hidden
            // The page is used through `IParserAccessor` so the heading is added the same way as
            // any parsed child control.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));

#line 7846 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

// Calling the builder also sets `this.grouptitle`, so the field and this local refer to the same
// control.
grouptitle = __BuildControlgrouptitle();

#line default
#line hidden
            // Makes the heading the page's first and only child control, which is the index
            // `__Render__control1` relies on.
            @__parser.AddParsedSubObject(grouptitle);

#line 31533 "~/configuration/Assetgroups/GetGroupCurrent.aspx"

		// Replaces normal child rendering with `__Render__control1`; the heading is then output
		// only where that method calls `RenderControl` on it.
		__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
	
#line default
#line hidden
        }
        
        /// <summary>
        /// Writes the whole fragment: two hidden inputs, the group heading, then three tables, one
        /// each for `result`, `excluded` and `freeAssets`. All three use the same header and cell
        /// logic and differ only in ids, checkbox classes and a few encoding details.
        /// `parameterContainer` is the page itself, so `Controls[0]` is the heading.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 313 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 313, 352, true);
            // Opens the outer `groupcurrent` div and the `free` hidden input; its value attribute
            // is finished by the next write.
            __w.Write("<div id=\"groupcurrent\">\r\n    <input type=\"hidden\" id=\"free\" value=\"");
            this.__PageInspector_EndRenderTracing(__w);

            #line 352 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 665, 22, false);
            // `Request["free"]` searches query string, form, cookies and server variables in that
            // order; HTML-encoding keeps quotes in the value from closing the attribute, and an
            // absent key leaves the value empty.
            __w.Write(HttpUtility.HtmlEncode(Request["free"]));
            this.__PageInspector_EndRenderTracing(__w);

            #line 374 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 687, 4869, true);
            __w.Write("\" />\r\n    <input type=\"hidden\" id=\"groupid\" value=\"");
            this.__PageInspector_EndRenderTracing(__w);

            #line 5044 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 5556, 21, false);
            // Echoes the `GID` request value into the `groupid` hidden input, HTML-encoded like
            // `free`.
            __w.Write(HttpUtility.HtmlEncode(Request["GID"]));
            this.__PageInspector_EndRenderTracing(__w);

            #line 5064 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 5577, 885, true);
            __w.Write("\" />\r\n    <div class=\"groupheader\">");
            this.__PageInspector_EndRenderTracing(__w);
// Renders the `grouptitle` heading inside the `groupheader` div; index 0 is valid only because
// `__BuildControlTree` added exactly this one child.
parameterContainer.Controls[0].RenderControl(__w);

#line 9480 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 6502, 269, true);
            // Starts the in-group table; its first header row holds the column titles.
            __w.Write("</div>\r\n    <div id=\"ingroup\">\r\n        <table id=\"grouptable\" class=\"tablelayout\">\r\n            <thead>\r\n                <tr>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 9746 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 6771, 45, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
// When `result` has no `icon` column, a narrow blank header is added; when it has one, the icon
// column gets its own blank header inside the loop.
if(!result.Columns.Contains("icon")){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 9791 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 6816, 41, true);
            // Narrow padded blank header, written only in the no-icon case.
            __w.Write("<th width=\"10\" style=\"padding:2px;\"></th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 9820 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 6857, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }; 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 9827 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 6864, 61, true);
            // Blank header above the checkbox column that every body row starts with.
            __w.Write("\r\n                        <th></th>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 9888 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 6925, 124, false);

#line default
#line hidden
// One header cell per column, in table order; the `icon` column gets a blank header and the
// `AssetID` column gets none.
foreach(DataColumn dc in result.Columns){
        // Comparing `ToLower()` values matches `Icon`, `ICON` and so on; `AssetID` is matched the
        // same way in the else branch.
        if(dc.ColumnName.ToLower()=="icon"){

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 10012 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7049, 69, true);
            // Blank header over the icon cells, since an image column needs no title.
            __w.Write("\r\n                            <th></th>\r\n                            ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 10081 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7118, 160, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
        }else if(dc.ColumnName.ToLower()!="assetid"){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 10241 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7278, 4, true);
            // Title cell for every column that is neither `icon` nor `assetid`.
            __w.Write("<th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 10245 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7282, 85, false);

#line default
#line hidden
// Removes `Name`, then `name`, from the column name to make the title, for example `AssetName` →
// `Asset` and `Username` → `User`; `Domain` stays `Domain`. Both patterns are plain letters, so
// the regexes match them literally.
__w.Write(Regex.Replace(Regex.Replace(dc.ColumnName.ToString(), "Name", ""), "name", ""));

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 10367 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7367, 39, true);
            __w.Write("</th>\r\n                                ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 10406 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7406, 40, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }} 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 10446 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7446, 162, true);
            // Adds two trailing header cells, the last at 100% width so it takes up the leftover
            // space, and then opens the filter row.
            __w.Write("\r\n                        <th></th>\r\n                        <th width=\"100%\"></th>\r\n                    </tr>\r\n                    <tr>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 10608 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7608, 45, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
// Same icon check as the first header row, adding the narrow padded cell when `result` has no
// `icon` column.
if(!result.Columns.Contains("icon")){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 10653 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7653, 55, true);
            // Narrow blank cell with a small top margin, written only when there is no icon
            // column.
            __w.Write("<th width=\"10\" style=\"padding:2px;margin-top:2px\"></th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 10682 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7708, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }; 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 10689 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7715, 166, true);
            // Select-all checkbox for the in-group table, placed above the per-row
            // `removeCheckbox` inputs, followed by a blank cell.
            __w.Write("\r\n                        <th><input id=\"selectAllInGroup\" class=\"headerCheckbox\" type=\"checkbox\" /></th>\r\n                        <th></th>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 10855 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7881, 54, false);

#line default
#line hidden
// Writes one filter box per column from index 2 on, that is Count − 2 boxes; for columns
// `AssetID`, `icon`, `AssetName`, `Domain` (Count 4) that gives boxes at i = 2 and 3, one each
// under Asset and Domain.
for(int i=2;i<result.Columns.Count;i++){

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 10909 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 7935, 121, true);
            // Filter box with class `filtercol`; the other two tables use `filtercol2` and
            // `filtercol3` so each table's inputs can be picked out on their own.
            __w.Write("\r\n                            <th><input class=\"reportsearchfield filtercol\" type=\"text\"/></th>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 11030 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8056, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 } 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 11037 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8063, 226, true);
            // Closes the header and opens `grouptablebody`; when `result` has no rows the body
            // stays empty.
            __w.Write("\r\n                        <th></th>\r\n                        <th width=\"100%\"></th>\r\n                    </tr>\r\n                </thead>\r\n   \r\n                <tbody id=\"grouptablebody\">\r\n                \r\n                    ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 11263 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8289, 143, false);

#line default
#line hidden
// `rowindex` starts at 0 for this table only, so row striping restarts for each table.
if(result.Rows.Count>0){int rowindex=0;    foreach(DataRow dr in result.Rows){

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 11406 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8432, 36, true);
            __w.Write("\r\n\r\n                            <tr ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 11442 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8468, 27, false);
// Post-increment tests the old value, so rows 0, 2, 4… (the 1st, 3rd, 5th shown) get
// `class="even"`, and the counter moves on either way.
if(rowindex++%2==0){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 11469 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8495, 13, true);
            // Written only for rows whose pre-increment index was even.
            __w.Write("class=\"even\" ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 11482 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8508, 5, false);
}
            this.__PageInspector_EndRenderTracing(__w);

            #line 11487 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8513, 81, true);
            // Closes the `tr` tag and opens the row's checkbox; its id is `Checkbox` followed by
            // the asset id.
            __w.Write(" >\r\n                    \r\n                                <td><input id=\"Checkbox");
            this.__PageInspector_EndRenderTracing(__w);

            #line 11568 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8594, 19, false);
// Writes the row's `AssetID` value as the id suffix, for example `Checkbox42`; the row must have
// an `AssetID` column for this to work.
__w.Write(dr["AssetID"]);
            this.__PageInspector_EndRenderTracing(__w);

            #line 11587 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8613, 84, true);
            // `removeCheckbox` marks boxes in the in-group table, as opposed to `addCheckbox` and
            // `addFreeCheckbox` in the other two tables.
            __w.Write("\" class=\"removeCheckbox\" type=\"checkbox\" /></td>\r\n\r\n                                ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 11671 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 8697, 10291, false);

#line default
#line hidden
// Builds one cell per column except `assetid`, in column order, so cells line up with the titles
// written in the first header row.
foreach(DataColumn dc in result.Columns){
                if(dc.ColumnName.ToLower()!="assetid"){
                    // Each cell's markup is built into `sRet` and written once, after the
                    // `DateTime` override below.
                    string sRet="";
           
                    // Any exception from the special cases, such as a missing companion column, is
                    // caught below and the raw value is shown instead.
                    try{
                        // The lower-cased column name picks the formatting; names not listed here
                        // fall to the default case.
                        switch (dc.ColumnName.ToLower()){
                            case "icon":
                                // Icon values are file names under `../../images/`, shown as 10×10
                                // images.
                                sRet="<img style=\"margin-top:2px;width:10px;height:10px;valign:top\" src=\"../../images/" + dr[dc.ColumnName] + "\" />";
                                break;
                            case "assetname":
                            case "assetunique":
                                // Asset name and unique columns become a `popup` link to
                                // `asset.aspx`; both href and `rel` carry the URL-encoded
                                // `AssetID`, and the shown text goes through
                                // `GARTATRO.General.GetAssetID`.
                                sRet="<a href=\"../../asset.aspx?AssetID=" + HttpUtility.UrlEncode(dr["AssetID"].ToString()) + "\" class=\"popup\" rel=\"" + HttpUtility.UrlEncode(dr["AssetID"].ToString()) + "\">" + GARTATRO.General.GetAssetID(dr[dc.ColumnName].ToString() ) + "</a>" ;
                                break;
                            case "not scanned":
                                // Shows a fixed red label whatever the cell holds.
                                sRet="<span class=\"lred\">Not scanned</span>" ;
                                break;
                            case "domain":
                                // Links the HTML-encoded domain to the domain report; the domain
                                // value is URL-encoded in both the title and the `@domain`
                                // parameter.
                                sRet="<a href=\"" + GARTATRO.General.PathPrefix() + "Report/report.aspx?det=Web50getdomain&amp;title=Computers%20in%20domain%20" + HttpUtility.UrlEncode(dr[dc.ColumnName].ToString()) + "&amp;@domain=" + HttpUtility.UrlEncode(dr[dc.ColumnName].ToString()) + "\"> " + HttpUtility.HtmlEncode(dr[dc.ColumnName].ToString()) + "</a>";
                                break;
                            case "username":
                            case "userdomain":
                            case "displayname":
                                // Any of the three user columns links to `user.aspx` using the
                                // `username` and `userdomain` columns; if either column is
                                // missing, the indexer throws and the catch shows the raw value.
                                sRet="<a href=\"../../user.aspx?username=" + HttpUtility.UrlEncode(dr["username"].ToString()) + "&amp;userdomain=" + HttpUtility.UrlEncode(dr["userdomain"].ToString()) + "\"> " + HttpUtility.HtmlEncode(dr[dc.ColumnName].ToString()) + "</a>" ;
                                break;
                            case "publisher":
                                // Links to the software-by-publisher report, reading `publisher`
                                // for both the filter parameter and the title.
                                sRet="<a href=\"" + GARTATRO.General.PathPrefix() + "Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher="+ HttpUtility.UrlEncode(dr["publisher"].ToString()) +"&amp;title=Software by publisher " + HttpUtility.UrlEncode(dr["publisher"].ToString() ) + "\"> " + HttpUtility.HtmlEncode(dr[dc.ColumnName].ToString()) + "</a>" ;
                                break;
                            case "message":
                                // HTML-encodes first, then turns `\r\n\r\n` into `<br>` and then
                                // each remaining `\n` into `<br>`; for example `a\r\n\r\nb\nc`
                                // becomes `a<br>b<br>c`. Reversing the order would give two breaks
                                // for each blank line.
                                sRet=GARTATRO.Strings.Replace(GARTATRO.Strings.Replace(HttpUtility.HtmlEncode(dr[dc.ColumnName].ToString()), "\r\n\r\n", "<br>"), "\n", "<br>");
                                break;
                            case "source":
                                // Removes the `Microsoft-Windows-` part of event sources, for
                                // example `Microsoft-Windows-Kernel-Power` → `Kernel-Power`, then
                                // HTML-encodes.
                                sRet=HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(dr[dc.ColumnName].ToString(), "Microsoft-Windows-", ""));
                                break;
                            case "ou":
                                // Adds a space after each comma so long distinguished names can
                                // wrap, for example `OU=A,DC=b` → `OU=A, DC=b`.
                                sRet=HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(dr[dc.ColumnName].ToString(), ",", ", "));
                                break;
                            case "vendor":
                                // The link filters on the `Manufacturer` column while the text
                                // shows the `vendor` cell; without a `Manufacturer` column the
                                // catch shows the raw value.
                                sRet="<a href=\""+ GARTATRO.General.PathPrefix()  + "Report/report.aspx?det=Web50findbyvendor&amp;@vendor=" +HttpUtility.UrlEncode(dr["Manufacturer"].ToString()) + "&amp;title=Computer vendor " + HttpUtility.UrlEncode(dr["Manufacturer"].ToString()) + "\">" + dr[dc.ColumnName].ToString() + "</a>";
                                break;
                            case "iplocation":
                                // Links to the IP location report using the `iplocation` column
                                // for both the parameter and the title.
                                sRet="<a href=\""+ GARTATRO.General.PathPrefix() + "Report/report.aspx?det=web50get1iplocation&amp;@iplocation=" +HttpUtility.UrlEncode(dr["iplocation"].ToString()) + "&amp;title=IP Location "+ HttpUtility.UrlEncode(dr["iplocation"].ToString()) + "\"> " + dr[dc.ColumnName].ToString() + "</a>";
                                break;
                            case "model":
                                // Passes both `Manufacturer` and `model` as report parameters, and
                                // the title joins them with a space; either column missing sends
                                // control to the catch.
                                sRet="<a href=\""+ GARTATRO.General.PathPrefix() + "Report/report.aspx?det=Web50findbyvendorandmodel&amp;@vendor=" + HttpUtility.UrlEncode(dr["Manufacturer"].ToString() ) + "&amp;@model=" 
                                    + HttpUtility.UrlEncode(dr["model"].ToString() ) + "&amp;title=Computer model " + HttpUtility.UrlEncode(dr["Manufacturer"].ToString() ) 
                                    + " " + HttpUtility.UrlEncode(dr["model"].ToString()) + "\">" + dr[dc.ColumnName] + "</a>";
                                break;
                            case "reporttitle":
                                // Links only when `reportquery` is non-empty, using it as the
                                // report `det` and in the link id; an empty query shows the title
                                // as plain text.
                                if(dr["reportquery"].ToString()!="") {sRet="<a class=\"replink\" href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=" + HttpUtility.UrlEncode(dr["reportquery"].ToString()) + "&amp;title="+ HttpUtility.UrlEncode(dr["Reporttitle"].ToString()) + "\" id=\"name" + dr["reportquery"] + "\" >" + HttpUtility.HtmlEncode(dr["Reporttitle"]) + "</a>" ;}else{sRet=dr[dc.ColumnName].ToString();}
                                break;
                            case "total":
                                // When the request's `det` is `all` and the total reads `-1`,
                                // shows `error`; every other total, including `-1` for other `det`
                                // values, is shown as is.
                                if(Request["det"]=="all" && dr["total"].ToString()=="-1" ) {sRet= "error";}else{sRet=dr["total"].ToString(); }
								break;
                            default:
                                // Unlisted columns show the value's `ToString()`; a `DBNull` gives
                                // an empty string.
                                sRet=dr[dc.ColumnName].ToString();
                                break;
                        }
                    }catch (Exception){
                        // Fallback shared by every case that throws: the plain text of the cell.
                        sRet=dr[dc.ColumnName].ToString();
                    }
                    // Runs after the switch, so `DateTime` columns always use the user's format
                    // from `GARTATRO.User.Current()`; if the cast fails, as on a null cell, `sRet`
                    // keeps the switch result.
                    if(dc.DataType==typeof(System.DateTime)){ try{ sRet= ((DateTime)dr[dc.ColumnName]).ToString(GARTATRO.User.Current().DateTimeFormat);}catch{ }}
                
            
            
            
            
            
            
            
            
            
            
            
            

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 11862 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 18988, 66, true);
            // Every cell is narrow and top-aligned.
            __w.Write("\r\n                                    <td width=\"10\" valign=\"top\">");
            this.__PageInspector_EndRenderTracing(__w);

            #line 11928 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 19054, 21, false);
// `sRet` is written as built, so markup from the cases above is emitted as HTML.
__w.Write(sRet);
            this.__PageInspector_EndRenderTracing(__w);

            #line 11949 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 19075, 39, true);
            __w.Write("</td>\r\n\r\n                              ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 11988 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 19114, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }} 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 11995 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 19121, 192, true);
            // Each body row ends with a blank cell and a 100% cell, matching the last two header
            // cells.
            __w.Write("\r\n                          \r\n                              <td></td>\r\n                              <td width=\"100%\"></td>\r\n                          </tr>\r\n        \r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 12187 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 19313, 53, false);
}}

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 12240 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 19366, 899, true);
            // Closes the in-group table and starts the "Assets in other groups" section, built
            // from `excluded` with the same header logic.
            __w.Write("\r\n                </tbody>\r\n        </table>\r\n    </div>\r\n    <div id=\"excludedassets\">\r\n        <h3>Assets in other groups</h3>\r\n        <table id=\"excludedtable\" class=\"tablelayout\">\r\n            <thead>\r\n                <tr>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 13139 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20265, 76, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
// Adds the narrow blank header when `excluded` has no `icon` column, as for the first table.
if(!excluded.Columns.Contains("icon")){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 13215 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20341, 41, true);
            __w.Write("<th width=\"10\" style=\"padding:2px;\"></th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 13256 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20382, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }; 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 13263 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20389, 69, true);
            __w.Write("\r\n                            <th></th>\r\n                            ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 13332 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20458, 200, false);

#line default
#line hidden
// Header titles for `excluded`: a blank for `icon`, nothing for `assetid`, the name minus
// `Name`/`name` for the rest.
foreach(DataColumn dc in excluded.Columns){
        if(dc.ColumnName.ToLower()=="icon"){


#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 13496 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20658, 77, true);
            __w.Write("\r\n                                <th></th>\r\n                                ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 13573 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20735, 130, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
        }else if(dc.ColumnName.ToLower()!="assetid"){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 13703 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20865, 4, true);
            __w.Write("<th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 13707 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20869, 85, false);

#line default
#line hidden
// Same title rule as the first table, for example `DisplayName` → `Display`.
__w.Write(Regex.Replace(Regex.Replace(dc.ColumnName.ToString(), "Name", ""), "name", ""));

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 13829 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20954, 5, true);
            __w.Write("</th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 13834 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 20959, 44, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }} 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 13879 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21003, 162, true);
            // Ends the title row with the blank and 100% cells and starts the filter row of this
            // table.
            __w.Write("\r\n                        <th></th>\r\n                        <th width=\"100%\"></th>\r\n                    </tr>\r\n                    <tr>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 14041 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21165, 76, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
// Narrow filter-row cell when `excluded` has no `icon` column.
if(!excluded.Columns.Contains("icon")){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 14117 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21241, 55, true);
            __w.Write("<th width=\"10\" style=\"padding:2px;margin-top:2px\"></th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 14172 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21296, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }; 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 14179 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21303, 165, true);
            // `selectAllAssets` heads the `addCheckbox` column of this table.
            __w.Write("\r\n                        <th><input id=\"selectAllAssets\" class=\"headerCheckbox\" type=\"checkbox\" /></th>\r\n                        <th></th>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 14344 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21468, 84, false);

#line default
#line hidden
// Count − 2 filter boxes, counted from `excluded`'s own columns.
for(int i=2;i<excluded.Columns.Count;i++){

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 14429 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21552, 123, true);
            // Class `filtercol2` keeps these boxes apart from the other two tables' filters.
            __w.Write("\r\n                            <th><input class=\"reportsearchfield filtercol2\" type=\"text\" /></th>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 14553 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21675, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 } 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 14560 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21682, 188, true);
            // This tbody has no id, unlike the other two tables.
            __w.Write("\r\n                        <th></th>\r\n                        <th width=\"100%\"></th>\r\n                    </tr>\r\n                </thead>\r\n   \r\n                <tbody>\r\n                    ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 14748 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 21870, 204, false);

#line default
#line hidden
// Its own `rowindex`, so the first `excluded` row is always striped even.
if(excluded.Rows.Count>0){int rowindex=0;    foreach(DataRow dr in excluded.Rows){

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 15032 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 22074, 36, true);
            __w.Write("\r\n\r\n                            <tr ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 15068 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 22110, 66, false);
// Same post-increment striping: the 1st, 3rd, 5th… rows get `class="even"`.
if(rowindex++%2==0){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 15134 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 22176, 13, true);
            __w.Write("class=\"even\" ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 15147 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 22189, 6, false);
}
            this.__PageInspector_EndRenderTracing(__w);

            #line 15153 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 22195, 82, true);
            // Checkbox ids here start with `rCheckbox`, so they cannot clash with `Checkbox…` ids
            // in the first table for the same asset id.
            __w.Write(" >\r\n                    \r\n                                <td><input id=\"rCheckbox");
            this.__PageInspector_EndRenderTracing(__w);

            #line 15235 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 22277, 19, false);
// Appends the row's `AssetID`, for example `rCheckbox42`.
__w.Write(dr["AssetID"]);
            this.__PageInspector_EndRenderTracing(__w);

            #line 15254 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 22296, 81, true);
            // `addCheckbox` marks assets that sit in other groups.
            __w.Write("\" class=\"addCheckbox\" type=\"checkbox\" /></td>\r\n\r\n                                ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 15337 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 22377, 11773, false);

#line default
#line hidden
// Same cell formatting as the in-group table, applied to `excluded`.
foreach(DataColumn dc in excluded.Columns){
                    if(dc.ColumnName.ToLower()!="assetid"){
                        string sRet="";
           
                        try{
                            switch (dc.ColumnName.ToLower()){
                                case "icon":
                                    sRet="<img style=\"margin-top:2px;width:10px;height:10px;valign:top\" src=\"../../images/" + dr[dc.ColumnName] + "\" />";
                                    break;
                                case "assetname":
                                case "assetunique":
                                    sRet="<a href=\"../../asset.aspx?AssetID=" + HttpUtility.UrlEncode(dr["AssetID"].ToString() ) + "\" class=\"popup\" rel=\"" + HttpUtility.UrlEncode(dr["AssetID"].ToString()) + "\">" + GARTATRO.General.GetAssetID(dr[dc.ColumnName].ToString()) + "</a>";
                                    break;
                                case "not scanned":
                                    sRet="<span class=\"lred\">Not scanned</span>" ;
                                    break;
                                case "domain":
                                    // In this table the domain text is written from the raw cell
                                    // value rather than HTML-encoded, though the URL parts are
                                    // still URL-encoded.
                                    sRet="<a href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=Web50getdomain&amp;title=Computers%20in%20domain%20" + HttpUtility.UrlEncode(dr[dc.ColumnName].ToString()) + "&amp;@domain=" + HttpUtility.UrlEncode(dr[dc.ColumnName].ToString()) + "\"> " + dr[dc.ColumnName] + "</a>";
                                    break;
                                case "username":
                                case "userdomain":
                                case "displayname":
                                    // Link built from `username` and `userdomain`; the shown text
                                    // is the raw cell value.
                                    sRet="<a href=\"../../user.aspx?username=" + HttpUtility.UrlEncode(dr["username"].ToString()) + "&amp;userdomain=" + HttpUtility.UrlEncode(dr["userdomain"].ToString()) + "\"> " + dr[dc.ColumnName] + "</a>" ;
                                    break;
                                case "publisher":
                                    sRet="<a href=\"" + GARTATRO.General.PathPrefix()  +  "Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=" + HttpUtility.UrlEncode(dr["publisher"].ToString()) + "&amp;title=Software by publisher " + HttpUtility.UrlEncode(dr["publisher"].ToString()) + "\"> " + dr[dc.ColumnName] + "</a>" ;
                                    break;
                                case "message":
                                    // In this table the message is not HTML-encoded before the
                                    // line-break replacement.
                                    sRet=GARTATRO.Strings.Replace(GARTATRO.Strings.Replace(dr[dc.ColumnName].ToString(), "\r\n\r\n", "<br>"), "\n", "<br>");
                                    break;
                                case "source":
                                    sRet=HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(dr[dc.ColumnName].ToString(), "Microsoft-Windows-", ""));
                                    break;
                                case "ou":
                                    sRet=HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(dr[dc.ColumnName].ToString(), ",", ", "));
                                    break;
                                case "vendor":
                                    sRet="<a href=\"" + GARTATRO.General.PathPrefix()  + "Report/report.aspx?det=Web50findbyvendor&amp;@vendor=" +HttpUtility.UrlEncode(dr["Manufacturer"].ToString()) + "&amp;title=Computer vendor " +HttpUtility.UrlEncode(dr["Manufacturer"].ToString()) + "\">" + dr[dc.ColumnName].ToString() + "</a>";
                                    break;
                                case "iplocation":
                                    sRet="<a href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=web50get1iplocation&amp;@iplocation=" + HttpUtility.UrlEncode(dr["iplocation"].ToString()) + "&amp;title=IP Location "+ HttpUtility.UrlEncode(dr["iplocation"].ToString()) + "\"> " + dr[dc.ColumnName].ToString() + "</a>";
                                    break;
                                case "model":
                                    sRet="<a href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=Web50findbyvendorandmodel&amp;@vendor=" + HttpUtility.UrlEncode(dr["Manufacturer"].ToString() ) + "&amp;@model=" 
                                        + HttpUtility.UrlEncode(dr["model"].ToString() ) + "&amp;title=Computer model " + HttpUtility.UrlEncode(dr["Manufacturer"].ToString() ) 
                                        + " " + HttpUtility.UrlEncode(dr["model"].ToString()) + "\">" + dr[dc.ColumnName] + "</a>";
                                    break;
                                case "reporttitle":
                                    if(dr["reportquery"].ToString()!="") {sRet="<a class=\"replink\" href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=" + HttpUtility.UrlEncode(dr["reportquery"].ToString()) + "&amp;title="+ HttpUtility.UrlEncode(dr["Reporttitle"].ToString()) + "\" id=\"name" + dr["reportquery"] + "\" >" + HttpUtility.HtmlEncode(dr["Reporttitle"])+ "</a>";}else{sRet=dr[dc.ColumnName].ToString();}
                                    break;
                                case "total":
                                    // Same `det=all` rule for `-1` totals as the first table.
                                    if(Request["det"]=="all" && dr["total"].ToString()=="-1" ) {sRet= "error";}else{sRet=dr["total"].ToString(); }
									break;
                                default:
                                    sRet=dr[dc.ColumnName].ToString();
                                    break;
                            }
                        }catch (Exception){
                            // Raw cell text when a case throws, for example when `Manufacturer` is
                            // missing for a `vendor` column.
                            sRet=dr[dc.ColumnName].ToString();
                        }
                        // `DateTime` columns use the current user's format, overriding the switch
                        // result; a failed cast leaves it as it was.
                        if(dc.DataType==typeof(System.DateTime)){ try{ sRet= ((DateTime)dr[dc.ColumnName]).ToString(GARTATRO.User.Current().DateTimeFormat);}catch{ }}
                
            
            
            
            
            
            
            
            
            
            
            
            

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 21175 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 34150, 66, true);
            __w.Write("\r\n                                    <td width=\"10\" valign=\"top\">");
            this.__PageInspector_EndRenderTracing(__w);

            #line 21241 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 34216, 21, false);
// Writes the built cell markup for the `excluded` row.
__w.Write(sRet);
            this.__PageInspector_EndRenderTracing(__w);

            #line 21262 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 34237, 41, true);
            __w.Write("</td>\r\n\r\n                                ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 21303 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 34278, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }} 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 21310 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 34285, 172, true);
            // Closes the row with a blank cell and a 100% cell.
            __w.Write("\r\n                                <td></td>\r\n                                <td width=\"100%\"></td>\r\n                            </tr>\r\n        \r\n\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 21481 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 34457, 36, false);
}}
  
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 21518 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 34493, 605, true);
            // Closes the second table and starts "Assets in no group", built from `freeAssets`.
            __w.Write("\r\n                </tbody>\r\n        </table>\r\n    </div>\r\n    <div id=\"freeassets\">\r\n        <h3>Assets in no group</h3>\r\n        <table id=\"freetable\" class=\"tablelayout\">\r\n            <thead>\r\n                <tr>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 22124 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35098, 78, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
// Narrow header when `freeAssets` has no `icon` column.
if(!freeAssets.Columns.Contains("icon")){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 22202 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35176, 41, true);
            __w.Write("<th width=\"10\" style=\"padding:2px;\"></th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 22243 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35217, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }; 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 22250 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35224, 69, true);
            __w.Write("\r\n                            <th></th>\r\n                            ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 22319 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35293, 202, false);

#line default
#line hidden
// Title loop over `freeAssets` columns with the same icon and assetid handling.
foreach(DataColumn dc in freeAssets.Columns){
        if(dc.ColumnName.ToLower()=="icon"){

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 22495 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35495, 77, true);
            __w.Write("\r\n                                <th></th>\r\n                                ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 22572 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35572, 130, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
        }else if(dc.ColumnName.ToLower()!="assetid"){
           
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 22702 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35702, 4, true);
            __w.Write("<th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 22706 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35706, 85, false);
// Same name-stripping title rule.
__w.Write(Regex.Replace(Regex.Replace(dc.ColumnName.ToString(), "Name", ""), "name", ""));

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 22828 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35791, 5, true);
            __w.Write("</th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 22833 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35796, 44, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }} 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 22878 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 35840, 162, true);
            __w.Write("\r\n                        <th></th>\r\n                        <th width=\"100%\"></th>\r\n                    </tr>\r\n                    <tr>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 23040 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36002, 78, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
// Icon check for the filter row of the third table.
if(!freeAssets.Columns.Contains("icon")){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 23118 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36080, 55, true);
            __w.Write("<th width=\"10\" style=\"padding:2px;margin-top:2px\"></th>");
            this.__PageInspector_EndRenderTracing(__w);

            #line 23173 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36135, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }; 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 23180 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36142, 163, true);
            // `selectAllFree` heads the `addFreeCheckbox` column.
            __w.Write("\r\n                        <th><input id=\"selectAllFree\" class=\"headerCheckbox\" type=\"checkbox\" /></th>\r\n                        <th></th>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 23344 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36305, 86, false);

#line default
#line hidden
// Count − 2 filter boxes for `freeAssets`.
for(int i=2;i<freeAssets.Columns.Count;i++){

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 23430 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36391, 122, true);
            // Class `filtercol3` marks this table's filter boxes.
            __w.Write("\r\n                            <th><input class=\"reportsearchfield filtercol3\" type=\"text\"/></th>\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 23552 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36513, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 } 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 23559 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36520, 213, true);
            // Opens `freeassetstablebody`, which stays empty when there are no free assets.
            __w.Write("\r\n                        <th></th>\r\n                        <th width=\"100%\"></th>\r\n                    </tr>\r\n                </thead>\r\n   \r\n                <tbody id=\"freeassetstablebody\">\r\n                    ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 23782 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36733, 208, false);

#line default
#line hidden
// Striping counter for the third table, starting at 0.
if(freeAssets.Rows.Count>0){int rowindex=0;    foreach(DataRow dr in freeAssets.Rows){

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 23948 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36941, 36, true);
            __w.Write("\r\n\r\n                            <tr ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 23984 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 36977, 66, false);
// First, third, fifth… free rows get the `even` class.
if(rowindex++%2==0){
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 24050 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 37043, 13, true);
            __w.Write("class=\"even\" ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 24063 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 37056, 6, false);
}
            this.__PageInspector_EndRenderTracing(__w);

            #line 24069 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 37062, 83, true);
            // The id prefix `rCheckbox2` differs from `rCheckbox`, so ids stay distinct between
            // the two add tables for any one asset id.
            __w.Write(" >\r\n                    \r\n                                <td><input id=\"rCheckbox2");
            this.__PageInspector_EndRenderTracing(__w);

            #line 24152 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 37145, 19, false);
// Appends `AssetID`, for example `rCheckbox242` for asset 42.
__w.Write(dr["AssetID"]);
            this.__PageInspector_EndRenderTracing(__w);

            #line 24171 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 37164, 85, true);
            // `addFreeCheckbox` marks assets that belong to no group.
            __w.Write("\" class=\"addFreeCheckbox\" type=\"checkbox\" /></td>\r\n\r\n                                ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 24256 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 37249, 11725, false);

#line default
#line hidden
// Cell formatting for `freeAssets`; it matches the `excluded` table case for case.
foreach(DataColumn dc in freeAssets.Columns){
                if(dc.ColumnName.ToLower()!="assetid"){
                   string sRet="";
           
                    try{
                        switch (dc.ColumnName.ToLower()){
                            case "icon":
                                sRet="<img style=\"margin-top:2px;width:10px;height:10px;valign:top\" src=\"../../images/" + dr[dc.ColumnName] + "\" />";
                                break;
                            case "assetname":
                            case "assetunique":
                                sRet="<a href=\"../../asset.aspx?AssetID=" + HttpUtility.UrlEncode(dr["AssetID"].ToString() ) + "\" class=\"popup\" rel=\"" + HttpUtility.UrlEncode(dr["AssetID"].ToString()) + "\">" + GARTATRO.General.GetAssetID(dr[dc.ColumnName].ToString() ) + "</a>" ;
                                break;
                            case "not scanned":
                                // Same red label as the other tables, here with single-quoted
                                // attributes.
                                sRet="<span class='lred'>Not scanned</span>" ;
                                break;
                            case "domain":
                                sRet="<a href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=Web50getdomain&amp;title=Computers%20in%20domain%20" + HttpUtility.UrlEncode(dr[dc.ColumnName].ToString()) + "&amp;@domain=" + HttpUtility.UrlEncode(dr[dc.ColumnName].ToString()) + "\"> " + dr[dc.ColumnName] + "</a>";
                                break;
                            case "username":
                            case "userdomain":
                            case "displayname":
                                sRet="<a href=\"../../user.aspx?username=" + HttpUtility.UrlEncode(dr["username"].ToString()) + "&amp;userdomain=" + HttpUtility.UrlEncode(dr["userdomain"].ToString()) + "\"> " + dr[dc.ColumnName] + "</a>" ;
                                break;
                            case "publisher":
                                sRet="<a href=\"" + GARTATRO.General.PathPrefix()  +  "Report/report.aspx?det=Web50FindSoftwareByPublisher&amp;@publisher=" + HttpUtility.UrlEncode(dr["publisher"].ToString()) + "&amp;title=Software by publisher " + HttpUtility.UrlEncode(dr["publisher"].ToString()) + "\"> " + dr[dc.ColumnName] + "</a>" ;
                                break;
                            case "message":
                                // Line-break replacement with no HTML encoding first, the same as
                                // in the `excluded` table.
                                sRet=GARTATRO.Strings.Replace(GARTATRO.Strings.Replace(dr[dc.ColumnName].ToString(), "\r\n\r\n", "<br>"), "\n", "<br>");
                                break;
                            case "source":
                                sRet=HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(dr[dc.ColumnName].ToString(), "Microsoft-Windows-", ""));
                                break;
                            case "ou":
                                sRet=HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(dr[dc.ColumnName].ToString(), ",", ", "));
                                break;
                            case "vendor":
                                sRet="<a href=\"" + GARTATRO.General.PathPrefix()  + "Report/report.aspx?det=Web50findbyvendor&amp;@vendor=" +HttpUtility.UrlEncode(dr["Manufacturer"].ToString()) + "&amp;title=Computer vendor " + HttpUtility.UrlEncode(dr["Manufacturer"].ToString()) + "\">" + dr[dc.ColumnName].ToString() + "</a>";
                                break;
                            case "iplocation":
                                sRet="<a href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=web50get1iplocation&amp;@iplocation=" + HttpUtility.UrlEncode(dr["iplocation"].ToString()) + "&amp;title=IP Location "+ HttpUtility.UrlEncode(dr["iplocation"].ToString()) + "\"> " + dr[dc.ColumnName].ToString() + "</a>";
                                break;
                            case "model":
                                sRet="<a href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=Web50findbyvendorandmodel&amp;@vendor=" + HttpUtility.UrlEncode(dr["Manufacturer"].ToString() ) + "&amp;@model=" 
                                    + HttpUtility.UrlEncode(dr["model"].ToString() ) + "&amp;title=Computer model " + HttpUtility.UrlEncode(dr["Manufacturer"].ToString() ) 
                                    + " " + HttpUtility.UrlEncode(dr["model"].ToString()) + "\">" + dr[dc.ColumnName] + "</a>";
                                break;
                            case "reporttitle":
                                if(dr["reportquery"].ToString()!="") {sRet="<a class=\"replink\" href=\"" + GARTATRO.General.PathPrefix()  +"Report/report.aspx?det=" + HttpUtility.UrlEncode(dr["reportquery"].ToString()) + "&amp;title="+ HttpUtility.UrlEncode(dr["Reporttitle"].ToString()) + "\" id=\"name" + dr["reportquery"] + "\" >" + HttpUtility.HtmlEncode(dr["Reporttitle"]) + "</a>" ;}else{sRet=dr[dc.ColumnName].ToString();}
                                break;
                            case "total":
                                // A total of `-1` shows `error` only when the request's `det` is
                                // `all`.
                                if(Request["det"]=="all" && dr["total"].ToString()=="-1" ) {sRet= "error";}else{sRet=dr["total"].ToString(); }
								break;
                            default:
                                sRet=dr[dc.ColumnName].ToString();
                                break;
                        }
                    }catch (Exception){
                        sRet=dr[dc.ColumnName].ToString();
                    }
                    // The user's date format again takes over for `DateTime` columns.
                    if(dc.DataType==typeof(System.DateTime)){ try{ sRet= ((DateTime)dr[dc.ColumnName]).ToString(GARTATRO.User.Current().DateTimeFormat);}catch{ }}
                
            
            
            
            
            
            
            
            
            
            
            
            

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 35561 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 48974, 66, true);
            __w.Write("\r\n                                    <td width=\"10\" valign=\"top\">");
            this.__PageInspector_EndRenderTracing(__w);

            #line 35627 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 49040, 21, false);
// Writes the formatted cell for the free-asset row.
__w.Write(sRet);
            this.__PageInspector_EndRenderTracing(__w);

            #line 35648 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 49061, 41, true);
            __w.Write("</td>\r\n\r\n                                ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 35689 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 49102, 7, false);

#line default
#line hidden

            #line 1 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
 }} 

#line default
#line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 35696 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 49109, 172, true);
            __w.Write("\r\n                                <td></td>\r\n                                <td width=\"100%\"></td>\r\n                            </tr>\r\n        \r\n\r\n                        ");
            this.__PageInspector_EndRenderTracing(__w);

            #line 35867 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 49281, 36, false);
}}
  
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(__w);

            #line 35904 "~/configuration/Assetgroups/GetGroupCurrent.aspx"
            this.__PageInspector_BeginRenderTracing(__w, "/configuration/Assetgroups/GetGroupCurrent.aspx", 49317, 85, true);
            // Closes the third table and the outer `groupcurrent` div.
            __w.Write("\r\n                </tbody>\r\n            </table>\r\n        </div>\r\n    </div> \r\n</div>");
            this.__PageInspector_EndRenderTracing(__w);

            #line default
            #line hidden
        }
        
        #region Utility functions for FrameworkInitialize
        /// <summary>
        /// Runs once per instance before the page lifecycle; it builds the control tree, attaches
        /// file dependencies and turns on request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            // Base setup runs first, so the control collection exists before `__BuildControlTree`
            // adds the heading.
            base.FrameworkInitialize();
            // Passes `this`, so the options set inside apply to this page instance.
            this.__BuildControlTree(this);
            // Attaches the list stored by the first constructor, which must already have run.
            this.AddWrappedFileDependencies(global::ASP.configuration_assetgroups_getgroupcurrent_aspx.__fileDependencies);
			// Turns on request validation, so later reads of request collections, such as
			// `Request["free"]`, are checked for markup-like input.
			this.Request.ValidateInput();
        }
        #endregion
        #region HTTP Handler Methods
        
        /// <summary>
        /// Returns a fixed constant for this page type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -173960205;
        }
        
        /// <summary>
        /// Entry point for the HTTP handler; the base page runs the lifecycle, which ends with
        /// `__Render__control1` writing the fragment.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
        #endregion
    }
}
