/*
 * Sets up the page class for ~/asset.aspx on top of the asset type. It shares one file dependency
 * list across all instances, built on first construction behind a static flag. It also renders a
 * content control through a delegate.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public partial class asset_aspx : global::asset, System.Web.IHttpHandler {

        private static bool @__initialized;

        private static object @__stringResource;

        /// <summary>
        /// Wrapped dependency list shared by every instance of the page.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public asset_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/asset.aspx";
            if ((global::ASP.asset_aspx.@__initialized == false)) {
                // The page, both master pages, their code files, and the page's own code file.
                dependencies = new string[6];
                dependencies[0] = "~/asset.aspx";
                dependencies[1] = "~/asset.master";
                dependencies[2] = "~/asset.master.cs";
                dependencies[3] = "~/main.master";
                dependencies[4] = "~/main.master.cs";
                dependencies[5] = "~/asset.aspx.cs";
                global::ASP.asset_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.asset_aspx.@__initialized = true;
            }
            // Runs on every construction, not only the first. ScriptTimeout is in seconds, so
            // 30000000 allows about 347 days per request.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent1(System.Web.UI.Control @__ctrl) {
            System.Web.UI.Control @__parser = @__ctrl;
            // The control now calls __RenderContent1 to render, in place of its default rendering.
            @__parser.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__RenderContent1));
        }
    }
}
