/*
 * Writes the head markup of the main master page: a favicon link, stylesheet links, script tags
 * for jQuery, its plugins and the site's own scripts, and a small inline script. Each URL joins
 * GARTATRO.General.PathPrefix(), a fixed relative path and, for most assets, a query string
 * holding the HTML-encoded result of GetWebversion(false). Every piece of output is a separate
 * Write on the supplied HtmlTextWriter, and most writes sit between a
 * __PageInspector_BeginRenderTracing and a __PageInspector_EndRenderTracing call. Browsers run
 * script tags in document order, so the order of the writes is also the order in which the
 * libraries load.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Newtonsoft.Json;
using System.Web.Script.Serialization;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;

namespace ASP {
    public partial class main_master : global::SiteMaster {
        
        /// <summary>
        /// Renders the head links straight into __w and returns nothing, so output appears exactly
        /// in call order. Tags are split across writes: a literal opens an attribute with href=" or
        /// src=", the next writes supply the prefix, the path and the version, and a later literal
        /// closes the quote and the tag. Moving or removing a single write therefore leaves an
        /// attribute or tag unterminated.
        /// </summary>
        private void __Render__control4(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Each tracing call gets the path /main.master, an offset, a length and a flag. The
            // flag is true around literal markup and false around computed values such as the
            // prefix or the version. The offsets rise through the method in the same order as the
            // writes they bracket.
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1081, 38, true);
            __w.Write("\r\n    <link rel=\"shortcut icon\" href=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1119, 26, false);
            // PathPrefix() is written unencoded ahead of every asset path, so all URLs in this
            // head share whatever base it returns. The relative paths written after it start
            // without a slash, so any separator has to come from the prefix.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1145, 86, true);
            // The favicon link gets no version query string. The same literal then opens the first
            // stylesheet link, whose href the next prefix write begins.
            __w.Write("favicon.ico\" type=\"image/x-icon\" />\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1231, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1257, 15, true);
            // The ? ends the path, and the following write becomes the whole query string. For a
            // prefix P and a version V the attribute reads P + css/style.aspx? + V, so a changed
            // version value yields a different URL for the same file.
            __w.Write("css/style.aspx?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1272, 29, false);
            // GetWebversion(false) is HTML-encoded because it lands inside a double-quoted
            // attribute. The same expression follows every versioned asset below, so all of them
            // share one version token.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1301, 55, true);
            __w.Write("\" />\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1356, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1382, 43, true);
            // The jQuery UI stylesheet is linked here, well before the jQuery UI script further
            // down, and uses the same version suffix as style.aspx.
            __w.Write("css/lansweeper/jquery-ui-1.10.1.custom.css?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1425, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1454, 22, true);
            __w.Write("\" />\r\n    <link href=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1476, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1502, 82, true);
            // The cleditor stylesheet has no version suffix, unlike the stylesheets around it. The
            // literal goes on to open the bootstrap-select link.
            __w.Write("cleditor/jquery.cleditor.css\" rel=\"stylesheet\" type=\"text/css\"/>\r\n    <link href=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1584, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1609, 25, true);
            __w.Write("css/bootstrap-select.css?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1634, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1663, 55, true);
            // Closes the versioned bootstrap-select stylesheet link and opens the next one. The
            // stylesheet for bootstrap-select comes first here; its script is written much later.
            __w.Write("\" rel=\"stylesheet\" type=\"text/css\"/> \r\n    <link href=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1718, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1743, 79, true);
            // tableMultiselect.css ends the first group of stylesheets. The same literal opens the
            // first script tag, and from here on the order of writes is the order in which scripts
            // run.
            __w.Write("css/tableMultiselect.css\" rel=\"stylesheet\" type=\"text/css\"/>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1822, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1847, 64, true);
            // enums.js comes before jQuery, so anything it runs while loading cannot use jQuery,
            // which is written next.
            __w.Write("js/enums.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1911, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1937, 23, true);
            // jQuery 1.9.1 is loaded here. Every jQuery plugin and jQuery UI script below is
            // written after it, and in-order execution is what lets them find jQuery when they
            // run.
            __w.Write("js/jquery-1.9.1.min.js?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1960, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 1989, 75, true);
            // Closes the jQuery tag, which also carries a language attribute, and opens the next
            // script tag for the write that follows.
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            // jQuery Migrate, after jQuery: .live and the other calls that jQuery 1.9 dropped, which the scanning and licence pages make
            __w.Write(GARTATRO.General.PathPrefix());
            // These two writes have no tracing calls around them, and the Migrate URL has no
            // version query string. The literal ends by opening the script tag whose src the next
            // prefix write begins.
            __w.Write("js/jquery-migrate-1.4.1.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2064, 26, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2090, 25, true);
            // jquery.browser is written after both jQuery and jQuery Migrate, so both have already
            // run by the time it loads.
            __w.Write("js/jquery.browser.min.js?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2115, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2144, 77, true);
            __w.Write("\" type=\"text/javascript\"></script> \r\n    <script type=\"text/javascript\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2221, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2246, 37, true);
            // Several scripts, this one among them, are requested through a .js.aspx path instead
            // of a plain .js path. They still take the version as the query string.
            __w.Write("cleditor/jquery.cleditor.min.js.aspx?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2283, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2312, 30, true);
            __w.Write("\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2342, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2367, 69, true);
            // DragUpload.js is linked without a version suffix. The literal then opens the
            // MultiFile script tag.
            __w.Write("js/DragUpload.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2436, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2461, 28, true);
            // MultiFile, like cleditor, uses the .js.aspx form followed by the version.
            __w.Write("js/jquery.MultiFile.js.aspx?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2489, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2518, 53, true);
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2571, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2596, 78, true);
            // The three visibility scripts are written in the order fallback, core, timers, and
            // they run in that order. None of them carries a version suffix.
            __w.Write("js/visibility.fallback.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2674, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2699, 74, true);
            __w.Write("js/visibility.core.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2773, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2798, 63, true);
            // This literal closes the timers script and ends with a newline and indent without
            // opening a tag. The next literal starts a new script tag.
            __w.Write("js/visibility.timers.js\" type=\"text/javascript\"></script>\r\n    ");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2971, 19, true);
            __w.Write("\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 2990, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3015, 22, true);
            // lansweeper.js.aspx is the only asset whose query string holds more than the version.
            // It adds the current user's language and date format as named parameters after the
            // version.
            __w.Write("js/lansweeper.js.aspx?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3037, 28, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3065, 6, true);
            // The version is the first, unnamed item of the query, and & then adds named items.
            // The result has the form V&lang=L&dateformat=D.
            __w.Write("&lang=");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3071, 29, false);
            // Casting Lang to int writes its numeric value. If Lang is an enum, a member whose
            // value is 3 yields lang=3 rather than the member's name. User.Current() is called
            // again for the date format here and for the inline script below.
            __w.Write(System.Web.HttpUtility.HtmlEncode((int)GARTATRO.User.Current().Lang));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3100, 12, true);
            __w.Write("&dateformat=");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3112, 30, false);
            // DateFormat is HTML-encoded for the attribute, the same way the version is.
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().DateFormat));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3142, 282, true);
            // Closes the site script and opens the jQuery UI tag. Because jQuery UI comes after
            // it, lansweeper.js.aspx cannot use jQuery UI while it loads.
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3424, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3449, 34, true);
            // The jQuery UI script follows the stylesheet linked near the top. The timepicker and
            // datepicker-variable scripts written later depend on this position to load after it.
            __w.Write("js/jquery-ui-1.10.1.custom.min.js?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3483, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3512, 75, true);
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3587, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3612, 24, true);
            // DataTables is loaded after jQuery with the version suffix, as a plain .js path.
            __w.Write("js/jquery.dataTables.js?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3636, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3665, 75, true);
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3740, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3765, 34, true);
            // The validate plugin is written here. Validate-additional-methods-v6.js near the end
            // comes after it.
            __w.Write("js/jquery.validate_1-11-1.js.aspx?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3799, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3828, 75, true);
            __w.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3903, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 3928, 123, true);
            // Closes the jquery.form tag, which has no version, and opens an inline script that
            // assigns window.dateFormat. It leaves a double quote open for the next write to fill
            // and the one after to close.
            __w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n        window.dateFormat = \"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4051, 31, false);
            // The current user's DateFormat goes between the quotes and becomes a global
            // JavaScript string. The inline script runs before the timepicker, datepicker and
            // dateFormat scripts that follow, so any of them reading window.dateFormat while
            // loading already sees it.
            __w.Write(GARTATRO.User.Current().DateFormat);
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4082, 36, true);
            // Closes the string, the statement and the inline script, then opens the next script
            // tag.
            __w.Write("\";\r\n    </script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4118, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4143, 38, true);
            // The timepicker add-on comes after jQuery UI and after the inline date format
            // assignment, and it uses the .js.aspx form with the version.
            __w.Write("js/jquery-ui-timepicker-addon.js.aspx?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4181, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4210, 53, true);
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4263, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4288, 73, true);
            __w.Write("js/jquery.numeric.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4361, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4386, 68, true);
            // TabsV.min.js and the scripts next to it are linked without a version suffix.
            __w.Write("js/TabsV.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4454, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4479, 69, true);
            __w.Write("js/moment.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4548, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4573, 28, true);
            // bootstrap-select's script is written here, long after its stylesheet, and uses the
            // .js.aspx form with the version.
            __w.Write("js/bootstrap-select.js.aspx?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4601, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4630, 53, true);
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4683, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4708, 69, true);
            // dateFormat.js is written just before jquery.dateFormat.js, so it has already run
            // when the jQuery wrapper loads.
            __w.Write("js/dateFormat.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4777, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4802, 76, true);
            __w.Write("js/jquery.dateFormat.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4878, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4903, 92, true);
            __w.Write("js/moment.min.js\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\" src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 4995, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5020, 41, true);
            // The variable datepicker script is written after jQuery UI and after
            // window.dateFormat is set. It uses the .js.aspx form with the version.
            __w.Write("js/jquery.ui.datepicker-variable.js.aspx?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5061, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5090, 30, true);
            __w.Write("\"></script>\r\n    <script src=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5120, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5145, 37, true);
            // The additional validation methods come after the validate plugin written earlier, so
            // that plugin has already run when this file loads.
            __w.Write("js/Validate-additional-methods-v6.js?");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5182, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5211, 85, true);
            // Closes the last script and opens one more stylesheet link. main.master.css.aspx
            // becomes the last stylesheet in this head, so its rules win over earlier rules of
            // equal specificity.
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5296, 25, false);
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5321, 36, true);
            // This is the only versioned URL that names its parameter. The version goes in as
            // webversion=V instead of as the bare query string.
            __w.Write("css/main.master.css.aspx?webversion=");
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5357, 29, false);
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __PageInspector_EndRenderTracing(__w);
            
            __PageInspector_BeginRenderTracing(__w, "/main.master", 5386, 9, true);
            // The final literal closes the link tag and adds a newline and indent, so no tag is
            // left open when the method returns.
            __w.Write("\"/>\r\n    ");
            __PageInspector_EndRenderTracing(__w);
        }
    }
}
