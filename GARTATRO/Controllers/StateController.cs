/*
 * Builds ticket State items from htblticketstates and their per-language names in
 * htblticketstatesLang. It maintains CacheController's TicketState entry, a dictionary keyed by
 * state id. GetAllStates reads every row into a fresh dictionary through CreateState. UpdateState
 * and DeleteState change the cached dictionary while holding the TicketStates_lock object.
 * GetClonedCachedStates holds the same object while copying, so when that object is cached, a
 * snapshot never sees an item midway through an update.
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
   public class StateController
    {

       public StateController() { }

       #region "Private"

       /// <summary>
       /// DISTINCT drops rows that repeat in every selected column. The sortorder order decides the
       /// winner when GetAllStates meets a repeated ticketstateid.
       /// </summary>
       internal static DataTable GetStatesTable()
       {
           return DB.ExecuteDataset(@"SELECT DISTINCT htblticketstates.ticketstateid, htblticketstates.color, htblticketstates.description, htblticketstates.sortorder, 
                                                htblticketstates.[default], htblticketstates.trackaswork, htblticketstates.replacementid, htblticketstates.statename
                                                FROM htblticketstates 
                                                ORDER BY htblticketstates.sortorder ASC", true);
       }

       internal static DataTable GetStateLanguageTable(int stateID)
       {
           return DB.ExecuteDataset(@"SELECT [language] , statename
                                FROM htblticketstatesLang
                                WHERE  ticketstateid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", stateID));
       }

       /// <summary>
       /// Runs one translation query per state. Rows whose statename is null or whitespace are
       /// skipped, and a language listed twice for one state makes Add throw ArgumentException.
       /// </summary>
       internal static State CreateState(DataRow state)
       {
           Dictionary<Language, string> translations = new Dictionary<Language, string>();
           DataTable stateLanguage = GetStateLanguageTable(Utils.FixDbNull<int>(state["ticketstateid"]));
           foreach (DataRow row in stateLanguage.Rows)
           {
               if (row["statename"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["statename"]))
               {
                   translations.Add((Language)row["language"], (string)row["statename"]);
               }
           }

           State newState = new State(Utils.FixDbNull<int>(state["ticketstateid"]), Utils.FixDbNull<string>(state["statename"]), Utils.FixDbNull<string>(state["color"]), Utils.FixDbNull<string>(state["description"]), Utils.FixDbNull<int>(state["replacementid"]), Utils.FixDbNull<bool>(state["default"]), translations);
           return newState;
       }

       /// <summary>
       /// Keeps the first row for each ticketstateid and returns a new dictionary, not the cached
       /// one.
       /// </summary>
       internal static Dictionary<int, State> GetAllStates()
       {
           Dictionary<int, State> dicStates;
           DataTable dtAllStates = GetStatesTable();
           State newState;
           dicStates = new Dictionary<int, State>();
           foreach (DataRow state in dtAllStates.Rows)
           {
               newState = CreateState(state);              
               if (!dicStates.ContainsKey(newState.StateID))
               {
                   dicStates.Add(newState.StateID, newState);
               }
           }
           return dicStates;
       }

       #endregion

       #region "ListMethods"

       /// <summary>
       /// Returns an empty dictionary when nothing is cached. Items are cloned under the lock, so
       /// callers get copies independent of the cache.
       /// </summary>
       public static Dictionary<int, State> GetClonedCachedStates()
       {
           Dictionary<int, State> dicStates = (Dictionary<int, State>)CacheController.GetFromCache(CacheItem.TicketState);
           Dictionary<int, State> clonedDicStates = new Dictionary<int, State>();
           if (dicStates != null)
           {
               lock (CacheController.GetFromCache(CacheItem.TicketStates_lock))
               {
                   foreach (State state in dicStates.Values)
                   {
                       clonedDicStates.Add(state.StateID, state.Clone());
                   }
               }
           }
           return clonedDicStates;
       }

       /// <summary>
       /// Returns the live cached dictionary. When nothing is cached it returns an empty one that
       /// is not stored, so changes to it are lost.
       /// </summary>
       public static Dictionary<int, State> GetCachedStates()
       {
           Dictionary<int, State> dicStates = (Dictionary<int, State>)CacheController.GetFromCache(CacheItem.TicketState) ?? new Dictionary<int, State>();
           return dicStates;
       }

       /// <summary>
       /// Returns the cached instance itself, or null for an unknown id.
       /// </summary>
       public static State GetCachedState(int stateID)
       {
           Dictionary<int, State> dicStates = GetCachedStates();

           if (dicStates.ContainsKey(stateID))
           {
               return dicStates[stateID];
           }
           return null;
       }

       #endregion

       #region "CacheMethods"

       /// <summary>
       /// Re-reads one state. An existing cached item is updated in place; a new one is built and
       /// added. A missing row returns null and leaves the cache unchanged, including any cached
       /// item for that id.
       /// </summary>
       public static State UpdateState(int id)
       {
           State updatedState = null;
           Dictionary<int, State> dicStates = GetCachedStates();
           DataTable stateToUpdateTable = DB.ExecuteDataset(@"SELECT DISTINCT htblticketstates.ticketstateid, htblticketstates.color, htblticketstates.description, htblticketstates.sortorder, 
                                                htblticketstates.[default], htblticketstates.trackaswork, htblticketstates.replacementid, htblticketstates.statename
                                                FROM htblticketstates WHERE ticketstateid = @p1", true, DB.NewDBParameter("@p1", id));
           if (stateToUpdateTable.Rows.Count > 0)
           {
               // When no lock object is cached, a fresh object is locked that no other thread can
               // hold, so the block then runs without mutual exclusion. The translation query runs
               // inside the lock, so cloning waits for it.
               lock (CacheController.GetFromCache(CacheItem.TicketStates_lock) ?? new object())
               {
               if (dicStates.ContainsKey(id))
               {
                   Dictionary<Language, string> translations = new Dictionary<Language, string>();
                   DataTable stateLanguage = GetStateLanguageTable(id);
                   foreach (DataRow row in stateLanguage.Rows)
                   {
                       if (row["statename"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)row["statename"]))
                       {
                           translations.Add((Language)row["language"], (string)row["statename"]);
                       }
                   }
                   // Fields are overwritten on the shared instance so existing references see the
                   // new values; StateID is left as it is.
                   updatedState = dicStates[id];
                   updatedState.NameTranslations = translations;
                   updatedState.Name = Utils.FixDbNull<string>(stateToUpdateTable.Rows[0]["statename"]);
                   updatedState.Color = Utils.FixDbNull<string>(stateToUpdateTable.Rows[0]["color"]);
                   updatedState.Description = Utils.FixDbNull<string>(stateToUpdateTable.Rows[0]["description"]);
                   updatedState.IsDefault = Utils.FixDbNull<bool>(stateToUpdateTable.Rows[0]["default"]);
                   updatedState.ReplacementID = Utils.FixDbNull<int>(stateToUpdateTable.Rows[0]["replacementid"]);
               }
               else
               {
                   updatedState = CreateState(stateToUpdateTable.Rows[0]);
                   dicStates[id] = updatedState;
               }
               }
           }
           return updatedState;
       }

       /// <summary>
       /// Iterates a clone because UpdateState may add to the cached dictionary, which cannot
       /// change while being enumerated. Only cached ids are refreshed.
       /// </summary>
       public static void UpdateAllStates()
       {
           Dictionary<int, State> dicStates = GetClonedCachedStates();
           foreach (int id in dicStates.Keys)
           {
               UpdateState(id);
           }
       }

       /// <summary>
       /// Removes the state from the cache only, under the same lock as UpdateState;
       /// htblticketstates is not changed.
       /// </summary>
       public static Dictionary<int, State> DeleteState(int id)
       {
           Dictionary<int, State> dicStates = GetCachedStates();
           lock (CacheController.GetFromCache(CacheItem.TicketStates_lock) ?? new object())
           {
               if (dicStates.ContainsKey(id))
               {
                   dicStates.Remove(id);
               }
           }
           return dicStates;
       }

       public static void PrintCachedStates()
       {
           StringBuilder sb = new StringBuilder();
           // Uses cloned items, so the lock is held only while copying.
           Dictionary<int, State> dicStates = GetClonedCachedStates();
           foreach (State priority in dicStates.Values)
           {
               sb.Append(priority + "\n");
           }
       }

       #endregion

    }
}
