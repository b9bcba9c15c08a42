/*
 * Writes the HTML body of the help-desk e-mail settings page straight to an HtmlTextWriter, one
 * section after another: e-mail accounts, general e-mail settings, incoming-mail handling with
 * four regular-expression filter lists, dispatching rules, automatic closing rules, outgoing-mail
 * settings and outgoing templates. All data comes from public fields of the base page class. Its
 * Page_Load fills them, and in the ASP.NET page lifecycle that runs before rendering, so this
 * method only reads them. Each table section writes one row per data row and then an empty row
 * with class dummy and the same number of cells. Image and action URLs are built by putting
 * GARTATRO.General.PathPrefix() in front of a relative path.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;

namespace ASP
{
    public partial class configuration_helpdeskemail_default_aspx : global::configuration_HelpdeskEmail_Default, IHttpHandler
    {
        /// <summary>
        /// Builds the whole markup in one pass with no early exit. An exception from a row value,
        /// such as a failed bool.Parse, stops output at that point, so the sections after it are
        /// never written.
        /// </summary>
        private void __RenderContent2(HtmlTextWriter writer, Control parameterContainer)
        {
            // The opening table tag is cut inside its style attribute so that a hidden style can
            // be added when needed; the next fixed write supplies the closing quote and the id.
            writer.Write("\r\n\r\n    <div class=\"configbartop\">E-mail account</div>\r\n    \r\n    <table style=\"margin-left: -3px; ");
            // The default-account chooser is hidden unless there are at least two accounts. With 0
            // or 1 rows the table gets display: none; with 2 rows it shows. The table stays in the
            // markup in both cases, so the select named defaultemailaccount is always present.
            if (DsEmailAccounts.Rows.Count <= 1)
            {
                writer.Write("display: none;");
            }
            writer.Write("\" id=\"changedefaultemailaccount\">\r\n        <tr>\r\n            <td><label>Default E-mail account:</label></td>\r\n            <td>\r\n                <select id=\"defaultemailaccount\" name=\"defaultemailaccount\" class=\"stylish\">\r\n                    ");
            // One option per account, in the row order of DsEmailAccounts. The option value is the
            // account id and the visible text is the display name, and both are HTML-encoded.
            foreach (DataRow account in DsEmailAccounts.Rows)
            {
                writer.Write("\r\n                        <option value=\"");
                writer.Write(HttpUtility.HtmlEncode(account["accountid"]));
                writer.Write("\" ");
                // The default flag is read through GARTATRO.Utils.FixDbNull<bool> rather than by a
                // direct cast. Every row whose flag is true writes selected, so when two rows are
                // flagged, two options carry the attribute.
                if (GARTATRO.Utils.FixDbNull<bool>(account["default"]))
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">");
                writer.Write(HttpUtility.HtmlEncode(account["displayname"]));
                writer.Write("</option>\r\n                    ");
            }
            writer.Write("\r\n                </select>\r\n            </td>\r\n            <td>\r\n                <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            // PathPrefix() is called again for every image and link instead of being stored once.
            // Its result always goes directly before a relative path such as images/unknown16.png.
            writer.Write(GARTATRO.General.PathPrefix());
            // The add link's rel value, emailaccounts, is the same string as the id of the
            // accounts table written below. The action query value names the operation on
            // HelpdeskEmailActions.aspx.
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1The E-mail account used for outgoing mail by default.\"/>\r\n            </td>\r\n        </tr>\r\n    </table>\r\n    <a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addemailaccount\" rel=\"emailaccounts\" class=\"btn AddForm\" title=\"Add E-mail account\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // The Test link is written with an inline display:none, and nothing in this method
            // changes that.
            writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add E-mail account</a>\r\n    <a href=\"#\" id=\"testemailsettings\" class=\"btn\" style=\"width: 45px; display:none; margin-left: 10px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // The header has ten columns. Every data row and the trailing dummy row also write
            // exactly ten cells, so adding or removing a column means changing all three places
            // together.
            writer.Write("images/email.png\" width=\"16\" height=\"16\"/>&nbsp;Test</a>\r\n    <table id=\"emailaccounts\" class=\"configtable\" width=\"100%\">\r\n        <thead><tr><th></th><th class=\"dummy\">ID</th><th>Display name</th><th>Incoming</th><th>Outgoing</th><th>Last check</th><th class=\"emailaccountsTablePasswordHash\">Password</th><th></th><th></th><th></th></tr></thead>\r\n        <tbody>");
            // This is a second pass over the same accounts, this time writing one table row per
            // account in the same order as the options above.
            foreach (DataRow account in DsEmailAccounts.Rows)
            {
                writer.Write("\r\n                <tr>\r\n                    <td><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                // The axis attribute on the id and display-name cells holds the column name of the
                // value written into that cell.
                writer.Write("images/globe-green.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"dummy lock\" axis=\"accountid\">");
                writer.Write(HttpUtility.HtmlEncode(account["accountid"]));
                writer.Write("</td>\r\n                    <td axis=\"displayname\">");
                writer.Write(HttpUtility.HtmlEncode(account["displayname"]));
                // Incoming, Outgoing and Last check get only a spinner image here. This method
                // writes no status values for those three columns.
                writer.Write("</td>\r\n                    <td class=\"lock\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"lock\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"lock\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"lock emailaccountsTablePasswordHash\" style=\"text-align: center\">");
                // The password column chooses the icon. An empty string shows online.png; any
                // other value shows bugsmall.gif with the tooltip saying the hashes don't match.
                if (account["password"].ToString() == "")
                {
                    writer.Write("<img src=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("images/online.png\" style=\"margin: 0 auto;\"/>");
                }
                else
                {
                    writer.Write("<img src=\"");
                    writer.Write(GARTATRO.General.PathPrefix());
                    writer.Write("images/bugsmall.gif\" style=\"margin: 0 auto;\" title=\"E-mail account password and website hashes don't match.\"/>");
                }
                // The edit link carries the account id in rel, and the language link carries it in
                // data-id with data-type emailaccount. The delete link instead points at the
                // actions page with action deleteemailaccount and has no id in its URL.
                writer.Write("</td>\r\n                    <td><a href=\"#\" class=\"editemailaccount\" rel=\"");
                writer.Write(HttpUtility.HtmlEncode(account["accountid"]));
                writer.Write("\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td class=\"lock\"><a href=\"#\" class=\"alteritemlanguages\" data-type=\"emailaccount\" data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(account["accountid"]));
                writer.Write("\"><img alt=\"lang\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteemailaccount\" rel=\"deleteemailaccount\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>   \r\n            ");
            }
            // The dummy row is written after the loop, so it exists even when there are no
            // accounts. Its id and name cells are empty, six further cells are blank, and it keeps
            // the delete link, which gives the same ten cells as a data row.
            writer.Write("\r\n            <tr class=\"dummy\">\r\n                <td class=\"lock\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/globe-green.png\" width=\"16\" height=\"16\"/></td>\r\n                <td class=\"dummy lock\" axis=\"accountid\"></td>\r\n                <td axis=\"displayname\"></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteemailaccount\" rel=\"deleteemailaccount\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n            </tr>\r\n        </tbody>\r\n    </table>\r\n    <span class=\"warning\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/warning.gif\">\r\n        Do not use these E-mail accounts for other purposes.\r\n    </span>\r\n    \r\n    ");

            // The general settings start here. From this point the code reads single values from
            // the one-row DsSetup, so each named column must exist in that row or the indexer
            // throws ArgumentException.
            writer.Write("\r\n    <div class=\"configbar\">E-mail settings</div>\r\n\r\n    <div class=\"hdemailsettings\">\r\n        <table style=\"margin-left: -3px; ");
            // Same rule as the account chooser. With fewer than two scanning servers, for example
            // one, the server select is hidden but still present in the markup.
            if (scanservers.Rows.Count < 2)
            {
                writer.Write("display: none;");
            }
            writer.Write("\" id=\"changemailserver\">\r\n            <tr>\r\n                <td><label>Scanning server that sends and receives mail:</label></td>\r\n                <td>\r\n                    <select id=\"servername\" name=\"servername\" class=\"stylish\">");
            foreach (DataRow server in scanservers.Rows)
            {
                writer.Write("\r\n                            <option value=\"");
                writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                writer.Write("\" ");
                // The mailserver column is cast directly to bool, so it must hold a boxed boolean;
                // a DBNull value there throws InvalidCastException. The server name is both the
                // option value and its text.
                if ((bool)server["mailserver"])
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">");
                writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                writer.Write("</option>\r\n                        ");
            }
            writer.Write("\r\n                    </select>\r\n                </td>\r\n                <td>\r\n                    <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1The scanning server that connects to the mail servers.\"/>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                    <label>Don't send e-mails:&nbsp;<input type=\"checkbox\" id=\"disableemails\" name=\"disableemails\" ");
            // ConvertChecked returns the checked attribute only when the text parses as true. Text
            // that is false or can't be parsed leaves the box unchecked without throwing, unlike
            // the bool.Parse calls further down.
            writer.Write(ConvertChecked(DsSetup["disablenoteemails"].ToString()));
            writer.Write("/></label>\r\n                </td>\r\n                <td>\r\n                    <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1No e-mails are sent for new notes.\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>Connection timeout:&nbsp;<input type=\"text\" id=\"timeout\" name=\"timeout\" class=\"stylish\" style=\"width: 50px;\" value=\"");
            // Timeout and prefix go HTML-encoded into value attributes exactly as stored; nothing
            // here checks their range or format.
            writer.Write(HttpUtility.HtmlEncode(DsSetup["timeout"]));
            writer.Write("\"/>&nbsp;seconds</label>\r\n                </td>\r\n                <td>\r\n                    <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Time after which a connection to a mail server is given up.\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td>\r\n                    <label>E-mail prefix:&nbsp;<input type=\"text\" id=\"emailprefix\" name=\"emailprefix\" class=\"stylish\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(DsSetup["emailprefix"]));
            writer.Write("\"/></label>\r\n                </td>\r\n                <td>\r\n                    <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Text before the ticket ID in the subject of ticket e-mails.\"/>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n");

            writer.Write("\r\n    <div class=\"configbar\">Incoming mail</div>\r\n\r\n    <div class=\"hdemailsettings\">\r\n        <label>When the ID in the subject is not recognized:</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // The tooltip repeats the current prefix so that the described subject format follows
            // the saved setting. For a prefix of HD, the text ends in [[HD Ticket #1]].
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Indicates whether E-mails with an unrecognized ticket ID in their subject are to be discarded or be used to create a new ticket.<br/>Current subject format is: [[");
            writer.Write(HttpUtility.HtmlEncode(DsSetup["emailprefix"]));
            writer.Write(" Ticket #1]]\"/>\r\n        <br/>\r\n        <table style=\"margin-left: 15px;\">\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"rejectunknownid1\" value=\"1\" name=\"rejectunknownid\" type=\"radio\" ");
            // Both radio buttons parse the same value, so exactly one of them is checked: True
            // checks Reject E-mail, False checks Make new ticket. bool.Parse accepts True or False
            // in any letter case; any other text throws FormatException.
            if (bool.Parse(DsSetup["rejectunknownid"].ToString()))
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"rejectunknownid1\">Reject E-mail</label></td>\r\n            </tr>\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"rejectunknownid0\" value=\"0\" name=\"rejectunknownid\" type=\"radio\" ");
            if (!bool.Parse(DsSetup["rejectunknownid"].ToString()))
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"rejectunknownid0\">Make new ticket</label></td>\r\n            </tr>\r\n        </table>\r\n        <label>Allow user when E-mail address not found:</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Whether an E-mail from an unknown address may create a new user.\"/>\r\n        <br/>\r\n        <table style=\"margin-left: 15px;\">\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"addnewclient1\" name=\"addnewclient\" value=\"1\" type=\"radio\" ");
            // Three radio buttons are compared as strings against 1, 2 and 3. One is checked for
            // those values and none for any other value, such as 0.
            if (DsSetup["addnewclient"].ToString() == "1")
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"addnewclient1\">Yes</label></td>\r\n            </tr>\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"addnewclient2\" name=\"addnewclient\" value=\"2\" type=\"radio\" ");
            if (DsSetup["addnewclient"].ToString() == "2")
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"addnewclient2\">No</label></td>\r\n            </tr>\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"addnewclient3\" name=\"addnewclient\" value=\"3\" type=\"radio\" ");
            if (DsSetup["addnewclient"].ToString() == "3")
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"addnewclient3\">For these domains (comma separated): </label></td>\r\n            </tr>\r\n        </table>\r\n        <textarea cols=\"60\" rows=\"5\" style=\"margin-left: 45px; margin-bottom: 15px; ");
            // The domain list is hidden unless the stored value is 3. For 1 or 2 it gets display:
            // none; for 3 it shows. Its encoded content is written whatever the choice is.
            if (DsSetup["addnewclient"].ToString() != "3")
            {
                writer.Write("display: none;");
            }
            writer.Write("\" id=\"accepteddomains\" name=\"accepteddomains\">");
            writer.Write(HttpUtility.HtmlEncode(DsSetup["accepteddomains"]));
            writer.Write("</textarea>\r\n        <div id=\"cannotaddclientdiv\" style=\"");
            // The reply block uses the opposite kind of test: it is hidden only when the value is
            // 1, so it shows for 2, 3 or any other value.
            if (DsSetup["addnewclient"].ToString() == "1")
            {
                writer.Write("display: none;");
            }
            writer.Write("\">\r\n            <table style=\"margin-left: 17px;\">\r\n                <tr>\r\n                    <td><input id=\"cannotaddclient\" name=\"cannotaddclient\" value=\"3\" type=\"checkbox\" ");
            // cannotaddclient is parsed twice, once for the checkbox and once to hide its text
            // area when false, so on first render the box and the text area match.
            if (bool.Parse(DsSetup["cannotaddclient"].ToString()))
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                    <td><label for=\"cannotaddclient\">Send reply E-mail:</label></td>\r\n                </tr>\r\n            </table>\r\n            <textarea cols=\"60\" rows=\"5\" style=\"margin-left: 45px; margin-bottom: 15px; ");
            if (!bool.Parse(DsSetup["cannotaddclient"].ToString()))
            {
                writer.Write("display: none;");
            }
            writer.Write("\" id=\"cannotaddclienttext\" name=\"cannotaddclienttext\">");
            writer.Write(HttpUtility.HtmlEncode(DsSetup["cannotaddclienttext"]));
            writer.Write("</textarea>\r\n        </div>\r\n        <br class=\"clear\"/>\r\n\r\n        ");

            // The four filter lists that follow share this one index, so DsFilters must be ordered
            // by type 1, 2, 3, 4 with each type's rows together. Each loop renders rows while the
            // type matches and passes the index on at the first mismatch. For types 1, 1, 3, 2:
            // the first list gets two rows, the second stops at the 3, the third takes the 3, and
            // the fourth stops at the 2, so that type-2 row appears in no list.
            int filterIndex = 0;
            writer.Write("\r\n        <label>Ignored subject filters (regular expressions):</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All E-mails which subject matches one of these regular expressions will be ignored.\"/>\r\n        <br/>\r\n        <table id=\"filters1\">\r\n            ");
            // The bounds test comes first, so Rows[filterIndex] is never read past the end once
            // every row is used. With no filters, all four tables are written empty.
            while (filterIndex < DsFilters.Rows.Count && DsFilters.Rows[filterIndex]["type"].ToString() == "1")
            {
                writer.Write("\r\n                        <tr data-id=\"");
                // The row's data-id holds the filter id, and the input's value holds the encoded
                // expression text.
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filterid"]));
                writer.Write("\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filter"]));
                writer.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        </tr>");
                filterIndex++;
            }
            // The add button's data-type is the same type number that the loop above selected: 1,
            // for subject filters.
            writer.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"1\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"clear\"/>\r\n\r\n        <label>Ignored attachment filters (regular expressions):</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All attachments in E-mails which match one of these regular expressions will not be saved to the web server.\"/>\r\n        <br/>\r\n        <table id=\"filters2\">\r\n            ");
            // Attachment filters are type 2. The loop continues from wherever the subject loop
            // stopped, not from row 0.
            while (filterIndex < DsFilters.Rows.Count && DsFilters.Rows[filterIndex]["type"].ToString() == "2")
            {
                writer.Write("\r\n                        <tr data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filterid"]));
                writer.Write("\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filter"]));
                writer.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        </tr>");
                filterIndex++;
            }
            writer.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"2\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"clear\"/>\r\n\r\n        <label>Ignored content filters (regular expressions):</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All E-mails which content matches one of these regular expressions will be ignored.\"/>\r\n        <br/>\r\n        <table id=\"filters3\">\r\n            ");
            // Content filters are type 3 and pick up the shared index where the attachment loop
            // stopped.
            while (filterIndex < DsFilters.Rows.Count && DsFilters.Rows[filterIndex]["type"].ToString() == "3")
            {
                writer.Write("\r\n                        <tr data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filterid"]));
                writer.Write("\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filter"]));
                writer.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        </tr>");
                filterIndex++;
            }
            writer.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"3\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"clear\"/>\r\n\r\n        <label>Ignored sender filters (regular expressions):</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All E-mails from senders matching one of these regular expressions will be ignored.\"/>\r\n        <br/>\r\n        <table id=\"filters4\">\r\n            ");
            // Sender filters are type 4, the last list. Rows left after this loop, of any type,
            // are not rendered.
            while (filterIndex < DsFilters.Rows.Count && DsFilters.Rows[filterIndex]["type"].ToString() == "4")
            {
                writer.Write("\r\n                        <tr data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filterid"]));
                writer.Write("\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filter"]));
                writer.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        </tr>");
                filterIndex++;
            }
            writer.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"4\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"clear\"/>\r\n\r\n        <div style=\"margin-left: -3px;\">\r\n            <img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> <a href=\"http://msdn.microsoft.com/en-us/library/az24scfc%28v=vs.110%29.aspx\" target=\"_blank\">Info on regular expressions</a>\r\n        </div>\r\n    </div>\r\n\r\n    ");

            // Rules are listed in the row order of DsRules, and the tooltip says they are applied
            // in that order. This method does not sort them, so the order shown is the order of
            // the data as loaded.
            writer.Write("\r\n    <div class=\"configbar\">Ticket dispatching</div>\r\n    <a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addrule\" rel=\"tbldispatching\" class=\"btn AddForm\" title=\"Add rule\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Add rule</a>\r\n    <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            // Nine header columns, matching the nine cells of each rule row and of the dummy row.
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Rules applied to incoming E-mails, in this order.\"/>\r\n    <table id=\"tbldispatching\" class=\"configtable\" width=\"100%\">\r\n        <thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Description</th><th>Order</th><th>Enabled</th><th>Stop dispatching</th><th></th><th></th></tr></thead>\r\n        <tbody>");
            foreach (DataRow rule in DsRules.Rows)
            {
                writer.Write("\r\n                <tr>\r\n                    <td><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/application--arrow.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"dummy lock\" axis=\"ruleid\">");
                writer.Write(HttpUtility.HtmlEncode(rule["ruleid"]));
                writer.Write("</td>\r\n                    <td axis=\"name\">");
                writer.Write(HttpUtility.HtmlEncode(rule["name"]));
                writer.Write("</td>\r\n                    <td axis=\"description\">");
                writer.Write(HttpUtility.HtmlEncode(rule["description"]));
                // The order cell holds only down and up links with href #; this method does not
                // move a rule.
                writer.Write("</td>\r\n                    <td class=\"lock\">\r\n                        <a href=\"#\" class=\"down\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a>\r\n                        <a href=\"#\" class=\"up\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>\r\n                    </td>\r\n                    <td><input type=\"checkbox\" title=\"enabled\" name=\"enabled\" ");
                // enabled and stopdispatching must each parse as a boolean, or bool.Parse throws
                // FormatException and rendering stops inside this table.
                if (bool.Parse(rule["enabled"].ToString()))
                {
                    writer.Write("checked=\"checked\"");
                }
                writer.Write("/></td>\r\n                    <td><input type=\"checkbox\" title=\"stopdispatching\" name=\"stopdispatching\" ");
                if (bool.Parse(rule["stopdispatching"].ToString()))
                {
                    writer.Write("checked=\"checked\"");
                }
                writer.Write("/></td>\r\n                    <td><a href=\"#\" class=\"editdispatchingrule\" rel=\"");
                writer.Write(HttpUtility.HtmlEncode(rule["ruleid"]));
                writer.Write("\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleterule\" rel=\"deleterule\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n            ");
            }
            // The dummy rule row has an empty id, name and description, four blank cells and the
            // delete link, nine cells in all.
            writer.Write("\r\n\r\n                <tr class=\"dummy\">\r\n                    <td><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/application--arrow.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"dummy lock\" axis=\"ruleid\"></td>\r\n                    <td axis=\"name\"></td>\r\n                    <td axis=\"description\"></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleterule\" rel=\"deleterule\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n        </tbody>\r\n    </table>\r\n    <br class=\"clear\" />\r\n\r\n    ");

            writer.Write("\r\n    <div class=\"configbar\">Automatic ticket closing</div>\r\n    <a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addautomaticclose\" rel=\"tblautomaticclose\" class=\"btn AddForm\" title=\"Add rule\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Add rule</a>\r\n    <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Open tickets in these states that get no reply are followed up, set to close pending and closed.\"/>\r\n    <table id=\"tblautomaticclose\" class=\"configtable\" width=\"100%\">\r\n        <thead><tr><th></th><th class=\"dummy\">ID</th><th>States</th><th>Types</th><th>First follow-up</th><th>Mail</th><th>Message</th><th>Close pending</th><th>Mail</th><th>Message</th><th>Closed</th><th></th><th></th></tr></thead>\r\n        <tbody>");
            // Each closing rule has three stages. Each stage is a number plus an hours/days
            // select. The first option, hours, is shown unless dayN parses as true, which selects
            // option 1, days. For time1 12 and day1 False the first stage reads 12 hours; with
            // day1 True it reads 12 days.
            foreach (DataRow autoClose in DsAutomaticClose.Rows)
            {
                writer.Write("\r\n                <tr>\r\n                    <td valign=\"top\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/tick.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"dummy lock\" axis=\"autocloseid\">");
                writer.Write(HttpUtility.HtmlEncode(autoClose["autocloseid"]));
                writer.Write("</td>\r\n                    <td class=\"lock\">");
                writer.Write(autoClose["states"]);
                writer.Write("</td>\r\n                    <td class=\"lock\">");
                writer.Write(autoClose["types"]);
                writer.Write("</td>\r\n                    <td class=\"lock\"><input type=\"text\" class=\"actime1 stylish\" value=\"");
                // Stage times go HTML-encoded into text inputs, told apart by the classes actime1
                // to actime3 and the titles time1a to time3a.
                writer.Write(HttpUtility.HtmlEncode(autoClose["time1"]));
                writer.Write("\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time1a\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time1b\" class=\"acday1\"><option value=\"0\">hours</option><option value=\"1\" ");
                if (bool.Parse(autoClose["day1"].ToString()))
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">days</option></select></td>\r\n                    <td class=\"lock\"><input type=\"checkbox\" title=\"mail1\" class=\"acmail1\" ");
                // The mail checkbox exists only for the first two stages; mail1 and mail2 must
                // parse as booleans.
                if (bool.Parse(autoClose["mail1"].ToString()))
                {
                    writer.Write("checked=\"checked\"");
                }
                // Every message link in the row uses data-type autoclosemessage and the same
                // autocloseid; only the column it sits in tells the links apart.
                writer.Write("/></td>\r\n                    <td class=\"lock\"><a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(autoClose["autocloseid"]));
                writer.Write("\" href=\"#\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td class=\"lock\"><input type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(autoClose["time2"]));
                writer.Write("\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time2a\" class=\"actime2 stylish\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time2b\" class=\"acday2\"><option value=\"0\">hours</option><option value=\"1\" ");
                if (bool.Parse(autoClose["day2"].ToString()))
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">days</option></select></td>\r\n                    <td class=\"lock\"><input type=\"checkbox\" title=\"mail2\" class=\"acmail2\" ");
                if (bool.Parse(autoClose["mail2"].ToString()))
                {
                    writer.Write("checked=\"checked\"");
                }
                writer.Write("/></td>\r\n                    <td class=\"lock\"><a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(autoClose["autocloseid"]));
                writer.Write("\" href=\"#\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td class=\"lock\"><input type=\"text\" value=\"");
                // The third stage, under Closed, has a time and unit but no mail checkbox, and its
                // message link shows the translate icon. That is why the header has two unnamed
                // columns after Closed.
                writer.Write(HttpUtility.HtmlEncode(autoClose["time3"]));
                writer.Write("\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time3a\" class=\"actime3 stylish\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time3b\" class=\"acday3\"><option value=\"0\">hours</option><option value=\"1\" ");
                if (bool.Parse(autoClose["day3"].ToString()))
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">days</option></select></td>\r\n                    <td class=\"lock\"><a class=\"alteritemlanguages\" data-type=\"autoclosemessage\" data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(autoClose["autocloseid"]));
                writer.Write("\" href=\"#\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteautomaticclose\" rel=\"deleteautomaticclose\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n            ");
            }
            // The dummy row has an empty id cell, ten blank cells and the delete link, the same
            // thirteen cells as a rule row.
            writer.Write("\r\n\r\n                <tr class=\"dummy\">\r\n                    <td valign=\"top\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/tick.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"dummy lock\" axis=\"autocloseid\"></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td class=\"lock\" style=\"text-align: center;\"><a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteautomaticclose\" rel=\"deleteautomaticclose\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n        </tbody>\r\n    </table>\r\n    <br class=\"clear\" />\r\n\r\n    ");

            writer.Write("\r\n    <div class=\"configbar\">Outgoing mail</div>\r\n\r\n    <div class=\"hdemailsettings\">\r\n        <table>\r\n            <tr>\r\n                <td>\r\n                    <label>Threshold:&nbsp;<input type=\"text\" id=\"threshold\" name=\"threshold\" class=\"stylish\" style=\"width: 50px;\" value=\"");
            // The threshold is shown HTML-encoded as stored, with no check on its range.
            writer.Write(HttpUtility.HtmlEncode(DsSetup["threshold"]));
            writer.Write("\"/></label>\r\n                </td>\r\n                <td>\r\n                    <img class=\"infoImageBalloon\" style=\"cursor: help; margin-top: -6px;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Threshold of the outgoing mail.\"/>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <label>Global E-mail signature:</label>\r\n        <div id=\"footerhtml\" contenteditable=\"true\" style=\"border: solid 1px #ccc; min-height: 60px; padding: 5px;\">");
            // The footer is written twice: as markup into the editable div, so it renders, and
            // HTML-encoded into the hidden textarea named footer, whose text the browser decodes
            // back to the stored value.
            writer.Write(DsSetup["footer"].ToString());
            writer.Write("</div>\r\n        <textarea style=\"display: none;\" id=\"footer\" name=\"footer\" rows=\"5\" cols=\"100\">");
            writer.Write(HttpUtility.HtmlEncode(DsSetup["footer"]));
            writer.Write("</textarea>\r\n        <br class=\"clear\"/>\r\n        <label>Signature to show:</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Which signature is added to outgoing E-mails.\"/>\r\n        <table style=\"margin-left: 15px;\">\r\n            <tr>\r\n                <td valign=\"top\"><input type=\"radio\" id=\"footertype1\" name=\"footertype\" value=\"1\" style=\"margin: 0px;\" ");
            // The radio buttons appear in the order 1, 3, 2 but are matched by value as strings.
            // Any other stored value, such as 0, leaves all three unchecked.
            if (DsSetup["footertype"].ToString() == "1")
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"footertype1\">Global signature only</label></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\"><input type=\"radio\" id=\"footertype3\" name=\"footertype\" value=\"3\" style=\"margin: 0px;\" ");
            if (DsSetup["footertype"].ToString() == "3")
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"footertype3\">Personal signature for personal tickets only</label></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\"><input type=\"radio\" id=\"footertype2\" name=\"footertype\" value=\"2\" style=\"margin: 0px;\" ");
            if (DsSetup["footertype"].ToString() == "2")
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"footertype2\">Personal signature</label></td>\r\n            </tr>\r\n        </table>\r\n    </div>\r\n\r\n    ");

            writer.Write("\r\n    <div class=\"config\" style=\"width: 100%; float: left;\">    \r\n        <div class=\"configbar\">Outgoing E-mail templates</div>\r\n\r\n        <a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addtemplate\" rel=\"tbltemplates\" class=\"btn AddForm\" title=\"Add Template\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add Template</a>\r\n        <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Templates of the E-mails sent for tickets.\"/>\r\n        <table id=\"tbltemplates\" class=\"configtable\" width=\"100%\">\r\n            <thead><tr><th></th><th class=\"dummy\">ID</th><th>Name</th><th>Reply type</th><th>States</th><th>Types</th><th>Priorities</th><th>Add note to history</th><th>Enabled</th><th></th><th></th><th></th></tr></thead>\r\n            <tbody>");
            // One row per template, in the row order of DsTemplates, with twelve cells to match
            // the twelve header columns.
            foreach (DataRow template in DsTemplates.Rows)
            {
                writer.Write("\r\n                    <tr>\r\n                        <td><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/document-template.png\" width=\"16\" height=\"16\" /></td>\r\n                        <td axis=\"templateid\" class=\"dummy lock\">");
                // The id and name are turned into strings before encoding, so a DBNull value is
                // written as empty text.
                writer.Write(HttpUtility.HtmlEncode(template["templateid"].ToString()));
                writer.Write("</td>\r\n                        <td axis=\"name\">");
                writer.Write(HttpUtility.HtmlEncode(template["name"].ToString()));
                writer.Write("</td>\r\n                        <td class=\"lock\">");
                // replytype must be integer text, or int.Parse throws. A number that isn't defined
                // in GARTATRO.Enums.ReplyType falls back to the description of default(ReplyType),
                // the enum's zero value. A stored 99 that isn't defined shows the same text as 0.
                int replyType = int.Parse(template["replytype"].ToString());
                writer.Write(Enum.IsDefined(typeof(GARTATRO.Enums.ReplyType), replyType)
                    ? GARTATRO.Enums.ReplyTypeMethods.GetDescription((GARTATRO.Enums.ReplyType)replyType)
                    : GARTATRO.Enums.ReplyTypeMethods.GetDescription(default(GARTATRO.Enums.ReplyType)));
                writer.Write("</td>\r\n                        <td class=\"lock\">");
                writer.Write(template["states"]);
                writer.Write("</td>\r\n                        <td class=\"lock\">");
                writer.Write(template["types"]);
                writer.Write("</td>\r\n                        <td class=\"lock\">");
                writer.Write(template["priorities"]);
                writer.Write("</td>\r\n                        <td><input type=\"checkbox\" title=\"addnotehistory\" ");
                // addnotehistory and enabled are parsed like the rule flags. Text that isn't a
                // boolean throws FormatException.
                if (bool.Parse(template["addnotehistory"].ToString()))
                {
                    writer.Write("checked=\"checked\"");
                }
                writer.Write("/></td>\r\n                        <td><input type=\"checkbox\" title=\"enabled\" ");
                if (bool.Parse(template["enabled"].ToString()))
                {
                    writer.Write("checked=\"checked\"");
                }
                writer.Write("/></td>\r\n                        <td><a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                // The edit link points at the changetemplatetext action and carries no id; the
                // template id is in the row's templateid cell.
                writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                // The language link uses class altertextlanguages with data-type emailtemplate,
                // while accounts and closing rules use alteritemlanguages.
                writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        <td class=\"lock\"><a href=\"#\" class=\"altertextlanguages\" data-type=\"emailtemplate\" data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(template["templateid"]));
                writer.Write("\"><img alt=\"lang\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        <td><a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                // The delete link points at the actions page with no query string and is marked
                // only by rel deltemplate and its class.
                writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx\" rel=\"deltemplate\" class=\"table-action-deletelink\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    </tr>\r\n                ");
            }
            // The dummy template row keeps the edit and delete links but leaves the language cell
            // empty. With six blank cells, that still adds up to twelve.
            writer.Write("\r\n                    <tr class=\"dummy\">\r\n                        <td><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/document-template.png\" width=\"16\" height=\"16\" /></td>\r\n                        <td axis=\"templateid\" class=\"dummy lock\"></td>\r\n                        <td axis=\"name\"></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                    <td></td>\r\n                        <td><a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        <td class=\"lock\"></td>\r\n                        <td><a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx\" rel=\"deltemplate\" class=\"table-action-deletelink\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    </tr>\r\n            </tbody>\r\n        </table>\r\n    </div>\r\n\r\n    ");
            writer.Write("\r\n\r\n");
        }
    }
}
