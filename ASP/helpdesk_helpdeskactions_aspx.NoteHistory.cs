/*
 * Renders the HTML fragment for a dialog that shows how a helpdesk note, or a ticket's
 * description, changed over time. The action request value picks the source. "editnotehistory"
 * reads saved versions of one note by note id, and any other action reads old ticket data and the
 * ticket's description note (note type 3) by ticket id. The method first loads the history rows
 * and the current note, then checks ticket access, then turns each inline "cid:" image reference
 * into a link to the attachment download action. It then writes one block per history row, pairing
 * that row as "Original" with the next row, or the current note, as "Changed".
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Vereyon.Web;

namespace ASP
{
public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler
{
    /// <summary>
    /// Writes markup straight to the writer. Nothing is written after the style block when the user
    /// lacks access to the ticket.
    /// </summary>
    private void __Rendereditnotehistoryfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
         System.Data.DataTable history, notedata;
         int notepos, pos, start, end;
         string noteText, originalNote, fileUid;
         int i;
         string rowText, rowNote, rowFileUid, rowContentId;
         int rowPos, rowStart, rowEnd;
         string nextText, nextNote, nextFileUid, nextContentId;
         int nextPos, nextStart, nextEnd;
        
        __w.Write("\r\n\r\n    <style type=\"text/css\">\r\n        #DialogLoader form {\r\n            overflow: auto;\r\n        }\r\n    </style>\r\n   ");
        
        if (Request["action"] != "editnotehistory") {
            // Old ticket data rows are ordered oldest first. This lets row i and row i+1 be shown
            // as a before/after pair further down.
            history = GARTATRO.DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htbloldticketdata.subject, htbloldticketdata.description AS note, htbloldticketdata.changed AS date
                                            FROM htbloldticketdata INNER JOIN htblusers ON htbloldticketdata.userid = htblusers.userid
                                            WHERE htbloldticketdata.ticketid = @p1 ORDER BY htbloldticketdata.changed ASC", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
        }
        else {
           // Each note history row holds an earlier text of the note. Ascending date order makes
           // the rows a chain whose last link is the current note in htblnotes.
           history = GARTATRO.DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htblnotehistory.note, htblnotehistory.date, htblnotehistory.noteid
                                            FROM htblnotehistory INNER JOIN htblusers ON htblnotehistory.userid = htblusers.userid
                                            WHERE htblnotehistory.noteid = @p1 ORDER BY htblnotehistory.date ASC", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
        }
        // Both queries are keyed by the same request id: a note id for "editnotehistory",
        // otherwise a ticket id. Only the ticket query selects the subject, which is read later
        // only for "editdescriptionhistory".
        notedata = Request["action"] == "editnotehistory" ? GARTATRO.DB.ExecuteDataset(@"SELECT htblnotes.note, htblusers.name, htblusers.username, htblusers.userdomain, htblnotes.ticketid, htblnotes.noteid FROM htblnotes INNER JOIN
                                                    htblusers ON htblusers.userid = htblnotes.userid WHERE htblnotes.noteid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"])) :
                                                    GARTATRO.DB.ExecuteDataset(@"SELECT htblnotes.note, htblusers.name, htblusers.username, htblusers.userdomain, htblnotes.ticketid, htblnotes.noteid, htblticket.subject
                                                    FROM htblnotes INNER JOIN htblusers ON htblusers.userid = htblnotes.userid INNER JOIN htblticket ON htblnotes.ticketid = htblticket.ticketid 
                                                    WHERE htblnotes.ticketid = @p1 AND htblnotes.notetype = 3", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));

        // The note id used to scope attachment lookups comes from the request for note history, or
        // from the first description note row otherwise. Either way at least one note row must
        // exist, because Rows[0] is read here and on the next line.
        notepos = int.Parse(Request["action"] == "editnotehistory" ? Request["id"].ToString() : notedata.Rows[0]["noteid"].ToString());
        // The access check uses the ticket id of the loaded note, so nothing below runs for a
        // ticket the current user cannot open.
        if (GARTATRO.Controllers.TicketController.HasTicketAccess((int)notedata.Rows[0]["ticketid"]))
        {
            noteText = "";
            originalNote = notedata.Rows[0]["note"].ToString();
            pos = 0;
            // Scans for each inline image source of the form src="cid:..." and rebuilds the text
            // with that source replaced. Searching the remaining substring gives an index relative
            // to pos, which is added back on the next line.
            while ((start = originalNote.Substring(pos, originalNote.Length - pos).IndexOf("src=\"cid:")) > -1)
            {
                start += pos;
                // The offset 9 is the length of src="cid:, so end is the index of the closing
                // quote after the content id. For `<img src="cid:abc">`, start is 5, the content
                // id begins at 14, and end is 17.
                end = originalNote.Substring(start + 9).IndexOf('"') + start + 9;
                fileUid = "";
                try
                {
                    // Resolves the content id to a stored file uid, limited to attachments of this
                    // note. With no matching row, or a content id that cannot be cut out, the
                    // exception is swallowed and fileUid stays empty, so the link is still written
                    // but without a uid.
                    fileUid = GARTATRO.DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2",
                        GARTATRO.DB.NewDBParameter("@p1", originalNote.Substring(start + 9, end - start - 9)), GARTATRO.DB.NewDBParameter("@p2", notepos)).Rows[0][0].ToString();
                }
                catch
                {
                }
                // Copies the text up to and including src=" (start + 5), then the download URL and
                // a closing quote. In the example this gives `<img
                // src="HelpdeskActions.aspx?action=getattachement&fileuid=UID&nid=N"`, and pos
                // moves past the old quote to 18, so the trailing ">" is kept.
                noteText += originalNote.Substring(pos, start + 5 - pos) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + fileUid + "&nid=" + notepos + "\"";
                pos = end + 1;
            }
            // Appends whatever follows the last image reference, or the whole note when there were
            // none.
            noteText += originalNote.Substring(pos, originalNote.Length - pos);
            // With no history rows the note has never been edited, so a single message is shown
            // instead of comparison blocks.
            if (history.Rows.Count == 0)
            {
                __w.Write("<p style=\"float: left;\">\r\n    ");
                __w.Write(GARTATRO.Tr.Do("This note has not been altered"));
                __w.Write(".</p>\r\n");
            }
            else
            {
                for (i = 0; i < history.Rows.Count; i++)
                {
                    __w.Write("\r\n<div class=\"stippel\" style=\"float: left; padding-bottom: 10px;\">\r\n    <p style=\"float: left; font-weight: bold; margin-bottom: 10px;\">\r\n        <img alt=\"\" src=\"");
                    __w.Write(GARTATRO.General.PathPrefix());
                    __w.Write("images/user_edit.gif\" align=\"absbottom\" width=\"16\"\r\n            height=\"16\" />&nbsp;");
                    __w.Write(GARTATRO.Tr.Do("Change"));
                    __w.Write("\r\n        ");
                    // Shows a one-based position over the total, such as 1/3 for the first of
                    // three changes.
                    __w.Write(HttpUtility.HtmlEncode(i + 1));
                    __w.Write("/");
                    __w.Write(HttpUtility.HtmlEncode(history.Rows.Count));
                    __w.Write("\r\n        ");
                    __w.Write(GARTATRO.Tr.Do("by"));
                    __w.Write("\r\n        ");

                    // A linked user profile is shown only to users with the asset management
                    // permission, and never for the placeholder user whose domain is ".." and
                    // username "Unauthenticated". Everyone else gets a popup span keyed by user
                    // id.
                    if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement)
                        && !(history.Rows[i]["userdomain"].ToString() == ".." && history.Rows[i]["username"].ToString() == "Unauthenticated"))
                    {
                        __w.Write("\r\n        <a style=\"color: #0084B4;\" class=\"popup\" rel=\"u||");
                        __w.Write(HttpUtility.HtmlEncode(history.Rows[i]["userdomain"]));
                        __w.Write("||");
                        __w.Write(HttpUtility.HtmlEncode(history.Rows[i]["username"]));
                        __w.Write("\"\r\n            href=\"");
                        __w.Write(GARTATRO.General.PathPrefix());
                        __w.Write("user.aspx?username=");
                        __w.Write(HttpUtility.HtmlEncode(history.Rows[i]["username"]));
                        __w.Write("&userdomain=");
                        __w.Write(HttpUtility.HtmlEncode(history.Rows[i]["userdomain"]));
                        __w.Write("\">\r\n            ");
                        __w.Write(HttpUtility.HtmlEncode(history.Rows[i]["name"]));
                        __w.Write("</a>\r\n        ");
                    }
                    else
                    {
                        __w.Write("\r\n        <span style=\"color: #0084B4;\" class=\"popup\" rel=\"hdu||");
                        __w.Write(history.Rows[i]["userid"]);
                        __w.Write("\"\r\n            href=\"#\">\r\n            ");
                        __w.Write(HttpUtility.HtmlEncode(history.Rows[i]["name"]));
                        __w.Write("</span>\r\n        ");
                    }

                    __w.Write(GARTATRO.Tr.Do("on"));
                    __w.Write("\r\n        ");
                    // The date column is cast straight to DateTime and formatted with the current
                    // user's chosen pattern under the invariant culture, so month and day names
                    // are not localised.
                    __w.Write(HttpUtility.HtmlEncode(((DateTime)history.Rows[i]["date"]).ToString(GARTATRO.User.Current().DateTimeFormat, CultureInfo.InvariantCulture)));
                    __w.Write("\r\n    </p>\r\n    <br class=\"clear\" />\r\n    <div>\r\n    <span style=\"font-style: italic;color: gray;\">Original</span>\r\n        <div style=\"padding: 3px;margin: 15px;overflow-x: auto;max-width: 900px\">\r\n            ");

                    // Only description history carries a subject per history row, so the heading
                    // is written just for that action.
                    if (Request["action"] == "editdescriptionhistory")
                    {
                        __w.Write("\r\n                <h3>");
                        __w.Write(HttpUtility.HtmlEncode(history.Rows[i]["subject"]));
                        __w.Write("</h3>\r\n                <br class=\"clear\"/>\r\n            ");
                    }
                    rowText = "";
                    // Unlike the current note, each history row is sanitized with no allowed
                    // extras before its cid sources are rewritten. The rewritten URLs are
                    // therefore not passed through the sanitizer.
                    rowNote = HtmlSanitizer.SanitizeHtml(history.Rows[i]["note"].ToString(), new string[0]);
                    rowFileUid = "";
                    rowPos = 0;
                    while ((rowStart = rowNote.Substring(rowPos, rowNote.Length - rowPos).IndexOf("src=\"cid:")) > -1)
                    {
                        rowStart += rowPos;
                        rowEnd = rowNote.Substring(rowStart + 9).IndexOf('"') + rowStart + 9;
                        rowFileUid = "";
                        try
                        {
                            rowContentId = rowNote.Substring(rowStart + 9, rowEnd - rowStart - 9);
                            // The same lookup as for the current note, still scoped to notepos,
                            // since every version belongs to that one note.
                            rowFileUid = GARTATRO.DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p3",
                                GARTATRO.DB.NewDBParameter("@p1", rowContentId), GARTATRO.DB.NewDBParameter("@p3", notepos)).Rows[0][0].ToString();
                        }
                        catch
                        {
                        }
                        // Same splice as for the current note: text up to src=", then the download
                        // URL for the resolved uid.
                        rowText += rowNote.Substring(rowPos, rowStart + 5 - rowPos) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + rowFileUid + "&nid=" + notepos + "\"";
                        rowPos = rowEnd + 1;
                    }
                    rowText += rowNote.Substring(rowPos, rowNote.Length - rowPos);
                    __w.Write(rowText);

                    __w.Write("\r\n        </div>\r\n        <br />\r\n        <span style=\"font-style: italic;color: gray;\">Changed</span>\r\n        <div style=\"padding: 3px; margin: 15px;overflow-x: auto;max-width: 900px\">\r\n            \r\n            ");

                    // The last history row was replaced by the current note, so its "Changed" side
                    // shows the rewritten current text. Earlier rows show the next history row
                    // instead.
                    if (i == history.Rows.Count - 1)
                    {
                        if (Request["action"] == "editdescriptionhistory")
                        {
                            __w.Write("\r\n                    <h3>");
                            // For the newest change, the subject comes from the live ticket row
                            // loaded with notedata, not from the history table.
                            __w.Write(HttpUtility.HtmlEncode(notedata.Rows[0]["subject"]));
                            __w.Write("</h3>\r\n                    <br class=\"clear\"/>\r\n                ");
                        }
                        // The current note is sanitized here, after its cid sources were
                        // rewritten. The sanitized result is also stored back into noteText.
                        __w.Write(noteText = HtmlSanitizer.SanitizeHtml(noteText, new string[0]));
                        __w.Write("\r\n            ");
                    }
                    else
                    {
                        if (Request["action"] == "editdescriptionhistory")
                        {
                            __w.Write("\r\n                    <h3>");
                            // The subject after an older change is the subject saved with the
                            // following history row.
                            __w.Write(HttpUtility.HtmlEncode(history.Rows[i + 1]["subject"]));
                            __w.Write("</h3>\r\n                    <br class=\"clear\"/>\r\n               ");
                        }
                        nextText = "";
                        // The next version is sanitized and rewritten the same way as the
                        // "Original" side, so both columns show images as download links.
                        nextNote = HtmlSanitizer.SanitizeHtml(history.Rows[i + 1]["note"].ToString(), new string[0]);
                        nextFileUid = "";
                        nextPos = 0;
                        while ((nextStart = nextNote.Substring(nextPos, nextNote.Length - nextPos).IndexOf("src=\"cid:")) > -1)
                        {
                            nextStart += nextPos;
                            nextEnd = nextNote.Substring(nextStart + 9).IndexOf('"') + nextStart + 9;
                            nextFileUid = "";
                            try
                            {
                                nextContentId = nextNote.Substring(nextStart + 9, nextEnd - nextStart - 9);
                                nextFileUid = GARTATRO.DB.ExecuteDataset("select uid from htblfiles inner join htblattachements on htblattachements.fileid = htblfiles.fileid where htblattachements.contentid = @p1 AND htblattachements.noteid = @p2",
                                    GARTATRO.DB.NewDBParameter("@p1", nextContentId), GARTATRO.DB.NewDBParameter("@p2", notepos)).Rows[0][0].ToString();
                            }
                            catch
                            {
                            }
                            nextText += nextNote.Substring(nextPos, nextStart + 5 - nextPos) + "HelpdeskActions.aspx?action=getattachement&fileuid=" + nextFileUid + "&nid=" + notepos + "\"";
                            nextPos = nextEnd + 1;
                        }
                        nextText += nextNote.Substring(nextPos, nextNote.Length - nextPos);
                        // The rewritten next version is written without further encoding, as
                        // markup.
                        __w.Write(nextText);
                        __w.Write("\r\n            ");
                    }

                    // Closes the comparison block for this row. Each pass of the loop writes one
                    // self-contained block.
                    __w.Write("\r\n        </div>\r\n    </div>\r\n</div>\r\n<br />\r\n<br class=\"clear\" />\r\n");
                }
            }
        }
    }
}
}
