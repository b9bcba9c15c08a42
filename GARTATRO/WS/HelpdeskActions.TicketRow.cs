/*
 * Builds the HTML table row for one ticket in a ticket list, from a DataRow of ticket data and a
 * list of column keys. BuildTicketRow opens the row with the ticket's id and last-update stamp,
 * adds a leading cell with a checkbox and, for agents, a flag icon, then walks the column keys in
 * order and appends one cell per key. A key is either a custom field, read from the ticket's own
 * custom field values, or a FilterType that picks a built-in cell such as subject, agent, SLA or
 * notes. Many cells pull extra data from cached controllers and helper methods of HelpdeskActions.
 * DeadlineImage gives the deadline icon shared by the subject and detail cells, and a trailing
 * full-width cell closes the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Models;
using System.Globalization;
using System.Web;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Returns the whole row as one string, from "&lt;tr" to "&lt;/tr&gt;". The column keys set
        /// both which cells appear and their order. customFields is the set of custom fields that
        /// may be shown as columns, keyed by field id. useDescription lets the detail cell use the
        /// row's own "description" column instead of fetching it again.
        /// </summary>
        internal static string BuildTicketRow(DataRow row, List<string> columns, Dictionary<int, HDCustomField> customFields, bool useDescription)
        {
            // All cells are appended to this one builder in column order, so the cell order
            // matches the order of the column keys.
            var html = new StringBuilder();

            // If the "updated" cast fails, for example when the column holds DBNull, the value
            // stays at DateTime.MinValue. The date cells then format that value unless they check
            // the raw column first.
            var lastUpdated = default(DateTime);

            try
            {
                // A failed cast is swallowed by the empty catch, so a missing or null update time
                // never stops the row from being built.
                lastUpdated = (DateTime)row["updated"];
            }
            catch
            {

            }

            // This works like lastUpdated: DateTime.MinValue is kept when "dateadded" can't be
            // cast to a DateTime.
            var dateAdded = default(DateTime);

            try
            {
                dateAdded = (DateTime)row["dateadded"];
            }
            catch
            {

            }

            // The ticket's custom field values are fetched once here and shared by every
            // custom-field column in the loop. The ticket id is parsed from the row's text, so a
            // non-numeric id throws before any HTML is built.
            List<TicketCustomField> ticketFields = GetCustomFields(int.Parse(row["ticketid"].ToString()), false).Value;

            // The row carries its id and its HTML-encoded update time as data attributes for
            // client-side code. A "blue" value of "1" adds the updatedticket class, and the same
            // flag makes the text bold in many cells below.
            html.Append("<tr data-descr=\"\" data-id=\"" + row["ticketid"] + "\" data-lastupdate=\"" + HttpUtility.HtmlEncode(row["updated"]) + "\" class=\"" + (row["blue"].ToString() == "1" ? "updatedticket" : "") + "\">");

            // Non-agents get only the checkbox. For agents the flag image is red when "flagged" is
            // true and grey otherwise, and the same state is written to data-flagged as "1" or
            // "0".
            html.Append("<td valign=\"center\" class=\"fastticketoptionsx\"><div class=\"fastticketoptions\" align=\"center\"><input align=\"center\" type=\"checkbox\" class=\"checkticket\" data-id=\"" + row["ticketid"] + "\"/>"
                + (User.Current().IsAgent() ? "<img class=\"ticketflag\" data-id=\"" + row["ticketid"] + "\" data-flagged=\"" + ((bool)row["flagged"] ? "1" : "0") + "\" alt=\"\" src=\"" + General.PathPrefix() + "images/" + ((bool)row["flagged"] ? "red" : "grey") + "flag10.png\" width=\"10\" height=\"10\"/>" : "") + "</div></td>"); // the flag Tickets.js toggles

            // Each key is one character followed by digits. A first character of '2' marks a
            // custom field, and the digits are its field id, so "215" means field 15. Any other
            // first character makes the digits a FilterType value.
            foreach (string filter in columns)
            {
                // This only tests the first character, so an empty key string would throw here.
                if (filter[0] == '2')
                {
                    TicketCustomField field = null;
                    // The id is everything after the prefix character. A key whose remainder is
                    // not numeric throws a FormatException.
                    int fieldid = int.Parse(filter.Substring(1));

                    // When the field is not in customFields, no cell at all is added for this key,
                    // so the row has fewer cells than there are keys.
                    if (customFields.ContainsKey(fieldid))
                    {
                        html.Append("<td>");

                        field = null;

                        try
                        {
                            // First throws when the ticket has no value for this field. The catch
                            // leaves field null, and the cell is written empty.
                            field = ticketFields.First(f => f.FieldId == fieldid);
                        }
                        catch
                        {

                        }

                        // Values that are "" or "empty" count as unset, and the cell gets only its
                        // opening and closing tags.
                        if (field != null && field.Value != "" && field.Value != "empty")
                        {
                            // The colour swatch is drawn only when both colours differ from white
                            // and Color is not "empty". Its file name is Color2 without the '#',
                            // so "#ff8800" loads images/dynamic/ff8800.png.
                            if (field.Color != "#ffffff" && field.Color2 != "#ffffff" && field.Color != "empty")
                                html.Append("<img alt=\"\" src=\"" + General.PathPrefix() + "images/dynamic/" + field.Color2.Replace("#", "") + ".png\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;");

                            // Type 6 values are written as a link that opens in a new window, with
                            // the value used as href, title and text, each HTML-encoded.
                            if (field.Type == 6)
                                html.Append("<a href=\"" + HttpUtility.HtmlEncode(field.Value) + "\" title=\"" + HttpUtility.HtmlEncode(field.Value) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(field.Value) + "</a>");
                            else
                            {
                                DateTime dateparse;
                                // Type 11 values are shown with the user's date-time format and
                                // type 2 values with the user's date format. If TryParse fails,
                                // control falls through to the last branch and the raw value is
                                // shown encoded.
                                if (field.Type == 11 && DateTime.TryParse(field.Value, out dateparse))
                                {
                                    html.Append(HttpUtility.HtmlEncode(dateparse.ToString(User.Current().DateTimeFormat)));
                                }
                                else if (field.Type == 2 && DateTime.TryParse(field.Value, out dateparse))
                                {
                                    html.Append(HttpUtility.HtmlEncode(dateparse.ToString(User.Current().DateFormat)));
                                }
                                else if (field.Type == 3)
                                {
                                    // Type 3 values are shown as a translated "yes" when the value
                                    // is "1", and "no" for anything else.
                                    html.Append(Tr.Do(field.Value == "1" ? "yes" : "no", Tr.TranslationEncoding.Html));
                                }
                                else
                                {
                                    html.Append(HttpUtility.HtmlEncode(field.Value));
                                }
                            }

                            // This check runs after the value has been written, so a type 7 value
                            // such as "12.50" is followed by a space and the current culture's
                            // currency symbol.
                            if(field.Type == 7)
                            {
                                html.Append(" " + HttpUtility.HtmlEncode(CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol));
                            }
                        }
                        html.Append("</td>");
                    }
                }

                else
                {
                    IEnumerable<KeyValuePair<int, Agent>> agentt = null;

                    // An empty "agentid" (DBNull prints as "") is treated as 0, which means the
                    // ticket has no agent and no agent lookup is done.
                    int agID = int.Parse(row["agentid"].ToString() == "" ? "0" : row["agentid"].ToString());
                    Agent agent = null;
                    if (agID != 0)
                    {
                        // The agent is matched by AgentID in the cloned cache, not by dictionary
                        // key. When nothing matches, FirstOrDefault returns a default pair whose
                        // Value is null, so agent stays null.
                        agentt = GARTATRO.Controllers.AgentController.GetClonedCachedAgents().Where(a => a.Value.AgentID == agID);

                        KeyValuePair<int, Agent> agen = agentt.FirstOrDefault();
                        agent = agen.Value;
                    }

                    // This dictionary of running web sessions is read here but used only by the
                    // agent image cell, to choose the online or offline dot.
                    Dictionary<string, WebUser> curSessions = (Dictionary<string, WebUser>)HttpContext.Current.Application["runningSessions"];

                    // An empty "fromuserid" becomes 0, and no client is looked up for it.
                    int clID = int.Parse(row["fromuserid"].ToString() == "" ? "0" : row["fromuserid"].ToString());
                    // The agent and client lookups sit inside the loop, so they run once for every
                    // non-custom column key, not once per row.
                    Client curClient = clID == 0 ? null : GARTATRO.Controllers.ClientController.GetCachedClient(clID);
                    // On a cache miss for a real client id, the client is reloaded into the cache
                    // and then read again. curClient can still be null after this if the reload
                    // finds nothing.
                    if (curClient == null && clID > 0)
                    {
                        GARTATRO.Controllers.ClientController.UpdateClient(clID);
                        curClient = GARTATRO.Controllers.ClientController.GetCachedClient(clID);
                    }
                    // An unknown number still casts to FilterType without error and ends up in the
                    // default case, which writes an empty cell.
                    FilterType filtertype = (FilterType)int.Parse(filter.Substring(1));

                    switch (filtertype)
                    {
                        case FilterType.TicketDetails:

                            // This is the wide cell with the title line and the description under
                            // it.
                            html.Append("<td valign=\"center\" class=\"ticketContentBlock\">");

                            // This hidden span holds fixed text inside the cell and is not filled
                            // from the row.
                            html.Append("<span style=\"display: none;\">STARRED PLACEHOLDER</span>");

                            // There is no space before style, so a bold title gives
                            // "ticketTitle"style=… in the tag.
                            html.Append("<p class=\"ticketTitle\"" + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + ">");

                            // The deadline icon comes first, then "#" and the ticket id, then the
                            // subject link. The same order is used in the Subject column.
                            html.Append(DeadlineImage(row));
                            html.Append("<span class=\"ticknr\">#" + row["ticketid"] + "</span>");
                            // subject2, when not empty, is used as the link text as it stands.
                            // Otherwise the HTML-encoded subject is used. The title attribute
                            // always holds the encoded subject.
                            html.Append("<a href=\"" + General.PathPrefix() + "helpdesk/Ticket.aspx?tid=" + row["ticketid"] + "\" class=\"subject\" title=\"" + HttpUtility.HtmlEncode(row["subject"]) + "\">" + (row["subject2"].ToString() == "" ? HttpUtility.HtmlEncode(row["subject"]) : row["subject2"]) + "</a>");

                            html.Append("</p>");

                            // When useDescription is false or the row's description is empty, the
                            // description is fetched by ticket id. The row's own description is
                            // inserted without encoding.
                            html.Append("<div class=\"ticketdescription\">" + (useDescription && row["description"].ToString() != "" ? row["description"].ToString() : GetTicketDescription(int.Parse(row["ticketid"].ToString()), false)) + "</div>");

                            html.Append("</td>");

                            break;
                        case FilterType.Agent:

                            html.Append("<td valign=\"center\" class=\"ticketassignment\">");

                            // With no assigned agent, a "Pick up" button appears only when the
                            // current user holds AssignToSelf and GetTicketAccess returns
                            // AgentAccess for this ticket. In every other case the cell gets a
                            // non-breaking space.
                            if (agent == null)
                            {

                                TicketAccessType TTAB = GARTATRO.Controllers.TicketController.GetTicketAccess((int)row["ticketid"], null, null);
                                if (User.Current().IsInRole(Permission.AssignToSelf) && TTAB == TicketAccessType.AgentAccess)
                                {
                                    html.Append("<a href=\"#\" class=\"selfassign btn\" data-id=\"" + row["ticketid"] + "\" title=\"" + Tr.Do("Agent", Tr.TranslationEncoding.Html) + "\"><img align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix() + "images/user--arrow.png\" width=\"16\" height=\"16\"/>&nbsp;" + Tr.Do("Pick up", Tr.TranslationEncoding.Html) + "</a>");
                                }
                                else
                                {
                                    html.Append("&nbsp;");
                                }
                             }
                            else if (User.Current().AgentID.ToString() == row["agentid"].ToString())
                            {
                                html.Append("<span" + (row["blue"].ToString() == "1" ? " style=\"font-weight: bold;\"" : "") + " title=\"" + Tr.Do("Agent", Tr.TranslationEncoding.Html) + "\">" + Tr.Do("Assigned to me", Tr.TranslationEncoding.Html) + "</span>");
                            }
                            else
                            {
                                // Other agents are shown as a link to the agent's client record,
                                // labelled with the row's "agentname".
                                html.Append(MakeClientLink(agent.Client.ClientID, row["blue"].ToString() == "1", row["agentname"].ToString()));
                            }
                            html.Append("</td>");
                            break;
                        case FilterType.AgentImage:
                            html.Append("<td align=\"center\">");
                            // With no agent the cell stays empty.
                            if (agent != null)
                            {
                                // The thumbnail URL identifies the agent by username, domain,
                                // client id and name, plus a version part from
                                // GetUserImageVersion. The status dot is red when the agent is
                                // inactive. Otherwise it is green when any running session has
                                // this AgentID and grey when none does.
                                html.Append("<div align=\"center\" style=\"position: relative; height: 36px; width:36px;\" " + (agent == null ? "" : "class=\"tooltip\" title=\"" + HttpUtility.HtmlEncode(agent.Client.Name) + "\"") + "><img alt=\"\" class=\"avatar\" src=\"" + General.PathPrefix() + "Thumbnail.aspx?user=" + HttpUtility.UrlEncode(agent.Client.Username) + "&domain=" + HttpUtility.UrlEncode(agent.Client.Userdomain) + "&uid=" + agent.Client.ClientID + "&name=" + HttpUtility.UrlEncode(agent.Client.Name) + "&size=36" +
                                    GetUserImageVersion(agent.Client.ClientID.ToString(), agent.Client.Userdomain, agent.Client.Username)

                                    + "\" width=\"36\" height=\"36\"/><img class=\"agentstatusicon\" title=\"" + (!agent.Active ? Tr.Do("Disabled", Tr.TranslationEncoding.Html) : (curSessions.Values.Any(w => w.AgentID == agID) ? Tr.Do("Online", Tr.TranslationEncoding.Html) : Tr.Do("Offline", Tr.TranslationEncoding.Html))) + "\" src=\"" + General.PathPrefix() + "images/dot_" + (!agent.Active ? "red" : (curSessions.Values.Any(w => w.AgentID == agID) ? "green" : "grey")) + ".png\" width=\"10\" height=\"10\"></span></div>");
                            }
                            html.Append("</td>");
                            break;
                        case FilterType.UserImage:

                            // Clients without a domain or username get a thumbnail keyed by their
                            // name. Others are keyed by username and domain. With no client the td
                            // gets only its alignment attribute, and the next line closes both the
                            // tag and the cell.
                            html.Append("<td align=\"center\" " + (curClient != null ? ("style=\"position: relative;\" " + (curClient == null ? "" : "class=\"tooltip\" title=\"" + HttpUtility.HtmlEncode(curClient.Name) + "\"") + "><img alt=\"\" class=\"avatar\" src=\"" + General.PathPrefix() + "Thumbnail.aspx?" + (string.IsNullOrEmpty(curClient.Userdomain) || string.IsNullOrEmpty(curClient.Username) ? ("user=" + HttpUtility.UrlEncode(curClient.Name) + "&name=" + HttpUtility.UrlEncode(curClient.Name) + "&uid=" + curClient.ClientID + "&size=36" + GetUserImageVersion(curClient.ClientID.ToString(), "", "")) : ("user=" + HttpUtility.UrlEncode(curClient.Username) + "&domain=" + HttpUtility.UrlEncode(curClient.Userdomain) + "&uid=" + curClient.ClientID + "&name=" + HttpUtility.UrlEncode(curClient.Name) + "&size=36" + GetUserImageVersion(curClient.ClientID.ToString(), curClient.Userdomain, curClient.Username))) + "\" width=\"36\" height=\"36\"/") : ("")));

                            html.Append("></td>");
                            break;
                        case FilterType.MetroUsersImage:

                            // The array's first four entries are image URLs for a 2x2 tile, and an
                            // empty string marks an empty slot. Entry 0 is always written.
                            string[] clientids = GetTicketMozaiek(int.Parse(row["ticketid"].ToString()), false, true);
                            html.Append("<td align=\"center\" class=\"ticketMetroImageBlock\">");
                            html.Append("<div class=\"metroimgs tu1\" style=\"width: 40px; height: 40px; margin-top: 2px;\">");
                            // Corner rounding follows the tiles that exist. With only entry 0,
                            // tile 0 gets all four corners rounded. With entries 0 and 1, tile 0
                            // gets both left corners and tile 1 both right corners. With all four,
                            // each tile rounds only its own outer corner.
                            html.Append("<p rel=\"1\" class=\"tu2\" style=\"width: 18px;\"><img style=\"margin: 0px; " + (clientids[3] == "" && clientids[2] == "" && clientids[1] == "" ? "border-radius: 3px;" : "border-top-left-radius: 3px;" + (clientids[3] == "" || clientids[2] == "" || clientids[1] == "" ? "border-bottom-left-radius: 3px;" : "")));
                            html.Append("\" src=\"");
                            html.Append(clientids[0]);
                            html.Append("\" alt=\"\"  hspace=\"6\"/></p>");

                            if (clientids[1] != "")
                            {
                                // Tile 2 gets its bottom-right corner rounded as well only when
                                // tiles 3 and 4 are both empty.
                                html.Append("<p rel=\"2\" class=\"tu3\" style=\"width: 18px;\"><img style=\"margin: 0px; border-top-right-radius: 3px;" + (clientids[3] == "" && clientids[2] == "" ? "border-bottom-right-radius: 3px;" : ""));
                                html.Append("\" src=\"");
                                html.Append(clientids[1]);
                                html.Append("\" alt=\"\"  hspace=\"6\"/></p>");
                            }

                            if (clientids[2] != "")
                            {

                                // The third tile's corner depends on its neighbours. It is
                                // bottom-left when tiles 2 and 4 both exist, and bottom-right when
                                // only tile 2 exists. With no tile 2 it moves up and takes the
                                // top-right corner.
                                html.Append("<p rel=\"3\" class=\"tu2\" style=\"width: 18px;\"><img style=\"margin: 0px; " + (clientids[1] != "" && clientids[3] != "" ? "border-bottom-left-radius: 3px;" : (clientids[1] != "" ? "border-bottom-right-radius: 3px" : "border-top-right-radius: 3px;")));
                                html.Append("\" src=\"");
                                html.Append(clientids[2]);
                                html.Append("\" alt=\"\"  hspace=\"6\"/></p>");
                            }

                            if (clientids[3] != "")
                            {
                                html.Append("<p rel=\"4\" style=\"display:inline-block; width: 18px;\"><img style=\"margin: 0px; border-bottom-right-radius: 3px;\" src=\"");
                                html.Append(clientids[3]);
                                html.Append("\" alt=\"\"  hspace=\"6\"/></p>");
                            }

                            html.Append("<div style=\"clear:both;\"></div></div></td>");
                            break;
                        case FilterType.Assets:

                            // Each asset entry holds an id at [0], a name at [1] and an icon file
                            // at [2].
                            List<string[]> assetsx = GetTicketAssets((int)row["ticketid"], false);
                            html.Append("<td valign=\"center\"><table><tr>");
                            // A single asset gets a fixed 16px list height.
                            html.Append("<td class=\"ticketassets\" style=\"border: none; position: relative;\"><ul class=\"ticketassetslist\"" + (assetsx.Count == 1 ? " style=\"height: 16px;\"" : "") + ">");
                            for (int i = 0; i < assetsx.Count; i++)
                            {
                                // The first list holds at most two assets.
                                if (i == 2)
                                {
                                    break;
                                }
                                html.Append("<li><img align=\"absbottom\" src=\"" + General.PathPrefix() + "images/" + HttpUtility.UrlEncode(assetsx[i][2]) + "\" width=\"16\" height=\"16\">&nbsp;<a class=\"popup\" rel=\"" + assetsx[i][0] + "\" href=\"" + General.PathPrefix() + "Asset.aspx?AssetID=" + assetsx[i][0] + "\" style=\"color: #333333;\">" + HttpUtility.HtmlEncode(assetsx[i][1]) + "</a></li>");
                            }
                            // When there are more than two assets, a dotted marker is added,
                            // followed by a second list that repeats every asset, the first two
                            // included.
                            if (assetsx.Count > 2)
                            {
                                html.Append("</ul><span style=\"margin-left: 20px;margin-top: -8px;float: left;font-size: 12px;height: 12px;\">.........</span><ul class=\"ticketassetslist2\">");
                                for (int i = 0; i < assetsx.Count; i++)
                                {
                                    html.Append("<li><img align=\"absbottom\" src=\"" + General.PathPrefix() + "images/" + HttpUtility.UrlEncode(assetsx[i][2]) + "\" width=\"16\" height=\"16\">&nbsp;<a class=\"popup\" rel=\"" + assetsx[i][0] + "\" href=\"" + General.PathPrefix() + "Asset.aspx?AssetID=" + assetsx[i][0] + "\" style=\"color: #333333;\">" + HttpUtility.HtmlEncode(assetsx[i][1]) + "</a></li>");
                                }
                            }
                            html.Append("</ul></td></tr></table></td>");
                            break;
                        case FilterType.Client:
                            html.Append("<td valign=\"center\">");
                            if (curClient != null)
                                html.Append(MakeClientLink(curClient.ClientID, row["blue"].ToString() == "1", row["clientname"].ToString()));
                            html.Append("</td>");
                            break;
                        case FilterType.DateCreated:
                            // This prints dateAdded as parsed at the top of the method, in the
                            // user's date-time format.
                            html.Append("<td valign=\"center\" " + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + ">" + HttpUtility.HtmlEncode(dateAdded.ToString(User.Current().DateTimeFormat)) + "</td>");
                            break;
                        case FilterType.LastchangedDate:
                            // A DBNull "updated" prints as "", and such tickets get a blank
                            // centred cell instead of a formatted DateTime.MinValue.
                            if (row["updated"].ToString() == "")
                            {
                                html.Append("<td align=\"center\">&nbsp;</td>");
                                break;
                            }
                            html.Append("<td valign=\"center\" " + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + ">" + HttpUtility.HtmlEncode(lastUpdated.ToString(User.Current().DateTimeFormat)) + "</td>");
                            break;
                        case FilterType.DateCreatedShort:
                            // The short form passes the row's own "datetimenow" along with the
                            // date, and that value must be a DateTime or the cast throws.
                            html.Append("<td valign=\"center\" " + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + ">" + General.FormatShortDate(dateAdded, (DateTime)row["datetimenow"]) + "</td>");
                            break;
                        case FilterType.LastchangedDateShort:
                            if (row["updated"].ToString() == "")
                            {
                                html.Append("<td align=\"center\">&nbsp;</td>");
                                break;
                            }
                            html.Append("<td valign=\"center\" " + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + ">" + General.FormatShortDate(lastUpdated, (DateTime)row["datetimenow"]) + "</td>");
                            break;
                        case FilterType.Personal:
                            // The cast needs "ispersonal" to be a non-null bool. Personal tickets
                            // get a faded icon, and others get an empty cell.
                            if ((bool)row["ispersonal"])
                            {
                                html.Append("<td align=\"center\" title=\"" + Strings.UCaseFirst(Tr.Do("personal", Tr.TranslationEncoding.Html)) + "\"><img style=\"opacity: 0.45;\" alt=\"\" src=\"" + General.PathPrefix() + "images/imessage-16.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td>");
                            }
                            else
                                html.Append("<td align=\"center\"></td>");
                            break;
                        case FilterType.Priority:
                            // The priority style is looked up from the priority id as text, and
                            // the priority name comes from the cached priority with the same id as
                            // an int.
                            html.Append("<td class=\"tooltip\" valign=\"center\"><div class=\"ticketpriority\" style=\"" + HttpUtility.HtmlEncode(GetPriorityStyle(row["priority"].ToString())) + "\">" + HttpUtility.HtmlEncode(PriorityController.GetCachedPriority((int)row["priority"]).GetNameTranslation()) + "</div></td>");
                            break;
                        case FilterType.SLA:
                                bool haveexpirationdate = true;
                                TimeSpan timeremaining = new TimeSpan();
                                int sign = 1;
                                string sladatecolor = "";

                                try
                                {
                                    // "slatime" is stored as an offset from 1900-01-01 00:00. For
                                    // example, 1900-01-02 05:10 gives 1d 5h 10m, and 1899-12-31
                                    // 22:00 gives minus two hours.
                                    if (row["slatime"] != DBNull.Value)
                                    {
                                        timeremaining = (DateTime)row["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
                                        // sign turns the negative parts into positive numbers for
                                        // display. The minus is printed separately as "- ".
                                        sign = timeremaining.Ticks >= 0 ? 1 : -1;
                                        // The text is red when the time has run out (sign -1) or
                                        // when under 31 minutes are left, for example 0d 0h 20m.
                                        // Anything with a whole day or hour left, such as 1d 5h
                                        // 10m, is black. The && terms bind before the ||.
                                        sladatecolor = timeremaining.Days * sign == 0 && timeremaining.Hours * sign == 0 && timeremaining.Minutes * sign < 31 || sign == -1 ? "#ff0000" : "#000000";
                                    }
                                    else
                                    {
                                        haveexpirationdate = false;
                                    }
                                }

                                catch
                                {
                                    // If the cast or the subtraction throws, the ticket is treated
                                    // as having no SLA expiry.
                                    haveexpirationdate = false;
                                }

                                string slatd = "";

                                // Tickets whose state id is "1" and that have an SLA name get
                                // their SLA markup from GetTicketSLAHtml. That call casts
                                // "updated" directly, so it needs a real DateTime there.
                                if (row["ticketstateid"].ToString() == "1" && row["slaname"].ToString() != "")
                                {
                                    slatd += GetTicketSLAHtml((int)row["ticketid"], (DateTime)row["updated"]);
                                }

                                // Tickets in any other state that have both an expiry and an SLA
                                // name get the remaining-time text built here. The icon depends on
                                // "slatype". The -2h example prints "- 0d 2h 0m" in red.
                                if (slatd == "" && row["ticketstateid"].ToString() != "1" && haveexpirationdate && row["slaname"].ToString() != "")
                                {
                                    slatd += "<span  style=\"white-space: nowrap;\">" +
                                        "<img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\" src=\"" + General.PathPrefix() + "images/" + (!bool.Parse(row["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain") + ".png\"/>" +
                                        "<span class=\"sladate\" style=\"" + (row["blue"].ToString() == "1" ? "font-weight: bold;" : "") + "margin-right: 2px; color: " + sladatecolor + ";\">" + (sign < 0 ? "- " : "") + timeremaining.Days * sign + "d " + timeremaining.Hours * sign + "h " + timeremaining.Minutes * sign + "m</span>" +
                                        "</span>";
                                }

                                // The div is always written, and it stays empty when neither
                                // branch produced SLA markup.
                                html.Append("<td valign=\"center\"><div class=\"allticketssla\">" + slatd + "</div></td>");
                            break;
                        case FilterType.Source:
                            // A ticket source without an icon uses blank.png. The translated
                            // source name is looked up twice, once for the alt text and once for
                            // the label.
                            html.Append("<td valign=\"center\" " + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + "><img align=\"absbottom\" width=\"16\" height=\"16\" src=\"" + General.PathPrefix() + "helpdesk/icons/" + (row["srcicon"].ToString() == "" ? "blank.png" : HttpUtility.UrlEncode(row["srcicon"].ToString())) + "\" alt=\"" + HttpUtility.HtmlEncode(HDSourceController.GetCachedSource((int)row["sourceid"]).GetNameTranslation()) + "\"/>&nbsp;<span>" + HttpUtility.HtmlEncode(HDSourceController.GetCachedSource((int)row["sourceid"]).GetNameTranslation()) + "</span></td>");
                            break;
                        case FilterType.State:
                            // The state's style and translated name both come from caches keyed by
                            // the state id as text.
                            html.Append("<td valign=\"center\"><span class=\"ticketstate\" style=\"" + HttpUtility.HtmlEncode(GetStateStyle(row["ticketstateid"].ToString())) + "\">" + HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketState, TranslationAttribute.Name, row["ticketstateid"].ToString())) + "</span></td>");
                            break;
                        case FilterType.Team:
                            // The team's colour and name are read from the cache by team id, and
                            // only the name is HTML-encoded.
                            html.Append("<td valign=\"center\" " + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + "><div><div class=\"ticketteamname\" style=\"color: " + CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Color, row["teamid"].ToString()) + ";\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/group.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;" + HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.Name, row["teamid"].ToString())) + "</div></div></td>");
                            break;
                        case FilterType.Type:
                            html.Append("<td valign=\"center\" " + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + "><div><div class=\"tickettype\" style=\"padding-bottom:2px;\"><img alt=\"\" align=\"absbottom\" src=\"" + General.PathPrefix() + "helpdesk/icons/" + HttpUtility.UrlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Icon, row["tickettypeid"].ToString())) + "\" width=\"16\" height=\"16\"/>&nbsp;<span class=\"firstspan\">" + HttpUtility.HtmlEncode(CacheController.GetItemFromCache(CacheItem.TicketType, TranslationAttribute.Name, row["tickettypeid"].ToString())) + "</span></div></div></td>");
                            break;
                        case FilterType.FollowUp:
                            // The text turns red only when the ticket is flagged and "fld" is
                            // negative. Both casts run for every row, so "flagged" and "fld" must
                            // be non-null.
                            html.Append("<td valign=\"center\"><div class=\"followuptd\" style=\"margin-top: 1px; font-weight: bold; color: " + ((bool)row["flagged"] && (int)row["fld"] < 0 ? "#ff0000" : "#000000") + ";\">");
                            if ((bool)row["flagged"])
                            {
                                html.Append("<img align=\"absbottom\" src=\"" + General.PathPrefix() + "images/flag_" + row["flagcolor"] + ".png\" alt=\"\" width=\"16\" height=\"16\"/>&nbsp;");
                                // Blue flags show only the icon. Other colours add "today" when
                                // fld is 0, or else fld followed by "days", so fld -3 gives "-3
                                // days" in red.
                                if (row["flagcolor"].ToString() != "blue")
                                    html.Append(" " + (row["fld"].ToString() == "0" ? Tr.Do("today", Tr.TranslationEncoding.Html) : row["fld"] + " " + Tr.Do("days", Tr.TranslationEncoding.Html)));
                            }
                            html.Append("</div></td>");
                            break;
                        case FilterType.CCusers:

                            // CC users are laid out like the asset list: the first two go in the
                            // first list, and when there are more than two, a second list repeats
                            // them all.
                            List<Client> ccusers = GetTicketCCusers((int)row["ticketid"]);
                            html.Append("<td valign=\"center\"><table><tr>");
                            html.Append("<td class=\"ticketassets\" style=\"border: none; position: relative;\"><ul class=\"ticketassetslist\"" + (ccusers.Count == 1 ? " style=\"height: 16px;\"" : "") + ">");
                            for (int i = 0; i < ccusers.Count; i++)
                            {
                                if (i == 2)
                                {
                                    break;
                                }
                                html.Append("<li><img alt=\"\" width=\"16\" height=\"16\" class=\"avatar\" align=\"absbottom\" src=\"" + General.PathPrefix() + "thumbnail.aspx?user=");
                                // Users with a username and domain get a thumbnail keyed by them,
                                // with '#' and ':' removed from the username. Others are keyed by
                                // their name with the same characters removed, plus their client
                                // id.
                                if (ccusers[i].Username != "" && ccusers[i].Userdomain != "")
                                {
                                    html.Append(HttpUtility.UrlEncode(ccusers[i].Username.Replace("#", "").Replace(":", "")) + "&domain=" + HttpUtility.UrlEncode(ccusers[i].Userdomain) + "&size=16&name=" + HttpUtility.UrlEncode(ccusers[i].Name) + GetUserImageVersion(ccusers[i].ClientID.ToString(), ccusers[i].Userdomain, ccusers[i].Username));
                                }
                                else
                                {
                                    html.Append(HttpUtility.UrlEncode(ccusers[i].Name.Replace("#", "").Replace(":", "")) + "&size=16&uid=" + ccusers[i].ClientID + "&name=" + HttpUtility.UrlEncode(ccusers[i].Name) + "&domain=" + GetUserImageVersion(ccusers[i].ClientID.ToString(), "", ""));
                                }
                                html.Append("\"/>");
                                // The empty label leaves the link text to MakeClientLink, based on
                                // the client id alone.
                                html.Append("&nbsp;" + MakeClientLink((int)ccusers[i].ClientID, false, ""));
                                html.Append("</li>");
                            }

                            if (ccusers.Count > 2)
                            {
                                html.Append("</ul><span style=\"margin-left: 20px;margin-top: -8px;float: left;font-size: 12px;height: 12px;\">.........</span><ul class=\"ticketassetslist2\">");
                                for (int i = 0; i < ccusers.Count; i++)
                                {
                                    html.Append("<li><img alt=\"\" width=\"16\" height=\"16\" class=\"avatar\" align=\"absbottom\" src=\"" + General.PathPrefix() + "thumbnail.aspx?user=");

                                    if (ccusers[i].Username != "" && ccusers[i].Userdomain != "")
                                    {
                                        html.Append(HttpUtility.UrlEncode(ccusers[i].Username.Replace("#", "").Replace(":", "")) + "&domain=" + HttpUtility.UrlEncode(ccusers[i].Userdomain) + "&size=16&name=" + HttpUtility.UrlEncode(ccusers[i].Name) + GetUserImageVersion(ccusers[i].ClientID.ToString(), ccusers[i].Userdomain, ccusers[i].Username));
                                    }
                                    else
                                    {
                                        html.Append(HttpUtility.UrlEncode(ccusers[i].Name.Replace("#", "").Replace(":", "")) + "&size=16&uid=" + ccusers[i].ClientID + "&name=" + HttpUtility.UrlEncode(ccusers[i].Name) + "&domain=" + GetUserImageVersion(ccusers[i].ClientID.ToString(), "", ""));
                                    }
                                    html.Append("\"/>");
                                    html.Append("&nbsp;" + MakeClientLink((int)ccusers[i].ClientID, false, ""));
                                    html.Append("</li>");
                                }
                            }
                            html.Append("</ul></td></tr></table></td>");
                            break;
                        case FilterType.LastEditor:
                            html.Append("<td valign=\"center\">");
                            // The last editor is taken from "userid_hist", which must be a
                            // non-null int for the cast.
                            html.Append(MakeClientLink((int)row["userid_hist"], row["blue"].ToString() == "1", ""));
                            html.Append("</td>");
                            break;
                        case FilterType.Notes:

                            // The counts are keyed by note kind. Key 1 feeds the "Public notes"
                            // cell and key 2 the "Internal notes" cell. A missing key counts the
                            // same as zero.
                            Dictionary<int, int> ticketnotecounts = GetTicketNotesCount((int)row["ticketid"], false);
                            html.Append("<td valign=\"center\">");
                            // When both counts are zero or missing, the cell is closed here with
                            // only a space, and the else branch is skipped.
                            if ((!ticketnotecounts.ContainsKey(1) || ticketnotecounts[1] == 0) && (!ticketnotecounts.ContainsKey(2) || ticketnotecounts[2] == 0))
                            {
                                html.Append("&nbsp;</td>");
                            }
                            else
                            {

                                // With only public notes the grey balloon is used, and with only
                                // internal notes the yellow one. When both are present, a wider
                                // mixed balloon shows the two counts side by side.
                                if (!ticketnotecounts.ContainsKey(2) || ticketnotecounts[2] == 0)
                                {
                                    html.Append("<div style=\"background-image: url('" + General.PathPrefix() + "images/balloon_grey.png'); width: 30px; height: 20px; cursor: pointer;\"><table style=\"width: 30px;\"><tr>");
                                    html.Append("<td title=\"Public notes\" class=\"publicamount\" valign=\"center\"><center>" + (!ticketnotecounts.ContainsKey(1) ? "&#47;" : ticketnotecounts[1].ToString()) + "</center></td>");
                                }
                                else if (!ticketnotecounts.ContainsKey(1) || ticketnotecounts[1] == 0)
                                {
                                    html.Append("<div style=\"background-image: url('" + General.PathPrefix() + "images/balloon_yellow.png'); width: 30px; height: 20px; cursor: pointer;\"><table style=\"width: 30px;\"><tr>");
                                    html.Append("<td title=\"Internal notes\" class=\"internalamount\" valign=\"center\"><center>" + (!ticketnotecounts.ContainsKey(2) ? "&#47;" : ticketnotecounts[2].ToString()) + "</center></td>");
                                }
                                else
                                {
                                    html.Append("<div style=\"background-image: url('" + General.PathPrefix() + "images/balloon_mixed.png'); width: 52px; height: 20px; cursor: pointer;\"><table style=\"width: 52px;\"><tr>");
                                    html.Append("<td title=\"Public notes\" class=\"publicamount\" valign=\"center\" ><center>" + (!ticketnotecounts.ContainsKey(1) ? "&#47;" : ticketnotecounts[1].ToString()) + "</center></td>");
                                    html.Append("<td title=\"Internal notes\" class=\"internalamount\" valign=\"center\"><center>" + (!ticketnotecounts.ContainsKey(2) ? "&#47;" : ticketnotecounts[2].ToString()) + "</center></td>");

                                }

                                // All three balloon variants share this closing markup, which ends
                                // the table, the balloon div and the cell.
                                html.Append("</tr></table></div></td>");
                            }
                            break;
                        case FilterType.Subject:
                            // This cell matches the title line of the TicketDetails cell, but
                            // without the description.
                            html.Append("<td valign=\"center\" style=\"padding-top:4px;\">");

                            html.Append("<p class=\"ticketTitle\"" + (row["blue"].ToString() == "1" ? "style=\"font-weight: bold;\"" : "") + ">");

                            html.Append(DeadlineImage(row));
                            html.Append("<span class=\"ticknr\">#" + row["ticketid"] + "</span>");
                            html.Append("<a href=\"" + General.PathPrefix() + "helpdesk/Ticket.aspx?tid=" + row["ticketid"] + "\" class=\"subject\" title=\"" + HttpUtility.HtmlEncode(row["subject"]) + "\">" + (row["subject2"].ToString() == "" ? HttpUtility.HtmlEncode(row["subject"]) : row["subject2"]) + "</a>");

                            html.Append("</p>");

                            html.Append("</td>");
                            break;
                        default:
                            // A FilterType with no case here still gets an empty cell, which keeps
                            // the cell count in line with the column keys.
                            html.Append("<td valign=\"center\">&nbsp;</td>");
                            break;
                    }
                }

            }

            // The last cell takes the remaining width, so the columns before it keep their natural
            // size.
            html.Append("<td style=\"width: 100%;\">&nbsp;</td>");

            return html.ToString() + "</tr>";
        }

        /// <summary>
        /// The image of the deadline that a ticket's row carries (deadline, datenow), where deadlines are used, as Ticket.Load picks it for its page.
        /// </summary>
        static string DeadlineImage(DataRow row)
        {
            // The "usedeadlines" setting is read from the first row of the application-wide
            // "hdsetup" table on every call. A deadline that is DBNull or not a DateTime gives no
            // icon.
            if (!bool.Parse(((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["usedeadlines"].ToString()) || !(row["deadline"] is DateTime))
                return "";
            string image;
            // Ticket.DeadlineImage returns an icon file name for the deadline compared with the
            // row's "datenow". An exception from it, or from the "datenow" cast, is turned into an
            // empty string.
            try { image = Ticket.DeadlineImage((DateTime)row["deadline"], (DateTime)row["datenow"]); }
            catch { return ""; } // no deadlines, as Ticket.Load
            // The icon name is URL-path-encoded into the helpdesk icon folder. The tooltip shows
            // the deadline in the user's date format with hours and minutes, and a trailing &nbsp;
            // spaces it from the ticket number.
            return "<img class=\"ticketdeadline\" alt=\"\" align=\"absbottom\" width=\"16\" height=\"16\" src=\"" + General.PathPrefix() + "helpdesk/icons/" + HttpUtility.UrlPathEncode(image) +
                "\" title=\"" + Tr.Do("Deadline", Tr.TranslationEncoding.Html) + ": " + ((DateTime)row["deadline"]).ToString(User.Current().DateFormat + " HH:mm") + "\"/>&nbsp;";
        }
    }
}
