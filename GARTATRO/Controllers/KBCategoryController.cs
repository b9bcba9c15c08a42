/*
 * Loads knowledgebase categories from the database, with their article counts, team access flags
 * and translated names, into KBCategory objects, and keeps the cached category dictionary in step.
 * ParseDataTable reads every category through GetData and builds each one with ParseDataRow, which
 * runs its own team query and translation query. GetItem reads one category fresh from the
 * database. The cache accessors share CacheController's KBCategory dictionary and its
 * KBCategories_lock object with the article controller, which looks categories up here while
 * parsing. UpdateKBCategory refreshes or inserts a single category, and DeleteKBCategory removes
 * one from the cache only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Holds no state of its own; the only shared data are the CacheController entries KBCategory
    /// and KBCategories_lock.
    /// </summary>
    public class KBCategoryController
    {
        /// <summary>
        /// Returns all categories ordered by sortorder. Because of the LEFT JOIN, COUNT(kbid)
        /// counts only matched articles, so a category with no articles still appears with amount
        /// 0. A "teams" column is added that holds a nested DataTable per row, costing one query
        /// per category.
        /// </summary>
        internal static DataTable GetData()
        {
            String sql = @"SELECT htblknowledgebasecategories.categoryid, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, COUNT(htblknowledgebase.kbid) AS amount, htblknowledgebasecategories.name,
                                            htblknowledgebasecategories.useraccess FROM htblknowledgebasecategories 
                                            LEFT JOIN htblknowledgebase ON htblknowledgebasecategories.categoryid = htblknowledgebase.categoryid
                                            GROUP BY htblknowledgebasecategories.categoryid, htblknowledgebasecategories.name, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, htblknowledgebasecategories.useraccess
                                            ORDER BY htblknowledgebasecategories.sortorder";

            DataTable categoryList = DB.ExecuteDataset(sql, true);

            // ParseDataRow does not read this column; it runs its own team query.
            categoryList.Columns.Add("teams", typeof(DataTable));
            foreach (DataRow row in categoryList.Rows)
            {
                row["teams"] = DB.ExecuteDataset(@"SELECT teamid, editaccess FROM htblknowledgebasecategoriesteams WHERE categoryid = @p1",
                           true,
                          DB.NewDBParameter("@p1", row["categoryid"]));
            }
            return categoryList;
        }

        /// <summary>
        /// Returns the translated names for one category. As with article translations, a duplicate
        /// language row would make Dictionary.Add throw in the parse methods.
        /// </summary>
        internal static DataTable GetLanguages(int id)
        {
            // Select language and name of each translation
            String sql = @"SELECT [language] , name
                                FROM htblknowledgebasecategoriesLang
                                WHERE  categoryid = @id
                                ORDER BY [language]";

            IDbDataParameter[] parameters = {
                    DB.NewDBParameter("@id", id)
            };

            return DB.ExecuteDataset(sql, true, parameters);
        }

        /// <summary>
        /// Builds a category from a row with categoryid, name, sortorder, amount, color and
        /// useraccess columns, which the rows from GetData, GetItem and UpdateKBCategory all carry.
        /// Each call costs two extra queries.
        /// </summary>
        internal static KBCategory ParseDataRow(DataRow category)
        {
            Dictionary<int, bool> teamAccess = new Dictionary<int, bool>();
            DataTable teamList = DB.ExecuteDataset(@"SELECT teamid, editaccess FROM htblknowledgebasecategoriesteams WHERE categoryid = @p1",
                DB.NewDBParameter("@p1", Utils.FixDbNull<int>(category["categoryid"])));
            foreach (DataRow team in teamList.Rows)
            {
                // bool.Parse accepts only "True" or "False" text, which is what a boolean
                // editaccess column produces through ToString. A duplicate teamid row would make
                // Add throw.
                teamAccess.Add(int.Parse(team["teamid"].ToString()), bool.Parse(team["editaccess"].ToString()));
            }

            Dictionary<Enums.Language, String> nameTranslations = new Dictionary<Enums.Language, String>();
            DataTable languages = GetLanguages(Utils.FixDbNull<int>(category["categoryid"]));
            foreach (DataRow language in languages.Rows)
            {
                if (language["name"] != DBNull.Value && !(String.IsNullOrWhiteSpace((String)language["name"])))
                {
                    nameTranslations.Add((Enums.Language)language["language"], (String)language["name"]);
                }
            }
            KBCategory newCategory = new KBCategory(Utils.FixDbNull<int>(category["categoryid"])
                                                          , Utils.FixDbNull<String>(category["name"])
                                                          , Utils.FixDbNull<int>(category["sortorder"])
                                                          , Utils.FixDbNull<int>(category["amount"])
                                                          , Utils.FixDbNull<String>(category["color"])
                                                          , Utils.FixDbNull<Boolean>(category["useraccess"])
                                                          , nameTranslations
                                                          , teamAccess);
            return newCategory;
        }

        /// <summary>
        /// Loads and parses every category. If a categoryid repeats, the first parsed row is kept.
        /// </summary>
        internal static  Dictionary<int, KBCategory> ParseDataTable()
        {
            DataTable data = GetData();
            Dictionary<int, KBCategory> result = new Dictionary<int, KBCategory>();
            KBCategory temp;

            foreach (DataRow category in data.Rows)
            {
                temp = ParseDataRow(category);
                if (!result.ContainsKey(temp.KBCatergoryID)) {
                    result.Add(temp.KBCatergoryID, temp);
                }     
            }
            return result;
        }
        /// <summary>
        /// Reads one category straight from the database, bypassing the cache. Grouping by
        /// categoryid gives at most one row, so null means the id does not exist.
        /// </summary>
        internal static KBCategory GetItem(int id)
        {
            string sql = @"SELECT htblknowledgebasecategories.categoryid, htblknowledgebasecategories.name, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, COUNT(htblknowledgebase.kbid) AS amount, htblknowledgebasecategories.useraccess
                                    FROM htblknowledgebasecategories  
                                    LEFT OUTER JOIN htblknowledgebase ON htblknowledgebasecategories.categoryid = htblknowledgebase.categoryid
                                    WHERE htblknowledgebasecategories.categoryid = @id
                                    GROUP BY htblknowledgebasecategories.categoryid, htblknowledgebasecategories.name, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, htblknowledgebasecategories.useraccess";

            DataTable itemView = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@id", id));

            if (itemView.Rows.Count == 1)
            {
                return ParseDataRow(itemView.Rows[0]);
            }
            return null;
        }
        /// <summary>
        /// Returns clones in SortOrder order, copied under the KBCategories_lock object. Returns an
        /// empty dictionary when nothing is cached.
        /// </summary>
        public static Dictionary<int, GARTATRO.Models.KBCategory> GetClonedCachedKbCategories()
        {
            Dictionary<int, KBCategory> kbCategories = (Dictionary<int, KBCategory>)CacheController.GetFromCache(Enums.CacheItem.KBCategory);
            var categories = new Dictionary<int, KBCategory>();
            if (kbCategories != null)
            {
                lock (CacheController.GetFromCache(Enums.CacheItem.KBCategories_lock))
                {
                    foreach (var entry in kbCategories.Values.OrderBy(c => c.SortOrder)) // the order catsort sets (the cache keeps the order it was filled in)
                    {
                        categories.Add(entry.KBCatergoryID, entry.Clone());
                    }
                }
            }
            return categories;
        }

        /// <summary>
        /// Returns the live cached dictionary. When nothing is cached, it returns a new empty
        /// dictionary that is stored nowhere.
        /// </summary>
        public static Dictionary<int, GARTATRO.Models.KBCategory> GetCachedKbCategories()
        {
            Dictionary<int, KBCategory> kbCategories = (Dictionary<int, KBCategory>)CacheController.GetFromCache(Enums.CacheItem.KBCategory)
                                                       ??  new Dictionary<int, KBCategory>();
            return kbCategories;
        }

        /// <summary>
        /// Returns the shared instance, or null for an uncached id.
        /// KBArticleController.ParseDataRow depends on this, so articles parsed before the category
        /// cache is filled get a null category.
        /// </summary>
        public static KBCategory GetCachedKbCategory(int categoryID)
        {
            Dictionary<int, KBCategory> kbCategories = GetCachedKbCategories();
            if (kbCategories.ContainsKey(categoryID))
            {
                return kbCategories[categoryID];
            }
            return null;
        }

        /// <summary>
        /// Refreshes one category from the database. A cached object is changed in place, so
        /// articles holding that reference see the new values. An uncached id is parsed and
        /// inserted under the lock. Returns null and leaves the cache alone when the database has
        /// no row.
        /// </summary>
        public static KBCategory UpdateKBCategory(int id)
        {
            KBCategory newKbCategory = null;
            DataTable kbCategoryData;

            Dictionary<int, KBCategory> kbCategories = GetCachedKbCategories();
            String sql = @"SELECT htblknowledgebasecategories.categoryid, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, COUNT(htblknowledgebase.kbid) AS amount, htblknowledgebasecategories.name,
                                            htblknowledgebasecategories.useraccess FROM htblknowledgebasecategories 
                                            LEFT JOIN htblknowledgebase ON htblknowledgebasecategories.categoryid = htblknowledgebase.categoryid
                                            WHERE htblknowledgebasecategories.categoryid = @p1
                                            GROUP BY htblknowledgebasecategories.categoryid, htblknowledgebasecategories.name, htblknowledgebasecategories.sortorder, htblknowledgebasecategories.color, htblknowledgebasecategories.useraccess";
            IDbDataParameter[] parameters =
            {
                DB.NewDBParameter("@p1", id)
            };

            kbCategoryData = DB.ExecuteDataset(sql, parameters);

            if (kbCategoryData.Rows.Count > 0)
            {
                if (kbCategories.ContainsKey(id))
                {
                    // The team and name maps are rebuilt and then replace the old ones, so entries
                    // removed in the database disappear.
                    Dictionary<int, bool> teamAccess = new Dictionary<int, bool>();
                    String teamAccessSql = @"SELECT teamid, editaccess FROM htblknowledgebasecategoriesteams WHERE categoryid = @p1";
                    DataTable teamList = DB.ExecuteDataset(teamAccessSql, DB.NewDBParameter("@p1", id));
                    foreach (DataRow team in teamList.Rows)
                    {
                        teamAccess.Add(int.Parse(team["teamid"].ToString()), bool.Parse(team["editaccess"].ToString()));
                    }

                    Dictionary<Enums.Language, String> nameTranslations = new Dictionary<Enums.Language, String>();
                    DataTable languages = GetLanguages(id);
                    foreach (DataRow language in languages.Rows)
                    {
                        if (language["name"] != DBNull.Value && !(String.IsNullOrWhiteSpace((String)language["name"])))
                        {
                            nameTranslations.Add((Enums.Language)language["language"], (String)language["name"]);
                        }
                    }


                    newKbCategory = kbCategories[id];
                    // ArticleCount comes from this query's COUNT. Calling this after an article
                    // moves into or out of the category brings the count up to date.
                    newKbCategory.ArticleCount = Utils.FixDbNull<int>(kbCategoryData.Rows[0]["amount"]);
                    newKbCategory.Color = Utils.FixDbNull<String>(kbCategoryData.Rows[0]["color"]);
                    newKbCategory.Name = Utils.FixDbNull<String>(kbCategoryData.Rows[0]["name"]);
                    newKbCategory.NameTranslations = nameTranslations;
                    newKbCategory.SortOrder = Utils.FixDbNull<int>(kbCategoryData.Rows[0]["sortorder"]);
                    newKbCategory.TeamAccess = teamAccess;
                    newKbCategory.UserAccess = Utils.FixDbNull<Boolean>(kbCategoryData.Rows[0]["useraccess"]);
                }
                else
                {
                    newKbCategory = ParseDataRow(kbCategoryData.Rows[0]);
                    // Falls back to locking the dictionary itself when no lock object is cached.
                    lock (CacheController.GetFromCache(Enums.CacheItem.KBCategories_lock) ?? kbCategories)
                    {
                        kbCategories[id] = newKbCategory;
                    }
                }
            }
            return newKbCategory;
        }

        /// <summary>
        /// Iterates over cloned keys so UpdateKBCategory can insert into the live dictionary during
        /// the loop.
        /// </summary>
        public static void UpdateAllKBCategories()
        {
            Dictionary<int, KBCategory> categories = GetClonedCachedKbCategories();
            foreach (int key in categories.Keys)
            {
                UpdateKBCategory(key);
            }
        }

        /// <summary>
        /// Removes the category from the cache only; unknown ids are ignored. Cached articles whose
        /// Category points at the removed object keep that reference.
        /// </summary>
        public static Dictionary<int, GARTATRO.Models.KBCategory> DeleteKBCategory(int id)
        {
            Dictionary<int, KBCategory> categories = GetCachedKbCategories();
            lock (CacheController.GetFromCache(Enums.CacheItem.KBCategories_lock) ?? categories)
            {
                if (categories.ContainsKey(id))
                {
                    categories.Remove(id);
                }
            }
            return categories;
        }

        /// <summary>
        /// Appends each cloned cached category's ToString text to a StringBuilder, one category per
        /// line.
        /// </summary>
        public static void PrintCachedKBCategories()
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<int, KBCategory> categories = GetClonedCachedKbCategories();
            foreach(var entry in categories.Values)
            {
                sb.Append(entry + "\n");
            }
        }
    }
}
