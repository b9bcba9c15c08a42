/*
 * Serves a help page that first runs a permission check on the current user and then writes static
 * HTML install instructions. It picks one of four instruction blocks from the "br" request value
 * and, for one of those values, from the browser's major version. The page adds no server
 * controls. The control-tree builder only sets page options and installs one render delegate,
 * which writes every piece of markup straight to the output writer. Each write sits between begin
 * and end tracing calls that reach an optional helper through reflection and do nothing when that
 * helper cannot be loaded.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Resources;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Reflection;
    using System.Diagnostics;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Implementing IReadOnlySessionState gives this handler read-only access to session state;
    /// IRequiresSessionState is listed too, and IReadOnlySessionState already extends it.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configureplugin_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// The first constructed instance sets this after storing the dependency list, so later
        /// instances skip rebuilding it; nothing resets it.
        /// </summary>
        private static bool __initialized;
        
        private static object __stringResource;
        
        /// <summary>
        /// Holds the wrapped dependency list built from the page's own virtual path.
        /// FrameworkInitialize attaches it to every instance, so it must be filled before the first
        /// request runs, which the constructor ensures.
        /// </summary>
        private static object __fileDependencies;
        
        /// <summary>
        /// Sets the page's virtual path, builds the shared dependency list once per type and raises
        /// the script timeout for every instance.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public configureplugin_aspx() {
            // The page reports this app-relative path as its own location, and the same path is
            // the only entry in the dependency list built below.
            this.AppRelativeVirtualPath = "~/ConfigurePlugin.aspx";
            if ((global::ASP.configureplugin_aspx.__initialized == false)) {
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/ConfigurePlugin.aspx";
                // GetWrappedFileDependencies turns the plain path array into the wrapped form that
                // AddWrappedFileDependencies takes in FrameworkInitialize; it is built once and
                // shared by all instances.
                global::ASP.configureplugin_aspx.__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.configureplugin_aspx.__initialized = true;
            }
            // Runs on every construction, not only the first. The value is in seconds, so 30000000
            // comes to about 347 days (30000000 / 86400 ≈ 347.2).
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context profile to DefaultProfile; a profile object of any other type makes
        /// this getter throw InvalidCastException.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false means automatically wired handlers such as a Page_Load method are not
        /// hooked up. The page's behaviour comes only from the overrides and the render delegate
        /// here.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// Same cast pattern as Profile: the running application object must be a global_asax, or
        /// the getter throws.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets response and state options before rendering. View state and event validation are
        /// both switched off, and no child controls are added.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.configureplugin_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture runs here, inside FrameworkInitialize, so any culture it sets is
            // in place before the render delegate writes text.
            this.InitializeCulture();
            // Replaces normal child-control rendering with the single method below, so all body
            // output comes from it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole response body in markup order. Each begin tracing call is paired with
        /// the next end call, even across branches. Every branch finishes by opening a span that
        /// the end call after the closing brace of its if/else closes, so adding or removing a
        /// branch must keep that pairing. The flag passed is true around literal markup writes and
        /// false around code.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 224, 77, false);
            // Runs before any markup reaches the writer, so whatever CheckRoleRedirect does to the
            // response happens ahead of the page content.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.BasicActions);
            __PageInspector_EndRenderTracing(__w);

            __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 301, 193, true);
            // Styles links inside .ui-widget-content containers and gives them a different color
            // on hover.
            __w.Write("\r\n\r\n<style type=\"text/css\">\r\n    \r\n    .ui-widget-content a \r\n    {\r\n        color: #0084B4;\r\n    }\r\n    \r\n" +
"    .ui-widget-content a:hover\r\n    {\r\n        color: #f60;\r\n    }\r\n    \r\n</style>\r\n\r\n");
            __PageInspector_EndRenderTracing(__w);

            __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 494, 36, false);
            // Request["br"] looks in the query string, form, cookies and server variables in turn.
            // The comparison is exact and case sensitive, so "Edge" or a missing value (null)
            // matches neither this test nor the "ff" test and falls to the last branch. For
            // example, a request with no br value at all renders the final block of instructions.
            if ((Request["br"] == "edge")) {
                __PageInspector_EndRenderTracing(__w);

                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 530, 368, true);
                __w.Write("\r\n<div>\r\n    <h2>Ralvorix actions in Microsoft Edge</h2>\r\n    <p>Asset actions start programs on your computer through the Ralvorix actions extension.</p>\r\n    <p><a href=\"http://www.ralvorix.com/actions.aspx?br=edge\">Install the extension from the Edge add-ons store</a>, enable it and restart your browser.</p>\r\n</div>\r\n");
                __PageInspector_EndRenderTracing(__w);

                // This span stays open and is closed by the end call after the whole outer
                // if/else.
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 898, 49, false);
            }
            else if ((Request["br"] == "ff")) {
                __PageInspector_EndRenderTracing(__w);

                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 947, 13, true);
                __w.Write("\r\n<div>\r\n    ");
                __PageInspector_EndRenderTracing(__w);

                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 960, 54, false);
                // MajorVersion comes from the server's browser capability data for the request. A
                // value of 57 or higher takes the extension steps; 56 or lower takes the plugin
                // steps.
                if ((Request.Browser.MajorVersion > 56)) {
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 1014, 382, true);
                    // Extension steps: a download link followed by three screenshots, each src
                    // made of the PathPrefix output plus a fixed image path.
                    __w.Write("\r\n        <h2>Ralvorix actions in Firefox</h2>\r\n        <p>Asset actions start programs on your computer through the Ralvorix actions extension.</p>\r\n        <p><a href=\"http://www.ralvorix.com/actions.aspx?br=ff\"><img src=\"");
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 1396, 27, false);
                    // The PathPrefix output is joined directly to the relative image path that
                    // follows, with no separator added here, so it must supply any trailing slash
                    // itself. The same holds for every image written below.
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 1423, 194, true);
                    __w.Write("img/ConfigurePlugin/Download-icon.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> You can d" +
"ownload the extension here</a></p>\r\n        <p>Download and run the installer.</p" +
">\r\n        <img src=\"");
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 1617, 27, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 1644, 342, true);
                    __w.Write("img/ConfigurePlugin/firefoxExtensionInstaller.png\" height=\"300\" style=\"display: block\"/>\r\n        <p>Firefox asks whether to add the extension: click Add.</p>\r\n        <img src=\"");
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 1986, 27, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 2013, 198, true);
                    __w.Write("img/ConfigurePlugin/newFirefoxExtension.png\" height=\"400\"/>\r\n        <p>Enabl" +
"e the extension by clicking the enable button in the popup or on the right side o" +
"f the extension.</p>\r\n        <img src=\"");
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 2211, 27, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 2238, 190, true);
                    __w.Write("img/ConfigurePlugin/enableFirefoxExtension.png\" height=\"250\"/>\r\n        <p>You " +
"can disable/enable the extension later on in the Firefox Add-ons menu.</p>\r\n      " +
"  <br class=\"clear\"/>\r\n\r\n    ");
                    __PageInspector_EndRenderTracing(__w);

                    // Closed by the end call after the inner if/else, before the closing div that
                    // both version paths share.
                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 2428, 19, false);
                } else {
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 2447, 333, true);
                    // Plugin steps for lower versions: a download link and two screenshots styled
                    // at 75 percent width and height.
                    __w.Write("\r\n        <h2>Ralvorix actions in Firefox</h2>\r\n        <p>Asset actions start programs on your computer through the Ralvorix actions plugin.</p>\r\n        <p><a href=\"http://www.ralvorix.com/actions.aspx?br=ffplugin\"><img src=\"");
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 2780, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 2805, 203, true);
                    __w.Write("img/ConfigurePlugin/Download-icon.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Y" +
"ou can download the plugin here</a></p>\r\n        <p>This will activate a plugin ins" +
"tall window:</p>\r\n        <img src=\"");
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3008, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3033, 325, true);
                    __w.Write("img/ConfigurePlugin/firefoxPlugin1.png\" style=\"width: 75%; height: 75%;\"/>\r\n        <p>Click Install now and restart Firefox.</p>\r\n        <img src=\"");
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3358, 25, false);
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3383, 111, true);
                    __w.Write("img/ConfigurePlugin/firefoxPlugin2.png\" style=\"width: 75%; height: 75%;\"/>\r\n   " +
"     <br class=\"clear\"/>\r\n\r\n    ");
                    __PageInspector_EndRenderTracing(__w);

                    __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3494, 7, false);
                }
                // Closes whichever span the inner branch left open. The closing div written next
                // is common to both version paths.
                __PageInspector_EndRenderTracing(__w);

                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3501, 10, true);
                __w.Write("\r\n</div>\r\n");
                __PageInspector_EndRenderTracing(__w);

                // Left open here and closed by the end call after the outer if/else, as in the
                // other branches.
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3511, 15, false);
            } else {
                __PageInspector_EndRenderTracing(__w);
				
                // The fallback branch, taken for any br value other than the two checked above,
                // including no value.
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3526, 372, true);
                __w.Write("\r\n<div>\r\n    <h2>Ralvorix actions in Chrome</h2>\r\n    <p>Asset actions start programs on your computer through the Ralvorix actions extension and its installer.</p>\r\n    <p><a href=\"http://www.ralvorix.com/actions.aspx?br=chrome\"><img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3898, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 3923, 203, true);
                __w.Write("img/ConfigurePlugin/Download-icon.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> D" +
"ownload the installer here</a></p> \r\n    <p>Run the executable and restart your b" +
"rowser afterwards.</p>\r\n    <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 4126, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 4151, 173, true);
                __w.Write("img/ConfigurePlugin/chromeExtensionExe.png\" height=\"300\" style=\"display: block\"/>" +
"\r\n    <p>After the browser restart you should get the following message.</p>\r\n   " +
" <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 4324, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 4349, 253, true);
                __w.Write("img/ConfigurePlugin/chromeExtensionAdded.png\" height=\"100\" style=\"display:" +
" block\"/>\r\n    <p>You are now ready to use the Ralvorix actions.</p>\r\n    <div s" +
"tyle=\"background: rgb(255, 249, 237); padding: 10px 20px; margin-top: 20px;\">\r\n  " +
"      <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 4602, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 4627, 480, true);
                __w.Write("img/ConfigurePlugin/info.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> If the message does not show, add the extension from the Chrome webstore:\r\n    </div>\r\n    <p><a href=\"http://www.ralvorix.com/actions.aspx?br=chromestore\"><img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 5107, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 5132, 177, true);
                __w.Write("img/ConfigurePlugin/lsplugin.PNG\" width=\"16\" height=\"16\" align=\"absbottom\" />Go" +
" to the Chrome webstore</a></p> \r\n    <p>Now click the \'Add To Chrome\' button.</" +
"p>\r\n    <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 5309, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 5334, 185, true);
                __w.Write("img/ConfigurePlugin/chromeExtensionStore.png\" width=\"500\" style=\"display: blo" +
"ck\"/>\r\n    <p>To finish the installation press the add button on de confirmatio" +
"n dialog.</p>\r\n    <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 5519, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 5544, 438, true);
                __w.Write("img/ConfigurePlugin/chromeExtensionConfirm.png\" height=\"150\" style=\"display: block\"/>\r\n    <p>To check that the extension is enabled, open the Chrome menu <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 5982, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 6007, 122, true);
                __w.Write("img/ConfigurePlugin/chromeMenuIcon.PNG\" align=\"absbottom\"/> &gt; More tools &gt; E" +
"xtensions.    \r\n    </p>\r\n    <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 6129, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 6154, 499, true);
                __w.Write("img/ConfigurePlugin/chromeExtensions.png\" width=\"500\" style=\"display: block\"/>\r\n    <p>The Ralvorix actions extension is listed and enabled.</p>\r\n    <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 6653, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 6678, 451, true);
                __w.Write("img/ConfigurePlugin/chromeExtensionEnabled.png\" width=\"500\" style=\"display: block\"/>\r\n    <p>You can disable or enable it later on in the same menu.</p>\r\n    <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 7129, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 7154, 982, true);
                // The markup opens an HTML comment here that stays open until this branch's final
                // write. The link and images inside it are sent to the client but not displayed,
                // and PathPrefix is still called for each image.
                __w.Write("img/ConfigurePlugin/chromeExtensionDetails.png\" width=\"500\" style=\"display: block\"/>\r\n    <br class=\"clear\"/>\r\n</div>\r\n    <!-- the plugin of older Chrome versions:\r\n    <p><a href=\"http://www.ralvorix.com/actions.aspx?br=chromeplugin\"><img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 8136, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 8161, 686, true);
                __w.Write("img/ConfigurePlugin/Download-icon.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> Download the plugin here</a></p>\r\n    <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 8847, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 8872, 297, true);
                __w.Write("img/ConfigurePlugin/chromePlugin1.png\" style=\"width: 75%; height: 75%; padding-left: 30px;\"/>\r\n    <img src=\"");
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 9169, 25, false);
                __w.Write(GARTATRO.General.PathPrefix());
                __PageInspector_EndRenderTracing(__w);
				
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 9194, 104, true);
                __w.Write("img/ConfigurePlugin/chromePlugin2.png\" style=\"width: 75%; height: 75%; padding" +
"-left: 30px;\"/>\r\n    -->\r\n");
                __PageInspector_EndRenderTracing(__w);
				
                // Opened last in this branch and closed, like the others, by the end call that
                // follows the outer if/else.
                __PageInspector_BeginRenderTracing(__w, "/ConfigurePlugin.aspx", 9298, 7, false);
            }
            
            // A single close for the span that each outer branch opened last.
            __PageInspector_EndRenderTracing(__w);

		}
		
		/// <summary>
		/// Looks up a method by name on the tracing helper type. Type.GetType is called with
		/// throwOnError false, so an assembly that cannot be loaded yields null instead of an
		/// exception. GetMethod returns null when no public method has that name. Either way the
		/// caller gets null.
		/// </summary>
		private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, "
                            + "Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5" +
                    "f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Static initializers run once per type, so this lookup happens once, and its result,
        /// possibly null, is shared by every instance.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Passes its arguments on as the argument array of a static invoke. When the helper method
        /// was not found, the call does nothing and rendering goes on.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(params object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Looked up separately from the begin method, so one may resolve while the other does not;
        /// each wrapper checks only its own handle.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Same null-guarded forwarding as the begin wrapper.
        /// </summary>
        private void __PageInspector_EndRenderTracing(params object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The order matters. The base runs first. The tree builder then sets encoding and state
        /// options and installs the render delegate. Next the shared dependency list, filled by the
        /// constructor that has already run, is attached. Request validation is switched on last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configureplugin_aspx.__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configureplugin_aspx.__fileDependencies);
            // ValidateInput marks the request collections for checking when they are read. The
            // later Request["br"] lookup in the render method therefore throws
            // HttpRequestValidationException if the request carries content that ASP.NET treats as
            // dangerous.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant, the same for every instance and request.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1853409207;
        }
        
        /// <summary>
        /// Adds nothing to the base pipeline; the whole lifecycle, including FrameworkInitialize
        /// and rendering, runs inside the base call.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
