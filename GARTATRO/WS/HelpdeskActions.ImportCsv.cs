/*
 * Imports helpdesk tickets from an uploaded CSV file, and runs a background loop that refreshes
 * shared application state. The import first checks the header row. It then validates every ticket
 * row and its follow-up entry rows, writing resolved values back into the parsed rows. Only if
 * that pass set no error does a second pass create tickets, notes and custom field values from
 * those rewritten cells. Rows with the same first-column value form one ticket: the first row is
 * the ticket and the rest are its entries. The background loop calls the AD group, mail error,
 * scan server and event deletion helpers, which store their results in HttpContext application
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.IO;
using System.Text.RegularExpressions;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
using System.Data;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;
using System.Security.Principal;
using System.Globalization;
using System.Threading;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// Reads the first uploaded file of the current request and ends by writing one JSON object
        /// to the response. That object holds the error flag, per-row errors, the overall message
        /// and the imported/failed counts. Ticket rows go through two passes over the same parsed
        /// list. The first pass validates and overwrites cells with resolved values. The second
        /// pass creates records from those overwritten cells, so the passes depend on running in
        /// this order.
        /// </summary>
        private static void ImportTicketsCsv()
        {
            HttpContext context = HttpContext.Current;

            string message = "";
            bool error = false;
            string errorMessage = "";

            HttpPostedFile file = context.Request.Files[0];

            List<string[]> parsedCSV = new List<string[]>();

            // Clears anything already buffered, so the JSON written at the end is the whole
            // response body.
            context.Response.Clear();

            int imported = 0;
            int failed = 0;
            List<int> failedRows = new List<int>();
            // Keyed by CSV row number with the header as row 1, so a data row at index i is
            // normally reported as i + 1. Being a dictionary, it holds one message per key.
            Dictionary<int, string> rowErrors = new Dictionary<int, string>();

            // Holds every ticket id that CreateTicket returned. The tail of the method deletes
            // them all when error ends up true, and otherwise resets their history flag.
            List<int> createdTickets = new List<int>();

            // A zero-byte upload skips parsing entirely and reports the file size message instead.
            if (file.ContentLength > 0)
            {
                try
                {
                    // Only the extension is checked, and case-insensitively, so "data.CSV" passes.
                    // The CustomException thrown below lands in the outer catch, which logs it and
                    // returns its text as the message.
                    string ext = Path.GetExtension(file.FileName).ToLower();
                    if (ext != ".csv")
                    {
                        message += "Only file extension .csv allowed.";
                        throw new CustomException(message, "");
                    }

                    // Parses the whole stream into rows of cells, where index 0 is the header. The
                    // stream is closed straight away because everything after this works on the
                    // parsed list.
                    parsedCSV = General.ParseCSV(file.InputStream, -1);
                    file.InputStream.Close();

                    // Header cells are lowercased and trimmed before comparison, so " Subject" and
                    // "SUBJECT" both match. The first eight header cells are indexed directly, and
                    // any exception this raises is handled by the outer catch.
                    string TicketID = parsedCSV[0][0].ToLower().Trim();
                    string Subject = parsedCSV[0][1].ToLower().Trim();
                    string Description = parsedCSV[0][2].ToLower().Trim();
                    string Date = parsedCSV[0][3].ToLower().Trim();
                    string UserDisplayname = parsedCSV[0][4].ToLower().Trim();
                    string UserDomain = parsedCSV[0][5].ToLower().Trim();
                    string UserName = parsedCSV[0][6].ToLower().Trim();
                    string UserEmail = parsedCSV[0][7].ToLower().Trim();
                    // Columns 8 to 15 default to an empty string when the header row is shorter. A
                    // missing trailing column then fails its name check below and is listed in the
                    // error message.
                    string AgentDomain = parsedCSV[0].Length > 8 ? parsedCSV[0][8].ToLower().Trim() : "";
                    string AgentUsername = parsedCSV[0].Length > 9 ? parsedCSV[0][9].ToLower().Trim() : "";
                    string AgentEmail = parsedCSV[0].Length > 10 ? parsedCSV[0][10].ToLower().Trim() : "";
                    string Priority = parsedCSV[0].Length > 11 ? parsedCSV[0][11].ToLower().Trim() : "";
                    string State = parsedCSV[0].Length > 12 ? parsedCSV[0][12].ToLower().Trim() : "";
                    string Type = parsedCSV[0].Length > 13 ? parsedCSV[0][13].ToLower().Trim() : "";
                    string attachments = parsedCSV[0].Length > 14 ? parsedCSV[0][14].ToLower().Trim() : "";
                    string CCUsers = parsedCSV[0].Length > 15 ? parsedCSV[0][15].ToLower().Trim() : "";
                    
                    // Receives the field ids for header columns 16 onward, in column order. The id
                    // at position k therefore belongs to cell 16 + k of every data row.
                    List<int> customFieldIds = new List<int>();

                    bool correctCsvFormat = true;
                    List<string> incorrectColumns = new List<string>();

                    // Every check runs even after one fails, so the message lists all wrong
                    // columns together. For example, a header lacking State and Type yields "...:
                    // missing State column, missing Type column."
                    if (TicketID != "old_ticket_id")
                    {
                        incorrectColumns.Add("missing OLD_TICKET_ID column");
                        correctCsvFormat = false;
                    }
                    if (Subject != "subject")
                    {
                        incorrectColumns.Add("missing Subject column");
                        correctCsvFormat = false;
                    }
                    if (Description != "description")
                    {
                        incorrectColumns.Add("missing Description column");
                        correctCsvFormat = false;
                    }
                    if (Date != "date")
                    {
                        incorrectColumns.Add("missing Date column");
                        correctCsvFormat = false;
                    }
                    if (UserDisplayname != "userdisplayname")
                    {
                        incorrectColumns.Add("missing UserDisplayname column");
                        correctCsvFormat = false;
                    }
                    if (UserDomain != "userdomain")
                    {
                        incorrectColumns.Add("missing UserDomain column");
                        correctCsvFormat = false;
                    }
                    if (UserName != "username")
                    {
                        incorrectColumns.Add("missing UserName column");
                        correctCsvFormat = false;
                    }
                    if (UserEmail != "useremail")
                    {
                        incorrectColumns.Add("missing UserEmail column");
                        correctCsvFormat = false;
                    }
                    if (AgentDomain != "agentdomain")
                    {
                        incorrectColumns.Add("missing AgentDomain column");
                        correctCsvFormat = false;
                    }
                    if (AgentUsername != "agentusername")
                    {
                        incorrectColumns.Add("missing AgentUsername column");
                        correctCsvFormat = false;
                    }
                    if (AgentEmail != "agentemail")
                    {
                        incorrectColumns.Add("missing AgentEmail column");
                        correctCsvFormat = false;
                    }
                    if (Priority != "priority")
                    {
                        incorrectColumns.Add("missing Priority column");
                        correctCsvFormat = false;
                    }
                    if (State != "state")
                    {
                        incorrectColumns.Add("missing State column");
                        correctCsvFormat = false;
                    }
                    if (Type != "type")
                    {
                        incorrectColumns.Add("missing Type column");
                        correctCsvFormat = false;
                    }
                    if (attachments != "attachments")
                    {
                        incorrectColumns.Add("missing Attachments column");
                        correctCsvFormat = false;
                    }
                    if (CCUsers != "ccusers")
                    {
                        incorrectColumns.Add("missing CCUsers column");
                        correctCsvFormat = false;
                    }

                    if (correctCsvFormat)
                    {
                        // Holds the results of the GetClonedCached calls. The same array is passed
                        // by ref to every imp and ValidateTicket call, so whatever those methods
                        // leave in it carries over to later rows.
                        object[] objParams =
                        {
                            ClientController.GetClonedCachedClients(),
                            AgentController.GetClonedCachedAgents(),
                            TicketTypeController.GetClonedCachedTicketTypes(),
                            TeamController.GetClonedCachedTeams(),
                            StateController.GetClonedCachedStates(),
                            PriorityController.GetClonedCachedPriorities()
                        };


                        // The OLD_TICKET_ID custom field records each imported ticket's
                        // first-column value. It is looked up by name, and if absent it is
                        // inserted, with ExecuteInsert's out parameter supplying the new id.
                        DataTable cf_table = DB.ExecuteDataset("SELECT fieldid FROM htblcustomfields WHERE name = 'OLD_TICKET_ID'");
                        int old_ticketid_field_id = 0;
                        if (cf_table.Rows.Count > 0)
                        {
                            old_ticketid_field_id = (int)cf_table.Rows[0][0];
                        }
                        else
                        {
                            DB.ExecuteInsert("INSERT htblcustomfields (name, type, labeltext, editable) VALUES ('OLD_TICKET_ID', 8, 'Keeps track of imported tickets', 0)", out old_ticketid_field_id);
                        }
                        //Getting custom fields
                        for (int i=16; i < parsedCSV[0].Length; i++)
                        {
                            // The scan stops at the first empty header cell or at either
                            // placeholder name, and later columns are ignored. These names are
                            // compared exactly as written, without trimming or lowercasing.
                            if (parsedCSV[0][i] == "CUST_FIELDNAME_1" || parsedCSV[0][i] == "CUST_FIELDNAME_2" || parsedCSV[0][i] == "")
                            {
                                break;
                            }

                            // A named column with no matching htblcustomfields row throws. This
                            // aborts the whole import before any ticket is created.
                            DataTable customfield = DB.ExecuteDataset("SELECT fieldid FROM htblcustomfields WHERE name = @p1", DB.NewDBParameter("@p1", parsedCSV[0][i]));
                            if (customfield.Rows.Count == 0)
                            {
                                throw new CustomException("The custom field '" + parsedCSV[0][i] + "' does not exist.", "");
                            }
                            customFieldIds.Add(int.Parse(customfield.Rows[0]["fieldid"].ToString()));
                        }

                        // This list is passed by ref to every imp call in the loop, so it
                        // accumulates across rows.
                        List<string> cache = new List<string>();

                        //loop through all ticket but ignore first line because it is the header line
                        for (int i = 1; i < parsedCSV.Count; i++)
                        {
                            // A row whose first cell equals the previous row's is an entry of the
                            // same ticket and was already handled by the inner loop. For example,
                            // ids A, A, A, B at indexes 1 to 4: index 1 is ticket A with entries 2
                            // and 3, indexes 2 and 3 are skipped, and index 4 is ticket B. Only
                            // adjacent rows group, so A, B, A gives two separate A tickets.
                            if (i > 1)
                            {
                                if (parsedCSV[i - 1][0] == parsedCSV[i][0])
                                {
                                    continue;
                                }
                            }

                            try
                            {
                                // The raw cells of the ticket row are used as they are. Unlike the
                                // header cells, they are not trimmed or lowercased.
                                TicketID = parsedCSV[i][0];
                                Subject = parsedCSV[i][1];
                                Description = parsedCSV[i][2];
                                Date = parsedCSV[i][3];
                                UserDisplayname = parsedCSV[i][4];
                                UserDomain = parsedCSV[i][5];
                                UserName = parsedCSV[i][6];
                                UserEmail = parsedCSV[i][7];
                                AgentDomain = parsedCSV[i].Length > 8 ? parsedCSV[i][8] : "";
                                AgentUsername = parsedCSV[i].Length > 9 ? parsedCSV[i][9] : "";
                                AgentEmail = parsedCSV[i].Length > 10 ? parsedCSV[i][10] : "";
                                Priority = parsedCSV[i].Length > 11 ? parsedCSV[i][11] : "";
                                State = parsedCSV[i].Length > 12 ? parsedCSV[i][12] : "";
                                Type = parsedCSV[i].Length > 13 ? parsedCSV[i][13] : "";
                                attachments = parsedCSV[i].Length > 14 ? parsedCSV[i][14] : "";
                                // A lone "-" in the attachments column means no attachments.
                                if (attachments == "-") attachments = "";
                                CCUsers = parsedCSV[i].Length > 15 ? parsedCSV[i][15] : "";

                                // A row whose first four cells are all empty ends the loop, and no
                                // later row is processed.
                                if (TicketID == "" && Subject == "" && Description == "" && Date == "") { break; }

                                // Attachments and CC users are split on "|" with empty pieces
                                // dropped. For example, "a.png||b.pdf" becomes the two items a.png
                                // and b.pdf.
                                Dictionary<string, object> createReturnParamters = imp(
                                    Subject,
                                    Description,
                                    Date,
                                    UserDisplayname,
                                    UserDomain,
                                    UserName,
                                    UserEmail,
                                    AgentDomain,
                                    AgentUsername,
                                    Priority,
                                    State,
                                    Type,
                                    attachments.Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries).ToList(),
                                    AgentEmail,
                                    CCUsers.Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries),
                                    ref objParams,
                                    ref cache);

                                // On success, imp's resolved values overwrite cells 3 to 10 of
                                // this row for the second pass to read. Cell 0 is left untouched,
                                // so the grouping comparisons still match. Cells 11 and above,
                                // including the raw attachments in cell 14, stay as read.
                                if (bool.Parse(createReturnParamters["success"].ToString()))
                                {
                                    parsedCSV[i][3] = createReturnParamters["date"].ToString();
                                    parsedCSV[i][4] = createReturnParamters["clientid"].ToString();
                                    parsedCSV[i][5] = createReturnParamters["agentid"].ToString();
                                    parsedCSV[i][6] = createReturnParamters["typeid"].ToString();
                                    parsedCSV[i][7] = createReturnParamters["teamid"].ToString();
                                    parsedCSV[i][8] = createReturnParamters["stateid"].ToString();
                                    parsedCSV[i][9] = createReturnParamters["priorityid"].ToString();
                                    parsedCSV[i][10] = createReturnParamters["ccusers"].ToString();

                                    //check all entries
                                    bool ntReferenceError = false;
                                    // Validates each following row of the same group as an entry.
                                    // It stops at the first row with a different id or after the
                                    // first failed entry. Entry rows use their own layout: 2 type,
                                    // 3 date, 4 client, 5 agent, 6 agent email, 7 attachments
                                    // string, with cell 14 split into the attachment list.
                                    for (int j = i + 1; j < parsedCSV.Count; j++)
                                    {
                                        if (ntReferenceError || parsedCSV[i][0] != parsedCSV[j][0]) { break; }
                                        string entry_type = parsedCSV[j][2];
                                        string entry_date = parsedCSV[j][3];
                                        string entry_clientid = parsedCSV[j][4];
                                        string entry_agentid = parsedCSV[j][5];
                                        string entry_agentemail = parsedCSV[j][6];
                                        string entry_attachments = parsedCSV[j][7];
                                        List<string> attachmentsList = (parsedCSV[j].Length > 14 && parsedCSV[j][14] != "-") ? parsedCSV[j][14].Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries).ToList() : new List<string>();

                                        Dictionary<string, object> entryReturnParams = ValidateTicket(
                                            entry_type,
                                            entry_date,
                                            entry_clientid,
                                            entry_agentid,
                                            entry_agentemail,
                                            entry_attachments,
                                            attachmentsList,
                                            ref objParams);

                                        // The failing entry's error is stored under its 1-based
                                        // row number. The ticket is counted once as failed, after
                                        // the loop.
                                        if (!bool.Parse(entryReturnParams["success"].ToString()))
                                        {
                                            rowErrors.Add(j + 1, entryReturnParams["message"].ToString());
                                            ntReferenceError = true;
                                        }
                                        else
                                        {
                                            // Only the date and client cells are rewritten. The
                                            // second pass reads these two together with cell 2
                                            // when saving notes.
                                            parsedCSV[j][3] = entryReturnParams["date"].ToString();
                                            parsedCSV[j][4] = entryReturnParams["clientid"].ToString();
                                        }
                                    }

                                    if (ntReferenceError)
                                    {
                                        failed++;
                                        errorMessage = "Tickets could not be imported.";
                                        error = true;
                                    }

                                }
                                else
                                {
                                    // The ticket row itself failed validation, so its entries are
                                    // not checked.
                                    rowErrors.Add(i + 1, createReturnParamters["message"].ToString());
                                    errorMessage = "Tickets could not be imported.";
                                    error = true;
                                    failed++;
                                }
                            }
                            catch(Exception ex)
                            {
                                // Any exception in a row records its message for that row and
                                // makes it the overall message. The loop then continues with the
                                // next row, and the failed counter is not changed here.
                                rowErrors.Add(i, ex.Message);
                                errorMessage = ex.Message;
                                error = true;
                            }
                        }

                        // The creation pass runs only when validation raised no error. Otherwise
                        // nothing is written and the response carries the validation errors.
                        if (!error)
                        {
                            //the first line is the heading line so we start at line 2 (index 1)
                            for (int i = 1; i < parsedCSV.Count; i++)
                            {
                                if (i > 1)
                                {
                                    if (parsedCSV[i - 1][0] == parsedCSV[i][0])
                                    {
                                        continue;
                                    }
                                }

                                try
                                {
                                    TicketID = parsedCSV[i][0];
                                    Subject = parsedCSV[i][1];
                                    Description = parsedCSV[i][2];
                                    Date = parsedCSV[i][3];
                                    // This is the same blank-row stop as in the first pass, here
                                    // also treating null cells as empty.
                                    if (string.IsNullOrEmpty(TicketID)
                                        && string.IsNullOrEmpty(Subject)
                                        && string.IsNullOrEmpty(Description)
                                        && string.IsNullOrEmpty(Date))
                                    {
                                        break;
                                    }

                                    // Cells 4 to 10 were written by the first pass from imp's
                                    // results. If cell 4 is not an integer, int.Parse throws into
                                    // this row's catch.
                                    int clientid = int.Parse(parsedCSV[i][4]);
                                    string agentdomain = parsedCSV[i][5];
                                    string agentusername = parsedCSV[i][6];
                                    string agentemail = parsedCSV[i][7];
                                    string stateid = parsedCSV[i][8];
                                    string priorityid = parsedCSV[i][9];
                                    CCUsers = parsedCSV[i][10];
                                    attachments = parsedCSV[i].Length > 14 ? parsedCSV[i][14] : "";
                                    if (attachments == "-") attachments = "";

                                    Dictionary<string, object> createReturnParamters
                                        = CreateTicket(Subject,
                                                    Description,
                                                    Date,
                                                    clientid,
                                                    agentdomain,
                                                    agentusername,
                                                    agentemail,
                                                    stateid,
                                                    priorityid,
                                                    attachments.Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries).ToList(),
                                                    CCUsers.Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries));

                                    // The id is collected whenever CreateTicket returned one, even
                                    // when success is false, so the rollback at the end also
                                    // covers it. The cast requires the stored value to be a boxed
                                    // int.
                                    if(createReturnParamters["ticketid"].ToString() != "")
                                    {
                                        createdTickets.Add((int)createReturnParamters["ticketid"]);
                                    }

                                    if (bool.Parse(createReturnParamters["success"].ToString()))
                                    {
                                        //import custom fields
                                        int customfieldcount = 0;
                                        // The k-th id pairs with cell 16 + k, and the loop stops
                                        // once the row is shorter. Empty cells skip the insert but
                                        // still advance the position. For example, ids [7, 9] with
                                        // cell 16 "" and cell 17 "x" insert only the pair (ticket,
                                        // 9, "x").
                                        foreach (int customfieldid in customFieldIds)
                                        {
                                            if (parsedCSV[i].Length <= (16 + customfieldcount)) break;
                                            if (parsedCSV[i][16 + customfieldcount] != "")
                                            {
                                                //insert new custom field
                                                DB.ExecuteNonQuery("INSERT htblticketcustomfield (ticketid, fieldid, data) VALUES (@p1,@p2,@p3)", 
                                                    DB.NewDBParameter("@p1", (int)createReturnParamters["ticketid"]), DB.NewDBParameter("@p2", customfieldid), DB.NewDBParameter("@p3", parsedCSV[i][16 + customfieldcount])
                                                    );
                                            }
                                            customfieldcount++;
                                        }

                                        //insert CSV old ticket id field
                                        DB.ExecuteNonQuery("INSERT htblticketcustomfield (ticketid, fieldid, data) VALUES (@p1,@p2,@p3)",
                                                    DB.NewDBParameter("@p1", (int)createReturnParamters["ticketid"]), DB.NewDBParameter("@p2", old_ticketid_field_id), DB.NewDBParameter("@p3", TicketID)
                                                    );

                                        //check all entries
                                        bool nEntryError = false;
                                        // Each following row of the group becomes a note on the
                                        // new ticket via SaveNote. The loop stops at the group's
                                        // end or after the first failed note.
                                        for (int j = i + 1; j < parsedCSV.Count; j++)
                                        {
                                            if (nEntryError || parsedCSV[i][0] != parsedCSV[j][0]) { break; }
                                            int ticketid = (int)createReturnParamters["ticketid"];
                                            string entry_type = parsedCSV[j][2];
                                            string entry_date = parsedCSV[j][3];
                                            int entry_clientid = int.Parse(parsedCSV[j][4]);
                                            List<string> attachmentsList = (parsedCSV[j].Length > 14 && parsedCSV[j][14] != "-") ? parsedCSV[j][14].Split(new string[] {"|"}, StringSplitOptions.RemoveEmptyEntries).ToList() : new List<string>();

                                            Dictionary<string, object> entryReturnParams
                                                = SaveNote(ticketid, entry_type, entry_date, entry_clientid, attachmentsList);

                                            if (!bool.Parse(entryReturnParams["success"].ToString()))
                                            {
                                                rowErrors.Add(j + 1, entryReturnParams["message"].ToString());
                                                nEntryError = true;
                                            }
                                        }

                                        // A ticket counts as imported only when all of its entries
                                        // were saved.
                                        if (!nEntryError)
                                        {
                                            imported++;
                                        }
                                        else
                                        {
                                            failed++;
                                            errorMessage = "Tickets could not be imported.";
                                            error = true;
                                        }
                                    }
                                    else
                                    {
                                        rowErrors.Add(i + 1, createReturnParamters["message"].ToString());
                                        errorMessage = "Tickets could not be imported.";
                                        error = true;
                                        failed++;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    rowErrors.Add(i, ex.Message);
                                    errorMessage = ex.Message;
                                    error = true;
                                }
                            }
                        }

                        // The audit entry is written once per import that passed the header check,
                        // with ", failed" appended when error is set.
                        AuditLog.Log(2, "Imported a .CSV-file containing tickets. (Import tickets)" + (error ? ", failed" : ""), User.Current());
                    }
                    else
                    {
                        // A wrong header raises an ArgumentException listing every incorrect
                        // column, which the outer catch turns into the response message.
                        throw new ArgumentException("The csv-file has a wrong format: " + string.Join(", ", incorrectColumns) + ".");
                    }
                }
                catch (Exception ex)
                {
                    // Logs the exception and reports it. Anything thrown in this try block ends
                    // all remaining row processing.
                    ErrorLogging.LogToFile(ex, "");
                    error = true;
                    errorMessage = ex.Message;
                }
            }
            else
            {
                // The size range in this message is built from Application["MaxFileSize"].
                errorMessage = "Filesize has to be between 0MB and " + context.Application["MaxFileSize"] + "MB.";
                error = true;
            }

            // With error set from either pass or from any earlier step, each ticket row collected
            // in createdTickets is deleted from htblticket.
            if (error)
            {
                //delete all objects
                foreach(int ticketid in createdTickets)
                {
                    DB.ExecuteNonQuery("DELETE FROM htblticket WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticketid));
                }
            }
            else
            {
                foreach(int ticketid in createdTickets)
                {
                    // After an import with no error, this resets the luceneadded flag on the
                    // history rows of each new ticket.
                    DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 0 WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticketid));
                }
            }

            StringBuilder rowErrorBuilder = new StringBuilder();

            int count = 1;
            foreach (int row in rowErrors.Keys)
            {
                // Only the first 200 errors are written. On the 201st, one extra item carrying
                // that row's number states how many were left out. For example, 250 errors produce
                // 200 items plus "50 more errors."
                if (count > 200)
                {
                    if (rowErrors.Count > 200)
                    {
                        rowErrorBuilder.Append("{\"rowNumber\": " + row + ",\"message\": \"" + (rowErrors.Count - 200) + " more errors.\"},");
                    }
                    break;
                }
                string errormessage = rowErrors[row];
                // Backslashes are doubled first, so the escapes added afterwards are not doubled
                // again. Next, CRLF pairs are removed, then quotes, lone CRs and lone LFs are
                // escaped, keeping each message a valid JSON string.
                errormessage = errormessage.Replace(@"\", @"\\");
                errormessage = Regex.Replace(errormessage, @"\r\n", "");
                errormessage = errormessage.Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
                rowErrorBuilder.Append("{\"rowNumber\": " + row + ",\"message\": \"" + errormessage + "\"},");
                count++;
            }

            // Drops the trailing comma so the array literal is well formed.
            string rowErrorString = rowErrorBuilder.ToString().TrimEnd(new char[] { ',' });

            // The overall message only gets backslash doubling and CRLF removal before it is
            // embedded.
            errorMessage = errorMessage.Replace(@"\", @"\\");
            errorMessage = Regex.Replace(errorMessage, @"\r\n", "");

            // The JSON is built by concatenation: "success" carries the imported count, "failure"
            // carries the failed count, and failedRows is written as a comma-joined string.
            context.Response.Write("{ \"error\":" + error.ToString().ToLower() + ", \"rowerrors\" : [" + rowErrorString + "] , \"message\":\"" + errorMessage + "\", \"success\":" + imported + ", \"failure\":" + failed + ", \"failedRows\":\"" + string.Join(",", failedRows.ToArray()) + "\"}");
        }

        /// <summary>
        /// Loops forever and never returns, and its object parameter fits a
        /// ParameterizedThreadStart thread. It sets the invariant culture and assigns the passed
        /// HttpContext as current. This lets the helpers below use HttpContext.Current.Application
        /// on this thread.
        /// </summary>
        internal static void HdUpdateIndex2(object context)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            HttpContext.Current = (HttpContext)context;

            int hourCounter = 0;

            // Starting 25 hours in the past makes the AD refresh run on the first iteration, and
            // after that at most once every 24 hours.
            DateTime lastProcedureRun = DateTime.Now.AddHours(-25);

            while (true)
            {
                try
                {
                    if (lastProcedureRun.AddHours(24) < DateTime.Now)
                    {
                        SetADDomains();
                        lastProcedureRun = DateTime.Now;
                    }

                    // These three calls run on every iteration, so roughly once a minute plus
                    // their own run time.
                    SetMailServerErrors();
                    SetScanServerList();
                    EventController.RefreshAllEvents();

                    // The counter rises once per iteration and fires when it exceeds 10.
                    // TimedDeletions therefore runs on every 11th iteration, first on the 11th,
                    // which is about every 11 minutes.
                    hourCounter++;
                    if (hourCounter > 10)
                    {
                        hourCounter = 0;
                        TimedDeletions();
                    }
                }
                catch (Exception ex)
                {
                    // A failure is logged and skips the remaining steps of that iteration only.
                    // The loop carries on after the pause.
                    ErrorLogging.LogToFile(ex, "RefreshCacheData");
                }

                // Pauses 60 seconds between iterations.
                Thread.Sleep(60000);
            }
        }

        /// <summary>
        /// Collects the names of all groups visible in the domain, or on the local machine when it
        /// is not in a domain. A second list receives groups whose SID ends in one of the listed
        /// suffixes. Both lists are published to application state, and any failure is logged.
        /// </summary>
        internal static void SetADDomains()
        {
            List<string> foundADClients = new List<string>();
            List<string> foundADClientsDangerous = new List<string>();

            try
            {
                using (PrincipalContext context = new PrincipalContext(NetUtil.IsInDomain() == true ? ContextType.Domain : ContextType.Machine))
                {
                    // find a group
                    using (GroupPrincipal group = new GroupPrincipal(context))
                    {
                        // A GroupPrincipal with no properties set acts as a query-by-example
                        // filter that matches every group in the context.
                        var searcher = new PrincipalSearcher(group);

                        using (var result = searcher.FindAll())
                        {
                            // iterate over each principal
                            foreach (Principal principal in result)
                            {
                                try
                                {
                                    // The name is the NTAccount form of the SID. If translation
                                    // throws, the catch below falls back to principal.Name.
                                    foundADClients.Add(((NTAccount)principal.Sid.Translate(typeof(NTAccount))).ToString());
                                    // The length check keeps Substring(Length - 4) in range. Only
                                    // the last four characters are compared, so a SID ending
                                    // "-512" matches while one ending "-5120" does not.
                                    if (principal.Sid.ToString().Length > 3)
                                    {
                                        switch (principal.Sid.ToString().Substring(principal.Sid.ToString().Length - 4))
                                        {
                                            case "-544":
                                            case "-519":
                                            case "-518":
                                            case "-512":
                                            case "-500":
                                                foundADClientsDangerous.Add(((NTAccount)principal.Sid.Translate(typeof(NTAccount))).ToString());
                                                break;
                                        }
                                    }
                                }
                                catch
                                {
                                    // The fallback uses principal.Name. Any failure here is
                                    // swallowed, so one problem group does not stop the scan.
                                    try
                                    {
                                        foundADClients.Add(principal.Name);
                                        if (principal.Sid.ToString().Length > 3)
                                        {
                                            switch (principal.Sid.ToString().Substring(principal.Sid.ToString().Length - 4))
                                            {
                                                case "-544":
                                                case "-519":
                                                case "-518":
                                                case "-512":
                                                case "-500":
                                                    foundADClientsDangerous.Add(principal.Name);
                                                    break;
                                            }
                                        }
                                    }
                                    catch {  }
                                }
                            }

                            // Both lists replace the previous application values only after the
                            // enumeration finishes. If an earlier step throws, the previously
                            // stored lists stay in place.
                            HttpContext.Current.Application["foundADgroups"] = foundADClients;
                            HttpContext.Current.Application["foundADgroupsproblems"] = foundADClientsDangerous;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                ErrorLogging.LogToFile(ex, "SetADDomains");
            }
        }

        /// <summary>
        /// Deletes past schedule events once a configured number of days has passed after their end
        /// date.
        /// </summary>
        internal static void TimedDeletions()
        {
            // Reads the first row of the cached hdsetup table. An unparsable value falls back to
            // 180 days.
            string _pasteventsdeletion = ((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["pasteventsdeletion"].ToString();

            int days = 180;
            if (!int.TryParse(_pasteventsdeletion, out days)) days = 180;
            // A negative setting disables deletion. Zero deletes every event whose end date has
            // already passed.
            if (days > -1)
            {
                // single date events
                DataTable eventsToDelete = DB.ExecuteDataset("SELECT scheduleid FROM htblschedule WHERE scheduleid NOT IN (select scheduleid from htblschedulerepeat) AND DATEADD (dd , @days , enddate ) < GETDATE() ", DB.NewDBParameter("@days", days));
                foreach (DataRow row in eventsToDelete.Rows)
                {
                    // The database row is removed first, then EventController is told to drop the
                    // same event id.
                    DB.ExecuteNonQuery("DELETE FROM htblschedule WHERE scheduleid = @scheduleid", DB.NewDBParameter("@scheduleid", row["scheduleid"]));
                    EventController.DeleteEvent(int.Parse(row["scheduleid"].ToString()));
                }

                //recurring events
                eventsToDelete = DB.ExecuteDataset("SELECT scheduleid FROM htblschedulerepeat WHERE DATEADD (dd , @days , enddate) < GETDATE() AND ends <> 1", DB.NewDBParameter("@days", days));
                foreach (DataRow row in eventsToDelete.Rows)
                {
                    DB.ExecuteNonQuery("DELETE FROM htblschedule WHERE scheduleid = @scheduleid", DB.NewDBParameter("@scheduleid", row["scheduleid"]));
                    EventController.DeleteEvent(int.Parse(row["scheduleid"].ToString()));
                }
            }
        }

        /// <summary>
        /// Runs the email account test and stores its result rows in application state, replacing
        /// the previous list.
        /// </summary>
        internal static void SetMailServerErrors()
        {
            List<string[]> errors = new List<string[]>();

            Exclude.JsReturnObject returnObj = GARTATRO.CF.HelpdeskEmailActions.TestEmailAccounts(true, "-1");

            for (int i = 0; i < returnObj.AddedRows.Count; i++)
            {
                // Copies the first seven cells of each returned row, so every row must have at
                // least seven.
                errors.Add(new string[] { returnObj.AddedRows[i][0], returnObj.AddedRows[i][1], returnObj.AddedRows[i][2], returnObj.AddedRows[i][3], returnObj.AddedRows[i][4], returnObj.AddedRows[i][5], returnObj.AddedRows[i][6] });
            }

            HttpContext.Current.Application["mailservererrors"] = errors;
        }

        /// <summary>
        /// Builds the list of scan servers that need attention, plus markers for stored credentials
        /// whose key hash differs from the current one. The result is published to application
        /// state.
        /// </summary>
        private static void SetScanServerList()
        {
            // online means polled within the last 90 seconds, and started means the service
            // started at least 90 seconds ago. Both are computed on the database clock.
            DataTable scanservers = DB.ExecuteDataset("SELECT Servername, EncryptionKeyHash, CASE WHEN Servicelastpolled >= DATEADD(s, - 90, GETDATE()) THEN 1 ELSE 0 END AS online, CASE WHEN Servicestarted <= DATEADD(s, - 90, GETDATE()) THEN 1 ELSE 0 END AS started FROM tsysASServers ORDER BY Servername", true);

            //get current hash
            CredentialEncryption credentialEncryption = (CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"];
            // The current key hash is compared as a string against each stored hash.
            string _hashcode = credentialEncryption.credentialEncryptionHash.ToString();

            List<string[]> scanserverlist = new List<string[]>();

            bool anyOnline = false;

            foreach (DataRow row in scanservers.Rows)
            {
                bool isOnline = row["online"].ToString() == "1";
                bool isHashGood = row["EncryptionKeyHash"].ToString() == _hashcode;
                bool isStarted = row["started"].ToString() == "1";
                // Only a server that is both online and started counts toward anyOnline.
                if (isOnline && isStarted)
                {
                    anyOnline = true;
                }
                // A server is listed when it is offline, or online and started with a different
                // hash. An online server not yet counted as started is not listed even with a
                // different hash. For example, a server last polled five minutes ago is listed
                // with online flag "0".
                if (!isOnline || (isOnline && isStarted && !isHashGood))
                {
                    // The server name is HTML-encoded, and the online and hash flags are stored as
                    // "1" or "0".
                    scanserverlist.Add(new string[3] { HttpUtility.HtmlEncode(row["Servername"].ToString()), isOnline ? "1" : "0", isHashGood ? "1" : "0" });
                }
            }

            // The credential tables are checked only when some server is running and no server was
            // listed.
            if(anyOnline && scanserverlist.Count == 0)
            {
                // Each table adds at most one marker, with an empty name and its code in both flag
                // slots. The marker is added at the first row that has a non-empty password and a
                // stored key hash different from the current one.
                DataTable credentials = DB.ExecuteDataset("SELECT Password, KeyHash FROM tsysCredentials");
                foreach (DataRow row in credentials.Rows)
                {
                    if (row["Password"].ToString() != "")
                    {
                        if (row["KeyHash"].ToString() != _hashcode)
                        {
                            scanserverlist.Add(new string[3] { "", "2", "2" });
                            break;
                        }
                    }
                }

                credentials = DB.ExecuteDataset("SELECT SharePassword, ShareKeyHash FROM tsysIPLocations WHERE LocationID <> -1");
                foreach (DataRow row in credentials.Rows)
                {
                    if (row["SharePassword"].ToString() != "")
                    {
                        if (row["ShareKeyHash"].ToString() != _hashcode)
                        {
                            scanserverlist.Add(new string[3] { "", "3", "3" });
                            break;
                        }
                    }
                }

                credentials = DB.ExecuteDataset("SELECT passwordincoming, passwordoutgoing, PasswordKeyHash FROM htblemailaccounts");
                foreach (DataRow row in credentials.Rows)
                {
                    // Both the incoming and the outgoing password must be non-empty for an email
                    // account row to be checked.
                    if (row["passwordincoming"].ToString() != "" && row["passwordoutgoing"].ToString() != "")
                    {
                        if (row["PasswordKeyHash"].ToString() != _hashcode)
                        {
                            scanserverlist.Add(new string[3] { "", "4", "4" });
                            break;
                        }
                    }
                }

                credentials = DB.ExecuteDataset("SELECT SMTPPassword, SMTPPasswordKeyHash FROM tsysMailConfig");
                foreach (DataRow row in credentials.Rows)
                {
                    if (row["SMTPPassword"].ToString() != "")
                    {
                        if (row["SMTPPasswordKeyHash"].ToString() != _hashcode)
                        {
                            scanserverlist.Add(new string[3] { "", "5", "5" });
                            break;
                        }
                    }
                }

                credentials = DB.ExecuteDataset("SELECT proxyPassword, ProxyPasswordKeyHash FROM tsysASServers");
                foreach (DataRow row in credentials.Rows)
                {
                    if (row["proxyPassword"].ToString() != "")
                    {
                        if (row["ProxyPasswordKeyHash"].ToString() != _hashcode)
                        {
                            scanserverlist.Add(new string[3] { "", "6", "6" });
                            break;
                        }
                    }
                }

                credentials = DB.ExecuteDataset("SELECT DefaultSharePassword, DefaultShareKeyHash FROM TsysConfig");
                foreach (DataRow row in credentials.Rows)
                {
                    if (row["DefaultSharePassword"].ToString() != "")
                    {
                        if (row["DefaultShareKeyHash"].ToString() != _hashcode)
                        {
                            scanserverlist.Add(new string[3] { "", "7", "7" });
                            break;
                        }
                    }
                }

                credentials = DB.ExecuteDataset("SELECT usecustomfolder, attfolderpass, attfolderkeyhash FROM htblsetup");
                // Only the first htblsetup row is read, and only when its usecustomfolder value is
                // true. The cast requires a non-null boolean.
                if ((bool)credentials.Rows[0]["usecustomfolder"])
                {
                    if (credentials.Rows[0]["attfolderpass"].ToString() != "")
                    {
                        if (credentials.Rows[0]["attfolderkeyhash"].ToString() != _hashcode)
                        {
                            scanserverlist.Add(new string[3] { "", "8", "8" });
                        }
                    }
                }
            }

            // Replaces the previously published list.
            HttpContext.Current.Application["scanserverlist"] = scanserverlist;
        }
    }
}
