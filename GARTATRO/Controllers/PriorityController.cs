/*
 * Builds Priority items from htblpriorities and their per-language names in htblprioritiesLang. It
 * also maintains CacheController's Priority entry, a dictionary keyed by priority id.
 * GetAllPriorities and GetPriority read straight from the database and share CreatePriority, which
 * runs one translation query per row. The cache methods change the cached dictionary in place.
 * GetClonedCachedPriorities copies each item while holding the Priorities_lock object, for callers
 * that need a snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using GARTATRO.Models;
using GARTATRO.Enums;

namespace GARTATRO.Controllers
{
   public class PriorityController
    {

       public PriorityController() { }

       #region "Private"

       /// <summary>
       /// The sortorder order decides which row CreatePriorities keeps when a priority id repeats.
       /// </summary>
       internal static DataTable GetPrioritiesTable()
       {
           DataTable _dtAllPriorities = DB.ExecuteDataset(@"SELECT htblpriorities.priority, htblpriorities.color, htblpriorities.sortorder, htblpriorities.name
                        FROM htblpriorities 
                        ORDER BY sortorder", true);

           return _dtAllPriorities;
       }

       internal static DataTable GetPriorityLanguageTable(int priorityID)
       {
           
           return DB.ExecuteDataset(@"SELECT [language] , name
                                FROM htblprioritiesLang
                                WHERE  priority = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", priorityID));
       }


       /// <summary>
       /// GetPriority uses only the first row returned.
       /// </summary>
       internal static DataTable GetPriorityTable(int priorityID)
       {
           string strSql = @"SELECT htblpriorities.priority, htblpriorities.color, htblpriorities.sortorder, htblpriorities.name
                        FROM htblpriorities 
                        WHERE htblpriorities.priority = @priorityID
                        ORDER BY sortorder";
           DataTable priority = DB.ExecuteDataset(strSql, true, DB.NewDBParameter("@priorityID", priorityID));
           return priority;
       }


       /// <summary>
       /// Translation rows whose name is null or whitespace are skipped. A language listed twice
       /// for the same priority makes Add throw ArgumentException.
       /// </summary>
       internal static Priority CreatePriority(DataRow priority)
       {
           Dictionary<Language, string> translations = new Dictionary<Language, string>();
           DataTable priorityLanguage = GetPriorityLanguageTable(Utils.FixDbNull<int>(priority["priority"]));
           foreach (DataRow row in priorityLanguage.Rows)
           {
               if (row["name"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["name"]))
               {
                   translations.Add((Language)row["language"], (string)row["name"]);
               }
           }
           Priority newPriority = new Priority(Utils.FixDbNull<int>(priority["priority"]), Utils.FixDbNull<string>(priority["name"]), Utils.FixDbNull<string>(priority["color"]), Utils.FixDbNull<int>(priority["sortorder"]), translations);
           return newPriority;

       }
      
       
       /// <summary>
       /// Reads the database on every call, not the cache.
       /// </summary>
       internal static Dictionary<int, Priority> GetAllPriorities()
       {
           DataTable dtAllPriorities = GetPrioritiesTable();
           return CreatePriorities(dtAllPriorities);
       }

       /// <summary>
       /// Returns null when no row has priorityID.
       /// </summary>
       internal static Priority GetPriority(int priorityID)
       {
           DataTable dtPriority = GetPriorityTable(priorityID);
           Priority priority = null;
           if (dtPriority.Rows.Count > 0)
           {
               priority = CreatePriority(dtPriority.Rows[0]);
           }
           return priority;
       }


       /// <summary>
       /// Accepts any table with the priority, name, color and sortorder columns. On a repeated
       /// priority id the first row wins and later ones are ignored.
       /// </summary>
       internal static Dictionary<int, Priority> CreatePriorities(DataTable dtPriorities)
       {           
           Dictionary<int, Priority> dicPriorities = new Dictionary<int, Priority>();
           Priority newPriority;
           foreach (DataRow priority in dtPriorities.Rows)
           {
               newPriority = CreatePriority(priority);               
               if (!dicPriorities.ContainsKey(newPriority.PriorityID))
               {
                   dicPriorities.Add(newPriority.PriorityID, newPriority);
               }
           }
           return dicPriorities;
       }
       #endregion

       #region "ListMethods"

       /// <summary>
       /// Returns an empty dictionary when nothing is cached. Cloning under the lock gives callers
       /// copies they can change without touching the cached items.
       /// </summary>
       public static Dictionary<int, Priority> GetClonedCachedPriorities()
       {
           Dictionary<int, Priority> dicPriorities = (Dictionary<int, Priority>)CacheController.GetFromCache(CacheItem.Priority);
           Dictionary<int, Priority> clonedDicPriorities = new Dictionary<int, Priority>();
           if (dicPriorities != null)
           {
               lock (CacheController.GetFromCache(CacheItem.Priorities_lock))
               {
                   foreach (Priority priority in dicPriorities.Values)
                   {
                       clonedDicPriorities.Add(priority.PriorityID, priority.Clone());
                   }
               }
           }
           return clonedDicPriorities;
       }

       /// <summary>
       /// Returns the live cached dictionary. When nothing is cached it returns an empty one that
       /// is not stored, so changes to it are lost.
       /// </summary>
       public static Dictionary<int, Priority> GetCachedPriorities()
       {
           Dictionary<int, Priority> dicPriorities = (Dictionary<int, Priority>)CacheController.GetFromCache(CacheItem.Priority) ?? new Dictionary<int, Priority>();
           return dicPriorities;
       }

       /// <summary>
       /// Returns the cached instance itself, not a copy, or null for an unknown id.
       /// </summary>
       public static Priority GetCachedPriority(int priorityID)
       {
           Dictionary<int, Priority> dicPriorities = GetCachedPriorities();

           if (dicPriorities.ContainsKey(priorityID))
           {
               return dicPriorities[priorityID];
           }
           return null;
       }

       #endregion

       #region "CacheMethods"

       /// <summary>
       /// Re-reads one priority. An existing cached item is updated in place; a new one is created
       /// and added. The cache entry is read without a fallback, so the Priority entry must be
       /// present whenever the row exists. A missing row returns null and leaves the cache as it
       /// was.
       /// </summary>
       public static Priority UpdatePriority(int id)
       {
           Priority updatedPriority = null;
           Dictionary<int, Priority> dicPriorities = (Dictionary<int, Priority>)CacheController.GetFromCache(CacheItem.Priority);
           DataTable priorityToUpdateTable = DB.ExecuteDataset(@"SELECT htblpriorities.priority, htblpriorities.color, htblpriorities.sortorder, htblpriorities.name
                                                FROM htblpriorities WHERE priority = @p1", true, DB.NewDBParameter("@p1", id));
           if (priorityToUpdateTable.Rows.Count > 0)
           {
               if (dicPriorities.ContainsKey(id))
               {
                   Dictionary<Language, string> translations = new Dictionary<Language, string>();
                   DataTable priorityLanguage = GetPriorityLanguageTable(id);
                   foreach (DataRow row in priorityLanguage.Rows)
                   {
                       if (row["name"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["name"]))
                       {
                           translations.Add((Language)row["language"], (string)row["name"]);
                       }
                   }
                   // Updated field by field so references already held to this object see the new
                   // values; PriorityID is left unchanged.
                   updatedPriority = dicPriorities[id];
                   updatedPriority.Color = Utils.FixDbNull<string>(priorityToUpdateTable.Rows[0]["color"]);
                   updatedPriority.Name = Utils.FixDbNull<string>(priorityToUpdateTable.Rows[0]["name"]);
                   updatedPriority.NameTranslations = translations;
                   updatedPriority.SortOrder = Utils.FixDbNull<int>(priorityToUpdateTable.Rows[0]["sortorder"]);
               }
               else
               {
                   updatedPriority = CreatePriority(priorityToUpdateTable.Rows[0]);
                   dicPriorities[id] = updatedPriority;
               }
           }
           return updatedPriority;
       }

       /// <summary>
       /// Iterates a clone, since UpdatePriority may add to the cached dictionary and a dictionary
       /// cannot change while being enumerated. Only cached ids are refreshed.
       /// </summary>
       public static void UpdateAllPriorities()
       {
           Dictionary<int, Priority> dicPriorities = GetClonedCachedPriorities();
           foreach (int id in dicPriorities.Keys)
           {
               UpdatePriority(id);
           }
       }

       /// <summary>
       /// Removes the item from the cache only, not from htblpriorities.
       /// </summary>
       public static Dictionary<int, Priority> DeletePriority(int id)
       {
           Dictionary<int, Priority> dicPriorities = GetCachedPriorities();
           if (dicPriorities.ContainsKey(id))
           {
               dicPriorities.Remove(id);
           }
           return dicPriorities;
       }

       //only for test purposes
       public static void PrintCachedPriorities()
       {
           StringBuilder sb = new StringBuilder();
           // Uses cloned items, so the lock is held only while copying.
           Dictionary<int, Priority> dicPriorities = GetClonedCachedPriorities();
           foreach (Priority priority in dicPriorities.Values)
           {
               sb.Append(priority + "\n");
           }
       }


       #endregion

    }
}
