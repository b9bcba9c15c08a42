/*
 * Writes an HTML fragment for setting a custom SLA on a helpdesk ticket. When the request carries
 * one=1, it loads the ticket named by the id request value and shows its current SLA deadline: the
 * name, an icon, and the remaining or overdue time in days, hours and minutes, coloured red when
 * overdue or close to due. It then always writes the custom SLA form: a name box, a calendar or
 * business hours choice, day/hour/minute selects for initial response and resolve times, and a
 * "use now as start date" checkbox. Only the first part depends on the query, and both of its
 * `one` checks must stay in step.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.SessionState;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using System.Xml.Serialization;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        /// <summary>
        /// Writes the whole fragment straight to __w, so the order of the Write calls is the order
        /// of the markup. Visible labels pass through GARTATRO.Tr.Do before they are written.
        /// </summary>
        private void __Rendercustomslafrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            
            #line 155665 "~/helpdesk/HelpdeskActions.aspx"
            
            
            #line default
            #line hidden
            
            #line 155675 "~/helpdesk/HelpdeskActions.aspx"


#line default
#line hidden
__w.Write("\r\n");

#line 155677 "~/helpdesk/HelpdeskActions.aspx"
 
	// Starts as an empty table so the variable is always assigned. It is only read inside the
	// later block guarded by the same `one` test, where the query has filled it.
	DataTable dsslamanual = new DataTable();
	// The ticket query runs only when `one` is exactly "1"; Request[] looks in the query string,
	// form, cookies and server variables. The ticket id goes in as parameter @p1, not spliced into
	// the SQL. slatime is the initial deadline minus now when resolvecalc is 0, otherwise the
	// resolve deadline minus now. In SQL Server a datetime difference comes back as a datetime
	// counted from 1900-01-01, and slatype carries resolvecalc so the page can tell which deadline
	// was used.
	if( Request["one"] != null && Request["one"] == "1" )
	dsslamanual = GARTATRO.DB.ExecuteDataset(@"SELECT  htblticket.ticketid, htblticket.ticketstateid, htblticket.sourceid, htblticket.priority, htblticket.fromuserid, htblticket.tickettypeid, htblticket.date, 
                                                        htblticket.agentid, htblusers.department, htblusers.company, GETDATE() AS datenow, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() 
                                                        ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype, htblticket.slaname
                                                        FROM htblticket LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid
                                                        WHERE (htblticket.ticketid = @p1)",GARTATRO.DB.NewDBParameter("@p1", Request["id"]));


#line default
#line hidden
__w.Write("\r\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">" +
"\r\n    ");

#line 155735 "~/helpdesk/HelpdeskActions.aspx"

    // Same test as the query above, so dsslamanual holds the ticket's row only inside this block.
    // The code reads Rows[0] and expects the id to match a ticket.
    if( Request["one"] != null && Request["one"] == "1" )
    {

#line default
#line hidden
__w.Write("\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label>\r\n                ");

#line 155753 "~/helpdesk/HelpdeskActions.aspx"
                 __w.Write(GARTATRO.Tr.Do("Current SLA"));

#line default
#line hidden
__w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            ");

#line 155758 "~/helpdesk/HelpdeskActions.aspx"
 // A NULL slatime (no deadline set) arrives as DBNull, whose ToString() is empty, so that case
 // skips to the "None" branch.
 if( dsslamanual.Rows[0]["slatime"].ToString() != "" )
            {
                // Subtracting the 1900-01-01 base turns SQL's datetime difference into a real
                // TimeSpan. For example, a deadline 2 h 15 m away gives 1900-01-01 02:15, so tt =
                // 2:15. One hour overdue gives 1899-12-31 23:00, so tt = -1:00.
                TimeSpan tt = (DateTime)dsslamanual.Rows[0]["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
                // k is -1 for overdue (negative) spans and 1 otherwise. TimeSpan's Days, Hours and
                // Minutes all carry the span's sign, so multiplying by k turns each of them into a
                // non-negative amount.
                int k = tt.Ticks < 0L ? -1 : 1;
                // && binds tighter than ||, so this reads (under one day, under one hour, and at
                // most 30 minutes) or overdue. For example, tt = 0:30 gives 30 < 31, which is red.
                // 0:31 is black. 1:05 has one hour, so it is black. -0:10 has k = -1, so it is
                // red.
                var c = (tt.Days * k) == 0 && (tt.Hours * k) == 0 && (tt.Minutes * k) < 31 || (k == -1) ? "#ff0000" : "#000000";

#line default
#line hidden
__w.Write("\r\n            <span title=\" ");

#line 155764 "~/helpdesk/HelpdeskActions.aspx"
                          // The tooltip follows the same slatype as the SQL CASE: false
                          // (resolvecalc 0) means the initial response deadline, true means the
                          // resolve deadline.
                          __w.Write(!Convert.ToBoolean(dsslamanual.Rows[0]["slatype"].ToString()) ? GARTATRO.Tr.Do("Initial response time") : GARTATRO.Tr.Do("Resolve time"));

#line default
#line hidden
__w.Write("\"\r\n                style=\"color: ");

#line 155766 "~/helpdesk/HelpdeskActions.aspx"
                        // c is written into the span's inline style, so red or black shows through
                        // the colour attribute only.
                        __w.Write(c);

#line default
#line hidden
__w.Write(";\">\r\n                ");

#line 155767 "~/helpdesk/HelpdeskActions.aspx"
           // slaname is stored ticket text placed into markup, so it is HTML-encoded before
           // writing.
           __w.Write(HttpUtility.HtmlEncode(dsslamanual.Rows[0]["slaname"]));

#line default
#line hidden
__w.Write(":&nbsp;<img style=\"margin-right: 5px;\" align=\"absbottom\"\r\n                    alt=\"\" src=\"");

#line 155769 "~/helpdesk/HelpdeskActions.aspx"
             // The icon path is built from GARTATRO.General.PathPrefix(), then "images/", then a
             // file name chosen by slatype, then ".png".
             __w.Write(GARTATRO.General.PathPrefix());

#line default
#line hidden
__w.Write("images/");

#line 155769 "~/helpdesk/HelpdeskActions.aspx"
                                                          // Green clock for the initial response deadline,
                                                          // alarm clock for the resolve deadline, using the
                                                          // same test as the tooltip.
                                                          __w.Write(!Convert.ToBoolean(dsslamanual.Rows[0]["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain");

#line default
#line hidden
__w.Write(".png\" /><b\r\n                        style=\"margin-right: 2px;\">");

#line 155770 "~/helpdesk/HelpdeskActions.aspx"
                                               // Overdue spans get a leading "- " and magnitudes
                                               // from the k products; seconds are dropped. For
                                               // example, tt = -(1 d 2 h 5 m) gives Days -1, Hours
                                               // -2, Minutes -5, times k = -1, which prints "- 1d
                                               // 2h 5m". A span of 3:40:59 prints "0d 3h 40m".
                                               __w.Write((k < 0 ? "- " : "") + Math.Abs(tt.Days * k) + "d " + Math.Abs(tt.Hours * k) + "h " + Math.Abs(tt.Minutes * k) + "m");

#line default
#line hidden
__w.Write("</b></span>\r\n            ");

#line 155771 "~/helpdesk/HelpdeskActions.aspx"
            }
            else
            {

#line default
#line hidden
__w.Write("\r\n            ");

#line 155774 "~/helpdesk/HelpdeskActions.aspx"
         // Shown when the ticket has no deadline for the active SLA type.
         __w.Write(GARTATRO.Tr.Do("None"));

#line default
#line hidden
__w.Write("\r\n            ");

#line 155774 "~/helpdesk/HelpdeskActions.aspx"
                          } 

#line default
#line hidden
__w.Write("\r\n        </td>\r\n    </tr>\r\n    ");

#line 155778 "~/helpdesk/HelpdeskActions.aspx"
   
    } 

#line default
#line hidden
// Everything from here on is written on every request, whether or not the current-SLA row above
// was shown.
__w.Write("\r\n    <tr>\r\n        <td valign=\"top\">\r\n            <label>\r\n                ");

#line 155790 "~/helpdesk/HelpdeskActions.aspx"
                 __w.Write(GARTATRO.Tr.Do("Custom SLA"));

#line default
#line hidden
__w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <table>\r\n                <tr>\r\n                    <td>\r\n                        ");

#line 155801 "~/helpdesk/HelpdeskActions.aspx"
                     __w.Write(GARTATRO.Tr.Do("Name"));

#line default
#line hidden
__w.Write(":\r\n                    </td>\r\n                    <td>\r\n                        <input type=\"text\" id=\"slaname\" name=\"slaname\" value=\"");

#line 155807 "~/helpdesk/HelpdeskActions.aspx"
                                                                                          // The name field is prefilled with the translated
                                                                                          // "Custom SLA" label, so a submit without edits
                                                                                          // posts that text as slaname.
                                                                                          __w.Write(GARTATRO.Tr.Do("Custom SLA"));

#line default
#line hidden
__w.Write("\"\r\n                            class=\"stylish\" style=\"width: 198px;\" />\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>\r\n                        ");

#line 155819 "~/helpdesk/HelpdeskActions.aspx"
                     __w.Write(GARTATRO.Strings.UCaseFirst(GARTATRO.Tr.Do("Hours")));

#line default
#line hidden
// The hours select posts 0 for calendar hours and 1 for business hours. No option is marked
// selected, so the browser starts on 0.
__w.Write(":\r\n                    </td>\r\n                    <td>\r\n                        <select id=\"hours\" name=\"hours\" class=\"selectp\">\r\n                            <option value=\"0\">Calendar hours</option>\r\n                            <option value=\"1\">Business hours</option>\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>\r\n                        ");

#line 155819 "~/helpdesk/HelpdeskActions.aspx"
                     __w.Write(GARTATRO.Tr.Do("Initial response time"));

#line default
#line hidden
// Fields ending in 1 (sladay1, slahour1, slaminute1) hold the initial response time, and those
// ending in 2 hold the resolve time. Those names are the keys the posted form carries.
__w.Write(":\r\n                    </td>\r\n                    <td>\r\n                        <div class=\"slashuve\">\r\n                            <select id=\"sladay1\" name=\"sladay1\" class=\"selectp\" data-width=\"65px\">\r\n" +
"                                ");

#line 155825 "~/helpdesk/HelpdeskActions.aspx"
                                 // Day options run from 0 to 30.
                                 for( var i = 0; i < 31; i++ ) { 

#line default
#line hidden
__w.Write("\r\n                                <option value=\"");

#line 155826 "~/helpdesk/HelpdeskActions.aspx"
                                 __w.Write(i);

#line default
#line hidden
__w.Write("\" ");

#line 155826 "~/helpdesk/HelpdeskActions.aspx"
                                        // Only day 1 is preselected, so each time starts at 1 day
                                        // 0 hours 0 minutes unless changed.
                                        if( i == 1 ) { 

#line default
#line hidden
__w.Write("selected=\"selected\" ");

#line 155826 "~/helpdesk/HelpdeskActions.aspx"
                                                                                   } 

#line default
#line hidden
__w.Write(">\r\n                                    ");

#line 155827 "~/helpdesk/HelpdeskActions.aspx"
                               __w.Write(i);

#line default
#line hidden
__w.Write("</option>\r\n                                ");

#line 155828 "~/helpdesk/HelpdeskActions.aspx"
                                } 

#line default
#line hidden
__w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");

#line 155831 "~/helpdesk/HelpdeskActions.aspx"
                            __w.Write(GARTATRO.Tr.Do("days"));

#line default
#line hidden
__w.Write("\r\n                            </span>\r\n                            <select id=\"slahour1\" name=\"slahour1\" class=\"selectp\" data-width=\"65px\">\r\n" +
"                                ");

#line 155836 "~/helpdesk/HelpdeskActions.aspx"
                                 // Hour options run from 0 to 23 with none preselected, so the
                                 // browser shows 0.
                                 for( var i = 0; i < 24; i++ ) { 

#line default
#line hidden
__w.Write("\r\n                                <option value=\"");

#line 155837 "~/helpdesk/HelpdeskActions.aspx"
                                 __w.Write(i);

#line default
#line hidden
__w.Write("\">\r\n                                    ");

#line 155838 "~/helpdesk/HelpdeskActions.aspx"
                               __w.Write(i);

#line default
#line hidden
__w.Write("</option>\r\n                                ");

#line 155839 "~/helpdesk/HelpdeskActions.aspx"
                                } 

#line default
#line hidden
__w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");

#line 155842 "~/helpdesk/HelpdeskActions.aspx"
                            __w.Write(GARTATRO.Tr.Do("hours"));

#line default
#line hidden
__w.Write("\r\n                            </span>\r\n                            <select id=\"slaminute1\" name=\"slaminute1\" class=\"selectp\" data-width=\"65px\">\r\n" +
"                                ");

#line 155847 "~/helpdesk/HelpdeskActions.aspx"
                                 // Minute options run from 0 to 59, again defaulting to the first,
                                 // 0.
                                 for( var i = 0; i < 60; i++ ) { 

#line default
#line hidden
__w.Write("\r\n                                <option value=\"");

#line 155848 "~/helpdesk/HelpdeskActions.aspx"
                                 __w.Write(i);

#line default
#line hidden
__w.Write("\">\r\n                                    ");

#line 155849 "~/helpdesk/HelpdeskActions.aspx"
                               __w.Write(i);

#line default
#line hidden
__w.Write("</option>\r\n                                ");

#line 155850 "~/helpdesk/HelpdeskActions.aspx"
                                } 

#line default
#line hidden
__w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");

#line 155853 "~/helpdesk/HelpdeskActions.aspx"
                            __w.Write(GARTATRO.Tr.Do("minutes"));

#line default
#line hidden
__w.Write("</span>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n" +
"                <tr>\r\n                    <td>\r\n                        ");

#line 155859 "~/helpdesk/HelpdeskActions.aspx"
                     __w.Write(GARTATRO.Tr.Do("Resolve time"));

#line default
#line hidden
__w.Write(":\r\n                    </td>\r\n                    <td>\r\n                        <div class=\"slashuve\">\r\n                            <select id=\"sladay2\" name=\"sladay2\" class=\"selectp\" data-width=\"65px\">\r\n" +
"                                ");

#line 155865 "~/helpdesk/HelpdeskActions.aspx"
                                 // The resolve time uses the same ranges and the same 1-day
                                 // default as the initial response time.
                                 for( var i = 0; i < 31; i++ ) { 

#line default
#line hidden
__w.Write("\r\n                                <option value=\"");

#line 155866 "~/helpdesk/HelpdeskActions.aspx"
                                 __w.Write(i);

#line default
#line hidden
__w.Write("\" ");

#line 155866 "~/helpdesk/HelpdeskActions.aspx"
                                        // As for sladay1, only day 1 is preselected.
                                        if( i == 1 ) { 

#line default
#line hidden
__w.Write("selected=\"selected\" ");

#line 155866 "~/helpdesk/HelpdeskActions.aspx"
                                                                                   } 

#line default
#line hidden
__w.Write(">\r\n                                    ");

#line 155867 "~/helpdesk/HelpdeskActions.aspx"
                               __w.Write(i);

#line default
#line hidden
__w.Write("</option>\r\n                                ");

#line 155868 "~/helpdesk/HelpdeskActions.aspx"
                                } 

#line default
#line hidden
__w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");

#line 155871 "~/helpdesk/HelpdeskActions.aspx"
                            __w.Write(GARTATRO.Tr.Do("days"));

#line default
#line hidden
__w.Write("\r\n                            </span>\r\n                            <select id=\"slahour2\" name=\"slahour2\" class=\"selectp\" data-width=\"65px\">\r\n" +
"                                ");

#line 155876 "~/helpdesk/HelpdeskActions.aspx"
                                 // Resolve hours run from 0 to 23, starting at 0.
                                 for( var i = 0; i < 24; i++ ) { 

#line default
#line hidden
__w.Write("\r\n                                <option value=\"");

#line 155877 "~/helpdesk/HelpdeskActions.aspx"
                                 __w.Write(i);

#line default
#line hidden
__w.Write("\">\r\n                                    ");

#line 155878 "~/helpdesk/HelpdeskActions.aspx"
                               __w.Write(i);

#line default
#line hidden
__w.Write("</option>\r\n                                ");

#line 155879 "~/helpdesk/HelpdeskActions.aspx"
                                } 

#line default
#line hidden
__w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");

#line 155882 "~/helpdesk/HelpdeskActions.aspx"
                            __w.Write(GARTATRO.Tr.Do("hours"));

#line default
#line hidden
__w.Write("\r\n                            </span>\r\n                            <select id=\"slaminute2\" name=\"slaminute2\" class=\"selectp\" data-width=\"65px\">\r\n" +
"                                ");

#line 155887 "~/helpdesk/HelpdeskActions.aspx"
                                 // Resolve minutes run from 0 to 59, starting at 0.
                                 for( var i = 0; i < 60; i++ ) { 

#line default
#line hidden
__w.Write("\r\n                                <option value=\"");

#line 155888 "~/helpdesk/HelpdeskActions.aspx"
                                 __w.Write(i);

#line default
#line hidden
__w.Write("\">\r\n                                    ");

#line 155889 "~/helpdesk/HelpdeskActions.aspx"
                               __w.Write(i);

#line default
#line hidden
__w.Write("</option>\r\n                                ");

#line 155890 "~/helpdesk/HelpdeskActions.aspx"
                                } 

#line default
#line hidden
__w.Write("\r\n                            </select>\r\n                            <span style=\"padding-top: 4px; margin-left: 2px; margin-right: 5px;\">\r\n                                ");

#line 155893 "~/helpdesk/HelpdeskActions.aspx"
                            __w.Write(GARTATRO.Tr.Do("minutes"));

#line default
#line hidden
__w.Write("</span>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n" +
"                <tr>\r\n                    <td>\r\n                        <label style=\"font-weight: normal;\" for=\"nowdate\">\r\n                            ");

#line 155903 "~/helpdesk/HelpdeskActions.aspx"
                       // The label's for attribute points at the nowdate checkbox, so clicking the
                       // text toggles it.
                       __w.Write(GARTATRO.Tr.Do("Use now as start date"));

#line default
#line hidden
// An unchecked checkbox is not posted at all, so nowdate is present in the form only when checked.
// The markup then closes the inner table, the Custom SLA row and the outer table.
__w.Write("</label>\r\n                    </td>\r\n                    <td>\r\n                        <input type=\"checkbox\" id=\"nowdate\" name=\"nowdate\" />\r\n                    </td>\r\n                </tr>\r\n            </table>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");

#line 155928 "~/helpdesk/HelpdeskActions.aspx"
 
}
        
#line default
#line hidden
    }
}
