/*
 * Prepares the per-request state for a helpdesk master page and returns all of it through ref
 * parameters. Load first works out which built-in tab, ticket tab or filter tab the request
 * targets, using the tid, fid, c and cl query values and the URL path. It keeps the open-tab list
 * in session and the filter tabs on the current user, and edits the filter tabs only under that
 * user's TabsLock. It then fills lookup collections from cloned caches, sorting several of them by
 * the name translated into the user's language. It also queries the database for ticket types,
 * custom filters, e-mail verification and team leadership. Last, it rebuilds the visible ticket
 * tabs from the recently opened tickets and, for a positive tid, builds flag and SLA markup for
 * that ticket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using GARTATRO.Models;

namespace GARTATRO.WS
{
    /// <summary>
    /// Holds only the static Load method and keeps no state of its own, so every result leaves
    /// through the ref parameters, the session or the current user object.
    /// </summary>
    public class HelpdeskMaster
    {

        /// <summary>
        /// Every ref parameter is an output slot. Most are always overwritten, but websiteaccess,
        /// askforemail and ticketExists can only be set to true here, and usercomputer, ticketdata
        /// and filteritems are assigned only on some paths. On the other paths they keep whatever
        /// value the caller passed in.
        /// </summary>
        public static void Load(
            object sender,
            EventArgs e,
            ref Boolean websiteaccess,
            ref Dictionary<int, string> opentabs,
            ref int tabid,
            ref Dictionary<int, Agent> agents,
            ref Dictionary<int, Team> teams,
            ref Dictionary<int, Priority> priorities,
            ref Dictionary<int, State> ticketstates,
            ref Dictionary<int, TicketType> filteredTickettypes,
            ref Dictionary<int, TicketType> tickettypes,
            ref Dictionary<int, EventType> eventtypes,
            ref Dictionary<int, KBCategory> kbcategories,
            ref DataTable customticketfilters,
            ref DataRow hdlook,
            ref DataRow hdSettings,
            ref string usercomputer,
            ref DateTime whenloaded,
            ref Dictionary<int, News> news,
            ref Dictionary<int, HDCustomField> hdcustomfields,
            ref Boolean askforemail,
            ref Dictionary<int, DataRow> filtertabs,
            ref int filterid,
            ref Boolean isleader,
            ref Boolean[] filteritems,
            ref DataTable ticketssummary,
            ref string[] singleticket,
            ref Dictionary<int, HDSource> hdsource,
            ref Boolean ticketExists,
            ref Dictionary<string, int> filtercache,
            ref System.Collections.Specialized.OrderedDictionary lasttickets,
            ref Boolean hasdemotickets,
            ref DataTable ticketdata
        )
        {
            if (User.Current().IsInRole(Enums.Permission.AccessAssetManagement))
            {
                websiteaccess = true;
            }

            System.Web.HttpContext c = System.Web.HttpContext.Current;
            // Only the first row of the application-wide hdsetup table is read, and the same row
            // is read again later as hdSettings.
            DataRow hds = ((DataTable)c.Application["hdsetup"]).Rows[0];

            Boolean kbenabled = false;

            // The knowledge base counts as enabled when its setting is true. A true kbagentonly
            // setting switches it off again for anyone who is not an agent.
            if (Boolean.Parse(hds["kbenabled"].ToString()))
            {
                kbenabled = true;
            }

            if (!User.Current().IsAgent() && Boolean.Parse(hds["kbagentonly"].ToString()))
            {
                kbenabled = false;
            }

            // -99999 means that nothing has been chosen yet. Later steps act on tabid or filterid
            // only when the value is greater than this marker.
            tabid = -99999;
            filterid = -99999;

            // On the first visit in a session the built-in tabs are created with fixed negative
            // keys: -4 Dashboard, -1 Calendar and -3 Knowledgebase. Key -2 is used below for the
            // summary page but is never added to this list.
            if (c.Session["opentabs"] == null)
            {
                opentabs = new Dictionary<int, string>();

                // The Dashboard tab is left out only for users who have asset management access
                // and are also agents.
                if (!User.Current().IsInRole(Enums.Permission.AccessAssetManagement) || (User.Current().IsInRole(Enums.Permission.AccessAssetManagement) && !User.Current().IsAgent()))
                {
                    opentabs.Add(-4, "Dashboard");
                }

                if (User.Current().IsAgent() && !User.Current().IsInRole(Enums.Permission.AccessAssetManagement))
                {
                    opentabs.Add(-1, "Calendar"); 
                }
                if (!User.Current().IsInRole(Enums.Permission.AccessAssetManagement))
                {
                    // The Knowledgebase tab also needs the session's kbcategories dictionary to
                    // hold at least one entry.
                    if (kbenabled && ((Dictionary<int, Boolean>)c.Session["kbcategories"]).Count > 0)
                    {
                        opentabs.Add(-3, "Knowledgebase");
                    }
                }
            }
            else
            {
                // The dictionary object read from session is reused, so the edits below act on
                // that same object before it is stored again.
                opentabs = ((Dictionary<int, string>)c.Session["opentabs"]);
            }

            // All reads and edits of the user's filter tabs in this block run under TabsLock, so
            // two requests from the same user cannot interleave changes to Tabs.
            lock (User.Current().TabsLock)
            {
                // A user without filter tabs gets one default filter at key 0, built from zero and
                // empty criteria, and it is saved right away.
                if (User.Current().Tabs.Count == 0)
                {
                    filtertabs = new Dictionary<int, DataRow>();
                    filtertabs.Add(0, HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                    User.Current().Tabs = filtertabs;
                    HelpdeskActions2.SaveFilterTabs();
                }
                else
                {
                    filtertabs = User.Current().Tabs;
                }
                try
                {
                    // With neither tid nor fid in the query, the URL path picks the tab. A
                    // Calendar path gives -1, Summary.aspx gives -2, Tickets.aspx gives filter 0,
                    // and a Knowledgebase path gives -3 only while the knowledge base is enabled.
                    // Every other path gives -4.
                    if (c.Request["tid"] == null && c.Request["fid"] == null)
                    {
                        if (HttpContext.Current.Request.Url.AbsolutePath.IndexOf("Calendar") > -1)
                        {
                            tabid = -1;
                        }
                        else if (HttpContext.Current.Request.Url.AbsolutePath.IndexOf("Summary.aspx") > -1)
                        {
                            tabid = -2;
                        }
                        else if (HttpContext.Current.Request.Url.AbsolutePath.IndexOf("Tickets.aspx") > -1)
                        {
                            filterid = 0;
                        }
                        else if (HttpContext.Current.Request.Url.AbsolutePath.Contains("Knowledgebase") && kbenabled != false)
                        {
                            tabid = -3;
                        }
                        else
                        {
                            tabid = -4;
                        }

                        // Only the first open tab with a key below -4 is removed. The break also
                        // ends the enumeration right after Remove, which would otherwise break the
                        // running enumerator.
                        foreach (KeyValuePair<int, string> kvp in opentabs)
                        {
                            if (kvp.Key < -4)
                            {
                                opentabs.Remove(kvp.Key);
                                break;
                            }
                        }

                        c.Session["opentabs"] = opentabs;

                    }
                    else if (c.Request["fid"] != null)
                    {
                        // A numeric fid that is not one of the user's filter tabs falls back to
                        // filter 0.
                        if (filtertabs.ContainsKey(int.Parse(c.Request["fid"])))
                        {
                            filterid = int.Parse(c.Request["fid"]);
                        }
                        else
                        {
                            filterid = 0;
                        }
                    }
                    else
                    {
                        // A non-numeric tid or fid throws inside this try block, and the catch
                        // below then routes the request to the summary tab (-2).
                        tabid = int.Parse(c.Request["tid"]);

                        // A tid of -4 or above is a built-in tab or a real ticket. In that case
                        // one leftover tab keyed below -4 is dropped, the same as on the path
                        // without parameters.
                        if (tabid > -5)
                        {
                            foreach (KeyValuePair<int, string> kvp in opentabs)
                            {
                                if (kvp.Key < -4)
                                {
                                    opentabs.Remove(kvp.Key);
                                    break;
                                }
                            }
                            c.Session["opentabs"] = opentabs;
                        }
                        // When the requested tab equals the session's newticket counter, the
                        // counter is lowered by one. For example, a counter of -7 becomes -8, so
                        // the same value is not matched by a later request.
                        if (tabid == (int)User.Current().SessionObjects["newticket"])
                        {
                            User.Current().SessionObjects["newticket"] = (int)User.Current().SessionObjects["newticket"] -1;
                        }
                    }
                }
                catch
                {
                    tabid = -2;
                }

                // Keys below -4 that are not yet open get a tab. Its caption is the subject of the
                // ticket with that id when such a row exists, and "New ticket" otherwise.
                if (tabid > -99999 && tabid < -4)
                {
                    if (!opentabs.ContainsKey(tabid))
                    {
                        DataTable dt = DB.ExecuteDataset("SELECT subject FROM htblticket WHERE ticketid=@p1", true, DB.NewDBParameter("@p1", tabid));

                        if (dt.Rows.Count > 0)
                        {
                            string subject = dt.Rows[0][0].ToString();
                            opentabs.Add(tabid, subject);
                        }
                        else
                        {
                            opentabs.Add(tabid, "New ticket");
                        }
                    }
                }

                // The c value closes a tab. Keys -1, -2 and -3 stay open. Any other key is removed
                // from the open tabs and, under the session's lock_opentickets, from the session's
                // opentickets list.
                if (c.Request["c"] != null)
                {
                    try
                    {
                        int ot = int.Parse(c.Request["c"]);
                        if (ot > -1 || ot < -3)
                        {
                            opentabs.Remove(ot);

                            lock (c.Session["lock_opentickets"])
                            {
                                if (((System.Collections.Specialized.OrderedDictionary)c.Session["opentickets"]).Contains(ot))
                                {
                                    System.Collections.Specialized.OrderedDictionary no = (System.Collections.Specialized.OrderedDictionary)c.Session["opentickets"];
                                    no.Remove(ot);
                                    c.Session["opentickets"] = no;
                                }
                            }
                        }
                        // The per-tab search filter is cleared for any c value, and the session
                        // key is built from the raw query text.
                        c.Session["ticketsearchfilter" + c.Request["c"]] = null;
                        // Closing key 0 makes sure a filter tab exists at key 0. The first filter
                        // tab is moved to key 0, or a default filter is created when there are
                        // none. Any exception in this block is discarded.
                        if (ot == 0)
                        {
                            if (filtertabs.Count == 0)
                            {
                                filtertabs.Add(0, HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                            }
                            else
                            {
                                KeyValuePair<int, DataRow> kvp = filtertabs.First();
                                filtertabs.Add(0, kvp.Value);
                                filtertabs.Remove(kvp.Key);
                            }
                        }
                    }
                    catch { }
                }

                // The cl value closes one filter tab, clears its saved search filter and creates a
                // default filter if none are left.
                if (c.Request["cl"] != null)
                {
                    try
                    {
                        int tp = int.Parse(c.Request["cl"]);
                        filtertabs.Remove(tp);
                        c.Session["ticketsearchfilter" + tp] = null;

                        if (filtertabs.Count == 0)
                        {
                            filtertabs.Add(0, HelpdeskActions2.AddSessionFilter(0, 0, 0, false, 0, 0, 0, 0, 0, 0, "", "", "", "", false, null));
                        }

                        // The tabs taken from the user are renumbered from 0 in enumeration order,
                        // and their sortorder column is set to match. For example, keys 0, 2 and 5
                        // become 0, 1 and 2.
                        Dictionary<int, DataRow> applytabs = User.Current().Tabs;

                        filtertabs = new Dictionary<int, DataRow>();

                        int count = 0;

                        foreach (KeyValuePair<int, DataRow> kvp in applytabs)
                        {
                            DataRow newdr = applytabs[kvp.Key];
                            newdr["sortorder"] = count;
                            filtertabs.Add(count++, newdr);
                        }

                        User.Current().Tabs = filtertabs;
                        HelpdeskActions2.SaveFilterTabs();
                        // Saving happens before the ticket counts are refreshed, so the refresh
                        // works from the renumbered keys.
                        User.Current().Cache.RefreshTabsTicketCount();
                    }
                    catch (Exception) { }
                }

                // The previous-tab session state is recorded only when a filter tab was chosen.
                if (filterid > -99999)
                {
                    HelpdeskActions2.SetPrevTabsSession(filterid);    
                }
                // Both collections are written back while the lock is still held, so other
                // requests only see the finished result.
                c.Session["opentabs"] = opentabs;
                User.Current().Tabs = filtertabs;
            }

            teams = GARTATRO.Controllers.TeamController.GetClonedCachedTeams();
            // The teams are sorted by their name in the user's language, or by their plain Name
            // when there is no translation. The order is kept because the sorted sequence is
            // copied into a new Dictionary in that order.
            teams = teams.OrderBy(b => !b.Value.NameTranslations.ContainsKey(User.Current().Lang) ? b.Value.Name : b.Value.NameTranslations[User.Current().Lang]).ToDictionary(b => b.Key, b => b.Value);

            priorities = GARTATRO.Controllers.PriorityController.GetClonedCachedPriorities();
            ticketstates = GARTATRO.Controllers.StateController.GetClonedCachedStates();
            filteredTickettypes = tickettypes = GARTATRO.Controllers.TicketTypeController.GetClonedCachedTicketTypes();
            // Non-agents see a reduced set of ticket types. Agents get every cached type.
            if (!User.Current().IsAgent())
            {
                // The first query counts the user's tickets per type, whether the user sent them
                // or is linked through htblticketuserrelation, and maps a replaced type to its
                // replacementid. The second query lists every type without a replacement with a
                // count of 0. The union is ordered by count, highest first.
                DataTable dt = DB.ExecuteDataset(@"SELECT DISTINCT CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END AS tid, 
                                                        COUNT(htblticket.ticketid) AS total FROM htbltickettypes LEFT OUTER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE 
                                                        htblticket.fromuserid = @userid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @userid)
                                                        GROUP BY CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END
                                                        UNION
                                                        SELECT DISTINCT CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END AS tid, 
                                                        0 AS total FROM htbltickettypes LEFT OUTER JOIN htblticket ON htblticket.tickettypeid = htbltickettypes.tickettypeid WHERE htbltickettypes.replacementid IS NULL
                                                        GROUP BY CASE WHEN htbltickettypes.replacementid IS NULL THEN htbltickettypes.tickettypeid ELSE htbltickettypes.replacementid END
                                                        ORDER BY total DESC", DB.NewDBParameter("@userid", User.Current().UserID));
                Dictionary<int, TicketType> cuttedtickettypes = new Dictionary<int, TicketType>();

                // Rows arrive ordered by total, so the first row for a tid carries its largest
                // count and later rows for that tid are skipped. A type is kept when the user has
                // tickets of it or when it is enabled. This means a disabled type still shows for
                // a user who already has tickets of it.
                foreach (DataRow dr in dt.Rows)
                {
                    if (!cuttedtickettypes.ContainsKey(int.Parse(dr["tid"].ToString())))
                    {
                        if (dr["total"].ToString() != "0" || (tickettypes[int.Parse(dr["tid"].ToString())]).Enabled)
                        {
                            cuttedtickettypes.Add(int.Parse(dr["tid"].ToString()), tickettypes[int.Parse(dr["tid"].ToString())]);
                        }
                    }
                }

                // For agents, filteredTickettypes and tickettypes are the same object until the
                // sort below replaces filteredTickettypes with a new ordered dictionary.
                // tickettypes itself stays in cache order.
                filteredTickettypes = new Dictionary<int, TicketType>(cuttedtickettypes);
            }

            filteredTickettypes = filteredTickettypes.OrderBy(b => !b.Value.NameTranslations.ContainsKey(User.Current().Lang) ? b.Value.Name : b.Value.NameTranslations[User.Current().Lang]).ToDictionary(b => b.Key, b => b.Value);

            eventtypes = GARTATRO.Controllers.EventTypeController.GetClonedCachedEventTypes();
            news = GARTATRO.Controllers.NewsController.GetClonedCachedNews();
            if (User.Current().IsAgent())
            {
                kbcategories = GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories();
            }
            else
            {
                // Non-agents only get knowledge base categories whose UserAccess flag is set.
                kbcategories = GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories().Where(b => b.Value.UserAccess).ToDictionary(b => b.Key, b => b.Value);
            }
            agents = GARTATRO.Controllers.AgentController.GetClonedCachedAgents();
            hdsource = GARTATRO.Controllers.HDSourceController.GetClonedCachedSources();
            hdsource = hdsource.OrderBy(b => !b.Value.NameTranslations.ContainsKey(User.Current().Lang) ? b.Value.Name : b.Value.NameTranslations[User.Current().Lang]).ToDictionary(b => b.Key, b => b.Value);

            hdlook = ((DataTable)c.Application["hdlook"]).Rows[0];
            hdSettings = ((DataTable)c.Application["hdsetup"]).Rows[0];
            // The query returns shared filters (userid NULL) together with the user's own filters,
            // ordered by title.
            customticketfilters = DB.ExecuteDataset("SELECT DISTINCT filterid, title, userid FROM htblcustomticketfilters WHERE userid IS NULL OR userid = @p1 ORDER BY title", true, DB.NewDBParameter("@p1", User.Current().UserID));
            // CopyToDataTable throws on a sequence with no rows, which is why the count is checked
            // first. Grouping keeps one row per title, so a shared filter and a personal filter
            // with the same title collapse into whichever row the query returned first.
            if (customticketfilters.Rows.Count > 0)
            {
                customticketfilters = customticketfilters.AsEnumerable().GroupBy(r => r.Field<string>("title")).Select(b => b.First()).CopyToDataTable();
            }
            try
            {
                // The result has the form Domain\Computername. Any failure while reading the
                // computer data is ignored, and usercomputer keeps its incoming value.
                usercomputer = User.Current().Computer["Domain"] + "\\" + User.Current().Computer["Computername"];
            }
            catch { }
            whenloaded = DateTime.Now;


            // The e-mail check runs only while the session has no askforemail entry, the
            // clientsaddemail setting is on, the user is authenticated and no verification row
            // exists for the user.
            if (c.Session["askforemail"] == null)
            {
                if (Boolean.Parse(hdSettings["clientsaddemail"].ToString()) && User.Current().IsAuthenticated)
                {
                    DataTable dta =
                        DB.ExecuteDataset("SELECT * FROM htblemailverification WHERE userid = @p1", true,
                                          DB.NewDBParameter("@p1", User.Current().UserID));
                    if (dta.Rows.Count == 0)
                    {
                        DataTable current =
                            DB.ExecuteDataset(
                                "SELECT htblusers.email, htblusers.username, htblusers.userdomain FROM htblusers WHERE htblusers.userid = @p1",
                                true, DB.NewDBParameter("@p1", User.Current().UserID));
                        // A user with no e-mail address gets the address found in tblAdusers for
                        // the same username and domain. The address is copied only when no
                        // htblusers row already uses it. When it is taken, or when no address is
                        // found, askforemail is set so the page asks the user for one.
                        if (current.Rows[0]["email"].ToString() == "")
                        {
                            DataTable user =
                                DB.ExecuteDataset("SELECT Email FROM tblAdusers WHERE username = @p1 AND userdomain = @p2", DB.NewDBParameter("@p1", current.Rows[0]["username"]),
                                                  DB.NewDBParameter("@p2", current.Rows[0]["userdomain"]));
                            if (user.Rows.Count > 0 && user.Rows[0]["Email"].ToString() != "")
                            {
                                if (
                                    DB.ExecuteDataset("SELECT userid FROM htblusers WHERE email = @email",
                                                      DB.NewDBParameter("@email", user.Rows[0]["Email"])).Rows.Count == 0
                                    )
                                {
                                    DB.ExecuteNonQuery("UPDATE htblusers SET email = @p1 WHERE userid = @p2",
                                                       DB.NewDBParameter("@p1", user.Rows[0]["Email"]),
                                                       DB.NewDBParameter("@p2", User.Current().UserID));
                                }
                                else
                                {
                                    askforemail = true;
                                }
                            }
                            else
                            {
                                askforemail = true;
                            }
                        }
                    }
                }
            }

            // A user counts as a leader only when they are an agent and have at least one
            // htblagentteam row with webroleid 2.
            isleader = User.Current().IsAgent() &&
                            DB.ExecuteDataset(
                                "SELECT agentid FROM htblagentteam WHERE agentid = @p1 AND webroleid = 2", true, DB.NewDBParameter("@p1", User.Current().AgentID)).
                                Rows.Count > 0;

            if (filterid > -99999)
            {
                lock (User.Current().TabsLock)
                {
                    filtertabs = User.Current().Tabs;

                    // There are eleven flags, one for each filter section of the chosen filter
                    // tab. Index 0 is the date range, 5 agents, 6 clients, 8 flagged, 9 the on/off
                    // switches and 10 the search text. Indexes 1 to 4 and 7 come from the filter
                    // rows below.
                    filteritems = new Boolean[11];
                    for (int f = 0; f < filteritems.Length; f++)
                    {
                        filteritems[f] = false;
                    }


                    if (filtertabs.ContainsKey(filterid))
                    {
                        // An empty string in a column means that criterion is unset. The flagged
                        // column instead counts as unset when its value is "0".
                        if (filtertabs[filterid]["datefrom"].ToString() != "" || filtertabs[filterid]["dateto"].ToString() != "")
                        {
                            filteritems[0] = true;
                        }
                        if (filtertabs[filterid]["agents"].ToString() != "")
                        {
                            filteritems[5] = true;
                        }
                        if (filtertabs[filterid]["clients"].ToString() != "")
                        {
                            filteritems[6] = true;
                        }
                        if (filtertabs[filterid]["flagged"].ToString() != "0")
                        {
                            filteritems[8] = true;
                        }
                        // Flag 9 is set when any one of the six switches is on.
                        if ((Boolean)filtertabs[filterid]["assigned"] || (Boolean)filtertabs[filterid]["unassigned"] || (Boolean)filtertabs[filterid]["related"] || (Boolean)filtertabs[filterid]["slaovertime"] || (Boolean)filtertabs[filterid]["subscribed"] || (Boolean)filtertabs[filterid]["spam"])
                        {
                            filteritems[9] = true;
                        }

                        DataTable dt = (DataTable)filtertabs[filterid]["filters"];

                        // The rows in the filters table map their type to a flag: types "0" to "3"
                        // set indexes 1 to 4, and type "4" sets index 7. Other types set nothing.
                        foreach (DataRow dr in dt.Rows)
                        {
                            switch (dr["type"].ToString())
                            {
                                case "0":
                                    filteritems[1] = true;
                                    break;
                                case "1":
                                    filteritems[2] = true;
                                    break;
                                case "2":
                                    filteritems[3] = true;
                                    break;
                                case "3":
                                    filteritems[4] = true;
                                    break;
                                case "4":
                                    filteritems[7] = true;
                                    break;
                            }
                        }

                        filteritems[10] = (filtertabs[filterid]["search"].ToString() != "");
                    }
                    else
                    {
                        // When the chosen filter tab no longer exists, only the search flag is
                        // set.
                        filteritems[10] = true;
                    }
                }


            }

            // The user's tab ticket counts are read under their own lock, the same lock the cache
            // uses.
            lock (User.Current().Cache.TabTicketCount_lock)
            {
                filtercache = User.Current().Cache.TabTicketCount;
            }

            ticketssummary = (DataTable)c.Session["ticketssummary"];
            // Every positive key is dropped, which leaves the built-in tabs and the keys below -4.
            // This trimmed dictionary goes only to the caller, because the session still holds the
            // untrimmed one stored above.
            opentabs = opentabs.Where(b => b.Key <= 0).ToDictionary(b => b.Key, b => b.Value);

            int added = 0;
            // The session's opentickets list is read under lock_opentickets, the same lock used
            // when tabs are closed.
            lock (c.Session["lock_opentickets"])
            {
                lasttickets = (System.Collections.Specialized.OrderedDictionary)c.Session["opentickets"];
            }

            object[] ko = new object[lasttickets.Keys.Count];
            lasttickets.Keys.CopyTo(ko, 0);

            Dictionary<int, string> newtickets = new Dictionary<int, string>();

            // The loop walks the recently opened tickets from newest to oldest and collects at
            // most three. For example, with keys 101 to 105 it collects 105, 104 and 103, then
            // stops at 102.
            for (int i = lasttickets.Keys.Count - 1; i > -1; i--)
            {
                if (opentabs.ContainsKey((int)ko[i]))
                {
                    opentabs.Remove((int)ko[i]);
                }

                if (added > 2)
                {
                    break;
                }

                added++;

                if (!opentabs.ContainsKey((int)ko[i]))
                {
                    newtickets.Add((int)ko[i], (string)lasttickets[i]);
                }
            }
            int[] nid = new int[newtickets.Keys.Count];
            newtickets.Keys.CopyTo(nid, 0);

            // Adding the collected tickets in reverse restores their original order. In the
            // example the tabs end with 103, 104 and 105.
            for (int i = newtickets.Count - 1; i > -1; i--)
            {
                opentabs.Add(nid[i], newtickets[nid[i]]);
            }

            // From here on lasttickets no longer holds the open tickets. It becomes a copy of the
            // user's Viewedtickets, in the same order, made under that collection's lock.
            lasttickets = new System.Collections.Specialized.OrderedDictionary();

            lock (User.Current().Lock_viewedtickets)
            {
                System.Collections.Specialized.OrderedDictionary vt = User.Current().Viewedtickets;
                object[] no = new object[vt.Keys.Count];
                vt.Keys.CopyTo(no, 0);


                for (int i = 0; i < vt.Keys.Count; i++)
                {
                    lasttickets.Add(no[i], vt[i]);
                }
            }

            // singleticket[0] will hold the flag text in the form "days|color", and
            // singleticket[1] will hold the SLA markup. Both stay empty unless a positive tid
            // matches a ticket.
            singleticket = new string[] { "", "" };

            if (c.Request["tid"] != null)
            {
                int sid;
                if (int.TryParse(c.Request["tid"], out sid))
                {
                    if (sid > 0)
                    {
                        // A flaggeddate of 1900-01-01 means no due date, so fld is empty and the
                        // color is blue. Otherwise the color follows the days left: red under 3,
                        // orange under 8, yellow under 31, and purple beyond that.
                        ticketdata =
                            DB.ExecuteDataset(
                                @"SELECT htblticket.ticketstateid, htblticket.updated, CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN '' ELSE DATEDIFF(day,GETDATE(),
                    htblticket.flaggeddate) END AS fld, htblticket.flagged, CASE WHEN htblticket.flaggeddate = '1900-01-01 00:00:00.000' THEN 'blue' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 3 THEN 'red' 
                    WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 8 THEN 'orange' WHEN DATEDIFF(day,GETDATE(),htblticket.flaggeddate) < 31 THEN 'yellow' ELSE 'purple' END AS flagcolor,
                    htblticket.slaname, CASE WHEN htblticket.resolvecalc = 0 THEN htblticket.slainitial - GETDATE() ELSE htblticket.slaresolved - GETDATE() END AS slatime, htblticket.resolvecalc AS slatype,
                    htblticket.spam
                    FROM htblticket LEFT OUTER JOIN htblusers ON htblusers.userid = htblticket.fromuserid LEFT OUTER JOIN htblagents ON htblagents.agentid = htblticket.agentid
                    WHERE (htblticket.ticketid = @p1)", true, DB.NewDBParameter("@p1", sid));
                        if (ticketdata.Rows.Count > 0)
                        {
                            ticketExists = true;
                            if (Boolean.Parse(ticketdata.Rows[0]["flagged"].ToString()))
                            {
                                // For example, a flag due in 5 days gives "5|orange". A flagged
                                // ticket without a due date gives "0|blue".
                                singleticket[0] = ticketdata.Rows[0]["fld"].ToString() == ""
                                                      ? "0|blue"
                                                      : ticketdata.Rows[0]["fld"] + "|" + ticketdata.Rows[0]["flagcolor"];
                            }

                            if (ticketdata.Rows[0]["slaname"].ToString() != "" &&
                                ticketdata.Rows[0]["slatime"].ToString() != "")
                            {
                                // Tickets in any state other than "1" get their SLA markup built
                                // here. Tickets in state "1" are handed to GetTicketSLAHtml
                                // together with their updated time.
                                if (ticketdata.Rows[0]["ticketstateid"].ToString() != "1")
                                {
                                    // slatime comes back as a datetime counted from 1900-01-01, so
                                    // subtracting that base gives the remaining time as a
                                    // TimeSpan. A negative span means the SLA is overdue.
                                    TimeSpan timeSpan = (DateTime)ticketdata.Rows[0]["slatime"] - DateTime.Parse("1900-01-01 00:00:00.000");
                                    int sign = timeSpan.Ticks < 0 ? -1 : 1;
                                    // The && terms bind before ||, so the text is red when the SLA
                                    // is overdue or when less than 31 minutes remain. For example,
                                    // 0d 0h 20m left is red and 2h 10m left is black.
                                    string color = (timeSpan.Days * sign) == 0 && (timeSpan.Hours * sign) == 0 && (timeSpan.Minutes * sign) < 31 || sign == -1
                                                       ? "#ff0000"
                                                       : "#000000";

                                    // Multiplying by sign keeps each part positive and puts a
                                    // leading "- " in front when overdue, for example "- 1d 2h
                                    // 5m". A false slatype selects the initial-response title and
                                    // the clock_green icon. The SLA name is HTML-encoded before it
                                    // is placed in the markup.
                                    singleticket[1] = "<span title=\"" +
                                                  (!Boolean.Parse(ticketdata.Rows[0]["slatype"].ToString()) ? Tr.Do("Initial response time", Tr.TranslationEncoding.Html) : "Resolve time") +
                                                  "\" style=\"color: " + color +
                                                  ";\"><img style=\"margin-right: 5px;\" align=\"absbottom\" alt=\"\" src=\"" +
                                                  General.PathPrefix() + "images/" +
                                                  (!Boolean.Parse(ticketdata.Rows[0]["slatype"].ToString()) ? "clock_green" : "alarm-clock-select-remain") +
                                                  ".png\"/><b style=\"margin-right: 2px;\">" +
                                                  (sign < 0 ? "- " : "") + timeSpan.Days * sign + "d " +
                                                  timeSpan.Hours * sign + "h " + timeSpan.Minutes * sign +
                                                  "m</b><b style=\"font-weight: normal; font-size: 10px;\">(" +
                                                  HttpUtility.HtmlEncode(ticketdata.Rows[0]["slaname"]) +
                                                  ")</b></span>";
                                }
                                else
                                {
                                    singleticket[1] = HelpdeskActions.GetTicketSLAHtml(sid,
                                                                                        (DateTime)
                                                                                        ticketdata.Rows[0]["updated"]);
                                }

                            }
                        }
                    }
                }
            }

            // Demo data is reported only to users who have both asset management and configuration
            // editing permissions, and only when some user's name contains "(DEMO)".
            hasdemotickets = User.Current().IsInRole(Enums.Permission.AccessAssetManagement) && User.Current().IsInRole(Enums.Permission.EditConfiguration) && DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'").Rows.Count > 0;
        }
    }
}
