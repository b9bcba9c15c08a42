/*
 * Creates the add-permission popup form as an HtmlForm, stores it in the page's frmaddpermission
 * field, and returns it after setting its attributes and render callback.
 */
namespace ASP
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.Security;
    using System.Web.Profile;
    public partial class configuration_helpdeskusers_helpdeskusersactions_aspx : configuration_HelpdeskUsers_HelpdeskUsersActions, IHttpHandler
    {
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmaddpermission()
        {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is set before configuration, so it refers to the same instance that is
            // configured and returned.
            this.frmaddpermission = @__ctrl;
            @__ctrl.ID = "frmaddpermission";
            @__ctrl.Method = "post";
            @__ctrl.Name = "frmaddpermission";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // Multipart encoding lets the posted form carry file uploads as well as field values.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width: 400px;");
            // The form's inner markup is written by __Renderfrmaddpermission when the form
            // renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmaddpermission));
            // Index 1 is left null; the array passes the form and three fixed values to
            // __PageInspector_SetTraceData.
            Object[] tracedata = new Object[5];
            tracedata[0] = @__ctrl;
            tracedata[2] = 30586;
            tracedata[3] = 156;
            tracedata[4] = false;
            __PageInspector_SetTraceData(tracedata);
            return @__ctrl;
        }
    }
}
