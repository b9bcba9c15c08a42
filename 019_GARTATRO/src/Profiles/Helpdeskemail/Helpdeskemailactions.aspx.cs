#pragma warning disable 1591

namespace ASP
{
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        
        private void @__Renderaddemailaccountfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        18775,
                        620,
                        true});
            WriteUTF8ResourceString(@__w, 0, 620, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        19395,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        19420,
                        224,
                        true});
            __w.Write("images/tablw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\"\r\n                                        width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        19644,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        19669,
                        150,
                        true});
            __w.Write("images/tabbackw.png); border-bottom: 1px solid #FFFFFF; padding: 3px 5px 0px 5px;\">\r\n                                    <a href=\"#\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        19819,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        19844,
                        216,
                        true});
            __w.Write("images/email_edit.png\" align=\"absbottom\"/>&nbsp;General settings</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        20060,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        20085,
                        346,
                        true});
            WriteUTF8ResourceString(@__w, 620, 346, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        20431,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        20456,
                        182,
                        true});
            __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        20638,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        20663,
                        149,
                        true});
            __w.Write("images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;\">\r\n                                    <a href=\"#\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        20812,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        20837,
                        208,
                        true});
            __w.Write("images/email_come.png\" align=\"absbottom\"/>&nbsp;Incoming</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        21045,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        21070,
                        346,
                        true});
            WriteUTF8ResourceString(@__w, 966, 346, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        21416,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        21441,
                        182,
                        true});
            __w.Write("images/tabl.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" width=\"3\"></div>\r\n                                <div style=\"float: left; height: 18px; background-image: url(");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        21623,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        21648,
                        149,
                        true});
            __w.Write("images/tabback.png); border-bottom: 1px solid #cccccc; padding: 3px 5px 0px 5px;\">\r\n                                    <a href=\"#\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        21797,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        21822,
                        206,
                        true});
            __w.Write("images/email_go.png\" align=\"absbottom\"/>&nbsp;Outgoing</a>\r\n                                </div>\r\n                                <div style=\"float: left;\">\r\n                                    <img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        22028,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        22053,
                        307,
                        true});
            WriteUTF8ResourceString(@__w, 1312, 307, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        22360,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        22385,
                        972,
                        true});
            WriteUTF8ResourceString(@__w, 1619, 972, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[0].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        23456,
                        153,
                        true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\"><label>E-mail address:&nbsp;</label></td>\r\n                <td valign=\"top\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[1].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        23710,
                        624,
                        true});
            WriteUTF8ResourceString(@__w, 2591, 624, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        24334,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        24359,
                        294,
                        true});
            WriteUTF8ResourceString(@__w, 3215, 294, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        24653,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        24678,
                        268,
                        true});
            WriteUTF8ResourceString(@__w, 3509, 268, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        24946,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        24971,
                        351,
                        true});
            WriteUTF8ResourceString(@__w, 3777, 351, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        25322,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        25347,
                        490,
                        true});
            WriteUTF8ResourceString(@__w, 4128, 490, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        25837,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        25862,
                        135,
                        true});
            __w.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Gmail</li>\r\n                        <li data-id=\"5\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        25997,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        26022,
                        153,
                        true});
            __w.Write("images/Exchange.jpg\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Local Exchange (EWS)</li>\r\n                        <li data-id=\"4\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        26175,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        26200,
                        144,
                        true});
            __w.Write("images/office365.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Office 365</li>\r\n                        <li data-id=\"2\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        26344,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        26369,
                        148,
                        true});
            __w.Write("images/outlook-icon.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Outlook.com</li>\r\n                        <li data-id=\"3\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        26517,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        26542,
                        840,
                        true});
            WriteUTF8ResourceString(@__w, 4618, 840, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[2].RenderControl(@__w);
            parameterContainer.Controls[3].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        27576,
                        631,
                        true});
            WriteUTF8ResourceString(@__w, 5458, 631, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[4].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        28311,
                        304,
                        true});
            WriteUTF8ResourceString(@__w, 6089, 304, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[5].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        28711,
                        199,
                        true});
            __w.Write("</td>\r\n                            <td>&nbsp;</td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>Password:&nbsp;</td>\r\n                            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[6].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        29045,
                        615,
                        true});
            WriteUTF8ResourceString(@__w, 6393, 615, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[7].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        29782,
                        215,
                        true});
            __w.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr class=\"extraimapconfig\">\r\n                    <td><label>Archive folder:&nbsp;</label></td>\r\n                    <td>\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[8].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        30132,
                        241,
                        true});
            __w.Write("\r\n                    </td>\r\n                </tr>\r\n                <tr class=\"extraimapconfig\">\r\n                    <td valign=\"top\"><label>Ignored folder:&nbsp;</label></td>\r\n                    <td valign=\"top\">\r\n                        ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[9].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        30507,
                        322,
                        true});
            WriteUTF8ResourceString(@__w, 7008, 322, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        30829,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        30854,
                        1960,
                        true});
            WriteUTF8ResourceString(@__w, 7330, 1960, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        32814,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        32839,
                        294,
                        true});
            WriteUTF8ResourceString(@__w, 9290, 294, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        33133,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        33158,
                        566,
                        true});
            WriteUTF8ResourceString(@__w, 9584, 566, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        33724,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        33749,
                        135,
                        true});
            __w.Write("images/gmail.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Gmail</li>\r\n                        <li data-id=\"5\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        33884,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        33909,
                        153,
                        true});
            __w.Write("images/Exchange.jpg\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Local Exchange (EWS)</li>\r\n                        <li data-id=\"4\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        34062,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        34087,
                        144,
                        true});
            __w.Write("images/office365.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Office 365</li>\r\n                        <li data-id=\"2\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        34231,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        34256,
                        148,
                        true});
            __w.Write("images/outlook-icon.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Outlook.com</li>\r\n                        <li data-id=\"3\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        34404,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        34429,
                        752,
                        true});
            WriteUTF8ResourceString(@__w, 10150, 752, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[10].RenderControl(@__w);
            parameterContainer.Controls[11].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        35372,
                        634,
                        true});
            WriteUTF8ResourceString(@__w, 10902, 634, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[12].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        36111,
                        305,
                        true});
            WriteUTF8ResourceString(@__w, 11536, 305, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[13].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        36513,
                        199,
                        true});
            __w.Write("</td>\r\n                            <td>&nbsp;</td>\r\n                        </tr>\r\n                        <tr>\r\n                            <td>Password:&nbsp;</td>\r\n                            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            parameterContainer.Controls[14].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        36848,
                        514,
                        true});
            WriteUTF8ResourceString(@__w, 11841, 514, true);
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        37362,
                        7,
                        false});
        }
    }
}

#pragma warning restore 1591
