/*
 * Handles a web request that pings the host of the asset named by the AssetID request value and
 * writes the outcome as a JSON status code. It reads the asset row, then picks one target to ping:
 * the IP address, the FQDN or the asset name. If the FQDN ping fails, it retries with the asset
 * name. It then compares the reply TTL with a stored DefaultTTL to pick the final status. Requests
 * without AssetID get the neutral status.
 */
using System.Web;
using System;
using System.Data;
using System.Net.NetworkInformation;
using Convert = System.Convert;
using System.Net;
using System.Net.Sockets;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    public static class Ping
    {
        /// <summary>
        /// The numeric values, not the names, are what the client receives, because Status is set
        /// through int casts.
        /// </summary>
        public enum PingResult
        {
            PingNeutral = 0,
            PingOnline = 1,
            PingOffline = 2,
            PingvProAmt = 3
        };

        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            context.Response.Clear();
            context.Response.ContentType = "application/json";

            JsonPing jResult = new JsonPing();

            // Compare TTL to expected if available
            bool ttlExists = false;
            int theTtl = 0;

            // Neutral is the result when there is no AssetID, no asset row, or no non-empty target
            // to ping.
            jResult.Status = (int)PingResult.PingNeutral;
            string checkValue = ""; // ip or fqdn
            bool hasCheckValue;

            // Set only when the FQDN is chosen, so that an offline result can trigger the retry by
            // asset name below.
            bool fallback = false;
            hasCheckValue = false;

            if (context.Request["AssetID"] != null)
            {
                System.Net.NetworkInformation.Ping MyPing = new System.Net.NetworkInformation.Ping();
                DataTable dt = null;

                try
                {
                    // Check if vPro AMT settings are configured for this client
                    const string strSqlVpro = @"SELECT tblAssets.IPAddress, tblAssets.Assettype, tblAssets.FQDN, tblAssets.AssetName, tblVproAMT.DefaultTTL, tblVproAMT.HTTPS, tblVproAMT.HTTPVersion,tblVproAMT.RMCPPingVersion, tblVproAMT.RMCPPingStatus
                                         FROM  tblAssets LEFT OUTER JOIN tblVproAMT ON tblAssets.AssetID = tblVproAMT.AssetID WHERE (tblAssets.AssetID = @p1)";

                    dt = DB.ExecuteDataset(strSqlVpro, true, DB.NewDBParameter("@p1", context.Request["AssetID"]));

                    if (dt.Rows.Count > 0)
                    {
                        // Any asset type other than "-1" uses the IP address, even when it is
                        // empty; in that case no ping is sent and the status stays neutral.
                        if (dt.Rows[0]["assettype"].ToString() != "-1")
                        {
                            hasCheckValue = true;
                            checkValue = dt.Rows[0]["ipaddress"].ToString();
                        }
                        else if (dt.Rows[0]["fqdn"].ToString() != "")
                        {
                            hasCheckValue = true;
                            checkValue = dt.Rows[0]["fqdn"].ToString();
                            fallback = true;
                        }
                        else if (dt.Rows[0]["assetname"].ToString() != "")
                        {
                            hasCheckValue = true;
                            checkValue = dt.Rows[0]["assetname"].ToString();
                        }
                    }

                    try
                    {
                        if (!String.IsNullOrEmpty(checkValue))
                        {
                            // The timeout is 4000 ms. The status is matched by its name, so any
                            // reply status other than Success counts as offline.
                            PingReply rep = MyPing.Send(checkValue, 1000 * 4);
                            if ((rep != null) && (rep.Status.ToString() == "Success"))
                            {
                                jResult.Status = (int)PingResult.PingOnline;
                                // The TTL is taken only from IPv4 replies. For any other address
                                // family ttlExists stays false, so the TTL check below cannot
                                // change the status.
                                if (rep.Address.AddressFamily == AddressFamily.InterNetwork)
                                {
                                    ttlExists = true;
                                    theTtl = rep.Options.Ttl;
                                }
                            }
                            else
                            {
                                jResult.Status = (int)PingResult.PingOffline;
                            }
                        }
                    }
                    catch
                    {
                        // Any exception from Send, such as a name that cannot be resolved, is
                        // reported as offline rather than failing the request.
                        jResult.Status = (int)PingResult.PingOffline;
                    }

                    if (jResult.Status == (int)PingResult.PingOffline)
                    {
                        // fallback implies that a row exists, so reading dt.Rows[0] here is
                        // guarded. If the asset name is empty, the status stays offline.
                        if (fallback)
                        {
                            // FQDN failed. Check asset name
                            checkValue = dt.Rows[0]["assetname"].ToString();

                            if (!String.IsNullOrEmpty(checkValue))
                            {
                                try
                                {
                                    PingReply rep = MyPing.Send(checkValue, 1000 * 4);
                                    if ((rep != null) && (rep.Status.ToString() == "Success"))
                                    {
                                        jResult.Status = (int)PingResult.PingOnline;
                                        if (rep.Address.AddressFamily == AddressFamily.InterNetwork)
                                        {
                                            ttlExists = true;
                                            theTtl = rep.Options.Ttl;
                                        }
                                    }
                                    else
                                    {
                                        jResult.Status = (int)PingResult.PingOffline;
                                    }
                                }
                                catch
                                {
                                    jResult.Status = (int)PingResult.PingOffline;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The Ping instance is released only after both attempts, because the retry
                    // reuses it.
                    MyPing.Dispose();
                }

                // check TTL if reply is success
                if (hasCheckValue && jResult.Status == (int)PingResult.PingOnline)
                {
                    try
                    {
                        // A null or empty DefaultTTL leaves the status online.
                        if (!Strings.IsDBNullOrEmpty(dt.Rows[0]["DefaultTTL"]))
                        {
                            // For example, with DefaultTTL 64, a reply TTL of 128 gives
                            // PingvProAmt (3), while a reply TTL of 64 or less keeps PingOnline
                            // (1).
                            if (ttlExists && theTtl > System.Convert.ToInt32(dt.Rows[0]["DefaultTTL"]))
                            {
                                jResult.Status = (int)PingResult.PingvProAmt;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
            // The JSON is written and the response is ended on every path, including when no
            // AssetID was given.
            context.Response.Write(JSONHelper.ToJSON(jResult));
            context.Response.End();
        }
    }
}
