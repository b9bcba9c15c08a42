/*
 * Renders the HTML for an asset's relations panel, building table rows, label cells and a repeater
 * whose item template writes one table row per related record. The "assetrelationsdiv" row gets a
 * label cell and a second cell whose markup __Render__control5 writes directly from
 * dsAssetRelations.Rows, giving each row either a user link or an asset link. The repeater path
 * instead fills four data-bound literals per item during data binding, and __Render__control11
 * renders them by index with GARTATRO.General.PathPrefix() written between them. Nearly every
 * piece of output is bracketed by tracing calls that go through helper methods found by name, and
 * each call does nothing when its method was not found.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Web.UI.WebControls;
using GARTATRO;

namespace ASP
{
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class hoverasset_aspx : global::hoverasset, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by every instance of the page class. It is false until the first constructor has
        /// built the dependency list, and later constructors skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the wrapped dependency list for the page markup and its code-behind file. It is
        /// filled once in the constructor and kept for the life of the class.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Runs for every page instance. The virtual path and the script timeout are set each time,
        /// but the dependency list is built only while __initialized is still false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hoverasset_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/hoverasset.aspx";
            // The static flag makes the dependency setup a one-time step. Later instances reuse
            // the stored __fileDependencies rather than calling GetWrappedFileDependencies again.
            if ((global::ASP.hoverasset_aspx.@__initialized == false)) {
                // Exactly two paths are listed, the markup file and its code-behind source, so a
                // change to either one is tracked as a dependency of this page.
                dependencies = new string[2];
                dependencies[0] = "~/hoverasset.aspx";
                dependencies[1] = "~/hoverasset.aspx.cs";
                global::ASP.hoverasset_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is set only after the dependencies are stored. If
                // GetWrappedFileDependencies threw, the flag stays false and the next instance
                // tries again.
                global::ASP.hoverasset_aspx.@__initialized = true;
            }
            // This sits outside the first-time block, so it runs on every construction.
            // ScriptTimeout is measured in seconds, and the value is assigned as it stands.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builds the fixed label "Relations:" followed by a non-breaking space. The literal is
        /// then handed to the trace helper together with two numbers and the flag true, all passed
        /// unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("<strong>Relations:</strong>&nbsp;");
            // The array becomes the argument list of the trace helper method through Invoke. Its
            // length and element types must match that method's parameters, or Invoke throws.
            object[] parameters = {
                    @__ctrl,
                    null,
                    15380,
                    33,
                    true};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Finds a tracing helper type by its assembly-qualified name. throwOnError is false, so an
        /// absent type yields null rather than an exception, and ignoreCase is false, so the name
        /// must match exactly. If the type is found, GetMethod looks up a public method by the
        /// given name, which is null when no such method exists.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            Type helper;
            helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // With no helper type there is nothing to look up, so null comes back and the tracing
            // wrappers below treat it as switched off.
            if ((helper != null)) {
                return helper.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Passes a built control and its trace data to the helper. The call is static (null
        /// target) and is skipped entirely when the cached method is null, so building the page
        /// never depends on the helper being present.
        /// </summary>
        private void @__PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.hoverasset_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.hoverasset_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Marks the start of a traced span of output. Callers here always pass five items: the
        /// writer, the page path, two numbers and a flag.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.hoverasset_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.hoverasset_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Closes the current traced span. Callers pass a one-element array that holds only the
        /// writer, and in the render methods below it is followed by a Begin call.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.hoverasset_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.hoverasset_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Builds the label cell of the relations row. It is 74 wide, right-aligned and
        /// top-aligned, so the label lines up with the first line of a list that may scroll.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Width = "74";
            @__ctrl.Align = "right";
            @__ctrl.VAlign = "top";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control4();
            global::System.Web.UI.IParserAccessor @__parser1;
            // Going through IParserAccessor appends the literal to the cell's child controls,
            // which is how the label text ends up inside the td when the cell renders.
            @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser1.AddParsedSubObject(@__ctrl1);
            object[] parameters = {
                    @__ctrl,
                    null,
                    15338,
                    80,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Builds the content cell as an empty td. Its markup comes from __Render__control5 at
        /// render time, so dsAssetRelations is read only when the page renders, not when the
        /// control tree is built.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            // With a render delegate set, the cell writes its content through that method instead
            // of rendering child controls. No children are added, so all of its inner markup comes
            // from the delegate.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control5));
            object[] parameters = {
                    @__ctrl,
                    null,
                    15432,
                    4,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Writes a scrolling block holding a table with one row for each row of dsAssetRelations.
        /// Each write is wrapped by an End/Begin tracing pair. In this method the flag true comes
        /// before a fixed piece of markup and false comes before an evaluated expression or a
        /// control step.
        /// </summary>
        private void @__Render__control5(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] parameters = {
                    @__w};
            // The method opens with an End call, then Begins a new span for the opening div
            // markup, and keeps that alternation to the end.
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/hoverasset.aspx";
            parameters[2] = 15436;
            parameters[3] = 157;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // The div is capped at 83px high and scrolls vertically with horizontal overflow
            // hidden, so a long list of relations stays inside a fixed box. The table opened here
            // stays open until the loop has finished.
            @__w.Write("\r\n                <div style=\"max-height: 83px; *height: 40px; overflow-y: auto; overflow-x: hi" +
                    "dden;\">\r\n                    <table>\r\n                        ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/hoverasset.aspx";
            parameters[2] = 15593;
            parameters[3] = 50;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // dsAssetRelations must be set before rendering because its Rows are read here. With
            // zero rows the loop body never runs, and the output is an empty table inside the div.
            // Each row must carry the columns read below (Comments, iconType, Type, isuser, and
            // then udom, uname, fullassetname and assetname, or icon, fullassetname, otherassetid
            // and assetname). A missing column makes the DataRow indexer throw.
            foreach (System.Data.DataRow row in dsAssetRelations.Rows) {
                object[] parameters1 = {
                        @__w};
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15643;
                parameters1[3] = 41;
                parameters1[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // Opens the table row and its title attribute. The closing quote is written only
                // after the comment text, so the next write lands inside the attribute value.
                @__w.Write("\r\n                            <tr title=\"");
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15684;
                parameters1[3] = 20;
                parameters1[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // HtmlEncode escapes quotes and angle brackets, so comment text cannot end the
                // title attribute early. For example, a comment of 5" pipe is written as 5&quot;
                // pipe.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["Comments"]));
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15704;
                parameters1[3] = 57;
                parameters1[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // Closes the title attribute and the tr start tag, then opens the first cell and
                // an img whose src is built from the next three writes.
                @__w.Write("\">\r\n                                <td><img alt=\"\" src=\"");
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15761;
                parameters1[3] = 25;
                parameters1[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // The image path starts with whatever GARTATRO.General.PathPrefix() returns, then
                // the fixed "images/" folder, then the icon name.
                @__w.Write(GARTATRO.General.PathPrefix());
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15786;
                parameters1[3] = 7;
                parameters1[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                @__w.Write("images/");
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15793;
                parameters1[3] = 50;
                parameters1[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // The icon name is URL-encoded because it sits in a URL. Server.UrlEncode turns a
                // space into a plus sign, so a value "a b" becomes "a+b".
                @__w.Write(base.Server.UrlEncode(row["iconType"].ToString()));
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15843;
                parameters1[3] = 116;
                parameters1[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // Finishes the 16x16 icon and opens a nowrap cell, so the relation type stays on
                // one line while the div hides horizontal overflow.
                @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                                <td" +
                        " style=\"white-space: nowrap;\">");
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15959;
                parameters1[3] = 16;
                parameters1[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // The relation type is HTML-encoded before it is written as cell text.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["Type"]));
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 15975;
                parameters1[3] = 73;
                parameters1[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // Closes the type cell. The third cell, chosen by the isuser test below, follows.
                @__w.Write("</td>\r\n                                \r\n                                ");
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 16048;
                parameters1[3] = 39;
                parameters1[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // Only the string "1" selects the user branch. A column holding the integer 1
                // gives "1" and takes this branch, while 0, "true" or DBNull (whose ToString is
                // empty) all fall to the asset branch.
                if ((row["isuser"].ToString() == "1")) {
                    object[] parameters2 = {
                            @__w};
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 16087;
                    parameters2[3] = 59;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // The user branch writes a fixed users icon instead of a per-row icon from the
                    // data.
                    @__w.Write("\r\n                                    <td><img alt=\"\" src=\"");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 16146;
                    parameters2[3] = 25;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write(GARTATRO.General.PathPrefix());
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 16171;
                    parameters2[3] = 149;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // Ends the icon cell and opens the cell that holds either a user link or a
                    // plain label.
                    @__w.Write("images/users.png\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n       " +
                            "                             <td>\r\n                                        ");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 16320;
                    parameters2[3] = 89;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // The link is written unless udom is exactly ".." and uname is exactly
                    // "Unauthenticated". For example, ".." with "Unauthenticated" goes to the else
                    // branch, while "." with "Unauthenticated" still makes a link because the
                    // first comparison is already true.
                    if (((row["udom"].ToString() != "..") 
                                || (row["uname"].ToString() != "Unauthenticated"))) {
                        object[] parameters3 = {
                                @__w};
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16409;
                        parameters3[3] = 56;
                        parameters3[4] = true;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        // The anchor's title shows fullassetname, HTML-encoded so its quotes
                        // cannot break the attribute.
                        @__w.Write("\r\n                                            <a title=\"");
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16465;
                        parameters3[3] = 25;
                        parameters3[4] = false;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["fullassetname"]));
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16490;
                        parameters3[3] = 32;
                        parameters3[4] = true;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        // A fixed link colour is used, and the href points to the user page under
                        // the same path prefix used for the images.
                        @__w.Write("\" style=\"color: #0084B4;\" href=\"");
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16522;
                        parameters3[3] = 25;
                        parameters3[4] = false;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        @__w.Write(GARTATRO.General.PathPrefix());
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16547;
                        parameters3[3] = 19;
                        parameters3[4] = true;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        @__w.Write("user.aspx?username=");
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16566;
                        parameters3[3] = 46;
                        parameters3[4] = false;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        // uname and udom are URL-encoded separately because each is a query-string
                        // value. A name containing & or a space then cannot split into extra
                        // parameters.
                        @__w.Write(base.Server.UrlEncode(row["uname"].ToString()));
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16612;
                        parameters3[3] = 16;
                        parameters3[4] = true;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        // The ampersand is written as &amp; because it sits inside an HTML
                        // attribute, and the browser decodes it back to a plain & in the final
                        // URL.
                        @__w.Write("&amp;userdomain=");
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16628;
                        parameters3[3] = 45;
                        parameters3[4] = false;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        @__w.Write(base.Server.UrlEncode(row["udom"].ToString()));
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16673;
                        parameters3[3] = 2;
                        parameters3[4] = true;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        @__w.Write("\">");
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16675;
                        parameters3[3] = 32;
                        parameters3[4] = false;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        // The visible link text is assetname rather than uname, converted to a
                        // string and then HTML-encoded.
                        @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["assetname"].ToString()));
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16707;
                        parameters3[3] = 46;
                        parameters3[4] = true;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                        // Closes the anchor. The enclosing cell is closed after the if/else, so
                        // both branches share the closing td.
                        @__w.Write("</a>\r\n                                        ");
                        parameters3 = new object[1];
                        parameters3[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters3);
                        parameters3 = new object[5];
                        parameters3[0] = @__w;
                        parameters3[1] = "/hoverasset.aspx";
                        parameters3[2] = 16753;
                        parameters3[3] = 10;
                        parameters3[4] = false;
                        this.@__PageInspector_BeginRenderTracing(parameters3);
                    }
                    else {
                        // Reached only when udom is ".." and uname is "Unauthenticated". In that
                        // case a fixed label is shown with no link and no data from the row.
                        object[] parameters4 = {
                                @__w};
                        this.@__PageInspector_EndRenderTracing(parameters4);
                        parameters4 = new object[5];
                        parameters4[0] = @__w;
                        parameters4[1] = "/hoverasset.aspx";
                        parameters4[2] = 16763;
                        parameters4[3] = 115;
                        parameters4[4] = true;
                        this.@__PageInspector_BeginRenderTracing(parameters4);
                        @__w.Write("\r\n                                            <span>Built-in Admin</span>\r\n       " +
                                "                                 ");
                        parameters4 = new object[1];
                        parameters4[0] = @__w;
                        this.@__PageInspector_EndRenderTracing(parameters4);
                        parameters4 = new object[5];
                        parameters4[0] = @__w;
                        parameters4[1] = "/hoverasset.aspx";
                        parameters4[2] = 16878;
                        parameters4[3] = 5;
                        parameters4[4] = false;
                        this.@__PageInspector_BeginRenderTracing(parameters4);
                    }
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 16883;
                    parameters2[3] = 77;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // Closes the cell opened before the link-or-label choice, for both inner
                    // branches.
                    @__w.Write("\r\n                                    </td>\r\n                                " +
                            "");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 16960;
                    parameters2[3] = 10;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                }
                else {
                    // The asset branch (isuser not "1") takes its icon from the row's icon column
                    // instead of the fixed users image.
                    object[] parameters2 = {
                            @__w};
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 16970;
                    parameters2[3] = 59;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write("\r\n                                    <td><img alt=\"\" src=\"");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17029;
                    parameters2[3] = 25;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write(GARTATRO.General.PathPrefix());
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17054;
                    parameters2[3] = 7;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write("images/");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17061;
                    parameters2[3] = 16;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // The icon value is HTML-encoded before it goes into the src attribute, so
                    // quotes or angle brackets in it cannot close the attribute.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["icon"]));
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17077;
                    parameters2[3] = 143;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write("\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                       " +
                            "             <td>\r\n                                        <a title=\"");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17220;
                    parameters2[3] = 25;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // The title shows the full asset name, HTML-encoded in the same way as in the
                    // user branch.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["fullassetname"]));
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17245;
                    parameters2[3] = 8;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write("\" href=\"");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17253;
                    parameters2[3] = 25;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write(GARTATRO.General.PathPrefix());
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17278;
                    parameters2[3] = 19;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // The link goes to the asset page, keyed by otherassetid and built under the
                    // same path prefix as the images.
                    @__w.Write("asset.aspx?assetid=");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17297;
                    parameters2[3] = 24;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // otherassetid is HTML-encoded as it is written into the query string. A
                    // numeric id such as 42 is written as 42.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["otherassetid"]));
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17321;
                    parameters2[3] = 2;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    @__w.Write("\">");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17323;
                    parameters2[3] = 21;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // The visible link text is assetname, encoded as an object here while the user
                    // branch calls ToString first.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(row["assetname"]));
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17344;
                    parameters2[3] = 81;
                    parameters2[4] = true;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                    // Closes the anchor and its cell for the asset branch.
                    @__w.Write("</a>\r\n                                    </td>\r\n                                " +
                            "");
                    parameters2 = new object[1];
                    parameters2[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(parameters2);
                    parameters2 = new object[5];
                    parameters2[0] = @__w;
                    parameters2[1] = "/hoverasset.aspx";
                    parameters2[2] = 17425;
                    parameters2[3] = 5;
                    parameters2[4] = false;
                    this.@__PageInspector_BeginRenderTracing(parameters2);
                }
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 17430;
                parameters1[3] = 61;
                parameters1[4] = true;
                this.@__PageInspector_BeginRenderTracing(parameters1);
                // Closes the table row. This runs after either branch, so every data row produces
                // exactly one tr.
                @__w.Write("\r\n                            </tr>\r\n                        ");
                parameters1 = new object[1];
                parameters1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(parameters1);
                parameters1 = new object[5];
                parameters1[0] = @__w;
                parameters1[1] = "/hoverasset.aspx";
                parameters1[2] = 17491;
                parameters1[3] = 5;
                parameters1[4] = false;
                this.@__PageInspector_BeginRenderTracing(parameters1);
            }
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/hoverasset.aspx";
            parameters[2] = 17496;
            parameters[3] = 68;
            parameters[4] = true;
            this.@__PageInspector_BeginRenderTracing(parameters);
            // Closes the table and the scrolling div after the loop. This also runs when there
            // were no rows, so the markup stays balanced.
            @__w.Write("\r\n                    </table>\r\n                </div>\r\n            ");
            parameters = new object[1];
            parameters[0] = @__w;
            this.@__PageInspector_EndRenderTracing(parameters);
            parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/hoverasset.aspx";
            parameters[2] = 17564;
            parameters[3] = 5;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
        }

        /// <summary>
        /// Fills a row's cell collection. The label cell is added first and the content cell
        /// second, which puts the label on the left when the row renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control2(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl2);
        }

        /// <summary>
        /// Builds the relations table row. It is stored in the assetrelationsdiv field before its
        /// cells are added, so page code can reach the row through that field under the ID
        /// "assetrelationsdiv".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControlassetrelationsdiv() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            this.assetrelationsdiv = @__ctrl;
            @__ctrl.ID = "assetrelationsdiv";
            // Cells are added through the row's own Cells collection, so both tds belong to this
            // row.
            this.@__BuildControl__control2(@__ctrl.Cells);
            object[] parameters = {
                    @__ctrl,
                    null,
                    15282,
                    2302,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a second copy of the "Relations:" label literal for another label cell. Its text
        /// is the same as in __BuildControl__control4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("<strong>Relations:</strong>&nbsp;");
            object[] parameters = {
                    @__ctrl,
                    null,
                    29242,
                    33,
                    true};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds a second label cell with the same width and alignment as
        /// __BuildControl__control3, holding the literal from __BuildControl__control8.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control7() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Width = "74";
            @__ctrl.Align = "right";
            @__ctrl.VAlign = "top";
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control8();
            global::System.Web.UI.IParserAccessor @__parser1;
            @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser1.AddParsedSubObject(@__ctrl1);
            object[] parameters = {
                    @__ctrl,
                    null,
                    29200,
                    80,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fixed markup that opens a div capped at 80px high, scrolling vertically with horizontal
        /// overflow hidden, and a table inside it. __BuildControl__control16 holds the matching
        /// closing markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control10() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                    <div style=\"max-height: 80px; *height: 40px; overflow-y: auto" +
                    "; overflow-x: hidden;\">\r\n                        <table>\r\n                            ");
            object[] parameters = {
                    @__ctrl,
                    null,
                    29302,
                    169,
                    true};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// A literal with 2 fixed strings and 1 bound slot renders in the order fixed0, bound0,
        /// fixed1. Here that is the tr start with its title, then the comment text, then the quote
        /// close and the opening of the first cell's img src.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control12() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, " \r\n                                    <tr title=\"");
            @__ctrl.SetStaticString(1, "\">\r\n                                        <td><img alt=\"\" src=\"");
            // The bound slot is filled only when the DataBinding event fires, that is when data
            // binding runs on the repeater. Until then the slot holds no text.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control12);
            object[] parameters = {
                    @__ctrl,
                    null,
                    29575,
                    103,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the comment slot for one repeater item. The sender is the literal, and its
        /// BindingContainer must be a RepeaterItem or the cast throws InvalidCastException.
        /// </summary>
        public void @__DataBind__control12(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.RepeaterItem Container;
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(target.BindingContainer));
            // DataBinder.Eval reads the Comments field from the item's data, and a missing field
            // makes it throw. Convert.ToString formats the value with the current culture, and
            // HtmlEncode then escapes it, so a comment of a<b is written as a&lt;b.
            target.SetDataBoundString(0, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(DataBinder.Eval(Container.DataItem, "Comments"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// A literal with 3 fixed strings and 2 bound slots renders in the order "images/",
        /// iconType, the img end with a nowrap cell start, Type, and then the cell close with the
        /// next img src opening.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control13() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "images/");
            @__ctrl.SetStaticString(1, "\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                                     " +
                    "   <td style=\"white-space: nowrap;\">");
            @__ctrl.SetStaticString(2, "</td>\r\n                                        <td><img alt=\"\" src=\"");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control13);
            object[] parameters = {
                    @__ctrl,
                    null,
                    29768,
                    233,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the icon name and the relation type for the current item. Both values are
        /// formatted with the current culture and then HTML-encoded.
        /// </summary>
        public void @__DataBind__control13(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.RepeaterItem Container;
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(target.BindingContainer));
            target.SetDataBoundString(0, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(DataBinder.Eval(Container.DataItem, "iconType"), System.Globalization.CultureInfo.CurrentCulture)));
            target.SetDataBoundString(1, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(DataBinder.Eval(Container.DataItem, "Type"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Renders "images/", the icon, the img end with the opening of the link cell and the
        /// anchor title, the title text, and then the href opening.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control14() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "images/");
            @__ctrl.SetStaticString(1, "\" align=\"absbottom\" width=\"16\" height=\"16\"/></td>\r\n                                     " +
                    "   <td>\r\n                                            <a title=\"");
            @__ctrl.SetStaticString(2, "\" href=\"");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control14);
            object[] parameters = {
                    @__ctrl,
                    null,
                    30094,
                    265,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the icon and the anchor title for the current item. The title comes from the field
        /// named "assetnamefull".
        /// </summary>
        public void @__DataBind__control14(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.RepeaterItem Container;
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(target.BindingContainer));
            target.SetDataBoundString(0, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(DataBinder.Eval(Container.DataItem, "icon"), System.Globalization.CultureInfo.CurrentCulture)));
            target.SetDataBoundString(1, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(DataBinder.Eval(Container.DataItem, "assetnamefull"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Renders the asset page path, the id, the tag close, the asset name, and then the anchor,
        /// cell and row closes, which completes one repeater row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control15() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "asset.aspx?assetid=");
            @__ctrl.SetStaticString(1, "\">");
            @__ctrl.SetStaticString(2, "</a>\r\n                                        </td>\r\n                                    </t" +
                    "r>\r\n                                ");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control15);
            object[] parameters = {
                    @__ctrl,
                    null,
                    30392,
                    132,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the link id and the visible asset name, each formatted with the current culture
        /// and then HTML-encoded.
        /// </summary>
        public void @__DataBind__control15(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.RepeaterItem Container;
            System.Web.UI.DataBoundLiteralControl target;
            target = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(target.BindingContainer));
            target.SetDataBoundString(0, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(DataBinder.Eval(Container.DataItem, "otherassetid"), System.Globalization.CultureInfo.CurrentCulture)));
            target.SetDataBoundString(1, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(DataBinder.Eval(Container.DataItem, "assetname"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Builds one repeater item. The literals are added in the order 12, 13, 14, 15, which
        /// makes them Controls[0] to Controls[3], and __Render__control11 relies on that order.
        /// Changing the order would scramble the row markup.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control11(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control12();
            global::System.Web.UI.IParserAccessor @__parser1;
            @__parser1 = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser1.AddParsedSubObject(@__ctrl1);
            System.Web.UI.DataBoundLiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control13();
            @__parser1.AddParsedSubObject(@__ctrl2);
            System.Web.UI.DataBoundLiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control14();
            @__parser1.AddParsedSubObject(@__ctrl3);
            System.Web.UI.DataBoundLiteralControl @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control15();
            @__parser1.AddParsedSubObject(@__ctrl4);
            // The render delegate is set after the four children exist. From then on the item
            // renders through __Render__control11 rather than by plain child order.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control11));
        }
        
        /// <summary>
        /// Interleaves the four literals with path prefixes. For one item the output is: tr with
        /// title, PathPrefix, images/icon and type cell, PathPrefix, images/icon and anchor title,
        /// PathPrefix, then asset.aspx?assetid=id, the name and the row close. parameterContainer
        /// is the item the template was built into, so its Controls are the four literals.
        /// </summary>
        private void @__Render__control11(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The first literal ends with an open src attribute, so the prefix written next
            // becomes the start of the first image URL.
            parameterContainer.Controls[0].RenderControl(@__w);
            object[] parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/hoverasset.aspx";
            parameters[2] = 29743;
            parameters[3] = 25;
            parameters[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters);
            @__w.Write(GARTATRO.General.PathPrefix());
            object[] parameters1 = {
                    @__w};
            this.@__PageInspector_EndRenderTracing(parameters1);
            // The second literal starts with "images/" straight after the prefix, which completes
            // the icon URL.
            parameterContainer.Controls[1].RenderControl(@__w);
            parameters1 = new object[5];
            parameters1[0] = @__w;
            parameters1[1] = "/hoverasset.aspx";
            parameters1[2] = 30069;
            parameters1[3] = 25;
            parameters1[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters1);
            @__w.Write(GARTATRO.General.PathPrefix());
            object[] parameters2 = {
                    @__w};
            this.@__PageInspector_EndRenderTracing(parameters2);
            // The third literal ends by opening the href, so the prefix written next begins the
            // asset link URL.
            parameterContainer.Controls[2].RenderControl(@__w);
            parameters2 = new object[5];
            parameters2[0] = @__w;
            parameters2[1] = "/hoverasset.aspx";
            parameters2[2] = 30367;
            parameters2[3] = 25;
            parameters2[4] = false;
            this.@__PageInspector_BeginRenderTracing(parameters2);
            @__w.Write(GARTATRO.General.PathPrefix());
            object[] parameters3 = {
                    @__w};
            this.@__PageInspector_EndRenderTracing(parameters3);
            // The last literal supplies asset.aspx?assetid= right after the prefix and closes the
            // row.
            parameterContainer.Controls[3].RenderControl(@__w);
        }
        
        /// <summary>
        /// Builds the repeater for user relations and stores it in the relationsrepeateruser field,
        /// so page code can set its data source and bind it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Repeater @__BuildControlrelationsrepeateruser() {
            System.Web.UI.WebControls.Repeater @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Repeater();
            this.relationsrepeateruser = @__ctrl;
            // The template is built from __BuildControl__control11 once for each item the repeater
            // creates, so each item gets its own four literals and its own data-binding handlers.
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control11));
            @__ctrl.ID = "relationsrepeateruser";
            object[] parameters = {
                    @__ctrl,
                    null,
                    29471,
                    1241,
                    false};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fixed markup that closes the table and the scrolling div opened by
        /// __BuildControl__control10.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control16() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl("\r\n                        </table>\r\n                    </div>\r\n        " +
                    "        ");
            object[] parameters = {
                    @__ctrl,
                    null,
                    30712,
                    80,
                    true};
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }
    }
}
