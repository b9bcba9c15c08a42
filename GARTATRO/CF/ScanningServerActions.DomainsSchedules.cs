/*
 * Serves the scanning-server settings pages by reading form fields from the current HTTP request,
 * writing rows to the scan-target, domain-exclusion, schedule and scan-queue tables, and reporting
 * back through JSON or plain response text. Domain scan targets are stored across three tables: OU
 * filters in tsysASOU, sites in tsysASSites and the domain row in tsysASDomains. Saving and
 * deleting a target touch all three, and the saved grid row carries a "dns|||netbios" key that
 * DeleteOU later splits to find the same rows. After each successful write,
 * UpdateController.Update is called with the UpdateItem values for the tables that changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;
using System.Net.Sockets;
using System.Data.SqlClient;
using GARTATRO.Exceptions;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static partial class ScanningServerActions
    {
        #region Internal methods
        /// <summary>
        /// Updates a Domain or an OU/CN (depending on which one of them is added)
        /// This will only insert domains or OU's, because both an insert and an edit result in a DELETE followed by an insert.
        /// </summary>
        private static JsReturnObject InternalUpdateTreeview()
        {
            // Saving works as delete-then-insert over the three target tables. Any exception moves
            // to the catch blocks, and rows already written by earlier steps are not rolled back
            // here.
            HttpContext page = HttpContext.Current;
            JsReturnObject ret = new JsReturnObject();
            // Tracks which stage was reached (OU, site or DNS name), so a duplicate-key error can
            // name the step that failed. It is reassigned before the site and domain stages.
            string type = "OU Filter";
            //Define vars:
            string domDNS, netBIOSDomain, description;

            // Request parsing happens inside the try, so a missing field surfaces as an error
            // message instead of an unhandled exception. For example, a null "ous" fails at Split,
            // and a UniqueInformation without '(' fails at index [1].
            try
            {
                //Get values from request:
                string servername = HttpUtility.UrlDecode(page.Request["Servername"]);
                domDNS = page.Request["DomDNS"];
                netBIOSDomain = page.Request["Netbiosdomain"];
                description = page.Request["Description"];
                int enabled = page.Request["enabled"] == "on" ? 1 : 0;
                // OU entries arrive as one string joined with '$'. An empty entry is dropped by
                // the filter below because it reduces to an empty string.
                string[] ous = page.Request["ous"].Split(new[] { '$' });

                List<string> ouList = new List<string>();

                // Builds the distinguished-name suffix from the DNS labels. For example,
                // "sales.local" gives ",DC=sales,DC=local", and a single-label name gives just
                // ",DC=name". The inner length check always holds whenever the loop body runs.
                string domainRoot = ",DC=" + domDNS.Split('.')[0];
                for (int i = 1; i < domDNS.Split('.').Length; i++)
                {
                    if (domDNS.Split('.').Length > 1)
                    {
                        domainRoot += ",DC=" + domDNS.Split('.')[i];
                    }
                }

                // Lower-casing lets the Replace calls below match OU strings case-insensitively,
                // since each OU is lower-cased before comparison.
                domainRoot = domainRoot.Trim().ToLower();

                foreach (string s in ous)
                {
                    // Skips entries that hold nothing but the domain root. For example,
                    // "DC=sales,DC=local" lowers and loses ",dc=sales,dc=local"... only if it
                    // starts with a comma. Any entry whose remainder after removing the root and
                    // all commas is blank is not stored.
                    if (s.ToLower().Replace(domainRoot, "").Replace(",", "").Trim() != "")
                    {
                        // The normalised OU has every copy of the root removed and then one copy
                        // appended, so each stored value ends with the lower-case root exactly
                        // once. This keeps the LIKE pattern used in the deletes able to match it.
                        ouList.Add(Utils.SplitTrimAndJoin(s, new List<string> { ",", "dc", "ou", "cn", "=" }).ToLower().Replace(domainRoot, "") + domainRoot);
                    }
                }

                //Get unique info:
                string UniqueInformation = page.Request["UniqueInformation"].Split('(')[0];
                // UniqueInformation is expected as "dns(NETBIOS)". For example,
                // "sales.local(SALES)" yields "sales.local" before the parenthesis and "SALES"
                // inside it. The second value is used to clear the old sites.
                string siteInformation = page.Request["UniqueInformation"].Split('(')[1].Split(')')[0];

                // With a failing checksum, the method returns an empty result with Error unset,
                // and nothing is written.
                if (!General.ValidChecksum(page.Request["chksm"], domDNS + netBIOSDomain))
                {
                    return ret;
                }

                //Save OUs:
                const string sqlou = "DELETE FROM tsysASOU WHERE OU like @p1 AND Servername = @p2";
                // Only the first two labels of the previous DNS name build the pattern.
                // "sales.local" becomes "%dc=sales,dc=local%", so every OU containing that text on
                // this server is removed. A name with no '.' throws at index [1].
                IDbDataParameter[] paramsou = new IDbDataParameter[2]; paramsou[0] = DB.NewDBParameter("@p1", "%dc=" + UniqueInformation.Split('.')[0] + ",dc=" + UniqueInformation.Split('.')[1] + "%"); paramsou[1] = DB.NewDBParameter("@p2", servername);
                DB.ExecuteNonQuery(sqlou, paramsou);

                //Save each OU
                foreach (string OU in ouList)
                {
                    // Each normalised OU becomes its own row for this server, so an OU that
                    // appears twice in the input inserts twice. It can then raise the
                    // duplicate-key error that the catch blocks report as "OU Filter".
                    const string sqlous = "INSERT INTO tsysASOU(OU, Servername) VALUES(@p1,@p2)";
                    IDbDataParameter[] paramsous = new IDbDataParameter[2];
                    paramsous[0] = DB.NewDBParameter("@p1", OU);
                    paramsous[1] = DB.NewDBParameter("@p2", servername);
                    DB.ExecuteNonQuery(sqlous, paramsous);
                }

                type = "Site Filter";
                //Save Sites:
                //Delete old sites

                const string sqlssassdel = "DELETE FROM tsysASSites WHERE NetbiosName = @p1 AND Servername = @p2";
                // Old sites are matched by the NetBIOS name taken from UniqueInformation. New
                // sites are inserted with the submitted NetBIOS name, so a rename moves the sites
                // to the new name.
                IDbDataParameter[] paramssassdel = new IDbDataParameter[2]; paramssassdel[0] = DB.NewDBParameter("@p1", siteInformation); paramssassdel[1] = DB.NewDBParameter("@p2", servername);
                DB.ExecuteNonQuery(sqlssassdel, paramssassdel);

                //Save the sites
                string[] Sites = page.Request["sites"].Split(new[] { '$' });
                foreach (string site in Sites)
                {
                    // Blank entries from a trailing or doubled '$' are skipped.
                    if (site != "")
                    {
                        const string sqlssass2 = "INSERT INTO tsysASSites(Servername, Sitename, NetbiosName) VALUES(@p1,@p2,@p3)";
                        IDbDataParameter[] paramsssass2 = new IDbDataParameter[3]; paramsssass2[0] = DB.NewDBParameter("@p1", servername); paramsssass2[1] = DB.NewDBParameter("@p2", site); paramsssass2[2] = DB.NewDBParameter("@p3", netBIOSDomain);
                        DB.ExecuteNonQuery(sqlssass2, paramsssass2);
                    }
                }

                type = "DNS name";
                //save DNS name:

                const string sqlass = "DELETE FROM tsysASDomains WHERE Domainname = @p1 AND Servername = @p2";
                // Removes the previous domain row by its old DNS name before inserting the edited
                // one. An add and an edit therefore both end as a fresh insert.
                IDbDataParameter[] paramsass = new IDbDataParameter[2]; paramsass[0] = DB.NewDBParameter("@p1", UniqueInformation); paramsass[1] = DB.NewDBParameter("@p2", servername);
                DB.ExecuteNonQuery(sqlass, paramsass);

                if (General.ValidChecksum(page.Request["chksm"], domDNS + netBIOSDomain))
                {
                    const string sqlass2 = "INSERT INTO tsysASDomains(Servername, Domainname, Netbiosname, Description, Enabled) " +
                                       "VALUES(@p1,@p2,@p3,@Description,@p4)";
                    IDbDataParameter[] paramsass2 = new IDbDataParameter[5];
                    paramsass2[0] = DB.NewDBParameter("@p1", servername);
                    paramsass2[1] = DB.NewDBParameter("@p2", domDNS);
                    paramsass2[2] = DB.NewDBParameter("@p3", netBIOSDomain);
                    paramsass2[3] = DB.NewDBParameter("@Description", description);
                    paramsass2[4] = DB.NewDBParameter("@p4", enabled);
                    DB.ExecuteNonQuery(sqlass2, paramsass2);

                    UpdateController.Update(UpdateItem.AsDomains, UpdateItem.DomainUserScanning);
                    // The returned row holds, in order: the display name "dns(NETBIOS)", the
                    // description, the "dns|||netbios" key, an edit link carrying the same key
                    // URL-encoded per part, and the enabled flag as "1" or "0". All text apart
                    // from the link markup is HTML-encoded.
                    ret.AddedRows.Add(new[] { HttpUtility.HtmlEncode(domDNS + "(" + netBIOSDomain.ToUpper() + ")"), HttpUtility.HtmlEncode(description), HttpUtility.HtmlEncode(domDNS + "|||" + netBIOSDomain), "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=1&UniqueInfo=" + HttpUtility.UrlEncode(domDNS) + "|||" + HttpUtility.UrlEncode(netBIOSDomain) + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='../../images/edit.png'/></a>", enabled.ToString() });
                }

                // Called after the checksum block whether or not the domain insert ran, so OU,
                // site and domain consumers are all notified of the delete-and-insert cycle.
                UpdateController.Update(UpdateItem.AsOU, UpdateItem.ASSites, UpdateItem.AsDomains);
            }
            catch (SqlException sqlException)
            {
                ret.Error = true;

                // SQL Server error numbers 2601 and 2627 are unique-index and unique-constraint
                // violations. They become the friendly duplicate message using the current stage
                // in type, and any other SQL error shows its code and message.
                if (sqlException.Errors[0].Number == 2601 || sqlException.Errors[0].Number == 2627)
                {
                    // Cannot insert duplicate key 
                    ret.Emsg = "This " + type + " already exists! \n Please enter a unique DNS name.";
                }
                else
                {
                    ret.Emsg = sqlException.ErrorCode + ": " + sqlException.Message;
                }
            }
            catch (SqlCeException sqlException)
            {
                ret.Error = true;

                // The SQL Server Compact path reports a duplicate the same way when the first
                // error's native number is 25016.
                if (sqlException.Errors[0].NativeError == 25016)
                {
                    // Cannot insert duplicate key 
                    ret.Emsg = "This " + type + " already exists! \n Please enter a unique DNS name.";
                }
                else
                {
                    ret.Emsg = sqlException.ErrorCode + ": " + sqlException.Message;
                }
            }
            catch (Exception exception)
            {
                // Only exact CustomException instances skip the log file. A subclass of
                // CustomException is still logged because the check compares exact types.
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception, "");
                }
                ret.Error = true;
                ret.Emsg = exception.Message;

                // If there is an error, return old information to javascript to make sure everything is like before.
                ret.AddedRows.Add(new[] { HttpUtility.HtmlEncode(page.Request["originalvalue"]) });
            }
            return ret;
        }

        /// <summary>
        /// Adds a domain exclusion, which can either be global or local to one ASServer.
        /// </summary>
        private static void AddDomainExclusion()
        {
            JsReturnObject ret = new JsReturnObject();
            HttpContext page = HttpContext.Current;
            string servername = HttpUtility.UrlDecode(page.Request["Servername"]);
            string domainToExclude = page.Request["domainToExclude"];
            // Only the exact string "true" selects a global exclusion. Any other value, or a
            // missing field, adds the exclusion for the posted server only.
            bool isGlobal = page.Request["isGlobal"] == "true";
            string msg = string.Empty;

            try
            {
                // When the checksum fails, nothing is written and the empty, non-error JSON object
                // is still sent at the end.
                if (General.ValidChecksum(page.Request["chksm"], domainToExclude))
                {
                    const string sqlCheckResult = "SELECT DomainName FROM tsysDomainExclude WHERE Servername = @ServerName AND DomainName = @DomainName";
                    var checkParams = new IDbDataParameter[2];
                    checkParams[0] = DB.NewDBParameter("@ServerName", servername);
                    checkParams[1] = DB.NewDBParameter("@DomainName", domainToExclude);
                    // Checked for the posted server even on the global path. Here it decides
                    // whether the client gets a new grid row after a successful save.
                    bool domainAlreadyExcluded = DB.ExecuteScalar(sqlCheckResult, checkParams) != null;
                    if (isGlobal)
                    {
                        // A global exclusion is written once per row in tsysASServers, and only
                        // where that server lacks it. For example, with three servers and one
                        // already excluded, two rows are inserted and alreadyExluded ends at 1.
                        var result = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
                        int alreadyExluded = 0;
                        foreach (DataRow row in result.Rows)
                        {
                            const string sqlCheckResultIsGlobal = "SELECT DomainName FROM tsysDomainExclude WHERE Servername = @ServerName AND DomainName = @DomainName";
                            var checkParamsIsGlobal = new IDbDataParameter[2];
                            checkParamsIsGlobal[0] = DB.NewDBParameter("@ServerName", row["ServerName"].ToString());
                            checkParamsIsGlobal[1] = DB.NewDBParameter("@DomainName", domainToExclude);
                            bool excludedOnServer = DB.ExecuteScalar(sqlCheckResultIsGlobal, checkParamsIsGlobal) != null;
                            if (!excludedOnServer)
                            {
                                const string sql = "INSERT INTO tsysDomainExclude(ServerName, DomainName) VALUES(@p1, @p2)";
                                var parameters = new IDbDataParameter[2];
                                parameters[0] = DB.NewDBParameter("@p1", row["ServerName"]);
                                parameters[1] = DB.NewDBParameter("@p2", domainToExclude);
                                DB.ExecuteNonQuery(sql, parameters);
                            }
                            else
                            {
                                alreadyExluded++;
                            }
                        }

                        // An error message is set in only two cases: a single server that already
                        // has the exclusion, or every server of several already having it. A
                        // partial overlap, such as one of three, counts as success with no
                        // message.
                        if (alreadyExluded > 0)
                        {
                            if (result.Rows.Count == 1)
                                msg = "This domain is already excluded.";
                            else if (result.Rows.Count > 1 && result.Rows.Count == alreadyExluded)
                                msg = "This domain is already exluded in all scanservers.";
                        }
                    }
                    else if (!domainAlreadyExcluded)
                    {
                        const string sql = "INSERT INTO tsysDomainExclude(ServerName, DomainName) VALUES(@p1, @p2)";
                        var parameters = new IDbDataParameter[2];
                        parameters[0] = DB.NewDBParameter("@p1", servername);
                        parameters[1] = DB.NewDBParameter("@p2", domainToExclude);
                        DB.ExecuteNonQuery(sql, parameters);
                    }
                    else
                    {
                        msg = "This domain is already excluded.";
                    }

                    // Success triggers the DomainExclusions update. A row is returned only when
                    // the posted server did not already have the domain, which keeps the client
                    // from showing a duplicate entry.
                    if (string.IsNullOrEmpty(msg))
                    {
                        UpdateController.Update(UpdateItem.DomainExclusions);
                        if (!domainAlreadyExcluded)
                            ret.AddedRows.Add(new[] { HttpUtility.HtmlEncode(domainToExclude) });
                    }
                    else
                    {
                        ret.Error = true;
                        ret.Emsg = msg;
                    }
                }
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception, "");
                }
                ret.Error = true;
                ret.Emsg = exception.Message;

                // If there is an error, return old information to javascript to make sure everything is like before.
                ret.AddedRows.Add(new[] { HttpUtility.HtmlEncode(page.Request["originalvalue"]) });
            }

            // The JSON is written on every path, including checksum failure and caught exceptions.
            page.Response.Write(ret.GetJson());
        }

        /// <summary>
        /// Deletes a domain exclusion.
        /// </summary>
        internal static void DeleteDomainExclusion()
        {
            // Deletes the one exclusion matching both domain and server. There is no try block, so
            // a database error propagates to the caller, and nothing is written to the response.
            var page = HttpContext.Current;
            var servername = HttpUtility.UrlDecode(page.Request["Servername"]);
            var domain = page.Request["Domain"];
            const string sql = "DELETE FROM tsysDomainExclude WHERE DomainName = @p1 and ServerName = @p2";
            var parameters = new IDbDataParameter[2];
            parameters[0] = DB.NewDBParameter("@p1", domain);
            parameters[1] = DB.NewDBParameter("@p2", servername);
            DB.ExecuteNonQuery(sql, parameters);
            UpdateController.Update(UpdateItem.DomainExclusions);
        }

        /// <summary>
        /// Updates a domain exclusion.
        /// </summary>
        internal static void UpdateDomainExclusion()
        {
            HttpContext page = HttpContext.Current;
            JsReturnObject ret = new JsReturnObject();

            try
            {
                string servername = HttpUtility.UrlDecode(page.Request["Servername"]);
                string domain = page.Request["value"];
                string originalDomain = page.Request["originalvalue"];
                // Renames the exclusion in place for this server. If no row matches the original
                // value, zero rows change, but the client is still sent the new value as a
                // success.
                const string sql = "UPDATE tsysDomainExclude SET DomainName = @p1 WHERE DomainName = @p2 and ServerName = @p3";
                var parameters = new IDbDataParameter[3];
                parameters[0] = DB.NewDBParameter("@p1", domain);
                parameters[1] = DB.NewDBParameter("@p2", originalDomain);
                parameters[2] = DB.NewDBParameter("@p3", servername);
                DB.ExecuteNonQuery(sql, parameters);
                UpdateController.Update(UpdateItem.DomainExclusions);

                // The new value is returned HTML-encoded so the client can redraw the edited cell.
                ret.AddedRows.Add(new[] { HttpUtility.HtmlEncode(page.Request["value"]) });
            }
            catch (Exception exception)
            {
                if (exception.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exception, "");
                }
                ret.Error = true;
                ret.Emsg = exception.Message;

                // If there is an error, return old information to javascript to make sure everything is like before.
                ret.AddedRows.Add(new[] { HttpUtility.HtmlEncode(page.Request["originalvalue"]) });
            }

            page.Response.Write(ret.GetJson());
        }
        #endregion

        /// <summary>
        /// Deletes a domain scan target together with its sites and OUs.
        /// </summary>
        private static void DeleteOU(HttpContext page)
        {
            //Get values from request:
            string query = page.Request["UniqueInfo"];
            // UniqueInfo is the "dns|||netbios" key produced when the row was saved. Each half is
            // URL-decoded separately because each was encoded separately in the edit link. A key
            // without "|||" fails at uniqueinfo[1].
            string[] uniqueinfo = query.Split(new[] { "|||" }, StringSplitOptions.None);

            // Removal runs sites, then OUs, then the domain row, each filtered to the posted
            // server.
            const string sql1213076789678 = "DELETE FROM tsysASSites WHERE NetbiosName=@p1 AND Servername=@p2";
            IDbDataParameter[] param12130767896781 = new IDbDataParameter[2]; param12130767896781[0] = DB.NewDBParameter("@p1", HttpUtility.UrlDecode(uniqueinfo[1])); param12130767896781[1] = DB.NewDBParameter("@p2", HttpUtility.UrlDecode(page.Request["servername"]));
            DB.ExecuteNonQuery(sql1213076789678, param12130767896781);

            string domainRoot = "";
            // Rebuilds the lower-case root without a leading comma. For example, "sales.local"
            // becomes "dc=sales,dc=local", and the LIKE pattern "%dc=sales,dc=local%" then removes
            // every stored OU under it, including deeper domains that end with the same labels.
            foreach (string part in HttpUtility.UrlDecode(uniqueinfo[0]).Split('.'))
            {
                if (domainRoot != "")
                {
                    domainRoot += ",";
                }
                domainRoot = domainRoot + "dc=" + part;
            }

            const string sql00938786 = "DELETE FROM tsysASOU WHERE OU like @p1 AND Servername=@p2";
            IDbDataParameter[] param0093878601 = new IDbDataParameter[2]; param0093878601[0] = DB.NewDBParameter("@p1", "%" + domainRoot + "%"); param0093878601[1] = DB.NewDBParameter("@p2", HttpUtility.UrlDecode(page.Request["servername"]));
            DB.ExecuteNonQuery(sql00938786, param0093878601);

            const string sql002020 = "DELETE FROM tsysASDomains WHERE Domainname=@p1 AND Servername=@p2";
            IDbDataParameter[] param00202001 = new IDbDataParameter[2]; param00202001[0] = DB.NewDBParameter("@p1", HttpUtility.UrlDecode(uniqueinfo[0])); param00202001[1] = DB.NewDBParameter("@p2", HttpUtility.UrlDecode(page.Request["servername"]));
            DB.ExecuteNonQuery(sql002020, param00202001);

            UpdateController.Update(UpdateItem.ASSites, UpdateItem.AsOU, UpdateItem.AsDomains);
        }

        /// <summary>
        /// Loads the schedule row of the requested type on the first page load.
        /// </summary>
        public static void LoadSchedule(object sender, EventArgs e, ref DataRow LoadInformation)
        {
            // The handler is cast to Page to read IsPostBack. The row is loaded only on the first
            // GET, so postbacks keep whatever the caller already holds.
            Page Page = (Page)HttpContext.Current.Handler;
            HttpContext page = HttpContext.Current;

            Page = (Page)HttpContext.Current.Handler;
            page = HttpContext.Current;

            if (!Page.IsPostBack)
            {
                //Load values from request.
                string type = page.Request["type"];


                // The "type" value picks the table and the request key holding the ID. An unknown
                // or missing type leaves LoadInformation unchanged.
                if (type == "IPrange")
                {
                    int ID = int.Parse(page.Request["IprangeID"]);
                    // Taking Rows[0] directly means an ID with no matching row throws
                    // IndexOutOfRangeException. int.Parse throws on a missing or non-numeric ID.
                    LoadInformation = DB.ExecuteDataset("SELECT * FROM tsysIPScanRanges WHERE IprangeID=@p1", DB.NewDBParameter("@p1", ID)).Rows[0];
                }
                else if (type == "Adsischedule")
                {
                    int ID = int.Parse(page.Request["ScheduleID"]);
                    LoadInformation = DB.ExecuteDataset("SELECT * FROM tsysAdsischedule WHERE ScheduleID=@p1", DB.NewDBParameter("@p1", ID)).Rows[0];
                }
                else if (type == "userschedule")
                {
                    int ID = int.Parse(page.Request["ScheduleID"]);

                    LoadInformation = DB.ExecuteDataset("SELECT * FROM tsysUserSchedule WHERE ScheduleID=@p1", DB.NewDBParameter("@p1", ID)).Rows[0];
                }
                else if (type == "AssetGroup")
                {
                    string group = page.Request["AssetGroupScanID"];
                    // Asset group IDs are passed as the raw string rather than parsed, unlike the
                    // other types.
                    LoadInformation = DB.ExecuteDataset("SELECT * FROM tsysAssetGroupScan WHERE AssetGroupScanID = @p1", DB.NewDBParameter("@p1", group)).Rows[0];
                }
                else if (type == "EventlogScan")
                {
                    int ID = int.Parse(page.Request["ScheduleID"]);
                    LoadInformation = DB.ExecuteDataset("SELECT * FROM tsysLogSchedule WHERE ScheduleID = @p1", DB.NewDBParameter("@p1", ID)).Rows[0];
                }
            }
        }

        /// <summary>
        /// Saves the weekly schedule of the requested type.
        /// </summary>
        private static void UpdateSchedule()
        {
            HttpContext page = HttpContext.Current;

            //Get values from request:
            string servername = HttpUtility.UrlDecode(page.Request["servername"]);
            // Each checkbox becomes a 0/1 flag and each text box a time string. The flags and
            // times are bound in order to Day1 through Day7, so chMon and txtMon feed Day1 and
            // chSun and txtSun feed Day7. An unchecked box posts nothing, so it reads as 0.
            int sunday = page.Request["chMon"] == "on" ? 1 : 0;
            int monday = page.Request["chTue"] == "on" ? 1 : 0;
            int tuesday = page.Request["chWed"] == "on" ? 1 : 0;
            int wednesday = page.Request["chThu"] == "on" ? 1 : 0;
            int thursday = page.Request["chFri"] == "on" ? 1 : 0;
            int friday = page.Request["chSat"] == "on" ? 1 : 0;
            int saturday = page.Request["chSun"] == "on" ? 1 : 0;
            // The recurring, minutes and wait-time values are used only by the IP-range and
            // asset-group branches. The ?? "" defaults make a missing field read as off or empty.
            int recurring = (page.Request["chRecurring"] ?? "") == "on" ? 1 : 0;

            string sundayh = page.Request["txtMon"];
            string mondayh = page.Request["txtTue"];
            string tuesdayh = page.Request["txtWed"];
            string wednesdayh = page.Request["txtThu"];
            string thursdayh = page.Request["txtFri"];
            string fridayh = page.Request["txtSat"];
            string saturdayh = page.Request["txtSun"];
            string recurringtime = page.Request["txtRecurringg"] ?? "";

            // Minutes is 1 only when "minhour" is exactly "Minutes". Any other unit, or a missing
            // field, stores 0.
            int minutes = (page.Request["minhour"] ?? "") == "Minutes" ? 1 : 0;
            // The "ttype" value picks the table, and an unrecognised value updates nothing and
            // triggers no update. IP ranges are keyed by server plus start and end address, while
            // the other tables use a single ID.
            if (page.Request["ttype"] == "IPrange")
            {
                string ipstart = page.Request["ipstart"];
                string ipend = page.Request["ipend"];

                const string sql =
                    "UPDATE tsysIPScanRanges SET Day1=@p4,Day2=@p5,Day3=@p6,Day4=@p7,Day5=@p8,Day6=@p9,Day7=@p10,Day1time=@p11,Day2time=@p12," +
                    "Day3time=@p13,Day4time=@p14,Day5time=@p15,Day6time=@p16,Day7time=@p17, Minutes=@minutes, Recurring=@recurring, Waittime=@waittime WHERE Servername=@p1 AND Ipstart=@p2" +
                    " AND Ipend=@p3";
                // The 20 parameters cover the three key values, seven day flags, seven times and
                // the three recurrence values. Every placeholder in the SQL has exactly one
                // parameter here.
                IDbDataParameter[] parameters = new IDbDataParameter[20];
                parameters[0] = DB.NewDBParameter("@p1", servername);
                parameters[1] = DB.NewDBParameter("@p2", ipstart);
                parameters[2] = DB.NewDBParameter("@p3", ipend);
                parameters[3] = DB.NewDBParameter("@p4", sunday);
                parameters[4] = DB.NewDBParameter("@p5", monday);
                parameters[5] = DB.NewDBParameter("@p6", tuesday);
                parameters[6] = DB.NewDBParameter("@p7", wednesday);
                parameters[7] = DB.NewDBParameter("@p8", thursday);
                parameters[8] = DB.NewDBParameter("@p9", friday);
                parameters[9] = DB.NewDBParameter("@p10", saturday);
                parameters[10] = DB.NewDBParameter("@p11", sundayh);
                parameters[11] = DB.NewDBParameter("@p12", mondayh);
                parameters[12] = DB.NewDBParameter("@p13", tuesdayh);
                parameters[13] = DB.NewDBParameter("@p14", wednesdayh);
                parameters[14] = DB.NewDBParameter("@p15", thursdayh);
                parameters[15] = DB.NewDBParameter("@p16", fridayh);
                parameters[16] = DB.NewDBParameter("@p17", saturdayh);
                parameters[17] = DB.NewDBParameter("@minutes", minutes);
                parameters[18] = DB.NewDBParameter("@recurring", recurring);
                parameters[19] = DB.NewDBParameter("@waittime", recurringtime);
                DB.ExecuteNonQuery(sql, parameters);

                // Each branch notifies the UpdateItem matching the table it changed: IpScanRanges,
                // ScheduledComputerScanning, DomainUserScanning or AssetGroupScan.
                UpdateController.Update(UpdateItem.IpScanRanges);
            }
            else if (page.Request["ttype"] == "Adsischedule")
            {
                int id = int.Parse(page.Request["ScheduleID"]);
                const string sql = "UPDATE tsysAdsischedule SET Day1=@p4,Day2=@p5,Day3=@p6,Day4=@p7,Day5=@p8,Day6=@p9,Day7=@p10,Day1time=@p11,Day2time=@p12," +
                               "Day3time=@p13,Day4time=@p14,Day5time=@p15,Day6time=@p16,Day7time=@p17 WHERE ScheduleID=@p1";
                // Scheduled computer scans store only day flags and times, so 15 parameters are
                // enough. The ID is bound to @p1 to match the WHERE clause.
                IDbDataParameter[] parameters = new IDbDataParameter[15];
                parameters[0] = DB.NewDBParameter("@p1", id);
                parameters[1] = DB.NewDBParameter("@p4", sunday);
                parameters[2] = DB.NewDBParameter("@p5", monday);
                parameters[3] = DB.NewDBParameter("@p6", tuesday);
                parameters[4] = DB.NewDBParameter("@p7", wednesday);
                parameters[5] = DB.NewDBParameter("@p8", thursday);
                parameters[6] = DB.NewDBParameter("@p9", friday);
                parameters[7] = DB.NewDBParameter("@p10", saturday);
                parameters[8] = DB.NewDBParameter("@p11", sundayh);
                parameters[9] = DB.NewDBParameter("@p12", mondayh);
                parameters[10] = DB.NewDBParameter("@p13", tuesdayh);
                parameters[11] = DB.NewDBParameter("@p14", wednesdayh);
                parameters[12] = DB.NewDBParameter("@p15", thursdayh);
                parameters[13] = DB.NewDBParameter("@p16", fridayh);
                parameters[14] = DB.NewDBParameter("@p17", saturdayh);
                DB.ExecuteNonQuery(sql, parameters);


                UpdateController.Update(UpdateItem.ScheduledComputerScanning);
            }
            else if (page.Request["ttype"] == "userschedule")
            {
                int id = int.Parse(page.Request["ScheduleID"]);
                const string sql = "UPDATE tsysUserSchedule SET Day1=@p4,Day2=@p5,Day3=@p6,Day4=@p7,Day5=@p8,Day6=@p9,Day7=@p10,Day1time=@p11,Day2time=@p12," +
                               "Day3time=@p13,Day4time=@p14,Day5time=@p15,Day6time=@p16,Day7time=@p17 WHERE ScheduleID=@p1";
                IDbDataParameter[] parameters = new IDbDataParameter[15];
                parameters[0] = DB.NewDBParameter("@p1", id);
                parameters[1] = DB.NewDBParameter("@p4", sunday);
                parameters[2] = DB.NewDBParameter("@p5", monday);
                parameters[3] = DB.NewDBParameter("@p6", tuesday);
                parameters[4] = DB.NewDBParameter("@p7", wednesday);
                parameters[5] = DB.NewDBParameter("@p8", thursday);
                parameters[6] = DB.NewDBParameter("@p9", friday);
                parameters[7] = DB.NewDBParameter("@p10", saturday);
                parameters[8] = DB.NewDBParameter("@p11", sundayh);
                parameters[9] = DB.NewDBParameter("@p12", mondayh);
                parameters[10] = DB.NewDBParameter("@p13", tuesdayh);
                parameters[11] = DB.NewDBParameter("@p14", wednesdayh);
                parameters[12] = DB.NewDBParameter("@p15", thursdayh);
                parameters[13] = DB.NewDBParameter("@p16", fridayh);
                parameters[14] = DB.NewDBParameter("@p17", saturdayh);
                DB.ExecuteNonQuery(sql, parameters);

                UpdateController.Update(UpdateItem.DomainUserScanning);
            }
            else if (page.Request["ttype"] == "AssetGroup")
            {
                string group = page.Request["AssetGroupScanID"];
                const string sql = "UPDATE tsysAssetGroupScan SET Day1=@p4,Day2=@p5,Day3=@p6,Day4=@p7,Day5=@p8,Day6=@p9,Day7=@p10,Day1time=@p11,Day2time=@p12," +
                               "Day3time=@p13,Day4time=@p14,Day5time=@p15,Day6time=@p16,Day7time=@p17, Minutes=@minutes, Recurring=@recurring, Waittime=@waittime WHERE AssetGroupScanID=@p2";
                // Asset groups add the same Minutes, Recurring and Waittime columns as IP ranges,
                // keyed by AssetGroupScanID in @p2.
                IDbDataParameter[] parameters = new IDbDataParameter[18];
                parameters[0] = DB.NewDBParameter("@p2", group);
                parameters[1] = DB.NewDBParameter("@p4", sunday);
                parameters[2] = DB.NewDBParameter("@p5", monday);
                parameters[3] = DB.NewDBParameter("@p6", tuesday);
                parameters[4] = DB.NewDBParameter("@p7", wednesday);
                parameters[5] = DB.NewDBParameter("@p8", thursday);
                parameters[6] = DB.NewDBParameter("@p9", friday);
                parameters[7] = DB.NewDBParameter("@p10", saturday);
                parameters[8] = DB.NewDBParameter("@p11", sundayh);
                parameters[9] = DB.NewDBParameter("@p12", mondayh);
                parameters[10] = DB.NewDBParameter("@p13", tuesdayh);
                parameters[11] = DB.NewDBParameter("@p14", wednesdayh);
                parameters[12] = DB.NewDBParameter("@p15", thursdayh);
                parameters[13] = DB.NewDBParameter("@p16", fridayh);
                parameters[14] = DB.NewDBParameter("@p17", saturdayh);
                parameters[15] = DB.NewDBParameter("@minutes", minutes);
                parameters[16] = DB.NewDBParameter("@recurring", recurring);
                parameters[17] = DB.NewDBParameter("@waittime", recurringtime);
                DB.ExecuteNonQuery(sql, parameters);

                UpdateController.Update(UpdateItem.AssetGroupScan);
            }
        }

        private static void QueueBatch()
        {
            HttpContext page = HttpContext.Current;
            Page Page = (Page)HttpContext.Current.Handler;

            string msg = "";

            // Targets may be separated by newlines, commas or semicolons. Pieces are not trimmed,
            // so "a, b" queues "a" and " b". Empty pieces, for example from ",," or a trailing
            // newline, are skipped by the check below.
            string[] split = page.Request["scanningtext"].Split(new[] { "\r\n", "\n", ",", ";" }, StringSplitOptions.None);
            string scanningServer = page.Request["scanningserver"];
            // Parsed before the loop, so a missing or non-numeric "ping" throws before any target
            // is queued.
            int ping = int.Parse(page.Request["ping"]);

            foreach (string target in split)
            {
                // Each target is inserted in its own try, so one failing insert adds a "- message"
                // line to msg and the loop continues with the rest.
                try
                {

                    if (target != "")
                    {
                        const string sql = "INSERT INTO tsysscanqueue (Servername, Type, Scantarget) VALUES (@servername, @ping, @target)";
                        var insertParameters = new IDbDataParameter[3];
                        insertParameters[0] = DB.NewDBParameter("@servername", scanningServer);
                        insertParameters[1] = DB.NewDBParameter("@target", target);
                        // Parameters are matched by name, so their order in the array does not
                        // need to follow the SQL. The Type column gets 3 when ping is 1 and 4
                        // otherwise.
                        insertParameters[2] = DB.NewDBParameter("@ping", (ping == 1 ? 3 : 4));
                        DB.ExecuteDataset(sql, insertParameters);
                    }

                }
                catch(Exception e)
                {
                    if (msg != "")
                        msg += Environment.NewLine;
                    msg += "- " + e.Message;
                }
                // Runs once for every split entry, including empty ones, because the call sits
                // inside the loop after the try.
                AuditLog.Log(1, "Batch scanned targets. (Batch scanning)", User.Current());
            }

            if (msg != "")
                msg += Environment.NewLine;

            // The confirmation line is always appended after any collected error lines, so the
            // response includes it even when some or all inserts failed.
            msg += "<span>- Added to the scanning queue</span>";

            Page.Response.Write(msg);
        }
    }
}
