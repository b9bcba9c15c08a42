/*
 * Fills knowledgebase page state from the current request, session and application data, handing
 * results back through ref parameters. Both methods first build the categories the user may see:
 * those with UserAccess set, plus, for agents, those whose ID is a key in the session's
 * "kbcategories" map. Load then picks articles by the catid, kbid and srch query values in that
 * order, so a later value overwrites kbData from an earlier one, except that an empty search keeps
 * it. For a single article it also loads deduplicated attachments, and it reads display settings.
 * KBArticle repeats only the category and kbid checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using GARTATRO.Models;
using GARTATRO.Controllers;
using System.Web;

namespace GARTATRO.WS
{
    public class HelpdeskKnowledgebase
    {
        /// <summary>
        /// Each ref argument is assigned only when its request value is present, except
        /// kbcategories, maxkbarticles and hdlook, which are always set.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref Dictionary<int, KBArticle> kbData,
                                         ref Dictionary<int, KBCategory> kbcategories, ref DataTable files, ref int maxkbarticles, ref DataRow hdlook)
        {
            var context = System.Web.HttpContext.Current;
            kbcategories = new Dictionary<int, KBCategory>();

            var cats = KBCategoryController.GetClonedCachedKbCategories();
            foreach (var kvp in cats)
            {
                //Only show categories to which the user is allowed to view.
                if (kvp.Value.UserAccess || (User.Current().IsAgent() && ((Dictionary<int, bool>)context.Session["kbcategories"]).ContainsKey(kvp.Value.KBCatergoryID)))
                {
                    kbcategories.Add(kvp.Value.KBCatergoryID, kvp.Value);
                }
            }

            if (context.Request["catid"] != null) //show the KBArticles for a particular category
            {
                // A catid outside the visible categories redirects to the knowledgebase home;
                // Response.Redirect ends the request, so the filtering below does not run.
                if (!kbcategories.ContainsKey(int.Parse(context.Request["catid"])))
                {
                    context.Response.Redirect(General.PathPrefix() + "Knowledgebase/Default.aspx");
                }
                kbData = KBArticleController.GetClonedCachedArticles().Where(a => a.Value.Category.KBCatergoryID == int.Parse(context.Request["catid"])).ToDictionary(a => a.Key, a => a.Value);
            }


            if (context.Request["kbid"] != null) // show the KBArticle with the specified ID
            {
                int tmpid;
                // A kbid that does not parse leaves tmpid at 0, which is then looked up like any
                // other key.
                int.TryParse(context.Request["kbid"], out tmpid);
                kbData = KBArticleController.GetClonedCachedArticles().Where(a => a.Key == tmpid).ToDictionary(a => a.Key, a => a.Value);
                // Redirects when the article is missing or its category is hidden from this user.
                if (!kbData.ContainsKey(tmpid) || !kbcategories.ContainsKey(kbData[tmpid].Category.KBCatergoryID))
                {
                    context.Response.Redirect(General.PathPrefix() + "Knowledgebase/Default.aspx");
                }
                KBArticle mkb = KBArticleController.GetCachedArticle(tmpid);


                files = DB.ExecuteDataset("SELECT htblknowledgebaseattachments.filename, htblknowledgebaseattachments.contentid, htblfiles.uid, htblfiles.bithash\r\n                                            FROM htblknowledgebaseattachments INNER JOIN htblfiles ON htblknowledgebaseattachments.fileid = htblfiles.fileid \r\n                                            WHERE htblknowledgebaseattachments.kbid = @kbid",
                                          DB.NewDBParameter("@kbid", int.Parse(context.Request["kbid"])));

                // CopyToDataTable throws on an empty sequence, so the grouping runs only when rows
                // exist.
                if (files.Rows.Count != 0)
                {
                    // Keeps the first row per file hash: rows hashed A, A, B become two rows, A
                    // and B.
                    files = files.AsEnumerable().GroupBy(r => r.Field<string>("bithash")).Select(r => r.First()).CopyToDataTable();
                }
                // Added after grouping because CopyToDataTable builds a new table; rows never
                // marked stay null here.
                files.Columns.Add("dontshow", typeof(string));
               
                // When the setup row disables showkbembeddedimages, attachments whose content ID
                // appears in the article text are flagged as dontshow.
                if (!((bool)((DataTable)context.Application["hdsetup"]).Rows[0]["showkbembeddedimages"]))
                {
                    //Check if file used as img source in article and message translations
                    foreach (DataRow r in files.Rows)
                    {
                        if (mkb.Message.Contains(r["contentid"].ToString()))
                        {
                            r["dontshow"] = "1";
                        }
                        else
                        {
                            // Translations are checked only when the main message lacks the
                            // content ID, stopping at the first match.
                            foreach (string txt in mkb.MessageTranslations.Values)
                            {
                                if (txt.Contains(r["contentid"].ToString()))
                                {
                                    r["dontshow"] = "1";
                                    break;
                                }
                            }
                        }
                    }
                }
                
            }


            if (context.Request["srch"] != null)
            {
                // The search text comes from the session's "kbsrch" value, not from srch itself; a
                // missing value gives an empty query.
                var _query = HttpUtility.UrlDecode((context.Session["kbsrch"] == null ? "" : context.Session["kbsrch"]).ToString());
                var searchresults = KBLucene.DoSearch(_query);
                var _kbtemp = new Dictionary<int, KBArticle>();
                foreach (DataRow dr in searchresults.Rows)
                {
                    var categoryid = int.Parse(dr["categoryid"].ToString());
                    KBCategory _cattemp;

                    //Only show results in the user is allowed to view
                    if (kbcategories.TryGetValue(categoryid, out _cattemp))
                    {
                        // Fetched per result row, so each row is parsed with its own category's
                        // data.
                        DataTable _tr = KBArticleController.GetModels(categoryid);

                        KBArticle _art = KBArticleController.ParseDataRow(dr, _tr);
                        _kbtemp.Add(_art.KBArticleID, _art);
                    }
                }
                // With no visible results, kbData keeps whatever catid, kbid or the caller left in
                // it.
                if (_kbtemp.Values.Count > 0)
                {
                    kbData = _kbtemp;
                }

            }


            // Both settings come from the first row of tables held in application state.
            maxkbarticles = int.Parse(((DataTable)context.Application["hdsetup"]).Rows[0]["maxkbarticles"].ToString());
            hdlook = ((DataTable)context.Application["hdlook"]).Rows[0];
        }

        /// <summary>
        /// Unlike Load, a missing article does not redirect; kbData is just left empty.
        /// </summary>
        public static void KBArticle(object sender, EventArgs e, ref Dictionary<int, KBArticle> kbData)
        {

            var context = System.Web.HttpContext.Current;

            //Load KBArticle
            if (context.Request["kbid"] != null) // show the KBArticle with the specified ID
            {
                int _kbid;
                int.TryParse(context.Request["kbid"], out _kbid);

                var kbcategories = new Dictionary<int, KBCategory>();
                var cats = KBCategoryController.GetClonedCachedKbCategories();
                foreach (var kvp in cats)
                {
                    //Only show categories to which the user is allowed to view.
                    if (kvp.Value.UserAccess || (User.Current().IsAgent() && ((Dictionary<int, bool>)context.Session["kbcategories"]).ContainsKey(kvp.Value.KBCatergoryID)))
                    {
                        kbcategories.Add(kvp.Value.KBCatergoryID, kvp.Value);
                    }
                }

                kbData = KBArticleController.GetClonedCachedArticles().Where(a => a.Key == _kbid).ToDictionary(a => a.Key, a => a.Value);
                // Only an existing article in a hidden category triggers the redirect.
                if (kbData.ContainsKey(_kbid) && !kbcategories.ContainsKey(kbData[_kbid].Category.KBCatergoryID))
                {
                    // Cleared first so the hidden article is not handed back to the caller.
                    kbData = new Dictionary<int, KBArticle>();
                    context.Response.Redirect(General.PathPrefix() + "Knowledgebase/Default.aspx");
                }

            }
        }



    }
}
