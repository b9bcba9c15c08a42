namespace ASP {
    
    
    /// <summary>
    /// widgets_eventsummary_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class widgets_eventsummary_aspx : global::Controls_eventsummary, global::System.Web.IHttpHandler {
        
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        /// <summary>
        /// widgets_eventsummary_aspx constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public widgets_eventsummary_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/Widgets/eventsummary.aspx";
            if ((global::ASP.widgets_eventsummary_aspx.@__initialized == false)) {
                dependencies = new string[2];
                dependencies[0] = "~/Widgets/eventsummary.aspx";
                dependencies[1] = "~/Widgets/eventsummary.aspx.cs";
                global::ASP.widgets_eventsummary_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.widgets_eventsummary_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 15 "~/Widgets/eventsummary.aspx"
            @__ctrl.Text = "\r\n\r\n    <div class=\"editpanel\" style=\"display: none\">\r\n        \r\n        <table width" +
                "=\"100%\" cellpadding=\"2\">\r\n            <tr>\r\n                <td>Domain: </td>\r\n  " +
                "              <td>";
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 469, 184, true});
            return @__ctrl;
        }
        
        /// <summary>
        /// Helper to load trace methods
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private static System.Reflection.MethodInfo __PageInspector_LoadHelper(string helperName) {
            System.Type traceHelpersType = System.Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            if ((traceHelpersType != null)) {
                return traceHelpersType.GetMethod(helperName);
            }
            return null;
        }
        
        /// <summary>
        /// Helper to call trace SetTraceData() method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __PageInspector_SetTraceData(object[] parameters) {
            if ((global::ASP.widgets_eventsummary_aspx.@__PageInspector_SetTraceDataMethod != null)) {
                global::ASP.widgets_eventsummary_aspx.@__PageInspector_SetTraceDataMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Helper to call trace BeginRenderTracing() method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __PageInspector_BeginRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_eventsummary_aspx.@__PageInspector_BeginRenderTracingMethod != null)) {
                global::ASP.widgets_eventsummary_aspx.@__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Helper to call trace EndRenderTracing() method
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __PageInspector_EndRenderTracing(object[] parameters) {
            if ((global::ASP.widgets_eventsummary_aspx.@__PageInspector_EndRenderTracingMethod != null)) {
                global::ASP.widgets_eventsummary_aspx.@__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
            }
        }
        
        /// <summary>
        /// Builds the domain text box.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControltxtdomain() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.txtdomain = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 19 "~/Widgets/eventsummary.aspx"
            @__ctrl.ID = "txtdomain";
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 19 "~/Widgets/eventsummary.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("160px");
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 653, 69, false});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control3() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 21 "~/Widgets/eventsummary.aspx"
            @__ctrl.Text = "</td>\r\n            </tr>\r\n            <tr>\r\n                <td width=\"80\">Domain" +
                " role: </td>\r\n              <td>";
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 722, 113, true});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.DropDownList @__BuildControldomainrole() {
            System.Web.UI.WebControls.DropDownList @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.DropDownList();
            this.domainrole = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 23 "~/Widgets/eventsummary.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("title", "Domainrole");
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 25 "~/Widgets/eventsummary.aspx"
            @__ctrl.ID = "domainrole";
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 23 "~/Widgets/eventsummary.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("160px");
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 835, 99, false});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control4() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 25 "~/Widgets/eventsummary.aspx"
            @__ctrl.Text = "</td>\r\n         </tr>\r\n            <tr>\r\n                <td>Last X days: </t" +
                "d>\r\n                <td>";
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 934, 101, true});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.TextBox @__BuildControldays() {
            System.Web.UI.WebControls.TextBox @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.TextBox();
            this.days = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 29 "~/Widgets/eventsummary.aspx"
            @__ctrl.Width = System.Web.UI.WebControls.Unit.Parse("40px");
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 27 "~/Widgets/eventsummary.aspx"
            @__ctrl.ID = "days";
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 27 "~/Widgets/eventsummary.aspx"
            @__ctrl.CssClass = "digits required";
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 1035, 91, false});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control5() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 33 "~/Widgets/eventsummary.aspx"
            @__ctrl.Text = "</td>\r\n            </tr>\r\n            <tr>\r\n              <td>&nbsp;</td>\r\n  " +
                "            <td>";
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 1126, 93, true});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Button @__BuildControlsave() {
            System.Web.UI.WebControls.Button @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Button();
            this.save = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 34 "~/Widgets/eventsummary.aspx"
            @__ctrl.CssClass = "widgetssavebutton";
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 34 "~/Widgets/eventsummary.aspx"
            @__ctrl.ID = "save";
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 1219, 67, false});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl @__BuildControl__control6() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl();
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 41 "~/Widgets/eventsummary.aspx"
            @__ctrl.Text = "</td>\r\n            </tr>\r\n        </table>\r\n       <div class=\'verror\' style=\'float:" +
                "left;width: 100%\'></div>\r\n    </div>\r\n\r\n    ";
            
            #line default
            #line hidden
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 1286, 128, true});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlWidgetForm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.WidgetForm = @__ctrl;
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 15 "~/Widgets/eventsummary.aspx"
            @__ctrl.ID = "WidgetForm";
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 16 "~/Widgets/eventsummary.aspx"
            @__ctrl.Target = "frmwidget";
            
            #line default
            #line hidden
            System.Web.UI.LiteralControl @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.WebControls.TextBox @__ctrl2;
            @__ctrl2 = this.@__BuildControltxtdomain();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.LiteralControl @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.DropDownList @__ctrl4;
            @__ctrl4 = this.@__BuildControldomainrole();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.LiteralControl @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.WebControls.TextBox @__ctrl6;
            @__ctrl6 = this.@__BuildControldays();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.LiteralControl @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Button @__ctrl8;
            @__ctrl8 = this.@__BuildControlsave();
            @__parser.AddParsedSubObject(@__ctrl8);
            System.Web.UI.LiteralControl @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl9);
            this.@__PageInspector_SetTraceData(new object[] { @__ctrl, null, 413, 1008, false});
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.widgets_eventsummary_aspx @__ctrl) {
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 12 "~/Widgets/eventsummary.aspx"
            @__ctrl.ResponseEncoding = "utf-8";
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 11 "~/Widgets/eventsummary.aspx"
            @__ctrl.EnableViewState = false;
            
            #line default
            #line hidden
            
            #line 1 "~/Widgets/eventsummary.aspx"
            
            #line 12 "~/Widgets/eventsummary.aspx"
            @__ctrl.EnableEventValidation = false;
            
            #line default
            #line hidden
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlWidgetForm();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
        
        private void __Render__control1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 292, 119, false});

    Response.CacheControl = "no-cache";
    Response.AddHeader("Pragma", "no-cache");
    Response.Expires = -1;

__PageInspector_EndRenderTracing(new object[] { __w});
 parameterContainer.Controls[0].RenderControl(__w);
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 1421, 59, true});
__w.Write("  \r\n    <script type=\"text/javascript\">\r\n        $(\'#WTitle");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 1480, 18, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 1498, 45, true});
__w.Write("\', window.top.document).text(\" Event Summary ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 1543, 78, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.Strings.Trim(displaydomainrole + " " + domain) + " (" + dayss + " days)"));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 1621, 20, true});
__w.Write("\");\r\n    </script>\r\n"); 
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 1641, 37, false});
if (result.Rows.Count != 0) { 
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 1678, 643, true});
__w.Write(@"<script src=""jqplot/plugins/jqplot.donutRenderer.js"" type=""text/javascript""></script>
<script src=""jqplot/plugins/jqplot.pieRenderer.js"" type=""text/javascript""></script>
<script type=""text/javascript"" src=""Browsetree/jquery-ui-1.8.9.custom.min.js""></script>
<script type=""text/javascript"" src=""Browsetree/jquery.bt.js""></script>
<script src=""jqplot/plugins/jqplot.barRenderer.js""></script>
<script src=""jqplot/plugins/jqplot.highlighter.min.js""></script>
<script src=""jqplot/plugins/jqplot.pointLabels.min.js""></script>

<script type=""text/javascript"">
    $(function () {
        var data = [
                     
            ".Replace("src=\"jqplot/", "src=\"" + GARTATRO.General.PathPrefix() + "Widgets/jqplot/")); // the widget stands in the main page: its plugins asked from the site's root, as the chart widget's
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2321, 152, false});
             int index = 0, count = result.Rows.Count; foreach (System.Data.DataRow row in result.Rows) { 
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2473, 16, true});
__w.Write("\r\n            [\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2489, 22, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Sourcename"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2511, 3, true});
__w.Write("\", ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2514, 17, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Total"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2531, 1, true});
__w.Write("]");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2532, 87, false});
 if (index++ <= count) {  
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2619, 1, true});
__w.Write(",");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2620, 36, false});
  } 
 } 
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2656, 46, true});
__w.Write("\r\n            ];\r\n\r\n\r\n\r\n\r\n            window.plot"); // the resize and legend script below reads it
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2702, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2721, 24, true});
__w.Write(" = jQuery.jqplot(\'echart");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2745, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 2764, 1241, true});
__w.Write(@"', [data], {
                
                //gridPadding: { right: 0 },
                title: {
                    text: '' + LS_Strings.Events + ''
                },
                legend: {
                    show: true,
                    placement: ""outsideGrid"",
                },
                animate: true,
                animateReplot: true,
                cursor: {
                    show: true,
                    tooltipLocation: 'sw'
                },
                highlighter: {
                    show: true,
                    sizeAdjust: 10
                },
                seriesDefaults: {
                    // Make this a pie chart.
                    renderer: jQuery.jqplot.PieRenderer,

                    trendline: {
                        show: false // show the trend line
                    },


                    shadow: false,
                    // Put data labels on the pie slices.
                    // By default, labels show the percentage of the slice.

                    showDataLabels: true,
                    rendererOptions: {
                        // Put data labels on the pie slices.
                        // By default, labels show the percentage of the slice.
                        diameter: 220,
                        dataLabelFormatString: '%d',
                        dataLabels: function (data, seriesIndex, pointIndex) {
                            return pointIndex;
                        },
                        dataLabelNudge: 5,
                        dataLabelPositionFactor: 2
                    }
                },
                        
    series: [
    {
        highlighter: { // color and options for the highlighter when hovering.
            isDataPointSortFunction: function (p1, p2) {
                return (p1.y < p2.y);
            }
        }

    },

    ],
    grid: {
        borderWidth: 0.5,
        shadow: false,
        background: '#FFFFFF',
    }
            });
            jQuery('#echart");
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4005, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4024, 286, true});
__w.Write(@"').bind('jqplotDataClick', function (ev, seriesIndex, pointIndex, evData) {
            //var plotid = jQuery.parseJSON($('.plotClass').data('plotid'));
            //return false;
            });

        });
        $(function () {
            $('#WTitle");
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4310, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4329, 78, true});
__w.Write("').closest('.drbox').resize(function(event) {\r\n         \r\n                plot");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4407, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4426, 100, true});
__w.Write(".replot( { resetAxes: true } );\r\n            });\r\n    //LEGEND COLORS\r\n            var series = plot");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4526, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4545, 38, true});
__w.Write(".series;\r\n            $(\"#eventsummary");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4583, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4602, 387, true});
__w.Write(@" div.legend table"").find(""tbody tr"").each(function (index, e) {

                $(this).find(""div"").css(""background"", series[index].color);
                $(this).find(""div"").css(""font-size:8px;"");

            });
        });

    </script>
    <style>
          #eventsummary");
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 4989, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5008, 95, true});
__w.Write(" table\r\n        {\r\n            margin: 0 auto;\r\n            \r\n        }\r\n         #eventsummary");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5103, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5122, 117, true});
__w.Write(" table tr td\r\n        {\r\n             padding: 2px;\r\n             text-align: left;\r\n        }\r\n        #eventsummary");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5239, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5258, 103, true});
__w.Write(" {\r\n            text-align: center;\r\n        }\r\n        \r\n        \r\n    </style>\r\n\r\n    <div id=\"echart");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5361, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5380, 109, true});
__w.Write("\" style=\"width: 100%; float: left; min-width: 260px;min-height: 200px;\"></div>\r\n        <div id=\"eventsummary");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5489, 19, false});
__w.Write(TabControlID);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5508, 131, true});
__w.Write("\" style=\" float: left; width: 100%;\">\r\n        <table cellspacing=\"0\" cellpadding=\"0\" border=\"0\" >\r\n           <tbody>\r\n           ");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5639, 57, false});
 foreach (System.Data.DataRow row in result.Rows) {  
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5696, 129, true});
__w.Write("\r\n       \r\n            <tr>\r\n                <td><div class=\"legend\"></div></td>\r\n                <t" +
                "d width=\"6\"><img src=\"images/");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5825, 43, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(GARTATRO.General.getEventIcon(row["Eventtype"])));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5868, 37, true});
__w.Write("\" /></td>\r\n                <td>\r\n\t\t\t\t");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5905, 58, false});
                 switch (thedomainrole){
                    case 2:
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 5963, 81, true});
__w.Write("<a style=\"text-overflow: ellipsis; overflow: hidden; white-space: normal;\" href=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6044, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6069, 78, true});
__w.Write("Report/report.aspx?det=Web50geteventsummaryServ&title=Event Summary&@lastdays=");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6147, 11, false});
__w.Write(dayss);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6158, 15, true});
__w.Write("&@sourcenameid=");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6173, 23, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["SourcenameID"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6196, 2, true});
__w.Write("\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6198, 21, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Sourcename"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6219, 4, true});
__w.Write("</a>");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6223, 44, false});
                        break;
                    case 3:
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6267, 81, true});
__w.Write("<a style=\"text-overflow: ellipsis; overflow: hidden; white-space: normal;\" href=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6348, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6373, 78, true});
__w.Write("Report/report.aspx?det=Web50geteventsummaryWork&title=Event Summary&@lastdays=");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6451, 11, false});
__w.Write(dayss);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6462, 15, true});
__w.Write("&@sourcenameid=");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6477, 23, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["SourcenameID"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6500, 2, true});
__w.Write("\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6502, 21, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Sourcename"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6523, 4, true});
__w.Write("</a>");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6527, 35, false});
                        break;
                    case 0:
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6562, 81, true});
__w.Write("<a style=\"text-overflow: ellipsis; overflow: hidden; white-space: normal;\" href=\"");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6643, 25, false});
__w.Write(GARTATRO.General.PathPrefix());
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6668, 77, true});
__w.Write("Report/report.aspx?det=Web50geteventsummaryAll&title=Event Summary&@lastdays=");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6745, 11, false});
__w.Write(dayss);
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6756, 15, true});
__w.Write("&@sourcenameid=");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6771, 23, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["SourcenameID"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6794, 2, true});
__w.Write("\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6796, 21, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Sourcename"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6817, 4, true});
__w.Write("</a>");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6821, 24, false});
                        break;
                 }
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6845, 88, true});
__w.Write("\r\n                  </td>\r\n                  <td align=\"right\" style=\"text-align:right\">");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6933, 16, false});
__w.Write(System.Web.HttpUtility.HtmlEncode(row["Total"]));
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6949, 41, true});
__w.Write("</td>\r\n                </tr>\r\n           ");
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6990, 7, false});
 } 
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 6997, 66, true});
__w.Write("              \r\n              </tbody></table>  \r\n    </div>\r\n\r\n\r\n");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 7063, 29, false});
} else if (State==null) {
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 7092, 67, true});
__w.Write("\r\n  <div class=\"Widget_noresults\">\r\n        <p></p>\r\n    </div>\r\n\r\n");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 7159, 11, false});
} else {
__PageInspector_EndRenderTracing(new object[] { __w}); 
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 7170, 85, true});
__w.Write("\r\n    <div class=\"Widget_noresults\">\r\n        <p>No events found!!!</p>\r\n    </div>\r\n");
__PageInspector_EndRenderTracing(new object[] { __w});
__PageInspector_BeginRenderTracing(new object[] { __w, "/Widgets/eventsummary.aspx", 7255, 7, false});
} 
__PageInspector_EndRenderTracing(new object[] { __w});
        }
        
        /// <summary>
        /// Initialize the file dependency list.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.widgets_eventsummary_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.widgets_eventsummary_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Gets a unique identifier for this type instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -1870434429;
        }
        
        /// <summary>
        /// Processes the request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }

        /// <summary>
        /// MethodInfo for calling trace SetTraceData() method.
        /// </summary>
        private static readonly global::System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = global::ASP.widgets_eventsummary_aspx.@__PageInspector_LoadHelper("SetTraceData");
        
        /// <summary>
        /// MethodInfo for calling trace BeginRenderTracing() method.
        /// </summary>
        private static readonly global::System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = global::ASP.widgets_eventsummary_aspx.@__PageInspector_LoadHelper("BeginRenderTracing");
        
        /// <summary>
        /// MethodInfo for calling trace EndRenderTracing() method.
        /// </summary>
        private static readonly global::System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = global::ASP.widgets_eventsummary_aspx.@__PageInspector_LoadHelper("EndRenderTracing");
    }
}
