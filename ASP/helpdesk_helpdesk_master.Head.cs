/*
 * Writes the helpdesk master page's head content to an HtmlTextWriter: stylesheet and script tags
 * whose URLs start with PathPrefix(), an inline CSS block coloured from the look settings, and a
 * script block that exposes page and user values as window globals. The single method reads the
 * first row of the DataTable stored in Application["hdlook"], the hdlook member, the current
 * user's roles, language and formats, and the page's askforemail, websiteaccess, TicketID and
 * filtertabs members. The output order is fixed: shared links, then the first child of the passed
 * container, then styles, then globals, then the master script. Because the master script comes
 * last, the inline globals already exist when it loads.
 */
namespace ASP {
    using System;
    
    
    /// <summary>
    /// helpdesk_helpdesk_master class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    public partial class helpdesk_helpdesk_master : global::helpdesk_helpdesk {
        
        /// <summary>
        /// The container's Controls collection must hold at least one child, because Controls[0] is
        /// rendered midway and indexing an empty collection throws. Every write sits between a
        /// Begin and End tracing pair. Each pair carries the markup path, a character offset, a
        /// length and a flag. The flag is true around literal text and false around evaluated
        /// expressions. When you add or move branches, keep Begin and End matched on every path.
        /// </summary>
        private void __RenderContent1(global::System.Web.UI.HtmlTextWriter __w, global::System.Web.UI.Control parameterContainer) {
// Each URL is built from three writes: the literal opening of the tag, PathPrefix() as the base
// path, and the literal relative path with the rest of the tag. For example, a prefix of "/" gives
// href="/css/jquery.multiselect.css".
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 602, 18, true);__w.Write("\r\n    <link href=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 620, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 645, 65, true);__w.Write("css/jquery.multiselect.css\" rel=\"stylesheet\" />\r\n    <link href=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 710, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 735, 72, true);__w.Write("css/jquery.multiselect.filter.css\" rel=\"stylesheet\" />\r\n    <link href=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 807, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 832, 30, true);__w.Write("fullcalendar/fullcalendar.css?");
__PageInspector_EndRenderTracing(__w);
// The text from GetWebversion(false) is HTML-encoded and becomes the query string after "?", so
// the fullcalendar stylesheet URL changes whenever that version text changes.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 862, 29, false);__w.Write(System.Web.HttpUtility.HtmlEncode( GARTATRO.General.GetWebversion(false)));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 891, 39, true);__w.Write("\" rel=\"stylesheet\" />\r\n    <link href=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 930, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 955, 88, true);__w.Write("fullcalendar/fullcalendar.print.css\" rel=\"stylesheet\" media=\"print\" />\r\n    <link href=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1043, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1068, 70, true);__w.Write("css/select2.css\" rel=\"stylesheet\" type=\"text/css\"/>\r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1138, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1163, 38, true);__w.Write("js/jquery-ui-timepicker-addon.js.aspx?");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1201, 29, false);__w.Write(System.Web.HttpUtility.HtmlEncode( GARTATRO.General.GetWebversion(false)));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1230, 53, true);__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1283, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1308, 83, true);__w.Write("js/jquery.textarea-expander.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1391, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1416, 71, true);__w.Write("js/globalize.js\" type=\"text/javascript\"></script>   \r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1487, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1512, 34, true);__w.Write("fullcalendar/fullcalendar.js.aspx?");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1546, 29, false);__w.Write(System.Web.HttpUtility.HtmlEncode( GARTATRO.General.GetWebversion(false)));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1575, 53, true);__w.Write("\" type=\"text/javascript\"></script>\r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1628, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1653, 86, true);__w.Write("js/JSON2.js\" type=\"text/javascript\" language=\"javascript\"></script>\r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1739, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1764, 84, true);__w.Write("js/jquery.ui.datepicker-eng.js\" type=\"text/javascript\"></script> \r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1848, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1873, 79, true);__w.Write("js/jquery.multiselect.js\" type=\"text/javascript\"></script>  \r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1952, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 1977, 87, true);__w.Write("js/jquery.multiselect.filter.js\" type=\"text/javascript\"></script>   \r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2064, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2089, 67, true);__w.Write("js/select2.js\" type=\"text/javascript\" ></script>\r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2156, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2181, 41, true);__w.Write("js/jquery.ui.datepicker-variable.js.aspx?");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2222, 29, false);__w.Write(System.Web.HttpUtility.HtmlEncode( GARTATRO.General.GetWebversion(false)));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2251, 53, true);__w.Write("\" type=\"text/javascript\" ></script>\r\n    <link href=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2304, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
// The master stylesheet URL carries four query values: customheader, aa, agent and webversion.
// With customheader set, no AccessAssetManagement permission, an agent user and version text V, it
// becomes css/helpdesk.master.css.aspx?customheader=1&aa=0&agent=1&webversion=V.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2329, 42, true);__w.Write("css/helpdesk.master.css.aspx?customheader=");
__PageInspector_EndRenderTracing(__w);
// Rows[0] requires the hdlook table to hold at least one row, otherwise indexing throws. The
// customheader cell passes through FixDbNull<bool> before it is mapped to "1" or "0".
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2371, 103, false);__w.Write(GARTATRO.Utils.FixDbNull<bool>(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["customheader"]) ? "1" : "0");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2474, 4, true);__w.Write("&aa=");
__PageInspector_EndRenderTracing(__w);
// aa is "1" exactly when the current user holds the AccessAssetManagement permission, the same
// test that chooses among the style branches below.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2478, 79, false);__w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) ? "1" : "0");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2557, 7, true);__w.Write("&agent=");
__PageInspector_EndRenderTracing(__w);
// agent is "1" when IsAgent() returns true for the current user, otherwise "0".
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2564, 46, false);__w.Write(GARTATRO.User.Current().IsAgent() ? "1" : "0");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2610, 12, true);__w.Write("&webversion=");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2622, 29, false);__w.Write(System.Web.HttpUtility.HtmlEncode( GARTATRO.General.GetWebversion(false)));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2651, 38, true);__w.Write("\" rel=\"stylesheet\" type=\"text/css\"/>\r\n");
__PageInspector_EndRenderTracing(__w);
// The first child of the passed container is rendered here. Its markup comes after every shared
// link and script and before the inline style block.
parameterContainer.Controls[0].RenderControl(__w);
// Opens the inline style block. The #underactionsbar background comes from the three-way choice
// that follows.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2771, 78, true);__w.Write("\r\n    <style type=\"text/css\">\r\n        #underactionsbar \r\n        {\r\n\t        ");
__PageInspector_EndRenderTracing(__w);
// AccessAssetManagement is checked before customheader, so a user with that permission gets a
// white bar even when customheader is true.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2849, 82, false);
if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)) {
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2931, 49, true);__w.Write("\r\n\t\t        background-color: #ffffff;\r\n\t        ");
__PageInspector_EndRenderTracing(__w);
// Each branch ends the tracing span opened before the condition and opens a new one, which the End
// call after the chain closes. This keeps Begin and End paired on all three paths.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 2980, 138, false);
            }
            else if (GARTATRO.Utils.FixDbNull<bool>(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["customheader"])) {
__PageInspector_EndRenderTracing(__w);
// Reached only without AccessAssetManagement. When customheader is true, the background is the
// stored selectedtabcolor, HTML-encoded.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3118, 30, true);__w.Write("\r\n\t\t\t        background-color:");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3148, 67, false);__w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["selectedtabcolor"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3215, 13, true);__w.Write(";\r\n\t\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3228, 25, false);
            }
            else {
__PageInspector_EndRenderTracing(__w);
// Default when neither AccessAssetManagement nor customheader applies: grey background, and the
// bar is moved up one pixel.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3253, 81, true);__w.Write("\r\n\t\t\t        background-color: #cccccc;\r\n\t\t\t        margin-top: -1px;\r\n\t\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3334, 25, false);
            }
__PageInspector_EndRenderTracing(__w);
// The #tickettabs link colour is written only when the user lacks AccessAssetManagement and
// customheader is true. In every other case the rule body stays empty, and other CSS rules decide
// the colour.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3359, 56, true);__w.Write("\r\n        }\r\n        #tickettabs a\r\n        {\r\n\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3415, 172, false);
// The selected-tab rule and the outer #actionsbarright test use this same condition. Changing one
// without the others would mix custom colours with default ones.
if(!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && GARTATRO.Utils.FixDbNull<bool>(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["customheader"])) {
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3587, 18, true);__w.Write("\r\n\t\t        color:");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3605, 58, false);__w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["tabtext"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3663, 11, true);__w.Write("\r\n\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3674, 7, false);
}
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3681, 72, true);__w.Write("\r\n        }\r\n        #tickettabs div.selectedtab a\r\n        {\r\n\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3753, 172, false);
// Under the same condition, selected tabs take their colour from selectedtabtext instead of
// tabtext.
if(!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && GARTATRO.Utils.FixDbNull<bool>(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["customheader"])) {
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3925, 18, true);__w.Write("\r\n\t\t        color:");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 3943, 66, false);__w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["selectedtabtext"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4009, 11, true);__w.Write("\r\n\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4020, 7, false);
}
__PageInspector_EndRenderTracing(__w);
// #actionsbarright uses a nested choice. With customheader and no AccessAssetManagement, singlebg
// picks colorbg or colorgradient2. Otherwise a fixed dark colour is written, followed by
// selectedtabcolor.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4027, 62, true);__w.Write("\r\n        }\r\n\r\n        #actionsbarright \r\n        {\r\n\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4089, 278, false);
if(!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && GARTATRO.Utils.FixDbNull<bool>(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["customheader"])) {
// singlebg is parsed with bool.Parse on its ToString() text. That accepts only True or False,
// ignoring case and surrounding whitespace. A DBNull cell prints as an empty string and makes
// bool.Parse throw FormatException.
if(bool.Parse(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["singlebg"].ToString())) {
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4367, 31, true);__w.Write("\r\n\t\t\t        background-color: ");
__PageInspector_EndRenderTracing(__w);
// When singlebg is true, the bar gets one flat colour from colorbg.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4398, 58, false);__w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["colorbg"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4456, 13, true);__w.Write(";\r\n\t\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4469, 25, false);
                }
                else {
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4494, 31, true);__w.Write("\r\n\t\t\t        background-color: ");
__PageInspector_EndRenderTracing(__w);
// When singlebg is false, only colorgradient2 is used, written as a plain background-color.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4525, 65, false);__w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["colorgradient2"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4590, 13, true);__w.Write(";\r\n\t\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4603, 42, false);
                }
            }
            else {
__PageInspector_EndRenderTracing(__w);
// Two background-color declarations are written. Under CSS cascading the later one wins when it is
// a valid colour, so #232323 shows only if selectedtabcolor is empty or not a valid value.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4645, 67, true);__w.Write("\r\n\t\t        background-color: #232323;\r\n\t\t        background-color:");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4712, 67, false);__w.Write(System.Web.HttpUtility.HtmlEncode(((System.Data.DataTable)this.Application["hdlook"]).Rows[0]["selectedtabcolor"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4779, 12, true);__w.Write(";\r\n\t        ");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4791, 7, false);
            }
__PageInspector_EndRenderTracing(__w);
// The left border lies outside every branch, so it is written for all users. The script block that
// follows publishes server values as window globals for the page's scripts.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4798, 137, true);__w.Write("\r\n\t        border-left: 1px solid #B6B6B6; \r\n        }\r\n    </style>\r\n    <script type=\"text/javascript\">\r\n        window.askforemail = \'");
__PageInspector_EndRenderTracing(__w);
// The value is written inside quotes and compared with the string 'True'. So window.askforemail is
// true only when the value prints exactly as True, as a .NET true bool does; "true" or "1" give
// false.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4935, 18, false);__w.Write(askforemail);
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 4953, 47, true);__w.Write("\' === \'True\';\r\n        window.websiteaccess = \'");
__PageInspector_EndRenderTracing(__w);
// websiteaccess follows the same rule: it becomes true in the browser only when the value prints
// exactly as True.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5000, 20, false);__w.Write(websiteaccess);
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5020, 44, true);__w.Write("\' === \'True\';\r\n        window.hdticketid = \'");
__PageInspector_EndRenderTracing(__w);
// TicketID is HTML-encoded and stays a string, so a value of 42 becomes window.hdticketid = '42'.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5064, 13, false);__w.Write(System.Web.HttpUtility.HtmlEncode(TicketID));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5077, 39, true);__w.Write("\';\r\n        window.selectedtabcolor = \'");
__PageInspector_EndRenderTracing(__w);
// These four colours come from the hdlook member rather than directly from Application["hdlook"].
// Each one is HTML-encoded and placed in the page as a quoted string.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5116, 31, false);__w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["selectedtabcolor"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5147, 38, true);__w.Write("\';\r\n        window.selectedtabtext = \'");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5185, 30, false);__w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["selectedtabtext"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5215, 31, true);__w.Write("\';\r\n        window.tabcolor = \'");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5246, 23, false);__w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["tabcolor"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5269, 30, true);__w.Write("\';\r\n        window.tabtext = \'");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5299, 22, false);__w.Write(System.Web.HttpUtility.HtmlEncode(hdlook["tabtext"]));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5321, 31, true);__w.Write("\';\r\n        window.currency = \'");
__PageInspector_EndRenderTracing(__w);
// The currency symbol follows the culture of the thread serving the request and is encoded with
// Server.HtmlEncode.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5352, 100, false);__w.Write(System.Web.HttpContext.Current.Server.HtmlEncode(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5452, 37, true);__w.Write("\';\r\n        window.firstDayOfWeek = \'");
__PageInspector_EndRenderTracing(__w);
// Firstdayofweek is written as text inside quotes, so the global is a string, not a number.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5489, 39, false);__w.Write(GARTATRO.User.Current().Firstdayofweek);
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5528, 32, true);__w.Write("\';\r\n        window.tabscount = \'");
__PageInspector_EndRenderTracing(__w);
// The tab count is quoted as well, so three filter tabs give window.tabscount = '3'.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5560, 23, false);__w.Write(filtertabs.Count);
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5583, 42, true);__w.Write("\';\r\n    </script>\r\n    \r\n    <script src=\"");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5625, 25, false);__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(__w);
// The master script URL repeats customheader, agent and aa. It adds the user's language, the
// application's language update value, the version text and the user's date format.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5650, 40, true);__w.Write("js/helpdesk.master.js.aspx?customheader=");
__PageInspector_EndRenderTracing(__w);
// Here customheader is read from the hdlook member through bool.Parse, which throws unless the
// text is True or False. The stylesheet URL above used FixDbNull<bool> on the application row
// instead.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5690, 64, false);__w.Write(bool.Parse(hdlook["customheader"].ToString()) ? "1" : "0");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5754, 7, true);__w.Write("&agent=");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5761, 43, false);__w.Write(GARTATRO.User.Current().IsAgent() ? "1" : "0");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5804, 4, true);__w.Write("&aa=");
__PageInspector_EndRenderTracing(__w);
// The query keys appear in a different order than in the stylesheet URL. Lookups by key name do
// not depend on order.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5808, 76, false);__w.Write(GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) ? "1" : "0");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5884, 6, true);__w.Write("&lang=");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5890, 29, false);__w.Write(GARTATRO.User.Current().Lang);
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5919, 12, true);__w.Write("&langupdate=");
__PageInspector_EndRenderTracing(__w);
// Application["LanguageUpdate"] must be set, because the application-state indexer returns null
// for a missing key and ToString() on null throws NullReferenceException.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5931, 47, false);__w.Write(this.Application["LanguageUpdate"].ToString());
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5978, 11, true);__w.Write("&webversion");
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 5989, 29, false);__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
__PageInspector_EndRenderTracing(__w);
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 6018, 12, true);__w.Write("&dateformat=");
__PageInspector_EndRenderTracing(__w);
// DateFormat is HTML-encoded before it is placed in the query string.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 6030, 30, false);__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().DateFormat));
__PageInspector_EndRenderTracing(__w);
// Closes the master script tag; the method writes nothing after it.
__PageInspector_BeginRenderTracing(__w, "/helpdesk/helpdesk.master", 6060, 37, true);__w.Write("\" type=\"text/javascript\" ></script>\r\n");
__PageInspector_EndRenderTracing(__w);
        }
    }
}
#pragma warning restore 1591
