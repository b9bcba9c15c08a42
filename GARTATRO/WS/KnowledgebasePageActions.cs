/*
 * Serves the knowledgebase requests of the helpdesk web pages. A request picks its work by its
 * "action" value: creating, editing, translating and deleting articles, downloading files and
 * attachments, remembering a search, listing category counts, creating an article from a ticket's
 * note attachments, importing articles from a CSV file, and previewing search hits. Most handlers
 * write a JsReturnObject as JSON to the current Page's response, with Error and Emsg set when
 * something fails. Write handlers check permissions first, then per-category edit rights in
 * Session["kbcategories"], a Dictionary<int, bool> from category id to edit right. New articles
 * are inserted before their attachments are processed, because SaveTextAttachments needs the new
 * kbid. Changed articles and categories are then passed to KBArticleController and
 * KBCategoryController.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Data;
using System.Web.UI;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using System.Text.RegularExpressions;
using GARTATRO.Exceptions;
using System.Linq;
using Lucene.Net.Search;
using GARTATRO.WS.Exclude;
using System.Text;
using GARTATRO.Models;
using Lucene.Net.Analysis;

namespace GARTATRO.WS
{
    /// <summary>
    /// Load has the (sender, EventArgs) shape of an event handler so it can be attached to a page
    /// event; every other member is a static helper it reaches through the switch, except
    /// SetKbSearch, which is internal.
    /// </summary>
    public class KnowledgebasePageActions
    {
        /// <summary>
        /// Dispatches on the lowercased "action" request value, so "AddKnowledge" and
        /// "addknowledge" take the same branch; an action matching no case writes nothing at all.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            // The current handler must be a Page, because the IsPostBack tests below read it.
            Page page = (Page)context.Handler;
            switch (context.Request["action"].ToLower())
            {
                case  "addknowledge":
                    // Changing articles needs either of the two permissions, and the check runs
                    // before the postback test, so even a plain GET of this action is checked.
                    User.Current().CheckOrRolesRedirect(new[] { Enums.Permission.AlterKnowledgebaseArticles,
                        Enums.Permission.EditConfiguration });
                    // Only a postback performs the insert; a request that passes the check without
                    // posting back gets an empty response.
                    if (page.IsPostBack)
                    {
                        AddKnowledge();
                    }
                    break;
                case "delkbarticle":
                    // Deletion needs the same permissions as adding.
                    User.Current().CheckOrRolesRedirect(new[] { Enums.Permission.AlterKnowledgebaseArticles,
                        Enums.Permission.EditConfiguration });
                    // Unlike add and edit, deletion runs without a postback test.
                    DeleteKbArticle();
                    break;
                case "editkbarticle":
                    User.Current().CheckOrRolesRedirect(new[] { Enums.Permission.AlterKnowledgebaseArticles,
                        Enums.Permission.EditConfiguration });
                    // Saving an edit happens only on postback, after the same permission check as
                    // adding.
                    if (page.IsPostBack)
                    {
                        EditKnowledge();
                    }
                    break;
                case "editkblang":
                    User.Current().CheckOrRolesRedirect(new[] { Enums.Permission.AlterKnowledgebaseArticles,
                        Enums.Permission.EditConfiguration });
                    if (page.IsPostBack)
                    {
                        // Translation edits are saved only on postback.
                        EditKnowledgeTranslations();
                    }
                    break;
                case "getkbfile":
                    // Reading is allowed only when the first row of the cached "hdsetup" table has
                    // kbenabled true and either kbagentonly false or an agent user; with kbenabled
                    // true, kbagentonly true and a non-agent user, nothing is sent and no error is
                    // written.
                    if ((bool) ((DataTable) context.Application["hdsetup"]).Rows[0]["kbenabled"] &&
                        (!(bool) ((DataTable) context.Application["hdsetup"]).Rows[0]["kbagentonly"] ||
                         User.Current().IsAgent()))
                    {
                        getKbFile();
                    }
                    break;
                case "setkbsearch":
                    // Same read gate as file download; the search text is stored only when the
                    // knowledgebase is readable for this user.
                    if ((bool) ((DataTable) context.Application["hdsetup"]).Rows[0]["kbenabled"] &&
                        (!(bool) ((DataTable) context.Application["hdsetup"]).Rows[0]["kbagentonly"] ||
                         User.Current().IsAgent()))
                    {
                        SetKbSearch();
                    }
                    break;
                case "getkbcatamounts":
                    // Category counts use the same read gate as the other read actions.
                    if ((bool) ((DataTable) context.Application["hdsetup"]).Rows[0]["kbenabled"] &&
                        (!(bool) ((DataTable) context.Application["hdsetup"]).Rows[0]["kbagentonly"] ||
                         User.Current().IsAgent()))
                    {
                        GetKbCatMountsActions();
                    }
                    break;
                case "addknowledgebytick":
                    User.Current().CheckOrRolesRedirect(new[] { Enums.Permission.AlterKnowledgebaseArticles,
                        Enums.Permission.EditConfiguration });
                    // Creating an article from a ticket needs the article-editing permissions and
                    // a postback.
                    if (page.IsPostBack)
                    {
                        AddKnowledgeByTick();
                    }
                    break;
                case "importarticles":
                    User.Current().CheckOrRolesRedirect(new[] { Enums.Permission.AlterKnowledgebaseArticles,
                        Enums.Permission.EditConfiguration });
                    // The import reads its uploaded file right away, with no postback test.
                    ImportKnowledgebaseArticles();
                    break;
                case "kbsearchpreview":
                    // No gate here: KbSearchPreview filters the hits itself by category access.
                    KbSearchPreview();
                    break;
                case "getattachment":
                    // No gate here either: getKbAttachment checks the article's category and
                    // answers 404 when access is denied.
                    getKbAttachment();
                    break;
           }
        }

        #region private stuff

        /// <summary>
        /// Creates an article from the posted title, text and category and returns [title, new id].
        /// The row is inserted first with a provisional message so its id exists. Dragged images
        /// and uploads are then saved against that id, their placeholders are swapped into the
        /// message, and the final text is written back.
        /// </summary>
        private static void AddKnowledge()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsRet = new JsReturnObject();

            try
            {
                string name = context.Request["title"];
                // Sanitized before the first insert, so even the provisional message stored in the
                // row is cleaned HTML.
                string message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(context.Request["text"]);
                // A missing or non-numeric category makes int.Parse throw; the catch turns that
                // into an error response.
                int catId = int.Parse(context.Request["category"]);

                // The category must be in the session dictionary and map to true; a missing key or
                // a false value both end in the same error.
                if (!((Dictionary<int, bool>) context.Session["kbcategories"]).Keys.Contains(catId) ||
                    !((Dictionary<int, bool>) context.Session["kbcategories"])[catId])
                {
                    throw new Exception("You do not have edit rights for this knowledgebase category.");
                }

                // Reads the highest sortorder so the new article goes last: with a current maximum
                // of 41 it gets 42, and on an empty table it gets 1.
                DataTable sortorder =
                    DB.ExecuteDataset("SELECT TOP 1 sortorder FROM htblknowledgebase ORDER BY sortorder DESC");

                // Only this insert and the imports create rows here; createdby is filled in this
                // path but not in AddKnowledgeByTick or the CSV import.
                string q = "INSERT htblknowledgebase (name, message, categoryid, sortorder, createdby) VALUES (@p1, @p2, @p3, @p4, @p5)";

                IDbDataParameter[] p = new IDbDataParameter[5];
                p[0] = DB.NewDBParameter("@p1", name);
                p[1] = DB.NewDBParameter("@p2", message);
                p[2] = DB.NewDBParameter("@p3", catId);
                p[3] = DB.NewDBParameter("@p4",
                    (sortorder.Rows.Count > 0 ? int.Parse(sortorder.Rows[0][0].ToString()) + 1 : 1));
                p[4] = DB.NewDBParameter("@p5", User.Current().UserID);

                // The id from the insert is the kbid that attachments, translations and caches use
                // below.
                DB.ExecuteInsert(q, out var id, p);

                // ExtractDraggedImages takes the message by ref, so the text used from here on may
                // differ from what was inserted.
                var dragIds = GlobalActions.ExtractDraggedImages(ref message, TextType.Knowledgebase, id);
                int type = (int)TextType.Knowledgebase;
                Dictionary<TextAttachments, Object> dicNewAttachments = new Dictionary<TextAttachments, Object>();
                dicNewAttachments.Add(Enums.TextAttachments.FileCollection, context.Request.Files);
                // The posted inlineattachments count must parse as an integer; otherwise the catch
                // reports the FormatException message.
                dicNewAttachments.Add(Enums.TextAttachments.Inline, int.Parse(context.Request["inlineattachments"]));
                dicNewAttachments.Add(Enums.TextAttachments.Dragged, dragIds);
                // SaveTextAttachments returns a map from text in the message to its replacement;
                // each key is replaced everywhere it occurs in the message.
                var dicReplacements = GlobalActions.SaveTextAttachments((TextType)type, dicNewAttachments, id);
                foreach (var item in dicReplacements)
                {
                    message = message.Replace(item.Key, item.Value);
                }

                // Sanitized again because the replacements put new markup into text that was
                // already cleaned.
                message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(message);

                const string setnewtextq = "UPDATE htblknowledgebase SET message = @p1 WHERE kbid = @p2";

                IDbDataParameter[] anp = new IDbDataParameter[2];
                anp[0] = DB.NewDBParameter("@p1", message);
                anp[1] = DB.NewDBParameter("@p2", id);

                // This second write stores the message with the attachment references in place of
                // the provisional one.
                DB.ExecuteNonQuery(setnewtextq, anp);

                // A user working in any language other than English also gets a translation row
                // holding the same title and text under their language number.
                if (User.Current().Lang != Language.Eng)
                {    // Also insert into translations table.
                    const string q3 =
                        "INSERT htblknowledgebaseLang (kbid, language, name, message) VALUES (@p1, @p2, @p3, @p4)";

                    IDbDataParameter[] p3 = new IDbDataParameter[4];
                    p3[0] = DB.NewDBParameter("@p1", id);
                    p3[1] = DB.NewDBParameter("@p2", (int) User.Current().Lang);
                    p3[2] = DB.NewDBParameter("@p3", name);
                    p3[3] = DB.NewDBParameter("@p4", message);
                    DB.ExecuteNonQuery(q3, p3);
                }

                // The client receives the title and the new id as one added row.
                jsRet.AddedRows.Add(new string[] { name, id.ToString() });
                KBArticleController.UpdateKBArticle(id);
                KBCategoryController.UpdateKBCategory(catId);

                // Called with the new kbid after the controllers have been updated.
                GARTATRO.CF.KnowledgebaseActions.getT(id);
            }
            catch (Exception ex)
            {
                // The type test is exact, so CustomException messages go unlogged, while
                // subclasses of it and every other exception are written to the log file; either
                // way the message goes to the client.
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }

                jsRet.Error = true;
                jsRet.Emsg = ex.Message;
            }
            // Runs after the try and the catch, so the client always gets one JSON object, success
            // or error.
            page.Response.Write(jsRet.GetJson());
        }

        /// <summary>
        /// Deletes one article after checking edit rights on its current category, then removes its
        /// attachments and index entry and updates the controllers.
        /// </summary>
        private static void DeleteKbArticle()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsRet = new JsReturnObject();

            try
            {
                // The kbid comes from the request; a non-numeric value ends in the error response.
                int kbid = int.Parse(context.Request["kbid"]);

                string q1 = "SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1";
                IDbDataParameter[] p1 = new IDbDataParameter[1];
                p1[0] = DB.NewDBParameter("@p1", kbid);
                // The category is read before deleting because it is needed both for the rights
                // check and for the category update once the row is gone.
                int catId = int.Parse(DB.ExecuteScalar(q1, p1).ToString());

                if (!((Dictionary<int, bool>)context.Session["kbcategories"]).Keys.Contains(catId) || !((Dictionary<int, bool>)context.Session["kbcategories"])[catId])
                    throw new Exception("You do not have edit rights for this knowledgebase category.");

                const string q = "DELETE FROM htblknowledgebase WHERE kbid=@p1";

                IDbDataParameter[] p = new IDbDataParameter[1];
                p[0] = DB.NewDBParameter("@p1", kbid);

                // The DELETE statement goes through ExecuteDataset; the result set is not used.
                DB.ExecuteDataset(q, p);
                // Attachments and the Lucene index entry are removed by the kbid in text form.
                GlobalActions.CleanKBAttachments(kbid.ToString());
                KBLucene.RemoveFromIndex(kbid.ToString());
                // A single "ok" row tells the client the deletion went through.
                jsRet.AddedRows.Add(new string[] { "ok" });
                KBArticleController.DeleteKBArticle(kbid);
                // The category stored before deletion is passed on so it can be updated without
                // the article.
                KBCategoryController.UpdateKBCategory(catId);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }

                jsRet.Error = true;
                jsRet.Emsg = ex.Message;
            }
            page.Response.Write(jsRet.GetJson());

        }

        /// <summary>
        /// Saves an edited article. English users change the main record; other languages write a
        /// translation row and only touch the category and altered fields of the main record.
        /// Attachments listed for deletion are then removed, unless the main or any translated text
        /// still refers to them.
        /// </summary>
        private static void EditKnowledge()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsRet = new JsReturnObject();

            // These parses run before the try, so a missing or non-numeric kbid or category throws
            // out of the method instead of producing the JSON error.
            int kbid = int.Parse(context.Request["kbid"]);
            string name = context.Request["name"];
            string message = context.Request["text"];
            int catId = int.Parse(context.Request["category"]);

            try
            {
                string q1 = "SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1";
                IDbDataParameter[] p1 = new IDbDataParameter[1];
                p1[0] = DB.NewDBParameter("@p1", kbid);
                // The stored category is read so that rights are checked on where the article is
                // now, not only on where it is going.
                int oldCatId = int.Parse(DB.ExecuteScalar(q1, p1).ToString());

                // Moving an article needs edit rights on both categories: this check covers the
                // current one and the next covers the target.
                if (!((Dictionary<int, bool>)context.Session["kbcategories"]).Keys.Contains(oldCatId) || !((Dictionary<int, bool>)context.Session["kbcategories"])[oldCatId])
                    throw new Exception("You do not have edit rights for this knowledgebase category.");

                if (!((Dictionary<int, bool>)context.Session["kbcategories"]).Keys.Contains(catId) || !((Dictionary<int, bool>)context.Session["kbcategories"])[catId])
                    throw new Exception("You do not have edit rights for this knowledgebase category.");

                // Attachments are saved against the existing kbid before the message is stored, so
                // the saved text already holds their references.
                var dragIds = GlobalActions.ExtractDraggedImages(ref message, TextType.Knowledgebase, kbid);
                int type = (int)TextType.Knowledgebase;
                Dictionary<TextAttachments, Object> dicNewAttachments = new Dictionary<TextAttachments, Object>();
                dicNewAttachments.Add(Enums.TextAttachments.FileCollection, context.Request.Files);
                dicNewAttachments.Add(Enums.TextAttachments.Inline, int.Parse(context.Request["inlineattachments"]));
                dicNewAttachments.Add(Enums.TextAttachments.Dragged, dragIds);
                var dicReplacements = GlobalActions.SaveTextAttachments((TextType)type, dicNewAttachments, kbid);
                foreach (var item in dicReplacements)
                {
                    message = message.Replace(item.Key, item.Value);
                }

                // Sanitized after the replacements, so the stored text is the cleaned version of
                // the final markup.
                message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(message);

                // Only English edits rewrite the name and message of the main record.
                if (User.Current().Lang == Language.Eng)
                {
                    const string q =
                        "UPDATE htblknowledgebase SET name=@p1, message=@p4, categoryid=@p5, altered=GETDATE(), alteredby=@p6 WHERE kbid=@p3";

                    IDbDataParameter[] p = new IDbDataParameter[5];
                    p[0] = DB.NewDBParameter("@p1", name);
                    p[1] = DB.NewDBParameter("@p3", kbid);
                    p[2] = DB.NewDBParameter("@p4", message);
                    p[3] = DB.NewDBParameter("@p5", catId);
                    p[4] = DB.NewDBParameter("@p6", User.Current().UserID);

                    // Sets altered to the database server's GETDATE() and alteredby to the current
                    // user.
                    DB.ExecuteNonQuery(q, p);
                }
                else
                {
                    const string q1b = "SELECT name FROM htblknowledgebaseLang WHERE kbid = @p1 AND language = @p2";
                    IDbDataParameter[] p1b = new IDbDataParameter[2];
                    p1b[0] = DB.NewDBParameter("@p1", kbid);
                    p1b[1] = DB.NewDBParameter("@p2", (int)User.Current().Lang);
                    // Looks up an existing translation in the user's language to choose between
                    // insert and update.
                    DataTable dataLang = DB.ExecuteDataset(q1b, p1b);

                    if (dataLang.Rows.Count == 0)
                    { // Not present in translation table yet, so add it.


                        // First edit in this language: the translation row is created with the
                        // posted title and text.
                        const string q3 =
                            "INSERT htblknowledgebaseLang (kbid, language, name, message) VALUES (@p1, @p2, @p3, @p4)";

                        IDbDataParameter[] p3 = new IDbDataParameter[4];
                        p3[0] = DB.NewDBParameter("@p1", kbid);
                        p3[1] = DB.NewDBParameter("@p2", (int)User.Current().Lang);
                        p3[2] = DB.NewDBParameter("@p3", name);
                        p3[3] = DB.NewDBParameter("@p4", message);
                        DB.ExecuteNonQuery(q3, p3);
                    }
                    else
                    { // Update the translation table;

                        IDbDataParameter[] p4;
                        // A translation already exists, so its name and message are overwritten in
                        // place.
                        const string q4 = "UPDATE htblknowledgebaseLang SET name = @p1, message = @p2 WHERE kbid = @p3 AND language = @p4";

                        p4 = new IDbDataParameter[4];
                        p4[0] = DB.NewDBParameter("@p1", name);
                        p4[1] = DB.NewDBParameter("@p2", message);
                        p4[2] = DB.NewDBParameter("@p3", kbid);
                        p4[3] = DB.NewDBParameter("@p4", (int)User.Current().Lang);
                        DB.ExecuteNonQuery(q4, p4);

                    }

                    // Also update the main record (but just alteredtimestamp and category);
                    const string q6 = "UPDATE htblknowledgebase SET altered=GETDATE(), alteredby=@p6, categoryid=@p5 WHERE kbid=@p3";

                    IDbDataParameter[] p6 = new IDbDataParameter[3];
                    p6[0] = DB.NewDBParameter("@p3", kbid);
                    p6[1] = DB.NewDBParameter("@p5", catId);
                    p6[2] = DB.NewDBParameter("@p6", User.Current().UserID);

                    DB.ExecuteNonQuery(q6, p6);

                }
                //delete files
                var files = context.Request["filestodelete"];
                // File ids in "filestodelete" are separated by "|||".
                string[] stringSeparators = new string[] { "|||" };
                // RemoveEmptyEntries makes an empty field give zero entries, so nothing below
                // runs; "a|||b" gives two.
                var filescsv = files.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                if (filescsv.Length > 0)
                {
                    // Every message of the article, main and translations, is read back after the
                    // save to collect the content ids still in use.
                    string q = "SELECT message FROM htblknowledgebase WHERE kbid = @kbid";
                    IDbDataParameter[] p = new IDbDataParameter[1];
                    p[0] = DB.NewDBParameter("@kbid", kbid);
                    DataTable articleDataT = DB.ExecuteDataset(q, p);

                    string q2 = "SELECT message FROM htblknowledgebaseLang WHERE kbid = @kbid";
                    IDbDataParameter[] p2 = new IDbDataParameter[1];
                    p2[0] = DB.NewDBParameter("@kbid", kbid);
                    DataTable articleDataT2 = DB.ExecuteDataset(q2, p2);


                    List<String> foundcids = new List<string>();
                    foreach (DataRow item in articleDataT.Rows)
                    {
                        string articleMessage = item["message"].ToString();
                        // Each match covers src="cid:...". The 9-character prefix src="cid: and
                        // the closing quote are cut off, so src="cid:img1@x" yields img1@x, stored
                        // in lower case with no duplicates.
                        foreach (Match item2 in Regex.Matches(articleMessage, "src=\"cid:(.+?)\""))
                        {
                            if (!foundcids.Contains(item2.Value.Substring(9, item2.Value.Length - 10).ToLower()))
                            {
                                foundcids.Add(item2.Value.Substring(9, item2.Value.Length - 10).ToLower());
                            }
                        }
                    }
                    // Translated texts count too, so a file still shown in any language is kept.
                    foreach (DataRow item in articleDataT2.Rows)
                    {
                        string articleMessage = item["message"].ToString();
                        foreach (Match item2 in Regex.Matches(articleMessage, "src=\"cid:(.+?)\""))
                        {
                            if (!foundcids.Contains(item2.Value.Substring(9, item2.Value.Length - 10).ToLower()))
                            {
                                foundcids.Add(item2.Value.Substring(9, item2.Value.Length - 10).ToLower());
                            }
                        }
                    }
                    // A listed file is deleted only when no stored text refers to its content id;
                    // the comparison is case-insensitive because both sides are lowercased.
                    foreach (var item in filescsv)
                    {
                        if (!foundcids.Contains(item.ToLower()))
                        {
                            // Each delete is wrapped on its own, so a failed delete is ignored and
                            // the loop goes on with the next file.
                            try
                            {
                                string qd = "DELETE FROM htblknowledgebaseattachments WHERE contentid = @contentid AND kbid = @kbid";
                                IDbDataParameter[] pd = new IDbDataParameter[2];
                                pd[0] = DB.NewDBParameter("@contentid", item);
                                pd[1] = DB.NewDBParameter("@kbid", kbid);
                                DB.ExecuteNonQuery(qd, pd);
                            }
                            catch
                            { }
                        }
                    }
                }
                // The client receives the name and the category id the article now has.
                jsRet.AddedRows.Add(new string[] { name, catId.ToString() });
                KBArticleController.UpdateKBArticle(kbid);
                // Both categories are passed to UpdateKBCategory only when the article moved;
                // within one category the article update is enough.
                if (catId != oldCatId)
                {
                    KBCategoryController.UpdateKBCategory(catId);
                    KBCategoryController.UpdateKBCategory(oldCatId);
                }


                GARTATRO.CF.KnowledgebaseActions.getT(kbid);

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }

                jsRet.Error = true;
                jsRet.Emsg = ex.Message;
            }
            page.Response.Write(jsRet.GetJson());
        }

        /// <summary>
        /// Rewrites all language versions of an article at once. Every translation row is deleted,
        /// then one is inserted for each enabled language except key 1. The text for key 1 is
        /// written into the main record instead.
        /// </summary>
        private static void EditKnowledgeTranslations()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsRet = new JsReturnObject();

            const string q0 = "DELETE FROM htblknowledgebaseLang WHERE kbid = @p1";
            const string q2 = "INSERT htblknowledgebaseLang (kbid, [language], name, message) VALUES (@p1,@p2,@p3,@p4)";
            const string q3 = "UPDATE htblknowledgebase SET name = @p1, message = @p3, altered=GETDATE(), alteredby=@p6 WHERE kbid = @p2";

            try
            {
                // This action takes the article id from "id", not "kbid" as the other handlers do.
                int kbid = int.Parse(context.Request["id"]);

                string q1 = "SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1";
                IDbDataParameter[] p1 = new IDbDataParameter[1];
                p1[0] = DB.NewDBParameter("@p1", kbid);
                int oldCatId = int.Parse(DB.ExecuteScalar(q1, p1).ToString());

                // Only the current category is checked, because this action does not change the
                // category.
                if (!((Dictionary<int, bool>)context.Session["kbcategories"]).Keys.Contains(oldCatId) || !((Dictionary<int, bool>)context.Session["kbcategories"])[oldCatId])
                    throw new Exception("You do not have edit rights for this knowledgebase category.");

                IDbDataParameter[] p0 = new IDbDataParameter[] { DB.NewDBParameter("@p1", context.Request["id"]) };

                // Existing translations are deleted before the new ones are built, so a language
                // left out below ends up with no row.
                DB.ExecuteNonQuery(q0, p0);
                // One slot per Language value, indexed by the value minus one: with values 1 to 3
                // the array has three slots and language 2 lands at index 1.
                string[] translations = new string[Enum.GetValues(typeof(Language)).Length];

                foreach (Language item in Enum.GetValues(typeof(Language)))
                {
                    // Field "lang{n}x" carries the body for language n; a missing field counts as
                    // empty text.
                    string message = context.Request["lang" + (int)item + "x"] ?? "";
                    var dragIds = GlobalActions.ExtractDraggedImages(ref message, TextType.Knowledgebase, kbid);
                    int type = (int)TextType.Knowledgebase;
                    Dictionary<TextAttachments, Object> dicNewAttachments = new Dictionary<TextAttachments, Object>();
                    // Only dragged images are processed here; no uploaded file collection or
                    // inline count is passed for translations.
                    dicNewAttachments.Add(Enums.TextAttachments.Dragged, dragIds);
                    var dicReplacements = GlobalActions.SaveTextAttachments((TextType)type, dicNewAttachments, kbid);
                    foreach (var entry in dicReplacements)
                    {
                        message = message.Replace(entry.Key, entry.Value);
                    }
                    message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(message);
                    // Each body is sanitized after its replacements and then stored at its
                    // language's slot.
                    translations[(int)item - 1] = message;

                }

                // The set of languages comes from the cache, so only languages enabled there get a
                // translation row.
                Dictionary<int, LanguageModel> langdic = (Dictionary<int, LanguageModel>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.Languages);

                foreach (KeyValuePair<int, LanguageModel> item in langdic.Where((entry) => entry.Value.Enabled))
                {
                    // Key 1 is skipped here because its text goes into the main record below.
                    if (item.Key != 1)
                    {
                        IDbDataParameter[] p = new IDbDataParameter[5];
                        p[0] = DB.NewDBParameter("@p1", kbid);
                        p[1] = DB.NewDBParameter("@p2", item.Key);
                        // Field "lang{n}" carries the title for language n.
                        p[2] = DB.NewDBParameter("@p3", context.Request["lang" + item.Key]);
                        p[3] = DB.NewDBParameter("@p4", translations[item.Key - 1]);
                        p[4] = DB.NewDBParameter("@p5", context.Request["lang" + (int)item.Key + "xx"] ?? "");

                        DB.ExecuteNonQuery(q2, p);
                    }
                }

                IDbDataParameter[] p3 = new IDbDataParameter[5];
                p3[0] = DB.NewDBParameter("@p2", kbid);
                // Title and body of language 1 become the main record's name and message, together
                // with altered and alteredby.
                p3[1] = DB.NewDBParameter("@p1", context.Request["lang1"]);
                p3[2] = DB.NewDBParameter("@p3", translations[0]);
                p3[3] = DB.NewDBParameter("@p4", context.Request["lang1xx"] ?? "");
                p3[4] = DB.NewDBParameter("@p6", User.Current().UserID);

                DB.ExecuteNonQuery(q3, p3);
                // Called with the kbid once all rows are written, followed by the article update;
                // the category update is not needed because the category is unchanged.
                GARTATRO.CF.KnowledgebaseActions.getT(kbid);
                KBArticleController.UpdateKBArticle(kbid);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }

                jsRet.Error = true;
                jsRet.Emsg = ex.Message;
            }
            page.Response.Write(jsRet.GetJson());

        }

        /// <summary>
        /// Sends a file from the Knowledgebase/kbfiles folder under PathPrefix as a download,
        /// keeping the posted name as the attachment name.
        /// </summary>
        private static void getKbFile()
        {
            HttpContext context = HttpContext.Current;
            var file = context.Request["file"].ToString();
            // Splitting on a separator gives one part only when the separator is absent, so a name
            // with a backslash is ignored.
            if (file.Split('\\').Count() == 1)
            {
                var file2 = context.Request["file"].ToString();
                // The same test for forward slashes: "a/b.pdf" splits into two parts and nothing
                // is sent, while "b.pdf" passes.
                if (file2.Split('/').Count() == 1) //make sure to get only the filename
                {
                    context.Response.AddHeader("Content-Disposition",
                        "attachment; filename=\"" + context.Request["file"] + "\"");
                    context.Response.ContentType = "application/octet-stream";
                    // TransmitFile writes the file into the response, and the Flush sends it.
                    context.Response.TransmitFile(General.PathPrefix() + "Knowledgebase/kbfiles/" + context.Request["file"]);
                    context.Response.Flush();
                }
            }
        }

        /// <summary>
        /// Keeps the posted search text in Session["kbsrch"] for later page loads; it writes no
        /// response, and any exception is swallowed.
        /// </summary>
        internal static void SetKbSearch()
        {
            try
            {
                HttpContext context = HttpContext.Current;
                var search = context.Request["search"];
                context.Session["kbsrch"] = search;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns [id, name, article count] for each cached category, read while holding the
        /// category cache's lock object.
        /// </summary>
        private static void GetKbCatMountsActions()
        {
            JsReturnObject jsRet = new JsReturnObject();
            Page page = (Page)HttpContext.Current.Handler;
            try
            {
                // Locks on the object cached under KBCategories_lock, so this read takes turns
                // with other code that locks the same object.
                lock (CacheController.GetFromCache(CacheItem.KBCategories_lock))
                {
                    // Works on a cloned copy of the categories, so the rows reflect one snapshot.
                    foreach (var catg in KBCategoryController.GetClonedCachedKbCategories().Values)
                    {
                        jsRet.AddedRows.Add(new string[]{
                                                              catg.KBCatergoryID.ToString(),
                                                              catg.Name,
                                                              catg.ArticleCount.ToString(),
                                                            });
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }

                jsRet.Error = true;
                jsRet.Emsg = ex.Message;
            }

            page.Response.Write(jsRet.GetJson());
        }

        /// <summary>
        /// Creates an article like AddKnowledge, then links the attachments of the given ticket's
        /// notes to it, except those whose fileid is listed in "filestodelete". Any failure deletes
        /// the main row again.
        /// </summary>
        private static void AddKnowledgeByTick()
        {

            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject jsRet = new JsReturnObject();
            // Starts at 0 so the catch has a value to use; a failure before the insert deletes
            // with kbid 0.
            int id = 0;

            try
            {
                string name = context.Request["title"];
                string message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(context.Request["text"]);
                int catId = int.Parse(context.Request["category"]);
                int tick = int.Parse(context.Request["tick"]);
                var files = context.Request["filestodelete"];
                string[] stringSeparators = new string[] { "|||" };
                // Here the list holds file ids compared with htblfiles.fileid;
                // StringSplitOptions.None keeps empty entries, which match no id.
                var filescsv = files.Split(stringSeparators, StringSplitOptions.None);

                // Edit rights on the target category are checked before anything is written.
                if (!((Dictionary<int, bool>)context.Session["kbcategories"]).Keys.Contains(catId) || !((Dictionary<int, bool>)context.Session["kbcategories"])[catId])
                {
                    throw new Exception("You do not have edit rights for this knowledgebase category.");
                }

                // Same sort rule as AddKnowledge: the current maximum plus one, or 1 on an empty
                // table.
                DataTable sortorder = DB.ExecuteDataset("SELECT TOP 1 sortorder FROM htblknowledgebase ORDER BY sortorder DESC");

                // This insert fills no createdby column.
                string q = "INSERT htblknowledgebase (name, message, categoryid, sortorder) VALUES (@p1, @p2, @p3, @p4)";

                IDbDataParameter[] p = new IDbDataParameter[4];
                p[0] = DB.NewDBParameter("@p1", name);
                p[1] = DB.NewDBParameter("@p2", message);
                p[2] = DB.NewDBParameter("@p3", catId);
                p[3] = DB.NewDBParameter("@p4", (sortorder.Rows.Count > 0 ? int.Parse(sortorder.Rows[0][0].ToString()) + 1 : 1));

                // The out parameter updates the outer id, so the catch deletes exactly this row on
                // a later failure.
                DB.ExecuteInsert(q, out id, p);

                var dragIds = GlobalActions.ExtractDraggedImages(ref message, TextType.Knowledgebase, id);
                int type = (int)TextType.Knowledgebase;
                Dictionary<TextAttachments, Object> dicNewAttachments = new Dictionary<TextAttachments, Object>();
                dicNewAttachments.Add(Enums.TextAttachments.FileCollection, context.Request.Files);
                dicNewAttachments.Add(Enums.TextAttachments.Inline, int.Parse(context.Request["inlineattachments"]));
                dicNewAttachments.Add(Enums.TextAttachments.Dragged, dragIds);
                var dicReplacements = GlobalActions.SaveTextAttachments((TextType)type, dicNewAttachments, id);
                foreach (var item in dicReplacements)
                {
                    message = message.Replace(item.Key, item.Value);
                }

                message = Vereyon.Web.HtmlSanitizer.SanitizeHtml(message);

                const string setnewtextq = "UPDATE htblknowledgebase SET message = @p1 WHERE kbid = @p2";

                IDbDataParameter[] anp = new IDbDataParameter[2];
                anp[0] = DB.NewDBParameter("@p1", message);
                anp[1] = DB.NewDBParameter("@p2", id);

                // The message with attachment references replaces the provisional text, as in
                // AddKnowledge.
                DB.ExecuteNonQuery(setnewtextq, anp);

                // Non-English users also get a translation row with the same title and text.
                if (User.Current().Lang != Language.Eng)
                {    // Also insert into translations table.
                    const string q3 =
                        "INSERT htblknowledgebaseLang (kbid, language, name, message) VALUES (@p1, @p2, @p3, @p4)";

                    IDbDataParameter[] p3 = new IDbDataParameter[4];
                    p3[0] = DB.NewDBParameter("@p1", id);
                    p3[1] = DB.NewDBParameter("@p2", (int)User.Current().Lang);
                    p3[2] = DB.NewDBParameter("@p3", name);
                    p3[3] = DB.NewDBParameter("@p4", message);
                    DB.ExecuteNonQuery(q3, p3);
                }

                jsRet.AddedRows.Add(new string[] { name, id.ToString() });

                // Collects every file attached to any note of the ticket whose id was posted as
                // "tick", with its name, content id and media type.
                const string q2 = "SELECT htblfiles.fileid, htblfiles.uid AS thefile, htblattachements.filename, htblattachements.contentid, htblattachements.mediatype FROM htblnotes INNER JOIN htblattachements ON htblnotes.noteid = htblattachements.noteid INNER JOIN htblfiles ON htblattachements.fileid = htblfiles.fileid\r\n                        WHERE (htblnotes.ticketid = @tid)";
                IDbDataParameter[] p2 = new IDbDataParameter[1];
                p2[0] = DB.NewDBParameter("@tid", tick);

                var dataT = DB.ExecuteDataset(q2, p2);

                foreach (DataRow item in dataT.Rows)
                {
                    // A file is linked unless its fileid appears in the delete list; with the list
                    // "12|||40", file 12 is skipped and file 13 is linked.
                    if (filescsv.ToList().IndexOf(item["fileid"].ToString()) == -1) //if file is not in the list of files to delete
                    {
                        // Only a link row is added: it points at the existing fileid and keeps the
                        // note's content id, so inline references still resolve.
                        const string q1 = "INSERT INTO htblknowledgebaseattachments(kbid,fileid,contentid,mediatype,filename) VALUES(@kbid,@fileid,@contentid,@mediatype,@filename)";

                        IDbDataParameter[] p1 = new IDbDataParameter[5];
                        p1[0] = DB.NewDBParameter("@kbid", id);
                        p1[1] = DB.NewDBParameter("@fileid", item["fileid"]);
                        p1[2] = DB.NewDBParameter("@contentid", item["contentid"]);
                        p1[3] = DB.NewDBParameter("@mediatype", item["mediatype"]);
                        p1[4] = DB.NewDBParameter("@filename", item["filename"]);
                        DB.ExecuteDataset(q1, p1);
                    }
                }

                KBArticleController.UpdateKBArticle(id);
                KBCategoryController.UpdateKBCategory(catId);

                GARTATRO.CF.KnowledgebaseActions.getT(id);
            }
            catch (Exception ex)
            {
                // The failure path deletes the main article row with the current id before logging
                // and reporting the error.
                const string q3 = "DELETE FROM htblknowledgebase WHERE kbid = @p1";
                IDbDataParameter[] p3 = new IDbDataParameter[1];
                p3[0] = DB.NewDBParameter("@p1", id);
                DB.ExecuteNonQuery(q3, p3);

                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }

                jsRet.Error = true;
                jsRet.Emsg = ex.Message;
            }
            page.Response.Write(jsRet.GetJson());
        }

        /// <summary>
        /// Imports articles from an uploaded CSV file in two passes. The first checks every row and
        /// collects the errors per row number. The second inserts rows only when no error was
        /// found, and its inserted ids are deleted again if any insert fails. The result is written
        /// as a JSON string built here by hand.
        /// </summary>
        private static void ImportKnowledgebaseArticles()
        {
            HttpContext context = HttpContext.Current;
            // The upload is taken from the first file of the request.
            HttpPostedFile itemfile = (HttpPostedFile)context.Request.Files[0];
            string errors = "";
            bool hasErrors = false;
            List<string[]> parsedcontents = new List<string[]>();
            // The response is cleared because the reply is written straight to it instead of
            // through a JsReturnObject.
            context.Response.Clear();
            int wrongrows = 0;
            List<int> artilcleids = new List<int>();
            Dictionary<int, string> rowerrors = new Dictionary<int, string>();
            List<int> wrongrowscsv = new List<int>();

            // An empty upload skips the whole import and reports the allowed size instead.
            if(itemfile.ContentLength > 0)
            {
                try
                {
                    string cat = "";
                    string title = "";
                    string text;
                    string attachments = "";

                    // Extension test only, in lower case: "Articles.CSV" passes and "articles.txt"
                    // fails.
                    if (System.IO.Path.GetExtension(itemfile.FileName).ToLower() != ".csv")
                    {
                        errors += "Only file extension .csv allowed.";
                        throw new CustomException(errors, "");
                    }

                    using (Stream stream = itemfile.InputStream)
                    {
                        // The stream is closed once parsing ends; each row becomes an array of
                        // fields, and row 0 is the header.
                        parsedcontents = General.ParseCSV(stream);
                    }

                    //header row
                    cat = parsedcontents[0][0].ToLower().Trim();
                    // The header must read category, title, text, attachments in that order,
                    // compared trimmed and in lower case.
                    title = parsedcontents[0][1].ToLower().Trim();
                    text = parsedcontents[0][2].ToLower().Trim();
                    attachments = parsedcontents[0][3].ToLower().Trim();

                    // Cloned caches are used for lookups, so inserts in this run do not change
                    // them.
                    Dictionary<int, KBCategory> categories = KBCategoryController.GetClonedCachedKbCategories();
                    Dictionary<int, KBArticle> titles = KBArticleController.GetClonedCachedArticles();
                    // Titles seen so far in this file, so two rows with the same title are both
                    // reported.
                    List<string> newtitles = new List<string>();
                    if (cat == "category" && title == "title" && attachments == "attachments" && text == "text")
                    {
                        // First pass: each data row is checked, and all its problems are joined
                        // into one message. The row number is the list index, so the first row
                        // after the header is 1.
                        for (int i = 1; i < parsedcontents.Count; i++)
                        {
                            try
                            {
                                // Column 0 is the category name, column 1 the title and column 3
                                // the attachment list; the text column is read only in the second
                                // pass.
                                cat = parsedcontents[i][0];
                                title = Vereyon.Web.HtmlSanitizer.SanitizeHtml(parsedcontents[i][1]);
                                attachments = parsedcontents[i][3];
                                string rowerror = "";
                                // Categories match by exact name; when one exists, the session
                                // dictionary must give it a true edit right.
                                if (!categories.Any(entry => entry.Value.Name == cat))
                                    rowerror += "Category '" + cat + "' does not exist. ";
                                else if (!((Dictionary<int, bool>)context.Session["kbcategories"]).TryGetValue(categories.First(entry => entry.Value.Name == cat).Value.KBCatergoryID, out bool canEdit) || !canEdit)
                                    rowerror += "You do not have edit rights for this knowledgebase category. ";
                                // The title is checked after sanitizing, so markup removed by the
                                // sanitizer does not count against it.
                                if (string.IsNullOrWhiteSpace(title) || title.Contains("<script>"))
                                    rowerror += "Title is empty or contains illegal characters.";
                                // Existing article names are compared with the sanitized title
                                // exactly, case included.
                                if (titles.Any(entry => entry.Value.Name == title))
                                    rowerror += "This title is already in use. ";
                                if (newtitles.Contains(title))
                                    rowerror += "This title is already used in the import file. ";
                                // The title is recorded even for a failing row, so a later row
                                // repeating it is flagged too.
                                newtitles.Add(title);
                                // Attachment names are separated by "|", with empty entries
                                // dropped: "a.pdf||b.png" names two files.
                                var attchmentslist = attachments.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                                foreach (var item in attchmentslist)
                                {
                                    // Each file must exist in the knowledgebase file folder; a
                                    // name leading out of it gets a null path and so fails this
                                    // test.
                                    if (!File.Exists(KbImportFilePath(item)))
                                        rowerror += "File '" + item + "' does not exist. ";
                                }

                                if (rowerror != "")
                                {
                                    // Throwing moves the row's errors into the catch below, which
                                    // records them under the row number.
                                    throw new CustomException(rowerror, "");
                                }
                            }
                            catch (Exception ex)
                            {
                                wrongrows++;

                                // Keyed by row number, so each row adds at most once per pass;
                                // errors keeps the last message seen.
                                rowerrors.Add(i, ex.Message);
                                errors = ex.Message;
                                hasErrors = true;
                            }
                        }
                        // Second pass, reached only when every row passed the first.
                        if(!hasErrors)
                        {
                            for (int i = 1; i < parsedcontents.Count; i++)
                            {
                                try
                                {
                                    cat = parsedcontents[i][0];
                                    title = Vereyon.Web.HtmlSanitizer.SanitizeHtml(parsedcontents[i][1]);
                                    text = Vereyon.Web.HtmlSanitizer.SanitizeHtml(parsedcontents[i][2]);
                                    attachments = parsedcontents[i][3];


                                    // The first category with a matching name is used.
                                    int catid = categories.Where(entry => entry.Value.Name == cat).First().Value.KBCatergoryID;
                                    var attchmentslist = attachments.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries).ToList();

                                    // The maximum sortorder is read again for each row, so
                                    // consecutive rows get increasing values: with a maximum of 10
                                    // the first two rows get 11 and 12.
                                    DataTable sortorder = DB.ExecuteDataset("SELECT TOP 1 sortorder FROM htblknowledgebase ORDER BY sortorder DESC");

                                    int sortorderint = sortorder.Rows.Count > 0 ? int.Parse(sortorder.Rows[0][0].ToString()) + 1 : 1;

                                    int id;
                                    const string q = "INSERT into htblknowledgebase (name, message, categoryid, sortorder) VALUES (@p1, @p2, @p3, @p4)";

                                    IDbDataParameter[] p = new IDbDataParameter[4];
                                    p[0] = DB.NewDBParameter("@p1", title);
                                    p[1] = DB.NewDBParameter("@p2", text);
                                    p[2] = DB.NewDBParameter("@p3", catid);
                                    p[3] = DB.NewDBParameter("@p4", sortorderint);

                                    DB.ExecuteInsert(q, out id, p);
                                    // Each inserted id is kept for deletion on failure, or for the
                                    // controller updates on success.
                                    artilcleids.Add(id);

                                    foreach (var att in attchmentslist)
                                    {
                                        // Attachments are read from the import folder and linked
                                        // one by one through AddKBAttachment.
                                        AddKBAttachment(att, id);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    wrongrows++;

                                    rowerrors.Add(i, ex.Message);
                                    errors = ex.Message;
                                    hasErrors = true;
                                }
                            }
                        }

                        // The audit entry is written whenever the header is valid, whether or not
                        // rows failed.
                        AuditLog.Log(2, "Imported a .CSV-file containing knowledgebase articles. (Import Knowledgebase Articles)", User.Current());
                    }
                    else
                    {
                        // A wrong header ends the import before any row is read.
                        throw new System.ArgumentException("The CSV-file has a wrong format.");
                    }
                }
                catch (Exception ex)
                {
                    // This outer catch logs every exception, CustomException included.
                    ErrorLogging.LogToFile(ex, "");
                    hasErrors = true;
                    errors = ex.Message;

                }
            }
            else
            {
                // The limit shown comes from the application-level MaxFileSize value.
                errors = "Filesize has to be between 0MB and " + context.Application["MaxFileSize"] + "MB.";
                hasErrors = true;
            }


            if (hasErrors)
            {

                // On any error the main rows inserted in this run are deleted, so an import with
                // an error leaves none of its main rows behind.
                foreach (var item in artilcleids)
                {
                    const string q = "DELETE FROM htblknowledgebase WHERE kbid = @p1";
                    IDbDataParameter[] p = new IDbDataParameter[1];
                    p[0] = DB.NewDBParameter("@p1", item);
                    DB.ExecuteNonQuery(q, p);
                }

            }
            else
            {
                // On success each new article is passed to the article update and to getT, and
                // afterwards all categories are updated at once.
                foreach (var item in artilcleids)
                {
                    KBArticleController.UpdateKBArticle(item);
                    GARTATRO.CF.KnowledgebaseActions.getT(item);
                }
                KBCategoryController.UpdateAllKBCategories(); // the categories' article counts, as an added article's category is renewed
            }

            // Builds the per-row error objects by hand. Each message has backslashes doubled, CRLF
            // pairs removed, quotes escaped and lone CR or LF written as \r and \n, so 'A"B'
            // becomes 'A\"B'.
            StringBuilder sb = new StringBuilder();
            foreach (var item in rowerrors.Keys)
            {
                var error = rowerrors[item];
                error = error.Replace("\\", "\\\\");
                error = Regex.Replace(error, @"\r\n", "");
                error = error.Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n");
                sb.Append("{\"rowNumber\": " + item + ",\"message\": \"" + error + "\"},");
            }
            // The comma after the last object is trimmed, and an empty dictionary gives an empty
            // array.
            var rowerrorsstring = sb.ToString().TrimEnd(',');
            // The main message gets backslash doubling and CRLF removal.
            errors = errors.Replace("\\", "\\\\");
            errors = Regex.Replace(errors, @"\r\n", "");
            // success is the number of inserted articles, or 0 when there were errors; failure
            // counts the failed rows of both passes; all CR and LF characters are removed from the
            // finished string.
            context.Response.Write(("{ \"error\":" + hasErrors.ToString().ToLower() + ", \"rowerrors\" : [" + rowerrorsstring + "] , \"message\":\"" + errors + "\", \"success\":" + (hasErrors ? 0 : artilcleids.Count) + ", \"failure\":" + wrongrows + ", \"failedRows\":\"" + string.Join(",", wrongrowscsv.ToArray()) + "\"}").Replace("\r", "").Replace("\n", ""));
        }

        /// <summary>
        /// Stores one file from the import folder as an attachment and links it to an article; a
        /// fileid of 0 from the conversion means no link row is written.
        /// </summary>
        private static void AddKBAttachment(string path, int kbid)
        {
            int fileid = 0;
            string contentid;
            // The stream is closed as soon as ConvertStreamToAttachment has read it.
            using (FileStream filestreamnewfile = File.OpenRead(KbImportFilePath(path)))
            {
                fileid = GlobalActions.ConvertStreamToAttachment(filestreamnewfile);
            }

            if (fileid != 0)
            {
                // The file name without folders is the base for the content id and the stored file
                // name.
                contentid = Path.GetFileName(path);

                // The default media type is used when the registry has no entry for the extension.
                string mediatype = "application/octet-stream";
                try
                {
                    // The media type comes from the "Content Type" value under the extension's key
                    // in HKEY_CLASSES_ROOT; a missing key or value throws and is ignored here.
                    Microsoft.Win32.RegistryKey keyReg = Microsoft.Win32.Registry.ClassesRoot;
                    Microsoft.Win32.RegistryKey keySubKey = keyReg.OpenSubKey(Path.GetExtension(path));
                    mediatype = keySubKey.GetValue("Content Type").ToString();
                }
                catch
                {

                }


                const string linkusertickq =
                    "INSERT INTO htblknowledgebaseattachments(kbid,fileid,contentid,mediatype,filename) VALUES(@kbid,@fileid,@contentid,@mediatype,@filename)";

                IDbDataParameter[] linkusertickp = new IDbDataParameter[5];
                linkusertickp[0] = DB.NewDBParameter("@kbid", kbid);
                linkusertickp[1] = DB.NewDBParameter("@fileid", fileid);
                linkusertickp[2] = DB.NewDBParameter("@contentid", (contentid.Length <= 256 ? contentid : contentid.Substring(0, 256)) + "@" + fileid + "." + fileid);
                linkusertickp[3] = DB.NewDBParameter("@mediatype", mediatype);
                // The stored file name has the same 256-character cut.
                linkusertickp[4] = DB.NewDBParameter("@filename", contentid.Length <= 256 ? contentid : contentid.Substring(0, 256));

                DB.ExecuteDataset(linkusertickq, linkusertickp);
            }
        }

        /// <summary>The file an import row names, in the knowledgebase's file folder; null where the name leads out of it.</summary>
        private static string KbImportFilePath(string file)
        {
            // The folder comes from FolderMethods for LSFolder.KbFiles.
            string folder = FolderMethods.GetPath(LSFolder.KbFiles);
            // Path.Combine returns the second argument alone when it is rooted, and "..\x" still
            // leads upward once combined, so the result is tested with IsInFolder below.
            string path = Path.Combine(folder, file);
            // Callers passing null to File.Exists get false, which the import reports as a missing
            // file.
            return CF.LicenseActions.IsInFolder(folder, path) ? path : null;
        }

        /// <summary>
        /// Returns the ids and display names of up to ten Lucene search hits, limited to categories
        /// this user may see.
        /// </summary>
        private static void KbSearchPreview()
        {

            JsReturnObject jsRet = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            try
            {
                // Holds the categories whose hits may be shown, by category id.
                Dictionary<int, KBCategory> dicCategories = new Dictionary<int, KBCategory>();

                //Check access rights
                var kbcategories = KBCategoryController.GetClonedCachedKbCategories();
                Dictionary<int, KBArticle> top10matches = new Dictionary<int, KBArticle>();
                foreach (var item in kbcategories)
                {
                    // A category is visible when open to users, or when the user is an agent and
                    // the category appears in the session dictionary, whatever its edit flag.
                    if (item.Value.UserAccess || (User.Current().IsAgent() && ((Dictionary<int, bool>)context.Session["kbcategories"]).Keys.Contains(item.Value.KBCatergoryID)))
                    {
                        dicCategories.Add(item.Value.KBCatergoryID, item.Value);
                    }
                }

                //search kbsearch
                var searchterms = context.Request["search"];
                // KBLucene.DoSearch returns one row per hit, with a categoryid column used for
                // filtering.
                System.Data.DataTable dt = KBLucene.DoSearch(searchterms);
                Dictionary<int, KBArticle> articlecontainer = new Dictionary<int, KBArticle>();

                foreach (DataRow item in dt.Rows)
                {
                    var catid = int.Parse(item["categoryid"].ToString());
                    // Hits in categories not visible to this user are dropped.
                    if (dicCategories.TryGetValue(catid, out _))
                    {
                        var artdt = GARTATRO.Controllers.KBArticleController.GetModels(catid);
                        // Each visible row becomes a KBArticle through ParseDataRow, using the
                        // models of its category.
                        var article = GARTATRO.Controllers.KBArticleController.ParseDataRow(item,artdt);
                        // Add throws on a second row with the same article id, and that ends in
                        // the error response.
                        articlecontainer.Add(article.KBArticleID, article);
                    }
                }

                if (articlecontainer.Values.Count > 0)
                {
                    // Without any visible hit the dictionary stays empty, and no rows are
                    // returned.
                    top10matches = articlecontainer;
                }

                int offset= 0;
                foreach (KeyValuePair<int, KBArticle> kVp in top10matches)
                {
                    // The counter is tested before it is raised: entries with counter values 0 to
                    // 9 are written, and the eleventh stops the loop.
                    if (offset++ > 9)
                        break;

                    // The highlighted name is used when non-empty, otherwise the translated name;
                    // both are HTML-encoded before being sent.
                    jsRet.AddedRows.Add(new string[] { kVp.Value.KBArticleID.ToString(),
                        kVp.Value.HighlightName == "" ? HttpUtility.HtmlEncode(kVp.Value.GetNameTranslation()) : HttpUtility.HtmlEncode(kVp.Value.HighlightName)
                    });
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex, ""); }

                jsRet.Error = true;
                jsRet.Emsg = ex.Message;
            }
        
            // The page is fetched only here, for writing the response after success or failure.
            Page page = (Page)HttpContext.Current.Handler;
            page.Response.Write(jsRet.GetJson());
        }

        /// <summary>
        /// Sends one stored helpdesk file as a download after checking access through the article's
        /// category. Every failure, denied access included, ends in an empty 404 response.
        /// </summary>
        private static void getKbAttachment()
        {
            HttpContext context = HttpContext.Current;
            try
            {
                // fileuid names the stored file and is the download name unless a kbid is given.
                var uid = context.Request["fileuid"].Trim();
                string filename = uid;
                // With a numeric kbid, the download name is the stored file name of that file's
                // attachment on that article.
                if (int.TryParse(context.Request["kbid"], out int kbid))
                {
                    string q0 = "SELECT TOP 1 htblknowledgebaseattachments.filename FROM htblfiles INNER JOIN\r\n                                            htblknowledgebaseattachments ON htblfiles.fileid = htblknowledgebaseattachments.fileid\r\n                                            WHERE (htblfiles.uid = @p2) AND (htblknowledgebaseattachments.kbid = @p1)";
                    filename = DB.ExecuteScalar(q0, true, DB.NewDBParameter("@p1", kbid), DB.NewDBParameter("@p2", uid)).ToString();
                }

                // The access check uses the category of the cached article.
                KBCategory category = KBArticleController.GetCachedArticle(kbid).Category;
                if (!category.UserAccess)
                {
                    // A category closed to users opens only for agents whose session dictionary
                    // lists it.
                    if (!User.Current().IsAgent() || !((Dictionary<int, bool>)context.Session["kbcategories"]).Keys.Contains(category.KBCatergoryID))
                    {
                        throw new CustomException("No Access", "");
                    }
                }

                // The file path is the helpdesk files folder with one trailing backslash, followed
                // by the uid.
                var path = Enums.FolderMethods.GetPath(Enums.LSFolder.HelpdeskFiles).TrimEnd('\\') + "\\" + uid;
                if (!File.Exists(path))
                {
                    throw new CustomException("file not found on fileserver...", "");
                }


                context.Response.Clear();
                // Marked public and cacheable for 24 hours, so browsers and proxies may keep the
                // file.
                context.Response.Cache.SetCacheability(HttpCacheability.Public);
                context.Response.Cache.SetMaxAge(new TimeSpan(24, 0, 0));
                context.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + filename + "\"");
                context.Response.ContentType = "application/octet-stream";
                context.Response.TransmitFile(path);
                context.Response.Flush();
            }
            catch
            {
                // Clears anything already written, sets status 404 and ends the response without a
                // body.
                context.Response.Clear();
                context.Response.StatusCode = 404;
                context.Response.End();
            }
        }

        #endregion
    }
}
