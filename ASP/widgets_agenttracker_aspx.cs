/*
 * Builds the control tree and HTML for a settings form at ~/Widgets/AgentTracker.aspx.
 * FrameworkInitialize calls __BuildControlTree, which sets page options, builds WidgetForm with
 * fifteen child controls and hooks up render delegates. __RenderWidgetForm then writes the HTML of
 * a hidden edit panel, with literal markup between children that it looks up by their index in the
 * form's Controls collection. The order of the array in __BuildControlWidgetForm and the indexes
 * in __RenderWidgetForm must therefore change together. The date inputs are plain HTML rather than
 * server controls, and their ids and names end in TabControlID.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP
{
    public partial class widgets_agenttracker_aspx : global::Widgets_AgentTracker, System.Web.SessionState.IRequiresSessionState, System.Web.IHttpHandler
    {
        // The constructor, the form's controls and FrameworkInitialize stand in no piece of the first commit: written as the
        // generated classes beside it have them, the controls in the order __RenderWidgetForm renders them.
        public widgets_agenttracker_aspx()
        {
            // Sets the app-relative path this page reports for itself.
            AppRelativeVirtualPath = "~/Widgets/AgentTracker.aspx";
        }

        protected override void FrameworkInitialize()
        {
            // The base initialization runs first, so the page is ready before children are added
            // to it.
            base.FrameworkInitialize();
            __BuildControlTree(this);
            // Turns on ASP.NET request validation, so form, query string and cookie values are
            // checked when they are first read.
            Request.ValidateInput();
        }

        private HtmlForm __BuildControlWidgetForm()
        {
            HtmlForm form = new HtmlForm();
            WidgetForm = form;
            form.ID = "WidgetForm";
            // Posting the form sends its response to the window or frame named frmwidget rather
            // than replacing the current page.
            form.Target = "frmwidget";
            // These three dropdowns have no items when this method ends.
            selectteams = new System.Web.UI.WebControls.DropDownList { ID = "selectteams" };
            selectagent = new System.Web.UI.WebControls.DropDownList { ID = "selectagent" };
            selectagent2 = new System.Web.UI.WebControls.DropDownList { ID = "selectagent2" };
            selectreport = new System.Web.UI.WebControls.DropDownList { ID = "selectreport" };
            selectreport.Items.Add(new System.Web.UI.WebControls.ListItem(GARTATRO.Tr.Do("None"), "0")); // the reports GARTATRO.Widgets.AgentTracker draws
            selectreport.Items.Add(new System.Web.UI.WebControls.ListItem(GARTATRO.Tr.Do("Notes per closed ticket"), "1"));
            selectreport.Items.Add(new System.Web.UI.WebControls.ListItem(GARTATRO.Tr.Do("Closed tickets per type"), "2"));
            // An int converts to a pixel Unit, so both amount boxes are 40 pixels wide.
            txtrange1 = new System.Web.UI.WebControls.TextBox { ID = "txtrange1", Width = 40 };
            txtrange2 = new System.Web.UI.WebControls.TextBox { ID = "txtrange2", Width = 40 };
            // Both radio buttons share the Name rangeTypeAT, so the browser lets only one be
            // checked. Value 0 marks the row with rangeselect, and value 1 marks the row with the
            // typed start and end dates.
            rangeTypeAT1 = new HtmlInputRadioButton { ID = "rangeTypeAT1", Name = "rangeTypeAT", Value = "0" };
            rangeselect = new HtmlSelect { ID = "rangeselect" };
            rangeTypeAT2 = new HtmlInputRadioButton { ID = "rangeTypeAT2", Name = "rangeTypeAT", Value = "1" };
            // Items fill left to right, two per row. For example, five items give three rows.
            charttype = new System.Web.UI.WebControls.RadioButtonList { ID = "charttype", RepeatDirection = System.Web.UI.WebControls.RepeatDirection.Horizontal, RepeatColumns = 2 };
            chkdatatable = new System.Web.UI.WebControls.CheckBox { ID = "chkdatatable" };
            chkShowlegend = new System.Web.UI.WebControls.CheckBox { ID = "chkShowlegend" };
            drplegendposition = new System.Web.UI.WebControls.DropDownList { ID = "drplegendposition" };
            chkagentdata = new System.Web.UI.WebControls.CheckBox { ID = "chkagentdata" };
            save = new System.Web.UI.WebControls.Button { ID = "save", CssClass = "widgetssavebutton" };
            IParserAccessor parser = form;
            // The position in this array becomes the index in form.Controls. For example,
            // selectteams is 0, txtrange2 is 5 and save is 14. __RenderWidgetForm uses those same
            // numbers.
            foreach (Control control in new Control[] { selectteams, selectagent, selectagent2, selectreport, txtrange1, txtrange2, rangeTypeAT1, rangeselect, rangeTypeAT2, charttype, chkdatatable, chkShowlegend, drplegendposition, chkagentdata, save })
                parser.AddParsedSubObject(control);
            // The form's children are written by __RenderWidgetForm in place of the default
            // one-after-another rendering.
            form.SetRenderMethodDelegate(new RenderMethod(__RenderWidgetForm));
            return form;
        }

        private void __RenderWidgetForm(HtmlTextWriter writer, Control parameterContainer)
        {
            // The edit panel starts with display none, so nothing here shows until the page's own
            // script or styles reveal it.
            writer.Write("\r\n        <div class=\"editpanel\" style=\"display: none\">\r\n            <table border=\"0\" cellspacing=\"2\" cellpadding=\"2\">\r\n                <tr>\r\n                    <td>");
            writer.Write(GARTATRO.Tr.Do("Team"));
            writer.Write(":</td>\r\n                    <td>\r\n                        ");
            parameterContainer.Controls[0].RenderControl(writer);
            writer.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>");
            writer.Write(GARTATRO.Tr.Do("Agent"));
            writer.Write(":</td>\r\n                    <td>\r\n                        ");
            parameterContainer.Controls[1].RenderControl(writer);
            writer.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>");
            writer.Write(GARTATRO.Tr.Do("Agent"));
            writer.Write(" 2:</td>\r\n                    <td>\r\n                        ");
            parameterContainer.Controls[2].RenderControl(writer);
            writer.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>");
            writer.Write(GARTATRO.Tr.Do("Report"));
            writer.Write(":</td>\r\n                    <td>\r\n                        ");
            parameterContainer.Controls[3].RenderControl(writer);
            writer.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td>");
            writer.Write(GARTATRO.Tr.Do("Amount range"));
            writer.Write(":</td>\r\n                    <td>\r\n                        ");
            // Index 4 is txtrange1 and index 5 is txtrange2, written as "min-max" on one line.
            parameterContainer.Controls[4].RenderControl(writer);
            writer.Write("-");
            parameterContainer.Controls[5].RenderControl(writer);
            writer.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">");
            writer.Write(GARTATRO.Tr.Do("Date range"));
            writer.Write(":</td>\r\n                    <td>\r\n                        <table>\r\n                            <tr>\r\n                                <td valign=\"top\">");
            // Index 6 is the first radio button, index 7 is rangeselect and index 8 is the second
            // radio button. Each radio button sits in the left cell of its row.
            parameterContainer.Controls[6].RenderControl(writer);
            writer.Write("</td>\r\n                                <td>\r\n                                    ");
            parameterContainer.Controls[7].RenderControl(writer);
            writer.Write("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td valign=\"top\">");
            parameterContainer.Controls[8].RenderControl(writer);
            // This hidden input has no name, so it adds no value to a post.
            writer.Write("</td>\r\n                                <td>\r\n                                    <input type=\"hidden\"/>\r\n                                    <input type=\"text\" id=\"txtstartdate");
            // The start and end inputs and the today checkbox get ids and names ending in
            // TabControlID. Each instance's fields stay apart only when their TabControlID values
            // differ.
            writer.Write(TabControlID);
            writer.Write("\" name=\"txtstartdate");
            writer.Write(TabControlID);
            writer.Write("\" class=\"required\" value=\"");
            // datestart and dateend become the initial values of the two date boxes.
            writer.Write(datestart);
            writer.Write("\" style=\"margin-right: 5px\"/>-<input type=\"text\" id=\"txtenddate");
            writer.Write(TabControlID);
            writer.Write("\" name=\"txtenddate");
            writer.Write(TabControlID);
            writer.Write("\" class=\"required\" value=\"");
            writer.Write(dateend);
            writer.Write("\" style=\"margin-left: 5px\"/>\r\n                                    <br/>\r\n                                    <input type=\"checkbox\" id=\"chktoday");
            writer.Write(TabControlID);
            writer.Write("\" name=\"chktoday");
            writer.Write(TabControlID);
            writer.Write("\"/>\r\n                                    <label for=\"chktoday");
            writer.Write(TabControlID);
            writer.Write("\">");
            writer.Write(GARTATRO.Tr.Do("Use today as end range"));
            writer.Write("</label>\r\n                                </td>\r\n                            </tr>\r\n                        </table>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td width=\"68\">");
            writer.Write(GARTATRO.Tr.Do("Chart"));
            writer.Write(":</td>\r\n                    <td>");
            // Index 9 is charttype, index 10 is chkdatatable, indexes 11 and 12 are chkShowlegend
            // and drplegendposition in one cell, and index 13 is chkagentdata.
            parameterContainer.Controls[9].RenderControl(writer);
            writer.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td colspan=\"2\">");
            parameterContainer.Controls[10].RenderControl(writer);
            writer.Write("</td>\r\n                </tr>\r\n                <tr>\r\n                    <td colspan=\"2\">");
            parameterContainer.Controls[11].RenderControl(writer);
            writer.Write("\r\n                        ");
            parameterContainer.Controls[12].RenderControl(writer);
            writer.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td colspan=\"2\">");
            parameterContainer.Controls[13].RenderControl(writer);
            writer.Write("</td>\r\n                </tr>\r\n            </table>\r\n\r\n            ");
            // Index 14 is the save button, rendered below the table but still inside the hidden
            // panel.
            parameterContainer.Controls[14].RenderControl(writer);
            writer.Write("\r\n        </div>        \r\n    ");
        }

        private void __BuildControlTree(widgets_agenttracker_aspx page)
        {
            page.ResponseEncoding = "utf-8";
            // With view state off, control values are not restored from view state on postback.
            // Anything shown must be set again on every request.
            page.EnableViewState = false;
            // Posted values are not checked against the options the page rendered.
            page.EnableEventValidation = false;
            // Runs before any control or its text is created in __BuildControlWidgetForm.
            this.InitializeCulture();
            HtmlForm form = __BuildControlWidgetForm();
            IParserAccessor parser = page;
            // The form is the only child this method adds to the page.
            parser.AddParsedSubObject(form);
            // The page's own output is then written by __Render__control1.
            page.SetRenderMethodDelegate(new RenderMethod(__Render__control1));
        }
    }
}
