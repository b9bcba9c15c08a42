/*
 * Builds Template objects from htbltemplates together with their per-language names and texts, and
 * keeps a cached dictionary of them. Each template row triggers a translations query and a
 * category lookup through TemplateCategoryController, so building N templates costs 2N queries
 * beyond the initial list. GetCachedTemplates, UpdateTemplate and DeleteTemplate work against the
 * dictionary stored in CacheController, with Templates_lock guarding the copy and the update.
 */
using System;
using System.Data;
using System.Collections.Generic;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class TemplateController
    {
        internal static DataTable GetAllTemplatesQuery()
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT templateid, name, text, categoryid FROM htbltemplates ORDER BY name");
            return dt;
        }

        internal static DataTable GetTemplateTranslationsQuery(int id)
        {
            return DB.ExecuteDataset(@"SELECT [language] , name, text
                                FROM htbltemplatesLang
                                WHERE  templateid = @id
                                ORDER BY [language]",
                                true,
                                    DB.NewDBParameter("@id", id));
        }

        /// <summary>
        /// Names and texts are collected separately, so a language with a text but a blank name
        /// ends up in Templates only, and the other way round.
        /// </summary>
        internal static Template CreateTemplate(DataRow row, DataTable translations)
        {
            Dictionary<Language, string> Names = new Dictionary<Language, string>();
            Dictionary<Language, string> Templates = new Dictionary<Language, string>();

            foreach (DataRow translation in translations.Rows)
            {
                if (translation["name"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)translation["name"]))
                {
                    Names.Add((Language)translation["language"], (string)translation["name"]);
                }

                if (translation["text"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)translation["text"]))
                {
                    Templates.Add((Language)translation["language"], (string)translation["text"]);
                }
            }

            // The category is loaded fresh from the database for each template, not taken from the
            // category cache, and is null unless exactly one category row matches.
            Template t = new Template(
                Utils.FixDbNull<int>(row["templateid"]),
                Utils.FixDbNull<string>(row["name"]),
                Utils.FixDbNull<string>(row["text"]),
                TemplateCategoryController.CreateTemplateCategory(Utils.FixDbNull<int>(row["categoryid"])),
                Names,
                Templates
                );

            return t;
        }

        /// <summary>
        /// One translations query runs per template row; if a template id repeats, the first row is
        /// kept.
        /// </summary>
        internal static Dictionary<int, Template> DownloadTemplates()
        {
            DataTable dt = GetAllTemplatesQuery();

            Dictionary<int, Template> dict = new Dictionary<int, Template>();
            foreach (DataRow row in dt.Rows)
            {
                DataTable translations = GetTemplateTranslationsQuery((int)row["templateid"]);

                Template t = CreateTemplate(row, translations);
                if (dict.ContainsKey(t.TemplateID) == false)
                {
                    dict.Add(t.TemplateID, t);
                }
            }

            return dict;
        }

        #region External Functions

        /// <summary>
        /// Returns a new dictionary copied under the lock, so callers can add or remove entries
        /// freely, but the Template objects inside are the cached instances.
        /// </summary>
        public static Dictionary<int, Template> GetCachedTemplates()
        {
            Dictionary<int, Template> t = (Dictionary<int, Template>)CacheController.GetFromCache(CacheItem.Template);
            if (t == null)
            {
                t = new Dictionary<int, Template>();
            }

            lock (CacheController.GetFromCache(CacheItem.Templates_lock))
            {
                return new Dictionary<int, Template>(t);
            }
        }

        public static Dictionary<int, Template> UpdateTemplate(int id)
        {
            // Get cached templates
            Dictionary<int, Template> cached_templates = (Dictionary<int, Template>)CacheController.GetFromCache(CacheItem.Template);
            // With no cached dictionary, a new empty one is used and returned holding at most this
            // template.
            if (cached_templates == null)
            {
                cached_templates = new Dictionary<int, Template>();
            }

            // Request this template from the database
            DataTable dt = DB.ExecuteDataset(@"SELECT templateid, name, text, categoryid FROM htbltemplates WHERE templateid = @templateid", true, DB.NewDBParameter("@templateid", id));
            // When the id has no row, the cache is left unchanged, so an entry already cached
            // under that id stays in it.
            if (dt.Rows.Count > 0)
            {
                DataTable translations = GetTemplateTranslationsQuery(id);
                Template template = CreateTemplate(dt.Rows[0], translations);
                lock (CacheController.GetFromCache(CacheItem.Templates_lock))
                {
                    cached_templates[id] = template;
                }
            }

            return cached_templates;
        }

        /// <summary>
        /// Removes the entry from the cache only and returns the cached dictionary itself.
        /// </summary>
        public static Dictionary<int, Template> DeleteTemplate(int id)
        {
            Dictionary<int, Template> cached_templates = (Dictionary<int, Template>)CacheController.GetFromCache(CacheItem.Template);
            if (cached_templates.ContainsKey(id))
            {
                cached_templates.Remove(id);
            }
            return cached_templates;
        }
        #endregion
    }
}
