/*
 * Serves a Web Forms page that lists the Linux software recorded for one asset, shown inside a
 * master page. Building the control tree registers two content templates. One adds a literal style
 * block for link colours. The other installs a render delegate that checks the caller's
 * permission, fetches a DataTable for the request's asset id and writes an HTML table straight to
 * the response, with export links in the header and report and web-search links on every row. The
 * Publisher and Installed columns are dropped when their data is empty in every row, and static
 * state built once per process holds the file dependency list and the reflected tracing methods
 * that every render step calls when they are present.
 */
#pragma warning disable 1591

using System.Data;
using System.Linq;

namespace ASP
{
    
    /// <summary>
    /// softlinux_aspx class.
    /// </summary>
    /// <remarks>
    /// Generated 
    /// from: /softlinux.aspx
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class softlinux_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler
    {
        
        #line hidden

        /// <summary>
        /// Set by the first constructor to run, once it has filled the shared dependency list.
        /// Because it is static, later page instances in the same process skip rebuilding the list.
        /// </summary>
        private static bool @__initialized;


        
        private static object @__stringResource;
        /// <summary>
        /// Holds the wrapped dependency list built in the constructor. FrameworkInitialize attaches
        /// it to every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path on every construction. The dependency list is only built
        /// when the static flag is still false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public softlinux_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/softlinux.aspx";
            if ((ASP.softlinux_aspx.@__initialized == false))
            {
                // Lists the page, both master pages and their code files. A change to any one of
                // these five files invalidates the compiled page.
                dependencies = new string[5];
                dependencies[0] = "~/softlinux.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                ASP.softlinux_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.softlinux_aspx.@__initialized = true;
            }
            // Runs on every construction, not just the first one, so each page instance sets the
            // script timeout on its own server object.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context's profile to the default profile type. An InvalidCastException follows
        /// if the profile is of another type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means handlers such as Page_Load are not bound by name to page events,
        /// so this page relies on the control tree and render delegate below.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the running application object to this site's global application class. The cast
        /// throws if the context holds another type.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Builds the literal that fills the head content template. A new control is built each
        /// time the template is instantiated.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control2()
        {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl();
            @__ctrl.TemplateControl = this;
            // Hands the control to the tracing helper before its text is set. When the helper type
            // was not loaded, the wrapper does nothing.
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 371, 196, true});
            // These rules apply only to links inside an element whose id is softlinuxtable. They
            // set a base colour and a hover colour.
            @__ctrl.Text = @"
    <style>
        #softlinuxtable a 
        {
            color: #0084b4;
        }
        #softlinuxtable a:hover 
        {
            color: #ff6600;   
        }
    </style>
";
            return @__ctrl;
        }
        
        /// <summary>
        /// Resolves a static method on an optional tracing type through reflection. Type.GetType is
        /// called with throwOnError false, so a missing type gives null instead of an exception,
        /// and GetMethod gives null for an unknown name. Either null leaves the matching static
        /// field empty.
        /// </summary>
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            global::System.Type helperType;
            helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Micros" +
                    "oft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            // With the type absent, null is returned and every tracing wrapper becomes a no-op.
            if ((helperType != null))
            {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static helper with a null target, and the array becomes the helper's
        /// argument list. When the method was not found, nothing is done.
        /// </summary>
        private void __PageInspector_SetTraceData(object[] parameters)
        {
            if ((global::ASP.softlinux_aspx.__PageInspector_SetTraceDataMethod != null))
            {
                global::ASP.softlinux_aspx.__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Opens a trace span for the markup or code that follows. A later EndRenderTracing call on
        /// the same writer closes it.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if ((global::ASP.softlinux_aspx.__PageInspector_BeginRenderTracingMethod != null))
            {
                global::ASP.softlinux_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Closes the most recently opened span on the writer. Like the other wrappers, it is
        /// skipped when the helper method is null.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if ((global::ASP.softlinux_aspx.__PageInspector_EndRenderTracingMethod != null))
            {
                global::ASP.softlinux_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Content template for the head placeholder. It adds the style literal as a parsed child
        /// of the container the template is instantiated into.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl)
        {
            global::System.Web.UI.IParserAccessor @__parser;
            global::System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
        }
        
        /// <summary>
        /// Content template for the detail placeholder. No child controls are created here; a
        /// render delegate is installed instead, so the permission check, the query and all table
        /// markup happen during rendering and not while controls are being built.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl)
        {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the whole detail area straight to the writer. Every segment is wrapped in Begin
        /// and End tracing calls, and each Begin is closed by the next End on the path actually
        /// taken, even when that End sits across a branch or at the start of the next loop pass.
        /// Adding or removing a segment therefore needs the pairing kept intact.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer)
        {
            global::System.Data.DataTable det;
            System.Collections.Generic.List<string> endDet;
            System.Data.DataColumn[] columns;
            int columnIndex;
            int i;
            object obtmp;

            #line 660 "/softlinux.aspx"
            __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 660, 6, true});
            @__w.Write(@"
    ");
            __PageInspector_EndRenderTracing(new object[] {@__w});

            #line 661 "/softlinux.aspx"
 
            #line 662 "/softlinux.aspx"
// The span opened here covers the permission check, the query and the column scan. It is closed by
// the End call at the start of whichever branch the row count selects.
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 666, 568, false});
            // This runs before the query and before any table markup, so a caller without the
            // asset-management permission hits the role redirect check before any asset data is
            // read.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
    
            // The request indexer searches the query string, form, cookies and server variables in
            // that order. A missing key gives null as the parameter value.
            det = GARTATRO.DB.ExecuteObject("web50softwarelinux", true, GARTATRO.DB.NewDBParameter("@assetid",  Request["AssetID"]));

            // Collects the lowercased names of columns that have no usable value in any row. The
            // later lookups use lowercase literals, so they only match because the names are
            // lowercased here.
            endDet = new System.Collections.Generic.List<string>();
             
            // The columns are copied to an array once, so the loop can index them. The row scans
            // below run once for each column.
            columns = det.Columns.Cast<System.Data.DataColumn>().ToArray<System.Data.DataColumn>();
            for (columnIndex = 0; (columnIndex < columns.Length); columnIndex = (columnIndex + 1))
            {
                System.Data.DataColumn column;
                column = columns[columnIndex];
                // The second test alone covers null too, because DBNull.ToString() returns an
                // empty string. For example, with rows {DBNull, ""} the first All is false and the
                // second is true, so the column is dropped, while {DBNull, "x"} keeps it.
                if ((det.AsEnumerable().All(((System.Data.DataRow dr) => dr.IsNull(column))) 
                            || det.AsEnumerable().All(((System.Data.DataRow dr) => (dr[column].ToString() == "")))))
                {
                    endDet.Add(column.ColumnName.ToLower());
                }
            }
            // With zero rows, All is true for every column, so every column ends up in endDet.
            // That list is not consulted here, though: the page writes a message and no table or
            // export links.
            if ((det.Rows.Count == 0))
            {
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1234 "/softlinux.aspx"
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1234, 57, true});
                @__w.Write(@"
 <div style=""padding:8px"">No information found</div>
 ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1237 "/softlinux.aspx"
// This span stays open until the End call that closes the method.
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1291, 10, false});

                #line default
                #line hidden
            }
            else
            {
                // Closes the span opened before the column scan. That span was left open on this
                // branch as well.
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1241 "/softlinux.aspx"
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1301, 324, true});
                // The header always starts with an unnamed status cell, then Software and Version.
                // Publisher and Installed follow only when the tests below pass.
                @__w.Write("\r\n  <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" class=\"grid\">\r\n    <tr class=\"grid\">\r\n        <td valign=\"middle\" class=\"tblcell\"></td>\r\n        <td valign=\"middle\" class=\"tblcell\">Software</td>\r\n        <td valign=\"middle\" class=\"tblcell\">Version</td>");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1320 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1625, 46, false});
                // The Publisher header is written only when at least one row has a non-empty
                // publisher value. The matching body cell uses the same test, so the header and
                // the cells appear or vanish together.
                if ((endDet.IndexOf("publisher") == -1))
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1671, 50, true});

                    #line 1232 "/softlinux.aspx"
@__w.Write("<td valign=\"middle\" class=\"tblcell\">Publisher</td>");
                    __PageInspector_EndRenderTracing(new object[] {@__w});

                    #line 1232 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1721, 63, false});

                    #line default
                    #line hidden
                }
                // This test looks at a column named installed, and the body cell for it is guarded
                // by the same test.
                if ((endDet.IndexOf("installed") == -1))
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1784, 50, true});

                    #line 1240 "/softlinux.aspx"
@__w.Write("<td valign=\"middle\" class=\"tblcell\">Installed</td>");
                    __PageInspector_EndRenderTracing(new object[] {@__w});

                    #line 1240 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1834, 7, false});

                    #line default
                    #line hidden
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1242 "/softlinux.aspx"
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 1841, 189, true});
                // Ends the header with an empty cell and a right-aligned cell holding three export
                // links. Each link passes the export format, the query name and the asset id to
                // export.aspx. In the href, &amp; is the entity form of &, so the browser sends
                // ordinary query separators.
                @__w.Write(@"
        <td valign=""middle"" class=""tblcell""></td>
        <td align=""right"" valign=""middle"" class=""tblcell"">&nbsp;<a href=""export.aspx?export=xls&amp;det=web50softwarelinux&amp;@assetid=");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1253 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2030, 23, false});
// The request indexer ignores case when matching keys, so this reads the same value the query
// used. It is HTML-encoded because it lands inside an attribute value.
@__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetid"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1253 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2053, 12, true});

                #line default
                #line hidden
                // Closes the href and opens the icon's src. The site path prefix is written next,
                // so image paths resolve from the site root rather than from this page's folder.
                @__w.Write("\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1253 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2065, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1253 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2090, 155, true});

                #line default
                #line hidden
                // Finishes the Excel link and starts the CSV link, which takes the same asset id
                // and query name.
                @__w.Write("images/excel.png\" border=\"0\" align=\"absbottom\" title=\"Export to Excel\" /></" +
                        "a>&nbsp;<a href=\"export.aspx?export=csv&amp;det=web50softwarelinux&amp;@assetid=" +
                        "");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1254 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2245, 23, false});
@__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetid"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1254 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2268, 12, true});

                #line default
                #line hidden
                @__w.Write("\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1254 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2280, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1254 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2305, 151, true});

                #line default
                #line hidden
                // Finishes the CSV link and starts the XML link, with the same arguments.
                @__w.Write("images/csv.png\" border=\"0\" align=\"absbottom\" title=\"Export to CSV\" /></a>&" +
                        "nbsp;<a href=\"export.aspx?export=xml&amp;det=web50softwarelinux&amp;@assetid=");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1255 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2456, 23, false});
@__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetid"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1255 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2479, 13, true});

                #line default
                #line hidden
                @__w.Write("\" ><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1255 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2492, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1255 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2517, 109, true});

                #line default
                #line hidden
                // The last export icon closes the header cell and the header row.
                @__w.Write("images/xml.png\" border=\"0\" align=\"absbottom\" title=\"Export to XML\" /></a>&n" +
                        "bsp;&nbsp;</td>\r\n    </tr>\r\n      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1357 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2626, 70, false});

                #line default
                #line hidden

                #line 1261 "/softlinux.aspx"
// Counts rows from 1 for the striping. Rows 1, 3 and 5 get no class, while rows 2 and 4 get class
// "ne".
i = 1;

                #line default
                #line hidden

                #line 1362 "/softlinux.aspx"
// The rows are written in the order the DataTable holds them, and no sorting is done here.
foreach (System.Data.DataRow dr in det.Rows) {

                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2696, 12, true});
                @__w.Write("\r\n      <tr ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1363 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2708, 25, false});

                #line default
                #line hidden

                #line 1263 "/softlinux.aspx"
// The parity test comes before the closing > of the <tr> tag, so the class attribute lands inside
// the tag.
if (i % 2 == 0) {

                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2733, 10, true});
                @__w.Write("class=\"ne\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1364 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2743, 5, false});

                #line default
                #line hidden

                #line 1265 "/softlinux.aspx"
}

                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2748, 73, true});
                @__w.Write(">\r\n        <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\">");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1366 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2821, 44, false});

                #line default
                #line hidden

                #line 1266 "/softlinux.aspx"
// Comparing strings means any stored type works. A value of 0 or "0" shows the Unrated icon, and 1
// or "1" shows Approved. Anything else, including DBNull (which gives "") and a boolean (which
// gives "False" or "True"), shows Not approved.
if (dr["approved"].ToString() == "0") {

                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2865, 22, true});
                @__w.Write("\r\n          <img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1367 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2887, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1367 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2912, 72, true});

                #line default
                #line hidden
                @__w.Write("images/neutral.png\" title=\"Unrated\" hspace=\"1\" vspace=\"2\" />\r\n          ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1368 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 2984, 64, false});

                #line default
                #line hidden

                #line 1269 "/softlinux.aspx"

            } else if (dr["approved"].ToString() == "1") {
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3048, 22, true});
                @__w.Write("\r\n          <img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1370 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3070, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1370 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3095, 68, true});

                #line default
                #line hidden
                @__w.Write("images/ok.png\" title=\"Approved\" hspace=\"1\" vspace=\"2\" />\r\n          ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1371 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3163, 10, false});

                #line default
                #line hidden

                #line 1272 "/softlinux.aspx"

            } else { 
                
                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3173, 22, true});
                @__w.Write("\r\n          <img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1373 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3195, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1373 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3220, 73, true});

                #line default
                #line hidden
                @__w.Write("images/nok.png\" title=\"Not approved\"  hspace=\"1\" vspace=\"2\"/>\r\n          ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1374 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3293, 18, false});

                #line default
                #line hidden

                #line 1274 "/softlinux.aspx"
 } 

                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3311, 97, true});
                // The second cell shows the same disc icon on every row, whatever the row holds.
                @__w.Write("\r\n        </td>\r\n        <td width=\"10\" align=\"center\" valign=\"middle\" c" +
                        "lass=\"stippel\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1380 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3408, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1380 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3433, 107, true});

                #line default
                #line hidden
                @__w.Write("images/disc-blue.png\" hspace=\"1\" /></td>\r\n        <td class=\"stippel\" style=" +
                        "\"white-space: nowrap\"><a href=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1381 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3540, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1381 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3565, 60, true});

                #line default
                #line hidden
                // Links the software name to a report filtered by that name. The name goes in both
                // as the @soft argument and in the title. A name with spaces such as "Apache HTTP"
                // is written as Apache+HTTP, because UrlEncode turns spaces into plus signs.
                @__w.Write("Report/report.aspx?det=Web50FindsoftwareFullLinux&amp;@soft=");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1381 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3625, 56, false});

                #line default
                #line hidden
                // ToString on a DBNull gives "", so the encoder gets a string here. The null check
                // only skips the write when the encoder itself returns null.
                obtmp = (System.Web.HttpUtility.UrlEncode(dr["software"].ToString()));;
                if (obtmp != null) {
                    __w.Write(obtmp);
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1381 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3681, 31, true});

                #line default
                #line hidden
                @__w.Write("&amp;title=Software report for ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1381 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3712, 56, false});

                #line default
                #line hidden
                obtmp = (System.Web.HttpUtility.UrlEncode(dr["software"].ToString()));;
                if (obtmp != null) {
                    __w.Write(obtmp);
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3768, 20, true});

                #line default
                #line hidden
                @__w.Write("\" class=\"clicklink\">");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1381 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3788, 23, false});
// The DataRow lookup by name falls back to a case-insensitive match, so "Software" reads the same
// column as "software". The object overload of HtmlEncode escapes the value for use as link text.
@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Software"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1381 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3811, 72, true});

                #line default
                #line hidden
                @__w.Write("</a></td>\r\n        <td class=\"lef\" style=\"white-space: nowrap\"><a href=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3883, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3908, 67, true});

                #line default
                #line hidden
                // The version link adds @v to the software filter. Its title is the software name,
                // a space, then the version, so a row with software bash and version 4.2 gets the
                // title "Software report for bash 4.2".
                @__w.Write("Report/report.aspx?det=Web50FindsoftwareFullLinuxVersion&amp;@soft=");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 3975, 56, false});

                #line default
                #line hidden
                obtmp = (System.Web.HttpUtility.UrlEncode(dr["software"].ToString()));;
                if (obtmp != null) {
                    __w.Write(obtmp);
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4031, 8, true});

                #line default
                #line hidden
                @__w.Write("&amp;@v=");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4039, 55, false});

                #line default
                #line hidden
                // Only the version value goes into @v. The software name was already written as
                // @soft just before it.
                obtmp = (System.Web.HttpUtility.UrlEncode(dr["version"].ToString()));;
                if (obtmp != null) {
                    __w.Write(obtmp);
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4094, 31, true});

                #line default
                #line hidden
                @__w.Write("&amp;title=Software report for ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4125, 56, false});

                #line default
                #line hidden
                obtmp = (System.Web.HttpUtility.UrlEncode(dr["software"].ToString()));;
                if (obtmp != null) {
                    __w.Write(obtmp);
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4181, 1, true});
// This literal space separates the software name from the version in the title text.
@__w.Write(" ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4182, 55, false});

                #line default
                #line hidden
                // "Version" and "version" resolve to the same column, for the same
                // case-insensitive reason as the software column.
                obtmp = (System.Web.HttpUtility.UrlEncode(dr["Version"].ToString()));;
                if (obtmp != null) {
                    __w.Write(obtmp);
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4237, 20, true});

                #line default
                #line hidden
                @__w.Write("\" class=\"clicklink\">");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4257, 22, false});
// The visible link text is the HTML-encoded version, while the href holds the URL-encoded form.
@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Version"]));
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1382 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4279, 19, true});

                #line default
                #line hidden
                @__w.Write("</a></td>\r\n        ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1383 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4298, 46, false});

                #line default
                #line hidden
                // Uses the same publisher test as the header, so the body cell appears only when
                // the header cell does.
                if ((endDet.IndexOf("publisher") == -1))
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4344, 44, true});
                    @__w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    __PageInspector_EndRenderTracing(new object[] {@__w});

                    #line 1384 "/softlinux.aspx"
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4388, 24, false});
                    // A DBNull publisher in a column that was kept, because another row had a
                    // value, encodes to an empty cell.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["Publisher"]));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4412, 5, true});
                    @__w.Write("</td>");
                    __PageInspector_EndRenderTracing(new object[] {@__w});

                    #line 1385 "/softlinux.aspx"
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4417, 63, false});

                    #line default
                    #line hidden
                }
                // Uses the same test as the Installed header, but the cell content is read from
                // the installdate column.
                if ((endDet.IndexOf("installed") == -1))
                {
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4480, 44, true});
                    @__w.Write("<td class=\"lef\" style=\"white-space: nowrap\">");
                    __PageInspector_EndRenderTracing(new object[] {@__w});

                    #line 1385 "/softlinux.aspx"
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4524, 91, false});

                    #line default
                    #line hidden

                    #line 1286 "/softlinux.aspx"
                     // The date is written only when installdate is neither DBNull nor an empty
                     // string. The catch swallows any exception raised inside the block, including
                     // the cast below when the value is not a DateTime, and in that case nothing
                     // more is written for this cell.
                     try { if ((dr["installdate"] != System.DBNull.Value) 
                                && (dr["installdate"].ToString() != "")) { 

                    #line default
                    #line hidden
                    __PageInspector_EndRenderTracing(new object[] {@__w});

                    #line 1386 "/softlinux.aspx"
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4615, 76, false});
                    // The cast needs the column to hold DateTime values. The format pattern comes
                    // from the current user's DateFormat setting, so two users can see the same
                    // date written differently.
                    @__w.Write(((System.DateTime)(dr["installdate"])).ToString(GARTATRO.User.Current().DateFormat));
                    __PageInspector_EndRenderTracing(new object[] {@__w});
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4691, 5, true});
                    @__w.Write("</td>");
                    __PageInspector_EndRenderTracing(new object[] {@__w});

                    #line 1287 "/softlinux.aspx"
                    __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4696, 16, false});

                    #line default
                    #line hidden

                    #line 1287 "/softlinux.aspx"
                    } } catch {  }

                    #line default
                    #line hidden
                }
                __PageInspector_EndRenderTracing(new object[] {@__w});
                __PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4712, 112, true});
                // Adds a web-search link for the software name. It opens in a new window or tab
                // because of target _blank.
                @__w.Write("\r\n        <td width=\"10\" align=\"center\" valign=\"middle\" class=\"stippel\"" +
                        "><a href=\"http://www.google.com/search?q=");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1390 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4824, 56, false});
// The name is URL-encoded because it becomes the search query value.
@__w.Write(System.Web.HttpUtility.UrlEncode(dr["software"].ToString()));
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1390 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4880, 28, true});

                #line default
                #line hidden
                @__w.Write("\" target=\"_blank\"><img src=\"");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1390 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4908, 25, false});
@__w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1390 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 4933, 138, true});

                #line default
                #line hidden
                // The last cell takes 100% width, which pushes the earlier cells to their natural
                // width. It then closes the row.
                @__w.Write("images/google10.png\" title=\"Google software\" border=\"0\" /></a></td>\r\n     " +
                        "   <td class=\"lef\" width=\"100%\">&nbsp;</td>\r\n      </tr>\r\n      ");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1396 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 5071, 27, false});
 
    // The counter is incremented at the end of each pass, so the next row's parity test sees its
    // own position.
    i++;
} 

                #line default
                #line hidden
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1398 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 5098, 12, true});
// Closes the table. The span opened after it is closed by the final End call, which serves both
// branches.
@__w.Write("\r\n  </table>");
                __PageInspector_EndRenderTracing(new object[] {@__w});

                #line 1399 "/softlinux.aspx"
__PageInspector_BeginRenderTracing(new object[] {@__w, "/softlinux.aspx", 5110, 5, false});

                #line default
                #line hidden

                #line 1296 "/softlinux.aspx"
 } 

                #line default
                #line hidden

            #line 1298 "/softlinux.aspx"
// Closes the span left open by whichever branch ran.
__PageInspector_EndRenderTracing(new object[] {@__w});

            #line default
            #line hidden
        }
        
        /// <summary>
        /// Sets the page-level options and registers the content templates. The master page file is
        /// set first, because the template names are matched against that master's placeholders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.softlinux_aspx @__ctrl)
        {
            global::System.Web.UI.IParserAccessor @__parser;
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state off, no view state field is written for this page. With event
            // validation off, posted values are not checked against the rendered controls.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is initialized while the tree is being built, before any template is
            // instantiated or rendered, so date formatting in the render delegate runs under it.
            this.InitializeCulture();
            // "assethead" gets the style literal, and "assetdetail" gets the render delegate.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Two literal line breaks are added as direct children of the page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        /// <summary>
        /// The order matters here. The base setup runs first, then the control tree and master page
        /// are set up, then the file dependencies are attached, and last the request input is
        /// marked for validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.softlinux_aspx.@__fileDependencies);
            // Validation of request collections happens when they are read. That is why the render
            // delegate's Request["AssetID"] read is where markup-like input raises an
            // HttpRequestValidationException.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant and does not compute it from the page's contents.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode()
        {
            return -1686444208;
        }
        
        /// <summary>
        /// Passes the request straight to the base page pipeline, and adds no behaviour of its own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
        /// <summary>
        /// These static initializers run once, when the class is first initialized and before any
        /// instance exists. A field stays null when the helper type or method cannot be resolved,
        /// and the tracing wrappers then skip the call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
    }
}

#pragma warning restore 1591
