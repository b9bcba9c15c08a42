/*
 * Builds the head section of the helpdesk client master page: an HtmlHead holding two meta tags, a
 * placeholder and a content placeholder that is filled from a content page's "HeadContent"
 * template. __BuildControlHead1 calls a builder method for each child, attaches them in order and
 * sets a custom render method. Both methods store their control in a page field and pass it to
 * __PageInspector_SetTraceData before returning it.
 */
namespace ASP
{
    using System.Web;
    using System.Web.Security;
    using System.Web.Profile;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class helpdesk_client_master : helpdesk_Client
    {
        /// <summary>
        /// Creates the HeadContent placeholder, stores it in the HeadContent field and fills it
        /// from the matching template; with no template it stays empty.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlHeadContent() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            
            this.HeadContent = @__ctrl;
            
            @__ctrl.ID = "HeadContent";
            
            // When ContentTemplates is null, __Template_HeadContent keeps whatever value it
            // already had.
            if ((this.ContentTemplates != null)) {
                
                this.__Template_HeadContent = ((System.Web.UI.ITemplate)(this.ContentTemplates[((object)("HeadContent"))]));
                
            }

            if ((this.__Template_HeadContent != null)) {
                
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_HeadContent);
                
            }
            
            object[] __pageInspectorMetaData = new object[] {
                @__ctrl,
                null,
                4456,
                81,
                false
            };
            this.__PageInspector_SetTraceData( __pageInspectorMetaData );
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead __BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            
            this.Head1 = @__ctrl;
            
            @__ctrl.ID = "Head1";
            
            System.Web.UI.HtmlControls.HtmlMeta __ctrl3;
            System.Web.UI.HtmlControls.HtmlMeta __ctrl4;
            System.Web.UI.WebControls.PlaceHolder __ctrl5;
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl1;
            // Children are added through IParserAccessor, so they land in the head's Controls in
            // exactly this order: both meta tags, the placeholder, then HeadContent.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __ctrl3 = this.__BuildControl__control3();
            @__parser.AddParsedSubObject(__ctrl3);
            __ctrl4 = this.__BuildControl__control4();
            @__parser.AddParsedSubObject(__ctrl4);
            __ctrl5 = this.__BuildControl__control5();
            @__parser.AddParsedSubObject(__ctrl5);
            __ctrl1 = this.__BuildControlHeadContent();
            @__parser.AddParsedSubObject(__ctrl1);
            // Output of the head then goes through __RenderHead1 rather than plain child
            // rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderHead1));
            
            object[] __pageInspectorMetaData = new object[] {
                @__ctrl,
                null,
                600,
                32,
                false
            };
            this.__PageInspector_SetTraceData( __pageInspectorMetaData );
            return @__ctrl;
        }
    }
}
