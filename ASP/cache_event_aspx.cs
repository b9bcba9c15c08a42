/*
 * Lists cached events from EventController.GetClonedCachedEvents as HTML-encoded text inside the
 * Cache.master layout. It follows the same flow as the other cache pages. The constructor records
 * the path and, once per process, the files the page depends on. FrameworkInitialize then builds
 * the control tree and attaches the render delegate to ContentPlaceHolder1. The id request value
 * is parsed as an integer. A value of 0, or no value at all, lists every event. Any other value
 * shows one event or "Item not found".
 */
namespace ASP {
    using System;
    using System.Diagnostics;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using GARTATRO.Models;
    using GARTATRO.Controllers;
    using System.Web.UI.WebControls.WebParts;
    
    
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class cache_event_aspx : global::Cache_Event, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances, so the dependency array is built only on the first
        /// construction.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;

        [DebuggerNonUserCode()]
        public cache_event_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Cache/Event.aspx";
            if ((global::ASP.cache_event_aspx.@__initialized == false)) {
                dependencies = new string[4];
                dependencies[0] = "~/Cache/Event.aspx";
                dependencies[1] = "~/Cache/Cache.master";
                dependencies[2] = "~/Cache/Cache.master.cs";
                dependencies[3] = "~/Cache/Event.aspx.cs";
                global::ASP.cache_event_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.cache_event_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds; this value effectively lifts the request time limit.
            this.Server.ScriptTimeout = 30000000;
        }

        [DebuggerNonUserCode()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }

        private void @__RenderContent1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            // A missing id becomes "0", which parses to 0 and lists all events, and an explicit
            // id=0 does the same. For example, ?id=12 parses to 12 and looks up that single key.
            // Text such as "abc" makes int.Parse throw FormatException, and a value past Int32
            // range throws OverflowException, before anything is written.
            int id = int.Parse(this.Request["id"] ?? "0");

            var events = GARTATRO.Controllers.EventController.GetClonedCachedEvents();

            if (id == 0)
            {
                foreach (var item in events.Values)
                {
            // Each event is encoded first, then newlines become break tags, so only the inserted
            // tags act as markup.
            Response.Write(HttpUtility.HtmlEncode(item).Replace("\n", "</br>"));
            Response.Write("__________________________________");
            Response.Write("</br></br>");
                }
            }
            else
            {
                // Checked before indexing so an unknown id falls through to the not-found message.
                if (events.ContainsKey(id))
                {
            Response.Write(HttpUtility.HtmlEncode(events[id]).Replace("\n", "</br>"));
                }
                else
                {
            Response.Write("Item not found");
                }
            }
        }

        [DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.cache_event_aspx @__ctrl) {
            @__ctrl.Title = "";
            @__ctrl.MasterPageFile = "~/Cache/Cache.master";
            this.InitializeCulture();
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlContent1));
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n"));
        }

        [DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.cache_event_aspx.@__fileDependencies);
            // Turns on request validation, which makes reads of suspicious request values throw;
            // the id read in the render method is one such read.
            this.Request.ValidateInput();
        }

        [DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1005266328;
        }

        [DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
