/*
 * Builds the master page's "assetdetail" content placeholder and attaches it to a parent control:
 * __BuildControlContent2 gets the placeholder from __BuildControlassetdetail, which looks up a
 * content template under that same key and instantiates it inside the placeholder, then adds it as
 * a parsed child of the parent and sets the parent's render delegate.
 */
using System.Web;
using System.Web.UI;
namespace ASP
{
    public partial class asset_master : global::assetmaster

    {
        #region Control Tree Handlers
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlassetdetail()
        {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            this.assetdetail = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "assetdetail";
            // ContentTemplates can be null when no templates are supplied; in that case the
            // template field keeps whatever value it already had.
            if ((this.ContentTemplates != null))
            {
                this.__Template_assetdetail = ((System.Web.UI.ITemplate)(this.ContentTemplates["assetdetail"]));
            }
            // With no template, the placeholder is returned without instantiated children.
            if ((this.__Template_assetdetail != null))
            {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_assetdetail);
            }
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 150839, 58, false });
            return @__ctrl;
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        private void __BuildControlContent2(System.Web.UI.Control __ctrl)
        {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl1;
            @__ctrl1 = this.__BuildControlassetdetail();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            // The parent then renders through __RenderContent2 rather than its default rendering.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }
        #endregion

    }

}
