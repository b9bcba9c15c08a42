/*
 * Renders the new-ticket form as raw HTML, writing literal markup and translated labels straight
 * to an HtmlTextWriter. The choices come from collections held on the page's master: ticket types,
 * priorities, sources and helpdesk settings. InitialTicketType, the asset table and the foruser
 * table decide which rows are visible, which option is preselected and which hidden fields are
 * prefilled. Some rows are left out entirely by role checks, while others are rendered but hidden
 * with display:none, so their inputs still exist and are still posted. The form posts multipart
 * data to the helpdesk actions handler with action savenewticket. Each section runs in its own try
 * block that logs a distinct label and rethrows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace ASP
{
    public partial class helpdesk_newticket_aspx : global::helpdesk_NewTicket, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the whole form in one pass, top to bottom, so the output order is the document
        /// order. Every branch only decides whether a fragment or a style is written; nothing is
        /// buffered or reordered. Any exception inside a try block is logged with that block's
        /// label ("Error 7" to "Error 11") and then rethrown with throw;, which keeps the original
        /// stack trace, so the label in the log shows which section failed.
        /// </summary>
        private void __RenderContent2(HtmlTextWriter writer, Control parameterContainer)
        {
            // enctype multipart/form-data is required because the form may contain the fileupload
            // input further down; without it, the browser would not send file contents to the
            // savenewticket action.
            writer.Write("\r\n    <form id=\"newticketfrm\" name=\"newticketfrm\" class=\"frmConfigPopup\" action=\"");
            writer.Write(General.PathPrefix());
            writer.Write("helpdesk/HelpdeskActions.aspx?action=savenewticket\" method=\"post\" enctype=\"multipart/form-data\">\r\n        <div id=\"newticketdiv\">\r\n        <table cellpadding=\"0\" cellspacing=\"0\" class=\"newtickettable\">\r\n            <tbody>\r\n                <tr>\r\n                    <td valign=\"top\">\r\n                        <table cellpadding=\"4\" cellspacing=\"1\">\r\n                            <tr>\r\n                                <td valign=\"top\" style=\"width: 47px\"><label for=\"tsubject\">");
            // Tr.Do with Html encoding returns the translated label already encoded for HTML, so
            // it is written without another HtmlEncode call.
            writer.Write(Tr.Do("Subject", Tr.TranslationEncoding.Html));
            writer.Write(":</label></td>\r\n                                <td><input type=\"text\" id=\"tsubject\" name=\"tsubject\" maxlength=\"500\" class=\"required\" style=\"width: 400px;\"/></td>\r\n                                <td></td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td valign=\"top\" style=\"width: 47px\"><label for=\"ttype\">");
            writer.Write(Tr.Do("Type", Tr.TranslationEncoding.Html));
            writer.Write(":</label></td>\r\n                                <td>\r\n                                    <select id=\"ttype\" name=\"ttype\" class=\"selectp\">\r\n                                        ");

            try
            {
                // Iterates the master's filteredtickettypes in the dictionary's own order, so the
                // option order in the select follows that collection. The cast to
                // helpdesk_helpdesk throws if the page's master is of another type, and that
                // exception is logged as "Error 7".
                foreach (TicketType ticketType in ((global::helpdesk_helpdesk)Master).filteredtickettypes.Values)
                {
                    // Disabled types never appear in the list, not even for agents.
                    if (ticketType.Enabled)
                    {
                        // A type is listed when it has no replacement (ReplacementID 0), when it
                        // names itself as its replacement, or when the current user is an agent.
                        // For example, a type with TicketTypeID 5 and ReplacementID 7 is hidden
                        // from non-agents but still shown to agents.
                        if (ticketType.ReplacementID == 0 || ticketType.TicketTypeID == ticketType.ReplacementID || GARTATRO.User.Current().IsAgent())
                        {
                            writer.Write("\r\n                                                <option value=\"");
                            // The option value is the numeric TicketTypeID; this is the ttype
                            // value that the form posts.
                            writer.Write(HttpUtility.HtmlEncode((object)ticketType.TicketTypeID));
                            writer.Write("\" data-content=\"<img width='16' height='16' align='absbottom' src='");
                            // The icon path is built with ResolveUrl("~/") plus the type's Icon
                            // file name, so it points under the helpdesk/icons folder of the
                            // application root.
                            writer.Write(ResolveUrl("~/") + "helpdesk/icons/" + ticketType.Icon);
                            writer.Write("'>  ");
                            // The markup carried in data-content is itself HTML placed inside an
                            // attribute. The name is therefore encoded twice: once so it stays
                            // text inside that markup, and once so that markup survives as an
                            // attribute value. The visible option text below is encoded only once.
                            writer.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(ticketType.GetNameTranslation(GARTATRO.User.Current().Lang))));
                            writer.Write("\" ");
                            // Preselects the option matching InitialTicketType. If the initial
                            // type was filtered out above, no option carries selected and the
                            // browser falls back to the first listed option.
                            if (InitialTicketType.TicketTypeID == ticketType.TicketTypeID)
                            {
                                writer.Write("selected=\"selected\"");
                            }
                            writer.Write(">");
                            writer.Write(HttpUtility.HtmlEncode(ticketType.GetNameTranslation(GARTATRO.User.Current().Lang)));
                            writer.Write("</option>\r\n                                            ");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 7");
                throw;
            }

            // The hidden "Required" cell keeps this row's column layout aligned with the other
            // rows while showing nothing.
            writer.Write("\r\n                                    </select>\r\n                                </td>\r\n                                <td></td>\r\n                                <td style=\"visibility: hidden; color: white;\">");
            writer.Write(Tr.Do("Required", Tr.TranslationEncoding.Html));
            writer.Write("</td>\r\n                            </tr>\r\n                            <tr id=\"setinitialpriority\" ");
            // The priority row is hidden unless the initial type allows setting an initial
            // priority or the user is an agent. Even when hidden, the select is still rendered, so
            // tpriority is still posted with the default priority selected below.
            if (!InitialTicketType.Initialpriority && !GARTATRO.User.Current().IsAgent())
            {
                writer.Write("style=\"display: none;\"");
            }
            writer.Write(">\r\n                                <td valign=\"top\" style=\"width: 47px\"><label for=\"tpriority\">");
            writer.Write(Tr.Do("Priority", Tr.TranslationEncoding.Html));
            writer.Write(":</label></td>\r\n                                <td>\r\n                                    <select id=\"tpriority\" name=\"tpriority\" class=\"selectp\">\r\n                                        ");

            try
            {
                // Unlike ticket types, every priority in the master's collection is listed, with
                // no enabled or role filter.
                foreach (Priority priority in ((global::helpdesk_helpdesk)Master).priorities.Values)
                {
                    writer.Write("\r\n                                            <option value=\"");
                    writer.Write(HttpUtility.HtmlEncode((object)priority.PriorityID));
                    writer.Write("\" ");
                    // The setting is unboxed with a direct (int) cast, which only succeeds if the
                    // stored object is an int. A string or long value throws InvalidCastException,
                    // which is logged as "Error 8". Exactly one option gets selected when the
                    // default matches one PriorityID.
                    if ((int)((global::helpdesk_helpdesk)Master).hdSettings["defaultpriority"] == priority.PriorityID)
                    {
                        writer.Write("selected=\"selected\"");
                    }
                    writer.Write(" data-content=\"<span style='color: ");
                    // The colour and the name are both double-encoded for the same reason as the
                    // ticket type names: they end up as HTML inside the data-content attribute.
                    writer.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(priority.Color)));
                    writer.Write(";'>");
                    writer.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(priority.GetNameTranslation(GARTATRO.User.Current().Lang))));
                    writer.Write("</span>\" >");
                    writer.Write(HttpUtility.HtmlEncode(priority.GetNameTranslation(GARTATRO.User.Current().Lang)));
                    writer.Write("</option>\r\n                                        ");
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 8");
                throw;
            }

            // customfields starts empty; the form posts whatever it holds at submit time.
            writer.Write("\r\n                                    </select>\r\n                                </td>\r\n                            </tr>\r\n                            <input type=\"hidden\" id=\"customfields\" name=\"customfields\" value=\"\"/>\r\n");

            try
            {
                HttpServerUtility server = Server;
                // Server.Execute runs the actions handler with action getcustfields for the
                // initial type and ticketid 0, within this same request. Its output is written to
                // the current response, not through writer.
                server.Execute(ResolveUrl("~/") + "helpdesk/HelpdeskActions.aspx?action=getcustfields&typeid=" + InitialTicketType.TicketTypeID + "&ticketid=" + 0);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 9");
                throw;
            }

            writer.Write("\r\n                        </table>\r\n                    </td>\r\n                    <td valign=\"top\" id=\"extraticketoptions\">\r\n                        <table cellpadding=\"4\" cellspacing=\"1\">\r\n                            ");

            try
            {
                // && binds tighter than ||, so this reads as Extraticketoptions == 1 ||
                // (Extraticketoptions == 2 && agent). Value 1 shows the extra rows to everyone,
                // value 2 only to agents, and any other value hides them. For example, a non-agent
                // with value 2 gets false, and each row below that tests it is written with
                // display:none.
                bool showExtraOptions = InitialTicketType.Extraticketoptions == 1 || InitialTicketType.Extraticketoptions == 2 && GARTATRO.User.Current().IsAgent();

                if (GARTATRO.User.Current().IsAgent())
                {
                    // The assignment row exists only for agents holding at least one assign
                    // permission. An agent holding only AssignOtherAgents gets the "Select agent"
                    // button but no "Set self" button.
                    if (GARTATRO.User.Current().IsInRole(Permission.AssignOtherAgents) || GARTATRO.User.Current().IsInRole(Permission.AssignToSelf))
                    {
                        writer.Write("\r\n                                        <tr style=\"");
                        if (!showExtraOptions)
                        {
                            writer.Write("display: none;");
                        }
                        writer.Write("\">\r\n                                            <td valign=\"top\"><label for=\"agentassign\">");
                        writer.Write(Tr.Do("Assign to agent", Tr.TranslationEncoding.Html));
                        // agentassign starts at 0; with no agent chosen, the form posts 0 for it.
                        writer.Write(":</label></td>\r\n                                            <td>\r\n                                                <input type=\"hidden\" id=\"agentassign\" name=\"agentassign\" value=\"0\"/>\r\n                                                <div id=\"agentselecteddiv\"></div>\r\n                                                <div id=\"agentselectdiv\">\r\n                                                    <a id=\"selectagent\" class=\"btn\" href=\"#\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("images/agent.png\" align=\"absbottom\"/>&nbsp;");
                        writer.Write(Tr.Do("Select agent", Tr.TranslationEncoding.Html));
                        writer.Write("</a>&nbsp;\r\n                                                    ");
                        if (GARTATRO.User.Current().IsInRole(Permission.AssignToSelf))
                        {
                            writer.Write("\r\n                                                        <a id=\"assigntoself\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" src=\"");
                            writer.Write(General.PathPrefix());
                            writer.Write("images/user--arrow.png\" align=\"absbottom\"/>&nbsp;");
                            writer.Write(Tr.Do("Set self", Tr.TranslationEncoding.Html));
                            writer.Write("</a>\r\n                                                    ");
                        }
                        writer.Write("\r\n                                                </div>\r\n                                            </td>\r\n                                        </tr>\r\n                                    ");
                    }

                    // The subscriber row is written only for agents who hold AlterSubscribers. It
                    // is still subject to showExtraOptions for its visibility.
                    if (GARTATRO.User.Current().IsAgent() && GARTATRO.User.Current().IsInRole(Permission.AlterSubscribers))
                    {
                        writer.Write("\r\n                                        <tr style=\"");
                        if (!showExtraOptions)
                        {
                            writer.Write("display: none;");
                        }
                        writer.Write("\">\r\n                                            <td valign=\"top\"><label for=\"addsubscriber\">");
                        writer.Write(Tr.Do("Add subscribers", Tr.TranslationEncoding.Html));
                        writer.Write(":</label></td>\r\n                                            <td>\r\n                                                <a href=\"#\" id=\"selectsubscriber\" class=\"btn\"><img width=\"16\" height=\"16\" alt=\"\" align=\"absmiddle\" src=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("images/layer--plus.png\">&nbsp;");
                        writer.Write(Tr.Do("Subscriber", Tr.TranslationEncoding.Html));
                        writer.Write("</a>\r\n                                                <ul id=\"selectedsubscribers\" style=\"margin: 0px; list-style: none; padding: 0px;\"></ul>\r\n                                            </td>\r\n                                        </tr>\r\n");
                    }
                }

                // The assets row is rendered for every user; only its visibility depends on
                // showExtraOptions.
                writer.Write("\r\n                            \r\n                            <tr style=\"");
                if (!showExtraOptions)
                {
                    writer.Write("display: none;");
                }
                writer.Write("\">\r\n                                <td valign=\"top\"><label>");
                writer.Write(Tr.Do("Assets concerning", Tr.TranslationEncoding.Html));
                writer.Write(":</label></td>\r\n                                <td>\r\n                                    <a href=\"#\" id=\"selectconcerning\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/block--plus.png\">&nbsp;");
                writer.Write(Tr.Do("Asset", Tr.TranslationEncoding.Html));
                writer.Write("</a>\r\n                                    <ul style=\"width: 100%; margin: 0px; list-style: none; padding: 0px; margin-top: 2px;\" id=\"selectedclientassets\">\r\n                                        ");
                // Only the first row of the asset table is used. When it has a row, that asset is
                // prelisted here, and the same AssetID is put into the hidden assetsconcerning
                // field near the end of the form.
                if (asset.Rows.Count > 0)
                {
                    writer.Write("\r\n                                            <li data-assetid=\"");
                    writer.Write(asset.Rows[0]["AssetID"]);
                    writer.Write("\"><a class=\"delclientasset\" href=\"#\">x</a>&nbsp;<span><img alt=\"\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/");
                    // The icon file name is URL-encoded because it becomes part of the src path.
                    writer.Write(HttpUtility.UrlEncode(asset.Rows[0]["AssetTypeIcon10"].ToString()));
                    writer.Write("\" width=\"10\" height=\"10\" />");
                    // A non-empty domain is written in front of the name with a backslash. For
                    // example, Domain "LAB" and AssetName "PC01" display as LAB\PC01, while an
                    // empty domain displays just PC01.
                    writer.Write(HttpUtility.HtmlEncode(asset.Rows[0]["Domain"].ToString() == "" ? "" : asset.Rows[0]["Domain"].ToString() + "\\"));
                    writer.Write(HttpUtility.HtmlEncode(asset.Rows[0]["AssetName"]));
                    writer.Write("</span></li>\r\n                                        ");
                }
                writer.Write("\r\n                                    </ul>\r\n                                </td>\r\n                            </tr>\r\n\r\n                            ");

                // The "User concerning" row is written for agents, or for anyone when the first
                // row of the application-level hdsetup table has allowselectotheruser set. That
                // column is unboxed with (bool), so it must hold a boolean value.
                if (GARTATRO.User.Current().IsAgent() || (bool)((DataTable)Application["hdsetup"]).Rows[0]["allowselectotheruser"])
                {
                    writer.Write("\r\n                                <tr style=\"");
                    if (!showExtraOptions)
                    {
                        writer.Write("display: none;");
                    }
                    writer.Write("\">\r\n                                    <td valign=\"top\"><label>");
                    writer.Write(Tr.Do("User concerning", Tr.TranslationEncoding.Html));
                    writer.Write(":</label></td>\r\n                                    <td>\r\n                                        <table><tbody><tr><td>\r\n                                            ");

                    // When foruser has a row, that user is shown as the one the ticket concerns.
                    // Otherwise the current user is shown. In both cases the hidden
                    // clientconcerning field near the end carries the matching id.
                    if (foruser.Rows.Count > 0)
                    {
                        DataRow userRow = foruser.Rows[0];
                        // A full user link is written only when the viewer has
                        // AccessAssetManagement, the row has both a domain and a username, and the
                        // pair is not username "Unauthenticated" with domain "..". In every other
                        // case the plain span with the help-desk user id is written instead.
                        if (GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement)
                            && userRow["userdomain"].ToString() != ""
                            && userRow["username"].ToString() != ""
                            && !(userRow["username"].ToString() == "Unauthenticated" && userRow["userdomain"].ToString() == ".."))
                        {
                            // The rel value joins a "u" prefix, the domain and the username with
                            // "||". Each part is HTML-encoded for the attribute, while the href
                            // query values are URL-encoded separately.
                            writer.Write("\r\n                                                   <a class=\"popup\" rel=\"u||");
                            writer.Write(HttpUtility.HtmlEncode(userRow["userdomain"]));
                            writer.Write("||");
                            writer.Write(HttpUtility.HtmlEncode(userRow["username"]));
                            writer.Write("\" href=\"/user.aspx?username=");
                            writer.Write(HttpUtility.UrlEncode(userRow["username"].ToString()));
                            writer.Write("&userdomain=");
                            writer.Write(HttpUtility.UrlEncode(userRow["userdomain"].ToString()));
                            writer.Write("\" style=\"font-weight: bold;\">");
                            writer.Write(HttpUtility.HtmlEncode(userRow["name"]));
                            writer.Write("</a> \r\n                                                ");
                        }
                        else
                        {
                            // The fallback span identifies the user by userid under the "hdu"
                            // prefix instead of by domain and username.
                            writer.Write("\r\n                                                        <span class=\"popup clientname\" rel=\"hdu||");
                            writer.Write(HttpUtility.HtmlEncode(userRow["userid"]));
                            writer.Write("\" href=\"#\">");
                            writer.Write(HttpUtility.HtmlEncode(userRow["name"]));
                            writer.Write("</span>  \r\n                                                ");
                        }
                    }
                    else
                    {
                        GARTATRO.WebUser currentUser = GARTATRO.User.Current();
                        // This is the same rule as above, applied to the current user, except that
                        // the non-empty domain and username checks are not repeated.
                        if (currentUser.IsInRole(Permission.AccessAssetManagement)
                            && !(currentUser.UserName == "Unauthenticated" && currentUser.UserDomain == ".."))
                        {
                            writer.Write("\r\n                                                   <a class=\"popup\" rel=\"u||");
                            writer.Write(HttpUtility.HtmlEncode(currentUser.UserDomain));
                            writer.Write("||");
                            writer.Write(HttpUtility.HtmlEncode(currentUser.UserName));
                            writer.Write("\" href=\"/user.aspx?username=");
                            writer.Write(HttpUtility.UrlEncode(currentUser.UserName));
                            writer.Write("&userdomain=");
                            writer.Write(HttpUtility.UrlEncode(currentUser.UserDomain));
                            writer.Write("\" style=\"font-weight: bold;\">");
                            writer.Write(HttpUtility.HtmlEncode(currentUser.Displayname));
                            writer.Write("</a> \r\n                                                ");
                        }
                        else
                        {
                            // Looks up the current user's userid in htblusers by username and
                            // domain, using a parameterized query. The result is converted with
                            // ToString before being written.
                            string userId = ((object)DB.ExecuteScalar("SELECT userid FROM htblusers WHERE username = @p1 AND userdomain = @p2",
                                new IDbDataParameter[]
                                {
                                    DB.NewDBParameter("@p1", currentUser.UserName),
                                    DB.NewDBParameter("@p2", currentUser.UserDomain)
                                })).ToString();
                            writer.Write("\r\n                                                    <span class=\"popup clientname\" rel=\"hdu||");
                            writer.Write(userId);
                            writer.Write("\" href=\"#\">");
                            writer.Write(HttpUtility.HtmlEncode(currentUser.Displayname));
                            writer.Write("</span>  \r\n                                                ");
                        }
                    }

                    // The "Change user" link targets the selectclient action. The second button,
                    // "Set self", has an empty href.
                    writer.Write("\r\n                                        </td></tr></tbody></table>\r\n                                        <a href=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("helpdesk\\helpdeskactions.aspx?action=selectclient\" id=\"selectclient\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/user.png\">&nbsp;");
                    writer.Write(Tr.Do("Change user", Tr.TranslationEncoding.Html));
                    writer.Write("</a>\r\n                                        <a href=\"\" id=\"selectclient2\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/user--arrow.png\">&nbsp;");
                    writer.Write(Tr.Do("Set self", Tr.TranslationEncoding.Html));
                    writer.Write("</a>\r\n                                    </td>\r\n                                </tr>\r\n                            ");
                }

                writer.Write("\r\n                            <tr id=\"sourceRow\" style=\"");
                if (!showExtraOptions)
                {
                    writer.Write("display: none;");
                }
                writer.Write("\">\r\n                                <td valign=\"top\"><label>");
                writer.Write(Tr.Do("Source", Tr.TranslationEncoding.Html));
                writer.Write(":</label></td>\r\n                                <td>\r\n                                    <select id=\"sourceselect\" name=\"sourceselect\" style=\"width: 282px\" class=\"selectp\">\r\n                                        ");
                // This loop sits inside the "Error 10" block, so a failure while listing sources
                // is logged under that label.
                foreach (HDSource source in ((global::helpdesk_helpdesk)Master).hdsource.Values)
                {
                    // Sources with SourceID 2 or 3 are never offered here; every other source in
                    // the master's collection is listed.
                    if (source.SourceID != 2 && source.SourceID != 3)
                    {
                        writer.Write("\r\n                                            <option value=\"");
                        // SourceID is written without HTML encoding because it is rendered from a
                        // numeric id.
                        writer.Write(source.SourceID);
                        writer.Write("\" data-content=\"<img src='");
                        writer.Write(General.PathPrefix());
                        writer.Write("helpdesk/icons/");
                        writer.Write(HttpUtility.UrlEncode(source.Icon));
                        writer.Write("' align='absbottom' width='16' height='16'/>&nbsp;");
                        // This double encoding follows the same pattern as the ticket type names.
                        // The translation here is requested with null instead of the user's
                        // language.
                        writer.Write(HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(source.GetNameTranslation(null))));
                        writer.Write("\">");
                        writer.Write(HttpUtility.HtmlEncode(source.GetNameTranslation(null)));
                        writer.Write("</option>\r\n                                        ");
                    }
                }
                writer.Write("\r\n                                    </select>\r\n                                </td>\r\n                            </tr>\r\n                            ");

                // The "Agent initiated" checkbox, and the "Set personal" checkbox inside it, are
                // written only for agents. An unchecked checkbox is not posted at all, so only a
                // checked one appears in the form data.
                if (GARTATRO.User.Current().IsAgent())
                {
                    writer.Write("\r\n                                <tr id=\"agentinitiated\" style=\"");
                    if (!showExtraOptions)
                    {
                        writer.Write("display: none;");
                    }
                    writer.Write("\">\r\n                                    <td valign=\"top\"><label for=\"agentinit\">");
                    writer.Write(Tr.Do("Agent initiated", Tr.TranslationEncoding.Html));
                    writer.Write(":</label></td>\r\n                                    <td><input type=\"checkbox\" id=\"agentinit\" name=\"agentinit\"/>&nbsp;<img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" title=\"");
                    writer.Write(HttpUtility.HtmlEncode(Tr.Do("If selected, the user concerning will be mailed the initial ticket description", Tr.TranslationEncoding.Html)));
                    writer.Write(".\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/help.png\"/></td>\r\n                                </tr>\r\n");

                    // "Set personal" additionally requires the SetPersonal permission, on top of
                    // being an agent.
                    if (GARTATRO.User.Current().IsInRole(Permission.SetPersonal))
                    {
                        writer.Write("\r\n                                    <tr style=\"");
                        if (!showExtraOptions)
                        {
                            writer.Write("display: none;");
                        }
                        writer.Write("\">\r\n                                        <td valign=\"top\"><label for=\"setpersonal\">");
                        writer.Write(Tr.Do("Set personal", Tr.TranslationEncoding.Html));
                        writer.Write(":</label></td>\r\n                                        <td><input type=\"checkbox\" id=\"setpersonal\" name=\"setpersonal\"/>&nbsp;<img alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\" title=\"");
                        writer.Write(HttpUtility.HtmlEncode(Tr.Do("If selected, users will be able to see agent's names in E-mails", Tr.TranslationEncoding.Html)));
                        writer.Write(".\" src=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("images/help.png\"/></td>\r\n                                    </tr>\r\n");
                    }
                }

                writer.Write("\r\n                            <tr id=\"addccclientrow\" style=\"");
                // The CC row is hidden only when the type does not allow CC users and the user is
                // either a non-agent or the type has Extraticketoptions 3. For example, an agent
                // with Extraticketoptions 1 and Addccusers false still sees it, while a non-agent
                // with the same type does not.
                if (!InitialTicketType.Addccusers && (!GARTATRO.User.Current().IsAgent() || InitialTicketType.Extraticketoptions == 3))
                {
                    writer.Write("display: none;");
                }
                writer.Write("\">\r\n                                <td valign=\"top\"><label for=\"addccclient\">");
                writer.Write(Tr.Do("Add CC user", Tr.TranslationEncoding.Html));
                writer.Write(":</label></td>\r\n                                <td>\r\n                                    <a href=\"#\" id=\"selectccclient\" class=\"btn\"><img width=\"16\" height=\"16\" style=\"padding-top:0px\" align=\"absmiddle\" src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/users--plus.png\">&nbsp;");
                writer.Write(Tr.Do("CC User", Tr.TranslationEncoding.Html));
                writer.Write("</a>\r\n                                    <ul id=\"selectedccclients\" style=\"margin: 0px; list-style: none; padding: 0px;\"></ul>\r\n                                </td>\r\n                            </tr>");
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 10");
                throw;
            }

            writer.Write("\r\n                        </table>\r\n                    </td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        </div>\r\n        ");

            try
            {
                writer.Write("\r\n        <div id=\"savebtnreplace\" style=\"");
                // Initialdescription decides which send layout shows. With value 3, the top save
                // button is visible and both the description line and the description table are
                // hidden. With any other value, the reverse is true, so exactly one of the two
                // layouts is visible.
                if (InitialTicketType.Initialdescription != 3)
                {
                    writer.Write("display: none;");
                }
                writer.Write(" float: left; margin-left: 870px;\">\r\n            <a href=\"#\" id=\"savenewticket\" style=\"\" class=\"knop ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\"><span><img align=\"absbottom\" src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/mail.png\" style=\"margin-right: 2px;\" width=\"16\" height=\"16\"/>");
                writer.Write(Tr.Do("Send", Tr.TranslationEncoding.Html));
                writer.Write("</span></a>\r\n            <br class=\"clear\"/>\r\n        </div>\r\n        <br/>\r\n        <div id=\"descriptionline\" style=\" box-shadow: 1px 1px 1px rgb(233, 233, 233);margin: 15px 44px 0px 24px;border-bottom: #E1E1E1 1px solid;");
                if (InitialTicketType.Initialdescription == 3)
                {
                    writer.Write("display: none;");
                }
                writer.Write("\"></div>\r\n        <br class=\"clear\"/>\r\n        \r\n        <table id=\"descriptiontable\" cellpadding=\"0\" cellspacing=\"0\" class=\"newtickettable\" style=\"border-spacing: 0px; float: left; margin-bottom: 15px; ");
                if (InitialTicketType.Initialdescription == 3)
                {
                    writer.Write("display: none;");
                }
                writer.Write("\">\r\n            <tbody>\r\n                <tr>\r\n                    <td><textarea id=\"tdescription\" name=\"tdescription\" style=\"width: 919px; height: 455px;\" ");
                // Only Initialdescription 1 adds class="required" to the description textarea.
                if (InitialTicketType.Initialdescription == 1)
                {
                    writer.Write("class=\"required\"");
                }
                // inlineattachments and templateattachments both start at 0; the form posts
                // whatever they hold at submit time.
                writer.Write("></textarea></td>\r\n                </tr>\r\n                <tr>\r\n                    <td>\r\n                        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\r\n                        <input type=\"hidden\" id=\"templateattachments\" name=\"templateattachments\" value=\"0\"/>");

                // The setting is turned into a string and parsed with bool.Parse, which accepts
                // only "True" or "False", ignoring case and surrounding whitespace. Any other text
                // throws FormatException, which is logged as "Error 11". When false, no file input
                // is rendered and the form sends no files.
                if (bool.Parse(((global::helpdesk_helpdesk)Master).hdSettings["allowattachments"].ToString()))
                {
                    writer.Write("\r\n                                        <div style=\"display: inline-block;height:0px;\">\r\n                                            <a id=\"ButtonBrowseOverlap\" title=\"");
                    writer.Write(Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", Tr.TranslationEncoding.Html));
                    writer.Write(".\" class=\"btn\" style=\"z-index: 2;margin-left:20px;\"><img alt=\"\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
                    writer.Write(Tr.Do("Add attachment", Tr.TranslationEncoding.Html));
                    writer.Write("</a>\r\n                                            <input type=\"file\" id=\"fileupload\" name=\"fileupload\" multiple=\"multiple\" style=\"display: none;\"/>\r\n                                        </div>");
                }

                writer.Write("\r\n                    </td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        <div id=\"savebtn\" style=\"float: left; clear: both;\">\r\n            <a href=\"#\" id=\"savenewticket2\" class=\"knop ui-button ui-widget ui-state-default ui-corner-all ui-button-text-only\"><span><img align=\"absbottom\" src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/mail.png\" style=\"margin-right: 2px;\" width=\"16\" height=\"16\"/>");
                writer.Write(Tr.Do("Send", Tr.TranslationEncoding.Html));
                // ccclients and subscribers start empty. assetsconcerning gets a value attribute
                // only when an asset row exists; otherwise it posts an empty string.
                writer.Write("</span></a>\r\n        </div>\r\n        <input type=\"hidden\" id=\"ccclients\" name=\"ccclients\" value=\"\"/>\r\n        <input type=\"hidden\" id=\"subscribers\" name=\"subscribers\" value=\"\"/>\r\n        <input type=\"hidden\" id=\"assetsconcerning\" name=\"assetsconcerning\" ");
                if (asset.Rows.Count > 0)
                {
                    writer.Write("value=\"");
                    writer.Write(HttpUtility.HtmlEncode(asset.Rows[0]["AssetID"]));
                    writer.Write("\"");
                }
                writer.Write(" />\r\n        <input type=\"hidden\" id=\"clientconcerning\" name=\"clientconcerning\" value=\"");
                // Posts either the foruser row's userid or the current user's UserID, matching
                // whichever user is displayed in the "User concerning" row. This value is written
                // without HTML encoding.
                writer.Write(foruser.Rows.Count > 0 ? foruser.Rows[0]["userid"] : (object)GARTATRO.User.Current().UserID);
                writer.Write("\"/>\r\n        <input type=\"hidden\" id=\"usercomputer\" name=\"usercomputer\" value=\"");
                // The computer name from the master and the current user's IP are posted as hidden
                // fields, HTML-encoded for the attribute.
                writer.Write(HttpUtility.HtmlEncode(((global::helpdesk_helpdesk)Master).usercomputer));
                writer.Write("\"/>\r\n        <input type=\"hidden\" id=\"userip\" name=\"userip\" value=\"");
                writer.Write(HttpUtility.HtmlEncode(GARTATRO.User.Current().IP));
                // The progress block starts hidden at 0% and is only markup here; nothing in this
                // method updates it.
                writer.Write("\"/>\r\n        <div id=\"progress\" style=\"display: none;\">\r\n            <div class=\"pleasewait\">");
                writer.Write(Tr.Do("Please wait", Tr.TranslationEncoding.Html));
                writer.Write(" ...</div>\r\n            <div class=\"barbg\"></div>         \r\n            <div class=\"bar\"></div>\r\n            <div class=\"percent\">0%</div >\r\n        </div>\r\n    \r\n        <div id=\"status\"></div>\r\n        ");
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Error 11");
                throw;
            }

            writer.Write("\r\n    </form>\r\n");
        }
    }
}
