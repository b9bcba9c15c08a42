// What neither piece of ASP.js_ticket_js_aspx holds (ASP/js_ticket_js_aspx.Render.cs: the render method; ASP/js_ticket_js_aspx.cs:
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
