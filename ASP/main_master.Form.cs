namespace ASP {
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    /// <summary>
    ///main_master 的工作类。
    ///</summary>
    public partial class main_master : global::SiteMaster {

        /// <summary>
        /// Returns a literal holding a line break and indentation, and passes it with fixed values
        /// to __PageInspector_SetTraceData before handing it back, as each builder here does.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private LiteralControl __BuildControl__control5() {
            LiteralControl @__ctrl;
            @__ctrl = new LiteralControl("\r\n    ");
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 17575, 6, true });
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control7() {
            System.Web.UI.LiteralControl @__ctrl;
            // Opens the div with id Maincontent; the div is closed by the literal from
            // __BuildControl__control8, so the two literals must stay around the placeholder in
            // that order.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n      <div id=\"Maincontent\">\r\n    ");
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 127549, 36, true });
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ContentPlaceHolder __BuildControlMainContent() {
            System.Web.UI.WebControls.ContentPlaceHolder @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ContentPlaceHolder();
            // Stores the placeholder in the MainContent field before any template is applied, so
            // code using MainContent reaches this same instance.
            this.MainContent = @__ctrl;
            @__ctrl.ID = "MainContent";
            // The template field is set only when ContentTemplates exists; if it is null, the
            // field keeps its prior value.
            if ((this.ContentTemplates != null)) {
                this.__Template_MainContent = ((System.Web.UI.ITemplate)(this.ContentTemplates["MainContent"]));
            }
            // If a template was found, it is instantiated inside the placeholder; otherwise the
            // placeholder is added to the form empty.
            if ((this.__Template_MainContent != null)) {
                this.InstantiateInContentPlaceHolder(@__ctrl, this.__Template_MainContent);
            }
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 127585, 58, false });
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control8() {
            System.Web.UI.LiteralControl @__ctrl;
            // Closes the Maincontent div, then writes a div with id load holding empty divs with
            // ids arrow and ac.
            @__ctrl = new System.Web.UI.LiteralControl("\r\n  </div>\r\n      <div id=\"load\">\r\n    <div id=\"arrow\"></div>\r\n    <div id" +
                    "=\"ac\"></div>\r\n  </div>\r\n    ");
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 127643, 102, true });
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlserverform() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.serverform = @__ctrl;
            @__ctrl.ID = "serverform";
            @__ctrl.Name = "serverform";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("autocomplete", "off");
            System.Web.UI.LiteralControl __ctrl4;
            __ctrl4 = this.__BuildControl__control7();
            // The same parser accessor adds every child, so the order of the AddParsedSubObject
            // calls is the order the children are rendered in.
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.WebControls.ContentPlaceHolder __ctrl5;
            __ctrl5 = this.__BuildControlMainContent();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.LiteralControl __ctrl6;
            __ctrl6 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__ctrl6);
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 127475, 277, false });
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl __BuildControl__control6() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("body");
            System.Web.UI.HtmlControls.HtmlForm __ctrl7;
            __ctrl7 = this.__BuildControlserverform();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl7);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control6));
            __PageInspector_SetTraceData(new object[] { @__ctrl, null, 17581, 21, false });
            return @__ctrl;
        }
    }
}
#pragma warning restore 1591
