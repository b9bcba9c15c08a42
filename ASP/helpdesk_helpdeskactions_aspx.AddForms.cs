/*
 * Builds HtmlForm server controls that hold popup input forms. These are a follow-up field for a
 * number of days, a template entry form with a category list and file upload, a contact entry form
 * with name, e-mail, picture, address and phone fields, and one more form whose contents come from
 * __RenderfrmChangeteams. Each builder creates a form, stores it in the page field of the same
 * name, sets its ID and the class frmConfigPopup (and, on two forms, post and multipart encoding),
 * then hooks a render method through SetRenderMethodDelegate. When ASP.NET renders the form's
 * children it calls that method, which writes fixed HTML and Tr.Do results straight to the writer,
 * each write bracketed by __PageInspector End and Begin calls. Only the template form reads data:
 * its category options come from a query run at render time.
 */
namespace ASP {
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    
    
    public partial class helpdesk_helpdeskactions_aspx : global::helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        
        // Builds the control tree for control 'frmAddCustomFollowup'
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmAddCustomFollowup() {
            // Builds the follow-up popup form; the one instance made here is the one the page
            // field, the trace data and the return value all refer to.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The page field is assigned before any property is set, so it already points at this
            // form while the lines below configure it.
            this.frmAddCustomFollowup = @__ctrl;
            // The rendered id attribute of the form is derived from this ID. No Method is set, so
            // the form keeps HtmlForm's default of post, and no Enctype is set, so the browser
            // uses its default url-encoded format.
            @__ctrl.ID = "frmAddCustomFollowup";
            // Values in the Attributes collection are written as they are onto the form tag, so
            // the rendered form carries class frmConfigPopup, as all four forms built here do.
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            // With no child controls added, RenderChildren calls __RenderfrmAddCustomFollowup with
            // the writer and this form, so the markup written by that method ends up between the
            // form's opening and closing tags.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmAddCustomFollowup));
            // Passes the form and the values below to __PageInspector_SetTraceData; none of the
            // form settings above read them.
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        321149,
                        70,
                        false});
            // Returns the same instance that was stored in frmAddCustomFollowup.
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the inner markup of the follow-up form: one table row with the "Follow up within"
        /// label, the text input custfol, the "days" label and a hidden followupdate input.
        /// parameterContainer is never read, so the output depends only on what Tr.Do returns.
        /// </summary>
        private void __RenderfrmAddCustomFollowup(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // The method opens with an End call and closes with a Begin call. Every Begin in
            // between is closed by the End right after the next write, and the last Begin has no
            // End within this method.
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // Begin calls placed before literal HTML pass true as their last value; those placed
            // before Tr.Do results or other code pass false. The same pattern holds in every
            // render method here.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        321219,
                        72,
                        true});
            // The literal markup is split at each label so that the label text can be written from
            // a separate Tr.Do call.
            @__w.Write("\r\n<table>\r\n    <tr>\r\n        <td>\r\n            <label>\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        321291,
                        32,
                        false});
            // Writes the Tr.Do result for "Follow up within" with TranslationEncoding.Html, with
            // no further encoding at this point.
            @__w.Write(GARTATRO.Tr.Do("Follow up within", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        321323,
                        221,
                        true});
            // custfol is posted under its name. Its class list "digits stylish required" and its
            // 50px width are emitted exactly as written, so anything that selects on those classes
            // depends on this spelling.
            @__w.Write("</label>\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" class=\"digits stylish required\" id=\"custfol\" name=\"custfol\" style=\"width: 50px;\" />\r\n        </td>\r\n        <td>\r\n            <label>\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        321544,
                        20,
                        false});
            // The "days" label follows the input, so the row reads as label, number box, then
            // unit.
            @__w.Write(GARTATRO.Tr.Do("days", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        321564,
                        130,
                        true});
            // followupdate has an id but no name, so an ordinary form submit leaves it out, and
            // its value can be reached only through the element. The row and table close here.
            @__w.Write("</label>\r\n        </td>\r\n        <td>\r\n            <input type=\"hidden\" id=\"followupdate\" />\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This is the last Begin of the method and nothing is written after it; no End follows
            // it within this method.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        321694,
                        7,
                        false});
        }
        
        // Builds the control tree for control 'addtemplatefrm'
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdtemplatefrm() {
            // Builds the template popup form in the same order as the follow-up builder: it
            // creates the form, stores it in the page field, sets its properties, then hooks the
            // render method.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addtemplatefrm = @__ctrl;
            @__ctrl.ID = "addtemplatefrm";
            // post matches HtmlForm's default, but it is set explicitly here, so a normal submit
            // sends the fields in the request body.
            @__ctrl.Method = "post";
            // multipart/form-data is what lets a normal submit carry the contents of the
            // templatefiles file input. With the default url-encoded type, a browser sends only
            // the file names.
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            // Hooks __Renderaddtemplatefrm, which also runs the category query, so every render of
            // this form fetches the categories again.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddtemplatefrm));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        327345,
                        109,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the template form body: a name input, a large text area, a hint listing
        /// placeholder tokens, a category select filled from htbltemplatecategories, and a
        /// multi-file input with an "Add attachment" link. Because the data is fetched inside this
        /// render, any change to the categories appears the next time the form renders.
        /// </summary>
        private void __Renderaddtemplatefrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Holds the category rows; only the option loop below reads it.
            System.Data.DataTable categories;
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        327454,
                        2,
                        true});
            @__w.Write("\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        327456,
                        87,
                        false});
            // Runs once per render, after the leading newline and before any table markup. If the
            // call throws, the exception leaves the render with the form only partly written. All
            // columns come back, but the loop below reads only categoryid and name. There is no
            // ORDER BY, so the options follow the row order of the returned table.
            categories = GARTATRO.DB.ExecuteDataset("SELECT * FROM htbltemplatecategories");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        327543,
                        130,
                        true});
            // Opens the first table with an inline Arial 12px style, the same one the client form
            // uses, then the cell for the Name label.
            @__w.Write("\r\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        327673,
                        20,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Name", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        327693,
                        203,
                        true});
            // The name input is posted as name, carries the required class and has a fixed 300px
            // width. The next row starts the top-aligned cell for the Text label.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"name\" name=\"name\" style=\"width: 300px;\" class=\"required\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        327896,
                        20,
                        false});
            // Label text for the template body, written from Tr.Do like the other labels.
            @__w.Write(GARTATRO.Tr.Do("Text", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        327916,
                        219,
                        true});
            // The textarea's id is templatetext but its posted name is text. Code reading the
            // submitted fields must use text, while code finding the element must use
            // templatetext. resize: none keeps the 10-row by 170-column size fixed.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" id=\"templatetext\" name=\"text\" class=\"text required\"></textarea>\r\n        </td>\r\n    </tr>\r\n    <tr><td></td><td><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        328135,
                        25,
                        false});
            // PathPrefix is written in front of the relative image path, so the image resolves
            // from the value it returns and not from the page's own folder. Every image in these
            // forms is built the same way.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        328160,
                        56,
                        true});
            // The lightbulb image and the opening of the blue span that holds the hint text.
            @__w.Write("images/lightbulb.png\"/><span style=\"color: blue\"> &nbsp;");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        328216,
                        104,
                        false});
            // The hint sentence comes from Tr.Do; the literal tokens follow it in the next write.
            @__w.Write(GARTATRO.Tr.Do("Hint: You can add following variables to automaticly insert user and/or agent information", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        328320,
                        219,
                        true});
            // %USERNAME%, %USERCOMPANY%, %USEREMAIL%, %AGENTNAME% and %AGENTEMAIL% are plain text
            // in the hint and nothing here replaces them. These five spellings are what the hint
            // tells users to type into the template text. The Category label, tied to the select
            // by for="category", follows.
            @__w.Write(" : <br/><br/>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;%USERNAME% , %USERCOMPANY% , %USEREMAIL% , %AGENTNAME% , %AGENTEMAIL%</span></td></tr>\r\n    <tr>\r\n        <td>\r\n            <label for=\"category\">\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        328539,
                        24,
                        false});
            // Category label text from Tr.Do.
            @__w.Write(GARTATRO.Tr.Do("Category", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        328563,
                        108,
                        true});
            // The select posts the value of the chosen option, which is the categoryid written in
            // the loop, under the name category.
            @__w.Write(":</label>\r\n        </td>\r\n        <td>\r\n            <select id=\"category\" name=\"category\">\r\n                ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        328671,
                        75,
                        false});
            // Writes one option per row, and the browser selects the first option by default. If
            // the table is empty the select has no options, and a submit then carries no category
            // value at all.
            foreach (System.Data.DataRow categoryRow in categories.Rows) {
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions.aspx",
                            328746,
                            33,
                            true});
                // Opens the option tag and its value attribute for the current row.
                @__w.Write("\r\n                <option value=\"");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions.aspx",
                            328779,
                            23,
                            false});
                // The raw categoryid goes through HtmlTextWriter.Write(object), so its string form
                // appears as is; for example an id of 7 renders value="7".
                @__w.Write(categoryRow["categoryid"]);
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions.aspx",
                            328802,
                            24,
                            true});
                @__w.Write("\">\r\n                    ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions.aspx",
                            328826,
                            16,
                            false});
                // The display name goes through Convert.ToString and then HtmlEncode. A name such
                // as R&D therefore renders as R&amp;D, and a DBNull name becomes an empty label
                // because Convert.ToString returns an empty string for DBNull.
                @__w.Write(HttpUtility.HtmlEncode(System.Convert.ToString(categoryRow["name"])));
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions.aspx",
                            328842,
                            27,
                            true});
                // Closes the option before the next row or the end of the loop.
                @__w.Write("</option>\r\n                ");
                this.__PageInspector_EndRenderTracing(new object[] {
                            @__w});
                // The Begin at the end of each pass is closed by the End at the top of the next
                // pass, or by the End after the loop for the last row. With zero rows, the Begin
                // before the loop is the one that End closes.
                this.__PageInspector_BeginRenderTracing(new object[] {
                            @__w,
                            "/helpdesk/HelpdeskActions.aspx",
                            328869,
                            7,
                            false});
            }
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        328876,
                        214,
                        true});
            // Closes the select and the first table, then opens a second table for attachments.
            // Its Files label points with for at the file input templatefiles.
            @__w.Write("\r\n            </select>\r\n        </td>\r\n    </tr>\r\n</table>\r\n<table>\r\n    <tbody>\r\n        <tr>\r\n            <td valign=\"top\">\r\n                <label for=\"templatefiles\" style=\"width: 55px;\">\r\n                    ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329090,
                        20,
                        false});
            // Files label text from Tr.Do.
            @__w.Write(GARTATRO.Tr.Do("Files", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329110,
                        99,
                        true});
            // Starts the link with id ButtonBrowseOverlap; the text written next goes inside its
            // title attribute.
            @__w.Write(":</label>\r\n            </td>\r\n            <td>\r\n                <a id=\"ButtonBrowseOverlap\" title=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329209,
                        96,
                        false});
            // The Tr.Do result is placed inside a double-quoted title attribute, and a literal
            // period follows it within that attribute.
            @__w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329305,
                        102,
                        true});
            // Finishes the title and gives the link the "btn infoIcon" classes and its margins,
            // then opens the paperclip img src.
            @__w.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-left:0px;margin-bottom: 5px;\"><img alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329407,
                        25,
                        false});
            // Path prefix for the paperclip icon, written the same way as the other images.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329432,
                        75,
                        true});
            @__w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329507,
                        30,
                        false});
            // Visible link text "Add attachment", taken from Tr.Do.
            @__w.Write(GARTATRO.Tr.Do("Add attachment", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329537,
                        292,
                        true});
            // templatefiles accepts several files at once through multiple. The hidden
            // inlineattachments field starts at 0 and is posted under its name with the form.
            @__w.Write("</a>\r\n                <input type=\"file\" id=\"templatefiles\" name=\"templatefiles\" multiple=\"multiple\" />\r\n            </td>\r\n        </tr>\r\n    </tbody>\r\n</table>\r\n<input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\" />\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This is the final Begin of the template render, and no End follows it within this
            // method.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        329829,
                        7,
                        false});
        }
        
        // Builds the control tree for control 'addclientfrm'
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdclientfrm() {
            // Builds the client popup form with the same steps as the template builder: create,
            // store in the page field, set ID, method, encoding and class, then hook its render
            // method.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.addclientfrm = @__ctrl;
            @__ctrl.ID = "addclientfrm";
            @__ctrl.Method = "post";
            // Uses the same post method and multipart encoding as the template form, so a submit
            // sends each field as its own multipart part.
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            // Hooks __Renderaddclientfrm, which reads no data, so this form's output varies only
            // with Tr.Do and PathPrefix.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddclientfrm));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        330373,
                        107,
                        false});
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the client form body as a single table of labelled fields: name, e-mail, a
        /// 100x100 picture preview with a New picture link, description, address, telephone,
        /// mobile, fax, company and department. Each label comes from Tr.Do and is followed by a
        /// literal colon.
        /// </summary>
        private void __Renderaddclientfrm(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        330480,
                        130,
                        true});
            @__w.Write("\r\n<table cellpadding=\"2\" style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px\">\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        330610,
                        20,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Name", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        330630,
                        183,
                        true});
            // name carries the required and nospecialsigns classes. Every one of the nine input
            // and textarea fields in this form carries nospecialsigns.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"name\" name=\"name\" class=\"required nospecialsigns\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        330813,
                        22,
                        false});
            @__w.Write(GARTATRO.Tr.Do("E-mail", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        330835,
                        213,
                        true});
            // email combines the required, email and nospecialsigns classes, and it is the only
            // field in this form with a fixed width (240px).
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"email\" name=\"email\" class=\"required email nospecialsigns\" style=\"width: 240px;\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331048,
                        23,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Picture", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331071,
                        101,
                        true});
            // Opens the 100x100 picbox image whose src is assembled from the next two writes.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <img width=\"100\" height=\"100\" class=\"picbox\" alt=\"\" src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331172,
                        25,
                        false});
            // The preview src is PathPrefix followed by Thumbnail.aspx?size=100, which matches the
            // image's 100x100 size. The img has id picture.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331197,
                        317,
                        true});
            // Ends the picture img, then starts the btnpic link. Its href="#" only moves to the
            // page fragment, so a click does not leave the page by itself.
            @__w.Write("Thumbnail.aspx?size=100\" id=\"picture\" />\r\n            <br />\r\n            <a href=\"#\" class=\"btn\" id=\"btnpic\"><img src=\"");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331514,
                        25,
                        false});
            // The icon path inside btnpic is also built from PathPrefix.
            @__w.Write(GARTATRO.General.PathPrefix());
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331539,
                        79,
                        true});
            @__w.Write("images/108.png\" border=\"0\" style=\"margin-left: -3px;\" align=\"absbottom\"/>&nbsp;");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331618,
                        27,
                        false});
            // Link text for btnpic, written from Tr.Do.
            @__w.Write(GARTATRO.Tr.Do("New picture", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331645,
                        81,
                        true});
            // Closes the picture row and opens the top-aligned Description label cell.
            @__w.Write("</a>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331726,
                        27,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Description", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331753,
                        220,
                        true});
            // description and address are textareas of 3 rows by 40 columns; department below uses
            // 2 rows.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <textarea id=\"description\" name=\"description\" rows=\"3\" cols=\"40\" class=\"nospecialsigns\"></textarea>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331973,
                        23,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Address", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        331996,
                        199,
                        true});
            // address is posted under its name; the Telephone row follows.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <textarea id=\"address\" name=\"address\" rows=\"3\" cols=\"40\" class=\"nospecialsigns\"></textarea>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        332195,
                        25,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Telephone", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        332220,
                        183,
                        true});
            // telephone, mobile, fax and company are plain text inputs that differ only in id,
            // name and label.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"telephone\" name=\"telephone\" class=\"nospecialsigns\"/>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        332403,
                        22,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Mobile", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        332425,
                        177,
                        true});
            // The mobile input row, then the Fax label cell.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"mobile\" name=\"mobile\" class=\"nospecialsigns\"/>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        332602,
                        19,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Fax", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        332621,
                        172,
                        true});
            // The fax input row, then the Company label cell.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"fax\" name=\"fax\" class=\"nospecialsigns\" />\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td>\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        332793,
                        23,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Company", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        332816,
                        192,
                        true});
            // The company input row, then the top-aligned Department label cell.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <input type=\"text\" id=\"company\" name=\"company\" class=\"nospecialsigns\"/>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td valign=\"top\">\r\n            ");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        333008,
                        26,
                        false});
            @__w.Write(GARTATRO.Tr.Do("Department", GARTATRO.Tr.TranslationEncoding.Html));
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        333034,
                        179,
                        true});
            // The department textarea ends the table, and nothing else is written into this form.
            @__w.Write(":\r\n        </td>\r\n        <td>\r\n            <textarea id=\"department\" name=\"department\" rows=\"2\" cols=\"40\" class=\"nospecialsigns\"></textarea>\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            this.__PageInspector_EndRenderTracing(new object[] {
                        @__w});
            // This is the last Begin of the client render, and no End follows it within this
            // method.
            this.__PageInspector_BeginRenderTracing(new object[] {
                        @__w,
                        "/helpdesk/HelpdeskActions.aspx",
                        333213,
                        7,
                        false});
        }
        
        // Builds the control tree for control 'frmChangeteams'
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlfrmChangeteams() {
            // Builds the final popup form with the same steps as the follow-up builder. No Method
            // or Enctype is set, so it posts with HtmlForm's default method and url-encoded data,
            // and its contents come from __RenderfrmChangeteams.
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            // The page field frmChangeteams is assigned before the ID and class are set, as in the
            // other builders.
            this.frmChangeteams = @__ctrl;
            @__ctrl.ID = "frmChangeteams";
            @__ctrl.Attributes["class"] = "frmConfigPopup";
            // RenderChildren calls __RenderfrmChangeteams with the writer and this form to produce
            // the markup between the form tags.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__RenderfrmChangeteams));
            this.__PageInspector_SetTraceData(new object[] {
                        @__ctrl,
                        null,
                        340503,
                        64,
                        false});
            // Returns the instance that is now held in frmChangeteams.
            return @__ctrl;
        }
    }
}
