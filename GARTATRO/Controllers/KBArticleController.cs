/*
 * Loads knowledgebase articles and their per-language names and messages from the database into
 * KBArticle objects, keeps the cached article dictionary in step with the database, and rewrites
 * inline attachment links in article text. Rows come from GetData or GetArticleData and go through
 * ParseDataTable, which calls ParseDataRow once per row. Each ParseDataRow call runs a translation
 * query through GetModels and takes the category from KBCategoryController's cache, so categories
 * should be cached before articles are parsed. The cached dictionary and the KBArticles_lock
 * object both live in CacheController. UpdateKBArticle and DeleteKBArticle change that shared
 * dictionary under the lock, while GetClonedCachedArticles hands out copies taken under the same
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    // The Knowledgebase 
    public class KBArticleController
    {
        /// <summary>
        /// Returns one row per article, ordered by sortorder. The inner join drops any article
        /// whose categoryid has no matching row in the categories table.
        /// </summary>
        internal static DataTable GetData()
        {
            string sql = @"SELECT htblknowledgebase.kbid, htblknowledgebase.attachementid, htblknowledgebase.type, htblknowledgebase.categoryid, htblknowledgebase.sortorder, 
                                        htblknowledgebase.added, htblknowledgebase.message, htblknowledgebase.name, htblknowledgebase.altered, htblknowledgebase.createdby, htblknowledgebase.alteredby
                                        FROM htblknowledgebase 
                                        INNER JOIN htblknowledgebasecategories ON htblknowledgebase.categoryid = htblknowledgebasecategories.categoryid
                                        ORDER BY htblknowledgebase.sortorder";

            DataTable textLanguagesData = DB.ExecuteDataset(sql, true);
            return textLanguagesData;
        }

        /// <summary>
        /// Returns the translation rows for one kbid. The parse methods add each row to a
        /// dictionary keyed by language, so two rows with the same language for one kbid would make
        /// Dictionary.Add throw.
        /// </summary>
        internal static DataTable GetModels(int id)
        {
            // Select language, name and message of each translation
            string sql = @"SELECT [language] , name, message
                                FROM htblknowledgebaseLang
                                WHERE  kbid = @id
                                ORDER BY [language]";

            IDbDataParameter[] parameters = {
                    DB.NewDBParameter("@id", id)
            };

            return DB.ExecuteDataset(sql, true, parameters);
        }

        /// <summary>
        /// Returns the seven most recently added articles, newest first, taken only from categories
        /// with useraccess = 1.
        /// </summary>
        internal static DataTable GetArticleData()
        {
            return DB.ExecuteDataset(@"SELECT TOP 7 htblknowledgebase.kbid, htblknowledgebase.attachementid, htblknowledgebase.type, htblknowledgebase.categoryid, htblknowledgebase.sortorder, htblknowledgebase.added, htblknowledgebase.message, htblknowledgebase.name , htblknowledgebase.altered, htblknowledgebase.createdby, htblknowledgebase.alteredby FROM htblknowledgebase 
                                       JOIN htblknowledgebasecategories ON htblknowledgebase.categoryid = htblknowledgebasecategories.categoryid
                                       WHERE htblknowledgebasecategories.useraccess = 1 
                                       ORDER BY htblknowledgebase.added DESC", true);
        }

        /// <summary>
        /// Builds an article from a row shaped like GetData's output. Each call runs one
        /// translation query, so parsing N rows costs N extra queries. The category is null unless
        /// the category cache already holds that categoryid.
        /// </summary>
        internal static KBArticle ParseDataRow(DataRow article)
        {
            Dictionary<Enums.Language, String> nameTranslations = new Dictionary<Enums.Language, String>();
            Dictionary<Enums.Language, String> messageTranslations = new Dictionary<Enums.Language, String>();
            DataTable languages = GetModels(Utils.FixDbNull<int>(article["kbid"]));

            foreach (DataRow languageRow in languages.Rows)
            {
                // Only texts that are neither null nor whitespace are kept. A language with a
                // blank name but a filled message therefore appears only in messageTranslations.
                if (languageRow["name"] != DBNull.Value && !(String.IsNullOrWhiteSpace((String)languageRow["name"])))
                {
                    nameTranslations.Add((Enums.Language)languageRow["language"], (String)languageRow["name"]);
                }
                if (languageRow["message"] != DBNull.Value && !(String.IsNullOrWhiteSpace((String)languageRow["message"])))
                {
                    messageTranslations.Add((Enums.Language)languageRow["language"], (String)languageRow["message"]);
                }
            }

            KBCategory category = KBCategoryController.GetCachedKbCategory(Utils.FixDbNull<int>(article["categoryid"]));
            KBArticle newkbArticle = new KBArticle((Utils.FixDbNull<int>(article["kbid"]))
                                                         ,Utils.FixDbNull<String>(article["message"])
                                                         ,Utils.FixDbNull<int>(article["attachementid"])
                                                         ,Utils.FixDbNull<String>(article["name"])
                                                         ,Utils.FixDbNull<String>(article["type"])
                                                         , Utils.FixDbNull<int>(article["sortorder"])
                                                         , Utils.FixDbNull<DateTime>(article["added"])
                                                         , category
                                                         , "", ""
                                                         , nameTranslations
                                                         , messageTranslations 
                                                         , Utils.FixDbNull<DateTime>(article["altered"]) 
                                                         , Utils.FixDbNull<int>(article["createdby"]) 
                                                         , Utils.FixDbNull<int>(article["alteredby"]));
            return newkbArticle;

        }

        /// <summary>
        /// The row must have categoryid, kbid, Highlight and HighlightName columns, and the caller
        /// supplies the translations table. Name and message come from columns suffixed with the
        /// current user's language number: a language value of 2 reads "name2" and "message2", and
        /// the code falls back to "..." when that column does not exist. The category is loaded
        /// with GetItem, which is a fresh database query rather than a cache lookup.
        /// </summary>
        internal static KBArticle ParseDataRow(DataRow article, DataTable languages)
        {
            Dictionary<Enums.Language, String> nameTranslations = new Dictionary<Enums.Language, String>();
            Dictionary<Enums.Language, String> messageTranslations = new Dictionary<Enums.Language, String>();

            foreach (DataRow languageRow in languages.Rows)
            {
                if (languageRow["name"] != DBNull.Value && !(String.IsNullOrWhiteSpace((String)languageRow["name"])))
                {
                    nameTranslations.Add((Enums.Language)languageRow["language"], (String)languageRow["name"]);
                }
                if (languageRow["message"] != DBNull.Value && !(String.IsNullOrWhiteSpace((String)languageRow["message"])))
                {
                    messageTranslations.Add((Enums.Language)languageRow["language"], (String)languageRow["message"]);
                }
            }

            // The ids go through int.Parse on their ToString text. A DBNull value turns into an
            // empty string, which int.Parse rejects.
            KBArticle newKbArticle = new KBArticle(KBCategoryController.GetItem(Utils.FixDbNull<int>(int.Parse(article["categoryid"].ToString())))
                                      , Utils.FixDbNull<int>(int.Parse(article["kbid"].ToString()))
                                      , Utils.FixDbNull<String>(article.Table.Columns.Contains("message" + (int)User.Current().Lang) ? article["message" + (int)User.Current().Lang] : "...")
                                      , Utils.FixDbNull<String>(article.Table.Columns.Contains("name" + (int)User.Current().Lang) ? article["name" + (int)User.Current().Lang] : "...")
                                      , Utils.FixDbNull<String>(article["Highlight"])
                                      , Utils.FixDbNull<String>(article["HighlightName"])
                                      , nameTranslations
                                      , messageTranslations);
            return newKbArticle;

        }

        /// <summary>
        /// Keyed by kbid. If the same kbid appears twice, the first parsed row is kept and later
        /// rows are parsed and then dropped.
        /// </summary>
        internal static Dictionary<int, KBArticle> ParseDataTable(DataTable table)
        {
            Dictionary<int, KBArticle> result = new Dictionary<int, KBArticle>();
            KBArticle temp;
            foreach (DataRow article in table.Rows)
            {
                temp = ParseDataRow(article);
                if (!result.ContainsKey(temp.KBArticleID))
                {
                    result.Add(temp.KBArticleID, temp);
                }
            }
            return result;
        }

        /// <summary>
        /// Parses every article that GetData returns.
        /// </summary>
        internal static Dictionary<int, KBArticle> GetAllData()
        {
            DataTable data = GetData();
            Dictionary<int, KBArticle> temp = ParseDataTable(data);
            return temp;
        }
        /// <summary>
        /// Parses the seven newest user-accessible articles that GetArticleData returns.
        /// </summary>
        internal static Dictionary<int, KBArticle> GetAticleData2()
        {
            DataTable data = GetArticleData();
            Dictionary<int, KBArticle> temp = ParseDataTable(data);
            return temp;
        }

        /// <summary>
        /// Returns clones, so callers can change or iterate them while the cache itself is being
        /// updated. Returns an empty dictionary when nothing is cached. Unlike the update methods,
        /// it locks on the KBArticles_lock item directly, with no fallback.
        /// </summary>
        public static Dictionary<int, GARTATRO.Models.KBArticle> GetClonedCachedArticles()
        {
            Dictionary<int, KBArticle> kbArticles = (Dictionary<int, KBArticle>)CacheController.GetFromCache(Enums.CacheItem.KBArticle);
            var articles = new Dictionary<int, KBArticle>();
            if (kbArticles != null)
            {
                lock (CacheController.GetFromCache(Enums.CacheItem.KBArticles_lock))
                {
                    foreach (var entry in kbArticles.Values.OrderBy(a => a.SortOrder)) // the order artsort sets (the cache keeps the order it was filled in)
                    {
                        articles.Add(entry.KBArticleID, entry.Clone());
                    }
                }
            }
            return articles;
        }

        /// <summary>
        /// Returns the cached dictionary itself, so any change to it changes the cache. When
        /// nothing is cached, it returns a new empty dictionary that is stored nowhere.
        /// </summary>
        public static Dictionary<int, GARTATRO.Models.KBArticle> GetCachedArticles()
        {
            Dictionary<int, KBArticle> kbArticles = (Dictionary<int, KBArticle>)CacheController.GetFromCache(Enums.CacheItem.KBArticle)
                                                   ?? new Dictionary<int, KBArticle>();
            return kbArticles;
        }

        /// <summary>
        /// Returns the shared cached instance rather than a copy, or null for an id that is not
        /// cached.
        /// </summary>
        public static KBArticle GetCachedArticle(int article)
        {
            Dictionary<int, KBArticle> articles = GetCachedArticles();
            if (articles.ContainsKey(article))
            {
                return articles[article];
            }
            return null;
        }

        /// <summary>
        /// Refreshes one article from the database and returns it. A cached article is updated in
        /// place, so every holder of that reference sees the new values. An uncached one is parsed
        /// and inserted. When the database has no row for the id, the method returns null and
        /// leaves the cache as it is; removal is done by DeleteKBArticle.
        /// </summary>
        public static KBArticle UpdateKBArticle(int id)
        {
            KBArticle newKbArticle = null;
            DataTable kbArticles;

            Dictionary<int, KBArticle> articles = GetCachedArticles();

            String sql = @"SELECT htblknowledgebase.kbid, htblknowledgebase.attachementid, htblknowledgebase.type, htblknowledgebase.categoryid, htblknowledgebase.sortorder, 
                                                htblknowledgebase.added, htblknowledgebase.message, htblknowledgebase.name, htblknowledgebase.altered, htblknowledgebase.createdby, htblknowledgebase.alteredby
                                                FROM htblknowledgebase JOIN htblknowledgebasecategories ON htblknowledgebase.categoryid = htblknowledgebasecategories.categoryid  
                                                WHERE htblknowledgebase.kbid = @p1";

            IDbDataParameter[] parameters =
            {
                DB.NewDBParameter("@p1", id)
            };

            kbArticles = DB.ExecuteDataset(sql, true, parameters);

            if (kbArticles.Rows.Count > 0)
            {
                if (articles.ContainsKey(id))
                {
                    Dictionary<Enums.Language, String> nameTranslations = new Dictionary<Enums.Language, String>();
                    Dictionary<Enums.Language, String> messageTranslations = new Dictionary<Enums.Language, String>();
                    // Translations and the category are fetched before the lock is taken, so the
                    // lock is not held during these database calls.
                    DataTable languages = KBArticleController.GetModels(id);
                    foreach (DataRow languageRow in languages.Rows)
                    {
                        if (languageRow["name"] != DBNull.Value && !(String.IsNullOrWhiteSpace((String)languageRow["name"])))
                        {
                            nameTranslations.Add((Enums.Language)languageRow["language"], (String)languageRow["name"]);
                        }
                        if (languageRow["message"] != DBNull.Value && !(String.IsNullOrWhiteSpace((String)languageRow["message"])))
                        {
                            messageTranslations.Add((Enums.Language)languageRow["language"], (String)languageRow["message"]);
                        }
                    }
                    KBCategory cat = KBCategoryController.GetCachedKbCategory(Utils.FixDbNull<int>(kbArticles.Rows[0]["categoryid"]));

                    // When no lock object is cached, this falls back to locking the dictionary, so
                    // the lock statement never receives null.
                    lock (CacheController.GetFromCache(Enums.CacheItem.KBArticles_lock) ?? articles)
                    {
                    newKbArticle = articles[id];
                    newKbArticle.Added = Utils.FixDbNull<DateTime>(kbArticles.Rows[0]["added"]);
                    newKbArticle.Altered = Utils.FixDbNull<DateTime>(kbArticles.Rows[0]["altered"]);
                    newKbArticle.AlteredBy = Utils.FixDbNull<int>(kbArticles.Rows[0]["alteredby"]);
                    newKbArticle.AttachementID = Utils.FixDbNull<int>(kbArticles.Rows[0]["attachementid"]);
                    newKbArticle.Category = cat;
                    newKbArticle.CreatedBy = Utils.FixDbNull<int>(kbArticles.Rows[0]["createdby"]);
                    newKbArticle.Type = Utils.FixDbNull<String>(kbArticles.Rows[0]["type"]);
                    newKbArticle.Message = Utils.FixDbNull<String>(kbArticles.Rows[0]["message"]);
                    // The translation maps are replaced whole rather than merged, so a language
                    // removed in the database also disappears from the object.
                    newKbArticle.MessageTranslations = messageTranslations;
                    newKbArticle.Name = Utils.FixDbNull<String>(kbArticles.Rows[0]["name"]);
                    newKbArticle.NameTranslations = nameTranslations;
                    newKbArticle.SortOrder = Utils.FixDbNull<int>(kbArticles.Rows[0]["sortorder"]);
                    }
                }
                else
                {
                    // A new article goes through ParseDataRow, which queries the translations for
                    // this id again.
                    newKbArticle = ParseDataRow(kbArticles.Rows[0]);
                    lock (CacheController.GetFromCache(Enums.CacheItem.KBArticles_lock) ?? articles)
                    {
                        articles[id] = newKbArticle;
                    }
                }
            }
            return newKbArticle;
        }

        /// <summary>
        /// Iterates over a cloned key set so UpdateKBArticle can write to the live dictionary
        /// without breaking this enumeration. Each cached article costs one article query and one
        /// translation query.
        /// </summary>
        public static void UpdateAllKBArticles()
        {
            Dictionary<int, KBArticle> articles = GetClonedCachedArticles();
            foreach (int key in articles.Keys)
            {
                UpdateKBArticle(key);
            }
        }

        /// <summary>
        /// Removes the entry from the cache only; no database statement runs here. Unknown ids are
        /// ignored. Returns the live dictionary, or a new empty one that is stored nowhere when
        /// nothing is cached.
        /// </summary>
        public static Dictionary<int, GARTATRO.Models.KBArticle> DeleteKBArticle(int id)
        {
            Dictionary<int, GARTATRO.Models.KBArticle> articles = (Dictionary<int, GARTATRO.Models.KBArticle>)CacheController.GetFromCache(Enums.CacheItem.KBArticle)
                                                   ?? new Dictionary<int, GARTATRO.Models.KBArticle>();
            lock (CacheController.GetFromCache(Enums.CacheItem.KBArticles_lock) ?? articles)
            {
                if (articles.ContainsKey(id))
                {
                    articles.Remove(id);
                }
            }
            return articles;
        }

        /// <summary>
        /// A method to parse inline-attachments that are links which lead to not available files and make them accessable via a redirect method. 
        /// </summary>
        /// <param name="text"> The text that should be searched and replaced </param>
        /// <returns> The knowledgebase message with parsed inline-attachments attached to the message  </returns>
        public static string ParseInlineAttachments(int kbid, string text)
        {
            // Searches the text for all links that are inline-attachements and replaces them with application-wide links to the actual file.
            int start = 0;
            int realStart;
            string result = "";
            string parsedattachment;
            string stringattachment = "";
            // Each pass searches only the text from start onward for the 9-character marker
            // src="cid:. The result is then shifted back to a position in the whole text.
            while ((realStart = text.Substring(start, text.Length - start).IndexOf("src=\"cid:")) > -1)
            {
                realStart = realStart + start;
                // end is the index of the quote that closes the cid value. The value itself is the
                // text between the marker and that quote.
                int end = text.Substring(realStart + 9).IndexOf('\"') + realStart + 9;
                parsedattachment = text.Substring(realStart + 9, end - realStart - 9);
                // A value containing "@" is looked up in this article's attachments and becomes a
                // redirect link by file uid. Any other value is treated as a file name under
                // kbfiles.
                if (parsedattachment.Contains("@"))
                {
                    stringattachment = "";
                    // If the lookup finds no row, Rows[0] throws and the catch swallows it. The
                    // link is then built with an empty fileuid.
                    try
                    {
                        stringattachment = DB.ExecuteDataset("select uid from htblfiles inner join htblknowledgebaseattachments on htblknowledgebaseattachments.fileid = htblfiles.fileid where htblknowledgebaseattachments.contentid = @p1 AND htblknowledgebaseattachments.kbid = @p2",
                        true,
                        DB.NewDBParameter("@p1", parsedattachment),
                        DB.NewDBParameter("@p2", kbid)
                        ).Rows[0][0].ToString();
                    }
                    catch { }
                    // realStart + 5 keeps everything up to and including src=" and drops the cid:
                    // part. The code then appends its own closing quote, and start = end + 1 skips
                    // the original one. Example: for x<img src="cid:pic.png">, realStart is 6 and
                    // end is 22. The output is x<img src=" followed by the prefix and
                    // kbfiles/pic.png", and then the remaining >.
                    result = result + text.Substring(start, realStart + 5 - start) + General.PathPrefix() + "Knowledgebase/KnowledgebasePageActions.aspx?action=getattachment&fileuid=" + stringattachment + "&kbid=" + kbid + "\"";
                }
                else
                {
                    result = result + text.Substring(start, realStart + 5 - start) + General.PathPrefix() + "Knowledgebase/kbfiles/" + parsedattachment + "\"";
                }
                start = end + 1;
            }
            // Appends the text after the last match, or the whole text when there was no match.
            result = result + text.Substring(start, text.Length - start);
            return result;
        }

        /// <summary>
        /// Appends each cloned cached article's ToString text to a StringBuilder, one article per
        /// line.
        /// </summary>
        public static void PrintCachedKBArticles()
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<int, KBArticle> articles = GetClonedCachedArticles();
            foreach (var entry in articles.Values)
            {
                sb.Append(entry + "\n");
            }
        }
    }
}
