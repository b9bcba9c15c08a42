/*
 * Renders an HTML status fragment that lists each queued scanning server with a status icon and
 * its in-process and queued counts for computers and IP ranges, then optional database-size,
 * license and warning notices. The constructor records the page path and fills shared static file
 * dependencies once per type, and FrameworkInitialize builds a control tree whose only job is to
 * hand all rendering to __Render__control1. That render method reads DsScanqueue, Used, Barsize,
 * Barcolor, Free, Totalsize, ShowSizeWarning and AssetRecommedation from the Widgets_scanstatus
 * base, so the base has to set them before rendering starts; Serverdown is written row by row
 * inside the loop. Each output block is wrapped in begin and end tracing calls that reach helpers
 * looked up by reflection and do nothing when those helpers can't be found.
 */
namespace ASP {
    
    using System;
    using System.Data;
    using GARTATRO;
    
    
    /// <summary>
    /// The page handler for ~/Widgets/ScanStatus.aspx, layered on Widgets_scanstatus, which
    /// supplies the data members read during rendering. IRequiresSessionState makes the runtime
    /// load session state before the request runs, and IHttpHandler lets the runtime call
    /// ProcessRequest on it directly.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_scanstatus_aspx : Widgets_scanstatus, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true by the first constructor call, so the dependency list is built once per type
        /// and every later instance reuses it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer in FrameworkInitialize; the shown code only reads it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Holds the wrapped file-dependency list shared by all instances; filled in the
        /// constructor and handed to AddWrappedFileDependencies on each request.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for every request instance: it sets the virtual path, fills the static dependency
        /// list on first use only, and sets the script timeout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_scanstatus_aspx() {
            string[] dependencies;
            // The app-relative path ties this handler to the .aspx file, so any path-based lookup
            // the page does resolves against the Widgets folder.
            this.AppRelativeVirtualPath = "~/Widgets/ScanStatus.aspx";
            // The flag is checked and then set without a lock, so two instances built at the same
            // moment can both build the list; the second assignment simply overwrites the first
            // with an equivalent value.
            if ((global::ASP.widgets_scanstatus_aspx.@__initialized == false)) {
                dependencies = new string [] {
                        "~/Widgets/ScanStatus.aspx",
                        "~/Widgets/scanstatus.aspx.cs"};
                // The markup file and its code-behind file are listed so that a change to either
                // one is seen as a change to the page.
                global::ASP.widgets_scanstatus_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_scanstatus_aspx.@__initialized = true;
            }
            // ScriptTimeout is counted in seconds, so 30000000 comes to roughly 347 days. It is
            // set on every instance, not only on the first.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Sets page-level options and installs the render delegate. It is called from
        /// FrameworkInitialize after the base has initialized, and it receives this same instance
        /// as the control to configure.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_scanstatus_aspx @__ctrl) {
            // The response is written as UTF-8, which covers the server names and other text
            // encoded into the markup below.
            @__ctrl.ResponseEncoding = "utf-8";
            // View state is neither saved nor restored for this page, so each refresh rebuilds its
            // output only from current data.
            @__ctrl.EnableViewState = false;
            // Event validation is switched off, so postback event arguments aren't checked against
            // values registered during rendering.
            @__ctrl.EnableEventValidation = false;
            // InitializeCulture is the page's culture hook; calling it here means any override in
            // the base takes effect before anything is rendered.
            this.InitializeCulture();
            // The delegate replaces normal child rendering, so __Render__control1 alone produces
            // every byte of markup the page emits.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the whole fragment in order: no-cache headers, the header row of the server
        /// table, one row per row in DsScanqueue, the database-size block or a bare table close,
        /// the notices div, the AutoRefresh output and the closing div. Each written piece sits
        /// between a begin-tracing call, which gets the writer, the page path, two integers and a
        /// flag, and an end-tracing call that gets only the writer.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            object[] __pageInspectorParameters;
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    324,
                    119,
                    false};
            // Each begin call passes a new five-element array; the same local is then reused for
            // the one-element array of the matching end call.
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // These three response settings together keep browsers and proxies from caching the
            // fragment, so every refresh shows the live queue.
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            // An Expires value of -1 minutes marks the response as already expired when it
            // arrives.
            Response.Expires=-1;
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    443,
                    723,
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Opens the outer dragbox div and the server table and writes the header row with four
            // columns: icon, server name, computers and IP ranges, the last two with their queued
            // counts in parentheses.
            @__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n        <tr>\r\n            <td></td>\r\n            <td><b>Scanning server</b></td>\r\n            <td class=\"lef2\"><b>Computers</b> <span class=\"lgr\">(queued)</span></td>\r\n            <td class=\"lef2\"><b>IP ranges</b> <span class=\"lgr\">(queued)</span></td>\r\n        </tr>\r\n        ");
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    1166,
                    285,
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Records whether any server in the queue is reported down; once it becomes true it
            // stays true for the rest of the loop and decides whether the unavailable-server
            // notice is shown at the end.
            Boolean Pendingscans= false;
            // Writes one table row per queue row. With no rows, only the header row appears,
            // Pendingscans stays false and Serverdown keeps whatever value it had before
            // rendering.
            foreach(DataRow dsr in DsScanqueue.Rows)
            {
                // Serverdown is overwritten for each row, so the icon and count cells below
                // reflect only the current row's server. A missing servername column makes the
                // DataRow indexer throw.
                Serverdown= General.ServiceDown(dsr["servername"].ToString());
                // With three servers where only the second is down, Pendingscans turns true on the
                // second pass and stays true through the third.
                if(Serverdown)
                { 
                    Pendingscans=true;
                }
            
            
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    1451,
                    76,
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Starts the row and its narrow centered icon cell.
            @__w.Write("\r\n        <tr>\r\n            <td width=\"18\" align=\"center\">\r\n                ");
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    1527,
                    40,
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Picks one of three icons: down servers get the failure image; otherwise, if the
            // computer or IP in-process text is anything other than exactly "0", the scanning
            // animation is shown; else the idle image. The test compares text, so for cpuInprocess
            // "0" and IPInprocess "3" the scanning icon appears, while a value such as "00" also
            // counts as active.
            if(Serverdown){
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        1567,
                        87,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write("\r\n                <img src=\"images/nok.png\" width=\"10\" height=\"10\" />\r\n                ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        1654,
                        169,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            else if((dsr["cpuInprocess"].ToString()!="0") || (dsr["IPInprocess"].ToString()!="0")){
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        1823,
                        117,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Scanning icon, reached only when the server is up and at least one in-process
                // count is non-zero.
                @__w.Write("\r\n                <img src=\"images/scanning.gif\" alt=\"\" width=\"16\" height=\"11\" align=\"absbottom\" />\r\n                ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        1940,
                        62,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            else {
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2002,
                        95,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Idle icon, for a server that is up with both in-process counts equal to "0".
                @__w.Write("<img src=\"images/idle.png\" alt=\"\" width=\"16\" height=\"11\" align=\"absbottom\" />\r\n                ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2097,
                        10,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            
            
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    2107,
                    55,
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Closes the icon cell and opens the server name cell.
            @__w.Write("\r\n            </td>\r\n            <td>\r\n                ");
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    2162,
                    35,
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // The server name is HTML-encoded, so markup characters in it show up as text inside
            // the cell.
            @__w.Write(System.Web.HttpUtility.HtmlEncode(dsr["servername"].ToString()));
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    2197,
                    39,
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // The non-breaking space keeps the name cell from collapsing, then the cell is closed.
            @__w.Write("&nbsp;\r\n            </td>\r\n            ");
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    2236,
                    36,
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Serverdown is still the value computed for this same row, so a down server gets one
            // merged cell across both count columns instead of figures.
            if(Serverdown){
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2272,
                        121,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // The colspan of 2 stands in for the computers and IP ranges cells, so a down
                // server's row still spans all four header columns.
                @__w.Write("<td class=\"lef2\" colspan=\"2\">\r\n                  <span class=\"rred\">Unavailable</span>\r\n              </td>\r\n            ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2393,
                        44,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            else {
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2437,
                        55,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Opens the computers cell; the in-process count comes first and the queued count
                // follows in grey parentheses, matching the header layout.
                @__w.Write("\r\n            <td class=\"lef2\">\r\n                &nbsp;");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2492,
                        37,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Encoded in-process computer count for this row.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dsr["cpuInprocess"].ToString()));
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2529,
                        37,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write("\r\n                <span class=\"lgr\">(");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2566,
                        35,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Encoded queued computer count, placed inside the grey parentheses.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dsr["cpuinqueue"].ToString()));
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2601,
                        88,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Closes the computers cell and opens the IP ranges cell in the same format.
                @__w.Write(")</span>&nbsp;\r\n            </td>\r\n            <td class=\"lef2\">\r\n                &nbsp;");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2689,
                        36,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Encoded in-process IP range count for this row.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dsr["IPInprocess"].ToString()));
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2725,
                        37,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write("\r\n                <span class=\"lgr\">(");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2762,
                        34,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Encoded queued IP range count, placed inside the grey parentheses.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(dsr["IPInqueue"].ToString()));
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2796,
                        47,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write(")</span>&nbsp;\r\n            </td>\r\n            ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2843,
                        5,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            
            
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    2848,
                    25,
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Ends the row. This is the last output of each loop pass, whichever branch was taken
            // above.
            @__w.Write("\r\n        </tr>\r\n        ");
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    2873,
                    44,
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            
            }
            
            
            
            
            // Both branches write a closing table tag, so the server table is always closed. When
            // Used is non-zero the database block is added after it; when Used is zero only the
            // tag is written.
            if((Used!=0))     
            {
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        2917,
                        380,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Closes the server table, then opens a div holding a small table with the
                // database label and the usage bar.
                @__w.Write("\r\n        </table>\r\n        <div>\r\n            <table border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n                <tr>\r\n                    <td>Database:&nbsp;</td>\r\n                    <td><img src=\"");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        3297,
                        25,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // The path prefix is written without encoding and comes before the relative image
                // path of the grey bar background.
                @__w.Write(General.PathPrefix());
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        3322,
                        564,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // The grey image is 140 pixels wide and absolutely positioned, so the relatively
                // positioned image that follows is drawn over it starting at the same spot.
                @__w.Write("images/diskgrey.png\" width=\"140\" height=\"10\" style=\"position: absolute;\" /><img style=\"position: relative;\" height=\"10\" width=\"");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        3886,
                        12,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Barsize becomes the width attribute of the overlaid image, so it sets how much
                // of the 140-pixel grey background is covered.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Barsize));
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        3898,
                        14,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write("\" src=\"images/");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        3912,
                        14,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Barcolor is written as-is to form the file name images/<Barcolor>.png, so it
                // must be a bare name without an extension.
                @__w.Write(Barcolor);
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        3926,
                        388,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write(".png\" /></td>\r\n                </tr>\r\n                <tr>\r\n                    <td></td>\r\n                    <td class=\"lgr\">\r\n                        ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        4314,
                        9,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // The free figure is encoded and followed by the literal text "MB free of".
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Free));
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        4323,
                        62,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write("\r\n                        MB free of\r\n                        ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        4385,
                        14,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // The total size is encoded and followed by the literal text "MB", completing the
                // caption under the bar.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(Totalsize));
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        4399,
                        126,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Closes the caption row, the inner table and the database div.
                @__w.Write("\r\n                        MB\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n        ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        4525,
                        22,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            else {
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        4547,
                        32,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Without the database block, this branch only closes the server table.
                @__w.Write("\r\n            </table>\r\n        ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        4579,
                        7,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            
            
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    4586,
                    21,
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Opens the div that holds the license notice and the warnings; the matching close is
            // written after the last warning.
            @__w.Write("\r\n    <div>\r\n        ");
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    4607,
                    170,
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // License notices are shown only to users holding the EditConfiguration permission;
            // other users see none of this block. User.Current() is called again for every value
            // read here.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) {
                // Any status other than ValidKey, not just a missing key, shows the free-version
                // notice with an upgrade link instead of expiry details.
                if ((GARTATRO.User.Current().License.Status != LicenseStatus.ValidKey)) {
                    __pageInspectorParameters = new object[] {
                            @__w};
                    this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                    __pageInspectorParameters = new object[] {
                            @__w,
                            "/Widgets/ScanStatus.aspx",
                            4777,
                            239,
                            true};
                    this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                    // Fixed notice text with a hand icon and a link that opens in a new window.
                    @__w.Write("\r\n                <span class=\"rred\">Free version: </span>\r\n                <img src=\"images/hand.png\" align=\"absbottom\" />\r\n                <a href=\"http://www.ralvorix.com/purchase.aspx\" target=\"_blank\">Upgrade now</a>   \r\n            ");
                    __pageInspectorParameters = new object[] {
                            @__w};
                    this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                    __pageInspectorParameters = new object[] {
                            @__w,
                            "/Widgets/ScanStatus.aspx",
                            5016,
                            108,
                            false};
                    this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                }
                else {
                    // Expiry details appear only when Validto falls no later than seven days from
                    // now, which includes licenses that have already expired. With a valid license
                    // that runs for more than seven more days, nothing at all is written here.
                    if ((GARTATRO.User.Current().License.Validto <= DateTime.Now.AddDays(7))) {
                        __pageInspectorParameters = new object[] {
                                @__w};
                        this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                        __pageInspectorParameters = new object[] {
                                @__w,
                                "/Widgets/ScanStatus.aspx",
                                5124,
                                50,
                                true};
                        this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                        @__w.Write("\r\n                    <br />\r\n                    ");
                        __pageInspectorParameters = new object[] {
                                @__w};
                        this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                        __pageInspectorParameters = new object[] {
                                @__w,
                                "/Widgets/ScanStatus.aspx",
                                5174,
                                44,
                                false};
                        this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                        // The license display name is written without encoding and followed by the
                        // literal word "Version.".
                        @__w.Write(GARTATRO.User.Current().License.DisplayName);
                        __pageInspectorParameters = new object[] {
                                @__w};
                        this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                        __pageInspectorParameters = new object[] {
                                @__w,
                                "/Widgets/ScanStatus.aspx",
                                5218,
                                96,
                                true};
                        this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                        @__w.Write("\r\n                    Version.<br />\r\n                    License expires:\r\n                    ");
                        __pageInspectorParameters = new object[] {
                                @__w};
                        this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                        __pageInspectorParameters = new object[] {
                                @__w,
                                "/Widgets/ScanStatus.aspx",
                                5314,
                                96,
                                false};
                        this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                        if ((GARTATRO.User.Current().License.Validto <= DateTime.Now.AddDays(7))) {
                            __pageInspectorParameters = new object[] {
                                    @__w};
                            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                            __pageInspectorParameters = new object[] {
                                    @__w,
                                    "/Widgets/ScanStatus.aspx",
                                    5410,
                                    75,
                                    true};
                            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                            @__w.Write("\r\n                        <span class=\"rred\">\r\n                            ");
                            __pageInspectorParameters = new object[] {
                                    @__w};
                            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                            __pageInspectorParameters = new object[] {
                                    @__w,
                                    "/Widgets/ScanStatus.aspx",
                                    5485,
                                    79,
                                    false};
                            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                            // The expiry date is formatted with the user's DateFormat string,
                            // shown in red, and then followed by a line break.
                            @__w.Write(GARTATRO.User.Current().License.Validto.ToString(GARTATRO.User.Current().DateFormat));
                            __pageInspectorParameters = new object[] {
                                    @__w};
                            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                            __pageInspectorParameters = new object[] {
                                    @__w,
                                    "/Widgets/ScanStatus.aspx",
                                    5564,
                                    65,
                                    true};
                            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                            @__w.Write("\r\n                        </span><br />\r\n                        ");
                            __pageInspectorParameters = new object[] {
                                    @__w};
                            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                            __pageInspectorParameters = new object[] {
                                    @__w,
                                    "/Widgets/ScanStatus.aspx",
                                    5629,
                                    100,
                                    false};
                            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                            // The license counts as disabled once more than ten days have passed
                            // since Validto. With Validto on day D: at D+3, D+10 is not before
                            // now, so the continuation date is shown; at D+12, D+10 is before now,
                            // so "License disabled" appears. AddDays throws
                            // ArgumentOutOfRangeException if Validto is within ten days of
                            // DateTime.MaxValue.
                            if (((GARTATRO.User.Current().License.Validto.AddDays(10) < DateTime.Now))) {
                                __pageInspectorParameters = new object[] {
                                        @__w};
                                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                                __pageInspectorParameters = new object[] {
                                        @__w,
                                        "/Widgets/ScanStatus.aspx",
                                        5729,
                                        111,
                                        true};
                                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                                // Disabled message in bold red, shown instead of the continuation
                                // date.
                                @__w.Write("\r\n                            <span class=\"rred\"><b>License disabled<br /></b></span>\r\n                        ");
                                __pageInspectorParameters = new object[] {
                                        @__w};
                                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                                __pageInspectorParameters = new object[] {
                                        @__w,
                                        "/Widgets/ScanStatus.aspx",
                                        5840,
                                        69,
                                        false};
                                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                            }
                            else {
                                __pageInspectorParameters = new object[] {
                                        @__w};
                                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                                __pageInspectorParameters = new object[] {
                                        @__w,
                                        "/Widgets/ScanStatus.aspx",
                                        5909,
                                        73,
                                        true};
                                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                                @__w.Write("\r\n                            Working till:\r\n                            ");
                                __pageInspectorParameters = new object[] {
                                        @__w};
                                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                                __pageInspectorParameters = new object[] {
                                        @__w,
                                        "/Widgets/ScanStatus.aspx",
                                        5982,
                                        91,
                                        false};
                                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                                // Shows Validto plus ten days, the same date the test above uses
                                // to decide that the license is disabled, formatted with the
                                // user's DateFormat.
                                @__w.Write(GARTATRO.User.Current().License.Validto.AddDays(10).ToString(GARTATRO.User.Current().DateFormat));
                                __pageInspectorParameters = new object[] {
                                        @__w};
                                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                                __pageInspectorParameters = new object[] {
                                        @__w,
                                        "/Widgets/ScanStatus.aspx",
                                        6073,
                                        26,
                                        true};
                                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                                @__w.Write("\r\n                        ");
                                __pageInspectorParameters = new object[] {
                                        @__w};
                                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                                __pageInspectorParameters = new object[] {
                                        @__w,
                                        "/Widgets/ScanStatus.aspx",
                                        6099,
                                        85,
                                        false};
                                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                            }
                            
                            
                            
                        }
                        else {
                            __pageInspectorParameters = new object[] {
                                    @__w};
                            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                            __pageInspectorParameters = new object[] {
                                    @__w,
                                    "/Widgets/ScanStatus.aspx",
                                    6210,
                                    79,
                                    false};
                            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                            @__w.Write(GARTATRO.User.Current().License.Validto.ToString(GARTATRO.User.Current().DateFormat));
                            __pageInspectorParameters = new object[] {
                                    @__w};
                            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                            __pageInspectorParameters = new object[] {
                                    @__w,
                                    "/Widgets/ScanStatus.aspx",
                                    6289,
                                    22,
                                    true};
                            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                            @__w.Write("\r\n                    ");
                            __pageInspectorParameters = new object[] {
                                    @__w};
                            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                            __pageInspectorParameters = new object[] {
                                    @__w,
                                    "/Widgets/ScanStatus.aspx",
                                    6311,
                                    85,
                                    false};
                            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                        }
                    }
                }
            }
            
            
            
            
            // The three warnings that follow are independent flags, so any combination of them can
            // appear, each on its own line preceded by a line break.
            if(ShowSizeWarning)
            {
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        6396,
                        463,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                // Shown when the base sets ShowSizeWarning.
                @__w.Write("\r\n        <br /><span class=\"rred\">The database is almost full.</span> Move it to SQL Server.\r\n        ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        6859,
                        42,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            // Shown when the base sets AssetRecommedation; the threshold named in the text is
            // decided by the base, not here.
            if(AssetRecommedation)
            {
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        6901,
                        359,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write("\r\n        <br /><span class=\"rred\">More than 1000 assets:</span> SQL Server is recommended for the database.\r\n        ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        7260,
                        40,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            // Set in the loop when any queued server was down, so this warning appears if at least
            // one row showed the failure icon and the Unavailable cell.
            if(Pendingscans)
            {
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        7300,
                        267,
                        true};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
                @__w.Write("\r\n        <br /><span class=\"rred\">A scanning server is unavailable:</span> its scans are pending.\r\n        ");
                __pageInspectorParameters = new object[] {
                        @__w};
                this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
                __pageInspectorParameters = new object[] {
                        @__w,
                        "/Widgets/ScanStatus.aspx",
                        7567,
                        5,
                        false};
                this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            }
            
            
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    7572,
                    18,
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Closes the notices div opened before the license check.
            @__w.Write("\r\n    </div>\r\n    ");
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    7590,
                    21,
                    false};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Whatever AutoRefresh(10) returns is written as-is, without encoding, just inside the
            // outer div.
            @__w.Write(AutoRefresh(10));
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
            __pageInspectorParameters = new object[] {
                    @__w,
                    "/Widgets/ScanStatus.aspx",
                    7611,
                    10,
                    true};
            this.__PageInspector_BeginRenderTracing(__pageInspectorParameters);
            // Closes the outer dragbox div, which ends the fragment.
            @__w.Write("\r\n</div>\r\n");
            __pageInspectorParameters = new object[] {
                    @__w};
            this.__PageInspector_EndRenderTracing(__pageInspectorParameters);
        }
        
        /// <summary>
        /// Static initializers run once per type, so each helper lookup happens only once. When the
        /// helper type can't be found, both fields stay null and every tracing call in the render
        /// method does nothing.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// Looked up the same way as the begin helper; the two are found or missed independently by
        /// method name.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Returns the public method with the given name on the tracing helper type, or null when
        /// that type can't be loaded in this process.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string @helperName) {
            // The assembly-qualified name pins the version, culture and public key token, so only
            // that exact assembly matches. Passing false for throwOnError asks for null instead of
            // an exception when the type isn't found, and the second false makes the name match
            // case-sensitive.
            System.Type @helpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, " +
                    "Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutr" +
                    "al, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            // A null type is the normal result outside a tracing host, and it turns both wrappers
            // below into no-ops.
            if ((helpersType != null)) {
                return helpersType.GetMethod(@helperName);
            }
            return null;
        }

        /// <summary>
        /// Calls the begin helper as a static method, which is why the target is null. The array is
        /// passed as the argument list, so its five elements must match the helper's parameters in
        /// number and order.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if((global::ASP.widgets_scanstatus_aspx.__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_scanstatus_aspx.__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Same null check and static call as the begin wrapper, with a one-element array holding
        /// only the writer.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if((global::ASP.widgets_scanstatus_aspx.__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_scanstatus_aspx.__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Runs early in the page lifecycle. The order matters: the base initializes first, then
        /// the string resource and the control tree with its render delegate are set up, then the
        /// dependencies that the constructor has already filled are added, and finally input
        /// validation is switched on.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Registers the shared string resource object at offset 0 for this page instance.
            this.SetStringResourcePointer(global::ASP.widgets_scanstatus_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            // Uses the static list built in the constructor; since the constructor always runs
            // before this instance method, the list has been assigned by the time it is read.
            this.AddWrappedFileDependencies(global::ASP.widgets_scanstatus_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of the form, query string and cookie
            // collections raise HttpRequestValidationException when they hold input that the
            // runtime flags.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value in place of the base hash code; it is the same for every instance
        /// of this type.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1028391476;
        }
        
        /// <summary>
        /// The IHttpHandler entry point. It defers entirely to the base page, whose lifecycle calls
        /// FrameworkInitialize and later the render delegate that writes the output.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
