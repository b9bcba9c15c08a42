/*
 * Reads credential mappings from four database sources (single IP addresses, IP scan ranges,
 * Windows assets and domains or workgroups) and keeps a dictionary of CredentialMapping objects,
 * keyed by item ID, in CacheController. LoadCredentialMappings returns one row per mapping and
 * credential pair. GetCredentialMappings groups those rows by itemID and passes each group to
 * CredMappingGroupingProcess, which builds a single mapping holding all of its credentials. The
 * public methods read the dictionary from the cache and change it in place. No method here stores
 * a dictionary back into the cache, so changes last only when the cache hands out the same
 * instance. UpdateMapping reruns the one-item query, and the credential removals end by calling
 * RemoveEmptyMappings.
 */
using GARTATRO.Enums;
using GARTATRO.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace GARTATRO.Controllers
{
    /// <summary>
    /// The class has no instance state; all its data is the database and the CredentialMappings
    /// cache entry.
    /// </summary>
    public class CredentialMappingsController
    {
        /// <summary>
        /// loads all credentialmappings from the database
        /// </summary>
        internal static DataTable LoadCredentialMappings()
        {
            // The server list is used only to test whether there is more than one server row. When
            // there is, each range label gets its server name appended.
            var servers = DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");

            const string query = @"
            SELECT * FROM (
                        SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder
                        FROM (	
                                 SELECT TOP 100000 'network.png' AS icon, 1 AS type, tsysUniqueIPCredentials.IPAddress AS mapping, tsysCredentials.CredID, 
                                                 tsysCredentials.Credname, tsysUniqueIPCredentials.IPAddress AS itemID, tsysCredentials.Credtype, tsysUniqueIPCredentials.Priority,
                                                 CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, 1, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) - 1) AS INT) 
                                                 + CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, CHARINDEX('.', 
                                                 SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, LEN(tsysUniqueIPCredentials.IPAddress))) - 1) 
                                                 AS INT) AS firstorder
                                 FROM tsysUniqueIPCredentials 
                                 JOIN tsysCredentials ON tsysUniqueIPCredentials.CredID = tsysCredentials.CredID
                                 WHERE tsysUniqueIPCredentials.IPAddress != '' AND tsysUniqueIPCredentials.IPAddress IS NOT NULL
                            UNION ALL
                            SELECT TOP 100000 'network.gif' AS icon, 2 AS type, tsysIPScanRanges.Ipstart + ' - ' + tsysIPScanRanges.Ipend{0} AS mapping, 
                                                            CASE WHEN tsysIPRangeCredentials.CredID IS NULL THEN 0 ELSE tsysIPRangeCredentials.CredID END AS CredID, tsysCredentials_1.Credname, 
                                                            CONVERT(nvarchar, tsysIPScanRanges.IprangeID) AS itemID, tsysCredentials_1.Credtype, tsysIPRangeCredentials.Priority,CAST({1} AS INT) AS firstorder FROM tsysIPScanRanges 
		                                            LEFT JOIN tsysIPRangeCredentials ON tsysIPRangeCredentials.IPrangeID = tsysIPScanRanges.IprangeID 
		                                            LEFT JOIN tsysCredentials AS tsysCredentials_1 ON tsysCredentials_1.CredID = tsysIPRangeCredentials.CredID
		                                            WHERE tsysIPScanRanges.Ipstart != '' AND tsysIPScanRanges.Ipstart IS NOT NULL AND tsysIPScanRanges.Ipend != '' AND tsysIPScanRanges.Ipend IS NOT NULL
		                                            UNION ALL
		                                            SELECT TOP 100000 'evsuccess.png' AS icon, 3 AS type, tsysUniqueWindowsCredentials.AssetUnique AS mapping, tsysCredentials_3.CredID, 
                                                            tsysCredentials_3.Credname, tsysUniqueWindowsCredentials.AssetUnique AS itemID, tsysCredentials_3.Credtype, 0 AS Priority, '' AS firstorder
                                    FROM tsysUniqueWindowsCredentials 
		                                            JOIN tsysCredentials AS tsysCredentials_3 ON tsysUniqueWindowsCredentials.CredID = tsysCredentials_3.CredID      
                                    UNION ALL
                                    SELECT TOP 100000 'domain.gif' AS icon, 4 AS type, tsysDomainCredentials.DomainName AS mapping, tsysDomainCredentials.CredID, 
                                                            tsysCredentials_2.Credname, tsysDomainCredentials.DomainName AS itemID, tsysCredentials_2.Credtype, tsysDomainCredentials.Priority, '' AS firstorder
                                    FROM tsysDomainCredentials 
		                                            JOIN tsysCredentials AS tsysCredentials_2 ON tsysDomainCredentials.CredID = tsysCredentials_2.CredID
                                ) AS X
                            ) results ORDER BY type,firstorder,mapping,Priority";

            return DB.ExecuteDataset(string.Format(query, servers.Rows.Count > 1 ? " + ' (' + tsysIPScanRanges.Servername + ')'" : "", (bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? "CASE WHEN ISNUMERIC(LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))) = 1 THEN LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1))) ELSE '0' END" : "LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))"));
        }

        /// <summary>
        /// loads one credentialmapping from the database
        /// </summary>
        internal static DataTable LoadCredentialMappings(CredentialMappingType type, string id)
        {
            // The server count matters only in the IPRange case, where it decides the label
            // suffix.
            var servers = DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");
            // Each case wraps its single branch in the same outer SELECT and ORDER BY as the full
            // load. This keeps the column set identical, which UpdateMapping depends on. The id is
            // always bound as the @id parameter and not joined into the SQL text.
            switch (type)
            {
                // The id is compared for equality with IPAddress, so it must be the exact address
                // string.
                case CredentialMappingType.IPAddress:
                    const string queryIp = @"
                                    SELECT TOP 100000 'network.png' AS icon, 1 AS type, tsysUniqueIPCredentials.IPAddress AS mapping, tsysCredentials.CredID, 
                                                    tsysCredentials.Credname, tsysUniqueIPCredentials.IPAddress AS itemID, tsysCredentials.Credtype, tsysUniqueIPCredentials.Priority,
                                                    CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, 1, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) - 1) AS INT) 
                                                    + CAST(SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, CHARINDEX('.', 
                                                    SUBSTRING(tsysUniqueIPCredentials.IPAddress, CHARINDEX('.', tsysUniqueIPCredentials.IPAddress) + 1, LEN(tsysUniqueIPCredentials.IPAddress))) - 1) 
                                                    AS INT) AS firstorder FROM tsysUniqueIPCredentials 
                                                    JOIN tsysCredentials ON tsysUniqueIPCredentials.CredID = tsysCredentials.CredID
                                                    WHERE tsysUniqueIPCredentials.IPAddress = @id";

                    return DB.ExecuteDataset(string.Format(@"SELECT * FROM (SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder
                                                FROM ({0}) AS X
                                                ) results ORDER BY type,firstorder,mapping,Priority", queryIp), DB.NewDBParameter("@id", id));

                // The id is compared with IprangeID, so it is the numeric range ID in string form.
                // This is the same value the full load puts in itemID.
                case CredentialMappingType.IPRange:

                    // Unlike the other cases, this query is built by concatenation because the
                    // label suffix and the first-octet expression depend on the server count and
                    // the IsSqlServer flag. These are the same two expressions the full load
                    // formats into {0} and {1}.
                    var queryIpRange = @"
                                    SELECT TOP 100000 'network.gif' AS icon, 2 AS type, tsysIPScanRanges.Ipstart + ' - ' + tsysIPScanRanges.Ipend" + (servers.Rows.Count > 1 ? " + ' (' + tsysIPScanRanges.Servername + ')'" : "") + @" AS mapping, 
                                                                    CASE WHEN tsysIPRangeCredentials.CredID IS NULL THEN 0 ELSE tsysIPRangeCredentials.CredID END AS CredID, tsysCredentials_1.Credname, 
                                                                    CONVERT(nvarchar, tsysIPScanRanges.IprangeID) AS itemID, tsysCredentials_1.Credtype, tsysIPRangeCredentials.Priority,CAST(" + ((bool)CacheController.GetFromCache(CacheItem.IsSqlServer) ? "CASE WHEN ISNUMERIC(LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))) = 1 THEN LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1))) ELSE '0' END" : "LTRIM(RTRIM(SUBSTRING(tsysIPScanRanges.Ipstart, 1, CHARINDEX('.', tsysIPScanRanges.Ipstart) - 1)))") + @" AS INT) AS firstorder FROM tsysIPScanRanges 
		                                                    LEFT JOIN tsysIPRangeCredentials ON tsysIPRangeCredentials.IPrangeID = tsysIPScanRanges.IprangeID 
		                                                    LEFT JOIN tsysCredentials AS tsysCredentials_1 ON tsysCredentials_1.CredID = tsysIPRangeCredentials.CredID
		                                                    WHERE tsysIPScanRanges.IprangeID = @id";

                    return DB.ExecuteDataset(string.Format(@"SELECT * FROM (SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder
                                                FROM ({0}) AS X
                                                ) results ORDER BY type,firstorder,mapping,Priority", queryIpRange), DB.NewDBParameter("@id", id));

                // The id is matched against AssetUnique, which is also both the mapping label and
                // the itemID.
                case CredentialMappingType.WindowsComputer:
                    const string queryWin = @"
                    SELECT TOP 100000 'evsuccess.png' AS icon, 3 AS type, tsysUniqueWindowsCredentials.AssetUnique AS mapping, tsysCredentials_3.CredID, 
                                                    tsysCredentials_3.Credname, tsysUniqueWindowsCredentials.AssetUnique AS itemID, tsysCredentials_3.Credtype, 0 AS Priority, '' AS firstorder
                                    FROM tsysUniqueWindowsCredentials 
		                                            JOIN tsysCredentials AS tsysCredentials_3 ON tsysUniqueWindowsCredentials.CredID = tsysCredentials_3.CredID
                                    WHERE tsysUniqueWindowsCredentials.AssetUnique = @id";

                    return DB.ExecuteDataset(string.Format(@"SELECT * FROM (SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder
                                                FROM ({0}) AS X
                                                ) results ORDER BY type,firstorder,mapping,Priority", queryWin), DB.NewDBParameter("@id", id));

                // The id is matched against DomainName, which is also both the mapping label and
                // the itemID.
                case CredentialMappingType.WorkgroupOrDomain:
                    const string queryWorkgroup = @"
                    SELECT TOP 100000 'domain.gif' AS icon, 4 AS type, tsysDomainCredentials.DomainName AS mapping, tsysDomainCredentials.CredID, 
                                                    tsysCredentials_2.Credname, tsysDomainCredentials.DomainName AS itemID, tsysCredentials_2.Credtype, tsysDomainCredentials.Priority, '' AS firstorder
                                    FROM tsysDomainCredentials 
		                                            JOIN tsysCredentials AS tsysCredentials_2 ON tsysDomainCredentials.CredID = tsysCredentials_2.CredID
                                    WHERE DomainName = @id";

                    return DB.ExecuteDataset(string.Format(@"SELECT * FROM (SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder
                                                FROM ({0}) AS X
                                                ) results ORDER BY type,firstorder,mapping,Priority", queryWorkgroup), DB.NewDBParameter("@id", id));
            }

            // Reached only when the type matches none of the four cases. The inner query text is
            // empty here.
            return DB.ExecuteDataset(string.Format(@"SELECT * FROM (SELECT icon, type, mapping, CredID, Credname, itemID, Credtype, Priority, firstorder
                                                FROM ({0}) AS X
                                                ) results ORDER BY type,firstorder,mapping,Priority", ""), DB.NewDBParameter("@id", id));
        }

        /// <summary>
        /// turns one group of datarows into a single CredentialMapping holding all of its credentials
        /// </summary>
        internal static CredentialMapping CredMappingGroupingProcess(List<DataRow> grouping)
        {
            // The mapping's type, label and itemID come from the first row, because every row in a
            // group shares one itemID. First() throws on an empty list, and the groups built by
            // GroupBy are never empty.
            var row = grouping.First();
            var credentials = new Dictionary<int, Credential>();

            foreach (var dr in grouping)
            {
                // CredID 0 comes from the range branch's CASE for a range with no linked
                // credential. That row adds nothing, so such a range gets an empty credential
                // dictionary.
                if (((int)dr["CredID"]) != 0)
                {
                    // The query returns the column as Credtype. DataRow name lookup falls back to
                    // a case-insensitive match, so "CredType" finds it.
                    var cred = new Credential((int)dr["CredID"], dr["Credname"].ToString(), (CredentialType)dr["CredType"]);
                    // Dictionary.Add throws if the same CredID appears twice within one group.
                    credentials.Add((int)dr["CredID"], cred);
                }
            }
            var credMapping = new CredentialMapping((CredentialMappingType)row["type"], row["mapping"].ToString(), credentials, row["itemID"].ToString());
            return credMapping;
        }

        /// <summary>
        /// loads all credentialmapping from the database
        /// stores them in a new local dictionary
        /// </summary>
        internal static Dictionary<string, CredentialMapping> GetCredentialMappings()
        {
            // Builds a new dictionary on each call. It does not read or write the cache.
            var returnDict = new Dictionary<string, CredentialMapping>();

            //gets all credential mappings
            var dt = LoadCredentialMappings();

            //groups all the data so that 1 group = 1 mapping but contains a list of different credentials
            var groupingList = dt.AsEnumerable().GroupBy(grp => (string)grp["itemID"]).ToList();
            foreach (var grouping in groupingList)
            {
                var credMapping = CredMappingGroupingProcess(grouping.Select(x => x).ToList());

                // The dictionary is keyed by the mapping's ItemID. Add throws if two groups
                // produce the same ItemID.
                returnDict.Add(credMapping.ItemID, credMapping);
            }

            return returnDict;
        }

        /// <summary>
        /// returns a clone of the cached credential mappings dictionary
        /// </summary>
        public static Dictionary<string, CredentialMapping> GetClonedCachedCredentialMappings()
        {
            // The new dictionary is keyed by each entry's ItemID, not by its original key. Each
            // value is the result of Clone(), so callers can loop over this copy while the cached
            // dictionary is being changed.
            var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings);

            //put in new dict so that originals are cloned out
            var newDict = new Dictionary<string, Models.CredentialMapping>();
            // A missing cache entry gives an empty dictionary.
            if (dict != null)
                foreach (var entry in dict.Values)
                {
                    newDict.Add(entry.ItemID, entry.Clone());
                }

            return newDict;
        }

        /// <summary>
        /// returns the cached credential mappings dictionary
        /// </summary>
        public static Dictionary<string, CredentialMapping> GetCachedCredentialMappings()
        {
            // When the cache entry is null, a fresh empty dictionary is returned. It is not stored
            // anywhere, so changes made to it by callers are lost.
            var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings) ?? new Dictionary<string, CredentialMapping>();

            return dict;
        }

        /// <summary>
        /// returns a specific part of the cached credential mappings dictionary. Can filter and sort
        /// </summary>
        public static Tuple<int, Dictionary<string, CredentialMapping>> GetCachedCredentialMappings(int start, int amount, int sort, string order, string mapping = "", CredentialMappingType? type = null)
        {
            var dict = (Dictionary<string, CredentialMapping>)CacheController.GetFromCache(CacheItem.CredentialMappings) ?? new Dictionary<string, CredentialMapping>();

            // Filtering runs only when a type or a non-empty mapping text is given. The text match
            // is a case-insensitive substring test on Mapping. With an empty mapping and a type,
            // Contains("") is true, so only the type filters.
            if (type != null || !string.IsNullOrEmpty(mapping))
            {
                dict = dict.Where(x => x.Value.Mapping.ToLowerInvariant().Contains(mapping.ToLowerInvariant()) && (type == null || (int)x.Value.Type == (int)type)).ToDictionary(x => x.Key, x => x.Value);
            }

            // Only the exact lowercase string "asc" sorts ascending; any other order value sorts
            // descending.
            if (order == "asc")
            {
                // The count is taken after filtering and before paging, so it is the total number
                // of matches, not the page size. For example, start 20 and amount 10 return
                // matches 21 to 30 while the count stays the full total.
                var count = dict.Count;
                // Sort 0 orders by Type and sort 1 by PrintIP. Any other value orders by Mapping.
                switch (sort)
                {
                    case 0:
                        return new Tuple<int, Dictionary<string, CredentialMapping>>(count, dict.OrderBy(x => x.Value.Type).Skip(start).Take(amount).ToDictionary(x => x.Key, x => x.Value));
                    case 1:
                        return new Tuple<int, Dictionary<string, CredentialMapping>>(count, dict.OrderBy(x => x.Value.PrintIP).Skip(start).Take(amount).ToDictionary(x => x.Key, x => x.Value));
                    default:
                        return new Tuple<int, Dictionary<string, CredentialMapping>>(count, dict.OrderBy(x => x.Value.Mapping).Skip(start).Take(amount).ToDictionary(x => x.Key, x => x.Value));
                }
            }
            else
            {
                // As in the ascending branch, the count is taken after filtering and before Skip
                // and Take.
                var count = dict.Count;

                // The sort codes mean the same as in the ascending branch, but in reverse order.
                switch (sort)
                {
                    case 0:
                        return new Tuple<int, Dictionary<string, CredentialMapping>>(count, dict.OrderByDescending(x => x.Value.Type).Skip(start).Take(amount).ToDictionary(x => x.Key, x => x.Value));
                    case 1:
                        return new Tuple<int, Dictionary<string, CredentialMapping>>(count, dict.OrderByDescending(x => x.Value.PrintIP).Skip(start).Take(amount).ToDictionary(x => x.Key, x => x.Value));
                    default:
                        return new Tuple<int, Dictionary<string, CredentialMapping>>(count, dict.OrderByDescending(x => x.Value.Mapping).Skip(start).Take(amount).ToDictionary(x => x.Key, x => x.Value));
                }
            }
        }

        /// <summary>
        /// removes a credential from a mapping in the cached dictionary
        /// </summary>
        public static void RemoveCredential(string itemID, int credID)
        {
            var dict = GetCachedCredentialMappings();

            // An unknown itemID is ignored, but the empty-mapping sweep still runs.
            if (dict.ContainsKey(itemID))
            {
                dict[itemID].Credentials.Remove(credID);
            }
            // Drops the mapping if this removal left it with no credentials, unless it is an IP
            // range.
            RemoveEmptyMappings();
        }

        /// <summary>
        /// compeletely removes a whole mapping from the cached dictionary
        /// </summary>
        public static void RemoveMapping(string itemID)
        {
            // The whole entry is dropped whatever credentials it holds, and ranges are not treated
            // differently.
            var dict = GetCachedCredentialMappings();

            if (dict.ContainsKey(itemID))
            {
                dict.Remove(itemID);
            }
        }

        /// <summary>
        /// reloads a mapping from the database and replaces it completely in the cached dictionary
        /// </summary>
        public static CredentialMapping UpdateMapping(CredentialMappingType type, string id)
        {
            // When the query returns no rows, this empty CredentialMapping is returned and the
            // cached entry for id is left as it was.
            var returnedResult = new CredentialMapping();
            var dt = LoadCredentialMappings(type, id);

            // The cached dictionary is fetched only when there is something to store.
            if (dt.Rows.Count > 0)
            {
                Dictionary<int, Credential> credentials = new Dictionary<int, Credential>();
                var dict = GetCachedCredentialMappings();
                for (int x = 0; x < dt.Rows.Count; x++)
                {
                    // CredID 0 rows, from credential-less ranges, add no credential, so a range
                    // can be stored with an empty set.
                    if (((int)dt.Rows[x]["CredID"]) != 0)
                    {
                        credentials.Add((int)dt.Rows[x]["CredID"],
                                        new Credential((int)dt.Rows[x]["CredID"], dt.Rows[x]["Credname"].ToString(),
                                                       (CredentialType)dt.Rows[x]["CredType"]));
                    }

                    // The mapping is built once, on the last row, after every row's credential has
                    // been collected. Type, label and itemID come from that row, and all rows
                    // share them.
                    if (x == dt.Rows.Count - 1)
                    {
                        returnedResult = new CredentialMapping((CredentialMappingType)dt.Rows[x]["type"], dt.Rows[x]["mapping"].ToString(), credentials, dt.Rows[x]["itemID"].ToString());
                        // The entry is stored under the id argument, not the row's itemID. For a
                        // range, id must therefore be the range ID string, or the entry ends up
                        // under a second key.
                        if (dict.ContainsKey(id))
                        {
                            dict[id] = returnedResult;
                        }
                        else
                        {
                            dict.Add(id, returnedResult);
                        }
                    }
                }
            }

            return returnedResult;
        }

        /// <summary>
        /// updates(completely reloads from database) all mappings that use a certain credential in the cached dictionary 
        /// </summary>
        public static void UpdateMappingWithCredential(int credID)
        {
            // Finds every cached mapping that holds credID and reloads each of them from the
            // database.
            var dict = GetCachedCredentialMappings();
            // The matches are copied into a list first, because UpdateMapping writes into this
            // same dictionary. The loop therefore does not enumerate the dictionary while it
            // changes.
            var credMappings = dict.Where(x => x.Value.Credentials.Any(z => z.Key == credID)).Select(x => x.Value).ToList();

            foreach (var credMapping in credMappings)
            {
                UpdateMapping(credMapping.Type, credMapping.ItemID);
            }
        }

        /// <summary>
        /// deletes a certain credential from all mappings in the cached dictionary to keep dictionary up to date
        /// </summary>
        public static void DeleteCredential(int credID)
        {
            // Removing a CredID that a mapping does not hold has no effect, so every mapping can
            // be visited without a check.
            var dict = GetCachedCredentialMappings();
            foreach (var mapping in dict.Values)
            {
                mapping.Credentials.Remove(credID);
            }
            // Mappings left with no credentials are then dropped, except IP ranges.
            RemoveEmptyMappings();
        }

        /// <summary>
        /// removes all mappings in the cached dictionary that have no credentials
        /// </summary>
        public static void RemoveEmptyMappings()
        {
            var dict = GetCachedCredentialMappings();
            // IP ranges are kept even with no credentials, which matches the full load listing
            // ranges through a LEFT JOIN. The keys are collected into a list before removal, so
            // the dictionary is not changed while the query enumerates it.
            var credMappings = dict.Where(x => x.Value.Credentials.Count == 0 && x.Value.Type != CredentialMappingType.IPRange).Select(x => x.Key).ToList();

            foreach (var credMapping in credMappings)
            {
                dict.Remove(credMapping);
            }

        }

        /// <summary>
        /// builds a text listing of all mappings and their credentials in the cached dictionary
        /// </summary>
        public static void PrintCachedCredentials()
        {
            // Each mapping's string form is appended with a trailing newline. The text is built
            // from the cloned copy, not the cached instances.
            var stringBuilder = new StringBuilder();
            var dict = GetClonedCachedCredentialMappings();

            foreach (var entry in dict.Values)
            {
                stringBuilder.Append(entry + "\n");
            }
        }

        /// <summary>
        /// reloads all mappings and updates the cached dictionary
        /// </summary>
        public static void UpdateAllCredentialMappings()
        {
            // The loop runs over the cloned copy because UpdateMapping replaces entries in the
            // cached dictionary. Each key is the mapping's ItemID, which is passed as the id. Only
            // mappings already cached are reloaded, so a new database mapping is not added here.
            // An entry whose rows are gone keeps its old value, because UpdateMapping leaves the
            // cache unchanged when the query returns no rows.
            var dict = GetClonedCachedCredentialMappings();

            foreach (var mappingKey in dict.Keys)
            {
                UpdateMapping(dict[mappingKey].Type, mappingKey);
            }
        }
    }
}
