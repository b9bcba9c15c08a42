using System;
using System.Data;
using System.Web;
using System.Web.UI;

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScope]
    public partial class configuration_helpdeskemail_default_aspx : global::configuration_HelpdeskSetup_Default, IHttpHandler
    {
        private void __RenderContent2(HtmlTextWriter writer, Control parameterContainer)
        {
            writer.Write("\r\n\r\n    <div class=\"configbartop\">E-mail account</div>\r\n    \r\n    <table style=\"margin-left: -3px; ");
            if (DsEmailAccounts.Rows.Count <= 1)
            {
                writer.Write("display: none;");
            }
            writer.Write("\" id=\"changedefaultemailaccount\">\r\n        <tr>\r\n            <td><label>Default E-mail account:</label></td>\r\n            <td>\r\n                <select id=\"defaultemailaccount\" name=\"defaultemailaccount\" class=\"stylish\">\r\n                    ");
            foreach (DataRow account in DsEmailAccounts.Rows)
            {
                writer.Write("\r\n                        <option value=\"");
                writer.Write(HttpUtility.HtmlEncode(account["accountid"]));
                writer.Write("\" ");
                if (GARTATRO.Utils.FixDbNull<bool>(account["default"]))
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">");
                writer.Write(HttpUtility.HtmlEncode(account["displayname"]));
                writer.Write("</option>\r\n                    ");
            }
            writer.Write("\r\n                </select>\r\n            </td>\r\n            <td>\r\n                <img class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 217630, 1196, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addemailaccount\" rel=\"emailaccounts\" class=\"btn AddForm\" title=\"Add E-mail account\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add E-mail account</a>\r\n    <a href=\"#\" id=\"testemailsettings\" class=\"btn\" style=\"width: 45px; display:none; margin-left: 10px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 218826, 715, true);
            foreach (DataRow account in DsEmailAccounts.Rows)
            {
                writer.Write("\r\n                <tr>\r\n                    <td><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/globe-green.png\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"dummy lock\" axis=\"accountid\">");
                writer.Write(HttpUtility.HtmlEncode(account["accountid"]));
                writer.Write("</td>\r\n                    <td axis=\"displayname\">");
                writer.Write(HttpUtility.HtmlEncode(account["displayname"]));
                writer.Write("</td>\r\n                    <td class=\"lock\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"lock\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"lock\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\"/></td>\r\n                    <td class=\"lock emailaccountsTablePasswordHash\" style=\"text-align: center\">");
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
            writer.Write("\r\n            <tr class=\"dummy\">\r\n                <td class=\"lock\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 219541, 519, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteemailaccount\" rel=\"deleteemailaccount\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 220060, 260, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/warning.gif\">\r\n        Do not use these E-mail accounts for other purposes.\r\n    </span>\r\n    \r\n    ");

            writer.Write("\r\n    <div class=\"configbar\">E-mail settings</div>\r\n\r\n    <div class=\"hdemailsettings\">\r\n        <table style=\"margin-left: -3px; ");
            if (scanservers.Rows.Count < 2)
            {
                writer.Write("display: none;");
            }
            base.WriteUTF8ResourceString(writer, 220320, 264, true);
            foreach (DataRow server in scanservers.Rows)
            {
                writer.Write("\r\n                            <option value=\"");
                writer.Write(HttpUtility.HtmlEncode(server["Servername"]));
                writer.Write("\" ");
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
            base.WriteUTF8ResourceString(writer, 220584, 403, true);
            writer.Write(ConvertChecked(DsSetup["disablenoteemails"].ToString()));
            writer.Write("/></label>\r\n                </td>\r\n                <td>\r\n                    <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 220987, 599, true);
            writer.Write(HttpUtility.HtmlEncode(DsSetup["timeout"]));
            writer.Write("\"/>&nbsp;seconds</label>\r\n                </td>\r\n                <td>\r\n                    <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 221586, 452, true);
            writer.Write(HttpUtility.HtmlEncode(DsSetup["emailprefix"]));
            writer.Write("\"/></label>\r\n                </td>\r\n                <td>\r\n                    <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 222038, 484, true);

            writer.Write("\r\n    <div class=\"configbar\">Incoming mail</div>\r\n\r\n    <div class=\"hdemailsettings\">\r\n        <label>When the ID in the subject is not recognized:</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1Indicates whether E-mails with an unrecognized ticket ID in their subject are to be discarded or be used to create a new ticket.<br/>Current subject format is: [[");
            writer.Write(HttpUtility.HtmlEncode(DsSetup["emailprefix"]));
            writer.Write(" Ticket #1]]\"/>\r\n        <br/>\r\n        <table style=\"margin-left: 15px;\">\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"rejectunknownid1\" value=\"1\" name=\"rejectunknownid\" type=\"radio\" ");
            if (bool.Parse(DsSetup["rejectunknownid"].ToString()))
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"rejectunknownid1\">Reject E-mail</label></td>\r\n            </tr>\r\n            <tr>\r\n                <td><input style=\"margin: 0px;\" id=\"rejectunknownid0\" value=\"0\" name=\"rejectunknownid\" type=\"radio\" ");
            if (!bool.Parse(DsSetup["rejectunknownid"].ToString()))
            {
                writer.Write("checked=\"checked\"");
            }
            base.WriteUTF8ResourceString(writer, 222522, 307, true);
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 222829, 541, true);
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
            if (DsSetup["addnewclient"].ToString() != "3")
            {
                writer.Write("display: none;");
            }
            writer.Write("\" id=\"accepteddomains\" name=\"accepteddomains\">");
            writer.Write(HttpUtility.HtmlEncode(DsSetup["accepteddomains"]));
            writer.Write("</textarea>\r\n        <div id=\"cannotaddclientdiv\" style=\"");
            if (DsSetup["addnewclient"].ToString() == "1")
            {
                writer.Write("display: none;");
            }
            writer.Write("\">\r\n            <table style=\"margin-left: 17px;\">\r\n                <tr>\r\n                    <td><input id=\"cannotaddclient\" name=\"cannotaddclient\" value=\"3\" type=\"checkbox\" ");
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

            int filterIndex = 0;
            writer.Write("\r\n        <label>Ignored subject filters (regular expressions):</label>\r\n        <img align=\"absbottom\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All E-mails which subject matches one of these regular expressions will be ignored.\"/>\r\n        <br/>\r\n        <table id=\"filters1\">\r\n            ");
            while (filterIndex < DsFilters.Rows.Count && DsFilters.Rows[filterIndex]["type"].ToString() == "1")
            {
                writer.Write("\r\n                        <tr data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filterid"]));
                writer.Write("\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filter"]));
                writer.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                base.WriteUTF8ResourceString(writer, 223370, 322, true);
                filterIndex++;
            }
            writer.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"1\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 223692, 297, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All attachments in E-mails which match one of these regular expressions will not be saved to the web server.\"/>\r\n        <br/>\r\n        <table id=\"filters2\">\r\n            ");
            while (filterIndex < DsFilters.Rows.Count && DsFilters.Rows[filterIndex]["type"].ToString() == "2")
            {
                writer.Write("\r\n                        <tr data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filterid"]));
                writer.Write("\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filter"]));
                writer.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                base.WriteUTF8ResourceString(writer, 223989, 345, true);
                filterIndex++;
            }
            writer.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"2\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 224334, 294, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/unknown16.png\" width=\"16\" height=\"16\" rel=\"1All E-mails which content matches one of these regular expressions will be ignored.\"/>\r\n        <br/>\r\n        <table id=\"filters3\">\r\n            ");
            while (filterIndex < DsFilters.Rows.Count && DsFilters.Rows[filterIndex]["type"].ToString() == "3")
            {
                writer.Write("\r\n                        <tr data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filterid"]));
                writer.Write("\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filter"]));
                writer.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                base.WriteUTF8ResourceString(writer, 224628, 345, true);
                filterIndex++;
            }
            writer.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"3\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 224973, 291, true);
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 225264, 277, true);
            while (filterIndex < DsFilters.Rows.Count && DsFilters.Rows[filterIndex]["type"].ToString() == "4")
            {
                writer.Write("\r\n                        <tr data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filterid"]));
                writer.Write("\">\r\n                            <td class=\"filterField\"><input style=\"margin-left: 30px; width: 250px;\" type=\"text\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(DsFilters.Rows[filterIndex]["filter"]));
                writer.Write("\" class=\"filter stylish\"></td>\r\n                            <td><a href=\"#\" class=\"delfilter\"><img alt=\"\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                base.WriteUTF8ResourceString(writer, 225541, 345, true);
                filterIndex++;
            }
            writer.Write("\r\n        </table>\r\n        <a class=\"btn addfilter\" data-type=\"4\" style=\"margin-left: 30px; margin-bottom: 15px; margin-top: 7px;\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plusbl.png\" align=\"absbottom\" width=\"10\" height=\"10\" style=\"padding-top: 2px;\"/>&nbsp;Add filter</a>\r\n        <br class=\"clear\"/>\r\n\r\n        <div style=\"margin-left: -3px;\">\r\n            <img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/lightbulb.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> <a href=\"http://msdn.microsoft.com/en-us/library/az24scfc%28v=vs.110%29.aspx\" target=\"_blank\">Info on regular expressions</a>\r\n        </div>\r\n    </div>\r\n\r\n    ");

            writer.Write("\r\n    <div class=\"configbar\">Ticket dispatching</div>\r\n    <a href=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=addrule\" rel=\"tbldispatching\" class=\"btn AddForm\" title=\"Add rule\"><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px;\"/>&nbsp;Add rule</a>\r\n    <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor: help;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 225886, 1138, true);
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
                writer.Write("</td>\r\n                    <td class=\"lock\">\r\n                        <a href=\"#\" class=\"down\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a>\r\n                        <a href=\"#\" class=\"up\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>\r\n                    </td>\r\n                    <td><input type=\"checkbox\" title=\"enabled\" name=\"enabled\" ");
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
            writer.Write("\r\n\r\n                <tr class=\"dummy\">\r\n                    <td><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 227024, 443, true);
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
            base.WriteUTF8ResourceString(writer, 227467, 1039, true);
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
                writer.Write(HttpUtility.HtmlEncode(autoClose["time1"]));
                writer.Write("\" style=\"width: 50px; float: left; margin-left: 5px;\" title=\"time1a\"/><select style=\"width: 60px; float: left; margin-left: 5px;\" title=\"time1b\" class=\"acday1\"><option value=\"0\">hours</option><option value=\"1\" ");
                if (bool.Parse(autoClose["day1"].ToString()))
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">days</option></select></td>\r\n                    <td class=\"lock\"><input type=\"checkbox\" title=\"mail1\" class=\"acmail1\" ");
                if (bool.Parse(autoClose["mail1"].ToString()))
                {
                    writer.Write("checked=\"checked\"");
                }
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
            writer.Write("\r\n\r\n                <tr class=\"dummy\">\r\n                    <td valign=\"top\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 228506, 787, true);
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=deleteautomaticclose\" rel=\"deleteautomaticclose\" class=\"table-action-deletelink\"><img alt=\"\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                </tr>\r\n        </tbody>\r\n    </table>\r\n    <br class=\"clear\" />\r\n\r\n    ");

            base.WriteUTF8ResourceString(writer, 229293, 355, true);
            writer.Write(HttpUtility.HtmlEncode(DsSetup["threshold"]));
            writer.Write("\"/></label>\r\n                </td>\r\n                <td>\r\n                    <img class=\"infoImageBalloon\" style=\"cursor: help; margin-top: -6px;\" src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 229648, 521, true);
            writer.Write(DsSetup["footer"].ToString());
            writer.Write("</div>\r\n        <textarea style=\"display: none;\" id=\"footer\" name=\"footer\" rows=\"5\" cols=\"100\">");
            writer.Write(HttpUtility.HtmlEncode(DsSetup["footer"]));
            base.WriteUTF8ResourceString(writer, 230169, 440, true);
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 230609, 339, true);
            if (DsSetup["footertype"].ToString() == "1")
            {
                writer.Write("checked=\"checked\"");
            }
            writer.Write("/></td>\r\n                <td><label for=\"footertype1\">Global signature only</label></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\"><input type=\"radio\" id=\"footertype3\" name=\"footertype\" value=\"3\" style=\"margin: 0px;\" ");
            if (DsSetup["footertype"].ToString() == "3")
            {
                writer.Write("checked=\"checked\"");
            }
            base.WriteUTF8ResourceString(writer, 230948, 269, true);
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
            base.WriteUTF8ResourceString(writer, 231217, 958, true);
            foreach (DataRow template in DsTemplates.Rows)
            {
                writer.Write("\r\n                    <tr>\r\n                        <td><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/document-template.png\" width=\"16\" height=\"16\" /></td>\r\n                        <td axis=\"templateid\" class=\"dummy lock\">");
                writer.Write(HttpUtility.HtmlEncode(template["templateid"].ToString()));
                writer.Write("</td>\r\n                        <td axis=\"name\">");
                writer.Write(HttpUtility.HtmlEncode(template["name"].ToString()));
                writer.Write("</td>\r\n                        <td class=\"lock\">");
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
                writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=changetemplatetext\" class=\"changetemplate\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        <td class=\"lock\"><a href=\"#\" class=\"altertextlanguages\" data-type=\"emailtemplate\" data-id=\"");
                writer.Write(HttpUtility.HtmlEncode(template["templateid"]));
                writer.Write("\"><img alt=\"lang\" src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                        <td><a href=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("configuration/HelpdeskEmail/HelpdeskEmailActions.aspx\" rel=\"deltemplate\" class=\"table-action-deletelink\"><img src=\"");
                writer.Write(GARTATRO.General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                    </tr>\r\n                ");
            }
            writer.Write("\r\n                    <tr class=\"dummy\">\r\n                        <td><img src=\"");
            writer.Write(GARTATRO.General.PathPrefix());
            base.WriteUTF8ResourceString(writer, 232175, 480, true);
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
