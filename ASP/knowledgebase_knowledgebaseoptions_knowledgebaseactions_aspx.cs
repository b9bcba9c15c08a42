/*
 * Renders the HTML for the knowledge base administration popups, picking one fragment by the
 * "action" request value and writing it only on a request that is not a postback. At framework
 * initialization the page builds three multipart post forms in a fixed order (add category, add
 * article, edit article) and installs RenderPage as its render delegate, so a form is emitted only
 * when RenderPage renders it by child index. The getkbcategory action does not use the forms and
 * instead writes a team permissions table and an article table for one category straight to the
 * writer. All markup is built from the string constants below, interleaved with HTML-encoded
 * values from the request, cached articles, categories, teams and clients.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Models;
using GARTATRO.Enums;
using GARTATRO.Controllers;

namespace ASP
{
    /// <summary>
    /// Page class bound to KnowledgebaseActions.aspx; the form fields Form1, addkbfrm and kbeditfrm
    /// that it assigns are not declared here, so they come from the base page class.
    /// </summary>
    public class knowledgebase_knowledgebaseoptions_knowledgebaseactions_aspx : global::Knowledgebase_Knowledgebase_KnowledgebaseActions
    {
        /// <summary>
        /// Whole body of the add-category form, written unchanged as one literal child; the visible
        /// colorSelect input has no name attribute, so only title and the hidden color input
        /// (starting at #000000) are posted.
        /// </summary>
        private const string AddCategoryFormHtml = "\r\n        <table width=\"100%\">\r\n                <tr>\r\n                    <td><label for=\"title\">Title:</label></td>\r\n                    <td><input name=\"title\" id=\"title\" class=\"required stylish\"/></td>\r\n                </tr>\r\n                <tr>\r\n                    <td>Color:</td>\r\n                    <td><input type=\"text\" id=\"colorSelect\" style=\"background-color: #000000; color: #000000; width: 50px; cursor: pointer;\"/></td>\r\n                </tr>\r\n        </table>\r\n        <input type=\"hidden\" id=\"color\" name=\"color\" value=\"#000000\"/>\r\n    ";

        /// <summary>
        /// Ends inside an open label element, so WriteAttachmentButton must be written directly
        /// after it to supply the label text and close the label.
        /// </summary>
        private const string AddArticleFormStart = "\r\n        <table width=\"100%\">\r\n            <tr>\r\n                <td><label for=\"name\">Title:</label></td>\r\n                <td><input name=\"name\" id=\"name\" class=\"required stylish\"/></td>\r\n            </tr>\r\n            <tr>\r\n                <td valign=\"top\"><label for=\"kbtext\">Text:</label></td>\r\n                <td><textarea id=\"kbtext\" name=\"kbtext\" cols=\"110\" rows=\"10\"></textarea></td>\r\n            </tr>\r\n            <tr>\r\n                <td><label for=\"title\">";

        /// <summary>
        /// Starts with the closing tag of the anchor that WriteAttachmentButton leaves open, then
        /// adds the multi-file input; both article forms reuse it through the two constants below.
        /// </summary>
        private const string AttachmentInputHtml = "</a>\r\n                            <input type=\"file\" id=\"attachments\" name=\"attachments[]\" style=\"width: 100%; color: transparent; position: relative; z-index: 1; min-width: 150px;\" class=\"MultiFile\"/>\r\n                            <label id=\"selecteditems\" for=\"attachments\" style=\"position: absolute; bottom: 5px; left: 0; display: block; width: 96%;\"></label>\r\n                        </div>\r\n                    </td>\r\n                </tr>\r\n";

        /// <summary>
        /// Ends inside the value attribute of the hidden catid input; RenderAddArticleForm writes
        /// the encoded id and the closing quote right after it.
        /// </summary>
        private const string AddArticleFormEnd = AttachmentInputHtml + "            <tr id=\"alreadyUploaded\">\r\n                <td><label for=\"title\">Previously uploaded:</label></td>\r\n                <td valign=\"top\">&nbsp;</td>\r\n                <td>&nbsp;</td>\r\n            </tr>\r\n        </table>\r\n\r\n        <input type=\"hidden\" id=\"catid\" name=\"catid\" value=\"";

        /// <summary>
        /// Starts by closing the category select and its row opened in RenderEditArticleForm, and
        /// ends inside a label so WriteAttachmentButton can follow.
        /// </summary>
        private const string EditArticleFilesLabel = "\r\n                        </select>\r\n                    </td>\r\n                </tr>\r\n                <tr>\r\n                    <td><label for=\"title\">";

        /// <summary>
        /// Closes the attachment anchor and row, then opens the label of the previously uploaded
        /// row, whose text is written by the caller.
        /// </summary>
        private const string EditArticleUploadedLabel = AttachmentInputHtml + "                <tr>\r\n                    <td><label for=\"title\">";

        /// <summary>
        /// Header of the team permissions table; its rows are written per team in RenderPage.
        /// </summary>
        private const string TeamTableHeader = "\r\n            <table class='tablesorter LocationsTable-1' id='teampermissionstable'>\r\n                <thead>\r\n                    <th axis='string'>Team</th>\r\n                    <th axis='string'>Enable</th>\r\n                    <th axis='string' style='width: 50px'>Edit</th>\r\n                </thead>\r\n                <tbody>\r\n                ";

        /// <summary>
        /// Ends inside the src attribute of the first select-all image, so RenderPage writes the
        /// path prefix next and then the rest of the image path.
        /// </summary>
        private const string TeamTableFooter = "\r\n                </tbody>\r\n            </table>\r\n            <a style=\"position: absolute; top: 10px; right: 200px;\" href=\"#\" class=\"btn\" data-selected=\"0\" id=\"selectallteams\"><img src=\"";

        /// <summary>
        /// Starts in the middle of an image src after the path prefix has been written, closes the
        /// Add article link and opens the articles header so the translated Title heading can
        /// follow.
        /// </summary>
        private const string ArticleTableHeader = "images/plus.svg\" />Add article</a>\r\n    <table class='tablesorter LocationsTable-1' id='articlestable'>\r\n        <thead>\r\n            <th axis='string'>";

        /// <summary>
        /// Finishes the article header with four unlabeled narrow columns and opens the table body
        /// into which article rows are written.
        /// </summary>
        private const string ArticleTableHeaderEnd = "</th>\r\n            <th axis='string' style='width: 40px;'></th>\r\n            <th axis='string' style='width: 40px;'></th>\r\n            <th axis='string' style='width: 40px;'></th>\r\n            <th style='width: 40px;'></th>\r\n        </thead>\r\n        <tbody>\r\n        ";

        /// <summary>
        /// Middle of the closing dummy sort row; it begins inside one image src and ends inside
        /// another, each preceded by a path prefix written in RenderPage.
        /// </summary>
        private const string ArticleTableSortRow = "images/selected_arrow_table_out.gif\"></td>\r\n                <td colspan=\"9\">Sort articles in current category on</td>\r\n                <td><img src=\"";

        /// <summary>
        /// Records the virtual path of the .aspx file this class renders.
        /// </summary>
        public knowledgebase_knowledgebaseoptions_knowledgebaseactions_aspx()
        {
            this.AppRelativeVirtualPath = "~/Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx";
        }

        /// <summary>
        /// Base initialization runs first; the control tree is built afterwards, so the forms exist
        /// before any render call looks them up by index.
        /// </summary>
        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            BuildControlTree(this);
        }

        /// <summary>
        /// Configures the page and adds the three forms as its only parsed children, then swaps
        /// normal child rendering for RenderPage.
        /// </summary>
        private void BuildControlTree(knowledgebase_knowledgebaseoptions_knowledgebaseactions_aspx page)
        {
            page.ResponseEncoding = "utf-8";
            // View state and event validation are turned off, which matches RenderPage writing
            // output only when IsPostBack is false.
            page.EnableViewState = false;
            page.EnableEventValidation = false;
            // Culture is set before the forms are created and before any render-time text is
            // produced.
            this.InitializeCulture();
            IParserAccessor parser = page;
            // The order of these three calls fixes the child indices 0, 1 and 2 that RenderPage
            // uses; reordering them would render the wrong form for an action.
            parser.AddParsedSubObject(BuildAddCategoryForm());
            parser.AddParsedSubObject(BuildAddArticleForm());
            parser.AddParsedSubObject(BuildEditArticleForm());
            // With this delegate set, the page renders its children through RenderPage instead of
            // writing every form, so one request emits at most one form.
            page.SetRenderMethodDelegate(new RenderMethod(RenderPage));
        }

        private HtmlForm BuildAddCategoryForm()
        {
            HtmlForm form = new HtmlForm();
            // Stores the form in the inherited field before configuring it, so other page code
            // sees the same instance that is added to the tree.
            Form1 = form;
            form.ID = "Form1";
            form.Method = "post";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.Enctype = "multipart/form-data";
            ((IParserAccessor)form).AddParsedSubObject(new LiteralControl(AddCategoryFormHtml));
            return form;
        }

        private HtmlForm BuildAddArticleForm()
        {
            HtmlForm form = new HtmlForm();
            addkbfrm = form;
            form.ID = "addkbfrm";
            form.Method = "post";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.Enctype = "multipart/form-data";
            // Unlike the category form, the body is produced by a delegate at render time because
            // it embeds the request id.
            form.SetRenderMethodDelegate(new RenderMethod(RenderAddArticleForm));
            return form;
        }

        private HtmlForm BuildEditArticleForm()
        {
            HtmlForm form = new HtmlForm();
            kbeditfrm = form;
            form.ID = "kbeditfrm";
            form.Method = "post";
            ((IAttributeAccessor)form).SetAttribute("class", "frmConfigPopup");
            form.Enctype = "multipart/form-data";
            // Rendered at render time because the body depends on the article loaded from the
            // request id.
            form.SetRenderMethodDelegate(new RenderMethod(RenderEditArticleForm));
            return form;
        }

        /// <summary>
        /// Writes the Files label text, closes the label and table cell, and opens the browse
        /// anchor together with its paperclip image and caption, leaving the anchor open; callers
        /// must write AttachmentInputHtml directly after this to close it.
        /// </summary>
        private void WriteAttachmentButton(HtmlTextWriter writer)
        {
            writer.Write(Tr.Do("Files"));
            writer.Write(":</label></td>\r\n                    <td>\r\n                        <div style=\"position: relative;\">\r\n                            <a id=\"ButtonBrowseOverlap\" title=\"");
            writer.Write(Tr.Do("Drag & drop documents on the text area above to add multiple attachments at once"));
            writer.Write(".\" class=\"btn infoIcon\" style=\"position: absolute; top: -2px; left: 0px; z-index: 2; min-width: 105px;\"><img alt=\"\" src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/icon-paperclip.png\" align=\"absbottom\" width=\"16\" height=\"16\"/>&nbsp;");
            writer.Write(Tr.Do("Add attachment"));
        }

        private void RenderAddArticleForm(HtmlTextWriter writer, Control container)
        {
            // The three writes form one continuous markup stream: the start constant leaves a
            // label open, the helper fills and closes it, and the end constant closes the anchor.
            writer.Write(AddArticleFormStart);
            WriteAttachmentButton(writer);
            writer.Write(AddArticleFormEnd);
            // The raw id is HTML-encoded into the hidden catid field, so the add-article post
            // carries the id this popup was opened with.
            writer.Write(HttpUtility.HtmlEncode(Request["id"]));
            writer.Write("\"/>\r\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\r\n    ");
        }

        private void RenderEditArticleForm(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n        <table>\r\n            <tbody>\r\n            ");
            // The request id is read as an article id here, and the same id is parsed again later
            // for the attachment query and echoed into the catid field.
            KBArticle article = KBArticleController.GetCachedArticle(int.Parse(Request["id"]));
            // Categories are read from a cloned cached dictionary and are only iterated, to fill
            // the category select.
            Dictionary<int, KBCategory> categories = KBCategoryController.GetClonedCachedKbCategories();

            writer.Write("\r\n                <tr>\r\n                    <td><label>");
            writer.Write(Strings.UCaseFirst(Tr.Do("Title")));
            writer.Write(":</label></td>\r\n                    <td><input name=\"name\" id=\"name\" class=\"required\" value=\"");
            writer.Write(HttpUtility.HtmlEncode(article.Name));
            writer.Write("\" style=\"width: 892px;\"/></td>\r\n                </tr>\r\n                ");

            //Created
            Client creator = ClientController.GetCachedClient(article.CreatedBy);
            // The Created row is written only when a client exists for CreatedBy; otherwise it is
            // left out entirely.
            if (creator != null)
            {
                writer.Write("\r\n                    <tr>\r\n                        <td><label>");
                writer.Write(Strings.UCaseFirst(Tr.Do("Created")));
                writer.Write(":</label></td>\r\n                        <td>\r\n                        \r\n                            ");
                // An empty name writes nothing, leaving only the date in parentheses, for example
                // "&nbsp;(date)".
                writer.Write(creator.Name == "" ? "" : HttpUtility.HtmlEncode(creator.Name));
                writer.Write("&nbsp;(");
                // Dates use the current user's DateTimeFormat, the same format the article table
                // in RenderPage uses.
                writer.Write(article.Added.ToString(GARTATRO.User.Current().DateTimeFormat));
                writer.Write(")\r\n                        </td>\r\n                    </tr>\r\n                ");
            }

            /* Last changed */
            if (article.Added.CompareTo(article.Altered) != 0 && article.Altered != Utils.FixDbNull<DateTime>(null))
            {
                // Reached only when Altered differs from Added and from FixDbNull<DateTime>(null);
                // an article saved once and never changed shows no Last changed row.
                Client editor = ClientController.GetCachedClient(article.AlteredBy);
                if (editor != null)
                {
                    writer.Write("\r\n                        <tr>\r\n                            <td><label>");
                    writer.Write(Strings.UCaseFirst(Tr.Do("Last changed")));
                    writer.Write(":</label></td>\r\n                            <td>\r\n                                ");
                    writer.Write(editor.Name == "" ? "" : HttpUtility.HtmlEncode(editor.Name));
                    writer.Write("&nbsp;(");
                    writer.Write(article.Altered.ToString(GARTATRO.User.Current().DateTimeFormat));
                    writer.Write(")\r\n                            </td>\r\n                        </tr>  \r\n                    ");
                }
            }

            writer.Write("\r\n                <tr>\r\n                    <td valign=\"top\"><label for=\"text\">");
            writer.Write(Strings.UCaseFirst(Tr.Do("Text")));
            writer.Write(":</label></td>\r\n                    <td><textarea id=\"kbtext\" name=\"kbtext\" cols=\"110\" rows=\"10\">");
            // The textarea holds the message translation for the default language, HTML-encoded so
            // that markup in the text stays inside the textarea.
            writer.Write(HttpUtility.HtmlEncode(article.GetMessageTranslation((Language)TranslationController.GetDefaultLanguage().Id)));
            writer.Write("</textarea></td>\r\n                </tr>\r\n                <tr id=\"kbcattr\">\r\n                    <td><label for=\"category\">");

            /* Category */
            writer.Write(Strings.UCaseFirst(Tr.Do("Category")));
            writer.Write(":</label></td>\r\n                    <td>\r\n                        <select id=\"category\" name=\"category\">\r\n                            ");
            // One option per cached category, written in dictionary order; no empty option is
            // added, so a category is always submitted.
            foreach (KeyValuePair<int, KBCategory> row in categories)
            {
                writer.Write("\r\n                                <option value=\"");
                writer.Write(HttpUtility.HtmlEncode(row.Value.KBCatergoryID));
                writer.Write("\" ");
                // Only the category whose id equals the article's own category id gets selected,
                // which is the one the form preselects.
                if (row.Value.KBCatergoryID == article.Category.KBCatergoryID)
                {
                    writer.Write("selected=\"selected\"");
                }
                writer.Write(">");
                writer.Write(HttpUtility.HtmlEncode(row.Value.Name));
                writer.Write("</option>\r\n                            ");
            }

            // Closes the select and opens the Files label, continuing the same
            // constant-helper-constant pattern as the add form.
            writer.Write(EditArticleFilesLabel);
            WriteAttachmentButton(writer);
            writer.Write(EditArticleUploadedLabel);
            writer.Write(Tr.Do("Previously uploaded"));
            writer.Write(":</label></td>\r\n                    <td valign=\"top\" id=\"alreadyUploaded\">&nbsp;</td>\r\n                    <td>&nbsp;</td>\r\n                </tr>\r\n            </tbody>\r\n        </table>\r\n        <br class=\"clear\"/>\r\n        <br class=\"clear\"/>\r\n\r\n        ");

            /* Uploaded Previously */
            DataTable previousUploaded = DB.ExecuteDataset("SELECT htblknowledgebaseattachments.filename, htblknowledgebaseattachments.contentid, htblfiles.uid FROM htblknowledgebaseattachments INNER JOIN htblfiles ON htblknowledgebaseattachments.fileid = htblfiles.fileid WHERE htblknowledgebaseattachments.kbid = @kbid",
                new IDbDataParameter[] { DB.NewDBParameter("@kbid", int.Parse(Request["id"])) });
            // The added show column starts as DBNull for every row; only the loop below writes "0"
            // into it, and DBNull converts to "" which counts as shown.
            previousUploaded.Columns.Add("show", typeof(string));
            foreach (DataRow row in previousUploaded.Rows)
            {
                // Rows with an empty contentid are never checked against the text, so plain
                // attachments are always listed.
                if (row["contentid"].ToString() != "")
                {
                    // If the contentid appears in the main message, the file is hidden from the
                    // list; for example contentid "a1" found in Message gives show = "0".
                    if (article.Message.Contains(row["contentid"].ToString()))
                        row["show"] = "0";
                    else
                    {
                        // Otherwise every translation is searched, and the first one containing
                        // the contentid hides the row and ends the search.
                        foreach (string trans in article.MessageTranslations.Values)
                        {
                            if (trans.Contains(row["contentid"].ToString()))
                            {
                                row["show"] = "0";
                                break;
                            }
                        }
                    }
                }
            }

            // The list is written only if at least one row is still shown; if every attachment is
            // referenced in the text, no currentfiles list is written.
            if (previousUploaded.AsEnumerable().Where(x => x["show"].ToString() != "0").ToList().Count > 0)
            {
                // The list is written with display:none, so it is present in the markup but hidden
                // when first rendered.
                writer.Write("\r\n            <ul id=\"currentfiles\" style=\"display: none;\">\r\n                ");
                foreach (DataRow row in previousUploaded.Rows)
                {
                    // Same test as the count above, so the list contains exactly the rows that
                    // kept a show value other than "0".
                    if (row["show"].ToString() != "0")
                    {
                        writer.Write("\r\n                    <li>\r\n                        <div class=\"MultiFile-label ExistingFile\" data-contentid=\"");
                        // data-contentid carries the encoded contentid, empty for rows without
                        // one, on each listed file entry.
                        writer.Write(HttpUtility.HtmlEncode(row["contentid"]));
                        writer.Write("\">\r\n                            <a href=\"#\">x</a>\r\n                            <span class=\"MultiFile-title\" title=\"File selected: ");
                        writer.Write(HttpUtility.HtmlEncode(row["filename"]));
                        writer.Write("\">&nbsp;<img width=\"16\" height=\"16\" align=\"absbottom\" src=\"");
                        writer.Write(General.PathPrefix());
                        writer.Write("images/");
                        // The icon file name comes from General.GetIcon for the attachment's file
                        // name and is joined to the images folder.
                        writer.Write(General.GetIcon(row["filename"].ToString()));
                        writer.Write("\" alt=\"\"/><b>");
                        writer.Write(HttpUtility.HtmlEncode(row["filename"]));
                        writer.Write("</b></span>\r\n                        </div>\r\n                    </li>  \r\n                ");
                    }
                }
                writer.Write("\r\n            </ul>\r\n        ");
            }

            writer.Write("\r\n\r\n        <input type=\"hidden\" id=\"catid\" name=\"catid\" value=\"");
            // On this form catid holds the request id, which here is the article id, not a
            // category id; filestodelete and inlineattachments start as "" and "0".
            writer.Write(HttpUtility.HtmlEncode(Request["id"]));
            writer.Write("\"/>\r\n        <input type=\"hidden\" id=\"filestodelete\" name=\"filestodelete\" value=\"\"/>\r\n        <input type=\"hidden\" id=\"inlineattachments\" name=\"inlineattachments\" value=\"0\"/>\r\n    ");
        }

        /// <summary>
        /// Chooses output from the action and id request values; every branch requires IsPostBack
        /// to be false, so a postback produces no output from this delegate.
        /// </summary>
        private void RenderPage(HtmlTextWriter writer, Control container)
        {
            // Get kb categorie
            if (Request["action"] == "getkbcategory" && Request["id"] != "" && !IsPostBack)
            {
                // Write html of permissions and articlles
                Dictionary<int, bool> teamAccess = KBCategoryController.GetClonedCachedKbCategories()[int.Parse(Request["id"])].TeamAccess;
                // Every cached team gets a row, whether or not it appears in TeamAccess.
                Dictionary<int, Team> teams = TeamController.GetClonedCachedTeams();
                writer.Write(TeamTableHeader);
                foreach (KeyValuePair<int, Team> team in teams)
                {
                    writer.Write("\r\n                    <tr data-id=\"");
                    // data-id holds the numeric team id for the row.
                    writer.Write(team.Value.TeamID);
                    writer.Write("\">\r\n                        <td><img src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/group.png\" align=\"absbottom\" width=\"16\" height=\"16\"></td>\r\n                        <td><span style=\"color: ");
                    writer.Write(HttpUtility.HtmlEncode(team.Value.Color));
                    writer.Write("\">");
                    writer.Write(HttpUtility.HtmlEncode(team.Value.Name));
                    writer.Write("</span></td>\r\n                        <td><input class=\"teams\" type=\"checkbox\" ");
                    // Enable is checked whenever the team id is a key in TeamAccess, whatever its
                    // flag.
                    if (teamAccess.ContainsKey(team.Value.TeamID))
                    {
                        writer.Write("checked=\"checked\"");
                    }
                    writer.Write("/></td>\r\n                        <td><input class=\"teameditaccess\" type=\"checkbox\" ");
                    // Edit is checked only when the team is present with a true flag, and disabled
                    // when absent; for TeamAccess {3: true, 5: false}, team 3 gets both boxes
                    // checked, team 5 only Enable, and team 7 neither, with Edit disabled.
                    if (teamAccess.ContainsKey(team.Value.TeamID))
                    {
                        if (teamAccess[team.Value.TeamID])
                        {
                            writer.Write("checked=\"checked\"");
                        }
                    }
                    else
                    {
                        writer.Write("disabled=\"disabled\"");
                    }
                    writer.Write("/></td>\r\n                    </tr>\r\n                ");
                }
                // The footer leaves an img src open, so the path prefix and tick image are written
                // next to complete the select-all link.
                writer.Write(TeamTableFooter);
                writer.Write(General.PathPrefix());
                writer.Write("images/tick.png\" align=\"absbottom\" width=\"16\" height=\"16\">&nbspSelect all</a>\r\n            <a data-selected=\"0\" id=\"selectalleditpermissions\" class=\"btn\" href=\"#\" style=\"position: absolute; top: 10px; left: 200px;\"><img src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/tick.png\" align=\"absbottom\" width=\"16\" height=\"16\">&nbsp;Select all</a>           \r\n        </div>\r\n    </div>\r\n    <br class=\"clear\"/>\r\n\r\n    <a style=\"margin-left: 10px; margin-top: 10px;\" href=\"");
                writer.Write(General.PathPrefix());
                writer.Write("Knowledgebase/KnowledgebaseOptions/KnowledgebaseActions.aspx?action=addkbarticle&id=");
                // The id is parsed and rewritten as an integer, so only the numeric value reaches
                // the addkbarticle link.
                writer.Write(int.Parse(Request["id"]));
                writer.Write("\" title=\"Add article\" class=\"AddForm btn\" rel=\"editarticles\"><img width=\"10\" height=\"10\" src=\"");
                writer.Write(General.PathPrefix());
                // The path prefix just written is the start of the plus-icon src inside
                // ArticleTableHeader.
                writer.Write(ArticleTableHeader);
                writer.Write(Strings.UCaseFirst(Tr.Do("Title")));
                writer.Write("</th>\r\n                <th class=\"dummy\"></th>\r\n                <th>");
                writer.Write(Strings.UCaseFirst(Tr.Do("Created By")));
                writer.Write("</th>\r\n                <th>");
                writer.Write(Strings.UCaseFirst(Tr.Do("Created")));
                writer.Write("</th>\r\n                <th>");
                writer.Write(Strings.UCaseFirst(Tr.Do("Last changed by")));
                writer.Write("</th>\r\n                <th>");
                writer.Write(Strings.UCaseFirst(Tr.Do("Last changed")));
                writer.Write(ArticleTableHeaderEnd);

                // Keeps only the cached articles whose category id equals the request id, in the
                // dictionary order of the cloned cache, keyed as before.
                Dictionary<int, KBArticle> articles = KBArticleController.GetClonedCachedArticles().AsEnumerable()
                    .Where(row => row.Value.Category.KBCatergoryID == int.Parse(Request["id"]))
                    .ToDictionary(row => row.Key, row => row.Value);
                foreach (KeyValuePair<int, KBArticle> row in articles)
                {
                    writer.Write("          \r\n            <tr>\r\n                <td><img src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/file.gif\" width=\"16\" height=\"16\"/></td>\r\n                <td axis=\"name\" class=\"lock\">");
                    writer.Write(HttpUtility.HtmlEncode(row.Value.Name));
                    writer.Write("</td>\r\n                <td axis=\"kbid\" class=\"dummy\">");
                    // The hidden dummy column holds the article id next to the name.
                    writer.Write(HttpUtility.HtmlEncode(row.Value.KBArticleID));
                    writer.Write("</td>\r\n                <td class=\"lock\">\r\n                    ");
                    Client creator = ClientController.GetCachedClient(row.Value.CreatedBy);
                    // A missing creator shows the capitalized text from Tr.Do("Unknown") instead
                    // of a name.
                    writer.Write(creator != null ? HttpUtility.HtmlEncode(creator.Name) : Strings.UCaseFirst(Tr.Do("Unknown")));
                    writer.Write("\r\n                </td>\r\n                <td class=\"lock\">");
                    writer.Write(row.Value.Added.ToString(GARTATRO.User.Current().DateTimeFormat));
                    writer.Write("</td>\r\n                ");
                    // The alterer's name is used only when the article counts as altered below;
                    // for a missing client it falls back to the same Unknown text.
                    string alteredBy = ClientController.GetCachedClient(row.Value.AlteredBy) != null ? ClientController.GetCachedClient(row.Value.AlteredBy).Name : Strings.UCaseFirst(Tr.Do("Unknown"));
                    // Altered is true only when Altered differs both from Added and from
                    // FixDbNull<DateTime>(null); when false, both last-changed cells stay empty.
                    bool altered = row.Value.Added.CompareTo(row.Value.Altered) != 0 && row.Value.Altered != Utils.FixDbNull<DateTime>(null);
                    writer.Write("\r\n                <td class=\"lock\">");
                    writer.Write(HttpUtility.HtmlEncode(altered ? alteredBy : ""));
                    writer.Write("</td>\r\n                <td class=\"lock\">");
                    writer.Write(HttpUtility.HtmlEncode(altered ? row.Value.Altered.ToString(GARTATRO.User.Current().DateTimeFormat) : ""));
                    writer.Write("</td>\r\n                <td class=\"lock\">\r\n                    <a href=\"#\" class=\"down\" style=\"float: left;\"><img src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a>\r\n                    <a href=\"#\" class=\"up\" style=\"float: left;\"><img src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>\r\n                </td>\r\n                <td><a href=\"#\" class=\"editarticle\" rel=\"");
                    // The edit link and the translation link both carry the article id, in rel and
                    // data-id.
                    writer.Write(HttpUtility.HtmlEncode(row.Value.KBArticleID));
                    writer.Write("\" title=\"edit\"><img alt=\"\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/edit.png\" width=\"16\" height=\"16\"/></a></td>\r\n                <td class=\"lock\"><a href=\"#\" class=\"altertextlanguages\" data-type=\"kb\" data-id=\"");
                    writer.Write(HttpUtility.HtmlEncode(row.Value.KBArticleID));
                    writer.Write("\"><img alt=\"lang\" src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/translate.png\" width=\"16\" height=\"16\"/></a></td>\r\n                <td style=\"text-align: center;\"><a href=\"#\" rel=\"delkbarticle\" class=\"table-action-deletelink\"><img src=\"");
                    writer.Write(General.PathPrefix());
                    writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n            </tr>\r\n                ");
                }

                // A closing dummy row with the sort caption and a delete image is written after
                // all article rows, even when the category has no articles.
                writer.Write("\r\n            <tr class=\"dummy\">\r\n                <td style=\"width: 16px;\"><img src=\"");
                writer.Write(General.PathPrefix());
                writer.Write(ArticleTableSortRow);
                writer.Write(General.PathPrefix());
                writer.Write("images/delete16.png\" width=\"16\" height=\"16\"/></a></td>\r\n            </tr>\r\n\r\n        </tbody>\r\n    </table>\r\n  ");
            }
            /**** KNOWLEDGEBASE CATEGORY ****/
            else if (Request["action"] == "addkbcategory" && !IsPostBack)
            {
                // Index 0 is the add-category form added first in BuildControlTree.
                container.Controls[0].RenderControl(writer);
                writer.Write("\r\n");
            }
            else if (Request["action"] == "addkbarticle" && !IsPostBack)
            {
                // Index 1 is the add-article form, whose delegate reads the request id at this
                // point.
                container.Controls[1].RenderControl(writer);
                writer.Write("\r\n");
            }
            else if (Request["action"] == "editkbarticle" && !IsPostBack)
            {
                // The encoded id is written before the form markup, and index 2 is the
                // edit-article form.
                writer.Write(HttpUtility.HtmlEncode(Request["id"]));
                container.Controls[2].RenderControl(writer);
                writer.Write("\r\n");
            }
        }
    }
}
