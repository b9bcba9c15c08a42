/*
 * Sets up the page object for ~/user.aspx: the constructor fixes its virtual path, records the
 * four files the page depends on once, and raises the script timeout, while the build helper
 * routes a head content control's rendering through a page method.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    ///user_aspx 的类
    ///</summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class user_aspx : global::user, global::System.Web.IHttpHandler {
        private static bool @__initialized;
        
        private static object @__fileDependencies;
        
        /// <summary>
        ///user_aspx 的默认构造函数</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public user_aspx() {
            string[] dependencies;
            base.AppRelativeVirtualPath = "~/user.aspx";
            // Only an instance that finds the static flag unset fills the dependency list and sets
            // the flag; later instances skip this and reuse the stored value.
            if ((global::ASP.user_aspx.@__initialized == false)) {
                dependencies = new string[4];
                dependencies[0] = "~/user.aspx";
                dependencies[1] = "~/main.master";
                dependencies[2] = "~/main.master.cs";
                dependencies[3] = "~/user.aspx.cs";
                global::ASP.user_aspx.@__fileDependencies = base.GetWrappedFileDependencies(dependencies);
                global::ASP.user_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlHeadContent1(global::System.Web.UI.Control @__ctrl) {
            // The control's output then comes from this page's __RenderHeadContent1 method rather
            // than from rendering its child controls.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderHeadContent1));
        }
    }
}
#pragma warning restore 1591
