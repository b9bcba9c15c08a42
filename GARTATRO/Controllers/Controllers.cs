using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Management;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Resources;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using GARTATRO.Models;
using GARTATRO.Enums;

namespace GARTATRO.Controllers
{
    #region Controllers

    /// <summary>
    /// Builds TicketType objects from htbltickettypes rows together with their per-language names
    /// and bound custom fields, and keeps the dictionary cached under CacheItem.TicketType up to
    /// date.
    /// </summary>
    public class TicketTypeController
    {
        #region Basic Data Access

        internal static DataTable _GetDTAllTicketTypes()
        {
            // The left join to teams can give one row per linked team, but teamid is not selected,
            // so those rows are identical and DISTINCT folds them into one. For example, a type
            // linked to three teams gives three join rows and one result row. A type with no team
            // gets enabled 'false' whatever its stored flag is. A replacementid that points at the
            // type itself is turned into NULL.
            DataTable dtList = DB.ExecuteDataset(@"SELECT DISTINCT htbltickettypes.tickettypeid, htbltickettypes.icon, htbltickettypes.agentid, CASE WHEN htbltickettypes.replacementid = htbltickettypes.tickettypeid THEN NULL ELSE htbltickettypes.replacementid END AS replacementid, htbltickettypes.timeworked,
                                CASE WHEN htbltickettypeteams.teamid IS NULL THEN 'false' ELSE htbltickettypes.enabled END AS enabled, htbltickettypes.ignoredefaultstate, htbltickettypes.typename,
                                htbltickettypes.initialdescription, htbltickettypes.extraticketoptions, htbltickettypes.initialpriority, htbltickettypes.addccusers
                                FROM htbltickettypes 
                                LEFT JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid
                                ORDER BY typename", true);
            return dtList;
        }

        /// <summary>
        /// Returns one row per language that has a name for this type, ordered by the language
        /// column.
        /// </summary>
        internal static DataTable _GetDTLanguagesOfTicketType(int id)
        {
            DataTable dtList = DB.ExecuteDataset(@"SELECT [language] , typename
                                FROM htbltickettypesLang
                                WHERE  tickettypeid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", id));
            return dtList;
        }

        /// <summary>
        /// Runs a further query for translations and a custom-field lookup for every row, so
        /// loading N types costs N extra queries. Color is not read from the row; it is always set
        /// to "#000000".
        /// </summary>
        internal static TicketType _ToTicketType(DataRow row)
        {
            int typeid = Utils.FixDbNull<int>(row["tickettypeid"]);
            string color = "#000000";
            Dictionary<Language, string> translations = new Dictionary<Language, string>();

            DataTable dtList = _GetDTLanguagesOfTicketType(typeid);

            foreach (DataRow translation in dtList.Rows)
            {
                // Names that are NULL, empty or only whitespace are skipped, so those languages
                // have no entry in NameTranslations.
                if (translation["typename"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)translation["typename"]))
                {
                    // The column value is unboxed straight to the Language enum, so it must hold
                    // an int. Dictionary.Add throws if the same language appears twice for one
                    // type.
                    translations.Add((Language)translation["language"], (string)translation["typename"]);
                }
            }

            //Get bound custom fields
            Dictionary<int, HDCustomField> customfields = HDCustomFieldController.GetCachedTicketTypeCustomFields(typeid);

            // The arguments are passed by position and must keep the order of the TicketType
            // constructor parameters.
            return new TicketType(typeid, Utils.FixDbNull<string>(row["typename"]), Utils.FixDbNull<string>(color), Utils.FixDbNull<string>(row["icon"]), Utils.FixDbNull<int>(row["agentid"]), Utils.FixDbNull<int>(row["replacementid"]), Utils.FixDbNull<bool>(row["enabled"]), Utils.FixDbNull<bool>(row["ignoredefaultstate"]), customfields, Utils.FixDbNull<int>(row["initialdescription"]), Utils.FixDbNull<int>(row["extraticketoptions"]), Utils.FixDbNull<bool>(row["timeworked"]), Utils.FixDbNull<bool>(row["initialpriority"]), Utils.FixDbNull<bool>(row["addccusers"]), translations);
        }

        /// <summary>
        /// If two rows share an ID, the first one wins. The DISTINCT query normally gives one row
        /// per type anyway.
        /// </summary>
        internal static Dictionary<int, TicketType> _GetDictAllTicketTypes()
        {
            DataTable dtTypes = _GetDTAllTicketTypes();
            var list = new Dictionary<int, TicketType>();
            TicketType SingleType;
            foreach (DataRow row in dtTypes.Rows)
            {
                SingleType = _ToTicketType(row);
                if (!list.ContainsKey(SingleType.TicketTypeID))
                    list.Add(SingleType.TicketTypeID, SingleType);
            }
            return list;
        }

        #endregion

        #region DataCaching Methods

        /// <summary>
        /// Gets a thread-safe copy of the cached ticket types dictionary
        /// </summary>
        public static Dictionary<int, TicketType> GetClonedCachedTicketTypes()
        {
            // Takes the live cached dictionary; only the copies made below are handed to the
            // caller.
            Dictionary<int, TicketType> cached = GetCachedTicketTypes();
            Dictionary<int, TicketType> result = new Dictionary<int, TicketType>();

            if (cached != null)
            {
                // The lock object is itself fetched from the cache. It is held only while copying,
                // and it only excludes code that locks that same object.
                lock (CacheController.GetFromCache(CacheItem.TicketTypes_lock))
                {
                    foreach (TicketType type in cached.Values)
                    {
                        // Each type is cloned, so callers can change the returned types (for
                        // example through EncodeTicketType) without touching the cached ones.
                        result.Add(type.TicketTypeID, type.Clone());
                    }
                }
            }
            return result;
        }

        public static Dictionary<int, TicketType> GetCachedTicketTypes()
        {
            // Returns the live cached instance, not a copy. If nothing is cached, a new empty
            // dictionary is returned that is not stored anywhere, so writes to it do not reach the
            // cache.
            Dictionary<int, TicketType> list = (Dictionary<int, TicketType>)CacheController.GetFromCache(CacheItem.TicketType) ?? new Dictionary<int, TicketType>();

            return list;
        }

        /// <summary>
        /// Returns the shared cached object itself, or null when the ID is not cached.
        /// </summary>
        public static TicketType GetCachedTicketType(int typeID)
        {
            Dictionary<int, TicketType> list = GetCachedTicketTypes();

            if (list.ContainsKey(typeID))
                return list[typeID];
            else
                return null;
        }

        /// <summary>
        /// Reloads one type from the database. If it is already cached, the existing object is
        /// updated field by field, so every reference to it sees the new values. Otherwise a new
        /// object is built and added. Returns null when the database has no row for the ID; in that
        /// case the cache entry, if any, is left as it is.
        /// </summary>
        public static TicketType UpdateTicketType(int id)
        {
            TicketType type = null;

            // This is the same query as _GetDTAllTicketTypes, filtered to one ID. Both must change
            // together, or single and full reloads will disagree.
            DataTable dtTypes = DB.ExecuteDataset(@"SELECT DISTINCT htbltickettypes.tickettypeid, htbltickettypes.icon, htbltickettypes.agentid, CASE WHEN htbltickettypes.replacementid = htbltickettypes.tickettypeid THEN NULL ELSE htbltickettypes.replacementid END AS replacementid, htbltickettypes.timeworked,
                                                CASE WHEN htbltickettypeteams.teamid IS NULL THEN 'false' ELSE htbltickettypes.enabled END AS enabled, htbltickettypes.ignoredefaultstate, htbltickettypes.typename,
                                                htbltickettypes.initialdescription, htbltickettypes.extraticketoptions, htbltickettypes.initialpriority, htbltickettypes.addccusers
                                                FROM htbltickettypes LEFT JOIN htbltickettypeteams ON htbltickettypeteams.tickettypeid = htbltickettypes.tickettypeid
                                                WHERE htbltickettypes.tickettypeid = @p1", true,
                DB.NewDBParameter("@p1", id));

            Dictionary<int, TicketType> list = GetCachedTicketTypes();

            // DISTINCT gives at most one row per type, so only Rows[0] is read.
            if (dtTypes.Rows.Count > 0)
            {
                if (list.ContainsKey(id))
                {
                    // This repeats the translation loading of _ToTicketType, including the
                    // skipping of blank names.
                    Dictionary<Language, string> translations = new Dictionary<Language, string>();

                    DataTable dtList = _GetDTLanguagesOfTicketType(id);

                    foreach (DataRow translation in dtList.Rows)
                    {
                        if (translation["typename"] != DBNull.Value && !string.IsNullOrWhiteSpace((string)translation["typename"]))
                        {
                            translations.Add((Language)translation["language"], (string)translation["typename"]);
                        }
                    }

                    //Get bound custom fields
                    Dictionary<int, HDCustomField> customfields = HDCustomFieldController.GetCachedTicketTypeCustomFields(id);

                    //Update existing type
                    type = list[id];
                    type.Addccusers = Utils.FixDbNull<bool>(dtTypes.Rows[0]["addccusers"]);
                    type.AgentID = Utils.FixDbNull<int>(dtTypes.Rows[0]["agentid"]);
                    // Matches the fixed color set in _ToTicketType.
                    type.Color = "#000000";
                    type.CustomFields = customfields;
                    type.Enabled = Utils.FixDbNull<bool>(dtTypes.Rows[0]["enabled"]);
                    type.Extraticketoptions = Utils.FixDbNull<int>(dtTypes.Rows[0]["extraticketoptions"]);
                    type.Icon = Utils.FixDbNull<string>(dtTypes.Rows[0]["icon"]);
                    type.IgnoreDefaultState = Utils.FixDbNull<bool>(dtTypes.Rows[0]["ignoredefaultstate"]);
                    type.Initialdescription = Utils.FixDbNull<int>(dtTypes.Rows[0]["initialdescription"]);
                    type.Initialpriority = Utils.FixDbNull<bool>(dtTypes.Rows[0]["initialpriority"]);
                    type.Name = Utils.FixDbNull<string>(dtTypes.Rows[0]["typename"]);
                    type.NameTranslations = translations;
                    type.ReplacementID = Utils.FixDbNull<int>(dtTypes.Rows[0]["replacementid"]);
                    type.TimeWorked = Utils.FixDbNull<bool>(dtTypes.Rows[0]["timeworked"]);
                }
                else
                {
                    // A type not cached yet is built in full and stored under its ID.
                    type = _ToTicketType(dtTypes.Rows[0]);
                    list[id] = type;
                }
            }
            return type;
        }

        /// <summary>
        /// Refreshes only the IDs already in the cache. Types added to the database since the last
        /// full load are not picked up here.
        /// </summary>
        public static void UpdateAllTicketTypes()
        {
            //Get existing list
            Dictionary<int, TicketType> types = GetClonedCachedTicketTypes();
            // The loop runs over a cloned snapshot, so UpdateTicketType can add entries to the
            // live dictionary without breaking this enumeration.
            foreach (int id in types.Keys)
            {
                UpdateTicketType(id);
            }
        }

        /// <summary>
        /// Removes the type from the live cache only and leaves the database alone. Team data is
        /// then reloaded, and the live dictionary is returned.
        /// </summary>
        public static Dictionary<int, TicketType> DeleteTicketType(int id)
        {
            Dictionary<int, TicketType> list = GetCachedTicketTypes();
            if (list.ContainsKey(id))
            {
                list.Remove(id);
            }

            TeamController.UpdateAllTeams();

            return list;
        }

        /// <summary>
        /// Changes the given object in place: Color, Icon and Name are HTML-encoded, so for example
        /// "A&amp;B" becomes "A&amp;amp;B". Passing a cached instance instead of a clone would put
        /// encoded text into the cache.
        /// </summary>
        public static TicketType EncodeTicketType(TicketType type)
        {
            type.Color = HttpUtility.HtmlEncode(type.Color);
            type.Icon = HttpUtility.HtmlEncode(type.Icon);
            type.Name = HttpUtility.HtmlEncode(type.Name);

            Dictionary<int, HDCustomField> encodedCustomFields = new Dictionary<int, HDCustomField>();
            foreach (KeyValuePair<int, HDCustomField> pair in type.CustomFields)
            {
                // Each custom field is cloned before it is encoded, so the field objects the type
                // shared with other holders are not changed.
                HDCustomField field = pair.Value.Clone();
                encodedCustomFields[pair.Key] = HDCustomFieldController.EncodeCustomField(field);
            }
            type.CustomFields = encodedCustomFields;

            Dictionary<Language, string> encodedNames = new Dictionary<Language, string>();
            foreach (KeyValuePair<Language, string> pair in type.NameTranslations)
            {
                encodedNames[pair.Key] = HttpUtility.HtmlEncode(pair.Value);
            }
            // A new dictionary replaces the old one, so other holders of the previous translations
            // dictionary still see the unencoded names.
            type.NameTranslations = encodedNames;

            return type;
        }

        /// <summary>
        /// Appends the string form of each cloned type to a StringBuilder, one per line.
        /// </summary>
        public static void PrintCachedTicketTypes()
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<int, TicketType> types = GetClonedCachedTicketTypes();

            foreach (TicketType type in types.Values)
            {
                sb.Append(type + "\n");
            }
        }

        #endregion
    }

    /// <summary>
    /// Reads and updates language settings in tsysLanguages and TsysConfig, and builds the
    /// translation grid for one language file.
    /// </summary>
    public static class TranslationController
    {
        /// <summary>
        /// ToDictionary is keyed by LanguageId and throws if the same ID is returned twice.
        /// </summary>
        public static Dictionary<int, LanguageModel> GetAllLanguages()
        {

            //Get existing list
            DataTable dtLanguages = DB.ExecuteDataset("SELECT LanguageId, Name, EnglishName, LanguageCode,Supported, Enabled FROM tsysLanguages ORDER BY Enabled DESC, LanguageId ASC", true);

            return dtLanguages.Rows.Cast<DataRow>().Select(item => new LanguageModel()
            {
                Code = Utils.FixDbNull<string>(item["LanguageCode"]),
                Id = Utils.FixDbNull<int>(item["LanguageId"]),
                Name = Utils.FixDbNull<string>(item["Name"]),
                EnglishName = Utils.FixDbNull<string>(item["EnglishName"]),
                Enabled = Utils.FixDbNull<bool>(item["Enabled"]),
                Supported = Utils.FixDbNull<bool>(item["Supported"])
            }).ToDictionary(item => item.Id);
        }

        /// <summary>
        /// Rows[0] throws if TsysConfig.DefaultLanguage matches no language row.
        /// </summary>
        public static LanguageModel GetDefaultLanguage()
        {

            DataTable dtLanguages = DB.ExecuteDataset(@"SELECT TOP 1 tsysLanguages.LanguageId, tsysLanguages.Name, tsysLanguages.EnglishName, tsysLanguages.LanguageCode,tsysLanguages.Supported, tsysLanguages.Enabled 
                                            FROM tsysLanguages
                                            INNER JOIN TsysConfig ON tsysLanguages.LanguageId = TsysConfig.DefaultLanguage", true);

            LanguageModel lang = new LanguageModel();
            lang.Code = Utils.FixDbNull<string>(dtLanguages.Rows[0]["LanguageCode"]);
            lang.Id = Utils.FixDbNull<int>(dtLanguages.Rows[0]["LanguageId"]);
            lang.Name = Utils.FixDbNull<string>(dtLanguages.Rows[0]["Name"]);
            lang.EnglishName = Utils.FixDbNull<string>(dtLanguages.Rows[0]["EnglishName"]);
            lang.Enabled = Utils.FixDbNull<bool>(dtLanguages.Rows[0]["Enabled"]);
            lang.Supported = Utils.FixDbNull<bool>(dtLanguages.Rows[0]["Supported"]);
            return lang;
        }

        /// <summary>
        /// Get all translations of specified language and English translations
        /// </summary>
        /// <param name="languageCode"></param>
        /// <returns></returns>
        public static DataTable GetTranslationsByLanguage(string languageCode)
        {
            // Each output row has three columns: Key holds the URL-encoded key, Value the
            // HTML-encoded English text, and Translation the HTML-encoded text from the language
            // file.
            DataTable transKeys = new DataTable();
            transKeys.Columns.Add("Key");
            transKeys.Columns.Add("Value");
            transKeys.Columns.Add("Translation");

            //Get all translations
            TranslationContainer translationcontainer = (TranslationContainer)CacheController.GetFromCache(CacheItem.TranslationContainer);

            //Read and Write translations to the files.
            string filename = String.Format("/lang_{0}.cfg", languageCode);
            // The path is checked by GetLanguageFilePath. The local filename is only used in log
            // messages.
            string filePath = GetLanguageFilePath(languageCode);
            string translation;
            Hashtable translKey = new Hashtable();

            string[] transPair;


            //Open the translation file for the selected language
            if (File.Exists(filePath))
            {

                using (StreamReader sr = new StreamReader(filePath))
                {
                    string srline;

                    //Add all the translations from the file to a hashtable
                    while ((srline = sr.ReadLine()) != null)
                    {
                        // Each line has the form key, tab, translation. A line without a tab has
                        // no transPair[1], so reading it below throws; the exception is caught and
                        // logged, and no row is added for that line.
                        transPair = srline.Split(new[] { '\t' });
                        if (transPair.Count() >= 1)
                            if (!string.IsNullOrEmpty(transPair[0]))
                            {
                                //Exclude languages other than english because tehy will be compared to the english.
                                if (languageCode != "ENG")
                                {
                                    //Add the key if it exist.
                                    try
                                    {
                                        // Hashtable.Add throws on a duplicate key; the exception
                                        // is swallowed, so a key that is repeated in the file is
                                        // recorded once. The keys gathered here are later compared
                                        // against the container to find keys the file lacks.
                                        translKey.Add(transPair[0], "");
                                    }
                                    catch { }
                                }

                                //Get the English translation
                                try
                                {

                                    // Looks up the key in the cached container and takes the
                                    // English entry, indexed by the int value of Language.Eng. A
                                    // key that is in the file but not in the container throws
                                    // here, and the exception is logged.
                                    translation = ((Tr.Translation)translationcontainer.Translations[transPair[0]]).Trans[Convert.ToInt32(Language.Eng)];
                                    // Angle brackets are replaced first and HtmlEncode then runs
                                    // on the result. Traced: "a<b" becomes "a&lt;b", then
                                    // "a&amp;lt;b".
                                    translation = translation.Replace("<", "&lt;").Replace(">", "&gt;");

                                    translation = HttpUtility.HtmlEncode(translation);
                                    var dr = transKeys.NewRow();

                                    if (translation != null)
                                    {
                                        // Text with a leading or trailing space is wrapped in
                                        // green quote markup, so the padding shows up. Because the
                                        // markup is added after encoding, Value holds HTML.
                                        // Example: " Save" becomes a green quote, " Save", then a
                                        // green quote.
                                        if (translation.StartsWith(" ") || translation.EndsWith(" "))
                                        {
                                            translation = "<span style='color: green; font-weight: bold'>\"</span>" + translation + "<span style='color: green; font-weight: bold'>\"</span>";
                                        }
                                        dr["Key"] = HttpUtility.UrlEncode(transPair[0]);
                                        dr["Value"] = translation;
                                        dr["Translation"] = HttpUtility.HtmlEncode(transPair[1]);
                                        transKeys.Rows.Add(dr);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ErrorLogging.LogToFile(ex, String.Format("Read key '{0}' from {1} .", transPair[0], filename));
                                }

                            }
                    }
                    sr.Close();
                    //Update translations only if it's not the English translation file, change is case your server is not using english as the main language
                    if (languageCode != "ENG")
                    {
                        //Check if there are translations not existing from the language file
                        foreach (string key in translationcontainer.Translations.Keys)
                        {
                            if (!translKey.ContainsKey(key))
                            {
                                //Add the key if the language is not english
                                if (translationcontainer.AddLanguage)
                                {

                                    // Opens the file in append mode with UTF-8 encoding, once for
                                    // each missing key.
                                    using (StreamWriter sw = new StreamWriter(filePath, true, Encoding.UTF8))
                                    {
                                        sw.WriteLine(key + "\t");
                                        sw.Close();
                                    }
                                }

                                // The key itself is shown as the English text for these rows.
                                translation = key;
                                DataRow dr = transKeys.NewRow();
                                dr["Key"] = HttpUtility.UrlEncode(key);
                                dr["Value"] = HttpUtility.HtmlEncode(translation);
                                dr["Translation"] = "";
                                transKeys.Rows.Add(dr);
                            }
                        }
                    }
                }



            }
            else
            {
                // With no file for the language, every container key is listed with an empty
                // translation, and nothing is written to disk.
                foreach (string key in translationcontainer.Translations.Keys)
                {
                    DataRow dr = transKeys.NewRow();
                    dr["Key"] = HttpUtility.UrlEncode(key);
                    dr["Value"] = HttpUtility.HtmlEncode(key);
                    dr["Translation"] = "";
                    transKeys.Rows.Add(dr);
                }
            }

            //Sort translations
            transKeys = (from t in transKeys.AsEnumerable()
                         orderby t["Value"]
                         select t).CopyToDataTable();

            return transKeys;

        }

        /// <summary>
        /// Gets the full path of the translation file of a language inside the lang folder
        /// </summary>
        private static string GetLanguageFilePath(string languageCode)
        {
            // The folder path gets a trailing separator so that the directory comparison below
            // matches exactly.
            string langFolder = Path.GetFullPath(HttpContext.Current.Server.MapPath("~/lang/"));
            if (!langFolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
                langFolder += Path.DirectorySeparatorChar;

            string filePath = Path.GetFullPath(langFolder + String.Format("lang_{0}.cfg", languageCode));
            // Rejects any code whose file would not sit directly in the lang folder. For example,
            // the code "a/b" resolves to lang_a/b.cfg, whose directory is lang_a, so
            // ArgumentException is thrown. The comparison ignores case.
            if (!string.Equals(Path.GetDirectoryName(filePath) + Path.DirectorySeparatorChar, langFolder, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid language code.", "languageCode");

            return filePath;
        }

        /// <summary>
        /// Enables and disables the languages
        /// </summary>
        public static void UpdateLanguage(string languageCode, string languageEnabled)
        {

            // bool.Parse accepts only "true" or "false", ignoring case and surrounding whitespace;
            // anything else throws FormatException before the database changes. The result is
            // stored as 1 or 0.
            DB.ExecuteNonQuery("UPDATE [tsysLanguages] SET Enabled=@parenabled WHERE LanguageCode=@parlanguagecode",
                DB.NewDBParameter("@parenabled",Convert.ToInt32(bool.Parse(languageEnabled))),
                DB.NewDBParameter("@parlanguagecode", languageCode));

            List<CacheItem> items = new List<CacheItem>();
            items.Add(CacheItem.Languages);
            // Reloads the cached Languages entry so that it reflects the new Enabled flag.
            CacheController.FillCache(items, true);

            //Update if the language is inabled.
            if (bool.Parse(languageEnabled) == true)
            {
                UpdateLanguage();
            }

        }

        /// <summary>
        /// Rows[0] throws if no language has this code. The UPDATE that follows has no WHERE
        /// clause, so it sets DefaultLanguage on every TsysConfig row.
        /// </summary>
        public static void UpdateDefaultLanguage(string languageCode)
        {

            DataTable dtLangId = DB.ExecuteDataset(@"SELECT TOP 1 LanguageId FROM tsysLanguages
                                            WHERE tsysLanguages.LanguageCode =@languageCode",
                DB.NewDBParameter("@languageCode", languageCode));

            int LanguageId = Utils.FixDbNull<int>(dtLangId.Rows[0]["LanguageId"]);

            DB.ExecuteNonQuery("UPDATE [TsysConfig] SET DefaultLanguage=@languageId",
                DB.NewDBParameter("@languageId", LanguageId));

            List<CacheItem> items = new List<CacheItem>();
            items.Add(CacheItem.Languages);
            CacheController.FillCache(items, true);

            UpdateLanguage();
        }

        /// <summary>
        /// Update the languages
        /// </summary>
        private static void UpdateLanguage()
        {
            // Increments the counter in the database, then reads it back from the first row and
            // copies it into Application state. After this call the database and the application
            // hold the same value.
            DB.ExecuteNonQuery("UPDATE TsysConfig SET LanguageUpdate = LanguageUpdate + 1");

            //Update Application languageupdate
            System.Web.HttpContext.Current.Application["LanguageUpdate"] = Utils.FixDbNull<int>(DB.ExecuteDataset("SELECT LanguageUpdate FROM TsysConfig").Rows[0][0]);
        }
    }

    /// <summary>
    /// Lists open, unassigned tickets that an agent can see through their teams, for use as
    /// notifications.
    /// </summary>
    public class UnassignedNotificationController
    {
        #region Data Access

        internal static Dictionary<int, UnassignedNotification> _GetUnassignedNotifications(WebUser user)
        {
            DataTable dtTickets = _GetDTUnassignedNotifications(user);
            return _GetUnassignedNotifications(dtTickets, user);
        }

        /// <summary>
        /// Rows whose priority or ticket type is not cached are mapped to null and dropped. If the
        /// same ticket ID appears twice, the first row wins.
        /// </summary>
        internal static Dictionary<int, UnassignedNotification> _GetUnassignedNotifications(DataTable dtNotifications, WebUser user)
        {
            UnassignedNotification SingleTicket;
            Dictionary<int, UnassignedNotification> list = new Dictionary<int, UnassignedNotification>();
            foreach (DataRow row in dtNotifications.Rows)
            {
                SingleTicket = _ToUnassignedNotification(row, user);

                if (SingleTicket != null)
                {
                    if (!list.ContainsKey(SingleTicket.TicketID))
                        list.Add(SingleTicket.TicketID, SingleTicket);
                }
            }
            return list;
        }

        private static DataTable _GetDTUnassignedNotifications(WebUser user)
        {
            // Matches tickets with no agent, a ticketstateid other than 1 and spam other than 1,
            // where either a ticket team or the ticket type's teams include one of the agent's
            // teams. The result holds at most 1000 tickets, oldest first.
            DataTable dtNotifications = DB.ExecuteDataset(@"SELECT DISTINCT TOP 1000 htblticket.ticketid, htblticket.subject, htblticket.date, htbltickettypes.icon,
                                                        htblpriorities.priority, htblticket.tickettypeid FROM htblticket INNER JOIN
                                                        htblticketteam ON htblticketteam.ticketid = htblticket.ticketid INNER JOIN
                                                        htblpriorities ON htblticket.priority = htblpriorities.priority INNER JOIN
                                                        htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid 
                                                        WHERE (htblticket.agentid IS NULL) AND
                                                        htblticket.ticketstateid <> 1 AND htblticket.spam <> 1 AND 
                                                        ((htblticketteam.teamid IN (SELECT DISTINCT teamid FROM htblagentteam AS htblagentteam_1 WHERE (agentid = @p1)))
                                                        OR htblticket.tickettypeid IN (SELECT DISTINCT htbltickettypeteams.tickettypeid FROM htbltickettypeteams INNER JOIN 
                                                        htblagentteam ON htblagentteam.teamid = htbltickettypeteams.teamid WHERE htblagentteam.agentid = @p1))
                                                        ORDER BY htblticket.date ASC", true,
                            DB.NewDBParameter("@p1", user.AgentID),
                            DB.NewDBParameter("@teamrestriction", user.IsInRole(Permission.AccessAllTickets) ? 0 : 1)
                            );

            return dtNotifications;
        }

        private static UnassignedNotification _ToUnassignedNotification(DataRow row, WebUser user)
        {
            Priority priority = null;
            TicketType type = null;

            Dictionary<int, Priority> priorities = PriorityController.GetCachedPriorities();

            // The unboxing cast needs priority to be an int column; the inner join to
            // htblpriorities rules out a NULL here.
            if (priorities.ContainsKey((int)row["priority"]))
                priority = priorities[(int)row["priority"]];

            Dictionary<int, TicketType> types = TicketTypeController.GetCachedTicketTypes();

            if (types.ContainsKey((int)row["tickettypeid"]))
                type = types[(int)row["tickettypeid"]];

            // A ticket is kept only if both its priority and its type are in the cache; otherwise
            // null is returned and the caller skips the ticket.
            if (priority != null && type != null)
            {
                // The subject is HTML-encoded here. The type name is chosen in the user's language
                // through GetNameTranslation.
                UnassignedNotification ticket = new UnassignedNotification(
                                                Utils.FixDbNull<int>(row["ticketid"]),
                                                HttpUtility.HtmlEncode(Utils.FixDbNull<string>(row["subject"])),
                                                Utils.FixDbNull<DateTime>(row["date"]),
                                                priority,
                                                type,
                                                Utils.FixDbNull<string>(row["icon"]),
                                                type.GetNameTranslation(user.Lang)
                                                );

                return ticket;
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Marks cached data areas as changed by writing the current database time into their columns
    /// of tsysUpdate.
    /// </summary>
    public class UpdateController
    {
        #region Cache Update Control

        /// <summary>
        /// Builds one SET list from the column names. Example: for two items named colA and colB it
        /// runs "UPDATE tsysUpdate SET colA = GETDATE() , colB = GETDATE()  WHERE Config=1". The
        /// names are joined into the SQL text, not passed as parameters. With no items, no
        /// statement runs.
        /// </summary>
        public static void Update(params UpdateItem[] parameters)
        {
            string setContent = "";

            foreach (UpdateItem parameter in parameters)
            {
                if (setContent != "")
                {
                    setContent += ", ";
                }

                setContent += parameter.GetDatabaseName() + " = GETDATE() ";
            }

            if (!string.IsNullOrEmpty(setContent))
                DB.ExecuteNonQuery("UPDATE tsysUpdate SET " + setContent + " WHERE Config=1");


        }

        #endregion
    }

    /// <summary>
    /// Loads web roles with their permissions and members, and serves and updates the dictionary
    /// cached under CacheItem.WebRoles.
    /// </summary>
    public class WebroleController
    {
        #region Data Access
        internal static DataTable _GetDTAllWebRoles()
        {
            DataTable dtList = DB.ExecuteDataset("SELECT RoleID, Name FROM tsysRoles ORDER BY Name", true);
            return dtList;
        }

        /// <summary>
        /// Gets a list of permissions that should be added to the webrole
        /// </summary>
        internal static List<Permission> _GetRolePermissions(int roleId)
        {
            var permissions = new List<Permission>();
            DataTable dtList = DB.ExecuteDataset("SELECT PermissionID FROM tsysRolePermissions WHERE RoleID = @roleid", true,
                DB.NewDBParameter("@roleid", roleId));

            foreach (DataRow row in dtList.Rows)
            {
                // Goes through a string and casts to Permission. The enum cast does not check the
                // value, so an ID with no named member is kept as a bare number.
                permissions.Add((Permission)(Int32.Parse(row["PermissionID"].ToString())));
            }

            return permissions;
        }

        /// <summary>
        /// Gets a list of members of the webrole
        /// </summary>
        internal static List<string> _GetRoleMembers(int roleId)
        {
            var members = new List<string>();
            DataTable dtList = DB.ExecuteDataset("SELECT Member FROM tsysRoleMembers WHERE RoleID = @roleid", true,
                DB.NewDBParameter("@roleid", roleId));

            foreach (DataRow row in dtList.Rows)
            {
                // Member names are trimmed, so padded values from the database compare equal to
                // unpadded ones.
                members.Add(row["Member"].ToString().Trim());
            }

            return members;
        }


        internal static WebRole _ToWebRole(DataRow row, List<Permission> permissions, List<string> members)
        {
            WebRole newRole = new WebRole(
                Utils.FixDbNull<int>(row["RoleID"]),
                Utils.FixDbNull<string>(row["name"]),
                permissions,
                members
                );
            return newRole;
        }

        /// <summary>
        /// Runs two extra queries per role (permissions and members), so loading N roles costs 2N +
        /// 1 queries.
        /// </summary>
        internal static Dictionary<int, WebRole> _GetDictAllWebRoles()
        {

            DataTable dtLocations = _GetDTAllWebRoles();
            Dictionary<int, WebRole> list = new Dictionary<int, WebRole>();
            WebRole SingleRole;
            foreach (DataRow row in dtLocations.Rows)
            {
                var permissions = _GetRolePermissions((int)row["RoleID"]);
                var members = _GetRoleMembers((int)row["RoleID"]);
                SingleRole = _ToWebRole(row, permissions, members);
                if (!list.ContainsKey(SingleRole.RoleID))
                    list.Add(SingleRole.RoleID, SingleRole);
            }
            return list;
        }

        #endregion

        #region DataCaching Methods

        /// <summary>
        /// Unlike the ticket types, every call returns clones, so callers can change the roles
        /// without affecting the cache. No lock is taken while copying.
        /// </summary>
        public static Dictionary<int, WebRole> GetCachedWebRoles()
        {
            Dictionary<int, WebRole> cached = (Dictionary<int, WebRole>)CacheController.GetFromCache(CacheItem.WebRoles);
            Dictionary<int, WebRole> result = new Dictionary<int, WebRole>();
            if (cached != null)
            {
                foreach (WebRole role in cached.Values)
                {
                    result.Add(role.RoleID, role.Clone());
                }
            }
            return result;
        }

        /// <summary>
        /// Clones the whole dictionary just to return one role; the caller gets a copy, or null
        /// when the ID is not cached.
        /// </summary>
        public static WebRole GetCachedWebRole(int RoleID)
        {
            var list = GetCachedWebRoles();

            if (list.ContainsKey(RoleID))
                return list[RoleID];
            else
                return null;
        }

        /// <summary>
        /// Writes into the live cached dictionary and replaces the role object entirely, so
        /// references to the old object keep the old data. If the role no longer exists in the
        /// database, the cache is left as it is. If nothing is cached, the list is null and the
        /// assignment throws NullReferenceException.
        /// </summary>
        public static Dictionary<int, WebRole> UpdateWebRole(int RoleID)
        {
            DataTable dtList;
            Dictionary<int, WebRole> list = (Dictionary<int, WebRole>)CacheController.GetFromCache(CacheItem.WebRoles);
            dtList = DB.ExecuteDataset("SELECT RoleID, Name FROM tsysRoles WHERE RoleID = @roleid", true,
                DB.NewDBParameter("@roleid", RoleID));

            if (dtList.Rows.Count > 0)
            {
                List<Permission> permissions = _GetRolePermissions((int)dtList.Rows[0]["RoleID"]);
                List<string> members = _GetRoleMembers((int)dtList.Rows[0]["RoleID"]);
                list[RoleID] = _ToWebRole(dtList.Rows[0], permissions, members);
            }
            return list;
        }

        /// <summary>
        /// Removes the role from the live cache only, and returns that dictionary. As with
        /// UpdateWebRole, a missing cache entry leaves the list null and ContainsKey throws.
        /// </summary>
        public static Dictionary<int, WebRole> DeleteWebrole(int id)
        {
            Dictionary<int, WebRole> list = (Dictionary<int, WebRole>)CacheController.GetFromCache(CacheItem.WebRoles);
            if (list.ContainsKey(id))
            {
                list.Remove(id);
            }
            return list;
        }
        #endregion
    }
    #endregion

}
