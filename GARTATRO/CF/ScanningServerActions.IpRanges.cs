/*
 * Server-side handlers manage scan targets for a scanning server, using values read from the
 * current HTTP request: IP addresses excluded from scanning, and IP ranges scanned on chosen
 * weekdays or on a recurring schedule. Each add or edit strips leading zeros from the address
 * octets, writes through the DB helper with named parameters, and then calls
 * UpdateController.Update for the affected item. Each one reports a JsReturnObject whose added
 * rows hold the HTML cells for the client. The exclusion handlers write that JSON to the current
 * page response themselves, while AddIpRange returns the object to its caller. AddIpRange needs
 * EstimateScanTime to read back the row it has just inserted, and DeleteIpRange reads the range's
 * id before deleting so it can remove the credential mapping for that id afterward.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using GARTATRO.WS.Exclude;
using GARTATRO.Exceptions;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        /// <summary>
        /// Adds one excluded IP for a server from the servername, IPaddress and chksm request
        /// values, and writes the JSON result to the current page, so the current handler must be a
        /// Page. When the checksum fails nothing is inserted, and the JSON carries neither an error
        /// nor a row.
        /// </summary>
        private static void AddIpExclusion()
        {
            Page page = HttpContext.Current.Handler as Page;
            var context = HttpContext.Current;
            var returned = new JsReturnObject();

            try
            {
                string SERVERNAME = context.Request["servername"];
                string IP = Regex.Replace(context.Request["IPaddress"], "0*([0-9]+)", "${1}");

                // The checksum is checked against the raw IPaddress value as sent, not the
                // normalized IP, so the client must compute it over the unnormalized text.
                if (General.ValidChecksum(context.Request["chksm"], context.Request["IPaddress"]))
                {
                    string addRow2 = "INSERT INTO tsysIPExclude(Servername, IPaddress) VALUES(@p1,@p2)";
                    IDbDataParameter[] parameterss2 ={ DB.NewDBParameter("@p1", SERVERNAME), DB.NewDBParameter("@p2", IP) };
                    DB.ExecuteNonQuery(addRow2, parameterss2);

                    // Runs only after the insert succeeds. A failed insert throws into the
                    // handlers below and skips both this update and the added row.
                    UpdateController.Update(new UpdateItem[] { UpdateItem.IpExcluxions });

                    returned.AddedRows.Add(new string[] {
                      HttpUtility.HtmlEncode(IP)
                  });
                }
            }
            catch (SqlException E)
            {
                returned.Error = true;
                // SQL Server error numbers 2601 and 2627 are duplicate key errors from a unique
                // index or constraint, and are reported here as an address that already exists.
                // Only the first error in the collection is checked.
                if (E.Errors[0].Number == 2601 || E.Errors[0].Number == 2627)
                {
                    returned.Emsg = "This IP address already exists! \n Please enter a unique IP address.";
                }
                else
                {
                    returned.Emsg = E.ErrorCode + ": " + E.Message;
                }
            }

            catch (SqlCeException E)
            {
                returned.Error = true;
                // For SQL Server Compact, native error 25016 is handled as the duplicate case,
                // matching the SQL Server branch above.
                if (E.Errors[0].NativeError == 25016)
                {
                    returned.Emsg = "This IP address already exists! \n Please enter a unique IP address.";
                }
                else
                {
                    returned.Emsg = E.ErrorCode + ": " + E.Message;
                }
            }
            catch (Exception E)
            {
                // The type test is exact, so only CustomException itself skips the log file and
                // any subclass of it is still logged. In both cases the message still goes to the
                // client.
                if (E.GetType() != typeof (CustomException))
                {
                    ErrorLogging.LogToFile(E, "");
                }
                returned.Error = true;
                returned.Emsg = E.Message;
                // Sends the original value back in a row so the client can restore the previous
                // text after a failure.
                returned.AddedRows.Add(new string[] {
                    HttpUtility.HtmlEncode(context.Request["originalvalue"])
                });
            }
    
            page.Response.Write(returned.GetJson());
        }

      /// <summary>
      /// Replaces one exclusion for a server, matching on the server name and on the original
      /// address as sent. Unlike the add, no checksum is checked and originalvalue is not
      /// normalized, so it must match the stored text exactly. Every failure lands in the one
      /// generic handler, so a duplicate key shows the database's own message.
      /// </summary>
      private static void EditIpExclusion()
        {
            Page page = HttpContext.Current.Handler as Page;
            var context = HttpContext.Current;
            var returned = new JsReturnObject();
            
            try
            {
                string SERVERNAME = context.Request["servername"];
                string originalvalue = context.Request["originalvalue"];
                string value = Regex.Replace(context.Request["value"], "0*([0-9]+)", "${1}");

                string updateRow = "UPDATE tsysIPExclude SET IPaddress=@p3 WHERE Servername=@p1 AND IPaddress=@p2";

                IDbDataParameter[] parameterss ={ DB.NewDBParameter("@p1", SERVERNAME), DB.NewDBParameter("@p2", originalvalue), DB.NewDBParameter("@p3", value) };
                DB.ExecuteNonQuery(updateRow, parameterss);

                UpdateController.Update(new UpdateItem[] { UpdateItem.IpExcluxions });

                returned.AddedRows.Add(new string[] {
                    HttpUtility.HtmlEncode(value)
                });
                         
            }

            catch (Exception E)
            {
                if (E.GetType() != typeof (CustomException))
                {
                    ErrorLogging.LogToFile(E, "");
                }
                returned.Error = true;
                returned.Emsg = E.Message;
                returned.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(context.Request["originalvalue"]) });
            }

            page.Response.Write(returned.GetJson());
        }

      /// <summary>
      /// Builds a new IP range scan target from the form fields in the request and returns the
      /// JsReturnObject for the caller to send. On success the added row holds fourteen cells:
      /// scan-now link, server, range, enabled checkbox, icon, type label, remark with the time
      /// estimate, description, schedule link, options link, an empty cell, edit link, delete link
      /// and a final empty cell.
      /// </summary>
      private static JsReturnObject AddIpRange()
        {
            var context = HttpContext.Current;
            var returned = new JsReturnObject();
  
            try
            {
                // The server name is URL-decoded here, unlike in the exclusion handlers, which use
                // it as read.
                string SERVERNAME = HttpUtility.UrlDecode(context.Request["servername"]);
                // These three fields must be present in the request. The length limits run before
                // int.Parse: the ping timeout may have at most two characters and each port at
                // most five, so 99 and 99999 are the largest values that pass. A non-numeric value
                // passes these checks, fails later in int.Parse and lands in the generic handler
                // and the log file.
                if (context.Request["txtPingTimeout"].Length > 2)
                {
                    throw new CustomException("Ping Time-out is too big. Please enter a smaller number.", "");
                } if (context.Request["SSHPort"].Length > 5)
                {
                    throw new CustomException("SSH port is too big. Please enter a smaller number.", "");
                } if (context.Request["SIPPort"].Length > 5)
                {
                    throw new CustomException("SIP port is too big. Please enter a smaller number.", "");
                }

                string ipstart = Regex.Replace(context.Request["txtIpstart"], "0*([0-9]+)", "${1}");
                string ipend = Regex.Replace(context.Request["txtIpend"], "0*([0-9]+)", "${1}");
                string description = context.Request["description"];

                // A checkbox counts as set only when its posted value is exactly "on", so an
                // unchecked box, which browsers do not send, reads as 0.
                int enabled = context.Request["enabledcheck"] == "on" ? 1 : 0;
                int rtimeout = int.Parse(context.Request["txtPingTimeout"]);
                int ignorewindows = context.Request["chNewWindowsOnly"] == "on" ? 1 : 0;
                int scanwindows = context.Request["chWindows"] == "on" ? 1 : 0;
                int nossh = context.Request["chNoSSH"] == "on" ? 1 : 0;
                int savepingedips = context.Request["savePingedId"] == "on" ? 1 : 0;
                int dontping = context.Request["chPing"] == "on" ? 1 : 0;
                int mon = context.Request["chMon"] == "on" ? 1 : 0;
                int tue = context.Request["chTue"] == "on" ? 1 : 0;
                int wed = context.Request["chWed"] == "on" ? 1 : 0;
                int thu = context.Request["chThu"] == "on" ? 1 : 0;
                int fri = context.Request["chFri"] == "on" ? 1 : 0;
                int sat = context.Request["chSat"] == "on" ? 1 : 0;
                int sun = context.Request["chSun"] == "on" ? 1 : 0;
                // The recurrence fields default to empty strings when absent, so a request without
                // them can still build the checksum and the insert.
                int recurring = (context.Request["chRecur"] ?? "") == "on" ? 1 : 0;
                string montxt = context.Request["txtMon"];
                string tuetxt = context.Request["txtTue"];
                string wedtxt = context.Request["txtWed"];
                string thutxt = context.Request["txtThu"];
                string fritxt = context.Request["txtFri"];
                string sattxt = context.Request["txtSat"];
                string suntxt = context.Request["txtSun"];
                string recurtxt = context.Request["txtRecurr"] ?? "";
                // Set to 1 only when minhourip equals "Minutes"; any other value, or none, gives
                // 0.
                int wait = (context.Request["minhourip"] ?? "") == "Minutes" ? 1 : 0;
                int sshport = int.Parse(context.Request["SSHPort"]);
                int BannerMaxPort = int.Parse(context.Request["SIPPort"]);
               

                // At least one weekday or the recurring flag must be set. Otherwise this plain
                // Exception goes to the generic handler, which logs it because it is not a
                // CustomException.
                if ((mon + tue + wed + thu + fri + sat + sun + recurring) == 0)
                {
                    throw new Exception("No schedule has been defined. \n Please enter a valid schedule.");
                }

                
               // The checksum string joins the raw start and end text with the parsed timeout and
               // ports, so leading zeros in those numbers are dropped before joining: a timeout
               // sent as "05" contributes "5". The day times and the recurrence text go in as
               // sent. If the checksum fails nothing is inserted and an empty result is returned.
               if (General.ValidChecksum(context.Request["chksm"], context.Request["txtIpstart"] + context.Request["txtIpend"] + rtimeout + sshport +montxt+ tuetxt+ wedtxt+ thutxt+
                    fritxt+ sattxt+ suntxt+recurtxt + BannerMaxPort )) {
                    // The VALUES list maps columns to parameter names out of numeric order: @p6
                    // (chWindows) fills IPIgnoreWindows, @p29 (chNewWindowsOnly) fills
                    // IPIgnoreKnownWindows, @p30 (SIPPort) fills SIPPort, and @p24 and @p25 fill
                    // Minutes and Waittime.
                    string addRow2 = "INSERT INTO tsysIPScanRanges(Servername,Ipstart,Ipend,Enabled,PingTimeout,IPIgnoreWindows,DontPing,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,NoSSH,Recurring,Minutes,Waittime,SSHport,SIPPort,SavePingedIP,Description,IPIgnoreKnownWindows) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20,@p21,@p22,@p23,@p24,@p25,@p26,@p30,@p27,@p28,@p29)";
                    IDbDataParameter[] parameterss ={ 
                    DB.NewDBParameter("@p1", SERVERNAME), 
                    DB.NewDBParameter("@p2", ipstart), 
                    DB.NewDBParameter("@p3", ipend), 
                    DB.NewDBParameter("@p4", enabled),
                    DB.NewDBParameter("@p5", rtimeout),
                    DB.NewDBParameter("@p6", scanwindows),
                    DB.NewDBParameter("@p7", dontping),
                    DB.NewDBParameter("@p8", mon),
                    DB.NewDBParameter("@p9", tue),
                    DB.NewDBParameter("@p10", wed),
                    DB.NewDBParameter("@p11", thu),
                    DB.NewDBParameter("@p12", fri),
                    DB.NewDBParameter("@p13", sat),
                    DB.NewDBParameter("@p14", sun),
                    DB.NewDBParameter("@p15", montxt),
                    DB.NewDBParameter("@p16", tuetxt),
                    DB.NewDBParameter("@p17", wedtxt),
                    DB.NewDBParameter("@p18", thutxt),
                    DB.NewDBParameter("@p19", fritxt),
                    DB.NewDBParameter("@p20", sattxt),
                    DB.NewDBParameter("@p21", suntxt),
                    DB.NewDBParameter("@p22", nossh),
                    DB.NewDBParameter("@p23", recurring),
                    DB.NewDBParameter("@p24", wait),
                    DB.NewDBParameter("@p25", recurtxt), 
                    DB.NewDBParameter("@p26", sshport),
                    DB.NewDBParameter("@p27", savepingedips),
                    DB.NewDBParameter("@p28", description),
                    DB.NewDBParameter("@p29", ignorewindows),
                    DB.NewDBParameter("@p30", BannerMaxPort),
                    };
                    int iScanId;

                    // ExecuteInsert returns the new row's id through iScanId, which the schedule
                    // link, the options link and the credential mapping below use.
                    DB.ExecuteInsert(addRow2,out iScanId, parameterss);

                    UpdateController.Update(new UpdateItem[] { UpdateItem.IpScanRanges });   


                    // Must run after the insert, because EstimateScanTime reads the ping timeout
                    // back from the stored row by server, start and end. It returns
                    // "duration,color", and a red color turns the remark red and adds a help icon
                    // that shows the estimate.
                    string buf = EstimateScanTime(ipstart, ipend, SERVERNAME);

                    // Estimate scanning time
                    string ipremark = "<span style='color:#000000'>" + HttpUtility.HtmlEncode(ipstart + "-" + ipend) + "</span>";
                    if (buf.Split(',')[1] == "#FF0000")
                    {
                        ipremark = "<span style='color:#FF0000; float:left;'>" + HttpUtility.HtmlEncode(ipstart + "-" + ipend) + "</span><img align='absmiddle' class='infoImageBalloon' style='cursor: help;float:right;' src='../../images/unknown16.png' width='10' height='10' rel='EEstimate scanning time is " + HttpUtility.HtmlAttributeEncode(buf.Split(',')[0]) + "'/>";
                    }
                    returned.AddedRows.Add(new string[] 
                    { 
                        "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=3&amp;UniqueInfo=" + HttpUtility.UrlEncode(ipstart + "-" + ipend) + "&amp;Servername=" + HttpUtility.UrlEncode(SERVERNAME) + "' " + (enabled == 0 ? "disabled='disabled'" : "") + " class='btn scannow scanbtn'><img alt='' src='" + General.PathPrefix() + "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>",
                        HttpUtility.HtmlEncode(SERVERNAME),
                        HttpUtility.HtmlEncode(ipstart + "-" + ipend),
                         "<input type='checkbox' class='checkenabled iprangescanningenabled' name='chkEnabled' " + checked1(enabled) + " title='Enabled'/>",
                        "<img src='" + General.PathPrefix() + "images/network.gif' width='16' height='16'>",
                        "IP Range",
                        ipremark,
                         HttpUtility.HtmlEncode(description),
                        "<span class='lock'><a href='ShowSchedule.aspx?type=IPrange&amp;at=1&amp;IprangeID=" + iScanId + "' class='ShowIPSchedule showdetails'><img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show schedule</a></span>",
                        "<span class='lock'><a href='ShowOptions.aspx?type=IPrange&amp;at=1&amp;IprangeID=" + iScanId + "' class='ShowIPOptions showdetails'><img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show options</a></span>",
                        "",
                        "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=3&UniqueInfo=" + HttpUtility.UrlEncode(ipstart + "-" + ipend) + "&amp;Servername="+HttpUtility.UrlEncode(SERVERNAME)+"' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + "images/edit.png'/></a>",
                        "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
                        ""
                    });

                    // Both calls use the new id and run last, after the row has been inserted and
                    // the response row built.
                    AuditLog.Log(2, "Added Scanning target of type 'IP Range' with start '" + ipstart + "' and end '" + ipend +"'. (Scanning targets)", User.Current());
                    CredentialMappingsController.UpdateMapping(CredentialMappingType.IPRange, iScanId.ToString());
                } 
             
            }
            catch (SqlException ex)
            {
                returned.Error = true;
                // Uses the same duplicate key numbers as AddIpExclusion; here they report a range
                // that already exists.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    returned.Emsg = "This IP range already exists! \n Please enter a unique IP range.";
                }
                else
                {
                    returned.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }

            catch (SqlCeException ex)
            {
                returned.Error = true;
                if (ex.Errors[0].NativeError == 25016)
                {
                    returned.Emsg = "This IP range already exists! \n Please enter a unique IP range.";
                }
                else
                {
                    returned.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception E)
            {
                if (E.GetType() != typeof (CustomException))
                {
                    ErrorLogging.LogToFile(E, "");
                }
                returned.Error = true;
                returned.Emsg = E.Message;
                // Unlike the database handlers, this handler also adds a row holding the encoded
                // originalvalue request field.
                returned.AddedRows.Add(new string[] {
                    HttpUtility.HtmlEncode(context.Request["originalvalue"])
                });
            }

            return returned;
        }
      /// <summary>
      /// Estimates how long a range takes to scan, returned as "D days H hours M minutes S
      /// second(s)" followed by a comma and a color. The color is "#FF0000" when the estimate
      /// exceeds 14400 seconds (four hours) and "#000" otherwise. The range must already be stored
      /// for this server, because the ping timeout is read from the first matching row.
      /// </summary>
      internal static string EstimateScanTime(string ipstart, string ipend, string Servername)
      {
          long number = 0;
          string[] ipIncr = { };
          string[] ipInced = { };
          IDbDataParameter[] parameterss = {
                                         DB.NewDBParameter("@p1", Servername), 
                                         DB.NewDBParameter("p2", ipstart),   
                                         DB.NewDBParameter("@p3", ipend),   
                                         };
          string returnvalue = DB.ExecuteDataset("Select PingTimeout from TsysIPScanRanges Where Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3", parameterss).Rows[0]["PingTimeout"].ToString();
          int ssh = 0;
          // Any parse or index failure inside, such as an address with fewer than four octets, is
          // swallowed, and the count keeps whatever was added before the failure.
          try
          {
              ipIncr = ipstart.Split('.');
              ipInced = ipend.Split('.');
              if (ipIncr[0] != ipInced[0])
              {
                  int start = int.Parse(ipIncr[0]);
                  int end = int.Parse(ipInced[0]);
                  for (int value = start; value <= end; ++value)
                  {
                      number = number + 16581375L;
                  }
              }
              if (ipIncr[1] != ipInced[1])
              {
                  int start = int.Parse(ipIncr[1]);
                  int end = int.Parse(ipInced[1]);
                  for (int value = start; value <= end; ++value)
                  {
                      number = number + 65025L;
                  }
              }
              if (ipIncr[2] != ipInced[2])
              {
                  int start = int.Parse(ipIncr[2]);
                  int end = int.Parse(ipInced[2]);
                  for (int value = start; value <= end; ++value)
                  {
                      number = number + 255L;
                  }
              }
              if (ipIncr[3] != ipInced[3])
              {
                  int start = int.Parse(ipIncr[3]);
                  int end = int.Parse(ipInced[3]);
                  for (int value = start; value <= end; ++value)
                  {
                      ++number;
                  }
              }
          }
          catch
          {
          }

          string query = "SELECT IPscanThreads from tsysASServers WHERE servername = @servername";
          IDbDataParameter[] parameters = { DB.NewDBParameter("@servername", Servername) };
          var returndata = DB.ExecuteDataset(query, parameters);

          // When several rows match, the thread count from the last row read is used.
          foreach (DataRow row in returndata.Rows)
          {
              ssh = int.Parse(row["IPscanThreads"].ToString());
          }

          // Integer arithmetic: the address count times the ping timeout, divided by the thread
          // count and truncated. For 254 addresses, a timeout of 5 and 10 threads, 254 × 5 / 10 =
          // 127 seconds, which becomes "0 days 0 hours 2 minutes 7 second(s),#000".
          long totalSec = number * int.Parse(returnvalue) / ssh;
          string ipColor = "#000";
          if (totalSec > 14400L)
          {
              ipColor = "#FF0000";
          }
          TimeSpan t = TimeSpan.FromSeconds(totalSec);
          string format = "{0} days {1} hours {2} minutes {3} second(s)";
          object[] objArray1 = { t.Days, t.Hours, t.Minutes, t.Seconds };
          string returnvaluez = string.Format(format, objArray1);
          return returnvaluez + "," + ipColor;
      }

      /// <summary>
      /// Returns the checked attribute for the enabled checkbox when the flag is 1, and an empty
      /// string for any other value.
      /// </summary>
      private static string checked1(int value)
      {
          if (value == 1)
          {
              return "checked='checked'";
          }
          return "";
      }

      /// <summary>
      /// Deletes an IP range for the URL-decoded server name, identified by UniqueInfo in the form
      /// "start-end" with spaces removed from both parts. The range id is read before the delete
      /// because the row is gone afterward, and the id is then used to remove the credential
      /// mapping after the ranges are updated. Nothing is written to the response here.
      /// </summary>
      private static void DeleteIpRange(HttpContext context)
      {
          string SERVERNAME = HttpUtility.UrlDecode(context.Request["servername"]);
          string uniqueinfo = context.Request["UniqueInfo"];
          // The text must contain a dash; any pieces after a second dash are ignored.
          string[] arrayipDetail = uniqueinfo.Split('-');
          string ipEnd = arrayipDetail[1].Replace(" ", "");
          string ipStart = arrayipDetail[0].Replace(" ", "");
          IDbDataParameter[] parameterss = { 
                          DB.NewDBParameter("@p1", SERVERNAME), 
                          DB.NewDBParameter("@p2", ipStart),
                          DB.NewDBParameter("@p3", ipEnd)};

          int id = int.Parse(DB.ExecuteScalar("SELECT TOP 1 IprangeID FROM tsysIPScanRanges WHERE Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3", parameterss).ToString());

          string deleteRow = "DELETE FROM tsysIPScanRanges WHERE Servername=@p1 AND Ipstart=@p2 AND Ipend=@p3";

          IDbDataParameter[] parameterss2 = { 
                          DB.NewDBParameter("@p1", SERVERNAME), 
                          DB.NewDBParameter("@p2", ipStart),
                          DB.NewDBParameter("@p3", ipEnd)};
          DB.ExecuteNonQuery(deleteRow, parameterss2);


          UpdateController.Update(new UpdateItem[] { UpdateItem.IpScanRanges });
          CredentialMappingsController.RemoveMapping(id.ToString());

      }

    }
}
