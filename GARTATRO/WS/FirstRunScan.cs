/*
 * Answers a scan-status request for one target on one scan server. When action is "getdata", it
 * writes a JSON summary of the scan server. Otherwise, if assettype is present, it reports through
 * the ref parameters whether the server's service is down, whether the target's scan is running,
 * or where the scan sits in the queue. Queued scans have type 1 or 3, and a running scan has its
 * queued type plus one. Every path ends by writing a statistics entry.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using WebControl = System.Web.UI.WebControls.WebControl;
using Lucene.Net.Documents;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    public static class FirstRunScan
    {

        /// <summary>
        /// The method only ever sets the ref values to true or a count, never resets them, so
        /// callers must initialise them. Any path that sets nothing leaves the caller's values
        /// unchanged.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref bool inprogress, ref int placeinqueue, ref bool serverdown)
        {
            if (HttpContext.Current.Request["action"] != "getdata")
            {

                if (HttpContext.Current.Request["assettype"] != null)
                {
                    // An assettype of "-1" selects queued type 1. Any other value selects queued
                    // type 3.
                    int scantype = 3;
                    if (HttpContext.Current.Request["assettype"] == "-1")
                        scantype = 1;

                    // When the service is down, only serverdown is set and no query runs.
                    if (!General.ServiceDown(HttpContext.Current.Request["scanserver"]))
                    {
                        //check if this scan is in progress
                        {
                            IDbDataParameter[] par = new IDbDataParameter[2];
                            par[0] = DB.NewDBParameter("@target", HttpContext.Current.Request["assetunique"]);
                            par[1] = DB.NewDBParameter("@scanserver", HttpContext.Current.Request["scanserver"]);
                            // Example: for scantype 3 this looks for a type-4 row, the running
                            // counterpart of the queued scan.
                            string query = "select scanid from tsyscurrentscans where target=@target and scanserver=@scanserver and scantype=" + ((int)(scantype + 1)).ToString(System.Globalization.CultureInfo.InvariantCulture);
                            var isprog = DB.ExecuteScalar(query, par);
                            // Any returned scanid counts as in progress. The id itself is not
                            // used.
                            if (isprog != null)
                                inprogress = true;
                            else
                            {   
                                //not in progress = check for place in queue
                                string query2 = "select scanid,priority from tsyscurrentscans  where target=@target and scanserver=@scanserver and scantype=" + (scantype).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                IDbDataParameter[] par2 = new IDbDataParameter[2];
                                par2[0] = DB.NewDBParameter("@target", HttpContext.Current.Request["assetunique"]);
                                par2[1] = DB.NewDBParameter("@scanserver", HttpContext.Current.Request["scanserver"]);
                                DataTable res = DB.ExecuteDataset(query2, par2);
                                // With no queued row, placeinqueue keeps the caller's value.
                                if (res.Rows.Count > 0)
                                {
                                    // If several queued rows match, only the first is used.
                                    string trgt = res.Rows[0]["scanid"].ToString();
                                    string prio = "0";
                                    if ((bool)res.Rows[0]["priority"])
                                        prio = "1";
                                    //if is not priority
                                    if (prio == "0")
                                    {

                                        // A normal scan counts the same-type scans with a lower
                                        // scanid plus every priority scan of that type. Example:
                                        // queued ids 5 and 8 are normal and 10 is priority; for
                                        // target 8 the count is 2 (ids 5 and 10).
                                        string query3 = "select count(*) from tsyscurrentscans  where scanserver=@scanserver and" +
                                                        " ((scanid < @scanid and scantype=" + scantype.ToString(System.Globalization.CultureInfo.InvariantCulture) +
                                                        ") or (priority=1 and scantype=" + scantype.ToString(System.Globalization.CultureInfo.InvariantCulture) + "))";

                                        IDbDataParameter[] par3 = new IDbDataParameter[2];
                                        par3[0] = DB.NewDBParameter("@scanid", trgt);
                                        par3[1] = DB.NewDBParameter("@scanserver", HttpContext.Current.Request["scanserver"]);

                                        var cnt = DB.ExecuteScalar(query3, par3);
                                        if (cnt != null)
                                            placeinqueue = Convert.ToInt32(cnt.ToString());
                                    }//if it is priority
                                    else
                                    {
                                        // A priority scan counts only the earlier priority scans
                                        // of its type. Example: priority ids 4, 10 and 12; for
                                        // target 10 the count is 1.
                                        string query3 = "select count(*) from tsyscurrentscans  where scanid <@scanid and scanserver=@scanserver and priority=1 and scantype=" + scantype.ToString(System.Globalization.CultureInfo.InvariantCulture);
                                        IDbDataParameter[] par3 = new IDbDataParameter[2];
                                        par3[0] = DB.NewDBParameter("@scanid", trgt);
                                        par3[1] = DB.NewDBParameter("@scanserver", HttpContext.Current.Request["scanserver"]);
                                        var cnt = DB.ExecuteScalar(query3, par3);
                                        if (cnt != null)
                                            placeinqueue = Convert.ToInt32(cnt.ToString());

                                    }
                                }
                            }
                        }
                    }
                    else
                        serverdown = true;
                }
            }
            else
                SendScanInfo(HttpContext.Current);

            // This runs on every path, including getdata and server down.
            General.WriteStatistics("Inno Setup CodeFile: CO", "1");
        }


        /// <summary>
        /// Any exception in the try block is swallowed. The fields assigned before the failure stay
        /// set and the rest keep their defaults.
        /// </summary>
        static void SendScanInfo(HttpContext context)
        {
            Scanserverinfo ap = new Scanserverinfo();

            //get scanserver info

            var query = "Select TOP 1 Servername, Computerscanned From tsysASservers";
            try
            {
                var dt = DB.ExecuteDataset(query);
                // Only the first row is read. With no rows, Rows[0] throws, and the catch leaves
                // ap unfilled.
                var row = dt.Rows[0];

                var query2 = "SELECT Count(*) as c FROM tsysCurrentScans  WHERE (scantype=2 OR scantype=4)";
                // The cast assumes Count returns an int.
                var totprocsc = (int)DB.ExecuteDataset(query2).Rows[0]["c"];

                var query3 = "SELECT Count(*) as c FROM tsysCurrentScans  WHERE (scantype=1 OR scantype=3)";
                var totqslsc = (int)DB.ExecuteDataset(query3).Rows[0]["c"];

                // Takes up to five running scans, type 2 before type 4. Their target values fill
                // lastscans.
                var query4 = "SELECT Top 5 * FROM tsysCurrentScans  WHERE (ScanType = 4 OR ScanType = 2) ORDER By ScanType asc";
                var lastscanslist = DB.ExecuteDataset(query4);

                ap.Scanserver = (string)row["Servername"];
                ap.TotalScans = int.Parse(row["Computerscanned"].ToString());
                // Uses the same ServiceDown check that Load uses for the requested server.
                ap.Isrunning = !General.ServiceDown(ap.Scanserver);
                ap.Totalscanproc = totprocsc;
                ap.Totalscanqueue = totqslsc;

                foreach (DataRow r in lastscanslist.Rows)
                    ap.lastscans.Add(r["target"].ToString());

            }
            catch
            {

            }

            // This writes even after a failure, so the client always gets some object back.
            context.Response.Write(JSONHelper.ToJSON(ap));
        }
    }
}
