// ASP.helpdesk_client_master, the generated class of ~/helpdesk/Client.master (the helpdesk's master for users without website
// access, in place of ~/main.master): what none of its pieces holds (ASP/helpdesk_client_master.ControlTree.cs: the control tree;
// ASP/helpdesk_client_master.Head.cs: the head; ASP/helpdesk_client_master.HeadRender.cs: the head's render; ASP/helpdesk_client_master.BodyRender.cs: the body's render).
// Written from them: the constructor, the controls of the tree (the doctype, the head's meta tags and scripts, the body with its
// form and the placeholder "maincontent" that the pages fill, beside HeadContent) and the tracing helpers.
namespace ASP {
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public partial class helpdesk_client_master {

        protected HtmlHead Head1;

        protected ContentPlaceHolder HeadContent;

        protected ContentPlaceHolder maincontent;

        protected HtmlGenericControl Body1;

        protected HtmlForm form1;

        private ITemplate @__Template_HeadContent;

        private ITemplate @__Template_maincontent;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public helpdesk_client_master() {
            ((UserControl)(this)).AppRelativeVirtualPath = "~/helpdesk/Client.master";
            this.ContentPlaceHolders.Add("headcontent");
            this.ContentPlaceHolders.Add("maincontent");
        }

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName) {
            System.Type helperType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false);
            return helperType != null ? helperType.GetMethod(helperName) : null;
        }

        private void @__PageInspector_SetTraceData(params object[] parameters) {
            if (@__PageInspector_SetTraceDataMethod != null) { @__PageInspector_SetTraceDataMethod.Invoke(null, parameters); }
        }

        private void @__PageInspector_BeginRenderTracing(params object[] parameters) {
            if (@__PageInspector_BeginRenderTracingMethod != null) { @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters); }
        }

        private void @__PageInspector_EndRenderTracing(params object[] parameters) {
            if (@__PageInspector_EndRenderTracingMethod != null) { @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters); }
        }

        private LiteralControl @__BuildControl__control2() {
            return new LiteralControl("<!DOCTYPE html>\r\n<html>\r\n");
        }

        private HtmlMeta @__BuildControl__control3() {
            HtmlMeta @__ctrl = new HtmlMeta();
            @__ctrl.HttpEquiv = "X-UA-Compatible";
            @__ctrl.Content = "IE=edge";
            return @__ctrl;
        }

        private HtmlMeta @__BuildControl__control4() {
            HtmlMeta @__ctrl = new HtmlMeta();
            @__ctrl.HttpEquiv = "Content-Type";
            @__ctrl.Content = "text/html; charset=utf-8";
            return @__ctrl;
        }

        // the scripts the head's own script and the pages rest on (as ~/main.master's head names them)
        private PlaceHolder @__BuildControl__control5() {
            PlaceHolder @__ctrl = new PlaceHolder();
            string prefix = GARTATRO.General.PathPrefix();
            @__ctrl.Controls.Add(new LiteralControl("\r\n    <script src=\"" + prefix + "js/jquery-1.9.1.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\""
                + prefix + "js/jquery-ui-1.10.1.custom.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"" + prefix + "js/moment.min.js\" type=\"text/javascript\"></script>\r\n"
                // jQuery Migrate ($.browser, which helpdesk.master.js reads), htmlEncode, the editor that ticket.js and New ticket call, jQuery
                // Validate (StandardDialog's form.valid()), an agent's dashboard (TabsV's initTabButtons, WidgetLoaded over jQuery Form's ajaxForm),
                // and the main master's script: StandardDialog, CustomAlert, CustomConfirmdialog and the gear's Your settings (a#userdetails)
                + "    <script src=\"" + prefix + "js/jquery-migrate-1.4.1.min.js\" type=\"text/javascript\"></script>\r\n    <script src=\"" + prefix + "js/lansweeper.js.aspx\" type=\"text/javascript\"></script>\r\n"
                + "    <script src=\"" + prefix + "js/jquery.validate_1-11-1.js.aspx\" type=\"text/javascript\"></script>\r\n    <script src=\"" + prefix + "js/jquery.form.min.js\" type=\"text/javascript\"></script>\r\n"
                + "    <script src=\"" + prefix + "js/TabsV.min.js\" type=\"text/javascript\"></script>\r\n"
                + "    <script src=\"" + prefix + "cleditor/jquery.cleditor.min.js.aspx\" type=\"text/javascript\"></script>\r\n"
                + "    <script src=\"" + prefix + "js/main.master.js.aspx?servers=0\" type=\"text/javascript\"></script>\r\n"
                + "    <link rel=\"stylesheet\" type=\"text/css\" href=\"" + prefix + "css/lansweeper/jquery-ui-1.10.1.custom.css?" + GARTATRO.General.GetWebversion(false) + "\" />\r\n")); // its dialogs' style, as the main master links it
            return @__ctrl;
        }

        private LiteralControl @__BuildControl__control6() {
            return new LiteralControl("\r\n");
        }

        private ContentPlaceHolder @__BuildControlmaincontent() {
            ContentPlaceHolder @__ctrl = new ContentPlaceHolder();
            this.maincontent = @__ctrl;
            @__ctrl.ID = "maincontent";
            if ((this.ContentTemplates != null)) {
                this.@__Template_maincontent = ((ITemplate)(this.ContentTemplates["MainContent"]));
            }
            if ((this.@__Template_maincontent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.@__Template_maincontent);
            }
            return @__ctrl;
        }

        // the body: its render (__RenderBody1) writes the header and menus around Controls[0], the form holding the page
        private HtmlGenericControl @__BuildControlBody1() {
            HtmlGenericControl @__ctrl = new HtmlGenericControl("body");
            this.Body1 = @__ctrl;
            @__ctrl.ID = "Body1";
            HtmlForm form = new HtmlForm();
            this.form1 = form;
            form.ID = "form1";
            form.Controls.Add(this.@__BuildControlmaincontent());
            @__ctrl.Controls.Add(form);
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__RenderBody1));
            return @__ctrl;
        }
    }
}
