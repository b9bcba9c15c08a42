/*
 * Handles requests that change scanning targets: it updates an IP scan range, adds a workgroup,
 * adds an Active Directory domain along with its OUs and sites, removes a workgroup and updates a
 * workgroup. Each method reads its input from the current HTTP request and writes to a table
 * through DB using named parameters. It then calls UpdateController.Update with the UpdateItem
 * values for the tables it touched. The methods that return a JsReturnObject put the cells for one
 * table row into AddedRows on success, with user text HTML-encoded. On failure they set Error and
 * Emsg, and turn unique-key violations from SQL Server (2601, 2627) or SQL Server Compact (25016)
 * into a readable duplicate message. RemoveWorkgroup catches nothing, so its exceptions reach its
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Security.Principal;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Controllers;
namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {   
        #region Private methods

        /// <summary>
        /// Update an IP range
        /// </summary>
        private static JsReturnObject UpdateIpRange()
        {
            // All input is read from the current request, so this method only works inside a
            // request.
            HttpContext Context = HttpContext.Current;

            var retVal = new JsReturnObject();
            try
            {
                // These checks count characters before anything is parsed. PingTimeout allows at
                // most two characters (for example "99") and each port at most five (for example
                // "65535"). If a field is missing, reading Length throws a NullReferenceException,
                // which the general catch below logs and reports.
                if (Context.Request["PingTimeout"].Length > 2)
                {
                    // A CustomException message reaches the user through Emsg, and the general
                    // catch does not log it to file.
                    throw new CustomException("Ping Time-out is too big. Please enter a smaller number.", "");
                }
                if (Context.Request["SSHPort"].Length > 5)
                {
                    throw new CustomException("SSH port is too big. Please enter a smaller number.", "");
                }
                if (Context.Request["SIPPort"].Length > 5)
                {
                    throw new CustomException("SIP port is too big. Please enter a smaller number.", "");
                }

                var newservername = HttpUtility.UrlDecode(Context.Request["servername"]);
                var uniqueInfo = Context.Request["UniqueInfo"].Split('-');//split the ip address up, if the ip is in a correct format
                var fullip = uniqueInfo[1] ?? Regex.Replace(Context.Request["originalvalue"], "0*([0-9]+)",
                    "${1}");
                var originalip = uniqueInfo[0] ?? Regex.Replace(Context.Request["originalvalue"], "0*([0-9]+)",
                    "${1}");

                var ipend = Context.Request["Ipend"] ?? Regex.Replace(Context.Request["value"], "0*([0-9]+)",
                    "${1}");

                // Ipstart uses the same fallback and zero-stripping as Ipend above.
                var ipstart = Context.Request["Ipstart"] ?? Regex.Replace(Context.Request["value"], "0*([0-9]+)",
                    "${1}");

                var SSHport = Context.Request["SSHport"] ?? Context.Request["value"];
                var SIPport = Context.Request["SIPport"] ?? Context.Request["value"];

                // Int32.Parse throws FormatException for text that is not a number, such as "1a".
                // That exception is not a CustomException, so the catch below logs it.
                var pingtimeout = Int32.Parse(Context.Request["PingTimeout"]);
                // A checked checkbox posts "on" and an unchecked one posts nothing. Each flag
                // therefore becomes 1 only for the exact string "on", and 0 in every other case.
                var chknewwinonly = Context.Request["chNewWindowsOnly"] == "on" ? 1 : 0;
                var chkwindows = Context.Request["chWindows"] == "on" ? 1 : 0;
                var chkNoSsh = Context.Request["chNoSSH"] == "on" ? 1 : 0;
                var chkSavedPingedId = Context.Request["savePingedId"] == "on" ? 1 : 0;
                var chkping = Context.Request["chPing"] == "on" ? 1 : 0;
                // chkDay1 to chkDay7 fill columns Day1 to Day7. They pair with txtMon to txtSun,
                // which fill Day1time to Day7time in that order, so Day1 goes with Monday's time.
                var chkday1 = Context.Request["chkDay1"] == "on" ? 1 : 0;
                var chkday2 = Context.Request["chkDay2"] == "on" ? 1 : 0;
                var chkday3 = Context.Request["chkDay3"] == "on" ? 1 : 0;
                var chkday4 = Context.Request["chkDay4"] == "on" ? 1 : 0;
                var chkday5 = Context.Request["chkDay5"] == "on" ? 1 : 0;
                var chkday6 = Context.Request["chkDay6"] == "on" ? 1 : 0;
                var chkday7 = Context.Request["chkDay7"] == "on" ? 1 : 0;
                var txtmon = Context.Request["txtMon"];
                var txttue = Context.Request["txtTue"];
                var txtwed = Context.Request["txtWed"];
                var txtthu = Context.Request["txtThu"];
                var txtfri = Context.Request["txtFri"];
                var txtsat = Context.Request["txtSat"];
                var txtsun = Context.Request["txtSun"];
                // A missing field is turned into "" before the comparison, so it gives 0.
                var chkrecur = (Context.Request["chRecurringip"] ?? "") == "on" ? 1 : 0;
                var txtrecur = Context.Request["txtRecurr"] ?? "";
                var enabled = Context.Request["Enabled"] == "on" ? 1 : 0;
                // Minutes is 1 only when minhourip is exactly "Minutes". The recurrence number in
                // txtRecurr is stored in Waittime.
                var minhour = (Context.Request["minhourip"] ?? "") == "Minutes" ? 1 : 0;
                var description = Context.Request["Description"] ?? Context.Request["value"];
                // The WHERE clause matches the server name and the original start and end, so the
                // range itself can change during the update. A unique-key violation raised here is
                // reported below as a duplicate range.
                var exists =
                    "UPDATE tsysIPScanRanges SET Ipstart = @p1, Ipend = @p2, Enabled = @p3, PingTimeout = @p4, IPIgnoreWindows = @p5, DontPing = @p6, Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, NoSSH =@p21, Recurring = @p22, Minutes = @p23, Waittime = @p24, SSHport = @p25, SIPPort = @p26, SavePingedIP = @p27, Description = @p28, IPIgnoreKnownWindows = @p29 WHERE Servername=@p30 AND Ipstart=@p31 AND Ipend=@p32";

                // The request fields do not map to column names one to one: chWindows goes to
                // IPIgnoreWindows, chPing to DontPing, and chNewWindowsOnly to
                // IPIgnoreKnownWindows.
                var parameters = new[]
                                     {DB.NewDBParameter("@p30", newservername),
                                     DB.NewDBParameter("@p31", originalip),
                                     DB.NewDBParameter("@p32", fullip),
                                    DB.NewDBParameter("@p1", ipstart),
                                                                     DB.NewDBParameter("@p2", ipend),
                                                                     DB.NewDBParameter("@p3", enabled),
                                                                     DB.NewDBParameter("@p4", pingtimeout),
                                                                     DB.NewDBParameter("@p5", chkwindows),
                                                                     DB.NewDBParameter("@p6", chkping),
                                                                     DB.NewDBParameter("@p7", chkday1),
                                                                     DB.NewDBParameter("@p8", chkday2),
                                                                     DB.NewDBParameter("@p9", chkday3),
                                                                     DB.NewDBParameter("@p10", chkday4),
                                                                     DB.NewDBParameter("@p11", chkday5),
                                                                     DB.NewDBParameter("@p12", chkday6),
                                                                     DB.NewDBParameter("@p13", chkday7),
                                                                     DB.NewDBParameter("@p14", txtmon),
                                                                     DB.NewDBParameter("@p15", txttue),
                                                                     DB.NewDBParameter("@p16", txtwed),
                                                                     DB.NewDBParameter("@p17", txtthu),
                                                                     DB.NewDBParameter("@p18", txtfri),
                                                                     DB.NewDBParameter("@p19", txtsat),
                                                                     DB.NewDBParameter("@p20", txtsun),
                                                                     DB.NewDBParameter("@p21", chkNoSsh),
                                                                     DB.NewDBParameter("@p22", chkrecur),
                                                                     DB.NewDBParameter("@p23", minhour),
                                                                     DB.NewDBParameter("@p24", txtrecur),
                                                                     DB.NewDBParameter("@p25", SSHport),
                                                                     DB.NewDBParameter("@p26", SIPport),
                                                                     DB.NewDBParameter("@p27", chkSavedPingedId),
                                                                     DB.NewDBParameter("@p28", description),
                                                                     DB.NewDBParameter("@p29", chknewwinonly)};

                DB.ExecuteNonQuery(exists, parameters);
                // The IpScanRanges change is signalled only after the UPDATE has run without
                // throwing.
                UpdateController.Update(UpdateItem.IpScanRanges);

                var scantarget = ipstart + "-" + ipend;
                // The code expects EstimateScanTime to return "time,color": parts[0] is shown in
                // the tooltip and parts[1] picks the colour. A result with no comma makes parts[1]
                // throw.
                string scanTime = EstimateScanTime(ipstart, ipend, newservername);
                // By default, the first cell shows the range in black with no icon.
                var id = @"<span style='color:#000000'>" + HttpUtility.HtmlEncode(scantarget) + @"</span>";

                var parts = scanTime.Split(',');
                // For the colour "#FF0000", the range is drawn in red and a help icon is added.
                // Its rel attribute carries the estimated time from parts[0].
                if (parts[1] == "#FF0000") id = @"<span style='color:#FF0000; float:left;'>" +
                    HttpUtility.HtmlEncode(scantarget)
                    + @"</span><img align='absmiddle' class='infoImageBalloon' style='cursor: help;float:right;' src='" +
                    General.PathPrefix() + "images/unknown16.png' width='10' height='10' rel='EEstimate scanning time is " +
                    parts[0]
                    + @"'/>";
                // The id is looked up by the new start and end, because once the update has run
                // the row is keyed by those values and no longer by the original ones.
                const string sql =
                    "SELECT IprangeID FROM tsysIPScanRanges WHERE Servername=@p30 AND Ipstart=@p31 AND Ipend=@p32";

                var sqlparameters = new[]
                                     {
                                     DB.NewDBParameter("@p30", newservername),
                                     DB.NewDBParameter("@p31", ipstart),
                                     DB.NewDBParameter("@p32", ipend)
                                    };

                // The IprangeID is passed as a string so that the credential mappings for this IP
                // range are refreshed.
                int ipScanTargetId = ((int)DB.ExecuteScalar(sql, sqlparameters));
                CredentialMappingsController.UpdateMapping(CredentialMappingType.IPRange, ipScanTargetId.ToString());

                // The success row has five cells: the coloured target, the description, the range,
                // an edit link, and the enabled flag as "0" or "1".
                retVal.AddedRows.Add(new[]
                                         {
                                             id,
                                             HttpUtility.HtmlEncode(description),
                                             HttpUtility.HtmlEncode(ipstart + "-" + ipend),
                                             "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=3&UniqueInfo=" +
                                             HttpUtility.UrlEncode(ipstart + "-" + ipend) + "&amp;Servername=" + HttpUtility.UrlEncode(newservername) + @"' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + @"images/edit.png'/></a>",
                                             enabled.ToString()
                                         });
            }
            catch (SqlException sex)
            {
                retVal.Error = true;
                // SQL Server error 2601 is a duplicate key in a unique index, and 2627 is a
                // violation of a unique or primary key constraint. Both are reported as a
                // duplicate range.
                if (sex.Errors[0].Number == 2601 || sex.Errors[0].Number == 2627)
                {
                    retVal.Emsg =
                        "This IP range already exists! \n Please enter a unique IP range.";
                }
                else
                {
                    // Any other SQL error is shown with its code and message and is not written to
                    // the error log file.
                    retVal.Emsg = sex.ErrorCode + ": " + sex.Message;
                }
            }
            catch (SqlCeException sex)
            {
                retVal.Error = true;
                // SQL Server Compact reports a duplicate value in a unique index as native error
                // 25016.
                if (sex.Errors[0].NativeError == 25016)
                {
                    retVal.Emsg =
                        "This IP range already exists! \n Please enter a unique IP range.";
                }
                else
                {
                    retVal.Emsg = sex.ErrorCode + ": " + sex.Message;
                }
            }
            catch (Exception ex)
            {
                // Only unexpected exceptions are logged. A CustomException is a validation message
                // meant for the user.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                retVal.Error = true;
                retVal.Emsg = ex.Message;
                // On failure, AddedRows holds a single cell: the HTML-encoded originalvalue from
                // the request.
                retVal.AddedRows.Add(new[] { HttpUtility.HtmlEncode(Context.Request["originalvalue"]) });
            }
            return retVal;
        }
        /// <summary>
        /// Add a new Workgroup
        /// </summary>
        private static JsReturnObject AddWorkgroup()
        {
            var retVal = new JsReturnObject();
            HttpContext Context = HttpContext.Current;

            // These request reads happen outside the try, so only the insert, the row building and
            // the audit log are covered by the catch blocks.
            var newservername = HttpUtility.UrlDecode(Context.Request["Servername"]);
            var workgroup = Context.Request["WorkgroupTxt"];
            var enabled = Context.Request["enabledcheck"] == "on" ? 1 : 0;

            var description = Context.Request["Description"];
            try
            {
                // A workgroup is identified by server name plus workgroup name. This pair is used
                // later by RemoveWorkgroup and UpdateWorkgroup.
                const string sql =
                    "INSERT INTO tsysASWorkgroups(Servername, Workgroup, Description, Enabled) VALUES(@p1,@p2,@p3,@p4)";

                var parameters = new[]
													  {
															DB.NewDBParameter("@p1", newservername),
															DB.NewDBParameter("@p2", workgroup),
															DB.NewDBParameter("@p3", description),
															DB.NewDBParameter("@p4", enabled)
														};

                DB.ExecuteNonQuery(sql, parameters);
                // The workgroup change is signalled only after the insert has succeeded.
                UpdateController.Update(UpdateItem.AsWorkgroups);
                // The row has fourteen cells. The scan-now link gets disabled='disabled' when
                // enabled is 0, and the checkbox carries the output of checked1(enabled). The
                // workgroup name is URL-encoded in links and HTML-encoded in text and attributes.
                retVal.AddedRows.Add(new[] 											 
											 {
                                                 "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=2&amp;UniqueInfo=" + 
                                                 HttpUtility.UrlEncode(workgroup) + 
                                                 "&amp;Servername=" + 
                                                 HttpUtility.UrlEncode(newservername) + "' rel='" + HttpUtility.HtmlEncode(workgroup) +
                                                 "' " + (enabled == 0 ? "disabled='disabled'" : "") + " class='btn scannow scanbtn'><img alt='' src='" + 
                                                 General.PathPrefix() +
                                                 "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>",
												 HttpUtility.HtmlEncode(newservername),
												 HttpUtility.HtmlEncode(workgroup),
												 "<input type='checkbox' class='checkenabled workgroupscanningenabled' name='chkEnabled' " +checked1(enabled)+ " title='Enabled'/>",
												"<img src='" + General.PathPrefix() + "images/workgroup.png' width='16' height='16'>",
                                                 "Workgroup",
                                                 HttpUtility.HtmlEncode(workgroup),
                                                 HttpUtility.HtmlEncode(description),
                                                 "Autoscan",
                                                 "",
												"",
												"<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=2&UniqueInfo=" + HttpUtility.UrlEncode(workgroup) + "&amp;Servername=" + HttpUtility.UrlEncode(newservername) + @"' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + @"images/edit.png'/></a>",
												"<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
												""
											 });

                // The audit entry is written only after both the insert and the row building have
                // succeeded, and it holds the workgroup name as posted.
                AuditLog.Log(2, "Added Scanning target of type 'Workgroup' with name '" + workgroup + "'. (Scanning targets)", User.Current());
            }
            catch (SqlException sex)
            {
                retVal.Error = true;
                // These duplicate-key numbers match the ones in UpdateIpRange. Here they lead to a
                // duplicate-workgroup message.
                if (sex.Errors[0].Number == 2601 || sex.Errors[0].Number == 2627)
                {
                    retVal.Emsg =
                        "This workgroup already exists! \n Please enter a unique workgroup.";
                }
                else
                {
                    retVal.Emsg = sex.ErrorCode + ": " + sex.Message;
                }
            }
            catch (SqlCeException sex)
            {
                retVal.Error = true;
                // This is the SQL Server Compact form of the same duplicate check, using native
                // error 25016.
                if (sex.Errors[0].NativeError == 25016)
                {
                    retVal.Emsg =
                        "This workgroup already exists! \n Please enter a unique workgroup.";
                }
                else
                {
                    retVal.Emsg = sex.ErrorCode + ": " + sex.Message;
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, only exceptions that are not CustomException are
                // written to the error log file.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                retVal.Error = true;
                retVal.Emsg = ex.Message;
                // On failure the single cell is the HTML-encoded originalvalue, in the same form
                // as in UpdateIpRange.
                retVal.AddedRows.Add(new[] { HttpUtility.HtmlEncode(Context.Request["originalvalue"]) });
            }
            return retVal;
        }
        /// <summary>
        /// Add a new Domain
        /// </summary>
        private static JsReturnObject AddDomain()
        {
            var retVal = new JsReturnObject();
            HttpContext Context = HttpContext.Current;

            try
            {
                // Everything, including the request reads, is inside the try. A missing ous or
                // sites field causes a NullReferenceException on Split, and the general catch logs
                // and reports it.
                var newservername = HttpUtility.UrlDecode(Context.Request["Servername"]);
                var domainname = Context.Request["DomDNS"];
                var domainnbname = Context.Request["DomNetbios"];
                var description = Context.Request["Description"];
                var enabled = Context.Request["enabledcheck"] == "on" ? 1 : 0;
                // OUs arrive as one string separated by '$'. Empty pieces are skipped by the check
                // in the loop below.
                var ous = Context.Request["ous"].Split('$');
                var arraydomdns = domainname.Split('.');
                var domdns = "";
                var DomNetbios = Context.Request["DomNetbios"];
                // Every DNS label gets a leading comma and "dc=": "corp.example.com" becomes
                // ",dc=corp,dc=example,dc=com". Trim removes only whitespace, so the leading comma
                // stays.
                foreach (var i in arraydomdns)
                {
                    domdns += ",";
                    domdns = domdns + "dc=" + i;
                }
                domdns = domdns.Trim().ToLower();
                foreach (var s in ous)
                {
                    // An entry is skipped when nothing is left after lowercasing it, removing the
                    // domain suffix, removing commas and trimming. For example, "" is skipped,
                    // while "OU=Sales,DC=corp,DC=example,DC=com" leaves "ou=sales" and is kept.
                    if ((s.ToLower().Replace(domdns, "").Replace(",", "")).Trim() != "")
                    {
                        // The joined OU is lowercased, any copy of the domain suffix is removed,
                        // and the suffix is then added once at the end. So if SplitTrimAndJoin
                        // gives "OU=Sales,DC=corp,DC=example,DC=com", the stored value is
                        // "ou=sales,dc=corp,dc=example,dc=com".
                        var updatedans = Utils.SplitTrimAndJoin(s, new List<string> { ",", "dc", "ou", "cn", "=" }).ToLower().Replace(domdns, "") + domdns;
                        const string sqlou = "INSERT INTO tsysASOU(OU, Servername) VALUES(@p1,@p2)";

                        var parametersou = new[]
                                            {
                                                DB.NewDBParameter("@p1", updatedans),
                                                DB.NewDBParameter("@p2", newservername)
                                            };
                        // Each OU is inserted on its own, so a failure partway through leaves the
                        // earlier OUs in the table.
                        DB.ExecuteNonQuery(sqlou, parametersou);
                    }
                }

                // OU changes are signalled once, after the whole OU loop has finished.
                UpdateController.Update(UpdateItem.AsOU);

                // Sites are also separated by '$'. Each non-empty site is stored with the NetBIOS
                // name posted in DomNetbios.
                var sites = Context.Request["sites"].Split('$');

                foreach (var s in sites)
                {
                    if (s != "")
                    {
                        const string sqlsite =
                            "INSERT INTO tsysASSites(Servername, Sitename, NetbiosName) VALUES(@p1,@p2,@p3)";

                        var parameterssite = new[]
                                                 {
                                                     DB.NewDBParameter("@p1", newservername),
                                                     DB.NewDBParameter("@p2", s),
                                                     DB.NewDBParameter("@p3", DomNetbios)
                                                 };

                        DB.ExecuteNonQuery(sqlsite, parameterssite);
                    }
                }
                // Site changes are signalled after the site loop, still before the checksum check.
                UpdateController.Update(UpdateItem.ASSites);


                // The domain row is inserted only when chksm is valid for the DNS name followed by
                // the NetBIOS name. The OUs and sites above are inserted whether or not it passes.
                // If it fails, the method returns with no rows and with Error still false.
                if (General.ValidChecksum(Context.Request["chksm"], domainname + domainnbname))
                {
                        const string sql =
                            "INSERT INTO tsysASDomains(Servername, Domainname, Netbiosname, Description, Enabled) VALUES(@p1,@p2,@p3,@Description,@p4)";

                        var parameters = new[]
                                                   {
															DB.NewDBParameter("@p1", newservername),
															DB.NewDBParameter("@p2", domainname),
															DB.NewDBParameter("@p3", domainnbname),
															DB.NewDBParameter("@Description", description),
															DB.NewDBParameter("@p4", enabled)
														};

                        // The domain is stored with its DNS name, its NetBIOS name as posted, the
                        // description and the 0 or 1 enabled flag.
                        DB.ExecuteNonQuery(sql, parameters);

                        // Both the domain list and domain user scanning are signalled after the
                        // domain insert.
                        UpdateController.Update(UpdateItem.AsDomains, UpdateItem.DomainUserScanning);

                        // In this row, the DNS name and the NetBIOS name are joined with "|||" in
                        // the key cell, in UniqueInfo and in the options link. The display cell
                        // shows the NetBIOS name in upper case inside brackets.
                        retVal.AddedRows.Add(new[]
											 { 
                                                 "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=1&amp;UniqueInfo=" + HttpUtility.UrlEncode(domainname) +
                                                 "&amp;Servername=" + HttpUtility.UrlEncode(newservername) + "' " + (enabled == 0 ? "disabled='disabled'" : "") + " class='btn scannow scanbtn'><img alt='' src='" + General.PathPrefix() + "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>",
                                                  HttpUtility.HtmlEncode(newservername),  
                                                  HttpUtility.HtmlEncode(domainname + "|||" + domainnbname),
                                                  "<input type='checkbox' class='checkenabled activescanningenabled' name='chkEnabled' " + checked1(enabled) + " title='Enabled'/>",                                                 
                                                  "<img src='" + General.PathPrefix() + "images/domain.gif' width='16' height='16'>",
                                                 "Active Directory Domain",
                                                 HttpUtility.HtmlEncode(domainname + "(" + domainnbname.ToUpper() + ")"),
                                                 HttpUtility.HtmlEncode(description),
                                                 "Active scanning",
                                                 "<span class='lock'><a href='ShowOptions.aspx?type=ActiveScanning&amp;at=1&amp;Domain=" +
                                                 HttpUtility.UrlEncode(domainname) + "|||" + HttpUtility.UrlEncode(domainnbname) + "&amp;Servername=" +
                                                 HttpUtility.UrlEncode(newservername) + @"' class='ShowAssetGroupOptions showdetails'><img width='9' height='9' src='" + General.PathPrefix() + @"images/expand.gif' style='padding-top:1px'/>&nbsp;Show options</a></span>",
                                                 "",
                                                 "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=1&UniqueInfo=" + HttpUtility.UrlEncode(domainname)
                                                 + "|||" + HttpUtility.UrlEncode(domainnbname) + "&amp;Servername=" + HttpUtility.UrlEncode(newservername) +
                                                 @"' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + @"images/edit.png'/></a>", "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
                                                 ""
											 });
                        // The audit entry names the domain by its DNS name as posted.
                        AuditLog.Log(2, "Added Scanning target of type 'Active directory domain' with name '" + domainname + "'. (Scanning targets)", User.Current());
                }
            }
            catch (SqlException sex)
            {
                retVal.Error = true;
                // A duplicate key from any of the OU, site or domain inserts ends up here and gets
                // this same DNS-name message.
                if (sex.Errors[0].Number == 2601 || sex.Errors[0].Number == 2627)
                {
                    retVal.Emsg =
                        "This DNS name already exists! \n Please enter a unique DNS name.";
                }
                else
                {
                    retVal.Emsg = sex.ErrorCode + ": " + sex.Message;
                }
            }
            catch(SqlCeException sex)
            {
                retVal.Error = true;
                // This is the SQL Server Compact form of the same duplicate check, using native
                // error 25016.
                if(sex.Errors[0].NativeError == 25016)
                {
                    retVal.Emsg =
                        "This DNS name already exists! \n Please enter a unique DNS name.";
                }
                else
                {
                    retVal.Emsg = sex.ErrorCode + ": " + sex.Message;
                }
            }
            catch (Exception ex)
            {
                
                // Only exceptions that are not CustomException are written to the error log file.
                if (ex.GetType() != typeof (CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                retVal.Error = true;
                retVal.Emsg = ex.Message;
                // On failure the single cell is the HTML-encoded originalvalue.
                retVal.AddedRows.Add(new[] { HttpUtility.HtmlEncode(Context.Request["originalvalue"]) });
            }
            return retVal;
        }

        /// <summary>
        /// Remove a work group
        /// </summary>
        private static void RemoveWorkgroup(HttpContext Context)
        {
            // UniqueInfo holds the workgroup name, and together with the server name it selects
            // the row to delete.
            var deleteitems = Context.Request["UniqueInfo"];
            var newservername = HttpUtility.UrlDecode(Context.Request["Servername"]);


            // Only the row that matches both the server name and the workgroup name is deleted.
            const String sql = "DELETE FROM tsysASWorkgroups WHERE Servername=@p1 AND Workgroup=@p2";

            var parameters = new[]
                                    {
                                        DB.NewDBParameter("@p1", newservername),
                                        DB.NewDBParameter("@p2",
                                                                          deleteitems)
                                    };

            // No exception is caught here, so a database error reaches the caller of
            // RemoveWorkgroup.
            DB.ExecuteNonQuery(sql, parameters);
            // Both the domain and the workgroup lists are signalled, the same pair that
            // UpdateWorkgroup uses.
            UpdateController.Update(UpdateItem.AsDomains, UpdateItem.AsWorkgroups);
        }

        /// <summary>
        /// Update a workgroup
        /// </summary>
        private static JsReturnObject UpdateWorkgroup()
        {
            HttpContext Context = HttpContext.Current;

            var retVal = new JsReturnObject();
            try
            {
                // "workgroup" is the new name and "UniqueInformation" is the name before editing.
                // The row is found by the old name.
                var workgroup = Context.Request["workgroup"];
                var newservername = HttpUtility.UrlDecode(Context.Request["Servername"]);
                var uniqueinformation = Context.Request["UniqueInformation"];
                var description = Context.Request["Description"];
                var enabled = Context.Request["enabled"] == "on" ? 1 : 0;

                // @p1 appears in both SET and WHERE, so the server name stays the same and only
                // the workgroup name, description and enabled flag change.
                const string sql =
                    "UPDATE tsysASWorkgroups SET Servername=@p1, Workgroup=@p2, Description=@p4, enabled=@p5 WHERE Servername=@p1 AND Workgroup=@p3";

                var parameters = new[]
                                     {
                                         DB.NewDBParameter("@p1", newservername),
                                         DB.NewDBParameter("@p2", workgroup),
                                         DB.NewDBParameter("@p3", uniqueinformation),
                                         DB.NewDBParameter("@p4", description),
                                         DB.NewDBParameter("@p5", enabled)
                                     };

                // This method has only a general catch, so a duplicate-name error is logged and
                // shown with the raw database message, not with a duplicate message.
                DB.ExecuteNonQuery(sql, parameters);
                UpdateController.Update(UpdateItem.AsDomains,UpdateItem.AsWorkgroups);



                // The row has five cells: the new name twice, the description, an edit link keyed
                // by the new name, and the enabled flag as "0" or "1".
                retVal.AddedRows.Add(new[] {
												   HttpUtility.HtmlEncode(workgroup),
												   HttpUtility.HtmlEncode(description),
												   HttpUtility.HtmlEncode(workgroup),
												 "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=2&UniqueInfo=" + HttpUtility.UrlEncode(workgroup) + "&amp;Servername=" + HttpUtility.UrlEncode(newservername) + @"' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='" + General.PathPrefix() + @"images/edit.png'/></a>",
												 enabled.ToString()
											   });
            }
            catch (Exception ex)
            {
                // Every exception is handled here. Only the ones that are not CustomException are
                // written to the error log file.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                retVal.Error = true;
                retVal.Emsg = ex.Message;
                // On failure the single cell is the old workgroup name, HTML-encoded.
                retVal.AddedRows.Add(new[] { HttpUtility.HtmlEncode(Context.Request["UniqueInformation"]) });
            }
            return retVal;
        }

        #endregion
    }
}
