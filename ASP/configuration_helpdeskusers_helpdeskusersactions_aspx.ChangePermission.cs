/*
 * Builds the posting form named frmchangepermission, styled with the frmConfigPopup class and 400
 * pixels wide. It stores the form in the page field, sets its identity and encoding, and hands
 * rendering of its contents to a separate render method.
 */
namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    
    
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : global::configuration_HelpdeskUsers_HelpdeskUsersActions, System.Web.IHttpHandler {
        
        [DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangepermission() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is set before the rest of the setup, so page code reaches this same form
            // instance through frmchangepermission.
            this.frmchangepermission = @__ctrl;
            @__ctrl.ID = "frmchangepermission";
            @__ctrl.Method = "post";
            @__ctrl.Name = "frmchangepermission";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Multipart encoding lets the post carry file input contents as well as ordinary
            // fields.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 400px;");
            // The form's inner markup comes from __Renderfrmchangepermission instead of a child
            // control collection.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangepermission));
            __PageInspector_SetTraceData(new object[] {
                    @__ctrl,
                    null,
                    57685,
                    162,
                    false});
            return @__ctrl;
        }
    }
}
#pragma warning restore 1591
