/*
 * Renders an upgrade notice for ~/Upgrade.aspx built only from request parameters, and only when
 * action equals upgrade; for any other request the render method writes no body. The installed and
 * available website versions come from w and nw, and the available service version comes from ns.
 * The installed service entries come from s, a JSON array deserialized with Newtonsoft.Json's
 * JsonConvert. Every output segment is bracketed by begin and end tracing calls, which use helpers
 * resolved by reflection at type initialization and do nothing when those helpers are absent. The
 * constructor and FrameworkInitialize handle the one-time dependency setup, render delegate
 * installation and request validation before any rendering.
 */
namespace ASP {
    using System.Diagnostics;
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Handler class for the page. Implementing IRequiresSessionState makes ASP.NET load session
    /// state for requests it serves.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class upgrade_aspx : global::Upgrade, System.Web.IHttpHandler, System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// Becomes true after the first instance has stored the wrapped dependencies, so later
        /// constructions skip that work.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// Shared by all instances. It holds the result of GetWrappedFileDependencies for the .aspx
        /// and its code-behind, and FrameworkInitialize consumes it.
        /// </summary>
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public upgrade_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Upgrade.aspx";
            if ((ASP.upgrade_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Upgrade.aspx";
                dependencies[1] = "~/Upgrade.aspx.cs";
                // Stored before the flag is set, so any instance that sees __initialized as true
                // also finds this field filled.
                ASP.upgrade_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.upgrade_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 is roughly 347 days. It is applied on
            // every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.upgrade_aspx @__ctrl) {
            // Output is sent as UTF-8, and view state and event validation are switched off for
            // this page before it renders.
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // Rendering goes through __Render__control1 instead of child controls, because no
            // child controls are added here.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the whole body directly to the HtmlTextWriter. Each Begin tracing call must be
        /// closed by an End call before the next Begin, including across the if and the loop. The
        /// Begin arrays carry the writer, the page path, two integers and a flag, all passed
        /// through unchanged; the End arrays carry only the writer.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            string ourString;
            // Entries parsed from s. Each entry is a string-to-string map, and the code below
            // reads its ServerName and Version keys.
            System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>> client;
            int i;
            object[] tracedata;
            tracedata = new object[5];
            tracedata[0] = @__w;
            tracedata[1] = "/Upgrade.aspx";
            tracedata[2] = 275;
            tracedata[3] = 44;
            tracedata[4] = false;
            // Opened here. If action is not upgrade, it is closed by the last End of the method;
            // otherwise it is closed by the first End inside the branch.
            this.@__PageInspector_BeginRenderTracing(tracedata);
            // The Request indexer searches the query string, form, cookies and server variables in
            // turn, and returns null when none holds the key. Null, or any other value including a
            // different letter case, skips the whole notice.
            if ((this.Request["action"] == "upgrade")) {
                object[] tracedata1;
                tracedata1 = new object[1];
                tracedata1[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata1);
                object[] tracedata2;
                tracedata2 = new object[5];
                tracedata2[0] = @__w;
                tracedata2[1] = "/Upgrade.aspx";
                tracedata2[2] = 319;
                tracedata2[3] = 116;
                tracedata2[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata2);
                // Static markup: the padding-table style and the start of the header image tag.
                // The PathPrefix output follows inside its src attribute.
                @__w.Write("\n\n  <style>\n    \n  .paddingTable td, .paddingTable th" +
                        "\n  {\n      padding-left: 5px;\n  }\n  </style>\n<strong><img src" +
                        "=\"");
                object[] tracedata3;
                tracedata3 = new object[1];
                tracedata3[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata3);
                object[] tracedata4;
                tracedata4 = new object[5];
                tracedata4[0] = @__w;
                tracedata4[1] = "/Upgrade.aspx";
                tracedata4[2] = 435;
                tracedata4[3] = 25;
                tracedata4[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata4);
                // PathPrefix from GARTATRO.General is written in front of each image path on the
                // page, so every src is that prefix followed by images/ and a file name.
                @__w.Write(GARTATRO.General.PathPrefix());
                object[] tracedata5;
                tracedata5 = new object[1];
                tracedata5[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata5);
                object[] tracedata6;
                tracedata6 = new object[5];
                tracedata6[0] = @__w;
                tracedata6[1] = "/Upgrade.aspx";
                tracedata6[2] = 460;
                tracedata6[3] = 553;
                tracedata6[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata6);
                // Finishes the header image, opens the table with its header row, and starts the
                // Website row, leaving another src attribute open for the status image.
                @__w.Write("images/upgrade.png\" alt=\"\"/> A new version is available</strong>\n<br class=\"clear\"/>\n<table class=\"paddingTable\">\n        <tr><th></th><th></th><th>Installed</th><th>Available</th><th></th></tr>\n        <tr>\n            <td><strong>Website:&nbsp;</strong></td>\n            <td><img src=\"");
                object[] tracedata7;
                tracedata7 = new object[1];
                tracedata7[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata7);
                object[] tracedata8;
                tracedata8 = new object[5];
                tracedata8[0] = @__w;
                tracedata8[1] = "/Upgrade.aspx";
                tracedata8[2] = 1013;
                tracedata8[3] = 25;
                tracedata8[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata8);
                @__w.Write(GARTATRO.General.PathPrefix());
                object[] tracedata9;
                tracedata9 = new object[1];
                tracedata9[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata9);
                object[] tracedata10;
                tracedata10 = new object[5];
                tracedata10[0] = @__w;
                tracedata10[1] = "/Upgrade.aspx";
                tracedata10[2] = 1038;
                tracedata10[3] = 7;
                tracedata10[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata10);
                @__w.Write("images/");
                object[] tracedata11;
                tracedata11 = new object[1];
                tracedata11[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata11);
                object[] tracedata12;
                tracedata12 = new object[5];
                tracedata12[0] = @__w;
                tracedata12[1] = "/Upgrade.aspx";
                tracedata12[2] = 1045;
                tracedata12[3] = 143;
                tracedata12[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata12);
                // Dots and commas are removed before parsing. For example, w=5.2 becomes 52 and
                // nw=5.3 becomes 53, and since 53 > 52 the letter n is written. Both parameters
                // must be present and reduce to digits that fit an int; otherwise int.Parse throws
                // and rendering stops.
                if ((int.Parse(this.Request["nw"].Replace(".", "").Replace(",", "")) > int.Parse(this.Request["w"].Replace(".", "").Replace(",", "")))) {
                    this.Response.Write("n");
                }
                object[] tracedata13;
                tracedata13 = new object[1];
                tracedata13[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata13);
                object[] tracedata14;
                tracedata14 = new object[5];
                tracedata14[0] = @__w;
                tracedata14[1] = "/Upgrade.aspx";
                tracedata14[2] = 1188;
                tracedata14[3] = 31;
                tracedata14[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata14);
                // Closes the status image src with ok.png and opens the next cell.
                @__w.Write("ok.png\"/></td>\n            <td>");
                object[] tracedata15;
                tracedata15 = new object[1];
                tracedata15[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata15);
                object[] tracedata16;
                tracedata16 = new object[5];
                tracedata16[0] = @__w;
                tracedata16[1] = "/Upgrade.aspx";
                tracedata16[2] = 1219;
                tracedata16[3] = 18;
                tracedata16[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata16);
                // Request values are HTML-encoded before writing, so any markup inside w is shown
                // as text rather than interpreted.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["w"]));
                object[] tracedata17;
                tracedata17 = new object[1];
                tracedata17[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata17);
                object[] tracedata18;
                tracedata18 = new object[5];
                tracedata18[0] = @__w;
                tracedata18[1] = "/Upgrade.aspx";
                tracedata18[2] = 1237;
                tracedata18[3] = 22;
                tracedata18[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata18);
                @__w.Write("</td>\n            <td>");
                object[] tracedata19;
                tracedata19 = new object[1];
                tracedata19[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata19);
                object[] tracedata20;
                tracedata20 = new object[5];
                tracedata20[0] = @__w;
                tracedata20[1] = "/Upgrade.aspx";
                tracedata20[2] = 1259;
                tracedata20[3] = 19;
                tracedata20[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata20);
                // The Available cell of the Website row shows nw, encoded the same way.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["nw"]));
                object[] tracedata21;
                tracedata21 = new object[1];
                tracedata21[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata21);
                object[] tracedata22;
                tracedata22 = new object[5];
                tracedata22[0] = @__w;
                tracedata22[1] = "/Upgrade.aspx";
                tracedata22[2] = 1278;
                tracedata22[3] = 381;
                tracedata22[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata22);
                @__w.Write("</td>\n        </tr>");
                object[] tracedata23;
                tracedata23 = new object[1];
                tracedata23[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata23);
                object[] tracedata24;
                tracedata24 = new object[5];
                tracedata24[0] = @__w;
                tracedata24[1] = "/Upgrade.aspx";
                tracedata24[2] = 1659;
                tracedata24[3] = 178;
                tracedata24[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata24);
                ourString = this.Request["s"];
                // The code below indexes client[0] and reads the ServerName and Version keys. So s
                // must be a JSON array holding at least one object, and each object must have both
                // keys, or an exception ends rendering.
                client = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<System.Collections.Generic.Dictionary<string, string>>>(ourString);
                object[] tracedata25;
                tracedata25 = new object[1];
                tracedata25[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata25);
                object[] tracedata26;
                tracedata26 = new object[5];
                tracedata26[0] = @__w;
                tracedata26[1] = "/Upgrade.aspx";
                tracedata26[2] = 1837;
                tracedata26[3] = 93;
                tracedata26[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata26);
                // Starts the Service row, which shows the first entry of client. Any further
                // entries get rows of their own in the loop.
                @__w.Write("\n        <tr>\n            <td><strong>Service:&nbsp;</strong></td>" +
                        "\n            <td><img src=\"");
                object[] tracedata27;
                tracedata27 = new object[1];
                tracedata27[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata27);
                object[] tracedata28;
                tracedata28 = new object[5];
                tracedata28[0] = @__w;
                tracedata28[1] = "/Upgrade.aspx";
                tracedata28[2] = 1930;
                tracedata28[3] = 25;
                tracedata28[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata28);
                @__w.Write(GARTATRO.General.PathPrefix());
                object[] tracedata29;
                tracedata29 = new object[1];
                tracedata29[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata29);
                object[] tracedata30;
                tracedata30 = new object[5];
                tracedata30[0] = @__w;
                tracedata30[1] = "/Upgrade.aspx";
                tracedata30[2] = 1955;
                tracedata30[3] = 7;
                tracedata30[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata30);
                @__w.Write("images/");
                object[] tracedata31;
                tracedata31 = new object[1];
                tracedata31[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata31);
                object[] tracedata32;
                tracedata32 = new object[5];
                tracedata32[0] = @__w;
                tracedata32[1] = "/Upgrade.aspx";
                tracedata32[2] = 1962;
                tracedata32[3] = 95;
                tracedata32[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata32);
                // Status for the first service row: n is written when
                // GARTATRO.General.CompareVersions returns a positive value for ns against this
                // entry's Version.
                if ((GARTATRO.General.CompareVersions(this.Request["ns"], client[0]["Version"]) > 0)) {
                    this.Response.Write("n");
                }
                object[] tracedata33;
                tracedata33 = new object[1];
                tracedata33[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata33);
                object[] tracedata34;
                tracedata34 = new object[5];
                tracedata34[0] = @__w;
                tracedata34[1] = "/Upgrade.aspx";
                tracedata34[2] = 2057;
                tracedata34[3] = 31;
                tracedata34[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata34);
                @__w.Write("ok.png\"/></td>\n            <td>");
                object[] tracedata35;
                tracedata35 = new object[1];
                tracedata35[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata35);
                object[] tracedata36;
                tracedata36 = new object[5];
                tracedata36[0] = @__w;
                tracedata36[1] = "/Upgrade.aspx";
                tracedata36[2] = 2088;
                tracedata36[3] = 30;
                tracedata36[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata36);
                // ServerName, Version and ns each fill one cell of this row, and all three are
                // HTML-encoded.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(client[0]["ServerName"]));
                object[] tracedata37;
                tracedata37 = new object[1];
                tracedata37[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata37);
                object[] tracedata38;
                tracedata38 = new object[5];
                tracedata38[0] = @__w;
                tracedata38[1] = "/Upgrade.aspx";
                tracedata38[2] = 2118;
                tracedata38[3] = 22;
                tracedata38[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata38);
                @__w.Write("</td>\n            <td>");
                object[] tracedata39;
                tracedata39 = new object[1];
                tracedata39[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata39);
                object[] tracedata40;
                tracedata40 = new object[5];
                tracedata40[0] = @__w;
                tracedata40[1] = "/Upgrade.aspx";
                tracedata40[2] = 2140;
                tracedata40[3] = 27;
                tracedata40[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata40);
                @__w.Write(System.Web.HttpUtility.HtmlEncode(client[0]["Version"]));
                object[] tracedata41;
                tracedata41 = new object[1];
                tracedata41[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata41);
                object[] tracedata42;
                tracedata42 = new object[5];
                tracedata42[0] = @__w;
                tracedata42[1] = "/Upgrade.aspx";
                tracedata42[2] = 2167;
                tracedata42[3] = 22;
                tracedata42[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata42);
                @__w.Write("</td>\n            <td>");
                object[] tracedata43;
                tracedata43 = new object[1];
                tracedata43[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata43);
                object[] tracedata44;
                tracedata44 = new object[5];
                tracedata44[0] = @__w;
                tracedata44[1] = "/Upgrade.aspx";
                tracedata44[2] = 2189;
                tracedata44[3] = 19;
                tracedata44[4] = false;
                this.@__PageInspector_BeginRenderTracing(tracedata44);
                // The available service version comes from the request, not from client, so it is
                // the same in every service row.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["ns"]));
                object[] tracedata45;
                tracedata45 = new object[1];
                tracedata45[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata45);
                object[] tracedata46;
                tracedata46 = new object[5];
                tracedata46[0] = @__w;
                tracedata46[1] = "/Upgrade.aspx";
                tracedata46[2] = 2208;
                tracedata46[3] = 28;
                tracedata46[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata46);
                // Closes the first service row. The trailing whitespace comes before any extra
                // rows the loop writes.
                @__w.Write("</td>\n        </tr>\n        ");
                object[] tracedata47;
                tracedata47 = new object[1];
                tracedata47[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata47);
                object[] tracedata48;
                tracedata48 = new object[5];
                tracedata48[0] = @__w;
                tracedata48[1] = "/Upgrade.aspx";
                tracedata48[2] = 2236;
                tracedata48[3] = 45;
                tracedata48[4] = false;
                // This Begin is closed by the first End in the loop body. If client has a single
                // entry, the End after the loop closes it instead.
                this.@__PageInspector_BeginRenderTracing(tracedata48);
                // Starts at 1 because client[0] was already rendered as the Service row. For
                // example, with Count 3, entries 1 and 2 each add a row whose first cell is empty;
                // with Count 1, the body never runs.
                for (i = 1; (i < client.Count); i = (i + 1)) {
                    object[] tracedata49;
                    tracedata49 = new object[1];
                    tracedata49[0] = @__w;
                    // Closes whichever Begin is open: the one before the loop on the first pass,
                    // or the one at the bottom of the body on later passes.
                    this.@__PageInspector_EndRenderTracing(tracedata49);
                    object[] tracedata50;
                    tracedata50 = new object[5];
                    tracedata50[0] = @__w;
                    tracedata50[1] = "/Upgrade.aspx";
                    tracedata50[2] = 2281;
                    tracedata50[3] = 86;
                    tracedata50[4] = true;
                    this.@__PageInspector_BeginRenderTracing(tracedata50);
                    // Each extra row repeats the Service row layout but leaves the label cell
                    // empty.
                    @__w.Write("\n                <tr>\n                    <td></td>\n        " +
                            "            <td><img src=\"");
                    object[] tracedata51;
                    tracedata51 = new object[1];
                    tracedata51[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata51);
                    object[] tracedata52;
                    tracedata52 = new object[5];
                    tracedata52[0] = @__w;
                    tracedata52[1] = "/Upgrade.aspx";
                    tracedata52[2] = 2367;
                    tracedata52[3] = 25;
                    tracedata52[4] = false;
                    this.@__PageInspector_BeginRenderTracing(tracedata52);
                    @__w.Write(GARTATRO.General.PathPrefix());
                    object[] tracedata53;
                    tracedata53 = new object[1];
                    tracedata53[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata53);
                    object[] tracedata54;
                    tracedata54 = new object[5];
                    tracedata54[0] = @__w;
                    tracedata54[1] = "/Upgrade.aspx";
                    tracedata54[2] = 2392;
                    tracedata54[3] = 7;
                    tracedata54[4] = true;
                    this.@__PageInspector_BeginRenderTracing(tracedata54);
                    @__w.Write("images/");
                    object[] tracedata55;
                    tracedata55 = new object[1];
                    tracedata55[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata55);
                    object[] tracedata56;
                    tracedata56 = new object[5];
                    tracedata56[0] = @__w;
                    tracedata56[1] = "/Upgrade.aspx";
                    tracedata56[2] = 2399;
                    tracedata56[3] = 95;
                    tracedata56[4] = false;
                    this.@__PageInspector_BeginRenderTracing(tracedata56);
                    // The same comparison as in the first service row, this time against entry i's
                    // Version.
                    if ((GARTATRO.General.CompareVersions(this.Request["ns"], client[i]["Version"]) > 0)) {
                        this.Response.Write("n");
                    }
                    object[] tracedata57;
                    tracedata57 = new object[1];
                    tracedata57[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata57);
                    object[] tracedata58;
                    tracedata58 = new object[5];
                    tracedata58[0] = @__w;
                    tracedata58[1] = "/Upgrade.aspx";
                    tracedata58[2] = 2494;
                    tracedata58[3] = 39;
                    tracedata58[4] = true;
                    this.@__PageInspector_BeginRenderTracing(tracedata58);
                    @__w.Write("ok.png\"/></td>\n                    <td>");
                    object[] tracedata59;
                    tracedata59 = new object[1];
                    tracedata59[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata59);
                    object[] tracedata60;
                    tracedata60 = new object[5];
                    tracedata60[0] = @__w;
                    tracedata60[1] = "/Upgrade.aspx";
                    tracedata60[2] = 2533;
                    tracedata60[3] = 30;
                    tracedata60[4] = false;
                    this.@__PageInspector_BeginRenderTracing(tracedata60);
                    // The per-entry cells mirror the first service row: ServerName, then Version,
                    // each HTML-encoded.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(client[i]["ServerName"]));
                    object[] tracedata61;
                    tracedata61 = new object[1];
                    tracedata61[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata61);
                    object[] tracedata62;
                    tracedata62 = new object[5];
                    tracedata62[0] = @__w;
                    tracedata62[1] = "/Upgrade.aspx";
                    tracedata62[2] = 2563;
                    tracedata62[3] = 30;
                    tracedata62[4] = true;
                    this.@__PageInspector_BeginRenderTracing(tracedata62);
                    @__w.Write("</td>\n                    <td>");
                    object[] tracedata63;
                    tracedata63 = new object[1];
                    tracedata63[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata63);
                    object[] tracedata64;
                    tracedata64 = new object[5];
                    tracedata64[0] = @__w;
                    tracedata64[1] = "/Upgrade.aspx";
                    tracedata64[2] = 2593;
                    tracedata64[3] = 27;
                    tracedata64[4] = false;
                    this.@__PageInspector_BeginRenderTracing(tracedata64);
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(client[i]["Version"]));
                    object[] tracedata65;
                    tracedata65 = new object[1];
                    tracedata65[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata65);
                    object[] tracedata66;
                    tracedata66 = new object[5];
                    tracedata66[0] = @__w;
                    tracedata66[1] = "/Upgrade.aspx";
                    tracedata66[2] = 2620;
                    tracedata66[3] = 30;
                    tracedata66[4] = true;
                    this.@__PageInspector_BeginRenderTracing(tracedata66);
                    @__w.Write("</td>\n                    <td>");
                    object[] tracedata67;
                    tracedata67 = new object[1];
                    tracedata67[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata67);
                    object[] tracedata68;
                    tracedata68 = new object[5];
                    tracedata68[0] = @__w;
                    tracedata68[1] = "/Upgrade.aspx";
                    tracedata68[2] = 2650;
                    tracedata68[3] = 19;
                    tracedata68[4] = false;
                    this.@__PageInspector_BeginRenderTracing(tracedata68);
                    // ns is repeated in the last cell of every extra row.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(this.Request["ns"]));
                    object[] tracedata69;
                    tracedata69 = new object[1];
                    tracedata69[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata69);
                    object[] tracedata70;
                    tracedata70 = new object[5];
                    tracedata70[0] = @__w;
                    tracedata70[1] = "/Upgrade.aspx";
                    tracedata70[2] = 2669;
                    tracedata70[3] = 36;
                    tracedata70[4] = true;
                    this.@__PageInspector_BeginRenderTracing(tracedata70);
                    @__w.Write("</td>\n                </tr>\n        ");
                    object[] tracedata71;
                    tracedata71 = new object[1];
                    tracedata71[0] = @__w;
                    this.@__PageInspector_EndRenderTracing(tracedata71);
                    object[] tracedata72;
                    tracedata72 = new object[5];
                    tracedata72[0] = @__w;
                    tracedata72[1] = "/Upgrade.aspx";
                    tracedata72[2] = 2705;
                    tracedata72[3] = 5;
                    tracedata72[4] = false;
                    // Left open at the end of each pass. The first End of the next pass, or the
                    // End after the loop, closes it.
                    this.@__PageInspector_BeginRenderTracing(tracedata72);
                }
                object[] tracedata73;
                tracedata73 = new object[1];
                tracedata73[0] = @__w;
                // Closes the last Begin opened before or inside the loop.
                this.@__PageInspector_EndRenderTracing(tracedata73);
                object[] tracedata74;
                tracedata74 = new object[5];
                tracedata74[0] = @__w;
                tracedata74[1] = "/Upgrade.aspx";
                tracedata74[2] = 2710;
                tracedata74[3] = 282;
                tracedata74[4] = true;
                this.@__PageInspector_BeginRenderTracing(tracedata74);
                // Closes the table started in the Website section.
                @__w.Write("\n</table>\n");
                object[] tracedata75;
                tracedata75 = new object[1];
                tracedata75[0] = @__w;
                this.@__PageInspector_EndRenderTracing(tracedata75);
                object[] tracedata76;
                tracedata76 = new object[5];
                tracedata76[0] = @__w;
                tracedata76[1] = "/Upgrade.aspx";
                tracedata76[2] = 2992;
                tracedata76[3] = 7;
                tracedata76[4] = false;
                // Stays open until the End after the if. That End also serves the path where
                // action is not upgrade.
                this.@__PageInspector_BeginRenderTracing(tracedata76);
            }
            object[] tracedata77;
            tracedata77 = new object[1];
            tracedata77[0] = @__w;
            // Final End. Along either path it balances the last Begin, so Begin and End calls stay
            // paired.
            this.@__PageInspector_EndRenderTracing(tracedata77);
        }
        
        /// <summary>
        /// Looks up the tracing helper type by its assembly-qualified name with throwOnError and
        /// ignoreCase both false, returning null when the type is absent. GetMethod then returns
        /// null for a missing public method name.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helper;
            helper = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft." +
                    "VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, Publi" +
                    "cKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helper != null)) {
                return helper.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the static Begin helper with the array as its argument list. A null MethodInfo
        /// makes this a no-op, so the page renders the same without tracing.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((ASP.upgrade_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                ASP.upgrade_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Counterpart of the Begin wrapper. It is called with a one-element array holding the
        /// writer.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((ASP.upgrade_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                ASP.upgrade_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Base initialization runs first, then the tree setup installs the render delegate,
            // and then the shared dependencies are attached.
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.upgrade_aspx.@__fileDependencies);
            // Validation is enabled before rendering, so the later reads of action, w, nw, ns and
            // s are checked as they happen. A value rejected by validation throws instead of being
            // rendered.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // A fixed value reported as this page type's hash code, identical for every instance.
            return 1044437092;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // IHttpHandler entry point. The base Page lifecycle runs initialization and load, then
            // render, which reaches __Render__control1.
            base.ProcessRequest(context);
        }
        /// <summary>
        /// Both MethodInfo fields are resolved once when the type is initialized, and either may be
        /// null if the helper is unavailable.
        /// </summary>
        static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.upgrade_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.upgrade_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
