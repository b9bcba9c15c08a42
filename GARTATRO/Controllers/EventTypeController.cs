/*
 * Loads event types and their per-language names from htblscheduletypes and htblscheduletypesLang,
 * and serves them from a shared dictionary held by CacheController. GetEventTypesFromDataBase
 * builds the full dictionary, running one translation query per type. The cache getters hand out
 * either the live dictionary or copies made by EventType.Clone. UpdateEventType and
 * DeleteEventType change the live dictionary, adding or removing entries under the Eventtypes_lock
 * object, which is also held while cloning. DeleteEventType only touches the cache, not the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// Controller for Calendar Controls forms
    /// </summary>
    public class EventTypeController
    {
       /// <summary>
       /// Retrieve all EventTypes 
       /// </summary>
       /// <returns>A populated Datatable</returns>
        internal static DataTable GetEventTypes()
        {
            // Rows come back ordered by name; default is bracketed because it is a reserved word
            // in T-SQL.
            DataTable dt = DB.ExecuteDataset("SELECT htblscheduletypes.typeid, htblscheduletypes.color, htblscheduletypes.agentavailable, htblscheduletypes.[default], htblscheduletypes.name\r\n                                            FROM htblscheduletypes \r\n                                            ORDER BY name", true);
            return dt;
        }

        /// <summary>
        /// Retrieve all eventtype translations
        /// </summary>
        /// <returns>A populated Datatable</returns>
        internal static DataTable GetEventTypeNameTranslations(int id)
        {
            String query = "SELECT [language] , name\r\n                                FROM htblscheduletypesLang\r\n                                WHERE  typeid = @id\r\n                                ORDER BY [language]";
            DataTable dt = DB.ExecuteDataset(query, true,
                    DB.NewDBParameter("@id", id)
                );

            return dt;
        }

       /// <summary>
       /// Parses a datarow and returns an EventType object.
       /// </summary>
       /// <param name="row">The data row to be parsed.</param>
       /// <returns>An EventType object parsed from the provided row.</returns>
        internal static EventType GetEventTypeFromRow(DataRow row)
        {
            Dictionary<Language, string> translations = new Dictionary<Language, string>();

            // One query per type row, so loading every type costs one round trip per type plus the
            // initial list.
            DataTable dtTranslations = GetEventTypeNameTranslations(Utils.FixDbNull<int>(row["typeid"]));
            foreach (DataRow tRow in dtTranslations.Rows)
            {
                // Null or blank names are left out, so a language without a usable name has no
                // entry; a second row for the same language would make Dictionary.Add throw.
                if (tRow["name"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)tRow["name"]))
                {
                    translations.Add((Language)tRow["language"], (string)tRow["name"]);
                }
            }

            EventType eventType = new EventType(Utils.FixDbNull<int>(row["typeid"]),
                Utils.FixDbNull<string>(row["name"]),
                Utils.FixDbNull<bool>(row["agentavailable"]),
                Utils.FixDbNull<bool>(row["default"]),
                Utils.FixDbNull<string>(row["color"]),
                translations);

            return eventType;
        }

        /// <summary>
        /// Loads all event types from the database.
        /// </summary>
        /// <returns>The dictionary of all event-types</returns>
        internal static Dictionary<int, EventType> GetEventTypesFromDataBase()
        {
            DataTable dt = GetEventTypes();
            Dictionary<int, EventType> retEvenTypes = new Dictionary<int, EventType>();
            foreach (DataRow row in dt.Rows)
            {
                EventType eventType = GetEventTypeFromRow(row);
                // If typeid repeats, only the first row for it is kept.
                if (!retEvenTypes.ContainsKey(eventType.EventTypeID)) retEvenTypes.Add(eventType.EventTypeID, eventType);
            }
            return retEvenTypes;
        }
        
        /// <summary>
        /// Return a clone of all cached eventtype objects.
        /// </summary>
        /// <returns>A dictionary of eventtypes.</returns>
        public static Dictionary<int, EventType> GetClonedCachedEventTypes()
        {
            Dictionary<int, EventType> result = (Dictionary<int, EventType>)CacheController.GetFromCache(CacheItem.EventType);
            Dictionary<int, EventType> clonedDict = new Dictionary<int, EventType>();

            if (result != null)
            {
                // Cloning under the lock keeps the loop from seeing entries added or removed
                // mid-enumeration, and callers get copies they can edit without changing the
                // cached objects.
                lock (CacheController.GetFromCache(CacheItem.Eventtypes_lock))
                {
                    foreach (EventType val in result.Values)
                    {
                        clonedDict.Add(val.EventTypeID, val.Clone());
                    }
                }
            }

            return clonedDict;
        }

        /// <summary>
        /// Gets all CachedEventTypes.
        /// </summary>
        /// <returns>A dictionary containing all event types represented by their ids.</returns>
        public static Dictionary<int, EventType> GetCachedEventTypes()
        {
            // Returns the cached instance itself, so changes made through it are seen by every
            // reader; when nothing is cached, each call returns a new empty dictionary.
            Dictionary<int, EventType> result = (Dictionary<int, EventType>)CacheController.GetFromCache(CacheItem.EventType) ?? new Dictionary<int,EventType>();
            return result;
            
        }

        /// <summary>
        /// Returns a cached event type based on the provided id.
        /// </summary>
        /// <param name="eventTypeID">The id of the event type.</param>
        /// <returns>An event type model or null if not found.</returns>
        public static EventType GetCachedEventType(int eventTypeID)
        {
            Dictionary<int, EventType> eventtypes = GetCachedEventTypes();
                if (eventtypes.ContainsKey(eventTypeID))
                {
                    return eventtypes[eventTypeID];
                }
            

            return null;
        }
        /// <summary>
        /// Reload a cached eventype
        /// </summary>
        /// <param name="id">The id of the eventtype.</param>
        /// <returns>The Refreshed EventType</returns>
        public static EventType UpdateEventType(int id)
        {
            // Stays null when the type has no row in the database, and the cache is then left
            // unchanged.
            EventType retEventType = null;
            Dictionary<int, EventType> retEventTypes = GetCachedEventTypes();

            String query = "SELECT htblscheduletypes.typeid, htblscheduletypes.color, htblscheduletypes.agentavailable, htblscheduletypes.[default], htblscheduletypes.name\r\n                                            FROM htblscheduletypes WHERE htblscheduletypes.typeid = @p1";
            DataTable dtEventTypes = DB.ExecuteDataset(query, true,
                    DB.NewDBParameter("@p1", id)
                );

            if (dtEventTypes.Rows.Count > 0)
            {
                // A cached type is updated in place, so every holder of that object sees the new
                // values; no entry is added or removed in this branch, and it takes no lock.
                if (retEventTypes.ContainsKey(id))
                {
                    //load new nametranslations
                    Dictionary<Language, string> translations = new Dictionary<Language, string>();
                    DataTable dtTranslations = GetEventTypeNameTranslations(id);
                    foreach (DataRow tRow in dtTranslations.Rows)
                    {
                        if (tRow["name"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)tRow["name"]))
                        {
                            translations.Add((Language)tRow["language"], (string)tRow["name"]);
                        }
                    }

                    retEventType = retEventTypes[id];
                    retEventType.NameTranslations = translations;
                    retEventType.Color = Utils.FixDbNull<string>(dtEventTypes.Rows[0]["color"]);
                    retEventType.Name = Utils.FixDbNull<string>(dtEventTypes.Rows[0]["name"]);
                    retEventType.IsAgentAvailable = Utils.FixDbNull<bool>(dtEventTypes.Rows[0]["agentavailable"]);
                    retEventType.IsDefault = Utils.FixDbNull<bool>(dtEventTypes.Rows[0]["default"]);
                }
                else
                {
                    // An uncached type is built from the row, including its translations, and
                    // added to the live dictionary.
                    retEventType = GetEventTypeFromRow(dtEventTypes.Rows[0]);
                    lock (CacheController.GetFromCache(CacheItem.Eventtypes_lock))
                    {
                        retEventTypes[id] = retEventType;
                    }
                }
            }

            return retEventType;
        }

        /// <summary>
        /// Actually delete an EventType
        /// </summary>
        /// <param name="id">The EventType ID to delete</param>
        /// <returns>A refreshed EventType Dictionary</returns>
        public static Dictionary<int, EventType> DeleteEventType(int id)
        {
            // Removal affects only the cached dictionary, and the returned value is that same
            // dictionary.
            Dictionary<int, EventType> retEventTypes = GetCachedEventTypes();
            if (retEventTypes.ContainsKey(id))
            {
                lock (CacheController.GetFromCache(CacheItem.Eventtypes_lock))
                {
                    retEventTypes.Remove(id);
                }
            }

            return retEventTypes;
        }

        /// <summary>
        /// For debugging purposes only.
        /// </summary>
        public static void PrintCachedEventTypes()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Works on clones, so each line comes from the string form of a copy rather than of
            // the live cached object.
            Dictionary<int, EventType> results = GetClonedCachedEventTypes();
            foreach (EventType evntType in results.Values)
            {
                sb.Append(evntType + "\n");
            }
        }
    }
}
