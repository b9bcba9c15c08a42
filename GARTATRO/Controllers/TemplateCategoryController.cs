/*
 * Loads template categories, each just an id and a name, from htbltemplatecategories and maintains
 * the cached dictionary of them. DownloadTemplateCategories builds the full dictionary, while
 * UpdateTemplateCaegory and DeleteTemplateCategory change single entries of the dictionary held by
 * CacheController, under the object stored as CacheItem.TemplateCategories_lock.
 * GetClonedCachedTemplateCategories hands out copies made under that same lock.
 */
using System.Data;
using System.Collections.Generic;

using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class TemplateCategoryController
    {
        internal static DataTable GetAllTemplateCategoriesQuery()
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT categoryid, name FROM htbltemplatecategories");
            return dt;
        }

        /// <summary>
        /// Returns the first matching row, or null when the id has no row.
        /// </summary>
        internal static DataRow GetOneTemplateCategoryQuery(int id)
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT categoryid, name FROM htbltemplatecategories WHERE categoryid = @id", true, DB.NewDBParameter("@id", id));
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0];
            }

            return null;
        }

        internal static TemplateCategory CreateTemplateCategory(DataRow row)
        {
            TemplateCategory tc = new TemplateCategory(
                    Utils.FixDbNull<int>(row["categoryid"]),
                    Utils.FixDbNull<string>(row["name"])
                 );

            return tc;
        }

        /// <summary>
        /// Keys each category by its id; when an id repeats, the first row is kept.
        /// </summary>
        internal static Dictionary<int, TemplateCategory> DownloadTemplateCategories()
        {
            DataTable dt = GetAllTemplateCategoriesQuery();

            Dictionary<int, TemplateCategory> tc = new Dictionary<int, TemplateCategory>();
            foreach (DataRow row in dt.Rows)
            {
                TemplateCategory t = CreateTemplateCategory(row);
                if (tc.ContainsKey(t.TemplateCatergoryID) == false)
                {
                    tc.Add(t.TemplateCatergoryID, t);
                }
            }

            return tc;
        }

        /// <summary>
        /// Queries the database directly rather than the cache, and returns null unless exactly one
        /// row matches, so both zero and several rows give null. TemplateController uses this for
        /// each template's category.
        /// </summary>
        internal static TemplateCategory CreateTemplateCategory(int id)
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT categoryid, name FROM htbltemplatecategories WHERE categoryid = @id", true, DB.NewDBParameter("@id", id));

            if (dt.Rows.Count == 1)
            {
                return CreateTemplateCategory(dt.Rows[0]);
            }
            else
            {
                return null;
            }
        }

        #region External Functions

        /// <summary>
        /// UpdateTemplateCategories
        /// Refreshes the Template Category cache by requesting updated data
        /// </summary>
        /// <returns>A complete list of all Template Categories</returns>
        public static Dictionary<int, TemplateCategory> UpdateTemplateCaegory(int id)
        {
            // Works on the cached dictionary itself, so the replacement is seen by every reader of
            // the cache and the returned dictionary is that same object.
            Dictionary<int, TemplateCategory> cached_tc = (Dictionary<int, TemplateCategory>)CacheController.GetFromCache(CacheItem.TemplateCategory);
            DataRow row = GetOneTemplateCategoryQuery(id);

            // If the category no longer has a row in the table, the cached entry is neither
            // updated nor removed.
            if (row != null)
            {
                TemplateCategory updated_tc = CreateTemplateCategory(row);
                lock (CacheController.GetFromCache(CacheItem.TemplateCategories_lock))
                {
                    // Indexer assignment adds the id when it was not cached yet and replaces the
                    // entry otherwise.
                    cached_tc[id] = updated_tc;
                }
            }

            return cached_tc;
        }

        /// <summary>
        /// GetClonedCachedTemplateCategories
        /// Returns a complete list of all our TemplateCategory
        /// </summary>
        /// <returns>New copies of TemplateCategory CACHED</returns>
        public static Dictionary<int, TemplateCategory> GetClonedCachedTemplateCategories()
        {
            Dictionary<int, TemplateCategory> TemplateCategories = (Dictionary<int, TemplateCategory>)CacheController.GetFromCache(CacheItem.TemplateCategory);
            Dictionary<int, TemplateCategory> clone_TemplateCategory = new Dictionary<int, TemplateCategory>();

            // Clone a copy of each so each request gets it's own cache item.
            if (TemplateCategories != null)
            {
                // The lock keeps update and delete from changing the dictionary while it is being
                // enumerated and cloned.
                lock (CacheController.GetFromCache(CacheItem.TemplateCategories_lock))
                {
                    foreach (TemplateCategory tc in TemplateCategories.Values)
                    {
                        clone_TemplateCategory.Add(tc.TemplateCatergoryID, tc.Clone());
                    }
                }
            }

            return clone_TemplateCategory;
        }

        /// <summary>
        /// Update our cached template categories and remove one
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Complete list of template categories</returns>
        public static Dictionary<int, TemplateCategory> DeleteTemplateCategory(int id)
        {
            // Only the cache is changed; the table row is not touched here.
            Dictionary<int, TemplateCategory> tc_categories = (Dictionary<int, TemplateCategory>)CacheController.GetFromCache(CacheItem.TemplateCategory);
            lock (CacheController.GetFromCache(CacheItem.TemplateCategories_lock))
            {
                if (tc_categories.ContainsKey(id))
                {
                    tc_categories.Remove(id);
                }
            }

            return tc_categories;
        }
        #endregion
    }
}
