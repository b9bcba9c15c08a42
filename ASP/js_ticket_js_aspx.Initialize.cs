// What neither piece of ASP.js_ticket_js_aspx holds (ticket.js.aspx.cs: the render method; tmp/App_Web_udwsymbg/ed48fwjd.0.cs:
// the constructor and control tree): the page's start and the render tracing its render method calls (no Page Inspector here).
namespace ASP
{
    public partial class js_ticket_js_aspx
    {
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.js_ticket_js_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        private void __PageInspector_BeginRenderTracing(object[] parameters) { }

        private void __PageInspector_EndRenderTracing(object[] parameters) { }
    }
}
