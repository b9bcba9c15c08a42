// ASP.helpdesk_newticket_aspx, the generated class of ~/helpdesk/NewTicket.aspx: what none of its pieces holds (the head
// __RenderContent1 in ralvorixdev_eza_.../helpdesk/NewTicket.aspx.cs, the form __RenderContent2 in NewTicket.2.aspx.cs).
// Written from them: the constructor, the control tree (the two contents of ~/helpdesk/helpdesk.master) and the
// tracing helpers the head calls.
namespace ASP
{
    public partial class helpdesk_newticket_aspx
    {
        public helpdesk_newticket_aspx()
        {
            this.AppRelativeVirtualPath = "~/helpdesk/NewTicket.aspx";
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) { }

        private void __PageInspector_EndRenderTracing(object[] parameters) { }

        private void __BuildControlContent1(System.Web.UI.Control __ctrl)
        {
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent1));
        }

        private void __BuildControlContent2(System.Web.UI.Control __ctrl)
        {
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderContent2));
        }

        private void __BuildControlTree(helpdesk_newticket_aspx __ctrl)
        {
            __ctrl.MasterPageFile = "~/helpdesk/helpdesk.master";
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            this.AddContentTemplate("helpdeskhead", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent1)));
            this.AddContentTemplate("helpdeskcontent", new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.__BuildControlContent2)));
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
        }
    }
}
