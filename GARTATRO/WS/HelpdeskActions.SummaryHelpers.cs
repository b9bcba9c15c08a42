/*
 * Serves helpdesk ticket requests and builds summary-page data from the current HTTP context and
 * the database. The request handlers read parameters from HttpContext.Current.Request, do their
 * work inside a try block and then write a JsReturnObject as JSON, so failures reach the client as
 * Error plus a message instead of as an exception. The other helpers build lookup tables, date
 * text and CSS for the summary page, and walk required and dependent custom fields recursively.
 * They also assemble avatar thumbnail URLs. Requests share two caches: an application-level
 * dictionary of avatar URL sets guarded by its own lock object, and a MemoryCache of ticket custom
 * fields reached through CacheController.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;
using System.Web;
using System.Web.UI;
using System.Web.Script.Serialization;
using System.Drawing;
using HtmlAgilityPack;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using Lucene.Net.QueryParsers;
using Lucene.Net.Index;
using Lucene.Net.Store;
using Lucene.Net.Documents;
using Lucene.Net.Analysis;
using Lucene.Net.Search;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Util;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        #region CC
        //Add CC client or user
        static void addFromOutside()
        {
            // Adds each comma-separated user id from the cctoadd parameter to ticket id and
            // records one CCClientAdded history entry per id. Empty segments are dropped, so
            // "4,,9" adds two users. Parsing happens in ToList before the loop, so a non-numeric
            // id fails before any row is inserted, and the client gets Error with the parse
            // message. Duplicate ids are not filtered: "4,4" inserts twice and reports 2.
            JsReturnObject obj = new JsReturnObject();
            Page pg = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                int ticketID = int.Parse(context.Request["id"]);
                // The access check runs before cctoadd is parsed or anything is written; when it
                // fails the response is ended, so no relation rows are added.
                if (!TicketController.HasTicketAccess(ticketID))
                    pg.Response.End();
                var ccToAdd = context.Request["cctoadd"].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                foreach (var ccClient in ccToAdd)
                {
                    // Each id is stored with relation type 1, and a history item naming that user
                    // as UserID2 with status 1 is written for it.
                    DB.ExecuteNonQuery("INSERT htblticketuserrelation (userid, ticketid, [type]) VALUES (@p2,@p1,1)", DB.NewDBParameter("@p1", ticketID), DB.NewDBParameter("@p2", ccClient));

                    var historyContent = new Dictionary<Enums.HistoryItem, object> { { Enums.HistoryItem.UserID2, ccClient }, { Enums.HistoryItem.Status, 1 } };
                    HistoryController.InsertHistory(Enums.HistoryType.CCClientAdded, ticketID, historyContent, 0);
                }
                GetTicketCCusers(ticketID, true); // the ticket's cached CC users renewed, as AddCCUsers does
                // When Error stays false, Emsg carries the number of ids processed rather than an
                // error text.
                obj.Emsg = ccToAdd.Count.ToString();
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                obj.Error = true;
                obj.Emsg = ex.Message;
            }

            pg.Response.Write(obj.GetJson());
        }
        #endregion
        //set the note read
        static void SetNoteRead()
        {
            // Clears the note's status only when it is currently 2. The status of one matching
            // history row among the four note-related type ids is read, and if it equals "2",
            // every matching row for that note is set to 0. Any other status leaves the rows
            // untouched. Failures are logged and returned as Error with the message.
            JsReturnObject obj = new JsReturnObject();
            Page pg = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                int noteid = int.Parse(context.Request["nid"]);
                if (DB.ExecuteScalar("SELECT TOP 1 status FROM htblhistory WHERE noteid = @p1 AND (typeid = 11 OR typeid = 30 OR typeid = 13 OR typeid = 12)", DB.NewDBParameter("@p1", noteid)).ToString() == "2")
                {
                    DB.ExecuteNonQuery("UPDATE htblhistory SET status = 0 WHERE noteid = @p1 AND (typeid = 11 OR typeid = 30 OR typeid = 13 OR typeid = 12)", DB.NewDBParameter("@p1", noteid));
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
                obj.Error = true;
                obj.Emsg = ex.Message;
            }

            pg.Response.Write(obj.GetJson());
        }
        

        /// <summary>
        /// Fills fieldValues with one DataTable of selectable values per filter. Custom fields are
        /// keyed by their field id and built-in filters by fixed negative keys. Dictionary.Add
        /// throws on a duplicate key, so the caller must pass a dictionary that holds none of these
        /// ids, and a second call with the same dictionary fails. customfieldHeaders is replaced
        /// with the names of custom fields flagged showinsummary.
        /// </summary>
        public static void LoadTicketSummary(ref Dictionary<int, DataTable> fieldValues, ref DataTable customfieldValues, ref DataTable customfieldHeaders)
        {

            DataTable customFieldValues;
            DataTable fieldheaders = DB.ExecuteDataset("SELECT fieldid, name, type from htblcustomfields", true);
            foreach (DataRow customField in fieldheaders.Rows)
            {
                
                customFieldValues = DB.ExecuteDataset("select fieldid, value from htblcustomfieldvalues WHERE fieldid = @p1", true, DB.NewDBParameter("@p1", customField["fieldid"]));
                // A custom field with zero or one predefined value gets its options from the
                // distinct non-empty values already stored on tickets instead. For example, a
                // free-text field with no value list offers every distinct text entered on
                // tickets.
                if (customFieldValues.Rows.Count < 2)
                {
                    customFieldValues = DB.ExecuteDataset("select fieldid, data as value from htblticketcustomfield WHERE fieldid = @p1 AND data != '' GROUP BY data, fieldid", true, DB.NewDBParameter("@p1", customField["fieldid"]));
                }
                fieldValues.Add(int.Parse(customField["fieldid"].ToString()), customFieldValues);
            }
            // Built-in filter keys: -2 all named agents, -3 named agents that appear as ticket
            // subscribers, -4 teams, -5 priorities, -6 ticket states, -7 assets linked to tickets,
            // -8 sources, -9 ticket types, -13 SLA names used on tickets.
            DataTable agentFilter = DB.ExecuteDataset("select htblusers.userid, name from htblusers inner join htblagents on htblusers.userid = htblagents.userid WHERE name is not null", true);
            fieldValues.Add(-2, agentFilter);

            agentFilter = DB.ExecuteDataset("select DISTINCT htblusers.userid, name from htblusers inner join htblagents on htblusers.userid = htblagents.userid inner join htblticketsubscribers on htblticketsubscribers.agentid = htblagents.agentid WHERE htblusers.name is not null", true);
            fieldValues.Add(-3, agentFilter);

            agentFilter = DB.ExecuteDataset("SELECT teamid, teamname from htblteams", true);
            fieldValues.Add(-4, agentFilter);

            agentFilter = DB.ExecuteDataset("SELECT priority, name from htblpriorities", true);
            fieldValues.Add(-5, agentFilter);

            agentFilter = DB.ExecuteDataset("SELECT ticketstateid, statename from htblticketstates", true);
            fieldValues.Add(-6, agentFilter);

            agentFilter = DB.ExecuteDataset("select tblAssets.AssetID, AssetName from tblAssets inner join htblticketasset on tblAssets.AssetID = htblticketasset.assetid", true);
            fieldValues.Add(-7, agentFilter);

            agentFilter = DB.ExecuteDataset("SELECT sourceid, name from htblsource", true);
            fieldValues.Add(-8, agentFilter);

            agentFilter = DB.ExecuteDataset("SELECT tickettypeid, typename from htbltickettypes", true);
            fieldValues.Add(-9, agentFilter);

            // Unlike the id/name pairs of the other filters, this table has the single column
            // slaname, and it lists only names that occur on at least one ticket.
            agentFilter = DB.ExecuteDataset(" SELECT Distinct(slaname) from htblticket LEFT OUTER JOIN htblsla on htblsla.name = htblticket.slaname  where slaname is not null and slaname != ''", true);
            fieldValues.Add(-13, agentFilter);

            customfieldHeaders = DB.ExecuteDataset("select name from htblcustomfields where showinsummary = 1", true);
        }

        /// <summary>
        /// Formats a date string using the current user's DateFormat as a custom .NET format
        /// string, so a format of dd-MM-yyyy yields day-month-year text. Text that
        /// DateTime.TryParse cannot read, including null or empty input, yields an empty string.
        /// </summary>
        public static string FormatDateTime(string date)
        {
            DateTime datetime;
            if (DateTime.TryParse(date, out datetime))
            {
                return String.Format("{0:"+User.Current().DateFormat+"}", datetime);
            }
            return "";
        }

        //Returns a style for the given state
        public static string GetStateStyle(string ticketstateid, WebUser user = null)
        {
            // State and priority share one style builder; the flag only chooses which cached color
            // list the id is looked up in.
            return GetStyle(ticketstateid, false, user);
        }

        //Returns a style for the given priority
        public static string GetPriorityStyle(string priority, WebUser user = null)
        {
            return GetStyle(priority, true, user);
        }

        //Returns a style for a priority or a state
        private static string GetStyle(string colorGetter, bool priority, WebUser user)
        {

        // Without a user, the live request supplies browser type and user agent. With a user, the
        // stored Browser is used and the user agent stays empty, so the Trident test below can
        // only pass for a live request.
        string userAgent = user == null ? HttpContext.Current.Request.UserAgent : "";
        string browser = user == null ? HttpContext.Current.Request.Browser.Type : user.Browser;
        
        

        // CacheController returns an HTML color string for the given state or priority id, and
        // ColorTranslator.FromHtml turns it into RGB channels.
        string colorhex = priority ? CacheController.GetItemFromCache(Enums.CacheItem.Priority, Enums.TranslationAttribute.Color, colorGetter, user) : CacheController.GetItemFromCache(Enums.CacheItem.TicketState, Enums.TranslationAttribute.Color, colorGetter, user);
                           
            Color c = ColorTranslator.FromHtml(colorhex);
            // Each shade moves a channel toward 255 by a fraction (positive factor, lighter) or
            // away from it (negative factor, darker): value = c + (255 - c) * f. For #FF0000 the
            // gradient start is R 255, G 51, B 76.5, giving #FF334C after truncation. The border
            // has G and B at -25.5, clamped to 0, giving #FF0000, and the outline is #FF4C4C.
            float[] colors = new float[9];

            colors[0] = (((255 - c.R) * 0.2f) + c.R); // linear gradient
            colors[1] = (((255 - c.G) * 0.2f) + c.G); // linear gradient
            colors[2] = (((255 - c.B) * 0.3f) + c.B); // linear gradient

            colors[3] = (((255 - c.R) * -0.1f) + c.R); //border
            colors[4] = (((255 - c.G) * -0.1f) + c.G); //border
            colors[5] = (((255 - c.B) * -0.1f) + c.B); //border

            colors[6] = (((255 - c.R) * 0.3f) + c.R); //outline
            colors[7] = (((255 - c.G) * 0.3f) + c.G); //outline
            colors[8] = (((255 - c.B) * 0.3f) + c.B); //outline

            // Clamping to 0..255 keeps each value within a byte before it is cast to int and
            // written with X2; a negative int would otherwise print as eight hex digits.
            for (int i = 0; i < colors.Length; i++)
            {
                if (colors[i] > 255)
                {
                    colors[i] = 255;
                }
                if (colors[i] < 0)
                {
                    colors[i] = 0;
                }
            }
            // The flat background color comes first, so a fill is present even when the gradient
            // below is not added.
            string style = "background-color: " + colorhex + ";";

         
            // The gradient runs from the lighter shade at 5% to the base color at 100%. It is
            // added only for browser types containing Firefox or Chrome, or a user agent
            // containing Trident.
            if (browser.Contains("Firefox") || browser.Contains("Chrome") || userAgent.Contains("Trident"))
            {
                style += "background:linear-gradient(to bottom, " + String.Format(
                                                                     "#{0:X2}{1:X2}{2:X2}", (int)colors[0], (int)colors[1], (int)colors[2]) + " 5%, " + colorhex + " 100%);";
            }
 style += "border: 1px solid " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)colors[3], (int)colors[4], (int)colors[5]) + ";";
// The outline shade is appended twice as bare color values, each followed by a semicolon, after
// the border declaration.
style += " " + String.Format("#{0:X2}{1:X2}{2:X2}", (int)colors[6], (int)colors[7], (int)colors[8]) + ";" + String.Format("#{0:X2}{1:X2}{2:X2}", (int)colors[6], (int)colors[7], (int)colors[8]) + ";";
        return style;

        }



        

        //checks if required custom fields of the ticket(s) are still empty
        internal static bool HasCustomFieldsFilled(int ticketid, bool retVal)
        {
            // Returns true when a required custom field, or a dependent field reached from it, has
            // no value on the ticket, as decided by the DataRow overload. A ticketid of 0 is
            // replaced by the request's ticketid parameter. If that is also missing or 0, the
            // ticketids parameter is read as a JSON object whose keys are ticket ids, and checking
            // stops at the first ticket that returns true. With retVal set, the result is also
            // written to the response as True or False.
            Page pg = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            bool hasCustomFields = false;
            // Only fields attached to the ticket's type with linked = 0 are selected here, in
            // orderindex order; linked fields are reached later through the value-link query in
            // the DataRow overload. The left joins keep fields with no stored value, whose DBNull
            // data turns into an empty string under ToString.
            string sql = @"SELECT htblticket.ticketid, htblcustomfields.fieldid, htblcustomfields.type, htblcustomfields.editable, htbltickettypecustomfield.agentonly, htblticketcustomfield.data, htbltickettypecustomfield.tickettypeid, htbltickettypecustomfield.requiredoncreation, htbltickettypecustomfield.requiredonclosing
                            FROM htbltickettypecustomfield 
                            INNER JOIN htblcustomfields ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid 
                            JOIN htblticket ON htblticket.tickettypeid = htbltickettypecustomfield.tickettypeid
                            LEFT JOIN htblticketcustomfield ON htblticketcustomfield.ticketid = htblticket.ticketid AND htblticketcustomfield.fieldid = htblcustomfields.fieldid 
                            LEFT OUTER JOIN htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid AND htblticketcustomfield.data = htblcustomfieldvalues.value
                            WHERE htblticket.ticketid = @ticketid AND htbltickettypecustomfield.linked = 0
                            ORDER BY htbltickettypecustomfield.orderindex ASC";
            if (ticketid == 0)
            {
                int.TryParse(context.Request["ticketid"], out ticketid);
            }
            if (ticketid != 0)
            {
                DataTable tickets = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@ticketid", ticketid));
                if (HasCustomFieldsFilled(tickets, ticketid))
                {
                    hasCustomFields = true;
                }
            }
            else
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                Dictionary<string,string> tickteids = serializer.Deserialize<Dictionary<string, string>>(context.Request["ticketids"]);
                foreach (string ticketid2 in tickteids.Keys)
                {
                    DataTable tickets2 = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@ticketid", int.Parse(ticketid2)));
                    // The outer ticketid is still 0 here, which makes the DataRow overload take
                    // each row's own ticketid column for its dependent-field lookups.
                    if (HasCustomFieldsFilled(tickets2, ticketid))
                    {
                        hasCustomFields = true;
                        break;
                    }
                }
            }
            if (retVal)
            {
                pg.Response.Write(hasCustomFields);
            }


            return hasCustomFields;
        }
        /// <summary>
        /// Works depth-first over the rows and returns true as soon as one row, or anything beneath
        /// it, reports an empty required field; an empty table returns false.
        /// </summary>
        internal static bool HasCustomFieldsFilled(DataTable table, int ticketid)
        {
            foreach (DataRow row in table.Rows)
            {
                if (HasCustomFieldsFilled(row, ticketid))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Checks one field row, then recurses into fields whose visibility depends on its value. A
        /// field is required if requiredoncreation or requiredonclosing is true. A checkbox counts
        /// as empty when data is "" or "0", other types only when data is "". Any exception, such
        /// as bool.Parse on a null flag, is logged and the row is treated as not blocking.
        /// </summary>
        internal static bool HasCustomFieldsFilled(DataRow row, int ticketid)
        {
            try
            {
                // When called with ticketid 0, the row's own ticketid is used and then passed down
                // to every deeper level of the recursion.
                ticketid = ticketid == 0 ? int.Parse(row["ticketid"].ToString()) : ticketid;
                if ((Enums.CustomFieldType)row["type"] == Enums.CustomFieldType.Checkbox)
                {
                    if ((bool.Parse(row["requiredoncreation"].ToString()) || bool.Parse(row["requiredonclosing"].ToString())) && (row["data"].ToString() == "" || row["data"].ToString() == "0"))
                    {
                        return true;
                    }
                }
                else
                    if ((bool.Parse(row["requiredoncreation"].ToString()) || bool.Parse(row["requiredonclosing"].ToString())) && row["data"].ToString() == "")
                    {
                        return true;
                    }
                // Finds fields on the same ticket type that are linked to this parent field
                // through one specific parent value, together with their stored data on this
                // ticket.
                const string sqlForDependantCustomFields = @"SELECT * FROM htbltickettypecustomfield 
                        JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid
                        JOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid
                        JOIN htblcustomfieldvalues ON htblcustomfieldvalues.fieldvalueid = htblcustomfieldvaluelinks.fieldvalueid
                        LEFT JOIN htblticketcustomfield ON htblticketcustomfield.tickettypefieldid = htbltickettypecustomfield.tickettypecustomfieldid AND htblticketcustomfield.ticketid = @ticketid
                        WHERE htblcustomfieldvalues.value = @value AND htbltickettypecustomfield.tickettypeid = @ticketType AND htblcustomfieldvaluelinks.parentfieldid = @parentid";

                // Any non-empty value brings in the children linked to the special value "Filled
                // In", whatever the actual value is.
                if (row["data"].ToString() != "")
                {
                    DataTable dependantFields = DB.ExecuteDataset(sqlForDependantCustomFields, true, DB.NewDBParameter("@value", "Filled In"), DB.NewDBParameter("@ticketType", row["tickettypeid"].ToString()), DB.NewDBParameter("@parentid", row["fieldid"].ToString()), DB.NewDBParameter("@ticketid", ticketid));

                    if (HasCustomFieldsFilled(dependantFields, ticketid))
                    {
                        return true;
                    }
                }
                // For choice-type fields the stored value itself is matched against link values,
                // so picking an option brings in the children linked to exactly that option. A
                // multi-select value is compared as one whole string.
                List<Enums.CustomFieldType> selectTypes =
                    new List<Enums.CustomFieldType>
                    {
                        Enums.CustomFieldType.Checkbox,Enums.CustomFieldType.ColorCombobox,Enums.CustomFieldType.Combobox,Enums.CustomFieldType.Radiobuttons,Enums.CustomFieldType.MultiSelect
                    };
                if (selectTypes.Contains((Enums.CustomFieldType)row["type"]))
                {
                    DataTable dependantFields = DB.ExecuteDataset(sqlForDependantCustomFields, true, DB.NewDBParameter("@value", row["data"].ToString()), DB.NewDBParameter("@ticketType", row["tickettypeid"].ToString()), DB.NewDBParameter("@parentid", row["fieldid"].ToString()), DB.NewDBParameter("@ticketid", ticketid));
                    if (HasCustomFieldsFilled(dependantFields, ticketid))
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
            }
            return false;
        }
        // Load Ticketmozaiek, called from LoadTicketData and LoadTicketSubscriber
        internal static string[] GetTicketMozaiek(int ticketid, bool refresh, bool halfSize)
        {
            // Mozaiek of up to 4 faces for the ticketsummary page.
            HttpContext context = HttpContext.Current;
            // Returns four thumbnail URLs for the ticket's face mosaic: requester, agent and up to
            // two other note authors, with empty strings in unused slots. The URLs are cached in
            // the application dictionary under the ticket id and reused unless refresh is set. The
            // cached URLs keep size placeholders, so one entry serves both half-size and full-size
            // callers. Before the first call, Application["lock_ticketmozaiek"] must hold a
            // non-null object and Application["ticketmozaiek"] a dictionary.
            string[] returnValue = new string[4];

            Dictionary<int, string[]> mozaiek;
            string[] cachedMozaiek = null;
            lock (context.Application["lock_ticketmozaiek"])
            {
                mozaiek = (Dictionary<int, string[]>)context.Application["ticketmozaiek"];
                if (!refresh)
                    mozaiek.TryGetValue(ticketid, out cachedMozaiek);
            }
            //return current image if we have current image cached (minus refresh)
            if (cachedMozaiek != null)
            {
                // The cached strings are copied into a new array, so the size replacement below
                // reassigns only returnValue's slots and leaves the cached entry with its
                // placeholders.
                Array.Copy(cachedMozaiek, returnValue, cachedMozaiek.Length);
            }
            else
            {//been here if image refresh is indeed needed



                string[] ret = new string[4];
                try
                {
                    // Returns one row per ticket: the requester's columns plus the assigned
                    // agent's user columns, which are null when no agent is set. A missing ticket
                    // makes Rows[0] throw, which falls through to the fallback URL in the catch.
                    DataTable requester = DB.ExecuteDataset(@"SELECT htblticket.fromuserid, htblusers.username, htblusers.userdomain, htblusers.name, htblusers.img, htblagents.userid,  
                                                    htblusers_1.username AS agentusername, htblusers_1.userdomain AS agentuserdomain, htblusers_1.name AS agentname, htblusers_1.img AS agentimg,
                                                    htblusers_1.userid AS agentuserid FROM htblticket
                                                    INNER JOIN htblusers ON htblusers.userid = htblticket.fromuserid LEFT OUTER JOIN htblagents ON htblticket.agentid = htblagents.agentid 
                                                    LEFT OUTER JOIN htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid
                                                    WHERE ticketid = @p1", true, DB.NewDBParameter("@p1", ticketid));

                    // Selects note authors other than the requester and the agent, skipping notes
                    // of type 3. Up to three rows are fetched, but only the first two fill slots 2
                    // and 3.
                    DataTable subscribers = DB.ExecuteDataset(@"SELECT DISTINCT TOP 3 htblusers.userid, htblusers.username, htblusers.name, htblusers.userdomain, htblusers.img FROM htblnotes INNER JOIN
                                                            htblusers ON htblnotes.userid = htblusers.userid WHERE htblnotes.userid <> @p1 AND htblnotes.userid <> @p2 AND htblnotes.ticketid=@p3 AND htblnotes.notetype <> 3",
                                                        true, DB.NewDBParameter("@p1", requester.Rows[0]["fromuserid"]), DB.NewDBParameter("@p2", requester.Rows[0]["userid"]), DB.NewDBParameter("@p3", ticketid));

                    // A user with both username and domain is identified by those, otherwise by
                    // display name. Each part has '#' removed; username and name are URL-encoded,
                    // the domain is not.
                    ret[0] = (requester.Rows[0]["username"].ToString() != "" && requester.Rows[0]["userdomain"].ToString() != "") ? "user=" + HttpUtility.UrlEncode(requester.Rows[0]["username"].ToString().Replace("#", "")) + "&domain=" + (requester.Rows[0]["userdomain"].ToString()).Replace("#", "") : "user=" + HttpUtility.UrlEncode(requester.Rows[0]["name"].ToString().Replace("#", ""));
                    ret[0] = ret[0] + "&uid=" + requester.Rows[0]["fromuserid"] + "&name=" + HttpUtility.UrlEncode(requester.Rows[0]["name"].ToString().Replace("#", ""));
                    ret[0] = ret[0] + GetUserImageVersion(requester.Rows[0]["fromuserid"].ToString(), requester.Rows[0]["userdomain"].ToString(), requester.Rows[0]["username"].ToString());

                    // The agent slot stays empty when the requester is the agent, and also when
                    // the agent name is empty, for example on a ticket with no agent.
                    if (requester.Rows[0]["fromuserid"].ToString() == requester.Rows[0]["userid"].ToString()) //requesteruser and agent are the same user
                    {
                        ret[1] = "";
                    }
                    else
                    {
                        ret[1] = requester.Rows[0]["agentname"].ToString() == "" ? "" : (requester.Rows[0]["agentusername"].ToString() != "" && requester.Rows[0]["agentuserdomain"].ToString() != "" ? "user=" + HttpUtility.UrlEncode(requester.Rows[0]["agentusername"].ToString().Replace("#", "")) + "&domain=" + (requester.Rows[0]["agentuserdomain"].ToString()).Replace("#", "") : "user=" + HttpUtility.UrlEncode(requester.Rows[0]["agentname"].ToString().Replace("#", "")));
                        if (ret[1] != "")
                        {
                            ret[1] = ret[1] + "&uid=" + requester.Rows[0]["userid"] + "&name=" + HttpUtility.UrlEncode(requester.Rows[0]["agentname"].ToString().Replace("#", ""));
                            ret[1] = ret[1] + GetUserImageVersion(requester.Rows[0]["agentuserid"].ToString(), requester.Rows[0]["agentuserdomain"].ToString(), requester.Rows[0]["agentusername"].ToString());
                        }
                    }

                    ret[2] = "";
                    ret[3] = "";

                    if (subscribers.Rows.Count > 0)
                    {
                        ret[2] = (subscribers.Rows[0]["username"].ToString() != "" && subscribers.Rows[0]["userdomain"].ToString() != "") ? "user=" + HttpUtility.UrlEncode(subscribers.Rows[0]["username"].ToString().Replace("#", "")) + "&domain=" + (subscribers.Rows[0]["userdomain"].ToString()).Replace("#", "") : "user=" + HttpUtility.UrlEncode(subscribers.Rows[0]["name"].ToString().Replace("#", ""));
                        ret[2] = ret[2] + "&uid=" + subscribers.Rows[0]["userid"] + "&name=" + HttpUtility.UrlEncode(subscribers.Rows[0]["name"].ToString().Replace("#", ""));
                        ret[2] = ret[2] + GetUserImageVersion(subscribers.Rows[0]["userid"].ToString(), subscribers.Rows[0]["userdomain"].ToString(), subscribers.Rows[0]["username"].ToString());

                    }

                    if (subscribers.Rows.Count > 1)
                    {
                        ret[3] = (subscribers.Rows[1]["username"].ToString() != "" && subscribers.Rows[1]["userdomain"].ToString() != "") ? "user=" + HttpUtility.UrlEncode(subscribers.Rows[1]["username"].ToString().Replace("#", "")) + "&domain=" + (subscribers.Rows[1]["userdomain"].ToString()).Replace("#", "") : "user=" + HttpUtility.UrlEncode(subscribers.Rows[1]["name"].ToString().Replace("#", ""));
                        ret[3] = ret[3] + "&uid=" + subscribers.Rows[1]["userid"] + "&name=" + HttpUtility.UrlEncode(subscribers.Rows[1]["name"].ToString().Replace("#", ""));
                        ret[3] = ret[3] + GetUserImageVersion(subscribers.Rows[1]["userid"].ToString(), subscribers.Rows[1]["userdomain"].ToString(), subscribers.Rows[1]["username"].ToString());
                    }
                    // Sizes depend on which slots are filled. Requester alone gets [sizeX].
                    // Requester and agent only are both halves at [sizeXX]. Requester, agent and
                    // one author give a requester half at [sizeXX] and agent and author quarters
                    // at [sizeY]. With two authors as well, all four are [sizeY]. Requester and
                    // one author without an agent are both halves at [sizeXX].
                    if (ret[0] != "")
                    {
                        if (ret[1] != "" && ret[3] == "")
                        {
                            ret[0] = ret[0] + "&half=1&size=[sizeXX]";
                        }
                        else if (ret[2] != "" && ret[3] == "")
                        {
                            ret[0] = ret[0] + "&half=1&size=[sizeXX]";
                        }
                        else if (ret[1] != "" && ret[3] != "")
                        {
                            ret[0] = ret[0] + "&size=[sizeY]";
                        }
                        else if (ret[1] == "" && ret[2] != "")
                        {
                            ret[0] = ret[0] + "&size=[sizeXX]&half=1";
                        }
                        else
                        {
                            ret[0] = ret[0] + "&size=[sizeX]";
                        }
                        if (ret[1] != "")
                        {
                            if (ret[2] == "")
                            {
                                ret[1] = ret[1] + "&half=1&size=[sizeXX]";
                            }
                            else
                            {
                                ret[1] = ret[1] + "&size=[sizeY]";
                            }
                        }
                        if (ret[2] != "" && ret[1] == "" && ret[3] == "")
                        {
                            ret[2] = ret[2] + "&half=1&size=[sizeXX]";
                        }
                        else if (ret[2] != "")
                        {
                            ret[2] = ret[2] + "&size=[sizeY]";
                        }
                        if (ret[3] != "")
                        {
                            ret[3] = ret[3] + "&size=[sizeY]";
                        }
                    }
                    else
                    {
                        ret[0] = "name=" + requester.Rows[0]["name"] + "&size=[sizeX]&user=" + HttpUtility.UrlEncode(requester.Rows[0]["username"].ToString().Replace("#", "")) + "&domain=" + (requester.Rows[0]["userdomain"].ToString()).Replace("#", "");
                        ret[0] = ret[0] + GetUserImageVersion(subscribers.Rows[0]["userid"].ToString(), subscribers.Rows[0]["userdomain"].ToString(), subscribers.Rows[0]["userdomain"].ToString());
                    }
                    // Double quotes are escaped as %22, and each non-empty entry becomes a
                    // Thumbnail.aspx URL under the site path prefix; empty slots stay empty.
                    for (int i = 0; i < 4; i++)
                    {
                        if (ret[i] != "")
                        {
                            ret[i] = ret[i].Replace("\"", "%22");
                            ret[i] = General.PathPrefix() + "Thumbnail.aspx?" + ret[i];
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogging.LogToFile(ex, "");
                    // On any failure, slot 0 gets a placeholder thumbnail with uid 0 at [sizeX]
                    // and the other slots are cleared. This result is cached like a normal one
                    // until a refresh.
                    ret[0] = General.PathPrefix() + "Thumbnail.aspx?user=&domain=?&uid=0&name=?&size=[sizeX]&half=0";
                    ret[1] = "";
                    ret[2] = "";
                    ret[3] = "";
                }

                //backup current image generated into cache for next time
                Array.Copy(ret, returnValue, ret.Length);

                // Remove then Add under the lock replaces any entry that another request stored
                // meanwhile. Two requests building the same ticket therefore do not hit a
                // duplicate-key error; the last one wins.
                lock (context.Application["lock_ticketmozaiek"])
                {
                    //first remove it, so it can be updated 
                    try { ((Dictionary<int, string[]>)context.Application["ticketmozaiek"]).Remove(ticketid); }
                    catch { }
                    //last part updates the old version
                    ((Dictionary<int, string[]>)context.Application["ticketmozaiek"]).Add(ticketid, ret);
                }
            }

            //loop one last time to set the size depending on the halfSize bool
            for (int i = 0; i < returnValue.Length; i++)
            {
                // Placeholder values: [sizeXX] becomes 37 when halfSize is set and 51 otherwise,
                // [sizeX] 36 or 50, and [sizeY] 18 or 25. For example, &size=[sizeY] becomes
                // &size=18 for a half-size request.
                returnValue[i] = returnValue[i].Replace("[sizeXX]", halfSize ? "37" : "51");
                returnValue[i] = returnValue[i].Replace("[sizeX]", halfSize ? "36" : "50");
                returnValue[i] = returnValue[i].Replace("[sizeY]", halfSize ? "18" : "25");
            }
            return returnValue;
        }

        //Gets custom fields for a ticket
        internal static KeyValuePair<int, List<TicketCustomField>> GetCustomFields(int ticketid, bool refresh)
        {
            // Returns the ticket's custom fields keyed by ticket id. They come from the
            // MemoryCache entry when one exists and refresh is false, otherwise from
            // GetTicketCustomFieldsFromCache. Each field is passed through Clone into a new list,
            // so callers can add, remove or reorder entries without altering the cached list.
            KeyValuePair<int, List<TicketCustomField>> returnValue;
            CacheItem cachedResult = GetTicketCFCachedItem(ticketid);
            if (cachedResult != null && !refresh)
                returnValue = new KeyValuePair<int, List<TicketCustomField>>(ticketid, (List<TicketCustomField>)cachedResult.Value);
            else
                returnValue = GetTicketCustomFieldsFromCache(ticketid);
            List<TicketCustomField> deepCopiedCustomFields = new List<TicketCustomField>();
            foreach (TicketCustomField tcf in returnValue.Value)
            {
                deepCopiedCustomFields.Add(tcf.Clone());
            }
            return new KeyValuePair<int, List<TicketCustomField>>(ticketid, deepCopiedCustomFields);
        }

        /// <summary>
        /// Looks up the ticket's entry in the custom-field MemoryCache under the ticket id as a
        /// decimal string, so 42 is stored under "42". MemoryCache.GetCacheItem returns null when
        /// no entry exists, which GetCustomFields treats as a cache miss.
        /// </summary>
        private static CacheItem GetTicketCFCachedItem(int ticketid)
        {
            MemoryCache ticketCFCache = (MemoryCache)CacheController.GetFromCache(Enums.CacheItem.TicketCustomField);
            return ticketCFCache.GetCacheItem(ticketid.ToString());
        }
    }
}
