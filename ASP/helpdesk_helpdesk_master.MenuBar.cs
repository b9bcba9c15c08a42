/*
 * Builds the menu bar div for the master page by creating a div control, storing it in the
 * hdmenubar field, giving it an ID and the "menubar" CSS class, routing its rendering through a
 * method on this page, and recording it with page inspector trace data before returning it.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ASP
{
    public partial class helpdesk_helpdesk_master : global::helpdesk_helpdesk
    {
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlhdmenubar()
        {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("div");
            // Setting the field before returning lets other page code reach this div through
            // hdmenubar.
            this.@hdmenubar = @__ctrl;
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "hdmenubar";
            @__ctrl.Attributes.Add("class", "menubar");
            // The div's contents are drawn by __Renderhdmenubar at render time, not by added child
            // controls.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderhdmenubar));
            object[] __extVal0 = new object[5] {
                @__ctrl, 
                null, 
                6236, 
                51, 
                false};
            this.@__PageInspector_SetTraceData(__extVal0);
            return @__ctrl;
        }
    }
}
