/*
 * Keeps the Lucene ticket and knowledge-base search indexes in step with the database from a
 * background loop. HdUpdateIndex runs forever on its own thread, waiting 30 seconds per pass. Each
 * pass calls UpdateIndexLW, which first lets BuildIndexLW rebuild any index whose folder holds
 * none, then walks pending htblhistory rows in histid windows. For each window it runs SLA
 * calculations, fills ticket rows with notes, subscribers and related users through
 * LoadTicketsFromHistoryLW, and hands them to TicketSearchIndex. It then sets luceneadded = 1 on
 * those history rows so later passes skip them. Shared state is kept in
 * HttpContext.Current.Application (BuildingIndex and HdLuceneRamReady) and in the luceneadded
 * column, and GetCustomFilter separately writes a filter as JSON to the current response.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.Caching;
using System.Web.SessionState;
using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Newtonsoft.Json;
using QueryParser = Lucene.Net.QueryParsers.QueryParser;

using Directory = Lucene.Net.Store.Directory;
using GARTATRO.Controllers;
using System.Linq;
using System.Web.UI;

#endregion

namespace GARTATRO.WS
{
    public partial class HelpdeskActions
    {
        /// <summary>
        /// The parameter is cast to HttpContext, so the caller must pass one. The method never
        /// returns, so it has to run on a thread of its own.
        /// </summary>
        internal static void HdUpdateIndex(object _httpContext)
        {
            // Sets the invariant culture for this worker thread, so culture-sensitive parsing or
            // formatting done on it does not depend on the server's regional settings.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            // HttpContext.Current is per thread and is not set on a new thread. Assigning the
            // passed context lets this loop and the methods it calls reach Application state
            // through HttpContext.Current.
            HttpContext.Current = (HttpContext)_httpContext;
            int igor = 0;
            // Starts 25 hours in the past so the daily optimize runs on the first pass: Now minus
            // 25 hours plus one day is Now minus one hour, which is already earlier than Now.
            DateTime lastDoomsday = DateTime.Now.AddHours(-25);
            // Endless loop. The outer catch logs any failure and the next pass starts anyway, so
            // one bad pass does not stop the worker.
            while (true)
            {
                try
                {
                    // True while more than 100 ticket history rows still wait for indexing, e.g.
                    // 250 pending gives true and exactly 100 gives false. The flag is refreshed at
                    // the start of every pass.
                    HttpContext.Current.Application["BuildingIndex"] = Utils.FixDbNull<int>(DB.ExecuteScalar("SELECT COUNT(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL")) > 100;
                    // The pause comes before the work, so the first update runs 30 seconds after
                    // the thread starts.
                    Thread.Sleep(30000);
                    UpdateIndexLW();
                    // Optimizes both indexes at most once a day, measured from the last successful
                    // optimize on this thread.
                    if (lastDoomsday.AddDays(1) < DateTime.Now)
                    {
                        // Both optimizes share the outer try. If the ticket optimize throws, the
                        // KB optimize and the timestamp update are skipped, so both are tried
                        // again on the next pass.
                        TicketSearchIndex.OptimizeIndex();
                        KBLucene.OptimizeIndex();
                        lastDoomsday = DateTime.Now;
                    }
                    // The cast needs Application["HdLuceneRamReady"] to already hold an int;
                    // otherwise it throws and the outer catch logs it on every pass. Only 0
                    // triggers a load: success sets 1 and failure sets -1, and neither value is
                    // retried.
                    if ((int)HttpContext.Current.Application["HdLuceneRamReady"] == 0) // if not ready
                    {
                        try
                        {
                            // Runs after UpdateIndexLW in the same pass, so the RAM copy is loaded
                            // from an on-disk index that has just been updated.
                            TicketSearchIndex.LoadRamIndex();
                            HttpContext.Current.Application["HdLuceneRamReady"] = 1;
                        }
                        catch (Exception ex)
                        {
                            HttpContext.Current.Application["HdLuceneRamReady"] = -1;
                            ErrorLogging.LogToFile(ex, "Adding lucene to RAM.");
                        }
                    }
                    igor++;
                    if (igor > 10)
                    {
                        igor = 0;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogging.LogToFile(ex, "RefreshData");
                }
            }
        }

        /// <summary>
        /// Does one incremental indexing pass. BuildIndexLW runs in its own try, so a failed
        /// rebuild is logged and the incremental work still runs. Pending history is then handled
        /// in histid windows of up to 1001 ids. Each window does SLA recalculation, indexes changed
        /// tickets, updates their clients, handles typeid 20 and 21 rows and sets luceneadded = 1.
        /// An exception ends the whole pass; rows not yet flagged stay pending for the next pass.
        /// </summary>
        private static void UpdateIndexLW()
        {
            try
            {
                BuildIndexLW();
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
            }

            // dtMain, dtHistory and dtHistoryLastRes are replaced by query results in every window
            // and disposed at the end of it.
            DataTable dtMain = new DataTable();
            DataTable dtHistory = new DataTable();
            DataTable dtHistoryLastRes = new DataTable();
            DataTable dtTemp = new DataTable();

            try
            {
                // Removes the tickets whose ids TakeClearIndexRecords returns before any new
                // history is indexed.
                TicketSearchIndex.RemoveTickets(TicketSearchIndex.TakeClearIndexRecords().ToArray());
                dtTemp = DB.ExecuteDataset("SELECT MIN(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL");
                // MIN over no matching rows returns one row holding NULL, and DBNull.ToString is
                // empty, so this check skips the window loop when nothing is pending.
                if (dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0].ToString() != "")
                {
                    int histid = (int)dtTemp.Rows[0][0];
                    // rslimit is fixed at the start of the pass; history added while the loop runs
                    // waits for a later pass.
                    int rslimit = (int)DB.ExecuteScalar("SELECT MAX(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL");
                    int AdditionLimit = 1000;
                    int pp = 0;

                    // With histid 1 and rslimit 2500 the windows are 1..1001, 1002..2002 and
                    // 2003..2500. The last one is cut because 2003 + 1000 > 2500, which sets
                    // AdditionLimit to 497.
                    while (histid < rslimit + 1)
                    {
                        // Shrinks the last window so its upper bound equals rslimit.
                        if (histid + 1000 > rslimit)
                        {
                            AdditionLimit = rslimit - histid;
                        }

                        // Tickets touched in this window that have no SLA name and no typeid 29
                        // history row. Only these are passed to CalcSLA.
                        dtHistory = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department, GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved
                                                    FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid
                                                    WHERE (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblticket.ticketid NOT IN (SELECT ticketid FROM htblhistory WHERE typeid = 29) AND (htblticket.slaname IS NULL OR htblticket.slaname = '')",
                            DB.NewDBParameter("@p1", histid),
                            DB.NewDBParameter("@p2", histid + AdditionLimit));
                        // Tickets touched in this window that have an SLA name and resolvecalc
                        // other than 1, each paired with its earliest notetype 1 note. That note
                        // must be written by an agent other than the ticket's requester. The rows
                        // feed DoSlaRecalculations.
                        dtHistoryLastRes = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END AS slaresolvedX, htblticket.slabusiness, MIN(htblnotes.date) AS notedate
                                                    FROM htblticket INNER JOIN
                                                        htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblticket.fromuserid <> htblnotes.userid INNER JOIN
                                                        htblagents ON htblnotes.userid = htblagents.userid INNER JOIN
                                                        htblhistory ON htblticket.ticketid = htblhistory.ticketid
                                                    WHERE        (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblticket.slaname <> '') AND (htblnotes.notetype = 1) AND (htblticket.resolvecalc <> 1)
                                                    GROUP BY htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness
                                                    ORDER BY htblticket.ticketid, notedate, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness",
                                            DB.NewDBParameter("@p1", histid),
                                            DB.NewDBParameter("@p2", histid + AdditionLimit));

                        // Each SLA step runs only when its query found rows, and both run before
                        // the ticket rows for indexing are read.
                        if (dtHistory.Rows.Count > 0)
                        {
                            CalcSLA(dtHistory, false);
                        }
                        if (dtHistoryLastRes.Rows.Count > 0)
                        {
                            DoSlaRecalculations(dtHistoryLastRes);
                        }

                        int MaxHistidX = 0;
                        // MAX over an empty window is NULL, whose ToString is empty, so TryParse
                        // leaves MaxHistidX at 0. The range update below then falls back to histid
                        // + AdditionLimit.
                        int.TryParse(DB.ExecuteScalar("SELECT MAX(histid) FROM htblhistory WHERE histid BETWEEN @p1 AND @p2", DB.NewDBParameter("@p1", histid), DB.NewDBParameter("@p2", histid + AdditionLimit)).ToString(), out MaxHistidX);
                        // Returns one row per distinct ticket and team for history in this window,
                        // excluding the listed typeids, which include the 20 and 21 rows handled
                        // further down. The inner join on htblticketteam drops tickets with no
                        // team row. Agent columns come from left joins, so an unassigned ticket
                        // still appears with agentid 0.
                        dtMain = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblusers.name AS clientname, htblusers_1.name AS agentname, 
                                                  htblusers.email AS clientemail, htblusers_1.email agentemail, htblticket.fromuserid, htblusers.username AS clientusername, 
                                                  htblusers.userdomain AS clientuserdomain, htblusers_1.userdomain AS agentuserdomain, htblusers_1.username AS agentusername, 
                                                  htblusers_1.userid AS agentuserid, CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE htblticket.agentid END AS agentid, htblticket.tickettypeid, 
                                                  htblticketteam.teamid FROM htblhistory INNER JOIN
                                                  htblticket ON htblticket.ticketid = htblhistory.ticketid LEFT OUTER JOIN
                                                  htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                                                  htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid INNER JOIN
                                                  htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN
                                                  htblusers ON htblusers.userid = htblticket.fromuserid 
                                                WHERE  (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblhistory.ticketid IS NOT NULL
                                                AND htblhistory.typeid NOT IN (6, 7, 8, 10, 14, 15, 20, 21, 23, 26, 27, 28, 29, 38, 42, 43, 44, 47, 48, 49)  
                                                ORDER BY htblticket.ticketid",
                                            DB.NewDBParameter("@p1", histid),
                                            DB.NewDBParameter("@p2", histid + AdditionLimit));

                        // Kept because dtMain is reassigned below, and the range update still has
                        // to know whether this query found anything.
                        int rows = dtMain.Rows.Count;
                        if (rows > 0)
                        {
                            // LoadTicketsFromHistoryLW adds its extra columns to dtMain and fills
                            // them for each ticket before the rows are indexed. Incremental calls
                            // always pass false.
                            TicketSearchIndex.IndexTickets(LoadTicketsFromHistoryLW(dtMain), false);
                        }

                        // Each requester is updated once per window even when several of their
                        // tickets changed, e.g. rows with fromuserid 5, 5, 9 call UpdateClient for
                        // 5 and 9 only.
                        List<int> updatedClients = new List<int>();
                        foreach (DataRow dr in dtMain.Rows)
                        {
                            if (!updatedClients.Contains((int)dr["fromuserid"]))
                            {
                                updatedClients.Add((int)dr["fromuserid"]);
                                ClientController.UpdateClient((int)dr["fromuserid"]);
                            }
                        }

                        // Second query: only typeid 20 and 21 rows in the window, one row per
                        // history entry with its histid. They are ordered by date, so a later
                        // entry for a ticket is applied after an earlier one.
                        dtMain = DB.ExecuteDataset(@"SELECT htblhistory.histid, htblticket.ticketid, htblticket.subject, htblusers.name AS clientname, htblusers_1.name AS agentname, 
                                                  htblusers.email AS clientemail, htblusers_1.email agentemail, htblticket.fromuserid, htblusers.username AS clientusername, 
                                                  htblusers.userdomain AS clientuserdomain, htblusers_1.userdomain AS agentuserdomain, htblusers_1.username AS agentusername, 
                                                  htblusers_1.userid AS agentuserid, CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE htblticket.agentid END AS agentid, htblticket.tickettypeid, 
                                                  htblticketteam.teamid, htblhistory.typeid FROM htblhistory INNER JOIN
                                                  htblticket ON htblticket.ticketid = htblhistory.ticketid LEFT OUTER JOIN
                                                  htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                                                  htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid INNER JOIN
                                                  htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN
                                                  htblusers ON htblusers.userid = htblticket.fromuserid 
                                                    WHERE  (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblhistory.ticketid IS NOT NULL AND 
                                                    (htblhistory.typeid = 20 OR htblhistory.typeid = 21) ORDER BY htblhistory.date",
                                            DB.NewDBParameter("@p1", histid),
                                            DB.NewDBParameter("@p2", histid + AdditionLimit));
                        foreach (DataRow dr in dtMain.Rows)
                        {
                            // typeid 20 removes the ticket from the index. Any other row here can
                            // only be typeid 21, and it reindexes just that ticket.
                            if (dr["typeid"].ToString() == "20")
                            {
                                TicketSearchIndex.RemoveTickets(new int[] { (int)dr["ticketid"] });
                            }
                            else
                            {
                                // Clone copies the schema without rows, giving a fresh one-row
                                // table. A new table is needed for each row because
                                // LoadTicketsFromHistoryLW adds columns to the table it receives,
                                // and adding the same names twice to one table would throw.
                                DataTable _dtMain = dtMain.Clone();
                                DataRow _dr = _dtMain.NewRow();

                                foreach (DataColumn dc in _dtMain.Columns)
                                {
                                    _dr[dc.ColumnName] = dr[dc.ColumnName];
                                }
                                _dtMain.Rows.Add(_dr);

                                TicketSearchIndex.IndexTickets(LoadTicketsFromHistoryLW(_dtMain), false);
                            }
                        }

                        // The range is flagged only when the main query found rows. It ends at the
                        // highest histid that exists in the window, or at the window end when
                        // MaxHistidX stayed 0.
                        if (rows > 0)
                        {
                            DB.ExecuteDataset("UPDATE htblhistory SET luceneadded = 1 WHERE histid BETWEEN @p1 AND @p2",
                                    DB.NewDBParameter("@p1", histid),
                                    DB.NewDBParameter("@p2", MaxHistidX == 0 ? histid + AdditionLimit : MaxHistidX));
                        }
                        // typeid 20 and 21 rows are also flagged by their own histids, so they are
                        // marked done even when the main query returned nothing and the range
                        // update was skipped.
                        if (dtMain.Rows.Count > 0)
                        {
                            DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 1 WHERE histid IN (" + string.Join(",", dtMain.AsEnumerable().Select(a => a["histid"].ToString()).ToArray()) + ")");
                        }

                        dtMain.Dispose();
                        dtHistory.Dispose();
                        dtHistoryLastRes.Dispose();
                        // Moves 1001 past the start of a full window, so windows 1..1001 and
                        // 1002..2002 neither overlap nor leave a gap. After a shortened last
                        // window the new histid exceeds rslimit and the loop ends.
                        histid += 1001;
                        pp++;
                        if (pp > 25)
                        {
                            pp = 0;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
            }
        }

        /// <summary>
        /// Adds eight string columns to the given table, fills them for each row from more queries
        /// keyed on its ticketid, and returns that same table rather than a copy. The table must
        /// have ticketid and agentid columns and none of the eight new names, because Columns.Add
        /// throws on a duplicate. Each row costs several database round trips. It also calls
        /// GetTicketMozaiek, GetCustomFields and GetTicketNotesCount for the ticket without using
        /// their results.
        /// </summary>
        private static DataTable LoadTicketsFromHistoryLW(DataTable table)
        {
            table.Columns.Add("note1", typeof(string));
            table.Columns.Add("note2", typeof(string));
            table.Columns.Add("note3", typeof(string));
            table.Columns.Add("subscribers", typeof(string));
            table.Columns.Add("notemakers", typeof(string));
            table.Columns.Add("ccusers", typeof(string));
            table.Columns.Add("subscribersdata", typeof(string));
            table.Columns.Add("userrelations", typeof(string));

            foreach (DataRow row in table.Rows)
            {
                int ticketid = int.Parse(row["ticketid"].ToString());

                // Notes written by userid -1 are left out. Ordering by notetype, then date, keeps
                // each note bucket in date order.
                DataTable dtNotes = DB.ExecuteDataset("SELECT note, notetype FROM htblnotes WHERE ticketid = @ticketid AND userid <> -1 ORDER BY notetype ASC, date ASC", DB.NewDBParameter("@ticketid", ticketid));

                string note1 = "", note2 = "", note3 = "";
                foreach (DataRow dr in dtNotes.Rows)
                {
                    // Replaces each tag-like span from < to the nearest > with a space, so
                    // "<b>Hi</b> there" becomes " Hi  there". Each note is then prefixed with a
                    // newline.
                    Regex reg = new Regex("<.*?>");
                    string nt = Environment.NewLine + reg.Replace(dr["note"].ToString(), " ");

                    // notetype 1 goes to note1, 2 goes to note2, and any other value, including an
                    // empty one, goes to note3.
                    switch (dr["notetype"].ToString())
                    {
                        case "1":
                            note1 += nt;
                            break;
                        case "2":
                            note2 += nt;
                            break;
                        default:
                            note3 += nt;
                            break;
                    }
                }

                row["note1"] = note1;
                row["note2"] = note2;
                row["note3"] = note3;

                DataTable dtSubscribers = DB.ExecuteDataset(@"SELECT DISTINCT htblticketsubscribers.agentid, htblusers.name, htblusers.email FROM htblticketsubscribers INNER JOIN
                                                          htblagents ON htblticketsubscribers.agentid = htblagents.agentid INNER JOIN
                                                          htblusers ON htblagents.userid = htblusers.userid WHERE htblticketsubscribers.ticketid = @p1", DB.NewDBParameter("@p1", ticketid));
                // subscribers wraps each agent id in x delimiters, e.g. agents 3 and 7 give x3x7x,
                // and no subscribers give x. subscribersdata joins each name and email with no
                // separator.
                string dtS = "x", dtS2 = "";
                foreach (DataRow dr in dtSubscribers.Rows)
                {
                    dtS += dr[0] + "x";
                    dtS2 += dr["name"].ToString() + dr["email"].ToString();
                }
                row["subscribers"] = dtS;
                row["subscribersdata"] = dtS2;

                // DBNull.ToString is empty, so a null agentid is stored as 0.
                if (row["agentid"].ToString() == "")
                    row["agentid"] = 0;

                DataTable dtNoteMakers = DB.ExecuteDataset("SELECT DISTINCT userid FROM htblnotes WHERE ticketid = @p1", DB.NewDBParameter("@p1", ticketid));
                // notemakers uses the same x-delimited form over every distinct note author,
                // including userid -1, which the note text query leaves out.
                string dtNM = "x";
                foreach (DataRow dr in dtNoteMakers.Rows)
                {
                    dtNM += dr[0] + "x";
                }
                row["notemakers"] = dtNM;

                // Called with its result unused. GetCustomFields runs only when
                // GetTicketCFCachedItem returns an item for this ticket.
                GetTicketMozaiek(ticketid, true, false);
                if (GetTicketCFCachedItem(ticketid) != null)
                    GetCustomFields(ticketid, true);


                //Add tickets userrelations
                DataTable dtCCUsers = DB.ExecuteDataset(@"SELECT DISTINCT htblusers.userid, htblusers.name, htblusers.email FROM htblticketuserrelation INNER JOIN 
                                                        htblusers ON htblticketuserrelation.userid = htblusers.userid WHERE htblticketuserrelation.ticketid = @p1", DB.NewDBParameter("@p1", ticketid));



                // ccusers joins the name and email of each related user with no separator.
                string dtUN = "";
                foreach (DataRow dr in dtCCUsers.Rows)
                {
                    dtUN += dr["name"] + dr["email"].ToString();
                }
                row["ccusers"] = dtUN;


                // userrelations wraps each user id on both sides, so users 3 and 7 give x3xx7x,
                // and no users give an empty string rather than x.
                dtUN = "";
                foreach (DataRow dr in dtCCUsers.Rows)
                {
                    dtUN += "x" + dr["userid"] + "x";
                }
                row["userrelations"] = dtUN;


                // Called with its return value unused.
                GetTicketNotesCount(ticketid, true);
            }

            return table;
        }
        
        
        /// <summary>
        /// Rebuilds from scratch any index whose folder under App_Data holds no Lucene index. The
        /// KB index is rebuilt from the cloned cached articles. The ticket index is rebuilt by
        /// resetting luceneadded to 0 on all ticket history and running the same windowed loop as
        /// UpdateIndexLW over all of it. When both indexes exist, the method only does the two
        /// existence checks.
        /// </summary>
        private static void BuildIndexLW()
        {
            if (!IndexReader.IndexExists(new SimpleFSDirectory(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index"))))
            {
                KBLucene.IndexKBs(KBArticleController.GetClonedCachedArticles(), true);
            }

            if (!IndexReader.IndexExists(new SimpleFSDirectory(new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index"))))
            {
                int histid = 0;
                DataTable dtMain = new DataTable();
                int rslimit;
                DataTable dtHistory = new DataTable();
                DataTable dtHistoryLastRes = new DataTable();
                DataTable dtTemp = new DataTable();
                DataTable val;

                bool indexed = false;

                // Resets every ticket history row to pending before the MIN and MAX queries, so
                // the loop covers the whole history.
                DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 0 WHERE ticketid IS NOT NULL");
                dtTemp = DB.ExecuteDataset("SELECT MIN(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL");
                // The loop runs only when htblticket has at least one row and some history is
                // pending. Otherwise the else branch calls IndexTickets with an empty table.
                if (DB.ExecuteDataset("SELECT TOP 1 htblticket.ticketid FROM htblticket").Rows.Count > 0 && dtTemp.Rows.Count > 0 && dtTemp.Rows[0][0].ToString() != "")
                {
                    int AdditionLimit = 1000;

                    histid = (int)dtTemp.Rows[0][0];
                    rslimit = (int)DB.ExecuteScalar("SELECT MAX(histid) FROM htblhistory WHERE luceneadded = 0 AND ticketid IS NOT NULL");

                    int pp = 0;

                    while (histid < rslimit + 1)
                    {
                        if (histid + 1000 > rslimit)
                        {
                            AdditionLimit = rslimit - histid;
                        }

                        dtHistory = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblticket.tickettypeid, htblticket.date, htblticket.ticketstateid, htblticket.priority, htblticket.sourceid, htblticket.fromuserid, htblusers.company, htblusers.department, GETDATE() AS datenow, htblticket.slaname, htblticket.slainitial, htblticket.slaresolved
                                                    FROM htblticket INNER JOIN htblusers ON htblticket.fromuserid = htblusers.userid INNER JOIN htblhistory ON htblticket.ticketid = htblhistory.ticketid
                                                    WHERE (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblticket.ticketid NOT IN (SELECT ticketid FROM htblhistory WHERE typeid = 29) AND (htblticket.slaname IS NULL OR htblticket.slaname = '')",
                            DB.NewDBParameter("@p1", histid),
                            DB.NewDBParameter("@p2", histid + AdditionLimit));
                        dtHistoryLastRes = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END AS slaresolvedX, htblticket.slabusiness, MIN(htblnotes.date) AS notedate
                                                    FROM htblticket INNER JOIN
                                                        htblnotes ON htblticket.ticketid = htblnotes.ticketid AND htblticket.fromuserid <> htblnotes.userid INNER JOIN
                                                        htblagents ON htblnotes.userid = htblagents.userid INNER JOIN
                                                        htblhistory ON htblticket.ticketid = htblhistory.ticketid
                                                    WHERE        (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblticket.slaname <> '') AND (htblnotes.notetype = 1) AND (htblticket.resolvecalc <> 1)
                                                    GROUP BY htblticket.ticketid, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness
                                                    ORDER BY htblticket.ticketid, notedate, CASE WHEN htblticket.slaresolved IS NULL THEN htblticket.slainitial ELSE htblticket.slaresolved END, htblticket.slabusiness",
                                            DB.NewDBParameter("@p1", histid),
                                            DB.NewDBParameter("@p2", histid + AdditionLimit));

                        if (dtHistory.Rows.Count > 0)
                        {
                            CalcSLA(dtHistory, false);
                        }
                        if (dtHistoryLastRes.Rows.Count > 0)
                        {
                            DoSlaRecalculations(dtHistoryLastRes);
                        }

                        // Same NULL handling as in UpdateIndexLW: an empty window leaves
                        // MaxHistidX at 0.
                        int MaxHistidX = 0;
                        int.TryParse(DB.ExecuteScalar("SELECT MAX(histid) FROM htblhistory WHERE histid BETWEEN @p1 AND @p2", DB.NewDBParameter("@p1", histid), DB.NewDBParameter("@p2", histid + AdditionLimit)).ToString(), out MaxHistidX);
                        dtMain = DB.ExecuteDataset(@"SELECT DISTINCT htblticket.ticketid, htblticket.subject, htblusers.name AS clientname, htblusers_1.name AS agentname, 
                                                  htblusers.email AS clientemail, htblusers_1.email agentemail, htblticket.fromuserid, htblusers.username AS clientusername, 
                                                  htblusers.userdomain AS clientuserdomain, htblusers_1.userdomain AS agentuserdomain, htblusers_1.username AS agentusername, 
                                                  htblusers_1.userid AS agentuserid, CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE htblticket.agentid END AS agentid, htblticket.tickettypeid, 
                                                  htblticketteam.teamid FROM htblhistory INNER JOIN
                                                  htblticket ON htblticket.ticketid = htblhistory.ticketid LEFT OUTER JOIN
                                                  htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                                                  htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid INNER JOIN
                                                  htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN
                                                  htblusers ON htblusers.userid = htblticket.fromuserid 
                                                WHERE  (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblhistory.ticketid IS NOT NULL
                                                AND htblhistory.typeid NOT IN (6, 7, 8, 10, 14, 15, 20, 21, 23, 26, 27, 28, 29, 38, 42, 43, 44, 47, 48, 49)
                                                ORDER BY htblticket.ticketid",
                                            DB.NewDBParameter("@p1", histid),
                                            DB.NewDBParameter("@p2", histid + AdditionLimit));


                        int rows = dtMain.Rows.Count;
                        if (dtMain.Rows.Count > 0)
                        {
                            // !indexed is true only in the first loop iteration, because indexed
                            // becomes true at the end of every iteration whether or not rows were
                            // found. Later windows pass false, as UpdateIndexLW does.
                            TicketSearchIndex.IndexTickets(LoadTicketsFromHistoryLW(dtMain), !indexed);
                        }

                        dtMain = DB.ExecuteDataset(@"SELECT htblhistory.histid, htblticket.ticketid, htblticket.subject, htblusers.name AS clientname, htblusers_1.name AS agentname, 
                                                  htblusers.email AS clientemail, htblusers_1.email agentemail, htblticket.fromuserid, htblusers.username AS clientusername, 
                                                  htblusers.userdomain AS clientuserdomain, htblusers_1.userdomain AS agentuserdomain, htblusers_1.username AS agentusername, 
                                                  htblusers_1.userid AS agentuserid, CASE WHEN htblticket.agentid IS NULL THEN 0 ELSE htblticket.agentid END AS agentid, htblticket.tickettypeid, 
                                                  htblticketteam.teamid, htblhistory.typeid FROM htblhistory INNER JOIN
                                                  htblticket ON htblticket.ticketid = htblhistory.ticketid LEFT OUTER JOIN
                                                  htblagents ON htblticket.agentid = htblagents.agentid LEFT OUTER JOIN
                                                  htblusers AS htblusers_1 ON htblusers_1.userid = htblagents.userid INNER JOIN
                                                  htblticketteam ON htblticket.ticketid = htblticketteam.ticketid INNER JOIN
                                                  htblusers ON htblusers.userid = htblticket.fromuserid 
                                                    WHERE  (htblhistory.histid BETWEEN @p1 AND @p2) AND (htblhistory.luceneadded = 0) AND htblhistory.ticketid IS NOT NULL AND 
                                                    (htblhistory.typeid = 20 OR htblhistory.typeid = 21) ORDER BY htblhistory.date",
                                            DB.NewDBParameter("@p1", histid),
                                            DB.NewDBParameter("@p2", histid + AdditionLimit));
                        // Same typeid 20 and 21 handling as in UpdateIndexLW, including the fresh
                        // one-row clone for each reindexed ticket.
                        foreach (DataRow dr in dtMain.Rows)
                        {
                            if (dr["typeid"].ToString() == "20")
                            {
                                TicketSearchIndex.RemoveTickets(new int[] { (int)dr["ticketid"] });
                            }
                            else
                            {
                                DataTable _dtMain = dtMain.Clone();
                                DataRow _dr = _dtMain.NewRow();

                                foreach (DataColumn dc in _dtMain.Columns)
                                {
                                    _dr[dc.ColumnName] = dr[dc.ColumnName];
                                }
                                _dtMain.Rows.Add(_dr);

                                TicketSearchIndex.IndexTickets(LoadTicketsFromHistoryLW(_dtMain), false);
                            }
                        }

                        // The upper bound is MaxHistidX itself. rows > 0 means the window held
                        // history rows, so its MAX was not NULL.
                        if (rows > 0)
                        {
                            DB.ExecuteDataset("UPDATE htblhistory SET luceneadded = 1 WHERE histid BETWEEN @p1 AND @p2",
                                    DB.NewDBParameter("@p1", histid),
                                    DB.NewDBParameter("@p2", MaxHistidX));
                        }
                        if (dtMain.Rows.Count > 0)
                        {
                            DB.ExecuteNonQuery("UPDATE htblhistory SET luceneadded = 1 WHERE histid IN (" + string.Join(",", dtMain.AsEnumerable().Select(a => a["histid"].ToString()).ToArray()) + ")");
                        }

                        dtMain.Dispose();
                        dtHistory.Dispose();
                        dtHistoryLastRes.Dispose();
                        indexed = true;
                        // Same 1001 step as in UpdateIndexLW, so windows stay adjacent.
                        histid += 1001;
                        pp++;
                        if (pp > 25)
                        {
                            pp = 0;
                        }
                    }
                }
                else
                {
                    val = new DataTable();
                    // An empty table with true, the same flag the first batch of the loop passes.
                    TicketSearchIndex.IndexTickets(val, true);
                    val.Dispose();
                }
            }
        }
        #region misc methods
        /// <summary>
        /// Writes the result of GetCustomFilterInternal as JSON to the current response. The id
        /// request value goes through int.Parse, so a missing or non-numeric id throws; istab is
        /// true only for the exact string 1. The current handler is cast to Page, so this works
        /// only while a Page is handling the request.
        /// </summary>
        static void GetCustomFilter()
        {
            HttpContext cc = HttpContext.Current;
            Page g = (Page)HttpContext.Current.Handler;
            g.Response.Write(HelpdeskActions.GetCustomFilterInternal(int.Parse(cc.Request["id"]), cc.Request["istab"] == "1").GetJson());
        }
        #endregion
    }
}
