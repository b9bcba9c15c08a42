using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace ASP
{
    public partial class widgets_agenttracker_aspx : global::Widgets_AgentTracker, System.Web.IHttpHandler
    {
        private void __RenderWidgetForm(HtmlTextWriter writer, Control parameterContainer)
        {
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
            parameterContainer.Controls[4].RenderControl(writer);
            writer.Write("-");
            parameterContainer.Controls[5].RenderControl(writer);
            writer.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">");
            writer.Write(GARTATRO.Tr.Do("Date range"));
            writer.Write(":</td>\r\n                    <td>\r\n                        <table>\r\n                            <tr>\r\n                                <td valign=\"top\">");
            parameterContainer.Controls[6].RenderControl(writer);
            writer.Write("</td>\r\n                                <td>\r\n                                    ");
            parameterContainer.Controls[7].RenderControl(writer);
            writer.Write("\r\n                                </td>\r\n                            </tr>\r\n                            <tr>\r\n                                <td valign=\"top\">");
            parameterContainer.Controls[8].RenderControl(writer);
            writer.Write("</td>\r\n                                <td>\r\n                                    <input type=\"hidden\"/>\r\n                                    <input type=\"text\" id=\"txtstartdate");
            writer.Write(TabControlID);
            writer.Write("\" name=\"txtstartdate");
            writer.Write(TabControlID);
            writer.Write("\" class=\"required\" value=\"");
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
            parameterContainer.Controls[14].RenderControl(writer);
            writer.Write("\r\n        </div>        \r\n    ");
        }

        private void __BuildControlTree(widgets_agenttracker_aspx page)
        {
            page.ResponseEncoding = "utf-8";
            page.EnableViewState = false;
            page.EnableEventValidation = false;
            this.InitializeCulture();
            HtmlForm form = __BuildControlWidgetForm();
            IParserAccessor parser = page;
            parser.AddParsedSubObject(form);
            page.SetRenderMethodDelegate(new RenderMethod(__Render__control1));
        }
    }
}
