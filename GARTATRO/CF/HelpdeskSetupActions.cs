/*
 * Serves the asynchronous requests of a helpdesk configuration page. Load checks the
 * EditConfiguration permission, reads the "action" request parameter and hands off to one private
 * handler; several handlers run only on postback. Most handlers parse request fields and change
 * rows in helpdesk tables: settings, deadlines, exclusions, event types, SLAs, business hours and
 * shortcuts. They then add an AuditLog entry and write a JsReturnObject as JSON, with Error and
 * Emsg filled from any exception. Where cached copies exist, the handler refreshes them after the
 * database write, through EventTypeController, HDShortcutController, UpdateController, the
 * application cache reset or Application state.
 */
using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.WS.Exclude;
using System;
using System.Collections.Generic;
using System.Data;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;

namespace GARTATRO.CF
{
    /// <summary>
    /// Holds no fields. Every handler takes its input from HttpContext.Current and its state from
    /// the database, the controller caches and Application state, so concurrent requests share only
    /// those.
    /// </summary>
    public class HelpdeskSetupActions
    {
        /// <summary>
        /// Has an event-handler signature. An action string that matches no case writes nothing,
        /// and so does a postback-only case on a non-postback request.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            var page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            var user = User.Current();
            // Runs before the dispatch, so every action below, including the demo-data deletion,
            // comes after this check. DeleteDemoDataAndDeactivateDemoMode checks the same
            // permission again itself.
            user.CheckRoleRedirect(Enums.Permission.EditConfiguration);

            // Matching is exact and case-sensitive, so "tbldeadlines", "SELECTtbldeadlines" and
            // "CHKtblscheduletypes" are distinct actions that reach different handlers.
            switch (context.Request["action"])
            {
                case "editsetting":
                    SaveSettingChanges();
                    break;
                case "SELECTtbldeadlines":
                    SetDetailloaders();
                    break;
                case "tbldeadlines":
                    SaveDeadlineChanges();
                    break;
                case "adddeadline":
                    // The adding handlers run only when the Page reports a postback. Otherwise the
                    // case breaks and nothing is inserted or written.
                    if (!page.IsPostBack) break;
                    AddDeadlineRow();
                    break;
                case "deletedeadline":
                    DeleteDeadline();
                    break;
                case "addshownrelations":
                    if (!page.IsPostBack) break;
                    AddShowRelations();
                    break;
                case "deletedisplayrelation":
                    DeleteShowRelation();
                    break;
                case "hideallrelations":
                    DeleteShowRelationed();
                    break;
                case "deleteexclusion":
                    DeleteExclusion();
                    break;
                case "addexclusion":
                    if (!page.IsPostBack) break;
                    AddExclusion();
                    break;
                case "addagentexclusion":
                    if (!page.IsPostBack) break;
                    AddAgentExclusion();
                    break;
                case "addscheduletype":
                    if (!page.IsPostBack) break;
                    AddEventType();
                    break;
                case "deletescheduletype":
                    DeleteEventType();
                    break;
                case "tblscheduletypes":
                    SaveEventTypeChanges();
                    break;
                case "scheduletypecolor":
                    EventTypeColorChange();
                    break;
                case "CHKtblscheduletypes":
                    ChkEventType();
                    break;
                case "setscheduletypedefault":
                    SetScheduleTypeDefault();
                    break;
                case "addsla":
                    if (!page.IsPostBack) break;
                    AddSLA();
                    break;
                case "deletesla":
                    DeleteSLA();
                    break;
                case "tblslas":
                    SaveSLAChanges();
                    break;
                case "editslatimes":
                    SlaTimesChanged();
                    break;
                case "editslatypes":
                    EditSLATypes();
                    break;
                case "editslaprios":
                    SlaPriosChanged();
                    break;
                case "editslasources":
                    SlaSourcesChanged();
                    break;
                case "delslaclient":
                    DeleteSLAUser();
                    break;
                case "addslaclient":
                    AddSLAUser();
                    break;
                case "editslacompanies":
                    EditSLACompanies();
                    break;
                case "editsladeps":
                    EditSLADeps();
                    break;
                case "SELECTtblslas":
                    SetSlaDetailloaders();
                    break;
                case "slasort":
                    SorFormSlas();
                    break;
                case "setbusinesshours":
                    SetBusinessHours();
                    break;
                case "CHKtblslas":
                    ChkSla();
                    break;
                case "editshortcut":
                    EditShortcut();
                    break;
                case "deletedemodatadisplay":
                    break;
                case "deletedemotickets":
                    DeleteDemoDataAndDeactivateDemoMode();
                    break;
            }
        }

        /// <summary>
        /// Saves one setting column. "field" names the column, "value" is a JSON object holding the
        /// new value under that same key, and "type" picks the branch: "2" for a checkbox, "1" with
        /// field ticketshover for the radio group, anything else for plain fields. For example,
        /// field maxkbarticles with value {"maxkbarticles":"10"} stores the integer 10 in htblsetup
        /// and echoes the JSON back.
        /// </summary>
        private static void SaveSettingChanges()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                string fieldname = context.Request["field"];
                // The column name is concatenated into the SQL text, so only letters, digits and
                // underscores pass. "max kb" is rejected with a CustomException whose message goes
                // back to the client without a log entry. An absent field reaches Regex.IsMatch as
                // null and ends in the logged error path.
                if (!Regex.IsMatch(fieldname, "^[A-Za-z0-9_]+$"))
                {
                    throw new Exceptions.CustomException("Invalid field.");
                }
                var serializer = new JavaScriptSerializer();
                Dictionary<string, string> values = serializer.Deserialize<Dictionary<string, string>>(context.Request["value"]);
                // Throws KeyNotFoundException when the JSON object lacks the field name as a key,
                // which ends as a logged error response before anything is written.
                object newvalue = values[fieldname];
                // For checkboxes only the exact string "on" becomes true; any other value, "true"
                // included, becomes false.
                if (context.Request["type"] == "2") { newvalue = newvalue.ToString() == "on"; }
                int tempvalue;
                // Runs for every type after the checkbox step, so a numeric string replaces
                // newvalue with an int: "1" stores 1 even when type is "2". When parsing fails
                // tempvalue is 0, which the ticketshover branch renders as "Ticket description".
                if (int.TryParse(values[fieldname], out tempvalue)) { newvalue = tempvalue; }
                string table = "htblsetup";
                if (fieldname == "interfacelinks" || fieldname == "interfacelinkhostname") { table = "htblemailsetup"; } // allowkblinks: htblsetup's, as the ticket reads it

                // Used only in the checkbox audit text; when absent, the field name is shown
                // instead.
                string description = context.Request["description"];
                // Each branch reads the old value before its UPDATE so the audit entry can show
                // before and after. None of the UPDATEs has a WHERE clause, so the column is set
                // on every row of the chosen table.
                if (context.Request["type"] == "2")
                {
                    // The unboxing needs a bit column. Any other column type throws
                    // InvalidCastException here, before anything is written.
                    var oldvalue = (bool)DB.ExecuteScalar("Select " + fieldname + " from " + table);
                    DB.ExecuteNonQuery("UPDATE " + table + " SET " + fieldname + " = @p1", DB.NewDBParameter("@p1", newvalue));
                    AuditLog.Log(1, "Altered '" + (description ?? fieldname) + "' checkbox. (General)",
                        oldvalue, newvalue, User.Current(), "checkbox");
                }
                else if (context.Request["type"] == "1" && context.Request["field"] == "ticketshover")
                {
                    var oldvalue = (int)DB.ExecuteScalar("Select " + fieldname + " from " + table);
                    // Both integers are mapped to labels: 0, 1 and 2 give the three texts, and any
                    // other value gives an empty string.
                    string oldValText = GetShowTicketChangeString(oldvalue);
                    string newValText = GetShowTicketChangeString(tempvalue);
                    DB.ExecuteNonQuery("UPDATE " + table + " SET " + fieldname + " = @p1", DB.NewDBParameter("@p1", newvalue));
                    AuditLog.Log(1, "Altered 'Show on ticket hover (on 'All tickets' page)' radiobutton. (General)",
                        oldValText, newValText, User.Current(), "radiobutton");
                }
                else
                {
                    var pastvalue = DB.ExecuteScalar("Select " + fieldname + " from " + table);
                    // The password takes its own path. It is never written through the generic
                    // UPDATE, and its audit entry carries no values.
                    if (context.Request["field"] == "attfolderpass")
                    {
                        // Five asterisks leave the stored password alone, so resubmitting the
                        // masked field keeps it. An empty string stores NULL. Any other text is
                        // encrypted with the cipher from Application["CredentialEncryption"], and
                        // the current key hash is stored beside it in the same statement.
                        if (newvalue.ToString() != "*****")
                        {
                            var credentialsEncryption = (CredentialEncryption)context.Application["CredentialEncryption"];
                            var encryptor = credentialsEncryption.GetCipher();
                            var hash = credentialsEncryption.credentialEncryptionHash;
                            DB.ExecuteNonQuery("UPDATE htblsetup SET attfolderpass = @p1, attfolderkeyhash = @p2",
                                DB.NewDBParameter("@p1", newvalue.ToString() != "" ? (object)encryptor.Encrypt(newvalue.ToString()) : DBNull.Value),
                                DB.NewDBParameter("@p2", hash));
                        }
                    }
                    else
                    {
                        DB.ExecuteNonQuery("UPDATE " + table + " SET " + fieldname + " = @p1", DB.NewDBParameter("@p1", newvalue));
                    }

                    // Only these fields get an audit entry in this branch; any other plain field
                    // is updated without one. The entries run after the UPDATE, so an exception
                    // inside them reports an error even though the new value is already stored.
                    switch (fieldname)
                    {
                        case "interfacelinkhostname":
                            AuditLog.Log(1, "Altered 'Hostname' text field. (General)", pastvalue, newvalue, User.Current());
                            break;
                        case "attachmentsfolder":
                            AuditLog.Log(1, "Altered 'Attachments folder' text field. (Use custom folder for attachments, General)",
                                pastvalue, newvalue, User.Current());
                            break;
                        case "attfolderlogin":
                            AuditLog.Log(1, "Altered 'login' text field. (Use custom folder for attachments, General)",
                                pastvalue, newvalue, User.Current());
                            break;
                        case "pasteventsdeletion":
                            AuditLog.Log(1, "Altered 'Delete past events after x days' text field. (Events)", pastvalue, newvalue, User.Current());
                            break;
                        case "assigntype":
                            // Both values are unboxed as int, so this needs an int column and a
                            // submitted value that parsed as a number. For example, 3 is logged as
                            // "Round robin".
                            AuditLog.Log(1, "Altered 'Assign tickets' combobox. (Auto assign)", GetAssignName((int)pastvalue), GetAssignName((int)newvalue),
                                User.Current());
                            break;
                        case "attfolderpass":
                            AuditLog.Log(1, "Altered 'custom folder password'. (General)", User.Current()); // a text: no assign type
                            break;
                        case "disablehelpdesk":
                            AuditLog.Log(1, "Helpdesk menus " + (newvalue.ToString() == "on" ? "disabled" : "enabled") + ". (General)", GetAssignName((int)pastvalue),
                                GetAssignName((int)newvalue), User.Current());
                            break;
                        case "kbattachmentstop":
                            // The stored bit becomes 1 or 0 so the audit shows the same kind of
                            // value as newvalue, which is an int when the request sent a number.
                            AuditLog.Log(1, "Knowledgebase attachments location altered . (Knowledgebase options)",
                                ((bool)pastvalue) ? 1 : 0, newvalue, User.Current());
                            break;
                        case "maxkbarticles":
                            AuditLog.Log(1, "Altered max shown knowledgebase articles. (Knowledgebase options)", pastvalue, newvalue, User.Current());
                            break;
                    }
                }

                // General.ApplicationCacheReset runs for any column in htblsetup. The two
                // htblemailsetup fields do not trigger it.
                if (table == "htblsetup" || fieldname == "allowkblinks") { General.ApplicationCacheReset(); }
                // Echoes the raw "value" JSON back as the single added row, so the client receives
                // what it sent.
                x.AddedRows.Add(new string[] { context.Request["value"] });
                // Reached only on success, after the write and the audit; an exception earlier
                // skips it.
                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                // The test compares exact types. A CustomException carries a message meant for the
                // user and is not logged, while every other exception, subclasses of
                // CustomException included, goes to the error log. Both kinds set Error and send
                // the message back.
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            // Written after the try/catch, so the client gets exactly one JSON object whether or
            // not the save succeeded.
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Turns an assign type into its label for audit text: 1 Manual, 2 Default agent, 3 Round
        /// robin, 4 Load balancing. Any other number, 0 included, yields an empty string.
        /// </summary>
        private static string GetAssignName(int assigntype)
        {
            switch (assigntype)
            {
                case 1:
                    return "Manual";
                case 2:
                    return "Default agent";
                case 3:
                    return "Round robin";
                case 4:
                    return "Load balancing";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Labels a ticket-hover choice for the audit log: 0 ticket description, 1 last public
        /// note, 2 last internal note. Any other value gives an empty string.
        /// </summary>
        private static string GetShowTicketChangeString(int i)
        {
            string r = "";
            if (i == 0) { r = "Ticket description"; };
            if (i == 1) { r = "Last public note"; };
            if (i == 2) { r = "Last internal note"; };
            return r;
        }

        /// <summary>
        /// Removes one assignment exclusion by "exclusionid". The row's type is read first because
        /// an agent exclusion (type 1) needs the agent's user name looked up while the row still
        /// exists, so the name can appear in the audit entry.
        /// </summary>
        private static void DeleteExclusion()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                string value = "";
                int id = int.Parse(context.Request["exclusionid"]);
                // Unboxing to int throws when no row has that id, so an unknown id returns an
                // error and deletes nothing.
                int type = (int)DB.ExecuteScalar("Select type from htblassignexclusions where assignexclusionid = @assignexclusionid", DB.NewDBParameter("@assignexclusionid", id));
                if (type == 1)
                {
                    // For type 1 the typeid column holds the agent id written by
                    // AddAgentExclusion; it is resolved through htblagents to the user's name.
                    object agentid = DB.ExecuteScalar("Select typeid from htblassignexclusions where assignexclusionid = @assignexclusionid", DB.NewDBParameter("@assignexclusionid", id));
                    value = (string)DB.ExecuteScalar("Select name from htblusers join htblagents a on a.userid = htblusers.userid where a.userid = (Select userid from htblagents where agentid = @agentid)", DB.NewDBParameter("@agentId", agentid));
                }
                DB.ExecuteNonQuery("DELETE FROM htblassignexclusions WHERE assignexclusionid=@p1", DB.NewDBParameter("@p1", id));
                // Only types 1 and 2 get an audit entry. Exclusions of types 3 to 5, which
                // AddExclusion can create, are deleted without one.
                if (type == 1)
                {
                    AuditLog.Log(3, "Deleted agent exclusion '" + value + "'.", (object)value, User.Current());
                }
                else if (type == 2)
                {
                    AuditLog.Log(3, "Deleted exclusion.", User.Current());
                }
                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Inserts an exclusion of the selected type for one item. It returns the new id, the type
        /// label and the item name so the client can add the table row. A type outside 2 to 5 is
        /// still inserted, with an empty label.
        /// </summary>
        private static void AddExclusion()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int itemid = int.Parse(context.Request["itemid"]);
                int confType = int.Parse(context.Request["selectedtype"]);
                string confName = "";
                string itemname = context.Request["itemname"];
                switch (confType)
                {
                    case 2:
                        confName = "Agent team";
                        break;
                    case 3:
                        confName = "Ticket type";
                        break;
                    case 4:
                        confName = "Ticket state";
                        break;
                    case 5:
                        confName = "Ticket priority";
                        break;
                }

                //save new values to database and get new id for javascript
                int newid = 0;
                // ExecuteInsert hands back the new key through newid, which becomes the first cell
                // of the returned row.
                DB.ExecuteInsert("INSERT INTO htblassignexclusions(type, typeid) VALUES(@p1,@p2)", out newid, DB.NewDBParameter("@p1", confType),
                    DB.NewDBParameter("@p2", itemid));
                string[] o = new string[] { newid.ToString(), confName, itemname };
                x.AddedRows.Add(o);
                // The audit text uses the item name as the client sent it.
                AuditLog.Log(2, "Added new exclusion: " + itemname + ".", (object)itemname, User.Current());
                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Works like AddExclusion but is fixed to type 1, with the agent id as typeid;
        /// DeleteExclusion relies on that pairing to look the agent's name up again. The returned
        /// row has two cells: the new id and the agent name.
        /// </summary>
        private static void AddAgentExclusion()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int agentID = int.Parse(context.Request["agentid"]);
                string agentName = context.Request["agentname"];

                //save new values to database and get new id for javascript
                int newid = 0;
                DB.ExecuteInsert("INSERT INTO htblassignexclusions(type, typeid) VALUES(@p1,@p2)", out newid, DB.NewDBParameter("@p1", 1),
                    DB.NewDBParameter("@p2", agentID));
                string[] o = new string[] { newid.ToString(), agentName };
                x.AddedRows.Add(o);
                AuditLog.Log(2, "Added new agent exclusion: " + agentName + ".", (object)agentName, User.Current());
                UpdateController.Update(Enums.UpdateItem.HelpDeskConfig);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Creates an event type from "name" and "color". Nothing happens unless the name is
        /// non-empty and General.ValidChecksum accepts "chksm" for it; if not, the response is a
        /// success object with no rows. A name already in htblscheduletypes raises a
        /// CustomException before the insert.
        /// </summary>
        private static void AddEventType()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                string name = context.Request["name"];
                string color = context.Request["color"];
                // New types start with agentavailable set to 1. ChkEventType changes it later.
                int agentavailable = 1;
                int newid = 0;
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name))
                {
                    if (DB.ExecuteDataset("SELECT typeid FROM htblscheduletypes WHERE name = @p1", DB.NewDBParameter("@p1", name)).Rows.Count > 0)
                    {
                        throw new Exceptions.CustomException("This name is already used.");
                    }
                    DB.ExecuteInsert("INSERT INTO htblscheduletypes(name, color, agentavailable) VALUES(@p1,@p2,@p3)", out newid,
                        DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", color), DB.NewDBParameter("@p3", agentavailable));
                    AuditLog.Log(2, "Added new Event Type: " + name + ". (Events)", (object)name, User.Current());
                    // The returned cells become a table row. The name is HTML-encoded and the
                    // colour attribute-encoded because both come from the request. The new id is
                    // carried in the colour input's data-id, the radio's rel and the translate
                    // link's data-id.
                    x.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(name), newid.ToString(),
                        "<input type=\"text\" data-id=\"" + newid + "\" class=\"schedulecolor stylish\" style=\"background-color: " + HttpUtility.HtmlAttributeEncode(color) + "\"/>",
                        "<input name=\"setscheduletypedefault\" class='setscheduletypedefault' title='default' rel='" + newid.ToString() + "'type='radio'>",
                        "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"scheduletype\" data-id=\"" + newid + "\"><img alt=\"lang\" src=\"" +
                        General.PathPrefix() + "images/translate.png\" /></a>" });
                    // Refreshes the cached entry for the new id, so readers of EventTypeController
                    // see it without a reload.
                    EventTypeController.UpdateEventType(newid);
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Deletes an event type only when no row in htblschedule uses it. The count is compared as
        /// text, so any count other than "0" blocks the delete. The database row goes first, then
        /// the cached entry; the name in the audit entry comes from the request.
        /// </summary>
        private static void DeleteEventType()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int typeid = int.Parse(context.Request["typeid"]);
                string name = context.Request["name"];
                if (DB.ExecuteScalar("SELECT COUNT(scheduleid) FROM htblschedule WHERE typeid=@p1", DB.NewDBParameter("@p1", typeid)).ToString() != "0")
                {
                    throw new Exceptions.CustomException("There still exist scheduled events of this type.");
                }
                DB.ExecuteNonQuery("DELETE FROM htblscheduletypes WHERE typeid=@p1", DB.NewDBParameter("@p1", typeid));
                EventTypeController.DeleteEventType(typeid);
                AuditLog.Log(3, "Deleted Event Type: '" + name + "'. (Events)", (object)name, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Renames an event type. The duplicate check excludes the row itself, so saving an
        /// unchanged name passes. On error, the "originalvalue" sent by the client is returned as
        /// the row so the edited cell can show the old name again.
        /// </summary>
        private static void SaveEventTypeChanges()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int typeid = int.Parse(context.Request["typeid"]);
                string value = context.Request["value"];
                if (DB.ExecuteDataset("SELECT typeid FROM htblscheduletypes WHERE name = @p1 AND typeid <> @p2",
                    DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", typeid)).Rows.Count > 0)
                {
                    throw new Exceptions.CustomException("This name is already used.");
                }
                DB.ExecuteNonQuery("UPDATE htblscheduletypes SET name=@p1 WHERE typeid=@p2", DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", typeid));
                x.AddedRows.Add(new string[] { context.Request["value"] });
                EventTypeController.UpdateEventType(typeid);
                // The audit's old value is the client's "originalvalue", not a name read from the
                // database.
                AuditLog.Log(1, "Altered 'Name' for a specific event type. (Events)", (object)context.Request["originalvalue"],
                    (object)context.Request["value"], User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
                x.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Sets one event type's colour and answers with the plain text "ok" or the exception
        /// message instead of JSON. The id is parsed before the try, so a non-numeric id throws out
        /// of the handler.
        /// </summary>
        private static void EventTypeColorChange()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            int typeid = int.Parse(context.Request["id"]);
            string color = context.Request["color"];
            try
            {
                // Read before the UPDATE so the audit can record the old and new colour.
                string oldcolor = (string)DB.ExecuteScalar("Select color from htblscheduletypes where typeid=@p2", DB.NewDBParameter("@p2", typeid));
                DB.ExecuteNonQuery("UPDATE htblscheduletypes SET color=@p1 WHERE typeid=@p2", DB.NewDBParameter("@p1", color), DB.NewDBParameter("@p2", typeid));
                EventTypeController.UpdateEventType(typeid);
                page.Response.Write("ok");
                AuditLog.Log(1, "Altered color in Event type table. (Events)", (object)oldcolor, (object)color, User.Current());
            }
            catch (Exception ex)
            {
                page.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Adds each relation type id from the semicolon-separated "showthese" list to
        /// htblshownclientrelations. For each id it returns an icon image, the id and the encoded
        /// name read from tsysAssetRelationTypes. The split runs before the try, so an absent
        /// parameter throws out of the handler.
        /// </summary>
        private static void AddShowRelations()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            string[] relationTypes = context.Request["showthese"].Split(';');
            try
            {
                foreach (string relationType in relationTypes)
                {
                    DB.ExecuteDataset("INSERT htblshownclientrelations (RelationTypeID) VALUES (@p1)", DB.NewDBParameter("@p1", relationType));
                    // Rows[0] throws when the id has no relation type. The current id and those
                    // inserted earlier in the loop stay inserted, and no audit entry is written.
                    DataRow relation = DB.ExecuteDataset("SELECT RelationTypeID, RelationTypeIcon16 AS icon, Name FROM tsysAssetRelationTypes WHERE RelationTypeID = @p1",
                        DB.NewDBParameter("@p1", relationType)).Rows[0];
                    x.AddedRows.Add(new string[] { "<img alt=\"\" src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlAttributeEncode(relation["icon"].ToString()) + "\"/>",
                        relation["RelationTypeID"].ToString(), HttpUtility.HtmlEncode(relation["Name"].ToString()) });
                }
                // One audit entry covers the whole batch, however many ids were sent.
                AuditLog.Log(2, "Added relation in relations table. (User permissions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Removes one relation type from the shown list. The id is parsed before the try, so a
        /// non-numeric id throws out of the handler.
        /// </summary>
        private static void DeleteShowRelation()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            int relationTypeId = int.Parse(context.Request["relationtypeid"].ToString());
            try
            {
                DB.ExecuteNonQuery("DELETE FROM htblshownclientrelations WHERE RelationTypeID = @p1", DB.NewDBParameter("@p1", relationTypeId));
                AuditLog.Log(3, "Deleted relation in relations table. (User permissions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Empties htblshownclientrelations completely; unlike the single delete, it writes no
        /// audit entry.
        /// </summary>
        private static void DeleteShowRelationed()
        {
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                DB.ExecuteNonQuery("DELETE FROM htblshownclientrelations");
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Sets whether agents count as available during events of a type, from "agentavailable"
        /// given as an integer. There is no try/catch and no response is written, so a failure
        /// surfaces as an unhandled exception. The old flag and the name are read first for the
        /// audit, where the int becomes a bool: 0 is false, any other number true.
        /// </summary>
        private static void ChkEventType()
        {
            HttpContext context = HttpContext.Current;
            int typeid = int.Parse(context.Request["typeid"]);
            int agentavailable = int.Parse(context.Request["agentavailable"]);
            bool oldvalue = (bool)DB.ExecuteScalar("Select agentavailable from htblscheduletypes where typeid = @typeid", DB.NewDBParameter("@typeid", typeid));
            string name = (string)DB.ExecuteScalar("Select name from htblscheduletypes where typeid = @typeid", DB.NewDBParameter("@typeid", typeid));
            DB.ExecuteNonQuery("UPDATE htblscheduletypes SET agentavailable=@p1 WHERE typeid=@p2", DB.NewDBParameter("@p1", agentavailable), DB.NewDBParameter("@p2", typeid));
            EventTypeController.UpdateEventType(typeid);
            AuditLog.Log(1, "Altered 'Agent is available' checkbox in Event Type table, row '" + name + "'.", (object)oldvalue,
                (object)Convert.ToBoolean(agentavailable), User.Current(), "checkbox");
        }

        /// <summary>
        /// Handles a dropdown change in a deadline row. Without "icon" it stores time multiplied by
        /// the "deadlinetype" factor that AddDeadlineRow offers (1, 60 or 1440), so time 2 with
        /// deadlinetype 60 stores 120. With "icon" it stores that file name as the image.
        /// </summary>
        private static void SetDetailloaders()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                if (context.Request["icon"] == null)
                    DB.ExecuteNonQuery("UPDATE htbldeadlines SET [time] = @p1 WHERE deadlineid = @p2",
                        DB.NewDBParameter("@p1", int.Parse(context.Request["time"]) * int.Parse(context.Request["deadlinetype"])),
                        DB.NewDBParameter("@p2", context.Request["deadlineid"]));
                else
                    DB.ExecuteNonQuery("UPDATE htbldeadlines SET image = @p1 WHERE deadlineid = @p2",
                        DB.NewDBParameter("@p1", context.Request["icon"]),
                        DB.NewDBParameter("@p2", context.Request["deadlineid"]));
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Saves an edited deadline cell. The time comes from "time", or else "value". The
        /// description comes from "description", or otherwise from "value" unless "value" was
        /// itself taken as the time. For example, a lone value "Escalate" fails to parse, so the
        /// time stays as stored and the description becomes "Escalate".
        /// </summary>
        private static void SaveDeadlineChanges()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int id = int.Parse(context.Request["deadlineid"]);
                int newtime;
                bool timeedited = int.TryParse((context.Request["time"] ?? context.Request["value"]), out newtime);
                // Null here means the description stays as it is, which the ISNULL in the UPDATE
                // below honours.
                string description = context.Request["description"] ?? (timeedited && context.Request["time"] == null ? null : context.Request["value"]);

                int oldtime = int.Parse(DB.ExecuteScalar("SELECT [time] FROM htbldeadlines WHERE deadlineid = @p1",
                    DB.NewDBParameter("@p1", id)).ToString());

                // The unit is inferred from the stored minutes: divisible by 1440 means days,
                // divisible by 60 means hours, otherwise minutes. Stored 2880 with a new 3 gives
                // 4320; stored 90 with a new 2 gives 2. A stored 0 counts as days.
                if (!timeedited)
                {
                    newtime = oldtime;
                }
                else if (oldtime % 1440 == 0)
                {
                    newtime = newtime * 1440;
                }
                else if (oldtime % 60 == 0)
                {
                    newtime = newtime * 60;
                }

                DB.ExecuteNonQuery("UPDATE htbldeadlines SET [time] = @p1, description = ISNULL(@p2, description) WHERE deadlineid = @p3",
                    DB.NewDBParameter("@p1", newtime), DB.NewDBParameter("@p2", (object)description ?? DBNull.Value), DB.NewDBParameter("@p3", id));
                // Echoes the raw "value". On failure the catch echoes "originalvalue" instead, so
                // the client can revert its edit.
                x.AddedRows.Add(new string[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
                x.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Inserts a deadline whose time is multiplied by the unit factor, then returns the cells
        /// of a new row. The cells are the icon image, the encoded description, the new id, the
        /// time as typed, a unit dropdown with the chosen factor selected and an icon dropdown. For
        /// example, time 3 with deadlinetype 1440 stores 4320 and shows 3 with days selected.
        /// </summary>
        private static void AddDeadlineRow()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int time = int.Parse(context.Request["time"]);
                string description = context.Request["description"];
                int deadlinetype = int.Parse(context.Request["deadlinetype"]);
                string icon = context.Request["image"];
                int addedid = 0;

                DB.ExecuteInsert("INSERT htbldeadlines (image, [time], description) VALUES (@p1,@p2,@p3)", out addedid,
                    DB.NewDBParameter("@p1", icon), DB.NewDBParameter("@p2", time * deadlinetype), DB.NewDBParameter("@p3", description));

                string ddtype = "<select name=\"deadlinetype\" title=\"deadlinetype\">";
                ddtype += "<option value=\"1\"" + (deadlinetype == 1 ? "selected=\"selected\"" : "") + ">minutes</option>";
                ddtype += "<option value=\"60\"" + (deadlinetype == 60 ? "selected=\"selected\"" : "") + ">hours</option>";
                ddtype += "<option value=\"1440\"" + (deadlinetype == 1440 ? "selected=\"selected\"" : "") + ">days</option>";
                ddtype += "</select>";

                // The icon choices are the files in ~/helpdesk/icons at request time. The option
                // whose name equals WS.TicketContent.getFileName(icon) is preselected, and file
                // names are encoded in both value and text.
                DirectoryInfo di = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/helpdesk/icons"));
                FileInfo[] fi = di.GetFiles();
                string ddimage = "<select name=\"icon\" title=\"icon\" class=\"deadlineicon\">";
                foreach (FileInfo f in fi)
                {
                    ddimage = ddimage + "<option value=\"" + HttpUtility.HtmlAttributeEncode(f.Name) + "\" " + (WS.TicketContent.getFileName(icon) == f.Name ? "selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(f.Name) + "</option>";
                }
                ddimage += "</select>";
                x.AddedRows.Add(new string[] { "<img alt=\"\" src=\"" + General.PathPrefix() + "helpdesk/icons/" + HttpUtility.HtmlAttributeEncode(icon) + "\"/>", HttpUtility.HtmlEncode(description), addedid.ToString(), time.ToString(), ddtype, ddimage });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
                x.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Deletes one deadline, passing the "deadlineid" request string unparsed; no audit entry
        /// is written.
        /// </summary>
        private static void DeleteDeadline()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                DB.ExecuteNonQuery("DELETE FROM htbldeadlines WHERE deadlineid = @p1", DB.NewDBParameter("@p1", context.Request["deadlineid"]));
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Creates an SLA with its response and resolve targets and its links to ticket types,
        /// priorities, sources, users, companies and departments, then returns the HTML cells of
        /// the new table row. All request parsing happens before the try, so an absent or
        /// non-numeric value throws out of the handler instead of producing an error object.
        /// </summary>
        private static void AddSLA()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject x = new JsReturnObject();
            string name = context.Request["name"];
            string hours = context.Request["hours"];
            int Day1, Day2, Hour1, Hour2, Minute1, Minute2;
            DateTime itimeSpan, ftimeSpan;

            int i = 0;
            Day1 = int.Parse(context.Request["days1"]);
            Day2 = int.Parse(context.Request["days2"]);
            Hour1 = int.Parse(context.Request["hours1"]);
            Hour2 = int.Parse(context.Request["hours2"]);
            Minute1 = int.Parse(context.Request["minutes1"]);
            Minute2 = int.Parse(context.Request["minutes2"]);

            string[] sla_type = context.Request["selectedslatypes"].Split(',');
            string[] sla_prio = context.Request["selectedslapriorities"].Split(',');
            string[] sla_src = context.Request["selectedslasources"].Split(',');
            string[] sla_client = context.Request["selectedslaclients"].Split(',');
            string[] sla_company = context.Request["selectedslacompanies"].Split(',');
            string[] sla_dep = context.Request["selectedsladeps"].Split(',');
            bool sla_enabled = (context.Request["enabled"] != null && context.Request["enabled"] == "on");
            try
            {
                // Durations are stored as DATETIME offsets from 1900-01-01: 1 day, 2 hours and 30
                // minutes become 1900-01-02 02:30.
                itimeSpan = DateTime.Parse("1900-01-01 00:00:00.000").AddDays(Day1).AddHours(Hour1).AddMinutes(Minute1);
                ftimeSpan = DateTime.Parse("1900-01-01 00:00:00.000").AddDays(Day2).AddHours(Hour2).AddMinutes(Minute2);
                // Only a strictly larger initial time is rejected. Equal times pass here, while
                // SlaTimesChanged refuses them.
                if (itimeSpan > ftimeSpan)
                {
                    throw new Exceptions.CustomException("The initial response time needs to be smaller than the resolve time.");
                }

                int slaid = 0;
                //add next sortorder
                int sortorder = 1;
                // MAX over an empty table gives DBNull, whose text is empty. int.Parse then
                // throws, the empty catch swallows it, and sortorder stays 1; otherwise the new
                // SLA goes last, e.g. 4 after a maximum of 3.
                try { sortorder = int.Parse(DB.ExecuteScalar("SELECT MAX(sortorder) FROM htblsla").ToString()) + 1; }
                catch { }

                DB.ExecuteInsert("INSERT htblsla ([name], [initial], [resolved], [sortorder], [hours], [enabled]) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)",
                    out slaid, DB.NewDBParameter("@p1", name), DB.NewDBParameter("@p2", itimeSpan), DB.NewDBParameter("@p3", ftimeSpan), DB.NewDBParameter("@p4", sortorder),
                    DB.NewDBParameter("@p5", hours), DB.NewDBParameter("@p6", sla_enabled));
                AuditLog.Log(2, "Added new SLA: '" + name + "'. (Service-level agreement)", (object)name, User.Current());

                //add SLA ticket types
                foreach (string type in sla_type)
                {
                    // Splitting an empty list yields one empty string, which this check skips.
                    // Unlike the edit handlers, "0" is not skipped here.
                    if (type != "")
                    {
                        DB.ExecuteNonQuery("INSERT htblslatickettypes (slaid, tickettypeid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", slaid),
                            DB.NewDBParameter("@p2", type));
                    }
                }

                //add SLA priorities
                foreach (string prio in sla_prio)
                {
                    if (prio != "")
                    {
                        DB.ExecuteNonQuery("INSERT htblslapriorities (slaid, priority) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", slaid),
                            DB.NewDBParameter("@p2", prio));
                    }
                }

                //add SLA sources
                foreach (string src in sla_src)
                {
                    if (src != "")
                    {
                        DB.ExecuteNonQuery("INSERT htblslasource (slaid, sourceid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", slaid),
                            DB.NewDBParameter("@p2", src));
                    }
                }

                //add SLA Users
                foreach (string clientl in sla_client)
                {
                    if (clientl != "")
                    {
                        DB.ExecuteNonQuery("INSERT htblslausers (slaid, userid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", slaid),
                            DB.NewDBParameter("@p2", clientl));
                    }
                }

                //add SLA Companies
                foreach (string compan in sla_company)
                {
                    // The list holds keys, not names: key k makes the company name come from
                    // request field "slacompanies" followed by k, so "2" reads slacompanies2.
                    if (compan != "")
                        DB.ExecuteNonQuery("INSERT htblslacompanies (slaid, company) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", slaid),
                            DB.NewDBParameter("@p2", context.Request["slacompanies" + compan]));
                }

                //add SLA Departments
                foreach (string depart in sla_dep)
                {
                    // Uses the same indirection as companies: key k reads the request field
                    // "sladeps" followed by k.
                    if (depart != "")
                        DB.ExecuteNonQuery("INSERT htblsladepartments (slaid, department) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", slaid),
                            DB.NewDBParameter("@p2", context.Request["sladeps" + depart]));
                }

                // The dropdowns offer days 0 to 30, hours 0 to 23 and minutes 0 to 59, with the
                // parsed value preselected. A value outside the range, such as 40 days, is stored
                // but leaves no option selected. Each select carries the new id in data-id.
                string daysresolve = "<div style=\"width: 225px;\"><select data-id=\"" + slaid + "\" class=\"sladay1\">";
                for (i = 0; i < 31; i++) { daysresolve = daysresolve + "<option value=\"" + i + "\" " + (i == Day1 ? "selected=\"selected\"" : "") + ">" + i + "</option>"; }
                daysresolve = daysresolve + "</select><span style=\"float: left;\">days </span><select data-id=\"" + slaid + "\" class=\"slahour1\">";
                for (i = 0; i < 24; i++) { daysresolve = daysresolve + "<option value=\"" + i + "\" " + (i == Hour1 ? "selected=\"selected\"" : "") + ">" + i + "</option>"; }
                daysresolve = daysresolve + "</select><span style=\"float: left;\">hours </span><select data-id=\"" + slaid + "\" class=\"slaminute1\">";
                for (i = 0; i < 60; i++) { daysresolve = daysresolve + "<option value=\"" + i + "\" " + (i == Minute1 ? "selected=\"selected\"" : "") + ">" + i + "</option>"; }
                daysresolve = daysresolve + "</select><span style=\"float: left;\">minutes</span></div>";

                string timesolve = "<div style=\"width: 225px;\"><select data-id=\"" + slaid + "\" class=\"sladay2\">";
                for (i = 0; i < 31; i++) { timesolve = timesolve + "<option value=\"" + i + "\" " + (i == Day2 ? "selected=\"selected\"" : "") + ">" + i + "</option>"; }
                timesolve = timesolve + "</select><span style=\"float: left;\">days </span><select data-id=\"" + slaid + "\" class=\"slahour2\">";
                for (i = 0; i < 24; i++) { timesolve = timesolve + "<option value=\"" + i + "\" " + (i == Hour2 ? "selected=\"selected\"" : "") + ">" + i + "</option>"; }
                timesolve = timesolve + "</select><span style=\"float: left;\">hours </span><select data-id=\"" + slaid + "\" class=\"slaminute2\">";
                for (i = 0; i < 60; i++) { timesolve = timesolve + "<option value=\"" + i + "\" " + (i == Minute2 ? "selected=\"selected\"" : "") + ">" + i + "</option>"; }
                timesolve = timesolve + "</select><span style=\"float: left;\">minutes</span></div>";

                // Hours value "0" is shown as calendar hours and "1" as business hours; any other
                // value selects neither.
                var slahourdd = "<select name=\"hours\" title=\"hours\">";
                slahourdd = slahourdd + "<option value=\"0\" " + (hours == "0" ? "selected=\"selected\"" : "") + ">Calendar hours</option>";
                slahourdd = slahourdd + "<option value=\"1\" " + (hours == "1" ? "selected=\"selected\"" : "") + ">Business hours</option></select>";

                x.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(name), slaid.ToString(), slahourdd, daysresolve, timesolve, "<a href=\"#\" data-id=\"" + slaid.ToString() +
                    "\" class=\"slatargets btn\" style=\"height: 13px; font-size: 11px; padding: 2px 4px;\"><img width=\"9\" height=\"9\" src=\"" +
                    General.PathPrefix() + "images/expand.gif\" style=\"padding-top:2px;\"/>&nbsp;Show targets</a><div class=\"slatargetslist\" style=\"display: none;\"></div>",
                    "<a href=\"#\" class=\"down\" style=\"float: left;\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" /></a>" +
                    "<a href=\"#\" class=\"up\" style=\"float: left;\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" /></a>",
                   @"<input type=""checkbox"" name=""slaenable"" title=""slaenable"" " + (sla_enabled ? @"checked=""checked""" : @"") + @"/>" });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            // Writes through HttpContext.Current rather than the Page handler, which reaches the
            // same response.
            HttpContext.Current.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Reads the name before deleting so the audit can name the SLA. The id is passed to both
        /// statements as the request string.
        /// </summary>
        private static void DeleteSLA()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                object value = DB.ExecuteScalar("Select name from htblsla where slaid = @p1", DB.NewDBParameter("@p1", context.Request["slaid"]));
                //delete all rows
                DB.ExecuteNonQuery("DELETE FROM htblsla WHERE slaid = @p1", DB.NewDBParameter("@p1", context.Request["slaid"]));
                AuditLog.Log(3, "Deleted SLA: '" + value + "'.", value, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            HttpContext.Current.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Renames an SLA. The echoed "value", or "originalvalue" on error, gives the client the
        /// text the cell should show.
        /// </summary>
        private static void SaveSLAChanges()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int slaid = int.Parse(context.Request["slaid"]);
                DB.ExecuteNonQuery("UPDATE htblsla SET name=@p1 WHERE slaid=@p2", DB.NewDBParameter("@p1", context.Request["value"]), DB.NewDBParameter("@p2", slaid));
                x.AddedRows.Add(new string[] { context.Request["value"] });
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
                x.AddedRows.Add(new string[] { context.Request["originalvalue"] });
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Saves the six response and resolve dropdowns of an SLA row. Equal or reversed times are
        /// refused: the stored times are reloaded and sent back as day, hour and minute strings so
        /// the client can reset its dropdowns, then a CustomException sets the error. The
        /// JsReturnObject is created outside the try, so those rows survive the throw.
        /// </summary>
        private static void SlaTimesChanged()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject x = new JsReturnObject();

            DataRow org;
            string[] save;

            int Day1, Day2, Hour1, Hour2, Minute1, Minute2;
            DateTime itimeSpan, ftimeSpan;

            try
            {
                int id = int.Parse(context.Request["id"]);
                Day1 = int.Parse(context.Request["day1"]);
                Day2 = int.Parse(context.Request["day2"]);
                Hour1 = int.Parse(context.Request["hour1"]);
                Hour2 = int.Parse(context.Request["hour2"]);
                Minute1 = int.Parse(context.Request["minute1"]);
                Minute2 = int.Parse(context.Request["minute2"]);
                itimeSpan = DateTime.Parse("1900-01-01 00:00:00.000").AddDays(Day1).AddHours(Hour1).AddMinutes(Minute1);
                ftimeSpan = DateTime.Parse("1900-01-01 00:00:00.000").AddDays(Day2).AddHours(Hour2).AddMinutes(Minute2);
                if (DateTime.Compare(itimeSpan, ftimeSpan) >= 0)
                {
                    org = DB.ExecuteDataset("SELECT * FROM htblsla where slaid = @slaid", DB.NewDBParameter("@slaid", id)).Rows[0];
                    // Subtracting the 1900-01-01 base turns the stored DATETIME back into a
                    // TimeSpan: 1900-01-03 04:05 gives Days 2, Hours 4, Minutes 5.
                    Day1 = ((DateTime)org["initial"] - DateTime.Parse("1900-01-01 00:00:00.000")).Days;
                    Hour1 = ((DateTime)org["initial"] - DateTime.Parse("1900-01-01 00:00:00.000")).Hours;
                    Minute1 = ((DateTime)org["initial"] - DateTime.Parse("1900-01-01 00:00:00.000")).Minutes;
                    Day2 = ((DateTime)org["resolved"] - DateTime.Parse("1900-01-01 00:00:00.000")).Days;
                    Hour2 = ((DateTime)org["resolved"] - DateTime.Parse("1900-01-01 00:00:00.000")).Hours;
                    Minute2 = ((DateTime)org["resolved"] - DateTime.Parse("1900-01-01 00:00:00.000")).Minutes;
                    // Order matters to the client: initial day, hour and minute, then resolve day,
                    // hour and minute.
                    save = new string[] { Day1.ToString(), Hour1.ToString(), Minute1.ToString(), Day2.ToString(), Hour2.ToString(), Minute2.ToString() };
                    x.AddedRows.Add(save);
                    throw new Exceptions.CustomException("The initial response time needs to be smaller than the resolve time.");
                }
                else
                {
                    object name = DB.ExecuteScalar("Select name from htblsla where slaid = @slaid", DB.NewDBParameter("@slaid", id));
                    DB.ExecuteNonQuery("UPDATE htblsla SET [initial]=@p1, [resolved]=@p2 WHERE slaid=@p3", DB.NewDBParameter("@p1", itimeSpan),
                    DB.NewDBParameter("@p2", ftimeSpan), DB.NewDBParameter("@p3", id));
                    AuditLog.Log(1, "Altered SLA '" + name + "'. (Service-level agreement)", User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            HttpContext.Current.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Replaces all ticket type links of an SLA. Every link is deleted first, then one row is
        /// inserted per id in "types". Empty strings and "0" are skipped, so sending "0" alone
        /// clears the list.
        /// </summary>
        private static void EditSLATypes()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int sla_id = int.Parse(context.Request["id"]);
                string[] sla_types = context.Request["types"].Split(',');

                //update values
                DB.ExecuteNonQuery("DELETE FROM htblslatickettypes WHERE slaid = @p1", DB.NewDBParameter("@p1", sla_id));
                foreach (string type in sla_types)
                {
                    if (type != "" && type != "0")
                    {
                        DB.ExecuteNonQuery("INSERT htblslatickettypes (tickettypeid, slaid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", type),
                            DB.NewDBParameter("@p2", sla_id));
                    }
                }
                AuditLog.Log(1, "Altered 'SLA ticket types'  in 'SLA-table'. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            HttpContext.Current.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Replaces the priority links in the same delete-then-insert way, skipping "0" and empty
        /// entries.
        /// </summary>
        private static void SlaPriosChanged()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int sla_id = int.Parse(context.Request["id"]);
                string[] sla_prios = context.Request["prios"].Split(',');

                //update values
                DB.ExecuteNonQuery("DELETE FROM htblslapriorities WHERE slaid = @p1", DB.NewDBParameter("@p1", sla_id));
                foreach (string prio in sla_prios)
                {
                    if (prio != "" && prio != "0")
                    {
                        DB.ExecuteNonQuery("INSERT htblslapriorities (priority, slaid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", prio),
                            DB.NewDBParameter("@p2", sla_id));
                    }
                }
                AuditLog.Log(1, "Altered 'SLA ticket priorities' in 'SLA-table'. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            HttpContext.Current.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Replaces the source links in the same delete-then-insert way, from the comma-separated
        /// "srcs".
        /// </summary>
        private static void SlaSourcesChanged()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int sla_id = int.Parse(context.Request["id"]);
                string[] sla_sources = context.Request["srcs"].Split(',');

                //update values
                DB.ExecuteNonQuery("DELETE FROM htblslasource WHERE slaid = @p1", DB.NewDBParameter("@p1", sla_id));
                foreach (string source in sla_sources)
                {
                    if (source != "" && source != "0")
                    {
                        DB.ExecuteNonQuery("INSERT htblslasource (sourceid, slaid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", source),
                            DB.NewDBParameter("@p2", sla_id));
                    }
                }
                AuditLog.Log(1, "Altered 'SLA Ticket sources' in 'SLA-table' (Service-level agreement).", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            HttpContext.Current.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Removes one user link of an SLA by "id" and "uid", both parsed as int before the delete.
        /// </summary>
        private static void DeleteSLAUser()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                int slaid = int.Parse(context.Request["id"]);
                int userid = int.Parse(context.Request["uid"]);
                DB.ExecuteNonQuery("DELETE FROM htblslausers WHERE slaid = @p1 AND userid = @p2", DB.NewDBParameter("@p1", slaid), DB.NewDBParameter("@p2", userid));
                AuditLog.Log(3, "Deleted SLA-user.", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Adds one user link for an SLA, with no check for an existing pair.
        /// </summary>
        private static void AddSLAUser()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                int slaid = int.Parse(context.Request["id"]);
                int userid = int.Parse(context.Request["uid"]);
                DB.ExecuteNonQuery("INSERT htblslausers (userid, slaid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", userid), DB.NewDBParameter("@p2", slaid));
                AuditLog.Log(2, "Added new SLA-user.", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Replaces the company list of an SLA. "teller" gives the number of indexed fields
        /// companies[1] to companies[teller]: with teller 3 it reads indices 1, 2 and 3 and skips
        /// absent or empty ones. With teller 0 it only clears the list.
        /// </summary>
        private static void EditSLACompanies()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int sla_id = int.Parse(context.Request["id"]);
                int teller = int.Parse(context.Request["teller"]);
                DB.ExecuteNonQuery("DELETE FROM htblslacompanies WHERE slaid = @p1", DB.NewDBParameter("@p1", sla_id));
                for (int i = 1; i < (teller + 1); i++)
                {
                    if (context.Request["companies[" + i + "]"] != null && context.Request["companies[" + i + "]"] != "")
                    {
                        DB.ExecuteNonQuery("INSERT htblslacompanies (company, slaid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", context.Request["companies[" + i + "]"]),
                            DB.NewDBParameter("@p2", sla_id));
                    }
                }
                AuditLog.Log(1, "Altered 'SLA-company' (Service-level agreement).", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Works like EditSLACompanies for departments, read from deps[1] to deps[teller].
        /// </summary>
        private static void EditSLADeps()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject x = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                int sla_id = int.Parse(context.Request["id"]);
                int teller = int.Parse(context.Request["teller"]);
                DB.ExecuteNonQuery("DELETE FROM htblsladepartments WHERE slaid = @p1", DB.NewDBParameter("@p1", sla_id));
                for (int i = 1; i < (teller + 1); i++)
                {
                    if (context.Request["deps[" + i + "]"] != null && context.Request["deps[" + i + "]"] != "")
                    {
                        DB.ExecuteNonQuery("INSERT htblsladepartments (department, slaid) VALUES (@p1,@p2)", DB.NewDBParameter("@p1", context.Request["deps[" + i + "]"]),
                            DB.NewDBParameter("@p2", sla_id));
                    }
                }
                AuditLog.Log(1, "Altered 'SLA-department' (Service-level agreement).", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Stores the "hours" choice as sent; AddSLA renders 0 as calendar hours and 1 as business
        /// hours.
        /// </summary>
        private static void SetSlaDetailloaders()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();
            try
            {
                int slaid = int.Parse(context.Request["slaid"]);
                DB.ExecuteNonQuery("UPDATE htblsla SET [hours] = @p1 WHERE slaid = @p2", DB.NewDBParameter("@p1", context.Request["hours"]), DB.NewDBParameter("@p2", slaid));
                AuditLog.Log(1, "Altered 'hours'. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Stores the row order from the client: the comma-separated "ids" get sortorder 1, 2, 3 in
        /// the order given, so "7,3,9" puts SLA 7 first and SLA 9 third.
        /// </summary>
        private static void SorFormSlas()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                string[] items = context.Request["ids"].Split(',');
                int counter = 1;
                foreach (string id in items)
                {
                    DB.ExecuteNonQuery("UPDATE htblsla SET sortorder = @p1 WHERE slaid = @p2", DB.NewDBParameter("@p1", counter), DB.NewDBParameter("@p2", id));
                    counter++;
                }
                AuditLog.Log(1, "Altered SLA position. (Service-level agreement)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Saves the start and end times and the not-a-workday flags for all seven days. All
        /// fourteen times are validated before any read or write, so one bad value changes nothing.
        /// Each flag that differs from the stored one gets its own audit entry; when none changed,
        /// one general entry is added at the end.
        /// </summary>
        private static void SetBusinessHours()
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject x = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                var monday = context.Request["hours[businessmon]"];
                var monday2 = context.Request["hours[businessmon2]"];
                var tuesday = context.Request["hours[businesstue]"];
                var tuesday2 = context.Request["hours[businesstue2]"];
                var wednesday = context.Request["hours[businesswed]"];
                var wednesday2 = context.Request["hours[businesswed2]"];
                var thursday = context.Request["hours[businessthu]"];
                var thursday2 = context.Request["hours[businessthu2]"];
                var friday = context.Request["hours[businessfri]"];
                var friday2 = context.Request["hours[businessfri2]"];
                var saturday = context.Request["hours[businesssat]"];
                var saturday2 = context.Request["hours[businesssat2]"];
                var sunday = context.Request["hours[businesssun]"];
                var sunday2 = context.Request["hours[businesssun2]"];
                // Only the string "1" marks a day as not a workday; an absent field counts as a
                // workday.
                var monnot = context.Request["hours[noworkmon]"] == "1";
                var tuenot = context.Request["hours[noworktue]"] == "1";
                var wednot = context.Request["hours[noworkwed]"] == "1";
                var thunot = context.Request["hours[noworkthu]"] == "1";
                var frinot = context.Request["hours[noworkfri]"] == "1";
                var satnot = context.Request["hours[noworksat]"] == "1";
                var sunnot = context.Request["hours[noworksun]"] == "1";
                bool logged = false;

                //Check formatting
                if (
                    !IsHHmmFormat(monday) ||
                    !IsHHmmFormat(monday2) ||
                    !IsHHmmFormat(tuesday) ||
                    !IsHHmmFormat(tuesday2) ||
                    !IsHHmmFormat(wednesday) ||
                    !IsHHmmFormat(wednesday2) ||
                    !IsHHmmFormat(thursday) ||
                    !IsHHmmFormat(thursday2) ||
                    !IsHHmmFormat(friday) ||
                    !IsHHmmFormat(friday2) ||
                    !IsHHmmFormat(saturday) ||
                    !IsHHmmFormat(saturday2) ||
                    !IsHHmmFormat(sunday) ||
                    !IsHHmmFormat(sunday2)
                    )
                {
                    throw new Exceptions.CustomException("Please enter a correct time format.");
                }

                // Read before the UPDATE, so each comparison is against the stored flag.
                var monnotold = (bool)DB.ExecuteScalar("Select monnot from htblbusinesshours");
                if (monnotold != monnot) { AuditLog.Log(1, "Altered 'Not a workday' checkbox in Business hours table, row 'Monday'. (Business hours)", monnotold, monnot, User.Current(), "checkbox"); logged = true; };
                var tuenotold = (bool)DB.ExecuteScalar("Select tuenot from htblbusinesshours");
                if (tuenotold != tuenot) { AuditLog.Log(1, "Altered 'Not a workday' checkbox in Business hours table, row 'Tuesday'. (Business hours)", tuenotold, tuenot, User.Current(), "checkbox"); logged = true; };
                var wednotold = (bool)DB.ExecuteScalar("Select wednot from htblbusinesshours");
                if (wednotold != wednot) { AuditLog.Log(1, "Altered 'Not a workday' checkbox in Business hours table, row 'Wednesday'. (Business hours)", wednotold, wednot, User.Current(), "checkbox"); logged = true; };
                var thunotold = (bool)DB.ExecuteScalar("Select thunot from htblbusinesshours");
                if (thunotold != thunot) { AuditLog.Log(1, "Altered 'Not a workday' checkbox in Business hours table, row 'Thursday'. (Business hours)", thunotold, thunot, User.Current(), "checkbox"); logged = true; };
                var frinotold = (bool)DB.ExecuteScalar("Select frinot from htblbusinesshours");
                if (frinotold != frinot) { AuditLog.Log(1, "Altered 'Not a workday' checkbox in Business hours table, row 'Friday'. (Business hours)", frinotold, frinot, User.Current(), "checkbox"); logged = true; };
                var satnotold = (bool)DB.ExecuteScalar("Select satnot from htblbusinesshours");
                if (satnotold != satnot) { AuditLog.Log(1, "Altered 'Not a workday' checkbox in Business hours table, row 'Saturday'. (Business hours)", satnotold, satnot, User.Current(), "checkbox"); logged = true; };
                var sunnotold = (bool)DB.ExecuteScalar("Select sunnot from htblbusinesshours");
                if (sunnotold != sunnot) { AuditLog.Log(1, "Altered 'Not a workday' checkbox in Business hours table, row 'Sunday'. (Business hours)", sunnotold, sunnot, User.Current(), "checkbox"); logged = true; };

                DB.ExecuteNonQuery(@"UPDATE htblbusinesshours SET mon=@p1,mon2=@p2,tue=@p3,tue2=@p4,wed=@p5,wed2=@p6,thu=@p7,thu2=@p8,fri=@p9,fri2=@p10,sat=@p11,sat2=@p12,sun=@p13,sun2=@p14,
                                    monnot=@p15,tuenot=@p16,wednot=@p17,thunot=@p18,frinot=@p19,satnot=@p20,sunnot=@p21",
                    DB.NewDBParameter("@p1", monday),
                    DB.NewDBParameter("@p2", monday2),
                    DB.NewDBParameter("@p3", tuesday),
                    DB.NewDBParameter("@p4", tuesday2),
                    DB.NewDBParameter("@p5", wednesday),
                    DB.NewDBParameter("@p6", wednesday2),
                    DB.NewDBParameter("@p7", thursday),
                    DB.NewDBParameter("@p8", thursday2),
                    DB.NewDBParameter("@p9", friday),
                    DB.NewDBParameter("@p10", friday2),
                    DB.NewDBParameter("@p11", saturday),
                    DB.NewDBParameter("@p12", saturday2),
                    DB.NewDBParameter("@p13", sunday),
                    DB.NewDBParameter("@p14", sunday2),
                    DB.NewDBParameter("@p15", monnot),
                    DB.NewDBParameter("@p16", tuenot),
                    DB.NewDBParameter("@p17", wednot),
                    DB.NewDBParameter("@p18", thunot),
                    DB.NewDBParameter("@p19", frinot),
                    DB.NewDBParameter("@p20", satnot),
                    DB.NewDBParameter("@p21", sunnot));

                // The cached row in Application["businesshours"] is rebuilt after the write. A day
                // whose start equals its end is reported there as not a workday even when its flag
                // is off: mon 08:00 with mon2 08:00 gives monnot 'True'.
                context.Application["businesshours"] = DB.ExecuteDataset(@"SELECT [mon],[mon2],[tue],[tue2],[wed],[wed2],[thu],[thu2],[fri],[fri2],[sat],[sat2],[sun],[sun2],
                                                                    CASE WHEN [mon] = [mon2] THEN 'True' ELSE [monnot] END AS [monnot],
                                                                    CASE WHEN [tue] = [tue2] THEN 'True' ELSE [tuenot] END AS [tuenot],
                                                                    CASE WHEN [wed] = [wed2] THEN 'True' ELSE [wednot] END AS [wednot],
                                                                    CASE WHEN [thu] = [thu2] THEN 'True' ELSE [thunot] END AS [thunot],
                                                                    CASE WHEN [fri] = [fri2] THEN 'True' ELSE [frinot] END AS [frinot],
                                                                    CASE WHEN [sat] = [sat2] THEN 'True' ELSE [satnot] END AS [satnot],
                                                                    CASE WHEN [sun] = [sun2] THEN 'True' ELSE [sunnot] END AS [sunnot]
                                                                    FROM [htblbusinesshours]").Rows[0];
                // Skips the general entry when per-day entries were already logged.
                if (!logged)
                {
                    AuditLog.Log(1, "Altered 'Business hours table'. (Business hours)", User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Accepts H:mm, HH:mm and H:m with hours 0 to 23 and minutes 0 to 59: "23:59" and "7:5"
        /// match, while "24:00" and "12:60" do not. A null string makes Regex.IsMatch throw, which
        /// SetBusinessHours reports as a logged error.
        /// </summary>
        private static bool IsHHmmFormat(string iTime)
        {
            Regex re = new Regex("^([0-9]|0[0-9]|1?[0-9]|2[0-3]):[0-5]?[0-9]$");
            return re.IsMatch(iTime);
        }

        /// <summary>
        /// Sets the enabled flag of an SLA from "slaenable" as an integer. The stored flag and the
        /// name are read before the update for the audit, which converts the new int to a bool: 0
        /// is false, any other number true.
        /// </summary>
        private static void ChkSla()
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject x = new JsReturnObject();

            try
            {
                var oldvalue = (bool)DB.ExecuteScalar("Select enabled from htblsla where slaid = @slaid", DB.NewDBParameter("@slaid", context.Request["slaid"]));
                object name = DB.ExecuteScalar("Select name from htblsla where slaid = @slaid", DB.NewDBParameter("@slaid", context.Request["slaid"]));
                DB.ExecuteNonQuery("UPDATE htblsla SET [enabled] = @p1 WHERE slaid = @p2",
                     DB.NewDBParameter("@p1", int.Parse(context.Request["slaenable"])),
                     DB.NewDBParameter("@p2", context.Request["slaid"]));
                AuditLog.Log(1, "Altered 'Enabled' checkbox in SLA-table, row '" + name + "'. (Service level agreement)",
                    oldvalue, Convert.ToBoolean(int.Parse(context.Request["slaenable"])), User.Current(), "checkbox");
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Saves a changed keyboard shortcut. "code" must parse as int and is stored with the "key"
        /// text. The old key and the effect text are read first for the audit, and
        /// HDShortcutController refreshes its entry for this id after the write.
        /// </summary>
        private static void EditShortcut()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                int id = int.Parse(context.Request["id"]);
                int code = int.Parse(context.Request["code"]);
                string key = context.Request["key"];
                var oldvalue = DB.ExecuteScalar("Select [key] from htblshortcuts where [keyid] = @keyid", DB.NewDBParameter("@keyid", id));
                var effect = DB.ExecuteScalar("Select effect from htblshortcuts where [keyid] = @keyid", DB.NewDBParameter("@keyid", id));
                DB.ExecuteNonQuery("UPDATE htblshortcuts SET [code] = @p1, [key] = @p2 WHERE [keyid] = @p3",
                    DB.NewDBParameter("@p1", code), DB.NewDBParameter("@p2", key), DB.NewDBParameter("@p3", id));
                HDShortcutController.UpdateHDShortcut(id);
                AuditLog.Log(1, "Altered '" + effect + "' shortcut in shortcuts table. (General)", oldvalue, key, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            HttpContext.Current.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Makes one event type the default. The previous default's name (null if there was none)
        /// and the new name are read before the change. Clearing every row and then setting one
        /// leaves a single default when the id exists, and none when it does not.
        /// </summary>
        private static void SetScheduleTypeDefault()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                int typeid = int.Parse(context.Request["id"]);
                var oldvalue = DB.ExecuteScalar("Select name from htblscheduletypes where [default] = 1");
                var newvalue = DB.ExecuteScalar("Select name from htblscheduletypes where typeid = @typeid", DB.NewDBParameter("@typeid", typeid));
                DB.ExecuteNonQuery("UPDATE htblscheduletypes SET [default] = 0");
                DB.ExecuteNonQuery("UPDATE htblscheduletypes SET [default] = 1 WHERE typeid = @p1", DB.NewDBParameter("@p1", typeid));
                EventTypeController.UpdateEventType(typeid);
                foreach (EventType t in EventTypeController.GetCachedEventTypes().Values) t.IsDefault = t.EventTypeID == typeid; // the old default's entry too
                AuditLog.Log(1, "Altered 'Default' radiobutton in Event Type table.", oldvalue, newvalue, User.Current(), "radiobutton");

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            page.Response.Write(x.GetJson());
        }

        /// <summary>
        /// Removes demo content and resets the ticket mosaic cache. It checks EditConfiguration
        /// again; without it nothing is deleted and a success object is still returned. Demo rows
        /// are the tickets with ids 1 to 22 and everything tied to users whose name contains
        /// "(DEMO)".
        /// </summary>
        private static void DeleteDemoDataAndDeactivateDemoMode()
        {
            JsReturnObject x = new JsReturnObject();
            HttpContext context = HttpContext.Current;
            try
            {
                if (User.Current().IsInRole(Enums.Permission.EditConfiguration))
                {
                    // The tickets are collected first because their history rows and files are
                    // removed before the tickets themselves.
                    DataTable demoData = DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE ticketid BETWEEN 1 AND 22 OR fromuserid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");
                    foreach (DataRow dr in demoData.Rows)
                    {
                        DB.ExecuteNonQuery("DELETE FROM htblhistory WHERE ticketid = @p1", DB.NewDBParameter("@p1", dr["ticketid"]));
                        // The cast needs ticketid to come back as an int.
                        CustomForm.DeleteTicketFiles(new int[] { (int)dr["ticketid"] });
                    }
                    
                    // Schedule rows go next: those assigned to demo agents and those linked to
                    // ticket 20 or 22.
                    DB.ExecuteNonQuery("DELETE FROM htblschedule WHERE scheduleid in (SELECT scheduleid FROM htblscheduleagents WHERE agentid in (SELECT agentid FROM htblagents JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.name LIKE '%(DEMO)%')) OR scheduleid IN (SELECT scheduleid FROM htblschedule WHERE ticketid = 22 OR ticketid = 20)");
                    DB.ExecuteNonQuery("DELETE FROM htblticket WHERE ticketid BETWEEN 1 AND 22 OR fromuserid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");

                    // References to demo agents and users are set to NULL in tickets, ticket types
                    // and history, so the agent and user rows can be deleted afterwards. Notes by
                    // demo users are deleted, then the agents, then the users.
                    DB.ExecuteNonQuery("UPDATE htblticket SET agentid = NULL WHERE agentid IN (SELECT htblagents.agentid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.name LIKE '%(DEMO)%')");
                    DB.ExecuteNonQuery("UPDATE htbltickettypes SET agentid = NULL WHERE agentid IN (SELECT htblagents.agentid FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE htblusers.name LIKE '%(DEMO)%')");
                    DB.ExecuteNonQuery("UPDATE htblhistory SET agentid = NULL WHERE agentid IN (SELECT htblagents.agentid FROM htblagents WHERE htblagents.userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'))");
                    DB.ExecuteNonQuery("UPDATE htblhistory SET agentid2 = NULL WHERE agentid2 IN (SELECT htblagents.agentid FROM htblagents WHERE htblagents.userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'))");
                    DB.ExecuteNonQuery("UPDATE htblhistory SET userid = NULL WHERE userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");
                    DB.ExecuteNonQuery("UPDATE htblhistory SET userid2 = NULL WHERE userid2 IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");
                    DB.ExecuteNonQuery("UPDATE htblhistory SET userid3 = NULL WHERE userid3 IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");
                    DB.ExecuteNonQuery("DELETE FROM htblnotes WHERE userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");
                    DB.ExecuteNonQuery("DELETE FROM htblagents WHERE userid IN (SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%')");
                    DB.ExecuteNonQuery("DELETE FROM htblusers WHERE name LIKE '%(DEMO)%'");

                    // The in-memory caches are updated after the database. Events whose title
                    // contains "(DEMO)" are marked Deleted, and demo agents and clients are
                    // removed through their controllers. ToList copies the matches, so the loops
                    // do not iterate the collections the controllers change.
                    List<Event> events = EventController.GetCachedEvents().Values.Where(b => b.Title.Contains("(DEMO)")).ToList();
                    foreach (Event e in events)
                    {
                        e.Deleted = true;
                    }
                    List<Agent> agents = AgentController.GetCachedAgents().Values.Where(b => b.Client.Name.Contains("(DEMO)")).ToList();
                    foreach (Agent agent in agents)
                    {
                        AgentController.DeleteAgent(agent.AgentID);
                    }
                    List<Client> clients = ClientController.GetCachedClients().Values.Where(b => b.Name.Contains("(DEMO)")).ToList();
                    foreach (Client client in clients)
                    {
                        ClientController.DeleteClient(client.ClientID);
                    }

                    // Finally reset Application variable
                    bool lockTaken = false;
                    object addToAppLock = null;
                    try
                    {
                        // The lock object is taken from Application["lock_ticketmozaiek"] and kept
                        // in addToAppLock, so Exit releases the same object. lockTaken lets the
                        // finally release it only if Enter succeeded. An absent lock object makes
                        // Enter throw, which the outer catch reports.
                        Monitor.Enter(addToAppLock = context.Application["lock_ticketmozaiek"], ref lockTaken);
                        context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();
                    }
                    finally { if (lockTaken) { Monitor.Exit(addToAppLock); } }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                x.Error = true;
                x.Emsg = ex.Message;
            }
            // Written through HttpContext once, after the try/catch, so a denied permission still
            // yields an empty success object.
            context.Response.Write(x.GetJson());
        }
    }
}
