/*
 * Serves the AJAX requests of a scanning-server settings page. Each method reads its input from
 * the current HttpContext request and works on the database through DB; most of them answer by
 * writing a JsReturnObject as JSON to the current Page's Response. GetScanningTargets gathers one
 * scanning server's targets from seven tables into rows of six strings: a numeric type, the
 * target's key, ready-made HTML for the scan-now and last-scan cells, the error text and a sort
 * order. The preferred domain controller methods add, edit, fetch and delete rows of
 * tsysDomainControllers, and EnableDCasScanningTarget turns those rows into Windows computer
 * schedules. SaveExclusionScanServers rewrites one exclusion for a chosen set of scanning servers,
 * and most changes are written to the audit log, some also followed by UpdateController.Update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using DateTime = System.DateTime;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Builds the target list for the server named in the "server" request value. In each loop
        /// the first string is also the type sent in the scan-now link, and the last string is
        /// always one less than the first: a domain row gets "1" and "0", an exchange schedule "9"
        /// and "8". Any exception, such as int.Parse failing on a type column, stops the remaining
        /// queries. Rows already added stay in AddedRows, Error and Emsg are set, and the JSON is
        /// still written.
        /// </summary>
        internal static void GetScanningTargets()
        {
            // The handler is cast to Page so that its Response can carry the JSON. This cast sits
            // outside the try block, so if it throws, nothing is written.
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            JsReturnObject jsReturn = new JsReturnObject();
            // Every query below filters on this value through @p1. When it matches no server, the
            // loops add no rows and an empty list is returned.
            string serverName = HttpContext.Current.Request["server"];
            try
            {
                #region Get ListViewScans

                //Scans
                var dataBaseResultAsDomains = DB.ExecuteDataset("Select Servername, Domainname, Netbiosname, Scannow, LastScanned, Enabled, ErrorText FROM tsysASDomains WHERE Servername = @p1", DB.NewDBParameter("@p1", serverName));

                // In domain rows the second column joins the HTML-encoded domain name and NetBIOS
                // name with "|||". The link's UniqueInfo carries only the domain name.
                foreach (DataRow dr in dataBaseResultAsDomains.Rows)
                {
                    // Stays empty when LastScanned is NULL, so the cell shows no time at all.
                    string timeLastScanned = "";
                    if (dr["LastScanned"] != DBNull.Value)
                    {
                        var scanned = (DateTime)dr["LastScanned"];
                        // The date part follows the current user's DateFormat and the time is
                        // always 24-hour hours and minutes, so a scan at 2:07 pm ends in " 14:07".
                        timeLastScanned = scanned.ToString(User.Current().DateFormat) + " " + ((DateTime)dr["LastScanned"]).ToString("HH:mm");
                    }

                    string extraDisabled = "";
                    // When FixDbNull<bool> of Enabled gives false, the anchor gets a disabled
                    // attribute, but its href is still written.
                    if (!Utils.FixDbNull<bool>(dr["Enabled"]))
                    {
                        extraDisabled = "disabled=disabled";
                    };

                    // The link calls back into this page with action scantargetnow, the numeric
                    // type, the URL-encoded key as UniqueInfo and the server name. Ampersands are
                    // written as &amp; because the string is inserted as HTML.
                    string scanNowOutPut = "<a class='btn scannow scanbtn' " + extraDisabled + " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=1&amp;UniqueInfo=" + System.Web.HttpUtility.UrlEncode(dr["domainname"].ToString()) + "&amp;Servername=" + System.Web.HttpUtility.UrlEncode(dr["servername"].ToString()) + "'>" + "<img src = '../../images/scannow.png' width='10' height='10' />" + "Scan now</a>";

                    // A target already flagged ScanNow shows a queued label in place of the
                    // button, whether or not it is enabled.
                    if (Utils.FixDbNull<bool>(dr["ScanNow"]))
                    {
                        scanNowOutPut = "<span class='lastScan'>In scanning queue</span>";
                    }

                    string lastScanOutput = "<span class='lastScan'>" + timeLastScanned + "</span>";
                    // An error changes only the colour of the last-scan cell. The message itself
                    // goes, HTML-encoded, into the fifth column.
                    if (dr["ErrorText"].ToString() != "")
                    {
                        lastScanOutput = "<span class='lastScan' style='background-color:#ffffff;color:red;'>" + timeLastScanned + "</span>";
                    }

                    // Every loop below adds rows in this same six-column order: type, key,
                    // scan-now cell, last-scan cell, error text, type order.
                    jsReturn.AddedRows.Add(new string[]
						{
							"1",
							//type
							System.Web.HttpUtility.HtmlEncode(dr["Domainname"].ToString()) + "|||" + System.Web.HttpUtility.HtmlEncode(dr["Netbiosname"].ToString()),
							//Unique info
							scanNowOutPut,
							lastScanOutput,
							System.Web.HttpUtility.HtmlEncode(dr["ErrorText"].ToString()), // Error text
							"0" //type order
						}

                    );
                }

                //Workgroup
                var databaseResultWorkgroups = DB.ExecuteDataset("SELECT Workgroup,Servername,ScanNow,LastScanned, Enabled, ErrorText from TsysASWorkgroups WHERE Servername = @p1", DB.NewDBParameter("@p1", serverName));
                // Workgroup rows use type 2. The key is the workgroup name, both in the link and,
                // HTML-encoded, in the second column.
                foreach (DataRow dr in databaseResultWorkgroups.Rows)
                {
                    string timelastscannned = "";
                    if (dr["LastScanned"] != DBNull.Value)
                    {
                        timelastscannned = ((DateTime)dr["LastScanned"]).ToString(User.Current().DateFormat) + " " + ((DateTime)dr["LastScanned"]).ToString("HH:mm");
                    }

                    string extraDisabled = "";
                    if (!Utils.FixDbNull<bool>(dr["Enabled"]))
                    {
                        extraDisabled = "disabled=disabled";
                    };

                    string scanNowOutput = "<a class='btn scannow scanbtn' " + extraDisabled + " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=2&amp;UniqueInfo=" + System.Web.HttpUtility.UrlEncode(dr["Workgroup"].ToString()) + "&amp;Servername=" + System.Web.HttpUtility.UrlEncode(dr["Servername"].ToString()) + "'>" + @"<img src = '" + General.PathPrefix() + "images/scannow.png' width='10' height='10' />" + "Scan now</a>";
                    if (Utils.FixDbNull<bool>(dr["ScanNow"]))
                    {
                        scanNowOutput = "<span class='lastScan'>In scanning queue</span>";
                    }

                    // Error colouring works the same way as for domains.
                    string lastscan = "<span class='lastScan'>" + timelastscannned + "</span>";
                    if (dr["ErrorText"].ToString() != "")
                    {
                        lastscan = "<span class='lastScan' style='background-color:#ffffff;color:red;'>" + timelastscannned + "</span>";
                    }

                    jsReturn.AddedRows.Add(new string[] {
							//type
							"2",
							System.Web.HttpUtility.HtmlEncode(dr["workgroup"].ToString()),
							//Unique info
							scanNowOutput,
							lastscan,
							System.Web.HttpUtility.HtmlEncode(dr["ErrorText"].ToString()), // Error text
							"1" ////Type order
						});
                }

                //IP-Ranges
                var databaseResultIPRanges = DB.ExecuteDataset("SELECT Ipstart, Ipend, ScanNow, LastIPscan, Servername, Enabled FROM tsysIPScanRanges WHERE Servername = @p1", DB.NewDBParameter("@p1", serverName));
                // IP ranges use type 3, and their date comes from LastIPscan. The query selects no
                // ErrorText, so for these rows the error column is always empty and the last-scan
                // cell is never red.
                foreach (DataRow dr in databaseResultIPRanges.Rows)
                {
                    string timelasipscan = "";
                    if (dr["LastIPscan"] != DBNull.Value)
                    {
                        timelasipscan = ((DateTime)dr["LastIPscan"]).ToString(User.Current().DateFormat) + " " + ((DateTime)dr["LastIPscan"]).ToString("HH:mm");
                    }

                    string extraDisabled = "";
                    if (!Utils.FixDbNull<bool>(dr["Enabled"]))
                    {
                        extraDisabled = "disabled=disabled";
                    };

                    // UniqueInfo here is the range's start and end joined with "-", so the
                    // scan-now request gets both ends in one value. The second column below uses
                    // the same start-end string.
                    string scanNowOutput = "<a class='btn scannow scanbtn' " + extraDisabled + " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=3&amp;UniqueInfo=" + dr["Ipstart"].ToString() + "-" + dr["Ipend"].ToString() + "&amp;Servername=" + System.Web.HttpUtility.UrlEncode(dr["Servername"].ToString()) + "'>" + @"<img src = '" + General.PathPrefix() + "images/scannow.png' width='10' height='10' />" + "Scan now</a>";
                    if (Utils.FixDbNull<bool>(dr["ScanNow"]))
                    {
                        scanNowOutput = "<span class='lastScan'>In scanning queue</span>";
                    }

                    jsReturn.AddedRows.Add(new string[]
						{
							"3",
							dr["Ipstart"] + "-" + dr["Ipend"],
							scanNowOutput,
							"<span class='lastScan'>" + timelasipscan + "</span>",
							"",
							"2" //Type order
						});
                }

                //Asset Types
                var databaseResultAssetTypes = DB.ExecuteDataset("SELECT Servername, Type, AssetGroupScanID, ScanNow, LastAssetTypescan, Enabled, Servername FROM tsysAssetGroupScan WHERE Servername = @p1", DB.NewDBParameter("@p1", serverName));
                // Asset type scans take their link type from 3 plus the row's Type and their order
                // from 2 plus Type, so Type 1 gives type 4 and order 3. The key is
                // AssetGroupScanID, and no ErrorText is read, so the error column stays empty.
                foreach (DataRow dr in databaseResultAssetTypes.Rows)
                {
                    string lastSseettype = "";
                    if (dr["LastAssetTypescan"] != DBNull.Value)
                    {
                        lastSseettype = ((DateTime)dr["LastAssetTypescan"]).ToString(User.Current().DateFormat) + " " + ((DateTime)dr["LastAssetTypescan"]).ToString("HH:mm");
                    }
                    // int.Parse works on the string form of Type. A NULL Type becomes an empty
                    // string and throws a FormatException, which ends the whole listing through
                    // the catch below.
                    int nInt = 3 + int.Parse(dr["Type"].ToString());

                    string extraDisabled = "";
                    if (!Utils.FixDbNull<bool>(dr["Enabled"]))
                    {
                        extraDisabled = "disabled=disabled";
                    };


                    string scanNowOutput = "<a class='btn scannow scanbtn' " + extraDisabled + " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + nInt + "&amp;UniqueInfo=" + System.Web.HttpUtility.UrlEncode(dr["AssetGroupScanID"].ToString()) + "&amp;Servername=" + System.Web.HttpUtility.UrlEncode(dr["Servername"].ToString()) + "'>" + @"<img src = '" + General.PathPrefix() + "images/scannow.png' width='10' height='10' />" + "Scan now</a>";
                    if (Utils.FixDbNull<bool>(dr["ScanNow"]))
                    {
                        scanNowOutput = "<span class='lastScan'>In scanning queue</span>";
                    }

                    jsReturn.AddedRows.Add(new string[]
							{
								nInt.ToString(),
								//type
								dr["assetGroupScanID"].ToString(),
								//Unique info
								scanNowOutput,
								"<span class='lastScan'>" + lastSseettype + "</span>",
								"",
								(2 + int.Parse(dr["Type"].ToString())).ToString() //Type order
							}
                    );
                }


                //AD Schedules
                var dataBaseAdSchedules = DB.ExecuteDataset("SELECT ScheduleID, Scantype, Enabled, LastScanned, ScanNow, Servername, ErrorText FROM tsysAdsischedule WHERE Servername = @p1", DB.NewDBParameter("@p1", serverName));
                // AD schedules take their type from 6 plus Scantype and their order from 5 plus
                // Scantype, so Scantype 2 gives type 8 and order 7. The key is ScheduleID.
                foreach (DataRow dr in dataBaseAdSchedules.Rows)
                {
                    string timeLastScaned = "";
                    if (dr["LastScanned"] != DBNull.Value)
                    {
                        timeLastScaned = ((DateTime)dr["LastScanned"]).ToString(User.Current().DateFormat) + " " + ((DateTime)dr["LastScanned"]).ToString("HH:mm");
                    }
                    int nInt = 6 + int.Parse(dr["ScanType"].ToString());

                    string extraDisabled = "";
                    if (!Utils.FixDbNull<bool>(dr["Enabled"]))
                    {
                        extraDisabled = "disabled=disabled";
                    };

                    string scanNowOutput = "<a class='btn scannow scanbtn' " + extraDisabled + " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + nInt + "&amp;UniqueInfo=" + System.Web.HttpUtility.UrlEncode(dr["ScheduleID"].ToString()) + "&amp;Servername=" + System.Web.HttpUtility.UrlEncode(dr["Servername"].ToString()) + "'>" + @"<img src = '" + General.PathPrefix() + "images/scannow.png' width='10' height='10' />" + "Scan now</a>";
                    if (Utils.FixDbNull<bool>(dr["ScanNow"]))
                    {
                        scanNowOutput = "<span class='lastScan'>In scanning queue</span>";
                    }

                    string lastScanOutput = "<span class='lastScan'>" + timeLastScaned + "</span>";
                    // Error text is handled as it is for domains and workgroups: a red last-scan
                    // cell and the encoded message in the fifth column.
                    if (dr["ErrorText"].ToString() != "")
                    {
                        lastScanOutput = "<span class='lastScan' style='background-color:#ffffff;color:red;'>" + timeLastScaned + "</span>";
                    }

                    jsReturn.AddedRows.Add(new string[]
						{
							nInt.ToString(),
							//type
							dr["ScheduleID"].ToString(),
							//Unique info
							scanNowOutput,
							lastScanOutput,
							System.Web.HttpUtility.HtmlEncode(dr["ErrorText"].ToString()), // Error text
							(5 + int.Parse(dr["ScanType"].ToString())).ToString() //Type order
						});
                }

                //Exchange Schedules
                var databaseResultExchange = DB.ExecuteDataset("SELECT ScheduleID, Enabled, LastScanned, ScanNow, Servername, ErrorText FROM tsysUserSchedule WHERE Servername = @p1", DB.NewDBParameter("@p1", serverName));
                // Exchange schedules have the fixed type 9 and order 8. Their query reads no scan
                // type, and their key is ScheduleID.
                foreach (DataRow dr in databaseResultExchange.Rows)
                {
                    string timelastscan = "";
                    if (dr["LastScanned"] != DBNull.Value)
                    {
                        timelastscan = ((DateTime)dr["LastScanned"]).ToString(User.Current().DateFormat) + " " + ((DateTime)dr["LastScanned"]).ToString("HH:mm");
                    }

                    string extraDisabled = "";
                    if (!Utils.FixDbNull<bool>(dr["Enabled"]))
                    {
                        extraDisabled = "disabled=disabled";
                    };

                    string scanNowOutput = "<a class='btn scannow scanbtn' " + extraDisabled + " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=9&amp;UniqueInfo=" + System.Web.HttpUtility.UrlEncode(dr["ScheduleID"].ToString()) + "&amp;Servername=" + System.Web.HttpUtility.UrlEncode(dr["Servername"].ToString()) + "'>" + @"<img src = '" + General.PathPrefix() + "images/scannow.png' width='10' height='10' />" + "Scan now</a>";
                    if (Utils.FixDbNull<bool>(dr["ScanNow"]))
                    {
                        scanNowOutput = "<span class='lastScan'>In scanning queue</span>";
                    }

                    string lastScanOutput = "<span class='lastScan'>" + timelastscan + "</span>";
                    if (dr["ErrorText"].ToString() != "")
                    {
                        lastScanOutput = "<span class='lastScan' style='background-color:#ffffff;color:red;'>" + timelastscan + "</span>";
                    }

                    jsReturn.AddedRows.Add(new string[]
						{
							"9",
							//type
							dr["ScheduleID"].ToString(),
							//Unique info
							scanNowOutput,
							lastScanOutput,
							System.Web.HttpUtility.HtmlEncode(dr["ErrorText"].ToString()), // Error text
							"8" //Type order
						});
                }

                //Log Schedules
                //Get log schedule
                var dataBaseLogSchedule = DB.ExecuteDataset("SELECT ScheduleID, Scantype, Enabled, LastScanned, ScanNow, Servername FROM tsyslogschedule WHERE Servername = @p1", DB.NewDBParameter("@p1", serverName));
                // Log schedules take their type from 9 plus Scantype and their order from 8 plus
                // Scantype, so Scantype 1 gives type 10 and order 9. No ErrorText is selected, so
                // the error column is empty.
                foreach (DataRow dr in dataBaseLogSchedule.Rows)
                {
                    string lastscan = "";
                    if (dr["LastScanned"] != DBNull.Value)
                    {
                        lastscan = ((DateTime)dr["LastScanned"]).ToString(User.Current().DateFormat) + " " + ((DateTime)dr["LastScanned"]).ToString("HH:mm");
                    }

                    //type is 9+
                    int nInt = 9 + int.Parse(dr["Scantype"].ToString());

                    string extraDisabled = "";
                    if (!Utils.FixDbNull<bool>(dr["Enabled"]))
                    {
                        extraDisabled = "disabled=disabled";
                    };

                    string scanNowOutput = "<a class='btn scannow scanbtn' " + extraDisabled + " href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + nInt + "&amp;UniqueInfo=" + System.Web.HttpUtility.UrlEncode(dr["ScheduleID"].ToString()) + "&amp;Servername=" + System.Web.HttpUtility.UrlEncode(dr["Servername"].ToString()) + "'>" + @"<img src = '" + General.PathPrefix() + "images/scannow.png' width='10' height='10' />" + "Scan now</a>";
                    if (Utils.FixDbNull<bool>(dr["ScanNow"]))
                    {
                        scanNowOutput = "<span class='lastScan'>In scanning queue</span>";
                    }

                    jsReturn.AddedRows.Add(new string[]
						{
							nInt.ToString(),
							//type
							dr["ScheduleID"].ToString(),
							//Unique info
							scanNowOutput,
							"<span class='lastScan'>" + lastscan + "</span>",
							"",
							(8 + int.Parse(dr["Scantype"].ToString())).ToString() //Type order
						}
                    );
                }
                #endregion


            }
            catch (Exception ex)
            {
                // The exact type is compared, so only a thrown CustomException itself skips the
                // file log. A class derived from it is still logged. Both kinds are returned to
                // the client.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsReturn.Error = true;
                // The exception message goes to the client unchanged as Emsg.
                jsReturn.Emsg = ex.Message;
            }

            // This line comes after the try/catch, so a response is written both on success and
            // after a caught error.
            page.Response.Write(jsReturn.GetJson());
        }

        /// <summary>
        /// Handles both the AddPreferredDomainController and EditPreferredDomainController actions,
        /// told apart by the "action" request value. Nothing here runs inside a try block, so a
        /// missing or non-numeric id makes int.Parse throw, and this method then writes no JSON.
        /// </summary>
        private static void SavePreferredDomainController()
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            JsReturnObject jsReturn = new JsReturnObject();


            // On add, the parsed id serves only the duplicate check below until ExecuteInsert
            // replaces it with the new row's id.
            int id = int.Parse(page.Request["id"]);
            string dns = page.Request["dns"];
            string netbios = page.Request["netbios"];
            string serverName = page.Request["servername"];

            //Check if exist
            string checkDns = "SELECT * FROM tsysDomainControllers WHERE DomainNetbios = @netbios AND DomainControllerID <> @id";
            // A NetBIOS domain may have only one row across all servers, since the check does not
            // filter on ServerName. The row with the posted id is left out of the check, so an
            // edit that keeps its own NetBIOS name passes.
            bool domainControllerExist = DB.ExecuteDataset(checkDns, DB.NewDBParameter("@netbios", netbios), DB.NewDBParameter("@id", id)).Rows.Count > 0;

            if (!domainControllerExist)
            {
                // If action matches neither value, no row is written and no audit entry is made,
                // but the row below is still returned with the parsed id.
                if (page.Request["action"] == "AddPreferredDomainController")
                {
                    var context = HttpContext.Current;
                    // ServerName is written only on insert; an edit keeps the server the row
                    // already has.
                    const string addDns = "INSERT INTO tsysDomainControllers (DomainControllerDns, DomainNetbios, ServerName) VALUES (@dns, @netbios, @servername)";
                    //Add new domain controller.
                    DB.ExecuteInsert(addDns, out id, DB.NewDBParameter("@dns", dns), DB.NewDBParameter("@netbios", netbios), DB.NewDBParameter("@servername", serverName));
                    // The logged name is taken from the request's dns value.
                    AuditLog.Log(2, "Added preferred domain controller: '" + context.Request["dns"] + "'. (Active Directory Preferred Domain Controller)", User.Current());
                }
                else if (page.Request["action"] == "EditPreferredDomainController")
                {
                    //Edit domain controller.
                    const string editDns = "UPDATE tsysDomainControllers SET DomainControllerDns = @dns, DomainNetbios = @netbios WHERE DomainControllerID = @id";
                    DB.ExecuteNonQuery(editDns, DB.NewDBParameter("@dns", dns), DB.NewDBParameter("@netbios", netbios), DB.NewDBParameter("@id", id));
                    AuditLog.Log(1, "Altered preferred domain controller. (Active Directory Preferred Domain Controller)", User.Current());
                }

                // The returned row holds the id, the HTML-encoded DNS and NetBIOS names, and the
                // HTML for the edit and delete links, so the client can show the saved entry.
                jsReturn.AddedRows.Add(
                    new string[]
                        {
                            id.ToString(),
                            HttpUtility.HtmlEncode(dns),
                            HttpUtility.HtmlEncode(netbios),
                            "<a href='#' class='editPrefDomainController'><img src='" + General.PathPrefix() + "images/edit.png' /></a>",
                            "<a href='#' rel='delPrefDomainController' class='table-action-deletelink'><img src='" + General.PathPrefix() + "images/delete16.png' /></a>"
                        }
                );
            }
            else
            {
                jsReturn.Error = true;
                // When this check fails, nothing is written to the database and no audit entry is
                // made.
                jsReturn.Emsg = "A Domain Controller with this netbios already exists.";
            }
            page.Response.Write(jsReturn.GetJson());
        }

        /// <summary>
        /// Fetches one tsysDomainControllers row by the request's id and hands it back through the
        /// ref parameter. When no row matches, Rows[0] throws and d is not assigned.
        /// </summary>
        private static void GetPreferredDomainController(ref System.Data.DataRow d)
        {
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            const string getExclude = "SELECT TOP 1 * FROM tsysDomainControllers WHERE DomainControllerID = @id";
            d = DB.ExecuteDataset(getExclude, DB.NewDBParameter("@id", page.Request["id"])).Rows[0];
        }

        /// <summary>
        /// Deletes by the request's id and writes no JSON response. An id with no matching row
        /// still produces the audit entry.
        /// </summary>
        private static void DeletePreferredDomainController()
        {
            var context = HttpContext.Current;
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            const string deleteExclude = "DELETE FROM tsysDomainControllers WHERE DomainControllerID = @id";

            DB.ExecuteNonQuery(deleteExclude, DB.NewDBParameter("@id", page.Request["id"]));
            // The audit text uses the dns request value, not the deleted row, so it names whatever
            // the client sent.
            AuditLog.Log(3, "Deleted preferred domain controller: '" + context.Request["dns"] + "'. (Active Directory Preferred Domain Controller)", User.Current());
        }

        /// <summary>Enable scanning on all domain controllers (enableDCasScanningTarget): each preferred domain controller of the server is its
        /// Windows Computer scanning target (its DNS name, its NetBIOS domain), enabled, on the add dialog's schedule (each day at 12:00); one that
        /// is a target already is enabled.</summary>
        private static void EnableDCasScanningTarget()
        {
            // Only domain controllers stored under this server's name are turned into targets.
            string servername = HttpContext.Current.Request["Servername"];
            foreach (DataRow dc in DB.ExecuteDataset("SELECT DomainControllerDns, DomainNetbios FROM tsysDomainControllers WHERE ServerName = @p1", DB.NewDBParameter("@p1", servername)).Rows)
            {
                // Each call of the lambda builds new parameter objects, so the existence check and
                // the update or insert that follows each get their own array of the same four
                // values. @type is the WindowsComputerScan value of ScanCategory.
                Func<IDbDataParameter[]> target = () => new[] { DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", dc["DomainControllerDns"]), DB.NewDBParameter("@p3", dc["DomainNetbios"]), DB.NewDBParameter("@type", (int)ScanCategory.WindowsComputerScan) };
                // A schedule is matched by server, DNS name and scan type only. The NetBIOS domain
                // and the days are written only on insert, so an existing schedule keeps its own.
                if (DB.ExecuteDataset("SELECT ScheduleID FROM tsysAdsischedule WHERE Servername = @p1 AND Scantarget = @p2 AND Scantype = @type", target()).Rows.Count > 0)
                    DB.ExecuteNonQuery("UPDATE tsysAdsischedule SET Enabled = 1 WHERE Servername = @p1 AND Scantarget = @p2 AND Scantype = @type", target());
                else
                    DB.ExecuteNonQuery("INSERT INTO tsysAdsischedule (Servername, Scantarget, Scantype, Netbiosdomain, Enabled, Day1, Day2, Day3, Day4, Day5, Day6, Day7, Day1time, Day2time, Day3time, Day4time, Day5time, Day6time, Day7time, Description) " +
                        "VALUES (@p1, @p2, @type, @p3, 1, 1, 1, 1, 1, 1, 1, 1, '12:00', '12:00', '12:00', '12:00', '12:00', '12:00', '12:00', '')", target());
            }
            // Runs once after the loop, even when the server has no domain controllers, so the
            // update and the audit entry happen in that case too.
            UpdateController.Update(UpdateItem.ScheduledComputerScanning);
            AuditLog.Log(1, "Enabled scanning on all domain controllers. (Scanning targets)", User.Current());
        }

        /// <summary>
        /// Replaces the set of scanning servers that one exclusion applies to. The "type" request
        /// value picks the table and column: 1 is AssetName in TsysDonotscan, 2 is DomainName in
        /// tsysDomainExclude, 3 is AssetType in tsysAssetTypeExclude and 4 is IPAddress in
        /// tsysIPExclude. Every error, including no server being selected, goes back as Emsg, and
        /// none is logged to file here.
        /// </summary>
        private static void SaveExclusionScanServers()
        {
            // These hold a table name and a column name that are joined into the SQL text. They
            // are set only from the fixed values in the switch below.
            string additionalWith;
            string main;

            var context = HttpContext.Current;
            JsReturnObject jsReturn = new JsReturnObject();
            System.Web.UI.Page page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
            try
            {
                //Get all scanservers
                DataTable allScanServers =
                    DB.ExecuteDataset("SELECT ServerName FROM tsysASServers", new System.Data.IDbDataParameter[0]);

                string inputType = context.Request["type"];
                string target = context.Request["target"];

                // For asset types the client sends the type name, which is swapped for its
                // AssetType value here, so every later statement uses that value.
                if (inputType == "3")
                {
                    const string gettypeidfromAssetName =
                        "SELECT AssetType FROM tsysAssetTypes WHERE AssetTypename = @assettypename";

                    target = DB.ExecuteScalar(gettypeidfromAssetName, DB.NewDBParameter("@assettypename", target)).ToString();
                }

                //To see if user selected any scanserver
                List<string> selectedScanServers = new List<string>();
                // A server counts as selected when its checkbox field, named "server" plus the
                // server name, was posted as "on", the value browsers send for a checked box
                // without a value attribute.
                foreach (DataRow dr in allScanServers.Rows)
                {
                    if (context.Request["server" + dr["ServerName"]] == "on")
                    {
                        selectedScanServers.Add(dr["ServerName"].ToString());
                    }
                }

                // This check comes before anything is deleted, so an empty selection leaves the
                // stored exclusion untouched.
                if (selectedScanServers.Count == 0)
                {
                    throw new Exception("* No scanserver selected.");
                }

                additionalWith = "";
                main = "";
                switch (inputType)
                {
                    case "1":
                        additionalWith = "TsysDonotscan";
                        main = "AssetName";
                        break;
                    case "2":
                        additionalWith = "tsysDomainExclude";
                        main = "DomainName";
                        break;
                    case "3":
                        additionalWith = "tsysAssetTypeExclude";
                        main = "AssetType";
                        break;
                    case "4":
                        additionalWith = "tsysIPExclude";
                        main = "IPAddress";
                        break;
                }

                // Clear exclusions first
                string clearExcluding = "DELETE FROM " + additionalWith + " WHERE " + main + " = @target";
                // Removes the target's rows for every scanning server, not only the selected ones.
                // A server left unticked therefore loses the exclusion, and each ticked server
                // gets exactly one fresh row below.
                DB.ExecuteNonQuery(clearExcluding, DB.NewDBParameter("@target", target));


                //Then add them for all scanserver.
                foreach (string server in selectedScanServers)
                {
                    //The actual data
                    string addExclude = "INSERT INTO " + additionalWith + " (" + main +
                                              ", Comment, ServerName) VALUES(@p1, @p2,@p3)";

                    // Each server stores its own comment, read from the field named "comment" plus
                    // the server name.
                    var parameterArray = new System.Data.IDbDataParameter[]
                        {
                            DB.NewDBParameter("@p1", target),
                            DB.NewDBParameter("@p2", context.Request["comment" + server]),
                            DB.NewDBParameter("@p3", server)
                        };

                    DB.ExecuteNonQuery(addExclude, parameterArray);
                }


                // Each type sends its own UpdateItem and audit text, and only after all of the
                // inserts have run.
                switch (inputType)
                {
                    case "1":
                        UpdateController.Update(UpdateItem.DoNotScan);
                        AuditLog.Log(2, "Changed exclusion scanservers of type 'Windows computer'. (Scanning exclusions)", User.Current());
                        break;

                    case "2":
                        UpdateController.Update(UpdateItem.DomainExclusions);
                        AuditLog.Log(2, "Changed exclusion scanservers of type 'Domain exclusion'. (Scanning exclusions)", User.Current());
                        break;

                    case "3":
                        UpdateController.Update(UpdateItem.AssetTypeExclusions);
                        AuditLog.Log(2, "Changed exclusion scanservers of type 'Assettype exclusion'. (Scanning exclusions)", User.Current());
                        break;

                    case "4":
                        UpdateController.Update(UpdateItem.IpExcluxions);
                        AuditLog.Log(2, "Changed exclusion scanservers of type 'IP Address exclusion'. (Scanning exclusions)", User.Current());
                        break;
                }
            }
            catch (Exception ex)
            {
                jsReturn.Error = true;
                jsReturn.Emsg = ex.Message;
            }

            page.Response.Write(jsReturn.GetJson());

        }
    }
}
