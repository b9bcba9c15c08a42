/*
 * Writes the head content of the client master page straight to an HtmlTextWriter: the first three
 * child controls of parameterContainer, an inline script with the user's date format and the
 * request length limit, a fourth child control, then a stylesheet link and script links whose
 * query strings carry header, user and version values. When the first row of hdheader turns on the
 * custom header, an inline style block colours .grtop and #hdtitle from that row. Further script
 * is written only when the state calls for it: a one-time banner confirm, Alt-key shortcuts built
 * from hdshortcuts, and, for agents, notificationsInit content filled from hdcache. The method
 * reads hdheader, hdSettings, hdshortcuts and hdcache but never sets them, so they must be loaded
 * before rendering.
 */
using System.Collections.Generic;
using System.Data;

namespace ASP {

    public partial class helpdesk_client_master : helpdesk_Client {

        /// <summary>
        /// parameterContainer must hold at least four child controls, read by index 0 to 3; the
        /// literal text is written between them in a fixed order, so each child's place in the head
        /// follows from its index.
        /// </summary>
        private void __RenderHead1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(__w);
            parameterContainer.Controls[1].RenderControl(__w);
            parameterContainer.Controls[2].RenderControl(__w);
            // The date format sits inside a double-quoted JavaScript string; HtmlEncode turns a
            // double quote into &quot;, so the value cannot end that literal early.
            __w.Write("\r\n\r\n    <script type=\"text/javascript\">\r\n        window.dateFormat = \"");
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.User.Current().DateFormat));
            __w.Write("\";\r\n        window.maxFileSize = \'");
            // Any exception, including a null result from the 'as' cast, is swallowed; the quotes
            // are written outside the try, so maxFileSize then becomes the empty string ''.
            // MaxRequestLength is in kilobytes.
            try {
                __w.Write((System.Configuration.ConfigurationManager.GetSection("system.web/httpRuntime") as System.Web.Configuration.HttpRuntimeSection).MaxRequestLength);
            } catch { }
            __w.Write("\';\r\n    </script>\r\n    ");
            // This fourth control is written after the inline script, so any script it holds runs
            // once window.dateFormat and window.maxFileSize are set.
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("\r\n        <link rel=\"stylesheet\" type=\"text/css\" href=\"");
            // PathPrefix is put in front of every site URL this method writes, so all links
            // resolve from the same base.
            __w.Write(GARTATRO.General.PathPrefix());
            __w.Write("css/Client.master.css.aspx?customheader=");
            // bool.Parse reads the cell's text and accepts "True" or "False" in any case; a DBNull
            // cell gives "" and throws FormatException, and hdheader needs at least one row. For
            // example, a true bit column gives "True", so "1" is written.
            __w.Write(bool.Parse(hdheader.Rows[0]["customheader"].ToString()) ? "1" : "0");
            __w.Write("&webversion=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __w.Write("\" />\r\n        ");
            // The same flag is parsed again here and at the script link; all three read the one
            // cell, so they always agree.
            if (bool.Parse(hdheader.Rows[0]["customheader"].ToString())) {
                __w.Write("\r\n            <style type=\"text/css\">\r\n                .grtop \r\n                {\r\n                    ");
                // singlebg true writes one flat colour from colorbg; otherwise colorgradient1 is
                // the fallback background-color and the gradient lines below run from
                // colorgradient1 at the top to colorgradient2 at the bottom.
                if (bool.Parse(hdheader.Rows[0]["singlebg"].ToString())) {
                    __w.Write("\r\n                        background-color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorbg"]));
                    __w.Write(";\r\n                    ");
                } else {
                    __w.Write("\r\n                        background-color: ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __w.Write(";\r\n                        background-image: -webkit-gradient(linear, left top, left bottom, from(");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __w.Write("), to(");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __w.Write(")); /* Chrome, Safari 4+ */\r\n                        background-image: -webkit-linear-gradient(top, ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __w.Write(", ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __w.Write("); /* Chrome 10-25, iOS 5+, Safari 5.1+ */\r\n                        background-image:    -moz-linear-gradient(top, ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __w.Write(", ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __w.Write("); /* Firefox 3.6-15 */\r\n                        background-image:         linear-gradient(to bottom, ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __w.Write(", ");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    // The two filter lines put the colours unquoted into startColorstr and
                    // endColorstr, so they take the stored values as written.
                    __w.Write("); /* Chrome 26, Firefox 16+, IE 10+, Opera 12.10+ */  \r\n                        filter:  progid:DXImageTransform.Microsoft.gradient(GradientType=0,startColorstr=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __w.Write(", endColorstr=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __w.Write("); /* IE6 & IE7 */\r\n\t                    -ms-filter: \"progid:DXImageTransform.Microsoft.gradient(GradientType=0,startColorstr=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient1"]));
                    __w.Write(", endColorstr=");
                    __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colorgradient2"]));
                    __w.Write(")\"; /* IE8 */\r\n                    ");
                }
                __w.Write("\r\n                }\r\n            \r\n                #hdtitle \r\n                {\r\n                    color: ");
                __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["colortext"]));
                __w.Write(";\r\n                    text-shadow: ");
                // nameshadow true writes "2px 1px #888888"; false writes nothing, which leaves an
                // empty text-shadow declaration.
                __w.Write(System.Web.HttpUtility.HtmlEncode(bool.Parse(hdheader.Rows[0]["nameshadow"].ToString()) ? "2px 1px #888888" : ""));
                __w.Write(";\r\n                    font-family: ");
                __w.Write(System.Web.HttpUtility.HtmlEncode(hdheader.Rows[0]["font"]));
                __w.Write("; \r\n                }\r\n            </style>\r\n        ");
            }
            // jquery-dateformat ($.format.date), with which Client.master.js writes the refreshed lists' dates, as the main master links it
            __w.Write("\r\n    <script src=\"" + GARTATRO.General.PathPrefix() + "js/jquery.dateFormat.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
            __w.Write(GARTATRO.General.PathPrefix());
            // The script is produced by an .aspx page, so these query values reach the server code
            // that builds it; a change in any of them, such as Application["LanguageUpdate"], also
            // gives a different URL.
            __w.Write("js/Client.master.js.aspx?customheader=");
            __w.Write(bool.Parse(hdheader.Rows[0]["customheader"].ToString()) ? "1" : "0");
            __w.Write("&agent=");
            __w.Write(GARTATRO.User.Current().IsAgent() ? "1" : "0");
            __w.Write("&uid=");
            __w.Write(GARTATRO.User.Current().UserID);
            __w.Write("&dt");
            __w.Write(System.Web.HttpUtility.UrlEncode(GARTATRO.User.Current().DateTimeFormat));
            __w.Write("&lang=");
            // Casting Lang to int writes the enum's number, not its name.
            __w.Write((int)GARTATRO.User.Current().Lang);
            __w.Write("&langupdate=");
            // Application["LanguageUpdate"] must be set, or ToString throws a
            // NullReferenceException and rendering stops.
            __w.Write(this.Application["LanguageUpdate"].ToString());
            __w.Write("&webversion=");
            __w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.GetWebversion(false)));
            __w.Write("\" type=\"text/javascript\"></script>\r\n    <script type=\"text/javascript\">\r\n        $(document).ready(function() {\r\n            ");
            // The banner script is written only while the session has no "bannershown" entry and
            // the application's "banner" value is not empty; that value must exist, since ToString
            // is called on it. In the browser the file under customdata/ is fetched and shown in
            // CustomConfirmdialog: accepting posts action=bannershown, declining goes to
            // login.aspx?lo=1.
            if (this.Session["bannershown"] == null && this.Application["banner"].ToString() != "") {
                __w.Write("\r\n                $.get(\'");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("customdata/");
                __w.Write(this.Application["banner"].ToString());
                __w.Write("\', function(data) {\r\n                    CustomConfirmdialog(data, function(conf) {\r\n                        if (conf) {\r\n                            $.post(\'");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("helpdesk/HelpdeskActions2.aspx?action=bannershown\');\r\n                        } else window.location = \'");
                __w.Write(GARTATRO.General.PathPrefix());
                __w.Write("login.aspx?lo=1\';\r\n                    }, ");
                // The dialog's last argument is 3 for users with CustomAuth and 2 for everyone
                // else.
                __w.Write(GARTATRO.User.Current().CustomAuth ? "3" : "2");
                __w.Write(");\r\n                });\r\n            ");
            }
            __w.Write("\r\n        });\r\n\r\n        ");
            // The site-wide shortcuts flag comes first; && binds tighter than ||, so the test
            // reads as non-agent, or agent whose Session["agentconfig"] first row enables
            // shortcuts. Only agents read agentconfig, so only they need that session entry.
            if (bool.Parse(hdSettings.Rows[0]["shortcuts"].ToString())) {
                if (!GARTATRO.User.Current().IsAgent() || GARTATRO.User.Current().IsAgent() && bool.Parse(((DataTable)this.Session["agentconfig"]).Rows[0]["shortcuts"].ToString())) {
                    // the shortcuts fire on Alt and their key, as the main master's (Alt's own keydown arms no pause)
                    __w.Write("\r\n        var shorcutignore = false;\r\n        $(document).bind('keydown', function (e) {\r\n            if (!shorcutignore && e.altKey && e.which != 18 && !$(e.target).is('input, textarea, select')) {\r\n                shorcutignore = true;");
                    // Each shortcut writes one if block that compares e.which with sh.Code as a
                    // quoted string; JavaScript's == converts the types, so key code 75 matches
                    // '75'. If two shortcuts share a code, both blocks run.
                    foreach (GARTATRO.Models.HDShortcut sh in hdshortcuts.Values) {
                        __w.Write("\r\n                        if (e.which == \'");
                        __w.Write(sh.Code);
                        __w.Write("\') {\r\n                            ");
                        // IDs 1 to 11 are handled; any other ID, and cases 3 and 4 when their
                        // checks fail, leave an empty if body, so the key does nothing.
                        switch (sh.ShortcutID) {
                            case 1:
                                __w.Write("window.location = \'");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/Default.aspx\';");
                                break;
                            case 2:
                                __w.Write("window.location = \'");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/Tickets.aspx?fid=");
                                // GetPrevTabs()[0] is read once at render time, so the link holds
                                // the tab ID as it was when the page loaded; the result must have
                                // at least one element.
                                __w.Write(GARTATRO.WS.HelpdeskActions2.GetPrevTabs()[0]);
                                __w.Write("\';");
                                break;
                            case 3:
                                if (GARTATRO.User.Current().IsAgent()) {
                                    __w.Write("\r\n                                                    window.location = \'");
                                    __w.Write(GARTATRO.General.PathPrefix());
                                    __w.Write("Calendar/Default.aspx\';\r\n                                                ");
                                }
                                break;
                            case 4:
                                // Case 4 needs the knowledge base turned on and then either no
                                // agent-only limit or an agent user.
                                if (bool.Parse(hdSettings.Rows[0]["kbenabled"].ToString()))
                                {
                                    if (!bool.Parse(hdSettings.Rows[0]["kbagentonly"].ToString()) || GARTATRO.User.Current().IsAgent())
                                    {
                                        __w.Write("\r\n                                                    window.location = \'");
                                        __w.Write(GARTATRO.General.PathPrefix());
                                        __w.Write("Knowledgebase/Default.aspx\';\r\n                                                ");
                                    }
                                }
                                break;
                            case 5:
                                __w.Write("window.location = \'");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/NewTicket.aspx?tid=");
                                // SessionObjects must be a Dictionary<string, object> that holds
                                // "newticket" as a boxed int; a missing key throws
                                // KeyNotFoundException and another boxed type throws
                                // InvalidCastException.
                                __w.Write((int)((Dictionary<string, object>)GARTATRO.User.Current().SessionObjects)["newticket"]);
                                __w.Write("\';");
                                break;
                            case 6:
                                __w.Write("StandardDialog(\'");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("GlobalActions.aspx?action=shortcutinfo\', \'");
                                __w.Write(GARTATRO.Tr.Do("Helpdesk shortcuts info", GARTATRO.Tr.TranslationEncoding.Javascript));
                                __w.Write("\');");
                                break;
                            case 7:
                                // Cases 7 and 8 write different script by permission: for
                                // EditConfiguration users the script steps to the selected tab's
                                // parent before its previous or next sibling, and for others it
                                // compares siblings directly. Either way it navigates only when
                                // that neighbour is a not-selected tab.
                                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) {
                                    __w.Write("if($(\'.selectedtab\').parent().prev().find(\'.notselectedtab\').length > 0) { window.location = $(\'.selectedtab\').parent().prev().find(\'a:first-child\').attr(\'href\'); } ");
                                } else {
                                    __w.Write("if($(\'.selectedtab\').prev().hasClass(\'notselectedtab\')) { window.location = $(\'.selectedtab\').prev().find(\'a:first-child\').attr(\'href\'); } ");
                                }
                                break;
                            case 8:
                                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration)) {
                                    __w.Write("if($(\'.selectedtab\').parent().next().find(\'.notselectedtab\').length > 0) { window.location = $(\'.selectedtab\').parent().next().find(\'a:first-child\').attr(\'href\'); } ");
                                } else {
                                    __w.Write("if($(\'.selectedtab\').next().hasClass(\'notselectedtab\')) { window.location = $(\'.selectedtab\').next().find(\'a:first-child\').attr(\'href\'); } ");
                                }
                                break;
                            case 9:
                                // Cases 9 and 10 click elements by ID; on pages without them the
                                // jQuery set is empty and trigger does nothing.
                                __w.Write("$(\'#closeticket2\').trigger(\'click\');");
                                break;
                            case 10:
                                __w.Write("$(\'#editticketdetails\').trigger(\'click\');");
                                break;
                            case 11:
                                __w.Write("\r\n                                                StandardDialog(\'");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
                                __w.Write(GARTATRO.Tr.Do("Go to ticket nr", GARTATRO.Tr.TranslationEncoding.Javascript));
                                // The reply is parsed as JSON: with no Error, Emsg is taken as the
                                // ticket number and added to Ticket.aspx?tid=; otherwise Emsg is
                                // shown in an error alert.
                                __w.Write("\', function (data) {\r\n                                                    var dat = JSON.parse(data);\r\n                                                    if (!dat.Error) {\r\n                                                        window.location = \'");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/Ticket.aspx?tid=' + dat.Emsg;\r\n                                                    }\r\n                                                    else CustomAlert(dat.Emsg, '', 'error');\r\n                                                });");
                                break;
                        }
                        __w.Write("\r\n                        }\r\n                    ");
                    }
                    // The flag is set on any Alt combination, matched or not, and cleared one
                    // second later, so a second combination within 1000 ms is ignored.
                    __w.Write("\r\n                }\r\n                setTimeout(function() { shorcutignore = false; }, 1000);\r\n            });\r\n        ");
                }
            }
            // notificationsInit is always defined; for non-agents, and for agents when no
            // notifications or tab counts exist, its body stays empty.
            __w.Write("\r\n\r\n\r\n        function notificationsInit() {");
            if (GARTATRO.User.Current().IsAgent() && hdcache.Notifications.Count > 0)
            {
                __w.Write("\r\n                var text;\r\n                ");
                // done collects ticket IDs whose notification came from the current user; later
                // notifications for those tickets are skipped, while ones already written stay.
                // numnotis rises only for written rows, so at most 200 rows are written. For
                // example, if ticket 42's third notification is the user's own, its fourth and
                // later are skipped.
                List<int> done = new List<int>();
                string gotodatelast = "";
                int numnotis = 1;
                // Notifications is enumerated under hdcache.Notification_lock; any code that
                // changes it must take the same lock for the enumeration to stay valid.
                lock (hdcache.Notification_lock) {
                    foreach (GARTATRO.Models.Notification noti in hdcache.Notifications.Values) {
                        if (numnotis <= 200 && !done.Contains(noti.TicketID)) {
                            if (noti.UserID == GARTATRO.User.Current().UserID) {
                                done.Add(noti.TicketID);
                            } else {
                                __w.Write("\r\n                        var noti = JSON.parse(\"");
                                // The notification is serialised with Json.NET and then
                                // JavaScript-string-encoded so it fits inside the double-quoted
                                // literal; JSON.parse rebuilds the object whose fields
                                // makeTicketHistoryItem reads.
                                __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(Newtonsoft.Json.JsonConvert.SerializeObject(noti)));
                                __w.Write("\");\r\n                        var tr = $(\'<tr class=\"popup\" rel=\"hdi||");
                                __w.Write(noti.TicketID);
                                __w.Write("\" data-tid=\"");
                                __w.Write(noti.TicketID);
                                __w.Write("\"><td valign=\"top\"><img alt=\"\" src=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("images/bell\' + (\'");
                                __w.Write(noti.TicketID);
                                __w.Write("\' == \'1\' ? \'\' : \'_grey\') + \'.png\" align=\"top\" style=\"margin: 1px 7px 7px; visibility: hidden;\"\\/><br\\/><img title=\"clear\" alt=\"\" src=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("images/tick.png\" class=\"notificationcheck btn\" align=\"top\" style=\"margin: 1px 7px 7px;\"\\/><\\/td><\\/tr>\');\r\n                text = \'<td width=\"100%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                                __w.Write(GARTATRO.General.PathPrefix());
                                __w.Write("helpdesk/Ticket.aspx?tid=");
                                __w.Write(noti.TicketID);
                                __w.Write("\"><div><b class=\"notificationtitle\"\">#");
                                __w.Write(noti.TicketID);
                                __w.Write(": ");
                                // Subject and Name are HTML-encoded first and then
                                // JavaScript-string-encoded, because they go into a single-quoted
                                // script string that the browser later inserts as HTML.
                                __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.HtmlEncode(noti.Subject)));
                                __w.Write("<\\/b><\\/div><div>\';\r\n                        text += makeTicketHistoryItem(noti.TypeID, noti.Action, noti.ActionName, noti.Type, noti.IconColor, \'\', \'\', noti.RuleName);\r\n                        text += \'<\\/div><div class=\"notificationhistoryid\">");
                                __w.Write(noti.HistoryID);
                                __w.Write("<\\/div>\';            \r\n                        tr.append(text + \'<div>\' + ((");
                                __w.Write(noti.TypeID);
                                // TypeID is compared with historyType.DispatcherRuleApplied in the
                                // browser; for that type the "by <name>" part is left out.
                                __w.Write(" == historyType.DispatcherRuleApplied ? \'\' : \' \' + htmlEncode(\'");
                                __w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Javascript));
                                __w.Write("\') + \' <b>");
                                __w.Write(System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.HtmlEncode(noti.Name)));
                                __w.Write("<\\/b>\') + \'<\\/div><div style=\"font-size: 11px;\">@");
                                // gotodatelast is "" here, so each row's date is noti.Date in the
                                // user's DateTimeFormat under the invariant culture.
                                __w.Write(gotodatelast == "" ? noti.Date.ToString(GARTATRO.User.Current().DateTimeFormat, System.Globalization.CultureInfo.InvariantCulture) : gotodatelast);
                                __w.Write("<\\/div><\\/a><\\/td>\') + \'<\\/div>\');\r\n                        $(\'#notificationsdiv table tbody\').append(tr);\r\n                ");
                                numnotis += 1;
                            }
                        }
                    }
                }
            }
            if (GARTATRO.User.Current().IsAgent()) {
                // For each tab key the script changes #filtertab<key> only when the tab exists and
                // is not selected. The first time, it appends " (n)"; later, it reads the shown
                // count, removes the old change span and appends the difference with its sign. For
                // example, a shown (5) and a new value of 8 give " +3", 2 gives " -3", and 5 adds
                // nothing.
                lock (GARTATRO.User.Current().Cache.TabTicketCount_lock) {
                    foreach (KeyValuePair<string, int> kvp in hdcache.TabTicketCount) {
                        __w.Write("\r\n                    if($(\'#filtertab");
                        __w.Write(kvp.Key);
                        __w.Write("\').length > 0) if(!$(\'#filtertab");
                        __w.Write(kvp.Key);
                        __w.Write("\').parent().hasClass(\'selectedtab\')) {\r\n                        if ($(\'#filtertab");
                        __w.Write(kvp.Key);
                        __w.Write(" .otherfilteramount\').length === 0) {\r\n                            if(!$(\'#filtertab");
                        __w.Write(kvp.Key);
                        __w.Write("\').parent().hasClass(\'selectedtab\')) $(\'#filtertab");
                        __w.Write(kvp.Key);
                        __w.Write("\').append(\'<span class=\"otherfilteramount\"> (");
                        __w.Write(kvp.Value);
                        __w.Write(")</span>\');\r\n                        }\r\n                        else {\r\n                            var total = parseInt($(\'#filtertab");
                        __w.Write(kvp.Key);
                        __w.Write(" .otherfilteramount\').html().replace(\'(\', \'\').replace(\')\', \'\'));\r\n                            $(\'#filtertab");
                        __w.Write(kvp.Key);
                        __w.Write(" .otherfilteramountchange\').remove();\r\n                            var addage = parseInt(\'");
                        __w.Write(kvp.Value);
                        __w.Write("\') - total;\r\n                            if (addage != 0) $(\'#filtertab");
                        __w.Write(kvp.Key);
                        __w.Write("\').append(\'<span class=\"otherfilteramountchange\"> \' + (addage > 0 ? \'+\' : \'\') + addage + \'</span>\');\r\n                        }\r\n                    }\r\n            ");
                    }
                }
            }
            // Closes notificationsInit and the script block that holds the shortcut and banner
            // code.
            __w.Write("\r\n    }\r\n    </script>\r\n    ");
        }
    }
}
