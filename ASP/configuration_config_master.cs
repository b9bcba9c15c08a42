/*
 * Nested inside ~/main.master, this master page supplies the configuration area's head and body
 * content and passes through whatever a content page puts in its own HeadContent and MainContent
 * placeholders. FrameworkInitialize registers two build callbacks that create those placeholders
 * and route container rendering to RenderHeadContent and RenderMainContent. The head renderer sets
 * no-cache headers, checks the EditConfiguration permission and emits versioned script tags. The
 * main renderer writes a left navigation table whose sections depend on the current user's roles,
 * adds per-server submenus when the outer master's ScanServers table has more than one row, and
 * then renders the content page. The markup is built from string fragments that the helpers join,
 * so each fragment's end must match the start of the next one written.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

namespace ASP
{
    public class configuration_config_master : System.Web.UI.MasterPage
    {
        // a menu section's head, lost before each section's first entry: its row, its table and the first entry's image
        private const string SectionStart = "\r\n            <tr>\r\n                <td><table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n                    <tr>\r\n                      <td width=\"16\"><img src=\"";
        private const string ScriptTail = "\" type=\"text/javascript\"></script>\r\n    <script src=\"";
        private const string ServerArrowImage = "images/arrow_right.png\" style=\"float: right; font-size: 16px; opacity: 0.7;\"/>";
        private const string ServerTableBreak = "\r\n                                        </table>\r\n                                        <table style=\"background-color: #ffffff; float: left;\">\r\n                                    ";
        private const string ServerRowStart = "\r\n                                    <tr>\r\n                                        <td>&nbsp;</td>\r\n                                        <td width=\"16\"><img src=\"";
        private const string ServerRowEnd = "</a></td>\r\n                                    </tr> \r\n                                ";

        protected ContentPlaceHolder HeadContent;
        protected ContentPlaceHolder MainContent;

        /// <summary>
        /// Lists the placeholder IDs in lower case so that content pages can map their Content
        /// controls to them.
        /// </summary>
        public configuration_config_master()
        {
            AppRelativeVirtualPath = "~/configuration/Config.master";
            ContentPlaceHolders.Add("headcontent");
            ContentPlaceHolders.Add("maincontent");
        }

        /// <summary>
        /// Hides MasterPage.Master with a typed view of the outer master so that its ScanServers
        /// table can be read. The cast fails if the outer master is not a main_master, which
        /// matches the MasterPageFile set in FrameworkInitialize.
        /// </summary>
        public new main_master Master
        {
            get
            {
                return ((main_master)base.Master);
            }
        }

        /// <summary>
        /// The outer master instantiates these templates for its own HeadContent and MainContent
        /// placeholders. The build callbacks below run at that point, not here.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            MasterPageFile = "~/main.master";
            AddContentTemplate("HeadContent", new CompiledTemplateBuilder(BuildHeadContent));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(BuildMainContent));
            Controls.Add(new LiteralControl("\r\n"));
            Controls.Add(new LiteralControl("\r\n\r\n"));
        }

        /// <summary>
        /// Builds this page's HeadContent placeholder inside the outer master's container. It fills
        /// it from the content page's template when one exists, and otherwise with a whitespace
        /// literal. Setting the render delegate means the container is drawn only by
        /// RenderHeadContent, which must render the placeholder itself.
        /// </summary>
        private void BuildHeadContent(Control container)
        {
            HeadContent = new ContentPlaceHolder();
            HeadContent.TemplateControl = this;
            HeadContent.ID = "HeadContent";
            // ContentTemplates holds the templates the content page supplied, keyed by placeholder
            // ID. It is null when the page supplied none.
            ITemplate template = ContentTemplates != null ? ContentTemplates["HeadContent"] as ITemplate : null;
            if (template != null)
            {
                InstantiateInContentPlaceHolder(HeadContent, template);
            }
            else
            {
                HeadContent.Controls.Add(new LiteralControl("\r\n    "));
            }
            container.Controls.Add(HeadContent);
            container.SetRenderMethodDelegate(RenderHeadContent);
        }

        /// <summary>
        /// Same as BuildHeadContent except that with no page template the placeholder stays empty,
        /// with no default literal.
        /// </summary>
        private void BuildMainContent(Control container)
        {
            MainContent = new ContentPlaceHolder();
            MainContent.TemplateControl = this;
            MainContent.ID = "MainContent";
            ITemplate template = ContentTemplates != null ? ContentTemplates["MainContent"] as ITemplate : null;
            if (template != null)
            {
                InstantiateInContentPlaceHolder(MainContent, template);
            }
            container.Controls.Add(MainContent);
            container.SetRenderMethodDelegate(RenderMainContent);
        }

        /// <summary>
        /// Headers are set here, while the head content renders. The permission check also runs at
        /// this point, before any script tag is written.
        /// </summary>
        private void RenderHeadContent(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n    ");
            Response.CacheControl = "no-cache";
            Response.AddHeader("Pragma", "no-cache");
            Response.Expires = -1;
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

            string prefix = General.PathPrefix();
            // The web version is appended as a query string to each script URL, so a new version
            // yields new URLs. It is HTML-encoded because it is written inside an attribute.
            string version = HttpUtility.HtmlEncode(General.GetWebversion(false));
            // Opens the first src attribute only once. Each WriteScript call closes the current
            // tag through ScriptTail and opens the next one, so the chain has to end with a script
            // written by hand whose tail opens nothing.
            writer.Write("<script src=\"");
            WriteScript(writer, prefix, "js/globalize.js?", version);
            WriteScript(writer, prefix, "js/jquery.jeditable.js?", version);
            WriteScript(writer, prefix, "js/ConfigTable.js.aspx?", version);
            WriteScript(writer, prefix, "js/jquery.dataTables.Tomextensions.js?", version);
            writer.Write(prefix);
            writer.Write("js/JSON2.js?");
            writer.Write(version);
            writer.Write("\" type=\"text/javascript\"></script>\r\n    ");
            // Controls[0] is the HeadContent placeholder added in BuildHeadContent. Because the
            // render delegate replaces default child rendering, skipping this call would drop the
            // content page's head markup.
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n    \r\n\r\n    \r\n\r\n");
        }

        private void RenderMainContent(HtmlTextWriter writer, Control container)
        {
            string prefix = General.PathPrefix();
            // Any count of two or more servers turns on the arrow images and the per-server
            // tables. With zero or one row, neither is written.
            bool multipleServers = Master.ScanServers.Rows.Count > 1;

            writer.Write("\r\n    \r\n      <div id=\"navigationLeft\" >\r\n        <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" id=\"configtable\">\r\n            ");

            // Each of the three sections repeats the EditConfiguration check and calls
            // User.Current() again. A section's markup is written only when that check passes.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
            {
                // Each WriteEntry image fragment ends in an open href, and its link fragment
                // either ends in the next row's open img src or closes the section's inner table.
                // The calls must therefore stay in this order.
                writer.Write(SectionStart);
                WriteEntry(writer, prefix,
                    "images/license_key.png\" width=\"16\" height=\"16\" align=\"absbottom\" /></td>\r\n                    <td class=\"stippel\"><a href=\"",
                    "Configuration/\" id=\"license\">Your Ralvorix License</a></td>\r\n                </tr>\r\n                </table></td>\r\n            </tr>\r\n            ");
            }

            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
            {
                writer.Write(SectionStart);
                WriteEntry(writer, prefix,
                    "images/bank--pencil.png\" width=\"16\" height=\"16\" alt=\"\"/></td>\r\n                      <td class=\"stippel\"><a href=\"",
                    "configuration/MainPage\" id=\"hdmainpage\">News Page</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/setup.png\" width=\"16\" height=\"16\" alt=\"\"/></td>\r\n                      <td class=\"stippel\"><a href=\"",
                    "configuration/HelpdeskSetup\" id=\"hdsetup\">General Settings</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/email_edit.png\" width=\"16\" height=\"16\" alt=\"\"/></td>\r\n                      <td class=\"stippel\"><a href=\"",
                    "configuration/HelpdeskEmail\" id=\"hdemail\">E-mail Settings</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/layout.png\" width=\"16\" height=\"16\" alt=\"\"/></td>\r\n                      <td class=\"stippel\"><a href=\"",
                    "configuration/TicketContent\" id=\"hdcontent\">Ticket Content</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td width=\"16\"><img width=\"16\" height=\"16\" src=\"");
                WriteEntry(writer, prefix,
                    "images/palette.png\"/></td>\r\n                      <td class=\"stippel\"><a href=\"",
                    "configuration/HelpdeskLook\" id=\"hdlook\">Look &amp; Feel</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td width=\"16\"><img width=\"16\" height=\"16\" src=\"");
                WriteEntry(writer, prefix,
                    "images/multigear.png\"/></td>\r\n                      <td class=\"stippel\"><a href=\"",
                    "configuration/Api/HelpdeskApi.aspx\" id=\"hdapi\">Ticket API</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td width=\"16\"><img width=\"16\" height=\"16\" src=\"");
                WriteEntry(writer, prefix,
                    "images/vpn16.png\"/></td>\r\n                      <td class=\"stippel\"><a href=\"",
                    "configuration/TicketTransfer/TicketTransfer.aspx\" id=\"tickettransfer\">Import Tickets</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                      <td width=\"16\"><img width=\"16\" height=\"16\" src=\"");
                WriteEntry(writer, prefix,
                    "images/translate.png\"/></td>\r\n                        <td class=\"stippel\"><a href=\"",
                    "configuration/Translations/Translations.aspx\" id=\"translations\">Translations</a></td>\r\n                    </tr>\r\n                </table></td>\r\n                </tr>\r\n                ");
            }

            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
            {
                writer.Write(SectionStart);
                WriteEntry(writer, prefix,
                    "images/user2.png\"/></td>\r\n                          <td class=\"stippel\"><a href=\"",
                    "configuration/HelpdeskUsers\" id=\"hdusers\">User Access &amp; Roles</a></td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td width=\"16\"><img src=\"");
                // Written inline in the same order WriteEntry uses: prefix, image fragment,
                // prefix, link fragment.
                writer.Write(prefix);
                writer.Write("images/page_white_world.png\" width=\"16\" height=\"16\"/></td>\r\n                            <td class=\"stippel\"><a href=\"");
                writer.Write(prefix);
                writer.Write("configuration/WebUsers/\" id=\"webusers\">Website Users &amp; Roles</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td width=\"16\"><img src=\"");
                // The link fragment leaves the table cell open so that the optional arrow image
                // lands in the same cell. The write that follows then closes the cell and opens
                // the next row.
                WriteEntry(writer, prefix,
                    "images/server.png\" width=\"16\" height=\"16\" /></td>\r\n                        <td class=\"stippel\"><a style=\"float: left;\" href=\"",
                    "Configuration/ServerOptions/\" id=\"serveroptions\">Server Options</a>");
                if (multipleServers)
                {
                    WriteServerArrow(writer, prefix);
                }
                // The serverlogmenuleft class on this row, and Emailalertsmenuleft further down,
                // are the only markers in this file that tie these rows to the per-server tables
                // written below.
                writer.Write("</td>\r\n                    </tr>\r\n                    <tr class=\"serverlogmenuleft\">\r\n                        <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/serverlog.png\" width=\"16\" height=\"16\" /></td>\r\n                        <td class=\"stippel\"><a style=\" float: left;\" href=\"",
                    "Configuration/ServerLog/\" id=\"serverlog\">Server Log</a>");
                if (multipleServers)
                {
                    WriteServerArrow(writer, prefix);
                }
                writer.Write("</td>\r\n                    </tr>\r\n                    ");
                // This check is nested inside the EditConfiguration block, so the Database Tables
                // row needs both permissions. When it fails, the next write still opens the Asset
                // Groups row normally.
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.ViewDBTables))
                {
                    writer.Write("\r\n                    <tr>\r\n                        <td width=\"16\"><img src=\"");
                    WriteEntry(writer, prefix,
                        "images/database.png\" width=\"16\" height=\"16\" /></td>\r\n                        <td><a href=\"",
                        "Configuration/DatabaseOptions/\" id=\"scripts\">Database Tables</a></td>\r\n                    </tr>\r\n                    ");
                }
                writer.Write("<tr>\r\n                        <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/tag_green.png\" width=\"16\" height=\"16\"/></td>\r\n                        <td class=\"stippel\"><a href=\"",
                    "configuration/AssetGroups/\" id=\"assetgroups\">Asset Groups</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/page_white_wrench.png\" width=\"16\" height=\"16\"/></td>\r\n                        <td class=\"stippel\"><a href=\"",
                    "Configuration/AssetPages/\" id=\"assetpages\">Asset Pages</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/user.png\" width=\"16\" height=\"16\"/></td>\r\n                        <td class=\"stippel\"><a href=\"",
                    "Configuration/UserPages/\" id=\"userpages\">User Pages</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/mapping.png\" width=\"16\" height=\"16\"/></td>\r\n                        <td class=\"stippel\"><a href=\"",
                    "Configuration/AssetMapping/\" id=\"assetmap\">Asset Mapping</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/relationalmapping.png\" width=\"16\" height=\"16\"/></td>\r\n                        <td class=\"stippel\"><a href=\"",
                    "Configuration/RelationalMapping/\" id=\"relationalmap\">Relational Mapping</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td width=\"16\"><img src=\"");
                // Same inline pattern as the Website Users entry. This cell has no stippel class.
                writer.Write(prefix);
                writer.Write("images/widget.png\" width=\"16\" height=\"16\"/></td>\r\n                        <td ><a href=\"");
                writer.Write(prefix);
                writer.Write("configuration/Widgets/\" id=\"widgets\">Widgets</a></td>\r\n                    </tr>\r\n                    <tr>\r\n                        <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/alertreport.png\" width=\"16\" height=\"16\"/></td>\r\n                        <td class=\"stippel\"><a href=\"",
                    "configuration/Dashboard/\" id=\"dashboardrep\">Dashboard Reports</a></td>\r\n                    </tr>\r\n                    <tr class=\"Emailalertsmenuleft\">\r\n                        <td width=\"16\"><img src=\"");
                WriteEntry(writer, prefix,
                    "images/email_error.png\" width=\"16\" height=\"16\"/></td>\r\n                        <td class=\"stippel\"><a style=\"float: left;\" href=\"",
                    "Configuration/Emailalerts/\" id=\"emailalerts\">Email Alerts</a>");
                if (multipleServers)
                {
                    WriteServerArrow(writer, prefix);
                }
                writer.Write("</td>\r\n                    </tr>\r\n                    </table></td>\r\n                </tr>\r\n                ");
            }

            // Written for every user, even one who sees no sections. It adds a spacer row and
            // closes the navigation table and its div.
            writer.Write("\r\n                <tr style=\"height: 62px;\">\r\n                    <td></td>   \r\n                </tr>\r\n        \r\n            </table>\r\n        </div>\r\n        \r\n        ");

            if (multipleServers)
            {
                // Each WriteServerTable call resets its counter to 0 and never breaks at index 0.
                // The three lists therefore run on in the currently open table. For example, with
                // 3 servers all 9 rows share one table, while with 8 servers a break comes after
                // the 7th row of each list.
                writer.Write("\r\n                        <div id=\"serverlogstblleft\">\r\n                            <div>&nbsp;</div>\r\n                            <table style=\"background-color: #ffffff; float: left;\">\r\n                                ");
                WriteServerTable(writer, prefix,
                    "images/serverlog.png\" width=\"16\" height=\"16\" align=\"absbottom\" /></td>\r\n                                        <td class=\"stippel\"><a href=\"",
                    "Configuration/ServerLog/Default.aspx?server=");
                WriteServerTable(writer, prefix,
                    "images/server.png\" width=\"16\" height=\"16\" align=\"absbottom\" /></td>\r\n                                        <td class=\"stippel\"><a href=\"",
                    "Configuration/ServerOptions/Default.aspx?server=");
                WriteServerTable(writer, prefix,
                    "images/email_error.png\" width=\"16\" height=\"16\" align=\"absbottom\" /></td>\r\n                                        <td class=\"stippel\"><a href=\"",
                    "Configuration/Emailalerts/Default.aspx?server=");
                writer.Write("\r\n                            </table> \r\n                        </div> \r\n                    ");
            }

            writer.Write("\r\n        \r\n             \r\n        \r\n        <div id=\"contentSite\">\r\n          \r\n            ");
            // Controls[0] is the MainContent placeholder from BuildMainContent. The content page's
            // body is rendered here, inside contentSite.
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n         <div class=\"clear\"></div>    \r\n         </div>\r\n    \r\n");
        }

        /// <summary>
        /// Writes prefix, script path with its trailing '?', and version. ScriptTail then closes
        /// this tag and opens the next src attribute, so every call must be followed by another
        /// script.
        /// </summary>
        private static void WriteScript(HtmlTextWriter writer, string prefix, string script, string version)
        {
            writer.Write(prefix);
            writer.Write(script);
            writer.Write(version);
            writer.Write(ScriptTail);
        }

        /// <summary>
        /// The image fragment is expected to end inside an href attribute, so the second prefix
        /// becomes the start of the link URL. A link fragment that ends in an open img src lets the
        /// next call's first prefix start that image path.
        /// </summary>
        private static void WriteEntry(HtmlTextWriter writer, string prefix, string image, string link)
        {
            writer.Write(prefix);
            writer.Write(image);
            writer.Write(prefix);
            writer.Write(link);
        }

        /// <summary>
        /// Appends a right-floated arrow image inside the currently open table cell.
        /// </summary>
        private static void WriteServerArrow(HtmlTextWriter writer, string prefix)
        {
            writer.Write("<img alt=\"\" src=\"");
            writer.Write(prefix);
            writer.Write(ServerArrowImage);
        }

        /// <summary>
        /// Writes one table row per ScanServers row, using the given image and a link that ends in
        /// "?server=". Every 7 rows after the first 7, ServerTableBreak closes the current table
        /// and opens another floated one. For example, 15 servers produce rows 0–6, then a break
        /// before 7, then a break before 14, giving tables of 7, 7 and 1 rows.
        /// </summary>
        private void WriteServerTable(HtmlTextWriter writer, string prefix, string image, string link)
        {
            int index = 0;
            foreach (DataRow row in Master.ScanServers.Rows)
            {
                // The index != 0 test stops a break from coming before the first row. Without it,
                // index 0 would satisfy the modulo test and open an empty table.
                if (index != 0 && index % 7 == 0)
                {
                    writer.Write(ServerTableBreak);
                }
                writer.Write(ServerRowStart);
                WriteEntry(writer, prefix, image, link);
                // The HTML-encoded Servername value is written twice: once to finish the href's
                // server query value, then, after the closing quote and bracket, as the visible
                // link text.
                string serverName = HttpUtility.HtmlEncode(row["Servername"]);
                writer.Write(serverName);
                writer.Write("\">");
                writer.Write(serverName);
                writer.Write(ServerRowEnd);
                index++;
            }
        }
    }
}
