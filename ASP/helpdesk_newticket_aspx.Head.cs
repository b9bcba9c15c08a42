/*
 * Writes the head content of the new-ticket page: the title, favicon, script and stylesheet links,
 * a style block and one long inline script, all to a single HtmlTextWriter in output order. The
 * style offsets depend on the user's asset-management role, the first row of the Application
 * "hdlook" table and the rendercustomheader field. Before the script text, the master page's
 * filteredtickettypes are replaced with encoded clones, serialized to JSON for the client, and
 * turned into four per-type lookup tables that the #ttype change handler reads. The rest of the
 * script wires jQuery handlers that save through HelpdeskActions.aspx and pick clients, assets,
 * subscribers, CC users, agents and templates, with values from User.Current() written straight
 * into the text. Six sections are wrapped in try blocks that log to a file under tags "Error 1" to
 * "Error 6" and rethrow.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using GARTATRO;
using GARTATRO.Models;
using GARTATRO.Enums;
using System.Collections.Generic;
using Newtonsoft.Json;
using GARTATRO.Controllers;
using System.Web.UI;

// ReSharper disable PossibleNullReferenceException
// ReSharper disable SpecifyStringComparison

namespace ASP
{
public partial class helpdesk_newticket_aspx : global::helpdesk_NewTicket, System.Web.IHttpHandler
{
    /// <summary>
    /// Output order is the order of the Write calls, so static markup and computed values alternate
    /// and moving a call moves its text in the page. Most writes sit between a BeginRenderTracing
    /// and an EndRenderTracing call that take the writer, the page path and further arguments.
    /// Inside branches the End of one piece and the Begin of the next sit inside the branch, so
    /// every path through the method keeps the Begin and End calls paired.
    /// </summary>
    private void __RenderContent1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {

        // Set inside the second try block and written as the body of the JSON.parse string
        // literal; it holds the serialized ticket types already escaped for a JavaScript
        // double-quoted string.
        string jsonDefinitions;
        // Built fresh on every render with the same keys as the master's dictionary, and then
        // assigned back over the master's filteredtickettypes.
        Dictionary<int, TicketType> tts;
        // Holds the clone of one ticket type for the length of one loop pass, before it goes
        // through EncodeTicketType.
        TicketType tmp;

        // Opens the first tracing pair; each pair here wraps exactly one Write, and a newly added
        // Write needs its own pair placed the same way to keep Begin and End balanced.
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 734, 13, true });
        __w.Write("\r\n    <title>");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 747, 26, false });
        // Tr.Do is called here without a TranslationEncoding argument, since the text goes into
        // the title element and not into a script string; the calls that place text inside
        // JavaScript quotes pass TranslationEncoding.Javascript.
        __w.Write(Tr.Do("New ticket"));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 773, 46, true });
        __w.Write("</title>\r\n    <link rel=\"shortcut icon\" href=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 819, 25, false });
        // The literal that follows is appended directly after the prefix, so a prefix of "/app/"
        // yields the favicon URL "/app/images/startnew16.png"; every relative URL on the page is
        // built the same way.
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 844, 67, true });
        __w.Write("images/startnew16.png\" type=\"image/png\" />\r\n    \r\n    <script src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 911, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 936, 74, true });
        __w.Write("js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1010, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1035, 26, true });
        __w.Write("js/jquery.blockUI.js.aspx?");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1061, 29, false });
        // The web version, HTML-encoded, becomes the query string of the script URL; a different
        // version gives a different URL, so a browser does not reuse a copy cached under an
        // earlier version.
        __w.Write(HttpUtility.HtmlEncode(General.GetWebversion()));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1090, 52, true });
        __w.Write("\" type=\"text/javascript\"></script>\r\n    <link href=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1142, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1167, 23, true });
        __w.Write("css/NewTicket.css.aspx?");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1190, 29, false });
        // The stylesheet URL takes the same version query string as the blockUI script above.
        __w.Write(HttpUtility.HtmlEncode(General.GetWebversion()));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1219, 95, true });
        // Opens the inline style block; the margin-top value of #hdcontent is written by the
        // branch inside the try block below, and the closing brace of that rule comes after it.
        __w.Write("\" type=\"text/css\" rel=\"stylesheet\"/>\r\n<style type=\"text/css\">\r\n    #hdcontent \r\n    {\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1314, 199, false });
            // Only the #hdcontent branch is guarded: a failure reading the current user or the
            // hdlook table is logged with tag "Error 1" and then rethrown, so the page still fails
            // and the later tests of the same values are never reached.
            try
            {
                // Application["hdlook"] is cast to a DataTable and its first row's customheader
                // column is read through Utils.FixDbNull<bool>; the table needs at least one row,
                // or Rows[0] throws. The margin is 70px only when the user lacks
                // AccessAssetManagement and customheader is false.
                if (!GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement)
                    && !Utils.FixDbNull<bool>(((DataTable)Application["hdlook"]).Rows[0]["customheader"]))
                {
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1513, 49, true });
            // Worked case: a user without the asset-management role on a site whose customheader
            // is false gets "margin-top: 70px;"; if either of those holds, the else branch writes
            // 100px.
            __w.Write("\r\n                margin-top: 70px;\r\n            ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1562, 27, false });
                }
                else
                {
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1589, 51, true });
            __w.Write("\r\n                margin-top: 100px; \r\n            ");
            __PageInspector_EndRenderTracing(new object[] { __w });
            __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1640, 143, false });
                }
            }
            catch (Exception exn)
            {
                // The tag "Error 1" names this block in the log; the bare throw keeps the original
                // exception and stack trace for the caller.
                ErrorLogging.LogToFile(exn, "Error 1");
                throw;
            }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1783, 52, true });
        __w.Write("\r\n    }\r\n    \r\n    #fastactionsbar \r\n    {\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 1835, 169, false });
        // This condition is the exact negation of the #hdcontent test, so #fastactionsbar gets
        // "top: 99px;" in the same cases that #hdcontent gets 100px. When it is false nothing is
        // written and the rule carries no top at all.
        if ((GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement)) || Utils.FixDbNull<bool>(((DataTable)Application["hdlook"]).Rows[0]["customheader"])) {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2004, 34, true });
        __w.Write("\r\n            top: 99px;\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2038, 7, false });
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2045, 49, true });
        __w.Write("\r\n    }\r\n    \r\n    #newticktext \r\n    {\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2094, 169, false });
        // Same test as for #fastactionsbar: asset managers and custom-header sites get top 105px,
        // everyone else 73px.
        if ((GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement)) || Utils.FixDbNull<bool>(((DataTable)Application["hdlook"]).Rows[0]["customheader"])) {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2263, 35, true });
        __w.Write("\r\n            top: 105px;\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2298, 23, false });
        } else {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2321, 34, true });
        __w.Write("\r\n            top: 73px;\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2355, 7, false });
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2362, 37, true });
        __w.Write("\r\n    }\r\n    \r\n    .fixed {\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2399, 27, false });
        // The .fixed rule is decided by the rendercustomheader field and not by the role and
        // hdlook test used for the three rules above, so its 101px or 68px can come out of step
        // with those.
        if (rendercustomheader) {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2426, 34, true });
        __w.Write("\r\n            top:101px;\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2460, 10, false });
        } else {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2470, 33, true });
        __w.Write("\r\n            top:68px;\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2503, 5, false });
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2508, 166, true });
        // Closes the style block and opens the script; d caches $(document) for every later
        // handler, and the two counters on window start at zero on each page load.
        __w.Write("\r\n    }\r\n</style>\r\n<script type=\"text/javascript\">\r\n\r\n    var d = $(document);\r\n    window.inlineattachmentteller = 0;\r\n    window.templateattachmentteller = 0;\r\n    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 2674, 563, false });
        // The "Error 2" block covers encoding the ticket types, serializing them and writing the
        // per-type lookup tables, so a failure in any of these is logged before it is rethrown.
        try
        {
            tts = new Dictionary<int, TicketType>();
            // Iterates the master page's dictionary as it stands at this point, before the
            // replacement below.
            foreach (KeyValuePair<int, TicketType> tt in ((helpdesk_helpdesk) Master).filteredtickettypes)
            {
                // Each entry is cloned, passed through TicketTypeController.EncodeTicketType and
                // stored under the same key, so IDs used as keys do not change. When the loop
                // ends, the master's filteredtickettypes is replaced by this new dictionary, so
                // the loop that writes the lookup tables, and anything reading that property later
                // in the request, sees the encoded values.
                tmp = tt.Value.Clone();
                tts[tt.Key] = TicketTypeController.EncodeTicketType(tmp);
            }
            ((helpdesk_helpdesk) Master).filteredtickettypes = tts;

            // The dictionary is serialized with Json.NET and then passed through
            // JavaScriptStringEncode so it can sit inside the double-quoted JSON.parse("...")
            // literal. Worked case: a name a"b serializes as "a\"b" in JSON, and the encoding
            // turns that into \"a\\\"b\"; the browser's string literal decodes it back to the JSON
            // text, which JSON.parse then reads.
            jsonDefinitions =
                    HttpUtility.JavaScriptStringEncode(
                        JsonConvert.SerializeObject(((helpdesk_helpdesk) Master).filteredtickettypes));
        // This End closes a pair opened before the try statement, so the pairs here cross the try
        // boundary, and a throw inside the loop leaves one Begin without its End.
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3237, 52, true });
        __w.Write("\r\n    \r\n    var customFieldCollection = JSON.parse(\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3289, 27, false });
        // Written without further encoding, since jsonDefinitions has already been escaped for a
        // JavaScript string.
        __w.Write(jsonDefinitions);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3316, 222, true });
        // The four objects declared here start empty and are filled by the statements the loop
        // below writes, one property per ticket type ID; the #ttype change handler reads them by
        // the selected value.
        __w.Write("\");    // inladen van alle customfields (ook geneste)\r\n    var typedescriptions = new Object();\r\n    var extraticketoptions = new Object();\r\n    var initialpriority = new Object();\r\n    var addccusers = new Object();\r\n    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3538, 80, false });
            // For each encoded ticket type the loop writes four assignments. Worked case: for type
            // ID 5 it writes typedescriptions[5] = ...; extraticketoptions[5] = ...;
            // initialpriority[5] = 1 or 0; addccusers[5] = 1 or 0.
            foreach (TicketType tType in ((helpdesk_helpdesk) Master).filteredtickettypes.Values)
            {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3618, 28, true });
        __w.Write("\r\n         typedescriptions[");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3646, 30, false });
        // The type ID is HTML-encoded and used as an unquoted property key, so a numeric ID gives
        // a numeric key that matches the string value later read from #ttype.
        __w.Write(HttpUtility.HtmlEncode(tType.TicketTypeID));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3676, 4, true });
        __w.Write("] = ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3680, 36, false });
        // Initialdescription is written with no encoding, so its string form becomes a JavaScript
        // expression. The #ttype handler compares this value with 1 and 3 using ===, so it has to
        // render as a bare number for those comparisons to match.
        __w.Write(tType.Initialdescription);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3716, 31, true });
        __w.Write(";\r\n         extraticketoptions[");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3747, 30, false });
        __w.Write(HttpUtility.HtmlEncode(tType.TicketTypeID));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3777, 4, true });
        __w.Write("] = ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3781, 36, false });
        // Extraticketoptions is also written as-is; the handler compares it with 1, 2 and 3 to
        // decide which option rows, and whether the CC row, are shown.
        __w.Write(tType.Extraticketoptions);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3817, 28, true });
        __w.Write(";\r\n         initialpriority[");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3845, 30, false });
        __w.Write(HttpUtility.HtmlEncode(tType.TicketTypeID));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3875, 4, true });
        __w.Write("] = ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3879, 72, false });
        // Agents always get 1; for other users the type's Initialpriority flag decides. Worked
        // case: a non-agent and a type with Initialpriority false give 0, so the handler hides
        // #setinitialpriority for that type.
        __w.Write(GARTATRO.User.Current().IsAgent() || tType.Initialpriority ? 1 : 0);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3951, 23, true });
        __w.Write(";\r\n         addccusers[");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 3974, 30, false });
        __w.Write(HttpUtility.HtmlEncode(tType.TicketTypeID));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4004, 4, true });
        __w.Write("] = ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4008, 67, false });
        // The same rule as initialpriority: 1 for every agent, otherwise 1 or 0 from the type's
        // Addccusers flag; the handler hides the CC row only when this is 0.
        __w.Write(GARTATRO.User.Current().IsAgent() || tType.Addccusers ? 1 : 0);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4075, 7, true });
        __w.Write(";\r\n    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4082, 115, false });
            }
        }
        catch (Exception exn)
        {
            // Tag "Error 2" covers the serialization and lookup-table block; the exception is
            // rethrown after logging.
            ErrorLogging.LogToFile(exn, "Error 2");
            throw;
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4197, 197, true });
        // Starts the ready handler; the datepicker options get the current user's date format and
        // first day of the week from the server.
        __w.Write("\r\n    window.sendfileteller = 0;\r\n    window.sendfiles = undefined;\r\n    window.fileErrors = '';\r\n\r\n    d.ready(function () {\r\n\r\n        $(\".datepicker\").datetimepicker({\r\n            dateFormat: '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4394, 36, false });
        // JDateFormat is written between single quotes with no encoding, as the jQuery UI date
        // format string.
        __w.Write(GARTATRO.User.Current().JDateFormat);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4430, 61, true });
        __w.Write("',\r\n            timeFormat: \"HH:mm\",\r\n            firstDay: '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4491, 39, false });
        __w.Write(GARTATRO.User.Current().Firstdayofweek);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 4530, 799, true });
        // cleditor is set up on #tdescription before the toolbar is extended below, since the
        // Template button is appended to the toolbar that cleditor creates.
        __w.Write("',\r\n        });\r\n        $('#tdescription').cleditor();\r\n        $('#ttype').val('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 5329, 37, false });
        // Choosing the initial type has to come before the trigger('change') written further on,
        // so both #ttype change handlers run for this type on load.
        __w.Write(InitialTicketType.TicketTypeID);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 5366, 37, true });
        __w.Write("');\r\n        $('#sourceselect').val('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 5403, 43, false });
        // The default source comes from the master page's hdSettings and is written as-is between
        // single quotes.
        __w.Write(((helpdesk_helpdesk) Master).hdSettings["defaultsourceid"]);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 5446, 278, true });
        // Triggering change runs both #ttype handlers: the one that toggles the option rows and
        // the one that loads the custom field rows for the type chosen just above.
        __w.Write("');\r\n        $('#ttype').trigger('change');\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 5724, 48, false });
        // Only agents get the Template link on the editor toolbar; its click is handled by the
        // #inserttemplate handler that opens the template dialog.
        if (GARTATRO.User.Current().IsAgent())
        {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 5772, 191, true });
        __w.Write("\r\n            $('.cleditorToolbar').append('<div class=\"cleditorGroup\"><span id=\"insertemplatespan\"><a style=\"margin-left: 5px; margin-top: 1px;\" href=\"#\" id=\"inserttemplate\">' + htmlEncode('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 5963, 58, false });
        // JavaScript encoding is used because the translation lands inside a single-quoted string
        // that is then passed through the page's htmlEncode before it is inserted.
        __w.Write(Tr.Do("Template", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 6021, 36, true });
        __w.Write("') + '</a></span></div>');\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 6057, 7, false });
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 6064, 89, true });
        // Focus moves to the subject field after a 100 ms delay, once the ready handler has
        // finished.
        __w.Write("\r\n\r\n        setTimeout(function() { $('#tsubject').trigger('focus'); }, 100);\r\n\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 6153, 225, false });
        // bool.Parse accepts only "True" or "False" (ignoring case and surrounding spaces), so any
        // other value in hdSettings["shortcuts"] throws a FormatException and ends the render.
        if (bool.Parse(((helpdesk_helpdesk) Master).hdSettings["shortcuts"].ToString()))
        {
            // Non-agents pass on the first test. For agents, the first row of the Session
            // "agentconfig" table decides, so for an agent with shortcuts on site-wide that table
            // must exist and hold a row.
            if (!GARTATRO.User.Current().IsAgent()
                || (GARTATRO.User.Current().IsAgent() && bool.Parse(((DataTable) Session["agentconfig"]).Rows[0]["shortcuts"].ToString())))
            {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 6378, 305, true });
        __w.Write("");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 6683, 7, false });
            }
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 6690, 996, true });
        // Closes the ready handler and starts fileTooBig, which shows the translated message
        // followed by window.maxfilesize.
        __w.Write("\r\n    });\r\n\r\n    function fileTooBig() {\r\n        CustomAlert('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 7686, 62, false });
        // The two translations here are written without JavaScript encoding into a single-quoted
        // string, unlike the translations that pass TranslationEncoding.Javascript.
        __w.Write(Tr.Do("The file is too big to upload to the webserver"));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 7748, 2, true });
        __w.Write(". ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 7750, 36, false });
        __w.Write(Tr.Do("Maximum file size is"));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 7786, 1631, true });
        // setAssetsConcerning rebuilds the hidden #assetsconcerning field from the listed assets,
        // so assets with IDs 12 and 40 give "12;40". saveNewTicket first clears earlier error
        // icons, then stops if any file names are recorded in window.fileErrors.
        __w.Write(" ' + window.maxfilesize + '.', 'File error', 'error');\r\n    }\r\n\r\n    function setAssetsConcerning() {\r\n        $('#assetsconcerning').val($('#selectedclientassets li').map(function () { return $(this).data('assetid'); }).get().join(';'));\r\n    }\r\n\r\n    function saveNewTicket() {\r\n        $('.fielderror').remove();\r\n        if (window.fileErrors != '') {\r\n            CustomAlert('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 9417, 86, false });
        __w.Write(Tr.Do("These files can no longer be found:", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 9503, 180, true });
        // The error icon's title is a translation passed through $('<div/>').text(...).html(),
        // which HTML-escapes it before it is placed in the attribute.
        __w.Write(" ' + window.fileErrors + '.', 'File error', 'error');\r\n            $('#savenewticket').removeClass('disabled');\r\n        }\r\n        else {\r\n            var errorImg = $(\"<img src='");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 9683, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 9708, 49, true });
        __w.Write("images/everror.png' title='\" + $('<div/>').text('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 9757, 56, false });
        __w.Write(Tr.Do("Required", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 9813, 1154, true });
        // Every .required field in the form whose trimmed value is empty gets its own clone of the
        // icon after it, and ok becomes false, so all missing fields are marked in one pass
        // instead of stopping at the first.
        __w.Write("').html() + \"'/>\");\r\n            var ok = true;\r\n            $('#tsubject').closest('form').find('.required').each(function () {\r\n                if ($.trim($(this).val()) === '') { ok = false; $(this).after(errorImg.clone().addClass('fielderror')); }\r\n            });\r\n            var typeErrorImg = $(\"<img src='");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 10967, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 10992, 49, true });
        __w.Write("images/everror.png' title='\" + $('<div/>').text('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 11041, 56, false });
        __w.Write(Tr.Do("Required", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 11097, 3617, true });
        // After the checks, the lists are flattened into hidden fields: custom field IDs joined by
        // "|", CC user IDs by ",", and subscribers as id|type joined by ",", so subscribers 7
        // (type 2) and 9 (type 3) give "7|2,9|3". The URL prefix is joined into this literal in
        // C#, outside any tracing pair. A response with Error set shows Emsg and re-enables both
        // buttons; otherwise Emsg is used as the new tid in the redirect.
        __w.Write("').html() + \"'/>\");\r\n            if (!$('#ttype').val()) { ok = false; $('#ttype').after(typeErrorImg.addClass('fielderror')); }\r\n            if (!ok) { $('#savenewticket, #savenewticket2').removeClass('disabled'); return; }\r\n            setAssetsConcerning();\r\n            $('#customfields').val($('tr.customfieldrow').map(function () { return $(this).data('fieldid'); }).get().join('|'));\r\n            $('#ccclients').val($('#selectedccclients li').map(function () { return $(this).data('id'); }).get().join(','));\r\n            $('#subscribers').val($('#selectedsubscribers li').map(function () { return $(this).data('id') + '|' + $(this).data('type'); }).get().join(','));\r\n            // the page stands in the main master's form, where the browser drops its own (newticketfrm): its fields are posted from there\r\n            $('#tsubject').closest('form').ajaxSubmit({\r\n                url: '" + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=savenewticket',\r\n                complete: function (xhr) {\r\n                    try {\r\n                        var json = JSON.parse(xhr.responseText);\r\n                        if (json.Error) {\r\n                            CustomAlert(json.Emsg, 'Error', 'error');\r\n                            $('#savenewticket, #savenewticket2').removeClass('disabled');\r\n                        }\r\n                        else {\r\n                            window.location = '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 14714, 26, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 14740, 27, true });
        __w.Write("helpdesk/ticket.aspx?nonew=");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 14767, 21, false });
        // Request["tid"] is HTML-encoded into the nonew parameter; with no tid in the request,
        // HtmlEncode returns null and Write prints nothing, so the redirect reads "nonew=&tid="
        // followed by the value from Emsg.
        __w.Write(HttpUtility.HtmlEncode(Request["tid"]));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 14788, 184, true });
        // When the response is not JSON, an empty body shows the translated generic message and
        // any other body is shown as-is; both paths re-enable the save buttons.
        __w.Write("&tid=' + json.Emsg;\r\n                            }\r\n                        }\r\n                        catch(ex) {\r\n                            if(xhr.responseText == '') CustomAlert('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 14972, 76, false });
        __w.Write(Tr.Do("Unexpected error occurred", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 15048, 1428, true });
        // The disabled class works as a lock: the click handler returns at once while it is set
        // and adds it to both save buttons before saving, and each failure path in saveNewTicket
        // removes it. The script then binds the attachment button and file field, and a click on
        // an asset's x removes its entry and recomputes #assetsconcerning.
        __w.Write("', 'Error', 'error');\r\n                        else CustomAlert(xhr.responseText, 'Error', 'error');\r\n                        $('#savenewticket, #savenewticket2').removeClass('disabled');\r\n                    }\r\n                }\r\n            });\r\n        }\r\n    }\r\n\r\n    d.on('click', '#savenewticket, #savenewticket2', function (e) {\r\n        e.preventDefault();\r\n        if ($(this).hasClass('disabled')) return;\r\n        $('#savenewticket, #savenewticket2').addClass('disabled');\r\n        saveNewTicket();\r\n    });\r\n\r\n    // Add attachment opens the hidden file field (its binding was in the lost DragUpload.js); the files chosen are named beside it\r\n    d.on('click', '#ButtonBrowseOverlap', function (e) {\r\n        e.preventDefault();\r\n        $('#fileupload').click();\r\n    });\r\n    d.on('change', '#fileupload', function () {\r\n        $('#fileuploadnames').remove();\r\n        $(this).after($('<span id=\"fileuploadnames\"/>').text($.map(this.files, function (f) { return f.name; }).join(', ')));\r\n    });\r\n\r\n    d.on('click', '.delclientasset', function (e) {\r\n        e.preventDefault();\r\n        $(this).closest('li').remove();\r\n        setAssetsConcerning();\r\n    });\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 16476, 9, false });

        // The "Error 3" block covers the #selectconcerning handler, whose text depends on the
        // master's usercomputer and the user's role.
        try
        {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 16485, 112, true });
        // The ajaxStop handler is bound with one() before the dialog opens, so pickList runs once,
        // after the dialog's requests have finished, on the #selectagent element inside
        // #addassetnewticketfrm.
        __w.Write("\r\n    d.on('click', '#selectconcerning', function (e) {\r\n        e.preventDefault();\r\n        $(document).one('ajaxStop', function () { pickList($('#addassetnewticketfrm #selectagent'), 1); });\r\n        StandardDialog('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 16597, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 16622, 105, true });
        // The dialog URL takes tid=0 and the client currently in #clientconcerning, read in the
        // browser at click time.
        __w.Write("helpdesk/HelpdeskActions.aspx?action=addassetnewticket&tid=0&cid=' + $('#clientconcerning').val() + '&uc=");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 16727, 49, false });
        // usercomputer is URL-encoded because it becomes the value of the uc query parameter.
        __w.Write(HttpUtility.UrlEncode(((helpdesk_helpdesk) Master).usercomputer));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 16776, 4, true });
        __w.Write("', '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 16780, 57, false });
        __w.Write(Tr.Do("Add asset", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 16837, 415, true });
        // Each returned row is used by position: dat[0] is the asset ID stored in data-assetid,
        // dat[1] the displayed name, dat[2] an image file under images/, and, in the branch for
        // users without the role, dat[3] a prefix shown before the name.
        __w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.AddedRows) {\r\n                for (var i = 0; i < data.AddedRows.length; i++) {\r\n                    var dat = data.AddedRows[i];\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 17252, 94, false });
                    // The role is tested at render time, so only one of the two append statements
                    // reaches the browser: asset managers get a popup link to asset.aspx, other
                    // users get plain text. Both forms carry the .delclientasset x link.
                    if (GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement))
                    {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 17346, 206, true });
        __w.Write("\r\n                        $('#selectedclientassets').append('<li data-assetid=\"' + dat[0] + '\"><table class=\"clientassetitem\"><tr><td><a class=\"delclientasset\" href=\"#\">x</a></td><td><span><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 17552, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 17577, 100, true });
        __w.Write("images/' + dat[2] + '\" width=\"10\" height=\"10\"/></td><td><a class=\"popup\" rel=\"' + dat[0] + '\" href=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 17677, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 17702, 126, true });
        __w.Write("asset.aspx?AssetID=' + dat[0] + '\">' + $('<div/>').text(dat[1]).html() + '</a></td></tr></table></li>');\r\n                    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 17828, 56, false });
                    }
                    else
                    {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 17884, 206, true });
        __w.Write("\r\n                        $('#selectedclientassets').append('<li data-assetid=\"' + dat[0] + '\"><table class=\"clientassetitem\"><tr><td><a class=\"delclientasset\" href=\"#\">x</a></td><td><span><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18090, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18115, 220, true });
        // The C# literal '\\\\' becomes '\\' in the script, which is one backslash in the browser;
        // so dat[3] "X" and dat[1] "Y" display as X\Y, and an empty dat[3] shows only Y.
        __w.Write("images/' + dat[2] + '\" width=\"10\" height=\"10\"/></td><td><span>' + (dat[3] === '' ? '' : $('<div/>').text(dat[3]).html() + '\\\\') + $('<div/>').text(dat[1]).html() + '</span></td></tr></table></li>');\r\n                    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18335, 7, false });
                    }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18342, 89, true });
        // After the rows are appended, #assetsconcerning is rebuilt from the list; the last
        // argument is the dialog's button label, the translated word with its first letter
        // upper-cased.
        __w.Write(" \r\n                }\r\n                setAssetsConcerning();\r\n            }\r\n        }, '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18431, 71, false });
        __w.Write(Strings.UCaseFirst(Tr.Do("Add", Tr.TranslationEncoding.Javascript)));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18502, 18, true });
        __w.Write("');\r\n    });\r\n    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18520, 100, false });
        }
        catch (Exception exn)
        {
            // Tag "Error 3" covers the asset-dialog block; the exception is rethrown after
            // logging.
            ErrorLogging.LogToFile(exn, "Error 3");
            throw;
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18620, 88, true });
        // A click on a related knowledge-base item navigates to knowledgebase.aspx with that
        // item's data-id.
        __w.Write("\r\n    $(document).on('click', '#relatedkb li', function() {\r\n        window.location = '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18708, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 18733, 405, true });
        // single=1 asks the dialog for one user; when rows come back, the rows in the element just
        // before #selectclient are removed so that element shows only the new choice.
        __w.Write("knowledgebase.aspx?id=' + $(this).data('id');\r\n    });\r\n\r\n    d.on('click', '#selectclient', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 19138, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 19163, 62, true });
        __w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient&single=1', '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 19225, 60, false });
        __w.Write(Tr.Do("Select user", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 19285, 284, true });
        __w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.AddedRows && data.AddedRows.length > 0) {\r\n                $('#selectclient').prev().find('tr').remove();\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 19569, 90, false });
            // Tested at render time: asset managers get a user icon before the name, other users
            // get the name alone, both marked with rel "hdu||" plus the row's ID.
            if (GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement))
            {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 19659, 335, true });
        __w.Write("\r\n                    $('#selectclient').prev().find('tbody').append('<tr><td><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 19994, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 20019, 416, true });
        __w.Write("images/user.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;<span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[0][0] + '\">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</span></td></tr>');\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 20435, 48, false });
            }
            else
            {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 20483, 224, true });
        __w.Write("\r\n                    $('#selectclient').prev().find('tbody').append('<tr><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[0][0] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</span></td></tr>');\r\n                ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 20707, 7, false });
            }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 20714, 132, true });
        // #clientconcerning takes the chosen ID, which later sets the cid of the asset dialog and
        // the clientid of the template dialog. An empty fourth column triggers the e-mail warning,
        // whose translation is written without JavaScript encoding.
        __w.Write("\r\n\r\n                $('#clientconcerning').val(data.AddedRows[0][0]);\r\n                if (data.AddedRows[0][3] == '') CustomAlert('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 20846, 131, false });
        __w.Write(Tr.Do("Warning: one of these users has no E-mail address assigned and will not be able to receive any E-mail notifications."));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 20977, 64, true });
        __w.Write("', 'Info', 'info');\r\n            }\r\n        });\r\n    });\r\n\r\n    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21041, 9, false });

        // The "Error 4" block covers the handler that resets the client to the current user,
        // including the client cache lookup.
        try
        {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21050, 157, true });
        __w.Write("\r\n    $(document).on('click', '#selectclient2', function (e) {\r\n        e.preventDefault();\r\n        $('#selectclient').prev().find('tr').remove();\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21207, 516, false });
            // When the cache holds no Client for the current user, the domain, username and name
            // fall back to the User.Current() properties.
            Client createdClient = ClientController.GetCachedClient(GARTATRO.User.Current().UserID);
            string clientUserdomain = createdClient == null ? GARTATRO.User.Current().UserDomain : createdClient.Userdomain;
            string clientUsername = createdClient == null ? GARTATRO.User.Current().UserName : createdClient.Username;
            // Backslashes are doubled because the name ends up inside a single-quoted JavaScript
            // string; the name A\B is written as A\\B and reads as A\B in the browser. The
            // HtmlEncode below does not touch backslashes.
            string clientName = (createdClient == null ? GARTATRO.User.Current().Displayname : createdClient.Name).Replace(@"\", @"\\");

            // The role test picks, at render time, between a bold link to user.aspx for asset
            // managers and a plain popup span for other users.
            if (GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement))
            {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21723, 93, true });
        __w.Write("            $('#selectclient').prev().find('tbody').append('<tr><td><a class=\"popup\" rel=\"u||");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21816, 15, false });
        // The domain and username are HTML-encoded inside the rel attribute, and URL-encoded again
        // further on where they form the user.aspx query string.
        __w.Write(HttpUtility.HtmlEncode(clientUserdomain));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21831, 2, true });
        __w.Write("||");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21833, 16, false });
        __w.Write(HttpUtility.HtmlEncode(clientUsername));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21849, 8, true });
        __w.Write("\" href=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21857, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21882, 19, true });
        __w.Write("user.aspx?username=");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21901, 39, false });
        __w.Write(HttpUtility.UrlEncode(clientUsername));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21940, 12, true });
        __w.Write("&userdomain=");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21952, 38, false });
        __w.Write(HttpUtility.UrlEncode(clientUserdomain));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 21990, 29, true });
        __w.Write("\" style=\"font-weight: bold;\">");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22019, 19, false });
        __w.Write(HttpUtility.HtmlEncode(clientName));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22038, 27, true });
        __w.Write("</a></td></tr>');\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22065, 32, false });
            }
            else
            {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22097, 111, true });
        __w.Write("\r\n            $('#selectclient').prev().find('tbody').append('<tr><td><span class=\"popup clientname\" rel=\"hdu||");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22208, 23, false });
        // The cast to object gives both arms of the conditional one type, so the
        // HtmlEncode(object) overload takes either the current UserID or the Client's ClientID.
        __w.Write(HttpUtility.HtmlEncode(createdClient == null ? (object)GARTATRO.User.Current().UserID : createdClient.ClientID));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22231, 11, true });
        __w.Write("\" href=\"#\">");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22242, 19, false });
        __w.Write(HttpUtility.HtmlEncode(clientName));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22261, 30, true });
        __w.Write("</span></td></tr>');\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22291, 7, false });
            }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22298, 38, true });
        __w.Write("\r\n        $('#clientconcerning').val('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22336, 31, false });
        // #clientconcerning is set to the current UserID in both role branches, even where the
        // displayed rel uses the Client's ClientID.
        __w.Write(GARTATRO.User.Current().UserID);

        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22367, 18, true });
        __w.Write("');\r\n    });\r\n    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22385, 100, false });
        }
        catch (Exception exn)
        {
            // Tag "Error 4" covers the current-user client block; the exception is rethrown after
            // logging.
            ErrorLogging.LogToFile(exn, "Error 4");
            throw;
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22485, 118, true });
        // A one-time ajaxStop handler triggers change on #templatecategoryselect once the dialog's
        // requests finish, so the dialog's template list fills after it opens; the current
        // #clientconcerning value is sent as clientid.
        __w.Write("\r\n    $(document).on('click', '#inserttemplate', function (e) {\r\n        e.preventDefault();\r\n        $(document).one('ajaxStop', function () { $('#templatecategoryselect').trigger('change'); });\r\n        StandardDialog('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22603, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22628, 100, true });
        __w.Write("helpdesk/HelpdeskActions.aspx?action=selecttemplate&new=1&clientid='+$(\"#clientconcerning\").val(), '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22728, 65, false });
        __w.Write(Tr.Do("Insert template", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 22793, 993, true });
        // The chosen template text is appended to the textarea's value, and updateFrame is then
        // called so the cleditor view shows the new text. Removing a subscriber or CC user only
        // drops its list item; the hidden fields are rebuilt from the lists when saving.
        __w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.AddedRows && data.AddedRows.length > 0) {\r\n                $('#tdescription').val($('#tdescription').val() + data.AddedRows[0][0]);\r\n                $('#tdescription').cleditor()[0].updateFrame();\r\n            }\r\n        });\r\n    });\r\n\r\n    d.on('click', '.delsubscriber', function (e) {\r\n        e.preventDefault();\r\n        $(this).closest('li').remove();\r\n    });\r\n\r\n    d.on('click', '.delccclient', function (e) {\r\n        e.preventDefault();\r\n        $(this).closest('li').remove();\r\n    });\r\n\r\n    d.on('click', '#selectsubscriber', function (e) {\r\n        e.preventDefault();\r\n        var img = '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 23786, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 23811, 1315, true });
        __w.Write("images/';\r\n        StandardDialog('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 25126, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 25151, 57, true });
        __w.Write("helpdesk/HelpdeskActions.aspx?action=selectsubscriber', '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 25208, 66, false });
        __w.Write(Tr.Do("Select subscriber", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 25274, 335, true });
        // Subscriber rows are read by position: [0] is the ID, [1] the name and [4] the type. A
        // type that is neither '2' nor '3' keeps the agent icon and the "Secondary agent" title.
        __w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.AddedRows) {\r\n                for (var i = 0; i < data.AddedRows.length; i++) {\r\n                    var subimg = 'agent.png';\r\n                    var subtitle = '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 25609, 65, false });
        // The translation is JavaScript-encoded for its string literal and also HTML-encoded,
        // since subtitle is later placed inside a title attribute.
        __w.Write(HttpUtility.HtmlEncode(Tr.Do("Secondary agent", Tr.TranslationEncoding.Javascript)));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 25674, 170, true });
        // The type is compared as a string, so '2' selects note.gif and the internal-notes title,
        // and '3' selects eye.png and the view-only title.
        __w.Write("';\r\n                    switch (data.AddedRows[i][4]) {\r\n                    case '2':\r\n                        subimg = 'note.gif';\r\n                        subtitle = '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 25844, 75, false });
        __w.Write(HttpUtility.HtmlEncode(Tr.Do("Limited to internal notes", Tr.TranslationEncoding.Javascript)));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 25919, 148, true });
        __w.Write("';\r\n                        break;\r\n                    case '3':\r\n                        subimg = 'eye.png';\r\n                        subtitle = '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 26067, 70, false });
        __w.Write(HttpUtility.HtmlEncode(Tr.Do("Can only view ticket", Tr.TranslationEncoding.Javascript)));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 26137, 149, true });
        // Any item already listed with the same data-id is removed first, so picking a subscriber
        // again replaces the entry and its type instead of adding a second one; saveNewTicket
        // serializes data-id and data-type from these items.
        __w.Write("';\r\n                    }\r\n                    $('#selectedsubscribers li[data-id=\"' + data.AddedRows[i][0] + '\"]').remove();\r\n\r\n                    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 26286, 94, false });
                    // Asset managers get an extra agent icon after the type icon; otherwise the
                    // two forms are the same.
                    if (GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement))
                    {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 26380, 470, true });
        __w.Write("\r\n                    $('#selectedsubscribers').append('<li data-id=\"' + data.AddedRows[i][0] + '\" data-type=\"' + data.AddedRows[i][4] + '\"><a href=\"#\" class=\"delsubscriber\">x</a>&nbsp;<img alt=\"\" title=\"' + subtitle + '\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 26850, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 26875, 701, true });
        __w.Write("images/' + subimg + '\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;<img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 27576, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 27601, 263, true });
        __w.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;<span>' + $('<div/>').text(data.AddedRows[i][1]).html() + '</span></li>');\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 27864, 56, false });
                    }
                    else
                    {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 27920, 300, true });
        __w.Write("\r\n                    $('#selectedsubscribers').append('<li data-id=\"' + data.AddedRows[i][0] + '\" data-type=\"' + data.AddedRows[i][4] + '\"><a href=\"#\" class=\"delsubscriber\">x</a>&nbsp;<img alt=\"\" title=\"' + subtitle + '\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 28220, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 28245, 263, true });
        __w.Write("images/' + subimg + '\" width=\"16\" height=\"16\" align=\"absbottom\"/>&nbsp;<span>' + $('<div/>').text(data.AddedRows[i][1]).html() + '</span></li>');\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 28508, 7, false });
                    }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 28515, 682, true });
        __w.Write("\r\n                }\r\n            }\r\n        });\r\n    });\r\n\r\n    d.on('click', '#selectccclient', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 29197, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 29222, 53, true });
        // Without single=1 the dialog can return several users; each is deduplicated by data-id
        // before it is appended to #selectedccclients.
        __w.Write("helpdesk/HelpdeskActions.aspx?action=selectclient', '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 29275, 60, false });
        __w.Write(Tr.Do("Select user", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 29335, 294, true });
        __w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.AddedRows) {\r\n                for (var i = 0; i < data.AddedRows.length; i++) {\r\n                    $('#selectedccclients li[data-id=\"' + data.AddedRows[i][0] + '\"]').remove();\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 29629, 94, false });
                    if (GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement))
                    {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 29723, 377, true });
        __w.Write("\r\n                    $('#selectedccclients').append('<li data-id=\"' + data.AddedRows[i][0] + '\" style=\"position: relative;\"><table><tr><td><a href=\"#\" class=\"delccclient\">x</a></td><td><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 30100, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 30125, 602, true });
        __w.Write("images/user.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[i][0] + '\">' + $('<div/>').text(data.AddedRows[i][1]).html() + '</span></td></tr></table></li>');\r\n                    var ccimg = '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 30727, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 30752, 257, true });
        __w.Write("images/user.png';\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 31009, 56, false });
                    }
                    else
                    {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 31065, 207, true });
        __w.Write("\r\n                        $('#selectedccclients').append('<li data-id=\"' + data.AddedRows[i][0] + '\" style=\"position: relative;\"><table><tr><td><a href=\"#\" class=\"delccclient\">x</a></td><td><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 31272, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 31297, 257, true });
        __w.Write("images/user.png\" width=\"16\" height=\"16\" align=\"absbottom\"/></td><td><span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[i][0] + '\">' + $('<div/>').text(data.AddedRows[i][1]).html() + '</span></td></tr></table></li>');\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 31554, 7, false });
                    }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 31561, 69, true });
        // The check runs per returned row, so every CC user without an e-mail address raises its
        // own alert.
        __w.Write("\r\n\r\n                    if (data.AddedRows[i][3] == '') CustomAlert('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 31630, 131, false });
        __w.Write(Tr.Do("Warning: One of these users has no E-mail address assigned and will not be able to receive any E-mail notifications."));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 31761, 532, true });
        __w.Write("', 'Info', 'info');\r\n                }\r\n            }\r\n        });\r\n    });\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 32293, 9, false });
        // The "Error 5" block covers the #agentinit handler, which writes the current user's ID,
        // agent ID and display name.
        try
        {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 32302, 132, true });
        // When #agentinit is checked and the client is still the current user, a click is
        // triggered on #selectclient to open the client picker.
        __w.Write("\r\n\r\n    $(document).on('change', '#agentinit', function() {\r\n        if($(this).prop('checked') && $('#clientconcerning').val() == '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 32434, 31, false });
        __w.Write(GARTATRO.User.Current().UserID);

        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 32465, 150, true });
        // '0' in #agentassign means nobody is assigned (the .delassigned handler writes that
        // value), so checking #agentinit assigns the current agent only when no agent has been
        // chosen yet.
        __w.Write("') $('#selectclient').trigger('click');\r\n        if($(this).prop('checked') && $('#agentassign').val() === '0') {\r\n            $('#agentassign').val('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 32615, 32, false });
        __w.Write(GARTATRO.User.Current().AgentID);

        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 32647, 277, true });
        // The name is JavaScript-string-encoded because it sits inside a single-quoted literal;
        // $('<div/>').text(...).html() then HTML-escapes it in the browser before it goes into
        // #agentselecteddiv. The client cache is queried twice, once for the null test and once
        // for the Name.
        __w.Write("');\r\n            $('#agentselectdiv').hide();\r\n            $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"" + General.PathPrefix() + "images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<span>' + $('<div/>').text('" +
            HttpUtility.JavaScriptStringEncode(ClientController.GetCachedClient(GARTATRO.User.Current().UserID) == null ? GARTATRO.User.Current().Displayname : ClientController.GetCachedClient(GARTATRO.User.Current().UserID).Name) + "').html() + '</span>');\r\n        }\r\n    });\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 32924, 100, false });
        }
        catch (Exception exn)
        {
            // Tag "Error 5" covers the agent-initiated block; the exception is rethrown after
            // logging.
            ErrorLogging.LogToFile(exn, "Error 5");
            throw;
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 33024, 750, true });
        // isagent is fixed at render time from User.Current(), so the handler does not ask the
        // server again when the type changes.
        __w.Write("\r\n    d.on('change', '#ttype', function () {\r\n        var t = $(this).val();\r\n        var isagent = '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 33774, 42, false });
        __w.Write(GARTATRO.User.Current().IsAgent()?1:0);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 33816, 327, true });
        // Extra option rows show when the value is 1, or when it is 2 and the user is an agent;
        // #addccclientrow is excluded here and decided at the end. A typedescriptions value of 3
        // hides the description and shows the replacement save button, and 1 adds the required
        // class, so saveNewTicket's empty-field check then covers the description. Worked case: a
        // non-agent with extraticketoptions 2 sees no extra rows.
        __w.Write("' === '1';\r\n        var showextra = extraticketoptions[t] === 1 || (extraticketoptions[t] === 2 && isagent);\r\n        $('#extraticketoptions tr').not('#addccclientrow').toggle(showextra);\r\n        $('#setinitialpriority').toggle(initialpriority[t] === 1);\r\n        $('#descriptiontable, #descriptionline').toggle(typedescriptions[t] !== 3);\r\n        $('#savebtnreplace').toggle(typedescriptions[t] === 3);\r\n        $('#tdescription').toggleClass('required', typedescriptions[t] === 1);\r\n        if (!addccusers[t] && ('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34143, 42, false });
        __w.Write(GARTATRO.User.Current().IsAgent()?1:0);
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34185, 145, true });
        // The CC row is hidden only when addccusers[t] is 0 and either the user is not an agent or
        // extraticketoptions[t] is 3. Since every agent gets addccusers 1, agents always see the
        // row; a non-agent sees it only for types with Addccusers set.
        __w.Write("' != '1' || extraticketoptions[$('#ttype').val()] === 3)) $('#addccclientrow').hide();\r\n        else $('#addccclientrow').show();\r\n    });\r\n     ");
        // the chosen type's custom fields (the rows of getcustfields, as the page first drew the initial type's)
        __w.Write("d.on('change', '#ttype', function () {\r\n        $.get('" + General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=getcustfields&ticketid=0&typeid=' + $(this).val(), function (rows) {\r\n" +
            "            $('tr.customfieldrow').remove();\r\n            $('#ttype').closest('tbody').append(rows);\r\n        });\r\n    });\r\n     ");
        // This End closes the pair opened before the first #ttype handler, so both handler writes
        // share one pair. The second handler removes every tr.customfieldrow and appends the rows
        // returned by getcustfields to the #ttype table body; saveNewTicket later reads
        // data-fieldid from those rows.
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34330, 9, false });

        // The "Error 6" block covers the assign-to-self handler, including the client cache
        // lookup.
        try
        {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34339, 122, true });
        __w.Write("\r\n    $(document).on('click', '#assigntoself', function(e) {\r\n        e.preventDefault();\r\n        $('#agentassign').val('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34461, 32, false });
        // The current user's AgentID goes into #agentassign, the value that the .delassigned
        // handler resets to '0'.
        __w.Write(GARTATRO.User.Current().AgentID);

        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34493, 51, true });
        __w.Write("');\r\n        $('#agentselectdiv').hide();\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34544, 173, false });
            // As in the reset-client block, a null cache result falls back to the User.Current()
            // properties for each value shown.
            Client currentUser = ClientController.GetCachedClient(GARTATRO.User.Current().UserID);

            if (GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement))
            {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34717, 97, true });
        __w.Write("\r\n            $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34814, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34839, 118, true });
        __w.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<a class=\"popup\" rel=\"u||");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34957, 24, false });
        __w.Write(HttpUtility.HtmlEncode(currentUser == null ? GARTATRO.User.Current().UserDomain : currentUser.Userdomain));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34981, 2, true });
        __w.Write("||");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 34983, 22, false });
        __w.Write(HttpUtility.HtmlEncode(currentUser == null ? GARTATRO.User.Current().UserName : currentUser.Username));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35005, 28, true });
        __w.Write("\" href=\"/user.aspx?username=");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35033, 22, false });
        __w.Write(HttpUtility.HtmlEncode(currentUser == null ? GARTATRO.User.Current().UserName : currentUser.Username));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35055, 12, true });
        __w.Write("&userdomain=");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35067, 24, false });
        __w.Write(HttpUtility.HtmlEncode(currentUser == null ? GARTATRO.User.Current().UserDomain : currentUser.Userdomain));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35091, 29, true });
        __w.Write("\" style=\"font-weight: bold;\">");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35120, 40, false });
        // Backslashes in the name are doubled before HTML encoding because the text ends inside a
        // single-quoted script string.
        __w.Write(HttpUtility.HtmlEncode((currentUser == null ? GARTATRO.User.Current().Displayname : currentUser.Name).Replace(@"\", @"\\")));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35160, 17, true });
        __w.Write("</a>');\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35177, 32, false });
            }
            else
            {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35209, 97, true });
        __w.Write("\r\n            $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35306, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35331, 140, true });
        __w.Write("images/user--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<span class=\"popup clientname\" rel=\"hdu||");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35471, 22, false });
        // The cast to object lets the conditional choose between the UserID and the ClientID for
        // the HtmlEncode(object) overload.
        __w.Write(HttpUtility.HtmlEncode(currentUser == null ? (object)GARTATRO.User.Current().UserID : currentUser.ClientID));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35493, 11, true });
        __w.Write("\" href=\"#\">");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35504, 40, false });
        __w.Write(HttpUtility.HtmlEncode((currentUser == null ? GARTATRO.User.Current().Displayname : currentUser.Name).Replace(@"\", @"\\")));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35544, 13, true });
        __w.Write("');\r\n        ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35557, 7, false });
            }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35564, 17, true });
        __w.Write("\r\n    });\r\n\r\n    ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35581, 100, false });
        }
        catch (Exception exn)
        {
            // Tag "Error 6" covers the assign-to-self block; the exception is rethrown after
            // logging.
            ErrorLogging.LogToFile(exn, "Error 6");
            throw;
        }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 35681, 337, true });
        // Removing the assigned agent writes '0' to #agentassign, clears the shown agent and
        // brings back the selector.
        __w.Write("\r\n    d.on('click', '.delassigned', function (e) {\r\n        e.preventDefault();\r\n        $('#agentassign').val('0');\r\n        $('#agentselecteddiv').html('');\r\n        $('#agentselectdiv').show();\r\n    });\r\n\r\n    d.on('click', 'a#selectagent', function (e) {\r\n        e.preventDefault();\r\n        StandardDialog('");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 36018, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 36043, 56, true });
        __w.Write("helpdesk/HelpdeskActions.aspx?action=assignnewticket', '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 36099, 62, false });
        __w.Write(Tr.Do("Select agent", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 36161, 308, true });
        // The first returned row sets #agentassign from its first column and hides the selector;
        // the shown name comes from the second column.
        __w.Write("', function (data) {\r\n            data = JSON.parse(data);\r\n            if (data.AddedRows && data.AddedRows.length > 0) {\r\n                $('#agentassign').val(data.AddedRows[0][0]);\r\n                $('#agentselectdiv').hide();\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 36469, 90, false });
                if (GARTATRO.User.Current().IsInRole(Permission.AccessAssetManagement))
                {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 36559, 105, true });
        __w.Write("\r\n                    $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 36664, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 36689, 354, true });
        __w.Write("images/agent.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<span>' + $('<div/>').text(data.AddedRows[0][1]).html() + '</span>');\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 37043, 48, false });
                }
                else
                {
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 37091, 105, true });
        __w.Write("\r\n                    $('#agentselecteddiv').html('<a class=\"delassigned\" href=\"#\">x</a><img alt=\"\" src=\"");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 37196, 25, false });
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 37221, 235, true });
        // For users without the asset-management role the popup's rel uses the row's fifth column,
        // not the agent ID from the first.
        __w.Write("images/user--arrow.png\" width=\"16\" height=\"16\" align=\"absbottom\" style=\"margin-left: 10px;\"/>&nbsp;<span class=\"popup clientname\" rel=\"hdu||' + data.AddedRows[0][4] + '\" href=\"#\">' + $('<div/>').text(data.AddedRows[0][1]).html() + '</span>');\r\n                ");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 37456, 7, false });
                }
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 37463, 29, true });
        __w.Write("\r\n            }\r\n        }, '");
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 37492, 56, false });
        // The last argument is the dialog's button label, the translated "Assign".
        __w.Write(Tr.Do("Assign", Tr.TranslationEncoding.Javascript));
        __PageInspector_EndRenderTracing(new object[] { __w });
        __PageInspector_BeginRenderTracing(new object[] { __w, "/helpdesk/NewTicket.aspx", 37548, 132, true });
        // A keypress handler on every form returns false for key code 13, which stops Enter from
        // submitting the form; inside a plain textarea it also stops Enter from adding a new line.
        __w.Write("');\r\n    });\r\n\r\n    $(document).on(\"keypress\", \"form\", function(event) { \r\n        return event.keyCode != 13;\r\n    });\r\n</script>\r\n");
        __PageInspector_EndRenderTracing(new object[] { __w });
    }
}
}
