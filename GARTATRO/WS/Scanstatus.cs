/*
 * Reports whether a scan of one asset on one scan server is running or where it waits in line,
 * through out and ref parameters rather than a return value. The request's assettype selects the
 * software-scan or full-scan code, and the scan server is checked first. tsyscurrentscans is then
 * queried twice: once with the type code plus one for a running entry, and once with the plain
 * code for a queued one. For a queued entry, a count of the entries ahead of it becomes
 * Placeinqueue. Placeinqueue and serverdown are written only on their own paths and otherwise keep
 * the caller's values.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using GARTATRO;

namespace GARTATRO.WS
{
    public static class Scanstatus
    {
        /// <summary>
        /// Inprogress is reset on entry, and nothing else happens unless assettype is present.
        /// </summary>
        public static void Load(Object sender, EventArgs e, out bool Inprogress, ref int Placeinqueue, ref bool serverdown)
        {
            Inprogress = false;
            HttpContext context = HttpContext.Current;
   
            object myplaceinqueue = null;
            object oret = null;
            if (((context.Request["assettype"] != null)))
            {
     
                int tmptype = Convert.ToInt32(GARTATRO.Enums.ScanType.fullscan);
                // assettype -1 selects the software-scan code; any other value uses the full-scan
                // code.
                if (context.Request["assettype"].ToString(CultureInfo.InvariantCulture) == "-1") tmptype = Convert.ToInt32(GARTATRO.Enums.ScanType.softwarescan);
    
                if (!(General.ServiceDown(context.Request["scanserver"]))) {

                    // See if it is in the queue...
                    const bool sproc = true;
                    // A row with the type code plus one counts as a running scan and ends the
                    // method with Inprogress set.
                    string dataquery = "select scanid from tsyscurrentscans  where target=@target and scanserver=@scanserver and scantype=" + (tmptype+1).ToString(CultureInfo.InvariantCulture);

                    IDbDataParameter[] parms = new IDbDataParameter[2];
                            parms[0] = DB.NewDBParameter("@target", context.Request["assetunique"]);
                            parms[1] = DB.NewDBParameter("@scanserver", context.Request["scanserver"]);

                    oret = DB.ExecuteScalar(dataquery, sproc, parms);
               

                    if (oret!=null)
                    {
         
                        Inprogress = true;
     
                        return;
                    }
                    //check queuesize if we need them......

                    // Its not in the status table, so now check the queue
                    dataquery = "select scanid,priority from tsyscurrentscans where  target=@target and scanserver=@scanserver and scantype=" + tmptype.ToString(CultureInfo.InvariantCulture);
                    parms = new IDbDataParameter[2];
                    parms[0] = DB.NewDBParameter("@target", context.Request["assetunique"]);
                    parms[1] = DB.NewDBParameter("@scanserver", context.Request["scanserver"]);

                    DataTable dsqueue = DB.ExecuteDataset(dataquery, sproc, parms);

         
                    // When several queue rows match, only the first is used.
                    if (dsqueue.Rows.Count > 0) {
                        string myid;
                        string mypriority;
                        myid = dsqueue.Rows[0]["scanid"].ToString();
                        mypriority = "0";
                        // priority is cast to bool, so a DBNull in that column would throw.
                        if ((bool) dsqueue.Rows[0]["priority"]) mypriority = "1";
                        if (mypriority == "0")
                        {
                            // A normal entry waits behind same-type entries with a lower scanid
                            // plus every priority entry of that type. For example, id 10 with
                            // normal ids 7 and 8 and priority id 12 gives 3.
                            dataquery = "select count(*) from tsyscurrentscans  where scanserver=@scanserver and ((scanid < @scanid and scantype=" + tmptype.ToString(CultureInfo.InvariantCulture) + ") or (priority=1 and scantype=" + tmptype.ToString(CultureInfo.InvariantCulture) + "))";
                            parms = new IDbDataParameter[2];
                            parms[0] = DB.NewDBParameter("@scanid", myid);
                            parms[1] = DB.NewDBParameter("@scanserver", context.Request["scanserver"]);

                        }
                        else
                        {

                            // A priority entry waits only behind priority entries of its type that
                            // have a lower scanid.
                            dataquery = "select count(*) from tsyscurrentscans  where scanid <@scanid and scanserver=@scanserver and priority=1 and scantype=" + tmptype.ToString(CultureInfo.InvariantCulture);
                            parms = new IDbDataParameter[2];
                            parms[0] = DB.NewDBParameter("@scanid", myid);
                            parms[1] = DB.NewDBParameter("@scanserver", context.Request["scanserver"]);

                        }
                        myplaceinqueue = DB.ExecuteScalar(dataquery, sproc, parms);

                        if ((myplaceinqueue != null))
                        {
                            // The count is parsed from its text form and ends the method.
                            Placeinqueue = Convert.ToInt32(myplaceinqueue.ToString());
                            return;
                        }

                    }
                }
                else serverdown = true;
            }

        }
    }
}
