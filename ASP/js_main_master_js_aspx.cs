/*
 * Serves the main master pages' JavaScript from an ASP.NET page: the response is script text, not
 * HTML, with server values written into it on each request. The constructor records the page's own
 * file as a dependency once per application domain. FrameworkInitialize then builds the control
 * tree, which sets the JavaScript content type and routes all rendering to __Render__control1.
 * That method writes the script in fixed chunks and fills the gaps with request values
 * (webversion, canconfigure, agent, servers), PathPrefix(), the current user's ID and date
 * formats, and Tr.Do translations; the request flags also decide which parts are written. Each
 * chunk sits between begin and end tracing calls, which do anything only when the tracing helper
 * type can be loaded by reflection.
 */
#pragma warning disable 1591

namespace ASP {
    #line default
    #line hidden
    
    
    
    /// <summary>
    /// Implements IReadOnlySessionState, so the handler gets the session for reading:
    /// User.Current() can be consulted while rendering, but the page is not set up to write session
    /// data back. It also runs as an IHttpHandler through ProcessRequest, like any page.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_main_master_js_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set to true by the first instance once __fileDependencies has been filled. Being static,
        /// it lasts for the application domain, so later requests skip that setup.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// The page's own file, wrapped once by GetWrappedFileDependencies. FrameworkInitialize
        /// hands this shared list to the response of every instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Resolved once, when the class is first used. It stays null when the tracing helper type
        /// or its method cannot be found, and then every BeginRenderTracing call does nothing.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// The matching end method, looked up the same way. A null here makes every
        /// EndRenderTracing call a no-op, independent of the begin field.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_main_master_js_aspx() {
            string[] dependencies;
            // The page's app-relative path, from which its template directory is derived. It must
            // match the path listed as a dependency just below.
            this.AppRelativeVirtualPath = "~/js/main.master.js.aspx";
            if ((global::ASP.js_main_master_js_aspx.@__initialized == false)) {
                dependencies = new string[1];
                dependencies[0] = "~/js/main.master.js.aspx";
                global::ASP.js_main_master_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_main_master_js_aspx.@__initialized = true;
            }
            // Set on every construction, before any rendering, so it covers the whole request.
            // HttpServerUtility.ScriptTimeout is counted in seconds.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Casts the context's profile on each read. An InvalidCastException is thrown only if it
        /// is read while the configured profile is of another type.
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// False turns off the automatic wiring of handlers by name (Page_Load and the like). The
        /// page's output therefore comes only from the render delegate set in __BuildControlTree.
        /// </summary>
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
        /// <summary>
        /// The running application object, cast to the site's global_asax class each time it is
        /// read.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.js_main_master_js_aspx @__ctrl) {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            // From here on, the page renders only what __Render__control1 writes. No child
            // controls exist to render.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        /// <summary>
        /// Writes the script in order. First come the dialog and cookie helpers. Then comes a
        /// document-ready block: version and browser checks, role changes, user menu, banner,
        /// setCookie, the 30-second cache refresh, and the click, search and logout handlers. After
        /// it come handlers bound at evaluation time, and last the historyType table and
        /// makeTicketHistoryItem. The flags select parts: canconfigure adds the upgrade dialog,
        /// agent or canconfigure adds the RefreshCache poll, agent adds the notifications, tickets
        /// and reminders, and servers above 1 adds the scan servers' toggle.
        /// </summary>
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            object[] args;
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        166,
                        30,
                        false});
            // HttpResponse.Expires is in minutes, so browsers may reuse this script for up to
            // 10080 minutes (seven days). The user-specific values written into it are reused
            // along with it. It is set before the first write, while headers can still change.
            this.Response.Expires = 10080;
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        262,
                        631,
                        true});
            // StandardDialog picks its element by whether #DialogLoader already exists, so a
            // dialog opened over another gets class-only buttons and never a second #dialogOK. Its
            // OK click runs the form's validation, then preSubmitCheck, then CustomConfirmdialog.
            // With no preSubmitCheck the question is '', which CustomConfirmdialog answers true at
            // once, so the form's submit event fires without any prompt. The submit handler posts
            // by AJAX to the form's action, resolved against url, and sends FormData only when a
            // file input exists. The chunk ends inside a string literal that the next write fills.
            @__w.Write("// The main master's script: the dialogs that the pages open (StandardDialog, Standardpopup, CustomAlert, CustomConfirm,\r\n// CustomConfirmdialog), the site's cookies, the scanning services' version check, the user menu, the banner, the helpdesk's\r\n// cache (helpdesk/RefreshCache.aspx: notifications, new tickets, event reminders, the servers' errors), the menu's searches and\r\n// the jump to a ticket.\r\n\r\n// a dialog holding the page at url; its button (buttonText, \"Ok\" where none is given) posts its form, with the rows it is for (tmprow) in a field named\r\n// after the button, to the form's action as seen from url; the answer goes to callback, and the dialog closes. A number in place of buttonText is the dialog's width.\r\n// The dialog is #DialogLoader, its buttons #dialogOK and #dialogCancel; one opened over it is .appendDialog, its buttons .dialogOK and .dialogCancel.\r\n// options.preSubmitCheck, the caller's own check as the button is clicked, answers false (nothing posted) or a question asked first ('' for none)\r\nfunction StandardDialog(url, title, callback, buttonText, tmprow, unused, options) {\r\n    var over = $(\"#DialogLoader\").length > 0, buttons = [];\r\n    if (typeof buttonText != \"number\") buttons.push({ text: buttonText || \"Ok\", id: over ? undefined : \"dialogOK\", \"class\": \"dialogOK\", click: function () {\r\n        var form = dialog.find(\"form\");\r\n        if (form.length && !form.valid()) return; // the form's own checks (jQuery Validate's classes: required ...), as popEditForm\r\n        var ask = options && options.preSubmitCheck ? options.preSubmitCheck() : \"\";\r\n        if (ask !== false) CustomConfirmdialog(ask, function (ok) {\r\n            if (!ok) return;\r\n            if (form.length) form[0].dispatchEvent(new Event(\"submit\", { bubbles: true, cancelable: true }));\r\n            else dialog.dialog(\"close\");\r\n        });\r\n    } });\r\n    buttons.push({ text: \"Cancel\", id: over ? undefined : \"dialogCancel\", \"class\": \"dialogCancel\", click: function () { dialog.dialog(\"close\"); } });\r\n    var dialog = $(over ? \"<div class=\\\"appendDialog\\\"/>\" : \"<div id=\\\"DialogLoader\\\"/>\").load(url, function () {\r\n        if (tmprow) $(\"<input type=\\\"hidden\\\"/>\").attr(\"name\", buttonText).val(JSON.stringify(tmprow)).appendTo(dialog.find(\"form\"));\r\n        dialog.find(\"form\").on(\"submit\", function (e) {\r\n            e.preventDefault();\r\n            // a form with a file field (an article's attachments) posts as the browser would, its files too\r\n            var files = $(this).find(\"input[type=file]\").length > 0;\r\n            $.ajax({ url: new URL($(this).attr(\"action\") || url, new URL(url, location.href)).href, type: \"POST\", data: files ? new FormData(this) : $(this).serialize(),\r\n                processData: !files, contentType: files ? false : \"application/x-www-form-urlencoded; charset=UTF-8\", success: function (data) {\r\n                dialog.dialog(\"close\");\r\n                if (callback) callback(data);\r\n            }, error: function (xhr) { // the server's refusal (500 and its message), as the pages' own posts show it; the dialog stays open\r\n                if (xhr.status != 401) CustomAlert(!xhr.responseText || /<html/i.test(xhr.responseText) ? \"Unexpected error occurred\" : xhr.responseText, title, \"warning\");\r\n            } });\r\n        });\r\n    }).dialog({ modal: true, title: title, width: typeof buttonText == \"number\" ? buttonText : 600, buttons: buttons, close: function () { $(this).remove(); } });\r\n    return dialog;\r\n}\r\n\r\n// a dialog that only shows the page at url\r\nfunction Standardpopup(url, title) {\r\n    return $(\"<div/>\").load(url).dialog({ modal: true, title: title, width: 600, close: function () { $(this).remove(); } });\r\n}\r\n\r\nfunction CustomAlert(message, title, type) {\r\n    $(\"<div/>\").html(message).dialog({ modal: true, title: title, dialogClass: type, close: function () { $(this).remove(); },\r\n        buttons: { \"Ok\": function () { $(this).dialog(\"close\"); } } });\r\n}\r\n\r\n// asks message; callback gets true (Ok) or false\r\nfunction CustomConfirmdialog(message, callback) {\r\n    if (!message) return callback(true); // nothing to ask (the pages pass '' when no question applies)\r\n    var answered = false;\r\n    $(\"<div/>\").html(message).dialog({ modal: true, close: function () { $(this).remove(); if (!answered) callback(false); },\r\n        buttons: {\r\n            \"Ok\": function () { answered = true; $(this).dialog(\"close\"); callback(true); },\r\n            \"Cancel\": function () { $(this).dialog(\"close\"); }\r\n        } });\r\n}\r\n\r\nfunction CustomConfirm(message, callback) {\r\n    CustomConfirmdialog(message, callback);\r\n}\r\n\r\nfunction getCookie(name) {\r\n    var cookies = document.cookie.split(\"; \");\r\n    for (var i = 0; i < cookies.length; i++) {\r\n        var pair = cookies[i].split(\"=\");\r\n        if (pair[0] == name) return decodeURIComponent(pair[1] || \"\");\r\n    }\r\n    return null;\r\n}\r\n\r\n// the count of the notifications beside the bell\r\nfunction notificationsListDisplay() {\r\n    var count = $(\"#notificationsdiv tbody tr.notification\").length;\r\n    $(\"#notifications .count\").text(count).toggle(count > 0);\r\n}\r\n\r\n$(document).ready(function () {\r\n    var website = \"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        893,
                        27,
                        false});
            // webversion goes between the quotes of var website = "…". HtmlEncode turns characters
            // such as < and & into entities. An absent key gives null, which writes nothing, so
            // website becomes an empty string. The same request value is written again as current
            // and as w, so website and current always hold identical text.
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["webversion"]));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        920,
                        311,
                        true});
            // Opens the updatecheck branch. The comparison waits for the window's load event and
            // runs only when the page has defined window.serviceversions by then. Without
            // updatecheck, the else branch (the browser check) is tried instead.
            @__w.Write("\";\r\n    if (window.updatecheck) {\r\n        // once the page is there: the scanning services' versions against this website's\r\n        $(window).on(\"load\", function () {\r\n            if (window.serviceversions) {\r\n                var current = \"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        1231,
                        28,
                        false});
            // current gets the same encoded webversion as website. The loop below compares each
            // service's Version with it as plain values, with no version ordering: any difference
            // counts as outdated.
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["webversion"]));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        1259,
                        141,
                        true});
            // thiss is the serviceversions array, each entry read as an object with a Version.
            // serviceOutDated starts false. When canconfigure is not "1", none of the comparison
            // code is written, so only the last-check request follows.
            @__w.Write("\";\r\n                var thiss = window.serviceversions;\r\n                var serv" +
                    "iceOutDated = false;\r\n                    \r\n                ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        1400,
                        60,
                        false});
            // Request[...] searches the query string, form, cookies and server variables, and
            // gives null when the key is absent. Only the exact text "1" writes the upgrade
            // dialog. The tracing call begun just before this test is ended inside the branch when
            // it is taken, or after the closing brace when it is not. Edits must keep one End for
            // each Begin on every path.
            if ((this.Request["canconfigure"] == "1")) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1460,
                            380,
                            true});
                // Worked case: current "7" and Versions "7", "6", "5" set serviceOutDated and
                // leave service as "5", the last Version that differs. The dialog shows only when
                // the updatefound cookie differs from service. setCookie keeps that cookie for one
                // day, so the same version prompts at most once a day per browser, while a new
                // outdated version prompts at once. setCookie is assigned later in this ready
                // callback, and the load handler relies on that having run.
                @__w.Write("                var service = current;\r\n                for (var i = 0; i < thiss.length; i++) {\r\n                    if (thiss[i].Version != current) {\r\n                        serviceOutDated = true;\r\n                        service = thiss[i].Version;\r\n                    }\r\n                }\r\n                if (serviceOutDated) {\r\n                    if (getCookie(\"updatefound\") != service) {\r\n                        setCookie(\"updatefound\", service, 1);\r\n                        StandardDialog(\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1840,
                            35,
                            false});
                // ResolveUrl turns the app-relative ~/Upgrade.aspx into a path from the site root,
                // so the dialog finds the page whatever the application's virtual directory is.
                @__w.Write(this.ResolveUrl("~/Upgrade.aspx"));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1875,
                            18,
                            true});
                // action=upgrade comes first; w, s, nw and ns are appended after it inside the
                // script.
                @__w.Write("?action=upgrade&w=");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1893,
                            28,
                            false});
                // w carries the encoded webversion as written here. nw carries the same text
                // again, through the client's website variable.
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["webversion"]));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1921,
                            191,
                            true});
                // s is the services array as JSON, URI-encoded, and ns is the Version the loop
                // picked. buttonText is the number 500, so StandardDialog adds no OK button, only
                // Cancel, and makes the dialog 500 pixels wide. callback is undefined, so nothing
                // runs after a post. The title is a fixed literal and is not passed through Tr.Do.
                @__w.Write("&s=\"+encodeURIComponent(JSON.stringify(thiss))+\"&nw=\"+website + \"&ns=\"+servi" +
                        "ce, \"Ralvorix update found\", undefined, 500);\r\n                        }\r\n" +
                        "                    }\r\n                ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            2112,
                            7,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2119,
                        63,
                        true});
            // Written for every request, whatever canconfigure holds. Once the load handler finds
            // serviceversions, it reports the check with a GET to
            // Upgrade.aspx?action=lastupdatecheck and ignores the reply.
            @__w.Write(" \r\n                //update last check\r\n                $.get(\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2182,
                        35,
                        false});
            // The same resolved Upgrade.aspx path as the dialog's, so both requests go to one
            // page.
            @__w.Write(this.ResolveUrl("~/Upgrade.aspx"));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2217,
                        246,
                        true});
            // The browser check is the else of the updatecheck test, so a page that sets both runs
            // only the version check. For an IE version below 8, any browsercheck cookie other
            // than "0" opens the user settings popup, and that includes a missing cookie, for
            // which getCookie returns null.
            @__w.Write("?action=lastupdatecheck\");\r\n            }\r\n        });\r\n    }\r\n    else if" +
                    " (window.browsercheck){      \r\n        if($.browser.msie && ($.browser.versi" +
                    "on < 8)) {\r\n            if (getCookie(\"browsercheck\") != \"0\") {\r\n               " +
                    " Standardpopup(\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2463,
                        26,
                        false});
            // Every site URL in this script is PathPrefix() followed by a page name, written as
            // text at render time. A page served from another prefix therefore needs its own fetch
            // of the script.
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2489,
                        401,
                        true});
            // Role changes appear whenever the page defines window.showrolechanges. This is
            // independent of the update and browser checks above it.
            @__w.Write("UserSettings.aspx\", \"Browser\");\r\n            }\r\n        }\r\n    }\r\n\r\n    // the web roles that changed since the last visit\r\n    if (window.showrolechanges) {\r\n        Standardpopup(\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2890,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2916,
                        247,
                        true});
            // The user-details link toggles #userdetailsdiv. When the div is hidden, the link
            // loads the user settings page into it and shows it only in the load's callback, so
            // the div stays hidden until the content arrives. When the div is visible, the link
            // hides it without reloading. Each opening fetches the page afresh.
            @__w.Write("WebrolesChanges.aspx\", \"Web Role Changes\");\r\n    }\r\n\r\n    $(\"a#userdetails" +
                    "\").on(\"click\", function (event) {\r\n        event.preventDefault();\r\n\r\n\r\n        " +
                    "if ($(\"#userdetailsdiv\").css(\"display\") == \"none\") {\r\n            $(\"#userdetai" +
                    "lsdiv\").load(\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        3163,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        3189,
                        8718,
                        true});
            // The banner runs only when window.banner and window.bannershown are both truthy. Its
            // text is fetched from customdata/ plus the banner's name and then shown through
            // CustomConfirmdialog.
            @__w.Write("UserSettings.aspx\", function () {\r\n                $(\"#userdetailsdiv\").show();\r\n            });\r\n        }\r\n        else $(\"#userdetailsdiv\").hide();\r\n    });\r\n\r\n    // the customer's banner, once a session, before the site is used\r\n    if (window.banner && window.bannershown) {\r\n        $.get('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        11907,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        11932,
                        161,
                        true});
            // Ok posts bannershown to AssetActions.aspx and keeps the user on the page. Cancel or
            // closing the dialog sends the browser to login.aspx?lo=1, because an unanswered close
            // calls back false. If the fetched text is empty, CustomConfirmdialog answers true
            // without showing anything, so bannershown is posted silently.
            @__w.Write("customdata/\' + window.banner, function(data) {\r\n            CustomConfirmdialog(" +
                    "data, function(conf) {\r\n                if (conf) {\r\n                    $.pos" +
                    "t(\'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        12093,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        12118,
                        83,
                        true});
            @__w.Write("AssetActions.aspx?action=bannershown\');\r\n                } else window.location" +
                    " = \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        12201,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        12226,
                        35,
                        true});
            @__w.Write("login.aspx?lo=1\';\r\n            }, \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        12261,
                        47,
                        false});
            // Writes '3' when the current user's CustomAuth is true and '2' otherwise, as a third
            // argument of the CustomConfirmdialog call. User.Current() is read at render time, so
            // the digit belongs to whoever fetched this script.
            @__w.Write(GARTATRO.User.Current().CustomAuth ? "3" : "2");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        12308,
                        1633,
                        true});
            // days || 3650 gives 3650 days when days is 0 or missing; setCookie("updatefound",
            // "5", 1) expires one day from now. The value is URI-encoded, and getCookie undoes
            // this with decodeURIComponent. path=/ makes the cookie visible to every page of the
            // host.
            @__w.Write("');\r\n        });\r\n    }\r\n\r\n    // a cookie of the site (secure on https)\r\n    window.setCookie = function (name, value, days) {\r\n        var expires = new Date();\r\n        expires.setDate(expires.getDate() + (days || 3650));\r\n        document.cookie = name + \"=\" + encodeURIComponent(value) + \"; expires=\" + expires.toUTCString() + \"; path=/");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        13941,
                        51,
                        false});
            // IsSecureConnection is true for HTTPS requests, so '; secure' is appended only then.
            // A script fetched over plain HTTP writes cookies without that flag.
            @__w.Write(this.Request.IsSecureConnection ? "; secure" : "");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Same tracing call as all the others, with its five arguments filled into the local
            // array first.
            args = new object[5];
            args[0] = @__w;
            args[1] = "/js/main.master.js.aspx";
            args[2] = 13992;
            args[3] = 1483;
            args[4] = true;
            @__PageInspector_BeginRenderTracing(args);
            // refreshcache does its work only while document.hidden is false. A hidden tab still
            // makes one request every 30 seconds, but to SessionHeartbeat.ashx, and redraws
            // nothing.
            @__w.Write("\";\r\n    };\r\n\r\n    // the helpdesk's cache, every 30 seconds while the page is seen\r\n    function refreshcache() {\r\n        if (!document.hidden) {");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        15475,
                        82,
                        false});
            // RefreshCache.aspx is fetched only for agents or configurers. All other users get the
            // heartbeat request instead, in the else branch at the end of this block. The whole
            // JSON handler lives inside this branch: notifications, tickets, reminders, mail
            // servers, scan servers and the building index.
            if (((this.Request["agent"] == "1") 
                        || (this.Request["canconfigure"] == "1"))) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            15557,
                            25,
                            true});
                // getJSON parses the reply before calling the handler. A failed request calls no
                // handler here, so the menus keep their last contents until the next run. A 401 is
                // caught by the global ajaxError handler at the end of the script.
                @__w.Write("\r\n            $.getJSON(\'");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            15582,
                            25,
                            false});
                // The same PathPrefix() as elsewhere, so RefreshCache.aspx is requested under the
                // application's root.
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            15607,
                            67,
                            true});
                @__w.Write("helpdesk/RefreshCache.aspx\', function(data) {\r\n                    ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            15674,
                            33,
                            false});
                // The notifications, new tickets and event reminders are written only for agents.
                // A configurer who is not an agent gets the mail and scan server parts only.
                if ((this.Request["agent"] == "1")) {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                15707,
                                307,
                                true});
                    // The tbody is emptied before each rebuild, so rows never pile up across runs.
                    // $.map turns the Notifications object into an array. The comparator returns 1
                    // when a.Date is smaller, so larger Dates sort first and equal ones compare as
                    // 0. Each entry is then written as one row.
                    @__w.Write("                    // the notifications of the tickets this agent follows\r\n                    $('#notificationsdiv tbody').empty();\r\n                    var lastdate = '';\r\n                    // newest first, as the cache holds them (an object keyed by history id is walked in the ids' order)\r\n                    $.each($.map(data.Notifications, function (n) { return n; }).sort(function (a, b) { return a.Date < b.Date ? 1 : a.Date > b.Date ? -1 : 0; }), function () {\r\n                        if (this.UserID == ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                16014,
                                31,
                                false});
                    // The current user's ID is written as a number literal after this.UserID ==,
                    // so notifications about changes this user made return early and get no row.
                    // HtmlEncode leaves a number's digits unchanged.
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(((object)(GARTATRO.User.Current().UserID))));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                16045,
                                1131,
                                true});
                    // Each row carries data-id for the history entry and data-tid for the ticket.
                    // The delegated .notificationcheck handler posts data-id as ids and removes
                    // the row.
                    @__w.Write(") return;\r\n                        var text, row = $('<tr class=\"notification\" data-id=\"' + this.HistoryID + '\" data-tid=\"' + this.TicketID + '\"><td><img alt=\"\" src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                17176,
                                25,
                                false});
                    // The images are site-relative too, so their src starts with the same prefix
                    // as every page URL.
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                17201,
                                152,
                                true});
                    // The row's bell picks bell.png for IsNew and bell_grey.png otherwise, but its
                    // inline style keeps it hidden. The tick after it is the visible clear button
                    // that .notificationcheck binds.
                    @__w.Write("images/bell\' + (this.IsNew ? \'\' : \'_grey\') + \'.png\" align=\"top\" style" +
                            "=\"margin: 1px 7px 7px; visibility: hidden;\"\\/><br\\/><img title=\"clear\" al" +
                            "t=\"\" src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                17353,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                17378,
                                213,
                                true});
                    // The text cell is a block link to the ticket. The row's markup and this cell
                    // are built as separate strings and joined by row.append(text) before the row
                    // is appended to the body.
                    @__w.Write("images/tick.png\" class=\"notificationcheck btn\" align=\"top\" style=\"margin: " +
                            "1px 7px 7px;\"\\/><\\/td><\\/tr>\');\r\n                        text = \'<td width=" +
                            "\"100%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                17591,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                17616,
                                553,
                                true});
                    // The ticket number is written as is and the subject through htmlEncode.
                    // makeTicketHistoryItem, defined at the end of this script, renders the
                    // change. A DispatcherRuleApplied entry leaves out the 'by name' part, and its
                    // rule name reaches the text through makeTicketHistoryItem's last argument.
                    @__w.Write("helpdesk/Ticket.aspx?tid=' + this.TicketID + '\"><b>#' + this.TicketID + '<\\/b> ' + htmlEncode(this.Subject) + '<div>' + makeTicketHistoryItem(this.TypeID, this.Action, this.ActionName, this.Type, this.IconColor, '', '', this.RuleName) +\r\n" +
                            "                            '<\\/div><div>' + (this.TypeID == historyType.DispatcherRuleApplied ? '' : ' ' + htmlEncode('"); // the change, as the masters' notificationsInit
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                18169,
                                52,
                                false});
                    // Tr.Do with encoding None writes the translation unchanged, between the
                    // single quotes of the script's htmlEncode call.
                    @__w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.None));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                18221,
                                128,
                                true});
                    // The date cell takes this.Date through $.format.date, with the pattern
                    // written next.
                    @__w.Write("\') + \' <b>\' + htmlEncode(this.Name) + \'<\\/b>\') + \'<\\/div><div style=\"font-size: 11" +
                            "px;\">@\' + (lastdate == \'\' ? $.format.date(this.Date, \"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                18349,
                                37,
                                false});
                    // The current user's DateTimeFormat is written as the pattern string, so the
                    // cache's dates read in that user's format.
                    @__w.Write(GARTATRO.User.Current().DateTimeFormat);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                18386,
                                718,
                                true});
                    // The placeholder row depends on NotificationCount from the server, not on how
                    // many rows the loop above added.
                    @__w.Write("\") : lastdate) + '<\\/div><\\/a><\\/td>';\r\n                        $('#notificationsdiv tbody').append(row.append(text));\r\n                    });\r\n                    if (data.NotificationCount == 0) {\r\n                        $('#notificationsdiv tbody').append('<tr><td>' + htmlEncode('");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19104,
                                67,
                                false});
                    // The translated text, followed by a period, fills the single placeholder
                    // cell.
                    @__w.Write(GARTATRO.Tr.Do("No notifications", GARTATRO.Tr.TranslationEncoding.None));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19171,
                                130,
                                true});
                    @__w.Write("\') + \'.<\\/td><\\/tr>\');\r\n                    }\r\n                    \r\n      " +
                            "              $(\'#notifications > a img\').attr(\'src\', \'");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19301,
                                25,
                                false});
                    // The menu's bell is bell.png when NotificationCount is above 0 and
                    // bell_grey.png otherwise. The number beside it is set separately by
                    // notificationsListDisplay at the end of the handler, from the rows actually
                    // drawn.
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19326,
                                437,
                                true});
                    // Each unassigned ticket appends one row to the string table. An empty list
                    // leaves table as '', so the || further down falls back to the placeholder
                    // row.
                    @__w.Write("images/bell' + (data.NotificationCount > 0 ? '' : '_grey') + '.png');\r\n\r\n                    // the new tickets that no agent has\r\n                    var table = '';\r\n                    $.each(data.Unassigned, function () {\r\n                        table += '<tr><td><img src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19763,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19788,
                                147,
                                true});
                    @__w.Write("images/star.png\" alt=\"New\"\\/><\\/td>\';\r\n                        table +="+
                            " \'<td width=\"100%\"><a class=\"stoppropagation\" style=\"display: block;\" href" +
                            "=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19935,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19960,
                                254,
                                true});
                    // The subject goes through htmlEncode. TypeColor is placed into the style
                    // attribute as given. TypeName is escaped by passing it through a detached
                    // div's text().
                    @__w.Write("helpdesk/Ticket.aspx?tid=\' + this.TicketID + \'\"><b style=\"width: 100%;\">#\' " +
                            "+ this.TicketID + \': \' + htmlEncode(this.Subject) + \'<\\/b>\';\r\n                        tabl" +
                            "e += \'<div style=\"margin-top: 5px; color:\' + this.TypeColor + \';\"><img alig" +
                            "n=\"absbottom\" alt=\"\" src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                20214,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                20239,
                                215,
                                true});
                    // Icon is a file name under helpdesk/icons/, shown before the type's name in
                    // the ticket's type colour.
                    @__w.Write("helpdesk/icons/\' + this.Icon + \'\"\\/>&nbsp;\' + $(\'<div/>\').text(this.Typ" +
                            "eName).html() + \'<\\/div>\';\r\n                        table += \'<div styl" +
                            "e=\"font-size: 11px; margin-top: 5px;\">@\' + $.format.date(this.Date, \"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                20454,
                                37,
                                false});
                    // The same per-user DateTimeFormat as the notifications, so both lists show
                    // dates alike.
                    @__w.Write(GARTATRO.User.Current().DateTimeFormat);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                20491,
                                802,
                                true});
                    // html() replaces the body in one step, so the list is rebuilt from scratch on
                    // every run.
                    @__w.Write("\") + '<\\/div><\\/a><\\/td><\\/tr>';\r\n                    });\r\n                    $('#newtickets tbody').html(table || '<tr><td>' + htmlEncode('");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                21293,
                                63,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("No new tickets", GARTATRO.Tr.TranslationEncoding.None));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                21356,
                                293,
                                true});
                    // The star is star.png when UnassignedCount is above 0 and star_grey.png
                    // otherwise. After this, the reminders loop begins.
                    @__w.Write("') + '.<\\/td><\\/tr>');\r\n                    $('#newtickets > a img').attr('src', '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                21649,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                21674,
                                1845,
                                true});
                    @__w.Write("images/star' + (data.UnassignedCount > 0 ? '' : '_grey') + '.png');\r\n\r\n                    // the event reminders\r\n                    var events = '';\r\n                    for (var j = 0; j < data.EventReminders.length; j++) {\r\n                        var nextDateFormat;\r\n                        if (data.EventReminders[j].Event.IsAllDay) {\r\n                            nextDateFormat = '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                23519,
                                56,
                                false});
                    // GetJMoment writes a moment format string for the user: a date pattern for
                    // all-day events and a date-and-time pattern below. Each is placed between
                    // single quotes as the value of nextDateFormat.
                    @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.Date, false, true, false));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                23575,
                                91,
                                true});
                    @__w.Write("\';\r\n                            }else {\r\n                              " +
                            "  nextDateFormat = \'");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                23666,
                                65,
                                false});
                    @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateTime, false, true, false));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                23731,
                                828,
                                true});
                    // reminder is true when ReminderTypes contains 0; any other entry is a change
                    // made by another user. Example: ReminderTypes [0, 2] counts as a reminder and
                    // gets the due text with the snooze controls. [2] alone gets the who-and-when
                    // text and a clear tick.
                    @__w.Write("';\r\n                        }\r\n                        // a reminder (EventInfoType.Reminder, 0) or a change of the event by another user\r\n                        var ev = data.EventReminders[j].Event, reminder = data.EventReminders[j].ReminderTypes.indexOf(0) > -1;\r\n                        var event = '<tr class=\"eventreminder\" data-id=\"' + ev.EventID + '\"><td><img alt=\"\" src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                24559,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                24584,
                                689,
                                true});
                    @__w.Write("images/calendar.png\"\\/><\\/td><td width=\"100%\"><a class=\"stoppropagation\" style=\"display: block;\" href=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                25273,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                25298,
                                739,
                                true});
                    // The title links to the calendar with reid set to the EventID and edit=1.
                    // ev.Start is formatted with the pattern chosen above, and the translated 'all
                    // day' is appended in parentheses for all-day events.
                    @__w.Write("Calendar/Default.aspx?reid=' + ev.EventID + '&edit=1\"><b>' + htmlEncode(ev.Title) + '<\\/b><\\/a>';\r\n                        event += '<div>' + new moment(ev.Start).format(nextDateFormat) + (ev.IsAllDay ? ' (' + htmlEncode('");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26037,
                                57,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("all day", GARTATRO.Tr.TranslationEncoding.None));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26094,
                                437,
                                true});
                    // A reminder shows its DueString. A change shows ReminderTypeString followed
                    // by the translated 'by' and the user's name.
                    @__w.Write("') + ')' : '') + '<\\/div>';\r\n                        if (reminder) event += '<div>' + htmlEncode(data.EventReminders[j].DueString) + '<\\/div>';\r\n                        else {\r\n                                event += '<div style=\"font-size: 11px;\"><b style=\"color: #334499; font-weight: normal;\">' + htmlEncode(data.EventReminders[j].ReminderTypeString + ' ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26531,
                                52,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.None));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26583,
                                228,
                                true});
                    @__w.Write("\') + \' \' + data.EventReminders[j].User.Name + \'.</b>&nbsp;\';\r\n                  " +
                            "              event += \'<b style=\"color: #334499; font-weight: normal; f" +
                            "ont-size: 11px;\">@\' + new moment(data.EventReminders[j].ChangeDate).format(" +
                            "\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26811,
                                64,
                                false});
                    // ChangeDate always uses the date-and-time pattern, whether or not the event
                    // is all-day.
                    @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateTime, false, true, false));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26875,
                                684,
                                true});
                    @__w.Write("\") + '<\\/b><\\/div>';\r\n                                event += '<div><a href=\"#\" class=\"checkevent\" title=\"clear\"><img alt=\"clear\" src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                27559,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                27584,
                                540,
                                true});
                    // Only reminders get the snooze select, offering 5, 15 and 60, plus 1440 (one
                    // day in minutes) for all-day events. The snooze handler posts the selected
                    // value as min.
                    @__w.Write("images/tick.png\"\\/><\\/a><\\/div>';\r\n                        }\r\n                        if (reminder) event += '<div><select class=\"snoozeselect\"><option value=\"5\">5<\\/option><option value=\"15\">15<\\/option><option value=\"60\">60<\\/option>' + (ev.IsAllDay ? '<option value=\"1440\">' + htmlEncode('");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                28124,
                                57,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("all day", GARTATRO.Tr.TranslationEncoding.None));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                28181,
                                1027,
                                true});
                    @__w.Write("') + '<\\/option>' : '') + '<\\/select> <a href=\"#\" class=\"snoozeevent\"><b>' + htmlEncode('");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                29208,
                                56,
                                false});
                    // Snooze and Dismiss are links with href="#", and their delegated handlers
                    // call preventDefault, so the page does not jump.
                    @__w.Write(GARTATRO.Tr.Do("Snooze", GARTATRO.Tr.TranslationEncoding.None));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                29264,
                                318,
                                true});
                    @__w.Write("') + '<\\/b><\\/a> <a href=\"#\" class=\"dismissevent\">' + htmlEncode('");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                29582,
                                57,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("Dismiss", GARTATRO.Tr.TranslationEncoding.None));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                29639,
                                1238,
                                true});
                    // The span shows the number of entries, and the whole #eventreminders item is
                    // hidden when the array is empty.
                    @__w.Write("') + '<\\/a><\\/div>';\r\n                        events += event + '<\\/td><\\/tr>';\r\n                    }\r\n                    $('#eventreminders tbody').html(events);\r\n                    $('#eventreminders > a span').text(data.EventReminders.length);\r\n                    $('#eventreminders').toggle(data.EventReminders.length > 0);");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                30877,
                                6,
                                false});
                }
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            30883,
                            427,
                            true});
                // Each Mailservers entry is read as an array of strings. [1] is the state, [3] and
                // [2] form the heading, [4] and [5] are error texts, and [6] is the last try. Any
                // state other than '0' sets mailerror. Even indexes get the grey background.
                // Example: states '0' and '4' give a plain row and a row with a spinner, and the
                // exclamation globe shows because '4' is not '0'.
                @__w.Write("\r\n                    // the mail servers, each with its state (1 an error of its incoming or outgoing mail, 2 no mail server picked, 3 the scanning server\r\n                    // down, 4 busy), as Client.master draws them: the globe shows where one is not 0\r\n                    var mailrows = '', mailerror = false;\r\n                    $.each(data.Mailservers, function (i) {\r\n                        if (this[1] != '0') mailerror = true;\r\n                        mailrows += '<tr' + (i % 2 == 0 ? ' style=\"background-color: #f6f6f6;\"' : '') + '><td><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            31310,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            31335,
                            478,
                            true});
                // For state '1', [4] and [5] each add their own red note only when non-empty, both
                // followed by [6]. A state '1' entry with both empty adds no note but still counts
                // as an error.
                @__w.Write("images/globe-green.png\" align=\"absbottom\" width=\"16\" height=\"16\" style=\"padding-top: 1px;\"\\/>&nbsp;<b style=\"white-space: nowrap;\">' + htmlEncode(this[3]) + '<\\/b>&nbsp;(' + htmlEncode(this[2]) + ')<br\\/>';\r\n                        if (this[1] == '1') {\r\n                            if (this[4] != '') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            31813,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            31838,
                            396,
                            true});
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;Incoming mail error: ' + htmlEncode(this[4]) + '<br\\/>(Last tried:&nbsp;' + htmlEncode(this[6]) + ')<\\/span>';\r\n                            if (this[5] != '') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            32234,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            32259,
                            396,
                            true});
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;Incoming mail error: ' + htmlEncode(this[5]) + '<br\\/>(Last tried:&nbsp;' + htmlEncode(this[6]) + ')<\\/span>';\r\n                        }\r\n                        else if (this[1] == '2') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            32655,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            32680,
                            279,
                            true});
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;No mailing server selected.<\\/span>';\r\n                        else if (this[1] == '3') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            32959,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            32984,
                            268,
                            true});
                @__w.Write("images/everror.png\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;Scanserver down.<\\/span>';\r\n                        else if (this[1] == '4') mailrows += '<span style=\"color: red; float: left;\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            33252,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            33277,
                            567,
                            true});
                // The body is replaced on every run. mailerror chooses between showing
                // #mailservererrors with the exclamation globe and hiding that item entirely, so a
                // list with no errors cannot be opened from the menu.
                @__w.Write("img/spinnerSmall.gif\" width=\"16\" height=\"16\" style=\"float: left;\"\\/>&nbsp;<\\/span>';\r\n                        mailrows += '<\\/td><\\/tr>';\r\n                    });\r\n                    $('#mailservererrorsdiv tbody').html(mailrows);\r\n                    if (mailerror) {\r\n                        $('#mailservererrors').show().find('img').attr('src', '");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            33844,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            33869,
                            145,
                            true});
                @__w.Write("images/globe--exclamation.png\');\r\n                        }\r\n                    " +
                        "    else $(\'#mailservererrors\').hide(); \r\n\r\n                    ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            34014,
                            68,
                            false});
                if (((this.Request["agent"] == "1") 
                            || (this.Request["canconfigure"] == "1"))) {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                34082,
                                560,
                                true});
                    // stateicons is indexed by state number. Only state 0 adds an entry, so the
                    // list holds only offline scanning servers, each drawn with stateicons[0].
                    // parseInt with radix 10 and || 0 send a missing or non-numeric state to 0.
                    // Example: ['A', '2'] adds nothing, while ['B', 'x'] lists B as offline.
                    @__w.Write("                    // the scanning servers, each with its state's icon (0 offline, 1 online, 2 scanning ...)\r\n                    var stateicons = [\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                34642,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                34667,
                                326,
                                true});
                    @__w.Write("images/server--exclamation.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                34993,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                35018,
                                414,
                                true});
                    @__w.Write("images/server.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                35432,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                35457,
                                347,
                                true});
                    @__w.Write("images/server--arrow.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                35804,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                35829,
                                351,
                                true});
                    @__w.Write("images/server--pencil.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                36180,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                36205,
                                353,
                                true});
                    @__w.Write("images/server--minus.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                36558,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                36583,
                                358,
                                true});
                    @__w.Write("images/server--plus.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                36941,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                36966,
                                349,
                                true});
                    @__w.Write("images/server--clock.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                37315,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                37340,
                                353,
                                true});
                    @__w.Write("images/server--lightning.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                37693,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                37718,
                                366,
                                true});
                    @__w.Write("images/server--cross.png',\r\n                        '");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                38084,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                38109,
                                757,
                                true});
                    // #scanservererrors is shown only when at least one server was listed.
                    // userwidth is #userdetails' outer width, or 0 when that element is missing,
                    // and the arrow's position below starts from it.
                    @__w.Write("images/server--tick.png'\r\n                    ];\r\n                    var scanerrors = '';\r\n                    $.each(data.ScanServers, function () {\r\n                        var state = parseInt(this[1], 10) || 0;\r\n                        if (state == 0) scanerrors += '<div><img alt=\"\" src=\"' + stateicons[state] + '\"\\/> ' + htmlEncode(this[0]) + '<\\/div>';\r\n                    });\r\n                    $('#scanservererrorsdiv span').html(scanerrors);\r\n                    $('#scanservererrors').toggle(scanerrors != '');\r\n                    var userwidth = $('#userdetails').outerWidth() || 0;");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                38866,
                                35,
                                false});
                    // The arrow's right offset is userwidth plus a constant picked by the agent
                    // flag and by whether the globe is currently hidden. Example: userwidth 120
                    // with a hidden globe gives 120 + 219 = 339px for an agent, and 120 + 106 =
                    // 226px for a configurer who is not an agent.
                    if ((this.Request["agent"] == "1")) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/js/main.master.js.aspx",
                                    38901,
                                    201,
                                    true});
                        @__w.Write("\r\n                            $(\'#scanservererrorsdiv .rightmenuitemarrow\').css({ \'right\': " +
                                "userwidth + ($(\'#mailservererrors\').css(\'display\') == \'none\' ? 219 : 252) + \'px\' });\r\n" +
                                "                        ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/js/main.master.js.aspx",
                                    39102,
                                    13,
                                    false});
                    }
                    else {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/js/main.master.js.aspx",
                                    39115,
                                    201,
                                    true});
                        @__w.Write("\r\n                            $(\'#scanservererrorsdiv .rightmenuitemarrow\').css({ \'right\': " +
                                "userwidth + ($(\'#mailservererrors\').css(\'display\') == \'none\' ? 106 : 140) + \'px\' });\r\n" +
                                "                        ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/js/main.master.js.aspx",
                                    39316,
                                    31,
                                    false});
                    }
                }
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            39347,
                            211,
                            true});
                // BuildingIndex shows or hides every .buildingindex element.
                // notificationsListDisplay runs last, for every user who gets RefreshCache, and
                // sets the bell's count from the .notification rows present. For a non-agent this
                // handler draws none.
                @__w.Write("\r\n\r\n                    if (data.BuildingIndex) $(\'.buildingindex\').show(" +
                        ");\r\n                    else $(\'.buildingindex\').hide();\r\n\r\n                   " +
                        " notificationsListDisplay();\r\n            });\r\n            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            39558,
                            27,
                            false});
            }
            else {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            39585,
                            25,
                            true});
                // Users with neither flag only make a request to SessionHeartbeat.ashx, and the
                // reply is ignored.
                @__w.Write("\r\n                $.get(\'");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            39610,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            39635,
                            47,
                            true});
                @__w.Write("helpdesk/SessionHeartbeat.ashx\');\r\n            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            39682,
                            7,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        39689,
                        33,
                        true});
            // Closes the visible-page branch. While document.hidden is true, every user only makes
            // the heartbeat request.
            @__w.Write("\r\n        }\r\n        else $.get(\'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        39722,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        39747,
                        482,
                        true});
            // refreshcache runs once when the ready callback reaches it, then every 30000 ms. The
            // interval's id is not kept, so polling lasts as long as the page. The click handlers
            // that follow are delegated on document, so rows that refreshcache adds later still
            // respond.
            @__w.Write("helpdesk/SessionHeartbeat.ashx');\r\n    }\r\n    refreshcache();\r\n    setInterval(refreshcache, 30000);\r\n\r\n    // a notification seen: the helpdesk forgets it\r\n    $(document).on('click', '.notificationcheck', function (e) {\r\n        e.stopPropagation();\r\n        var row = $(this).closest('tr');\r\n        $.post('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        40229,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        40254,
                        655,
                        true});
            // The row is removed only after the post succeeds, and then the bell's count is
            // redrawn. A failed post leaves the row in place. stopPropagation keeps the click from
            // reaching the link or handlers above it.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=checknotification', { ids: row.attr('data-id') }, function () {\r\n            row.remove();\r\n            notificationsListDisplay();\r\n        });\r\n    });\r\n\r\n    // an event reminder snoozed or dismissed, a change of an event cleared (as the Tasks widget posts them): the list again\r\n    $(document).on('click', '#eventreminders .snoozeevent', function (e) {\r\n        e.preventDefault();\r\n        var row = $(this).closest('tr');\r\n        $.post('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        40909,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        40934,
                        1044,
                        true});
            // The snooze posts the row's event id as eid and the selected minutes as min, then
            // calls refreshcache so the list is redrawn from the server's answer.
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=snoozeevent', { eid: row.attr('data-id'), min: row.find('.snoozeselect').val() }, refreshcache);\r\n    });");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        42800,
                        922,
                        true});
            // One delegated handler serves both the Dismiss link and the clear tick, picking the
            // page by the clicked element's class. dismissevent goes to HelpdeskActions.aspx, and
            // checkevent to HelpdeskActions2.aspx. Both send the row's data-id as eid and then
            // redraw with refreshcache.
            @__w.Write("    $(document).on('click', '#eventreminders .dismissevent, #eventreminders .checkevent', function (e) {\r\n        e.preventDefault();\r\n        $.post('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        43722,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        43747,
                        507,
                        true});
            // Enter (key 13) in the asset search sends the URI-encoded text to goto.aspx as s.
            // There is no length check, so even an empty search navigates.
            @__w.Write("helpdesk/' + ($(this).hasClass('dismissevent') ? 'HelpdeskActions.aspx?action=dismissevent' : 'HelpdeskActions2.aspx?action=checkevent'), { eid: $(this).closest('tr').attr('data-id') }, refreshcache);\r\n    });\r\n\r\n    // the menu's searches: assets, tickets, knowledgebase articles\r\n    $('#searchinmenu').on('keypress', function (e) {\r\n        if (e.which == 13) {\r\n            e.preventDefault();\r\n            window.location = '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        44254,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        44279,
                        589,
                        true});
            // The ticket search trims first and needs at least 3 characters. Example: ' ab ' trims
            // to 'ab', length 2, which shows the translated 'Not enough characters!'. '' shows
            // 'Empty'. 'abc' shows a spinner and opens the ticket list with search=abc.
            @__w.Write("goto.aspx?s=' + encodeURIComponent($(this).val());\r\n        }\r\n    });\r\n    $('#ticketsearchinmenu').on('keypress', function (e) {\r\n        if (e.which == 13) {\r\n            e.preventDefault();\r\n            var search = $.trim($(this).val());\r\n            if (search.length > 2) {\r\n                $('#ticketsearcherrinmenu').html('<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        44868,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        44893,
                        258,
                        true});
            @__w.Write("img/spinnerSmall.gif\"/>');\r\n                window.location = '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        45151,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        45176,
                        268,
                        true});
            @__w.Write("helpdesk/Tickets.aspx?search=' + encodeURIComponent(search);\r\n            } else if (search.length > 0) {\r\n                $('#ticketsearcherrinmenu').text('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        45444,
                        71,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Not enough characters", GARTATRO.Tr.TranslationEncoding.None));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        45515,
                        70,
                        true});
            @__w.Write("!\');\r\n        } else {\r\n            $(\'#ticketsearcherrinmenu\').text(\'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        45585,
                        55,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Empty", GARTATRO.Tr.TranslationEncoding.None));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        45640,
                        982,
                        true});
            @__w.Write("');\r\n            }\r\n        }\r\n    });\r\n    $('#kbsearchinmenu').on('keypress', function (e) {\r\n        if (e.which == 13) {\r\n            e.preventDefault();\r\n            $('#kbsearchinmenuerr').html('<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        46622,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        46647,
                        85,
                        true});
            // The spinner appears as soon as Enter is pressed, before any request, and stays until
            // the browser leaves the page.
            @__w.Write("img/spinnerSmall.gif\"/>\');\r\n        $(\'#kbsearchinmenuerr\').show();\r\n        $.pos" +
                    "t(\'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        46732,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        46757,
                        241,
                        true});
            // The search is HTML-escaped through a detached div, URI-encoded, and posted to
            // setkbsearch. Only after that post succeeds does the browser go to the knowledgebase,
            // with the unescaped text as srch. A failed post leaves the spinner showing and the
            // page unchanged.
            @__w.Write("Knowledgebase/KnowledgebasePageActions.aspx?action=setkbsearch\', \r\n        {\r\n  " +
                    "          search: encodeURIComponent($(\'<div/>\').text($(\'#kbsearchinmenu\').val()" +
                    ").html())\r\n        }).done( function(msg) { \r\n                window.location =" +
                    " \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        46998,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        47023,
                        1683,
                        true});
            @__w.Write("Knowledgebase/Default.aspx?srch=' + encodeURIComponent($('#kbsearchinmenu').val()); // the words the knowledgebase's search (srch) reads\r\n            });\r\n        }\r\n    });\r\n\r\n    // logging off\r\n    $('#logout').on('click', function (e) {\r\n        e.preventDefault();\r\n        $.post('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        48706,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        48731,
                        412,
                        true});
            // Logout leaves the page only after the post succeeds. The lo=1 flag on login.aspx
            // matches the banner's refusal path.
            @__w.Write("UserActions.aspx?action=logout', function () {\r\n            window.location = '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        49143,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        49168,
                        1152,
                        true});
            // Closes the document-ready callback. What follows is bound on document when the
            // script is evaluated, so it also works for elements that appear later.
            @__w.Write("login.aspx?lo=1';\r\n        });\r\n    });\r\n});");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        50320,
                        47,
                        false});
            // int.Parse throws when servers is absent or not an integer, so every request for this
            // script must carry a number. Only a value above 1 binds the toggle; with one server,
            // clicking #scanservererrors does not open the list.
            if ((int.Parse(this.Request["servers"]) > 1)) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            50367,
                            8563,
                            true});
                @__w.Write("\r\n// more than one scanning server: the servers' menu opens their list\r\n$(document).on('click', '#scanservererrors', function (e) {\r\n    e.preventDefault();\r\n    $('#scanservererrorsdiv').toggle();\r\n});");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            58930,
                            7,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        58937,
                        112,
                        true});
            // Bound to mousedown rather than click, so the middle button (e.which 2) also triggers
            // the dialog and the ticket can then open in a new tab.
            @__w.Write("\r\n     \r\n$(document).on(\'mousedown\', \'#gototicket\', function(e) {\r\n    e.preventD" +
                    "efault();\r\n    StandardDialog(\'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59049,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59074,
                        53,
                        true});
            // StandardDialog loads the jump form, posts it, and passes the raw reply to this
            // callback. The callback parses it as JSON with Error and Emsg; on success Emsg is the
            // ticket id used in both branches.
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59127,
                        62,
                        false});
            // The translated title is written between single quotes with encoding None, so the
            // text goes in as Tr.Do returns it.
            @__w.Write(GARTATRO.Tr.Do("Go to ticket", GARTATRO.Tr.TranslationEncoding.None));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59189,
                        128,
                        true});
            @__w.Write("\', function (data) {\r\n        var dat = JSON.parse(data);\r\n        if (!da" +
                    "t.Error) {\r\n            if(e.which == 2) window.open(\'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59317,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59342,
                        87,
                        true});
            @__w.Write("helpdesk/ticket.aspx?tid=\' + dat.Emsg, \'_blank\');\r\n            else window.loca" +
                    "tion = \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59429,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59454,
                        1002,
                        true});
            // On error, Emsg is the message for CustomAlert, shown with the 'error' dialog class
            // and an empty title.
            @__w.Write("helpdesk/ticket.aspx?tid=' + dat.Emsg;\r\n        }\r\n        else CustomAlert(dat.Emsg, '', 'error');\r\n    });\r\n});\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        60456,
                        40,
                        false});
            // Agents get handlers that open the bell, star, calendar and globe lists. Everyone
            // else gets a bell click that only cancels the link's navigation.
            if ((this.Request["agent"] == "1")) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            60496,
                            410,
                            true});
                // Opening the bell's list posts notificationschecked; closing it posts nothing.
                // PathPrefix() is joined into this string directly rather than written by its own
                // call, with the same result in the output.
                @__w.Write("// the bell opens the notifications (agents), which are then seen (notificationschecked: the agent's htblagents.notificationschecked, which IsNew reads)\r\n$(document).on('click', '#notifications > a', function (e) {\r\n    e.preventDefault();\r\n    $('#notificationsdiv').toggle();\r\n    if ($('#notificationsdiv').is(':visible')) $.post('" + GARTATRO.General.PathPrefix() + "helpdesk/HelpdeskActions.aspx?action=notificationschecked');\r\n});\r\n// the star opens the new tickets (agents)\r\n$(document).on('click', '#newtickets > a', function (e) {\r\n    e.preventDefault();\r\n    $('#newtickets table').toggle();\r\n});\r\n// the calendar's icon opens the event reminders (agents)\r\n$(document).on('click', '#eventreminders > a', function (e) {\r\n    e.preventDefault();\r\n    $('#eventreminders table').toggle();\r\n});\r\n// the globe opens the mail servers (agents)\r\n$(document).on('click', '#mailservererrors > a', function (e) {\r\n    e.preventDefault();\r\n    $('#mailservererrorsdiv').toggle();\r\n});");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            60906,
                            12,
                            false});
            }
            else {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            60918,
                            409,
                            true});
                @__w.Write("// no notifications but for agents\r\n$(document).on('click', '#notifications > a', function (e) {\r\n    e.preventDefault();\r\n});");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            61327,
                            5,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        61332,
                        471,
                        true});
            // Bound for every user. Clearing posts clearallnotifications and, once that succeeds,
            // replaces the list with a single translated 'No notifications.' row and greys the
            // bell. The count beside the bell is left to the next refreshcache.
            @__w.Write("\r\n// all notifications seen\r\n$(document).on('click', '#clearnotifications', function (e) {\r\n    e.preventDefault();\r\n    $.post('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        61803,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        61828,
                        400,
                        true});
            @__w.Write("helpdesk/HelpdeskActions2.aspx?action=clearallnotifications', function () {\r\n        $('#notificationsdiv tbody').html('<tr><td><div>");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        62228,
                        67,
                        false});
            @__w.Write(GARTATRO.Tr.Do("No notifications", GARTATRO.Tr.TranslationEncoding.None));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        62295,
                        79,
                        true});
            @__w.Write(".</div><\\/td><\\/tr>\');\r\n                $(\'#notifications a img\').attr(\'src" +
                    "\', \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        62374,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        62399,
                        821,
                        true});
            // loadingimg and smallloadingimg are globals set when the script is evaluated, before
            // ready, so page scripts can insert them at any time.
            @__w.Write("images/bell_grey.png');\r\n    });\r\n});\r\n\r\n// the pictures the pages show while they load\r\nwindow.loadingimg = '<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        63220,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        63245,
                        366,
                        true});
            @__w.Write("images/loading.gif\" />';\r\nwindow.smallloadingimg = '<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        63611,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        63636,
                        838,
                        true});
            // Any AJAX reply with status 401 sends the browser to login.aspx. StandardDialog's own
            // error handler skips 401 and leaves it to this handler, so no alert appears before
            // the redirect.
            @__w.Write("img/spinnerSmall.gif\" />';\r\n\r\n// a session that ended: the login\r\n$(document).ajaxError(function (e, xhr) {\r\n    if (xhr.status == 401) window.location = '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        64474,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        64499,
                        471,
                        true});
            // #load shows the loading image when an AJAX request starts with none pending, and
            // hides once all have finished. This includes the 30-second refreshcache calls.
            @__w.Write("login.aspx';\r\n});\r\n$(document).ajaxStart(function () { $('#load').html('<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        64970,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        64995,
                        936,
                        true});
            @__w.Write("images/loading.gif\" />').show(); }).ajaxStop(function () { $('#load').hide(); });");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // historyType (GARTATRO.Enums.HistoryType by name, and names: each type in words, translated, as the site writes them: Set personal) and
            // makeTicketHistoryItem: a change in words with the state, type, priority or agent that it set, in its style. Both masters' notifications
            // (their notificationsInit, refreshcache) and ticket.js's history write a change with them. The words that a few names run together in
            // lower case (Subscribertypealtered, TicketSLAchanged, Customfield...) are capitalised first, as the other names write them.
            @__w.Write("\r\nvar historyType = {");
            // Writes each HistoryType name as a key with its integer value, so script code such as
            // historyType.DispatcherRuleApplied yields the number that the JSON's TypeID holds.
            // Enum.GetValues lists the values in order of their numeric magnitude.
            foreach (GARTATRO.Enums.HistoryType type in System.Enum.GetValues(typeof(GARTATRO.Enums.HistoryType)))
                @__w.Write(" " + type + ": " + (int)type + ",");
            @__w.Write(" names: {");
            // Keys each value by its integer and writes the name in words. The first regex
            // capitalises the listed word endings when they follow a lower-case letter or SLA. The
            // second inserts a space before a capital that starts a lower-case word, or before a
            // run of two capitals, lower-casing the capital. Example: TicketSLAchanged becomes
            // TicketSLAChanged, then 'Ticket SLA changed'. Tr.Do translates the result and encodes
            // it for a JavaScript string.
            foreach (GARTATRO.Enums.HistoryType type in System.Enum.GetValues(typeof(GARTATRO.Enums.HistoryType)))
                @__w.Write(" " + (int)type + ": '" + GARTATRO.Tr.Do(System.Text.RegularExpressions.Regex.Replace(System.Text.RegularExpressions.Regex.Replace(type.ToString(),
                    "(?<=[a-z]|SLA)(field|type|user|removed|altered|changed|time|increased|added)", m => char.ToUpper(m.Value[0]) + m.Value.Substring(1)), "(?<=[a-z])(?=[A-Z]{2})|(?<=[A-Za-z])[A-Z](?=[a-z])", m => " " + m.Value.ToLower()), GARTATRO.Tr.TranslationEncoding.Javascript) + "',");
            // makeTicketHistoryItem returns the encoded name for typeid, or '' for an unknown id,
            // then actionname in a span, then rulename. color becomes the span's style only when
            // it contains a colon: 'color: red' is used, while 'red' leaves the style empty.
            // historyType and this function are top-level, so they exist before the first
            // RefreshCache reply calls them.
            @__w.Write(" } };\r\nfunction makeTicketHistoryItem(typeid, action, actionname, type, color, a, b, rulename) {\r\n    return htmlEncode(historyType.names[typeid] || '')"
                + " + (actionname ? ' <span style=\"' + (/:/.test(color) ? color : '') + '\">' + htmlEncode(actionname) + '<\\/span>' : '') + (rulename ? ' ' + htmlEncode(rulename) : '');\r\n}");
        }
        
        /// <summary>
        /// Type.GetType with throwOnError false returns null when the tracing assembly cannot be
        /// loaded, and GetMethod returns null for a missing name; either way the field stays null.
        /// Called only from the two static field initialisers, once each per application domain.
        /// </summary>
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType;
            helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Invokes the helper as a static method, with a null target and the array as its
        /// arguments. When the helper was not found, it does nothing, and the script text is
        /// written the same way.
        /// </summary>
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// The end counterpart of the begin call, with the same null check. It is called once for
        /// each begin on every rendering path.
        /// </summary>
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.js_main_master_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1166581000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
#pragma warning restore 1591
