/*
 * Serves a generated JavaScript file that runs the first-run wizard in the browser. The page sends
 * no-cache headers and then writes the script as literal text, with the output of
 * GARTATRO.General.PathPrefix() inserted before each URL. The script puts a loading overlay in a
 * dialog, loads wizard.aspx into it, posts the wizard form back to wizard.aspx and, on success,
 * loads firstrunscan.aspx. Page Inspector tracing calls wrap each written piece, and they do
 * nothing when the tracing assembly cannot be loaded. The constructor must run before
 * FrameworkInitialize, because it fills the static dependency list that FrameworkInitialize hands
 * to the page.
 */
namespace ASP
{
    
    
    /// <summary>
    /// js_firstrun_js_aspx 的类。
    /// </summary>
    public class js_firstrun_js_aspx : global::System.Web.UI.Page, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Set by the first constructor call, so the dependency list is built only once per type
        /// and then shared by every later instance.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Passed to SetStringResourcePointer in FrameworkInitialize; no code here assigns it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the page's own file dependency, used by AddWrappedFileDependencies on
        /// every request.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// js_firstrun_js_aspx 构造函数。
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public js_firstrun_js_aspx()
        {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/js/FirstRun.js.aspx";
            // Only the first instance builds the dependency list; later instances reuse the static
            // value.
            if ((ASP.js_firstrun_js_aspx.@__initialized == false))
            {
                dependencies = new string[1];
                dependencies[0] = "~/js/FirstRun.js.aspx";
                ASP.js_firstrun_js_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                ASP.js_firstrun_js_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so this sets a very long limit on request execution.
            this.Server.ScriptTimeout = 30000000;
        }
        
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// Returning false stops ASP.NET from wiring up page event handlers by their method names,
        /// so only the render delegate produces output.
        /// </summary>
        protected override bool SupportAutoEvents
        {
            get
            {
                return false;
            }
        }
        
        protected global_asax ApplicationInstance
        {
            get
            {
                return ((global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        /// <summary>
        /// Sets up the response as UTF-8 JavaScript and installs the render delegate. View state
        /// and event validation are turned off because the output is a script with no form to post
        /// back.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(js_firstrun_js_aspx @__ctrl)
        {
            @__ctrl.ContentType = "text/javascript";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            // Culture is set up before the render delegate is installed, so the translation and
            // formatting calls made while rendering see it.
            this.InitializeCulture();
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer)
        {
            // Each Begin call gets the writer, the page path, two numbers and a flag, and the End
            // call that follows gets only the writer. Together they bracket exactly one piece of
            // output.
            object[] parameters = new object[5];
            parameters[0] = @__w;
            parameters[1] = "/js/FirstRun.js.aspx";
            parameters[2] = 195;
            parameters[3] = 119;
            parameters[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters);
this.Response.CacheControl = "no-cache";
this.Response.AddHeader("Pragma", "no-cache");
this.Response.Expires = -1;

            object[] parameters0 = new object[1];
            parameters0[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters0);
            object[] parameters1 = new object[5];
            parameters1[0] = @__w;
            parameters1[1] = "/js/FirstRun.js.aspx";
            parameters1[2] = 314;
            parameters1[3] = 235;
            parameters1[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters1);
// The overlay markup is split across several writes, so the path prefix can be placed in the image
// src at run time.
@__w.Write("\r\n\r\n//loading screen\r\nvar load = \"<div id=\'loadingDialog\' class=\'ui-widget-overlay\' s" +
                    "tyle=\'position:fixed;text-align: center; width: 100%; height: 100%; z-index: 100" +
                    "9;\'><img style=\'position:fixed;top:50%;left:50%; z-index: 1020;\' src=\'");

            object[] parameters2 = new object[1];
            parameters2[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters2);
            object[] parameters3 = new object[5];
            parameters3[0] = @__w;
            parameters3[1] = "/js/FirstRun.js.aspx";
            parameters3[2] = 549;
            parameters3[3] = 26;
            parameters3[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters3);
 @__w.Write(GARTATRO.General.PathPrefix()); 

            object[] parameters4 = new object[1];
            parameters4[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters4);
            object[] parameters5 = new object[5];
            parameters5[0] = @__w;
            parameters5[1] = "/js/FirstRun.js.aspx";
            parameters5[2] = 575;
            parameters5[3] = 590;
            parameters5[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters5);
// The Next button is appended in the load callback, so it appears only after the wizard form's
// HTML has arrived and replaced the loading overlay.
@__w.Write("images/loading.gif' /></div>\";\r\n\r\n$(document).ready(function () {\r\n    //the wizard's dialog: its form is served by wizard.aspx\r\n    $(\"body\").append(\"<div id='FirstRunDialog'></div>\");\r\n    $(\"#FirstRunDialog\").html(load).load(\"");

            object[] parameters6 = new object[1];
            parameters6[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters6);
            object[] parameters7 = new object[5];
            parameters7[0] = @__w;
            parameters7[1] = "/js/FirstRun.js.aspx";
            parameters7[2] = 1165;
            parameters7[3] = 26;
            parameters7[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters7);
 @__w.Write(GARTATRO.General.PathPrefix()); 

            object[] parameters8 = new object[1];
            parameters8[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters8);
            object[] parameters9 = new object[5];
            parameters9[0] = @__w;
            parameters9[1] = "/js/FirstRun.js.aspx";
            parameters9[2] = 1191;
            parameters9[3] = 6513;
            parameters9[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters9);
// The click handler is bound on the dialog and targets #nextbtn, because the button does not exist
// when this runs. Disabling the button after validation passes blocks a second post while one is
// in flight.
@__w.Write("wizard.aspx\", function () {\r\n        $(\"#FirstRunDialog\").append(\"<input type='button' id='nextbtn' value='Next' />\");\r\n    });\r\n\r\n    //Next: the wizard's choices are posted to wizard.aspx, which saves them and ends the first run\r\n    $(\"#FirstRunDialog\").on(\"click\", \"#nextbtn\", function () {\r\n        if (!$(\"#frmwizard\").valid()) return; // the form's checks (Validate-additional-methods-v6.js: ipv4, startip, endip)\r\n        $(\"#nextbtn\").prop(\"disabled\", true);\r\n        $(\"#FirstRunDialog\").append(\"<img id='wizardloading' src='");

            object[] parameters10 = new object[1];
            parameters10[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters10);
            object[] parameters11 = new object[5];
            parameters11[0] = @__w;
            parameters11[1] = "/js/FirstRun.js.aspx";
            parameters11[2] = 7704;
            parameters11[3] = 26;
            parameters11[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters11);
 @__w.Write(GARTATRO.General.PathPrefix()); 

            object[] parameters12 = new object[1];
            parameters12[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters12);
            object[] parameters13 = new object[5];
            parameters13[0] = @__w;
            parameters13[1] = "/js/FirstRun.js.aspx";
            parameters13[2] = 7730;
            parameters13[3] = 1968;
            parameters13[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters13);
// The spinner's id lets the failure branch remove it again.
@__w.Write("images/loading.gif' />\");\r\n        $.post(\"");

            object[] parameters14 = new object[1];
            parameters14[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters14);
            object[] parameters15 = new object[5];
            parameters15[0] = @__w;
            parameters15[1] = "/js/FirstRun.js.aspx";
            parameters15[2] = 9698;
            parameters15[3] = 26;
            parameters15[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters15);
 @__w.Write(GARTATRO.General.PathPrefix()); 

            object[] parameters16 = new object[1];
            parameters16[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters16);
            object[] parameters17 = new object[5];
            parameters17[0] = @__w;
            parameters17[1] = "/js/FirstRun.js.aspx";
            parameters17[2] = 9724;
            parameters17[3] = 238;
            parameters17[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters17);
// The form is sent URL-encoded through serialize(). Only a "success" status swaps the dialog to
// the scan page; any other status removes the spinner and re-enables Next, so the user can retry.
@__w.Write("wizard.aspx\", $(\"#frmwizard\").serialize(), function (data, textdata) {\r\n    " +
                    "        //wizard completed\r\n            if (textdata == \"success\") {\r\n    " +
                    "            //wizard2 laden (scan progress)\r\n                $(\"#FirstRunD" +
                    "ialog\").load(\"");

            object[] parameters18 = new object[1];
            parameters18[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters18);
            object[] parameters19 = new object[5];
            parameters19[0] = @__w;
            parameters19[1] = "/js/FirstRun.js.aspx";
            parameters19[2] = 9962;
            parameters19[3] = 26;
            parameters19[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters19);
 @__w.Write(GARTATRO.General.PathPrefix()); 

            object[] parameters20 = new object[1];
            parameters20[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters20);
            object[] parameters21 = new object[5];
            parameters21[0] = @__w;
            parameters21[1] = "/js/FirstRun.js.aspx";
            parameters21[2] = 9988;
            parameters21[3] = 971;
            parameters21[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters21);
// The interval is 60000 ms, so the heartbeat fires once a minute. Referring to heartbeat before
// its declaration works because function declarations are hoisted within the ready callback.
@__w.Write("firstrunscan.aspx\");\r\n            } else {\r\n                $(\"#wizardloading\").remove();\r\n                $(\"#nextbtn\").prop(\"disabled\", false);\r\n            }\r\n        });\r\n    });\r\n\r\n    //keeps the session alive while the wizard is open\r\n    setInterval(heartbeat, 60000);\r\n    function heartbeat() {\r\n        $.get('");

            object[] parameters22 = new object[1];
            parameters22[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters22);
            object[] parameters23 = new object[5];
            parameters23[0] = @__w;
            parameters23[1] = "/js/FirstRun.js.aspx";
            parameters23[2] = 10959;
            parameters23[3] = 25;
            parameters23[4] = false;
            this.__PageInspector_BeginRenderTracing(parameters23);
 @__w.Write(GARTATRO.General.PathPrefix()); 

            object[] parameters24 = new object[1];
            parameters24[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters24);
            object[] parameters25 = new object[5];
            parameters25[0] = @__w;
            parameters25[1] = "/js/FirstRun.js.aspx";
            parameters25[2] = 10984;
            parameters25[3] = 45;
            parameters25[4] = true;
            this.__PageInspector_BeginRenderTracing(parameters25);
@__w.Write("helpdesk/SessionHeartbeat.ashx\');\r\n    }\r\n});");

            object[] parameters26 = new object[1];
            parameters26[0] = @__w;
            this.__PageInspector_EndRenderTracing(parameters26);
        }
        
        /// <summary>
        /// Type.GetType is called with throwOnError false, so a missing tracing assembly yields
        /// null here instead of an exception, and the method lookup is skipped.
        /// </summary>
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microso" +
                    "ft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, P" +
                    "ublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((helperType != null))
            {
                return helperType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// A null method means tracing is unavailable, and the call becomes a no-op.
        /// </summary>
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if ((ASP.js_firstrun_js_aspx.@__PageInspector_BeginRenderTracingMethod != null))
            {
                ASP.js_firstrun_js_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if ((ASP.js_firstrun_js_aspx.@__PageInspector_EndRenderTracingMethod != null))
            {
                ASP.js_firstrun_js_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Both lookups run once, when the type is initialised, and are shared by every request.
        /// </summary>
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = ASP.js_firstrun_js_aspx.__PageInspector_LoadHelper("BeginRenderTracing");
        
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = ASP.js_firstrun_js_aspx.__PageInspector_LoadHelper("EndRenderTracing");

        /// <summary>
        /// Order matters here: the string resource pointer and the control tree must be in place
        /// before the page renders. The dependencies come from the static field that the
        /// constructor filled in earlier.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.js_firstrun_js_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.js_firstrun_js_aspx.@__fileDependencies);
            // Marks request values such as the query string, form and cookies for validation when
            // they are read. This script reads none of them itself.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode()
        {
            // A fixed value that ASP.NET uses to identify this page type.
            return -842442179;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
