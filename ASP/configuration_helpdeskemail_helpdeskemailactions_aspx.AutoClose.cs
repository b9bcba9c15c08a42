/*
 * Builds the control tree of the helpdesk email actions page and renders two auto-close editor
 * forms. __BuildControlTree sets page options, then adds nine HTML forms in a fixed order and
 * passes page rendering to __Render__control1. The auto-close form has a single fixed block of
 * markup: state and type pickers, three timed stages and empty hidden fields. The auto-close types
 * form has no child controls. Its render delegate looks up the ticket types and states linked to
 * the auto-close rule named by the request's "id" value and writes them into hidden inputs as
 * comma-separated lists.
 */
namespace ASP {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using GARTATRO;
    using GARTATRO.Models;
    
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        
        static System.Func<System.Collections.Generic.KeyValuePair<int, GARTATRO.Models.Team>, int> n;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.LiteralControl __BuildControl__control2() {
            System.Web.UI.LiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.LiteralControl(@"
        <table cellpadding=""2"" style=""font-family:Arial, Helvetica, sans-serif;font-size:12px;border: solid 1px #ccc;padding: 5px;background-color: #fafafa;box-shadow: 1px 1px 1px #ccc;margin-bottom: 7px;"">
            <tr>
                <td valign=""top""><div style=""width: 75px;"">Ticket states:</div></td>
                <td valign=""top"">
                    <table id=""tstates"" style=""display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;""></table>
                </td>
                <td valign=""top"" class=""autoclosetypes"" style=""display: none;""><div style=""width: 75px;"">Ticket types:</div></td>
                <td valign=""top"" class=""autoclosetypes"" style=""display: none;""><table id=""ttypes"" style=""display: block; max-height: 150px; overflow-y: auto; float: left; min-width: 200px; border: solid 1px #cccccc; box-shadow: 1px 1px 0 #ccc inset; background-color: #ffffff;""></table></td>
            </tr>
            <tr>
                <td>&nbsp;</td>
                <td><a class=""btn"" id=""selectallstates"" style=""margin-left: 10px;"" rel=""1"">Select all available states</a></td>
                <td class=""autoclosetypes"" style=""display: none;"">&nbsp;</td>
                <td class=""autoclosetypes"" style=""display: none;""><a class=""btn"" id=""selectalltypes"" style=""margin-left: 10px;"" rel=""1"">Select all available types</a></td>
            </tr>
        </table>
        <table cellpadding=""2"">
            <tr>
                <td valign=""top""><label for=""time1a"" style=""white-space: nowrap;"">Time until first follow-up:</label></td>
                <td><input type=""text"" class=""number"" id=""time1a"" name=""time1a"" style=""width: 50px;"" value=""14""/>&nbsp;<select id=""time1b"" name=""time1b"" style=""width: 60px; margin-left: 5px;""><option value=""0"">hours</option><option value=""1"" selected=""selected"">days</option></select></td>
            </tr>
            <tr>
                <td valign=""top"">&nbsp;</td>
                <td><label><input type=""checkbox"" id=""mail1"" name=""mail1"" style=""margin-top: 1px;""/>&nbsp;Send mail</label></td>
            </tr>
            <tr>
                <td valign=""top""><label for=""message1"">First message:</label></td>
                <td>
                    <textarea id=""message1"" name=""message1"" rows=""7"" cols=""50"" style=""display: none;""></textarea>
                    <span id=""m1placeholder"">None</span>
                </td>
            </tr>
            <tr><td>&nbsp;</td><td>Add tag:&nbsp;<a href="""" class=""closependingtag"" title=""Time until close pending"">[closependingtime]</a>&nbsp;<a href="""" class=""closependingtag"" title=""Time until closed"">[closetime]</a></td></tr>
            <tr><td>&nbsp;</td><td>&nbsp;</td></tr>
            <tr>
                <td valign=""top""><label for=""time2a"" style=""white-space: nowrap;"">Time until close pending:</label></td>
                <td><input type=""text"" class=""number"" id=""time2a"" name=""time2a"" style=""width: 50px;"" value=""7""/>&nbsp;<select id=""time2b"" name=""time2b"" style=""width: 60px; margin-left: 5px;""><option value=""0"">hours</option><option value=""1"" selected=""selected"">days</option></select>&nbsp;after first follow-up</td>
            </tr>
            <tr>
                <td valign=""top"">&nbsp;</td>
                <td><label><input type=""checkbox"" id=""mail2"" name=""mail2"" style=""margin-top: 1px;""/>&nbsp;Send mail</label></td>
            </tr>
            <tr>
                <td valign=""top""><label for=""message2"" name=""message2"">Second message:</label></td>
                <td>
                    <textarea id=""message2"" name=""message2"" rows=""7"" cols=""50"" style=""display: none;""></textarea>
                    <span id=""m2placeholder"">None</span>
                </td>
            </tr>
            <tr><td>&nbsp;</td><td>Add tag:&nbsp;<a href="""" class=""closependingtag"" title=""Time until close pending"">[closependingtime]</a>&nbsp;<a href="""" class=""closependingtag"" title=""Time until closed"">[closetime]</a></td></tr>
            <tr><td>&nbsp;</td><td>&nbsp;</td></tr>
            <tr>
                <td valign=""top""><label for=""time3a"">Time until closed:</label></td>
                <td><input type=""text"" class=""number"" id=""time3a"" name=""time3a"" style=""width: 50px;"" value=""1""/>&nbsp;<select id=""time3b"" name=""time3b"" style=""width: 60px; margin-left:5px;""><option value=""0"">hours</option><option value=""1"" selected=""selected"">days</option></select>&nbsp;after close pending</td>
            </tr>
        </table>
        <input type=""hidden"" id=""selectedactypes"" name=""selectedactypes"" value=""""/>
        <input type=""hidden"" id=""shownstates"" name=""shownstates"" value=""""/>
        <input type=""hidden"" id=""showntypes"" name=""showntypes"" value=""""/>
    ");
            // Slot 0 holds the control, slot 1 stays null, and slots 2 to 4 carry fixed values
            // that are passed on unchanged to the page inspector before the control is returned.
            object[] s = new object[5];
            s[0] = @__ctrl;
            s[2] = 234509;
            s[3] = 4864;
            s[4] = true;
            this.@__PageInspector_SetTraceData(s);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlautoclosefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.autoclosefrm = @__ctrl;
            @__ctrl.ID = "autoclosefrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "min-width: 610px;");
            System.Web.UI.LiteralControl __ctrl2;
            __ctrl2 = this.@__BuildControl__control2();
            // The literal is the form's only child. Adding it through IParserAccessor puts it in
            // the form's control collection the same way parsed markup would be.
            System.Web.UI.IParserAccessor s = ((System.Web.UI.IParserAccessor)(@__ctrl));
            s.AddParsedSubObject(__ctrl2);
            object[] ae = new object[5];
            ae[0] = @__ctrl;
            ae[2] = 234377;
            ae[3] = 5003;
            ae[4] = false;
            this.@__PageInspector_SetTraceData(ae);
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlautoclosetypesfrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.autoclosetypesfrm = @__ctrl;
            @__ctrl.ID = "autoclosetypesfrm";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            // With this delegate set, the form still renders its own form tag, but everything
            // inside it comes from __Renderautoclosetypesfrm when the page renders.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderautoclosetypesfrm));
            object[] s = new object[5];
            s[0] = @__ctrl;
            s[2] = 243006;
            s[3] = 111;
            s[4] = false;
            this.@__PageInspector_SetTraceData(s);
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body straight to the writer. It first runs both lookups for the rule id,
        /// then writes the picker table, then builds the id lists and writes them as hidden input
        /// values. Each segment sits between a page-inspector End and Begin call. The method opens
        /// with End and closes with Begin, so its first and last tracing calls pair with calls made
        /// outside it.
        /// </summary>
        private void __Renderautoclosetypesfrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        243117,
                        10,
                        true});
            __w.Write("\r\n        ");
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        243127,
                        717,
                        false});
            
                // Selects the ticket types joined to the auto-close rule, with @p1 bound to
                // Request["id"]. That indexer searches the query string, the form, cookies and
                // server variables. The query returns typename and icon too, but the code below
                // reads only tickettypeid.
                DataTable dt = DB.ExecuteDataset(@"SELECT htbltickettypes.tickettypeid, htbltickettypes.typename,
                                                htbltickettypes.icon FROM htbltickettypes INNER JOIN htblautomaticclosetickettypes ON 
                                                htbltickettypes.tickettypeid = htblautomaticclosetickettypes.tickettypeid
                                                WHERE htblautomaticclosetickettypes.autocloseid=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", Request["id"]) });
                // Selects the state ids linked to the same rule id, using the same @p1 binding as
                // the type query.
                DataTable dt2 = DB.ExecuteDataset("SELECT ticketstateid FROM htblautomaticcloseticketstates WHERE autocloseid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", Request["id"]) });
            
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        243844,
                        1338,
                        true});
            // This version of the picker table has no inline styles, and its type cells are not
            // hidden, unlike the markup in __BuildControl__control2.
            __w.Write("\r\n        <table cellpadding=\"2\">\r\n            <tr>\r\n                <td valign=\"top\">Ticket states:</td>\r\n                <td valign=\"top\"><table id=\"tstates\"></table></td>\r\n                <td valign=\"top\" class=\"autoclosetypes\">Ticket types:</td>\r\n                <td valign=\"top\" class=\"autoclosetypes\"><table id=\"ttypes\"></table></td>\r\n            </tr>\r\n            <tr>\r\n                <td>&nbsp;</td>\r\n                <td><a class=\"btn\" id=\"selectallstates\">Select all available states</a></td>\r\n                <td class=\"autoclosetypes\">&nbsp;</td>\r\n                <td class=\"autoclosetypes\"><a class=\"btn\" id=\"selectalltypes\">Select all available types</a></td>\r\n            </tr>\r\n        </table>");
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        245182,
                        694,
                        false});
            
                // Joins the type ids into a comma-separated string. A comma is added only when the
                // list already has an entry, so there is never a leading or trailing comma. For
                // example, ids 3, DBNull and 7 give "3,7": DBNull.ToString() returns an empty
                // string, so that row is skipped. If there are no rows, the result is "" and the
                // hidden value stays empty. Duplicate ids are kept as they appear.
                string typelist = "";
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["tickettypeid"].ToString() != "")
                    {
                        if (typelist != "")
                        {
                            typelist += ",";
                        }
                        typelist += dr["tickettypeid"].ToString();
                    }
                }
                
                // Builds the state list with the same rules as the type list. For example, state
                // rows 2 and 5 give "2,5".
                string statelist = "";
                foreach (DataRow dr in dt2.Rows)
                {
                    if (dr["ticketstateid"].ToString() != "")
                    {
                        if (statelist != "")
                        {
                            statelist += ",";
                        }
                        statelist += dr["ticketstateid"].ToString();
                    }
                }
            
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        245876,
                        72,
                        true});
            // The attribute is written in three parts: the opening text up to value=", then the
            // list, then the closing quote at the start of the next literal. Keep the three writes
            // in this order.
            __w.Write("\r\n        <input type=\"hidden\" id=\"showntypes\" name=\"showntypes\" value=\"");
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        245948,
                        19,
                        false});
            // The list goes into the attribute as it was built, with no separate encoding step.
            __w.Write(typelist);
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        245967,
                        77,
                        true});
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"shownstates\" name=\"shownstates\" value=\"");
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        246044,
                        20,
                        false});
            // Writes the state list between the value=" opened by the previous literal and the
            // closing quote written next.
            __w.Write(statelist);
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        246064,
                        94,
                        true});
            // selectedactypes is always written with an empty value here, and the form markup
            // ends.
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"selectedactypes\" name=\"selectedactypes\" value=\"\"/>\r\n    ");
            this.@__PageInspector_EndRenderTracing(new object[] {
                        __w});
            this.@__PageInspector_BeginRenderTracing(new object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        246158,
                        7,
                        false});
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(configuration_helpdeskemail_helpdeskemailactions_aspx __ctrl) {
            __ctrl.ResponseEncoding = "utf-8";
            __ctrl.EnableViewState = false;
            __ctrl.EnableEventValidation = false;
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm __ctrl2;
            __ctrl2 = this.@__BuildControladdemailaccountfrm();
            // Each AddParsedSubObject call appends its form to the page's controls, so the call
            // order is the order of the forms in the page's control collection. The two auto-close
            // forms are added last.
            System.Web.UI.IParserAccessor s = ((System.Web.UI.IParserAccessor)(__ctrl));
            s.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlForm __ctrl3;
            __ctrl3 = this.@__BuildControlForm2();
            s.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlForm __ctrl4;
            __ctrl4 = this.@__BuildControladdtemplatefrm();
            s.AddParsedSubObject(__ctrl4);
            System.Web.UI.HtmlControls.HtmlForm __ctrl5;
            __ctrl5 = this.@__BuildControlfrmchangetemplatetext();
            s.AddParsedSubObject(__ctrl5);
            System.Web.UI.HtmlControls.HtmlForm __ctrl6;
            __ctrl6 = this.@__BuildControlfrmchangetemptt();
            s.AddParsedSubObject(__ctrl6);
            System.Web.UI.HtmlControls.HtmlForm __ctrl7;
            __ctrl7 = this.@__BuildControlfrmAddRule();
            s.AddParsedSubObject(__ctrl7);
            System.Web.UI.HtmlControls.HtmlForm __ctrl8;
            __ctrl8 = this.@__BuildControleditrulefrm();
            s.AddParsedSubObject(__ctrl8);
            System.Web.UI.HtmlControls.HtmlForm __ctrl9;
            __ctrl9 = this.@__BuildControlautoclosefrm();
            s.AddParsedSubObject(__ctrl9);
            System.Web.UI.HtmlControls.HtmlForm __ctrl10;
            __ctrl10 = this.@__BuildControlautoclosetypesfrm();
            s.AddParsedSubObject(__ctrl10);
            // The page's own output comes from __Render__control1, which gets the page as its
            // container once the forms are in place.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
    }
}
