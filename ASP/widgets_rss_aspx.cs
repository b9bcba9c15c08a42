#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// ASP.widgets_rss_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_rss_aspx : global::Controls_RssReader, global::System.Web.SessionState.IRequiresSessionState, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        private static global::System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        
        private static global::System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        
        private static global::System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_rss_aspx() {
            this.AppRelativeVirtualPath = "~/Widgets/RSS.aspx";
            if ((global::ASP.widgets_rss_aspx.@__initialized == false)) {
                string[] dependencies;
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/RSS.aspx";
                dependencies[1] = "~/Widgets/RSS.aspx.cs";
                global::ASP.widgets_rss_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_rss_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlFeedUrl() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.FeedUrl = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FeedUrl";
            @__ctrl.MaxLength = 1024;
            global::System.Web.UI.IAttributeAccessor @__attrAccessor;
            @__attrAccessor = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("style", "width:100%;");
            object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 631;
            @__parameters[3] = 80;
            @__parameters[4] = false;
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        private static global::System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName)
        {
            global::System.Type helper = global::System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", /*throwOnError*/ false);
            return (helper != null) ? helper.GetMethod(helperName) : null;
        }

        // Strongly-typed method for PageInspector.Runtime.WebForms.TraceHelpers.SetTraceData
        private void __PageInspector_SetTraceData(object[] parameters)
        {
            if (__PageInspector_SetTraceDataMethod != null)
            {
                __PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        // Strongly-typed method for PageInspector.Runtime.WebForms.TraceHelpers.BeginRenderTracing
        private void __PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (__PageInspector_BeginRenderTracingMethod != null)
            {
                __PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        // Strongly-typed method for PageInspector.Runtime.WebForms.TraceHelpers.EndRenderTracing
        private void __PageInspector_EndRenderTracing(object[] parameters)
        {
            if (__PageInspector_EndRenderTracingMethod != null)
            {
                __PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control65() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 80 "Widgets\RSS.aspx"
            @__ctrl.Text = "1";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control66() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 82 "Widgets\RSS.aspx"
            @__ctrl.Text = "2";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control67() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 84 "Widgets\RSS.aspx"
            @__ctrl.Text = "3";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control68() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 86 "Widgets\RSS.aspx"
            @__ctrl.Text = "4";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control69() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 88 "Widgets\RSS.aspx"
            @__ctrl.Text = "5";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control70() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 90 "Widgets\RSS.aspx"
            @__ctrl.Text = "6";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control71() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 92 "Widgets\RSS.aspx"
            @__ctrl.Text = "7";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control72() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 94 "Widgets\RSS.aspx"
            @__ctrl.Text = "8";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control73() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 96 "Widgets\RSS.aspx"
            @__ctrl.Text = "9";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control74() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 98 "Widgets\RSS.aspx"
            @__ctrl.Text = "10";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control75() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 100 "Widgets\RSS.aspx"
            @__ctrl.Text = "11";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control76() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 102 "Widgets\RSS.aspx"
            @__ctrl.Text = "12";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control77() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 104 "Widgets\RSS.aspx"
            @__ctrl.Text = "13";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control78() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 106 "Widgets\RSS.aspx"
            @__ctrl.Text = "14";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control79() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 108 "Widgets\RSS.aspx"
            @__ctrl.Text = "15";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control80() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 110 "Widgets\RSS.aspx"
            @__ctrl.Text = "16";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control81() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 112 "Widgets\RSS.aspx"
            @__ctrl.Text = "17";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control82() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 114 "Widgets\RSS.aspx"
            @__ctrl.Text = "18";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control83() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 116 "Widgets\RSS.aspx"
            @__ctrl.Text = "19";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control84() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            
            #line 118 "Widgets\RSS.aspx"
            @__ctrl.Text = "20";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control63(global::System.Web.UI.WebControls.ListItemCollection @__ctrl) {
            
            #line 80 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl70;
            @__ctrl70 = this.@__BuildControl__control65();
            @__ctrl.Add(@__ctrl70);
            
            #line default
            #line hidden
            
            #line 82 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl71;
            @__ctrl71 = this.@__BuildControl__control66();
            @__ctrl.Add(@__ctrl71);
            
            #line default
            #line hidden
            
            #line 84 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl72;
            @__ctrl72 = this.@__BuildControl__control67();
            @__ctrl.Add(@__ctrl72);
            
            #line default
            #line hidden
            
            #line 86 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl73;
            @__ctrl73 = this.@__BuildControl__control68();
            @__ctrl.Add(@__ctrl73);
            
            #line default
            #line hidden
            
            #line 88 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl74;
            @__ctrl74 = this.@__BuildControl__control69();
            @__ctrl.Add(@__ctrl74);
            
            #line default
            #line hidden
            
            #line 90 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl75;
            @__ctrl75 = this.@__BuildControl__control70();
            @__ctrl.Add(@__ctrl75);
            
            #line default
            #line hidden
            
            #line 92 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl76;
            @__ctrl76 = this.@__BuildControl__control71();
            @__ctrl.Add(@__ctrl76);
            
            #line default
            #line hidden
            
            #line 94 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl77;
            @__ctrl77 = this.@__BuildControl__control72();
            @__ctrl.Add(@__ctrl77);
            
            #line default
            #line hidden
            
            #line 96 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl78;
            @__ctrl78 = this.@__BuildControl__control73();
            @__ctrl.Add(@__ctrl78);
            
            #line default
            #line hidden
            
            #line 98 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl79;
            @__ctrl79 = this.@__BuildControl__control74();
            @__ctrl.Add(@__ctrl79);
            
            #line default
            #line hidden
            
            #line 100 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl80;
            @__ctrl80 = this.@__BuildControl__control75();
            @__ctrl.Add(@__ctrl80);
            
            #line default
            #line hidden
            
            #line 102 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl81;
            @__ctrl81 = this.@__BuildControl__control76();
            @__ctrl.Add(@__ctrl81);
            
            #line default
            #line hidden
            
            #line 104 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl82;
            @__ctrl82 = this.@__BuildControl__control77();
            @__ctrl.Add(@__ctrl82);
            
            #line default
            #line hidden
            
            #line 106 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl83;
            @__ctrl83 = this.@__BuildControl__control78();
            @__ctrl.Add(@__ctrl83);
            
            #line default
            #line hidden
            
            #line 108 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl84;
            @__ctrl84 = this.@__BuildControl__control79();
            @__ctrl.Add(@__ctrl84);
            
            #line default
            #line hidden
            
            #line 110 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl85;
            @__ctrl85 = this.@__BuildControl__control80();
            @__ctrl.Add(@__ctrl85);
            
            #line default
            #line hidden
            
            #line 112 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl86;
            @__ctrl86 = this.@__BuildControl__control81();
            @__ctrl.Add(@__ctrl86);
            
            #line default
            #line hidden
            
            #line 114 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl87;
            @__ctrl87 = this.@__BuildControl__control82();
            @__ctrl.Add(@__ctrl87);
            
            #line default
            #line hidden
            
            #line 116 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl88;
            @__ctrl88 = this.@__BuildControl__control83();
            @__ctrl.Add(@__ctrl88);
            
            #line default
            #line hidden
            
            #line 118 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.ListItem @__ctrl89;
            @__ctrl89 = this.@__BuildControl__control84();
            @__ctrl.Add(@__ctrl89);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControlFeedCount() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.FeedCount = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "FeedCount";
            
            #line 78 "Widgets\RSS.aspx"
            this.@__BuildControl__control63(@__ctrl.Items);
            
            #line default
            #line hidden
            object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 782;
            @__parameters[3] = 885;
            @__parameters[4] = false;
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.TextBox @__BuildControlrefresh() {
            global::System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.TextBox();
            this.refresh = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "refresh";
            @__ctrl.CssClass = "number required";
            @__ctrl.MaxLength = 1024;
            global::System.Web.UI.IAttributeAccessor @__attrAccessor;
            @__attrAccessor = ((global::System.Web.UI.IAttributeAccessor)(@__ctrl));
            @__attrAccessor.SetAttribute("style", "width: 25px;");
            @__ctrl.ViewStateMode = global::System.Web.UI.ViewStateMode.Disabled;
            object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 1760;
            @__parameters[3] = 133;
            @__parameters[4] = false;
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.DropDownList @__BuildControllayout() {
            global::System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.DropDownList();
            this.layout = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "layout";
            object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 2008;
            @__parameters[3] = 74;
            @__parameters[4] = false;
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Button @__BuildControlsave() {
            global::System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.CssClass = "widgetssavebutton";
            @__ctrl.ID = "save";
            object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 2154;
            @__parameters[3] = 67;
            @__parameters[4] = false;
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            @__ctrl.ID = "WidgetForm";
            
            #line 75 "Widgets\RSS.aspx"
            @__ctrl.Target = "frmwidget";
            
            #line default
            #line hidden
            
            #line 69 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControlFeedUrl();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 76 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.DropDownList @__ctrl3;
            @__ctrl3 = this.@__BuildControlFeedCount();
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 121 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.TextBox @__ctrl4;
            @__ctrl4 = this.@__BuildControlrefresh();
            @__parser.AddParsedSubObject(@__ctrl4);
            
            #line default
            #line hidden
            
            #line 126 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.DropDownList @__ctrl5;
            @__ctrl5 = this.@__BuildControllayout();
            @__parser.AddParsedSubObject(@__ctrl5);
            
            #line default
            #line hidden
            
            #line 132 "Widgets\RSS.aspx"
            global::System.Web.UI.WebControls.Button @__ctrl6;
            @__ctrl6 = this.@__BuildControlsave();
            @__parser.AddParsedSubObject(@__ctrl6);
            
            #line default
            #line hidden
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__RenderWidgetForm));
            object[] @__parameters = new object[5];
            @__parameters[0] = @__ctrl;
            @__parameters[2] = 363;
            @__parameters[3] = 56;
            @__parameters[4] = false;
            this.__PageInspector_SetTraceData(@__parameters);
            return @__ctrl;
        }
        
        private void @__RenderWidgetForm(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        419,
                        174,
                        true});
            @__w.Write("\r\n<div class=\"dragbox-content\">\r\n    <div class=\"editpanel\" style=\"display: none\"><table border=" +
                    "\"0\" cellspacing=\"2\" cellpadding=\"2\" width=\"100%\">\r\n");
            @__w.Write("  <tr>\r\n    <td width=\"70\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        593,
                        22,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Url", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        615,
                        16,
                        true});
            @__w.Write(":</td>\r\n    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        711,
                        32,
                        true});
            @__w.Write("</td>\r\n  </tr>\r\n");
            @__w.Write("  <tr>\r\n    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        743,
                        23,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Show", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        766,
                        16,
                        true});
            @__w.Write(":</td>\r\n    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[1].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        1667,
                        49,
                        true});
            @__w.Write("</td>\r\n    <td></td>\r\n  </tr>\r\n");
            @__w.Write("  <tr>\r\n      <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        1716,
                        26,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Refresh", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        1742,
                        18,
                        true});
            @__w.Write(":</td>\r\n      <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[2].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        1893,
                        1,
                        true});
            @__w.Write(" ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        1894,
                        23,
                        false});
            @__w.Write(GARTATRO.Tr.Do("seconds", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        1917,
                        49,
                        true});
            @__w.Write("</td>\r\n      <td></td>\r\n  </tr>\r\n");
            @__w.Write("  <tr>\r\n    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        1966,
                        25,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Layout", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        1991,
                        17,
                        true});
            @__w.Write(":</td>\r\n    <td> ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[3].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2082,
                        72,
                        true});
            @__w.Write("</td>\r\n        <td></td>\r\n  </tr>\r\n");
            @__w.Write("  <tr>\r\n    <td>&nbsp;</td>\r\n    <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[4].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2221,
                        86,
                        true});
            @__w.Write("</td>\r\n    <td></td>\r\n  </tr>\r\n    </table>\r\n\r\n     \r\n    </div>\r\n    <div id=\"RSSfe" +
                    "ed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2307,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2325,
                        24,
                        true});
            @__w.Write("\">\r\n    </div>\r\n</div>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2349,
                        7,
                        false});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_rss_aspx @__ctrl) {
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            
            #line 67 "Widgets\RSS.aspx"
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlWidgetForm();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        242,
                        119,
                        false});
            
            #line 65 "Widgets\RSS.aspx"
            this.Response.CacheControl = "no-cache";
            
            #line default
            #line hidden
            
            #line 66 "Widgets\RSS.aspx"
            this.Response.AddHeader("Pragma", "no-cache");
            
            #line default
            #line hidden
            
            #line 67 "Widgets\RSS.aspx"
            this.Response.Expires = -1;
            
            #line default
            #line hidden
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            parameterContainer.Controls[0].RenderControl(@__w);
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2356,
                        471,
                        true});
            @__w.Write(@"
<style>
    #RSSfeed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2827,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2845,
                        25,
                        true});
            @__w.Write(" {\r\n    background: url(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2870,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        2895,
                        632,
                        true});
            @__w.Write(@"Control/TitlePartBackground.gif?ver=0.91"") no-repeat;height:auto!important;overflow:auto;border-left:1px solid #a4a4aa;border-right:1px solid #a4a4aa;border-bottom:1px solid #a4a4aa;
}
#RSSfeed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3527,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3545,
                        172,
                        true});
            @__w.Write(":hover {\r\n\r\n    color: black;\r\n    text-decoration: none;\r\n}\r\n    \r\n</style>\r\n\r\n  <s" +
                    "cript type=\"text/javascript\">      \r\n\r\n   $(document).ready(function () {\r\n      Ge" +
                    "tdata");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3717,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3735,
                        38,
                        true});
            @__w.Write("();\r\n\r\n      var refresh = $(\"#RSSfeed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3773,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3791,
                        142,
                        true});
            @__w.Write("\").prev().find(\"#refresh\").val() * 1000;\r\n       if(refresh < 1000) r" +
                    "efresh = 1000;//min 1 sec\r\n        clearInterval(window.WidgetIntervals[\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3933,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3951,
                        38,
                        true});
            @__w.Write("\"]);\r\n        window.WidgetIntervals[\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        3989,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4007,
                        24,
                        true});
            @__w.Write("\"] = setInterval(Getdata");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4031,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4049,
                        139,
                        true});
            @__w.Write(", refresh);\r\n      \r\n\r\n\r\n      //SEARCHFEED\r\n      //https://ajax.googleapis.com/aja" +
                    "x/services/feed/find?v=1.0&q=TEST\r\n      $(\"#searchfeed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4188,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4206,
                        38,
                        true});
            @__w.Write("\").off(\"click\");\r\n      $(\"#searchfeed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4244,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4262,
                        105,
                        true});
            @__w.Write("\").on(\"click\", function(event) {\r\n            event.preventDefault();\r\n          v" +
                    "ar s = $.trim($(\"#drbox");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4367,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4385,
                        157,
                        true});
            @__w.Write(" #FeedUrl\").val());\r\n          //trim if nes\r\n\r\n\r\n          if(s.indexOf(\"http://" +
                    "\") != -1) s = \"\";\r\n          s = encodeURI(s);\r\n\r\n          StandardDialog(\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4542,
                        25,
                        false});
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4567,
                        255,
                        true});
            @__w.Write("Widgets/RSS_search.aspx?s=\"+s, \"Select RSS feed\", function(data) {\r\n              " +
                    "\r\n            var json = $.parseJSON(data);\r\n              \r\n            if(!" +
                    "json.Error) {\r\n                  var feed = json.AddedRows[0][0];\r\n\r\n              " +
                    "    $(\"#drbox");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4822,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4840,
                        49,
                        true});
            @__w.Write(" #FeedUrl\").val(feed);\r\n                $(\"#drbox");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4889,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        4907,
                        160,
                        true});
            @__w.Write(" .widgetssavebutton\").trigger(\"click\");\r\n                \r\n              }\r\n\r\n    " +
                    "      });\r\n\r\n          \r\n\r\n\r\n      });\r\n       \r\n  });\r\n      function Getdat" +
                    "a");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5067,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5085,
                        162,
                        true});
            @__w.Write(@"() {

       
        $.ajaxSetup({ cache: false });

      var gurl = """);
            @__w.Write(global::Yql.YqlService.Url);
            @__w.Write("?q=select%20*%20from%20xml%20where%20url%3D'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5247,
                        11,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.MyUrl));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5258,
                        12,
                        true});
            @__w.Write("\'%20limit%20");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5270,
                        13,
                        false});
            @__w.Write(global::System.Web.HttpUtility.HtmlEncode(this.MyCount));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5283,
                        187,
                        true});
            @__w.Write("&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys\";\r\n      $.getJSO" +
                    "N(gurl, function(data) {\r\n          if (!data.query || !data.query.results) {\r" +
                    "\n              $(\"#RSSfeed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5470,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5488,
                        36,
                        true});
            @__w.Write("\").append(\'<span style=\"color:Red;\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5524,
                        87,
                        false});
            @__w.Write(global::System.Web.HttpUtility.JavaScriptStringEncode(GARTATRO.Tr.Do("There was an error loading this feed", GARTATRO.Tr.TranslationEncoding.Html)));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5611,
                        150,
                        true});
            @__w.Write(@".</span>');
          } else {
              var feeds = data.query.results.rss.channel;
              if (!feeds) {
                  $(""#RSSfeed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5761,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5779,
                        9,
                        true});
            @__w.Write("\").text(\'");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5788,
                        84,
                        false});
            @__w.Write(GARTATRO.Tr.Do("There was an error loading this feed", GARTATRO.Tr.TranslationEncoding.Javascript));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5872,
                        106,
                        true});
            @__w.Write(@".');
              } else {
                  var cnt = feeds.item.length;
                  if (cnt > ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5978,
                        13,
                        false});
            @__w.Write(this.MyCount);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        5991,
                        33,
                        true});
            @__w.Write(") {\r\n                      cnt = ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        6024,
                        13,
                        false});
            @__w.Write(this.MyCount);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        6037,
                        114,
                        true});
            @__w.Write(";\r\n                  }\r\n                  var esc = function(s) { return String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/\"/g, '&quot;').replace(/'/g, '&#39;'); };\r\n" +
                    "                  var widgettitle = htmlDecode(feeds.title);\r\n" +
                    "                  $('#WTitle");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        6151,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        6169,
                        430,
                        true});
            @__w.Write("').html('<span href=\"' + esc(feeds.link) + '\">' + esc(widgettitle) + '</span>');\r\n\r\n" +
                    "                var html = \"\";\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        6599,
                        62,
                        false});
            if ((this.llayout == "1")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            6661,
                            488,
                            true});
                @__w.Write(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }

       var text = feeds.item[i].description;
       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;
html += ""<td><img src='");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            7149,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            7174,
                            333,
                            true});
                @__w.Write(@"images/show.gif' width='7' height='7' vspace='2' /></td>""
        html += ""<td><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></td>"";
        html += ""</tr>"";
");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            7507,
                            31,
                            false});
            }
            else if ((this.llayout == "2")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            7538,
                            451,
                            true});
                @__w.Write(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }

       var text = feeds.item[i].description;
       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;
                            html += ""<td><img src='");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            7989,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            8014,
                            245,
                            true});
                @__w.Write("images/show.gif' width='7' height='7' vspace='2' /></td>\";\r\n                            html += \"<td><a target='_blank' href='\"+esc(link)+\"' title='\"+esc(text)+\"'>\"+esc(title)+\"</a></td>\";\r\n                            html += \"</tr>\";\r\n                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            8259,
                            31,
                            false});
            }
            else if ((this.llayout == "3")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            8290,
                            369,
                            true});
                @__w.Write(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }

var description = feeds.item[i].description;
       description = htmlDecode(description);
       description = description.replace(/(<([^>]+)>)/ig,"""");
       description = description.replace(/[\S\s]{365}[\S\s]*/, '$&...');
       var text = description;

       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;
                            html += ""<td><img src='");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            8659,
                            25,
                            false});
                @__w.Write(GARTATRO.General.PathPrefix());
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            8684,
                            329,
                            true});
                @__w.Write(@"images/show.gif' width='7' height='7' vspace='2' /></td>""
html += ""<td><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></td>"";
html += ""</tr>"";
                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            9013,
                            31,
                            false});
            }
            else if ((this.llayout == "4")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            9044,
                            926,
                            true});
                @__w.Write(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }





var description = feeds.item[i].description;
       description = htmlDecode(description);
       description = description.replace(/(<([^>]+)>)/ig,"""");



       var addimage = true;
       try
       {


      var regex = /<img.*?src=""(.*?)""/;


        var src = regex.exec(htmlDecode(feeds.item[i].encoded));
        if (src != null)
        {
                          thumburl = src[1];
                          addimage = false;
        }

       }
       catch(err){}


       var regex = /<img.*?src=""(.*?)""/;
        var src = regex.exec(htmlDecode(feeds.item[i].description));
        if (src != null)
        {
                          thumburl = src[1];
                          addimage = false;
        }


       var text = description;
       if(text.length > 115) text = text.substring(0, 115) + ""..."";


       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;



        if(title.length > 40) title = title.substring(0, 40) + ""..."";



                            html += ""<td valign='top' width='1%'>"";
       if(!addimage) html += ""<a target='_blank' href='""+esc(link)+""'><img src='"" + esc(thumburl) + ""' width='24' height='24' border='0'></a>"";
                            html += ""</td>"";
                            html += ""<td valign='top'>"";
html += ""<b><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></b>"";
html += ""<br><font color='gray'>""+esc(text)+""</font>"";
html += ""</td>"";
html += ""</tr>"";
                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            9970,
                            56,
                            false});
            }
            else if ((this.llayout == "5")) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            10026,
                            519,
                            true});
                @__w.Write(@"html += ""<table width='100%' border='0' cellspacing='0' cellpadding='2'>"";
    for (var i = 0; i < cnt; i++) {
       if((2*parseInt(i / 2)) == i) { html += ""<tr class='list'>""; }
       if((2*parseInt(i / 2)) != i) { html += ""<tr class='list2'>""; }

var description = feeds.item[i].description;
       description = htmlDecode(description);
       description = description.replace(/(<([^>]+)>)/ig,"""");
       description = description.replace(/[\S\s]{45}[\S\s]*/, '$&...');
       var text = description;

       var title = htmlDecode(feeds.item[i].title);
       var link = feeds.item[i].link;
html += ""<td><img src='images/show.gif' width='7' height='7' vspace='2' /></td>""
html += ""<td><a target='_blank' href='""+esc(link)+""' title='""+esc(text)+""'>""+esc(title)+""</a></td>"";
html += ""</tr>"";
                        ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/Widgets/RSS.aspx",
                            10545,
                            6,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        10551,
                        72,
                        true});
            @__w.Write("\r\n}\r\n                html += \"</table>\";\r\n                   $(\"#RSSfeed");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        10623,
                        18,
                        false});
            @__w.Write(this.TabControlID);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/Widgets/RSS.aspx",
                        10641,
                        91,
                        true});
            @__w.Write("\").html(html);\r\n              }\r\n          }\r\n      });\r\n      }\r\n\r\n        \r\n  " +
                    "</script>  ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_rss_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_rss_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1720137622;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

#pragma warning restore 1591
