/*
 * Renders the edit form for one helpdesk template and builds the page's control tree. The render
 * method reads the request's id, loads that template's row and all template categories, and writes
 * HTML in order: a name input, a text area, a category drop-down with the template's category
 * pre-selected, an attachment picker, and, when the template-files folder exists, a hidden list of
 * files already stored for that id. Before the text area is filled, each drag-and-dropped image
 * reference is rewritten into a URL under helpdesk/templatefiles. Each output chunk is bracketed
 * by page-inspector begin and end calls. __BuildControlTree sets page options, attaches
 * thirty-three forms in a fixed order and installs the page's render delegate.
 */
namespace ASP {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Web;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public partial class helpdesk_helpdeskactions_aspx : helpdesk_HelpdeskActions, System.Web.IHttpHandler {
        /// <summary>
        /// The signature matches the System.Web.UI.RenderMethod delegate, so this can be installed
        /// with SetRenderMethodDelegate, as __BuildControlTree does for __Render__control1. All
        /// data comes from Request["id"], which selects the template row, forms the image URL
        /// prefix and names the stored files. The first template row must exist, because Rows[0] is
        /// read several times. parameterContainer is not read.
        /// </summary>
        private void __Renderfrmchangetemplatetext(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            // Every piece of output sits between an end call for the previous piece and a begin
            // call for its own. Each begin call passes the writer, the markup path, a start
            // offset, a length and a flag. The flag is true before literal markup writes and false
            // before code blocks.
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            // The offsets are contiguous. This chunk starts at 363927 and is 11 long, so the next
            // begins at 363938. That chunk is 242 long, so the one after starts at 364180, and so
            // on.
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        363927, 
                        11, 
                        true});
            
            #line 363927 "/helpdesk/HelpdeskActions.aspx"
         __w.Write(" \r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        363938, 
                        242, 
                        false});
            
            #line 363938 "/helpdesk/HelpdeskActions.aspx"
 
          // The id goes in as the @p1 parameter rather than being spliced into the SQL text. Only
          // the name, text and categoryid columns are read later, always from Rows[0]. If no
          // template has this id the table is empty, and the first Rows[0] access throws
          // IndexOutOfRangeException.
          DataTable dttemplatetext = GARTATRO.DB.ExecuteDataset("SELECT name, text, categoryid FROM htbltemplates WHERE templateid=@p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
          // No ORDER BY is given, so the drop-down options follow whatever order the database
          // returns. Only the categoryid and name columns are used below.
          DataTable dttemplatecategories = GARTATRO.DB.ExecuteDataset("SELECT * FROM htbltemplatecategories");

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        364180, 
                        250, 
                        true});
            // The value attribute is left open here. The next code write fills it with the encoded
            // name, and the literal after that closes the quote.
            __w.Write(@"
        <table cellpadding=""2"" style=""font-family:Arial, Helvetica, sans-serif;font-size:12px"">
            <tbody>
                <tr>
                    <td>Name:</td>
                    <td><input type=""text"" id=""name"" name=""name"" value=""");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        364430, 
                        25, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                      // HtmlEncode also encodes double quotes. A name such
                                                                                                                                                                                                      // as My "best" reply therefore becomes My
                                                                                                                                                                                                      // &quot;best&quot; reply and cannot end the value
                                                                                                                                                                                                      // attribute early.
                                                                                                                                                                                                      __w.Write(HttpUtility.HtmlEncode(dttemplatetext.Rows[0]["name"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        364455, 
                        88, 
                        true});
            // This closes the value attribute and the name row. Only the name input carries class
            // required in this form.
            __w.Write("\" style=\"width: 300px;\" class=\"required\"/></td>\r\n                </tr>\r\n                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        364543, 
                        815, 
                        false});
            
            #line 364543 "/helpdesk/HelpdeskActions.aspx"
 
                    // A DBNull text column converts to an empty string. In that case the loop
                    // below finds nothing and result stays empty.
                    string templatetext = dttemplatetext.Rows[0]["text"].ToString();
                    // Translate the template text image URLs
                    string result = "";  // a string to hold the result
                    // curpos only moves forward, to just past each rewritten image reference.
                    // Every search starts there, so each reference is rewritten exactly once.
                    int curpos = 0;      // current position within the template text

                    // Continuous loop finding every start of a drag-and-dropped img tag, with offset measured from current position
                    int opentag;        // offset for opentag
                    // The search runs on the remaining text, so IndexOf returns an offset relative
                    // to curpos. When curpos reaches the end, the substring is empty, IndexOf
                    // returns -1 and the loop stops.
                    while ((opentag = templatetext.Substring(curpos, templatetext.Length - curpos).IndexOf("src=\"cid:[draggedimg]@")) > -1)
                    {
                        // Converts the relative offset back to an absolute position in
                        // templatetext. All later index arithmetic in this loop depends on that.
                        opentag += curpos;
                        // The marker src="cid:[draggedimg]@ is 22 characters long. Its opening
                        // quote is at opentag+4. Searching from opentag+15, inside [draggedimg],
                        // skips that quote, so the first quote found closes the attribute.
                        int closetag = templatetext.Substring(opentag + 15).IndexOf('"') + opentag + 15;        // find the position of the "
                        // Example with id 7 and text <img src="cid:[draggedimg]@a.png">. opentag
                        // is 5 and closetag is 32. The copied prefix is <img src=" (up to
                        // opentag+5), then PathPrefix(), helpdesk/templatefiles/_7_, then a.png
                        // (from opentag+22 up to closetag) and a closing quote.
                        result += templatetext.Substring(curpos, (opentag + 5) - curpos) + GARTATRO.General.PathPrefix() + "helpdesk/templatefiles/_" + Request["id"] + "_" +      // concatenate img src "
                            templatetext.Substring(opentag + 22, (closetag - (opentag + 22))) + "\"";                                               // concatenate cid without the [draggedimg]@ + attachment number and close quote
                        // The original closing quote has already been emitted as a literal, so the
                        // next search starts one character after it. In the example curpos becomes
                        // 33.
                        curpos = closetag + 1;                                                              // update the current position to after the ending "
                    } // end while loop: finding every image tag
                    // Everything after the last rewritten reference is copied unchanged, including
                    // > in the example. With no references at all, this is the whole text.
                    result += templatetext.Substring(curpos, templatetext.Length - curpos);                 // concatenate the remaining text

            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        365358, 
                        197, 
                        true});
            // The textarea opens here. Its content is written as the next chunk, before the
            // closing tag.
            __w.Write("\r\n                <tr>\r\n                    <td valign=\"top\">Text:</td>\r\n                    <td><textarea rows=\"10\" cols=\"170\" style=\"resize: none;\" class=\"\" id=\"templatetext\" name=\"templatetext\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        365555, 
                        11, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                       // The rewritten text is HTML-encoded so its markup
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                       // appears as literal text inside the textarea. For
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                       // example, <img becomes &lt;img, and the browser
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                       // shows it as <img in the editable field.
                                                                                                                                                                                                                                                                                                                                                                                                                                                                                       __w.Write(HttpUtility.HtmlEncode(result));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        365566, 
                        170, 
                        true});
            // The pasteBtn cell is written empty. The img tag's src is left open so the next two
            // writes can complete the path.
            __w.Write("</textarea></td>\r\n                </tr>\r\n                <tr><td></td><td id=\"pasteBtn\" style=\"text-align: center\"></td></tr>\r\n                <tr><td></td><td><img src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        365736, 
                        25, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                       // This prefix and the following literal together
                                                                                                                                                                                                                                                                                                                                       // form the src, which is PathPrefix() followed by
                                                                                                                                                                                                                                                                                                                                       // img/spinnerSmall.gif. The spinner starts hidden
                                                                                                                                                                                                                                                                                                                                       // through display:none.
                                                                                                                                                                                                                                                                                                                                       __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        365761, 
                        364, 
                        true});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                    // The label's for attribute points at the
                                                                                                                                                                                                                                                                                                                                                    // templatecategory select opened two chunks later.
                                                                                                                                                                                                                                                                                                                                                    // The label text is written separately.
                                                                                                                                                                                                                                                                                                                                                    __w.Write("img/spinnerSmall.gif\" alt=\"\" id=\"pasteloading\" style=\"display: none;\" /></td></tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"templatecategory\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366125, 
                        23, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                              // The Tr.Do result is written without encoding,
                                                                                                                                                                                                                                                                                                                              // between the label tags.
                                                                                                                                                                                                                                                                                                                              __w.Write(GARTATRO.Tr.Do("Category"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366148, 
                        150, 
                        true});
            // Opens the select whose id and name are templatecategory. Its options come from the
            // loop that follows.
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <select id=\"templatecategory\" name=\"templatecategory\">\r\n                            ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366298, 
                        72, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
 // One option is written per category row. With no categories the select is written empty.
 foreach (DataRow dr in dttemplatecategories.Rows) { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366370, 
                        53, 
                        true});
            // Each option is assembled across several writes, for example <option value=" + 4 + "
            // + optional selected="selected" + > + name + </option>.
            __w.Write("\r\n                                    <option value=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366423, 
                        23, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                    // The category id is written as-is into the value attribute.
                                    // Only the displayed name is HTML-encoded.
                                    __w.Write(dr["categoryid"]);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366446, 
                        2, 
                        true});
            __w.Write("\" ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366448, 
                        77, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
 // Both values are compared as strings, so a category prints as the same text in either table, for
 // example "4", and matches. If none match, no option is marked and browsers show the first one.
 // Two rows with the same id would both be marked.
 if (dr["categoryid"].ToString() == dttemplatetext.Rows[0]["categoryid"].ToString()) { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366525, 
                        19, 
                        true});
            // This lands between the value's closing quote and the > written next, giving <option
            // value="4" selected="selected">.
            __w.Write("selected=\"selected\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366544, 
                        6, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                   } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366550, 
                        1, 
                        true});
            __w.Write(">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366551, 
                        17, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                         // The category name is HTML-encoded so that characters such as < or &
                         // show as text inside the option.
                         __w.Write(HttpUtility.HtmlEncode(dr["name"]));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366568, 
                        44, 
                        true});
            __w.Write("</option> \r\n                                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366612, 
                        7, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
 } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366619, 
                        173, 
                        true});
            // Closes the drop-down and opens the Files row. The label's for attribute pairs with
            // the file input whose id is templatefiles, written in the closing markup below.
            __w.Write("\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"templatefiles\">");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366792, 
                        20, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                  __w.Write(GARTATRO.Tr.Do("Files"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366812, 
                        164, 
                        true});
            // The anchor's title attribute is left open here. It is filled by the next code write,
            // and the literal after that adds a period and closes the quote.
            __w.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"position: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        366976, 
                        96, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                   // The hint text appears only as the anchor's title.
                                                                                                                                                                   // The period that ends it comes from the following
                                                                                                                                                                   // literal.
                                                                                                                                                                   __w.Write(GARTATRO.Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        367072, 
                        102, 
                        true});
            // The paperclip icon's src is again split, with the prefix in the next write and
            // images/icon-paperclip.png in the literal after it.
            __w.Write(".\" class=\"btn infoIcon\" style=\"min-width: 105px;margin-left:0px;margin-bottom: 5px;\"><img alt=\"\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        367174, 
                        25, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                                                                  __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        367199, 
                        75, 
                        true});
            __w.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        367274, 
                        30, 
                        false});
#line 363938 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                                                                                                                                                                                        // The button caption follows the icon and a
                                                                                                                                                                                                                                                                                                                                                                                                                                        // non-breaking space inside the same anchor.
                                                                                                                                                                                                                                                                                                                                                                                                                                        __w.Write(GARTATRO.Tr.Do("Add attachment"));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        367304, 
                        317, 
                        true});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                    // Because of the multiple attribute, a single file
                                                                                                                                                                                                                                                                    // input can take several files. This markup also
                                                                                                                                                                                                                                                                    // ends the table, so the existing-files list below
                                                                                                                                                                                                                                                                    // sits outside it.
                                                                                                                                                                                                                                                                    __w.Write("</a>\r\n                            <input type=\"file\" id=\"templatefiles\" name=\"templatefiles\" multiple=\"multiple\" />\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        367621, 
                        351, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
            // The hidden list is written only when the folder exists. Otherwise the ul element is
            // missing from the output entirely, not just empty.
            if (Directory.Exists(GARTATRO.Enums.FolderMethods.GetPath(GARTATRO.Enums.LSFolder.HelpdeskTemplateFiles)))
            {
                DirectoryInfo dirTemplatefiles = new DirectoryInfo(GARTATRO.Enums.FolderMethods.GetPath(GARTATRO.Enums.LSFolder.HelpdeskTemplateFiles));
                // The pattern requires an underscore right after the id. With id 12 the pattern is
                // 12_*, which matches 12_report.pdf but not 123_x.pdf. It also does not match
                // names that start with an underscore, such as the _12_ form used for image URLs
                // above. int.Parse throws if the id is not an integer.
                FileInfo[] existingfiles = dirTemplatefiles.GetFiles(int.Parse(Request["id"]) + "_*");
                // The prefix is the id plus its underscore. For id 12, suflen is 3, so the names
                // below drop the first three characters.
                int suflen = Request["id"].Length + 1;
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        367972, 
                        77, 
                        true});
            // The list is written with display:none. Nothing in this method shows it.
            __w.Write("\r\n            <ul id=\"currentfiles\" style=\"display: none;\">\r\n                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368049, 
                        42, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
 // One li is written per matching file. When no file matches, an empty ul is still written.
 foreach (FileInfo existing in existingfiles) { 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368091, 
                        79, 
                        true});
            __w.Write("\r\n                    <li><div class=\"MultiFile-label ExistingFile\" data-name=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368170, 
                        14, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
                                                                                               // data-name holds the stored file name with the id
                                                                                               // prefix, for example 12_report.pdf. The tooltip and
                                                                                               // the bold label show the name without it.
                                                                                               __w.Write(existing.Name);
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368184, 
                        123, 
                        true});
            __w.Write("\">\r\n                        <a href=\"#\">x</a>\r\n                        <span class=\"MultiFile-title\" title=\"File selected: ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368307, 
                        67, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                  // Substring(suflen, Length - suflen) keeps
                                                                                                                                                                                                                                  // everything after the prefix, so 12_report.pdf
                                                                                                                                                                                                                                  // becomes report.pdf.
                                                                                                                                                                                                                                  __w.Write(existing.Name.Substring(suflen, existing.Name.Length - suflen));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368374, 
                        59, 
                        true});
            __w.Write("\">&nbsp;<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368433, 
                        25, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                     __w.Write(GARTATRO.General.PathPrefix());
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368458, 
                        7, 
                        true});
            __w.Write("images/");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368465, 
                        84, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                                        // GetIcon receives the name without the prefix. Its
                                                                                                                                                                                                                                                                        // result is appended to images/ to form the icon's
                                                                                                                                                                                                                                                                        // src.
                                                                                                                                                                                                                                                                        __w.Write(GARTATRO.General.GetIcon(existing.Name.Substring(suflen, existing.Name.Length - suflen)));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368549, 
                        13, 
                        true});
            __w.Write("\" alt=\"\"/><b>");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368562, 
                        66, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
                                                                                                                                                                                                                                                       // This is the same stripped name as in the tooltip,
                                                                                                                                                                                                                                                       // shown in bold after the icon.
                                                                                                                                                                                                                                                       __w.Write(existing.Name.Substring(suflen, existing.Name.Length - suflen));
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368628, 
                        64, 
                        true});
            // Closes this file's list item. The loop's closing brace follows.
            __w.Write("</b></span>\r\n                    </div></li>  \r\n                ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368692, 
                        7, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
 } 
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368699, 
                        29, 
                        true});
            __w.Write("\r\n            </ul>\r\n        ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368728, 
                        7, 
                        false});
#line 364543 "/helpdesk/HelpdeskActions.aspx"
 
            }
            
            #line default
            #line hidden
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368735, 
                        181, 
                        true});
            // The two hidden fields start with the values 0 and an empty string. They are part of
            // what this form submits.
            __w.Write("\r\n        <input type=\"hidden\" id=\"inlineattachmentste\" name=\"inlineattachmentste\" value=\"0\"/>\r\n        <input type=\"hidden\" id=\"filestodelete\" name=\"filestodelete\" value=\"\"/>\r\n    ");
            __PageInspector_EndRenderTracing(new object[] {
                        __w});
            __PageInspector_BeginRenderTracing(new object[] {
                        __w, 
                        "/helpdesk/HelpdeskActions.aspx", 
                        368916, 
                        7, 
                        false});
        }
        
        /// <summary>
        /// DebuggerNonUserCode marks the method as non-user code, so a debugger set to Just My Code
        /// steps over it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(helpdesk_helpdeskactions_aspx __ctrl) {
            // Sets the response encoding to UTF-8, which the encoded template text and names are
            // written in.
            __ctrl.ResponseEncoding = "utf-8";
            // With view state off, no view state is persisted for the page's controls, so
            // server-side control values are not carried across postbacks.
            __ctrl.EnableViewState = false;
            // With event validation off, postback values are not checked against the values
            // registered at render time. Options or values added in the browser are therefore
            // accepted instead of raising an exception.
            __ctrl.EnableEventValidation = false;
            // InitializeCulture runs before any form is built, so culture settings are in place
            // while the forms are created.
            this.InitializeCulture();
            // Each form is built first and then attached. The order of the AddParsedSubObject
            // calls sets the order of the page's child controls.
            System.Web.UI.HtmlControls.HtmlForm @__control2 = this.__BuildControlfrmAssignTicket();
            // AddParsedSubObject is reached through the IParserAccessor interface. Every form
            // below is added through this one reference.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            @__parser.AddParsedSubObject(@__control2);
            System.Web.UI.HtmlControls.HtmlForm @__control3 = this.__BuildControlfrmchangetypes();
            @__parser.AddParsedSubObject(@__control3);
            System.Web.UI.HtmlControls.HtmlForm @__control4 = this.__BuildControlfrmchangepriorities();
            @__parser.AddParsedSubObject(@__control4);
            System.Web.UI.HtmlControls.HtmlForm @__control5 = this.__BuildControlfrmrenamefilter();
            @__parser.AddParsedSubObject(@__control5);
            System.Web.UI.HtmlControls.HtmlForm @__control6 = this.__BuildControladdassetfrm();
            @__parser.AddParsedSubObject(@__control6);
            System.Web.UI.HtmlControls.HtmlForm @__control7 = this.__BuildControledittickfrm();
            @__parser.AddParsedSubObject(@__control7);
            System.Web.UI.HtmlControls.HtmlForm @__control8 = this.__BuildControlselectknowledgefrm();
            @__parser.AddParsedSubObject(@__control8);
            System.Web.UI.HtmlControls.HtmlForm @__control9 = this.__BuildControleditnotefrm();
            @__parser.AddParsedSubObject(@__control9);
            System.Web.UI.HtmlControls.HtmlForm @__control10 = this.__BuildControlfrmedittickclient();
            @__parser.AddParsedSubObject(@__control10);
            System.Web.UI.HtmlControls.HtmlForm @__control11 = this.__BuildControleditnotehistoryfrm();
            @__parser.AddParsedSubObject(@__control11);
            System.Web.UI.HtmlControls.HtmlForm @__control12 = this.__BuildControlchangeslafrm();
            @__parser.AddParsedSubObject(@__control12);
            System.Web.UI.HtmlControls.HtmlForm @__control13 = this.__BuildControlcustomslafrm();
            @__parser.AddParsedSubObject(@__control13);
            System.Web.UI.HtmlControls.HtmlForm @__control14 = this.__BuildControlcustomfieldselect();
            @__parser.AddParsedSubObject(@__control14);
            System.Web.UI.HtmlControls.HtmlForm @__control15 = this.__BuildControlduplicateticketfrm();
            @__parser.AddParsedSubObject(@__control15);
            System.Web.UI.HtmlControls.HtmlForm @__control16 = this.__BuildControladdfromoutsidefrm();
            @__parser.AddParsedSubObject(@__control16);
            System.Web.UI.HtmlControls.HtmlForm @__control17 = this.__BuildControladdassetnewticketfrm();
            @__parser.AddParsedSubObject(@__control17);
            System.Web.UI.HtmlControls.HtmlForm @__control18 = this.__BuildControlselectclientfrm();
            @__parser.AddParsedSubObject(@__control18);
            System.Web.UI.HtmlControls.HtmlForm @__control19 = this.__BuildControlremoveccclientfrm();
            @__parser.AddParsedSubObject(@__control19);
            System.Web.UI.HtmlControls.HtmlForm @__control20 = this.__BuildControlfrmSelectSubscriber();
            @__parser.AddParsedSubObject(@__control20);
            System.Web.UI.HtmlControls.HtmlForm @__control21 = this.__BuildControlsubmitemailfrm();
            @__parser.AddParsedSubObject(@__control21);
            System.Web.UI.HtmlControls.HtmlForm @__control22 = this.__BuildControl__control2();
            @__parser.AddParsedSubObject(@__control22);
            System.Web.UI.HtmlControls.HtmlForm @__control23 = this.__BuildControlselecttemplatefrm();
            @__parser.AddParsedSubObject(@__control23);
            System.Web.UI.HtmlControls.HtmlForm @__control24 = this.__BuildControlchangefooterfrm();
            @__parser.AddParsedSubObject(@__control24);
            System.Web.UI.HtmlControls.HtmlForm @__control25 = this.__BuildControlfrmAddSubscription();
            @__parser.AddParsedSubObject(@__control25);
            System.Web.UI.HtmlControls.HtmlForm @__control26 = this.__BuildControlfrmAddCustomFollowup();
            @__parser.AddParsedSubObject(@__control26);
            System.Web.UI.HtmlControls.HtmlForm @__control27 = this.__BuildControladdtemplatefrm();
            @__parser.AddParsedSubObject(@__control27);
            System.Web.UI.HtmlControls.HtmlForm @__control28 = this.__BuildControladdclientfrm();
            @__parser.AddParsedSubObject(@__control28);
            System.Web.UI.HtmlControls.HtmlForm @__control29 = this.__BuildControlfrmChangeteams();
            @__parser.AddParsedSubObject(@__control29);
            System.Web.UI.HtmlControls.HtmlForm @__control30 = this.__BuildControlfrmEditDescription();
            @__parser.AddParsedSubObject(@__control30);
            System.Web.UI.HtmlControls.HtmlForm @__control31 = this.__BuildControleditsubjecthistoryfrm();
            @__parser.AddParsedSubObject(@__control31);
            System.Web.UI.HtmlControls.HtmlForm @__control32 = this.__BuildControlsettimeworkedfrm();
            @__parser.AddParsedSubObject(@__control32);
            System.Web.UI.HtmlControls.HtmlForm @__control33 = this.__BuildControlselectcustomfieldsfrm();
            @__parser.AddParsedSubObject(@__control33);
            // The template-text form is added last of the thirty-three. Its markup comes from
            // __Renderfrmchangetemplatetext above.
            System.Web.UI.HtmlControls.HtmlForm @__control34 = this.__BuildControlfrmchangetemplatetext();
            @__parser.AddParsedSubObject(@__control34);
            // Installed after all forms are added. With a render delegate set, the page's child
            // rendering goes through __Render__control1, which decides where these forms are
            // written.
            __ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Render__control1));
        }
    }
}
