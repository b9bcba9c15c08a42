/*
 * Serves the dashboard configuration screen by filling two content regions of Config.master with
 * render delegates rather than server controls. The head region sends no-cache headers and a
 * jQuery script. The main region draws a table of dashboard pages, each with three ordered report
 * lists, and an advanced settings form, all read from the Pages, Reportpages and Advancedsettings
 * tables of the base class. The script sends each edit as a GET request to Dashboardactions.aspx.
 * The constructor records file dependencies once, FrameworkInitialize builds the control tree, and
 * rendering then streams the markup; the list ids written in both regions must match.
 */
namespace ASP {
    #line 1 "/configuration/Config.master"
    using System;
    
    #line default
    #line hidden
    
    #line 18 "/configuration/Dashboard/Default.aspx"
    using System.Web.UI;
    
    #line default
    #line hidden
    
    #line 17 "/configuration/Dashboard/Default.aspx"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    #line 20 "/configuration/Dashboard/Default.aspx"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 15 "/configuration/Dashboard/Default.aspx"
    using System.Web.Profile;
    
    #line default
    #line hidden
    
    #line 22 "/configuration/Dashboard/Default.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 23 "/configuration/Dashboard/Default.aspx"
    
    #line default
    #line hidden
    
    #line 12 "/configuration/Dashboard/Default.aspx"
    
    #line default
    #line hidden
    
    #line 16 "/configuration/Dashboard/Default.aspx"
    using System.Security.Principal;
    
    #line default
    #line hidden
    
    #line 21 "/configuration/Dashboard/Default.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 2 "/main.master.cs"
    using System.Web.Services;
    
    #line default
    #line hidden
    
    #line 10 "/configuration/Dashboard/Default.aspx"
    using System.Data;
    
    #line default
    #line hidden
    
    #line 11 "/configuration/Dashboard/Default.aspx"
    using System.Linq;
    
    #line default
    #line hidden
    
    #line 14 "/configuration/Dashboard/Default.aspx"
    using System.Web.Caching;
    
    #line default
    #line hidden
    
    #line 26 "/configuration/Dashboard/Default.aspx"
    using System.Web.UI.WebControls.WebParts;
    
    #line default
    #line hidden
    
    #line 27 "/configuration/Dashboard/Default.aspx"
    
    #line default
    #line hidden
    
    #line 3 "/main.master.cs"
    using System.Web.SessionState;
    
    #line default
    #line hidden
    
    #line 5 "/main.master.cs"
    using System.Data.SqlClient;
    
    #line default
    #line hidden
    
    #line 8 "/main.master.cs"
    using System.Web.UI.WebControls;
    
    #line default
    #line hidden
    
    #line 9 "/main.master.cs"
    using System.Web.Security;
    
    #line default
    #line hidden
    
    #line 24 "/configuration/Dashboard/Default.aspx"
    
    #line default
    #line hidden
    
    #line 25 "/configuration/Dashboard/Default.aspx"
    using System.Xml.XPath;
    
    #line default
    #line hidden
    
    #line 1 "/main.master.cs"
    using System.Web;
    
    #line default
    #line hidden
    
    #line 13 "/configuration/Dashboard/Default.aspx"
    using System.Web.Configuration;
    
    #line default
    #line hidden
    
    #line 6 "/main.master.cs"
    using System.Web.UI.HtmlControls;
    
    #line default
    #line hidden
    
    /// <summary>
    /// The page class the runtime creates for each request. It inherits
    /// configuration_Dashboard_Default, whose Pages, Reportpages and Advancedsettings members the
    /// render methods read as data tables through Rows and AsEnumerable. IRequiresSessionState
    /// makes ASP.NET load session state with read and write access, so concurrent requests from one
    /// session run one after another. IHttpHandler lets the runtime hand the request straight to
    /// ProcessRequest.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_dashboard_default_aspx : global::configuration_Dashboard_Default, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so every instance of the page in the application domain shares it. The
        /// constructor sets it to true only after __fileDependencies has been filled, and checks it
        /// so the dependency list is built on the first construction alone; later requests reuse
        /// the stored list.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// This class only reads it, in FrameworkInitialize, where it is passed to
        /// SetStringResourcePointer with offset 0.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped form of the five virtual paths the constructor lists. It is filled on
        /// the first construction, and every instance then adds it to its own dependencies in
        /// FrameworkInitialize. That works because a constructor always runs before
        /// FrameworkInitialize on the same instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for every request, since each request gets a new page instance. It sets the page's
        /// virtual path, fills the shared dependency list on the first construction only, and
        /// raises the script timeout for the current request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_dashboard_default_aspx() {
            string[] dependencies;
            // Records the app-relative path of the markup file this class renders, the same path
            // that heads the dependency list below.
            this.AppRelativeVirtualPath = "~/configuration/Dashboard/Default.aspx";
            // Only the first construction in the application domain enters here; later ones find
            // the flag true and leave __fileDependencies as it is.
            if ((global::ASP.configuration_dashboard_default_aspx.@__initialized == false)) {
                // Five entries, one per file the page is built from: the page markup, the two
                // master files (Config.master and main.master), and the code files behind
                // main.master and behind the page. The array size has to match the number of
                // assignments below, or an unassigned slot stays null.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/Dashboard/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/Dashboard/Default.aspx.cs";
                // GetWrappedFileDependencies converts the path list into the form that
                // AddWrappedFileDependencies expects later. Storing the result in a static field
                // means the conversion runs once rather than on every request.
                global::ASP.configuration_dashboard_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the list is stored, so the flag being true means the list has
                // been built.
                global::ASP.configuration_dashboard_default_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 lets a request run for about 347 days
            // (30000000 / 86400 ≈ 347.2). ASP.NET applies this limit only when compilation debug
            // mode is off. The value is set on every construction because it belongs to the
            // current request's Server object, not to the class.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Called when the master page instantiates the HeadContent template. Instead of adding
        /// child controls, it gives the container a render delegate, so the container's whole
        /// output comes from __RenderContent1 at render time.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head region: first the no-cache response headers, then one script block. The
        /// script declares actions, the endpoint for every AJAX call, and selector, the three
        /// sortable list ids of every page. It also declares images. Once the DOM is ready, it
        /// wires delegated click, change and submit handlers for the table and lists that
        /// __RenderContent2 writes. Because the handlers are attached through $(document).on, they
        /// also cover elements added to the page later, such as new rows or list items.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            #line 433 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 433 "/configuration/Dashboard/Default.aspx"
            // Each Begin/End pair brackets one span of output for the optional tracing helper.
            // Begin gets the writer, the page's virtual path, two integers and a flag. In every
            // call in both render methods, the flag is true where the span that follows is literal
            // text and false where it is code. Without the helper assembly both calls do nothing.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 433, 6, true });
            __w.Write("\r\n    ");
            
            #line default
            #line hidden
            #line 433 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 439 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 439 "/configuration/Dashboard/Default.aspx"
            // This span is code, so its flag is false: nothing is written to the page here, and
            // only response headers change.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 439, 119, false });
            
            #line 439 "/configuration/Dashboard/Default.aspx"
            // The three caching settings below run while the page renders, so they take effect
            // only while output is still buffered; once headers have been sent, ASP.NET throws an
            // HttpException on any header change. Together they keep browsers and proxies from
            // reusing this screen, so every visit reloads the current page and report lists.
            base.Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            #line 439 "/configuration/Dashboard/Default.aspx"
            base.Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            #line 439 "/configuration/Dashboard/Default.aspx"
            // Expires counts minutes from now, so -1 dates the response one minute in the past and
            // marks it stale on arrival.
            base.Response.Expires = -1;
            
            #line default
            #line hidden
            #line 439 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 558 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 558 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 558, 271, true });
            // Opens the script and the actions string. The prefix and endpoint path written next
            // complete the string, and the closing quote and parenthesis come with the literal
            // after them.
            __w.Write("\n<script type=\"text/javascript\">\n    var actions = (\"");
            
            #line default
            #line hidden
            #line 558 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 829 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 829 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 829, 26, false });
            
            #line 829 "/configuration/Dashboard/Default.aspx"
            // The return value of GARTATRO.General.PathPrefix() goes straight into the JavaScript
            // string, so the endpoint is that prefix followed by
            // Configuration/Dashboard/Dashboardactions.aspx. Every $.get and the add-report dialog
            // below go to this one URL, told apart only by their action parameter.
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 829 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 855 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 855 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 855, 92, true });
            // Finishes the actions string and opens selector, which the loop below fills with one
            // jQuery id selector per priority list.
            __w.Write("Configuration/Dashboard/Dashboardactions.aspx\");\r\n\r\n\r\n\r\n    //sortable\r\n    var" +
                    " selector = \"");
            
            #line default
            #line hidden
            #line 855 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 947 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 947 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 947, 39, false });
            
            #line 948 "/configuration/Dashboard/Default.aspx"
            // Builds selector from the same Pages rows that __RenderContent2 turns into table
            // rows, three ids per page. For PageID values 3 and 9 it writes
            // #sort1_3,#sort2_3,#sort3_3,#sort1_9,#sort2_9,#sort3_9, with a trailing comma. With
            // no rows the string stays empty, and the script skips making anything sortable. These
            // ids match only while both loops read the same table during the same render.
            foreach (System.Data.DataRow r in this.Pages.Rows)
            {
                
                #line default
                #line hidden
                #line 947 "/configuration/Dashboard/Default.aspx"
                // This End closes the Begin written just before the loop. The Begin written at the
                // end of the body is closed either by this End on the next pass or by the End
                // after the loop. That crossing gives every Begin exactly one End, whether the
                // loop runs zero times or many; the same pattern wraps each if and foreach in both
                // render methods.
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 986 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 986 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 986, 7, true });
                // Each page contributes its three ids in a fixed order: priority 1, then 2, then
                // 3.
                __w.Write("#sort1_");
                
                #line default
                #line hidden
                #line 986 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 993 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 993 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 993, 17, false });
                
                #line 993 "/configuration/Dashboard/Default.aspx"
                // PageID is written as is, so this id equals the ul id that the main region writes
                // from the same value.
                __w.Write(r["PageID"]);
                
                #line default
                #line hidden
                #line 993 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 1010 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 1010 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1010, 8, true });
                // The prefixes sort1_, sort2_ and sort3_ name the three priority lists and must
                // stay identical to the ul ids written in __RenderContent2.
                __w.Write(",#sort2_");
                
                #line default
                #line hidden
                #line 1010 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 1018 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 1018 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1018, 17, false });
                
                #line 1018 "/configuration/Dashboard/Default.aspx"
                __w.Write(r["PageID"]);
                
                #line default
                #line hidden
                #line 1018 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 1035 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 1035 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1035, 8, true });
                __w.Write(",#sort3_");
                
                #line default
                #line hidden
                #line 1035 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 1043 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 1043 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1043, 17, false });
                
                #line 1043 "/configuration/Dashboard/Default.aspx"
                __w.Write(r["PageID"]);
                
                #line default
                #line hidden
                #line 1043 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 1060 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1060, 1, true });
                // Every page ends with a comma, the last one included. Before calling sortable,
                // the script removes only that final comma with replace(/,$/, '').
                __w.Write(",");
                
                #line default
                #line hidden
                #line 1060 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 1061 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1061, 6, false });
                
                #line 1061 "/configuration/Dashboard/Default.aspx"
            }
            
            #line default
            #line hidden
            #line 1061 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 1067 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 1067 "/configuration/Dashboard/Default.aspx"
            // saveOrder reads this as the list: either the ul that fired sortupdate or the jQuery
            // object passed through saveOrder.call. It serializes the list's items with jQuery UI,
            // using the expression (.+)_(.+). Each li id is written as HomepageID_HomepageID, so
            // an id like 42_42 splits at the underscore into 42 and 42 and adds 42[]=42 to the
            // query. A list holding items 42 and 57 in that order sends 42[]=42&57[]=57.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1067, 779, true });
            // When selector is empty, the sortable setup is skipped. connectWith
            // '.connectedSortable' lets items be dragged between any of the lists, across
            // priorities and pages, and each sortupdate saves that list's order with
            // reportadded=false. Each add-report link is directly followed by its own ul, so
            // next('ul') yields sort1_, sort2_ or sort3_ plus PageID, and that id becomes the to
            // parameter, for example to=sort2_9.
            __w.Write("\";\n    // the reports' order in a priority list (GARTATRO.CF.Dashboardactions savePrior: the posted ids in order)\n    function saveOrder() {\n        $.get(actions + '?action=saveprior&reportadded=false&' + $(this).sortable('serialize', { expression: /(.+)_(.+)/ }));\n    }\n    $(function () {\n        if (selector) $(selector.replace(/,$/, '')).sortable({ connectWith: '.connectedSortable' }).bind('sortupdate', saveOrder);\n        $(document).on('click', 'a.AddForm', function (e) { e.preventDefault(); StandardDialog(this.href, this.title); });\n        $(document).on('click', 'a.addreport', function (e) {\n            e.preventDefault();\n            StandardDialog(actions + '?action=addreport&to=' + $(this).next('ul').attr('id'), 'Add reports');\n        });\n        var images = \"");
            
            #line default
            #line hidden
            #line 1067 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 1846 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 1846 "/configuration/Dashboard/Default.aspx"
            // Completes images with the same prefix. The cell-edit handler appends a file name to
            // it when it swaps the first image of a row.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1846, 26, false });
            
            #line 1846 "/configuration/Dashboard/Default.aspx"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 1846 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 1872 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 1872 "/configuration/Dashboard/Default.aspx"
            // Quotients of 1e21 or more print in exponent form, so after toUpperCase the checksum
            // can contain E and +, which the separator regex leaves in place.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 1872, 398, true });
            // On every submit of a form.frmConfigPopup, pagename and pageimage are joined and each
            // character becomes its decimal char code. The digit string is then divided by 15, and
            // separators are dropped before cutting to 10 characters. For pagename A and an empty
            // image: digits 65, 65 / 15 = 4.333333333333333, dot removed 4333333333333333, kept
            // 4333333333. When the digits are too long for a finite number, the raw digits are
            // used instead. An empty name and image give an empty chksm. The hidden input is
            // appended only if the form lacks one.
            __w.Write("images/\";\n        // the new page's checksum, as General.ValidChecksum makes it from its name and image\n        $(document).on('submit', 'form.frmConfigPopup', function () {\n            var value = ($(this).find('[name=pagename]').val() || '') + ($(this).find('[name=pageimage]').val() || ''), digits = '';\n            for (var i = 0; i < value.length; i++) digits += value.charCodeAt(i);\n            var number = parseFloat(digits) / 15;\n            var sum = (isFinite(number) ? String(number).toUpperCase() : digits).replace(/[.,]/g, '');\n            if (!$(this).find('[name=chksm]').length) $(this).append('<input type=\"hidden\" name=\"chksm\"/>');\n            $(this).find('[name=chksm]').val(sum.length > 10 ? sum.substring(0, 10) : sum);\n        });\n        var root = \"");
            
            #line default
            #line hidden
            #line 1872 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 2270 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 2270 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 2270, 26, false });
            
            #line 2270 "/configuration/Dashboard/Default.aspx"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 2270 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 2296 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 2296 "/configuration/Dashboard/Default.aspx"
            // Cells of PageID below 8 carry the lock class, and the :not(.lock) filter keeps the
            // click handler off them. The delete link exists only for PageID above 7.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 2296, 1460, true });
            // A click on an unlocked Pagename or image cell prompts for a new value; cancelling,
            // or keeping the same text, sends nothing. The request carries PageID, the new and the
            // original value, and the current text of the row's other editable column, so the
            // server always gets both name and image. The cell then shows AddedRows[0][0] from the
            // JSON reply rather than the typed text. For the image column, the row's first img is
            // pointed at images plus that text. Delete sends PageID and the name text, and removes
            // the row only when the request succeeds.
            __w.Write("\";\n        // a page's name or image, edited in its cell (the built-in pages are locked)\n        $(document).on('click', '#dashboardtable td[axis=Pagename]:not(.lock), #dashboardtable td[axis=image]:not(.lock)', function () {\n            var cell = $(this), row = cell.closest('tr'), axis = cell.attr('axis'), original = cell.text();\n            var value = prompt(axis == 'image' ? 'Image' : 'Page name', original);\n            if (value === null || value === original) return;\n            var other = axis == 'image' ? 'Pagename' : 'image';\n            var fields = { action: 'dashboardtable', PageID: row.find('td[axis=PageID]').text(), value: value, originalvalue: original };\n            fields[other] = row.find('td[axis=' + other + ']').text();\n            $.get(actions, fields, function (answer) {\n                var result = JSON.parse(answer);\n                if (result.Error) alert(result.Emsg);\n                cell.text(result.AddedRows[0][0]);\n                if (axis == 'image') row.find('img:first').attr('src', images + cell.text());\n            });\n        });\n        // a page deleted (the code refuses the built-in pages)\n        $(document).on('click', '#dashboardtable a.table-action-deletelink', function (e) {\n            e.preventDefault();\n            var row = $(this).closest('tr');\n            if (!confirm('Delete this page?')) return;\n            $.get(actions, { action: 'deltsyspages', PageID: row.find('td[axis=PageID]').text(), pagename: row.find('td[axis=Pagename]').text() })\n                .done(function () { row.remove(); }).fail(function (x) { alert(x.responseText); });\n        });\n        root = \"");
            
            #line default
            #line hidden
            #line 2296 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 3756 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 3756 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 3756, 26, false });
            
            #line 3756 "/configuration/Dashboard/Default.aspx"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 3756 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 3782 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 3782 "/configuration/Dashboard/Default.aspx"
            // Toggling a showcolor checkbox sends the checkbox id, which is the bare HomepageID,
            // along with its checked state. Removal sends the li id, which is
            // HomepageID_HomepageID, and drops the li only after the request succeeds.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 3782, 1519, true });
            // The up and down links move an item one place within its list, then call saveOrder
            // with that ul as this, so the same saveprior request goes out as after a drag. At the
            // top or bottom of a list, prev() or next() is empty and the move does nothing, but
            // the unchanged order is still sent.
            __w.Write("\";\n        // a report's color, its removal, its place in the list\n        $(document).on('change', 'input.showcolor', function () {\n            $.get(actions, { action: 'showcolor', id: this.id, value: this.checked });\n        });\n        $(document).on('click', 'a.removerep', function (e) {\n            e.preventDefault();\n            var item = $(this).closest('li');\n            $.get(actions, { action: 'removereport', id: item.attr('id') }, function () { item.remove(); });\n        });\n        $(document).on('click', '.connectedSortable a.up, .connectedSortable a.down', function (e) {\n            e.preventDefault();\n            var item = $(this).closest('li');\n            if ($(this).hasClass('up')) item.prev().before(item); else item.next().after(item);\n            saveOrder.call(item.closest('ul'));\n        });\n        root = \"");
            
            #line default
            #line hidden
            #line 3782 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 5301 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 5301 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 5301, 26, false });
            
            #line 5301 "/configuration/Dashboard/Default.aspx"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 5301 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 5327 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 5327 "/configuration/Dashboard/Default.aspx"
            // A show-details click toggles the hidden pagedetails div after the link and swaps the
            // link's content between the collapse and expand images.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 5327, 357, true });
            // The check compares the img src attribute with the prefix plus images/expand.gif,
            // exactly the text the main region writes. Both places must therefore use the same
            // prefix and file name, or the first click always shows the expand state.
            __w.Write("\";\n        $(document).on('click', 'a.showdetails', function (e) {\n            e.preventDefault();\n            $(this).next('.pagedetails').toggle();\n            if ($(this).find('img').attr('src') == \"");
            
            #line default
            #line hidden
            #line 5327 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 5684 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 5684 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 5684, 26, false });
            
            #line 5684 "/configuration/Dashboard/Default.aspx"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 5684 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 5710 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 5710 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 5710, 45, true });
            __w.Write("images/expand.gif\") $(this).html(\"<img src=\\\"");
            
            #line default
            #line hidden
            #line 5710 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 5755 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 5755 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 5755, 26, false });
            
            #line 5755 "/configuration/Dashboard/Default.aspx"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 5755 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 5781 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 5781 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 5781, 133, true });
            // Each swap rewrites the whole link content, image and label together, so the label
            // always matches the arrow.
            __w.Write("images/collapse.gif\\\" width=\\\"9\\\" height=\\\"9\\\" style=\'padding-top:1px\'/>" +
                    "&nbsp;Hide details\");\r\n        else $(this).html(\"<img src=\\\"");
            
            #line default
            #line hidden
            #line 5781 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 5914 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 5914 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 5914, 26, false });
            
            #line 5914 "/configuration/Dashboard/Default.aspx"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 5914 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 5940 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 5940 "/configuration/Dashboard/Default.aspx"
            // Both advanced-setting handlers bind directly rather than through document. That
            // works because the ready handler runs after the main region's markup exists.
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 5940, 538, true });
            // Changing the refresh field sends its raw text with advancedreportoptions. Changing
            // the asset checkbox sends 1 or 0 with advancedreportoptions2, plus the text of the
            // last label for assetdash. In the main region that label is the explanatory one after
            // the checkbox; the label wrapping the checkbox has no for attribute, so it is not
            // matched.
            __w.Write("images/expand.gif\\\" width=\\\"9\\\" height=\\\"9\\\" style='padding-top:1px'/>&nbsp;Show details\");\n        });\n        // the advanced settings\n        $('#refreshreports').change(function () {\n            $.get(actions, { action: 'advancedreportoptions', refreshreports: $(this).val() });\n        });\n        $('#assetdash').change(function () {\n            $.get(actions, { action: 'advancedreportoptions2', assetdash: this.checked ? 1 : 0, description: $('label[for=assetdash]:last').text() });\n        });\n        root = \"");
            
            #line default
            #line hidden
            #line 5940 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 6478 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 6478, 26, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 6504 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 6504, 350, true });
            __w.Write("\";\n        root = \"");
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 6854 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 6854, 26, false });
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 6880 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 6880, 1800, true });
            // Terminates the last string, closes the ready handler and ends the script block.
            __w.Write("\";\n    });\n</script>\n");
            __PageInspector_EndRenderTracing(new object[] { @__w });
        }
        
        /// <summary>
        /// Looks up one static method of the tracing helper type by name. Type.GetType is called
        /// with throwOnError false, so when the helper assembly cannot be loaded it returns null,
        /// and so does this method. GetMethod also yields null when the type has no public method
        /// of that name.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            //Locate existing PageInspector TraceHelpers
            Type traceHelperType = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if (traceHelperType != null) {
                return traceHelperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Forwards to the helper's BeginRenderTracing when it was found and does nothing
        /// otherwise, so rendering proceeds without the tracing assembly.
        /// </summary>
        void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if(__PageInspector_BeginRenderTracingMethod != null)
            {
                // Invoked with a null target because the helper method is static; the parameters
                // array becomes the method's argument list.
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same pattern as the Begin wrapper, for the call that closes a traced span.
        /// </summary>
        void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if(__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Static initializers run once per application domain, before the class is first used, so
        /// the two lookups happen once and every render reuses the results, null or not.
        /// </summary>
        static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Called when the master page instantiates the MainContent template. Like the head
        /// template, it replaces child controls with a render delegate, here __RenderContent2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main region. It starts with a heading and an Add page link, then writes one
        /// table row per Pages row with that page's three priority lists of reports from
        /// Reportpages. Last come the advanced settings, read from the first Advancedsettings row.
        /// The head script's selectors and handlers look for the ids and classes written here:
        /// dashboardtable, the axis attributes on cells, the sortN_PageID lists, the
        /// HomepageID-based item ids, refreshreports and assetdash.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            #line 8773 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 8773 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 8773, 103, true });
            // Opens the main region with the Dashboard Reports heading and the start of the Add
            // page link, whose href continues with the prefix written next.
            __w.Write("\r\n    \r\n<div class=\"configbartop\">Dashboard Reports</div>\r\n<div class=\"content\">" +
                    "\r\n    \r\n    \r\n<a href=\"");
            
            #line default
            #line hidden
            #line 8773 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 8876 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 8876 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 8876, 25, false });
            
            #line 8876 "/configuration/Dashboard/Default.aspx"
            __w.Write(GARTATRO.General.PathPrefix());
            
            #line default
            #line hidden
            #line 8876 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 8901 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 8901 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 8901, 560, true });
            // The Add page link has class AddForm, so the head script opens its href
            // (action=addpage) in StandardDialog instead of following it. The ID column header and
            // cells carry class dummy. The cells still hold the PageID text that the edit and
            // delete handlers read.
            __w.Write("Configuration/Dashboard/Dashboardactions.aspx?action=addpage\" class=\"AddForm\" title=\"Add page\">Add page</a>\n<table id=\"dashboardtable\" class=\"configtable\" width=\"100%\">\n    <thead>\n        <tr><th></th><th class=\"dummy\">ID</th><th>Page name</th><th>Image</th><th>Reports</th><th></th></tr>\n    </thead>\n    <tbody>\n");
            
            #line default
            #line hidden
            #line 8901 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 9461 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 9461 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9461, 39, false });
            
            #line 9462 "/configuration/Dashboard/Default.aspx"
            // Writes one row per Pages row, in the table's own order; the same rows drive selector
            // in the head region. Reportpages is queried three times per row, once per priority,
            // so with 10 pages and 200 report rows the filters check 6000 rows.
            foreach (System.Data.DataRow r in this.Pages.Rows)
            {
                
                #line default
                #line hidden
                #line 9461 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9500 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9500 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9500, 60, true });
                // The first column's image uses a relative path under ../../images/. After an
                // edit, the handler replaces this src with the prefixed images value plus the new
                // name.
                __w.Write("\r\n    <tr>\r\n        <td valign=\"top\"><img src=\"../../images/");
                
                #line default
                #line hidden
                #line 9500 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9560 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9560 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9560, 16, false });
                
                #line 9560 "/configuration/Dashboard/Default.aspx"
                // HtmlEncode turns characters such as quotes and angle brackets into entities, so
                // a quote in an image name cannot end the src attribute early.
                __w.Write(System.Web.HttpUtility.HtmlEncode(r["image"]));
                
                #line default
                #line hidden
                #line 9560 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9576 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9576 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9576, 63, true });
                __w.Write("\"/></td>\r\n        <td valign=\"top\" class=\"dummy\" axis=\"PageID\">");
                
                #line default
                #line hidden
                #line 9576 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9639 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9639 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9639, 17, false });
                
                #line 9639 "/configuration/Dashboard/Default.aspx"
                // The edit and delete handlers read this cell's text through td[axis=PageID] and
                // send it as PageID.
                __w.Write(r["PageID"]);
                
                #line default
                #line hidden
                #line 9639 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9656 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9656 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9656, 39, true });
                __w.Write("</td>\r\n        <td valign=\"top\" class=\"");
                
                #line default
                #line hidden
                #line 9656 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9695 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9695 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9695, 29, false });
                
                #line 9695 "/configuration/Dashboard/Default.aspx"
                // Pages with PageID below 8 get the lock and disabled classes, which the click
                // handler's :not(.lock) filter excludes, so their names cannot be edited from the
                // table. PageID 7 is locked and 8 is not. The cast requires the PageID column to
                // hold Int32 values; any other stored type, or DBNull, throws InvalidCastException
                // here.
                if ((int)r["PageID"] < 8)
                {
                    
                    #line default
                    #line hidden
                    #line 9695 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 9724 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 9724 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9724, 14, true });
                    // The trailing space separates these classes from anything after them; the
                    // class attribute is closed by the literal written next.
                    __w.Write("lock disabled ");
                    
                    #line default
                    #line hidden
                    #line 9724 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 9738 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9738, 7, false });
                }
                
                #line default
                #line hidden
                #line 9738 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9745 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9745 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9745, 20, true });
                __w.Write("\" axis=\"Pagename\"  >");
                
                #line default
                #line hidden
                #line 9745 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9765 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9765 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9765, 19, false });
                
                #line 9765 "/configuration/Dashboard/Default.aspx"
                // The page name is HTML-encoded. The edit handler reads it back with text(), which
                // yields the decoded characters, so originalvalue matches the stored name.
                __w.Write(System.Web.HttpUtility.HtmlEncode(r["Pagename"]));
                
                #line default
                #line hidden
                #line 9765 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9784 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9784 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9784, 39, true });
                __w.Write("</td>\r\n        <td valign=\"top\" class=\"");
                
                #line default
                #line hidden
                #line 9784 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9823 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9823 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9823, 29, false });
                
                #line 9823 "/configuration/Dashboard/Default.aspx"
                // The image cell uses the same PageID-below-8 rule as the name cell, so a page is
                // either fully editable or fully locked.
                if ((int)r["PageID"] < 8)
                {
                    
                    #line default
                    #line hidden
                    #line 9823 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 9852 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 9852 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9852, 14, true });
                    __w.Write("lock disabled ");
                    
                    #line default
                    #line hidden
                    #line 9852 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 9866 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9866, 7, false });
                }
                
                #line default
                #line hidden
                #line 9866 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9873 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9873 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9873, 15, true });
                __w.Write("\" axis=\"image\" ");
                
                #line default
                #line hidden
                #line 9873 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9888 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9888 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9888, 37, false });
                
                #line 9888 "/configuration/Dashboard/Default.aspx"
                int isFixed = (int)r["PageID"];
                
                #line default
                #line hidden
                
                #line 9888 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9925 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9925 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9925, 3, true });
                __w.Write("  >");
                
                #line default
                #line hidden
                #line 9925 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9928 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9928 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9928, 16, false });
                
                #line 9928 "/configuration/Dashboard/Default.aspx"
                // Shown as text so the edit handler can offer it in the prompt, and send it along
                // when only the name is edited.
                __w.Write(System.Web.HttpUtility.HtmlEncode(r["image"]));
                
                #line default
                #line hidden
                #line 9928 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 9944 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 9944 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 9944, 88, true });
                // The show-details link starts with the expand image; the head script's toggle
                // compares against the src written here.
                __w.Write("</td>\r\n        <td valign=\"top\">\r\n            <a href=\"#\" class=\"showdetails\"><" +
                        "img src=\"");
                
                #line default
                #line hidden
                #line 9944 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 10032 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 10032 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10032, 26, false });
                
                #line 10032 "/configuration/Dashboard/Default.aspx"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                #line 10032 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 10058 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 10058 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10058, 467, true });
                // The details div starts hidden. Each priority section has its own Add reports
                // link directly followed by its list, which is how the add-report handler finds
                // the target list id.
                __w.Write("images/expand.gif\" width=\"9\" height=\"9\" style=\"padding-top:1px\"/>&nbsp;Show details</a>\n            <div class=\"pagedetails\" style=\"display: none;\">\n            <b>Priority 1</b> <a href=\"#\" class=\"addreport\">Add reports</a>\n            <ul id=\"sort1_");
                
                #line default
                #line hidden
                #line 10058 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 10525 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 10525 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10525, 17, false });
                
                #line 10525 "/configuration/Dashboard/Default.aspx"
                // The list id sort1_ plus PageID is the one selector lists in the head region and
                // the one the addreport dialog receives as to.
                __w.Write(r["PageID"]);
                
                #line default
                #line hidden
                #line 10525 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 10542 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 10542 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10542, 42, true });
                // connectedSortable is the class named in connectWith, so items can be dragged
                // between any lists that carry it.
                __w.Write("\" class=\"connectedSortable\">\r\n            ");
                
                #line default
                #line hidden
                #line 10542 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 10584 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 10584 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10584, 201, false });
                
                #line 10586 "/configuration/Dashboard/Default.aspx"
                // Picks this page's priority 1 reports. Both sides are compared as strings, so a
                // PageID stored as Int32 in one table and as text in the other still matches. A
                // Priority stored as the decimal 1.0 prints as 1.0, though, and its row appears in
                // no list. orderby sorts the boxed Sortorder values with the default comparer, so
                // they must all be of one comparable type. As integers, 3, 1, 2 come out as 1, 2,
                // 3; as strings, 10 sorts before 2.
                foreach (DataRow item in from x in this.Reportpages.AsEnumerable()
                    where ((x["PageID"].ToString() == r["PageID"].ToString()) && (x["Priority"].ToString() == "1"))
                    orderby x["Sortorder"]
                    select x)
                {
                    
                    #line default
                    #line hidden
                    #line 10584 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10785 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10785 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10785, 26, true });
                    __w.Write("\r\n                <li id=\"");
                    
                    #line default
                    #line hidden
                    #line 10785 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10811 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10811 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10811, 22, false });
                    
                    #line 10811 "/configuration/Dashboard/Default.aspx"
                    // The li id repeats HomepageID around an underscore so that saveOrder's
                    // serialize expression can split it; 42 becomes 42_42.
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 10811 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10833 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10833 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10833, 1, true });
                    __w.Write("_");
                    
                    #line default
                    #line hidden
                    #line 10833 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10834 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10834 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10834, 22, false });
                    
                    #line 10834 "/configuration/Dashboard/Default.aspx"
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 10834 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10856 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10856 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10856, 47, true });
                    // The sorttext span holds the report title the user sees in the list.
                    __w.Write("\">\r\n                    <span class=\"sorttext\">");
                    
                    #line default
                    #line hidden
                    #line 10856 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10903 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10903 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10903, 23, false });
                    
                    #line 10903 "/configuration/Dashboard/Default.aspx"
                    // Report titles are encoded the same way as page names.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(item["Reporttitle"]));
                    
                    #line default
                    #line hidden
                    #line 10903 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10926 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10926 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10926, 45, true });
                    __w.Write("</span>\r\n                    <div><input id=\"");
                    
                    #line default
                    #line hidden
                    #line 10926 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10971 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10971 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10971, 22, false });
                    
                    #line 10971 "/configuration/Dashboard/Default.aspx"
                    // The checkbox id is the bare HomepageID, which the showcolor handler sends as
                    // id. It differs from the li id, which uses the doubled form.
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 10971 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 10993 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 10993 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 10993, 38, true });
                    // Only the priority 1 checkboxes also carry title=showcolor. The handler
                    // matches on the showcolor class, so the title has no effect on it.
                    __w.Write("\" title=\"showcolor\" class=\"showcolor\" ");
                    
                    #line default
                    #line hidden
                    #line 10993 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11031 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 11031 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11031, 30, false });
                    
                    #line 11033 "/configuration/Dashboard/Default.aspx"
                    // The checked attribute is written only when Showcolor is true. The cast needs
                    // a Boolean value; DBNull in that column throws InvalidCastException.
                    if ((bool)item["Showcolor"]) {
                        
                    #line default
                    #line hidden
                    #line 11061 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11061 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11061, 19, true });
                    __w.Write(" checked=\"checked\" ");
                    
                    #line default
                    #line hidden
                    #line 11061 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11080 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11080, 7, false });
                    
                    #line 11080 "/configuration/Dashboard/Default.aspx"
                    }
                    
                    #line default
                    #line hidden
                    #line 11080 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11087 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 11087 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11087, 81, true });
                    // The down and up arrows use the prefixed img/ContextMenu path, while the
                    // remove icon below uses the relative ../../images path.
                    __w.Write(" type=\"checkbox\"/></div>\r\n                    <a href=\"#\" class=\"down\"><i" +
                            "mg src=\"");
                    
                    #line default
                    #line hidden
                    #line 11087 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11168 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 11168 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11168, 26, false });
                    
                    #line 11168 "/configuration/Dashboard/Default.aspx"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 11168 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11194 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 11194 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11194, 93, true });
                    __w.Write("img/ContextMenu/arrow_down.png\" /></a>\r\n                    <a href=\"#\" " +
                            "class=\"up\"><img src=\"");
                    
                    #line default
                    #line hidden
                    #line 11194 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11287 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 11287 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11287, 26, false });
                    
                    #line 11287 "/configuration/Dashboard/Default.aspx"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 11287 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11313 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 11313 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11313, 168, true });
                    // The head script handles removerep links and removes the li only after the
                    // server answers.
                    __w.Write(
                            "img/ContextMenu/arrow_up.png\" /></a>\r\n                    <a href=\"#\" class" +
                            "=\"removerep\"><img src=\"../../images/delete16.png\" /></a>\r\n                <" +
                            "/li>\r\n            ");
                    
                    #line default
                    #line hidden
                    #line 11313 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 11481 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11481, 6, false });
                    
                    #line 11481 "/configuration/Dashboard/Default.aspx"
                }
                
                #line default
                #line hidden
                #line 11481 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 11487 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 11487 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11487, 275, true });
                // Closes the priority 1 list and writes a hidden template list holding one empty
                // item. It has no id and no connectedSortable class, so it is not in selector and
                // is not a drop target. It sits between the priority 1 and priority 2 sections
                // rather than inside a list.
                __w.Write("\n            </ul>\n            <ul class=\"template\" style=\"display: none;\">\n                <li><span class=\"sorttext\"></span><div><input class=\"showcolor\" type=\"checkbox\"/></div>\n                    <a href=\"#\" class=\"down\"><img src=\"");
                
                #line default
                #line hidden
                #line 11487 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 11762 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 11762 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11762, 26, false });
                
                #line 11762 "/configuration/Dashboard/Default.aspx"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                #line 11762 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 11788 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 11788 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11788, 93, true });
                // The template item uses the same prefixed arrow paths as the real items.
                __w.Write("img/ContextMenu/arrow_down.png\" /></a>\r\n                    <a href=\"#\" " +
                        "class=\"up\"><img src=\"");
                
                #line default
                #line hidden
                #line 11788 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 11881 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 11881 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11881, 26, false });
                
                #line 11881 "/configuration/Dashboard/Default.aspx"
                __w.Write(GARTATRO.General.PathPrefix());
                
                #line default
                #line hidden
                #line 11881 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 11907 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 11907 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 11907, 530, true });
                // Opens the priority 2 section; its list id, sort2_ plus PageID, matches the
                // second id per page in selector.
                __w.Write("img/ContextMenu/arrow_up.png\" /></a>\n                    <a href=\"#\" class=\"removerep\"><img src=\"../../images/delete16.png\" /></a></li>\n            </ul>\n            <b>Priority 2</b> <a href=\"#\" class=\"addreport\">Add reports</a>\n            <ul id=\"sort2_");
                
                #line default
                #line hidden
                #line 11907 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 12437 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 12437 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12437, 17, false });
                
                #line 12437 "/configuration/Dashboard/Default.aspx"
                __w.Write(r["PageID"]);
                
                #line default
                #line hidden
                #line 12437 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 12454 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 12454 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12454, 42, true });
                __w.Write("\" class=\"connectedSortable\">\r\n            ");
                
                #line default
                #line hidden
                #line 12454 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 12496 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 12496 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12496, 203, false });
                
                #line 12498 "/configuration/Dashboard/Default.aspx"
                // Same filter as for priority 1, with Priority 2. Each report row has one PageID
                // and one Priority, so it lands in at most one list per page row.
                foreach (DataRow item in from x in this.Reportpages.AsEnumerable()
                    where ((x["PageID"].ToString() == r["PageID"].ToString()) && (x["Priority"].ToString() == "2"))
                    orderby x["Sortorder"]
                    select x)
                {
                    
                    #line default
                    #line hidden
                    #line 12496 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12699 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12699 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12699, 26, true });
                    __w.Write("\r\n                <li id=\"");
                    
                    #line default
                    #line hidden
                    #line 12699 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12725 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12725 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12725, 22, false });
                    
                    #line 12725 "/configuration/Dashboard/Default.aspx"
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 12725 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12747 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12747 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12747, 1, true });
                    __w.Write("_");
                    
                    #line default
                    #line hidden
                    #line 12747 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12748 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12748 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12748, 22, false });
                    
                    #line 12748 "/configuration/Dashboard/Default.aspx"
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 12748 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12770 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12770 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12770, 47, true });
                    __w.Write("\">\r\n                    <span class=\"sorttext\">");
                    
                    #line default
                    #line hidden
                    #line 12770 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12817 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12817 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12817, 23, false });
                    
                    #line 12817 "/configuration/Dashboard/Default.aspx"
                    __w.Write(System.Web.HttpUtility.HtmlEncode(item["Reporttitle"]));
                    
                    #line default
                    #line hidden
                    #line 12817 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12840 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12840 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12840, 46, true });
                    __w.Write("</span>\r\n                     <div><input id=\"");
                    
                    #line default
                    #line hidden
                    #line 12840 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12886 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12886 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12886, 22, false });
                    
                    #line 12886 "/configuration/Dashboard/Default.aspx"
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 12886 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12908 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12908 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12908, 20, true });
                    __w.Write("\" class=\"showcolor\" ");
                    
                    #line default
                    #line hidden
                    #line 12908 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12928 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12928 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12928, 30, false });
                    
                    #line 12930 "/configuration/Dashboard/Default.aspx"
                    if ((bool)item["Showcolor"]) {
                        
                    #line default
                    #line hidden
                    #line 12958 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12958 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12958, 19, true });
                    __w.Write(" checked=\"checked\" ");
                    
                    #line default
                    #line hidden
                    #line 12958 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12977 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12977, 7, false });
                    
                    #line 12977 "/configuration/Dashboard/Default.aspx"
                    }
                    
                    #line default
                    #line hidden
                    #line 12977 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 12984 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 12984 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 12984, 81, true });
                    __w.Write(" type=\"checkbox\"/></div>\r\n                    <a href=\"#\" class=\"down\"><i" +
                            "mg src=\"");
                    
                    #line default
                    #line hidden
                    #line 12984 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 13065 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 13065 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13065, 26, false });
                    
                    #line 13065 "/configuration/Dashboard/Default.aspx"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 13065 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 13091 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 13091 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13091, 93, true });
                    __w.Write("img/ContextMenu/arrow_down.png\" /></a>\r\n                    <a href=\"#\" " +
                            "class=\"up\"><img src=\"");
                    
                    #line default
                    #line hidden
                    #line 13091 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 13184 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 13184 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13184, 26, false });
                    
                    #line 13184 "/configuration/Dashboard/Default.aspx"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 13184 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 13210 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 13210 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13210, 168, true });
                    __w.Write(
                            "img/ContextMenu/arrow_up.png\" /></a>\r\n                    <a href=\"#\" class" +
                            "=\"removerep\"><img src=\"../../images/delete16.png\" /></a>\r\n                <" +
                            "/li>\r\n            ");
                    
                    #line default
                    #line hidden
                    #line 13210 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 13378 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13378, 6, false });
                    
                    #line 13378 "/configuration/Dashboard/Default.aspx"
                }
                
                #line default
                #line hidden
                #line 13378 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 13384 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 13384 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13384, 362, true });
                // Closes priority 2 and opens priority 3, with no hidden template list between
                // them.
                __w.Write("\n            </ul>\n            <b>Priority 3</b> <a href=\"#\" class=\"addreport\">Add reports</a>\n            <ul id=\"sort3_");
                
                #line default
                #line hidden
                #line 13384 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 13746 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 13746 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13746, 17, false });
                
                #line 13746 "/configuration/Dashboard/Default.aspx"
                __w.Write(r["PageID"]);
                
                #line default
                #line hidden
                #line 13746 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 13763 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 13763 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13763, 42, true });
                __w.Write("\" class=\"connectedSortable\">\r\n            ");
                
                #line default
                #line hidden
                #line 13763 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 13805 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 13805 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 13805, 203, false });
                
                #line 13807 "/configuration/Dashboard/Default.aspx"
                // Priority 3 reports for this page, in Sortorder order. Rows whose Priority text
                // is none of 1, 2 or 3 appear in no list at all.
                foreach (DataRow item in from x in this.Reportpages.AsEnumerable()
                    where ((x["PageID"].ToString() == r["PageID"].ToString()) && (x["Priority"].ToString() == "3"))
                    orderby x["Sortorder"]
                    select x)
                {
                    
                    #line default
                    #line hidden
                    #line 13805 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14008 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14008 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14008, 26, true });
                    __w.Write("\r\n                <li id=\"");
                    
                    #line default
                    #line hidden
                    #line 14008 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14034 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14034 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14034, 22, false });
                    
                    #line 14034 "/configuration/Dashboard/Default.aspx"
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 14034 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14056 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14056 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14056, 1, true });
                    __w.Write("_");
                    
                    #line default
                    #line hidden
                    #line 14056 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14057 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14057 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14057, 22, false });
                    
                    #line 14057 "/configuration/Dashboard/Default.aspx"
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 14057 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14079 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14079 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14079, 47, true });
                    __w.Write("\">\r\n                    <span class=\"sorttext\">");
                    
                    #line default
                    #line hidden
                    #line 14079 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14126 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14126 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14126, 23, false });
                    
                    #line 14126 "/configuration/Dashboard/Default.aspx"
                    __w.Write(System.Web.HttpUtility.HtmlEncode(item["Reporttitle"]));
                    
                    #line default
                    #line hidden
                    #line 14126 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14149 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14149 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14149, 45, true });
                    __w.Write("</span>\r\n                    <div><input id=\"");
                    
                    #line default
                    #line hidden
                    #line 14149 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14194 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14194 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14194, 22, false });
                    
                    #line 14194 "/configuration/Dashboard/Default.aspx"
                    __w.Write(item["HomepageID"]);
                    
                    #line default
                    #line hidden
                    #line 14194 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14216 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14216 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14216, 20, true });
                    __w.Write("\" class=\"showcolor\" ");
                    
                    #line default
                    #line hidden
                    #line 14216 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14236 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14236 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14236, 30, false });
                    
                    #line 14238 "/configuration/Dashboard/Default.aspx"
                    // Same Boolean precondition on Showcolor as in the other two lists.
                    if ((bool)item["Showcolor"])
                    {
                        
                    #line default
                    #line hidden
                    #line 14266 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14266 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14266, 19, true });
                    __w.Write(" checked=\"checked\" ");
                    
                    #line default
                    #line hidden
                    #line 14266 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14285 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14285, 7, false });
                    
                    #line 14285 "/configuration/Dashboard/Default.aspx"
                    }
                    
                    #line default
                    #line hidden
                    #line 14285 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14292 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14292 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14292, 81, true });
                    __w.Write(" type=\"checkbox\"/></div>\r\n                    <a href=\"#\" class=\"down\"><i" +
                            "mg src=\"");
                    
                    #line default
                    #line hidden
                    #line 14292 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14373 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14373 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14373, 26, false });
                    
                    #line 14373 "/configuration/Dashboard/Default.aspx"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 14373 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14399 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14399 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14399, 93, true });
                    __w.Write("img/ContextMenu/arrow_down.png\" /></a>\r\n                    <a href=\"#\" " +
                            "class=\"up\"><img src=\"");
                    
                    #line default
                    #line hidden
                    #line 14399 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14492 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14492 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14492, 26, false });
                    
                    #line 14492 "/configuration/Dashboard/Default.aspx"
                    __w.Write(GARTATRO.General.PathPrefix());
                    
                    #line default
                    #line hidden
                    #line 14492 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14518 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14518 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14518, 168, true });
                    __w.Write(
                            "img/ContextMenu/arrow_up.png\" /></a>\r\n                    <a href=\"#\" class" +
                            "=\"removerep\"><img src=\"../../images/delete16.png\" /></a>\r\n                <" +
                            "/li>\r\n            ");
                    
                    #line default
                    #line hidden
                    #line 14518 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14686 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14686, 6, false });
                    
                    #line 14686 "/configuration/Dashboard/Default.aspx"
                }
                
                #line default
                #line hidden
                #line 14686 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 14692 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 14692 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14692, 138, true });
                // Closes the lists, the details div and the details cell, then opens the action
                // cell that may hold the delete link.
                __w.Write("\r\n\r\n            </ul>\r\n            </div>\r\n        </td>\r\n        <td valign" +
                        "=\"top\" style=\"text-align: center;\" class=\"lock\">\r\n            ");
                
                #line default
                #line hidden
                #line 14692 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 14830 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 14830 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14830, 63, false });
                
                #line 14830 "/configuration/Dashboard/Default.aspx"
                // The delete link appears only for PageID above 7, the complement of the lock
                // rule, so PageID 7 gets no link and 8 does. Unlike the casts above, this check
                // parses the text form, which works for any stored type whose text is an integer;
                // text that is not an integer throws FormatException. By this point the earlier
                // casts in the same row have already required Int32.
                if (int.Parse(r["PageID"].ToString()) > 7)
                {
                    
                    #line default
                    #line hidden
                    #line 14830 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 14893 "/configuration/Dashboard/Default.aspx"
                    
                    #line default
                    #line hidden
                    #line 14893 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 14893, 134, true });
                    // The delete handler binds to the class table-action-deletelink. It reads
                    // PageID and the page name from the row's cells, not from the rel attribute.
                    __w.Write(
                            "\r\n            <a href=\"#\" rel=\"deltsyspages\" class=\"table-action-delet" +
                            "elink\"><img src=\"../../images/delete16.png\" /></a>\r\n            ");
                    
                    #line default
                    #line hidden
                    #line 14893 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_EndRenderTracing(new object[] { @__w });
                    
                    #line 15027 "/configuration/Dashboard/Default.aspx"
                    __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 15027, 7, false });
                    
                    #line 15027 "/configuration/Dashboard/Default.aspx"
                }
                
                #line default
                #line hidden
                #line 15027 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 15034 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 15034 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 15034, 34, true });
                // Ends the row; the loop then writes the next page.
                __w.Write("\r\n        </td>\r\n    </tr>  \r\n  \r\n");
                
                #line default
                #line hidden
                #line 15034 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 15068 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 15068, 6, false });
                
                #line 15068 "/configuration/Dashboard/Default.aspx"
            }
            
            #line default
            #line hidden
            #line 15068 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 15074 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 15074 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 15074, 828, true });
            // After the table, the advanced settings form opens. The ids refreshreports and
            // assetdash are the ones the head script binds change handlers to.
            __w.Write("\n    </tbody>\n</table>\n</div>\n<div class=\"configbartop\">Advanced settings</div>\n<div class=\"content\">\n    <label for=\"refreshreports\">Refresh report totals every</label>\n    <input type=\"text\" id=\"refreshreports\" name=\"refreshreports\" style=\"width:40px;\" value=\"");
            
            #line default
            #line hidden
            #line 15074 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 15902 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 15902 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 15902, 47, false });
            
            #line 15902 "/configuration/Dashboard/Default.aspx"
            // Rows[0] requires Advancedsettings to hold at least one row; with none, the row
            // collection throws IndexOutOfRangeException. Only the first row is read, and its
            // Reportrefresh value goes into the value attribute as its string form.
            __w.Write(this.Advancedsettings.Rows[0]["Reportrefresh"]);
            
            #line default
            #line hidden
            #line 15902 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 15949 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 15949 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 15949, 414, true });
            __w.Write("\" /> minutes\n    <br class=\"clear\"/>\n    <label>\n    <input type=\"checkbox\" id=\"assetdash\" name=\"assetdash\"");
            
            #line default
            #line hidden
            #line 15949 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 16363 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 16363 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 16363, 58, false });
            
            #line 16364 "/configuration/Dashboard/Default.aspx"
            // Same first-row requirement. assetdashboard must be a Boolean, and true writes the
            // checked attribute.
            if ((bool)this.Advancedsettings.Rows[0]["assetdashboard"])
            {
                
                #line default
                #line hidden
                #line 16363 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 16421 "/configuration/Dashboard/Default.aspx"
                
                #line default
                #line hidden
                #line 16421 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 16421, 18, true });
                __w.Write(" checked=\"checked\"");
                
                #line default
                #line hidden
                #line 16421 "/configuration/Dashboard/Default.aspx"
                __PageInspector_EndRenderTracing(new object[] { @__w });
                
                #line 16439 "/configuration/Dashboard/Default.aspx"
                __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 16439, 7, false });
                
                #line 16439 "/configuration/Dashboard/Default.aspx"
            }
            
            #line default
            #line hidden
            #line 16439 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
            
            #line 16446 "/configuration/Dashboard/Default.aspx"
            
            #line default
            #line hidden
            #line 16446 "/configuration/Dashboard/Default.aspx"
            __PageInspector_BeginRenderTracing(new object[] { @__w, "/configuration/Dashboard/Default.aspx", 16446, 153, true });
            // The assetdash handler sends this label's text as description, since it is the last
            // label with for=assetdash; changing the wording changes what the server receives.
            __w.Write(" />\r\n    </label>\r\n    <label for=\"assetdash\">Calculate Dashboard Comp" +
                    "liance on Computer asset pages</label>\r\n</div>\r\n<br class=\"clear\"/>\r\n\r\n\r\n\r\n" +
                    "\r\n\r\n\r\n\r\n");
            
            #line default
            #line hidden
            #line 16446 "/configuration/Dashboard/Default.aspx"
            __PageInspector_EndRenderTracing(new object[] { @__w });
        }
        
        /// <summary>
        /// Sets page properties and registers the two content templates. FrameworkInitialize calls
        /// it once per instance, before any lifecycle event, which is early enough for
        /// MasterPageFile to take effect.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_dashboard_default_aspx @__ctrl) {
            @__ctrl.Title = "";
            // The templates registered below are placed into Config.master's content placeholders
            // by name.
            @__ctrl.MasterPageFile = "~/configuration/Config.master";
            // Sets UTF-8 as the response encoding for the whole page, head script included.
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is off. Both regions are written by render delegates, so there is no
            // control state to keep between requests.
            @__ctrl.EnableViewState = false;
            // Event validation is off. The script's edits go to Dashboardactions.aspx by GET
            // rather than posting back to this page.
            @__ctrl.EnableEventValidation = false;
            // Sets up culture before the templates are added.
            this.InitializeCulture();
            // The names HeadContent and MainContent must match content placeholder ids in
            // Config.master. Each CompiledTemplateBuilder calls the build method that installs a
            // render delegate.
            this.AddContentTemplate("HeadContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Whitespace literals from the markup file, added as direct children of the page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// Runs at the start of request processing, in a fixed order. The base setup comes first,
        /// then the string resource pointer, then the control tree with its master page and
        /// templates. After that come the file dependencies filled by the constructor, and last the
        /// input validation switch.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.configuration_dashboard_default_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Adds the list that the first constructor stored, so a change to any of the five
            // files is tracked for this page.
            this.AddWrappedFileDependencies(global::ASP.configuration_dashboard_default_aspx.@__fileDependencies);
            // Turns on request validation for Form, QueryString and Cookies, which is carried out
            // when those collections are read. A value that looks like markup then raises
            // HttpRequestValidationException instead of reaching page code.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed number for this page type. The runtime uses the type hash when checking
        /// that posted view state belongs to this page.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1354708142;
        }
        
        /// <summary>
        /// Hands the request to Page.ProcessRequest, which calls FrameworkInitialize and runs the
        /// page lifecycle, rendering both content templates through their delegates.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
