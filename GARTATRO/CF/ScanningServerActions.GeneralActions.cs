/*
 * Handlers that read form fields from the current HTTP request, write them to scan-exclusion and
 * scan-schedule tables through DB, and then call UpdateController.Update with the UpdateItem for
 * the table they touched. The add and edit handlers for eventlog schedules (tsyslogschedule) and
 * computer or AD path schedules (tsysAdsischedule) return a JsReturnObject whose AddedRows hold
 * HTML cell strings for one table row; GeneralDelExclude writes its JSON to the response itself.
 * Methods with a try block turn any exception into Error, Emsg and a single row holding the
 * encoded originalvalue field. The delete handlers have no try block, so their exceptions reach
 * the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
  public static partial class ScanningServerActions
  {
    /// <summary>
    /// Renames and re-comments one TsysDonotscan row, matched on its original AssetName plus the
    /// server name, then writes a JSON result straight to the response instead of returning it.
    /// </summary>
    static void GeneralDelExclude()
    {
      var h = HttpContext.Current;
      JsReturnObject jsObj = new JsReturnObject();

      try
      {
        string strIpAddress = (h.Request["AssetID"] != null ? h.Request["AssetID"] : h.Request["value"]);
        string strComment = (h.Request["Comment"] != null ? h.Request["Comment"] : h.Request["value"]);
        string strIpAddressOrginal = (h.Request["AssetID"] != null ? h.Request["AssetID"] : h.Request["originalvalue"]);

        string servername = h.Request["ServerName"];
        string strQuery =
          "UPDATE TsysDonotscan SET AssetName=@p2, [Comment]=@p3 WHERE AssetName=@p1 AND Servername=@Servername";
        DB.ExecuteNonQuery(strQuery, DB.NewDBParameter("@p1", strIpAddressOrginal),
                            DB.NewDBParameter("@p2", strIpAddress),
                            DB.NewDBParameter("@p3", strComment),
                            DB.NewDBParameter("@Servername", servername));
        // Runs only after the UPDATE returns; if ExecuteNonQuery throws, control jumps to the
        // catch and no DoNotScan update is signalled.
        UpdateController.Update(UpdateItem.DoNotScan);
        // The success row carries the submitted value, HTML-encoded; the error row below carries
        // originalvalue instead, so the client receives the old text when the write fails.
        jsObj.AddedRows.Add(new[] { HttpUtility.HtmlEncode(h.Request["value"]) });
      }
      catch (Exception ex)
      {
        // The check compares exact types, so a subclass of CustomException is still written to the
        // log file; only CustomException itself is skipped.
        if (ex.GetType() != typeof(CustomException))
        {
            ErrorLogging.LogToFile(ex);  
        }
        
        jsObj.Error = true;
        jsObj.Emsg = ex.Message;
        jsObj.AddedRows.Add(new[] { HttpUtility.HtmlEncode(h.Request["originalvalue"]) });
      }


      HttpContext.Current.Response.Write(jsObj.GetJson());
    }

    /// <summary>
    /// Marks the server named in the servername field with IPscannow=1, signals AsServers, then
    /// replaces the response body with a plain-text message. The cast of the handler to Page throws
    /// InvalidCastException if the current handler is not a Page.
    /// </summary>
    static void GeneralDelExcludeComputer()
    {
      HttpContext h = HttpContext.Current;
      Page p = (Page)h.Handler;
      // The value goes through UrlDecode before it is used as the match key in the WHERE clause.
      string allips = HttpUtility.UrlDecode(h.Request["servername"]);

      DB.ExecuteNonQuery("UPDATE tsysASServers SET IPscannow=1 WHERE Servername=@p1", DB.NewDBParameter("@p1", allips));
      UpdateController.Update(UpdateItem.AsServers);
      p.Response.Clear();
      p.Response.Write("All IP ranges will be scanned");
    }

    /// <summary>
    /// Inserts an eventlog scan schedule into tsyslogschedule, with type stored as Scantype: 2
    /// means an Active Directory path, any other value a Windows computer. Returns a
    /// JsReturnObject; if the checksum fails, it is returned with Error false and no rows, so
    /// nothing is inserted or logged.
    /// </summary>
    private static JsReturnObject GeneralAddExcludeLog(int type)
    {
      HttpContext h = HttpContext.Current;

      JsReturnObject jsObj = new JsReturnObject();

      try
      {
        string[] details;
        string servername = h.Request["servername"];
        int enabled = (h.Request["enabledcheck"] == "on" ? 1 : 0);
        string min = h.Request["minhourip"];

        string eventlogstypeval = h.Request["Target"];
        string atypetext = "";
        // Only type 2 reads the Adsi field; every other type reads target and is labelled as a
        // Windows computer.
        if (type == 2)
        {
          eventlogstypeval = h.Request["Adsi"];
          atypetext = "Active Directory Path (Eventlog only)";
        }
        else
        {
          eventlogstypeval = h.Request["target"];
          atypetext = "Windows Computer (Eventlog only)";
        }

        // Any value other than exactly "Minutes", including a missing field, stores "H".
        string min1txt = min == "Minutes" ? "M" : "H";
        string dom = h.Request["DomNetbios"];

        string day = h.Request["txtRecurr"];
        string description = h.Request["Description"];

        // The checksum covers the raw target, domain and recurrence text joined without
        // separators. It is checked before the AD path is trimmed, so the client's checksum must
        // cover the text as submitted.
        if (!General.ValidChecksum(h.Request["chksm"], eventlogstypeval + dom + day))
        {
          return jsObj;
        }
        if (type == 2)
        {
          //remove whitespaces from adsipath
          eventlogstypeval = Utils.SplitTrimAndJoin(eventlogstypeval, new List<string> { ",", "dc", "ou", "cn", "=" });
        }

        const string query = "INSERT INTO tsyslogschedule(Servername,Scantype,Scantarget,Netbiosdomain,EveryXvalue,EveryX,Enabled,Description)VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)";
        // Receives the new row's key from ExecuteInsert; it is used as UniqueInfo and ScheduleID
        // in the links built below.
        int id;
        DB.ExecuteInsert(query, out id, DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", type),
                         DB.NewDBParameter("@p3", eventlogstypeval),
                         DB.NewDBParameter("@p4", dom),
                         DB.NewDBParameter("@p5", day),
                         DB.NewDBParameter("@p6", min1txt),
                         DB.NewDBParameter("@p7", enabled),
                         DB.NewDBParameter("@p8", description));

        UpdateController.Update(UpdateItem.LogSchedule);
        // Type 1 gives 10 and type 2 gives 11. These values go into the scantargetnow and
        // actEditScanTarget links. The computer schedules in GeneralAddIpRange use type + 6
        // instead.
        int scantype = type + 9;
        
        // Fourteen cells in a fixed order: scan-now link, server, id, enabled checkbox, icon, type
        // text, target with domain, description, show-schedule link, two blanks, edit link, delete
        // link, blank. Inserting or reordering a cell shifts every later column. The scan-now link
        // gets disabled='disabled' when enabled is 0. The domain is uppercased only for display;
        // the stored value keeps its case.
        details = new[]
                                  {
                                      "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + scantype +
                                      "&amp;UniqueInfo=" + id + "&amp;Servername=" +
                                      HttpUtility.UrlEncode(servername) +
                                      "' " + (enabled == 0 ? "disabled='disabled'" : "") +
                                      " class='btn scannow scanbtn'><img alt='' src='" + General.PathPrefix() +
                                      "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>",
                                      HttpUtility.HtmlEncode(servername),
                                      id.ToString(),
                                      "<input type='checkbox' class='checkenabled " +
                                            (type == 1 ? "eventlogcomputerscanningenabled" : "eventlogadpathscanningenabled")
                                            + "' name='chkEnabled' " + checked1(enabled) + " title='Enabled'/>",
                                      " <img src='" + General.PathPrefix() + "images/event.png' width='16' height='16' > ",
                                      HttpUtility.HtmlEncode(atypetext),
                                      HttpUtility.HtmlEncode(eventlogstypeval + "(" + dom.ToUpper() + ")"),
                                      HttpUtility.HtmlEncode(description),
                                      "<a href='ShowSchedule.aspx?type=EventlogScan&amp;servername=" +
                                      HttpUtility.UrlEncode(servername) +
                                      "&amp;ScheduleID=" + id +
                                      "' class='ShowIPSchedule showdetails'><img width='9' height='9' src='" +
                                      General.PathPrefix() + "images/expand.gif'>Show schedule</a>",
                                      "",
                                      "",
                                      "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=" + scantype + "&UniqueInfo=" + id + "&amp;Servername=" +
                                      HttpUtility.UrlEncode(servername) +
                                      "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" +
                                      General.PathPrefix() + "images/edit.png'/></a>",
                                      "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" +
                                      General.PathPrefix() + "images/delete16.png'></a>",
                                      ""
                                  };
        jsObj.AddedRows.Add(details);
        // Only types 1 and 2 are audit-logged. The message uses the raw request fields, not the
        // trimmed AD path. HttpRequest lookups ignore case, so "adsi" and "domnetbios" read the
        // same fields as "Adsi" and "DomNetbios".
        int scantypeint = type;
        switch (scantypeint)
        {
          case 1:
            string[] stra = new string[] { "Added Scanning target of type 'Windows computer (eventlog only)' with target '", h.Request["target"], "' and domain '", h.Request["domnetbios"], "'. (Scanning targets)" };
            AuditLog.Log(2, string.Concat(stra), User.Current()); 
            break;

          case 2:
            string[] strb = new string[] { "Added Scanning target of type 'Active directory path (eventlog only)' with adsi path '", h.Request["adsi"], "' and domain '", h.Request["domnetbios"], "'. (Scanning targets)" };
            AuditLog.Log(2, string.Concat(strb), User.Current());
            break;
        }
      }
      catch (Exception ex)
      {
        if (ex.GetType() != typeof(CustomException))
        {
            ErrorLogging.LogToFile(ex);  
        }
        
        jsObj.Error = true;
        jsObj.Emsg = ex.Message;
        // On any failure the result holds one row with the encoded originalvalue, and Emsg carries
        // the exception text for display.
        jsObj.AddedRows.Add(new[] { HttpUtility.HtmlEncode(h.Request["originalvalue"]) });
      }

      return jsObj;
    }

    /// <summary>
    /// Deletes one eventlog schedule by server name and ScheduleID, then signals LogSchedule.
    /// int.Parse runs before the delete, so a missing or non-numeric UniqueInfo throws out of the
    /// method and nothing is deleted.
    /// </summary>
    static void GeneralDelIpLog(HttpContext h)
    {
        string servername = h.Request["servername"];
        int uniqueinformation = int.Parse(h.Request["UniqueInfo"]);

        DB.ExecuteNonQuery("DELETE FROM tsyslogschedule WHERE Servername=@p1 AND ScheduleID=@p2", DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", uniqueinformation));
        UpdateController.Update(UpdateItem.LogSchedule);
    }

    /// <summary>
    /// Updates an existing tsyslogschedule row. It reads different field names than the add path
    /// (UniqueInformation, Netbiosdomain, enabled) and runs no checksum. Scantype is not in the SET
    /// list, so an edit cannot change a schedule between computer and AD path.
    /// </summary>
    private static JsReturnObject GeneralEditIpLog(int type)
    {
      HttpContext h = HttpContext.Current;
      JsReturnObject jsObj = new JsReturnObject();

      try
      {
        string servername = h.Request["servername"];
        // Parsing sits inside the try, so a bad id or recurrence value becomes an error response
        // rather than an unhandled exception.
        int scheduleid = int.Parse(h.Request["UniqueInformation"]);
        string target = "";
        // Type 1 keeps the target as sent. Every other type trims the Adsi field with the same
        // separator list used when adding, so edited AD paths are normalised the same way.
        if (type == 1)
        {
          target = h.Request["target"];
        }
        else
        {
          var chars = new List<string> { ",", "dc", "ou", "cn", "=" };
          target = Utils.SplitTrimAndJoin(h.Request["Adsi"], chars);
        }
        string min1txt = h.Request["minhourip"] == "Minutes" ? "M" : "H";
        string dom = h.Request["Netbiosdomain"];
        string description = h.Request["Description"];
        // Unlike the add path, which stores the recurrence text as sent, this requires txtRecurr
        // to parse as an int; "abc" or an empty field ends in the catch.
        int day = int.Parse(h.Request["txtRecurr"]);
        int enabled = h.Request["enabled"] == "on" ? 1 : 0;


        const string query = "UPDATE tsyslogschedule SET Description=@p7 ,EveryX=@p4, EveryXvalue=@p6,Scantarget=@p3,Netbiosdomain=@p5, Enabled=@p8 WHERE Servername=@p1 AND ScheduleID=@p2";

        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", servername),
                           DB.NewDBParameter("@p2", scheduleid),
                           DB.NewDBParameter("@p4", min1txt),
                           DB.NewDBParameter("@p3", target),
                           DB.NewDBParameter("@p5", dom),
                           DB.NewDBParameter("@p6", day),
                           DB.NewDBParameter("@p7", description),
                           DB.NewDBParameter("@p8", enabled));
        UpdateController.Update(UpdateItem.LogSchedule);
        
        // Five cells: target with uppercased domain, description, schedule id, a blank, and
        // enabled as "0" or "1".
        jsObj.AddedRows.Add(new[]
                                    {
                                        HttpUtility.HtmlEncode(target + "(" +
                                                               dom.ToUpper() + ")"),
                                        HttpUtility.HtmlEncode(description),
                                        scheduleid.ToString(), "","" + enabled
                                    });
      }
      catch (Exception ex)
      {
        if (ex.GetType() != typeof(CustomException))
        {
            ErrorLogging.LogToFile(ex);  
        }
        
        jsObj.Error = true;
        jsObj.Emsg = ex.Message;
        jsObj.AddedRows.Add(new[] { HttpUtility.HtmlEncode(h.Request["originalvalue"]) });
      }

      return jsObj;
    }

    /// <summary>
    /// Inserts a weekly computer scan schedule into tsysAdsischedule, with seven day flags and
    /// seven time strings. At least one day must be ticked. On a checksum mismatch it returns an
    /// empty result without error, and no insert or audit entry happens.
    /// </summary>
    private static JsReturnObject GeneralAddIpRange(int type)
    {
      HttpContext h = HttpContext.Current;
      JsReturnObject jsObj = new JsReturnObject();

      try
      {
        string servername = h.Request["Servername"];
        string target = "";
        string atypetext = "";
        string pic = "";
        // Only ScanCategory.AdPathComputerScan reads the Adsi field; every other type is treated
        // as a Windows computer target. These icon paths are relative, while the cells built later
        // use General.PathPrefix.
        if (type == (int)ScanCategory.AdPathComputerScan)
        {
          target = h.Request["Adsi"];
          atypetext = "Active Directory Computer Path";
          pic = " <img src='../../images/ou.gif' width='16' height='16' > ";
        }
        else
        {
          target = h.Request["Target"];
          atypetext = "Windows Computer";
          pic = " <img src='../../images/cok.png' width='16' height='16' > ";
        }

        string dom = h.Request["DomNetbios"];
        int enabled = (h.Request["enabledcheck"] == "on" ? 1 : 0);
        int mon = (h.Request["chMon"] == "on" ? 1 : 0);
        int tue = (h.Request["chTue"] == "on" ? 1 : 0);
        int wed = (h.Request["chWed"] == "on" ? 1 : 0);
        int thu = (h.Request["chThu"] == "on" ? 1 : 0);
        int fri = (h.Request["chFri"] == "on" ? 1 : 0);
        int sat = (h.Request["chSat"] == "on" ? 1 : 0);
        int sun = (h.Request["chSun"] == "on" ? 1 : 0);

        // Each ticked box adds 1. With only chWed ticked the sum is 1 and the insert goes ahead;
        // with none ticked the sum is 0 and a plain Exception is thrown. Because that is not a
        // CustomException, the catch also writes it to the log file.
        if ((mon + tue + wed + thu + fri + sat + sun) == 0)
        {
          throw new Exception("No schedule has been defined. \n Please enter a valid schedule.");
        }

        string monstr = h.Request["txtMon"];
        string tuestr = h.Request["txtTue"];
        string wedstr = h.Request["txtWed"];
        string thustr = h.Request["txtThu"];
        string fristr = h.Request["txtFri"];
        string satstr = h.Request["txtSat"];
        string sunstr = h.Request["txtSun"];

        string description = h.Request["Description"];
        String validcheck = h.Request["chksm"];


        // The checksum covers the raw target, the domain and all seven time strings joined in
        // Monday-to-Sunday order. Changing that order on either side makes every request fail the
        // check.
        if (General.ValidChecksum(validcheck, target + dom +
                                              monstr + tuestr + wedstr + thustr + fristr + satstr + sunstr))
        {
          if (type == (int)ScanCategory.AdPathComputerScan)
          {
            //remove whitespaces from adsipath
            target = Utils.SplitTrimAndJoin(target, new List<string> { ",", "dc", "ou", "cn", "=" });
          }
          const string query = "INSERT INTO tsysAdsischedule(Servername,Scantarget,Scantype,Netbiosdomain,Enabled,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,Description) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@p20)";
          int id;
          // Day1 to Day7 hold the Monday-to-Sunday flags as 0 or 1, and Day1time to Day7time hold
          // the matching time text as submitted.
          DB.ExecuteInsert(query, out id, DB.NewDBParameter("@p1", servername),
                           DB.NewDBParameter("@p2", target),
                           DB.NewDBParameter("@p3", type),
                           DB.NewDBParameter("@p4", dom),
                           DB.NewDBParameter("@p5", enabled),
                           DB.NewDBParameter("@p6", mon),
                           DB.NewDBParameter("@p7", tue),
                           DB.NewDBParameter("@p8", wed),
                           DB.NewDBParameter("@p9", thu),
                           DB.NewDBParameter("@p10", fri),
                           DB.NewDBParameter("@p11", sat),
                           DB.NewDBParameter("@p12", sun),
                           DB.NewDBParameter("@p13", monstr),
                           DB.NewDBParameter("@p14", tuestr),
                           DB.NewDBParameter("@p15", wedstr),
                           DB.NewDBParameter("@p16", thustr),
                           DB.NewDBParameter("@p17", fristr),
                           DB.NewDBParameter("@p18", satstr),
                           DB.NewDBParameter("@p19", sunstr),
                           DB.NewDBParameter("@p20", description));
          UpdateController.Update(UpdateItem.ScheduledComputerScanning);
          // Type 1 gives 7 and type 2 gives 8, which keeps these link types apart from the
          // eventlog values 10 and 11 produced by type + 9.
          int scantype = (type + 6);
          // Same fourteen-cell layout as the eventlog row, so both kinds of schedule render in the
          // same columns. The checkbox class is chosen by comparing against
          // ScanCategory.WindowsComputerScan, while the audit switch below uses the literal cases
          // 1 and 2.
          string[] details = new[]
                                  {

                                      "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type="+scantype+"&amp;UniqueInfo=" + id + "&amp;Servername=" +
                                      HttpUtility.UrlEncode(servername) +
                                      "' " + (enabled == 0 ? "disabled='disabled'" : "") +
                                      " class='btn scannow scanbtn'><img alt='' src='" + General.PathPrefix() +
                                      "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>",
                                      HttpUtility.HtmlEncode(servername),
                                      id.ToString(),
                                      "<input type='checkbox' class='checkenabled " +
                                            (type == (int)ScanCategory.WindowsComputerScan ? "windowscomputerscanningenabled" : "adcomputerpathscanningenabled")
                                            + "' name='chkEnabled' " + checked1(enabled) + " title='Enabled'/>",
                                      pic,
                                      HttpUtility.HtmlEncode(atypetext),
                                      HttpUtility.HtmlEncode(target + "(" + dom.ToUpper() + ")"),
                                      HttpUtility.HtmlEncode(description),
                                      "<a href='ShowSchedule.aspx?type=Adsischedule&amp;servername=" +
                                      HttpUtility.UrlEncode(servername) +
                                      "&amp;ScheduleID=" + id +
                                      "' class='ShowIPSchedule showdetails'><img width='9' height='9' src='" +
                                      General.PathPrefix() + "images/expand.gif'>Show schedule</a>",
                                      "",
                                      "",
                                      "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=" + scantype + "&UniqueInfo=" + id + "&amp;Servername=" +
                                      HttpUtility.UrlEncode(servername) +
                                      "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" +
                                      General.PathPrefix() + "images/edit.png'/></a>",
                                      "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" +
                                      General.PathPrefix() + "images/delete16.png'></a>",
                                      ""
                                  };
          jsObj.AddedRows.Add(details);
          int scantypeint = type;
          switch (scantypeint)
          {
            case 1:
              string[] stra = new string[] { "Added Scanning target of type 'Windows computer' with target '", h.Request["target"], "' and domain '", h.Request["domnetbios"], "'. (Scanning targets)" };

              AuditLog.Log(2, string.Concat(stra), User.Current());
              break;

            case 2:
              string[] strb = new string[] { "Added Scanning target of type 'Active directory computer path' with Adsi path '", h.Request["adsi"], "' and domain '", h.Request["domnetbios"], "'. (Scanning targets)" };
              AuditLog.Log(2, string.Concat(strb), User.Current());
              break;
          }
        }
      }
      catch (Exception ex)
      {
        if (ex.GetType() != typeof(CustomException))
        {
            ErrorLogging.LogToFile(ex);  
        }
        
        jsObj.Error = true;
        jsObj.Emsg = ex.Message;
        jsObj.AddedRows.Add(new[] { HttpUtility.HtmlEncode(h.Request["originalvalue"]) });
      }
      return jsObj;
    }


    /// <summary>
    /// Deletes one computer schedule by server name and ScheduleID, then signals
    /// ScheduledComputerScanning. A bad UniqueInfo throws before the delete runs.
    /// </summary>
    static void GeneralDelIpRange(HttpContext h)
    {
        string servername = h.Request["servername"];
        int uniqueinformation = int.Parse(h.Request["UniqueInfo"]);

        DB.ExecuteNonQuery("DELETE FROM tsysAdsischedule WHERE Servername=@p1 AND ScheduleID=@p2", DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", uniqueinformation));
        UpdateController.Update(UpdateItem.ScheduledComputerScanning);
    }

    /// <summary>
    /// Updates a tsysAdsischedule row, including Scantype, so an edit can switch between Windows
    /// computer and AD path. Day flags come from chkDay1 to chkDay7, not the chMon-style names used
    /// when adding. There is no zero-day check, so an edit can store a schedule with every day off.
    /// </summary>
    private static JsReturnObject GeneralEditIpRange(int type)
    {
      HttpContext h = HttpContext.Current;
      JsReturnObject jsObj = new JsReturnObject();

      try
      {
        string servername = h.Request["servername"];
        int scheduleid = int.Parse(h.Request["UniqueInfo"]);

        int mon = (h.Request["chkDay1"] == "on" ? 1 : 0);
        int tue = (h.Request["chkDay2"] == "on" ? 1 : 0);
        int wed = (h.Request["chkDay3"] == "on" ? 1 : 0);
        int thu = (h.Request["chkDay4"] == "on" ? 1 : 0);
        int fri = (h.Request["chkDay5"] == "on" ? 1 : 0);
        int sat = (h.Request["chkDay6"] == "on" ? 1 : 0);
        int sun = (h.Request["chkDay7"] == "on" ? 1 : 0);

        string monstr = h.Request["txtMon"];
        string tuestr = h.Request["txtTue"];
        string wedstr = h.Request["txtWed"];
        string thustr = h.Request["txtThu"];
        string fristr = h.Request["txtFri"];
        string satstr = h.Request["txtSat"];
        string sunstr = h.Request["txtSun"];
        int enabled = (h.Request["Enabled"] == "on" ? 1 : 0);

        string target = "";
        // Only ScanCategory.WindowsComputerScan keeps the raw target; every other type trims the
        // Adsi field.
        if (type == (int)ScanCategory.WindowsComputerScan)
        {
          target = h.Request["target"];
        }
        else
        {
          var chars = new List<string> { ",", "dc", "ou", "cn", "=" };
          target = Utils.SplitTrimAndJoin(h.Request["Adsi"], chars);
        }

        string description = h.Request["Description"];
        // If Netbiosdomain is absent, the generic value field supplies the domain.
        string dom = (h.Request["Netbiosdomain"] ?? h.Request["value"]);

        const string query = "UPDATE tsysAdsischedule SET Scantarget=@p3,Netbiosdomain=@p5, Description=@p6, Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, Scantype=@p21, Enabled=@p22 WHERE Servername=@p1 AND ScheduleID=@p2";

        DB.ExecuteNonQuery(query, DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", scheduleid),
          DB.NewDBParameter("@p3", target),
          DB.NewDBParameter("@p5", dom),
          DB.NewDBParameter("@p6", description),
          DB.NewDBParameter("@p7", mon),
          DB.NewDBParameter("@p8", tue),
          DB.NewDBParameter("@p9", wed),
          DB.NewDBParameter("@p10", thu), DB.NewDBParameter("@p11", fri),
          DB.NewDBParameter("@p12", sat), DB.NewDBParameter("@p13", sun), DB.NewDBParameter("@p14", monstr),
          DB.NewDBParameter("@p15", tuestr), DB.NewDBParameter("@p16", wedstr), DB.NewDBParameter("@p17", thustr),
          DB.NewDBParameter("@p18", fristr), DB.NewDBParameter("@p19", satstr), DB.NewDBParameter("@p20", sunstr),
          DB.NewDBParameter("@p21", type), DB.NewDBParameter("@p22", enabled));
        UpdateController.Update(UpdateItem.ScheduledComputerScanning);

        // Returns the same five cells as the eventlog edit path: target with domain, description,
        // id, a blank, and the enabled flag.
        jsObj.AddedRows.Add(new[]
                                    {
                                        HttpUtility.HtmlEncode(target+"(" +
                                                               dom.ToUpper() + ")"),
                                        HttpUtility.HtmlEncode(description), scheduleid.ToString(),"","" + enabled 
                                       
                                    });
      }
      catch (Exception ex)
      {
        if (ex.GetType() != typeof(CustomException))
        {
            ErrorLogging.LogToFile(ex);  
        }
        
        jsObj.Error = true;
        jsObj.Emsg = ex.Message;
        jsObj.AddedRows.Add(new[] { HttpUtility.HtmlEncode(h.Request["originalvalue"]) });
      }

      return jsObj;
    }



    /// <summary>
    /// Deletes one IP exclusion matched on server name and exact IP address text, then signals the
    /// IpExcluxions update. An address that matches no row deletes nothing and still signals the
    /// update.
    /// </summary>
    static void GeneralDelIpExclude()
    {
      HttpContext h = HttpContext.Current;
      
      string servername = h.Request["servername"];
      string ipaddress = h.Request["Ipaddress"];
      
      DB.ExecuteNonQuery("DELETE FROM tsysIPExclude WHERE Servername=@p1 AND IPaddress=@p2", DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", ipaddress));
      UpdateController.Update(UpdateItem.IpExcluxions);
    }

  }
}
