#pragma warning disable 1591

namespace ASP {
    #line default
    #line hidden
    
    using Ralvorix;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class js_main_master_js_aspx : global::System.Web.UI.Page, global::System.Web.SessionState.IReadOnlySessionState, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        private static global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public js_main_master_js_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/main.master.js.aspx";
            if ((global::ASP.js_main_master_js_aspx.@__initialized == false)) {
                global::ASP.js_main_master_js_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[1];
                dependencies[0] = "~/js/main.master.js.aspx";
                global::ASP.js_main_master_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.js_main_master_js_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected override bool SupportAutoEvents {
            get {
                return false;
            }
        }
        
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
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            object[] args;
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        166,
                        30,
                        false});
            this.Response.Expires = 10080;
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        262,
                        631,
                        true});
            this.WriteUTF8ResourceString(@__w, 216750, 631, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        893,
                        27,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["webversion"]));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        920,
                        311,
                        true});
            this.WriteUTF8ResourceString(@__w, 217381, 311, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        1231,
                        28,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["webversion"]));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        1259,
                        141,
                        true});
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
            if ((this.Request["canconfigure"] == "1")) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1460,
                            380,
                            true});
                this.WriteUTF8ResourceString(@__w, 217692, 380, true);
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1840,
                            35,
                            false});
                @__w.Write(this.ResolveUrl("~/Upgrade.aspx"));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1875,
                            18,
                            true});
                @__w.Write("?action=upgrade&w=");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1893,
                            28,
                            false});
                @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.Request["webversion"]));
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            1921,
                            191,
                            true});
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
            @__w.Write(" \r\n                //update last check\r\n                $.get(\"");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2182,
                        35,
                        false});
            @__w.Write(this.ResolveUrl("~/Upgrade.aspx"));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2217,
                        246,
                        true});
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
            @__w.Write(GARTATRO.General.PathPrefix());
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        2489,
                        401,
                        true});
            this.WriteUTF8ResourceString(@__w, 218072, 401, true);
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
            this.WriteUTF8ResourceString(@__w, 218473, 8718, true);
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
            @__w.Write(GARTATRO.User.Current().CustomAuth ? "3" : "2");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        12308,
                        1633,
                        true});
            this.WriteUTF8ResourceString(@__w, 227191, 1633, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        13941,
                        51,
                        false});
            @__w.Write(this.Request.IsSecureConnection ? "; secure" : "");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            args = new object[5];
            args[0] = @__w;
            args[1] = "/js/main.master.js.aspx";
            args[2] = 13992;
            args[3] = 1483;
            args[4] = true;
            @__PageInspector_BeginRenderTracing(args);
            this.WriteUTF8ResourceString(@__w, 228824, 1483, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        15475,
                        82,
                        false});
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
                @__w.Write("\r\n            $.getJSON(\'");
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            15582,
                            25,
                            false});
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
                if ((this.Request["agent"] == "1")) {
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                15707,
                                307,
                                true});
                    this.WriteUTF8ResourceString(@__w, 230307, 307, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                16014,
                                31,
                                false});
                    @__w.Write(global::System.Web.HttpUtility.HtmlEncode(((object)(GARTATRO.User.Current().UserID))));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                16045,
                                1131,
                                true});
                    this.WriteUTF8ResourceString(@__w, 230614, 1131, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                17176,
                                25,
                                false});
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                17201,
                                152,
                                true});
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
                    this.WriteUTF8ResourceString(@__w, 231745, 553, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                18169,
                                52,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Raw));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                18221,
                                128,
                                true});
                    @__w.Write("\') + \' <b>\' + this.Name + \'<\\/b>\') + \'<\\/div><div style=\"font-size: 11" +
                            "px;\">@\' + (lastdate == \'\' ? $.dateFormat.date(this.Date, \"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                18349,
                                37,
                                false});
                    @__w.Write(GARTATRO.User.Current().DateTimeFormat);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                18386,
                                718,
                                true});
                    this.WriteUTF8ResourceString(@__w, 232298, 718, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19104,
                                67,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("No notifications", GARTATRO.Tr.TranslationEncoding.Raw));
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
                    @__w.Write(GARTATRO.General.PathPrefix());
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                19326,
                                437,
                                true});
                    this.WriteUTF8ResourceString(@__w, 233016, 437, true);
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
                    @__w.Write("helpdesk/Ticket.aspx?tid=\' + this.TicketID + \'\"><b style=\"width: 100%;\">#\' " +
                            "+ this.TicketID + \': \' + this.Subject + \'<\\/b>\';\r\n                        tabl" +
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
                    @__w.Write("helpdesk/icons/\' + this.Icon + \'\"\\/>&nbsp;\' + $(\'<div/>\').text(this.Typ" +
                            "eName).html() + \'<\\/div>\';\r\n                        table += \'<div styl" +
                            "e=\"font-size: 11px; margin-top: 5px;\">@\' + $.dateFormat.date(this.Date, \"");
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                20454,
                                37,
                                false});
                    @__w.Write(GARTATRO.User.Current().DateTimeFormat);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                20491,
                                802,
                                true});
                    this.WriteUTF8ResourceString(@__w, 233453, 802, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                21293,
                                63,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("No new tickets", GARTATRO.Tr.TranslationEncoding.Raw));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                21356,
                                293,
                                true});
                    this.WriteUTF8ResourceString(@__w, 234255, 293, true);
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
                    this.WriteUTF8ResourceString(@__w, 234548, 1845, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                23519,
                                56,
                                false});
                    @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateOnly, false, true, false));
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
                    @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateAndTime, false, true, false));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                23731,
                                828,
                                true});
                    this.WriteUTF8ResourceString(@__w, 236393, 828, true);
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
                    this.WriteUTF8ResourceString(@__w, 237221, 689, true);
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
                    this.WriteUTF8ResourceString(@__w, 237910, 739, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26037,
                                57,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("all day", GARTATRO.Tr.TranslationEncoding.Raw));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26094,
                                437,
                                true});
                    this.WriteUTF8ResourceString(@__w, 238649, 437, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26531,
                                52,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("by", GARTATRO.Tr.TranslationEncoding.Raw));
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
                    @__w.Write(GARTATRO.User.Current().GetJMoment(GARTATRO.Enums.DateTimeFormats.DateAndTime, false, true, false));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                26875,
                                684,
                                true});
                    this.WriteUTF8ResourceString(@__w, 239086, 684, true);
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
                    this.WriteUTF8ResourceString(@__w, 239770, 540, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                28124,
                                57,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("all day", GARTATRO.Tr.TranslationEncoding.Raw));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                28181,
                                1027,
                                true});
                    this.WriteUTF8ResourceString(@__w, 240310, 1027, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                29208,
                                56,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("Snooze", GARTATRO.Tr.TranslationEncoding.Raw));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                29264,
                                318,
                                true});
                    this.WriteUTF8ResourceString(@__w, 241337, 318, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                29582,
                                57,
                                false});
                    @__w.Write(GARTATRO.Tr.Do("Dismiss", GARTATRO.Tr.TranslationEncoding.Raw));
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                29639,
                                1238,
                                true});
                    this.WriteUTF8ResourceString(@__w, 241655, 1238, true);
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
                this.WriteUTF8ResourceString(@__w, 242893, 427, true);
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
                this.WriteUTF8ResourceString(@__w, 243320, 478, true);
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
                this.WriteUTF8ResourceString(@__w, 243798, 396, true);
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
                this.WriteUTF8ResourceString(@__w, 244194, 396, true);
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
                this.WriteUTF8ResourceString(@__w, 244590, 279, true);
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
                this.WriteUTF8ResourceString(@__w, 244869, 268, true);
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
                this.WriteUTF8ResourceString(@__w, 245137, 567, true);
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
                    this.WriteUTF8ResourceString(@__w, 245704, 560, true);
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
                    this.WriteUTF8ResourceString(@__w, 246264, 326, true);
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
                    this.WriteUTF8ResourceString(@__w, 246590, 414, true);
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
                    this.WriteUTF8ResourceString(@__w, 247004, 347, true);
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
                    this.WriteUTF8ResourceString(@__w, 247351, 351, true);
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
                    this.WriteUTF8ResourceString(@__w, 247702, 353, true);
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
                    this.WriteUTF8ResourceString(@__w, 248055, 358, true);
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
                    this.WriteUTF8ResourceString(@__w, 248413, 349, true);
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
                    this.WriteUTF8ResourceString(@__w, 248762, 353, true);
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
                    this.WriteUTF8ResourceString(@__w, 249115, 366, true);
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
                    this.WriteUTF8ResourceString(@__w, 249481, 757, true);
                    @__PageInspector_EndRenderTracing(new object[] {
                                @__w});
                    @__PageInspector_BeginRenderTracing(new object[] {
                                @__w,
                                "/js/main.master.js.aspx",
                                38866,
                                35,
                                false});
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
            this.WriteUTF8ResourceString(@__w, 250238, 482, true);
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
            this.WriteUTF8ResourceString(@__w, 250720, 655, true);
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
            this.WriteUTF8ResourceString(@__w, 251375, 1044, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        42800,
                        922,
                        true});
            this.WriteUTF8ResourceString(@__w, 252419, 922, true);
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
            this.WriteUTF8ResourceString(@__w, 253341, 507, true);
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
            this.WriteUTF8ResourceString(@__w, 253848, 589, true);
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
            this.WriteUTF8ResourceString(@__w, 254437, 258, true);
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
            this.WriteUTF8ResourceString(@__w, 254695, 268, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        45444,
                        71,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Not enough characters", GARTATRO.Tr.TranslationEncoding.Raw));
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
            @__w.Write(GARTATRO.Tr.Do("Empty", GARTATRO.Tr.TranslationEncoding.Raw));
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        45640,
                        982,
                        true});
            this.WriteUTF8ResourceString(@__w, 254963, 982, true);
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
            this.WriteUTF8ResourceString(@__w, 255945, 1683, true);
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
            this.WriteUTF8ResourceString(@__w, 257628, 412, true);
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
            this.WriteUTF8ResourceString(@__w, 258040, 1152, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        50320,
                        47,
                        false});
            if ((int.Parse(this.Request["servers"]) > 1)) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            50367,
                            8563,
                            true});
                this.WriteUTF8ResourceString(@__w, 259192, 8563, true);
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
            @__w.Write("helpdesk/HelpdeskActions.aspx?action=jumptoticket\', \'");
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        59127,
                        62,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Go to ticket", GARTATRO.Tr.TranslationEncoding.Raw));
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
            this.WriteUTF8ResourceString(@__w, 267755, 1002, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        60456,
                        40,
                        false});
            if ((this.Request["agent"] == "1")) {
                @__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                @__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/js/main.master.js.aspx",
                            60496,
                            410,
                            true});
                this.WriteUTF8ResourceString(@__w, 268757, 410, true);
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
                this.WriteUTF8ResourceString(@__w, 269167, 409, true);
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
            this.WriteUTF8ResourceString(@__w, 269576, 471, true);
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
            this.WriteUTF8ResourceString(@__w, 270047, 400, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            @__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/js/main.master.js.aspx",
                        62228,
                        67,
                        false});
            @__w.Write(GARTATRO.Tr.Do("No notifications", GARTATRO.Tr.TranslationEncoding.Raw));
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
            this.WriteUTF8ResourceString(@__w, 270447, 821, true);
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
            this.WriteUTF8ResourceString(@__w, 271268, 366, true);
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
            this.WriteUTF8ResourceString(@__w, 271634, 838, true);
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
            this.WriteUTF8ResourceString(@__w, 272472, 471, true);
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
            this.WriteUTF8ResourceString(@__w, 272943, 936, true);
            @__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        private static global::System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType;
            helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null)) {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        private void @__PageInspector_BeginRenderTracing(object[] parameters) {
            if ((@__PageInspector_BeginRenderTracingMethod != null)) {
                @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void @__PageInspector_EndRenderTracing(object[] parameters) {
            if ((@__PageInspector_EndRenderTracingMethod != null)) {
                @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.js_main_master_js_aspx.@__stringResource, 0);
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
