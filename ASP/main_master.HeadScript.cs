/*
 * Renders the head area of the main master page as one continuous stream on the supplied
 * HtmlTextWriter. It first renders four child controls and then writes an inline script that
 * copies per-request values onto window properties. Those values come from Session, Application,
 * members of this partial class, the current user, hdSettings and the shared caches. Next it
 * writes a script tag whose query string describes the current user, and a second inline script
 * that defines notificationsInit and may bind Alt-key shortcuts. Output order is the JavaScript
 * source order, because many literal chunks open a string, call or block that a later chunk
 * closes. Every chunk sits between an End and a Begin page-inspector tracing call, and the shared
 * notification and tab-count collections are enumerated only while their lock objects are held.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;
using GARTATRO.Enums;
using Newtonsoft.Json;

namespace ASP
{
public partial class main_master : global::SiteMaster
{
    /// <summary>
    /// Writes the head markup into __w. It reads parameterContainer only to render its first four
    /// children. The method returns nothing and keeps no state of its own: everything it emits is
    /// computed at call time from the session, the application, the current user and fields of this
    /// class. Any exception thrown by a lookup outside the single try block below stops rendering
    /// partway, leaving an unterminated script in the writer.
    /// </summary>
    private void __Rendermaster_Head(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
    {
        // The method opens with an End rather than a Begin, and from here on End and Begin calls
        // alternate strictly. The span that is open when the method is entered is therefore closed
        // first, and the Begin issued just before the final closing brace stays open for whatever
        // renders next.
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        // The children render by fixed index and in index order, so their output always comes
        // before the inline script. A container holding fewer than four controls makes this
        // indexing throw before any script text is written.
        parameterContainer.Controls[0].RenderControl(__w);
        parameterContainer.Controls[1].RenderControl(__w);
        parameterContainer.Controls[2].RenderControl(__w);
        parameterContainer.Controls[3].RenderControl(__w);
        // Each Begin passes the master page path, two numbers and a flag. Throughout this method
        // the flag is true before a fixed markup write and false before a computed value or a
        // control-flow statement. A new write should follow the same pattern so that the End/Begin
        // pairing stays intact.
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5500),
                                                                (77),
                                                                (true)}));
        // Opens the first inline script element and a single-quoted JavaScript string for
        // window.bannershown. The computed write that follows fills the string, and the next
        // literal closes it and compares it with 'True', which turns the text into a real
        // client-side boolean.
        __w.Write(@"
        <script type=""text/javascript"">
            window.bannershown = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5577),
                                                                (79),
                                                                (false)}));
        // Writes a C# bool, which the writer formats as True or False, so the comparison against
        // 'True' in the script matches exactly. Example: no "bannershown" session key and a banner
        // of "Hello" gives True. An empty banner or any session value gives False. A null banner
        // compares unequal to "" and so counts as shown, but the ToString call two writes later
        // needs a non-null value.
        __w.Write(Session["bannershown"] == null && (string)Application["banner"] != "");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5656),
                                                                (44),
                                                                (true)}));
        // Closes the bannershown comparison and opens the single-quoted literal for window.banner.
        // The closing quote comes from the next literal write, so the computed value between them
        // must not contain an unescaped single quote.
        __w.Write(@"' === 'True';
            window.banner = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5700),
                                                                (75),
                                                                (false)}));
        // Encodes the banner twice. JavaScriptStringEncode runs first and escapes quotes,
        // backslashes and control characters so the text cannot leave the single-quoted literal.
        // HtmlEncode then turns &, < and > into entities. Browsers do not decode entities inside a
        // script element, so the variable holds the entity text: a banner "A & B" arrives as 'A
        // &amp; B', ready to be inserted as markup. The Application value must be non-null.
        __w.Write(HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(Application["banner"].ToString())));
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5775),
                                                                (38),
                                                                (true)}));
        // Closes the banner literal with its semicolon and opens the string for
        // window.updatecheck, which is again compared with 'True' after the computed value.
        __w.Write(@"';
            window.updatecheck = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5813),
                                                                (18),
                                                                (false)}));
        // Updatecheck is written through the writer's normal formatting. Only text exactly equal
        // to True sets the client flag, so a bool member fits. Any other text, including an empty
        // string or "true" in lower case, makes window.updatecheck false. That in turn empties
        // window.serviceversions further down.
        __w.Write(Updatecheck);
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5831),
                                                                (46),
                                                                (true)}));
        // Closes the updatecheck comparison and opens the single-quoted string for
        // window.sendData. The same 'True' comparison turns the following value into a boolean.
        __w.Write(@"' === 'True';
            window.sendData = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5877),
                                                                (15),
                                                                (false)}));
        // sendData becomes window.sendData through the same rule: only the exact text True gives
        // true on the client, and every other value gives false.
        __w.Write(sendData);
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5892),
                                                                (50),
                                                                (true)}));
        // Closes the sendData comparison and opens the single-quoted string for
        // window.browsercheck, again followed by the === 'True' test.
        __w.Write(@"' === 'True';
            window.browsercheck = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5942),
                                                                (19),
                                                                (false)}));
        // browsercheck is formatted by the writer and compared with 'True' in the browser. As with
        // the flags above, the value should format as True or False for the comparison to mean
        // anything.
        __w.Write(browsercheck);
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (5961),
                                                                (53),
                                                                (true)}));
        // Closes the browsercheck comparison and opens the single-quoted string for
        // window.showrolechanges.
        __w.Write(@"' === 'True';
            window.showrolechanges = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6014),
                                                                (22),
                                                                (false)}));
        // showrolechanges follows the same True/False text rule as the other flags written in this
        // script.
        __w.Write(showrolechanges);
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6036),
                                                                (48),
                                                                (true)}));
        // Closes the showrolechanges comparison and opens window.checkorder. Unlike the flags
        // above, this one is a plain string and is not compared with 'True'.
        __w.Write(@"' === 'True';
            window.checkorder = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6084),
                                                                (55),
                                                                (false)}));
        // The value is HTML encoded only and placed straight into a single-quoted script literal,
        // so the client receives any entities, such as &amp;, as literal text. The expression
        // requires both User.Current() and its License to be non-null.
        __w.Write(HttpUtility.HtmlEncode(User.Current().License.UpdateCheckOrderReference));
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6139),
                                                                (37),
                                                                (true)}));
        // Closes checkorder and opens window.assetstate, another plain string that is not
        // converted to a boolean.
        __w.Write(@"';
            window.assetstate = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6176),
                                                                (32),
                                                                (false)}));
        // AssetState gets the same HTML-only encoding as the order reference just above. The value
        // therefore reaches window.assetstate with entities left as written.
        __w.Write(HttpUtility.HtmlEncode(User.Current().AssetState));
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6208),
                                                                (38),
                                                                (true)}));
        // Closes assetstate and opens window.maxFileSize. The try block below writes its value,
        // and the closing quote comes after the catch, so the literal is always closed even when
        // the lookup fails.
        __w.Write(@"';
            window.maxFileSize = '");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6246),
                                                                (9),
                                                                (false)}));
        // Reads the httpRuntime configuration section. If the section lookup or the cast throws,
        // the empty catch swallows it and nothing is written, so the client sees
        // window.maxFileSize = ''. On failure the Begin inside the block has already run and the
        // End after the catch closes it. On success the Begin at the end of the block is the one
        // that End closes, so the pairing holds on both paths.
        try
        {
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6255),
                                                                (105),
                                                                (false)}));
            // MaxRequestLength is the httpRuntime maxRequestLength setting, which is expressed in
            // kilobytes. A setting of 4096 is written as 4096, and any scaling to bytes is left to
            // the client code.
            __w.Write(((global::System.Web.Configuration.HttpRuntimeSection)ConfigurationManager.GetSection("system.web/httpRuntime")).MaxRequestLength);
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6360),
                                                                (14),
                                                                (false)}));
        }
        catch
        {
        }
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6374),
                                                                (16),
                                                                (true)}));
        // Closes the maxFileSize literal. This write sits outside the try, so the quote is emitted
        // whether or not the configuration read succeeded.
        __w.Write("';\r\n            ");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6390),
                                                                (78),
                                                                (false)}));
        // Only users holding EditConfiguration get a window.serviceversions assignment. For
        // everyone else the property is never assigned in this script and reads as undefined on
        // the client.
        if (User.Current().IsInRole(Permission.EditConfiguration))
        {
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6468),
                                                                (82),
                                                                (true)}));
            // The emitted expression checks window.updatecheck, which was assigned earlier in this
            // same script. When that flag is false, serviceversions becomes an empty string.
            // Otherwise it becomes the result of parsing the JSON text that the next write places
            // between the quotes.
            __w.Write(@"
                window.serviceversions = !window.updatecheck ? '' : JSON.parse('");
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6550),
                                                                (49),
                                                                (false)}));
            // Json.NET serializes the serviceversions member, and the text lands between the
            // single quotes of JSON.parse('...'), so the browser rebuilds it as an object. A null
            // value serializes to the text null and parses back to null.
            __w.Write(JsonConvert.SerializeObject(serviceversions));
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6599),
                                                                (17),
                                                                (true)}));
            // Closes the JSON.parse call and the statement. Because it is inside the role check,
            // this closing text appears only when the opening text was written.
            __w.Write("');\r\n            ");
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6616),
                                                                (7),
                                                                (false)}));
        }
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6623),
                                                                (29),
                                                                (true)}));
        // Starts window.sqlv, a one-character string whose value comes from the SQLServer member
        // in the next write.
        __w.Write("\r\n            window.sqlv = \'");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6652),
                                                                (28),
                                                                (false)}));
        // Maps SQLServer to a digit: true gives "0" and false gives "1". The client receives the
        // digit as a string, not as a boolean.
        __w.Write(SQLServer ? "0" : "1");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6680),
                                                                (34),
                                                                (true)}));
        // Closes sqlv and opens window.wserver, which follows the same digit mapping based on
        // IISServer.
        __w.Write("\';\r\n            window.wserver = \'");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6714),
                                                                (28),
                                                                (false)}));
        // IISServer true gives "0" and false gives "1", the same mapping used for sqlv above.
        __w.Write(IISServer ? "0" : "1");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6742),
                                                                (67),
                                                                (true)}));
        // Ends the first inline script and opens a second script element whose src attribute is
        // built from the prefix, a fixed path and the query string assembled by the following
        // writes.
        __w.Write(@"';
        </script>
        <script type=""text/javascript"" src=""");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6809),
                                                                (25),
                                                                (false)}));
        // The prefix from General.PathPrefix goes in front of this URL and in front of every other
        // application-relative URL written in this method. The emitted links depend on that single
        // helper, and no path is hard-coded as root-relative.
        __w.Write(General.PathPrefix());
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6834),
                                                                (36),
                                                                (true)}));
        // The script is requested from an .aspx path, so the server produces its content per
        // request. The query string carries the user facts written next, starting with
        // canconfigure.
        __w.Write("js/main.master.js.aspx?canconfigure=");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6870),
                                                                (72),
                                                                (false)}));
        // canconfigure repeats the EditConfiguration check used for serviceversions above, encoded
        // as 1 or 0.
        __w.Write(User.Current().IsInRole(Permission.EditConfiguration) ? "1" : "0");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6942),
                                                                (7),
                                                                (true)}));
        __w.Write("&agent=");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6949),
                                                                (43),
                                                                (false)}));
        // agent is 1 when the current user is an agent and 0 otherwise. The same IsAgent test
        // gates the notification and tab-count sections below.
        __w.Write(User.Current().IsAgent() ? "1" : "0");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6992),
                                                                (5),
                                                                (true)}));
        __w.Write("&uid=");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (6997),
                                                                (28),
                                                                (false)}));
        // UserID is written as formatted by the writer, with no URL encoding, so the value is
        // expected to need none.
        __w.Write(User.Current().UserID);
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7025),
                                                                (6),
                                                                (true)}));
        __w.Write("&lang=");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7031),
                                                                (31),
                                                                (false)}));
        // Casting Lang to Int32 sends the numeric value of the language enum rather than its name.
        // For example, a member with value 2 produces lang=2.
        __w.Write((Int32)User.Current().Lang);
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7062),
                                                                (4),
                                                                (true)}));
        __w.Write("&dt=");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7066),
                                                                (59),
                                                                (false)}));
        // The date-time format pattern is URL encoded because it can contain spaces, slashes and
        // colons. HttpUtility.UrlEncode turns "dd/MM/yyyy HH:mm" into dd%2fMM%2fyyyy+HH%3amm,
        // writing a space as + and hex escapes in lower case.
        __w.Write(HttpUtility.UrlEncode(User.Current().DateTimeFormat));
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7125),
                                                                (9),
                                                                (true)}));
        __w.Write("&servers=");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7134),
                                                                (29),
                                                                (false)}));
        // servers is the row count of the ScanServers DataTable, so a table with 3 rows gives
        // servers=3. ScanServers must be non-null when this runs.
        __w.Write(ScanServers.Rows.Count);
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7163),
                                                                (12),
                                                                (true)}));
        __w.Write("&langupdate=");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7175),
                                                                (47),
                                                                (false)}));
        // The LanguageUpdate application value is written with ToString and no encoding. It must
        // be present, because a missing key returns null and the call then throws.
        __w.Write(Application["LanguageUpdate"].ToString());
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7222),
                                                                (12),
                                                                (true)}));
        __w.Write("&webversion=");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7234),
                                                                (17),
                                                                (false)}));
        // HTML encoding fits here because the value sits inside a double-quoted attribute. The
        // browser decodes entities in attribute values, so an & becomes &amp; in the page but
        // reaches the server as & in the request.
        __w.Write(HttpUtility.HtmlEncode(webversion));
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7251),
                                                                (115),
                                                                (true)}));
        // Closes the script tag and opens a third inline script with the start of
        // notificationsInit. The function body is built from the notification and tab-count
        // branches below and closed by the literal "}" written after them.
        __w.Write(@"""></script>
        <script type=""text/javascript"">
             function notificationsInit() {
                ");
        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7366),
                                                                (73),
                                                                (false)}));
        // The notification loop runs only for agents whose notification cache is non-empty.
        // Otherwise notificationsInit still gets the tab-count code and may end up with an empty
        // body.
        if (User.Current().IsAgent() && hdcache.Notifications.Count > 0)
        {
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7439),
                                                                (69),
                                                                (true)}));
            // Declares the client variable text once. Each notification block emitted below
            // reassigns it before use, so values never carry over between rows.
            __w.Write("\r\n                            var text;\r\n                            ");
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (7508),
                                                                (791),
                                                                (false)}));
            // gs collects TicketID values for which the current user has a notification of their
            // own. rows counts the rows actually emitted so far.
            List<int> gs = new List<int>();
            // rows starts at 1, and the check below is rows <= 200, so at most 200 rows are
            // emitted: rows 1 through 200. After the 200th row rows becomes 201, and the loop
            // keeps iterating the remaining notifications without writing anything.
            var rows = 1;
            // The lock is held for the whole enumeration and for every write made inside it. Other
            // code that takes Notification_lock before changing the collection therefore waits
            // until this whole block has been written to the response.
            lock (hdcache.Notification_lock)
            {
                // The enumeration order of Notifications.Values decides both which notifications
                // fall within the first 200 rows and which TicketIDs get suppressed through gs.
                foreach (var notification in hdcache.Notifications.Values)
                {
                    // Suppression depends on order. Take values A (TicketID 7, another user), B
                    // (TicketID 7, current user) and C (TicketID 7, another user). A emits a row,
                    // B adds 7 to gs, and C is skipped. If B came first, neither A nor C would
                    // emit a row.
                    if (rows <= 200 && !gs.Contains(notification.TicketID))
                    {
                        // A notification owned by the current user never produces a row and does
                        // not count toward the 200-row limit. It only marks its TicketID so that
                        // later notifications with the same TicketID are skipped.
                        if (notification.UserID == User.Current().UserID)
                            gs.Add(notification.TicketID);
                        else { 
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8299),
                                                                (61),
                                                                (true)}));
                            // Each row is built on the client from a JSON copy of the
                            // notification. noti is parsed from a double-quoted string literal,
                            // and its fields feed the makeTicketHistoryItem call further down.
                            __w.Write("\r\n                                    var noti = JSON.parse(\"");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8360),
                                                                (82),
                                                                (false)}));
                            // Serialization comes first and JavaScript string encoding second, so
                            // the double quotes inside the JSON are escaped for the surrounding
                            // "..." literal. {"TicketID":5} is written as {\"TicketID\":5}, which
                            // the literal turns back into the original JSON before JSON.parse
                            // reads it.
                            __w.Write(HttpUtility.JavaScriptStringEncode(JsonConvert.SerializeObject(notification)));
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8442),
                                                                (81),
                                                                (true)}));
                            // Starts a jQuery row element held in a single-quoted literal. The rel
                            // attribute is "hdi||" followed by TicketID, and data-tid repeats the
                            // same number, so both attributes identify the row's TicketID.
                            __w.Write("\");\r\n                                    var tr = $(\'<tr class=\"popup\" rel=\"hdi||");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8523),
                                                                (28),
                                                                (false)}));
                            // TicketID is an int, since it is stored in a List<int>, so it prints
                            // as plain digits. The same holds for every other TicketID write in
                            // this block.
                            __w.Write(notification.TicketID);
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8551),
                                                                (12),
                                                                (true)}));
                            __w.Write("\" data-tid=\"");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8563),
                                                                (26),
                                                                (false)}));
                            // The second copy of TicketID, placed in the data-tid attribute of the
                            // row being built.
                            __w.Write(notification.TicketID);
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8589),
                                                                (36),
                                                                (true)}));
                            // Opens the first cell and the bell image's src. The image name is
                            // completed on the client by the expression that follows the prefix.
                            __w.Write("\"><td valign=\"top\"><img alt=\"\" src=\"");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8625),
                                                                (25),
                                                                (false)}));
                            // The prefix is written inside the JavaScript literal, so it must
                            // contain no single quote.
                            __w.Write(General.PathPrefix());
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8650),
                                                                (17),
                                                                (true)}));
                            // The bell image name is chosen on the client. The literal closes the
                            // string, then compares the IsNew text, written next, with '1': a
                            // match gives images/bell.png, anything else gives
                            // images/bell_grey.png.
                            __w.Write("images/bell\' + (\'");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8667),
                                                                (23),
                                                                (false)}));
                            // IsNew is written as the writer formats it and ends up inside quotes
                            // in the comparison, so only a value that prints exactly as 1 selects
                            // the coloured bell.
                            __w.Write(notification.IsNew);
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8690),
                                                                (134),
                                                                (true)}));
                            // The bell image is styled visibility: hidden, so it takes up space
                            // without showing. A second image with class notificationcheck follows
                            // it. Every "</" and "/>" is written as "<\/" or "\/>" so that no "</"
                            // sequence appears in the script text, where the HTML parser could
                            // take it as the end of the script element.
                            __w.Write("\' == \'1\' ? \'\' : \'_grey\') + \'.png\" align=\"top\" style=\"margin: 1px 7px 7px; visibility: hidden;\"\\/><br\\/><img title=\"clear\" alt=\"\" src=\"");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8824),
                                                                (25),
                                                                (false)}));
                            __w.Write(General.PathPrefix());
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (8849),
                                                                (225),
                                                                (true)}));
                            // Finishes the row markup with the tick image and closes the cell and
                            // row. It then starts the text variable with a second cell whose link
                            // points to the ticket page for this TicketID.
                            __w.Write("images/tick.png\" class=\"notificationcheck btn\" align=\"top\" style=\"margin: 1px 7px 7px;\"\\/><\\/td><\\/tr>\');\r\n                                    text = \'<td width=\"100%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9074),
                                                                (25),
                                                                (false)}));
                            __w.Write(General.PathPrefix());
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9099),
                                                                (25),
                                                                (true)}));
                            // The link target is Ticket.aspx with the TicketID as its tid query
                            // value, written by the next call.
                            __w.Write("helpdesk/Ticket.aspx?tid=");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9124),
                                                                (26),
                                                                (false)}));
                            __w.Write(notification.TicketID);
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9150),
                                                                (37),
                                                                (true)}));
                            // Opens the title line, which reads "#", then the TicketID, then ": ",
                            // then the subject.
                            __w.Write("\"><div><b class=\"notificationtitle\">#");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9187),
                                                                (26),
                                                                (false)}));
                            // The third TicketID write, shown as the visible number in the bold
                            // title.
                            __w.Write(notification.TicketID);
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9213),
                                                                (2),
                                                                (true)}));
                            __w.Write(": ");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9215),
                                                                (63),
                                                                (false)}));
                            // Here HtmlEncode is the inner step and JavaScriptStringEncode the
                            // outer one, the reverse of the banner. The subject is turned into
                            // safe markup first, and the result is then escaped to fit the
                            // single-quoted literal. A subject "A<B" becomes "A&lt;B", which the
                            // JS step leaves unchanged, and the browser finally shows it as A<B.
                            __w.Write(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(notification.Subject)));
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9278),
                                                                (269),
                                                                (true)}));
                            // Closes the title and adds the history description returned by
                            // makeTicketHistoryItem, called with fields of the parsed noti object
                            // and empty strings for two arguments. A div with class
                            // notificationhistoryid then receives the HistoryID.
                            __w.Write("<\\/b><\\/div><div>';\r\n                                    text += makeTicketHistoryItem(noti.TypeID, noti.Action, noti.ActionName, noti.Type, noti.IconColor, '', '', noti.RuleName);\r\n                                    text += '<\\/div><div class=\"notificationhistoryid\">");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9547),
                                                                (27),
                                                                (false)}));
                            // HistoryID is written raw inside the div, so it is expected to be a
                            // plain value with no markup characters.
                            __w.Write(notification.HistoryID);
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9574),
                                                                (85),
                                                                (true)}));
                            // Closes the text assignment and starts the tr.append call. Its
                            // argument adds a "by" part unless the ternary that follows selects an
                            // empty string.
                            __w.Write(@"<\/div>';         
                                    tr.append(text + '<div>' + ((");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9659),
                                                                (25),
                                                                (false)}));
                            // TypeID is written as a bare JavaScript value and compared with
                            // historyType.DispatcherRuleApplied. When they are equal, the whole
                            // "by name" fragment is replaced by an empty string.
                            __w.Write(notification.TypeID);
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9684),
                                                                (63),
                                                                (true)}));
                            // The "by" label sits inside htmlEncode('...') on the client, so the
                            // translated word is HTML encoded in the browser instead of on the
                            // server.
                            __w.Write(" == historyType.DispatcherRuleApplied ? \'\' : \' \' + htmlEncode(\'");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9747),
                                                                (52),
                                                                (false)}));
                            // Tr.Do is asked for Javascript encoding because the translated word
                            // ends up inside a single-quoted literal passed to htmlEncode.
                            __w.Write(Tr.Do("by",  Tr.TranslationEncoding.Javascript ));
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9799),
                                                                (10),
                                                                (true)}));
                            // Closes the htmlEncode call and opens a bold span for the name. The
                            // name sits outside that client-side call, so it relies only on the
                            // server encoding applied next.
                            __w.Write("\') + \' <b>");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9809),
                                                                (60),
                                                                (false)}));
                            // The name gets the same inner HTML and outer JS encoding as the
                            // subject, since it is inserted as markup inside a single-quoted
                            // literal.
                            __w.Write(HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(notification.Name)));
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9869),
                                                                (49),
                                                                (true)}));
                            // Closes the name and opens a small-font div that shows "@" followed
                            // by the notification date.
                            __w.Write("<\\/b>\') + \'<\\/div><div style=\"font-size: 11px;\">@");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                           __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (9918),
                                                                (92),
                                                                (false)}));
                            // The user's own pattern formats the date under the invariant culture.
                            // Separators and names therefore do not depend on the server culture:
                            // a "/" in the pattern always prints as "/", and "HH:mm" for a 2:05 PM
                            // time gives 14:05.
                            __w.Write(notification.Date.ToString(User.Current().DateTimeFormat, global::System.Globalization.CultureInfo.InvariantCulture ));
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10010),
                                                                (153),
                                                                (true)}));
                            // Finishes the appended markup and adds the row to the tbody of the
                            // table inside #notificationsdiv. Rows appear in the same order the
                            // server enumerated them.
                            __w.Write(@"<\/div><\/a><\/td>') + '<\/div>');
                                    $('#notificationsdiv table tbody').append(tr);
                                 ");
                            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10163),
                                                                (418),
                                                                (false)}));
                            // rows advances only after a row has actually been written, so skipped
                            // and own notifications do not use up the 200-row limit.
                            rows++;
                        }
                    }
                }
            }
        }
        {
            
            // The tab-count code is emitted only for agents. It stays inside notificationsInit, so
            // it runs whenever that function runs rather than when the script loads.
            if (User.Current().IsAgent())
            {
                // The tab-count dictionary is enumerated while holding the TabTicketCount_lock of
                // the current user's cache.
                lock (User.Current().Cache.TabTicketCount_lock)
                {
                    // Each key is appended to "#filtertab" to form an element id, and each value
                    // is an int count. A key therefore goes into jQuery selectors unescaped, once
                    // per selector in the block below.
                    foreach (KeyValuePair<string, int> filter in hdcache.TabTicketCount)
                    {
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10581),
                                                                (42),
                                                                (true)}));
                        // The emitted script acts only when the tab element exists and its parent
                        // lacks the selectedtab class. The selected tab never receives a count
                        // from this code.
                        __w.Write("\r\n                        if($(\'#filtertab");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10623),
                                                                (14),
                                                                (false)}));
                        __w.Write(filter.Key);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10637),
                                                                (32),
                                                                (true)}));
                        __w.Write("\').length > 0) if(!$(\'#filtertab");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10669),
                                                                (14),
                                                                (false)}));
                        __w.Write(filter.Key);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10683),
                                                                (85),
                                                                (true)}));
                        // The first time through there is no .otherfilteramount span inside the
                        // tab, so the script appends " (N)" using the value from the dictionary.
                        __w.Write("\').parent().hasClass(\'selectedtab\')) {\r\n                            if ($(\'#filtertab");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10768),
                                                                (14),
                                                                (false)}));
                        __w.Write(filter.Key);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10782),
                                                                (84),
                                                                (true)}));
                        // Ends the existence test for the count span and starts the append that
                        // creates it.
                        __w.Write(" .otherfilteramount\').length === 0) {\r\n                                $(\'#filtertab");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10866),
                                                                (14),
                                                                (false)}));
                        __w.Write(filter.Key);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10880),
                                                                (45),
                                                                (true)}));
                        // The count sits in parentheses so that a later run can strip them and
                        // read the number back.
                        __w.Write("\').append(\'<span class=\"otherfilteramount\"> (");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10925),
                                                                (16),
                                                                (false)}));
                        // The dictionary value becomes the initial count shown in the parentheses.
                        __w.Write(filter.Value);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (10941),
                                                                (146),
                                                                (true)}));
                        // The else branch handles an existing count span. It removes both
                        // parentheses and parses the remainder, so " (12)" becomes " 12" and then
                        // the number 12.
                        __w.Write(@")</span>');
                            }
                            else {
                                var total = parseInt($('#filtertab");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11087),
                                                                (14),
                                                                (false)}));
                        __w.Write(filter.Key);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11101),
                                                                (111),
                                                                (true)}));
                        // Reads the previous total back out of the span. The next line removes any
                        // earlier change indicator before a new one is worked out.
                        __w.Write(@" .otherfilteramount').html().replace('(', '').replace(')', ''));
                                $('#filtertab");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11212),
                                                                (14),
                                                                (false)}));
                        __w.Write(filter.Key);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11226),
                                                                (94),
                                                                (true)}));
                        // Removing the old .otherfilteramountchange span first means a tab never
                        // shows more than one change indicator at a time.
                        __w.Write(" .otherfilteramountchange\').remove();\r\n                                var addage = parseInt(\'");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11320),
                                                                (16),
                                                                (false)}));
                        // The new count is written inside quotes and parsed on the client, then
                        // the previous total is subtracted from it.
                        __w.Write(filter.Value);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11336),
                                                                (75),
                                                                (true)}));
                        // Worked example: the span shows (12). A new count of 15 gives addage 3
                        // and appends " +3", and a count of 10 gives -2, shown as " -2". An
                        // unchanged count gives 0 and appends nothing. The span still shows (12)
                        // in every case, because only the change indicator is updated.
                        __w.Write("\') - total;\r\n                                if (addage != 0) $(\'#filtertab");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11411),
                                                                (14),
                                                                (false)}));
                        __w.Write(filter.Key);
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11425),
                                                                (180),
                                                                (true)}));
                        // The plus sign is added only for positive changes, since a negative
                        // number already prints with its minus sign. The trailing braces close the
                        // else branch and the if blocks for this key.
                        __w.Write("\').append(\'<span class=\"otherfilteramountchange\"> " +
                                                                        "\' + (addage > 0 ? \'+\' : \'\') + addage + \'</span>\');\r\n                            }\r\n " +
                                                                       "                       }\r\n                    ");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11605),
                                                                (49),
                                                                (false)}));
                    }
                }
            }
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11654),
                                                                (31),
                                                                (true)}));
            // Closes notificationsInit. The shortcut code below is emitted after it, so it runs at
            // script load rather than inside the function.
            __w.Write("\r\n            }\r\n\r\n            ");
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11685),
                                                                (223),
                                                                (false)}));
            // The global shortcut setting is read from the first row of hdSettings. The table must
            // have at least one row, and Boolean.Parse throws on any text other than true or
            // false, ignoring case and surrounding whitespace.
            if (Boolean.Parse(hdSettings.Rows[0]["shortcuts"].ToString()))
            {
                // Non-agents depend only on the global setting. Agents also need their own flag in
                // Session["agentconfig"], which must hold a DataTable with at least one row.
                // Example: global true and agent flag false means no shortcut handler is emitted
                // for that agent.
                if (!User.Current().IsAgent() || (User.Current().IsAgent() && Boolean.Parse(((DataTable)Session["agentconfig"]).Rows[0]["shortcuts"].ToString())))
                {
                    
                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (11908),
                                                                (667),
                                                                (true)}));
                    // Binds a keydown handler at load time. It reacts only when Alt is held, the
                    // key is not Alt itself (code 18), no earlier shortcut is still being ignored,
                    // and focus is not in an input, textarea or select. It then sets the ignore
                    // flag so repeated keydowns do not fire again straight away.
                    __w.Write("\r\n            var shorcutignore = false;\r\n            $(document).bind('keydown', function (e) {\r\n                if (!shorcutignore && e.altKey && e.which != 18 && !$(e.target).is('input, textarea, select')) { // Alt itself is no shortcut\r\n                    shorcutignore = true;");
                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12575),
                                                                (109),
                                                                (false)}));
                    // Emits one if block per shortcut. When two shortcuts share a Code, both
                    // blocks run on the same key press, in enumeration order.
                    foreach (var shortcut in hdshortcuts.Values)
                    {
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12684),
                                                                (46),
                                                                (true)}));
                        // The key code is compared inside quotes, and == converts the string to a
                        // number, so '72' == 72 holds when e.which is 72.
                        __w.Write("\r\n                            if (e.which == \'");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12730),
                                                                (20),
                                                                (false)}));
                        // The cast selects the HtmlEncode(object) overload, which encodes the
                        // value's string form. A numeric code such as 72 is written unchanged as
                        // 72.
                        __w.Write(HttpUtility.HtmlEncode((object)shortcut.Code));
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12750),
                                                                (38),
                                                                (true)}));
                        __w.Write("\') {\r\n                                ");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12788),
                                                                (82),
                                                                (false)}));
                        // ShortcutID picks the action placed in the if block. An ID outside 1 to
                        // 11, or a case whose permission check fails, leaves the block empty, so
                        // that key does nothing.
                        switch (shortcut.ShortcutID)
                        {
                            // Shortcut 1 navigates to Default.aspx under the prefix.
                            case 1:
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12870),
                                                                (19),
                                                                (true)}));
                                __w.Write("window.location = \'");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12889),
                                                                (25),
                                                                (false)}));
                                __w.Write(General.PathPrefix());
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12914),
                                                                (14),
                                                                (true)}));
                                __w.Write("Default.aspx\';");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12928),
                                                                (59),
                                                                (false)}));
                                break;
                            // Shortcut 2 opens the ticket list with the first entry returned by
                            // GetPrevTabs as its fid. An empty array makes the [0] index throw
                            // during rendering.
                            case 2:
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (12987),
                                                                (19),
                                                                (true)}));
                                __w.Write("window.location = \'");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13006),
                                                                (25),
                                                                (false)}));
                                __w.Write(General.PathPrefix());
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13031),
                                                                (26),
                                                                (true)}));
                                __w.Write("helpdesk/Tickets.aspx?fid=");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13057),
                                                                (40),
                                                                (false)}));
                                __w.Write(GARTATRO.WS.HelpdeskActions2.GetPrevTabs()[0]);
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13097),
                                                                (2),
                                                                (true)}));
                                __w.Write("\';");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13099),
                                                                (148),
                                                                (false)}));
                                break;
                            // Shortcut 3 is emitted only for agents who also hold AccessCalendar.
                            // Any other user gets an empty block for this key.
                            case 3:
                                if (User.Current().IsAgent() && User.Current().IsInRole(Permission.AccessCalendar))
                                {
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13247),
                                                                (77),
                                                                (true)}));
                                    __w.Write("\r\n                                                        window.location = \'");
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13324),
                                                                (25),
                                                                (false)}));
                                    __w.Write(General.PathPrefix());
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13349),
                                                                (77),
                                                                (true)}));
                                    __w.Write("Calendar/Default.aspx\';\r\n                                                    ");
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13426),
                                                                (220),
                                                                (false)}));
                                }
                                break;
                            // Shortcut 4 needs kbenabled. It then applies when kbagentonly is
                            // false or the user is an agent. For example, kbagentonly true with a
                            // non-agent user emits nothing.
                            case 4:
                                if (Boolean.Parse(hdSettings.Rows[0]["kbenabled"].ToString()))
                                {
                                    if (!Boolean.Parse(hdSettings.Rows[0]["kbagentonly"].ToString()) || User.Current().IsAgent())
                                    {
                                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13646),
                                                                (77),
                                                                (true)}));
                                        __w.Write("\r\n                                                        window.location = \'");
                                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13723),
                                                                (25),
                                                                (false)}));
                                        __w.Write(General.PathPrefix());
                                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13748),
                                                                (82),
                                                                (true)}));
                                        __w.Write("Knowledgebase/Default.aspx\';\r\n                                                    ");
                                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13830),
                                                                (64),
                                                                (false)}));
                                    }
                                }
                                break;
                            // Shortcut 5 goes to the new-ticket page using the "newticket" entry
                            // of SessionObjects. SessionObjects must be a Dictionary<string,
                            // object> containing that key with a boxed int. A missing key or
                            // another type throws while rendering.
                            case 5:
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13894),
                                                                (19),
                                                                (true)}));
                                __w.Write("window.location = \'");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13913),
                                                                (25),
                                                                (false)}));
                                __w.Write(General.PathPrefix());
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13938),
                                                                (28),
                                                                (true)}));
                                __w.Write("helpdesk/NewTicket.aspx?tid=");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (13966),
                                                                (52),
                                                                (false)}));
                                __w.Write((int)((Dictionary<string, object>)User.Current().SessionObjects)["newticket"]);
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14018),
                                                                (2),
                                                                (true)}));
                                __w.Write("\';");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14020),
                                                                (59),
                                                                (false)}));
                                break;
                            // Shortcut 6 opens a StandardDialog that loads the shortcut info
                            // action of GlobalActions.aspx, with a translated title encoded for a
                            // JavaScript string.
                            case 6:
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14079),
                                                                (16),
                                                                (true)}));
                                __w.Write("StandardDialog(\'");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14095),
                                                                (25),
                                                                (false)}));
                                __w.Write(General.PathPrefix());
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14120),
                                                                (42),
                                                                (true)}));
                                __w.Write("GlobalActions.aspx?action=shortcutinfo\', \'");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14162),
                                                                (74),
                                                                (false)}));
                                __w.Write(Tr.Do("Helpdesk shortcuts info",  Tr.TranslationEncoding.Javascript ));
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14236),
                                                                (3),
                                                                (true)}));
                                __w.Write("\');");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14239),
                                                                (173),
                                                                (false)}));
                                break;
                            // Shortcut 7 moves to the previous tab. With KeepOneTab the script
                            // looks for a .notselectedtab inside the previous sibling of the
                            // selected tab's parent. Without it, the previous sibling of the
                            // selected tab must itself have that class. Either way the browser
                            // follows the href of that element's first link child.
                            case 7:
                                if (User.Current().IsInRole(Permission.KeepOneTab))
                                {
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14412),
                                                                (165),
                                                                (true)}));
                                    // Navigates only when a matching previous tab exists, so on
                                    // the first tab the key does nothing.
                                    __w.Write("if($(\'.selectedtab\').parent().prev().find(\'.notselectedtab\').length > 0) { window.location = " +
                                                                                    "$(\'.selectedtab\').parent().prev().find(\'a:first-child\').attr(\'href\'); } ");
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14577),
                                                                (66),
                                                                (false)}));
                                }
                                else {
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14643),
                                                                (139),
                                                                (true)}));
                                    __w.Write("if($(\'.selectedtab\').prev().hasClass(\'notselectedtab\')) { window.location " +
                                                                        "= $(\'.selectedtab\').prev().find(\'a:first-child\').attr(\'href\'); } ");
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (14782),
                                                                (227),
                                                                (false)}));
                                }
                                break;
                            // Shortcut 8 mirrors shortcut 7 using next() in place of prev(), with
                            // the same KeepOneTab split between the parent-based and sibling-based
                            // lookups.
                            case 8:
                                if (User.Current().IsInRole(Permission.KeepOneTab))
                                {
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15009),
                                                                (165),
                                                                (true)}));
                                    // As with the previous-tab case, no navigation happens when no
                                    // following .notselectedtab is found.
                                    __w.Write("if($(\'.selectedtab\').parent().next().find(\'.notselectedtab\').length > 0) { " +
                                                                        "window.location = $(\'.selectedtab\').parent().next().find(\'a:first-child\').at" +
                                                                        "tr(\'href\'); } ");
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15174),
                                                                (66),
                                                                (false)}));
                                }
                                else {
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15240),
                                                                (139),
                                                                (true)}));
                                    __w.Write("if($(\'.selectedtab\').next().hasClass(\'notselectedtab\')) { window.location = " +
                                                                        "$(\'.selectedtab\').next().find(\'a:first-child\').attr(\'href\'); } ");
                                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15379),
                                                                (111),
                                                                (false)}));
                                }
                                break;
                            // Shortcut 9 clicks #closeticket2. jQuery's trigger on an empty
                            // selection does nothing, so on pages without that element the key is
                            // silently ignored.
                            case 9:
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15490),
                                                                (36),
                                                                (true)}));
                                __w.Write("$(\'#closeticket2\').trigger(\'click\');");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15526),
                                                                (60),
                                                                (false)}));
                                break;
                            // Shortcut 10 clicks #editticketdetails, with the same no-op behaviour
                            // on pages that lack the element.
                            case 10:
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15586),
                                                                (41),
                                                                (true)}));
                                __w.Write("$(\'#editticketdetails\').trigger(\'click\');");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15627),
                                                                (59),
                                                                (false)}));
                                break;
                            // Shortcut 11 opens a StandardDialog on the jump-to-ticket action. Its
                            // callback parses the reply, then either navigates to the ticket page
                            // or shows an error.
                            case 11:
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15686),
                                                                (70),
                                                                (true)}));
                                __w.Write("\r\n                                                    StandardDialog(\'");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15756),
                                                                (25),
                                                                (false)}));
                                __w.Write(General.PathPrefix());
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15781),
                                                                (53),
                                                                (true)}));
                                __w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15834),
                                                                (65),
                                                                (false)}));
                                __w.Write(Tr.Do("Go to ticket nr",  Tr.TranslationEncoding.Javascript ));
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (15899),
                                                                (261),
                                                                (true)}));
                                // The callback treats the reply as JSON. When Error is falsy, Emsg
                                // carries the TicketID to navigate to. Otherwise Emsg is shown
                                // with CustomAlert as an error message.
                                __w.Write("', function (data) {\r\n                                                    var dat = JSON.parse(data);\r\n                                                    if (!dat.Error) {\r\n                                                        window.location = '");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (16160),
                                                                (25),
                                                                (false)}));
                                __w.Write(General.PathPrefix());
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (16185),
                                                                (1054),
                                                                (true)}));
                                __w.Write("helpdesk/Ticket.aspx?tid=' + dat.Emsg;\r\n                                                    }\r\n                                                    else CustomAlert(dat.Emsg, '', 'error');\r\n                                                });");
                                __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                                __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (17239),
                                                                (97),
                                                                (false)}));
                                break;
                        }
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (17336),
                                                                (57),
                                                                (true)}));
                        // Closes the if block for this shortcut's key code. It is written after
                        // the switch, so every shortcut gets a closing brace even when its case
                        // added nothing.
                        __w.Write("\r\n                            }\r\n                        ");
                        __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                        __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (17393),
                                                                (7),
                                                                (false)}));
                    }
                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (17400),
                                                                (136),
                                                                (true)}));
                    // Closes the Alt check. The setTimeout sits outside that check, so every
                    // keydown reaching the handler schedules a reset of the ignore flag 1000 ms
                    // later, and a shortcut is blocked for at most about one second.
                    __w.Write("\r\n                    }\r\n                    " +
                                                    "setTimeout(function() { shorcutignore = false; }, 1000);\r\n                });\r\n          " +
                                                   "  ");
                    __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
                    __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (17536),
                                                                (6),
                                                                (false)}));
                }
            }
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (17542),
                                                                (26),
                                                                (true)}));
            // Closes the last script element. This write sits outside both shortcut conditions, so
            // the script is terminated whether or not a handler was emitted.
            __w.Write("\r\n         </script>\r\n    ");
            __PageInspector_EndRenderTracing((new object[] {
                                                                (__w)}));
            __PageInspector_BeginRenderTracing((new object[] {
                                                                (__w),
                                                                ("/main.master"),
                                                                (17568),
                                                                (7),
                                                                (false)}));
        }
    }
}
}
