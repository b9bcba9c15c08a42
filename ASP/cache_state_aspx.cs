/*
 * Dumps cached states from StateController.GetClonedCachedStates as encoded text in the
 * Cache.master layout. The constructor records the virtual path and, on first use, the dependency
 * files. FrameworkInitialize builds the tree that hooks the render delegate into
 * ContentPlaceHolder1. When the integer id is 0 or missing, every state is written with
 * separators. When it is any other number, the page writes that state or "Item not found".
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
    public class cache_state_aspx : global::Cache_State, System.Web.IHttpHandler {
        
        /// <summary>
        /// Shared across instances so only the first constructor fills __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__fileDependencies;

        [DebuggerNonUserCode()]
        public cache_state_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Cache/State.aspx";
            if ((global::ASP.cache_state_aspx.@__initialized == false)) {
                dependencies = new string[4];
                dependencies[0] = "~/Cache/State.aspx";
                dependencies[1] = "~/Cache/State.aspx.cs";
                dependencies[2] = "~/Cache/Cache.master";
                dependencies[3] = "~/Cache/Cache.master.cs";
                global::ASP.cache_state_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.cache_state_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds; this value keeps long requests from being stopped.
            this.Server.ScriptTimeout = 30000000;
        }

        [DebuggerNonUserCode()]
        private void @__BuildControlBodyContent(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderBodyContent));
        }

        private void @__RenderBodyContent(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n    ");
            // "0" stands in for a missing id and means list all. For example, ?id=4 parses to 4
            // for a single lookup. Non-numeric or out-of-range text makes int.Parse throw.
            int id = int.Parse(this.Request["id"] ?? "0");

            var states = GARTATRO.Controllers.StateController.GetClonedCachedStates();

            if (id == 0)
            {
                foreach (var item in states.Values)
                {
            // HTML-encodes before swapping newlines for break tags, so only the added tags are
            // treated as markup.
            Response.Write(HttpUtility.HtmlEncode(item).Replace("\n", "</br>"));
            Response.Write("__________________________________");
            Response.Write("</br></br>");
                }
            }
            else
            {
                // Checked before indexing so a missing key shows the not-found message.
                if (states.ContainsKey(id))
                {
            Response.Write(HttpUtility.HtmlEncode(states[id]).Replace("\n", "</br>"));
                }
                else
                {
            Response.Write("Item not found");
                }
            }
        }

        [DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.cache_state_aspx @__ctrl) {
            // Relative master path, resolved from the ~/Cache folder of this page.
            @__ctrl.MasterPageFile = "Cache.master";
            this.InitializeCulture();
            this.AddContentTemplate("ContentPlaceHolder1", new System.Web.UI.CompiledTemplateBuilder(this.@__BuildControlBodyContent));
        }

        [DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.cache_state_aspx.@__fileDependencies);
            // Request validation applies to the id read during rendering.
            this.Request.ValidateInput();
        }

        [DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -708851166;
        }

        [DebuggerNonUserCode()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
