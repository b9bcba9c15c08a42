/*
 * Loads sources, each with a name, icon, description and per-language name and description texts,
 * into HDSource objects, and keeps them in a cached dictionary keyed by source ID.
 * GetSourcesFromDB reads all sources sorted by name and has Source run a translation query for
 * each row. Readers get either clones taken under a lock object stored in the cache or the live
 * dictionary. GetCachedSource returns the live instance. UpdateHDSource refreshes or adds one
 * cached entry from the database and DeleteHDSource removes one, both on the live dictionary.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class HDSourceController
    {
        internal static DataTable GetSources()
        {
            // SELECT * means Source depends on the table having sourceid, name, icon and
            // description columns. The name sort decides which row GetSourcesFromDB keeps when IDs
            // repeat.
            DataTable sources = DB.ExecuteDataset("SELECT * FROM htblsource ORDER BY name ASC", true);

            return sources;
        } 

        /// <summary>
        /// Retrieves all translations for a specified sourceID
        /// </summary>
        /// <param name="sourceID"></param>
        /// <returns></returns>
        internal static DataTable GetSourceLanguages(int sourceID)
        {
            DataTable langTbl = DB.ExecuteDataset(@"SELECT [language] , name, description
                                FROM htblsourcelang
                                WHERE  sourceid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", sourceID));
            return langTbl;
        }

        /// <summary>
        /// Creates a source by including translations.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        internal static HDSource Source(DataRow row)
        {
            Dictionary<Language, string> nameTranslations = new Dictionary<Language, string>();
            Dictionary<Language, string> descriptionTranslations = new Dictionary<Language, string>();
            // Each source built costs one translation query.
            DataTable langEffectTbl = GetSourceLanguages(Utils.FixDbNull<int>(row["sourceid"]));


            // Name and description are filtered separately, so a language can have a translated
            // name without a description, or the reverse. A blank or DBNull value only leaves that
            // one dictionary without the language.
            foreach (DataRow translationRow in langEffectTbl.Rows)
            {
                if (translationRow["name"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)translationRow["name"]))
                {
                    // The language column must unbox to Language's underlying type. A language
                    // repeated across rows makes Add throw an ArgumentException.
                    nameTranslations.Add((Language)(translationRow["language"]), (string)translationRow["name"]);
                }
                if (translationRow["description"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)translationRow["description"]))
                {
                    descriptionTranslations.Add((Language)(translationRow["language"]), (string)translationRow["description"]);
                }
            }


            // The arguments go in the order ID, name, icon, description, then the name and
            // description translation dictionaries.
            HDSource source = new HDSource(
                    Utils.FixDbNull<int>(row["sourceid"]),
                    Utils.FixDbNull<string>(row["name"]),
                    Utils.FixDbNull<string>(row["icon"]),
                    Utils.FixDbNull<string>(row["description"]),
                    nameTranslations,
                    descriptionTranslations
                );

            return source;
        }


        /// <summary>
        /// Retrieves all sources from the database and returns sources in a Dictionary.
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<int, HDSource> GetSourcesFromDB()
        {
            DataTable sources = GetSources();

            Dictionary<int, HDSource> tempSources = new Dictionary<int, HDSource>();

            foreach (DataRow row in sources.Rows)
            {
                // Source runs before the duplicate check, so a dropped row still triggers its
                // translation query.
                var source = Source(row);
                // Only the first row for an ID is kept, so with duplicates the alphabetically
                // first name wins.
                if (!tempSources.ContainsKey(source.SourceID))
                {
                    tempSources.Add(source.SourceID, source);
                }
            }

            return tempSources;
        }

        public static Dictionary<int, HDSource> GetClonedCachedSources()
        {
            // If nothing is cached, the loop is skipped and an empty dictionary is returned.
            var tempList = (Dictionary<int, HDSource>)CacheController.GetFromCache(CacheItem.HDSource);
            var sources = new Dictionary<int, HDSource>();


            if (tempList != null)
            {
                // The lock object comes from the cache and must be the same instance on every call
                // to serialize the copying. A null one makes lock throw ArgumentNullException.
                lock (CacheController.GetFromCache(CacheItem.HDSource_lock))
                {
                    foreach (var source in tempList.Values)
                    {
                        // Clones are returned, so edits to them never reach the cached sources.
                        // Each is keyed by its own SourceID.
                        sources.Add(source.SourceID, source.Clone());
                    }
                }
            }

            return sources;
        }

        /// <summary>
        /// !!Note, the generated dictionary will act as a reference-function, meaning it will 
        /// act on the cached list. This means updating objects on the generated list will
        /// also update the cached list. USE SAFELY.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, HDSource> GetCachedSources()
        {
            // With nothing cached, the result is a fresh dictionary that is not stored, so changes
            // to it are not kept.
            var sources = (Dictionary<int, HDSource>)CacheController.GetFromCache(CacheItem.HDSource) ?? new Dictionary<int, HDSource>();
            return sources;
        }


        public static HDSource GetCachedSource(int sourceID)
        {
            // This returns the cached instance itself, not a clone, so changing it alters the
            // cache.
            var sources = GetCachedSources();

            if (sources.ContainsKey(sourceID))
            {
                return sources[sourceID];
            }

            return null;
        }

        public static HDSource UpdateHDSource(int id)
        {
            HDSource source = null;


            // The live dictionary is used so that the refresh below applies to the cache. No lock
            // is held while the object is updated.
            var sources = GetCachedSources();


            // This is the same SELECT * as GetSources, filtered to one ID, so at most one row is
            // expected.
            DataTable sourceDt = DB.ExecuteDataset(
                            @"SELECT * FROM htblsource WHERE sourceid = @p1"
                            , DB.NewDBParameter("@p1", id));

            // If the source is gone from the database, the cache is untouched and null is
            // returned.
            if (sourceDt.Rows.Count > 0)
            {
                if (sources.ContainsKey(id))
                {
                    Dictionary<Language, string> nameTranslations = new Dictionary<Language, string>();
                    Dictionary<Language, string> descriptionTranslations = new Dictionary<Language, string>();

                    DataTable langSourceDt = GetSourceLanguages(id);

                    foreach (DataRow row in langSourceDt.Rows)
                    {
                        if (row["name"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)row["name"]))
                        {
                            nameTranslations.Add((Language)(row["language"]), (string)row["name"]);
                        }
                        if (row["description"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)row["description"]))
                        {
                            descriptionTranslations.Add((Language)(row["language"]), (string)row["description"]);
                        }
                    }

                    // The cached object is updated in place, so existing references see the new
                    // name, icon, description and both translation sets.
                    source = sources[id];

                    source.Description = Utils.FixDbNull<string>(sourceDt.Rows[0]["description"]);
                    source.Icon = Utils.FixDbNull<string>(sourceDt.Rows[0]["icon"]);
                    source.Name = Utils.FixDbNull<string>(sourceDt.Rows[0]["name"]);
                    source.DescriptionTranslations = descriptionTranslations;
                    source.NameTranslations = nameTranslations;
                }
                else
                {
                    // A source that is not cached yet is built with its translations and stored
                    // under the requested ID.
                    source = Source(sourceDt.Rows[0]);

                    sources[id] = source;
                }

            }

            return source;
        }

        /// <summary>
        /// Removes the HDSource with the given id from cache
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Dictionary<int, HDSource> DeleteHDSource(int id)
        {
            // When nothing is cached, this is an empty dictionary that is not stored, so the
            // removal changes nothing. No lock object is fetched or held here.
            var sources = GetCachedSources();

            if (sources.ContainsKey(id))
            {
                sources.Remove(id);
            }

            // The live cached dictionary is returned, not a copy.
            return sources;
        }


        /// <summary>
        /// Builds a text listing of all of the sources in the cache. This function is a helper for debugging
        /// </summary>
        public static void PrintCachedShortcuts()
        {
            StringBuilder sb = new StringBuilder();
            var sources = GetClonedCachedSources();
            foreach (var source in sources.Values)
            {
                sb.Append(source + "\n");
            }
        }
    }
}
