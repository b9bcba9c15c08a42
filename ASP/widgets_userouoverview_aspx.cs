/*
 * Renders an HTML widget that lists each domain from web50getuserdomains with its user total and a
 * link to a per-domain report, followed by a collapsible tree of that domain's OUs.
 * FrameworkInitialize builds the control tree, which installs __Render__control1 as the render
 * delegate, so all page output comes from that method. For each domain row it queries
 * web50GetuserOUsbydomain and parses every qualifying myOU path into a chain of GARTATRO.OU nodes
 * under a per-domain root. It then passes the root to GenerateUserOU to build the HTML. Inline
 * jQuery handlers, scoped by TabControlID, expand and collapse the nested divs in the browser.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_userouoverview_aspx : GARTATRO.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag set by the first constructed instance once the shared file dependency list
        /// exists, so later instances skip rebuilding it.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Handed to SetStringResourcePointer in FrameworkInitialize; nothing in this class assigns
        /// it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Shared dependency list built in the constructor and attached to every instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_userouoverview_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/UserOUOverview.aspx";
            // Runs only while the static flag is false, so the wrapped dependency list for the
            // .aspx file is computed once and reused by every later instance.
            if ((global::ASP.widgets_userouoverview_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[1];
                dependencies[0] = "~/Widgets/UserOUOverview.aspx";
                global::ASP.widgets_userouoverview_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_userouoverview_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, and this assignment repeats on every
            // construction, unlike the one-time dependency setup above.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Exposes the request's profile typed as DefaultProfile; the cast fails if Context.Profile
        /// is of another type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Gives typed access to the application object; the cast assumes the running application
        /// instance is ASP.global_asax.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_userouoverview_aspx @__ctrl) {
            // View state and event validation are both turned off, so the page keeps no postback
            // state for this widget.
            @__ctrl.ContentType = "text/html";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // With this delegate set, rendering calls __Render__control1 instead of walking child
            // controls, so every byte of output is written there.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            global::System.Data.DataTable domaintable;
            global::System.Data.DataTable oudatatable;
            string cnname;
            int pos;
            int posc;
            int poscn;
            GARTATRO.OU oroot;
            int lvl;
            GARTATRO.OU o;
            string h;
            string le;
            this.Response.CacheControl = "no-cache";
            this.Response.AddHeader("Pragma", "no-cache");
            this.Response.Expires = -1;
            // The role check runs before any database query or output, so a user without
            // WebsiteAccess gets no domain data.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
            // Each returned row supplies the "domain" and "Total" columns read in the loop below.
            domaintable = GARTATRO.DB.ExecuteObject("web50getuserdomains", true);
            oudatatable = new DataTable();
            cnname = "";
            oroot = new GARTATRO.OU();
            GARTATRO.OU ct = null;
            h = "";
            // Delegated handlers on document also work for images added later. Appending
            // TabControlID to every selector keeps several copies of the widget on one page from
            // toggling each other.
            @__w.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        $(d" +
                    "ocument).on(\'click\', \'#userouoverviewwidget");
            __w.Write(TabControlID);
            // An expander counts as expanded only when data-collapsed is exactly '0'. Clicking
            // flips that state, shows or hides the parent's direct child divs and swaps the icon.
            @__w.Write(" .ouexpander\', function () {\r\n            if ($(this).attr(\'data-collapsed\') != \'0" +
                    "\') {\r\n                $(this).attr(\'data-collapsed\', \'0\');\r\n                $" +
                    "(this).parent().find(\'> div\').show();\r\n                $(this).attr(\'src\', \'");
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("images/collapse.gif\');\r\n            }\r\n            else {\r\n                $(this)" +
                    ".attr(\'data-collapsed\', \'1\');\r\n                $(this).parent().find(\'> div\').hi" +
                    "de();\r\n                $(this).attr(\'src\', \'");
            __w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/expand.gif\');\r\n            }\r\n        });\r\n\r\n        $(document).on(\'clic" +
                    "k\', \'#userouoverviewwidget");
            __w.Write(TabControlID);
            // The first image in a row's first cell toggles all divs in that row's second cell,
            // and keeps its collapsed state on the enclosing cell.
            @__w.Write(" tr td:nth-child(1) img:first-child\', function () {\r\n            if ($(this).paren" +
                    "t().attr(\'data-collapsed\') != \'0\') {\r\n                $(this).parent().attr(\'data" +
                    "-collapsed\', \'0\');\r\n                $(this).attr(\'src\', \'");
            __w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/collapse.gif\');\r\n                $(this).parent().parent().find(\'td:nth-chi" +
                    "ld(2) > div\').show();\r\n            }\r\n            else {\r\n                $(this)." +
                    "parent().attr(\'data-collapsed\', \'1\');\r\n                $(this).attr(\'src\', \'");
            __w.Write(GARTATRO.General.PathPrefix());
            @__w.Write("images/expand.gif\');\r\n                $(this).parent().parent().find(\'td:nth-child" +
                    "(2) > div\').hide();\r\n            }\r\n        });\r\n\r\n        $(document).on(\'click" +
                    "\', \'#userouoverviewshow");
            __w.Write(TabControlID);
            // The link text doubles as state. On "Show all" it clicks only collapsed expanders, on
            // "Show less" only expanded ones, so a click never reverses a node already in the
            // wanted state.
            __w.Write("\', function (e) {\r\n            e.preventDefault();\r\n            if ($(this).h" +
                    "tml() == \'Show all\') {\r\n                $(\'#userouoverviewwidget");
            __w.Write(TabControlID);
            @__w.Write(" .ouexpander\').each(function () {\r\n                    if ($(this).attr(\'data-col" +
                    "lapsed\') != \'0\') $(this).trigger(\'click\');\r\n                });\r\n   " +
                    "             $(\'#userouoverviewwidget");
            __w.Write(TabControlID);
            @__w.Write("').find('td:nth-child(2) > div').show();\r\n                $(this).html('Show less');\r\n            }\r\n            else {\r\n                $('#userouoverviewwidget");
            __w.Write(TabControlID);
            __w.Write(" .ouexpander\').each(function () {\r\n                    if ($(this).attr(\'data-col" +
                    "lapsed\') == \'0\') $(this).trigger(\'click\');\r\n                });\r\n                $" +
                    "(\'#userouoverviewwidget");
            __w.Write(TabControlID);
            @__w.Write("').find('td:nth-child(2) > div').hide();\r\n                $(this).html('Show all');\r\n            }\r\n        });\r\n    });\r\n</script>\r\n<div class=\"dragbox-content\">\r\n    <a href=\"javascript:void(0);\" id=\"userouoverviewshow");
            __w.Write(TabControlID);
            __w.Write("\" style=\"float: right; margin-right: 5px;\">Show all</a>\r\n    <table width=\"100" +
                    "%\" border=\"0\" cellpadding=\"1\" cellspacing=\"1\" id=\"userouoverviewwidget");
            __w.Write(TabControlID);
            __w.Write("\" style=\"margin-top: 5px;\">\r\n        ");
            // Each domain row gets its own OU query, icon cell and tree. The tree root ct is
            // cleared at the end of each pass so one domain's tree is never written under the
            // next.
            foreach (DataRow dr in domaintable.Rows) {
                oudatatable.Reset();
                oudatatable = GARTATRO.DB.ExecuteObject("web50GetuserOUsbydomain", true, GARTATRO.DB.NewDBParameter("@domain", dr["domain"].ToString()));
                @__w.Write("\r\n        <tr>\r\n            <td width=\"30\" align=\"left\" valign=\"top\">\r\n               " +
                        " ");
                // The expand icon appears only when the domain has OU rows. Otherwise a spacer
                // keeps the domain icon aligned with rows that have one.
                if (oudatatable.Rows.Count > 0) {
                    @__w.Write("\r\n                    <img height=\"9\" width=\"9\" style=\"padding-top:4px\" src=" +
                            "\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    @__w.Write("images/expand.gif\" align=\"top\"> \r\n                ");
                }
                else {
                    @__w.Write("\r\n                    <span style=\"margin-left: 6px;\">&nbsp;</span>\r\n                " +
                            "");
                }
                @__w.Write("\r\n                <img src=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("images/domain.gif\" width=\"16\" height=\"16\" />\r\n            </td>\r\n            <td a" +
                        "lign=\"left\" valign=\"top\">\r\n                <span class=\"bigt\"><a href=\"");
                __w.Write(GARTATRO.General.PathPrefix());
                @__w.Write("Report/report.aspx?det=web50findusersbydomain&amp;title=Users in domain ");
                // The domain is URL-encoded into both the report title and the @domain parameter,
                // so commas, spaces and ampersands survive the query string.
                __w.Write(System.Web.HttpUtility.UrlEncode(dr["domain"].ToString()));
                @__w.Write("&amp;@domain=");
                __w.Write(System.Web.HttpUtility.UrlEncode(dr["domain"].ToString()));
                @__w.Write("\">\r\n                                       ");
                // An empty domain value would leave the link with no text, so a fixed label takes
                // its place.
                if (dr["domain"].ToString() == "") {
                    @__w.Write("\r\n                                           Blank domain\r\n               " +
                            "                        ");
                } else {
                    // MakeTextok runs first, and its result is HTML-encoded before it is written.
                    __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.MakeTextok(dr["domain"])));
                    @__w.Write("\r\n                                       ");
                }
                @__w.Write("\r\n                                   </a><span class=\"lg\">(");
                __w.Write(System.Web.HttpUtility.HtmlEncode(dr["Total"]));
                @__w.Write(")</span></span><br />\r\n                ");
                if (oudatatable.Rows.Count > 0) {
                    ct = new GARTATRO.OU();
                    // The root takes its display name from the first OU row, and every node parsed
                    // for this domain hangs beneath it.
                    ct.Displayname = oudatatable.Rows[0]["domain"].ToString();
                    foreach (DataRow dr2 in oudatatable.Rows) {
                        // Only paths starting with dc, cn or ou in any letter case are parsed. The
                        // length check stops Substring from throwing on values shorter than two
                        // characters.
                        if (dr2["myOU"].ToString().Length >= 2 && (dr2["myOU"].ToString().Substring(0, 2).ToLower() == "dc" || dr2["myOU"].ToString().Substring(0, 2).ToLower() == "cn" || dr2["myOU"].ToString().Substring(0, 2).ToLower() == "ou")) {
                            Strings.Replace(dr2["myOU"].ToString(), "\\,", ",");
                            if (dr2["myOU"].ToString() != "") {
                                // Each path restarts at depth 1 from the domain root and descends
                                // one level for each component it consumes.
                                lvl = 1;
                                oroot = ct;
                                try {
                                    // Only the text before the first "DC=" is kept, the CN/OU part
                                    // of the path. If this extraction throws, cnname stays empty,
                                    // the while loop never runs and the row adds no nodes.
                                    cnname = Strings.Mid(dr2["myOU"].ToString(), 0, Strings.InStr(dr2["myOU"].ToString(), "DC=") - 1);
                                } catch {
                                    cnname = "";
                                }
                                // Components are consumed right to left: the last CN= or OU=
                                // marker names the node nearest the domain, and the text before it
                                // is parsed on the next pass. For "CN=Users,OU=Sales," the first
                                // pass adds Sales at level 1 and the second adds Users at level 2.
                                while (cnname != "") {
                                    poscn = Strings.InStrRev(cnname, "CN=");
                                    pos = Strings.InStrRev(cnname, "OU=");
                                    if (poscn > pos) {
                                        posc = poscn;
                                    } else {
                                        posc = pos;
                                    }
                                    o = new GARTATRO.OU();
                                    // The sum is -1 only when one marker sits at position 0 and
                                    // the other is absent, which means this is the leftmost
                                    // (deepest) component. Only that node receives the row's total
                                    // and full path.
                                    if (poscn + pos == -1) {
                                        o.Displayname = Strings.Mid(cnname, posc + 3);
                                        o.Total = dr2["total"].ToString();
                                        o.Fullpath = dr2["myOU"].ToString();
                                        o.Level = lvl;
                                        o.Domain = dr2["domain"].ToString();
                                        try {
                                            // If Add throws, the catch descends into the entry
                                            // already stored under o. Rows that share leading
                                            // components therefore build one branch, and here the
                                            // existing node's total and path are overwritten.
                                            oroot.Children.Add(o, o);
                                            oroot = o;
                                        } catch {
                                            oroot = (GARTATRO.OU)oroot.Children[o];
                                            oroot.Total = dr2["total"].ToString();
                                            oroot.Fullpath = dr2["myOU"].ToString();
                                        }
                                        // Clearing cnname ends the loop once the deepest component
                                        // is placed.
                                        cnname = "";
                                    } else {
                                        o.Displayname = Strings.Mid(cnname, posc + 3);
                                        o.Level = lvl;
                                        o.Domain = dr2["domain"].ToString();
                                        try {
                                            oroot.Children.Add(o, o);
                                            oroot = o;
                                        } catch {
                                            oroot = (GARTATRO.OU)oroot.Children[o];
                                        }
                                        // Cuts the text back to just before the marker used on
                                        // this pass, so the next pass finds the next component to
                                        // its left.
                                        cnname = Strings.Left(cnname, posc - 1);
                                    }
                                    lvl++;
                                }
                            }
                        }
                    }
                }

                if (ct != null) {
                    h = "";
                    // GenerateUserOU fills h by reference with the markup for the whole tree under
                    // ct.
                    GARTATRO.General.GenerateUserOU(ct, ref h);
                    // Only the last occurrence of "images/ar1.gif" in the generated markup is
                    // swapped for "images/ar3.gif". The text is split at that position so
                    // ReplaceFirst cannot touch earlier matches.
                    posc = Strings.InStrRev(h, "images/ar1.gif");
                    if (posc != -1) {
                        le = Strings.Mid(h, 0, posc);
                        h = Strings.Mid(h, posc);
                        h = le + Strings.ReplaceFirst(h, "images/ar1.gif", "images/ar3.gif");
                    }
                    // The tree goes out through Response.Write, not through the render writer used
                    // for the surrounding markup.
                    Response.Write(h);
                }
                // Resetting ct makes the check above fail for a following domain with no OU rows,
                // so it prints no tree.
                ct = null;
                h = "";
                @__w.Write("\r\n                <br />\r\n            </td>\r\n            ");
            }
            @__w.Write("\r\n        </tr>\r\n            </table>\r\n</div>\r\n");
            oudatatable = null;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            // Order matters here: the base setup runs first, then the string resource, then the
            // control tree (which installs the render delegate), and the file dependencies are
            // attached last.
            base.FrameworkInitialize();
            base.SetStringResourcePointer(global::ASP.widgets_userouoverview_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_userouoverview_aspx.@__fileDependencies);
            // ValidateInput turns on request validation, so values read later from Form,
            // QueryString or Cookies are checked when they are first accessed.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -384567972;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            // The base Page handler runs the full page lifecycle, which ends in the render
            // delegate installed above.
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
