/*
 * Prepares one page of a ticket's notes for display, reading the ticket id and page number from
 * the request. It first checks whether the current agent may see the ticket, either redirecting
 * away or, when access comes only through a subscription, storing that subscription's type in the
 * by-ref subtype. It then pages the notes, copies a history status onto each, attaches its
 * deduplicated files, rewrites inline cid: image links into download URLs, renders attached .ics
 * events as HTML and adds a last-edited line. Some user-written notes are flagged by author kind.
 * Results go back through the notes and ticketdata references.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace GARTATRO.WS
{
    public class TicketNotes
    {
        public static void Load(object sender, EventArgs e, ref DataTable notes, ref DataTable ticketdata, ref int subtype, ref int maxnotesperpage)
        {
            int i, left;
            string end, dateBuf, abbDate, abbDay;

            HttpContext k = HttpContext.Current;
            // int.Parse throws when tid or p is missing or not numeric, so both query values must
            // be present.
            int tid = int.Parse(k.Request["tid"]);

            int pagenumber = int.Parse(k.Request["p"]);

            //select ticketdata from database
            ticketdata = DB.ExecuteDataset(@"SELECT htblticket.ticketid, htblticket.fromuserid, htblticket.agentid, htblsetup.showagentnotes, htblticketteam.teamid, htblagents.userid AS agentuserid, htbltickettypes.timeworked, htblticket.ispersonal FROM htblticket INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid LEFT OUTER JOIN htblagents ON htblagents.agentid = htblticket.ticketid INNER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid CROSS JOIN htblsetup WHERE htblticket.ticketid = @p1", true, DB.NewDBParameter("@p1", tid));

            // The team check runs only for an agent who is neither the assigned agent nor the
            // requester, lacks AccessAllTickets and views a ticket with a team; everyone else
            // skips ahead and subtype keeps the caller's value. Rows[0] is read here, so the
            // ticket query must return a row.
            if (User.Current().IsAgent() && ticketdata.Rows[0]["agentid"].ToString() != User.Current().AgentID.ToString() &&
                    ticketdata.Rows[0]["fromuserid"].ToString() != User.Current().UserID.ToString() && !User.Current().IsInRole(Enums.Permission.AccessAllTickets) && ticketdata.Rows[0]["teamid"].ToString() != "")
            {
                // With no membership row for the ticket's team, access depends on the agent
                // subscribing to this ticket.
                if (DB.ExecuteDataset("SELECT agentid FROM htblagentteam WHERE agentid = @p1 AND teamid = @p2", true, DB.NewDBParameter("@p1", User.Current().AgentID), DB.NewDBParameter("@p2", ticketdata.Rows[0]["teamid"].ToString())).Rows.Count == 0)
                {
                    DataTable tmpsubs = DB.ExecuteDataset("SELECT subscriberid, [type] FROM htblticketsubscribers WHERE ticketid = @p1 AND agentid = @p2", true, DB.NewDBParameter("@p1", tid), DB.NewDBParameter("@p2", User.Current().AgentID));
                    if (tmpsubs.Rows.Count == 0)
                    {
                        // The ticket is removed from the session's open-tab map, which is keyed by
                        // ticket id, before the user is sent back to Tickets.aspx.
                        Dictionary<int, string> op = (Dictionary<int, string>)k.Session["opentabs"];
                        op.Remove(int.Parse(k.Request["tid"]));
                        k.Session["opentabs"] = op;
                        k.Response.Redirect("Tickets.aspx");
                    }
                    else
                    {
                        // If several subscription rows exist, only the first row's type is used.
                        subtype = int.Parse(tmpsubs.Rows[0]["type"].ToString());
                    }
                }
            }

            // These are users related to the ticket with relation type 1, excluding the requester.
            // The list is used only at the end, to tell listed users apart from other note
            // authors.
            DataTable usersubscribers = DB.ExecuteDataset(@"SELECT DISTINCT htblusers.userid, htblusers.email, htblusers.img, htblusers.name, htblusers.username, htblusers.userdomain, 
                                        htblusers.metrocolor, htblusers.description, htblusers.address, htblusers.telephone, htblusers.mobile, htblusers.fax, htblusers.company
                                        FROM htblticketuserrelation INNER JOIN htblusers ON htblticketuserrelation.userid = htblusers.userid
                                        WHERE (htblticketuserrelation.type = 1) AND htblusers.userid <> @uid AND ticketid = @p1", true, DB.NewDBParameter("@p1", tid), DB.NewDBParameter("@uid", ticketdata.Rows[0]["fromuserid"]));

            string order = User.Current().SortAscending ? "ASC" : "DESC";
            // Sort direction follows the user's preference, notetype 3 notes are left out, and
            // status starts as 0 in every row. The two numbers after the query are (pagenumber -
            // 1) * maxnotesperpage and maxnotesperpage; page 3 with 20 per page passes 40 and 20.
            notes = DB.ExecuteDataset(@"SELECT htblnotes.ticketid, htblnotes.noteid, htblnotes.userid, htblnotes.note, htblnotes.date, htblnotes.notetype, htblusers.email, htblusers.img, 0 AS status, htblnotes.timeworked,
                                    htblusers.name, htblusers.upn, htblusers.username, htblusers.userdomain, COALESCE(htblusers.name,COALESCE(htblusers.email, htblusers.userdomain +'\\'+ htblusers.username)) as Displayname, htblagents.agentid,
                                    htblnotes.timeworkeddate, htblusers_2.name AS timeworkedname
                                    FROM htblnotes INNER JOIN htblusers ON htblnotes.userid = htblusers.userid 
                                    LEFT OUTER JOIN htblagents ON htblnotes.userid = htblagents.userid LEFT OUTER JOIN 
                                    htblusers AS htblusers_2 ON htblusers_2.userid = htblnotes.timeworkeduserid
                                    WHERE (htblnotes.ticketid  = @tid) AND htblnotes.notetype <> 3 ORDER BY htblnotes.date " + order
                                , ((pagenumber - 1) * maxnotesperpage), maxnotesperpage, true, DB.NewDBParameter("@tid", tid));

            DataTable mytmpdata = DB.ExecuteDataset("SELECT DISTINCT noteid, status FROM htblhistory WHERE ticketid = @p1 AND noteid IS NOT NULL AND typeid IN (11, 12, 13, 30,31,50)", true, DB.NewDBParameter("@p1", tid));
            // Both columns must be int for Field<int>. DISTINCT only drops repeated
            // noteid-and-status pairs, and ToDictionary throws ArgumentException if one note still
            // carries two statuses.
            Dictionary<int, int> ditmptypes = mytmpdata.AsEnumerable().ToDictionary(x => x.Field<int>(0), x => x.Field<int>(1));
            foreach (DataRow row in notes.Rows)
            {
                // A note with no matching history entry keeps status 0.
                if (ditmptypes.ContainsKey(int.Parse(row["noteid"].ToString())))
                {
                    row["status"] = ditmptypes[int.Parse(row["noteid"].ToString())];
                }
            }

            // These columns are added after the paged query so every row on the page gets them.
            // dtype starts as "1" and may become "-2" at the end.
            notes.Columns.Add("files", typeof(DataTable));
            notes.Columns.Add("edited", typeof(bool));
            notes.Columns.Add("appendage", typeof(string));
            notes.Columns.Add("dtype", typeof(string));
            notes.Columns.Add("calendar", typeof(string));
            for (i = 0; i < notes.Rows.Count; i++)
            {
                notes.Rows[i]["dtype"] = "1";
                DataTable files = DB.ExecuteDataset(@"SELECT DISTINCT htblnotes.ticketid, htblfiles.fileid, htblfiles.uid, htblattachements.filename, htblfiles.bithash, htblattachements.mediatype, htblattachements.attachmentid FROM htblnotes
                                                INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid
                                                WHERE (htblnotes.ticketid = @tid) AND htblnotes.noteid = @nid", true, DB.NewDBParameter("@tid", tid), DB.NewDBParameter("@nid", notes.Rows[i]["noteid"]));

                if (files.Rows.Count != 0)
                {
                    // Only the first attachment per bithash is kept, so identical content appears
                    // once. The Count check is needed because CopyToDataTable throws on an empty
                    // sequence.
                    files = files.AsEnumerable().GroupBy(x => x.Field<string>("bithash")).Select(x => x.First()).CopyToDataTable();
                }
                foreach (DataRow row in files.Rows)
                {
                    // A filename without any dot gets a default extension derived from its media
                    // type.
                    if (row["filename"].ToString().IndexOf('.') == -1)
                    {
                        row["filename"] = row["filename"] + "." + General.GetDefaultExtension(row["mediatype"].ToString());
                    }
                }
                notes.Rows[i]["files"] = files;

                string t = "";
                if (files.Rows.Count > 0)
                {
                    string n = notes.Rows[i]["note"].ToString();
                    string ab = "";
                    int n2nd;
                    int left2;
                    left = 0;
                    // Each src="cid:ID" is replaced with a download link. For <img src="cid:abc">
                    // the match is at 5, the 9-character marker ends at 14 and the closing quote
                    // is at 17, so the id is "abc". t receives <img src=" plus the URL and a
                    // closing quote, and left moves to 18.
                    while ((left2 = n.Substring(left, n.Length - left).IndexOf("src=\"cid:")) > -1)
                    {
                        left2 = left2 + left;
                        n2nd = n.Substring(left2 + 9).IndexOf('"') + left2 + 9;
                        ab = "";
                        // A content id with no matching attachment makes Rows[0] throw. The empty
                        // catch leaves ab blank, so the link is still written, with an empty
                        // fileuid.
                        try
                        {
                            ab = DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2", true,
                                                DB.NewDBParameter("@p1", n.Substring(left2 + 9, n2nd - left2 - 9)),
                                                DB.NewDBParameter("@p2", notes.Rows[i]["noteid"])).Rows[0][0].ToString();
                        }
                        catch
                        {
                        }
                        t = t + n.Substring(left, left2 + 5 - left) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + ab + "&nid=" + notes.Rows[i]["noteid"] + "\"";
                        left = n2nd + 1;
                    }
                    // Copies the text after the last rewritten link, or the whole note when no
                    // link was found.
                    t += n.Substring(left, n.Length - left);
                    //id download attached iCal file already in here
                    end = "";

                    foreach (DataRow file in files.Rows)
                    {
                        string[] fileNameExt = file["filename"].ToString().Split('.');
                        // Only the part after the last dot counts, and it is compared
                        // case-sensitively with "ics".
                        if (fileNameExt[fileNameExt.Length - 1] == "ics")
                        {
                            // Going by how the rows are placed below, each AddedRows entry holds 0
                            // start, 1 end, 2 heading, 3 description and 4 location. When Error is
                            // set, the file adds nothing.
                            Exclude.JsReturnObject download = HelpdeskActions.ReadCalendarFile(int.Parse(file["fileid"].ToString()));
                            if (!download.Error)
                            {
                                foreach (string[] calendarTexts in download.AddedRows)
                                {
                                    // The start text must match the user's DateTimeFormat exactly,
                                    // or ParseExact throws. Month and day names come from the
                                    // current culture and are translated with HTML encoding.
                                    DateTime startEnd = DateTime.ParseExact(calendarTexts[0], User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture,
                                        System.Globalization.DateTimeStyles.AdjustToUniversal);
                                    abbDate = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(startEnd.Month), Tr.TranslationEncoding.Html);
                                    abbDay = Tr.Do(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedDayName(startEnd.DayOfWeek), Tr.TranslationEncoding.Html);

                                    end += "<table class=\"icalendartable\">" +
                                        "<tbody><tr><td style=\"background-color: #eee;\" valign=\"top\">" +
                                        "<table class=\"icalendartabledisplay\" cellpadding=\"3\">" +
                                        "<tbody><tr><td><b>" + abbDate + "</b></td></tr>" +
                                        "<tr><td style=\"font-size: 20px; border-bottom: solid 1px #eee;\"><b>" + startEnd.Day + "</b></td></tr>" +
                                        "<tr><td><b>" + abbDay + "</b></td></tr>" +
                                        "</tbody></table>" +
                                        "</td>";

                                    end += "<td>" +
                                        "<table style=\"border-left: solid 1px #C1D4FF; padding: 5px;\">" +
                                        "<tr><td><b style=\"font-size: 16px;\">" + HttpUtility.HtmlEncode(calendarTexts[2]) + "</b></td></tr>";

                                    end += "<tr>" +
                                        "<td>" +
                                        "<table>" +
                                    "<tbody>" +
                                        "<tr>" +
                                            "<td valign=\"top\"><b>" + Tr.Do("When", Tr.TranslationEncoding.Html) + ":</b> </td>" +
                                            "<td valign=\"top\">" + calendarTexts[0] + "</td>" +
                                        "</tr>";

                                    // The End row appears only when the end text differs from the
                                    // start text.
                                    if (calendarTexts[0] != calendarTexts[1])
                                    {
                                        end += "<tr>" +
                                            "<td valign=\"top\"><b>" + Tr.Do("End", Tr.TranslationEncoding.Html) + ":</b> </td>" +
                                            "<td valign=\"top\">" + HttpUtility.HtmlEncode(calendarTexts[1]) + "</td>" +
                                        "</tr>";
                                    }

                                    end += "<tr>" +
                                            "<td valign=\"top\"><b>" + Tr.Do("Where", Tr.TranslationEncoding.Html) + ":</b> </td>" +
                                            "<td valign=\"top\">" + HttpUtility.HtmlEncode(calendarTexts[4]) + "</td>" +
                                        "</tr>" +
                                        "<tr>" +
                                            "<td valign=\"top\"><b>" + Tr.Do("Description", Tr.TranslationEncoding.Html) + ":</b> </td>" +
                                            "<td valign=\"top\">" + HttpUtility.HtmlEncode(calendarTexts[3]) + "</td>" +
                                        "</tr>";
                                    end += "</tbody></table></td></tr></tbody></table></td></tr></tbody></table><br/>";
                                }
                            }
                        }
                    }

                    // calendar is set only for notes with files, so a note without attachments
                    // leaves it DBNull. The end variable is reused further down for the editor
                    // name.
                    notes.Rows[i]["calendar"] = end;
                }
                else
                {
                    // Without attachments no cid rewriting happens, and the note text is used
                    // unchanged.
                    t = notes.Rows[i]["note"].ToString();
                }
                // History entries of type 22 for this note are read newest first, so the single
                // row returned names the last editor.
                DataTable edittbl = DB.ExecuteDataset(@"SELECT TOP 1 htblusers.name, htblhistory.date
                                                                    FROM htblusers INNER JOIN htblhistory ON htblhistory.userid = htblusers.userid 
                                                                    WHERE htblhistory.typeid = 22 AND htblhistory.noteid = @p1 
                                                                    ORDER BY htblhistory.date desc", true, DB.NewDBParameter("@p1", notes.Rows[i]["noteid"]));
                dateBuf = "";
                if (edittbl.Rows.Count > 0)
                {
                    notes.Rows[i]["edited"] = true;
                    end = HttpUtility.HtmlEncode((string)edittbl.Rows[0]["name"]);
                    DateTime db_dtf = (DateTime)edittbl.Rows[0]["date"];
                    // The editor name is HTML-encoded and the date is formatted with the user's
                    // DateTimeFormat. For unedited notes dateBuf stays empty.
                    dateBuf = "<div style=\"margin-top: 10px; margin-bottom: 0px;\"><b>" + Tr.Do("Last Edit By:", Tr.TranslationEncoding.Html) + " </b>" + end + " " + Tr.Do("on", Tr.TranslationEncoding.Html) + " " + db_dtf.ToString(User.Current().DateTimeFormat) + "</div>";
                }
                else
                {
                    notes.Rows[i]["edited"] = false;
                }

                // Order matters here: note is overwritten only after t has been built from its
                // original text.
                notes.Rows[i]["note"] = HelpdeskActions.FormatExpandableNote(t, false);
                notes.Rows[i]["appendage"] = dateBuf;
                #region subscriber detection
                // A type 1 note written by someone other than the requester, with no agent record,
                // is marked "-2" unless its author is in usersubscribers. Every other note keeps
                // "1".
                if (notes.Rows[i]["notetype"].ToString() == "1" && notes.Rows[i]["userid"].ToString() != ticketdata.Rows[0]["fromuserid"].ToString() && notes.Rows[i]["agentid"].ToString() == "")
                {
                    bool isnormalUser = true;
                    foreach (DataRow row in usersubscribers.Rows)
                    {
                        if (row["userid"].ToString() == notes.Rows[i]["userid"].ToString())
                        {
                            isnormalUser = false;
                            break;
                        }
                    }
                    if (isnormalUser)
                    {
                        notes.Rows[i]["dtype"] = "-2";
                    }
                }
                #endregion
            }
        }
    }
}
