#pragma warning disable 1591
namespace ASP
{
    
    
    /// <summary>
    /// Derives from helpdesk_Default, whose members this class reads and assigns, and implements
    /// IHttpHandler so ASP.NET can hand a request straight to ProcessRequest.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class helpdesk_default_aspx : global::helpdesk_Default, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by every instance of the page: once the first constructor has
        /// computed the wrapped dependency list, later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer with offset 0 during FrameworkInitialize; this class
        /// never assigns it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the six dependency paths, computed once and handed to
        /// AddWrappedFileDependencies by every instance, so that a change to the page, either
        /// master file or any listed code file makes ASP.NET recompile the page.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="helpdesk_default_aspx"/> class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public helpdesk_default_aspx() {
            // The array exists only inside the first-instance block; later instances never
            // allocate it.
            string[] dependencies;
            // Set on every instance, before FrameworkInitialize runs, so ResolveUrl and the
            // relative "../images/..." paths in this page resolve against the ~/helpdesk/ folder.
            this.AppRelativeVirtualPath = "~/helpdesk/Default.aspx";
            // Only the first instance in the AppDomain enters here; every later constructor reuses
            // the static dependency field.
            if ((global::ASP.helpdesk_default_aspx.@__initialized == false)) {
                // Six entries: the page markup, both master page files and their code files, and
                // the page's own code file. Growing this list means raising the array size as
                // well.
                dependencies = new string[6];
                dependencies[0] = "~/helpdesk/Default.aspx";
                dependencies[1] = "~/helpdesk/helpdesk.master";
                dependencies[2] = "~/helpdesk/helpdesk.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/helpdesk/default.aspx.cs";
                // The wrapped result, not the raw path array, is what AddWrappedFileDependencies
                // expects in FrameworkInitialize.
                global::ASP.helpdesk_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // The flag is raised only after the field is assigned, so on a single thread no
                // instance sees the flag set while the dependency field is still null.
                global::ASP.helpdesk_default_aspx.@__initialized = true;
            }
            // Applies to the request being served by this instance; Server.ScriptTimeout is
            // counted in seconds.
            base.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Builds the "helpdeskhead" content: it adds no child controls and only attaches a render
        /// delegate, so all head markup is produced by __RenderContent1 at render time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent1(global::System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head block: a shortcut icon, the title, then either the dashboard CSS and
        /// knowledgebase-search script or, for agents, the chart and widget scripts. Each chunk is
        /// wrapped in a Begin/End tracing pair carrying the page path, an offset, a length and a
        /// flag marking literal text; the pairs never change the output.
        /// </summary>
        private void @__RenderContent1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 691, 38, true);
@__w.Write("\r\n    <link rel=\"shortcut icon\" href=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 729, 38, false);
   // ResolveUrl turns the app-relative "~/images/widget.png" into a path the browser can use from
   // /helpdesk/.
   @__w.Write(base.ResolveUrl("~/images/widget.png"));
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 767, 34, true);
@__w.Write("\" type=\"image/png\" />\r\n    <title>");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 801, 25, false);
   // The title text is the output of GARTATRO.Tr.Do for "Dashboard" with the Html encoding mode,
   // because it is written between title tags.
   @__w.Write(GARTATRO.Tr.Do("Dashboard", GARTATRO.Tr.TranslationEncoding.Html));
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 826, 14, true);
 @__w.Write("</title>\r\n    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 840, 40, false);

        // Users for whom IsAgent() is false get the dashboard CSS and knowledgebase script; the
        // else branch writes the agents' chart and widget scripts. __RenderContent2 makes the same
        // split for the body, so both halves must stay in step.
        if (!GARTATRO.User.Current().IsAgent())
        {

@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 880, 594, true);
@__w.Write("\r\n        <style type=\"text/css\">\r\n            #hdclientmain\r\n            {\r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 1474, 94, false);
 // Reads row 0 of the DataTable held in Application["hdlook"] and casts its "customheader" value
 // to bool; an empty table or a DBNull value makes this throw. True gives #hdclientmain a 120px
 // top margin, false gives 100px.
 if ((bool)((System.Data.DataTable)Application["hdlook"]).Rows[0]["customheader"]) { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 1568, 49, true);
@__w.Write("\r\n                    margin-top: 120px;\r\n\t\t\t    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 1617, 30, false);
 } else { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 1647, 58, true);
@__w.Write("\r\n                    margin-top: 100px;\r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 1705, 5, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 1710, 2839, true);
// Each direct child div of #hdclientmain floats left with a 47px left margin, so the dashboard
// columns sit side by side.
@__w.Write("\r\n            }\r\n            #hdclientmain > div\r\n            {\r\n                float: left;\r\n                margin-left: 47px;\r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 4549, 101, false);
 // The knowledgebase column is shown only when kbenabled is true and the session's "kbcategories"
 // dictionary has at least one entry. In that case each column is 300px wide, otherwise 473px, so
 // the remaining columns fill the row. The && short-circuits, so Session["kbcategories"] is read
 // only when kbenabled is true, and then it must hold a Dictionary<int, bool>.
 if (kbenabled && ((System.Collections.Generic.Dictionary<int, bool>)Session["kbcategories"]).Count > 0) { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 4650, 53, true);
@__w.Write("\r\n                    width: 300px;\r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 4703, 13, false);
 } else { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 4716, 60, true);
@__w.Write("\r\n                     width: 473px;      \r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 4776, 5, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 4781, 1410, true);
@__w.Write("\r\n            }\r\n            #hdclientmain > div td a\r\n            {\r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 6191, 101, false);
 // Same condition as for the column width: links get 270px inside 300px columns, or 420px inside
 // 473px columns. Keep this test identical to the one that decides whether the knowledgebase panel
 // is rendered.
 if (kbenabled && ((System.Collections.Generic.Dictionary<int, bool>)Session["kbcategories"]).Count > 0) { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 6292, 53, true);
@__w.Write("\r\n                    width: 270px;\r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 6345, 13, false);
 } else { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 6358, 60, true);
@__w.Write("\r\n                     width: 420px;      \r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 6418, 5, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 6423, 1940, true);
// Client rule for the knowledgebase search: fewer than 3 characters in #kbsearch shows the
// #kbtooshort label and cancels the click, so no request is sent.
@__w.Write("\r\n            }\r\n        </style>\r\n        <script type=\"text/javascript\">\r\n            $(function () {\r\n                $('#kbsearchbutton').click(function () {\r\n                    if ($('#kbsearch').val().length < 3) {\r\n                        $('#kbtooshort').text('");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 8363, 59, false);
 // Uses the Javascript encoding mode because the text is placed inside a single-quoted JavaScript
 // string literal.
 @__w.Write(GARTATRO.Tr.Do("Too short", GARTATRO.Tr.TranslationEncoding.Javascript)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 8422, 309, true);
// The search is posted first, and the browser navigates only in the $.post success callback, so
// the server has stored the search before the knowledgebase page loads. Both URLs start with
// GARTATRO.General.PathPrefix().
@__w.Write("!').show();\r\n                        return false;\r\n                    }\r\n                    $.post('");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 8731, 25, false);
 // PathPrefix() is written raw into a JavaScript string, so it must not contain a single quote.
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 8756, 283, true);
@__w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch', { search: encodeURIComponent($('#kbsearch').val()) }, function () { // the words the knowledgebase's search (srch) reads\r\n                        window.location = '");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9039, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9064, 264, true);
// The same text is passed again as the srch query parameter, URI-encoded, after the post has
// completed.
@__w.Write("Knowledgebase/Default.aspx?srch=' + encodeURIComponent($('#kbsearch').val());\r\n                    });\r\n                    return false;\r\n                });\r\n            });\r\n        </script>\r\n    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9328, 19, false);

        }
        else
        {

@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9347, 55, true);
// Agent branch: every stylesheet and script URL is followed by "?" and the HTML-encoded
// GetWebversion(false) value, so a new value gives a new URL and browsers fetch the file again
// instead of using a cached copy.
@__w.Write("\r\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9402, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9427, 26, true);
@__w.Write("css/jquery.jqplot.min.css?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9453, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9482, 27, true);
@__w.Write("\" />\r\n        <script src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9509, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9534, 31, true);
@__w.Write("js/jquery.textarea-expander.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9565, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9594, 120, true);
// The IE conditional comment loads excanvas.js only in Internet Explorer versions below 9, which
// ignore the tag otherwise.
@__w.Write("\" type=\"text/javascript\"></script> \r\n        <!--[if lt IE 9]><script language=\"javascript\" type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9714, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9739, 83, true);
@__w.Write("js/excanvas.js\"></script><![endif]-->\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9822, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9847, 24, true);
@__w.Write("js/jquery.jqplot.min.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9871, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9900, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9957, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 9982, 29, true);
@__w.Write("js/jqplot.pieRenderer.min.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10011, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10040, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10097, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10122, 29, true);
@__w.Write("js/jqplot.barRenderer.min.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10151, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10180, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10237, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10262, 38, true);
@__w.Write("js/jqplot.categoryAxisRenderer.min.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10300, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10329, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10386, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10411, 29, true);
@__w.Write("js/jqplot.pointLabels.min.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10440, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10469, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10526, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10551, 40, true);
@__w.Write("js/jqplot.canvasAxisTickRenderer.min.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10591, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10620, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10677, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10702, 36, true);
@__w.Write("js/jqplot.canvasTextRenderer.min.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10738, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10767, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10824, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10849, 16, true);
@__w.Write("js/sorttable.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10865, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10894, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10951, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 10976, 25, true);
@__w.Write("js/jqplot.highlighter.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11001, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11030, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11087, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11112, 15, true);
@__w.Write("js/xml2json.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11127, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11156, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11213, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11238, 23, true);
// The configuration table script is served by an .aspx endpoint, so it carries the same version
// query string as the static files.
@__w.Write("js/ConfigTable.js.aspx?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11261, 29, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11290, 57, true);
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11347, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11372, 12, true);
@__w.Write("js/JSON2.js?");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11384, 28, false);
 // Unlike the other script URLs, this version value is written without HtmlEncode.
 @__w.Write(GARTATRO.General.GetWebversion(false)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11412, 489, true);
// Starts the inline agent script; the globals it defines (numberOfWidgets, widgetHandler,
// document.page, WidgetHeader, WidgetHeaderNoEdit, txtLang) are available to the scripts loaded
// above once they run.
@__w.Write("\"></script>\r\n        <script type=\"text/javascript\">\r\n            var numberOfWidgets = ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11901, 23, false);
 // NumberOfWidgets is written unquoted as a JavaScript expression, so its string form must be a
 // valid number.
 @__w.Write(NumberOfWidgets); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 11924, 263, true);
@__w.Write(";\r\n            $(function () {\r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12187, 42, false);
 // A query string of save=1 adds a call to AddWidgetsToggle() at the start of the ready handler;
 // any other value or no value leaves it out.
 if (Request.QueryString["save"] == "1") { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12229, 28, true);
@__w.Write("AddWidgetsToggle();");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12257, 7, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12264, 148, true);
// Changing a radio button in the .templatelist list posts the chosen template value with the
// current tabID to usersettings.aspx?action=savetemplate. On success it sets window.togglehead and
// reloads helpdesk/Default.aspx. preventDefault stops the browser's own handling of the change.
@__w.Write("\r\n                $(\".templatelist input\").on(\"change\", function(event) {\r\n                    event.preventDefault();\r\n                    $.post(\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12412, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12438, 44, true);
@__w.Write("usersettings.aspx?action=savetemplate&tabID=");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12482, 11, false);
 // tabID is written raw into the query string of the post URL, so its string form must be
 // URL-safe.
 @__w.Write(tabID); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12493, 144, true);
// The reply data is ignored; only completion of the post triggers the reload.
@__w.Write("&template=\"+$(this).val(), \"\", function(data) {\r\n\r\n                        window.togglehead = true;\r\n                        window.location =\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12637, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 12663, 1655, true);
@__w.Write("helpdesk/Default.aspx\";\r\n                    });\r\n                });\r\n                widgetHandler = '");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 14318, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 14344, 99, true);
// widgetHandler and document.page.tabID are set as globals for the widget scripts; tabID is
// written unquoted, so its string form must be a valid JavaScript value.
@__w.Write("WidgetHandler.ashx';\r\n                document.page = { tabID: ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 14443, 12, false);
 @__w.Write(tabID); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 14455, 458, true);
// WidgetHeader appends a widget's top bar and body to box from the txt array: txt[0] is the id
// suffix for WIcon, WTitle and drbox, txt[1] the title and txt[2] the icon path. If txt[2] already
// starts with PathPrefix, the src becomes "/" plus txt[2] without its leading slash; otherwise
// PathPrefix is prepended. Example with prefix "/hd/": "images/a.png" gives "/hd/images/a.png",
// and "/hd/images/a.png" gives "/" + "hd/images/a.png", the same path.
@__w.Write(" };\r\n                window.WidgetHeader = function (box, txt) {\r\n                    box.append(\"<div class='box_top' style='padding-left:4px;'><div><img id='WIcon\" + txt[0] + \"' src='\" + (\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 14913, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 14939, 26, true);
@__w.Write("\" == txt[2].substring(0, \"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 14965, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 14991, 19, true);
@__w.Write("\".length) ? \"/\" : \"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15010, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15036, 207, true);
// "<\/" is used in place of "</" in the JavaScript strings so that an HTML parser does not read a
// closing tag such as </script> inside them.
@__w.Write("\") + (txt[2][0] == '/' ? txt[2].substring(1) : txt[2]) + \"' style='margin-bottom:-4px;' height='16' width='16'\\/><\\/div><span id='WTitle\" + txt[0] + \"'> \" + txt[1] + \" <\\/span><img class='DeleteWidget' src='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15243, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15269, 49, true);
@__w.Write("images/close.png'  height='16' width='16' title='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15318, 58, false);
 // The button titles are built with the Html encoding mode and then passed through
 // JavaScriptStringEncode, because the text sits in a single-quoted HTML attribute inside a
 // double-quoted JavaScript string; JavaScriptStringEncode escapes the quotes and backslashes that
 // would otherwise end the literal.
 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Delete", GARTATRO.Tr.TranslationEncoding.Html))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15376, 59, true);
@__w.Write("' onclick='DeleteWidget(this)'\\/><img class='arrow-4' src='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15435, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15461, 47, true);
@__w.Write("images/move.png' height='16' width='16' title='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15508, 56, false);
 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Move", GARTATRO.Tr.TranslationEncoding.Html))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15564, 28, true);
@__w.Write("'\\/><img class='editb' src='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15592, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15618, 24, true);
@__w.Write("images/edit.png' title='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15642, 56, false);
 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Edit", GARTATRO.Tr.TranslationEncoding.Html))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15698, 144, true);
// The edit icon calls EditWidget(this) and the delete icon calls DeleteWidget(this); the second
// append adds a box_main div with id drbox plus txt[0] that holds a loading image.
@__w.Write("' onclick='EditWidget(this)'\\/><\\/div><\\/div>\").append(\"<div id='drbox\" + txt[0] + \"' class='box_main'><div style='text-align:center'><img src='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15842, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 15868, 323, true);
// WidgetHeaderNoEdit writes the same markup as WidgetHeader but without the edit icon; a change to
// the shared part of one header usually needs the same change in the other.
@__w.Write("images/loading.gif' width='32' height='32'\\/><\\/div><\\/div>\");\r\n                };\r\n                window.WidgetHeaderNoEdit = function (box, txt) {\r\n                    box.append(\"<div class='box_top' style='padding-left:4px;'><div><img id='WIcon\" + txt[0] + \"' src='\" + (\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16191, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16217, 26, true);
@__w.Write("\" == txt[2].substring(0, \"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16243, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16269, 19, true);
@__w.Write("\".length) ? \"/\" : \"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16288, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16314, 207, true);
@__w.Write("\") + (txt[2][0] == '/' ? txt[2].substring(1) : txt[2]) + \"' style='margin-bottom:-4px;' height='16' width='16'\\/><\\/div><span id='WTitle\" + txt[0] + \"'> \" + txt[1] + \" <\\/span><img class='DeleteWidget' src='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16521, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16547, 49, true);
@__w.Write("images/close.png' height='16' width='16'  title='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16596, 58, false);
 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Delete", GARTATRO.Tr.TranslationEncoding.Html))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16654, 59, true);
@__w.Write("' onclick='DeleteWidget(this)'\\/><img class='arrow-4' src='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16713, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16739, 47, true);
@__w.Write("images/move.png' height='16' width='16' title='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16786, 56, false);
 @__w.Write(System.Web.HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("Move", GARTATRO.Tr.TranslationEncoding.Html))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16842, 117, true);
@__w.Write("'\\/><\\/div><\\/div>\").append(\"<div id='drbox\" + txt[0] + \"' class='box_main'><div style='text-align:center'><img src='");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16959, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 16985, 396, true);
// initTabButtons() is called last in the ready handler, after both header builder functions exist
// on window.
@__w.Write("images/loading.gif' width='32' height='32'\\/><\\/div><\\/div>\");\r\n                };\r\n                initTabButtons();\r\n            });\r\n            /* lost text, the page's own paths of the widgets' handler (its calls: ~/js/TabsV.min.js): ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 17381, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 17407, 1456, true);
@__w.Write(" ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 18863, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 18889, 1514, true);
// txtLang maps a fixed key to the delete-confirmation text. The value sits in a single-quoted
// JavaScript string but is written with the Html encoding mode.
@__w.Write(" */\r\n            var txtLang = { 'Are you sure you want to delete widget': '");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 20403, 60, false);
 @__w.Write(GARTATRO.Tr.Do("Are you sure you want to delete this widget?", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 20463, 171, true);
@__w.Write("' };\r\n            /* lost text: ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 20634, 26, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 20660, 2769, true);
@__w.Write(" */\r\n            $(function () {\r\n                ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 23429, 17, false);
 // Loadertext is written raw inside a ready handler, so it must be complete JavaScript statements;
 // it runs after the page has loaded.
 @__w.Write(Loadertext); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 23446, 1151, true);
@__w.Write("\r\n            });\r\n        </script>\r\n    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 24597, 7, false);
            }
@__PageInspector_EndRenderTracing(  @__w );
        }
        
        /// <summary>
        /// Resolves a static helper of the Page Inspector tracing type by name. Type.GetType is
        /// called with throwOnError set to false, so when the assembly cannot be loaded it returns
        /// null and this method returns null; GetMethod also returns null for an unknown name.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName)
        {
            System.Type helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false /*throwOnError*/, false /*ignoreCase*/);
            if (helpersType != null)
            {
                return helpersType.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Static initializers run once per type, so each helper lookup happens once rather than on
        /// every tracing call.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        private void @__PageInspector_BeginRenderTracing(params object[] parameters)
        {
            // A null method means tracing is not available; the call then does nothing and
            // rendering goes on unchanged.
            if (@__PageInspector_BeginRenderTracingMethod != null)
            {
                // Invoked with a null target because the helper is static; the params array is
                // passed on as the argument list, so the argument count and order must match the
                // helper's signature.
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// End counterpart of the Begin helper, resolved once in the same way; every Begin call in
        /// the render methods is followed by an End call.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        private void @__PageInspector_EndRenderTracing(params object[] parameters)
        {
            if (@__PageInspector_EndRenderTracingMethod != null)
            {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The eight list item builders differ only in their number: item N has Value "N" and text
        /// that is an image tag pointing to ../images/templateN.png, relative to /helpdesk/.
        /// Example: item 3 has Value "3" and shows template3.png.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            // This Value is what the templatelist change handler reads with $(this).val() and
            // posts as the template parameter.
            @__ctrl.Value = "1";
            @__ctrl.Text = "<img src=\"../images/template1.png\" height=\"19\" width=\"60\"/>";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "<img src=\"../images/template2.png\" height=\"19\" width=\"60\"/>";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "3";
            @__ctrl.Text = "<img src=\"../images/template3.png\" height=\"19\" width=\"60\"/>";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "4";
            @__ctrl.Text = "<img src=\"../images/template4.png\" height=\"19\" width=\"60\"/>";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "5";
            @__ctrl.Text = "<img src=\"../images/template5.png\" height=\"19\" width=\"60\"/>";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "6";
            @__ctrl.Text = "<img src=\"../images/template6.png\" height=\"19\" width=\"60\"/>";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "7";
            @__ctrl.Text = "<img src=\"../images/template7.png\" height=\"19\" width=\"60\"/>";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "8";
            @__ctrl.Text = "<img src=\"../images/template8.png\" height=\"19\" width=\"60\"/>";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control2(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            global::System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__ctrl.Add(@__ctrl3);
            global::System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control4();
            @__ctrl.Add(@__ctrl4);
            global::System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control5();
            @__ctrl.Add(@__ctrl5);
            global::System.Web.UI.WebControls.ListItem @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control6();
            @__ctrl.Add(@__ctrl6);
            global::System.Web.UI.WebControls.ListItem @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control7();
            @__ctrl.Add(@__ctrl7);
            global::System.Web.UI.WebControls.ListItem @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control8();
            @__ctrl.Add(@__ctrl8);
            global::System.Web.UI.WebControls.ListItem @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control9();
            @__ctrl.Add(@__ctrl9);
            global::System.Web.UI.WebControls.ListItem @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control10();
            @__ctrl.Add(@__ctrl10);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.RadioButtonList @__BuildControltemplate() {
            global::System.Web.UI.WebControls.RadioButtonList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.RadioButtonList();
            this.template = @__ctrl;
            // The skin is applied before ID and the other properties are set, so those explicit
            // values override the skin's values.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "template";
            @__ctrl.CssClass = "templatelist";
            @__ctrl.AutoPostBack = false;
            @__ctrl.RepeatColumns = 2;
            this.@__BuildControl__control2(@__ctrl.Items);
            // Attaches trace data (page path, offset, length, literal flag) to the control; like
            // the render tracing, it does nothing when the helper cannot be loaded.
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 33833, 1185, false);
            return @__ctrl;
        }
        
        /// <summary>
        /// Same null-guarded reflection call as the two render tracing wrappers, for the
        /// SetTraceData helper.
        /// </summary>
        private void __PageInspector_SetTraceData(params object[] parameters)
        {
            if (@__PageInspector_SetTraceDataMethod != null)
            {
                @__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }

        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control12() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n                                    <div xml:lang=\"");
            @__ctrl.SetStaticString(1, "\" class=\"drag\">\r\n                                        <img style=\"margin-bottom: -5px;\" src=\"../");
            @__ctrl.SetStaticString(2, "\" width=\"16\" height=\"16\"/>\r\n                                        <a class=\"widgetLnk\" title=\"");
            // The slots are filled only when the DataList data-binds its items, which raises
            // DataBinding on this control.
            @__ctrl.DataBinding += new global::System.EventHandler(this.@__DataBind__control12);
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 35239, 195, false);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the two slots from the current data item's ControlID and Icon, converted with the
        /// current culture. this.Eval reads whatever item the page's binding context holds at that
        /// moment.
        /// </summary>
        public void @__DataBind__control12(object sender, System.EventArgs e) {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl = ((global::System.Web.UI.DataBoundLiteralControl)(sender));
            global::System.Web.UI.WebControls.DataListItem Container = ((global::System.Web.UI.WebControls.DataListItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("ControlID"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(this.Eval("Icon"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control13() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            // Two static strings and one bound slot: the first closes the title attribute opened
            // by control12 and opens the link with href "#1", the slot holds Controlname, and the
            // second closes the link and the div.
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\" href=\"#1\">\r\n                                            ");
            @__ctrl.SetStaticString(1, "</a>\r\n                                    </div>\r\n                                ");
            @__ctrl.DataBinding += new global::System.EventHandler(this.@__DataBind__control13);
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 35577, 84, false);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the single slot with the data item's Controlname, converted with the current
        /// culture.
        /// </summary>
        public void @__DataBind__control13(object sender, System.EventArgs e) {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl = ((global::System.Web.UI.DataBoundLiteralControl)(sender));
            global::System.Web.UI.WebControls.DataListItem Container = ((global::System.Web.UI.WebControls.DataListItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("Controlname"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control11(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control12();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl12);
            global::System.Web.UI.DataBoundLiteralControl @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control11));
        }
        
        private void @__Render__control11(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            // Controls[0] and Controls[1] rely on the order in which __BuildControl__control11
            // added the two literals; reordering those adds would break the markup.
            parameterContainer.Controls[0].RenderControl(@__w);
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 35530, 47, false);
   // The text is written inside the title attribute, hence the Html encoding mode.
   @__w.Write(GARTATRO.Tr.Do("Drag and drop this widget below", GARTATRO.Tr.TranslationEncoding.Html));
@__PageInspector_EndRenderTracing(  @__w );
            parameterContainer.Controls[1].RenderControl(@__w);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.DataList @__BuildControllistDiv() {
            global::System.Web.UI.WebControls.DataList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DataList();
            this.listDiv = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ItemTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control11));
            @__ctrl.ID = "listDiv";
            @__ctrl.RepeatColumns = 4;
            @__ctrl.RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Vertical;
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 35104, 699, false);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlpageHeader() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.pageHeader = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "pageHeader";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "pageHeader");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display: none;float:left; box-shadow: -1px 3px 3px 0 #CCCCCC; width: 100%; background-color: #FFFFFF;");
            global::System.Web.UI.WebControls.RadioButtonList @__ctrl33;
            @__ctrl33 = this.@__BuildControltemplate();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl33);
            global::System.Web.UI.WebControls.DataList @__ctrl34;
            @__ctrl34 = this.@__BuildControllistDiv();
            @__parser.AddParsedSubObject(@__ctrl34);
            // Because a render delegate is set, the children render only where __RenderpageHeader
            // calls them, not in default order.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderpageHeader));
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 33548, 165, false);
            return @__ctrl;
        }
        
        /// <summary>
        /// Table layout: a 200px cell holds the template list, a second cell holds the widget list,
        /// and a third cell shows the dragdrop image whose title is the output of Tr.Do.
        /// </summary>
        private void @__RenderpageHeader(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33713, 120, true);
@__w.Write("\r\n            <table>\r\n                <tr>\r\n                    <td width=\"200\" valign=\"top\">\r\n                        ");
@__PageInspector_EndRenderTracing(  @__w );
            // Index 0 is the template list and index 1 is the widget list, matching the order of
            // AddParsedSubObject in __BuildControlpageHeader.
            parameterContainer.Controls[0].RenderControl(@__w);
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 35018, 86, true);
@__w.Write("\r\n                        <td align=\"left\" valign=\"top\">\r\n                            ");
@__PageInspector_EndRenderTracing(  @__w );
            parameterContainer.Controls[1].RenderControl(@__w);
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 35803, 100, true);
@__w.Write("\r\n                        </td>\r\n                        <td align=\"left\" valign=\"bottom\"><img src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 35903, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 35928, 51, true);
@__w.Write("images/dragdrop.png\" width=\"65\" height=\"70\" title=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 35979, 58, false);
 @__w.Write(GARTATRO.Tr.Do("Drag & Drop Widgets to customize your page", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 36037, 116, true);
@__w.Write("\"/></td>\r\n                </tr>\r\n            </table>\r\n            <div class=\"bluel\">\r\n            </div>\r\n        ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 36153, 6, false);
 }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control14() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Whitespace literal that sits before mainWidgets inside the body div.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n            ");
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 36201, 14, true);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control15() {
            global::System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n            ");
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 36252, 14, true);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlmainWidgets() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.mainWidgets = @__ctrl;
            @__ctrl.ID = "mainWidgets";
            global::System.Web.UI.LiteralControl @__ctrl34;
            @__ctrl34 = this.@__BuildControl__control15();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl34);
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 36215, 57, false);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.LiteralControl @__BuildControl__control16() {
            global::System.Web.UI.LiteralControl @__ctrl;
            // Adds a MessageDialog div marked with the "hide" class and an iframe named frmwidget
            // with display:none.
            @__ctrl = new global::System.Web.UI.LiteralControl("\r\n            <div id=\"MessageDialog\" title=\"Loading\" class=\"hide\">\r\n                <div class=\"ajaxLoading\">\r\n                </div>\r\n            </div>\r\n            <iframe name=\"frmwidget\" style=\"display: none\"></iframe>\r\n        ");
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 36272, 234, true);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlbody() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.body = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "body";
            global::System.Web.UI.LiteralControl @__ctrl34;
            @__ctrl34 = this.@__BuildControl__control14();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl34);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl35;
            @__ctrl35 = this.@__BuildControlmainWidgets();
            @__parser.AddParsedSubObject(@__ctrl35);
            global::System.Web.UI.LiteralControl @__ctrl36;
            @__ctrl36 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl36);
            __PageInspector_SetTraceData(  @__ctrl, @"/helpdesk/Default.aspx", 36171, 341, false);
            return @__ctrl;
        }

        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlContent2(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl37;
            @__ctrl37 = this.@__BuildControlpageHeader();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl37);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl38;
            @__ctrl38 = this.@__BuildControlbody();
            @__parser.AddParsedSubObject(@__ctrl38);
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main content. Users for whom IsAgent() is false get the news block, the
        /// Helpdesk links with ticket counts, up to ten ticket types and the optional knowledgebase
        /// panel; agents get the pageHeader and body controls.
        /// </summary>
        private void @__RenderContent2(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 24717, 6, true);
@__w.Write("\r\n    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 24723, 153, false);
 if (!GARTATRO.User.Current().IsAgent()) {
        // Master is cast to helpdesk_helpdesk, which throws if the page runs under another master
        // type. The news block appears only when the master's news collection has at least one
        // entry with Enabled set.
        if (((global::helpdesk_helpdesk)Master).news.Values.Count > 0 && System.Linq.Enumerable.Count(((global::helpdesk_helpdesk)Master).news, x => x.Value.Enabled) > 0) { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 24876, 53, true);
@__w.Write("\r\n            <div id=\"news\">\r\n                <p><b>");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 24929, 20, false);
 @__w.Write(GARTATRO.Tr.Do("News", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 24949, 124, true);
@__w.Write(":</b></p>\r\n                <div>\r\n                    <table>\r\n                        <tbody>\r\n                            ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25073, 266, false);

                                // news counts the rows written; it decides whether the "No news"
                                // row is needed.
                                int news = 0;
                                // Rows come from NewsController.GetClonedCachedNews() rather than
                                // the master's news collection tested above, so the fallback row
                                // appears only when the cached set has no enabled entry.
                                foreach (var n in global::GARTATRO.Controllers.NewsController.GetClonedCachedNews().Values)
                                {
                                    if (n.Enabled)
                                    {

@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25339, 109, true);
@__w.Write("\r\n                                        <tr>\r\n                                            <td valign=\"top\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25448, 91, false);

                                                // Type 5 gets an empty icon cell; any other type
                                                // uses images/p plus the type number plus .png.
                                                // Example: Type 2 gives images/p2.png.
                                                if (n.Type != 5)
                                                {

@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25539, 17, true);
@__w.Write("<img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25556, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25581, 8, true);
@__w.Write("images/p");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25589, 16, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(n.Type)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25605, 30, true);
@__w.Write(".png\" width=\"32\" height=\"32\"/>");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25635, 5, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25640, 68, true);
@__w.Write("</td>\r\n                                            <td width=\"100%\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25708, 81, false);
 // The news text for the current user's Lang is written as HTML, so it goes through
 // HtmlSanitizer.SanitizeHtml rather than HtmlEncode.
 @__w.Write(Vereyon.Web.HtmlSanitizer.SanitizeHtml(n.GetTextTranslation(GARTATRO.User.Current().Lang))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25789, 90, true);
@__w.Write("</td>\r\n                                        </tr>\r\n                                    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 25879, 178, false);

                                        news++;
                                    }
                                }
                                if (news == 0)
                                {

@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26057, 57, true);
@__w.Write("\r\n                                <tr><td>&nbsp;</td><td>");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26114, 23, false);
 @__w.Write(GARTATRO.Tr.Do("No news", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26137, 40, true);
@__w.Write("</td></tr>\r\n                            ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26177, 7, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26184, 120, true);
@__w.Write("\r\n                        </tbody>\r\n                    </table>\r\n                </div>\r\n            </div>  \r\n        ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26304, 23, false);
 } else 
        { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26327, 68, true);
// Without enabled news, a 100px spacer takes the place of the news block.
@__w.Write("\r\n            <div style=\"margin-top: 100px;\">&nbsp;</div>\r\n        ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26395, 7, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26402, 86, true);
@__w.Write("\r\n\r\n        <div style=\"margin: auto; width: 1000px; margin-bottom: 15px; margin-top: ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26488, 49, false);
 // Counts every entry in the master's news collection, enabled or not: any entry gives a 20px top
 // margin, none gives 45px.
 @__w.Write(((global::helpdesk_helpdesk)Master).news.Values.Count > 0 ? "20" : "45"); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26537, 77, true);
@__w.Write("px;\" id=\"hdclientmain\">\r\n            <div>\r\n                <img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26614, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26639, 74, true);
@__w.Write("images/voice-support.png\" width=\"71\" height=\"71\"/>\r\n                <span>");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26713, 24, false);
 @__w.Write(GARTATRO.Tr.Do("Helpdesk", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26737, 208, true);
@__w.Write("</span>\r\n                <br class=\"clear\"/>\r\n                <div class=\"devider\"></div>\r\n                <table id=\"clientmainlinks\">\r\n                    <tr>\r\n                        <td><img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26945, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 26970, 109, true);
@__w.Write("images/startnew16.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\r\n                        <td><a href=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27079, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27104, 28, true);
@__w.Write("helpdesk/NewTicket.aspx?tid=");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27132, 57, false);
 // The "newticket" session object must be present and hold a boxed int; a missing key or another
 // type makes the cast throw while the page renders.
 @__w.Write(System.Web.HttpUtility.HtmlEncode((int)((System.Collections.Generic.Dictionary<string, object>)GARTATRO.User.Current().SessionObjects)["newticket"])); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27189, 2, true);
@__w.Write("\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27191, 26, false);
 @__w.Write(GARTATRO.Tr.Do("New ticket", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27217, 144, true);
@__w.Write("</a></td>\r\n                        <td></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td><img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27361, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27386, 111, true);
@__w.Write("images/layers-stack.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\r\n                        <td><a href=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27497, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27522, 30, true);
// tst=-1 is the link labelled "My open tickets"; the closed-tickets link below uses tst=1.
@__w.Write("helpdesk/Tickets.aspx?tst=-1\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27552, 31, false);
 @__w.Write(GARTATRO.Tr.Do("My open tickets", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27583, 40, true);
@__w.Write("</a></td>\r\n                        <td>(");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27623, 78, false);
 // The open count is column 1 of the first added row of mytickets, parsed with int.Parse; no rows
 // shows 0, and a non-numeric value throws FormatException.
 @__w.Write(mytickets.AddedRows.Count > 0 ? int.Parse(mytickets.AddedRows[0][1]) : 0); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27701, 106, true);
@__w.Write(")</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td><img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27807, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27832, 103, true);
@__w.Write("images/tick.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\r\n                        <td><a href=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27935, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27960, 29, true);
@__w.Write("helpdesk/Tickets.aspx?tst=1\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 27989, 33, false);
 @__w.Write(GARTATRO.Tr.Do("My closed tickets", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28022, 40, true);
@__w.Write("</a></td>\r\n                        <td>(");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28062, 78, false);
 // The closed count comes from column 0 of the same row, with the same parsing rules.
 @__w.Write(mytickets.AddedRows.Count > 0 ? int.Parse(mytickets.AddedRows[0][0]) : 0); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28140, 99, true);
@__w.Write(")</td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td><img src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28239, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28264, 145, true);
@__w.Write("images/layout--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" alt=\"\"/></td>\r\n                        <td><a id=\"gototicket\" href=\"#\" title=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28409, 28, false);
 @__w.Write(GARTATRO.Tr.Do("Go to ticket", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28437, 2, true);
@__w.Write("\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28439, 28, false);
 @__w.Write(GARTATRO.Tr.Do("Go to ticket", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28467, 198, true);
@__w.Write("</a></td>\r\n                        <td></td>\r\n                    </tr>\r\n                </table>\r\n            </div>\r\n            <div style=\"margin-left: 47px;\">\r\n                <img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28665, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28690, 97, true);
@__w.Write("images/layers_big.png\" width=\"75\" height=\"71\" style=\"margin-left: 5px;\"/>\r\n                <span>");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28787, 26, false);
 @__w.Write(GARTATRO.Tr.Do("My Tickets", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28813, 136, true);
@__w.Write("</span>\r\n                <br class=\"clear\"/>\r\n                <div class=\"devider\"></div>\r\n                <table>\r\n                    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 28949, 515, false);

                        // Lists ticket types from clienttickettypes in row order. A row is written
                        // when its total is nonzero or the cached ticket type is Enabled, and each
                        // tid is written only once. count limits the list to ten rows: with twelve
                        // qualifying distinct tids the first ten are written, and the eleventh
                        // stops the loop.
                        int count = 0;
                        System.Collections.Generic.List<string> doneTicketTypes = new System.Collections.Generic.List<string>();
                        foreach (System.Data.DataRow dr in clienttickettypes.Rows)
                        {
                            // Both casts require "total" and "tid" to hold Int32 values; a DBNull
                            // or another numeric type throws InvalidCastException.
                            if ((System.Int32)dr["total"] != 0 ||
                                global::GARTATRO.Controllers.TicketTypeController.GetCachedTicketType((System.Int32)dr["tid"]).Enabled)
                            {
                                // doneTicketTypes stores tids as strings, so a tid repeated in
                                // later rows is skipped without increasing count.
                                if (!doneTicketTypes.Contains(dr["tid"].ToString()))
                                {
                                    // break leaves the whole loop, so rows after the tenth written
                                    // type are never examined.
                                    if (count >= 10)
                                        break;
                                    doneTicketTypes.Add(dr["tid"].ToString()); 

@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 29464, 89, true);
@__w.Write("\r\n                            <tr>\r\n                                <td><img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 29553, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 29578, 15, true);
@__w.Write("helpdesk/icons/");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 29593, 110, false);
 // The icon file name comes from the cache for this tid and is written without encoding inside the
 // src attribute.
 @__w.Write(global::GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Icon, dr["tid"].ToString())); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 29703, 183, true);
@__w.Write("\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>\r\n                                <td style=\"white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\"><a title=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 29886, 110, false);
 // The title attribute repeats the link text: the encoded type name, a non-breaking space, and the
 // total in parentheses when it is not "0". Example: name "Hardware" with total 3 gives "Hardware
 // (3)"; with total 0 just "Hardware ".
 @__w.Write(System.Web.HttpUtility.HtmlEncode(global::GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, dr["tid"].ToString()))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 29996, 6, true);
@__w.Write("&nbsp;");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30002, 40, false);
 if (dr["total"].ToString() != "0")
                                         { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30042, 1, true);
@__w.Write("(");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30043, 18, false);
@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["total"])); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30061, 1, true);
@__w.Write(")");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30062, 6, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30068, 193, true);
// The anchor carries the same inline style twice.
@__w.Write("\" style=\"float: left; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\" style=\"white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\" href=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30261, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30286, 27, true);
@__w.Write("helpdesk/Tickets.aspx?type=");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30313, 16, false);
 // The link filters Tickets.aspx by this type through the type query parameter.
 @__w.Write(System.Web.HttpUtility.HtmlEncode(dr["tid"])); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30329, 2, true);
@__w.Write("\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30331, 110, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(global::GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.TicketType, GARTATRO.Enums.TranslationAttribute.Name, dr["tid"].ToString()))); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30441, 6, true);
@__w.Write("&nbsp;");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30447, 40, false);
 if (dr["total"].ToString() != "0")
                                         { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30487, 1, true);
@__w.Write("(");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30488, 18, false);
@__w.Write(System.Web.HttpUtility.HtmlEncode(dr["total"])); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30506, 1, true);
@__w.Write(")");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30507, 6, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30513, 74, true);
@__w.Write("</a></td>\r\n                            </tr>\r\n                            ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30587, 132, false);
                                    count++;
}}}
                        // The "..." row depends on the number of rows in clienttickettypes, not on
                        // how many links the loop wrote.
                        if (clienttickettypes.Rows.Count > 10)
                        {
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30719, 30, true);
@__w.Write("<tr><td></td><td>...</td></tr>");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30749, 6, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30755, 60, true);
@__w.Write("\r\n                </table>\r\n            </div>\r\n            ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30815, 97, false);
 // Same condition as the CSS width choice in the head: the knowledgebase column appears only when
 // kbenabled is true and "kbcategories" is non-empty.
 if (kbenabled && ((System.Collections.Generic.Dictionary<int, bool>)Session["kbcategories"]).Count > 0) { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 30912, 90, true);
@__w.Write("\r\n                 <div style=\"margin-left: 47px;\">\r\n                    <img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 31002, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 31027, 74, true);
@__w.Write("images/info-blog.png\" width=\"71\" height=\"71\"/>\r\n                    <span>");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 31101, 29, false);
 @__w.Write(GARTATRO.Tr.Do("Knowledgebase", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 31130, 174, true);
@__w.Write("</span>\r\n                    <br class=\"clear\"/>\r\n                    <div class=\"devider\"></div>\r\n                    <div><span style=\"margin-left: 20px; font-size: 13px;\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 31304, 36, false);
 @__w.Write(GARTATRO.Tr.Do("Knowledgebase Search", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 31340, 614, true);
// #kbsearch, #kbsearchbutton and #kbtooshort are the ids the head script binds to; the label
// starts hidden and is shown by that script.
@__w.Write(":</span></div>\r\n                    <div>\r\n                        <table>\r\n                            <tr>\r\n                                <td><input type=\"text\" id=\"kbsearch\" name=\"kbsearch\" class=\"stylish\"/></td>\r\n                                <td><a href=\"#\" id=\"kbsearchbutton\"><img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 31954, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 31979, 305, true);
@__w.Write("images/magnifier.png\" width=\"16\" height=\"16\"/></a></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td colspan=\"2\"><label id=\"kbtooshort\" style=\"display: none;\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 32284, 25, false);
 @__w.Write(GARTATRO.Tr.Do("Too short", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 32309, 222, true);
@__w.Write("!</label>\r\n                                </td>\r\n                            </tr>\r\n                        </table>\r\n                    </div>\r\n                    <div><span style=\"margin-left: 20px; font-size: 13px;\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 32531, 35, false);
 @__w.Write(GARTATRO.Tr.Do("Last added articles", GARTATRO.Tr.TranslationEncoding.Html)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 32566, 69, true);
@__w.Write(":</span></div>\r\n                    <table>\r\n                        ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 32635, 77, false);
 // Lists every entry in lastkb.Values, in the dictionary's enumeration order, with no limit on the
 // number of rows.
 foreach (var kb in lastkb.Values)
                        { 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 32712, 102, true);
@__w.Write("\r\n                            <tr>\r\n                                <td valign=\"top\"><img alt=\"\" src=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 32814, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 32839, 199, true);
@__w.Write("images/file.gif\" width=\"16\" height=\"16\" valign=\"absbottom\"/></td>\r\n                                <td style=\"white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\"><a title=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33038, 35, false);
 // The article name from GetNameTranslation() is HTML-encoded both in the title attribute and in
 // the link text.
 @__w.Write(System.Web.HttpUtility.HtmlEncode(kb.GetNameTranslation())); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33073, 107, true);
@__w.Write("\" style=\"float: left; white-space: nowrap; overflow: hidden; text-overflow: ellipsis; width: 230px;\" href=\"");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33180, 25, false);
 @__w.Write(GARTATRO.General.PathPrefix());
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33205, 19, true);
// The link uses the Knowledgebase path with a kbid query parameter holding the encoded
// KBArticleID.
@__w.Write("Knowledgebase?kbid=");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33224, 26, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(kb.KBArticleID)); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33250, 2, true);
@__w.Write("\">");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33252, 34, false);
 @__w.Write(System.Web.HttpUtility.HtmlEncode(kb.GetNameTranslation())); 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33286, 70, true);
@__w.Write("</a></td>\r\n                            </tr>\r\n                        ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33356, 7, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33363, 70, true);
@__w.Write("\r\n                    </table>\r\n                </div>  \r\n            ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33433, 7, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33440, 80, true);
@__w.Write("\r\n        </div>\r\n        <br class=\"clear\"/>\r\n        <br class=\"clear\"/>\r\n    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 33520, 18, false);
 
        } else
        {

@__PageInspector_EndRenderTracing(  @__w );
        // Agent branch: Controls[0] is pageHeader and Controls[1] is body, following the order of
        // AddParsedSubObject in __BuildControlContent2.
        parameterContainer.Controls[0].RenderControl(@__w);
            
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 36159, 12, true);
@__w.Write("\r\n\r\n        ");
@__PageInspector_EndRenderTracing(  @__w );
        parameterContainer.Controls[1].RenderControl(@__w);
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 36512, 6, true);
@__w.Write("\r\n    ");
@__PageInspector_EndRenderTracing(  @__w );
@__PageInspector_BeginRenderTracing(  @__w, @"/helpdesk/Default.aspx", 36518, 7, false);
 } 
@__PageInspector_EndRenderTracing(  @__w );
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.helpdesk_default_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state off, the radio list and widget list keep no state across postbacks;
            // choosing a template is saved by the client script instead.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture is called before the content templates are added, so the culture
            // is set before any content builder runs.
            this.InitializeCulture();
            // The builders are only stored here; the master page instantiates them into its
            // content placeholders later in the page life cycle.
            this.AddContentTemplate("helpdeskhead", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("helpdeskcontent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.helpdesk_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.helpdesk_default_aspx.@__fileDependencies);
            // ValidateInput turns on request validation for the form, query string and cookie
            // collections, applied when they are read, so the Request.QueryString["save"] read
            // during rendering is validated.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return 1554657756;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
