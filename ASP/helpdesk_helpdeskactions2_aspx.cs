/*
 * Produces the helpdesk's popup dialog bodies. On a first, non-postback request, the action query
 * value picks one form: addcustomfilter, hdfirstrun, addtask, mergetickets, or merge and
 * selectticketforevent (these two share one form). BuildControlTree adds five forms to the page in
 * a fixed order and installs RenderPage as the page's render delegate. RenderPage then writes a
 * script block and renders at most one form by its index in Controls. Each form's own render
 * delegate writes its markup, reading the database and the cached teams, states and event types as
 * it goes. Only the first-run form has real child controls: thirteen mail-account inputs that its
 * delegate draws by index.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP {

    /// <summary>
    /// Page handler that inherits helpdesk_HelpdeskActions2 and builds its forms in code. Each form
    /// renders through a delegate that writes markup directly, so a child control appears in the
    /// output only where a delegate explicitly renders it.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public class helpdesk_helpdeskactions2_aspx : global::helpdesk_HelpdeskActions2, System.Web.IHttpHandler {

        /// <summary>
        /// Set by the first instance constructed in the application domain, so the dependency list
        /// is built once and later instances reuse fileDependencies.
        /// </summary>
        private static bool initialized;
        /// <summary>
        /// Wrapped dependency handle for the .aspx file and its .cs file. It is computed in the
        /// constructor and registered on every instance in FrameworkInitialize.
        /// </summary>
        private static object fileDependencies;

        /// <summary>
        /// Sets the page's app-relative path, builds the shared dependency list on first use, then
        /// raises the script timeout.
        /// </summary>
        public helpdesk_helpdeskactions2_aspx() {
            base.AppRelativeVirtualPath = "~/helpdesk/HelpdeskActions2.aspx";
            if (!initialized) {
                string[] dependencies = new string[2];
                dependencies[0] = "~/helpdesk/HelpdeskActions2.aspx";
                dependencies[1] = "~/helpdesk/HelpdeskActions2.aspx.cs";
                // Both paths go through the base helper in one call, and the result is kept in the
                // static field for all later instances.
                fileDependencies = base.GetWrappedFileDependencies(dependencies);
                initialized = true;
            }
            // ScriptTimeout is measured in seconds. It is assigned on every construction, not only
            // the first, so each request gets the raised limit.
            base.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the save-custom-filter form. It has no child controls, so everything it shows
        /// comes from RenderCustomTicketsFilterForm.
        /// </summary>
        private HtmlForm BuildControlCustomTicketsFilterForm() {
            HtmlForm form = new HtmlForm();
            // Assigns the inherited member before configuring the control, so that member refers
            // to the same instance that is added to the page.
            customticketsfilterfrm = form;
            form.ID = "customticketsfilterfrm";
            form.Method = "post";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.Enctype = "multipart/form-data";
            // A render delegate replaces default child rendering. HtmlForm still writes its own
            // tag and hidden fields around the content, but the content is whatever
            // RenderCustomTicketsFilterForm writes.
            form.SetRenderMethodDelegate(new RenderMethod(RenderCustomTicketsFilterForm));
            return form;
        }

        /// <summary>
        /// Writes two fields: a select of the current user's saved filters, so one can be
        /// overwritten, and a title box for the filter being saved.
        /// </summary>
        private void RenderCustomTicketsFilterForm(HtmlTextWriter writer, Control parameterContainer) {
            writer.Write("\r\n        ");
            // Only filters owned by the current user are offered, sorted by title. The user id is
            // passed as a query parameter rather than pasted into the SQL.
            DataTable filters = GARTATRO.DB.ExecuteDataset("SELECT filterid, title FROM htblcustomticketfilters WHERE userid = @p1 ORDER BY title", new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().UserID) });
            writer.Write("\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                    <label for=\"title\">\r\n                        ");
            writer.Write(GARTATRO.Tr.Do("Overwrite existing filter", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            // Value 0, labelled None, is the first and default option. It sits before every stored
            // filter id, so nothing is overwritten unless the user picks a filter.
            writer.Write(":</label>\r\n                </td>\r\n                <td>\r\n                    <select id=\"overwritefilter\" name=\"overwritefilter\">\r\n                        <option value=\"0\">\r\n                            ");
            writer.Write(GARTATRO.Tr.Do("None", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                        ");
            // One option per stored filter. With no saved filters, the select holds only the None
            // option.
            foreach (DataRow filter in filters.Rows) {
                writer.Write("\r\n                        <option value=\"");
                // filterid is written as it comes from the row. The title on the next lines is
                // trimmed and HTML-encoded, so markup characters in a saved title show as text.
                writer.Write(filter["filterid"]);
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(filter["title"].ToString().Trim()));
                writer.Write("</option>\r\n                        ");
            }
            writer.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label for=\"title\">\r\n                        ");
            writer.Write(GARTATRO.Tr.Do("Title", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label>\r\n                </td>\r\n                <td>\r\n                    <input type=\"text\" name=\"title\" id=\"title\" class=\"required\" style=\"width: 309px;\" />\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    ");
        }

        /// <summary>
        /// SMTPserver is child 0 of the first-run form. RenderHdFirstRunForm draws it by that
        /// index, in the outgoing-server row.
        /// </summary>
        private TextBox BuildControlSmtpServer() {
            TextBox textBox = new TextBox();
            SMTPserver = textBox;
            // Applies the page's stylesheet theme skin before the explicit settings below, so the
            // ID, class and style set here take precedence over the skin.
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "SMTPserver";
            textBox.CssClass = "required";
            ((IAttributeAccessor)textBox).SetAttribute("style", "width: 240px");
            return textBox;
        }

        /// <summary>
        /// Child 1 sits on the same row as the outgoing server. It gets a fixed 30-pixel width and
        /// a small left margin so it lines up beside the address box.
        /// </summary>
        private TextBox BuildControlSmtpPort() {
            TextBox textBox = new TextBox();
            SMTPport = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "SMTPport";
            textBox.CssClass = "digits required";
            textBox.Width = new Unit(30d, UnitType.Pixel);
            ((IAttributeAccessor)textBox).SetAttribute("style", "margin-left: 5px;");
            // Prefilled with 25, the usual SMTP port. The user can overwrite it before submitting.
            textBox.Text = "25";
            return textBox;
        }

        /// <summary>
        /// Child 2 is the incoming mail server box, shown on the second row of the account table.
        /// </summary>
        private TextBox BuildControlMailServer() {
            TextBox textBox = new TextBox();
            mailserver = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "mailserver";
            textBox.CssClass = "required";
            ((IAttributeAccessor)textBox).SetAttribute("style", "width: 240px");
            return textBox;
        }

        /// <summary>
        /// Child 3 is the incoming port beside the incoming server. Like the outgoing port, it is
        /// classed as digits and required.
        /// </summary>
        private TextBox BuildControlServerPort() {
            TextBox textBox = new TextBox();
            serverport = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "serverport";
            textBox.CssClass = "digits required";
            textBox.Width = new Unit(30d, UnitType.Pixel);
            ((IAttributeAccessor)textBox).SetAttribute("style", "margin-left: 5px;");
            // Prefilled with 110, which the user can change.
            textBox.Text = "110";
            return textBox;
        }

        /// <summary>
        /// Child 4 holds the account's e-mail address.
        /// </summary>
        private TextBox BuildControlAddress() {
            TextBox textBox = new TextBox();
            address = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "address";
            textBox.CssClass = "required";
            ((IAttributeAccessor)textBox).SetAttribute("style", "width: 240px");
            return textBox;
        }

        /// <summary>
        /// Child 5 holds the display name shown on outgoing mail.
        /// </summary>
        private TextBox BuildControlDisplayName() {
            TextBox textBox = new TextBox();
            displayname = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "displayname";
            textBox.CssClass = "required";
            ((IAttributeAccessor)textBox).SetAttribute("style", "width: 240px");
            return textBox;
        }

        /// <summary>
        /// Child 6 holds the inbox folder list and is prefilled with Inbox.
        /// </summary>
        private TextBox BuildControlInboxFolders() {
            TextBox textBox = new TextBox();
            inboxfolders = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "inboxfolders";
            ((IAttributeAccessor)textBox).SetAttribute("name", "inboxfolders");
            textBox.CssClass = "required";
            ((IAttributeAccessor)textBox).SetAttribute("style", "width: 240px");
            textBox.Text = "Inbox";
            return textBox;
        }

        /// <summary>
        /// Child 7 is the archive folder and is prefilled with Helpdesk_archive.
        /// </summary>
        private TextBox BuildControlArchiveFolder() {
            TextBox textBox = new TextBox();
            archivefolder = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "archivefolder";
            ((IAttributeAccessor)textBox).SetAttribute("name", "archivefolder");
            textBox.CssClass = "required";
            ((IAttributeAccessor)textBox).SetAttribute("style", "width: 240px");
            textBox.Text = "Helpdesk_archive";
            return textBox;
        }

        /// <summary>
        /// Child 8 is the ignored folder and is prefilled with Helpdesk_ignore.
        /// </summary>
        private TextBox BuildControlIgnoredFolder() {
            TextBox textBox = new TextBox();
            ignoredfolder = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "ignoredfolder";
            ((IAttributeAccessor)textBox).SetAttribute("name", "ignoredfolder");
            textBox.CssClass = "required";
            ((IAttributeAccessor)textBox).SetAttribute("style", "width: 240px");
            textBox.Text = "Helpdesk_ignore";
            return textBox;
        }

        /// <summary>
        /// Child 9 is unchecked by default. Its label text comes from the checkbox itself, so its
        /// table row has an empty label cell.
        /// </summary>
        private CheckBox BuildControlSsl() {
            CheckBox checkBox = new CheckBox();
            ssl = checkBox;
            checkBox.ApplyStyleSheetSkin(this);
            checkBox.ID = "ssl";
            checkBox.Text = "Use SSL connection";
            return checkBox;
        }

        /// <summary>
        /// Child 10 starts checked. The username and password rows follow it in the rendered table.
        /// </summary>
        private CheckBox BuildControlAuthentication() {
            CheckBox checkBox = new CheckBox();
            authentication = checkBox;
            checkBox.ApplyStyleSheetSkin(this);
            checkBox.ID = "authentication";
            checkBox.Text = "Server requires authentication";
            checkBox.Checked = true;
            return checkBox;
        }

        /// <summary>
        /// Child 11 holds the account username.
        /// </summary>
        private TextBox BuildControlUsername() {
            TextBox textBox = new TextBox();
            username = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.ID = "username";
            textBox.CssClass = "required";
            return textBox;
        }

        /// <summary>
        /// Child 12 is the password. In Password mode a TextBox does not render its Text back into
        /// the page, so after a round trip the box is empty, and autocomplete is turned off for the
        /// browser.
        /// </summary>
        private TextBox BuildControlPassword() {
            TextBox textBox = new TextBox();
            password = textBox;
            textBox.ApplyStyleSheetSkin(this);
            textBox.TextMode = TextBoxMode.Password;
            textBox.ID = "password";
            textBox.CssClass = "required";
            ((IAttributeAccessor)textBox).SetAttribute("autocomplete", "off");
            return textBox;
        }

        /// <summary>
        /// Builds the first-run setup form and adds the thirteen inputs in a fixed order.
        /// RenderHdFirstRunForm reaches them as Controls[0] through Controls[12], so inserting,
        /// removing or reordering a line here shifts every input into the wrong labelled row.
        /// </summary>
        private HtmlForm BuildControlHdFirstRunForm() {
            HtmlForm form = new HtmlForm();
            hdfirstrunfrm = form;
            form.ID = "hdfirstrunfrm";
            form.Method = "post";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.Enctype = "multipart/form-data";
            ((IAttributeAccessor)form).SetAttribute("style", "width: 500px;");
            IParserAccessor parser = form;
            parser.AddParsedSubObject(BuildControlSmtpServer());
            parser.AddParsedSubObject(BuildControlSmtpPort());
            parser.AddParsedSubObject(BuildControlMailServer());
            parser.AddParsedSubObject(BuildControlServerPort());
            parser.AddParsedSubObject(BuildControlAddress());
            parser.AddParsedSubObject(BuildControlDisplayName());
            parser.AddParsedSubObject(BuildControlInboxFolders());
            parser.AddParsedSubObject(BuildControlArchiveFolder());
            parser.AddParsedSubObject(BuildControlIgnoredFolder());
            parser.AddParsedSubObject(BuildControlSsl());
            parser.AddParsedSubObject(BuildControlAuthentication());
            parser.AddParsedSubObject(BuildControlUsername());
            parser.AddParsedSubObject(BuildControlPassword());
            // The delegate takes over child rendering, so the inputs appear only where
            // RenderHdFirstRunForm calls RenderControl on them. If the account table is skipped,
            // none of them is written.
            form.SetRenderMethodDelegate(new RenderMethod(RenderHdFirstRunForm));
            return form;
        }

        /// <summary>
        /// Writes the first-run dialog body: a note when setup already looks done, a hidden flag
        /// field, a scanning-server picker when several servers exist, and the e-mail account table
        /// while no account is stored.
        /// </summary>
        private void RenderHdFirstRunForm(HtmlTextWriter writer, Control parameterContainer) {
            writer.Write("\r\n    ");
            // Setup counts as done only when an agent tied to a user (userid above zero) and at
            // least one e-mail account both exist. TOP 1 is enough because only the row count is
            // checked.
            DataTable agents = GARTATRO.DB.ExecuteDataset("SELECT TOP 1 agentid FROM htblagents WHERE userid > 0", new IDbDataParameter[0]);
            DataTable accounts = GARTATRO.DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts", new IDbDataParameter[0]);
            if (accounts.Rows.Count != 0 && agents.Rows.Count != 0) {
                // This only adds the note. The flag field, server picker and account table below
                // are still evaluated.
                writer.Write("\r\n    <p>\r\n        Helpdesk firstrun setup has already been performed.</p>\r\n    ");
            }
            // dsend collects letters: x when the current user is not an agent, y when no e-mail
            // account exists. A non-agent with no account gives xy; an agent with an account gives
            // an empty value.
            writer.Write("\r\n    <input type=\"hidden\" id=\"dsend\" name=\"dsend\" value=\"");
            if (!GARTATRO.User.Current().IsAgent()) {
                writer.Write("x");
            }
            if (accounts.Rows.Count == 0) {
                writer.Write("y");
            }
            writer.Write("\" />\r\n    ");
            DataTable servers = GARTATRO.DB.ExecuteDataset("SELECT Servername, mailserver FROM tsysASServers", new IDbDataParameter[0]);
            // The picker is written only for two or more scanning servers. With one or none, no
            // scanserver field exists, and continueConfirm in RenderPage skips the no-mailserver
            // warning.
            if (servers.Rows.Count > 1) {
                writer.Write("\r\n        <table>\r\n            <tr>\r\n                <td><label for=\"scanserver\">Scanning server that sends and receives the helpdesk's mails:&nbsp;</label></td>\r\n                <td>\r\n                    <select id=\"scanserver\" name=\"scanserver\">\r\n                        <option value=\"0\">None</option>");
                // One option per server row, after the None option whose value is 0.
                foreach (DataRow server in servers.Rows) {
                    writer.Write("\r\n                            <option value=\"");
                    // The server name is HTML-encoded both as the option value and as its visible
                    // text.
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("\" ");
                    // The cast to bool expects mailserver to hold a non-null bit. The flagged
                    // server starts selected; with none flagged, the browser shows the first
                    // option, None.
                    if ((bool)server["mailserver"]) {
                        writer.Write("selected=\"selected\"");
                    }
                    writer.Write(">");
                    writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                    writer.Write("</option>\r\n                        ");
                }
                writer.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <br />\r\n    ");
            }
            // The account section is written only while htblemailaccounts is empty, so once any
            // account is saved the dialog shows no mail settings and no input is rendered.
            if (GARTATRO.DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts", new IDbDataParameter[0]).Rows.Count == 0) {
                writer.Write("\r\n    <div id=\"emailaccount\">\r\n        <p>The e-mail account the helpdesk sends and receives its mails with.</p>\r\n        <span id=\"emailinfo\"></span>\r\n        <a id=\"standardconfig\" href=\"#\" class=\"btn\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/spanner_email.png\" align=\"absbottom\"\r\n                width=\"16\" height=\"16\" />&nbsp;Select standard configuration</a> &nbsp;<a id=\"testemailaccount\"\r\n                    href=\"#\" class=\"btn\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                // The preset list starts hidden and holds three entries with data-id 1, 2 and 3.
                // Each entry's icon path is built from PathPrefix like the buttons above.
                writer.Write("images/email_go.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Test e-mail account</a>\r\n        <ul id=\"standardconfigs\" style=\"display: none;\">\r\n            <li data-id=\"1\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Gmail</li>\r\n                    <li data-id=\"2\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/outlook-icon.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Outlook.com</li>\r\n                    <li data-id=\"3\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\" />&nbsp;Yahoo</li>\r\n        </ul>\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        Outgoing mail server:</label>\r\n                </td>\r\n                <td>\r\n                    ");
                // Indexes follow the add order in BuildControlHdFirstRunForm. Children 0 and 1,
                // the outgoing server and its port, share this row.
                parameterContainer.Controls[0].RenderControl(writer);
                writer.Write("\r\n                    ");
                parameterContainer.Controls[1].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        Incoming mail server:</label>\r\n                </td>\r\n                <td>\r\n                    ");
                // Children 2 and 3, the incoming server and its port, share the second row.
                parameterContainer.Controls[2].RenderControl(writer);
                writer.Write("\r\n                    ");
                parameterContainer.Controls[3].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        E-mail address:&nbsp;</label>\r\n                </td>\r\n                <td>\r\n                    ");
                // Child 4 is the address; children 5 through 8 follow one per row with their own
                // labels.
                parameterContainer.Controls[4].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        Display name:&nbsp;</label>\r\n                </td>\r\n                <td>\r\n                    ");
                parameterContainer.Controls[5].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        Inbox folders:&nbsp;</label>\r\n                </td>\r\n                <td>\r\n                    ");
                parameterContainer.Controls[6].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        Archive folder:&nbsp;</label>\r\n                </td>\r\n                <td>\r\n                    ");
                parameterContainer.Controls[7].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        Ignored folder:&nbsp;</label>\r\n                </td>\r\n                <td>\r\n                    ");
                parameterContainer.Controls[8].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                </td>\r\n                <td>\r\n                    ");
                // Children 9 and 10, the two checkboxes, get rows with an empty label cell because
                // each checkbox carries its own text.
                parameterContainer.Controls[9].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                </td>\r\n                <td>\r\n                    ");
                parameterContainer.Controls[10].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        Username:&nbsp;</label>\r\n                </td>\r\n                <td>\r\n                    ");
                parameterContainer.Controls[11].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>\r\n                        Password:&nbsp;</label>\r\n                </td>\r\n                <td>\r\n                    ");
                // Child 12 is the password box. After it the table closes and a warning line ends
                // the account section.
                parameterContainer.Controls[12].RenderControl(writer);
                writer.Write("\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <span><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/warning.gif\"/>Do\r\n            not use this E-mail account for other purposes.</span>\r\n        <br />\r\n        <br />\r\n    </div>\r\n    ");
            }
        }

        /// <summary>
        /// Builds the add-task form. It has no child controls; all of its content comes from
        /// RenderAddTaskForm.
        /// </summary>
        private HtmlForm BuildControlAddTaskForm() {
            HtmlForm form = new HtmlForm();
            frmaddtask = form;
            form.ID = "frmaddtask";
            form.Method = "post";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.Enctype = "multipart/form-data";
            form.SetRenderMethodDelegate(new RenderMethod(RenderAddTaskForm));
            return form;
        }

        /// <summary>
        /// Writes the new-task fields, prefilled from the ticket named by the tid query value when
        /// present. Title and description come from its subject and the ticket's agent is
        /// preselected. Dates default to now, and reminder, type and resulting-state pickers
        /// follow.
        /// </summary>
        private void RenderAddTaskForm(HtmlTextWriter writer, Control parameterContainer) {
            writer.Write("\r\n");
            // With no tid, the subject is empty. With a tid, the scalar result is converted with
            // ToString, so tid is expected to match a row in htblticket.
            string subject = Request["tid"] == null ? "" : GARTATRO.DB.ExecuteScalar("SELECT subject FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["tid"]) }).ToString();
            writer.Write("\r\n    <table width=\"100%\">\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"title\">\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("Title", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <input name=\"title\" type=\"text\" style=\"width: 478px;\" class=\"required stylish\" value=\"");
            // The title is '#' + tid + ': ' + the subject cut to 20 characters. For example, tid
            // 42 with subject 'Printer on floor two not working' gives '#42: Printer on floor
            // two...'. A subject of 20 characters or fewer is kept whole, and with no tid the box
            // is empty.
            writer.Write(HttpUtility.HtmlEncode(Request["tid"] == null ? "" : "#" + Request["tid"] + ": " + (subject.Length > 20 ? subject.Substring(0, 20) + "..." : subject)));
            writer.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"description\">\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("Description", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <textarea name=\"description\" rows=\"5\" cols=\"36\" class=\"stylish\" style=\"width: 478px\">");
            // The description gets the full, untruncated subject, HTML-encoded for the textarea
            // body.
            writer.Write(HttpUtility.HtmlEncode(subject));
            writer.Write("</textarea>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"agent\">\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("Agents", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <div style=\"width: 500px\">   \r\n                    ");
            object ticketAgent = null;
            if (Request["tid"] != null) {
                ticketAgent = GARTATRO.DB.ExecuteScalar("SELECT agentid FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["tid"]) });
            }
            // A missing tid, or a null or DBNull agentid, gives 0. A value of 0 switches
            // preselection to the current user's own agent in the loop below.
            int ticketAgentId = ticketAgent != null && ticketAgent != DBNull.Value ? (int)ticketAgent : 0;
            writer.Write("\r\n                    <select id=\"agentid\" name=\"agents\" class=\"multiselect\" multiple=\"multiple\">\r\n                        ");
            // Each row is one agent-team pair, ordered by name then agentid, so an agent in two
            // teams yields two rows. The inner joins leave out agents without a user or without a
            // team.
            DataTable agentTeams = GARTATRO.DB.ExecuteDataset("SELECT * FROM (SELECT DISTINCT htblusers.name, htblagents.agentid, htblteams.teamname, htblteams.teamid FROM htblagents INNER JOIN \r\n                                                                                htblusers ON htblusers.userid = htblagents.userid \r\n                                                                                INNER JOIN htblagentteam ON htblagentteam.agentid = htblagents.agentid \r\n                                                                                JOIN htblteams ON htblteams.teamid = htblagentteam.teamid) as results\r\n                                                                                ORDER BY results.name, results.agentid", new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", GARTATRO.User.Current().AgentID) });
            // Ensures at most one option is selected even when the same agent is listed under
            // several teams. The first listed occurrence wins.
            bool agentSelected = false;
            // Each cached team becomes an optgroup, labelled with the team's cached translated
            // name and colored with the team's color. Agents are then grouped under every team
            // they belong to.
            foreach (GARTATRO.Models.Team team in GARTATRO.Controllers.TeamController.GetClonedCachedTeams().Values) {
                writer.Write("\r\n                                <optgroup label=\"");
                writer.Write(HttpUtility.HtmlEncode(GARTATRO.Controllers.CacheController.GetItemFromCache(GARTATRO.Enums.CacheItem.Team, GARTATRO.Enums.TranslationAttribute.Name, team.TeamID.ToString(), null)));
                writer.Write("\" style=\"color: ");
                writer.Write(HttpUtility.HtmlEncode(team.Color));
                writer.Write("\">\r\n                                    ");
                // Keeps the rows whose teamid equals this team. The cast to int expects teamid to
                // be an int column; a team with no rows gives an empty group.
                List<DataRow> teamAgents = agentTeams.AsEnumerable().Where(row => (int)row["teamid"] == team.TeamID).ToList();
                foreach (DataRow agent in teamAgents) {
                    writer.Write("\r\n                                        <option \r\n                                            ");
                    // The ticket's agent is the first choice. Only when the ticket has none (0) is
                    // the current user's agent option preselected, and that comparison is done on
                    // the string forms of the ids.
                    if (!agentSelected && ticketAgentId == (int)agent["agentid"]) {
                        agentSelected = true;
                        writer.Write(" \r\n                                                selected=\"selected\"\r\n                                            ");
                    } else if (ticketAgentId == 0 && !agentSelected && GARTATRO.User.Current().AgentID.ToString() == agent["agentid"].ToString()) {
                        agentSelected = true;
                        writer.Write(" \r\n                                                selected=\"selected\"\r\n                                            ");
                    }
                    writer.Write(" \r\n                                            value=\"");
                    writer.Write(HttpUtility.HtmlEncode(agent["agentid"]));
                    // The value joins agent and team with a semicolon, for example '7;3'. The same
                    // agent chosen under two teams therefore posts two distinct values.
                    writer.Write(";");
                    writer.Write(HttpUtility.HtmlEncode(agent["teamid"]));
                    writer.Write("\">\r\n                                            ");
                    writer.Write(HttpUtility.HtmlEncode(agent["name"]));
                    writer.Write("\r\n                                        </option>\r\n                                    ");
                }
                writer.Write("\r\n                              </optgroup>\r\n                            ");
            }
            // The quick-span buttons carry their length in data-min, matching their labels: 1440
            // for one day, 2880 for two days, 10080 for one week, 20160 for two weeks. The month
            // buttons use the strings 1m and 2m instead of counts.
            writer.Write("\r\n                    </select>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\"></td>\r\n            <td>\r\n                <a href=\"#\" class=\"btn\" data-min=\"1440\" style=\"width: 230px;margin-top: 5px;\">&#43;\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("One day", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</a> <a href=\"#\" class=\"btn\" data-min=\"2880\" style=\"width: 230px;margin-top: 5px;\">\r\n                        &#43;\r\n                        ");
            writer.Write(GARTATRO.Tr.Do("Two days", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("\r\n                </a>\r\n                <br />\r\n                <a href=\"#\" class=\"btn\" style=\"margin-top: 3px; width: 230px;margin-top: 5px;\" data-min=\"10080\">&#43;\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("One week", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</a> <a href=\"#\" class=\"btn\" style=\"margin-top: 3px; width: 230px;margin-top: 5px;\"data-min=\"20160\">\r\n                    &#43;\r\n                        ");
            writer.Write(GARTATRO.Tr.Do("Two weeks", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("\r\n                </a>\r\n                <br />\r\n                <a href=\"#\" class=\"btn\" style=\"margin-top: 3px; width: 230px;margin-top: 5px;\" data-min=\"1m\">&#43;\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("One month", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</a> <a href=\"#\" class=\"btn\" style=\"margin-top: 3px; width: 230px;margin-top: 5px;\" data-min=\"2m\">\r\n                    &#43; ");
            writer.Write(GARTATRO.Tr.Do("Two months", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("\r\n                </a>\r\n                <table>\r\n                    <tr>\r\n                        <td><input type=\"checkbox\" id=\"allday\" name=\"allday\" /></td>\r\n                        <td>\r\n                            <label for=\"allday\">");
            writer.Write(GARTATRO.Tr.Do("All day", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</label>\r\n                        </td>\r\n                    </tr>\r\n                </table>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"date\" style=\"margin-top: -6px;\">\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("Start", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <input class=\"datepicker required stylish\" style=\"width: 100px;\" type=\"text\" id=\"date\" value=\"");
            // Start and end dates both default to today in the user's DateFormat. Start time is
            // now and end time is now plus one hour, so 14:20 gives an end of 15:20.
            writer.Write(HttpUtility.HtmlEncode(DateTime.Now.ToString(GARTATRO.User.Current().DateFormat)));
            writer.Write("\" name=\"date\" />\r\n                &nbsp;\r\n                <input style=\"width: 100px;\" id=\"txtStart\" name=\"txtStart\" class=\"time required stylish\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(DateTime.Now.ToString("HH:mm")));
            writer.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"enddate\" style=\"margin-top: -6px;\">\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("End", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <input class=\"datepicker required stylish\" style=\"width: 100px;\" type=\"text\" id=\"enddate\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(DateTime.Now.ToString(GARTATRO.User.Current().DateFormat)));
            writer.Write("\" name=\"enddate\" />\r\n                &nbsp;\r\n                <input style=\"width: 100px;\" id=\"txtEnd\" name=\"txtEnd\" class=\"time required stylish\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(DateTime.Now.AddHours(1d).ToString("HH:mm")));
            writer.Write("\" />\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n        <td>\r\n            <label for=\"reminder\" style=\"margin-top: -6px;\">\r\n                ");
            writer.Write(GARTATRO.Tr.Do("Reminder", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            // Reminder values count minutes, matching the labels. -1 stands for None, and the
            // 15-minute option further down carries the selected mark.
            writer.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"reminder\" name=\"reminder\" class=\"selectp selectWidth\">\r\n                <optgroup label=\"\" style=\"color: #cccccc;\">\r\n                    <option value=\"-1\">");
            writer.Write(GARTATRO.Tr.Do("None", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                </optgroup>\r\n                <optgroup label=\"\" style=\"color: #cccccc;\">\r\n                    <option value=\"0\">0 ");
            writer.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"5\">5 ");
            writer.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"10\">10 ");
            writer.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"15\" selected=\"selected\">15 ");
            writer.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"30\">30 ");
            writer.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                </optgroup>\r\n                <optgroup label=\"\" style=\"color: #cccccc;\">\r\n                    <option value=\"60\">1 ");
            writer.Write(GARTATRO.Tr.Do("hour", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option> \r\n                    ");
            // Adds the 2- to 11-hour options with value hours * 60. Hours 2 gives 120 and hours 11
            // gives 660; the next group continues at 720, labelled half a day.
            for (int hours = 2; hours < 12; hours++) {
                writer.Write("\r\n                        <option value=\"");
                writer.Write(hours * 60);
                writer.Write("\">");
                writer.Write(hours);
                writer.Write(" ");
                writer.Write(GARTATRO.Tr.Do("hours", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                writer.Write("</option>    \r\n                    ");
            }
            writer.Write("\r\n                </optgroup>\r\n                <optgroup label=\"\" style=\"color: #cccccc;\">\r\n                    <option value=\"720\">0.5 ");
            writer.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"1080\">18 ");
            writer.Write(GARTATRO.Tr.Do("hours", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                <optgroup label=\"\" style=\"color: #cccccc;\">\r\n                    <option value=\"1440\">1 ");
            writer.Write(GARTATRO.Tr.Do("day", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"2880\">2 ");
            writer.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"4320\">3 ");
            writer.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"5760\">4 ");
            writer.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                </optgroup>\r\n                <optgroup label=\"\" style=\"color: #cccccc;\">\r\n                    <option value=\"10080\">1 ");
            writer.Write(GARTATRO.Tr.Do("week", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    <option value=\"20160\">2 ");
            writer.Write(GARTATRO.Tr.Do("weeks", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                </optgroup>\r\n            </select>\r\n        </td>\r\n    </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"scheduletype\">\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("Type", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <select id=\"scheduletype\" name=\"scheduletype\" class=\"selectp selectWidth\">\r\n                    ");
            // Event types come from the cached list. Every type flagged IsDefault is marked
            // selected; if several are flagged, a single-choice select keeps the last one marked.
            Dictionary<int, GARTATRO.Models.EventType> eventTypes = GARTATRO.Controllers.EventTypeController.GetClonedCachedEventTypes();
            foreach (KeyValuePair<int, GARTATRO.Models.EventType> eventType in eventTypes) {
                writer.Write("\r\n                            <option ");
                if (eventType.Value.IsDefault) {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(" value=\"");
                // The event type id, color and translated name are each HTML-encoded; the name
                // uses the current user's language.
                writer.Write(HttpUtility.HtmlEncode(eventType.Value.EventTypeID));
                writer.Write("\" style=\"color: ");
                writer.Write(HttpUtility.HtmlEncode(eventType.Value.Color));
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode(eventType.Value.GetNameTranslation(GARTATRO.User.Current().Lang)));
                writer.Write("</option>\r\n                        ");
            }
            writer.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"schedulestate\" style=\"white-space: nowrap;\">\r\n                    ");
            writer.Write(GARTATRO.Tr.Do("New ticket state", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</label>\r\n            </td>\r\n            <td>\r\n                ");
            // Task states are the ticket states flagged taskstate = 1. Only the first returned row
            // is used for preselection.
            DataTable taskStates = GARTATRO.DB.ExecuteDataset("SELECT ticketstateid FROM htblticketstates WHERE taskstate = 1", new IDbDataParameter[0]);
            writer.Write("\r\n                <select id=\"schedulestate\" name=\"schedulestate\" class=\"selectp selectWidth\">\r\n                    <option value=\"-1\">\r\n                        ");
            // The -1 option, labelled Don't change, comes first, so it stays selected when no task
            // state matches.
            writer.Write(GARTATRO.Tr.Do("Don't change", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</option>\r\n                    ");
            Dictionary<int, GARTATRO.Models.State> states = GARTATRO.Controllers.StateController.GetClonedCachedStates();
            foreach (GARTATRO.Models.State state in states.Values) {
                // data-content carries a colored span as a markup string. The color and name
                // inside it are HTML-encoded alongside the plain option text.
                writer.Write("\r\n                    <option data-content=\"<span style='color: ");
                writer.Write(HttpUtility.HtmlEncode(state.Color));
                writer.Write("'>");
                writer.Write(HttpUtility.HtmlEncode(state.GetNameTranslation(GARTATRO.User.Current().Lang)));
                writer.Write("</span>\"\r\n                        value=\"");
                writer.Write(HttpUtility.HtmlEncode(state.StateID));
                writer.Write("\" style=\"color: ");
                writer.Write(HttpUtility.HtmlEncode(state.Color));
                writer.Write("\" ");
                // A state is preselected only when task states exist and its id equals the first
                // one's ticketstateid.
                if (taskStates.Rows.Count > 0 && (int)taskStates.Rows[0]["ticketstateid"] == state.StateID) {
                    writer.Write("selected=\"selected\"\r\n                        ");
                }
                writer.Write(">\r\n                        ");
                writer.Write(HttpUtility.HtmlEncode(state.GetNameTranslation(GARTATRO.User.Current().Lang)));
                writer.Write("</option>\r\n                    ");
            }
            writer.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n");
        }

        /// <summary>
        /// Builds the merge-selected-tickets form. Its content comes from RenderMergeTicketsForm.
        /// </summary>
        private HtmlForm BuildControlMergeTicketsForm() {
            HtmlForm form = new HtmlForm();
            frmmergetickets = form;
            form.ID = "frmmergetickets";
            form.Method = "post";
            form.Enctype = "multipart/form-data";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.SetRenderMethodDelegate(new RenderMethod(RenderMergeTicketsForm));
            return form;
        }

        /// <summary>
        /// Takes the tickets whose ids arrive dash-joined in the ids query value and offers them as
        /// parent choices. It adds a new-state picker for users allowed to alter states, then warns
        /// that the other tickets are merged into the parent.
        /// </summary>
        private void RenderMergeTicketsForm(HtmlTextWriter writer, Control parameterContainer) {
            writer.Write("\r\n");
            string condition = "";
            // The ids value must be present. It uses the same dash-joined form that the
            // ticket-picker script in RenderPage stores in its hidden ids field.
            string[] ids = Request["ids"].Split(new char[] { '-' });
            foreach (string id in ids) {
                if (condition != "") {
                    condition += " OR ";
                }
                // Each piece passes through int.Parse before it joins the SQL text, so only
                // integers reach the query and a non-numeric or empty piece throws
                // FormatException. For example, '12-15' builds 'ticketid = 12 OR ticketid = 15'.
                condition = condition + "ticketid = " + int.Parse(id);
            }
            DataTable tickets = GARTATRO.DB.ExecuteDataset("SELECT ticketid, subject FROM htblticket WHERE " + condition + " ORDER BY ticketid", new IDbDataParameter[0]);
            writer.Write("\r\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">\r\n    <tr>\r\n        <td>\r\n            ");
            writer.Write(GARTATRO.Tr.Do("Select parent ticket", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":\r\n        </td>\r\n        <td>\r\n            <select id=\"parentid\" name=\"parentid\" style=\"width: 300px;\">\r\n                ");
            // Options follow ticketid order, so the lowest id starts selected. The id and subject
            // are encoded for both the tooltip and the visible text.
            foreach (DataRow ticket in tickets.Rows) {
                writer.Write("\r\n                    <option value=\"");
                writer.Write(HttpUtility.HtmlEncode(ticket["ticketid"]));
                writer.Write("\" title=\"#");
                writer.Write(HttpUtility.HtmlEncode(ticket["ticketid"]));
                writer.Write(" ");
                writer.Write(HttpUtility.HtmlEncode(ticket["subject"]));
                writer.Write("\">#");
                writer.Write(HttpUtility.HtmlEncode(ticket["ticketid"]));
                writer.Write(" ");
                writer.Write(HttpUtility.HtmlEncode(ticket["subject"]));
                writer.Write("</option>\r\n                ");
            }
            writer.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n    ");
            // The state picker appears only for users with the AlterStates permission. Without it,
            // no mergestatus field is posted.
            if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterStates)) {
                writer.Write("\r\n        <tr>\r\n            <td>\r\n                ");
                writer.Write(GARTATRO.Tr.Do("New state", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                writer.Write(":\r\n            </td>\r\n            <td>\r\n                <select id=\"mergestatus\" name=\"mergestatus\" style=\"width: 300px;\">\r\n                    <option value=\"-1\">");
                writer.Write(GARTATRO.Tr.Do("Don't change", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                writer.Write(" ...</option>\r\n                    ");
                // Reads the cached states directly and translates names with a null language
                // argument, where the task form passes the current user's language.
                Dictionary<int, GARTATRO.Models.State> states = GARTATRO.Controllers.StateController.GetCachedStates();
                foreach (KeyValuePair<int, GARTATRO.Models.State> state in states) {
                    writer.Write("\r\n                        <option value=\"");
                    // The key is an int, so it is written without encoding; the state's color and
                    // name are encoded.
                    writer.Write(state.Key);
                    writer.Write("\" style=\"color: ");
                    writer.Write(HttpUtility.HtmlEncode(state.Value.Color));
                    writer.Write(";\">");
                    writer.Write(HttpUtility.HtmlEncode(state.Value.GetNameTranslation(null)));
                    writer.Write("</option>\r\n                    ");
                }
                writer.Write("\r\n                </select>\r\n            </td>\r\n        </tr>\r\n    ");
            }
            writer.Write("\r\n</table>\r\n<table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 5px;\">\r\n    <tr>\r\n        <td valign=\"top\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/p2.gif\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top: 2px;\"/></td>\r\n        <td valign=\"top\"><p style=\"width: 430px; margin: 0px 0px 0px 5px;\">");
            writer.Write(GARTATRO.Tr.Do("All other selected tickets will be deleted and merged into the parent ticket", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(".</p></td>\r\n    </tr>\r\n</table>\r\n");
        }

        /// <summary>
        /// Builds the ticket-picker form shared by the merge and selectticketforevent actions.
        /// Unlike the other forms, it sets no method or enctype.
        /// </summary>
        private HtmlForm BuildControlMergeForm() {
            HtmlForm form = new HtmlForm();
            mergefrm = form;
            form.ID = "mergefrm";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.SetRenderMethodDelegate(new RenderMethod(RenderMergeForm));
            return form;
        }

        /// <summary>
        /// Writes a filter box, an empty list that the client script fills with tickets, paging
        /// links and a loading overlay. In merge mode it also names the parent ticket and adds the
        /// parent and state pickers.
        /// </summary>
        private void RenderMergeForm(HtmlTextWriter writer, Control parameterContainer) {
            writer.Write("\r\n");
            string parentTitle = "";
            DataTable parentTicket = new DataTable();
            if (Request["action"] == "merge") {
                // Merge mode expects id to name an existing ticket, since Rows[0] is read right
                // after the query.
                parentTicket = GARTATRO.DB.ExecuteDataset("SELECT ticketid, subject, agentid FROM htblticket WHERE ticketid = @p1", new IDbDataParameter[] { GARTATRO.DB.NewDBParameter("@p1", Request["id"]) });
                // parentTitle uses the stored ticketid, while the heading below uses the raw id
                // query value. For a matching row both read '#id: subject'.
                parentTitle = "#" + parentTicket.Rows[0]["ticketid"] + ": " + parentTicket.Rows[0]["subject"];
                writer.Write("\r\n    <div style=\"margin-bottom: 10px; margin-left: 3px; height: 36px;\">");
                writer.Write(GARTATRO.Tr.Do("Choose the tickets which you want to merge with", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                writer.Write("\r\n        <strong title=\"");
                writer.Write(HttpUtility.HtmlEncode("#" + Request["id"] + ": " + parentTicket.Rows[0]["subject"]));
                writer.Write("\">");
                writer.Write(HttpUtility.HtmlEncode("#" + Request["id"] + ": " + parentTicket.Rows[0]["subject"]));
                writer.Write("</strong>.\r\n    </div>\r\n ");
            }
            writer.Write("\r\n    <input type=\"text\" id=\"mergefilter\" name=\"mergefilter\" />\r\n    <ul id=\"mergetickets\"></ul>\r\n    <a class=\"prevbtn\" style=\"float: left;\"><img alt=\"\" width=\"12\" align=\"middle\" height=\"12\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("css/images/back_enabled.png\"style=\"margin-left: -1px; margin-right: 5px;\"/>&nbsp;");
            writer.Write(GARTATRO.Tr.Do("Previous", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("</a>\r\n    <span style=\"margin-left: 100px;\"></span><a class=\"nextbtn\" style=\"float: right;margin-right: 5px;\">\r\n        ");
            writer.Write(GARTATRO.Tr.Do("Next", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("&nbsp;<img alt=\"\" width=\"12\" align=\"middle\" height=\"12\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("css/images/forward_enabled.png\"style=\"margin-left: -1px; margin-right: 5px;\"/></a>\r\n    <div id=\"mergeselectloading\" style=\"position: absolute; left: 20px; height: 300px; ");
            // The overlay sits lower in merge mode, at 134 pixels instead of 88, to clear the
            // extra heading block written above the list.
            if (Request["action"] == "merge") {
                writer.Write("top: 134px;");
            } else {
                writer.Write("top: 88px;");
            }
            writer.Write(" width: 500px; background-color: white;\">\r\n        <img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/loading.gif\" style=\"float: left; margin-left: 242px; margin-top: 100px;\" />\r\n    </div>\r\n</div>\r\n<ul style=\"border-top: solid 1px #999999; width: 100%; border-bottom: solid 1px #999999;margin-bottom: 0\">\r\n</ul>\r\n");
            // The warning, parent and state pickers are written only in merge mode.
            // selectticketforevent gets just the list, paging and hidden fields.
            if (Request["action"] == "merge") {
                writer.Write("\r\n    <table style=\"background: #ffffd5; padding: 3px; color: #262626; line-height: 20px; border-radius: 3px; margin: 7px;\">\r\n        <tr>\r\n            <td valign=\"top\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/p2.gif\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top: 2px;\"/></td>\r\n            <td valign=\"top\"><p style=\"width: 425px; margin: 0px 0px 0px 5px;\">");
                writer.Write(GARTATRO.Tr.Do("All tickets will be deleted and merged into the parent ticket", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                writer.Write(".</p></td>\r\n        </tr>\r\n    </table>\r\n    <table>            \r\n        <tr>\r\n            <td style=\"padding-left: 7px\">\r\n                ");
                writer.Write(GARTATRO.Tr.Do("Parent Ticket", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                // The parent select holds a single option with value -1 that shows the parent's
                // title. The parent id itself is posted through the hidden parentid field at the
                // end.
                writer.Write(":\r\n            </td>\r\n            <td>\r\n                <select id=\"mergeparent\" name=\"mergeparent\" style=\"width: 300px;\">\r\n                    <option value=\"-1\" title=\"");
                writer.Write(HttpUtility.HtmlEncode(parentTitle));
                writer.Write("\">\r\n                        ");
                // A title longer than 45 characters is cut: a 60-character title shows its first
                // 45 characters plus '...', while the full text stays in the option's title
                // attribute.
                writer.Write(HttpUtility.HtmlEncode(parentTitle.Length > 45 ? parentTitle.Substring(0, 45) + "..." : parentTitle));
                writer.Write("</option>\r\n                </select>\r\n            </td>\r\n        </tr>\r\n        ");
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AlterStates)) {
                    writer.Write("\r\n            <tr>\r\n                <td style=\"padding-left: 7px\">\r\n                    ");
                    writer.Write(GARTATRO.Tr.Do("New state", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                    // Posts under the name mergestatus, the same name the merge-tickets form uses
                    // for its state picker.
                    writer.Write(":\r\n                </td>\r\n                <td>\r\n                    <select id=\"Select1\" name=\"mergestatus\" style=\"width: 300px;\">\r\n                        <option value=\"-1\">");
                    writer.Write(GARTATRO.Tr.Do("Don't change", GARTATRO.Tr.TranslationEncoding.Html, new object[0]));
                    writer.Write(" ...</option>\r\n                        ");
                    Dictionary<int, GARTATRO.Models.State> states = GARTATRO.Controllers.StateController.GetCachedStates();
                    foreach (KeyValuePair<int, GARTATRO.Models.State> state in states) {
                        writer.Write("\r\n                            <option value=\"");
                        writer.Write(HttpUtility.HtmlEncode(state.Key));
                        writer.Write("\" style=\"color: ");
                        writer.Write(state.Value.Color);
                        writer.Write(";\">");
                        writer.Write(HttpUtility.HtmlEncode(state.Value.GetNameTranslation(null)));
                        writer.Write("</option>\r\n                        ");
                    }
                    writer.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n        ");
                }
                writer.Write("\r\n    </table>\r\n");
            }
            // ids starts empty and is filled by the click handler in RenderPage with the selected
            // tickets' data-tid values joined by '-'. parentid repeats the id query value,
            // HTML-encoded.
            writer.Write("\r\n<input type=\"hidden\" id=\"ids\" name=\"ids\" />\r\n<input type=\"hidden\" id=\"Hidden1\" name=\"parentid\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(Request["id"]));
            writer.Write("\" />\r\n");
        }

        /// <summary>
        /// Sets the response to UTF-8, turns off view state and event validation, and initialises
        /// the culture. It then adds the five forms in the order RenderPage relies on when it
        /// renders Controls[0] to Controls[4].
        /// </summary>
        private void BuildControlTree(helpdesk_helpdeskactions2_aspx page) {
            page.ResponseEncoding = "utf-8";
            page.EnableViewState = false;
            page.EnableEventValidation = false;
            this.InitializeCulture();
            IParserAccessor parser = page;
            // The order here fixes the indexes: 0 custom filter, 1 first run, 2 add task, 3 merge
            // tickets, 4 ticket picker.
            parser.AddParsedSubObject(BuildControlCustomTicketsFilterForm());
            parser.AddParsedSubObject(BuildControlHdFirstRunForm());
            parser.AddParsedSubObject(BuildControlAddTaskForm());
            parser.AddParsedSubObject(BuildControlMergeTicketsForm());
            parser.AddParsedSubObject(BuildControlMergeForm());
            // With the page-level delegate, only the form that RenderPage chooses is written. The
            // other four are built but never rendered.
            page.SetRenderMethodDelegate(new RenderMethod(RenderPage));
        }

        /// <summary>
        /// Chooses what to write from the action query value. Each branch applies only to a first
        /// request, not a postback: it writes a script block, then renders one form by index. An
        /// unknown action or a postback writes nothing.
        /// </summary>
        private void RenderPage(HtmlTextWriter writer, Control parameterContainer) {
            // Output is buffered and marked no-cache, and Expires -1 marks it as already expired.
            // Each time the dialog opens, it therefore fetches fresh content.
            Response.BufferOutput = true;
            Response.CacheControl = "no-cache";
            Response.Expires = -1;
            if (Request["action"] == "addcustomfilter" && !IsPostBack) {
                // Relabels the first dialog button with the translated Save text. The text is
                // JavaScript-encoded because it lands inside a string literal.
                writer.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function() {\r\n            $('#DialogLoader').parent().find(\".ui-dialog-buttonset\").children().first().find(\".ui-button-text\").text(\"");
                writer.Write(GARTATRO.Tr.Do("Save", GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
                writer.Write("\");\r\n        });\r\n    </script>\r\n    ");
                parameterContainer.Controls[0].RenderControl(writer);
                writer.Write("\r\n");
            } else if (!IsPostBack && Request["action"] == "hdfirstrun") {
                writer.Write("\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function() {");
                // Fetched here so continueConfirm warns about a missing mail server only when more
                // than one scanning server exists. That is the same condition under which
                // RenderHdFirstRunForm shows the picker.
                DataTable servers = GARTATRO.DB.ExecuteDataset("SELECT Servername, mailserver FROM tsysASServers", new IDbDataParameter[0]);
                // Appends a Confirm button to the dialog's button set. The handler further down
                // makes it submit hdfirstrunfrm.
                writer.Write("\r\n            $('#DialogLoader').parent().find('.ui-dialog-buttonset').append('<button type=\"button\" class=\"confirmbtn ui-button\"><span class=\"ui-button-text\">");
                writer.Write(GARTATRO.Tr.Do("Confirm", GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
                // The second dialog button leaves setup by sending the browser to the helpdesk
                // default page.
                writer.Write("</span></button>');\r\n        });\r\n\r\n        $(document).on('click', '.ui-dialog-buttonset button:nth-child(2)', function(e) {\r\n            e.preventDefault();\r\n            window.location = '");
                writer.Write(GARTATRO.General.PathPrefix() + "helpdesk/Default.aspx");
                // The test link posts the serialized first-run form to the e-mail actions page. It
                // then shows either the returned error message or the first cell of the first
                // added row.
                writer.Write("';\r\n        });\r\n\r\n        $(document).on('click', '.confirmbtn', function(e) {\r\n            e.preventDefault();\r\n            $('#hdfirstrunfrm').submit();\r\n        });\r\n\r\n        $(document).on('click', '#testemailaccount', function(e) {\r\n            e.preventDefault();\r\n            $('#emailinfo').html('<img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/>');\r\n            $.post('");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=testemailaccount', $('#hdfirstrunfrm').serialize(), function(data) {\r\n                data = $.parseJSON(data);\r\n                $('#emailinfo').text(data.Error ? data.Emsg : data.AddedRows[0][0]);\r\n            });\r\n        });\r\n\r\n        $(document).on('click', '.ui-dialog-buttonset button:nth-child(1)', function(e) {\r\n            e.preventDefault();\r\n            ");
                // With an account already stored, the first button goes straight to confirmation.
                // Otherwise it tests the entered account first and confirms once the test replies.
                if (GARTATRO.DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts", new IDbDataParameter[0]).Rows.Count != 0) {
                    writer.Write("\r\n            continueConfirm();\r\n            ");
                } else {
                    writer.Write("\r\n            if ($('#noaccnow') === undefined || $('#noaccnow').prop('checked')) {\r\n                continueConfirm();\r\n            }\r\n            else {\r\n                $('#emailinfo').html('<img alt=\"\" src=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/>');\r\n                $.post('");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=testemailaccount', $('#hdfirstrunfrm').serialize(), function(data) {\r\n                    data = $.parseJSON(data);\r\n                    $('#emailinfo').text(data.Error ? data.Emsg : data.AddedRows[0][0]);\r\n                    continueConfirm();\r\n                });\r\n            }");
                }
                writer.Write("\r\n        });\r\n    \r\n        function continueConfirm() {\r\n            var msg = '';\r\n            ");
                // msg stays empty unless the scanserver picker exists and is left at None (value
                // 0). In that case the user is asked to confirm continuing without a mail server.
                if (servers.Rows.Count > 1) {
                    writer.Write("\r\n            msg = $('#scanserver').val() === undefined || $('#scanserver').val() != '0' ? '' : 'Helpdesk mails will not be sent or received when no mailserver is set. Continue without setting a mailserver?';\r\n            ");
                }
                // When the dialog callback reports acceptance, the Confirm button click is
                // triggered, and that submits hdfirstrunfrm.
                writer.Write("\r\n            CustomConfirmdialog(msg, function (data) {\r\n                if (data) {\r\n                    $('.confirmbtn').trigger('click');\r\n                }\r\n            });\r\n        }\r\n    </script>\r\n    ");
                parameterContainer.Controls[1].RenderControl(writer);
                writer.Write("\r\n");
            } else if (!IsPostBack && Request["action"] == "addtask") {
                // Turns the agent select into a two-column multi-select with translated headers.
                // It also attaches date pickers using the user's JavaScript date format and first
                // weekday.
                writer.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function() {\r\n        $('#agentid').multiSelect({\r\n            selectableHeader: \"<div class='custom-header' style='text-align: center'>");
                writer.Write(GARTATRO.Tr.Do("Available", GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
                writer.Write("</div>\",\r\n            selectionHeader: \"<div class='custom-header' style='text-align: center'>");
                writer.Write(GARTATRO.Tr.Do("Selected", GARTATRO.Tr.TranslationEncoding.Javascript, new object[0]));
                writer.Write("</div>\"\r\n        });\r\n        $(\".datepicker\").datepicker({ dateFormat: '");
                writer.Write(GARTATRO.User.Current().JDateFormat);
                writer.Write("', firstDay: '");
                writer.Write(GARTATRO.User.Current().Firstdayofweek);
                writer.Write("' });\r\n        $('#taskloader').html('<img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                // When the start date is moved past the end date, the end date is set to the start
                // date, so the range cannot begin after it ends. Dates are parsed with the same
                // format the pickers use.
                writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"display: none;\"/>');\r\n    });\r\n\r\n    $(document).on('change', '#date', function() {\r\n        if (jQuery.datepicker.parseDate('");
                writer.Write(GARTATRO.User.Current().JDateFormat);
                writer.Write("', $('#date').val()) > jQuery.datepicker.parseDate('");
                writer.Write(GARTATRO.User.Current().JDateFormat);
                writer.Write("', $('#enddate').val())) {\r\n            $('#enddate').val($('#date').val());\r\n            $(\"#enddate\").datepicker({ dateFormat: '");
                writer.Write(GARTATRO.User.Current().JDateFormat);
                writer.Write("', firstDay: '");
                writer.Write(GARTATRO.User.Current().Firstdayofweek);
                writer.Write("' });\r\n        }\r\n    });\r\n</script>\r\n");
                parameterContainer.Controls[2].RenderControl(writer);
                writer.Write("\r\n");
            } else if (!IsPostBack && Request["action"] == "mergetickets") {
                // Focuses the parent picker as soon as the merge-tickets form is shown.
                writer.Write("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function() {\r\n        $('#parentid').focus();\r\n    });\r\n</script>\r\n");
                parameterContainer.Controls[3].RenderControl(writer);
                writer.Write("\r\n");
            } else if (!IsPostBack) {
                // Both actions share the ticket-picker form. merge lets several tickets be chosen
                // and targets the #dialogOK button; selectticketforevent allows one and targets
                // .dialogOK under .appendDialog.
                if (Request["action"] == "merge" || Request["action"] == "selectticketforevent") {
                    writer.Write("\r\n<script type=\"text/javascript\">\r\n    var popuppage = 1;\r\n    $(document).ready(function() {\r\n        getTickets();");
                    if (Request["action"] == "merge") {
                        writer.Write("\r\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").addClass(\"ui-state-disabled\");\r\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").prop(\"disabled\", true);\r\n        ");
                    } else if (Request["action"] == "selectticketforevent") {
                        writer.Write("\r\n            $(\".appendDialog\").parent().find(\".dialogOK\").addClass(\"ui-state-disabled\");\r\n            $(\".appendDialog\").parent().find(\".dialogOK\").prop(\"disabled\", true);\r\n        ");
                    }
                    // Each handler is removed before it is added, so loading this content again
                    // into the same document does not stack a second handler.
                    writer.Write("\r\n    });\r\n\r\n    $(document).off('click', '#mergefrm ul li');\r\n    $(document).on('click', '#mergefrm ul li', function () {\r\n        ");
                    // Outside merge mode, the previous selection is cleared first, so at most one
                    // ticket is selected. In merge mode, clicks toggle several tickets.
                    if (Request["action"] != "merge") {
                        writer.Write("\r\n        $('.selectedticket').removeClass();\r\n        ");
                    }
                    // After each click, ids is rebuilt from every selected item; selecting tickets
                    // 12 and 15 gives '12-15'. updateButtons then disables OK when ids is empty
                    // and enables it otherwise.
                    writer.Write("\r\n        $(this).toggleClass('selectedticket');\r\n        $('#ids').val($('#mergefrm ul li.selectedticket').map(function() { return $(this).attr('data-tid'); }).get().join('-'));\r\n        updateButtons();\r\n    });\r\n\r\n    function updateButtons() {\r\n        if ($('#ids').val() == '') {");
                    if (Request["action"] == "merge") {
                        writer.Write("\r\n                $(\"#DialogLoader\").parent().find(\"#dialogOK\").addClass(\"ui-state-disabled\");\r\n                $(\"#DialogLoader\").parent().find(\"#dialogOK\").prop(\"disabled\", true);\r\n            ");
                    } else if (Request["action"] == "selectticketforevent") {
                        writer.Write("\r\n                   $(\".appendDialog\").parent().find(\".dialogOK\").addClass(\"ui-state-disabled\");\r\n                   $(\".appendDialog\").parent().find(\".dialogOK\").prop(\"disabled\", true);\r\n            ");
                    }
                    writer.Write("\r\n        }\r\n        else {\r\n            ");
                    if (Request["action"] == "merge") {
                        writer.Write("\r\n                $(\"#DialogLoader\").parent().find(\"#dialogOK\").removeClass(\"ui-state-disabled\");\r\n                $(\"#DialogLoader\").parent().find(\"#dialogOK\").prop(\"disabled\", false);\r\n            ");
                    } else if (Request["action"] == "selectticketforevent") {
                        writer.Write("\r\n                   $(\".appendDialog\").parent().find(\".dialogOK\").removeClass(\"ui-state-disabled\");\r\n                   $(\".appendDialog\").parent().find(\".dialogOK\").prop(\"disabled\", false);\r\n            ");
                    }
                    // getTickets disables OK, shows the loading overlay, and asks
                    // HelpdeskActions.aspx for one page of mergeable tickets. It sends the filter
                    // text and the id query value as tid.
                    writer.Write("\r\n        }\r\n    }\r\n\r\n    function getTickets() {\r\n        ");
                    if (Request["action"] == "merge") {
                        writer.Write("\r\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").addClass(\"ui-state-disabled\");\r\n            $(\"#DialogLoader\").parent().find(\"#dialogOK\").prop(\"disabled\", true);\r\n        ");
                    } else if (Request["action"] == "selectticketforevent") {
                        writer.Write("\r\n            $(\".appendDialog\").parent().find(\".dialogOK\").addClass(\"ui-state-disabled\");\r\n            $(\".appendDialog\").parent().find(\".dialogOK\").prop(\"disabled\", true);\r\n        ");
                    }
                    writer.Write("\r\n        $('#mergeselectloading').show();\r\n        $.post('");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("helpdesk/HelpdeskActions.aspx?action=selectmergeable&page=' + popuppage, { filter: $('#mergefilter').val(), tid: '");
                    writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                    // Each returned row becomes a list item whose data-tid is row[0] and whose
                    // text is '#id: subject', set with text(). The list is replaced, so earlier
                    // selections disappear until the user clicks again.
                    writer.Write("' }, function(data) {\r\n            $('#mergeselectloading').hide();\r\n            $('#mergetickets').empty().append($.map(JSON.parse(data).AddedRows, function (row) { return $('<li/>').attr('data-tid', row[0]).text('#' + row[0] + ': ' + row[1])[0]; }));\r\n        });\r\n    }\r\n\r\n    $(document).off('keyup', '#mergefilter');\r\n    $(document).on('keyup', '#mergefilter', function() {\r\n        popuppage = 1;\r\n        getTickets();\r\n    });\r\n    window.mergeparentid = '");
                    writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                    // Typing in the filter resets paging to page 1. Previous stops at page 1,
                    // while Next keeps incrementing with no upper bound set here.
                    writer.Write("';\r\n    $(document).off('click', '.nextbtn');\r\n    $(document).on('click', '.nextbtn', function(e) { e.preventDefault(); popuppage++; getTickets(); });\r\n    $(document).off('click', '.prevbtn');\r\n    $(document).on('click', '.prevbtn', function(e) { e.preventDefault(); if (popuppage > 1) { popuppage--; getTickets(); } });\r\n</script>\r\n");
                    // Index 4 is the ticket-picker form built by BuildControlMergeForm.
                    parameterContainer.Controls[4].RenderControl(writer);
                    writer.Write("\r\n");
                }
            }
        }

        /// <summary>
        /// Runs the base setup, builds the control tree, then registers the file dependencies
        /// gathered in the constructor. The tree must exist before RenderPage picks forms by index.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            BuildControlTree(this);
            base.AddWrappedFileDependencies(fileDependencies);
        }

        /// <summary>
        /// Returns a fixed value for this page type.
        /// </summary>
        public override int GetTypeHashCode() {
            return -351670316;
        }

        /// <summary>
        /// Hands the request to the base page handler, which runs the page lifecycle that ends in
        /// RenderPage.
        /// </summary>
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
