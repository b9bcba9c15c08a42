/*
 * Builds the popup's HtmlForm: it creates the form, stores it in the Form2 field, names it, gives
 * it the frmConfigPopup class and a 520px width with a 450px minimum height, and hands its
 * rendering to the page's __RenderForm2 method.
 */
namespace ASP
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.IO.Compression;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Configuration;
    using System.Web.Hosting;
    using System.Web.Profile;
    using System.Web.Routing;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.XPath;
    
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, IHttpHandler
    {
        [DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlForm2() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();

            // The Form2 field and the return value refer to the same instance, so settings applied
            // below are visible through both.
            this.Form2 = @__ctrl;
            
            @__ctrl.ID = "Form2";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:520px; height: auto;  min-height: 450px;");

            // ASP.NET then calls __RenderForm2 to write the form's contents instead of rendering
            // its child controls the default way.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderForm2));

            // The form is passed to __PageInspector_SetTraceData with fixed values before it is
            // returned.
            __PageInspector_SetTraceData(new object[] {@__ctrl, null, 56859, 110, false});

            return @__ctrl;
        }
    }
}
