/*
 * Keeps a cached dictionary of clients, built from htblusers rows and keyed by userid, in step
 * with the database. GetClients reads every user row ordered by name and converts each one with
 * ConvertDatarowToClient. The other methods work on the dictionary that CacheController returns
 * for CacheItem.Client: a single lookup falls back to AddClient to load one missing user,
 * UpdateClient refreshes or inserts an entry from a fresh query, and DeleteClient drops an entry
 * along with its agent. Writes to the shared dictionary go through clientsLock, and
 * GetClonedCachedClients hands out clones in a new dictionary.
 */
using System.Collections.Generic;
using GARTATRO;
using GARTATRO.Models;
using System.Data;
using System.Text;
using GARTATRO.Enums;

namespace GARTATRO.Controllers
{
    public class ClientController
    {
        /// <summary>
        /// Guards changes to the cached client dictionary, which every caller of GetCachedClients
        /// shares.
        /// </summary>
        private static readonly object clientsLock = new object();

        /// <summary>
        /// Selects the full column set for all users, ordered by name. ConvertDatarowToClient reads
        /// these columns by name, so the query and the converter must stay in step.
        /// </summary>
        internal static DataTable GetDatatableClientData()
        {
            DataTable dt = DB.ExecuteDataset(@"SELECT htblusers.userid, 
                                                htblusers.name, 
                                                htblusers.img,
                                                htblusers.userdomain, 
                                                htblusers.username, 
                                                htblusers.email,
                                                htblusers.company, 
                                                htblusers.department,
                                                htblusers.address,
                                                htblusers.telephone,
                                                htblusers.mobile,
                                                htblusers.info,
                                                htblusers.upn
                                                FROM htblusers 
                                                ORDER BY htblusers.name", true);
            return dt;
        }

        /// <summary>
        /// Maps one htblusers row to a Client. Name falls back to "" when FixDbNull yields null,
        /// while the other string fields may stay null.
        /// </summary>
        internal static Client ConvertDatarowToClient(DataRow dr)
        {
            Client client = new Client(
                        Utils.FixDbNull<int>(dr["userid"]),
                        Utils.FixDbNull<string>(dr["name"]) ?? "",
                        Utils.FixDbNull<string>(dr["img"]),
                        Utils.FixDbNull<string>(dr["userdomain"]),
                        Utils.FixDbNull<string>(dr["username"]),
                        Utils.FixDbNull<string>(dr["email"]),
                        Utils.FixDbNull<string>(dr["company"]),
                        Utils.FixDbNull<string>(dr["department"]),
                        Utils.FixDbNull<string>(dr["address"]),
                        Utils.FixDbNull<string>(dr["telephone"]),
                        Utils.FixDbNull<string>(dr["mobile"]),
                        Utils.FixDbNull<string>(dr["info"]),
                        Utils.FixDbNull<string>(dr["upn"]));
            return client;
        }

        /// <summary>
        /// Builds the complete client map from the database. If a userid appears twice, the first
        /// row in name order is kept and later ones are skipped, so Add never throws on a duplicate
        /// key.
        /// </summary>
        internal static Dictionary<int, Client> GetClients()
        {
            DataTable dt = GetDatatableClientData();
            Dictionary<int, Client> clients = new Dictionary<int, Client>();

            foreach (DataRow dr in dt.Rows)
            {
                Client client = ConvertDatarowToClient(dr);
                if (!clients.ContainsKey(client.ClientID))
                {
                    clients.Add(client.ClientID, client);
                }
            }
            return clients;
        }

        /// <summary>
        /// Clones each cached client into a new dictionary, so callers get separate Client
        /// instances rather than the shared cached objects. When the cache holds nothing, the
        /// result is empty.
        /// </summary>
        public static Dictionary<int, Client> GetClonedCachedClients()
        {
            Dictionary<int, Client> clients = (Dictionary<int, Client>)CacheController.GetFromCache(CacheItem.Client)
                                                       ?? new Dictionary<int, Client>();
            Dictionary<int, Client> clonedClients = new Dictionary<int, Client>();
            if (clients != null)
            {
                foreach (Client client in clients.Values)
                {
                    clonedClients.Add(client.ClientID, client.Clone());
                }
            }
            return clonedClients;
        }
        /// <summary>
        /// Returns the dictionary from the cache as is, so any change a caller makes affects the
        /// shared instance. It gives a new empty dictionary when the cache returns null.
        /// </summary>
        public static Dictionary<int, Client> GetCachedClients()
        {
            Dictionary<int, Client> clients = (Dictionary<int, Client>)CacheController.GetFromCache(CacheItem.Client)
                                                       ?? new Dictionary<int, Client>();
            return clients;
        }

        /// <summary>
        /// Tries the cache first, then loads the user from the database through AddClient. It
        /// returns null when no htblusers row has that userid.
        /// </summary>
        public static Client GetCachedClient(int clientID)
        {
            Dictionary<int, Client> clients = GetCachedClients();
            if (clients.ContainsKey(clientID))
                return clients[clientID];

            clients = ClientController.AddClient(clientID);
            if (clients.ContainsKey(clientID))
                return clients[clientID];

            return null;
        }

        /// <summary>
        /// Queries only when the ID is missing from the cached dictionary, then stores the
        /// converted row under the lock. When no row exists, the dictionary is returned unchanged.
        /// </summary>
        public static Dictionary<int, Client> AddClient(int id)
        {
            Dictionary<int, Client> clients = ClientController.GetCachedClients();

            if (!clients.ContainsKey(id))
            {
                DataTable dt = DB.ExecuteDataset(@"SELECT htblusers.userid, 
                                                htblusers.name, 
                                                htblusers.img,
                                                htblusers.userdomain, 
                                                htblusers.username, 
                                                htblusers.email,
                                                htblusers.company, 
                                                htblusers.department,
                                                htblusers.address,
                                                htblusers.telephone,
                                                htblusers.mobile,
                                                htblusers.info,
                                                htblusers.upn
                                                FROM htblusers 
                                                WHERE userid = @p1", true, DB.NewDBParameter("@p1", id));
                if (dt.Rows.Count > 0)
                {
                    lock (clientsLock) { clients[id] = ConvertDatarowToClient(dt.Rows[0]); }
                }
            }
            return clients;
        }

        /// <summary>
        /// Always re-reads the row from the database. It returns the refreshed or newly added
        /// client, or null when the user no longer exists in htblusers.
        /// </summary>
        public static Client UpdateClient(int id)
        {
            Client client = null;
            Dictionary<int, Client> clients = ClientController.GetCachedClients();
            DataTable dt = DB.ExecuteDataset(@"SELECT htblusers.userid, 
                                            htblusers.name, 
                                            htblusers.img,
                                            htblusers.userdomain, 
                                            htblusers.username, 
                                            htblusers.email,
                                            htblusers.company, 
                                            htblusers.department,
                                            htblusers.address,
                                            htblusers.telephone,
                                            htblusers.mobile,
                                            htblusers.info,
                                            htblusers.upn
                                            FROM htblusers 
                                            WHERE userid = @p1", true, DB.NewDBParameter("@p1", id));
            if (dt.Rows.Count > 0)
            {
                // The lock covers the whole if/else, so both the in-place update and the insert
                // happen while it is held.
                lock (clientsLock)
                if (clients.ContainsKey(id))
                {
                    // Updates the existing object in place rather than replacing it, so any code
                    // already holding this Client reference sees the new values. ClientID is left
                    // as it is.
                    client = clients[id];
                    client.Name = Utils.FixDbNull<string>(dt.Rows[0]["name"]) ?? "";
                    client.Address = Utils.FixDbNull<string>(dt.Rows[0]["address"]);
                    client.Company = Utils.FixDbNull<string>(dt.Rows[0]["company"]);
                    client.Department = Utils.FixDbNull<string>(dt.Rows[0]["department"]);
                    client.Email = Utils.FixDbNull<string>(dt.Rows[0]["email"]);
                    client.Image = Utils.FixDbNull<string>(dt.Rows[0]["img"]);
                    client.Info = Utils.FixDbNull<string>(dt.Rows[0]["info"]);
                    client.Mobile = Utils.FixDbNull<string>(dt.Rows[0]["mobile"]);
                    client.Telephone = Utils.FixDbNull<string>(dt.Rows[0]["telephone"]);
                    client.UPN = Utils.FixDbNull<string>(dt.Rows[0]["upn"]);
                    client.Userdomain = Utils.FixDbNull<string>(dt.Rows[0]["userdomain"]);
                    client.Username = Utils.FixDbNull<string>(dt.Rows[0]["username"]);
                }
                else
                {
                    // The user is in the database but not yet cached, so a new Client is built and
                    // added.
                    client = ConvertDatarowToClient(dt.Rows[0]);
                    clients[id] = client;
                }
            }
            return client;
        }

        /// <summary>
        /// Acts only when the client is cached; an uncached ID leaves both the cache and the agents
        /// untouched. After removal it deletes the first agent linked to the user, if any, through
        /// AgentController.
        /// </summary>
        public static Dictionary<int, Client> DeleteClient(int id)
        {
            Dictionary<int, Client> clients = ClientController.GetCachedClients();
            if (clients.ContainsKey(id))
            {
                lock (clientsLock) { clients.Remove(id); }
                DataTable dt = DB.ExecuteDataset("SELECT agentid FROM htblagents WHERE userid = @p1", true, DB.NewDBParameter("@p1", id));
                if (dt.Rows.Count > 0)
                {
                    // The agentid cell is converted through ToString and int.Parse, so it must
                    // hold an integer value.
                    AgentController.DeleteAgent(int.Parse(dt.Rows[0][0].ToString()));
                }
            }
            return clients;
        }

        /// <summary>
        /// Works on cloned clients, so building one line per client never touches the shared cached
        /// objects.
        /// </summary>
        public static void PrintCachedClients()
        {
            StringBuilder sb = new StringBuilder();
            Dictionary<int, Client> clients = ClientController.GetClonedCachedClients();

            foreach (Client client in clients.Values)
            {
                sb.Append(client + "\n");
            }
        }
    }
}
