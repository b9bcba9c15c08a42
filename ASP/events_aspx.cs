/*
 * Renders an asset's event-log page inside the ~/asset.master layout by filling two content
 * templates. "assethead" emits a script that reloads the page when the source drop-down changes;
 * "assetdetail" renders that drop-down, a paging bar and the event rows. Both render methods read
 * state that the base class's Page_Load sets: DsEvents, start, reclength, recsource and the source
 * list. The page lifecycle runs Page_Load before rendering, so these are filled in by then. Rows
 * are grouped under a date header each time the short date changes, and every written span is
 * bracketed by optional tracing calls that do nothing when their helper type is absent.
 */
using System;
using System.Data;

namespace ASP {
    /// <summary>
    /// events_aspx 
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class events_aspx : global::events, global::System.Web.IHttpHandler, global::System.Web.SessionState.IRequiresSessionState {
        /// <summary>
        /// Static, so the dependency list below is built by the first instance only; later
        /// instances see true and reuse the shared __fileDependencies.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// events_aspx Constructor 
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public events_aspx() {
            string[] dependencies;
            // Identifies this handler with the ~/events.aspx page, so that path resolves relative
            // to the site root.
            this.AppRelativeVirtualPath = "~/events.aspx";
            // Runs on the first construction only. The six paths are the page, both masters and
            // their code files, so a change to any of them is seen by the framework's file
            // watching.
            if ((global::ASP.events_aspx.@__initialized == false)) {
                dependencies = new string[6];
                dependencies[0] = "~/events.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/events.aspx.cs";
                // Stores the wrapped list in a static field; FrameworkInitialize then attaches it
                // to each instance through AddWrappedFileDependencies.
                global::ASP.events_aspx.@__fileDependencies = this.@GetWrappedFileDependencies(dependencies);
                global::ASP.events_aspx.@__initialized = true;
            }
            // Set in the constructor, so this runs for every request. ScriptTimeout is in seconds
            // and applies to the current request.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Registered as the build method of the "assethead" template. It adds no child controls
        /// and only sets a render delegate, so the container's output is exactly what
        /// __RenderContent1 writes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            // With a render delegate set, the container calls __RenderContent1 in place of
            // rendering its own children.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        /// <summary>
        /// Writes a jQuery handler bound through the document to every element with class "drp",
        /// which is the CSS class given to the source drop-down. Any other value sends the browser
        /// to events.aspx with the same AssetID and &amp;source= plus the selected value; "All
        /// sources" sends it without a source parameter, which Page_Load reads as an empty
        /// recsource and so no source filter.
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Begin/End tracing calls bracket each literal or expression write. They are no-ops
            // when the tracing methods could not be resolved, so they never change the HTML.
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    379,
                    165,
                    true});
            @__w.Write(@"
    <script type=""text/javascript"">

        $(document).on(""change"","".drp"", function (event) {

        if($(this).val() != ""All sources"") window.location = """);
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 8 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 544, 26, false });
// The prefix is written unencoded directly before the relative page name, so events.aspx resolves
// against whatever PathPrefix returns.
@__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    570,
                    20,
                    true});
            @__w.Write("events.aspx?AssetID=");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 8 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 590, 35, false });
// AssetID goes through int.Parse, so only an integer's digits reach the script; a missing or
// non-numeric value makes int.Parse throw, and Page_Load already parses it the same way.
@__w.Write(int.Parse(Request["AssetID"]));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    625,
                    60,
                    true});
            // Closes the script string literal and appends the drop-down's current value. The
            // following line opens the string for the branch without a source.
            @__w.Write(@"&source="" + $(this).val();
        else window.location = """);
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 9 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 685, 26, false });
@__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    711,
                    20,
                    true});
            @__w.Write("events.aspx?AssetID=");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 9 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 731, 35, false });
// Same integer AssetID as the branch above, so both redirects differ only in whether &source= is
// added.
@__w.Write(int.Parse(Request["AssetID"]));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    766,
                    40,
                    true});
            // Closes the change handler and the script block; nothing after this in the template
            // is rendered.
            @__w.Write("\";\r\n\r\n\r\n        });\r\n\r\n    </script>\r\n\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
        }

        /// <summary>
        /// Resolves one static method of the tracing helper by name. Type.GetType is called with
        /// throwOnError false and case-sensitive matching, so a missing assembly or type yields
        /// null instead of an exception, and GetMethod returns null for an unknown name. A null
        /// result makes the three wrappers below do nothing.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            global::System.Type helperType = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Micros" +
                    "oft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral" +
                    ", PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Invokes the cached static method with a null target, which works because it is static.
        /// The argument array is passed through unchanged.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] @parameters) {
            if ((global::ASP.events_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.events_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, @parameters);
            }
        }

        /// <summary>
        /// Counterpart to the begin wrapper. Each begin call in the render methods is matched by
        /// one end call with only the writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] @parameters) {
            if ((global::ASP.events_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.events_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, @parameters);
            }
        }

        /// <summary>
        /// Creates the source drop-down that Page_Load fills with "All sources" followed by each
        /// distinct event source of the asset, and on which it sets the selected value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlsource() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;

            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            // Assigning the field is what lets Page_Load reach the control. Page_Load runs after
            // FrameworkInitialize builds the tree, so the field is set by then.
            this.@source = @__ctrl;
            @__ctrl.TemplateControl = this;
            // Applies the theme's stylesheet skin, if any, before the page's own property settings
            // below take effect.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "source";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "source");
            // The client script selects elements by this class, so renaming it breaks the reload
            // on change.
            @__ctrl.CssClass = "drp";
            // Tracing data for the control; the second slot stays null, and the array is forwarded
            // as-is.
            object[] parameters = new object[5];
            parameters[0] = @__ctrl;
            parameters[2] = 1076;
            parameters[3] = 93;
            parameters[4] = false;
            // A no-op when SetTraceData could not be resolved.
            this.@__PageInspector_SetTraceData(parameters);
            return @__ctrl;
        }

        /// <summary>
        /// Same null-guarded pattern as the begin and end wrappers, using the third cached method.
        /// </summary>
        private void @__PageInspector_SetTraceData(object[] @parameters) {
            if ((global::ASP.events_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.events_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, @parameters);
            }
        }

        /// <summary>
        /// Registered as the build method of the "assetdetail" template. It makes the drop-down the
        /// container's first parsed child and then hands rendering to __RenderContent2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.WebControls.DropDownList @__ctrl1;
            @__ctrl1 = this.@__BuildControlsource();
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Because this is the only child added, __RenderContent2 can reach the drop-down as
            // parameterContainer.Controls[0].
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }

        /// <summary>
        /// Renders the paging bar and then the event rows. It relies on start (clamped to at least
        /// 0 in Page_Load), reclength (50) and DsEvents, which holds at most reclength rows from
        /// offset start, newest first. An empty DsEvents still produces the bar and an empty outer
        /// table, preceded by the "No data available" table.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            int i;
            string datecontainer;
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    899,
                    177,
                    true});
            @__w.Write(@"
<table width=""100%"" border=""0"" cellpadding=""0"" cellspacing=""0"" class=""compmenu"" style=""border-bottom:1px solid #CCCCCC;"">
  <tr>
    <td>
      &nbsp; Event Source:
      ");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
            // Renders the drop-down in the middle of the literal HTML. It must stay the first
            // child added in __BuildControlContent2, or the wrong control is rendered here.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    1169,
                    28,
                    true});
            @__w.Write("\r\n    Showing Event <strong>");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1197, 15, false });
// Shown numbers are 1-based: with start 50 and 50 rows returned, the bar reads "Showing Event 51
// to 100".
@__w.Write(start + 1);
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    1212,
                    21,
                    true});
            @__w.Write("</strong> to <strong>");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1233, 33, false });
// The end number comes from the rows actually returned, so a short last page shows its true end.
// With no rows and start 0 it reads "1 to 0".
@__w.Write((DsEvents.Rows.Count + start));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    1266,
                    10,
                    true});
            @__w.Write("</strong> ");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1276, 29, false });
// A Previous link is written only when a whole page fits before the current offset. With start 100
// and reclength 50 the link goes to start=50; with start 0 the word Previous is written as plain
// text.
if (start >= reclength) {
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1305, 29, true });
            @__w.Write("<a href=\"events.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1334, 35, false });
// The NameValueCollection lookup is case-insensitive, so "assetid" reads the same parameter as
// "AssetID". The raw value is echoed HTML-encoded, and ToString assumes it is present, which
// Page_Load's int.Parse already requires.
@__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetid"].ToString()));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1369, 12, true });
            @__w.Write("&amp;source=");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1381, 14, false });
// recsource is the ?source= value or an empty string. An empty value yields "&source=", which the
// next request again treats as all sources.
@__w.Write(System.Web.HttpUtility.HtmlEncode(@recsource));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1395, 11, true });
            @__w.Write("&amp;start=");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1406, 21, false });
// Always at least 0 here, because this branch needs start >= reclength.
@__w.Write((start - reclength));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1427, 14, true });
            @__w.Write("\">Previous</a>");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1441, 10, false });
} else {
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1451, 8, true });
            @__w.Write("Previous");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1459, 5, false });
}

__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    1464,
                    3,
                    true});
            @__w.Write(" - ");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1467, 43, false });
// Next is linked only when a full page came back, because only then can more rows exist. A set
// whose size is an exact multiple of reclength still gets a Next link; its target page returns
// zero rows and shows the "No data available" table.
if (DsEvents.Rows.Count == reclength) {
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1510, 30, true });
            @__w.Write(" <a href=\"events.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1540, 35, false });
@__w.Write(System.Web.HttpUtility.HtmlEncode(Request["assetid"].ToString()));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1575, 12, true });
            @__w.Write("&amp;source=");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1587, 14, false });
@__w.Write(System.Web.HttpUtility.HtmlEncode(@recsource));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1601, 11, true });
            @__w.Write("&amp;start=");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1612, 21, false });
// With start 0 and reclength 50 the link asks for start=50, the row right after the last one
// shown.
@__w.Write((start + reclength));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1633, 10, true });
            @__w.Write("\">Next</a>");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1643, 10, false });
} else {
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1653, 4, true });
            @__w.Write("Next");
            __PageInspector_EndRenderTracing(new object[] { @__w });
#line 35 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1657, 5, false });
}

__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    1662,
                    33,
                    true});
            @__w.Write(" \r\n    </td>\r\n  </tr>\r\n</table>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 40 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1695, 35, false });
// Only adds a notice table. The rows table after it is still written and simply stays empty,
// because the loop below has nothing to iterate.
if ((DsEvents.Rows.Count == 0)) {
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        1730,
                        114,
                        true});
            @__w.Write("\r\n<table border=\"0\" cellspacing=\"0\" cellpadding=\"4\">\r\n  <tr>\r\n    <td>No data" +
                    " available </td>\r\n  </tr>\r\n</table>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 45 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1844, 5, false });
        }
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    1849,
                    69,
                    true});
            @__w.Write("\r\n<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n  ");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
#line 48 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 1918, 185, false });
 
            i = 1;
            // datecontainer holds the short date of the previous row and starts empty, so the
            // first row always gets a date header.
            datecontainer = "";

            // Rows arrive ordered by TimeGenerated descending, which is what makes one header per
            // day work. In any other order the same day could get several headers.
            foreach (DataRow drEvent in DsEvents.Rows)
            {
                // The grouping key is ToString("d") in the current culture, while the header below
                // uses the user's DateFormat. Two rows are grouped when their short-date strings
                // match, whatever the header format shows.
                if (datecontainer != ((DateTime)drEvent["timegenerated"]).ToString("d"))
                {

__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/events.aspx",
                            2103,
                            58,
                            true});
                @__w.Write("\r\n  <tr>\r\n    <td colspan=\"2\" class=\"compmenu\" ><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
#line 58 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 2161, 25, false });
@__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/events.aspx",
                            2186,
                            45,
                            true});
                @__w.Write("images/cal.png\" align=\"absbottom\" /> <strong>");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
#line 58 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 2231, 78, false });
// The cast requires timegenerated to hold a DateTime; a DBNull there throws an
// InvalidCastException and stops rendering. DataRow column lookup ignores case, so this matches
// the TimeGenerated column of the query.
@__w.Write(((DateTime)drEvent["timegenerated"]).ToString(GARTATRO.User.Current().DateFormat));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/events.aspx",
                            2309,
                            27,
                            true});
                @__w.Write("</strong></td>\r\n  </tr>\r\n  ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
#line 60 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 2336, 77, false });

                }
                // Updated after every row, not only when a header is written, so the next
                // comparison is always against the row just rendered.
                datecontainer = ((DateTime)drEvent["timegenerated"]).ToString("d");


__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        2413,
                        231,
                        true});
            @__w.Write("\r\n  <tr>\r\n    <td align=\"left\" valign=\"top\" ><table width=\"100%\" border=\"0\"" +
                    " cellpadding=\"0\" cellspacing=\"0\" class=\"compmenu\" style=\"border-bottom:1px solid #CC" +
                    "CCCC;border-top:1px solid #CCCCCC;\">\r\n      <tr>\r\n        <td><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 68 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 2644, 25, false });
@__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        2669,
                        7,
                        true});
            @__w.Write("images/");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 68 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 2676, 103, false });
// The type column is compared as a string. Each code from "1" to "5" writes its own icon file name
// into the img src, and any other value, including an empty one, writes the placeholder space.gif.
switch (drEvent["Eventtype"].ToString())
                        {
                            case "1":
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/events.aspx",
                                2779,
                                23,
                                true});
                @__w.Write("everrorsm.png\r\n        ");
                @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
#line 75 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 2802, 59, false });
break;
                            case "2":

__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/events.aspx",
                                2861,
                                25,
                                true});
                @__w.Write("evwarningsm.png\r\n        ");
                @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
#line 78 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 2886, 59, false });
break;
                            case "3":
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/events.aspx",
                                2945,
                                29,
                                true});
                @__w.Write("evinformationsm.png\r\n        ");
                @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
#line 80 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 2974, 60, false });
break;
                            case "4":

__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/events.aspx",
                                3034,
                                25,
                                true});
                @__w.Write("evsuccesssm.png\r\n        ");
                @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
#line 83 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3059, 60, false });
break;
                            case "5":
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/events.aspx",
                                3119,
                                25,
                                true});
                @__w.Write("evfailuresm.png\r\n        ");
                @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
#line 86 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3144, 57, false });
break;
                            default:
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/events.aspx",
                                3201,
                                9,
                                true});
                @__w.Write("space.gif");
                @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
#line 89 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3210, 47, false });
break;
                        }


__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        3257,
                        14,
                        true});
            @__w.Write("\"  /> <strong>");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 91 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3271, 80, false });
// The source name is passed through Strings.Replace with the "Microsoft-Windows-" text and an
// empty replacement, and the result is HTML-encoded because it goes into element content.
@__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Replace(drEvent["Sourcename"].ToString(), "Microsoft-Windows-", "")));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        3351,
                        16,
                        true});
            @__w.Write("</strong> Event ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 91 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3367, 25, false });
// The object overload of HtmlEncode converts the value to a string before encoding, so a numeric
// event code works without a cast.
@__w.Write(System.Web.HttpUtility.HtmlEncode(drEvent["Eventcode"]));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        3392,
                        9,
                        true});
            @__w.Write(" <strong>");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 91 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3401, 23, false });
@__w.Write(System.Web.HttpUtility.HtmlEncode(drEvent["logfile"]));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        3424,
                        22,
                        true});
            @__w.Write("</strong> \r\n          ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 92 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3446, 63, false });
 // The query returns COALESCE(Loguser, N''), so a missing user arrives as an empty string.
 // Trimming also treats a whitespace-only user as missing, and then the bold user element is left
 // out.
 if (drEvent["User"].ToString().Trim() != String.Empty)
                            { 

__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/events.aspx",
                                3509,
                                20,
                                true});
                @__w.Write("\r\n          <strong>");
                @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
#line 94 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3529, 20, false });
@__w.Write(System.Web.HttpUtility.HtmlEncode(drEvent["User"]));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
                @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/events.aspx",
                                3549,
                                11,
                                true});
                @__w.Write("</strong>\r\n");
                @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
#line 95 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 3560, 6, false });
}

__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        3567,
                        82,
                        false});
// Each event's own timestamp uses the user's DateTimeFormat, unlike the date header, which uses
// DateFormat.
@__w.Write(((DateTime)drEvent["timegenerated"]).ToString(GARTATRO.User.Current().DateTimeFormat));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        3649,
                        379,
                        true});
            @__w.Write("</td>\r\n      </tr>\r\n      <tr>\r\n        <td><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n            <tr>\r\n              <td width=\"120\" valign=\"top\"><table border=\"0\" cellspacing=\"0\" cellpadding=\"2\">\r\n                <tr>\r\n                  <td><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        4028,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        4053,
                        137,
                        true});
            // First of three external lookup links. Each carries the event code and source name in
            // its query string and opens in a new window.
            @__w.Write("images/web10.jpg\" width=\"10\" height=\"10\" /></td>\r\n                  <td ali" +
                    "gn=\"left\"><a href=\"http://www.eventid.net/display.asp?eventid=");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 113 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 4190, 25, false });
// The event code goes into an href, so it is HTML-encoded for the attribute rather than
// URL-encoded.
@__w.Write(System.Web.HttpUtility.HtmlEncode(drEvent["Eventcode"]));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        4215,
                        12,
                        true});
            @__w.Write("&amp;source=");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 113 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 4227, 60, false });
// The source name is URL-encoded because it is a query value and may contain spaces or ampersands;
// for example, "Service Control Manager" becomes "Service+Control+Manager".
@__w.Write(System.Web.HttpUtility.UrlEncode(drEvent["Sourcename"].ToString()));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        4287,
                        118,
                        true});
            @__w.Write("\" target=\"_blank\" >Eventid.net</a></td>\r\n                </tr>\r\n            " +
                    "    <tr>\r\n                  <td><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 116 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 4405, 25, false });
@__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        4430,
                        148,
                        true});
            @__w.Write("images/microsoft10.png\" width=\"10\" height=\"10\" /></td>\r\n                " +
                    "  <td align=\"left\"><a href=\"http://go.microsoft.com/fwlink/events.asp?EvtID=");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 117 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 4578, 25, false });
@__w.Write(System.Web.HttpUtility.HtmlEncode(drEvent["Eventcode"]));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        4603,
                        12,
                        true});
            @__w.Write("&amp;EvtSrc=");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 117 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 4615, 60, false });
// Same URL encoding as the first link, so both links pass the source name in the same form.
@__w.Write(System.Web.HttpUtility.UrlEncode(drEvent["Sourcename"].ToString()));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        4675,
                        116,
                        true});
            @__w.Write("\" target=\"_blank\" >Microsoft</a></td>\r\n                </tr>\r\n        " +
                    "        <tr>\r\n                  <td><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 120 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 4791, 25, false });
@__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        4816,
                        128,
                        true});
            @__w.Write("images/google10.png\" width=\"10\" height=\"10\" /></td>\r\n                 " +
                    " <td align=\"left\"><a href=\"http://www.google.com/search?q=");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 121 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 4944, 109, false });
// Builds a single search phrase from the code and source before encoding. Code 7036 with source
// "Service Control Manager" gives "event+7036+Service+Control+Manager".
@__w.Write(System.Web.HttpUtility.UrlEncode("event " + drEvent["Eventcode"].ToString() + " " + drEvent["Sourcename"].ToString()));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        5053,
                        245,
                        true});
            @__w.Write("\"  target=\"_blank\" >Google</a></td>\r\n                </tr>\r\n             " +
                    " </table></td>\r\n              <td valign=\"top\" class=\"stipleft\"><table wi" +
                    "dth=\"640\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                <tr" +
                    ">\r\n                  <td>");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 125 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 5298, 72, false });
@__w.Write(GARTATRO.General.FixMessage(Server.HtmlEncode(drEvent["Message"].ToString())));
__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/events.aspx",
                        5370,
                        156,
                        true});
            @__w.Write("</td>\r\n                  </tr>\r\n                </table></td>\r\n      " +
                    "        </tr>\r\n          </table></td>\r\n        </tr>\r\n      </tabl" +
                    "e></td>\r\n  </tr>\r\n  ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
#line 134 "events.aspx"
__PageInspector_BeginRenderTracing(new object[] { @__w, "/events.aspx", 5526, 29, false });
 i++;
            }

__PageInspector_EndRenderTracing(new object[] { @__w});
#line default
#line hidden
            @__PageInspector_BeginRenderTracing(new object[] {
                    @__w,
                    "/events.aspx",
                    5555,
                    12,
                    true});
            // Closes the outer rows table opened before the loop; it is written even when DsEvents
            // has no rows.
            @__w.Write("\r\n</table>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                    @__w});
        }

        /// <summary>
        /// Builds the page itself. It sets page-wide options and attaches the two content templates
        /// to the master's regions, and leaves the event data to Page_Load.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.events_aspx @__ctrl) {
            // Both content templates below must match ContentPlaceHolder IDs in this master;
            // otherwise the framework rejects the page.
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off for the whole page, so the drop-down's items are rebuilt by
            // Page_Load on every request.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            #line 1 "events.aspx"
    // Calls the page's InitializeCulture hook while the tree is built. Any culture it sets is
    // therefore in place before Page_Load and rendering, which affects the ToString("d") date
    // grouping.
    this.InitializeCulture();

            #line default
            #line hidden
            // "assethead" gets the client script. Templates are instantiated by the master, which
            // calls the build method and, through it, the render delegate.
            this.AddContentTemplate("assethead", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            // "assetdetail" gets the drop-down, paging bar and event rows.
            this.AddContentTemplate("assetdetail", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // Literal line breaks around the content regions, added as children of the page.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n"));
        }

        /// <summary>
        /// Framework entry point that runs before Page_Load. It builds the control tree, which also
        /// creates the source drop-down and assigns the field, then attaches the shared file
        /// dependencies.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.events_aspx.@__fileDependencies);
            // Enables the framework's request validation for later reads of the query string, form
            // and cookies; a value it rejects makes that read throw.
            this.@Request.ValidateInput();
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            // Fixed for the type, so every instance reports the same hash code.
            return -495123133;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Delegates to the base page, which runs the full lifecycle: initialization,
            // Page_Load, then rendering through the template delegates.
            base.ProcessRequest(context);
        }

        private static global::System.Object @__stringResource;

        /// <summary>
        /// Shared by all instances; set once in the constructor when __initialized is false and
        /// read in FrameworkInitialize.
        /// </summary>
        private static global::System.Object @__fileDependencies;

        /// <summary>
        /// Resolved once when the type is initialized. Null when the helper type or method cannot
        /// be found, and every begin call then does nothing.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod =
            ((global::System.Reflection.MethodInfo)(@__PageInspector_LoadHelper("BeginRenderTracing")));

        /// <summary>
        /// Resolved the same way. It is null-checked separately, so a missing end method only
        /// disables end calls.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod =
            ((global::System.Reflection.MethodInfo)(@__PageInspector_LoadHelper("EndRenderTracing")));

        /// <summary>
        /// Used only by __BuildControlsource through __PageInspector_SetTraceData, with the same
        /// null check.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod =
            ((global::System.Reflection.MethodInfo)(@__PageInspector_LoadHelper("SetTraceData")));
    }
}
