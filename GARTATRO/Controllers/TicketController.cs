/*
 * Reads tickets and their custom field values from the helpdesk database, checks proposed custom
 * field values against each field's type, writes those values with history entries, and works out
 * how far the current user may see or change a ticket. The custom field helpers find a field by
 * name with a LIKE query on htblcustomfields and read its numeric type to pick a check. For
 * list-style types they also compare the value with the visible rows of htblcustomfieldvalues.
 * Validation does not throw on a bad value: it returns messages joined by " | ", so callers must
 * test for an empty result before writing. The access checks build on each other: GetTicketAccess
 * grades the current user's access, HasTicketAccess and HasEditRights reduce that grade to yes or
 * no, and MayChangeState reuses HasTicketAccess. All members except the empty constructor are
 * static, and all database work goes through DB with named parameters.
 */
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.WS;
using Ticket = GARTATRO.Models.Ticket;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Holds no instance state, so callers use the static members through the type name and never
    /// need an instance.
    /// </summary>
    public class TicketController
    {
        public TicketController()
        {
        }


        /// <summary>
        /// Builds a Ticket from the id and subject columns of a row. A null row gives a null
        /// ticket, which lets GetTicket pass on a missing ticket without a separate check.
        /// </summary>
        internal static Ticket MapTicket(DataRow dr)
        {
            Ticket ticket = null;
            if (dr != null)
            {
                // The row must carry "ticketid" and "subject" columns, as the query in
                // getTicketRow selects. FixDbNull converts each column value to the given type.
                ticket = new Ticket(Utils.FixDbNull<int>(dr["ticketid"]), Utils.FixDbNull<string>(dr["subject"]));
            }
            return ticket;
        }

        /// <summary>
        /// Returns the first matching row, or null when no ticket has that id. Since ticketid is
        /// the only filter, at most one row is expected.
        /// </summary>
        internal static DataRow getTicketRow(int id)
        {
            string sql = "SELECT ticketid, subject FROM htblticket WHERE ticketid=@ticketid";
            IDbDataParameter[] parameters = { DB.NewDBParameter("@ticketid", id) };
            DataTable dTicket = DB.ExecuteDataset(sql, true, parameters);
            if (dTicket.Rows.Count > 0)
            {
                return dTicket.Rows[0];
            }
            return null;
        }
        
        /// <summary>
        /// Chains getTicketRow and MapTicket, so an unknown id returns null rather than throwing.
        /// </summary>
        public static Ticket GetTicket(int id)
        {
            DataRow dr = getTicketRow(id);
            return MapTicket(dr);
        }

        /// <summary>
        /// True when the database is not SQL Server (the compact database file).
        /// </summary>
        public static bool IsSQLiteConnection()
        {
            // The negation of the cached SQL Server flag. checkCustomField and deleteCustomField
            // read the same flag to decide whether to escape "[" in LIKE patterns.
            return !(bool)CacheController.GetFromCache(CacheItem.IsSqlServer);
        }

        /// <summary>
        /// Checks a batch of custom field values, each given by field name, and returns all
        /// problems as one string. An empty string means every value passed.
        /// </summary>
        internal static string checkCustomFields(string[] fields, string[] newValues, int? tickettypeid, int typeisinvisible)
        {
            string errormessage = "";
            // fields and newValues are parallel arrays: newValues[i] belongs to fields[i], so
            // newValues must be at least as long as fields.
            for (int i = 0; i < fields.Length; i++)
            {
                string fieldname = fields[i];
                string sqlfieldid = "SELECT fieldid from htblcustomfields where name LIKE @name";
                IDbDataParameter[] parametersfieldid = { DB.NewDBParameter("@name", fieldname) };
                // The name is matched with LIKE exactly as given, without the "[" escaping that
                // checkCustomField applies. If no field matches, unboxing the null result to int
                // throws a NullReferenceException.
                int fieldID = (int)DB.ExecuteScalar(sqlfieldid, true, parametersfieldid);
                List<int> fieldIDs = new List<int>();
                fieldIDs.Add(fieldID);

                string value = newValues[i];
                //check if date or combo and allowed formatting
                string sqltype = "select type from htblcustomfields where name LIKE @name";
                IDbDataParameter[] parameterstype = { DB.NewDBParameter("@name", fieldname) };
                // Runs a second query on the same name to read the field's type code, which is
                // then cast to CustomFieldType to choose the check below.
                int type = (int)DB.ExecuteScalar(sqltype, true, parameterstype);
                CustomFieldType ftype = (CustomFieldType)type;

                switch (ftype)
                {
                    case CustomFieldType.Date:
                        DateTime datevalue;
                        // Accepts any text that DateTime.TryParse can read with invariant culture,
                        // for example an ISO 8601 timestamp. RoundtripKind only affects how a "Z"
                        // or offset suffix sets the Kind, not whether parsing succeeds.
                        if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out datevalue))
                            errormessage += "A date custom field should only contain date values | ";
                        break;

                    case CustomFieldType.Combobox:
                        // Only option rows flagged visible = 1 count as allowed, so a hidden
                        // option is rejected even when it still exists.
                        string sqlcombo = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                        IDbDataParameter[] parameterscombo = { DB.NewDBParameter("@fieldid", fieldID) };
                        DataTable dtvalues = DB.ExecuteDataset(sqlcombo, true, parameterscombo);
                        List<string> values = new List<string>();
                        if (dtvalues.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtvalues.Rows)
                            {
                                values.Add(dr["value"].ToString());
                            }
                            // Comparison ignores case, so a stored option "High" accepts "high" or
                            // "HIGH", but surrounding spaces still make a value fail.
                            if (!values.Contains(value, StringComparer.OrdinalIgnoreCase))
                                errormessage += "Given value is not a valid option for this combobox | ";
                        }
                        else
                            errormessage += "No values found for this combobox. | ";
                        break;
                    case CustomFieldType.Radiobuttons:
                        // Radio buttons use the same visible-options lookup and case-insensitive
                        // match as the combobox case above.
                        string sqlradio = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                        IDbDataParameter[] parametersradio = { DB.NewDBParameter("@fieldid", fieldID) };
                        DataTable radiovalues = DB.ExecuteDataset(sqlradio, true, parametersradio);
                        List<string> radiooptions = new List<string>();
                        if (radiovalues.Rows.Count > 0)
                        {
                            foreach (DataRow dr in radiovalues.Rows)
                            {
                                radiooptions.Add(dr["value"].ToString());
                            }
                            if (!radiooptions.Contains(value, StringComparer.OrdinalIgnoreCase))
                                errormessage += "Given value is not a valid option for this radiobutton | ";
                        }
                        else
                            errormessage += "No values found for this combobox. | ";
                        break;
                    case CustomFieldType.Currency:
                        float currenctvalue;
                        // NumberStyles.Currency with invariant culture accepts "," as a group
                        // separator and "." as the decimal point. For example, "1,234.50" parses
                        // as 1234.5, while "1.234,50" fails.
                        if (!float.TryParse(value, NumberStyles.Currency, CultureInfo.InvariantCulture, out currenctvalue))
                            errormessage += "A currency custom field should only contain numbers or commas | ";
                        break;
                    case CustomFieldType.Numeric:
                        float numericvalue;
                        // Numeric fields share the Currency number style, so group separators, a
                        // leading sign and parentheses are accepted: "(5)" parses as -5.
                        if (!float.TryParse(value, NumberStyles.Currency, CultureInfo.InvariantCulture, out numericvalue))
                            errormessage += "A numeric custom field should only contain numbers or commas | ";
                        break;
                    case CustomFieldType.Time:
                        DateTime timeValue;
                        // Time values go through the same full date-time parse as Date and
                        // DateTime, so a bare time such as "14:30" passes when DateTime.TryParse
                        // accepts it.
                        if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out timeValue))
                            errormessage += "A datetime custom field should only contain datetime values | ";
                        break;
                    case CustomFieldType.ColorCombobox:
                        // Color comboboxes are checked like plain comboboxes: the value must equal
                        // one visible option text, ignoring case.
                        string sqlcolor = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                        IDbDataParameter[] parameterscolor = { DB.NewDBParameter("@fieldid", fieldID) };
                        DataTable dtvalues_color = DB.ExecuteDataset(sqlcolor, true, parameterscolor);
                        List<string> values_color = new List<string>();
                        if (dtvalues_color.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtvalues_color.Rows)
                            {
                                values_color.Add(dr["value"].ToString());
                            }
                            if (!values_color.Contains(value, StringComparer.OrdinalIgnoreCase))
                                errormessage += "Given value is not a valid option for this combobox | ";
                        }
                        else
                            errormessage += "No values found for this combobox. | ";
                        break;
                    case CustomFieldType.DateTime:
                        DateTime datetimeValue;
                        if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out datetimeValue))
                            errormessage += "A datetime custom field should only contain datetime values | ";
                        break;
                    case CustomFieldType.MultiSelect:
                        // Multi-select fields store several options in one comma-separated string,
                        // so each piece is checked on its own against the visible options.
                        string sqlmulti = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                        IDbDataParameter[] parametersmulti = { DB.NewDBParameter("@fieldid", fieldID) };
                        DataTable dtvalues_multi = DB.ExecuteDataset(sqlmulti, true, parametersmulti);
                        List<string> values_multi = new List<string>();
                        if (dtvalues_multi.Rows.Count > 0)
                        {
                            foreach (DataRow dr in dtvalues_multi.Rows)
                            {
                                values_multi.Add(dr["value"].ToString());
                            }
                            // Pieces are not trimmed. "Red,Blue" checks "Red" and "Blue", but
                            // "Red, Blue" checks " Blue" with a leading space, which matches only
                            // an option stored that way.
                            string[] multivalues = value.Split(',');
                            for (int j = 0; j < multivalues.Length; j++)
                            {
                                if (!values_multi.Contains(multivalues[j], StringComparer.OrdinalIgnoreCase))
                                    errormessage += "Given value " + multivalues[j] + " is not a valid option for this combobox | ";
                            }
                            
                        }
                        else
                            errormessage += "No values found for this combobox. | ";
                        // A type with no case here, such as Checkbox in this batch method, adds no
                        // message, so its value always passes.
                        break;
                }
            }

            // Messages end with " | ", so a caller can split the result on that separator to list
            // the individual errors.
            return errormessage;
        }


        /// <summary>
        /// Checks one value for one field and names the field in each message. The type is looked
        /// up by name, but the option lists are read by the fieldID argument, so both must refer to
        /// the same field.
        /// </summary>
        internal static string checkCustomField(int? id, int fieldID, string fieldname, string value)
        {
            string errormessage = "";
            // On SQL Server, "[" opens a character class in LIKE, so it becomes "[[]" to match a
            // literal bracket. For example, "Cost [EUR]" becomes "Cost [[]EUR]". Other databases
            // get the name unchanged.
            string mfieldname = (bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? fieldname.Replace("[", "[[]") : fieldname;
            string sqltype = "select type from htblcustomfields where name LIKE @name";
            IDbDataParameter[] parameterstype = { DB.NewDBParameter("@name", mfieldname) };
            // If no field matches the name, unboxing the null scalar throws a
            // NullReferenceException before any check runs.
            int type = (int)DB.ExecuteScalar(sqltype, true, parameterstype);
            CustomFieldType ftype = (CustomFieldType)type;
            // Each case appends at most one message, except MultiSelect, which can add one per
            // rejected piece. Types without a case return an empty string.
            switch (ftype)
            {
                case CustomFieldType.Date:
                    DateTime datevalue;
                    if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out datevalue))
                        errormessage += "A date custom field should only contain date values. | ";
                    break;

                case CustomFieldType.Combobox:
                    // Option lists come from htblcustomfieldvalues filtered on the fieldID
                    // argument and the visible flag. An empty list reports that no values exist
                    // instead of rejecting the value itself.
                    string sqlcombo = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                    IDbDataParameter[] parameterscombo = { DB.NewDBParameter("@fieldid", fieldID) };
                    DataTable dtvalues = DB.ExecuteDataset(sqlcombo, true, parameterscombo);
                    List<string> values = new List<string>();
                    if (dtvalues.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtvalues.Rows)
                        {
                            values.Add(dr["value"].ToString());
                        }
                        if (!values.Contains(value, StringComparer.OrdinalIgnoreCase))
                            errormessage += "Given value is not a valid option for combobox " + fieldname + ". | ";
                    }
                    else
                        errormessage += "No values found for combobox. " + fieldname + ". | ";
                    break;
                case CustomFieldType.Radiobuttons:
                    string sqlradio = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                    IDbDataParameter[] parametersradio = { DB.NewDBParameter("@fieldid", fieldID) };
                    DataTable radiovalues = DB.ExecuteDataset(sqlradio, true, parametersradio);
                    List<string> radiooptions = new List<string>();
                    if (radiovalues.Rows.Count > 0)
                    {
                        foreach (DataRow dr in radiovalues.Rows)
                        {
                            radiooptions.Add(dr["value"].ToString());
                        }
                        if (!radiooptions.Contains(value, StringComparer.OrdinalIgnoreCase))
                            errormessage += "Given value is not a valid option for radiobuttons " + fieldname + ". | ";
                    }
                    else
                        errormessage += "No values found for radiobuttons. " + fieldname + ". | ";
                    break;
                case CustomFieldType.Currency:
                    float currenctvalue;
                    // Same rule as the batch check: NumberStyles.Currency with invariant culture,
                    // so "1,000.25" passes and "abc" adds a message naming the field.
                    if (!float.TryParse(value, NumberStyles.Currency, CultureInfo.InvariantCulture, out currenctvalue))
                        errormessage += "Currency custom field " + fieldname + " should only contain numbers or commas. | ";
                    break;
                case CustomFieldType.Numeric:
                    float numericvalue;
                    if (!float.TryParse(value, NumberStyles.Currency, CultureInfo.InvariantCulture, out numericvalue))
                        errormessage += "Numeric custom field " + fieldname + " should only contain numbers or commas. | ";
                    break;
                case CustomFieldType.Time:
                    DateTime timeValue;
                    if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out timeValue))
                        errormessage += "Time custom field " + fieldname + " should only contain datetime values. | ";
                    break;
                case CustomFieldType.ColorCombobox:
                    string sqlcolor = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                    IDbDataParameter[] parameterscolor = { DB.NewDBParameter("@fieldid", fieldID) };
                    DataTable dtvalues_color = DB.ExecuteDataset(sqlcolor, true, parameterscolor);
                    List<string> values_color = new List<string>();
                    if (dtvalues_color.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtvalues_color.Rows)
                        {
                            values_color.Add(dr["value"].ToString());
                        }
                        if (!values_color.Contains(value, StringComparer.OrdinalIgnoreCase))
                            errormessage += "Given value is not a valid option for this color combobox " + fieldname + ". | ";
                    }
                    else
                        errormessage += "No values found for combobox. " + fieldname + ". | ";
                    break;
                case CustomFieldType.DateTime:
                    DateTime datetimeValue;
                    if (!DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out datetimeValue))
                        errormessage += "Datetime custom field " + fieldname + " should only contain datetime values. | ";
                    break;
                case CustomFieldType.MultiSelect:
                    string sqlmulti = "select value from htblcustomfieldvalues where fieldid = @fieldid and visible = 1";
                    IDbDataParameter[] parametersmulti = { DB.NewDBParameter("@fieldid", fieldID) };
                    DataTable dtvalues_multi = DB.ExecuteDataset(sqlmulti, true, parametersmulti);
                    List<string> values_multi = new List<string>();
                    if (dtvalues_multi.Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtvalues_multi.Rows)
                        {
                            values_multi.Add(dr["value"].ToString());
                        }
                        // Each comma-separated piece is matched as is, spaces included, and each
                        // failing piece adds its own message, so "A,X,Y" with only "A" valid
                        // produces two messages.
                        string[] multivalues = value.Split(',');
                        for (int j = 0; j < multivalues.Length; j++)
                        {
                            if (!values_multi.Contains(multivalues[j], StringComparer.OrdinalIgnoreCase))
                                errormessage += "Given value " + multivalues[j] + " is not a valid option for combobox " + fieldname + ". | ";
                        }
                    }
                    else
                        errormessage += "No values found for combobox. " + fieldname + ". | ";
                    break;
                // Only "true" or "false" in any letter case pass. checkBoolean turns the same two
                // words into their stored form "1" and "0".
                case CustomFieldType.Checkbox:
                    if (!value.ToLower().Equals("true") && !value.ToLower().Equals("false"))
                        errormessage += "Checkbox custom field " + fieldname + " should only contain true or false values. | ";
                    else
                        value = value.ToLower().Equals("true") ? "1" : "0";
                    break;
            }

            // An empty result means the value is acceptable for the field's type.
            return errormessage;
            
        }

        /// <summary>
        /// Maps "true" to "1" and "false" to "0", ignoring case. Any other text, such as "yes" or
        /// "", is returned unchanged, so the caller must validate it first.
        /// </summary>
        internal static string checkBoolean(string value)
        {
            if (value.ToLower().Equals("true"))
                value = "1";
            else if (value.ToLower().Equals("false"))
                value = "0";

            return value;
        }

        /// <summary>
        /// Inserts a new value row for a ticket and field without checking for an existing row and
        /// without writing history. updateCustomField is the path that does both.
        /// </summary>
        internal static void addCustomField(int id, int? tickettypeid, int fieldID, string value)
        {
            string sqltypecustom = "SELECT tickettypecustomfieldid from htbltickettypecustomfield where tickettypeid = @tickettypeid and fieldid = @fieldid";
            int ttypeid;
            try
            {

                // Looks up the link between the ticket type and the field. When no link row
                // exists, unboxing the null scalar to int throws a NullReferenceException, which
                // the catch turns into 0.
                ttypeid= (int)DB.ExecuteScalar(sqltypecustom, DB.NewDBParameter("@tickettypeid", tickettypeid), DB.NewDBParameter("@fieldid", fieldID));
            }
            catch (NullReferenceException)
            {
                // 0 is stored as tickettypefieldid to mean the field is not tied to this ticket
                // type.
                ttypeid = 0;
            }
           

            // A second call for the same ticket and field adds another row rather than replacing
            // the first.
            string sqlAdd = "insert into htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) VALUES (@ticketid, @fieldid, @data, @tickettypefieldid)";
            IDbDataParameter[] parametersadd = {
                                        DB.NewDBParameter("@ticketid", id),
                                        DB.NewDBParameter("@fieldid", fieldID),
                                        DB.NewDBParameter("@data", value),
                                        DB.NewDBParameter("@tickettypefieldid", ttypeid)};
            DB.ExecuteNonQuery(sqlAdd, parametersadd);
        }

        /// <summary>
        /// Writes one custom field value for a ticket. It updates the existing row only when the
        /// text differs, inserts a row only for a non-blank value, and records a history entry
        /// whenever it writes.
        /// </summary>
        internal static void updateCustomField(int id, string fieldname, string value, int tickettypeid, int fieldid)
        {
            string sqlttypecustom = "SELECT tickettypecustomfieldid from htbltickettypecustomfield where tickettypeid = @tickettypeid and fieldid = @fieldid";
            DataTable dtypecustom = DB.ExecuteDataset(sqlttypecustom,DB.NewDBParameter("@tickettypeid", tickettypeid), DB.NewDBParameter("@fieldid", fieldid));
            int ttypeid;
            // The ticket-type link id is taken from the first row if any, otherwise 0, the same
            // fallback that addCustomField uses.
            if (dtypecustom.AsEnumerable().Any())
            {
                ttypeid = (int)dtypecustom.Rows[0]["tickettypecustomfieldid"];
            }
            else
            {
                ttypeid = 0;
            }

            // Only the first existing row for this ticket and field is considered below.
            string sql = "select * from htblticketcustomfield where ticketid =  @ticketid and fieldid = @fieldid";
            DataTable dt = DB.ExecuteDataset(sql, DB.NewDBParameter("@ticketid", id),
                                                  DB.NewDBParameter("@fieldid", fieldid)
                                                  );

            if (dt.AsEnumerable().Any())
            {
                // Values are compared as text, so rewriting the same value issues no update and
                // logs no history.
                if (dt.Rows[0]["data"].ToString() != value)
                {
                    int ticketcustomfieldid = (int)dt.Rows[0]["ticketcustomfieldid"];
                    string sqlu = "update htblticketcustomfield set ticketid = @ticketid, fieldid = @fieldid, data = @data, tickettypefieldid = @tickettypefieldid where ticketcustomfieldid = @ticketcustomfieldid";
                    IDbDataParameter[] parametersu = {  
                                                    DB.NewDBParameter("@ticketid", id),
                                                     DB.NewDBParameter("@fieldid", fieldid),
                                                     DB.NewDBParameter("@data", value),
                                                    DB.NewDBParameter("@tickettypefieldid", ttypeid),
                                                     DB.NewDBParameter("@ticketcustomfieldid", ticketcustomfieldid)};
                    DB.ExecuteNonQuery(sqlu, parametersu);

                    // Action carries the previous data and NewValue the new one, so the history
                    // entry holds both sides of the change.
                    Dictionary<HistoryItem, object> hitems = new Dictionary<HistoryItem, object>() 
                            { 
                                { HistoryItem.Action, dt.Rows[0]["data"]}, 
                                { HistoryItem.Status, 1 }, 
                                { HistoryItem.FieldID, fieldid },
                                { HistoryItem.NewValue, value }
                            };
                    // Chooses the history type from the old and new values. For example, "" to "X"
                    // is logged as added, "A" to "B" as altered, and "A" to "" as removed.
                    if (string.IsNullOrWhiteSpace(dt.Rows[0]["data"].ToString()) && !string.IsNullOrWhiteSpace(value))
                        HistoryController.InsertHistory(HistoryType.CustomfieldAdded, id, hitems);
                    else if (!string.IsNullOrWhiteSpace(value))
                        HistoryController.InsertHistory(HistoryType.CustomfieldAltered, id, hitems);
                    else
                        HistoryController.InsertHistory(HistoryType.CustomfieldRemoved, id, hitems);
                }
            }
            else if(!string.IsNullOrWhiteSpace(value))
            {
                // With no existing row, a blank value writes nothing, so clearing a field that was
                // never set leaves no trace.
                string sqlAdd = "insert into htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) VALUES (@ticketid, @fieldid, @data, @tickettypefieldid)";
                IDbDataParameter[] parametersadd = {
                                        DB.NewDBParameter("@ticketid", id),
                                        DB.NewDBParameter("@fieldid",fieldid),
                                        DB.NewDBParameter("@data", value),
                                        DB.NewDBParameter("@tickettypefieldid", ttypeid)};
                DB.ExecuteNonQuery(sqlAdd, parametersadd);

                // No Action entry is added here, because there is no previous value to record.
                Dictionary<HistoryItem, object> hitems = new Dictionary<HistoryItem, object>()
                { 
                    { HistoryItem.Status, 1 }, 
                    { HistoryItem.FieldID, fieldid  },
                    { HistoryItem.NewValue, value }
                };
                HistoryController.InsertHistory(HistoryType.CustomfieldAdded, id, hitems);
            }

            // This refresh runs on every path, including the one where nothing was written.
            HelpdeskActions.GetCustomFields(id, true);
        }
        
        /// <summary>
        /// Removes every stored value of one custom field from one ticket. It throws if the field
        /// name is unknown, if the ticket has no value for it, or if the delete fails.
        /// </summary>
        internal static void deleteCustomField(int id, string fieldname)
        {
            int fieldid;

            try
            {
                // On SQL Server, "[" is escaped for LIKE here as in checkCustomField, so names
                // containing brackets match literally.
                string mfieldname = (bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? fieldname.Replace("[", "[[]") : fieldname;
                string sqlfieldid = "SELECT fieldid from htblcustomfields where name LIKE @name";

                IDbDataParameter[] parameters1 = { DB.NewDBParameter("@name", mfieldname) };
                fieldid = (int)DB.ExecuteScalar(sqlfieldid, parameters1);

            }
            catch (NullReferenceException)
            {
                // Unboxing a null scalar, meaning no field with that name, is reported as a
                // NullReferenceException whose message names the field.
                throw new NullReferenceException("Custom field " + fieldname + " not found.");
            }


            string sql = "SELECT Count(*) from htblticketcustomfield where ticketid = @ticketid and fieldid = @fieldid";

            IDbDataParameter[] parameters = {
                                        DB.NewDBParameter("@ticketid", id),
                                        DB.NewDBParameter("@fieldid",fieldid)
                                        };
            int count = (int)(DB.ExecuteScalar(sql, parameters));

            // Counting first lets a ticket with nothing to delete fail with its own message
            // instead of silently succeeding.
            if (count == 0)
                throw new Exception("There were no custom field values to delete.");
            try
            {
                // Deletes all rows for the ticket and field pair, so duplicate rows left by
                // addCustomField go away together.
                string sqlAdd = "delete from htblticketcustomfield where ticketid =  @ticketid and fieldid = @fieldid";
                IDbDataParameter[] parametersadd = {
                                        DB.NewDBParameter("@ticketid", id),
                                        DB.NewDBParameter("@fieldid",fieldid)
                                        };
                DB.ExecuteNonQuery(sqlAdd, parametersadd);
            }
            catch (Exception e)
            {
                // Any database error is rethrown as a plain Exception that keeps only the inner
                // message text.
                throw new Exception("Could not delete custom field value. Something went wrong. " + e.Message);
            }
        }

        /// <summary>
        /// Edit rights need the current user to be an agent who either holds AccessAllTickets or
        /// gets full AgentAccess. View-only or internal-only subscriptions are not enough.
        /// </summary>
        public static bool HasEditRights(int ticketid) {
            return User.Current().IsAgent() && (User.Current().IsInRole(Permission.AccessAllTickets) || GetTicketAccess(ticketid) == TicketAccessType.AgentAccess);
        }

        /// <summary>
        /// Any grade other than None counts, including client access and view-only subscriptions.
        /// </summary>
        public static bool HasTicketAccess(int ticketid) {
            return GetTicketAccess(ticketid) != TicketAccessType.None;
        }
        /// <summary>
        /// Grades the current user's access to one ticket. Callers can pass ticketdetails and
        /// subscribed tables they have already loaded to skip those queries, but the tables must
        /// have the same columns as the queries below.
        /// </summary>
        public static TicketAccessType GetTicketAccess(int ticketid, DataTable ticketdetails = null, DataTable subscribed = null) {
            int userid = User.Current().UserID;
            int agentid = User.Current().AgentID;
            TicketAccessType access = TicketAccessType.None;
            if(ticketdetails == null) {
                // LEFT JOINs keep the ticket row when it has no agent or team. TOP 1 keeps only
                // the first row when the ticket belongs to several teams, so only that team is
                // checked later.
                string sql = @"SELECT TOP 1 htblticket.ticketid, htblticket.ticketstateid, htblticket.fromuserid, htblticket.agentid, htblticket.tickettypeid, htblusers_1.userid AS agentuserid, htblticketteam.teamid, htblticket.fromuserid
                                                FROM htblticket LEFT JOIN htblagents ON htblagents.agentid = htblticket.agentid 
                                                LEFT JOIN htblticketteam ON htblticket.ticketid = htblticketteam.ticketid 
                                                LEFT JOIN htblusers AS htblusers_1 ON htblagents.userid = htblusers_1.userid 
                                                WHERE htblticket.ticketid=@tid";
                IDbDataParameter[] parameters = { DB.NewDBParameter("@tid", ticketid) };
                ticketdetails = DB.ExecuteDataset(sql, true, parameters);
            }

            // An unknown ticket returns None.
            if(ticketdetails.Rows.Count > 0) {
                List<Client> ccClients = HelpdeskActions.GetTicketCCusers(ticketid, false);

                // Values are compared as text because agentuserid is NULL for an unassigned
                // ticket, and DBNull turns into "", which never equals a user id.
                if(userid.ToString() == ticketdetails.Rows[0]["agentuserid"].ToString()) {
                    access = TicketAccessType.AgentAccess;
                } else {
                    // The requester gets client access. Otherwise a CC client with a matching
                    // ClientID gets it too, and the loop stops at the first match.
                    if(userid == (int)ticketdetails.Rows[0]["fromuserid"]) {
                        access = TicketAccessType.ClientAccess;
                    } else {
                        foreach(Client client in ccClients) {
                            if(client.ClientID == userid) {
                                access = TicketAccessType.ClientAccess;
                                break;
                            }
                        }
                    }

                    // Agent checks run only for users with an agent id above 0, and they can raise
                    // ClientAccess to AgentAccess.
                    if(access != TicketAccessType.AgentAccess && agentid > 0) {
                        // The agent gets full access when the ticket is assigned to them, when
                        // they hold AccessAllTickets, or when the ticket has no team row, because
                        // a NULL teamid becomes "".
                        if(ticketdetails.Rows[0]["agentid"].ToString() == agentid.ToString() || User.Current().IsInRole(Permission.AccessAllTickets) || ticketdetails.Rows[0]["teamid"].ToString().Equals("")) {
                            access = TicketAccessType.AgentAccess;
                        } else {
                            // Otherwise, membership in the ticket's team through htblagentteam
                            // grants full access.
                            string query = @"SELECT agentid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2";
                            IDbDataParameter[] paramscheckteam = { 
                            DB.NewDBParameter("@p1", agentid), 
                            DB.NewDBParameter("@p2", ticketdetails.Rows[0]["teamid"].ToString()) 
                            };
                            if(DB.ExecuteDataset(query, paramscheckteam).Rows.Count > 0) {
                                access = TicketAccessType.AgentAccess;
                            }
                        }
                        if(access != TicketAccessType.AgentAccess) {
                            // Failing that, membership in any team linked to the ticket's type
                            // through htbltickettypeteams grants full access.
                            String query = @"SELECT htblagentteam.agentid FROM htblagentteam INNER JOIN htbltickettypeteams ON htbltickettypeteams.teamid = htblagentteam.teamid WHERE htblagentteam.agentid = @p1 
                                                AND htbltickettypeteams.tickettypeid = @p2";
                            IDbDataParameter[] paramsticketagent = {
                            DB.NewDBParameter("@p1", agentid),
                            DB.NewDBParameter("@p2", ticketdetails.Rows[0]["tickettypeid"])
                            };
                            if(DB.ExecuteDataset(query, true, paramsticketagent).Rows.Count > 0) {
                                access = TicketAccessType.AgentAccess;
                            }
                        }


                        // Subscriptions are the last way in. The subscribed table is loaded only
                        // when the caller did not pass one.
                        if(access != TicketAccessType.AgentAccess) {
                            if(subscribed == null) {
                                string sqlsub = @"SELECT htblticketsubscribers.agentid, htblticketsubscribers.type, htblticketsubscribers.subscriberid, htblusers.username, 
                                                htblusers.userdomain, htblusers.img, htblusers.name FROM  htblticketsubscribers INNER JOIN htblagents 
                                                ON htblticketsubscribers.agentid = htblagents.agentid INNER JOIN htblusers ON htblagents.userid = htblusers.userid
                                                WHERE htblticketsubscribers.ticketid = @p1";
                                IDbDataParameter[] parameterssub = { DB.NewDBParameter("@p1", ticketid) };
                                subscribed = DB.ExecuteDataset(sqlsub, true, parameterssub);
                            }
                            // Only the first subscriber row for this agent counts, because the
                            // break after the switch ends the loop.
                            foreach(DataRow dr in subscribed.Rows) {
                                if(agentid == (int)dr["agentid"]) {
                                    // The subscription type column is read as a TicketAccessType
                                    // value, so the stored numbers must match that enum.
                                    switch((TicketAccessType)dr["type"]) {
                                        case TicketAccessType.AgentAccess:
                                            access = TicketAccessType.AgentAccess;
                                            break;
                                        // An internal-only subscription combines with client
                                        // access. For example, a CC client who also subscribes
                                        // internal-only ends with ClientAndAgentInternalOnly.
                                        case TicketAccessType.AgentInternalOnly:
                                            if(access == TicketAccessType.None)
                                                access = TicketAccessType.AgentInternalOnly;
                                            else
                                                access = TicketAccessType.ClientAndAgentInternalOnly;
                                            break;
                                        // Any other subscription type gives view-only access, but
                                        // only when no client access was found. Existing
                                        // ClientAccess is kept.
                                        default:
                                            if(access == TicketAccessType.None)
                                                access = TicketAccessType.AgentViewOnly;
                                            break;
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return access;
        }

        /// <summary>
        /// Decides whether the current user may change the ticket's state. The optional requester
        /// and agent ids let a caller skip the ticket query, and 0 means "not known".
        /// </summary>
        public static bool MayChangeState(int ticketid, int fromuserid = 0, int ticketagentid = 0) {
            bool access = false;
            HttpContext context = HttpContext.Current;
            // The setup table must already be stored in application state under "hdsetup" with at
            // least one row.
            DataTable setup = (DataTable)context.Application["hdsetup"];
            bool clientclose = false;
            // Only text that bool.TryParse accepts, such as "True" or "false", sets clientclose.
            // Any other text, including "1", leaves client closing off.
            Boolean.TryParse(setup.Rows[0]["clientclose"].ToString(), out clientclose);
            // If either id is 0, both are reloaded from the ticket. Passing only one of them still
            // costs a query and replaces both.
            if(fromuserid == 0 || ticketagentid == 0) {
                string sql = "SELECT fromuserid, agentid FROM htblticket WHERE ticketid = @ticketid";
                IDbDataParameter[] parameters0 = { DB.NewDBParameter("@ticketid", ticketid) };
                DataTable dt = DB.ExecuteDataset(sql, parameters0);
                if(dt.Rows.Count > 0) {
                    fromuserid = (int)dt.Rows[0]["fromuserid"];
                    // TryParse leaves ticketagentid at 0 for an unassigned ticket, whose NULL
                    // agentid becomes "", so no agent matches it as owner below.
                    int.TryParse(dt.Rows[0]["agentid"].ToString(), out ticketagentid);
                }
            }
            // When clientclose is on, the requester or any CC client may change the state without
            // any agent permission.
            if(clientclose && (fromuserid == User.Current().UserID || HelpdeskActions.GetTicketCCusers(ticketid, false).Any(client => client.ClientID == User.Current().UserID))) {
                access = true;
            } else if(User.Current().IsAgent() && User.Current().IsInRole(Permission.AlterStates) && HasTicketAccess(ticketid)) {
                // Agents also need AlterStates and some access to the ticket.
                // AlterOtherAgentsStates then allows any ticket they can see.
                if(User.Current().IsInRole(Permission.AlterOtherAgentsStates)) {
                    access = true;
                } else {
                    // Without AlterOtherAgentsStates, an agent may change only tickets assigned to
                    // them.
                    if(ticketagentid == User.Current().AgentID) {
                        access = true;
                    } else {
                        //Check subscription specifics
                        String querysub = @"SELECT subscriberid FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2 AND type = 1";
                        // The last fallback is a subscription row of type 1 for this agent, and
                        // any other subscription type does not allow a state change.
                        IDbDataParameter[] paramssub = { 
                                                    DB.NewDBParameter("@p1", ticketid),
                                                    DB.NewDBParameter("@p2", User.Current().AgentID)
                                                            };
                        DataTable dtsub = DB.ExecuteDataset(querysub, paramssub);
                        if(dtsub.Rows.Count > 0)
                            access = true;
                    }
                }
            }
            // Stays false when no rule above applies.
            return access;
        }
    }
}
