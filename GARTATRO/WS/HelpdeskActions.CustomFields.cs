/*
 * Loads, caches and renders a ticket's custom fields as HTML table rows, and handles a few small
 * ticket requests that answer with JSON. GetTicketCustomFieldsFromCache and GetTicketDescription
 * read from the database and store their result in a shared MemoryCache while holding a lock
 * object fetched from CacheController. RenderTicketCustomFields passes each root or independent
 * field to AddCustomFieldRow. AddCustomFieldRow finds the field's definition in cached ticket
 * types or cached custom fields, writes a row, and recurses into fields linked to the selected
 * value, using AddCustomFieldValue to format the value by field type. The request handlers read
 * parameters from HttpContext.Current, catch exceptions into a JsReturnObject and write its JSON
 * to the page response. GetTeamLimitation builds an SQL condition and its parameters that limit
 * tickets to the current agent's teams, ticket types and own relations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Hosting;
using System.Data;
using System.Text;
using GARTATRO.Enums;
using GARTATRO.Models;
using System.Web.UI.WebControls;
using GARTATRO.Utility;
using GARTATRO.Controllers;
using System.Web.UI;
using GARTATRO.WS.Exclude;
using GARTATRO.Exceptions;
using ICSharpCode.SharpZipLib.Zip;
using System.Runtime.Caching;
using System.Text.RegularExpressions;
using System.Threading;
using CacheItem = GARTATRO.Enums.CacheItem;

namespace GARTATRO.WS
{
    /// <summary>
    /// Summary description for HelpdeskActions
    /// </summary>
    public partial class HelpdeskActions
    {

        /// <summary>
        /// Loads the custom fields of a ticket and stores them in the cache.
        /// </summary>
        /// <param name="ticketid"></param>
        /// <returns>ticketid and the list of its custom fields</returns>
        internal static KeyValuePair<int, List<TicketCustomField>> GetTicketCustomFieldsFromCache(int ticketid)
        {
            // The list is filled in the order the query returns rows and becomes both the cache
            // entry and the Value of the returned pair.
            List<TicketCustomField> values = new List<TicketCustomField>();
            // For field types 4, 5 and 10 the left join yields one row per defined value, and rows
            // whose value differs from the stored data get fieldid 0. Ordering by the computed
            // fieldid puts those rows first. For other types the color columns are the constant
            // '#ffffff', so DISTINCT folds the duplicate join rows into one. The right join and
            // the WHERE clause make htblticketcustomfield rows for this ticket drive the result.
            string sql = @"SELECT DISTINCT CASE WHEN (htblcustomfields.type = 4 OR htblcustomfields.type = 5 OR htblcustomfields.type = 10) AND htblticketcustomfield.data <> htblcustomfieldvalues.value THEN 0 ELSE htblcustomfields.fieldid END AS fieldid, 
                                                                    htblcustomfields.name, CASE WHEN htblcustomfields.type = 10 THEN htblcustomfieldvalues.color ELSE '#ffffff' END AS color, htblcustomfields.type,
                                                                    CASE WHEN htblcustomfields.type = 10 THEN htblcustomfieldvalues.color2 ELSE '#ffffff' END AS color2, htblticketcustomfield.data AS value
                                                                    FROM htblcustomfields LEFT OUTER JOIN
                                                                    htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid RIGHT OUTER JOIN
                                                                    htblticketcustomfield ON htblcustomfields.fieldid = htblticketcustomfield.fieldid
                                                                    WHERE (htblticketcustomfield.ticketid = @p1)
                                                                    ORDER BY fieldid";
            // The ticket id is passed as the parameter @p1, not concatenated into the SQL.
            DataTable dataTable = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@p1", ticketid));
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // fieldid and type go through int.Parse on their string form, so a DBNull in
                // either column (empty string) throws a FormatException out of this method before
                // anything is cached.
                values.Add(new TicketCustomField
                {
                    Value = dataRow["value"].ToString(),
                    Name = dataRow["name"].ToString(),
                    Color = dataRow["color"].ToString(),
                    Color2 = dataRow["color2"].ToString(),
                    FieldId = int.Parse(dataRow["fieldid"].ToString()),
                    Type = int.Parse(dataRow["type"].ToString())
                });
            }

            // Only the cache lookup and write happen under TicketCustomField_lock; the query above
            // runs unlocked, so two concurrent calls both query and the later one's list wins.
            lock (CacheController.GetFromCache(CacheItem.TicketCustomField_lock))
            {
                KeyValuePair<int, List<TicketCustomField>> val = new KeyValuePair<int, List<TicketCustomField>>(ticketid, values);
                MemoryCache ticketCustomFieldCache = (MemoryCache)CacheController.GetFromCache(CacheItem.TicketCustomField);
                // The presence check and the write happen under the same lock, so no other code
                // that locks this object can add the key in between.
                System.Runtime.Caching.CacheItem cCache = ticketCustomFieldCache.GetCacheItem(ticketid.ToString());

                // An existing entry is replaced through the indexer. A new entry is added with a
                // 24-hour sliding expiration, so it stays while it is read at least once a day.
                if (cCache != null)
                    ticketCustomFieldCache[ticketid.ToString()] = val.Value;
                else
                    ticketCustomFieldCache.Add(ticketid.ToString(), val.Value, new CacheItemPolicy() { SlidingExpiration = TimeSpan.FromHours(24) });

                // Returning inside the lock block still releases the lock, because lock expands to
                // try/finally.
                return val;
            }
        }


        /// <summary>
        /// Handles a bulk request: the numeric "type" is written to htblticket.ispersonal for every
        /// ticket in the pipe-separated "ids" (for example "12|15"). This happens only after every
        /// id passes the edit-rights check, so one ticket without rights stops the whole batch
        /// before any update.
        /// </summary>
        private static void performActionOnTickets()
        {
            // The handler is cast to Page only to reach its Response for the JSON reply; this
            // requires a Page handler on the current request.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject erro = new JsReturnObject();

            try
            {
                // A missing or non-numeric "type", and below any non-numeric id, makes int.Parse
                // throw; the catch turns that into an error JSON reply.
                int type = int.Parse(context.Request["type"]);
                string ids = context.Request["ids"];

                //make a list
                List<int> idList = ids.Split('|').Select<string, int>(int.Parse).ToList<int>();
                // Collects every ticket the agent may not edit, so the error names all of them
                // rather than only the first.
                StringBuilder noRightsTo = new StringBuilder();
                bool rightsOk = true;
                //checkin seperately
                foreach (int ticketid in idList)
                {
                    //if there are no rights
                    if (!TicketController.HasEditRights(ticketid))
                    {
                        // For ids 12 and 15 this builds "#12, #15, ", and TrimEnd later strips the
                        // trailing comma and space to give "#12, #15".
                        noRightsTo.Append("#" + ticketid + ", ");
                        rightsOk = false;
                    }
                }
                //no rights?
                if (!rightsOk)
                    throw new CustomException("You have no edit rights to ticket: " + noRightsTo.ToString().TrimEnd(new char[] { ',', ' ' }), "");

                //do for every ticket the action
                foreach (int ticketid in idList)
                {
                    //do the action
                    string updateQuery = "UPDATE htblticket SET ispersonal = @p1 WHERE ticketid = @p2";

                    // Each ticket is updated and logged on its own, with no shared transaction. An
                    // exception part way through leaves the earlier tickets already changed and
                    // reports only the exception's message.
                    DB.ExecuteNonQuery(updateQuery,
                        DB.NewDBParameter("@p1", type), DB.NewDBParameter("@p2", ticketid));

                    //Insert History
                    Dictionary<HistoryItem, object> cmdList = new Dictionary<HistoryItem, object>();
                    // The history entry carries Status = 1 whatever the requested type is.
                    cmdList.Add(HistoryItem.Status, 1);
                    Dictionary<HistoryItem, object> hs = cmdList;
                    // The history type is computed from the enum: type 0 logs
                    // HistoryType.UnsetPersonal itself, and type 1 logs the member whose numeric
                    // value is one lower.
                    HistoryController.InsertHistory(HistoryType.UnsetPersonal - type, ticketid, hs, 0);
                }
            }
            catch (Exception ex)
            {
                //log
                ErrorLogging.LogToFile(ex, "");

                //show the error
                erro.Error = true;
                // Only the message goes to the client; the full exception is written to the log
                // file first.
                erro.Emsg = ex.Message;
            }


            // The JSON is written on both paths; on success Error keeps its initial value and no
            // message is set.
            page.Response.Write(erro.GetJson());
        }

        /// <summary>
        /// Render's all custom fields which are used by a ticket
        /// </summary>
        /// <param name="ticketid"></param>
        /// <param name="typeID"></param>
        /// <param name="addInfoDots"></param>
        /// <returns></returns>
        public static string RenderTicketCustomFields(int ticketid, int typeID, bool addInfoDots = true)
        {
            // Type fields are written first, then a separator, then independent fields, all as
            // table rows for a five-column table.
            StringBuilder sb = new StringBuilder();
            Dictionary<int, HDCustomField> hdfields = new Dictionary<int, HDCustomField>();
            Dictionary<int, HDCustomField> indFields = new Dictionary<int, HDCustomField>();
            // The empty dictionaries created above are replaced by the controller results.
            hdfields = HDCustomFieldController.GetTicketCustomFields(ticketid, typeID);
            indFields = HDCustomFieldController.GetIndependantCustomFields(ticketid, typeID);
            // j is passed by ref and counts only rows actually written, that is fields with a
            // non-empty value, including linked rows written during recursion.
            int j = 0;
            //display the custom fields, only add ones linked to rootfields. 
            if (hdfields.Values.Count != 0)
            {
                foreach (HDCustomField hdfield in hdfields.Values)
                {
                    // Linked fields are skipped here because AddCustomFieldRow writes them under
                    // their parent when the parent's selected value links to them. The rech value
                    // -1 marks a top-level row without the indent arrow.
                    if (!hdfield.Linked)
                    {
                        // Passing null as cachedCustomFields makes AddCustomFieldRow take field
                        // definitions from the cached ticket type for typeID.
                        sb.AppendLine(AddCustomFieldRow(hdfield, -1, typeID, false, ref j, ticketid, hdfields, null, addInfoDots));
                    }
                }
            }

            //display the independant custom fields
            if (indFields.Values.Count != 0)
            {
                //only put this line if there are custom fields
                if (j != 0)
                    sb.AppendLine("<tr><td colspan='5'><div style='margin:5px 0px;border-bottom: 1px solid rgba(0,60,180,0.15);'></div></td></tr>");
                // The separator is written only when at least one type-field row was produced. The
                // counter is then reset so counting starts again for the independent block.
                j = 0;
                foreach (HDCustomField inField in indFields.Values)
                {
                    // Every independent field is passed on, including linked ones, with indepented
                    // set to true and info dots always on, whatever addInfoDots the caller gave.
                    sb.AppendLine(AddCustomFieldRow(inField, -1, typeID, true, ref j, ticketid, indFields, null,  addInfoDots: true));
                }
            }




            // An empty string is returned when neither dictionary produced a row.
            return sb.ToString();

        }
        /// <summary>
        /// Add a custom field row for ckecedit or label usage
        /// </summary>
        /// <param name="field"></param>
        /// <param name="rech"></param>
        /// <param name="typeID"></param>
        /// <param name="indepented"></param>
        /// <returns></returns>
        private static string AddCustomFieldRow(HDCustomField field, int rech, int typeID, bool indepented, ref int count, int ticketid, Dictionary<int, HDCustomField> currripcustomfields, Dictionary<int, HDCustomField> cachedCustomFields, bool addInfoDots)
        {
            // Returns "" when the field's definition cannot be found, when the field is
            // independent but also belongs to the chosen definition set, or when it has no
            // non-empty value; otherwise it returns one row plus any linked rows.
            StringBuilder text = new StringBuilder();
            Dictionary<int, HDCustomField> customfields = null;
            int hdcustomfieldid = field.HDCustomFieldID;
            bool cachedCustomFieldsContainsCustomField = false;
            //check to see if the custom field is cached.
            try
            {
                // Monitor.Exit in the finally looks the lock object up again, so CacheController
                // must return the same instance on both calls.
                Monitor.Enter(CacheController.GetFromCache(CacheItem.TicketTypes_lock));
                // A non-null cachedCustomFields (set on recursive calls to the parent value's
                // linked fields) takes precedence over the ticket type's own custom fields.
                Dictionary<int, TicketType> ticketTypes = TicketTypeController.GetClonedCachedTicketTypes();
                //if the custom fields are found cached find the correct type 
                if (cachedCustomFields != null)
                {
                    customfields = cachedCustomFields;
                }
                else if (ticketTypes.ContainsKey(typeID))
                {
                    customfields = ticketTypes[typeID].CustomFields;
                }
            
            }
            finally
            {
                Monitor.Exit(CacheController.GetFromCache(CacheItem.TicketTypes_lock));
            }
            //if the type contains the customfields it is cached
            if (customfields != null)
            {
                //if the type doesn't have the customfield it is to be found in the cached list of customfields.
                cachedCustomFieldsContainsCustomField = customfields.ContainsKey(field.HDCustomFieldID);
                // The definition is looked for first in the chosen set and then in the global
                // cached custom fields, matched on HDCustomFieldID.
                HDCustomField customField = null;


                //find the custom field in the cached customfields.
                try
                {
                    // HDCustomfields_lock is a separate lock from TicketTypes_lock, and the two
                    // are never held at the same time here.
                    Monitor.Enter(CacheController.GetFromCache(CacheItem.HDCustomfields_lock));
                    // This global dictionary is only consulted when the chosen set lacks the
                    // field.
                    Dictionary<int, HDCustomField> cachedFields = HDCustomFieldController.GetClonedCachedCustomFields();

                    // The membership test from above decides which source supplies the definition.
                    if (cachedCustomFieldsContainsCustomField)
                    {
                        customField = customfields[field.HDCustomFieldID];
                    }
                    //if the cached customfield doesn't have the custom field in its customfields do the overridden check
                    else if (cachedFields.ContainsKey(hdcustomfieldid))
                    {
                        // Fields missing from the type's set can still render through the global
                        // cache. If they are missing there too, customField stays null and no row
                        // is written.
                        customField = cachedFields[hdcustomfieldid];
                    }
                }
                finally
                {
                    // The lock is released before any database access below.
                    Monitor.Exit(CacheController.GetFromCache(CacheItem.HDCustomfields_lock));
                }
                //check again for no custom field, this can happen if we have an cached_customfields list
                if (!indepented || !cachedCustomFieldsContainsCustomField)
                {
                    // When the definition is not found, the method returns an empty string and the
                    // counter is left unchanged.
                    if (customField != null)
                    {
                        HDCustomField curfield = null;
                        // TypeCustomFieldID identifies this field's own row, so the fallback query
                        // below excludes it and finds the same field stored under another
                        // ticket-type link.
                        int fieldid = field.TypeCustomFieldID;
                        CustomFieldType curtype = field.Type;
                        string value;
                        // An empty Data triggers a lookup of another stored value for the same
                        // field on this ticket.
                        if (string.IsNullOrEmpty(field.Data))
                        {

                            //get the latest value
                            string query = "SELECT * FROM htblticketcustomfield WHERE fieldid = @fieldid AND data <> '' AND (tickettypefieldid <> @tickettypefieldid  OR tickettypefieldid IS NULL) AND ticketid=@ticketid";
                            // The query has no ORDER BY, so with several matches the first row the
                            // database returns is used. The clause data <> '' also excludes NULL
                            // data, so the string cast sees a value.
                            DataTable dt = DB.ExecuteDataset(query, true, DB.NewDBParameter("@fieldid", hdcustomfieldid),
                                DB.NewDBParameter("@tickettypefieldid", fieldid),
                                DB.NewDBParameter("@ticketid", ticketid));
                            if (dt.Rows.Count > 0)
                            {
                                // The stored text is used as the field's value for both display
                                // and linked-field matching.
                                value = (string)dt.Rows[0]["data"];
                            }
                            else
                            {
                                // With no stored value, value stays empty and the block below
                                // writes nothing.
                                value = "";
                            }

                        }
                        else
                            value = field.Data;


                        // An empty value produces no row, no count increment and no linked rows.
                        if (value != "")
                        {
                            //search the current value
                            CustomFieldValue currentValue = null;
                            // The matching value supplies the color icon; if several values share
                            // the name, the last one wins.
                            foreach (CustomFieldValue val in customField.Values.Values)
                            {
                                if (val.Name == value)
                                    currentValue = val;
                            }
                            // The label cell gets an arrow image only when rech is not -1, with a
                            // left margin of rech*10px (rech 2 gives 20px). The value cell gets a
                            // colored icon only for ColorCombobox values whose Color1 is neither
                            // empty nor '#ffffff' and whose Color2 is not '#ffffff'. The icon file
                            // name is Color2 without its '#'.
                            count++;
                            //open a row
                            text.AppendLine("<tr>");

                            //add a label
                            text.AppendLine("<td style='white-space: nowrap; vertical-align: top;'>" +
                                (rech != -1 ? "<img style='margin-left: " + rech * 10 + "px; margin-right: 5px;' alt='' src='" + General.PathPrefix() + "images/ar3.gif' valign='absbottom' width='16' height='16'>" : "") +
                                "<strong>" + HttpUtility.HtmlEncode(field.GetNameTranslation()) + ":</strong>&nbsp;</td>");

                            //add the value

                            text.AppendLine("<td style='word-break: break-word; vertical-align: top;max-width: 700px; overflow-wrap: break-word;'>");
                            //is it a colorlable add a colored icon!
                            if (currentValue != null
                                && curtype == CustomFieldType.ColorCombobox
                                && currentValue.Color1 != ""
                                && currentValue.Color1 != "#ffffff"
                                && currentValue.Color2 != "#ffffff")
                                text.AppendLine("<img align='absbottom' width='16' height='16' alt='' src='" + General.PathPrefix() + "images/dynamic/" + currentValue.Color2.Replace("#", "") + ".png'/>");


                            //add the value
                            text.AppendLine(AddCustomFieldValue(curtype, value));
                            // The value's HTML comes from AddCustomFieldValue, which encodes or
                            // formats the value by type.
                            text.AppendLine("</td>");

                            //add infodot
                            text.AppendLine("<td style='vertical-align: top;'>");
                            // The info icon appears only when addInfoDots is on and LabelText is
                            // not empty. The translated label text is HTML-encoded twice and put
                            // in rel after a leading "1".
                            if (addInfoDots && field.LabelText != "")
                                text.AppendLine("<img align='absbottom' class='infoImageBalloon' style='cursor: help; margin-left: 5px;vertical-align: middle;width: 14px;height: 14px;' src='" + General.PathPrefix() + "images\\unknown16.png' width='12' height='12' rel='1" + HttpUtility.HtmlEncode(HttpUtility.HtmlEncode(field.GetLabelTextTranslation())) + "'/>");
                            // The third cell is always written, empty or not, so every row keeps
                            // the same column count.
                            text.AppendLine("</td>");

                            //add close row
                            text.AppendLine("</tr>");

                            //check for linked custom fields.
                            if (value != "")
                            {
                                // Linked fields are looked up on the parent definition's value
                                // list, not on the field passed in.
                                Dictionary<int, CustomFieldValue> values = customField != null ? customField.Values : null;
                                // Without defined values there is nothing to link, and the row
                                // alone is returned.
                                if (values != null && values.Count != 0)
                                {
                                    Dictionary<int, HDCustomField> linkedFields;
                                    try
                                    {
                                        // SingleOrDefault keeps the one value whose key equals its
                                        // CustomFieldValueID. If none matches, the default pair's
                                        // null Value makes reading LinkedFields throw; if more
                                        // than one matches, SingleOrDefault throws. The catch
                                        // below handles both cases.
                                        linkedFields = values.AsEnumerable().SingleOrDefault(cri => cri.Key == cri.Value.CustomFieldValueID).Value.LinkedFields ?? new Dictionary<int, HDCustomField>();

                                    }
                                    catch
                                    {
                                        // Any failure above leaves an empty set, so this first
                                        // pass writes no linked rows.
                                        linkedFields = new Dictionary<int, HDCustomField>();
                                    }

                                    //check if the currentripcustomfields contains a field a linked custom field that was not set this time.
                                    //if so add with search and setsearchindexflag
                                    foreach (HDCustomField linkedfield in linkedFields.Values)
                                    {
                                        // Data is set on the object returned by Clone rather than
                                        // on linkedfield itself.
                                        curfield = linkedfield.Clone();
                                        //if currentRipCustomfields has this field set the data.
                                        if (currripcustomfields.ContainsKey(linkedfield.HDCustomFieldID))
                                        {
                                            // A linked field is written only if the ticket's
                                            // current field set also holds it, and it takes its
                                            // data from that set.
                                            curfield.Data = currripcustomfields[linkedfield.HDCustomFieldID].Data;
                                            // Recursion raises rech by one for a deeper indent and
                                            // passes the linked set as the definition source. It
                                            // shares the same ref count.
                                            text.AppendLine(AddCustomFieldRow(curfield, rech + 1, typeID, indepented, ref count, ticketid, currripcustomfields, linkedFields, addInfoDots: addInfoDots));
                                        }

                                    }

                                    //check for multiselect, if so check all the values for linked customfields.
                                    if (field.Type == CustomFieldType.MultiSelect)
                                    {
                                        // the selected values
                                        List<string> custominfo = value.Split(',').ToList<string>();

                                        //search all possible values
                                        foreach (string s in custominfo)
                                        {

                                            // Each comma-separated part is matched by exact name
                                            // with no trimming, so "A, B" looks for "A" and " B".
                                            // No match gives a null Value, which is skipped; two
                                            // values with the same name make SingleOrDefault
                                            // throw, and that is not caught here.
                                            KeyValuePair<int, CustomFieldValue> info = values.AsEnumerable().SingleOrDefault(bla => bla.Value.Name == s);
                                            if (info.Value != null && info.Value.LinkedFields != null)
                                            {
                                                foreach (HDCustomField linkedfield in info.Value.LinkedFields.Values)
                                                {
                                                    curfield = linkedfield.Clone();
                                                    //if currentRipCustomfields has this field set the data.
                                                    if (currripcustomfields.ContainsKey(linkedfield.HDCustomFieldID))
                                                    {
                                                        curfield.Data = currripcustomfields[linkedfield.HDCustomFieldID].Data;
                                                        // Child rows for a multiselect part are written in
                                                        // the order the parts appear in the value.
                                                        text.AppendLine(AddCustomFieldRow(curfield, rech + 1, typeID, indepented, ref count, ticketid, currripcustomfields, info.Value.LinkedFields, addInfoDots: addInfoDots));
                                                    }
                                                }

                                            }

                                        }
                                    }
                                    else
                                    {
                                        // For single-value fields FirstOrDefault is used, so
                                        // duplicate names take the first match instead of
                                        // throwing.
                                        KeyValuePair<int, CustomFieldValue> info = values.AsEnumerable().FirstOrDefault(bla => bla.Value.Name == value);
                                        if (info.Value != null && info.Value.LinkedFields != null)
                                        {
                                            foreach (HDCustomField linkedfield in info.Value.LinkedFields.Values)
                                            {
                                                curfield = linkedfield.Clone();
                                                //if currentRipCustomfields has this field set the data.
                                                if (currripcustomfields.ContainsKey(linkedfield.HDCustomFieldID))
                                                {
                                                    curfield.Data = currripcustomfields[linkedfield.HDCustomFieldID].Data;
                                                    // This branch passes addInfoDots as true, whatever
                                                    // the caller's setting was.
                                                    text.AppendLine(AddCustomFieldRow(curfield, rech + 1, typeID, indepented, ref count, ticketid, currripcustomfields, info.Value.LinkedFields, addInfoDots: true));
                                                }
                                            }

                                        }
                                    }

                                }
                            }


                        }
                    }
                }
            }



            // The rows of any linked fields follow directly after their parent's row in the
            // returned text.
            return text.ToString();

        
        }
        /// <summary>
        /// Get's the formatted strings of the customfield values.
        /// </summary>
        /// <param name="type">the type of the customfield</param>
        /// <param name="value">teh value of the customfield</param>
        /// <returns></returns>
        internal static string AddCustomFieldValue(CustomFieldType type, string value)
        {
            // Whitespace-only values return an empty string; a null value would throw at Trim.
            string temp = "";
            if (value.Trim() != "")
            {
                switch (type)
                {
                    // Dates are formatted with the current user's DateFormat inserted into a
                    // composite format, so a DateFormat of "dd-MM-yyyy" yields "{0:dd-MM-yyyy}".
                    // Text that does not parse is shown HTML-encoded as it is.
                    case CustomFieldType.Date:
                        temp = "<span class='displayspan'>";

                        // Exceptions from formatting or from User.Current are swallowed, leaving
                        // whatever was appended, and the span is still closed.
                        try
                        {
                            DateTime dateTemp;
                            if (DateTime.TryParse(value, out dateTemp))
                            {
                                temp += String.Format("{0:" + User.Current().DateFormat + "}", dateTemp);
                            }
                            else
                            {
                                temp += HttpUtility.HtmlEncode(value);
                            }
                        }
                        catch { }
                        temp += "</span>";
                        break;

                    // Same as Date, but with the user's ShortDateTimeFormat.
                    case CustomFieldType.DateTime:
                        temp = "<span class='displayspan'>";
                        try
                        {
                            DateTime dateTemp;
                            if (DateTime.TryParse(value, out dateTemp))
                            {
                                temp += String.Format("{0:" + User.Current().ShortDateTimeFormat + "}", dateTemp);
                            }
                            else
                            {
                                temp += HttpUtility.HtmlEncode(value);
                            }

                        }
                        catch { }
                        temp += "</span>";
                        break;

                    // Only the exact string "1" shows the translated "Yes"; any other value, such
                    // as "true", shows "No".
                    case CustomFieldType.Checkbox:
                        temp = "<span class='displayspan'> " + (value == "1" ? Tr.Do("Yes") : Tr.Do("No")) + "</span>";
                        break;

                    case CustomFieldType.Hyperlink:
                        string fixedUrlValue = HttpUtility.HtmlAttributeEncode(value);
                        string lowerCaseUrlValue = fixedUrlValue.ToLower();
                        string urlScheme = Regex.Match(Regex.Replace(lowerCaseUrlValue, @"[\x00-\x20]", ""), @"^[a-z][a-z0-9+.\-]*(?=:)").Value;
                        bool safeScheme = urlScheme != "javascript" && urlScheme != "vbscript" && urlScheme != "data";
                        temp = "<span class='displayspan'><a href='"
                                + (safeScheme && (lowerCaseUrlValue.Contains("://") || Constants.UrlProtocols.Any(x => lowerCaseUrlValue.Contains(x)) == true) ? fixedUrlValue : "http://" + fixedUrlValue) + "'>"
                                + HttpUtility.HtmlEncode(value)
                                + "</a></span>";
                        break;
                    // The value is shown as entered, not parsed as a number, followed by the
                    // current culture's currency symbol in its own span.
                    case CustomFieldType.Currency:
                        temp = "<span class='displayspan'>"
                                + HttpUtility.HtmlEncode(value)
                                + "</span><span class='displayspan'>"
                                + HttpContext.Current.Server.HtmlEncode(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol)
                                + "</span>";
                        break;
                    // Each comma-separated item becomes its own encoded list item with no
                    // trimming, so spaces after commas are kept.
                    case CustomFieldType.MultiSelect:
                        StringBuilder sb = new StringBuilder();
                        List<string> split = value.Split(',').ToList();

                        sb.AppendLine("<ul style='margin-top:0px;margin-bottom:0px;padding:0;list-style:none;'>");
                        foreach (string val in split)
                        {
                            sb.AppendLine("<li>" + HttpUtility.HtmlEncode(val) + "</li>");
                        }
                        sb.AppendLine("</ul>");
                        temp = sb.ToString();
                        break;

                    // Any other field type is shown as plain encoded text.
                    default:
                        temp = "<span class='displayspan'>"
                            + HttpUtility.HtmlEncode(value)
                            + "</span>";
                        break;
                }
            }

            // Callers receive "" for blank input, so they can append the result without checking
            // it.
            return temp;
        }

        /// <summary>
        /// Dismisses an event reminder for the current agent.
        /// </summary>
        /// <param name="dismiss"></param>
        /// <param name="eventID"></param>
        internal static void dismissReminder(bool dismiss, int eventID)
        {
            // With dismiss true the given eventID is used and no response is written. With dismiss
            // false the id comes from the request's "eid" and the JSON result is written.
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject erro = new JsReturnObject();
            try
            {
                //parse the id.
                int eventid = dismiss ? eventID : int.Parse(context.Request["eid"]);

                // The reminder is dismissed for the current agent only.
                EventReminderController.DismissReminder(eventid, User.Current().AgentID);

            }
            catch (Exception ex)
            {
                //log
                ErrorLogging.LogToFile(ex, "");

                //show the error
                erro.Error = true;
                erro.Emsg = ex.Message;
            }
            // Errors are logged on both paths, but only a request-driven call reports them to the
            // client.
            if (!dismiss)
                page.Response.Write(erro.GetJson());
        }
        /// <summary>
        /// Generate teamlimition for sql query and relative params lis
        /// </summary>
        /// <param name="teller">params teller</param>
        /// <returns></returns>
        public static object[] GetTeamLimitation(ref int teller, WebUser user = null)
        {
            // Returns a pair: [0] is an SQL fragment that opens with " AND (" and closes at the
            // end, and [1] is a List<IDbDataParameter> for the type ids. teller numbers those
            // parameters from the caller's counter and is left one past the last name used:
            // starting at 3 with two new type ids gives @p3 and @p4, and teller ends at 5. The
            // fragment also uses @agentid and @userid, which are not in the list and must be added
            // by the caller.
            object[] ret = new object[2];
            // Tickets without a team (teamid NULL or '') always pass the condition.
            string teamsStr = " AND (htblticketteam.teamid IS NULL OR htblticketteam.teamid = ''";
            List<IDbDataParameter> listParams = new List<IDbDataParameter>();

            int agentId;
            // A null user means the current user, for both the agent id and the cache lookups
            // below.
            if (user != null)
                agentId = user.AgentID;
            else
            {
                agentId = User.Current().AgentID;
                user = User.Current();
            }
            //get the agent
            Agent currentAgent = AgentController.GetCachedAgent(agentId);
            // A missing agent or a null team list is treated as no teams.
            Dictionary<int, Team> teams = currentAgent == null || currentAgent.Teams == null ? new Dictionary<int, Team>() : currentAgent.Teams;
            // Collects type ids already added, so a type shared by several teams gets only one
            // parameter.
            List<string> allreadyFound = new List<string>();

            try
            {
                //check for all teams
                foreach (Team team in teams.Values)
                {
                    // Team ids are integers written straight into the SQL; only type ids are
                    // passed as parameters.
                    teamsStr += " OR htblticketteam.teamid = " + team.TeamID;
                    // The cached value is a comma-separated list of ticket type ids for the team;
                    // empty entries are dropped by the split.
                    string val = CacheController.GetItemFromCache(CacheItem.Team, TranslationAttribute.TicketTypes, team.TeamID.ToString(), user);
                    foreach (string id in val.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!allreadyFound.Contains(id))
                        {
                            teamsStr += " OR htblticket.tickettypeid = @p" + teller;
                            listParams.Add(DB.NewDBParameter("@p" + teller, id));
                            teller++;
                            allreadyFound.Add(id);
                        }
                    }
                }
                // Only when the agent has no teams is this extra team comparison added.
                if (teams.Count == 0)
                {
                    teamsStr += " OR htblticketteam.teamid = -1";
                }
            }
            catch (Exception ex)
            {
                // On failure the clauses built so far are kept and the closing clauses below are
                // still appended, so the parentheses stay balanced.
                ErrorLogging.LogToFile(ex,"");
            }
            // The agent also sees tickets they are subscribed to.
            teamsStr += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketsubscribers WHERE agentid = @agentid AND ticketid IS NOT NULL)";
            // Tickets assigned to the agent, or submitted by the user, also pass.
            teamsStr += " OR htblticket.agentid = @agentid OR htblticket.fromuserid = @userid";
            // The last clause closes the parenthesis opened at the start of the fragment.
            teamsStr += " OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid AND ticketid IS NOT NULL))";
            // The caller must append the fragment and add the parameters to the same command.
            ret[0] = teamsStr;
            ret[1] = listParams;

            return ret;

        }

        /// <summary>
        /// Replies with the assigned agent's user name, domain and username for the ticket in "id".
        /// </summary>
        private static void getup()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject erro = new JsReturnObject();

            try
            {
                //get the data
                int ticketId = int.Parse(context.Request["id"]);

                //do the action
                string query = "SELECT htblticket.agentid, htblusers.name, htblusers.userdomain, htblusers.username FROM htblticket INNER JOIN \r\n                                                    htblagents ON htblagents.agentid = htblticket.agentid INNER JOIN\r\n                                                    htblusers ON htblusers.userid = htblagents.userid WHERE htblticket.ticketid = @p1";

                // The inner joins return no row when the ticket has no agent or the agent has no
                // user record.
                DataTable dt = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", ticketId));
                if (dt.Rows.Count > 0)
                {
                    // At most one row of three strings is added; a ticket with no match gives an
                    // empty AddedRows and no error.
                    erro.AddedRows.Add(new string[] { dt.Rows[0]["name"].ToString(), dt.Rows[0]["userdomain"].ToString(), dt.Rows[0]["username"].ToString() });

                }

            }
            catch (Exception ex)
            {
                //log
                ErrorLogging.LogToFile(ex, "");

                //show the error
                erro.Error = true;
                erro.Emsg = ex.Message;
            }

            // The JSON is written on both paths, with the error message set only when parsing or
            // the query failed.
            page.Response.Write(erro.GetJson());
        }

        /// <summary>
        /// Get description of ticket
        /// </summary>
        /// <param name="ticketid"></param>
        /// <param name="forceRefresh"></param>
        /// <returns></returns>
        internal static string GetTicketDescription(int ticketid, bool forceRefresh)
        {

            // Returns at most 250 characters of the ticket's description note, with tags removed
            // and whitespace folded, served from the cache unless forceRefresh is true.
            string html;
            //get the cached item
            System.Runtime.Caching.CacheItem cCache;

            try
            {
                // The lock is held only for the lookup and released before the query, so
                // concurrent misses may each query the database.
                Monitor.Enter(CacheController.GetFromCache(CacheItem.Ticketdescription_lock));

                MemoryCache cache = (MemoryCache)CacheController.GetFromCache(CacheItem.Ticketdescription);
                cCache = cache.GetCacheItem(ticketid.ToString());
            }
            finally
            {
                Monitor.Exit(CacheController.GetFromCache(CacheItem.Ticketdescription_lock));
            }


            //only get it when it is not found or it's 
            if (cCache != null && !forceRefresh)
            {
                // A cache hit returns the stored text without touching the database.
                html = cCache.Value.ToString();
            }
            else
            {

                // The note with notetype 3 is used; if there are several, the first row returned
                // is taken.
                string query = "SELECT note FROM htblnotes WHERE ticketid = @p1 AND notetype = 3";


                DataTable dt = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", ticketid));
                // A missing note gives "", which is still cached, so later calls return "" until
                // the entry expires or forceRefresh is used. Tags are then stripped and whitespace
                // runs folded: "<p>Hi   <b>there</b></p>" becomes "Hi there". HTML entities are
                // kept, and the text is cut to 250 characters.
                html = dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";



                //remove the html
                html = Regex.Replace(Regex.Replace(html, @"<[^>]+>", "").Trim(), @"\s{2,}", " ");
                //cut it
                html = html.Length > 250 ? html.Substring(0, 250) : html;


                //cache it!
                try
                {
                    // Presence is checked again under the lock, because another request may have
                    // cached the ticket since the first lookup.
                    Monitor.Enter(CacheController.GetFromCache(CacheItem.Ticketdescription_lock));

                    MemoryCache cache = (MemoryCache)CacheController.GetFromCache(CacheItem.Ticketdescription);
                    cCache = cache.GetCacheItem(ticketid.ToString());

                    // Replaces an existing entry, or adds a new one with a 24-hour sliding
                    // expiration.
                    if (cCache != null)
                        cache[ticketid.ToString()] = html;
                    else
                        cache.Add(ticketid.ToString(), html, new CacheItemPolicy() { SlidingExpiration = TimeSpan.FromHours(24) });
                }
                finally
                {
                    Monitor.Exit(CacheController.GetFromCache(CacheItem.Ticketdescription_lock));
                }
            }
            // With forceRefresh the freshly built text is returned and has also replaced the
            // cached copy.
            return html;
        }
    }
}
