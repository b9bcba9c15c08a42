/*
 * Renders the User Access & Roles configuration page as an ASP.NET page class that writes the head
 * and main content of the Config.master layout as literal HTML and inline script. It reads the
 * inherited DsTeams, DsRoles, OldWebroles and hasdemotickets members. FrameworkInitialize calls
 * __BuildControlTree, which sets the master page and binds the HeadContent and MainContent
 * templates to __BuildControlContent1 and __BuildControlContent2; those install __RenderContent1
 * and __RenderContent2 as render delegates. __RenderContent1 writes the client script that opens
 * dialogs and posts to HelpdeskUsersActions.aspx. __RenderContent2 writes the teams and roles
 * tables and the users toolbar and filter, and runs CurrentUsers.aspx for the first page of the
 * users list. Every write is wrapped in tracing calls that do nothing unless a helper type can be
 * loaded by name when the class is first used.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    /// The handler for ~/configuration/HelpdeskUsers/Default.aspx. IRequiresSessionState gives each
    /// request read-write session state. IHttpHandler lets ASP.NET hand the request straight to
    /// ProcessRequest, which defers to the inherited page.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class configuration_helpdeskusers_default_aspx : global::configuration_HelpdeskUsers_Default, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared by all instances. Once the first constructor has filled __fileDependencies, this
        /// turns true and later constructors skip that work. If two first requests arrive together,
        /// both may build the array, and each stores an equivalent list.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        /// <summary>
        /// The wrapped list of files this page depends on. The first constructor builds it, and
        /// FrameworkInitialize hands it to every instance through AddWrappedFileDependencies.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Each new instance records its app-relative path. The static dependency list is built on
        /// the first construction only. Every instance also sets the request's ScriptTimeout, which
        /// ASP.NET counts in seconds.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public configuration_helpdeskusers_default_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/configuration/HelpdeskUsers/Default.aspx";
            if ((global::ASP.configuration_helpdeskusers_default_aspx.@__initialized == false)) {
                // Five entries: this page's markup and code file, the two master files
                // (Config.master and main.master) and main.master's code file. The array length is
                // fixed at five, so adding a dependency means resizing the array as well as adding
                // the entry.
                dependencies = new string[5];
                dependencies[0] = "~/configuration/HelpdeskUsers/Default.aspx";
                dependencies[1] = "~/configuration/Config.master";
                dependencies[2] = "~/main.master";
                dependencies[3] = "~/main.master.cs";
                dependencies[4] = "~/configuration/HelpdeskUsers/Default.aspx.cs";
                // The virtual paths are wrapped into the form AddWrappedFileDependencies expects.
                // The wrapped list, not the raw string array, is what the static field keeps.
                global::ASP.configuration_helpdeskusers_default_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // This is set only after the field above has been assigned, so any instance that
                // sees true also finds a list it can register.
                global::ASP.configuration_helpdeskusers_default_aspx.@__initialized = true;
            }
            // The value is written to the server's timeout on every request that constructs this
            // page, not just the first. The page runs CurrentUsers.aspx, and possibly a second
            // page, through Server.Execute inside its render.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Runs when the master page builds the HeadContent template for this page. Instead of
        /// adding child controls, it tells the container to render by calling __RenderContent1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
        
        /// <summary>
        /// Writes the head content: the title, the colour-picker stylesheet, ConfigTable.js and the
        /// main inline script. Static text and each PathPrefix() result are separate writes, so the
        /// output is simply their concatenation in order. Most URLs in the script are built as
        /// PathPrefix() followed by a folder path. A few posts use a bare
        /// HelpdeskUsersActions.aspx, which the browser resolves against this page's own folder, so
        /// they only reach the actions page while both pages share that folder.
        /// </summary>
        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Each BeginRenderTracing receives the writer, the markup path, two numbers and a
            // flag, and the matching EndRenderTracing receives the writer alone. Both only forward
            // to the helper methods when those were found, so without the helper each pair costs
            // two array allocations and writes nothing.
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        515,
                        122,
                        true});
            // The link's href attribute is left open here. The next write supplies PathPrefix(),
            // and the one after adds the relative path and closes the tag, so these three writes
            // must stay in this order.
            @__w.Write("\r\n    <title>User Access & Roles | Configuration</title>\r\n    <link rel=\"styleshee" +
                    "t\" media=\"screen\" type=\"text/css\" href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        637,
                        25,
                        false});
            // PathPrefix() is written unencoded wherever it appears: into href, src, script
            // strings and data attributes. The text after it always starts with a folder name with
            // no leading slash, as in prefix + css/colorpicker/colorpicker.css, so the prefix must
            // supply any separator itself.
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        662,
                        77,
                        true});
            // ConfigTable.js loads before the inline script opens, so the functions it defines
            // already exist when the handlers below are bound. The script also calls
            // StandardDialog, popAlertError and popAlertQuestion, none of which it defines.
            @__w.Write("css/colorpicker/colorpicker.css\" />\r\n    <script type=\"text/javascript\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        739,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        764,
                        470,
                        true});
            // openDialog hooks a capture-phase submit listener onto the first element
            // StandardDialog returns. An invalid form is therefore stopped before the dialog's own
            // submit handling can post it. answered runs JSON.parse on the reply, so it needs a
            // JSON answer: a plain text reply throws before done is called. reload swaps the whole
            // #helpdeskusers block for the loading image before calling location.reload(), so
            // nothing on the page stays clickable while the reload is under way.
            @__w.Write("js/ConfigTable.js\"></script>\r\n    <script type=\"text/javascript\">\r\n    // The page's dialogs: a link's form (HelpdeskUsersActions.aspx) opens in a dialog whose Ok posts it to the action it names\r\n    // (StandardDialog); an answer {\"Error\":..,\"Emsg\":..} with an error is shown, else done() reloads the page or the users list.\r\n    function openDialog(url, title, done) {\r\n        StandardDialog(url, title, function (data) { answered(data, done); }, 'Ok')[0].addEventListener('submit', function (e) {\r\n            if (!$(e.target).valid()) { e.preventDefault(); e.stopPropagation(); } // the form's own checks (jQuery Validate's classes: required, email ...)\r\n        }, true);\r\n    }\r\n    function answered(data, done) {\r\n        data = JSON.parse(data);\r\n        if (data.Error) popAlertError(data.Emsg);\r\n        else done();\r\n    }\r\n    function reload() {\r\n        $('#helpdeskusers').html(\"<img src='");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        1234,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        1260,
                        3659,
                        true});
            // The loading image's URL is split around PathPrefix() like every other URL here.
            // RefreshUsers below repeats the same split for its own loading image and for the list
            // URL.
            @__w.Write("images/loading.gif' alt='' />\");\r\n        location.reload();\r\n    }\r\n    // the users list (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        4919,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        4945,
                        474,
                        true});
            // RefreshUsers serializes every input inside #usersfilter, meaning the hidden page,
            // sort and order fields, the name box and the function select, plus the inputs of the
            // list table's filter row. The request therefore carries all the state the list needs.
            // For example, page 0, sort 3, order asc, name ann and function 2 give
            // page=0&sort=3&order=asc&name=ann&function=2. The query is built before .load
            // replaces #currentusers, so the filter row's values are read before that row is
            // thrown away.
            @__w.Write("configuration/HelpdeskUsers/CurrentUsers.aspx), as the name and function above it and its own filter row filter it, in the page and sort kept above it\r\n    function RefreshUsers() {\r\n        var query = $('#usersfilter, #tblusers tr.filter').find(':input').serialize();\r\n        $('#currentusers').html(\"<img src='");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        5419,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        5445,
                        1059,
                        true});
            // The loading image goes in first and .load then replaces it with CurrentUsers.aspx's
            // answer, so the list area shows the spinner until the reply arrives.
            @__w.Write("images/loading.gif' alt='' />\").load('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        6504,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        6530,
                        1551,
                        true});
            // listAnswered accepts both kinds of reply. JSON is used as parsed; any other text
            // counts as an error unless it is exactly ok, so ok redraws silently while any other
            // text is shown first. Either way the list is redrawn. A change to any filter input
            // sets page to 0. The sort links toggle: with sort 3 and order asc, clicking data-sort
            // 3 gives desc, clicking it again gives asc, and clicking data-sort 2 gives asc.
            // Sorting also sets page to 0.
            @__w.Write("configuration/HelpdeskUsers/CurrentUsers.aspx?' + query);\r\n    }\r\n    // an action's answer on the users list: its refusal shown ({\"Error\":..,\"Emsg\":..}, or changeuserrole's text other than ok), the list drawn again\r\n    function listAnswered(data) {\r\n        try { data = JSON.parse(data); } catch (e) { data = { Error: data != 'ok', Emsg: data }; }\r\n        if (data.Error) popAlertError(data.Emsg);\r\n        RefreshUsers();\r\n    }\r\n    $(document).ready(function () {\r\n        $('#helpdeskusers').on('change', '#usersfilter :input, #tblusers tr.filter :input', function () {\r\n            $('#usersfilter input[name=page]').val(0);\r\n            RefreshUsers();\r\n        });\r\n        // the list's pages and sorts (a header's data-sort: 2 name, 3 e-mail, 4 account, 7 active, 8 agents first; again: the other order)\r\n        $('#currentusers').on('click', 'a.userspage', function (e) {\r\n            e.preventDefault();\r\n            $('#usersfilter input[name=page]').val($(this).attr('data-page'));\r\n            RefreshUsers();\r\n        });\r\n        $('#currentusers').on('click', 'a.sortusers', function (e) {\r\n            e.preventDefault();\r\n            var sort = $('#usersfilter input[name=sort]'), order = $('#usersfilter input[name=order]');\r\n            order.val(sort.val() == $(this).attr('data-sort') && order.val() == 'asc' ? 'desc' : 'asc');\r\n            sort.val($(this).attr('data-sort'));\r\n            $('#usersfilter input[name=page]').val(0);\r\n            RefreshUsers();\r\n        });\r\n        // Add Team (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        8081,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        8106,
                        1020,
                        true});
            // The following writes only put path fragments inside a script comment. They take part
            // in no request, but they keep the prefix-and-path split used everywhere else.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addteam) and Add Role\r\n        // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        9126,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        9152,
                        4732,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addpermission) reload the page; Add User\r\n        // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        13884,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        13909,
                        3324,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient), Add AD User\r\n        // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        17233,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        17258,
                        1297,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addadclients) and Add Local User\r\n        // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        18555,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        18580,
                        1080,
                        true});
            // Add buttons are found by their AddForm class, and the link's rel picks what follows
            // success. rel tblusers (Add user, Add AD User, Add Local User) redraws only the users
            // list. Any other rel (tblteams, tblpermissions) reloads the whole page, because the
            // server-written teams and roles tables are never redrawn in place. The role links
            // take the id from the row cell with class permissionid rather than from their own
            // href.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addlocalclients) the users list\r\n        $('a.AddForm').click(function (e) {\r\n            e.preventDefault();\r\n            openDialog(this.href, this.title, $(this).attr('rel') == 'tblusers' ? RefreshUsers : reload);\r\n        });\r\n        // a role's permissions and members\r\n        $('#tblpermissions').on('click', 'a.changepermission', function (e) {\r\n            e.preventDefault();\r\n            openDialog('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        19660,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        19685,
                        505,
                        true});
            // changemembers works like changepermission: the row's permissionid cell supplies the
            // id, the link's title becomes the dialog title, and success reloads the page. The
            // action name is the only difference.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changepermission&id=' + $(this).closest('tr').find('.permissionid').text(), this.title, reload);\r\n        });\r\n        $('#tblpermissions').on('click', 'a.changemembers', function (e) {\r\n            e.preventDefault();\r\n            openDialog('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        20190,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        20215,
                        476,
                        true});
            // editclientdata, like every users-list handler that follows, is bound by delegation
            // on #currentusers. That block's content is replaced on each RefreshUsers, so handlers
            // bound directly to the rows would be lost. The user id comes from the row's
            // data-userid attribute.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changemembers&id=' + $(this).closest('tr').find('.permissionid').text(), this.title, reload);\r\n        });\r\n        // a user of the list\r\n        $('#currentusers').on('click', 'a.editclientdata', function (e) {\r\n            e.preventDefault();\r\n            openDialog('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        20691,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // The next write binds the users-list actions. Make agent takes two requests. The
            // selectteams dialog's JSON reply carries AddedRows, whose first entry holds the team
            // ids at index 0 and the leader ids at index 1. Only if answered finds no Error is
            // delagent posted with toagent=1 and those two lists. The Active box posts 1 or 0 from
            // its checked state, and the role select posts its value as permissionselect. Make
            // user and Delete user each pass their action URL, with a prompt built from the row's
            // name cell, to popAlertQuestion.
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        20716,
                        761,
                        true});
            // Import sends the file as multipart FormData with processData and contentType set to
            // false, which lets the browser write the boundary itself. With no file chosen, an
            // empty File named with an empty string is sent instead. The reply uses lowercase
            // error, message and rowerrors, unlike the Error and Emsg of the other actions.
            // Messages pass through a detached div's text to be escaped before popAlertError shows
            // them, while each rowNumber is joined in as it comes.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=editclientdata&id=' + $(this).closest('tr').attr('data-userid'), 'Edit user', RefreshUsers);\r\n        });\r\n        // a user made an agent (the list's link): its teams and role chosen in the selectteams dialog, whose answer (the teams and\r\n        // leaders joined by ;) delagent takes with toagent=1\r\n        $('#currentusers').on('click', 'a.makeagent', function (e) {\r\n            e.preventDefault();\r\n            var uid = $(this).closest('tr').attr('data-userid');\r\n            StandardDialog('HelpdeskUsersActions.aspx?action=selectteams&type=promote&uid=' + uid, 'Make agent', function (data) {\r\n                answered(data, function () {\r\n                    var rows = JSON.parse(data).AddedRows[0];\r\n                    $.post('HelpdeskUsersActions.aspx?action=delagent&toagent=1&id=' + uid, { teams: rows[0], leaders: rows[1] }, function (data) { answered(data, RefreshUsers); });\r\n                });\r\n            }, 'Ok');\r\n        });\r\n        // an agent's Active box (agentactivity: the licence, its team, ticket types and rules checked), a user's role (changeuserrole), an agent\r\n        // made a user again (delagent with toagent=0), its tickets and history handed on to another agent first (the transferfromagent dialog,\r\n        // on the agent who takes them over), a user deleted (deluser): a refusal shown, the list drawn again\r\n        $('#currentusers').on('change', 'input.agentactive', function () {\r\n            $.post('HelpdeskUsersActions.aspx?action=agentactivity', { id: $(this).closest('tr').attr('data-userid'), active: this.checked ? 1 : 0 }, listAnswered);\r\n        });\r\n        $('#currentusers').on('change', 'select.userrole', function () {\r\n            $.post('HelpdeskUsersActions.aspx?action=changeuserrole', { userid: $(this).closest('tr').attr('data-userid'), permissionselect: $(this).val() }, listAnswered);\r\n        });\r\n        $('#currentusers').on('click', 'a.makeuser', function (e) {\r\n            e.preventDefault();\r\n            var row = $(this).closest('tr');\r\n            popAlertQuestion('HelpdeskUsersActions.aspx?action=delagent&toagent=0&id=' + row.attr('data-userid'), 'Make ' + row.find('td[axis=name]').text() + ' a user', listAnswered);\r\n        });\r\n        $('#currentusers').on('click', 'a.transferfromagent', function (e) {\r\n            e.preventDefault();\r\n            StandardDialog('HelpdeskUsersActions.aspx?action=transferfromagent&id=' + $(this).closest('tr').attr('data-userid'), this.title, listAnswered, 'Ok');\r\n        });\r\n        $('#currentusers').on('click', 'a.deluser', function (e) {\r\n            e.preventDefault();\r\n            var row = $(this).closest('tr');\r\n            popAlertQuestion('HelpdeskUsersActions.aspx?action=deluser&userid=' + row.attr('data-userid'), 'Delete user ' + row.find('td[axis=name]').text(), listAnswered);\r\n        });\r\n        // Import from CSV: the hidden block's .csv file posted to addcsvusers; its refusal (the file's or each row's) shown, else the list drawn again\r\n        $('#importcsvlink').click(function (e) {\r\n            e.preventDefault();\r\n            $('#importcsv').dialog({ modal: true, width: 450, title: this.title, buttons: { 'Import': function () {\r\n                var dialog = $(this), form = $('#importcsvfrm'), file = new FormData();\r\n                file.append('csvfile', form.find('input[type=file]')[0].files[0] || new File([], '')); // none chosen: an empty file, as a form posts it\r\n                form.find('.loading').show();\r\n                $.ajax({ url: form.attr('data-url'), type: 'POST', data: file, processData: false, contentType: false, success: function (data) {\r\n                    form.find('.loading').hide();\r\n                    data = JSON.parse(data);\r\n                    if (data.error) popAlertError($('<div/>').text(data.message).html() + $.map(data.rowerrors, function (r) { return '<br/>' + r.rowNumber + ':' + $('<div/>').text(r.message).html(); }).join(''));\r\n                    else { dialog.dialog('close'); RefreshUsers(); }\r\n                } });\r\n            } } });\r\n        });\r\n        // the agent dialogs' team boxes (Edit user, Make agent): a team's leader box goes with it, all (de)selected by their links, and\r\n        // the hidden teams and leaders fields that the saves read filled as the dialog's form is posted\r\n        $(document).on('change', '#agentteamstbl input.team', function () {\r\n            $(this).closest('tr').find('input.leader').prop('disabled', !this.checked).closest('label').css('color', this.checked ? '' : '#aaa');\r\n        });\r\n        $(document).on('click', '#selectallteams, #selectallleader', function (e) {\r\n            e.preventDefault();\r\n            var all = $(this).attr('data-all') != '1';\r\n            $(this.id == 'selectallteams' ? '#agentteamstbl input.team' : '#agentteamstbl input.leader:enabled').prop('checked', all).change();\r\n            $(this).attr('data-all', all ? '1' : '0').html($(this).html().replace(all ? 'Select' : 'Deselect', all ? 'Deselect' : 'Select'));\r\n        });\r\n        document.addEventListener('submit', function (e) {\r\n            var form = $(e.target), ids = function (boxes) { return boxes.map(function () { return this.value; }).get().join(); };\r\n            form.find('#teams').val(ids(form.find('input.team:checked')));\r\n            form.find('#leaders').val(ids(form.find('input.leader:checked:enabled')));\r\n        }, true);\r\n        // an e-mail address that a user asked for (the list's links): accepted or refused\r\n        $('#currentusers').on('click', 'a.emailrequest', function (e) {\r\n            e.preventDefault();\r\n            var uid = $(this).closest('tr').attr('data-userid'), email = $(this).attr('data-email');\r\n            if ($(this).attr('data-accept') == '1') {\r\n                $.post('");
            // In the script written above, a team's leader box is enabled only while the team box
            // is checked. Select all reads data-all: when it is not 1, every team box (or every
            // enabled leader box) is checked and the link switches to Deselect; the next click
            // reverses both. The document-level capture submit listener runs before handlers
            // deeper in the tree and fills #teams and #leaders with comma-joined values. For
            // example, checked teams 3 and 7 give 3,7. Disabled leader boxes are left out.
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        21477,
                        25,
                        false});
            // An e-mail request link posts validateemailrequest when its data-accept is 1 and
            // deleteemailrequest otherwise. Both send the row's user id and the link's data-email,
            // and both redraw the list whatever the reply says.
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        21502,
                        247,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=validateemailrequest" +
                    "\', { userid: uid, email: email }, function () {\r\n                    RefreshUs" +
                    "ers();\r\n                });\r\n            }\r\n            else {\r\n                $." +
                    "post(\'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        21749,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        21774,
                        383,
                        true});
            // Only cells that have an axis and lack class lock become editable, which leaves the
            // team name and the role name. Dummy rows and a cell already holding its input are
            // skipped. Enter blurs to commit. Escape restores the original text first, so the blur
            // sees no change and posts nothing. On a change, the row's other axis cells are sent
            // by name: renaming Support to Help in team row 4 posts value=Help,
            // originalvalue=Support and teamid=4 to action=tblteams.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=deleteemailrequest', { userid: uid, email: email }, function () {\r\n                    RefreshUsers();\r\n                });\r\n            }\r\n        });\r\n        // a team's or a role's name, edited in place (a cell with an axis and no lock): posted as ConfigTable.js posts a cell, to its table's id with the row's cells\r\n        $('#tblteams, #tblpermissions').on('click', 'td[axis]:not(.lock)', function () {\r\n            var cell = $(this), row = cell.closest('tr'), original = cell.text();\r\n            if (row.hasClass('dummy') || cell.children('input').length) return;\r\n            var box = $('<input type=\"text\"/>').val(original).appendTo(cell.empty()).focus();\r\n            box.on('keydown', function (e) { if (e.which == 13) box.blur(); if (e.which == 27) box.val(original).blur(); }).on('blur', function () {\r\n                var value = box.val(), data = { value: value, originalvalue: original };\r\n                cell.text(value);\r\n                if (value == original) return;\r\n                row.children('td[axis]').not(cell).each(function () { data[$(this).attr('axis')] = $(this).text(); });\r\n                $.post('HelpdeskUsersActions.aspx?action=' + cell.closest('table').attr('id'), data, function (text) { answered(text, function () { }); });\r\n            });\r\n        });\r\n        // delete a team, a role: asked, then its action posted with the row's id\r\n        $('#tblteams').on('click', 'a.table-action-deletelink', function (e) {\r\n            e.preventDefault();\r\n            var row = $(this).closest('tr');\r\n            popAlertQuestion('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        22157,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        22182,
                        879,
                        true});
            // Deleting a team reads the teamid and teamname cells, and the row is removed only
            // after answered finds no Error. Deleting a role follows the same pattern with the
            // permissionid and name cells, posting to delpermission.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=delteam&teamid=' + row.find('td[axis=teamid]').text(), 'Delete team ' + row.find('td[axis=teamname]').text(), function (data) {\r\n                answered(data, function () { row.remove(); });\r\n            });\r\n        });\r\n        $('#tblpermissions').on('click', 'a.table-action-deletelink', function (e) {\r\n            e.preventDefault();\r\n            var row = $(this).closest('tr');\r\n            popAlertQuestion('");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        23061,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        23086,
                        598,
                        true});
            // The picture handler is bound on document because the #uploadpicture link only exists
            // once the Add User dialog's content is in the page.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=delpermission&permissionid=' + row.find('td[axis=permissionid]').text(), 'Delete role ' + row.find('td[axis=name]').text(), function (data) {\r\n                answered(data, function () { row.remove(); });\r\n            });\r\n        });\r\n        // a new user's picture (the Add User dialog's link): its form uploads in a frame, whose answer calls closeIframex\r\n        $(document).on('click', '#uploadpicture', function (e) {\r\n            e.preventDefault();\r\n            $('<iframe frameborder=\"0\" style=\"width: 100%;\" />').attr('src', '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        23684,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        23709,
                        2112,
                        true});
            // The dialog's Ok button submits the form inside the frame. Closing the dialog removes
            // the frame, so each click starts with a fresh one. The page inside the frame calls
            // closeIframex, so that function is declared at the top level of the script, outside
            // the ready handler, where a global name can reach it.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=uploadhduserimage').dialog({ modal: true, width: 450, title: 'Picture',\r\n                buttons: { 'Ok': function () { $(this).contents().find('form').submit(); } }, close: function () { $(this).remove(); } });\r\n        });\r\n    });\r\n    // the picture uploaded, shown from ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        25821,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        25846,
                        490,
                        true});
            // closeIframex closes the dialog of every iframe on the page. It then points #picture
            // at tempuserpic with the current time appended as an extra query part, so two uploads
            // give different URLs and the browser cannot show a cached image.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=tempuserpic\r\n    function closeIframex(uploaded) {\r\n        $('iframe').dialog('close');\r\n        $('#picture').attr('src', '");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        26336,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        26361,
                        1345,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=tempuserpic&' + new Date().getTime());\r\n    }\r\n    // Not written: the rest of the lost script, which no dialog here needs: renaming in the tables\r\n    // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        27706,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        27731,
                        291,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=tblteams, tblpermissions, tblusers); written below and in ConfigTable.js: the teams' colours\r\n    // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        28022,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        28047,
                        1831,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=teamcolor), their translations\r\n    // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        29878,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        29903,
                        797,
                        true});
            @__w.Write("configuration/HdConfigActions.aspx?action=alteritemlanguages); not written: the version 5.x roles\r\n    // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        30700,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        30725,
                        642,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=oldwebroles) and the agents' teams, which Edit user sets\r\n    // (");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        31367,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        31392,
                        2244,
                        true});
            // Closes the main inline script. The Write just below then adds colorpicker.js and a
            // second script. Picking a colour on a team's input posts teamcolor with the input's
            // data-id and the chosen hex, and repaints the input only after answered finds no
            // Error. Add Team's #colorSelect1 gets its picker after every completed jQuery ajax
            // request whose URL contains action=addteam, and the picked colour goes into that
            // form's color field.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changeteams).\r\n    </script>\r\n");
            // a team's colour (its input's data-id, and Add Team's) picked in the colour picker, which the page's css link goes with
            @__w.Write("    <script type=\"text/javascript\" src=\"" + GARTATRO.General.PathPrefix() + "js/colorpicker/colorpicker.js\"></script>\r\n    <script type=\"text/javascript\">\r\n" +
                "    $(function () {\r\n        $('input.colorSelect[data-type=teamcolor]').ColorPicker({ onSubmit: function (hsb, hex, rgb, el) {\r\n" +
                "            $.post('HelpdeskUsersActions.aspx?action=teamcolor', { id: $(el).data('id'), color: '#' + hex }, function (data) { answered(data, function () { $(el).css('background-color', '#' + hex); }); });\r\n" +
                "        } });\r\n" +
                "        // Add Team's colour (#colorSelect1 into its form's color) as its dialog comes\r\n" +
                "        $(document).ajaxComplete(function (e, xhr, settings) {\r\n            if (/action=addteam/.test(settings.url)) $('#colorSelect1').ColorPicker({ onSubmit: function (hsb, hex, rgb, el) { $(el).css({ 'background-color': '#' + hex, color: '#' + hex }); $('#color').val('#' + hex); } });\r\n        });\r\n" +
                "    });\r\n    </script>\r\n");
            // This End closes the span opened before the closing script tag, so the colour-picker
            // script written between them counts as part of that span.
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Looks up the helper type by its assembly-qualified name with throwOnError false, so an
        /// assembly that cannot be loaded gives null rather than an exception. GetMethod then
        /// returns the public method of that name, or null if there is none.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type traceHelpersClass = 
                System.Type.GetType(
                    "Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.Visua" +
                    "lStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=" +
                    "b03f5f7f11d50a3a", 
                    false, 
                    false);
            if ((traceHelpersClass != null)) {
                return traceHelpersClass.GetMethod(helperName);
            }
            return null;
        }

        /// <summary>
        /// Static initializers run once for the type before it is first used, so both lookups
        /// happen once per application domain. A null here turns every tracing call into a no-op.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");
        
        /// <summary>
        /// Invokes the static helper with a null target, using the array as its argument list. The
        /// array's length and element types must match the helper's parameters, or Invoke throws
        /// during rendering.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((__PageInspector_BeginRenderTracingMethod != null)) {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Takes only the writer, which pairs this call with the Begin call that carries the rest
        /// of the data.
        /// </summary>
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((__PageInspector_EndRenderTracingMethod != null)) {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }

        /// <summary>
        /// Runs when the master page builds the MainContent template. It installs __RenderContent2
        /// as the render delegate, so that method writes the whole main area.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent2));
        }
        
        /// <summary>
        /// Writes the main area in this order: heading, teams table, roles block, the demo-data
        /// notice when there is demo data, the users toolbar and filter, the first page of the
        /// users list, and the hidden CSV import block. Element ids written here (helpdeskusers,
        /// tblteams, tblpermissions, usersfilter, currentusers, importcsv, importcsvfrm) are the
        /// ones the head script selects, so renaming any of them means changing the script too.
        /// </summary>
        private void @__RenderContent2(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        33729,
                        403,
                        true});
            // #helpdeskusers wraps everything below. reload() empties it, and the filter change
            // handler is bound on it by delegation, so the filter inputs must stay inside it.
            @__w.Write("\r\n<div id=\"helpdeskusers\">\r\n<h1>User Access &amp; Roles</h1>\r\n<span style=\"display: none\" data-prefix=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        34132,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        34157,
                        532,
                        true});
            @__w.Write("\"></span>\r\n<span style=\"display: none\" data-prefix=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        34689,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        34714,
                        1323,
                        true});
            @__w.Write("\"></span>\r\n<h2>Teams</h2>\r\n<a href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        36037,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        36062,
                        132,
                        true});
            // Add Team's href is the dialog's URL. rel tblteams makes the AddForm handler reload
            // the whole page after success, and the class AddForm is what binds the handler.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addteam\" rel=\"tblte" +
                    "ams\" class=\"btn AddForm\" title=\"Add Team\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        36194,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        36219,
                        172,
                        true});
            @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add T" +
                    "eam</a>\r\n            <img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"cursor" +
                    ": help;\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        36391,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        36416,
                        813,
                        true});
            // #tblteams carries the in-place rename and the delete handlers, and its id is also
            // the action name posted when a team is renamed.
            @__w.Write("images/info.png\" />\r\n<table id=\"tblteams\" class=\"configtable\">\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Gathers the typename values of consecutive rows that share a teamid, joined by comma
            // and space. It is cleared after each team's row is written, so no names carry over to
            // the next team.
            string prevteannames = "";
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        37229,
                        390,
                        false});
            // DsTeams holds one row per team-and-type pair, and a team's rows must be adjacent
            // because a table row is written only when the next row's teamid differs, or at the
            // last row. For example, rows (1, Email), (1, Phone), (2, Web) give team 1 with Email,
            // Phone and team 2 with Web. If team 1's rows reappeared after team 2, it would get a
            // second table row. An empty table writes only the dummy row below.
            for (int team = 0; team < DsTeams.Rows.Count; team++)
            {
                // The first name in a group gets no separator because the accumulator is empty. A
                // DBNull typename adds an empty entry, so the separator before it still appears.
                prevteannames += ((prevteannames == "") ? "" : ", ") + DsTeams.Rows[team]["typename"];
                // The last-row test comes first, and || stops there, so Rows[team + 1] is never
                // read past the end. Ids are compared as strings, so a DBNull teamid compares as
                // an empty string.
                if (team == DsTeams.Rows.Count - 1 || DsTeams.Rows[team + 1]["teamid"].ToString() != DsTeams.Rows[team]["teamid"].ToString())
                {
                    // Closes the span opened before the loop or at the end of the previous emitted
                    // row. Iterations that write nothing leave that span open until the next
                    // emitted row or the End after the loop.
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                37619,
                                82,
                                true});
                    @__w.Write("\r\n                            <tr>\r\n                                <td><img src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                37701,
                                26,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                37727,
                                102,
                                true});
                    @__w.Write("images/group.png\" width=\"16\" height=\"16\" /></td>\r\n                                <td ax" +
                            "is=\"teamname\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                37829,
                                34,
                                false});
                    // The team name is HTML-encoded into the one editable cell of the row. Its
                    // axis, teamname, is also what the delete prompt reads.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[team]["teamname"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                37863,
                                76,
                                true});
                    // The teamid cell's class lock keeps it from being edited. Its axis makes
                    // every rename post carry the id, and the delete handler reads it.
                    @__w.Write("</td>\r\n                                <td class=\"lock dummy\" axis=\"teamid\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                37939,
                                32,
                                false});
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[team]["teamid"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                37971,
                                106,
                                true});
                    // The colour script selects this input by class colorSelect and data-type
                    // teamcolor. The data-id written next is sent as the id of the teamcolor post.
                    @__w.Write("</td>\r\n                                <td class=\"lock\"><input type=\"text\" data" +
                            "-type=\"teamcolor\" data-id=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38077,
                                32,
                                false});
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[team]["teamid"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38109,
                                55,
                                true});
                    @__w.Write("\" class=\"colorSelect stylish\" style=\"background-color: ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38164,
                                31,
                                false});
                    // The stored colour is HTML-encoded into the style attribute, twice: once as
                    // the background and once as the text colour, so any text in the box is drawn
                    // in the same colour as its background.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[team]["color"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38195,
                                9,
                                true});
                    @__w.Write("; color: ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38204,
                                31,
                                false});
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[team]["color"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38235,
                                77,
                                true});
                    // The joined type names fill both the cell's title and its text, from the same
                    // accumulated string.
                    @__w.Write(";\"/></td>\r\n                                <td class=\"lock teamtypes\" title=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38312,
                                18,
                                false});
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(prevteannames));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38330,
                                2,
                                true});
                    @__w.Write("\">");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38332,
                                18,
                                false});
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(prevteannames));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38350,
                                126,
                                true});
                    // The translation link carries data-type agentteam and the team id. Its href
                    // is only #, so a script has to pick up the click.
                    @__w.Write("</td>\r\n                                <td class=\"lock\"><a href=\"#\" class=\"alteri" +
                            "temlanguages\" data-type=\"agentteam\" data-id=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38476,
                                32,
                                false});
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(DsTeams.Rows[team]["teamid"]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38508,
                                23,
                                true});
                    @__w.Write("\"><img alt=\"lang\" src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38531,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38556,
                                143,
                                true});
                    @__w.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                       " +
                            "         <td style=\"text-align: center;\" class=\"lock\"><a href=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38699,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38724,
                                111,
                                true});
                    // The href points at the actions page with no query. The delete handler
                    // cancels navigation and builds its own URL from the row's teamid cell.
                    @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx\" rel=\"delteam\" class=\"tabl" +
                            "e-action-deletelink\"><img src=\"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38835,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38860,
                                115,
                                true});
                    @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                       " +
                            "     </tr>\r\n                        ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                38975,
                                72,
                                false});
                    // Resets the list for the next team only after its row is written, so a
                    // group's names are never split across two rows.
                    prevteannames = "";
                }
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        39047,
                        88,
                        true});
            // A template row after the real teams, with empty cells. The rename handler returns at
            // once for rows with class dummy.
            @__w.Write("\r\n                        <tr class=\"dummy\">\r\n                            <td><img src=" +
                    "\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        39135,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        39161,
                        425,
                        true});
            @__w.Write("images/group.png\" width=\"16\" height=\"16\" /></td>\r\n<td axis=\"teamname\"></td>\r\n<td class=\"lock dummy\" axis=\"teamid\"></td>\r\n<td class=\"lock\"><a href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        39586,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        39611,
                        111,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx\" rel=\"delteam\" class=\"tabl" +
                    "e-action-deletelink\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        39722,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        39747,
                        353,
                        true});
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n</table>\r\n<h2>Roles</h2>\r\n<a href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        40100,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        40125,
                        144,
                        true});
            // Add Role's rel tblpermissions also sends it down the reload path, so a new role
            // appears only after the whole page has been written again.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addpermission\" rel=\"" +
                    "tblpermissions\" class=\"btn AddForm\" title=\"Add Role\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        40269,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        40294,
                        97,
                        true});
            @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add R" +
                    "ole</a>\r\n            ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        40391,
                        51,
                        false});
            // The showoldwebroles button is written only when OldWebroles has at least one row.
            // Whichever branch runs, the open tracing span is closed by the End after the block.
            if (OldWebroles.Rows.Count > 0) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            40442,
                            79,
                            true});
                @__w.Write("\r\n                &nbsp;<a href=\"#\" id=\"showoldwebroles\" class=\"btn\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            40521,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            40546,
                            110,
                            true});
                @__w.Write("images/page_white_world.png\" width=\"14\" height=\"14\"/>&nbsp;Show version 5.x co" +
                        "nfiguration</a>   \r\n            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            40656,
                            7,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        40663,
                        95,
                        true});
            @__w.Write("\r\n            &nbsp;<img align=\"absmiddle\" class=\"infoImageBalloon\" style=\"curs" +
                    "or: help;\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        40758,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        40783,
                        474,
                        true});
            // The style attribute of #roles is left open here so that the test below can insert
            // display: none before the next write closes it.
            @__w.Write("images/info.png\" />\r\n<div id=\"roles\" style=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        41257,
                        85,
                        false});
            // The block is hidden when no cached web role has any member. Any is false on an empty
            // collection too, so with no cached roles at all it is hidden as well. The test reads
            // GetCachedWebRoles, not DsRoles, which fills the table, so the two sources can
            // disagree.
            if (!GARTATRO.Controllers.WebroleController.GetCachedWebRoles().Any(x => x.Value.Members.Count > 0)) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            41342,
                            14,
                            true});
                @__w.Write("display: none;");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            41356,
                            6,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        41362,
                        12,
                        true});
            @__w.Write("\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        41374,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        41399,
                        497,
                        true});
            // The header's cells line up with each row: icon, Role, the locked id column, Members,
            // and three narrow cells for the links.
            @__w.Write("images/blank.gif\" width=\"1\" height=\"1\" />\r\n<table id=\"tblpermissions\" class=\"configtable\">\r\n<thead>\r\n<tr>\r\n<th width=\"16\"></th>\r\n<th>Role</th>\r\n<th class=\"lock dummy\"></th>\r\n<th>Members</th>");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        41920,
                        244,
                        true});
            @__w.Write("\r\n                        <th width=\"16\"></th>\r\n                        <th width=" +
                    "\"16\"></th>\r\n                        <th width=\"16\">&nbsp;</th>\r\n                    " +
                    "</tr>\r\n                </thead>\r\n                <tbody>\r\n                    ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        42164,
                        79,
                        false});
            // One table row per entry of DsRoles, in the dictionary's enumeration order. The int
            // key is not written; the row shows the role's own RoleID.
            foreach (KeyValuePair<int, GARTATRO.Models.WebRole> webrole in DsRoles) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42243,
                            81,
                            true});
                @__w.Write("\r\n                        <tr>\r\n                            <td><img alt=\"\" s" +
                        "rc=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42324,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42349,
                            101,
                            true});
                @__w.Write("images/traffic-light.png\" width=\"16\" height=\"16\"/></td>\r\n                    " +
                        "        <td axis=\"name\">");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42450,
                            22,
                            false});
                // The role name is HTML-encoded into the cell with axis name, the only editable
                // cell of a role row. The delete prompt reads it too.
                @__w.Write(System.Web.HttpUtility.HtmlEncode(webrole.Value.Name));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42472,
                            91,
                            true});
                // This cell serves two readers: the change links find it by the class
                // permissionid, while the delete and rename handlers find it through
                // axis=permissionid. Both the class and the axis must stay.
                @__w.Write("</td>\r\n                            <td class=\"lock dummy permissionid\" axis=\"" +
                        "permissionid\">");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42563,
                            24,
                            false});
                @__w.Write(System.Web.HttpUtility.HtmlEncode((object)webrole.Value.RoleID));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42587,
                            35,
                            true});
                @__w.Write("</td>\r\n                            ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42759,
                            81,
                            true});
                @__w.Write("\r\n                            <td class=\"lock\">\r\n                                ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            42840,
                            144,
                            false});
                // Shows at most three members, then an ellipsis. For members a, b, c, d, e,
                // indexes 0 to 2 write a, b, c; index 3 writes its separator and then the ellipsis
                // and stops, giving a, b, c, .... Exactly three members give a, b, c with no
                // ellipsis. None give an empty cell.
                for (int member = 0; member < webrole.Value.Members.Count; member++)
                {
                    // A separator comes before every member except the first, so it is also
                    // written before the ellipsis.
                    if (member > 0) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/configuration/HelpdeskUsers/Default.aspx",
                                    42984,
                                    2,
                                    true});
                        @__w.Write(", ");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/configuration/HelpdeskUsers/Default.aspx",
                                    42986,
                                    97,
                                    false});
                    }
                    // Index 3 is the fourth member: it is never written, and its place goes to the
                    // ellipsis.
                    if (member > 2) {
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/configuration/HelpdeskUsers/Default.aspx",
                                    43083,
                                    45,
                                    true});
                        @__w.Write("\r\n                                        ...");
                        @__PageInspector_EndRenderTracing(new object[] {
                                    @__w});
                        @__PageInspector_BeginRenderTracing(new object[] {
                                    @__w,
                                    "/configuration/HelpdeskUsers/Default.aspx",
                                    43128,
                                    61,
                                    false});
                        // The break leaves the span opened just above open, and the End after the
                        // loop closes it, matching the path taken when the loop ends normally.
                        break;
                    }
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                43227,
                                28,
                                false});
                    // Each member is HTML-encoded individually, so the separators and the ellipsis
                    // stay plain text between the encoded names.
                    @__w.Write(System.Web.HttpUtility.HtmlEncode(webrole.Value.Members[member]));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                43255,
                                37,
                                true});
                    @__w.Write("   \r\n                                ");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/configuration/HelpdeskUsers/Default.aspx",
                                43292,
                                7,
                                false});
                }
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43299,
                            100,
                            true});
                // The handler cancels this link and opens its own URL with the row's id, using
                // this title as the dialog title, so the title text is what the user sees at the
                // top of the dialog.
                @__w.Write("\r\n                            </td>\r\n                            <td><a title=\"Ch" +
                        "ange groups\" href=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43399,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43424,
                            108,
                            true});
                @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changemembers\" class=" +
                        "\"changemembers\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43532,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43557,
                            130,
                            true});
                @__w.Write("images/page_white_world.png\" width=\"16\" height=\"16\"/></a></td>\r\n               " +
                        "             <td><a title=\"Edit permissions\" href=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43687,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43712,
                            114,
                            true});
                // Like the link before it, the href here only marks the action. The
                // changepermission handler builds the real URL and reloads the page on success.
                @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changepermission\" cla" +
                        "ss=\"changepermission\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43826,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43851,
                            134,
                            true});
                @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                            " +
                        "<td style=\"text-align: center;\" class=\"lock\"><a href=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            43985,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            44010,
                            117,
                            true});
                // The rel names the action, but the role delete handler builds its URL from the
                // permissionid cell and does not read rel.
                @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx\" rel=\"delpermission\" class" +
                        "=\"table-action-deletelink\"><img src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            44127,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            44152,
                            107,
                            true});
                @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n                       " +
                        " </tr>\r\n                    ");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            44259,
                            5,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        44264,
                        95,
                        true});
            // A template role row with empty name and id cells. The rename handler skips it
            // because of its dummy class.
            @__w.Write("\r\n                        <tr class=\"dummy\">\r\n                            <td><img alt=\"\"" +
                    " src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        44359,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        44384,
                        227,
                        true});
            @__w.Write("images/traffic-light.png\" width=\"16\" height=\"16\"/></td>\r\n                    " +
                    "        <td axis=\"name\"></td>\r\n                            <td class=\"lock dummy" +
                    " permissionid\" axis=\"permissionid\"></td>\r\n                            ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        44710,
                        118,
                        true});
            @__w.Write("\r\n                            <td class=\"lock\"></td>\r\n                            <td><a" +
                    " title=\"Change members\" href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        44828,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        44853,
                        108,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changemembers\" class=" +
                    "\"changemembers\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        44961,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        44986,
                        130,
                        true});
            @__w.Write("images/page_white_world.png\" width=\"16\" height=\"16\"/></a></td>\r\n               " +
                    "             <td><a title=\"Edit permissions\" href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45116,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45141,
                        114,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=changepermission\" cla" +
                    "ss=\"changepermission\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45255,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45280,
                        134,
                        true});
            @__w.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                            " +
                    "<td style=\"text-align: center;\" class=\"lock\"><a href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45414,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45439,
                        117,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx\" rel=\"delpermission\" class" +
                    "=\"table-action-deletelink\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45556,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45581,
                        383,
                        true});
            @__w.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n</tr>\r\n</tbody>\r\n</table>\r\n</div>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        45964,
                        228,
                        false});
            // When there are demo tickets, the demo-data notice from HelpdeskSetupActions.aspx is
            // run within this request and its output goes into this response. config=1 is passed
            // along in the query.
            if (hasdemotickets)
            {
                Server.Execute(GARTATRO.General.PathPrefix() + "configuration/HelpdeskSetup/HelpdeskSetupActions.aspx?action=deletedemodatadisplay&config=1");
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        46192,
                        139,
                        true});
            @__w.Write("\r\n                <span style=\"color: #3300FF; margin-top: 10px;\">\r\n                    <im" +
                    "g width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        46331,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        46356,
                        356,
                        true});
            // The Users heading and the toolbar below sit outside #currentusers, so RefreshUsers
            // never replaces them.
            @__w.Write("images/information.png\" />&nbsp;Users</span>\r\n<h2>Users</h2>\r\n<a href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        46712,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        46737,
                        134,
                        true});
            // Add user carries rel tblusers, so after success the AddForm handler redraws only the
            // users list instead of reloading the page.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addclient\" rel=\"tblu" +
                    "sers\" class=\"btn AddForm\" title=\"Add user\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        46871,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        46896,
                        116,
                        true});
            @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add Us" +
                    "er</a> &nbsp;\r\n                        ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        47012,
                        31,
                        false});
            // The Add AD User button is written only when IsInDomain() is true. Add Local User
            // below is always written.
            if (GARTATRO.NetUtil.IsInDomain()) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            47043,
                            9,
                            true});
                @__w.Write("<a href=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            47052,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            47077,
                            145,
                            true});
                @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addadclients\" rel=\"t" +
                        "blusers\" class=\"btn AddForm\" title=\"Add users\"><img alt=\"\" src=\"");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            47222,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            47247,
                            92,
                            true});
                @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add AD" +
                        " User</a>&nbsp;");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            47339,
                            6,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        47345,
                        35,
                        true});
            @__w.Write("\r\n                        <a href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        47380,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        47405,
                        140,
                        true});
            // Add Local User has rel tblusers too, so it refreshes just the list after success.
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addlocalclients\" rel=" +
                    "\"tblusers\" class=\"btn AddForm\" title=\"Add user\"><img src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        47545,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        47570,
                        203,
                        true});
            @__w.Write("images/plus.png\" width=\"10\" height=\"10\" style=\"padding-top:2px\"/>&nbsp;Add Lo" +
                    "cal User</a>&nbsp;\r\n                        <img alt=\"\" align=\"absmiddle\" class=\"" +
                    "infoImageBalloon\" style=\"cursor: help;\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        47773,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        47798,
                        1111,
                        true});
            // The import link opens the hidden #importcsv block as a dialog. #usersfilter opens
            // here; its data-url names the list page, but RefreshUsers builds its own URL.
            @__w.Write("images/info.png\" />\r\n<a href=\"#\" id=\"importcsvlink\" class=\"btn\" title=\"Import from CSV\">Import from CSV</a>\r\n<div id=\"usersfilter\" data-url=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        48909,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        48934,
                        523,
                        true});
            // These defaults, page 0, sort 0 and order asc, match the query of the first list run
            // below. Keep the two in step, or the first redraw will differ from the list first
            // shown.
            @__w.Write("configuration/HelpdeskUsers/CurrentUsers.aspx\">\r\n<input type=\"hidden\" name=\"page\" value=\"0\" /><input type=\"hidden\" name=\"sort\" value=\"0\" /><input type=\"hidden\" name=\"order\" value=\"asc\" />\r\n<input type=\"text\" name=\"name\" />\r\n<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        49457,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        49482,
                        413,
                        true});
            // The function select sits inside #usersfilter, so a change to it fires the filter
            // change handler, which resets page to 0 and redraws the list.
            @__w.Write("images/search.png\" />\r\n<select name=\"function\">\r\n<option ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        49895,
                        35,
                        false});
            // An option is marked selected when Request["function"] holds the tested value.
            // Request's indexer searches the query string, form, cookies and server variables, so
            // on a plain first load no option is marked and the browser shows the first one, All.
            if (Request["function"] == "1") {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            49930,
                            8,
                            true});
                @__w.Write("selected");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            49938,
                            5,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        49943,
                        61,
                        true});
            @__w.Write(" value=\"1\">All</option>\r\n                            <option ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        50004,
                        35,
                        false});
            if (Request["function"] == "2") {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            50039,
                            8,
                            true});
                @__w.Write("selected");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            50047,
                            5,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        50052,
                        64,
                        true});
            @__w.Write(" value=\"2\">Agents</option>\r\n                            <option ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        50116,
                        35,
                        false});
            if (Request["function"] == "1") {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            50151,
                            8,
                            true});
                @__w.Write("selected");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            50159,
                            5,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        50164,
                        80,
                        true});
            @__w.Write(" value=\"3\">Users With Permissions</option>\r\n                            <option ");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        50244,
                        35,
                        false});
            if (Request["function"] == "3") {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            50279,
                            8,
                            true});
                @__w.Write("selected");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/configuration/HelpdeskUsers/Default.aspx",
                            50287,
                            5,
                            false});
            }
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        50292,
                        367,
                        true});
            // #currentusers is the container that .load replaces on every redraw and the element
            // the users-list handlers are delegated from.
            @__w.Write(" value=\"4\">Users Without Permissions</option>\r\n</select>\r\n</div>\r\n<div id=\"currentusers\">\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        50659,
                        116,
                        false});
            // Runs CurrentUsers.aspx within this request so the first page of the list comes with
            // the page itself. Later pages are fetched by RefreshUsers with the serialized filter.
            Server.Execute(GARTATRO.General.PathPrefix() + "configuration/HelpdeskUsers/CurrentUsers.aspx?page=0&sort=0&order=asc");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        50775,
                        410,
                        true});
            // The import block stays hidden until the import link turns it into a dialog. The
            // handler reads the data-url of #importcsvfrm as the post address.
            @__w.Write("\r\n</div>\r\n<div id=\"importcsv\" style=\"display: none\">\r\n<div id=\"importcsvfrm\" data-url=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        51185,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        51210,
                        523,
                        true});
            @__w.Write("configuration/HelpdeskUsers/HelpdeskUsersActions.aspx?action=addcsvusers\">\r\n<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        51733,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        51758,
                        480,
                        true});
            // The text lists the column order expected in the file's first row, and the template
            // link points to a spreadsheet under templates/.
            @__w.Write("images/blank.gif\" />\r\nThe users of a .csv file, its first row Name, Email, Picture, Description, Address, Telephone, Mobile, Fax, Company, Department, Info (the template: <a href=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        52238,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        52263,
                        75,
                        true});
            @__w.Write("templates/clients.xlsx\"><img width=\"16\" height=\"16\" align=\"absbottom\" src=" +
                    "\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        52338,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        52363,
                        420,
                        true});
            @__w.Write("images/excel.png\" /></a>)\r\n<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        52783,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        52808,
                        1208,
                        true});
            @__w.Write("images/blank.gif\" />\r\n<br/><span>");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        54016,
                        29,
                        false});
            @__w.Write(GARTATRO.Tr.Do("File location"));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        54045,
                        912,
                        true});
            // The file input is found by type, not by name, when the file is appended as csvfile.
            // The accept attribute only filters the browser's file chooser.
            @__w.Write("</span>\r\n<input type=\"file\" name=\"csvfile\" accept=\".csv\" />\r\n<div class=\"loading\" style=\"display: none\"><img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        54957,
                        26,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        54983,
                        113,
                        true});
            // The loading block is shown when Import is pressed and hidden when a reply arrives.
            @__w.Write("images/loading.gif\" width=\"24\" height=\"24\"/>\r\n                    <br class=\"clea" +
                    "r\"/>\r\n                    <span>");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        55096,
                        29,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Treating File"));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        55125,
                        330,
                        true});
            @__w.Write("</span></div>\r\n<img alt=\"\" src=\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        55455,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        55480,
                        934,
                        true});
            @__w.Write("images/blank.gif\" />\r\n</div>\r\n</div>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskUsers/Default.aspx",
                        56479,
                        1097,
                        true});
            // Closes #helpdeskusers, which opened at the top of this method, so everything written
            // in between is inside it.
            @__w.Write("</div>\r\n");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        /// <summary>
        /// Sets up the page before any lifecycle event: an empty title, the Config.master layout,
        /// UTF-8 response encoding, view state and event validation turned off, and the culture. It
        /// then registers the two content templates and the whitespace literals.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.configuration_helpdeskusers_default_aspx @__ctrl) {
            @__ctrl.Title = "";
            // The master page is set here, during FrameworkInitialize and before PreInit ends,
            // which is the latest point at which ASP.NET accepts a change to MasterPageFile.
            @__ctrl.MasterPageFile = "~/configuration/Config.master";
            @__ctrl.ResponseEncoding = "utf-8";
            // With view state off, no view state is saved for this page's controls. With event
            // validation off, posted values are not checked against what was rendered.
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is set before the templates are added, so output written later is formatted
            // under it.
            this.InitializeCulture();
            // The names HeadContent and MainContent must match content placeholders in the master;
            // ASP.NET rejects a content template without a matching placeholder.
            this.AddContentTemplate("HeadContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent1)));
            this.AddContentTemplate("MainContent", new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControlContent2)));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // In a page with a master, only whitespace may sit outside the content regions. These
            // two literals are that whitespace.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }
        
        /// <summary>
        /// The order matters: the base setup runs first, then the string resource, the control tree
        /// and the shared dependency list, and finally input validation is switched on before any
        /// handler reads the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.configuration_helpdeskusers_default_aspx.@__stringResource, 0);
            @__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.configuration_helpdeskusers_default_aspx.@__fileDependencies);
            // Turns on request validation for the Form, QueryString and Cookies collections. The
            // check runs when a collection is first read, such as the Request["function"] lookups
            // during rendering, and unsafe-looking input then throws.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value, so every instance of this page reports the same type hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1710011148;
        }
        
        /// <summary>
        /// Forwards to the page's own request handling, which runs the full lifecycle, including
        /// FrameworkInitialize and rendering through the two content delegates.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
