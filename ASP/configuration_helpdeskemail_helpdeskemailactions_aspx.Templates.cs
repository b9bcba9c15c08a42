/*
 * Builds and renders four HTML form controls for a helpdesk email template configuration page,
 * inside a page class that also acts as the HTTP handler. Each build method creates an HtmlForm
 * that posts as multipart/form-data, stores it in a field of the page, and hooks a render method
 * that writes the form's markup directly to the HtmlTextWriter. The add-template form writes blank
 * inputs and a reply-type drop-down built from the ReplyType enum. The edit form reads one
 * template by the id request value along with its linked ticket types, states and priorities,
 * turns embedded cid image references into links back to this page, and pre-fills every field. The
 * subject-and-text form reads a template's subject and text into encoded fields, and every chunk
 * of output is bracketed by page-inspector end and begin tracing calls.
 */
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.Caching;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx : global::configuration_HelpdeskEmail_HelpdeskEmailActions, System.Web.IHttpHandler {
        
        #region Generated Page Class
        /// <summary>
        /// Creates the blank add-template form: an HtmlForm posted as multipart/form-data, given
        /// the frmConfigPopup class and a 940px maximum width, and stored in the addtemplatefrm
        /// field.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdtemplatefrm() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field is assigned before the properties are set, so the field and the returned
            // value are the same instance.
            this.addtemplatefrm = @__ctrl;
            @__ctrl.ID = "addtemplatefrm";
            @__ctrl.Method = "post";
            // The multipart/form-data encoding lets the post carry file parts as well as plain
            // fields.
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "max-width: 940px;");
            // The form's inner markup comes from __Renderaddtemplatefrm, which runs when the form
            // renders, rather than from child controls added here.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddtemplatefrm));
            // Registers the new control for page-inspector tracing. The array holds the control, a
            // null, two numbers and a flag, all passed through unchanged.
            System.Object[] __pageInspectorData = ((System.Object[])(new System.Object[] {
                        @__ctrl,
                        null,
                        93137,
                        134,
                        false}));
            this.__PageInspector_SetTraceData(__pageInspectorData);
            // The caller receives the same instance that is now stored in addtemplatefrm.
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the inner markup of the add-template form. It contains a name field marked
        /// required, unchecked enabled and add-note-to-history checkboxes, a reply-type select,
        /// empty tables for states, types and priorities, a text area and three hidden inputs with
        /// empty values. The parameterContainer argument is not read.
        /// </summary>
        private void __Renderaddtemplatefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Each output chunk is closed with an end-tracing call, and the next chunk is opened
            // with a begin-tracing call that names the page path. This End/Begin pairing surrounds
            // every Write in the render methods, and any new Write has to keep it intact.
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        93271,
                        1460,
                        true});
            // Opens the select without closing it. The option loop below and the Write after it
            // supply the options and the closing tag, so these writes must stay in this order.
            __w.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n            <tr>\r\n                <td>Name:</td>\r\n                <td><input type=\"text\" id=\"name\" name=\"name\" class=\"required\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label for=\"enabled\">Enabled:</label></td>\r\n                <td><input type=\"checkbox\" id=\"enabled\" name=\"enabled\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label for=\"addnotehistory\">Add note to history:</label></td>\r\n                <td><input type=\"checkbox\" id=\"addnotehistory\" name=\"addnotehistory\" /></td>\r\n            </tr>\r\n            <tr>\r\n                <td>Reply type:</td>\r\n                <td>\r\n                    <select id=\"autoreplyoptions\" name=\"autoreplyoptions\">");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        94731,
                        165,
                        false});
            // Enum.GetValues returns the ReplyType members sorted by underlying value, so the
            // options appear in numeric order. Each member other than Undefined becomes one
            // option.
            foreach (GARTATRO.Enums.ReplyType type in System.Enum.GetValues(typeof(GARTATRO.Enums.ReplyType))) {
                // Undefined is left out, so the drop-down only offers defined reply types.
                if ((type != GARTATRO.Enums.ReplyType.Undefined)) {
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                94896,
                                45,
                                true});
                    // Each option is built from five writes: the opening tag and value attribute,
                    // the numeric value, the end of the start tag, the label and the closing tag.
                    __w.Write("\r\n                            <option value=\"");
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                94941,
                                17,
                                false});
                    // The option value is the member's integer value. For example, a member whose
                    // value is 2 renders value="2", and that number is what the autoreplyoptions
                    // field posts back.
                    __w.Write(((int)(type)));
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                94958,
                                3,
                                true});
                    // No option is marked selected in the add form, so the browser shows the first
                    // listed option as the initial choice.
                    __w.Write("\" >");
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                94961,
                                28,
                                false});
                    // The visible label comes from ReplyTypeMethods.GetDescription for the same
                    // member whose integer went into the value attribute.
                    __w.Write(((string)(GARTATRO.Enums.ReplyTypeMethods.GetDescription(type))));
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                94989,
                                35,
                                true});
                    __w.Write("</option>\r\n                        ");
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                95024,
                                7,
                                false});
                }
            }
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        95031,
                        196,
                        true});
            // Closes the select and starts an info icon hidden by inline display:none. Its src
            // attribute is assembled across this Write and the next two.
            __w.Write("\r\n                    </select>\r\n                    <img align=\"absmiddle\" cl" +
                    "ass=\"infoImageBalloon2\" id=\"autoreplyinfo\" style=\"cursor: help; margin-top: 2p" +
                    "x; margin-left: 5px;display: none\" src=\"");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        95227,
                        25,
                        false});
            // PathPrefix supplies the leading part of the image URL, and the following Write
            // continues the same src attribute with images/information16.png.
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        95252,
                        4573,
                        true});
            // The states, types and priorities tables are written empty, and the shownstates,
            // showntypes and shownpriorities hidden inputs start with empty values. In the edit
            // form the same three hidden inputs are pre-filled with comma-separated ids.
            __w.Write("images/information16.png\" width=\"16\" height=\"16\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">States:</td>\r\n                <td><table id=\"tstates\"></table></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Types:</td>\r\n                <td><table id=\"ttypes\"></table></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Priorities:</td>\r\n                <td><table id=\"tpriorities\"></table></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Text:</td>\r\n                <td><textarea id=\"templatetext\" name=\"templatetext\" rows=\"10\" cols=\"60\"></textarea></td>\r\n            </tr>\r\n        </table>\r\n        <input type=\"hidden\" id=\"shownstates\" name=\"shownstates\" value=\"\"/>\r\n        <input type=\"hidden\" id=\"showntypes\" name=\"showntypes\" value=\"\"/>\r\n        <input type=\"hidden\" id=\"shownpriorities\" name=\"shownpriorities\" value=\"\"/>\r\n    ");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        99825,
                        7,
                        false});
        }
        #pragma warning restore 1591
        #endregion
        
        
        
        #region Generated Page Class
        /// <summary>
        /// Creates the edit form for an existing template. It is configured like the add form
        /// (multipart post, popup class, 940px cap), but it is rendered by
        /// __Renderfrmchangetemplatetext.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetemplatetext() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stored in frmchangetemplatetext before configuration, so the field and the returned
            // control are the same object.
            this.frmchangetemplatetext = @__ctrl;
            @__ctrl.ID = "frmchangetemplatetext";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "max-width: 940px;");
            // Rendering of this form's contents is handed to __Renderfrmchangetemplatetext.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangetemplatetext));
            System.Object[] __pageInspectorData = ((System.Object[])(new System.Object[] {
                        @__ctrl,
                        null,
                        111601,
                        141,
                        false}));
            this.__PageInspector_SetTraceData(__pageInspectorData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders the edit form for the template whose id comes from Request["id"]. It runs three
        /// parameterized queries, rewrites cid image references in the stored text, and then writes
        /// the add form's fields pre-filled from the first template row. It also writes a hidden
        /// chksm input, a hidden span holding the raw reply type, and hidden inputs carrying comma
        /// lists of linked types, states and priorities.
        /// </summary>
        private void __Renderfrmchangetemplatetext(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        111742,
                        11,
                        true});
            __w.Write(" \r\n        ");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        111753,
                        2872,
                        false});
            // Loads the template joined to its ticket types. The LEFT OUTER JOINs give one row per
            // linked ticket type, or a single row with null type columns when no type is linked.
            // When the template exists, Rows[0] therefore carries its own fields, and the type
            // loop further down walks every row. If no template has this id the table is empty and
            // Rows[0] throws.
            System.Data.DataTable templateTable = GARTATRO.DB.ExecuteDataset("SELECT htblemailtemplates.templateid, htblemailtemplates.name, htblemailtemplates.te" +
                        "xt, htblemailtemplates.replytype,\r\n                                                htbltic" +
                        "kettypes.tickettypeid, htbltickettypes.typename, htblemailtemplates.addnotehistor" +
                        "y, htblemailtemplates.addnotehistory,\r\n                                                htbl" +
                        "tickettypes.icon, htblemailtemplates.enabled FROM htblemailtemplates LEFT OUTER J" +
                        "OIN\r\n                                                htblemailtemplatestickettypes ON htblemai" +
                        "ltemplates.templateid = htblemailtemplatestickettypes.templateid LEFT OUTER JOIN" +
                        "\r\n                                                htbltickettypes ON htblemailtemplatest" +
                        "ickettypes.tickettypeid = htbltickettypes.tickettypeid \r\n                          " +
                        "                      WHERE htblemailtemplates.templateid=@p1", new System.Data.IDbDataParameter[] {
                            GARTATRO.DB.NewDBParameter("@p1", Request["id"])});
            // States and priorities are read from their own link tables, one row per linked value.
            // Querying them separately keeps the template query at one row per ticket type.
            System.Data.DataTable statesTable = GARTATRO.DB.ExecuteDataset("SELECT ticketstateid FROM htblemailtemplatesticketstates WHERE templateid = @p1", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", Request["id"])});
            System.Data.DataTable prioritiesTable = GARTATRO.DB.ExecuteDataset("SELECT priority FROM htblemailtemplatespriorities WHERE templateid = @p1", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", Request["id"])});
            // The cid rewrite scans the stored HTML text. resultText accumulates the output, and
            // position marks how far originalText has been copied.
            string originalText = templateTable.Rows[0]["text"].ToString();
            string resultText = "";
            string fileUid = "";
            int position = 0;
            int cidIndex;
            // Each pass searches from position onward for src="cid: and converts the relative hit
            // into an absolute index. The loop ends when no further match remains. The 9 added
            // below is the length of src="cid:, so cidIndex + 9 is the first character of the
            // content id. Example: in <img alt="logo" src="cid:abc"> the match is at 16, the id
            // starts at 25 and its closing quote is at 28.
            while ((cidIndex = originalText.Substring(position, (originalText.Length - position)).IndexOf("src=\"cid:")) > -1) {
                cidIndex = (cidIndex + position);
                // quoteIndex is the absolute index of the quote that ends the content id, found by
                // searching from the id's start. In the example it is 28, so the id is abc, the
                // three characters from 25 to 27.
                int quoteIndex = (originalText.Substring((cidIndex + 9)).IndexOf('"') + (cidIndex + 9));
                int tagEnd = (originalText.Substring((cidIndex + 9)).IndexOf(">") + (cidIndex + 9));
                int altIndex = originalText.Substring(0, tagEnd).LastIndexOf("alt=\"");
                string altText = ((altIndex == -1) ? "" : originalText.Substring((altIndex + 5), originalText.Substring((altIndex + 5)).IndexOf('"')));
                if ((altText == "")) {
                    altText = originalText.Substring((cidIndex + 9), (quoteIndex - (cidIndex + 9)));
                }
                // fileUid is reset on every pass, so a failed lookup cannot reuse the previous
                // image's uid.
                fileUid = "";
                // Looks up the stored file uid for this content id and template. If no attachment
                // matches, Rows[0] throws; if the query fails, it throws too. Either exception is
                // swallowed, and the link is then written with an empty fileuid.
                try {
                    fileUid = GARTATRO.DB.ExecuteDataset("select uid from htblfiles inner join htblemailtemplatesattachements on htblemailtemplate" +
                                "sattachements.fileid = htblfiles.fileid where htblemailtemplatesattachements.con" +
                                "tentid = @p1 AND htblemailtemplatesattachements.templateid = @p2", new System.Data.IDbDataParameter[] {
                                GARTATRO.DB.NewDBParameter("@p1", originalText.Substring((cidIndex + 9), (quoteIndex - (cidIndex + 9)))),
                                GARTATRO.DB.NewDBParameter("@p2", Request["id"])}).Rows[0][0].ToString();
                }
                catch (System.Exception) {
                }
                // Copies the text from position up to cidIndex + 5, which ends just after src=".
                // That drops the cid: prefix and the id. It then appends a link to this page's
                // getemailtemplateattachment action carrying the uid and template id, and re-adds
                // the closing quote. In the example, with uid U and id 7, this yields <img
                // alt="logo"
                // src="HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=U&templateid=7".
                resultText = (resultText + originalText.Substring(position, ((cidIndex + 5) - position)) + "HelpdeskEmailActions.aspx?action=getemailtemplateattachment&fileuid=" + fileUid + "&templateid=" + Request["id"] + "\"");
                // Resumes after the original closing quote, which the line above has already
                // replaced. In the example position becomes 29.
                position = (quoteIndex + 1);
            }
            // Appends whatever follows the last match (in the example, the final >), or the whole
            // text when it had no cid reference.
            resultText = (resultText + originalText.Substring(position, (originalText.Length - position)));
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        114625,
                        217,
                        true});
            __w.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif" +
                    ";font-size:12px\">\r\n            <tr>\r\n                <td>Name:</td>\r\n               " +
                    " <td><input type=\"text\" id=\"name\" name=\"name\" value=\"");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        114842,
                        23,
                        false});
            // The name is HTML-encoded because it sits inside a quoted value attribute.
            __w.Write(((object)(System.Web.HttpUtility.HtmlEncode(templateTable.Rows[0]["name"]))));
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        114865,
                        336,
                        true});
            __w.Write("\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label for=\"enabled\">Enabled:</label></td>\r\n                <td><input type=\"checkbox\" id=\"enabled\" name=\"enabled\" ");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        115201,
                        58,
                        false});
            // The enabled column is read through its string form and bool.Parse, which accepts
            // True or False in any letter case. A null column turns into an empty string, and
            // bool.Parse throws on that.
            if (bool.Parse(templateTable.Rows[0]["enabled"].ToString())) {
                this.__PageInspector_EndRenderTracing(new Object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new Object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            115259,
                            17,
                            true});
                // Only the checked attribute is written conditionally. The tag's closing /> comes
                // from the next Write whether or not the box is checked.
                __w.Write("checked=\"checked\"");
                this.__PageInspector_EndRenderTracing(new Object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new Object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            115276,
                            5,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        115281,
                        443,
                        true});
            __w.Write("/></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label for=\"addnotehistory\">Add note to history:</label></td>\r\n                <td><input type=\"checkbox\" id=\"addnotehistory\" name=\"addnotehistory\" ");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        115724,
                        65,
                        false});
            // Same conditional pattern as enabled, applied to the add-note-to-history flag.
            if (bool.Parse(templateTable.Rows[0]["addnotehistory"].ToString())) {
                this.__PageInspector_EndRenderTracing(new Object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new Object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            115789,
                            17,
                            true});
                __w.Write("checked=\"checked\"");
                this.__PageInspector_EndRenderTracing(new Object[] {
                            __w});
                this.__PageInspector_BeginRenderTracing(new Object[] {
                            __w,
                            "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                            115806,
                            5,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        115811,
                        437,
                        true});
            __w.Write("/></td>\r\n            </tr>\r\n            <tr>\r\n                <td>Reply type:</td>\r\n                <td>\r\n                    <select id=\"autoreplyoptions\" name=\"autoreplyoptions\">");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        116248,
                        166,
                        false});
            // Builds the same option list as the add form, except that each option compares its
            // value with the stored replytype so the saved choice is preselected.
            foreach (GARTATRO.Enums.ReplyType type in System.Enum.GetValues(typeof(GARTATRO.Enums.ReplyType))) {
                if ((type != GARTATRO.Enums.ReplyType.Undefined)) {
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                116414,
                                45,
                                true});
                    __w.Write("\r\n                            <option value=\"");
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                116459,
                                17,
                                false});
                    __w.Write(((int)(type)));
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                116476,
                                2,
                                true});
                    __w.Write("\" ");
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                116478,
                                53,
                                false});
                    // The (int) cast unboxes the column value, so the column must hold an Int32.
                    // For example, a stored replytype of 2 marks the option with value 2 as
                    // selected.
                    if ((((int)(templateTable.Rows[0]["replytype"])) == ((int)(type)))) {
                        this.__PageInspector_EndRenderTracing(new Object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new Object[] {
                                    __w,
                                    "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                    116531,
                                    19,
                                    true});
                        __w.Write("selected=\"selected\"");
                        this.__PageInspector_EndRenderTracing(new Object[] {
                                    __w});
                        this.__PageInspector_BeginRenderTracing(new Object[] {
                                    __w,
                                    "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                    116550,
                                    5,
                                    false});
                    }
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                116555,
                                1,
                                true});
                    __w.Write(">");
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                116556,
                                28,
                                false});
                    __w.Write(((string)(GARTATRO.Enums.ReplyTypeMethods.GetDescription(type))));
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                116584,
                                35,
                                true});
                    __w.Write("</option>\r\n                        ");
                    this.__PageInspector_EndRenderTracing(new Object[] {
                                __w});
                    this.__PageInspector_BeginRenderTracing(new Object[] {
                                __w,
                                "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                                116619,
                                7,
                                false});
                }
            }
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        116626,
                        196,
                        true});
            __w.Write("\r\n                    </select>\r\n                    <img id=\"autoreplyinfo\" a" +
                    "lign=\"absmiddle\" class=\"infoImageBalloon2\" style=\"cursor: help; margin-top: 2px;" +
                    " margin-left: 5px;display: none\" src=\"");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        116822,
                        25,
                        false});
            __w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        116847,
                        2334,
                        true});
            // The text area receives resultText, the version in which cid references are already
            // replaced by attachment links, not the raw stored text.
            __w.Write("images/information16.png\" width=\"16\" height=\"16\"/>\r\n                </td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">States:</td>\r\n                <td><table id=\"tstates\"></table></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Types:</td>\r\n                <td><table id=\"ttypes\"></table></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Priorities:</td>\r\n                <td><table id=\"tpriorities\"></table></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\">Text:</td>\r\n                <td><textarea id=\"templatetext\" name=\"templatetext\" rows=\"10\" cols=\"60\">");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        119181,
                        13,
                        false});
            // Encoding keeps the template's HTML as literal text inside the textarea, so the
            // browser shows the markup instead of parsing it.
            __w.Write(System.Web.HttpUtility.HtmlEncode(resultText));
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        119194,
                        1607,
                        true});
            // The chksm hidden input starts empty. The hidden replytype span exposes the stored
            // reply type as plain text next to the select.
            __w.Write("</textarea></td>\r\n            </tr>\r\n        </table>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\" value=\"\"/>\r\n        <span id=\"replytype\" style=\"display: none;\">");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        120801,
                        30,
                        false});
            // Writes the raw column value (for example 2) with no description lookup.
            __w.Write(templateTable.Rows[0]["replytype"]);
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        120831,
                        17,
                        true});
            __w.Write("</span>\r\n        ");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        120848,
                        1061,
                        false});
            // Builds a comma-separated list of linked ticket type ids from every row of the join.
            // Rows with a null tickettypeid turn into empty strings and are skipped. A template
            // with no types therefore yields an empty string, and one linked to types 3 and 5
            // yields 3,5.
            string ticketTypes = "";
            foreach (System.Data.DataRow dr in templateTable.Rows) {
                if ((dr["tickettypeid"].ToString() != "")) {
                    // A comma is added only before the second and later ids, so the list never
                    // starts or ends with a comma.
                    if ((ticketTypes != "")) {
                        ticketTypes = (ticketTypes + ",");
                    }
                    ticketTypes = (ticketTypes + dr["tickettypeid"]);
                }
            }
            // Same comma-join over the state link rows. An empty result means no states are
            // linked.
            string ticketStates = "";
            foreach (System.Data.DataRow stateRow in statesTable.Rows) {
                if ((stateRow["ticketstateid"].ToString() != "")) {
                    if ((ticketStates != "")) {
                        ticketStates = (ticketStates + ",");
                    }
                    ticketStates = (ticketStates + stateRow["ticketstateid"]);
                }
            }
            // Same comma-join over the priority link rows, using the priority column.
            string priorities = "";
            foreach (System.Data.DataRow priorityRow in prioritiesTable.Rows) {
                if ((priorityRow["priority"].ToString() != "")) {
                    if ((priorities != "")) {
                        priorities = (priorities + ",");
                    }
                    priorities = (priorities + priorityRow["priority"]);
                }
            }
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        121909,
                        72,
                        true});
            // The lists are written into hidden inputs in the order types, states, priorities.
            // That markup order differs from the add form, but each input keeps the same id and
            // name as there.
            __w.Write("\r\n        <input type=\"hidden\" id=\"showntypes\" name=\"showntypes\" value=\"");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        121981,
                        19,
                        false});
            __w.Write(((object)(ticketTypes)));
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122000,
                        77,
                        true});
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"shownstates\" name=\"shownstates\" value=\"" +
                    "");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122077,
                        20,
                        false});
            __w.Write(((object)(ticketStates)));
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122097,
                        85,
                        true});
            __w.Write("\"/>\r\n        <input type=\"hidden\" id=\"shownpriorities\" name=\"shownpriorities\" va" +
                    "lue=\"");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122182,
                        24,
                        false});
            __w.Write(((object)(priorities)));
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122206,
                        9,
                        true});
            __w.Write("\"/>\r\n    ");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122215,
                        7,
                        false});
        }
        #pragma warning restore 1591
        #endregion
        
        
        
        #region Generated Page Class
        /// <summary>
        /// Creates the subject-and-text form: a multipart post with the popup class but no width
        /// cap, rendered by __Renderfrmchangetemptt.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmchangetemptt() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The field receives the same instance that the method returns.
            this.frmchangetemptt = @__ctrl;
            @__ctrl.ID = "frmchangetemptt";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "frmConfigPopup");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderfrmchangetemptt));
            System.Object[] __pageInspectorData = ((System.Object[])(new System.Object[] {
                        @__ctrl,
                        null,
                        122310,
                        109,
                        false}));
            this.__PageInspector_SetTraceData(__pageInspectorData);
            return @__ctrl;
        }
        
        /// <summary>
        /// Renders a subject input and a text area pre-filled from the template selected by
        /// Request["id"]. The parameterContainer argument is not read.
        /// </summary>
        private void __Renderfrmchangetemptt(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122419,
                        11,
                        true});
            __w.Write(" \r\n        ");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122430,
                        155,
                        false});
            // Reads the template's row. Rows[0] further down throws if no template has this id.
            System.Data.DataTable templateTable = GARTATRO.DB.ExecuteDataset("SELECT name, subject, text FROM htblemailtemplates WHERE templateid=@p1", new System.Data.IDbDataParameter[] {
                        GARTATRO.DB.NewDBParameter("@p1", Request["id"])});
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122585,
                        255,
                        true});
            __w.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif" +
                    ";font-size:12px\">\r\n            <tr>\r\n                <td style=\"vertical-align: top" +
                    ";\">Subject:</td>\r\n                <td><input type=\"text\" id=\"subject\" name=\"sub" +
                    "ject\" value=\"");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122840,
                        37,
                        false});
            // The subject goes through ToString first, so a null column becomes an empty value
            // instead of failing. It is then HTML-encoded for the attribute.
            __w.Write(((object)(System.Web.HttpUtility.HtmlEncode(templateTable.Rows[0]["subject"].ToString()))));
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        122877,
                        217,
                        true});
            __w.Write("\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td style=\"vertica" +
                    "l-align: top;\">Text:</td>\r\n                <td><textarea rows=\"30\" cols=\"50\" s" +
                    "tyle=\"height: 100px; resize: none;\" id=\"text\" name=\"text\">");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        123094,
                        34,
                        false});
            // The text is written unchanged apart from encoding. Unlike the edit form, cid
            // references are not rewritten here.
            __w.Write(((object)(System.Web.HttpUtility.HtmlEncode(templateTable.Rows[0]["text"].ToString()))));
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        123128,
                        59,
                        true});
            // Closes the text area and table. This form writes no hidden inputs.
            __w.Write("</textarea></td>\r\n            </tr>\r\n        </table>\r\n    ");
            this.__PageInspector_EndRenderTracing(new Object[] {
                        __w});
            this.__PageInspector_BeginRenderTracing(new Object[] {
                        __w,
                        "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx",
                        123187,
                        7,
                        false});
        }
        #pragma warning restore 1591
        #endregion
        
        
        
        #region Generated Page Class
        /// <summary>
        /// Creates the add-rule form: a multipart post with an 800px minimum width and no popup
        /// class, whose markup comes from __RenderfrmAddRule.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddRule() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // Stored in frmAddRule before configuration, so the field and the return value are the
            // same object.
            this.frmAddRule = @__ctrl;
            @__ctrl.ID = "frmAddRule";
            @__ctrl.Method = "post";
            @__ctrl.Enctype = "multipart/form-data";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "min-width: 800px;");
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmAddRule));
            System.Object[] __pageInspectorData = ((System.Object[])(new System.Object[] {
                        @__ctrl,
                        null,
                        140773,
                        107,
                        false}));
            // Registers the form for page-inspector tracing with the same kind of array as the
            // other build methods, passed through unchanged.
            this.__PageInspector_SetTraceData(__pageInspectorData);
            return @__ctrl;
        }
        #pragma warning restore 1591
        #endregion
    }
}
