/*
 * Builds the markup for a helpdesk page's popup views: the subject-change history of a ticket, an
 * editor for a note's time worked, and the setup of two post forms. The history renderer reads the
 * ticket id from Request["id"] and loads the stored old subjects and the current ticket. It checks
 * ticket access on that id, then writes one block per change, pairing each stored subject with the
 * one that replaced it. The time-worked renderer reads a note's timeworked value through
 * Request["nid"] and splits it into days, hours and minutes. It writes number inputs prefilled
 * with those parts. Every write is bracketed by __PageInspector_EndRenderTracing and
 * __PageInspector_BeginRenderTracing calls, and any output added must keep that End-then-Begin
 * pairing.
 */
namespace ASP {
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Writes the subject history for the ticket whose id is in Request["id"]. It runs two
        /// queries, then checks access using the ticket id read back from the second query. It then
        /// writes either a "not altered" paragraph or one block per row of the history table. It
        /// writes directly to __w and returns nothing. When access is denied, only the tracing
        /// calls at the start and end run, so the popup body stays empty.
        /// </summary>
        private void __Rendereditsubjecthistoryfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Holds one row per past subject, oldest first, with the columns of the user who made
            // each change; the ascending order is what lets the loop pair row i with row i + 1.
            System.Data.DataTable history;
            // Holds the ticket's current subject, its creator's user columns and its ticketid;
            // only row 0 is ever read.
            System.Data.DataTable ticket;
            // Zero-based index into history.Rows, shared by the loop body for the position label,
            // the per-row lookups and the last-row test.
            int counter;
            // The method opens with an End call taking only the writer and closes with a Begin
            // call. Each render method therefore enters inside an open span and leaves one open,
            // and every block in between keeps the same End-then-Begin order.
            object[] __o_trackingArgArray = new object[1];
            __o_trackingArgArray[0] = __w;
            __PageInspector_EndRenderTracing(__o_trackingArgArray);
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        345454,
                        13,
                        true});
            __w.Write("\r\n\r\n    \r\n   ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        345467,
                        988,
                        false});
            // Both queries take the id straight from Request["id"] as the @p1 parameter and never
            // splice it into the SQL text. A missing id is passed along as null. The inner join
            // drops any old subject whose userid has no row in htblusers, so such a change never
            // appears in the list or the count.
            history = GARTATRO.DB.ExecuteDataset(@"SELECT htblusers.userid, htblusers.name, htblusers.username, htblusers.userdomain, htbloldticketsubjects.subject, htbloldticketsubjects.changed
                                            FROM htbloldticketsubjects INNER JOIN htblusers ON htbloldticketsubjects.userid = htblusers.userid
                                            WHERE htbloldticketsubjects.ticketid = @p1 ORDER BY htbloldticketsubjects.changed ASC", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", this.Request["id"])});
            // The inner join on fromuserid means a ticket whose creator row is missing returns no
            // rows at all, just like a ticket id that does not exist.
            ticket = GARTATRO.DB.ExecuteDataset(@"SELECT htblticket.subject, htblusers.name, htblusers.username, htblusers.userdomain,htblticket.ticketid FROM htblticket INNER JOIN
                                                    htblusers ON htblusers.userid = htblticket.fromuserid WHERE htblticket.ticketid = @p1", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", this.Request["id"])});
            // Reads ticketid from row 0 and casts it to int. If the second query returned no rows,
            // Rows[0] throws before any access decision, and nothing below this point is written.
            // The access result alone decides whether any history is shown, even though both
            // queries have already run.
            if ((GARTATRO.Controllers.TicketController.HasTicketAccess(((int)(ticket.Rows[0]["ticketid"]))) == true)) {
                // Zero stored subjects means the ticket's subject was never edited, so a single
                // sentence replaces the whole list.
                if ((history.Rows.Count == 0)) {
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                346455,
                                30,
                                true});
                    // The sentence is split across three writes: the opening paragraph tag, the
                    // Tr.Do result encoded for HTML, and a literal period with the closing tag.
                    __w.Write("<p style=\"float: left;\">\r\n    ");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                346485,
                                49,
                                false});
                    __w.Write(GARTATRO.Tr.Do("This subject has not been altered", GARTATRO.Tr.TranslationEncoding.Html));
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                346534,
                                7,
                                true});
                    __w.Write(".</p>\r\n");
                    __PageInspector_EndRenderTracing(new object[] {
                                __w});
                    __PageInspector_BeginRenderTracing(new object[] {
                                __w,
                                "/helpdesk/HelpdeskActions.aspx",
                                346541,
                                68,
                                false});
                }
                else {
                    // One iteration per stored old subject. For three rows the blocks are labelled
                    // 1/3, 2/3 and 3/3, in the order the changes were made.
                    for (counter = 0; (counter < history.Rows.Count); counter = (counter + 1)) {
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346609,
                                    187,
                                    true});
                        // Opens the per-change container and the bold header paragraph. It leaves
                        // the img src attribute open, so the next two writes complete it.
                        __w.Write("\r\n        <div class=\"stippel\" style=\"float: left; padding-bottom: 10px;\">\r\n            <p style=\"float: left; font-weight: bold; margin-bottom: 10px;\">\r\n                <img alt=\"\" src=\"");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346796,
                                    25,
                                    false});
                        // Writes the value returned by General.PathPrefix just before the relative
                        // path "images/user_edit.gif", so the icon's URL is that prefix joined
                        // with the image path. The same prefix is used again for the user profile
                        // link below.
                        __w.Write(GARTATRO.General.PathPrefix());
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346821,
                                    92,
                                    true});
                        __w.Write("images/user_edit.gif\" align=\"absbottom\" width=\"16\"\r\n                    height=\"16\" />&nbsp;");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346913,
                                    22,
                                    false});
                        __w.Write(GARTATRO.Tr.Do("Change", GARTATRO.Tr.TranslationEncoding.Html));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346935,
                                    18,
                                    true});
                        __w.Write("\r\n                ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346953,
                                    12,
                                    false});
                        // Shows the position as counter + 1 over the total row count, for example
                        // "2/3" on the second of three changes. The number is passed through
                        // HtmlEncode like the other dynamic values.
                        __w.Write(System.Web.HttpUtility.HtmlEncode((counter + 1)));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346965,
                                    1,
                                    true});
                        __w.Write("/");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346966,
                                    20,
                                    false});
                        __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows.Count));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    346986,
                                    18,
                                    true});
                        __w.Write("\r\n                ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    347004,
                                    17,
                                    false});
                        __w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Html));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    347021,
                                    18,
                                    true});
                        __w.Write("\r\n                ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    347039,
                                    198,
                                    false});
                        // The clickable profile link is written only when the current user holds
                        // the AccessAssetManagement permission and the row is not the pair of
                        // userdomain ".." with username "Unauthenticated". Because the two
                        // comparisons are joined by OR, a row drops to the span branch only when
                        // both values match. Any user without the permission always gets the span
                        // branch.
                        if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) 
                                    && ((history.Rows[counter]["userdomain"].ToString() != "..") 
                                        || (history.Rows[counter]["username"].ToString() != "Unauthenticated"))) {
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347237,
                                        67,
                                        true});
                            // The rel value is built as "u||", then the domain, "||", then the
                            // username, each HTML-encoded. The ASP.NET code here only writes that
                            // string into the attribute and never reads it back.
                            __w.Write("\r\n                <a style=\"color: #0084B4;\" class=\"popup\" rel=\"u||");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347304,
                                        31,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[counter]["userdomain"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347335,
                                        2,
                                        true});
                            __w.Write("||");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347337,
                                        29,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[counter]["username"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347366,
                                        29,
                                        true});
                            __w.Write("\"\r\n                    href=\"");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347395,
                                        25,
                                        false});
                            __w.Write(GARTATRO.General.PathPrefix());
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347420,
                                        19,
                                        true});
                            __w.Write("user.aspx?username=");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347439,
                                        29,
                                        false});
                            // The username is URL-encoded so it is safe as a query-string value.
                            // The result is then HTML-encoded because it sits inside a quoted href
                            // attribute. A user named "a&b" becomes a%26b, which stays unchanged
                            // under HTML encoding.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(history.Rows[counter]["username"].ToString())));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347468,
                                        12,
                                        true});
                            __w.Write("&userdomain=");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347480,
                                        31,
                                        false});
                            // The domain gets the same double encoding as the username. The
                            // literal "&userdomain=" before it is written unencoded as the
                            // separator between the two query parameters.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.UrlEncode(history.Rows[counter]["userdomain"].ToString())));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347511,
                                        24,
                                        true});
                            __w.Write("\">\r\n                    ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347535,
                                        24,
                                        false});
                            // The link text is the user's display name from htblusers.name,
                            // HTML-encoded, and not the login name.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[counter]["name"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347559,
                                        22,
                                        true});
                            __w.Write("</a>\r\n                ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347581,
                                        47,
                                        false});
                        }
                        else {
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347628,
                                        72,
                                        true});
                            // The fallback writes a span instead of a link. Its rel is "hdu||"
                            // followed by the numeric userid, and its href is "#". The span
                            // carries the same popup class and colour as the link, so the two
                            // branches differ in the rel format and in whether a real profile URL
                            // exists.
                            __w.Write("\r\n                <span style=\"color: #0084B4;\" class=\"popup\" rel=\"hdu||");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347700,
                                        27,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[counter]["userid"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347727,
                                        54,
                                        true});
                            __w.Write("\"\r\n                    href=\"#\">\r\n                    ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347781,
                                        24,
                                        false});
                            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[counter]["name"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347805,
                                        25,
                                        true});
                            __w.Write("</span>\r\n                ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        347830,
                                        7,
                                        false});
                        }
                        // This point is reached from both branches of the user check, so the "on"
                        // text and the date follow the name either way.
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    347855,
                                    17,
                                    false});
                        __w.Write(GARTATRO.Tr.Do("on", GARTATRO.Tr.TranslationEncoding.Html));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    347872,
                                    18,
                                    true});
                        __w.Write("\r\n                ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    347890,
                                    113,
                                    false});
                        // The changed column is cast straight to DateTime, so a NULL there throws
                        // an InvalidCastException. The timestamp is formatted with the current
                        // user's DateTimeFormat pattern under InvariantCulture. Pattern letters
                        // like MMM therefore yield invariant English month names, whatever the
                        // request culture is.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(((System.DateTime)(history.Rows[counter]["changed"])).ToString(GARTATRO.User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture)));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    348003,
                                    259,
                                    true});
                        // Closes the header paragraph and opens the comparison area with a literal
                        // "Original" caption. The box below it scrolls sideways past 900px instead
                        // of widening the popup.
                        __w.Write("\r\n            </p>\r\n            <div style=\"float: left; clear: both;\">\r\n                <span style=\"font-style: italic;color: gray;\">Original</span>\r\n                <div style=\"padding: 3px; margin: 15px;overflow-x: auto;max-width: 900px\">\r\n                    ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    348262,
                                    28,
                                    false});
                        // The "Original" side is this row's stored subject, which is the text the
                        // subject had before this change was saved.
                        __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[counter]["subject"]));
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    348290,
                                    254,
                                    true});
                        // The "Changed" caption and its box are written as literal markup, so they
                        // are not passed through Tr.Do the way the header words are.
                        __w.Write("\r\n                </div>\r\n                <br />\r\n                <span style=\"font-style: italic;color: gray;\">Changed</span>\r\n                <div style=\"padding: 3px; margin: 15px;overflow-x: auto;max-width: 900px\">\r\n            \r\n                    ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    348544,
                                    33,
                                    false});
                        // The text that replaced row i is the subject stored in row i + 1, except
                        // for the newest row, whose replacement is the ticket's current subject.
                        // Three stored subjects A, B and C with current subject D show A→B, B→C
                        // and C→D.
                        if ((counter == (history.Rows.Count - 1))) {
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        348599,
                                        37,
                                        false});
                            // Only the last iteration reads the ticket table, which is why the
                            // ticket query runs even when the history is short.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(ticket.Rows[0]["subject"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        348636,
                                        22,
                                        true});
                            __w.Write("\r\n                    ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        348658,
                                        14,
                                        false});
                        }
                        else {
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        348697,
                                        32,
                                        false});
                            // Safe from going out of range because this branch runs only while
                            // counter < Rows.Count - 1, so counter + 1 never passes the final
                            // index.
                            __w.Write(System.Web.HttpUtility.HtmlEncode(history.Rows[(counter + 1)]["subject"]));
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        348729,
                                        22,
                                        true});
                            __w.Write("\r\n                    ");
                            __PageInspector_EndRenderTracing(new object[] {
                                        __w});
                            __PageInspector_BeginRenderTracing(new object[] {
                                        __w,
                                        "/helpdesk/HelpdeskActions.aspx",
                                        348751,
                                        7,
                                        false});
                        }
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    348758,
                                    112,
                                    true});
                        // Closes the Changed box, the comparison wrapper and the per-change
                        // container. The br with class "clear" then ends the left floats before
                        // the next block or the end of the popup.
                        __w.Write("\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <br />\r\n        <br class=\"clear\" />\r\n    ");
                        __PageInspector_EndRenderTracing(new object[] {
                                    __w});
                        __PageInspector_BeginRenderTracing(new object[] {
                                    __w,
                                    "/helpdesk/HelpdeskActions.aspx",
                                    348870,
                                    11,
                                    false});
                    }
                }
            }
            // Runs whether or not access was granted and whichever branch was taken, so the span
            // opened by the last block is always closed. A new span is then left open for the
            // caller.
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        348883,
                        7,
                        false});
        }
        
        /// <summary>
        /// Creates the HtmlForm that wraps the time-worked editor and stores it in the
        /// settimeworkedfrm field before returning it. It performs no database work; the markup
        /// inside the form comes from the render delegate set here.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlsettimeworkedfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Assigning the field before the remaining setup means any page code that reads
            // settimeworkedfrm gets this same instance.
            this.settimeworkedfrm = @__ctrl;
            @__ctrl.ID = "settimeworkedfrm";
            @__ctrl.Method = "post";
            // The form posts as multipart/form-data. The class and style are set as raw attributes
            // through IAttributeAccessor, so they come out on the form tag exactly as given.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            // Hands rendering of the form's contents to __Rendersettimeworkedfrm. The inputs
            // written by that method then appear inside this form tag and are posted with it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Rendersettimeworkedfrm));
            // The five-slot array has slots 0, 2, 3 and 4 filled and slot 1 left null before it
            // goes to __PageInspector_SetTraceData.
            object[] __o_trackingArgArray = new object[5];
            __o_trackingArgArray[0] = @__ctrl;
            __o_trackingArgArray[2] = 349365;
            __o_trackingArgArray[3] = 139;
            __o_trackingArgArray[4] = false;
            __PageInspector_SetTraceData(__o_trackingArgArray);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the inside of settimeworkedfrm: a table with either two radio choices or a single
        /// label, followed by days, hours and minutes inputs. The inputs are prefilled from the
        /// note whose id is in Request["nid"], and the method keeps no state between calls.
        /// </summary>
        private void __Rendersettimeworkedfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The raw column text as returned by the query. A database NULL becomes an empty
            // string through ToString, which later fails to parse.
            string timeWorkedText;
            // The stored value is treated as a count of minutes: the split below divides it by 60
            // for hours and by 24 more for days.
            double totalMinutes;
            int days;
            int hours;
            int minutes;
            object[] __o_trackingArgArray = new object[1];
            __o_trackingArgArray[0] = __w;
            __PageInspector_EndRenderTracing(__o_trackingArgArray);
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        349504,
                        10,
                        true});
            __w.Write("\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        349514,
                        195,
                        false});
            // Runs the query with Request["nid"] bound as @p1 and takes the first column of the
            // first row. A note id with no matching row makes Rows[0] throw, so none of the table
            // after the opening whitespace is written.
            timeWorkedText = GARTATRO.DB.ExecuteDataset("SELECT timeworked FROM htblnotes WHERE noteid = @p1", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", this.Request["nid"])}).Rows[0][0].ToString();
            totalMinutes = 0;
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        349709,
                        81,
                        true});
            __w.Write("\r\n        <table style=\"white-space: nowrap; table-layout: fixed;\">\r\n            ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        349790,
                        80,
                        false});
            // double.TryParse uses the current culture and sets totalMinutes to 0 when parsing
            // fails. Empty, NULL or non-numeric values therefore reach the split below as 0 and
            // take the else branch. A zero value also lands there, because only strictly positive
            // totals show the radio choices.
            if (((double.TryParse(timeWorkedText, out totalMinutes) 
                        && (totalMinutes > 0)) == true)) {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            349870,
                            189,
                            true});
                // The first radio, value "remove1", offers to clear the stored time. Both radios
                // share the name "remove", so the browser submits only the selected one's value.
                __w.Write("\r\n                <tr>\r\n                    <td><input type=\"radio\" name=\"remove\" id=\"remove1\" value=\"remove1\" style=\"margin-top: 0px;" +
                        "\"/></td>\r\n                    <td><label for=\"remove1\">");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350059,
                            34,
                            false});
                __w.Write(GARTATRO.Tr.Do("Remove time worked", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350093,
                            302,
                            true});
                // The second radio, "remove2", is pre-checked, so a submit without a change of
                // choice picks the new-time option.
                __w.Write("</label></td>\r\n                </tr>\r\n                <tr>\r\n                    <td><input type=\"radio\" name=\"remove\" id=\"remove2\" value=\"remove2\" checked=\"checked\" style=\"margin-top: 0px;\"/></td>\r\n                    <td><label for=\"remove2\">");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350395,
                            31,
                            false});
                __w.Write(GARTATRO.Tr.Do("New time worked", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350426,
                            28,
                            true});
                // The branch ends with the label cell closed but the table row still open. The
                // shared code below adds the input cell and closes the row for both branches.
                __w.Write(":</label></td>\r\n            ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350454,
                            27,
                            false});
            }
            else {
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350481,
                            55,
                            true});
                // When no positive time is recorded, the row starts with a plain label and no
                // radio buttons, so there is no remove choice to post.
                __w.Write("\r\n                <tr>\r\n                    <td><label>");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350536,
                            27,
                            false});
                __w.Write(GARTATRO.Tr.Do("Time worked", GARTATRO.Tr.TranslationEncoding.Html));
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350563,
                            29,
                            true});
                // This branch also leaves its row open, matching the radio branch, so the trailing
                // markup after the split closes exactly one row either way.
                __w.Write(":</label></td> \r\n            ");
                __PageInspector_EndRenderTracing(new object[] {
                            __w});
                __PageInspector_BeginRenderTracing(new object[] {
                            __w,
                            "/helpdesk/HelpdeskActions.aspx",
                            350592,
                            221,
                            false});
            }
            // Splits totalMinutes into whole days, leftover whole hours and leftover minutes. For
            // 1590 minutes: 1590 / 60 = 26.5 hours, and 26.5 / 24 gives 1 day. floor(26.5) - 24 =
            // 2 hours, and 1590 - 120 - 1440 = 30 minutes.
            days = ((int)(System.Math.Floor(((totalMinutes / 60) 
                            / 24))));
            hours = ((int)((System.Math.Floor((totalMinutes / 60)) - (days * 24))));
            // Minutes are what remains after whole days and hours are taken away, cast to int,
            // which truncates. A stored 90.5 gives 0 days, 1 hour and 30 minutes, so the half
            // minute is lost.
            minutes = ((int)(((totalMinutes - (hours * 60)) 
                        - ((days * 24) * 60))));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        350813,
                        262,
                        true});
            __w.Write("\r\n                    <td>\r\n                        <table>\r\n                            <tr>\r\n                                <td><input type=\"text\" class=\"number required\" id=\"days\" name=\"days\" style=\"width: 50px; height: 24px;\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351075,
                        11,
                        false});
            // The int goes straight into the value attribute without encoding; only digits and a
            // possible minus sign can come from an int.
            __w.Write(days);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351086,
                        46,
                        true});
            __w.Write("\"/></td>\r\n                                <td>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351132,
                        20,
                        false});
            __w.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351152,
                        152,
                        true});
            __w.Write("</td>\r\n                                <td><input type=\"text\" class=\"number required\" id=\"hours\" name=\"" +
                    "hours\" style=\"width: 50px; height: 24px;\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351304,
                        31,
                        false});
            // When totalMinutes is exactly 0 (nothing stored, unparseable text or a literal zero),
            // the hours box shows 1 instead of the computed 0. A fresh entry therefore starts at 0
            // days, 1 hour and 0 minutes.
            __w.Write(((totalMinutes == 0) 
                        ? 1 : hours));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351335,
                        46,
                        true});
            __w.Write("\"/></td>\r\n                                <td>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351381,
                        21,
                        false});
            __w.Write(GARTATRO.Tr.Do("hours", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351402,
                        156,
                        true});
            __w.Write("</td>\r\n                                <td><input type=\"text\" class=\"number required\" id=\"minutes\" nam" +
                    "e=\"minutes\" style=\"width: 50px; height: 24px;\" value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351558,
                        14,
                        false});
            // Written as the truncated int from the split, so the three boxes add back to the
            // stored total only when that total was a whole number of minutes.
            __w.Write(minutes);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351572,
                        46,
                        true});
            __w.Write("\"/></td>\r\n                                <td>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351618,
                        23,
                        false});
            __w.Write(GARTATRO.Tr.Do("minutes", GARTATRO.Tr.TranslationEncoding.Html));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351641,
                        166,
                        true});
            // Closes the inner table, the input cell, the row left open by either branch, and the
            // outer table.
            __w.Write("</td>\r\n                            </tr>\r\n                        </table>\r\n                    " +
                    "</td>\r\n                </tr>\r\n                \r\n        </table>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // The final Begin call is left open, the same way the subject-history renderer ends,
            // so the caller closes it.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/helpdesk/HelpdeskActions.aspx",
                        351807,
                        7,
                        false});
        }
        
        /// <summary>
        /// Creates the custom-field selection form the same way as the time-worked form: it stores
        /// the instance in selectcustomfieldsfrm, sets the form to post as multipart/form-data with
        /// the popup class and a relative position, and points its render delegate at
        /// __Renderselectcustomfieldsfrm. The trace-data array is filled the same way, with slot 1
        /// left null.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlselectcustomfieldsfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.selectcustomfieldsfrm = @__ctrl;
            @__ctrl.ID = "selectcustomfieldsfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "position: relative;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderselectcustomfieldsfrm));
            object[] __o_trackingArgArray = new object[5];
            __o_trackingArgArray[0] = @__ctrl;
            __o_trackingArgArray[2] = 355585;
            __o_trackingArgArray[3] = 144;
            __o_trackingArgArray[4] = false;
            __PageInspector_SetTraceData(__o_trackingArgArray);
            return @__ctrl;
        }
    }
}
