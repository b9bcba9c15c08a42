/*
 * Writes the HTML of a form for adding a helpdesk e-mail account straight to an HtmlTextWriter,
 * from a single method on the page's partial class. The markup has three tab headers, a
 * general-settings table, an incoming-mail section and an outgoing-mail section. Each mail section
 * has a checkbox with a hidden warning, a provider list, and fields for server, SSL,
 * authentication and credentials. Literal markup and the site's path prefix are written as
 * strings. The editable fields are the container's child controls, rendered by fixed index 0 to 14
 * in page order. Every write is wrapped in a pair of page-inspector tracing calls that tie the
 * output to a span of the source page.
 */
#pragma warning disable 1591

namespace ASP
{
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        
        /// <summary>
        /// Renders the add-account form into the writer and takes its 15 input controls from
        /// parameterContainer by position: 0 and 1 for general settings, 2 to 9 for incoming mail
        /// and 10 to 14 for outgoing mail. The container must hold at least 15 children in that
        /// order. With fewer, the ControlCollection indexer throws ArgumentOutOfRangeException
        /// partway through, after earlier markup is already written. If the children are reordered,
        /// each control silently lands under the wrong label.
        /// </summary>
        private void @__Renderaddemailaccountfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // No Begin call comes before this End inside the method, so it closes a tracing span
            // that is already open when rendering reaches here. From here on, every write is
            // bracketed by a Begin and then an End.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Each Begin call passes the writer, the source page path, a start and a length, and a
            // flag. Where nothing is rendered between two spans, they are contiguous: 18775 plus
            // 620 gives 19395, the start of the next span.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        18775,
                        620,
                        true});
            // Opens the first tab, the selected one. Its left-edge, background and right-edge
            // images (tablw, tabbackw, tabrw) carry a white bottom border. The two unselected tabs
            // further down use the plain images with a #cccccc border instead.
            __w.Write("\r\n<div class=\"selectedtab\" style=\"float: left;\">\r\n    <div style=\"float: left;\">\r\n        <img src=\"");
            // Closes the span for the literal just written. Adding a write anywhere in this method
            // needs its own Begin and End pair so the spans stay matched one to one.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // A false flag marks the span around the PathPrefix expression rather than literal
            // markup. Every PathPrefix span in this method has length 25, and every literal span
            // has the flag true.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        19395,
                        25,
                        false});
            // HtmlTextWriter.Write emits the prefix without encoding, directly in front of a
            // relative image path. Any separator between the two must therefore come from the
            // prefix itself; a prefix of "/app/" would give src="/app/images/tablw.png". The same
            // prefix-then-path pattern repeats for every image in the form.
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        19420,
                        224,
                        true});
            // Finishes the left-edge image tag, fixed at 21 by 3 pixels, and opens the tab's
            // middle div. The next prefix write lands inside that div's background-image url(), so
            // the prefix also forms part of a CSS value here, not only an img src.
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
            // Tab anchors point to "#", so clicking one does not navigate, and nothing written by
            // this method switches between tabs.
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
            // Closes the General settings tab with its right-edge image. The same icon and label
            // head the settings table further down.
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
            // Starts the Incoming tab with class unselectedtab, using the grey-bordered tabl and
            // tabr edge images in place of the white variants of the selected tab.
            __w.Write("images/tabrw.png\" style=\"border-bottom: 1px solid #FFFFFF;\" height=\"21\" width=\"3\"></div>\r\n</div>\r\n<div class=\"unselectedtab\" style=\"float: left;\">\r\n    <div style=\"float: left;\">\r\n        <img src=\"");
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
            // The unselected left edge keeps the same 21 by 3 size as the selected one, so the
            // three tabs line up whichever images they use.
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
            // Starts the Outgoing tab, built exactly like the Incoming one; only its icon and
            // label differ.
            __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" width=\"3\"></div>\r\n</div>\r\n<div class=\"unselectedtab\" style=\"float: left;\">\r\n    <div style=\"float: left;\">\r\n        <img src=\"");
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
            // A clearing break ends the floated tab row, so the settings table starts on its own
            // line below the tabs instead of floating beside them.
            __w.Write("images/tabr.png\" style=\"border-bottom: 1px solid #cccccc;\" height=\"21\" width=\"3\"></div>\r\n</div>\r\n<br class=\"clear\"/>\r\n<table class=\"formview280table\">\r\n    <tr>\r\n        <td colspan=\"2\"><img alt=\"\" src=\"");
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
            // Writes the table heading and the Display name label. The cell is left open so that
            // the control rendered next lands inside it.
            __w.Write("images/email_edit.png\" align=\"absbottom\"/>&nbsp;<b>General settings</b></td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\"><label>Display name:&nbsp;</label></td>\r\n        <td valign=\"top\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Child 0 fills the Display name cell. The previous span ends at 22385 plus 972, which
            // is 23357, and the next starts at 23456. The 99 positions between them belong to this
            // control rather than to literal text.
            parameterContainer.Controls[0].RenderControl(@__w);

            // Tracing resumes only after the control has rendered. Output from child controls
            // falls outside every Begin and End pair and is not attributed to any source span.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        23456,
                        153,
                        true});
            __w.Write("</td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\"><label>E-mail address:&nbsp;</label></td>\r\n                <td valign=\"top\">");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Child 1 fills the E-mail address cell. The source gap again covers only this
            // control: 23456 plus 153 is 23609, against the next start of 23710.
            parameterContainer.Controls[1].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        23710,
                        624,
                        true});
            // The alias fields are plain inputs, not child controls, so they post under their
            // literal names. The first name-and-address pair ends in 0, and the hidden aliasteller
            // also starts at 0, so counter and suffix agree for the one pair written here. Next
            // come the noincomingmail checkbox and a warning table that starts hidden with display
            // none.
            __w.Write("</td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\"><label>Alias:&nbsp;</label></td>\r\n        <td valign=\"top\"><input type=\"text\" id=\"aliasemailname0\" name=\"aliasemailname0\"/><input type=\"text\" class=\"email\" id=\"aliasemail0\" name=\"aliasemail0\"/><input type=\"hidden\" id=\"aliasteller\" name=\"aliasteller\" value=\"0\"/></td>\r\n    </tr>\r\n</table>\r\n<br/>\r\n<label><input type=\"checkbox\" id=\"noincomingmail\" name=\"noincomingmail\"/>&nbsp;No incoming mailserver</label>\r\n<table id=\"noincomingmailmsg\" style=\"display: none; padding: 7px;\" class=\"ui-state-highlight ui-corner-all\">\r\n    <tr>\r\n        <td><img alt=\"\" src=\"");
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
            // After the warning text, everything for the incoming server goes inside one div,
            // incomingmaildata, which stands apart from the checkbox and warning above it.
            __w.Write("images/warning.gif\" width=\"16\" height=\"16\"/></td>\r\n        <td>Mails to this E-mail account won't be processed.</td>\r\n    </tr>\r\n</table>\r\n<div id=\"incomingmaildata\">\r\n    <a href=\"#\" id=\"standardconfigparent\" class=\"btn\"><img alt=\"\" src=\"");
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
            // The Standard configuration link is another anchor to "#", with id
            // standardconfigparent. The outgoing section uses standardconfigparent2, so the two
            // ids stay distinct on the same page.
            __w.Write("images/computer2_small.png\" align=\"absbottom\"/>&nbsp;Standard configuration&nbsp;<img alt=\"\" src=\"");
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
            // The provider row has class standardconfig and starts hidden with display none. The
            // outgoing section reuses the same class, so a selector on .standardconfig matches
            // both rows at once.
            __w.Write("images/computer1.png\" align=\"absbottom\" height=\"20\"/></a>\r\n    <table class=\"formview280table\">\r\n        <tr class=\"standardconfig\" style=\"display: none;\">\r\n            <td colspan=\"2\"><label style=\"margin: 0px; padding: 8px;\"><img alt=\"\" src=\"");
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
            // Provider entries carry a data-id rather than a value. In display order the ids run
            // 1, 5, 4, 2, 3, so code that reads the list has to go by data-id, not by position.
            __w.Write("images/computer2_small.png\" align=\"absbottom\"/>&nbsp;Mail provider:</label>\r\n                <ul>\r\n                    <li data-id=\"1\"><img alt=\"\" src=\"");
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
            // The list items hold no input element, so picking a provider posts nothing with the
            // form by itself. All provider icons are forced to 16 by 16 pixels.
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
            // Closes the provider list and writes the Protocol select: POP3 is 1, IMAP is 2 and
            // Exchange Web Services is 3. IMAP is marked selected, so an untouched form posts
            // protocol=2. The Server cell is left open for the two controls that follow.
            __w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! Mail</li>\r\n                </ul>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Protocol:&nbsp;</label></td>\r\n            <td><select id=\"protocol\" name=\"protocol\"><option value=\"1\">POP3</option><option value=\"2\" selected=\"selected\">IMAP</option><option value=\"3\">Exchange Web Services (EWS)</option></select></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Server:&nbsp;</label></td>\r\n            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Children 2 and 3 render back to back into the one Server cell, with no markup
            // between them. The source gap spans both: 26542 plus 840 is 27382, against the next
            // start of 27576.
            parameterContainer.Controls[2].RenderControl(@__w);
            parameterContainer.Controls[3].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        27576,
                        631,
                        true});
            // The SSL select offers 0 No security, 1 Explicit TLS/SSL and 2 True TLS/SSL. No
            // option is marked selected, so the browser shows and posts the first one, 0, unless
            // the user picks another.
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>SSL:&nbsp;</label></td>\r\n            <td><select id=\"ssl\" name=\"ssl\"><option value=\"0\">No security</option><option value=\"1\">Explicit TLS/SSL</option><option value=\"2\">True TLS/SSL</option></select></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Authentication:&nbsp;</label></td>\r\n            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Child 4 fills the Authentication cell of the incoming server.
            parameterContainer.Controls[4].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        28311,
                        304,
                        true});
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>Username:&nbsp;</td>\r\n            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Child 5 is the incoming username. The literal after it closes the cell, adds an
            // empty third cell to the row and opens the Password row.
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

            // Child 6 fills the incoming Password cell.
            parameterContainer.Controls[6].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        29045,
                        615,
                        true});
            // The three rows that follow carry class extraimapconfig and hold folder settings. The
            // Inbox folders label says several folders are separated with ';', so the control in
            // that cell takes one string holding the whole list.
            __w.Write("</td>\r\n            <td>&nbsp;</td>\r\n        </tr>\r\n        <tr class=\"extraimapconfig\">\r\n            <td><label>Inbox folders&nbsp;<br/>(separated with ';')</label></td>\r\n            <td>\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Child 7 receives the semicolon-separated inbox folder list.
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

            // Child 8 fills the Archive folder cell.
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

            // Child 9 fills the Ignored folder cell and is the last incoming control; index 10
            // starts the outgoing section.
            parameterContainer.Controls[9].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        30507,
                        322,
                        true});
            // Ends the incoming table and div, then starts the outgoing half. It has a
            // nooutgoingmail checkbox and a warning table that is hidden with display none, in the
            // same shape as the incoming half.
            __w.Write("\r\n            </td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n<br/>\r\n<label><input type=\"checkbox\" id=\"nooutgoingmail\" name=\"nooutgoingmail\"/>&nbsp;No outgoing mailserver</label>\r\n<table id=\"nooutgoingmailmsg\" style=\"display: none; padding: 7px;\" class=\"ui-state-highlight ui-corner-all\">\r\n    <tr>\r\n        <td><img alt=\"\" src=\"");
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

            // This long literal span is still contiguous with the next one: 30854 plus 1960 gives
            // 32814, because no control renders in between.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        30854,
                        1960,
                        true});
            // The outgoing fields sit inside the outgoingmaildata div, and its Standard
            // configuration link gets id standardconfigparent2.
            __w.Write("images/warning.gif\" width=\"16\" height=\"16\"/></td>\r\n        <td>No mails will be sent from this E-mail account.</td>\r\n    </tr>\r\n</table>\r\n<div id=\"outgoingmaildata\">\r\n    <a href=\"#\" id=\"standardconfigparent2\" class=\"btn\"><img alt=\"\" src=\"");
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
            __w.Write("images/computer2_small.png\" align=\"absbottom\"/>&nbsp;Standard configuration&nbsp;<img alt=\"\" src=\"");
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
            // Unlike the incoming provider row, this one has no Mail provider label. Its list
            // repeats the same five entries with the same data-id values in the same order.
            __w.Write("images/computer1.png\" align=\"absbottom\" height=\"20\"/></a>\r\n    <table class=\"formview280table\">\r\n        <tr class=\"standardconfig\" style=\"display: none;\">\r\n            <td colspan=\"2\">\r\n                <ul>\r\n                    <li data-id=\"1\"><img alt=\"\" src=\"");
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
            // The outgoing Protocol select is named protocol2, so it posts separately from the
            // incoming protocol field. It offers SMTP as 1, selected by default, and Exchange Web
            // Services as 2. The same number therefore means different protocols in the two
            // selects: 2 is IMAP incoming but EWS outgoing.
            __w.Write("images/yahoo.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;Yahoo! Mail</li>\r\n                </ul>\r\n            </td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Protocol:&nbsp;</label></td>\r\n            <td><select id=\"protocol2\" name=\"protocol2\"><option value=\"1\" selected=\"selected\">SMTP</option><option value=\"2\">Exchange Web Services (EWS)</option></select></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Server:&nbsp;</label></td>\r\n            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Children 10 and 11 share the outgoing Server cell, just as children 2 and 3 share
            // the incoming one.
            parameterContainer.Controls[10].RenderControl(@__w);
            parameterContainer.Controls[11].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        35372,
                        634,
                        true});
            // The ssl2 select repeats the incoming SSL options and values under its own name. It
            // also has no default, so 0 is posted if left untouched.
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>SSL:&nbsp;</label></td>\r\n            <td><select id=\"ssl2\" name=\"ssl2\"><option value=\"0\">No security</option><option value=\"1\">Explicit TLS/SSL</option><option value=\"2\">True TLS/SSL</option></select></td>\r\n        </tr>\r\n        <tr>\r\n            <td><label>Authentication:&nbsp;</label></td>\r\n            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Child 12 fills the outgoing Authentication cell.
            parameterContainer.Controls[12].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        36111,
                        305,
                        true});
            __w.Write("</td>\r\n        </tr>\r\n        <tr>\r\n            <td>Username:&nbsp;</td>\r\n            <td>");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Child 13 is the outgoing username; as with the incoming row, an empty third cell
            // follows it.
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

            // Child 14 is the outgoing password and the highest index read, which sets the minimum
            // child count of 15.
            parameterContainer.Controls[14].RenderControl(@__w);

            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        36848,
                        514,
                        true});
            // Closes the outgoing table and div. No form tag or submit button is written here, so
            // these fields post only inside a form that surrounds this output.
            __w.Write("</td>\r\n            <td>&nbsp;</td>\r\n        </tr>\r\n    </table>\r\n</div>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});

            // Opens a final span with a false flag and length 7. No End follows it in this method,
            // so the span is still open when the method returns.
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
