/*
 * Builds HDShortcut objects from shortcut rows and their per-language effect texts, and keeps them
 * in a cached dictionary keyed by shortcut ID. GetShortcutsFromDB reads every shortcut and calls
 * Shortcut for each row, which queries that row's translations. The cache readers either copy
 * every entry under a lock object held in the cache or return the live dictionary.
 * GetCachedShortcut uses the live dictionary, so the object it returns is the cached instance.
 * UpdateHDShortcut refreshes or inserts one entry from the database and DeleteHDShortcut removes
 * one, both working on the live dictionary.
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
    public class HDShortcutController
    {
        #region DB functions

        private static DataTable GetShortcuts()
        {
            // Fetches every shortcut with the four columns Shortcut reads, ordered by keyid, which
            // is also the dictionary key.
            DataTable shortcuts = DB.ExecuteDataset(@"SELECT htblshortcuts.keyid, htblshortcuts.code, htblshortcuts.[key], htblshortcuts.effect
                                            FROM htblshortcuts ORDER BY htblshortcuts.keyid", true);

            return shortcuts;
        }

        /// <summary>
        /// Retrieves all translations for a specified shortcut
        /// </summary>
        /// <param name="shortcutID"></param>
        /// <returns></returns>
        internal static DataTable GetShortcutLanguages(int shortcutID)
        {
            DataTable langEffectTbl = DB.ExecuteDataset(@"SELECT [language] , effect
                                FROM htblshortcutsLang
                                WHERE  keyid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", shortcutID));
            return langEffectTbl;
        }

        /// <summary>
        /// Creates a shortcut by including translations.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private static HDShortcut Shortcut(DataRow row)
        {
            Dictionary<Language, string> effectTranslations = new Dictionary<Language, string>();
            // One translation query runs for each shortcut built.
            DataTable langEffectTbl = GetShortcutLanguages(Utils.FixDbNull<int>(row["keyid"]));


            foreach (DataRow translationRow in langEffectTbl.Rows)
            {
                // An effect that is DBNull or whitespace-only gives that language no entry. A
                // repeated language in the result would make Add throw an ArgumentException.
                if (translationRow["effect"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)translationRow["effect"]))
                {
                    // The unboxing cast to Language requires the column value to be boxed as the
                    // enum's underlying type.
                    effectTranslations.Add((Language)(translationRow["language"]), (string)translationRow["effect"]);
                }
            }


            // The arguments go in the order keyid, code, key, effect, then translations. Code is
            // read as an int and key as a string.
            HDShortcut shortcut = new HDShortcut(
                    Utils.FixDbNull<int>(row["keyid"]),
                    Utils.FixDbNull<int>(row["code"]),
                    Utils.FixDbNull<string>(row["key"]),
                    Utils.FixDbNull<string>(row["effect"]),
                    effectTranslations
                );

            return shortcut;
        }


        /// <summary>
        /// Retrieves all shortcuts from the database and returns shortcuts in a Dictionary.
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<int, HDShortcut> GetShortcutsFromDB()
        {
            DataTable keys = GetShortcuts();

            Dictionary<int, HDShortcut> tempShortcuts = new Dictionary<int, HDShortcut>();

            foreach (DataRow row in keys.Rows)
            {

                // Shortcut runs before the duplicate check, so a dropped duplicate still costs its
                // translation query.
                var shortcut = Shortcut(row);

                // Only the first row for each ID is kept, and later rows with the same keyid are
                // ignored.
                if (!tempShortcuts.ContainsKey(shortcut.ShortcutID))
                {
                    tempShortcuts.Add(shortcut.ShortcutID, shortcut);
                }

            }

            return tempShortcuts;
        }

        #endregion

        #region Cache Functions

        public static Dictionary<int, HDShortcut> GetClonedCachedShortcuts()
        {
            // With no cached dictionary, the result below stays empty instead of null.
            var tempList = (Dictionary<int, HDShortcut>)CacheController.GetFromCache(CacheItem.HDShortcut);
            var shortcuts = new Dictionary<int, HDShortcut>();


            if (tempList != null)
            {
                // The lock object comes from the cache and must be the same instance that
                // DeleteHDShortcut locks. A null lock object makes lock throw
                // ArgumentNullException.
                lock (CacheController.GetFromCache(CacheItem.HDShortcuts_lock))
                {
                    foreach (var shortcut in tempList.Values)
                    {
                        // Clones let callers edit the results freely. Keys come from each
                        // shortcut's own ID.
                        shortcuts.Add(shortcut.ShortcutID, shortcut.Clone());
                    }
                }
            }

           
            return shortcuts;
        }

        /// <summary>
        /// !!Note, the generated dictionary will act as a reference-function, meaning it will 
        /// act on the cached list. This means updating objects on the generated list will
        /// also update the cached list. USE SAFELY.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, HDShortcut> GetCachedShortcuts()
        {
            // With nothing cached, this returns a fresh empty dictionary that is not stored, so
            // additions to it never reach the cache.
            var tempList = (Dictionary<int, HDShortcut>)CacheController.GetFromCache(CacheItem.HDShortcut) ?? new Dictionary<int, HDShortcut>();
            

            return tempList;
        }

        public static HDShortcut GetCachedShortcut(int keyID)
        {
            // Unlike GetCachedReport, this returns the cached instance itself, so changing it
            // changes what every other reader sees.
            var shortcuts = GetCachedShortcuts();

            if (shortcuts.ContainsKey(keyID))
            {
                return shortcuts[keyID];
            }

            return null;
        }

        public static HDShortcut UpdateHDShortcut(int id)
        {
            HDShortcut shortcut = null;


            // The live dictionary is used so that the refresh below lands in the cache. No lock is
            // held during the update.
            var shortcuts = GetCachedShortcuts();


            DataTable dt = DB.ExecuteDataset(
                            @"SELECT htblshortcuts.keyid, htblshortcuts.code, htblshortcuts.[key], htblshortcuts.effect
                                            FROM htblshortcuts WHERE htblshortcuts.keyid = @p1"
                            , DB.NewDBParameter("@p1", id));

            // If the row no longer exists, the cached entry stays as it is and null is returned.
            if (dt.Rows.Count > 0)
            {
                if (shortcuts.ContainsKey(id))
                {
                    #region Update HDShortcut

                    Dictionary<Language, string> effectTranslations = new Dictionary<Language, string>();
                    DataTable langEffectTbl = GetShortcutLanguages(Utils.FixDbNull<int>(id));

                    foreach (DataRow row in langEffectTbl.Rows)
                    {
                        if (row["effect"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)row["effect"]))
                        {
                            effectTranslations.Add((Language)(row["language"]), (string)row["effect"]);
                        }
                    }



                    // The existing object is mutated rather than replaced, so references held
                    // elsewhere pick up the new code, effect, key and translations.
                    shortcut = shortcuts[id];
                    shortcut.Code = Utils.FixDbNull<int>(dt.Rows[0]["code"]);
                    shortcut.Effect = Utils.FixDbNull<string>(dt.Rows[0]["effect"]);
                    shortcut.EffectTranslations = effectTranslations;
                    shortcut.Key = Utils.FixDbNull<string>(dt.Rows[0]["key"]);

                    #endregion
                }
                else
                {
                    // When the shortcut is not cached yet, it is built with its translations and
                    // stored under the requested ID.
                    shortcut = Shortcut(dt.Rows[0]);
                    
                    shortcuts[id] = shortcut;
                }
                    
            }

            return shortcut;
        }

        /// <summary>
        /// Removes the HDShortcut with the given id from cache
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Dictionary<int, HDShortcut> DeleteHDShortcut(int id)
        {
            // When nothing is cached, this is a new empty dictionary and the removal has no effect
            // on the cache. The lock object is still fetched and must not be null.
            var shortcuts = GetCachedShortcuts();

            lock (CacheController.GetFromCache(CacheItem.HDShortcuts_lock))
            {
                if (shortcuts.ContainsKey(id))
                {
                    shortcuts.Remove(id);
                }
            }

            // The live cached dictionary is returned, not a copy.
            return shortcuts;
        }


        /// <summary>
        /// Builds a text listing of all of the shortcuts in the cache. This function is a helper for debugging
        /// </summary>
        public static void PrintCachedShortcuts() { 
            StringBuilder sb = new StringBuilder();
            var shortcuts = GetClonedCachedShortcuts();
            foreach (var shortcut in shortcuts.Values)
            {
                sb.Append(shortcut+"\n");
            }
        }

        #endregion

    }
}
