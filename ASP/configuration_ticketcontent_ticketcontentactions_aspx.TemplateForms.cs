/*
 * Renders the inner HTML of two post forms, one to edit a ticket text template and one to add a
 * new one, and builds the form controls that host them. The edit body loads the template named by
 * Request["id"] and every template category. It rewrites inline image markers in the stored text
 * into URLs under the template files folder, then lists stored files whose names start with that
 * id. Each builder creates an HtmlForm, stores it in a page field, sets a multipart post and hands
 * the rendering of its contents to a matching render method. Output is written in chunks, each
 * bracketed by a BeginRenderTracing and EndRenderTracing call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;

using GARTATRO;
using GARTATRO.Enums;

namespace ASP
{
    public partial class configuration_ticketcontent_ticketcontentactions_aspx : global::configuration_TicketContent_TicketContentActions, System.Web.IHttpHandler
    {
        /// <summary>
        /// Writes the edit form's body for the template whose id is in Request["id"]: a name input,
        /// a textarea holding the text with rewritten image URLs, and a category select with the
        /// stored category preselected. It also writes a multi-file input, a hidden list of already
        /// stored files and two hidden inputs.
        /// </summary>
        private void __Renderfrmchangetemplatetext(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // The method opens with an End call and finishes with an unmatched Begin call, so
            // tracing spans run across its start and its end rather than nesting inside it.
            __PageInspector_EndRenderTracing(new object[]{__w});
            // Each Begin call passes the writer, the page path, two numbers and a flag. The flag
            // is true before fixed markup is written and false before computed output or code.
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 56767, 11, true});
            __w.Write(" \r\n        ");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 56778, 242, false});
            // The id goes in as the @p1 parameter rather than being joined into the SQL text.
            // Later lines read tbl.Rows[0] several times, so the id must match a template row; if
            // several match, only the first is used.
            DataTable tbl = GARTATRO.DB.ExecuteDataset("SELECT name, text, categoryid FROM htbltemplates WHERE templateid=@p1",
                    GARTATRO.DB.NewDBParameter("@p1", Request["id"]));

            // All category rows are read. The select below writes one option per row, in the order
            // the query returns them.
            DataTable cattbl = GARTATRO.DB.ExecuteDataset("SELECT * FROM htbltemplatecategories");

            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 57020, 250, true});
            __w.Write("\r\n        <table cellpadding=\"2\" style=\"font-family:Arial, Helvetica, sans-serif;font-size:12px\">\r\n            <tbody>\r\n                <tr>\r\n                    <td>Name:</td>\r\n                    <td><input type=\"text\" id=\"name\" name=\"name\" value=\"");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 57270, 25, false});
            // HtmlEncode turns quotes and angle brackets in the name into entities, so they cannot
            // end the value attribute early.
            __w.Write(HttpUtility.HtmlEncode(tbl.Rows[0]["name"]));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 57295, 88, true});
            __w.Write("\" style=\"width: 300px;\" class=\"required\"/></td>\r\n                </tr>\r\n                ");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 57383, 815, false});
            // The stored text may contain image tags whose src is a marker of the form
            // src="cid:[draggedimg]@name". The loop below copies the text piece by piece into
            // replacedText and swaps each marker for a URL to the stored file.
            string text = tbl.Rows[0]["text"].ToString();
            string replacedText = "";
            // i is where the unscanned part of the text begins. j holds a marker's position, first
            // relative to i and then made absolute.
            int i = 0;
            int j;
            // The search runs on the substring from i, so IndexOf returns a position relative to
            // i. The marker is 22 characters long, and its first 5 characters are src=".
            while((j = text.Substring(i, text.Length - i).IndexOf("src=\"cid:[draggedimg]@")) > -1)
            {
                // Adding i converts the relative hit into a position in the whole text.
                j = j + i;
                // The search for the closing quote starts at j+15, which is still inside the
                // marker. The marker holds no quote after its fifth character, so the first quote
                // found is the one that ends the file name. Every marker must be followed by such
                // a quote for the substring lengths below to stay non-negative.
                int imgendpos = text.Substring(j + 15).IndexOf('"') + j + 15;
                // For text <img src="cid:[draggedimg]@a.png"> with id 7: j=5, and
                // text.Substring(0,10) is <img src=". The name runs from j+22=27 up to the quote
                // at 32, giving a.png. The piece becomes <img src=" + prefix +
                // helpdesk/templatefiles/_7_a.png".
                replacedText += text.Substring(i, j + 5 - i) + GARTATRO.General.PathPrefix() + "helpdesk/templatefiles/_" + Request["id"] + "_" + text.Substring((j + 22), imgendpos - (j + 22)) + "\"";
                // Scanning resumes just past the closing quote. Each marker is therefore rewritten
                // exactly once, and the loop ends when no marker remains after i.
                i = imgendpos + 1;
            }
            // Whatever follows the last marker is appended unchanged. If no marker was found, this
            // is the whole text.
            replacedText += text.Substring(i, text.Length - i);

            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 58198, 197, true});
            __w.Write("\r\n                <tr>\r\n                    <td valign=\"top\">Text:</td>\r\n                    <td><textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" class=\"\" id=\"templatetext\" name=\"templatetext\">");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 58395, 11, false});
            // Encoding makes the rewritten HTML appear as literal markup inside the textarea. It
            // also stops a </textarea> inside the text from closing the element.
            __w.Write(HttpUtility.HtmlEncode(replacedText));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 58406, 170, true});
            __w.Write("</textarea></td>\r\n                </tr>\r\n                <tr><td></td><td id=\"pasteBtn\" style=\"text-align: center\"></td></tr>\r\n                <tr><td></td><td><img src=\"");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 58576, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 58601, 364, true});
            __w.Write("images/information16.png\" width=\"16\" height=\"16\"/>&nbsp;Images can be pasted into the text.</td></tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"templatecategory\">");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 58965, 23, false});
            __w.Write(GARTATRO.Tr.Do("Category"));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 58988, 150, true});
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <select id=\"templatecategory\" name=\"templatecategory\">\r\n                            ");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59138, 72, false});
            // One option is written per category row, with the category id as its value and the
            // encoded category name as its label.
            foreach(DataRow row in cattbl.Rows) {
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59210, 53, true});
                __w.Write("\r\n                                    <option value=\"");
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59263, 23, false});
                __w.Write(row["categoryid"]);
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59286, 2, true});
                __w.Write("\" ");
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59288, 77, false});
                // The ids are compared as strings, so the match does not depend on the numeric
                // type of either column. If the template's category matches no row, no option is
                // marked and the browser shows the first one.
                if (row["categoryid"].ToString() == tbl.Rows[0]["categoryid"].ToString()) {
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59365, 19, true});
                    __w.Write("selected=\"selected\"");
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59384, 6, false});
                }
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59390, 1, true});
                __w.Write(">");
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59391, 17, false});
                __w.Write(HttpUtility.HtmlEncode(row["name"]));
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59408, 44, true});
                __w.Write("</option> \r\n                                ");
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59452, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59459, 173, true});
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"templatefiles\">");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59632, 20, false});
            __w.Write(GARTATRO.Tr.Do("Files"));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59652, 164, true});
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"position: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59816, 96, false});
            __w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once"));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 59912, 102, true});
            __w.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-left:0px;margin-bottom: 5px;\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 60014, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 60039, 75, true});
            __w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 60114, 30, false});
            __w.Write(GARTATRO.Tr.Do("Add attachment"));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 60144, 317, true});
            __w.Write("</a>\r\n                            <input type=\"file\" id=\"templatefiles\" name=\"templatefiles\" multiple=\"multiple\"/>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        ");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 60461, 351, false});
            // The list of stored files is written only when the template files folder exists.
            // Otherwise no currentfiles list appears in the output at all.
            if(Directory.Exists(FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles))) {
                DirectoryInfo dir = new DirectoryInfo(FolderMethods.GetPath(LSFolder.HelpdeskTemplateFiles));
                // Stored files are found with the pattern "<id>_*". int.Parse requires
                // Request["id"] to be a whole number and throws on anything else, so the pattern
                // always starts with that number.
                FileInfo[] finfo = dir.GetFiles(int.Parse(Request["id"]) + "_*");
                // stringlength is the length of the "<id>_" prefix. For id 12, it is 3, and the
                // file 12_report.pdf is shown as report.pdf.
                int stringlength = Request["id"].Length + 1;
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 60812, 77, true});
                // The list is written with display: none, so its items are part of the page
                // without being shown by this markup.
                __w.Write("\r\n            <ul id=\"currentfiles\" style=\"display: none;\">\r\n                ");
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 60889, 42, false});
                foreach(FileInfo fi in finfo) {
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 60931, 79, true});
                    // data-name carries the full stored file name, prefix included. The title,
                    // icon and bold label below all use the name with the prefix removed.
                    __w.Write("\r\n                    <li><div class=\"MultiFile-label ExistingFile\" data-name=\"");
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61010, 14, false});
                    __w.Write(HttpUtility.HtmlEncode(fi.Name));
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61024, 123, true});
                    __w.Write("\">\r\n                        <a href=\"#\">x</a>\r\n                        <span class=\"MultiFile-title\" title=\"File selected: ");
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61147, 67, false});
                    __w.Write(HttpUtility.HtmlEncode(fi.Name.Substring(stringlength, fi.Name.Length - stringlength)));
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61214, 59, true});
                    __w.Write("\">&nbsp;<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61273, 25, false});
                    __w.Write(GARTATRO.General.PathPrefix());
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61298, 7, true});
                    __w.Write("images/");
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61305, 84, false});
                    // GetIcon is given the trimmed name, and its result is appended to images/ to
                    // form the icon's src.
                    __w.Write(GARTATRO.General.GetIcon(fi.Name.Substring(stringlength, fi.Name.Length - stringlength)));
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61389, 13, true});
                    __w.Write("\" alt=\"\"/><b>");
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61402, 66, false});
                    __w.Write(HttpUtility.HtmlEncode(fi.Name.Substring(stringlength, fi.Name.Length - stringlength)));
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61468, 64, true});
                    __w.Write("</b></span>\r\n                    </div></li>  \r\n                ");
                    __PageInspector_EndRenderTracing(new object[]{__w});
                    __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61532, 7, false});
                }
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61539, 29, true});
                __w.Write("\r\n            </ul>\r\n        ");
                __PageInspector_EndRenderTracing(new object[]{__w});
                __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61568, 7, false});
            }
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61575, 177, true});
            // Two hidden inputs post with the form: inlineattachments starts at 0 and
            // filestodelete starts empty.
            __w.Write("\r\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\r\n        <input type=\"hidden\" id=\"filestodelete\" name=\"filestodelete\" value=\"\"/>\r\n    ");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 61752, 7, false});
        }

        // Code generated in partial class
        // (ControlBuilder for control addtemplatefrm, and all children)
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdtemplatefrm() {
            // The form is built in code, and its children are written by a render method instead
            // of being added as child controls.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // The new form is stored in the addtemplatefrm field before it is configured, so page
            // code that uses that field sees this same instance.
            this.addtemplatefrm = @__ctrl;

            @__ctrl.ID = "addtemplatefrm";
            @__ctrl.Method = "post";
            // multipart/form-data is the encoding a browser needs to upload the files chosen in
            // the templatefiles input with the post.
            @__ctrl.Enctype = "multipart/form-data";
            // The frmConfigPopup class is the only attribute set here besides ID, method and
            // enctype.
            @__ctrl.Attributes["class"] = "frmConfigPopup";

            // With a render delegate set, the form's inner content comes from
            // __Renderaddtemplatefrm, which writes the markup straight to the writer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddtemplatefrm));

            // Trace data for the new form is recorded before the form is returned to its caller.
            this.__PageInspector_SetTraceData(new object[]{@__ctrl, null, 63897, 108, false});
            return @__ctrl;
        }

        /// <summary>
        /// Writes the add form's body: empty name and text fields, a multi-file input, and hidden
        /// inlineattachments and chksm inputs. Unlike the edit body, it runs no query, has no
        /// category select and lists no stored files.
        /// </summary>
        private void __Renderaddtemplatefrm(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __PageInspector_EndRenderTracing(new object[]{__w});
            // Like the edit body, this method begins with an End call and ends with an unmatched
            // Begin call.
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 64005, 692, true});
            __w.Write("\r\n        <table cellpadding=\"2\">\r\n            <tbody>\r\n                <tr>\r\n                    <td>Name:</td>\r\n                    <td><input type=\"text\" id=\"name\" name=\"name\" style=\"width: 300px;\" class=\"required\"/></td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\">Text:</td>\r\n                    <td><textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" id=\"templatetext\" name=\"templatetext\"></textarea></td>\r\n                </tr>\r\n                <tr><td></td><td><img src=\"");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 64697, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 64722, 395, true});
            __w.Write("images/information16.png\" width=\"16\" height=\"16\"/>&nbsp;Images can be pasted into the text.</td></tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"templatefiles\">");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 65117, 20, false});
            __w.Write(GARTATRO.Tr.Do("Files"));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 65137, 164, true});
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"position: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 65301, 96, false});
            __w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once"));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 65397, 85, true});
            // The period and quote that close the title attribute are written separately from the
            // rest of the anchor's attributes. Together, the two writes continue the same tag.
            __w.Write(@".""");
            __w.Write(" class=\"btn infoIcon\" style=\"min-width: 105px;margin-bottom: 5px\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 65482, 25, false});
            __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 65507, 75, true});
            __w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 65582, 30, false});
            __w.Write(GARTATRO.Tr.Do("Add attachment"));
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 65612, 447, true});
            // chksm is written without a value and inlineattachments starts at 0; both post with
            // the form.
            __w.Write("</a>\r\n                            <input type=\"file\" id=\"templatefiles\" name=\"templatefiles\" multiple=\"multiple\"/>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\r\n        <input type=\"hidden\" id=\"chksm\" name=\"chksm\"/>\r\n    ");
            __PageInspector_EndRenderTracing(new object[]{__w});
            __PageInspector_BeginRenderTracing(new object[]{__w, "/configuration/TicketContent/TicketContentActions.aspx", 66059, 7, false});
        }

        // Code generated in partial class
        // (ControlBuilder for control addvaluefrm, and all children)
        [System.Diagnostics.DebuggerNonUserCode()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControladdvaluefrm() {
            // The value form is built the same way as the template form, but its field and render
            // method differ.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            // The form is assigned to the addvaluefrm field before it is configured.
            this.addvaluefrm = @__ctrl;

            @__ctrl.ID = "addvaluefrm";
            @__ctrl.Method = "post";
            // The multipart encoding matches the other forms, so the same post handling can
            // receive file fields.
            @__ctrl.Enctype = "multipart/form-data";
            @__ctrl.Attributes["class"] = "frmConfigPopup";

            // The form's contents are written by __Renderaddvaluefrm through the render delegate.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderaddvaluefrm));

            // Trace data is recorded for this form before it is returned.
            this.__PageInspector_SetTraceData(new object[]{@__ctrl, null, 70707, 105, false});
            return @__ctrl;
        }
    }
}
