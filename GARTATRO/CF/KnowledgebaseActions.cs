/*
 * Handles the knowledgebase administration requests: adding, renaming, recolouring, sorting and
 * deleting categories and articles, and setting which teams may use a category. Load checks the
 * EditConfiguration role and then picks one private handler from the "action" request field. Each
 * handler reads its input from the request, changes the knowledgebase tables through DB, refreshes
 * the cached copies through KBCategoryController or KBArticleController, and writes a
 * JsReturnObject to the response as JSON. Article changes are then put into the search index
 * through getT, which reads the cached article, so the cache refresh has to come first. Changes to
 * category access also rebuild the current user's session map of the categories they may add to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Data;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.WS;
using System.Text.RegularExpressions;

using Vereyon.Web;
using GARTATRO.Enums;
using GARTATRO.Models;
using GARTATRO.Controllers;

namespace GARTATRO.CF
{
    public class KnowledgebaseActions
    {
        /// <summary>
        /// Entry point with an event-handler signature. The role check runs before the switch, so
        /// it applies to every action. The add, add-article and edit-article actions do their work
        /// only on a postback. The other actions run on any request that names them.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            var context    = HttpContext.Current;
            var thisPage   = (Page)HttpContext.Current.Handler;
            var session    = User.Current();


            session.CheckRoleRedirect(Permission.EditConfiguration);
            // String switch cases match exactly and case-sensitively. A missing or unknown action
            // matches no case, so nothing runs and nothing is written to the response.
            switch (context.Request["action"])
            {
                    case "addkbcategory":
                        if (thisPage.IsPostBack) { AddKBCategory(); }
                        break;
                    case "delCat":
                        delCat(); break;
                    case "editcategories":
                        editcategories(); break;
                    case "addkbarticle":
                        if (thisPage.IsPostBack) { addKBArticle(); }
                        break;
                    case "delkbarticle":
                        deletekbarticle(); break;
                    case "editarticles":
                        editarticles(); break;
                    case "editkbarticle":
                        if (thisPage.IsPostBack) { editkbarticle(); }
                        break;
                    case "changekbcolor":
                        changekbcolor();
                        break;
                    case "catsort":
                        catsort();
                        break;
                    case "artsort":
                        artsort();
                        break;
                    case "CHKeditcategories":
                        chkeditcat();
                        break;
                    case "kbteampermissions":
                        teampermission();
                        break;
                }

        } 


        /// <summary>
        /// Creates a category only when the title is non-empty and its checksum is valid. If either
        /// test fails, nothing is written to the database and a JSON object with no rows and no
        /// error is returned.
        /// </summary>
        private static void AddKBCategory()
        {
            var context             = HttpContext.Current;
            var thisPage            = (Page)HttpContext.Current.Handler;
            var vReturnObject       = new JsReturnObject();
            try
            {
                var title           = context.Request["title"];
                var color           = context.Request["color"];

                if (title != "" && General.ValidChecksum(context.Request["chksm"], title))
                {
                    // Rejects a title that already exists. How case and spacing compare is up to
                    // the database collation, and the title is checked here before it is trimmed.
                    var dt          = DB.ExecuteDataset("SELECT name FROM htblknowledgebasecategories WHERE name = @p1", DB.NewDBParameter("@p1", title));
                    // A CustomException sends its message to the client and is not written to the
                    // error log (see the catch below).
                    if (dt.Rows.Count > 0) { throw new CustomException("This title is already in use.", ""); }

                    // Reads the highest existing sort order. For example, if the categories are
                    // sorted 1 to 4, the new one gets 5; an empty table gives 1.
                    var dc          = DB.ExecuteDataset("SELECT TOP 1 sortorder FROM htblknowledgebasecategories ORDER BY sortorder DESC");

                    int catid       = 0;
                    
                    DB.ExecuteInsert
                    (
                        "INSERT htblknowledgebasecategories (name, sortorder, color, useraccess) VALUES (@p1, @p2, @p3, @p4)",
                        out catid,
                        DB.NewDBParameter("@p1", title.Trim()),
                        DB.NewDBParameter("@p2", dc.Rows.Count > 0 ? int.Parse(dc.Rows[0][0].ToString()) + 1 : 1), // below the last, as an added article goes
                        DB.NewDBParameter("@p3", color),
                        DB.NewDBParameter("@p4", 1)
                    );

                    // Builds one table row for the client: the title, the new id, a colour input,
                    // a checked access checkbox that matches the useraccess value of 1 inserted
                    // above, up/down sort links, and a translation link.
                    vReturnObject.AddedRows.Add(new[]
                    {
                        title,
                        catid.ToString(),
                        "<input style=\"width: 20px; background-color: " + HttpUtility.HtmlAttributeEncode(color) + ";\" type=\"text\" data-id=\"" + catid + "\" class=\"kbcolor stylish\"/>",
                        "<input type=\"checkbox\" name=\"useraccess\" title=\"useraccess\" checked=\"checked\"/>",
                        "<a href=\"#\" class=\"down\" style=\"float: left;\"><img src=\""+General.PathPrefix()+"img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a>" +
                        "<a href=\"#\" class=\"up\" style=\"float: left;\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>",
                        "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"kbcategory\" data-id=\"" + catid + "\"><img alt=\"lang\" src=\"" +General.PathPrefix()+ "images/translate.png\" /></a>"
                    });

                    // The cache is refreshed first, and then the session map is rebuilt from that
                    // cache, so the new category shows up in the map.
                    KBCategoryController.UpdateKBCategory(catid);
                    UpdateUserKBCategories();
                }
            }
            catch (Exception ex)
            {
                // The type is compared exactly, so a subclass of CustomException would still be
                // logged. Every handler uses this same rule.
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
            }
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Deletes a category only if it holds no articles. A categoryid that is missing or not a
        /// number is parsed inside the try, so it comes back as an error in the JSON.
        /// </summary>
        private static void delCat()
        {
            var context             = HttpContext.Current;
            var thisPage            = (Page)HttpContext.Current.Handler;
            var vReturnObject       = new JsReturnObject();
            try
            {

                var id              = int.Parse(context.Request["categoryid"]);
                var dt              = DB.ExecuteDataset("SELECT kbid FROM htblknowledgebase WHERE categoryid = @p1", DB.NewDBParameter("@p1", id));

                // Any article row that still points at the category blocks the delete with a
                // message the client can show.
                if (dt.Rows.Count > 0) { throw new CustomException("There are still articles in this category.", ""); }
                DB.ExecuteDataset("DELETE FROM htblknowledgebasecategories WHERE categoryid=@p1", DB.NewDBParameter("@p1", id));

                // The client gets a single "ok" row only when the delete got this far without an
                // exception.
                vReturnObject.AddedRows.Add(new[] { "ok" });

                // The cached category is removed only after the database delete has run.
                KBCategoryController.DeleteKBCategory(id);
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true; vReturnObject.Emsg = ex.Message; vReturnObject.ErrorType = "";
            }
       
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Renames a category inline. categoryid is parsed outside the try, so a missing or
        /// non-numeric id throws out of the method before any JSON is written.
        /// </summary>
        private static void editcategories()
        {
            var context             = HttpContext.Current;
            var thisPage            = (Page)HttpContext.Current.Handler;
            var vReturnObject       = new JsReturnObject();
            var categoryid          = int.Parse(context.Request["categoryid"]);
            // The new name comes from "name" if present, otherwise from "value".
            var newvalue            = context.Request["name"] ?? context.Request["value"];

            try
            {
                // The duplicate check leaves out the category's own row, so saving a category
                // under its current name is not rejected.
                var dt              = DB.ExecuteDataset("SELECT categoryid FROM htblknowledgebasecategories WHERE categoryid <> @p1 AND name =  @p2", DB.NewDBParameter("@p1", categoryid), DB.NewDBParameter("@p2", newvalue));
                if (dt.Rows.Count > 0) { throw new CustomException("This title is already in use.", ""); }

                DB.ExecuteNonQuery("UPDATE htblknowledgebasecategories SET name=@p1 WHERE categoryid=@p3", DB.NewDBParameter("@p1", newvalue.Trim()), DB.NewDBParameter("@p3", categoryid));

                // The reply echoes the raw "value" field, not the trimmed name that was stored.
                vReturnObject.AddedRows.Add(new[] { context.Request["value"] });

                KBCategoryController.UpdateKBCategory(categoryid);
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
                // On failure the client gets back "originalvalue" so it can put the old text back.
                vReturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
       
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Creates an article in two steps. It first inserts the row with an empty message to get
        /// the new kbid. It then saves the attachments under that kbid, rewrites the text and
        /// stores the final message. The attachments need the kbid, which is why the insert has to
        /// come first.
        /// </summary>
        private static void addKBArticle()
        {
            var context             = HttpContext.Current;
            var thisPage            = (Page)HttpContext.Current.Handler;
            var vReturnObject       = new JsReturnObject();
            try
            {
                var title           = context.Request["title"];
                var kbtext          = context.Request["kbtext"];
                // catid is parsed inside the try, so a bad value is reported as an error in the
                // JSON.
                int catid           = int.Parse(context.Request["catid"]);

                if (title != "" && General.ValidChecksum(context.Request["chksm"], title))
                {
                    // The sort order is counted within the target category only. For example, a
                    // category whose articles are sorted 1 to 3 gives the new article 4; an empty
                    // category gives 1.
                    var dt          = DB.ExecuteDataset("SELECT TOP 1 sortorder FROM htblknowledgebase WHERE categoryid=@p1 ORDER BY sortorder DESC", DB.NewDBParameter("@p1", catid));
                    int kbid        = 0;
                   
                    DB.ExecuteInsert
                    (
                        "INSERT htblknowledgebase (name, message, categoryid, sortorder, createdby) VALUES (@p1, @p2, @p3, @p4, @p5)",
                        out kbid,
                        DB.NewDBParameter("@p1", title),
                        DB.NewDBParameter("@p2", ""),
                        DB.NewDBParameter("@p3", catid),
                        DB.NewDBParameter("@p4", (dt.Rows.Count > 0 ? (int.Parse(dt.Rows[0]["sortorder"].ToString()) + 1) : 1)),
                        DB.NewDBParameter("@p5", User.Current().UserID)
                    );

                    // kbtext is passed by ref, so the text may be rewritten here. The returned
                    // value is handed on as the Dragged attachment data.
                    var dragg          = WS.GlobalActions.ExtractDraggedImages(ref kbtext, TextType.Knowledgebase, kbid);



                    // Gathers the uploaded files, the inline attachment count and the dragged
                    // images. A missing or non-numeric inlineattachments field throws here, after
                    // the row has already been inserted.
                    var attachmentData = new Dictionary<TextAttachments, object>()
                    {
                        { TextAttachments.FileCollection, context.Request.Files },
                        { TextAttachments.Inline, int.Parse(context.Request["inlineattachments"]) },
                        { TextAttachments.Dragged, dragg }
                    };

                    // The returned pairs are applied to the text as plain find-and-replace, key to
                    // value.
                    var cont     = WS.GlobalActions.SaveTextAttachments(TextType.Knowledgebase, attachmentData, kbid);

                    foreach(var k in cont)
                    {
                        kbtext = kbtext.Replace(k.Key, k.Value);
                    }

                    // Sanitizing comes after the replacements, so the text put in by the
                    // attachment step is also sanitized.
                    kbtext             = HtmlSanitizer.SanitizeHtml(kbtext);

                    DB.ExecuteNonQuery("UPDATE htblknowledgebase SET message = @p1 WHERE kbid = @p2", DB.NewDBParameter("@p1", kbtext), DB.NewDBParameter("@p2", kbid));



                    // The article cache is refreshed before the category cache and before getT,
                    // because getT indexes the cached article.
                    KBArticleController.UpdateKBArticle(kbid);
                    KBCategoryController.UpdateKBCategory(catid);
                    


                    getT(kbid);
                    // The reply row holds the title, the id, the creator's name, the added date in
                    // the user's date format, and five empty cells.
                    vReturnObject.AddedRows.Add(new[] 
                    { 
                        title, 
                        kbid.ToString(), 
                        ClientController.GetCachedClient(User.Current().UserID).Name,
                        KBArticleController.GetCachedArticle(kbid).Added.ToString(User.Current().DateTimeFormat),
                        "",
                        "",
                        "",
                        "",
                        ""
                    });
                }

            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
            }
       
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Deletes one article. The categoryid lookup runs first, so an article with no matching
        /// row fails there, before anything is deleted.
        /// </summary>
        private static void deletekbarticle()
        {
            var context         = HttpContext.Current;
            var thisPage        = (Page)HttpContext.Current.Handler;
            var json            = new JsReturnObject();
            try
            {
                var kbid        = int.Parse(context.Request["kbid"]);
                var catid       = int.Parse(DB.ExecuteScalar("SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1", DB.NewDBParameter("@p1", kbid)).ToString());
                // The database row is removed, then the search index entry, which is keyed by the
                // kbid as a string, and then the cached article.
                DB.ExecuteDataset("DELETE FROM htblknowledgebase WHERE kbid=@p1", DB.NewDBParameter("@p1", kbid));
                KBLucene.RemoveFromIndex(kbid.ToString());

                json.AddedRows.Add(new[] { "ok" });

                KBArticleController.DeleteKBArticle(kbid);
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                json.Error = true; json.Emsg = ex.Message;
            }
       
            thisPage.Response.Write(json.GetJson());
        }

        /// <summary>
        /// Renames an article inline and stamps altered/alteredby. kbid is parsed outside the try,
        /// so a bad id escapes before any JSON is written. Unlike category renames, there is no
        /// check for a duplicate name.
        /// </summary>
        private static void editarticles()
        {
            var context             = HttpContext.Current;
            var thisPage            = (Page)HttpContext.Current.Handler;
            var vReturnObject       = new JsReturnObject();
            var kbid                = int.Parse(context.Request["kbid"]);
            var newname             = context.Request["name"] ?? context.Request["value"];
            try
            {
                string query        = "UPDATE htblknowledgebase SET name=@p1, altered=GETDATE(), alteredby=@p2 WHERE kbid=@p3";
                DB.ExecuteNonQuery
                    (
                        query, 
                        DB.NewDBParameter("@p1", newname),
                        DB.NewDBParameter("@p3", kbid),
                        DB.NewDBParameter("@p2", User.Current().UserID)
                );

                vReturnObject.AddedRows.Add(new[] { context.Request["value"] });

                // Refreshes the cache before reindexing, so the index picks up the new name.
                KBArticleController.UpdateKBArticle(kbid);
                getT(kbid);
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
                // On failure "originalvalue" is sent back so the client can undo its inline edit.
                vReturnObject.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
       
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Saves a full article edit: name, text, category and attachments. The id, the category
        /// and the old category lookup all run outside the try, so bad input there escapes without
        /// a JSON reply.
        /// </summary>
        private static void editkbarticle()
        {
            var context             = HttpContext.Current;
            var thisPage            = (Page)HttpContext.Current.Handler;
            var vReturnObject       = new JsReturnObject();
            int kbid                = int.Parse(context.Request["id"]);
            var newname             = context.Request["name"];
            var kbtext              = context.Request["kbtext"];
            int catid               = int.Parse(context.Request["category"]);
            // The previous category is read before the update so that, if the article moves, both
            // categories' caches can be refreshed afterwards.
            int oldCatId            = int.Parse(DB.ExecuteScalar("SELECT categoryid FROM htblknowledgebase WHERE kbid = @p1", DB.NewDBParameter("@p1", kbid)).ToString());

            try
            {
                // Nothing is changed unless the new name is non-empty and its checksum is valid.
                // In that case the reply is empty with no error.
                if (newname != "" && General.ValidChecksum(context.Request["chksm"], newname))
                {
                    
                    // Runs the same attachment steps as adding an article, using the existing
                    // kbid.
                    var dragged          = WS.GlobalActions.ExtractDraggedImages(ref kbtext, TextType.Knowledgebase, kbid);

                    var attachmentData = new Dictionary<TextAttachments, object>()
                    {
                        { TextAttachments.FileCollection, context.Request.Files },
                        { TextAttachments.Inline, int.Parse(context.Request["inlineattachments"]) },
                        { TextAttachments.Dragged, dragged }
                    };

                    var cont            = WS.GlobalActions.SaveTextAttachments(TextType.Knowledgebase, attachmentData, kbid);

                    foreach (var k in cont)
                    {
                        kbtext          = kbtext.Replace(k.Key, k.Value);
                    }

                    kbtext             = HtmlSanitizer.SanitizeHtml(kbtext);

                    // Writes every edited field in a single update. The message checked further
                    // down is the one stored here.
                    DB.ExecuteNonQuery("UPDATE htblknowledgebase SET name=@p1, message=@p4, categoryid=@p5, alteredby=@p6,altered=GETDATE() WHERE kbid=@p3", DB.NewDBParameter("@p1", newname), DB.NewDBParameter("@p3", kbid), DB.NewDBParameter("@p4", kbtext), DB.NewDBParameter("@p5", catid), DB.NewDBParameter("@p6",User.Current().UserID));

                    // The content ids are separated by "|||", and empty entries are dropped. If
                    // the field is missing, Split throws on null; this is caught, but only after
                    // the update above has already been saved.
                    var filestodelete    = context.Request["filestodelete"].Split(new string[]{"|||"},StringSplitOptions.RemoveEmptyEntries);

                    if (filestodelete.Length > 0)
                    {
                        // Collects every content id still referenced by the article text and by
                        // its translated texts, so an attachment used in any language is kept.
                        var data         = DB.ExecuteDataset("SELECT message FROM htblknowledgebase WHERE kbid = @kbid", DB.NewDBParameter("@kbid", kbid));

                        var data2        = DB.ExecuteDataset("SELECT message FROM htblknowledgebaseLang WHERE kbid = @kbid", DB.NewDBParameter("@kbid", kbid));

                        List<string> ssl = new List<string>();
                        foreach (DataRow dr in data.Rows)
                        {
                            // A match looks like src="cid:X". The code skips the 9-character
                            // prefix src="cid: and the closing quote. For example, src="cid:img1"
                            // is 14 characters, and Substring(9, 4) gives "img1". Ids are
                            // lowercased, so the comparison ignores case.
                            foreach(Match m in Regex.Matches(dr["message"].ToString(), "src=\"cid:(.+?)\""))
                            {
                                if (!ssl.Contains(m.Value.Substring(9, m.Value.Length - 10).ToLower()))
                                {
                                    ssl.Add(m.Value.Substring(9, m.Value.Length - 10).ToLower());
                                }
                                
                            }
                        }
                        foreach (DataRow dr in data2.Rows)
                        {
                            foreach(Match m in Regex.Matches(dr["message"].ToString(), "src=\"cid:(.+?)\""))
                            {
                                if (!ssl.Contains(m.Value.Substring(9, m.Value.Length - 10).ToLower()))
                                {
                                    ssl.Add(m.Value.Substring(9, m.Value.Length - 10).ToLower());
                                }
                            }
                        }

                        // Only ids no longer referenced anywhere are deleted. Each delete fails on
                        // its own without stopping the rest or the edit.
                        foreach (var s in filestodelete)
                        {
                            if (!ssl.Contains(s.ToLower()))
                            {
                                try
                                {
                                    DB.ExecuteNonQuery
                                    (
                                        "DELETE FROM htblknowledgebaseattachments WHERE contentid = @contentid AND kbid = @kbid",
                                        DB.NewDBParameter("@contentid", s),
                                        DB.NewDBParameter("@kbid", kbid)
                                    );
                                }
                                catch
                                {

                                }
                            }
                        }

                    }
                    
                    KBArticleController.UpdateKBArticle(kbid);

                    // When the article changed category, both the new and the old category caches
                    // are refreshed.
                    if (catid != oldCatId)
                    {
                        KBCategoryController.UpdateKBCategory(catid);
                        KBCategoryController.UpdateKBCategory(oldCatId);
                    }

                    getT(kbid);
                    // The reply row takes the editor and the altered time from the refreshed
                    // cached article, not from the request.
                    var article                 = KBArticleController.GetCachedArticle(kbid);

                    vReturnObject.AddedRows.Add(new[] 
                    { 
                        newname, 
                        catid.ToString(), 
                        ClientController.GetCachedClient(article.AlteredBy).Name,
                        article.Altered.ToString(User.Current().DateTimeFormat)
                    });
                }
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); } 
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
                vReturnObject.AddedRows.Add(new[] { context.Request["originalvalue"]});
            }
       
            thisPage.Response.Write(vReturnObject.GetJson());
        }



        /// <summary>
        /// Changes a category's colour. The id is parsed outside the try. On success no row is
        /// returned, only the default JSON fields.
        /// </summary>
        private static void changekbcolor()
        {
            var context             = HttpContext.Current;
            var thisPage            = (Page)HttpContext.Current.Handler;
            var vReturnObject       = new JsReturnObject();
            int catid               = int.Parse(context.Request["id"]);
            var color               = context.Request["color"];
            try
            {
                DB.ExecuteNonQuery("UPDATE htblknowledgebasecategories SET color=@p1 WHERE categoryid=@p2", DB.NewDBParameter("@p1", color), DB.NewDBParameter("@p2", catid));
                KBCategoryController.UpdateKBCategory(catid);
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
            }
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Indexes a single article by wrapping its cached copy in a one-entry dictionary for
        /// KBLucene.IndexKBs. Callers must refresh the article cache first, or the old data gets
        /// indexed.
        /// </summary>
        internal static void getT(int kbid)
        {
            var dic = new Dictionary<int, KBArticle>();
            dic.Add(kbid, KBArticleController.GetCachedArticle(kbid));
            KBLucene.IndexKBs(dic, false);
        }

        /// <summary>
        /// The ids arrive comma-separated in display order, and each gets its position starting at
        /// 1. For example, "7,3,9" gives 7→1, 3→2, 9→3. The ids are sent to the database as
        /// strings.
        /// </summary>
        private static void catsort()
        {
            var thisPage            = (Page)HttpContext.Current.Handler;
            var context             = HttpContext.Current;
            var vReturnObject       = new JsReturnObject();
            try
            {
                var ids             = context.Request["ids"];
                var arids           = ids.Split(',');
                int i               = 1;
                foreach (var f in arids)
                {
                    // Each row is updated on its own. If one update throws, the earlier ones stay
                    // saved and the cache reload below is skipped.
                    DB.ExecuteNonQuery("UPDATE htblknowledgebasecategories SET sortorder = @p1 WHERE categoryid = @p2", DB.NewDBParameter("@p1", i), DB.NewDBParameter("@p2", f));
                    i++;
                }

                // Sorting touches many categories, so the whole category cache is reloaded instead
                // of one entry.
                KBCategoryController.UpdateAllKBCategories();
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
            }
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Same scheme as catsort, but for articles. Positions follow the order of the list that
        /// was sent, with no grouping by category. The search index is not touched.
        /// </summary>
        private static void artsort()
        {
            var thisPage            = (Page)HttpContext.Current.Handler;
            var context             = HttpContext.Current;
            var vReturnObject       = new JsReturnObject();
            try
            {
                var ids             = context.Request["ids"];
                var arids           = ids.Split(',');
                int i               = 1;
                foreach (var f in arids)
                {
                    DB.ExecuteNonQuery("UPDATE htblknowledgebase SET sortorder = @p1 WHERE kbid = @p2", DB.NewDBParameter("@p1", i), DB.NewDBParameter("@p2", f));
                    i++;
                }

                // The whole article cache is reloaded, because many articles may have new sort
                // orders.
                KBArticleController.UpdateAllKBArticles();
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
            }
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Sets a category's useraccess flag to the posted integer. Then it refreshes the cache and
        /// the session map, in that order.
        /// </summary>
        private static void chkeditcat()
        {
            var context             = HttpContext.Current;
            var thisPage            = (Page)HttpContext.Current.Handler;
            var vReturnObject       = new JsReturnObject();
            try
            {
                int catid           = int.Parse(context.Request["categoryid"]);
                int useraccess      = int.Parse(context.Request["useraccess"]);
                DB.ExecuteNonQuery("UPDATE htblknowledgebasecategories SET useraccess = @p1 WHERE categoryid = @p2", DB.NewDBParameter("@p1", useraccess), DB.NewDBParameter("@p2", catid));
                KBCategoryController.UpdateKBCategory(catid);
                UpdateUserKBCategories();
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
            }
            thisPage.Response.Write(vReturnObject.GetJson());

        }

        /// <summary>
        /// Replaces a category's team permissions. "teams" is a JSON object mapping team id to a
        /// flag string.
        /// </summary>
        private static void teampermission()
        {
            var thisPage            = (Page)HttpContext.Current.Handler;
            var context             = HttpContext.Current;
            var vReturnObject       = new JsReturnObject();
            try
            {
                int catid           = int.Parse(context.Request["id"]);
                var serializer      = new JavaScriptSerializer();
                var teams           = serializer.Deserialize<Dictionary<string, string>>(context.Request["teams"]);

                // All existing team rows for the category are deleted first. Any team left out of
                // the request, or not granted access, ends up with none.
                DB.ExecuteNonQuery("DELETE FROM htblknowledgebasecategoriesteams WHERE categoryid = @p1", DB.NewDBParameter("@p1", catid));
                
                foreach(var t in teams)
                {
                    // The first character '1' grants access, and the second character '1' grants
                    // edit access. Values shorter than two characters are skipped. For example,
                    // {"5":"11","6":"10","7":"0"} gives team 5 access and edit, team 6 access
                    // only, and team 7 nothing.
                    if (t.Value.Length > 1 && t.Value[0] == '1')
                    {
                        DB.ExecuteNonQuery
                        (
                            "INSERT htblknowledgebasecategoriesteams (categoryid, teamid, editaccess) VALUES (@p1, @p2, @p3)", 
                            DB.NewDBParameter("@p1", catid),
                            DB.NewDBParameter("@p2", t.Key),
                            DB.NewDBParameter("@p3", t.Value[1] =='1' ? 1 : 0)
                        );
                    }
                }
                KBCategoryController.UpdateKBCategory(catid);
                UpdateUserKBCategories();
            }
            catch (Exception ex) {
                if (ex.GetType() != typeof(CustomException)) { ErrorLogging.LogToFile(ex); }
                vReturnObject.Error = true;
                vReturnObject.Emsg = ex.Message;
            }
            thisPage.Response.Write(vReturnObject.GetJson());
        }

        /// <summary>
        /// Rebuilds, for the current user only, a map from category id to whether they may add to
        /// it, and stores it in Session["kbcategories"]. Other users' sessions are not updated
        /// here.
        /// </summary>
        private static void UpdateUserKBCategories()
        {
            bool canAdd;
            var context = HttpContext.Current;
            var ret     = new Dictionary<int, bool>();
            // Works on a cloned set of the cached categories, so callers must refresh the cache
            // before calling this.
            var cats    = KBCategoryController.GetClonedCachedKbCategories();
            foreach(var c in cats)
            {
                canAdd = false;
                // Access is granted by the category's UserAccess flag or by the EditConfiguration
                // role. Otherwise, for an agent, it is granted if any of the agent's teams has a
                // true entry in the category's TeamAccess.
                if (c.Value.UserAccess || User.Current().IsInRole(Permission.EditConfiguration))
                {
                    canAdd = true;
                }
                else if(User.Current().IsAgent())
                {
                    var agent = AgentController.GetCachedAgent(User.Current().AgentID);
                    foreach(var t in agent.Teams.Values)
                    {
                        // A team listed with false in TeamAccess does not grant access. The loop
                        // stops at the first team that does.
                        if(c.Value.TeamAccess.ContainsKey(t.TeamID) && c.Value.TeamAccess[t.TeamID])
                        {
                            canAdd = true;
                            break;
                        }
                    }
                }
                ret.Add(c.Value.KBCatergoryID, canAdd);
            }
            context.Session["kbcategories"] = ret;
        }




    }
}
