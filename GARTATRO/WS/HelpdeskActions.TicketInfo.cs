/*
 * Ticket-side helpers that turn cached client, asset, CC and note data into what ticket views
 * need. Each method reads shared application state: client links come from the client cache, while
 * assets, CC users and note counts each sit in a per-ticket dictionary in HttpContext.Application,
 * guarded by its own lock object. A lookup loads from the database only when the ticket is missing
 * from that dictionary or the caller passes refresh, then replaces the entry. ReviewShownFields
 * edits the caller's column list in place, so its result depends on whether the current user is an
 * agent and on any saved filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

using System.Security.Principal;
using System.Net.Mail;
using System.DirectoryServices;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Models;

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {

        /// <summary>
        /// Builds an HTML anchor or span for a client, or returns an empty string when the client
        /// is not in the cache; bold only affects the two anchor forms, and a non-empty name is
        /// inserted as given while the client's own name is HTML-encoded.
        /// </summary>
        public static string MakeClientLink(int clientid, bool bold = false, string name = "")
        {
            string link = "";
            // Works on a clone of the cached client, so nothing done here touches the shared cache
            // entry.
            Client c = GARTATRO.Controllers.ClientController.GetCachedClient(clientid)?.Clone();

            if (c != null)
            {
                // Users with asset management access get a real link; everyone else gets a span
                // that carries only the popup rel, with no target page.
                if (User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement))
                {
                    // A client with both domain and username links to the user page; the pair ".."
                    // and "Unauthenticated" counts as no account, so such a client falls through
                    // to the helpdesk user page keyed by ClientID.
                    if (!String.IsNullOrEmpty(c.Userdomain) && !String.IsNullOrEmpty(c.Username) && (c.Userdomain != ".." || c.Username != "Unauthenticated"))
                            link = "<a style=\"color: #333333; " + (bold ? "font-weight: bold;" : "") + "\" class=\"popup clientname\" rel=\"u||"
                                + System.Web.HttpUtility.UrlEncode(c.Userdomain) + "||"
                                + System.Web.HttpUtility.UrlEncode(c.Username) + "\" href=\"" + General.PathPrefix() + "user.aspx?username="
                                + System.Web.HttpUtility.UrlEncode(c.Username) + "&userdomain="
                                + System.Web.HttpUtility.UrlEncode(c.Userdomain) + "\">"
                                + (String.IsNullOrEmpty(name) ? System.Web.HttpUtility.HtmlEncode(c.Name) : name) + "</a>";
                    else
                        link = "<a style=\"color: #333333; " + (bold ? "font-weight: bold;" : "") + "\" href=\"" + General.PathPrefix() + "hduser.aspx?uid=" + c.ClientID + "\" class=\"popup clientname\" rel=\"hdu||" + c.ClientID + "\">"
                            + (String.IsNullOrEmpty(name) ? System.Web.HttpUtility.HtmlEncode(c.Name) : name) + "</a>";
                }
                else
                    link = "<span class=\"popup\" href=\"#\" rel=\"hdu||" + c.ClientID + "\" style=\"font-weight: bold; cursor: pointer; white-space: nowrap;\">"
                        + (String.IsNullOrEmpty(name) ? System.Web.HttpUtility.HtmlEncode(c.Name) : name) + "</span>";
            }

            return link;

        }

        public struct UserStamp {
            public string name;
            public DateTime time;
            public bool isinternal;
            /// <summary>
            /// Takes isinternal as object so a database value or null can be passed; null gives
            /// false, and any other value is cast to bool.
            /// </summary>
            public UserStamp(string name, DateTime time, object isinternal = null) {
                this.name = name;
                this.time = time;
                this.isinternal = (isinternal != null && (bool) isinternal);
            }
        }

        /// <summary>
        /// Gets the assets linked to a ticket
        /// </summary>
        /// <param name="ticketid"></param>
        /// <returns></returns>
        internal static List<string[]> GetTicketAssets(int ticketid, bool refresh) {
            var h = HttpContext.Current;
            List<string[]> assets = new List<string[]>();
            // All reads and writes of the shared asset dictionary happen inside this lock, so
            // concurrent requests never see a half-replaced entry.
            lock (h.Application["lock_ticketAssets"]) {
                // Refresh forces a reload even when the ticket is cached; otherwise only a ticket
                // not yet in the dictionary hits the database.
                if (refresh || !((Dictionary<int, List<string[]>>) h.Application["ticketAssets"]).ContainsKey(ticketid)) {
                    string sql = "SELECT htblticketasset.ticketid, htblticketasset.AssetID, tsysAssetTypes.AssetTypeIcon16, \r\n                                                                tsysAssetTypes.AssetTypeIcon10, tblAssets.Assetname FROM htblticketasset INNER JOIN \r\n                                                                tblAssets ON htblticketasset.assetid = tblAssets.AssetID INNER JOIN \r\n                                                                tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType\r\n                                                                WHERE (htblticketasset.ticketid  = @tid) ORDER BY tblAssets.Assetname";
                    var dbparams = new IDbDataParameter[] {
                        DB.NewDBParameter("@tid", ticketid)
                    };
                    DataTable d = DB.ExecuteDataset(sql, true, dbparams);
                    List<string[]> list = new List<string[]>();
                    foreach (DataRow dr in d.Rows) {
                        // Each asset is stored positionally as AssetID, Assetname,
                        // AssetTypeIcon16, AssetTypeIcon10, so callers index into the array in
                        // that order.
                        list.Add(new string[] {
                            dr["AssetID"].ToString(),
                            dr["Assetname"].ToString(),
                            dr["AssetTypeIcon16"].ToString(),
                            dr["AssetTypeIcon10"].ToString()
                        });
                    }
                    // Removing before adding replaces a stale entry on refresh, since
                    // Dictionary.Add throws when the key already exists; a ticket with no assets
                    // is cached as an empty list.
                    if (((Dictionary<int, List<string[]>>) h.Application["ticketAssets"]).ContainsKey(ticketid)) {
                        ((Dictionary<int, List<string[]>>) h.Application["ticketAssets"]).Remove(ticketid);
                    }
                    ((Dictionary<int, List<string[]>>) h.Application["ticketAssets"]).Add(ticketid, list);
                }
                // The caller receives the cached list instance itself, not a copy.
                assets = ((Dictionary<int, List<string[]>>) h.Application["ticketAssets"])[ticketid];
            }
            return assets;
        }

        /// <summary>
        /// Gets the CCs on a ticket
        /// </summary>
        /// <param name="ticketid"></param>
        /// <returns></returns>
        public static List<GARTATRO.Models.Client> GetTicketCCusers(int ticketid, bool refresh = false)
        {
            HttpContext h = HttpContext.Current;
            List<GARTATRO.Models.Client> users = new List<GARTATRO.Models.Client>();

            // Same lock-then-check-then-replace pattern as the asset cache, on its own lock object
            // and dictionary.
            lock (h.Application["lock_ticketCCusers"])
            {
                if (refresh || !((Dictionary<int, List<Client>>)h.Application["ticketCCusers"]).ContainsKey(ticketid))
                {
                    string sqlq = "SELECT fromuserid FROM htblticket WHERE ticketid = @tid";
                    var dbparams = new IDbDataParameter[] {
                        DB.NewDBParameter("@tid", ticketid) };
                    DataTable dd = DB.ExecuteDataset(sqlq, true, dbparams);
                    // When the ticket row does not exist, nothing is cached and an empty list is
                    // returned, so the next call queries again.
                    if (dd.Rows.Count > 0)
                    {
                        int ticketowner = (int)dd.Rows[0]["fromuserid"];
                        string sql = @"SELECT htblticketuserrelation.userid FROM htblticketuserrelation INNER JOIN
                                                                htblusers ON htblusers.userid = htblticketuserrelation.userid WHERE 
                                                                htblticketuserrelation.ticketid = @tid ORDER BY htblusers.name";
                        var dbparams2 = new IDbDataParameter[] {
                        DB.NewDBParameter("@tid", ticketid) };
                        DataTable d = DB.ExecuteDataset(sql, true, dbparams2);

                        foreach (DataRow dr in d.Rows)
                        {
                            // The ticket's creator is left out, so the list holds only the extra
                            // users on the ticket; users missing from the client cache are skipped
                            // as well.
                            if ((int)dr["userid"] != ticketowner) {
                                GARTATRO.Models.Client c = GARTATRO.Controllers.ClientController.GetCachedClient((int)dr["userid"]);
                                if (c != null)
                                    users.Add(c);
                            }
                        }

                        if (((Dictionary<int, List<Client>>)h.Application["ticketCCusers"]).ContainsKey(ticketid))
                            ((Dictionary<int, List<Client>>)h.Application["ticketCCusers"]).Remove(ticketid);

                        ((Dictionary<int, List<Client>>)h.Application["ticketCCusers"]).Add(ticketid, users);
                    }
                }
                else
                    {
                    // Cache hit: returns the stored list instance rather than the new empty one.
                    users = ((Dictionary<int, List<Client>>)h.Application["ticketCCusers"])[ticketid];
                }
                }

            return users;
        }

        /// <summary>
        /// review visible properties to create sorted list for the ticket toprow
        /// </summary>
        /// <param name="customfieldsshown"></param>
        public static void ReviewShownFields(ref List<string> customfieldsshown, int filterid = 0)
        {
             
            // Non-agents always get a fixed column set, whatever the list held before; each entry
            // is "1" followed by the enum's integer value, so a value of 7 would give "17".
            if (!User.Current().IsAgent())
            {
                customfieldsshown.Clear();
                // Priority is shown to non-agents only when the first row of the helpdesk setup
                // table has showpriority set.
                if ((bool)((DataTable)HttpContext.Current.Application["hdsetup"]).Rows[0]["showpriority"])
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Priority);
                customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Status);
                customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Team);
                customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Category);
                customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Category1);
                customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Category2);
                customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Category3);
                customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Assets);
                customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Attachments);
            }           
            else if ( customfieldsshown.Count == 0)
            {

                 // An agent's non-empty list is kept as is; an empty one is filled with defaults
                 // when no saved filter is given, or from that filter's stored shown-field items
                 // otherwise.
                 if (filterid < 1)
                {
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Priority);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Status);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Team);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Category);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Category1);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Category2);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Category3);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Assets);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Attachments);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.CompanyName);
                    customfieldsshown.Add("1" + (int)GARTATRO.Enums.KnownTicketCustomFields.Tags);
                }
                else
                {
                    string sql = "SELECT * FROM htblcustomticketfilteritems WHERE filterid = @filterid AND type = @type";
                    var dbparams = new IDbDataParameter[] {
                        DB.NewDBParameter("@filterid", filterid),
                        DB.NewDBParameter("@type", GARTATRO.Enums.FilterType.ShownCustomField) };
                    DataTable d = DB.ExecuteDataset(sql, dbparams);

                    foreach (DataRow dr in d.Rows)
                    {
                        // Item ids from the filter are added as stored, so they already carry the
                        // same string form as the defaults above.
                        customfieldsshown.Add(dr["itemid"].ToString());
                    }
                }
            }
            // the known fields of no FilterType (KnownTicketCustomFields 40-45) have no column here: the list's header and a tab's
            // refreshed filter leave them out, so its rows and the built-in tabs' saved columns do too
            customfieldsshown.RemoveAll(c => c.StartsWith("1") && int.TryParse(c.Substring(1), out int id) && !Enum.IsDefined(typeof(GARTATRO.Enums.FilterType), id));
            // every list shows the subject (FilterType.Subject) or the ticket details (FilterType.TicketDetails)
            if( !( customfieldsshown.Contains("124") ||  customfieldsshown.Contains("117") )   )
                customfieldsshown.Add("124");
            
            
        }

        /// <summary>
        /// Returns note counts per note type for a ticket, cached per ticket like the other
        /// lookups.
        /// </summary>
        public static System.Collections.Generic.Dictionary<int, int> GetTicketNotesCount(int ticketid, bool refresh = false)
        {
            HttpContext h = HttpContext.Current;
            System.Collections.Generic.Dictionary<int, int> notecount = new Dictionary<int, int>();

            lock (h.Application["lock_ticketNotes"])
            {
                // Refresh or a cache miss reloads from htblnotes; a ticket without notes is cached
                // as an empty dictionary.
                if (refresh || !((Dictionary<int, Dictionary<int, int>>)h.Application["ticketNotes"]).ContainsKey(ticketid))
                {
                    string sql = "SELECT htblnotes.notetype, COUNT(noteid) AS cnt FROM htblnotes WHERE ticketid = @tid GROUP BY htblnotes.notetype";
                    var dbparams = new IDbDataParameter[] {
                        DB.NewDBParameter("@tid", ticketid) };
                    DataTable d = DB.ExecuteDataset(sql, true, dbparams);

                    foreach (DataRow dr in d.Rows)
                    {
                        // GROUP BY yields one row per notetype, so Add never meets a duplicate key
                        // here.
                        notecount.Add((int)dr["notetype"], (int)dr["cnt"]);
                    }

                    // On refresh the old entry is dropped first, so the following Add does not
                    // throw.
                    if (((Dictionary<int, Dictionary<int, int>>)h.Application["ticketNotes"]).ContainsKey(ticketid))
                        ((Dictionary<int, Dictionary<int, int>>)h.Application["ticketNotes"]).Remove(ticketid);

                    ((Dictionary<int, Dictionary<int, int>>)h.Application["ticketNotes"]).Add(ticketid, notecount);
                }
                else
                {
                    // Cache hit: the shared dictionary for the ticket is returned directly.
                    notecount = ((Dictionary<int, Dictionary<int, int>>)h.Application["ticketNotes"])[ticketid];
                }
                }
           
            return notecount;
        }
    }
}
