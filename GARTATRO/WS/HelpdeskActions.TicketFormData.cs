/*
 * Serves JSON for helpdesk ticket forms: custom fields of a ticket type, with a ticket's stored
 * values, their selectable values and the linked fields a chosen value brings in, plus a check for
 * which tickets changed, a reply template, a ticket's latest note, a knowledge-base link and the
 * current time. Each handler reads its input from HttpContext.Current.Request. It collects string
 * arrays in a JsReturnObject's AddedRows and writes that object's JSON to the response of the
 * current Page handler. An exception thrown inside a handler's try block is logged, sets Error and
 * puts its message in Emsg, and the JSON is still written. The handlers share no state beyond the
 * request, the cached controllers and application-level objects.
 */
using System;
using System.Linq;
using System.Web;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.IO;
using System.Web.SessionState;
using System.Data;
using GARTATRO.Controllers;
using System.Text.RegularExpressions;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Lists the unlinked custom fields of a ticket type, each with the value stored for a
        /// given ticket when one exists. Fields flagged agentonly are hidden from users who are not
        /// agents.
        /// </summary>
        private static void GetTicketTypeCustomFields()
        {
            GARTATRO.WS.Exclude.JsReturnObject jsonobj = new GARTATRO.WS.Exclude.JsReturnObject();
            Page jsonpage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                // tid is a ticket type id and tick is a ticket id; a non-numeric or missing value
                // throws and is reported as an error.
                int tid = int.Parse(context.Request["tid"]);
                int tick = int.Parse(context.Request["tick"]);

                // The access check runs only when tick is positive, so a zero or negative tick
                // skips it and the form is built for the type alone.
                if (tick > 0 && !GARTATRO.Controllers.TicketController.HasTicketAccess(tick))
                {
                    throw new GARTATRO.Exceptions.CustomException("No Access", "");
                }

                #region getcustomfields
                // Takes only rows with linked = 0, in orderindex order, so the output keeps that
                // order; linked fields come from GetLinkedCustomFields instead.
                DataTable q = DB.ExecuteDataset("SELECT htbltickettypecustomfield.tickettypecustomfieldid, htbltickettypecustomfield.fieldid, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable, htbltickettypecustomfield.requiredoncreation, htbltickettypecustomfield.requiredonclosing, htbltickettypecustomfield.agentonly \r\n                                        FROM htbltickettypecustomfield INNER JOIN htblcustomfields ON \r\n                                        htbltickettypecustomfield.fieldid = htblcustomfields.fieldid WHERE htbltickettypecustomfield.tickettypeid = @tid AND htbltickettypecustomfield.linked = 0 ORDER BY htbltickettypecustomfield.orderindex ASC", DB.NewDBParameter("@tid", tid));
                // Loads every stored value of the ticket, keyed by tickettypecustomfieldid; the
                // left join to htblcustomfieldvalues adds colors when the stored data equals a
                // defined value.
                DataTable qresult = DB.ExecuteDataset("SELECT htbltickettypecustomfield.tickettypecustomfieldid, htblticketcustomfield.data, htblticketcustomfield.fieldid, htblcustomfields.type, htblcustomfieldvalues.color, htblcustomfieldvalues.color2, 0 AS sortorder FROM htblticketcustomfield \r\n\t\t\t\t\t\tJOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblticketcustomfield.tickettypefieldid \r\n\t\t\t\t\t\tJOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid \r\n\t\t\t\t\t\tLEFT OUTER JOIN htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid AND htblticketcustomfield.data = htblcustomfieldvalues.value\r\n                                        WHERE (htblticketcustomfield.ticketid = @tid)", DB.NewDBParameter("@tid", tick));

                foreach (DataRow dr in q.Rows)
                {
                    // agentonly is parsed with bool.Parse, so its text form must be "True" or
                    // "False" or the whole request fails.
                    if (User.Current().IsAgent() || !bool.Parse(dr["agentonly"].ToString()))
                    {
                        string order = "";

                        // Linear search through the ticket's values; the first row with the same
                        // tickettypecustomfieldid wins, and order stays empty when none matches.
                        foreach (DataRow ddr in qresult.Rows)
                        {
                            if (ddr["tickettypecustomfieldid"].ToString() == dr["tickettypecustomfieldid"].ToString())
                            {
                                order = ddr["data"].ToString();
                                break;
                            }
                        }

                        // Row layout: type-field id, cached name, type, cached label text,
                        // editable, stored value, required on creation, required on closing. Name
                        // and label come from CacheController by fieldid, not from the query's
                        // name and labeltext columns.
                        jsonobj.AddedRows.Add(new string[] { 
                        dr["tickettypecustomfieldid"].ToString(), 
                        CacheController.GetItemFromCache(Enums.CacheItem.HDCustomField, GARTATRO.Enums.TranslationAttribute.Name, dr["fieldid"].ToString(), null), 
                        dr["type"].ToString(), 
                        CacheController.GetItemFromCache(Enums.CacheItem.HDCustomField, GARTATRO.Enums.TranslationAttribute.LabelText, dr["fieldid"].ToString(), null), 
                        dr["editable"].ToString(),
                        order,
                        dr["requiredoncreation"].ToString(),
                        dr["requiredonclosing"].ToString()
                        });
                    }
                }
                #endregion
            }
            catch (System.Exception q)
            {
                ErrorLogging.LogToFile(q, "");
                jsonobj.Error = true;
                jsonobj.Emsg = q.Message;
            }
            jsonpage.Response.Write(jsonobj.GetJson());
        }

        /// <summary>
        /// Reports which of the listed ticket ids have been updated after the time the client
        /// loaded them.
        /// </summary>
        private static void GetUpdatedTickets()
        {
            GARTATRO.WS.Exclude.JsReturnObject output = new GARTATRO.WS.Exclude.JsReturnObject();
            Page jsonpage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                // ids is a comma-separated list and loaded a date text parsed with DateTime.Parse
                // under the server's culture.
                string[] ids = context.Request["ids"].Split(new char[] { ',' });
                DateTime dtLoaded = DateTime.Parse(context.Request["loaded"]);
                foreach (string id in ids)
                {
                    // Entries equal to the text "null" are skipped, so "5,null,8" queries only
                    // tickets 5 and 8.
                    if (id != "null")
                    {
                        string query = "SELECT ticketid FROM htblticket WHERE ticketid=@p1 AND updated > @p2 AND spam <> 1";
                        // One query per id; an id is echoed back only if that ticket's updated
                        // time is later than loaded and spam is not 1. Rows hold a single element,
                        // the id as sent.
                        System.Data.DataTable result = DB.ExecuteDataset(query, true, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", dtLoaded));

                        if (result.Rows.Count > 0)
                            output.AddedRows.Add(new string[] { id });
                    }
                }
            }
            catch (Exception q)
            {
                ErrorLogging.LogToFile(q, "");
                output.Error = true;
                output.Emsg = q.Message;
            }
            jsonpage.Response.Write(output.GetJson());
        }

        /// <summary>
        /// Returns the selectable values of one custom field, each with the ids of the fields that
        /// value links to.
        /// </summary>
        private static void GetCustomFieldValues()
        {
            GARTATRO.WS.Exclude.JsReturnObject jsonobj = new GARTATRO.WS.Exclude.JsReturnObject();
            Page jsonpage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            try
            {
                // The request's fieldid is a tickettypecustomfieldid; the joins map it to the
                // underlying custom field, whose values come back sorted by value.
                DataTable q = DB.ExecuteDataset("SELECT fieldvalueid, [value], color, color2 FROM htblcustomfieldvalues\r\n                        JOIN htblcustomfields ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid \r\n                        JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid\r\n                        WHERE htbltickettypecustomfield.tickettypecustomfieldid = @p1 ORDER BY [value]", DB.NewDBParameter("@p1", context.Request["fieldid"]));

                foreach (DataRow dr in q.Rows)
                {
                    string fieldids = "";

                    // A second query per value collects the fields linked to that value, ordered
                    // by fieldid.
                    DataTable d = DB.ExecuteDataset("SELECT htblcustomfieldvaluelinks.fieldid FROm htblcustomfields\r\n                                            JOIN htblcustomfieldvalues ON htblcustomfieldvalues.fieldid = htblcustomfields.fieldid\r\n                                            JOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid\r\n                                            LEFT JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldvalueid = htblcustomfieldvalues.fieldvalueid\r\n                                            WHERE htblcustomfieldvaluelinks.fieldvalueid = @p1 AND htbltickettypecustomfield.tickettypecustomfieldid = @p2\r\n                                            ORDER BY htblcustomfields.fieldid", DB.NewDBParameter("@p1", dr["fieldvalueid"]), DB.NewDBParameter("@p2", context.Request["fieldid"]));
                    foreach (DataRow ddr in d.Rows)
                    {
                        // The ids are joined with commas: links to fields 4 and 9 give "4,9", and
                        // no links give an empty string.
                        if (fieldids != "")
                        {
                            fieldids += ",";
                        }
                        fieldids += ddr["fieldid"];
                    }
                    // Row layout: value id, value text, linked field ids, color, color2.
                    jsonobj.AddedRows.Add(new string[] { dr["fieldvalueid"].ToString(), dr["value"].ToString(), fieldids, dr["color"].ToString(), dr["color2"].ToString() });
                }
            }
            catch (System.Exception q)
            {
                ErrorLogging.LogToFile(q, "");
                jsonobj.Error = true;
                jsonobj.Emsg = q.Message;
            }
            jsonpage.Response.Write(jsonobj.GetJson());
        }
        /// <summary>
        /// Returns the custom fields that the chosen values of a parent field link to, with the
        /// ticket's stored values when a ticket is given.
        /// </summary>
        private static void GetLinkedCustomFields()
        {
            GARTATRO.WS.Exclude.JsReturnObject jsonobj = new GARTATRO.WS.Exclude.JsReturnObject();
            Page jsonpage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            string fieldid = context.Request["fieldid"] ?? "";
            // fvid is a comma-separated list of selected value ids; empty entries are ignored when
            // the query is built.
            string[] fvid = context.Request["fvid"].Split(new char[] { ',' });
            string tick = context.Request["tick"] ?? "";
            try
            {
                #region getcustomfields
                int typeid = int.Parse(context.Request["typeid"]);

                // Builds an OR list with one parameter per value: "3,,5" gives "( ...fieldvalueid
                // = @p1 OR ...fieldvalueid = @p2 OR"; the TrimEnd below strips the trailing 'O'
                // and 'R' characters, leaving the last comparison followed by a space.
                string fieldquery = "(";
                List<IDbDataParameter> dbprms = new List<IDbDataParameter>();
                int increment = 1;
                foreach (string fieldval in fvid)
                {
                    if (fieldval != "")
                    {
                        fieldquery += " htblcustomfieldvaluelinks.fieldvalueid = @p" + increment + " OR";
                        dbprms.Add(DB.NewDBParameter("@p" + increment, fieldval));
                        increment++;
                    }
                }
                //remove trailing OR
                fieldquery = fieldquery.TrimEnd(new char[] { 'O', 'R' });

                // The request's fieldid is a ticket-type field id; the link rows store the raw
                // custom field id as parentfieldid, so it is looked up first. The cast throws if
                // the scalar is not an int.
                int rawfieldid = (int)DB.ExecuteScalar("SELECT fieldid FROM htbltickettypecustomfield WHERE tickettypecustomfieldid = @fieldid ", DB.NewDBParameter("@fieldid", fieldid));
                dbprms.Add(DB.NewDBParameter("@fieldid", rawfieldid));
                dbprms.Add(DB.NewDBParameter("@typeid", typeid));

                // Closes the OR group and restricts links to this parent field and this ticket
                // type, so a value only brings in fields configured on the same type.
                fieldquery += ") AND htblcustomfieldvaluelinks.parentfieldid = @fieldid AND tickettypeid = @typeid";

                DataTable q = DB.ExecuteDataset("SELECT htbltickettypecustomfield.tickettypecustomfieldid, htblcustomfields.fieldid, htblcustomfields.name, htblcustomfields.type, htblcustomfields.labeltext, htblcustomfields.editable, htblcustomfieldvaluelinks.fieldvalueid,htbltickettypecustomfield.requiredoncreation,htbltickettypecustomfield.requiredonclosing\r\n\t\t\t\t\t\t\tFROM htblcustomfields\r\n\t\t\t\t\t\t\tJOIN htbltickettypecustomfield ON htbltickettypecustomfield.fieldid = htblcustomfields.fieldid    \r\n                            JOIN htblcustomfieldvaluelinks ON htblcustomfieldvaluelinks.fieldid = htbltickettypecustomfield.tickettypecustomfieldid \r\n\t\t\t\t\t\t\tWHERE " + fieldquery + " ORDER BY htbltickettypecustomfield.orderindex ASC", dbprms.ToArray());
                // Without a usable ticket id the empty table leaves the inner loop with nothing to
                // match, so every stored value is sent as an empty string.
                DataTable qresult = new DataTable();
                if (tick != "" && tick != "undefined")
                {
                    qresult = DB.ExecuteDataset("SELECT htbltickettypecustomfield.tickettypecustomfieldid, htblticketcustomfield.data, htblticketcustomfield.fieldid, htblcustomfields.type, htblcustomfieldvalues.color, htblcustomfieldvalues.color2, 0 AS sortorder FROM htblticketcustomfield \r\n\t\t\t\t\t\tJOIN htbltickettypecustomfield ON htbltickettypecustomfield.tickettypecustomfieldid = htblticketcustomfield.tickettypefieldid \r\n\t\t\t\t\t\tJOIN htblcustomfields ON htblcustomfields.fieldid = htbltickettypecustomfield.fieldid \r\n\t\t\t\t\t\tLEFT OUTER JOIN htblcustomfieldvalues ON htblcustomfields.fieldid = htblcustomfieldvalues.fieldid AND htblticketcustomfield.data = htblcustomfieldvalues.value\r\n                        WHERE (htblticketcustomfield.ticketid = @tid)", DB.NewDBParameter("@tid", tick));
                }

                foreach (DataRow dr in q.Rows)
                {
                    string order = "";
                    foreach (DataRow ddr in qresult.Rows)
                    {
                        if (dr["tickettypecustomfieldid"].ToString() == ddr["tickettypecustomfieldid"].ToString())
                        {
                            order = ddr["data"].ToString();
                            // Date values are stored as text and re-rendered in the current user's
                            // DateFormat; text that does not parse as a date is sent as an empty
                            // string.
                            if ((int)dr["type"] == (int)Enums.CustomFieldType.Date)
                            {
                                DateTime orderDate;
                                bool isData = DateTime.TryParse(order, out orderDate);
                                order = isData ? orderDate.ToString(User.Current().DateFormat) : "";
                            }
                            break;
                        }
                    }
                    // Same layout as GetTicketTypeCustomFields with a ninth element, the raw
                    // custom field id.
                    jsonobj.AddedRows.Add(new string[] { 
                        dr["tickettypecustomfieldid"].ToString(), 
                        CacheController.GetItemFromCache(Enums.CacheItem.HDCustomField, GARTATRO.Enums.TranslationAttribute.Name, dr["fieldid"].ToString(), null), 
                        dr["type"].ToString(), 
                        CacheController.GetItemFromCache(Enums.CacheItem.HDCustomField, GARTATRO.Enums.TranslationAttribute.LabelText, dr["fieldid"].ToString(), null), 
                        dr["editable"].ToString(),
                        order,
                        dr["requiredoncreation"].ToString(),
                        dr["requiredonclosing"].ToString(),
                        dr["fieldid"].ToString()
                    });
                }
                #endregion
            }
            catch (System.Exception q)
            {
                ErrorLogging.LogToFile(q, "");
                jsonobj.Error = true;
                jsonobj.Emsg = q.Message;
            }
            jsonpage.Response.Write(jsonobj.GetJson());
        }
        /// <summary>
        /// Returns a reply template rendered for the current user's language, with inline images
        /// pointed at stored template files and user and agent placeholders filled in, then the
        /// template's attached files with icons.
        /// </summary>
        private static void LoadTemplate()
        {
            GARTATRO.WS.Exclude.JsReturnObject output = new GARTATRO.WS.Exclude.JsReturnObject();
            Page jsonpage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            int templateID = int.Parse(context.Request["templateid"]);
            try
            {
                #region Load templates

                // The templateid request value is used directly as the key into the cached
                // template collection.
                string htmlBody = TemplateController.GetCachedTemplates()[templateID].GetTextTranslation(User.Current().Lang);
                string fileids = "";

                // regexpos marks where the next search starts and where copying resumes; each
                // match copies the text before it and a rewritten src attribute into fileids.
                int regexpos = 0;
                int pos;
                while ((pos = htmlBody.Substring(regexpos, htmlBody.Length - regexpos).IndexOf("src=\"cid:[draggedimg]@")) > -1)
                {
                    pos = pos + regexpos;
                    // The search marker is 22 characters long; posq is the closing quote of the
                    // attribute, found by searching from pos + 15.
                    int posq = htmlBody.Substring(pos + 15).IndexOf('"') + pos + 15;

                    // Keeps the 5 characters of src=" and replaces the rest up to the quote: with
                    // template 7, src="cid:[draggedimg]@a.png" becomes
                    // src="<PathPrefix>helpdesk/templatefiles/_7_a.png".
                    fileids = fileids + htmlBody.Substring(regexpos, pos + 5 - regexpos) + General.PathPrefix() + "helpdesk/templatefiles/_" + templateID + "_" + htmlBody.Substring(pos + 22, posq - (pos + 22)) + "\"";

                    regexpos = posq + 1;
                }

                // Appends whatever follows the last match, or the whole body when nothing matched.
                fileids = fileids + htmlBody.Substring(regexpos, htmlBody.Length - regexpos);

                // The clientid request value picks the user; its name, company and email replace
                // the placeholders, case-insensitively. The replacement texts go through
                // Regex.Replace, so a '$' in them is read as a substitution token.
                DataTable dt = DB.ExecuteDataset("SELECT * FROM htblusers WHERE userid = @userid", DB.NewDBParameter("@userid", context.Request["clientid"]));
                if (dt.Rows.Count != 0)
                {
                    fileids = Regex.Replace(fileids, "%USERNAME%", dt.Rows[0]["name"].ToString(), RegexOptions.IgnoreCase);
                    fileids = Regex.Replace(fileids, "%USERCOMPANY%", dt.Rows[0]["company"].ToString(), RegexOptions.IgnoreCase);
                    fileids = Regex.Replace(fileids, "%USEREMAIL%", dt.Rows[0]["email"].ToString(), RegexOptions.IgnoreCase);
                }
                else
                {
                    // With no matching user the placeholders are removed, not left in the text.
                    fileids = Regex.Replace(fileids, "%USERNAME%", "", RegexOptions.IgnoreCase);
                    fileids = Regex.Replace(fileids, "%USERCOMPANY%", "", RegexOptions.IgnoreCase);
                    fileids = Regex.Replace(fileids, "%USEREMAIL%", "", RegexOptions.IgnoreCase);
                }

                // The agent placeholders use the current user's agent record, whose name and email
                // come from the joined htblusers row.
                DataTable at = DB.ExecuteDataset("SELECT * FROM htblusers JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblagents.agentid = @agentid", DB.NewDBParameter("@agentid", User.Current().AgentID));
                if (at.Rows.Count != 0)
                {
                    fileids = Regex.Replace(fileids, "%AGENTNAME%", at.Rows[0]["name"].ToString(), RegexOptions.IgnoreCase);
                    fileids = Regex.Replace(fileids, "%AGENTEMAIL%", at.Rows[0]["email"].ToString(), RegexOptions.IgnoreCase);
                }
                else
                {
                    fileids = Regex.Replace(fileids, "%AGENTNAME%", "", RegexOptions.IgnoreCase);
                    fileids = Regex.Replace(fileids, "%AGENTEMAIL%", "", RegexOptions.IgnoreCase);
                }

                output.AddedRows.Add(new string[] { fileids });
                #endregion

                #region Load inserted images
                List<string> returnstring = new List<string>();
                List<string> ih = new List<string>();
                // Attached files are those in the template files folder whose names start with the
                // template id and an underscore.
                if (Directory.Exists(Enums.FolderMethods.GetPath(Enums.LSFolder.HelpdeskTemplateFiles)))
                {
                    DirectoryInfo f = new DirectoryInfo(Enums.FolderMethods.GetPath(Enums.LSFolder.HelpdeskTemplateFiles));
                    FileInfo[] i = f.GetFiles(context.Request["templateid"] + "_*");

                    if (i.Length > 0)
                    {
                        // This count equals the length of the id prefix: templateid "12" gives
                        // "3", the length of "12_". It is added only when files exist, so the
                        // second row is empty when there are none.
                        returnstring.Add((context.Request["templateid"].Length + 1).ToString());
                    }

                    foreach (FileInfo j in i)
                    {
                        returnstring.Add(j.Name);
                        ih.Add(General.GetIcon(j.Name));
                    }
                }
                output.AddedRows.Add(returnstring.ToArray());
                // The icon row has no count entry, so icon i belongs to file name i + 1 in the
                // previous row.
                output.AddedRows.Add(ih.ToArray());
                #endregion
            }
            catch (System.Exception q)
            {
                ErrorLogging.LogToFile(q, "");
                output.Error = true;
                output.Emsg = q.Message;
            }
            jsonpage.Response.Write(output.GetJson());
        }

        /// <summary>
        /// Returns an HTML preview of a ticket's most recent note, headed by its author's icon,
        /// name and date, with Emsg carrying 1 or 2 when no error occurs.
        /// </summary>
        private static void GetLastNote()
        {
            GARTATRO.WS.Exclude.JsReturnObject output = new GARTATRO.WS.Exclude.JsReturnObject();
            Page jsonpage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            int ticketId = int.Parse(context.Request["tid"]);
            int totalRecords = 1;

            try
            {
                if (!GARTATRO.Controllers.TicketController.HasTicketAccess(ticketId))
                {
                    throw new GARTATRO.Exceptions.CustomException("No Access", "");
                }

                DataTable notes = new DataTable();

                #region copied from HD_Ticket.aspx.cs
                // ticketshover is read from the first row of the application-wide hdsetup table
                // and chooses which note type is looked for first.
                int ticketpage = int.Parse(((DataTable)context.Application["hdsetup"]).Rows[0]["ticketshover"].ToString());
                bool noteFound = false;

                switch (ticketpage)
                {
                    // Users who are not agents jump to the AgentPage case. Agents first get the
                    // newest notetype 2 note.
                    case (int)Enums.TicketPage.PublicPage:
                        if (!User.Current().IsAgent())
                        {
                            goto case (int)Enums.TicketPage.AgentPage;
                        }
                        notes = DB.ExecuteDataset("SELECT TOP 1 note, noteid, userid, date FROM htblnotes WHERE notetype = 2 AND ticketid = @tid ORDER BY date DESC", true, DB.NewDBParameter("@tid", ticketId));
                        // That note is used only if the user has edit rights on the ticket or
                        // wrote it; then totalRecords becomes 2. Otherwise control falls back to
                        // the AgentPage case.
                        if (notes.Rows.Count > 0 && (GARTATRO.Controllers.TicketController.HasEditRights(ticketId) || notes.Rows[0]["userid"].ToString() == User.Current().UserID.ToString()))
                        {
                            totalRecords = 2;
                            noteFound = true;
                            break;
                        }
                        else
                        {
                            goto case (int)Enums.TicketPage.AgentPage;
                        }

                    case (int)Enums.TicketPage.AgentPage:
                        // Takes the newest notetype 1 note. Any other ticketshover value matches
                        // no case and leaves noteFound false.
                        notes = DB.ExecuteDataset("SELECT TOP 1 note, noteid, userid, date FROM htblnotes WHERE notetype = 1 AND ticketid = @tid ORDER BY date DESC", true, DB.NewDBParameter("@tid", ticketId));
                        noteFound = notes.Rows.Count > 0;
                        break;
                }
                // The fallback query has no ORDER BY, and only its first row is used below.
                if (!noteFound)
                {
                    notes = DB.ExecuteDataset("SELECT note, noteid, userid, date FROM htblnotes WHERE ticketid = @tid AND notetype = 3", true, DB.NewDBParameter("@tid", ticketId));
                }
                #endregion

                // A ticket with no notes yields an empty body, and every later use of
                // notes.Rows[0] is guarded by a row count or by rawnotes being non-empty.
                string rawnotes = notes.Rows.Count > 0 ? notes.Rows[0]["note"].ToString() : "";
                string nm = "";

                int regexpos = 0;
                int pos;
                //Replace embedded content ID references by links to the matching attachments
                while ((pos = rawnotes.Substring(regexpos, rawnotes.Length - regexpos).IndexOf("src=\"cid:")) > -1)
                {
                    pos = pos + regexpos;
                    // "src=\"cid:" is 9 characters, so the content id runs from pos + 9 up to the
                    // next quote at posq.
                    int posq = rawnotes.Substring(pos + 9).IndexOf('"') + pos + 9;
                    string fileUID = "";
                    try
                    {
                        // A content id with no matching attachment throws on Rows[0], is
                        // swallowed, and leaves fileUID empty in the link.
                        fileUID = DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where contentid = @p1", true, DB.NewDBParameter("@p1", rawnotes.Substring(pos + 9, posq - pos - 9))).Rows[0][0].ToString();
                    }
                    catch
                    {
                        //No File
                    }

                    // Keeps src=" and points it at the getattachement action with the file uid and
                    // the note id, then closes the quote.
                    nm = nm + rawnotes.Substring(regexpos, pos + 5 - regexpos) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + fileUID + "&nid=" + notes.Rows[0]["noteid"] + "\"";

                    regexpos = posq + 1;
                }

                nm = nm + rawnotes.Substring(regexpos, rawnotes.Length - regexpos);
                rawnotes = nm;

                Models.Client client;

                // The author comes from the client cache by the note's userid; with no note there
                // is no client and so no header.
                client = notes.Rows.Count != 0 ? GARTATRO.Controllers.ClientController.GetCachedClient((int)notes.Rows[0]["userid"]) : null;

                string name = client != null ? HttpUtility.HtmlEncode(client.Name) : "";

                #region display agents
                var agents = GARTATRO.Controllers.AgentController.GetClonedCachedAgents();
                // FirstOrDefault on the dictionary yields a default pair when no agent's client id
                // matches, whose Value is null, so agent is null for authors who are not agents.
                Models.Agent agent = notes.Rows.Count > 0 ? agents.Where(x => x.Value.Client.ClientID == (int)notes.Rows[0]["userid"]).FirstOrDefault().Value : null;

                Dictionary<string, WebUser> runningSessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];

                // Icon choice: user.png for non-agents, agent_disabled.png for inactive agents,
                // agent.png for an active agent with a running session, inactive_agent.png for an
                // active agent without one.
                string im = agent == null
                    ? "user.png"
                    : (agent.Active
                        ? (runningSessions.Values.Any(x => x.UserID == agent.Client.ClientID) ? "agent.png" : "inactive_agent.png")
                        : "agent_disabled.png");
                #endregion

                // totalRecords is 2 only when the agent-visible note was used, otherwise 1.
                output.Emsg = totalRecords.ToString();
                // The header appears only when a client name was found; dates in year 1900 are
                // hidden. Bodies over 1500 characters are cut: a 1600-character note becomes its
                // first 1499 characters plus "...".
                output.AddedRows.Add(new string[] { (name != "" ? "<span><img alt=\"\" src=\"" + General.PathPrefix() + "images/" + im + "\" align=\"absbottom\"/>&nbsp;<b style=\"font-size: 14px;\">" + name + "</b>&nbsp;" + (notes.Rows.Count == 0 || ((DateTime)(notes.Rows[0]["date"])).Year == 1900 ? "" : ((DateTime)(notes.Rows[0]["date"])).ToString(User.Current().DateTimeFormat)) + "</span><br class=\"clear\"/><hr class=\"descriptionsplitter\"/><br/>" : "") + (rawnotes.Length > 1500 ? rawnotes.Substring(0, 1499) + "..." : rawnotes) });
            }
            catch (Exception q)
            {
                output.Error = true;
                output.Emsg = q.Message;
                ErrorLogging.LogToFile(q, "");
            }
            jsonpage.Response.Write(output.GetJson());
        }
        /// <summary>
        /// Returns a knowledge-base article's id and name with the base address used to build a
        /// link to it.
        /// </summary>
        private static void GetKnowledgebaseLink()
        {
            GARTATRO.WS.Exclude.JsReturnObject jsonobj = new GARTATRO.WS.Exclude.JsReturnObject();
            Page jsonpage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            int kbid = int.Parse(context.Request["kbid"]);
            try
            {
                // Rows[0] throws when no article has that id, which is reported as an error.
                DataRow dr = DB.ExecuteDataset("SELECT kbid, name FROM htblknowledgebase WHERE kbid = @kbid", true, DB.NewDBParameter("@kbid", kbid)).Rows[0];
                // The configured link host name from the first htblemailsetup row takes precedence
                // over the request's own address.
                string services = DB.ExecuteScalar("SELECT TOP 1 interfacelinkhostname FROM htblemailsetup", true).ToString();
                if (services == "" || services.Length < 2)
                {
                    // An empty or one-character setting is replaced by scheme, host name, request
                    // port and path prefix, with https when the request came over a secure
                    // connection.
                    services = "http" + (context.Request.IsSecureConnection ? "s" : "") + "://" + HelpdeskSetup.GetHostName() + ":" + HttpContext.Current.Request.Url.Port + General.PathPrefix();
                }
                else if (services.Substring(services.Length - 1) != "/")
                {
                    // Ensures a trailing slash, so "abc" becomes "abc/".
                    services = services + "/";
                }
                jsonobj.AddedRows.Add(new string[] { dr["kbid"].ToString(), dr["name"].ToString(), services });
            }
            catch (System.Exception q)
            {
                ErrorLogging.LogToFile(q, "");
                jsonobj.Error = true;
                jsonobj.Emsg = q.Message;
            }
            jsonpage.Response.Write(jsonobj.GetJson());
        }
        /// <summary>
        /// Returns the server's current time formatted for the current user.
        /// </summary>
        internal static void GetCurrentDateTime()
        {
            GARTATRO.WS.Exclude.JsReturnObject jsonobj = new GARTATRO.WS.Exclude.JsReturnObject();
            Page jsonpage = (Page)HttpContext.Current.Handler;
            try
            {
                // One row with three texts: date and time in the user's DateTimeFormat, date in
                // the user's DateFormat, and a 24-hour "HH:mm" time.
                jsonobj.AddedRows.Add(new string[] { System.DateTime.Now.ToString(User.Current().DateTimeFormat), System.DateTime.Now.ToString(User.Current().DateFormat), System.DateTime.Now.ToString("HH:mm") });
            }
            catch (System.Exception q)
            {
                ErrorLogging.LogToFile(q, "");
                jsonobj.Error = true;
                jsonobj.Emsg = q.Message;
            }
            jsonpage.Response.Write(jsonobj.GetJson());
        }
    }
}
