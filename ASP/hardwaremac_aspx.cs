/*
 * Renders the Mac hardware detail for one asset. It checks the user's permission, then fetches a
 * DataTable from GARTATRO.DB.ExecuteObject using a name built from the "subdet" request value and
 * the "assetid" parameter. It writes two rows of links, one per hardware section, and then the
 * records: one vertical block per record when "long" is "1", otherwise a grid with a header row
 * and one row per record. __BuildControlTree points the "assetdetail" content at
 * __BuildControlContent2, whose render delegate __RenderContent2 writes all markup straight to the
 * HtmlTextWriter. Each write sits between begin and end tracing calls, which do nothing when the
 * helper type cannot be found.
 */
namespace ASP {
    using System;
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
    /// The page implements IReadOnlySessionState, so it can read session data during a request but
    /// its session changes are not saved. State shared by all instances lives in the static fields
    /// below: the dependency list and the two tracing MethodInfo values.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class hardwaremac_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true by the first constructor that builds the dependency list. Every later
        /// instance in the same AppDomain skips that block and reuses __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds what GetWrappedFileDependencies returned for the five paths in the constructor.
        /// FrameworkInitialize hands it to AddWrappedFileDependencies for each page instance. It is
        /// null until the first constructor has run.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Each new instance sets its virtual path and, only while __initialized is false, builds
        /// the shared dependency list. It then raises the script timeout for the request that will
        /// use this instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public hardwaremac_aspx() {
            // This is the path the page reports as its own. The navigation links written later
            // point back to "hardwaremac.aspx" relative to the current page, not to this value.
            this.AppRelativeVirtualPath = "~/hardwaremac.aspx";
            // The block runs only while the static flag is still false. The flag is set last,
            // after the dependency object has been stored.
            if ((global::ASP.hardwaremac_aspx.@__initialized == false)) {
                string[] dependencies;
                // The array has exactly five slots: the page itself, then asset.master and
                // main.master, each followed by its code file. Adding a dependency means enlarging
                // the array and filling the new index.
                dependencies = new string[5];
                dependencies[0] = "~/hardwaremac.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                // The wrapped result is stored before __initialized is set. Any instance that sees
                // the flag as true therefore also finds a stored dependency object.
                global::ASP.hardwaremac_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.hardwaremac_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30000000 allows about 347 days per request.
            // The assignment runs for every instance, outside the guarded block, because it
            // applies to the current request.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts Context.Profile to DefaultProfile on every access, with nothing cached. If the
        /// configured profile object is of another type, the cast throws InvalidCastException.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false turns off automatic wiring of page event handlers by method name.
        /// Nothing here depends on such handlers; output comes from the render delegate set in
        /// __BuildControlContent2.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Casts the current HttpApplication to global_asax, so members declared on that class can
        /// be reached without a cast at each use.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Hides Page.Master with a typed version. base.Master is resolved from the MasterPageFile
        /// "~/asset.master" set in __BuildControlTree, and the cast expects that master page's
        /// class.
        /// </summary>
        public new global::ASP.asset_master Master {
            get {
                return ((global::ASP.asset_master)(base.Master));
            }
        }
        
        /// <summary>
        /// This is the builder for the "assethead" content. Its body is empty, so the page adds no
        /// controls or markup to that placeholder.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
        }
        
        /// <summary>
        /// Resolves the tracing helper type by its assembly-qualified name. Passing false for
        /// throwOnError means a missing assembly or type yields null rather than an exception, and
        /// this method then returns null. When the type exists, GetMethod returns the public method
        /// named helperName, or null if there is none.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            // The second argument is throwOnError and the third is ignoreCase. Both are false, so
            // the lookup is case-sensitive and never throws when the type is absent.
            System.Type helpers = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helpers != null)) {
                return helpers.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the cached begin helper as a static method, with null as the target, passing the
        /// argument array unchanged. When the helper could not be loaded, the call is skipped and
        /// rendering goes on as if tracing did not exist.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.hardwaremac_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.hardwaremac_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// This is the counterpart of __PageInspector_BeginRenderTracing. Its only argument is the
        /// writer, and it is also a no-op when the helper method is null.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.hardwaremac_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.hardwaremac_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Registers __RenderContent2 as the render method of the "assetdetail" container. When the
        /// page renders, that container's output is whatever __RenderContent2 writes, rather than
        /// the output of child controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Static initializers run once, when the type is initialized and before the first
        /// constructor. The reflection lookup for each helper is therefore paid once per AppDomain,
        /// not per request.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = global::ASP.hardwaremac_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Uses the same lookup as the begin helper. Each of the two fields is null independently
        /// if its method cannot be found, and its wrapper then skips the call.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = global::ASP.hardwaremac_aspx.__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Writes the whole detail area in one pass. First the permission check and the query, then
        /// the navigation table, then one of three bodies: the vertical view, the grid view, or a
        /// "No information found" row. Finally it closes the outer table. Every output fragment is
        /// framed by a begin/end tracing pair. When a Begin call ends a conditional block, the End
        /// call right after the block closes it, so the pairs stay balanced on both paths.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Has two uses. In the vertical view it counts records, to number each record's
            // heading. In the grid view it counts the cells shown within one row, to pick the
            // first cell's class.
            int i;
            // Drives row striping: rows where it is even get class "ne". It starts at 1, so the
            // first striped row has no class. It is advanced only when a row is actually written.
            int rowcounter;
            // Used only by the grid view. After the header loop it holds the caption of the last
            // column in the table, and every record row is then tested against it.
            string prevcaption = "";
            // Each begin call passes the writer, the page path, two integers and a flag to the
            // helper; each end call passes only the writer. Keep every new write inside such a
            // pair and keep the pairs matched, since each End closes the most recent Begin.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        506,
                        1,
                        true});
            __w.Write("\n");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        507,
                        268,
                        false});
            // The permission check comes before the query and before any markup other than the
            // leading newline. Whatever CheckRoleRedirect does for a user without
            // AccessAssetManagement therefore happens before the database is touched.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
            // HttpRequest's indexer looks in the query string, form, cookies and server variables
            // in turn. So subdet can come from any of these, not only from the links this page
            // writes.
            string subdet = Request["subdet"];
            // Keeps subdet only if it consists entirely of ASCII letters, digits or underscores.
            // Anything else, such as "Disk-1" or "a b", becomes the empty string; "Memorydevices"
            // passes unchanged. An absent value stays null, and that is skipped here because
            // Regex.IsMatch is not called on it.
            if (((subdet != null) && !Regex.IsMatch(subdet, "^[A-Za-z0-9_]+$"))) {
                subdet = "";
            }
            // The object name is "Web50hwmac" with subdet appended. For example, subdet=Display
            // gives "Web50hwmacDisplay". A null or rejected subdet gives just "Web50hwmac", since
            // C# concatenates null as nothing. assetid is passed as the "@assetid" parameter
            // exactly as read from the request.
            System.Data.DataTable rawresults = GARTATRO.DB.ExecuteObject(("Web50hwmac" + subdet), true, new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@assetid", Request["assetid"])});
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        775,
                        195,
                        true});
            // Opens the outer table, which stays open until the very end, and inside it a nested
            // table that holds the navigation links in two rows of five cells.
            __w.Write("\n      <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n        <tr >\n          <td><table border=\"0\" cellpadding=\"2\" cellspacing=\"2\">\n            <tr>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        970,
                        25,
                        false});
            // Image sources are the site path prefix plus "images/..." so icons resolve the same
            // way wherever the page is served from. The same prefix is used for the record icons
            // further down.
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        995,
                        114,
                        true});
            // Each navigation link targets this same page with AssetID, a section name in subdet
            // and, for most sections, a long flag. Following a link re-runs the query for that
            // section and picks its layout.
            __w.Write("images/systemproduct.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1109,
                        48,
                        false});
            // The asset id is URL-encoded, so characters such as "&" or "=" in the value stay
            // inside the AssetID parameter instead of starting new query parameters.
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1157,
                        38,
                        true});
            // long=1 makes the System section render in the vertical, one-block-per-record layout.
            __w.Write("&amp;subdet=System&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1195,
                        35,
                        false});
            // The link's class attribute comes from GARTATRO.General.getSubclass, called with the
            // same section name the link puts in subdet. Each of the ten links follows this
            // pattern with its own name.
            __w.Write(GARTATRO.General.getSubclass("System"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1230,
                        55,
                        true});
            // Ends the first cell and starts the next one. The visible link text is written
            // literally here, not taken from the section name.
            __w.Write("\">System hardware</a></td>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1285,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1310,
                        106,
                        true});
            __w.Write("images/video.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1416,
                        48,
                        false});
            // Same encoding as for the System link. Every link repeats the asset id read from the
            // request, so all ten share the id of the page being viewed.
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1464,
                        39,
                        true});
            __w.Write("&amp;subdet=Display&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1503,
                        36,
                        false});
            __w.Write(GARTATRO.General.getSubclass("Display"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1539,
                        47,
                        true});
            __w.Write("\">Display</a></td>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1586,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1611,
                        114,
                        true});
            __w.Write("images/diskpartition.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1725,
                        48,
                        false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1773,
                        45,
                        true});
            // Partitions uses long=0. Since only the exact value "1" selects the vertical view,
            // this section is shown as a grid.
            __w.Write("&amp;subdet=Diskpartition&amp;long=0\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1818,
                        42,
                        false});
            __w.Write(GARTATRO.General.getSubclass("Diskpartition"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1860,
                        50,
                        true});
            __w.Write("\">Partitions</a></td>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1910,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        1935,
                        109,
                        true});
            __w.Write("images/firewire.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2044,
                        48,
                        false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2092,
                        40,
                        true});
            __w.Write("&amp;subdet=Firewire&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2132,
                        37,
                        false});
            __w.Write(GARTATRO.General.getSubclass("Firewire"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2169,
                        48,
                        true});
            __w.Write("\">Firewire</a></td>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2217,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2242,
                        108,
                        true});
            __w.Write("images/network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2350,
                        48,
                        false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2398,
                        28,
                        true});
            // This link has no long parameter, so Request["long"] is not "1" and the Network
            // section is shown as a grid, as with long=0.
            __w.Write("&amp;subdet=Network\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2426,
                        36,
                        false});
            __w.Write(GARTATRO.General.getSubclass("Network"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2462,
                        82,
                        true});
            // Closes the first row of five links and opens the second row, which has five more
            // cells in the same pattern.
            __w.Write("\">Network</a></td>\n            </tr>\n            <tr>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2544,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2569,
                        106,
                        true});
            __w.Write("images/macos.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2675,
                        48,
                        false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2723,
                        37,
                        true});
            __w.Write("&amp;subdet=MacOS&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2760,
                        34,
                        false});
            __w.Write(GARTATRO.General.getSubclass("MacOS"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2794,
                        56,
                        true});
            __w.Write("\">Operating system</a></td>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2850,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2875,
                        106,
                        true});
            __w.Write("images/cdrom.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        2981,
                        48,
                        false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3029,
                        37,
                        true});
            __w.Write("&amp;subdet=Cdrom&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3066,
                        34,
                        false});
            __w.Write(GARTATRO.General.getSubclass("Cdrom"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3100,
                        45,
                        true});
            __w.Write("\">CDrom</a></td>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3145,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3170,
                        112,
                        true});
            __w.Write("images/memoryarray.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3282,
                        48,
                        false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3330,
                        45,
                        true});
            __w.Write("&amp;subdet=Memorydevices&amp;long=0\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3375,
                        42,
                        false});
            __w.Write(GARTATRO.General.getSubclass("Memorydevices"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3417,
                        46,
                        true});
            __w.Write("\">Memory</a></td>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3463,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3488,
                        106,
                        true});
            __w.Write("images/modem.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3594,
                        48,
                        false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3642,
                        37,
                        true});
            __w.Write("&amp;subdet=Modem&amp;long=1\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3679,
                        34,
                        false});
            __w.Write(GARTATRO.General.getSubclass("Modem"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3713,
                        45,
                        true});
            __w.Write("\">Modem</a></td>\n              <td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3758,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3783,
                        108,
                        true});
            // Network volumes reuses the network.png icon. Its link, like the Network link, has no
            // long parameter and so gets the grid layout.
            __w.Write("images/network.png\" width=\"16\" height=\"16\" hspace=\"2\" align=\"absbottom\" /><a href=\"hardwaremac.aspx?AssetID=");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3891,
                        48,
                        false});
            __w.Write(System.Web.HttpUtility.UrlEncode(Request["assetid"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3939,
                        35,
                        true});
            __w.Write("&amp;subdet=NetworkVolumes\" class=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        3974,
                        43,
                        false});
            __w.Write(GARTATRO.General.getSubclass("NetworkVolumes"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        4017,
                        93,
                        true});
            // Closes the navigation table and its row. What follows are further rows of the outer
            // table, holding either the records or the "No information found" row.
            __w.Write("\">Network volumes</a></td>\n            </tr>\n          </table></td>\n        </tr>\n\n\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        4110,
                        130,
                        false});
            // With no rows, both layouts are skipped and only the "No information found" row is
            // written. With at least one row, the long flag chooses the layout.
            if ((rawresults.Rows.Count > 0)) {
                i = 0;
                // This is an exact, case-sensitive string comparison with "1". Values such as
                // "true", "01" or a missing parameter all fall through to the grid view.
                if ((Request["long"] == "1")) {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                4240,
                                107,
                                true});
                    // Opens a full-width inner table in a new outer row. It holds every record's
                    // heading and field rows until it is closed after the record loop.
                    __w.Write("\n        <tr>\n          <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" >\n              ");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                4347,
                                109,
                                false});
                    // Each record produces a heading row followed by one row per column that is
                    // shown. Records appear in the order the DataTable holds them.
                    foreach (System.Data.DataRow myrow in rawresults.Rows) {
                        // i is incremented before the heading is written, so the first record is
                        // numbered 1, not 0.
                        i = (i + 1);
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4456,
                                    162,
                                    true});
                        // The heading cell spans four columns, matching the four cells that each
                        // field row below writes: spacer, caption, value and filler.
                        __w.Write("\n              <tr>\n                <td colspan=\"4\" class=\"mhead lijntje\" style=\"border-top:1px solid #CCCCCC;\">\n                \n                &nbsp;<img src=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4618,
                                    25,
                                    false});
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4643,
                                    7,
                                    true});
                        __w.Write("images/");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4650,
                                    24,
                                    false});
                        // The icon file name and the label come from Request["subdet"],
                        // HTML-encoded, not from the checked local subdet. For example,
                        // subdet=Display gives "images/Display.png" and the label "Display".
                        __w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4674,
                                    32,
                                    true});
                        __w.Write(".png\" align=\"absbottom\" />&nbsp;");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4706,
                                    24,
                                    false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4730,
                                    1,
                                    true});
                        __w.Write(" ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4731,
                                    193,
                                    false});
                        // The record number is appended only when there is more than one record.
                        // Three records give "Display 1", "Display 2" and "Display 3"; a single
                        // record gives just "Display ".
                        if ((rawresults.Rows.Count > 1)) {
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        4924,
                                        16,
                                        false});
                            __w.Write(i);
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        4940,
                                        6,
                                        false});
                        }
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    4946,
                                    59,
                                    true});
                        // Opens a row after the heading. The first "</tr>" written inside the
                        // column loop closes it.
                        __w.Write("</td>\n              </tr>\n            <tr>\n                ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    5005,
                                    241,
                                    false});
                        // Reset for each record, so striping restarts in every record's block: its
                        // first field row never gets the "ne" class.
                        rowcounter = 1;
                        // Walks the columns in table order. The order of the field rows therefore
                        // follows the column order of the returned DataTable.
                        foreach (System.Data.DataColumn mycol in rawresults.Columns) {
                            // A column captioned "notscanned" in any letter case, compared after
                            // GARTATRO.Strings.LCase, is left out of this view entirely.
                            if ((GARTATRO.Strings.LCase(mycol.Caption) != "notscanned")) {
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            5246,
                                            35,
                                            true});
                                // Written for every column that passes the notscanned test, before
                                // the emptiness and name checks below. Only the first occurrence
                                // has an open row to close.
                                __w.Write("\n              </tr>\n              ");
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            5281,
                                            837,
                                            false});
                                // The row is indexed by the column's Caption. DataRow's string
                                // indexer looks columns up by name, and Caption equals the column
                                // name unless a caption was set separately. DBNull.ToString() is
                                // empty, so null fields are skipped just like empty strings.
                                if ((myrow[mycol.Caption].ToString() != "")) {
                                    // Six spellings of last-seen, last-scanned and last-changed
                                    // columns, compared in lowercase, are never shown. Here,
                                    // continue moves on to the next column without writing a row
                                    // or advancing rowcounter.
                                    switch (GARTATRO.Strings.LCase(mycol.Caption)) {
                                        case "lastseen":
                                        case "last scanned":
                                        case "last changed":
                                        case "lastchanged":
                                        case "last seen":
                                        case "lastscanned":
                                            continue;
                                    }
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                6118,
                                                4,
                                                true});
                                    // Opens a field row. The optional class attribute is inserted
                                    // before the closing ">" written further down.
                                    __w.Write("<tr ");
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                6122,
                                                24,
                                                false});
                                    // Only even counts get class "ne". The first shown field
                                    // (rowcounter 1) gets none, the second (2) gets "ne", the
                                    // third none, and so on.
                                    if (((rowcounter % 2) == 0)) {
                                        __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                        __PageInspector_BeginRenderTracing(new object[] {
                                                    __w,
                                                    @"/hardwaremac.aspx",
                                                    6146,
                                                    10,
                                                    true});
                                        __w.Write("class=\"ne\"");
                                        __PageInspector_EndRenderTracing(new object[] {
                                                    __w});
                                        __PageInspector_BeginRenderTracing(new object[] {
                                                    __w,
                                                    @"/hardwaremac.aspx",
                                                    6156,
                                                    6,
                                                    false});
                                    }
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                6162,
                                                220,
                                                true});
                                    // Closes the tr start tag, writes a fixed 24-pixel spacer
                                    // cell, and opens a right-aligned, non-wrapping cell where the
                                    // bold caption follows.
                                    __w.Write(">\n              <td align=\"right\" valign=\"top\" class=\"stippel\" width=\"24\" style=\"white-space: nowrap\">&nbsp;&nbsp;&nbsp;</td>\n                <td align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\"><b>");
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                6382,
                                                23,
                                                false});
                                    // The caption is HTML-encoded, so column names containing "<"
                                    // or "&" display as text.
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(mycol.Caption));
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                6405,
                                                82,
                                                true});
                                    __w.Write(":&nbsp;</b></td>\n\t\t\t\t<td valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\">");
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                6487,
                                                53,
                                                false});
                                    // The field value is passed to the object overload of
                                    // HttpUtility.HtmlEncode, which encodes its string form before
                                    // writing it.
                                    __w.Write(System.Web.HttpUtility.HtmlEncode(myrow[mycol.Caption]));
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                6540,
                                                81,
                                                true});
                                    // The fourth cell is set to 100% width, so it takes up the
                                    // remaining space and the caption and value cells keep their
                                    // natural widths.
                                    __w.Write("</td> <td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>\n            </tr>");
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                6621,
                                                220,
                                                false});
                                    // Advanced only after a row has been written. Skipped empty or
                                    // excluded columns therefore never break the alternation.
                                    rowcounter = (rowcounter + 1);
                                }
                            }
                        }
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                6841,
                                47,
                                true});
                    // Closes the inner table and the outer row opened before the record loop.
                    // Every record block of the vertical view is inside this single table.
                    __w.Write("\n          </table></td>\n        </tr>\n        ");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                6888,
                                12,
                                false});
                }
                else {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                6900,
                                28,
                                true});
                    // Starts the grid view: a new outer row whose cell holds one table, with a
                    // header row of captions and one row per record.
                    __w.Write("\n        <tr>\n          <td>");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                6928,
                                13,
                                false});
                    // Reset once for the whole grid, so striping alternates across records: the
                    // first record row has no class and the second gets "ne".
                    rowcounter = 1;
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                6941,
                                236,
                                true});
                    // Opens the grid table and its header row. The first header cell is empty and
                    // sits above the icon cell that each record row begins with.
                    __w.Write("\n              <table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" style=\"border-top:1px solid #CCCCCC;\">\n                <tr>\n                  <td width=\"10\" class=\"tblcell\">&nbsp;</td>\n                  \n                  ");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                7177,
                                823,
                                false});
                    // Writes one header cell per column, except the six timestamp names. Unlike
                    // the vertical view, a "notscanned" column is not filtered here and does get a
                    // header cell.
                    foreach (System.Data.DataColumn mycol in rawresults.Columns) {
                        // The assignment comes before the skip test. After the loop, prevcaption
                        // therefore holds the last column's caption even when that column is
                        // excluded. Columns Name, Model, LastSeen leave it as "LastSeen".
                        prevcaption = mycol.Caption;
                        // This is the same lowercase list as in the vertical view. Header cells
                        // and record cells must skip the same names, or the values would shift
                        // under the wrong captions.
                        switch (GARTATRO.Strings.LCase(mycol.Caption)) {
                            case "lastseen":
                            case "last scanned":
                            case "last changed":
                            case "lastchanged":
                            case "last seen":
                            case "lastscanned":
                                continue;
                        }
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    8000,
                                    85,
                                    true});
                        __w.Write("\n                    <td valign=\"middle\" class=\"tblcell\" style=\"white-space: nowrap\">");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    8085,
                                    23,
                                    false});
                        // Each header cell holds the HTML-encoded column caption and does not
                        // wrap.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(mycol.Caption));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    8108,
                                    24,
                                    true});
                        __w.Write("</td>\n                  ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    @"/hardwaremac.aspx",
                                    8132,
                                    96,
                                    false});
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                8228,
                                119,
                                true});
                    // Closes the header row with a full-width filler cell, matching the filler
                    // cell that ends each record row.
                    __w.Write("\n                  <td class=\"tblcell\" width=\"100%\">&nbsp;</td>\n                </tr>\n                \n                ");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                8347,
                                140,
                                false});
                    // Writes one grid row per record, in DataTable order. All rows of the grid
                    // share one rowcounter.
                    foreach (System.Data.DataRow myrow in rawresults.Rows) {
                        // The test is on prevcaption, the last column's caption, not on the
                        // current record. Its outcome is the same for every record: if the last
                        // column is named "notscanned", no record rows are written; otherwise all
                        // of them are.
                        if ((GARTATRO.Strings.LCase(prevcaption) != "notscanned")) {
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8487,
                                        21,
                                        true});
                            __w.Write("\n                <tr ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8508,
                                        26,
                                        false});
                            // Same striping rule as in the vertical view, but counted across
                            // records: records 2, 4, 6 and so on get class "ne".
                            if (((rowcounter % 2) == 0)) {
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            8534,
                                            10,
                                            true});
                                __w.Write("class=\"ne\"");
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            8544,
                                            6,
                                            false});
                            }
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8550,
                                        93,
                                        true});
                            // Each record row begins with a 16-pixel cell holding the section
                            // icon.
                            __w.Write(">\n                  <td width=\"16\" valign=\"top\" class=\"stippel\">\n                  <img src=\"");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8643,
                                        25,
                                        false});
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8668,
                                        7,
                                        true});
                            __w.Write("images/");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8675,
                                        24,
                                        false});
                            // As in the vertical view, the icon name is the HTML-encoded raw
                            // Request["subdet"], so subdet=Modem gives "images/Modem.png".
                            __w.Write(System.Web.HttpUtility.HtmlEncode(Request["subdet"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8699,
                                        9,
                                        true});
                            __w.Write(".png\" /> ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8708,
                                        20,
                                        false});
                            // Reset for each record, so the first cell shown in every row is
                            // recognised as i == 1.
                            i = 0;
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8728,
                                        42,
                                        true});
                            __w.Write("                  </td>\n                  ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        8770,
                                        896,
                                        false});
                            // Walks the columns in the same order, with the same skip list, as the
                            // header loop, so each value lands under its caption.
                            foreach (System.Data.DataColumn mycol in rawresults.Columns) {
                                switch (GARTATRO.Strings.LCase(mycol.Caption)) {
                                    case "lastseen":
                                    case "last scanned":
                                    case "last changed":
                                    case "lastchanged":
                                    case "last seen":
                                    case "lastscanned":
                                        continue;
                                }
                                // Counts only the cells actually written. With columns Name,
                                // Model, LastSeen: Name gets i=1, Model gets i=2, and LastSeen is
                                // skipped without changing i.
                                i = (i + 1);
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            9666,
                                            36,
                                            true});
                                __w.Write("\n                  <td valign=\"top\" ");
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            9702,
                                            61,
                                            false});
                                // The first shown cell gets class "stippel" and every later cell
                                // gets "lef". In the example above, Name is "stippel" and Model is
                                // "lef".
                                if ((i != 1)) {
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                9763,
                                                11,
                                                true});
                                    __w.Write("class=\"lef\"");
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                9774,
                                                90,
                                                false});
                                }
                                else {
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                9864,
                                                15,
                                                true});
                                    __w.Write("class=\"stippel\"");
                                    __PageInspector_EndRenderTracing(new object[] {
                                                __w});
                                    __PageInspector_BeginRenderTracing(new object[] {
                                                __w,
                                                @"/hardwaremac.aspx",
                                                9879,
                                                6,
                                                false});
                                }
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            9885,
                                            29,
                                            true});
                                __w.Write(" style=\"white-space: nowrap\">");
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            9914,
                                            54,
                                            false});
                                // Unlike the vertical view, empty and null values are still
                                // written here as empty cells. This keeps every row's cell count
                                // equal to the header's.
                                __w.Write(System.Web.HttpUtility.HtmlEncode(myrow[mycol.Caption]));
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            9968,
                                            24,
                                            true});
                                __w.Write("</td>\n                  ");
                                __PageInspector_EndRenderTracing(new object[] {
                                            __w});
                                __PageInspector_BeginRenderTracing(new object[] {
                                            __w,
                                            @"/hardwaremac.aspx",
                                            9992,
                                            60,
                                            false});
                            }
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        10052,
                                        79,
                                        true});
                            // Ends the row with a full-width filler cell and closes it, matching
                            // the filler cell that ends the header row.
                            __w.Write("<td class=\"lef\" width=\"100%\">&nbsp;</td>\n                </tr>\n                ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        @"/hardwaremac.aspx",
                                        10131,
                                        65,
                                        false});
                            // Advanced once per record row written. If no rows are written, it
                            // stays at 1.
                            rowcounter = (rowcounter + 1);
                        }
                    }
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                10196,
                                40,
                                true});
                    // Closes the grid table and the outer row that holds it.
                    __w.Write("\n            </table></td>\n        </tr>");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                @"/hardwaremac.aspx",
                                10236,
                                17,
                                false});
                }
            }
            else {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/hardwaremac.aspx",
                            10253,
                            66,
                            true});
                // Shown only when the query returned zero rows. It is written as a single outer
                // row and cell.
                __w.Write("<tr><td><br />\n&nbsp;No information found<br />\n<br />\n\n</td></tr>");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            @"/hardwaremac.aspx",
                            10319,
                            5,
                            false});
            }
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        @"/hardwaremac.aspx",
                        10324,
                        16,
                        true});
            // Closes the outer table opened before the navigation links. This runs after all three
            // bodies, so the table is always closed.
            __w.Write("\n      </table>\n");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
        }
        
        /// <summary>
        /// Configures the page itself, namely master page, encoding, view state and event
        /// validation, then registers the two content templates and a literal child.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.hardwaremac_aspx @__ctrl) {
            // The typed Master property casts to asset_master, so it depends on this path pointing
            // at that master page.
            @__ctrl.MasterPageFile = "~/asset.master";
            // Responses are encoded as UTF-8, which covers any characters in captions and values
            // taken from the DataTable.
            @__ctrl.ResponseEncoding = "utf-8";
            // No view state is saved for this page or its controls.
            @__ctrl.EnableViewState = false;
            // Event validation is turned off for this page.
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture is called here, before the content templates are added and before
            // any rendering.
            this.InitializeCulture();
            // The names "assethead" and "assetdetail" must match the IDs of the content
            // placeholders in the master page, because the templates are attached to those
            // placeholders by name.
            this.AddContentTemplate("assethead", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            // This template is the one that does the work. Its builder sets __RenderContent2 as
            // the container's render method.
            this.AddContentTemplate("assetdetail", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent2));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Adds a newline literal as a parsed child of the page, through the IParserAccessor
            // interface.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\n"));
        }
        
        /// <summary>
        /// The steps run in a fixed order: base initialization, building the control tree, adding
        /// the cached file dependencies, then turning on request validation. Because of
        /// ValidateInput, the later reads of Request["subdet"], Request["assetid"] and
        /// Request["long"] go through ASP.NET request validation.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hardwaremac_aspx.@__fileDependencies);
            // After this call, values in the query string, form or cookies that ASP.NET considers
            // dangerous raise HttpRequestValidationException when they are first read. That
            // happens before the regex check on subdet can run.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant, so every instance of this page type reports the same type hash
        /// code.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1586804485;
        }
        
        /// <summary>
        /// Passes straight to Page.ProcessRequest, which runs the page lifecycle. That lifecycle
        /// calls FrameworkInitialize and later renders the content, which ends in __RenderContent2.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
