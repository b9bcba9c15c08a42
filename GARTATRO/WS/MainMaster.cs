/*
 * Gathers what the master page shows on each request. It checks site access and the first-run
 * state, loads the user's tabs and the domain, device, group, location, state and report data, and
 * decides on the browser, update and license warnings. It also copies help desk settings into the
 * user's cache. Many lookups go through DB.GetDataFromCache or the ASP.NET cache, and the report
 * list and scanning counts expire after five minutes, so shown figures can lag behind the
 * database. One-time checks use User.Current().SessionObjects keys, which hold an empty string
 * until the check is done. Results reach the page through out and ref parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.Security;
using GARTATRO.WS.Exclude;
using System.Collections.Specialized;
using GARTATRO.Controllers;
using GARTATRO.Models;

namespace GARTATRO.WS
{
    public static class MainMaster
    {
        /// <summary>
        /// The out parameters are always assigned. kbenabled and sendData are only ever set to
        /// true, and hdcache only for agents and configuration editors, so otherwise the caller's
        /// values stand. browsercheck is reset to false first.
        /// </summary>
        public static void Init(object sender, EventArgs e,
                                     out DataTable dsTabs, out DataTable dsdomains, out DataTable dsdevices, out DataTable dsassetgroups,
                                     ref bool browsercheck, out bool updatecheck, out string webversion, out List<Dictionary<string, string>> serviceversions,
                                     ref DataTable dsstates, ref DataTable dsreports, ref bool kbenabled, ref string banner, ref DataTable dsassetgroupsDynamic, ref DataTable scanServers,
                                     ref OrderedDictionary lasttickets, ref int[] reportamounts, ref Dictionary<int, HDShortcut> hdshortcuts, ref DataTable hdSettings, ref JsHelpdeskCache hdcache, ref bool showrolechanges, ref DataTable dsiplocation,
                                     ref int assetCount, ref bool sendData, ref bool IISserver, ref bool SQLserver)
        {
            HttpContext request = HttpContext.Current;

            updatecheck = false; browsercheck = false;
            // webversion starts as the local value and may be replaced by
            // General.GetCurrentVersion during the update check.
            webversion = GARTATRO.General.GetWebversion(false);
            serviceversions = new List<Dictionary<string, string>>();

            // The cached IIS version text is compared in lowercase against 'iis server'.
            IISserver = CacheController.GetFromCache(Enums.CacheItem.IISVersion).ToString().ToLower() == "iis server";
            SQLserver = (bool)System.Web.HttpContext.Current.Application["IsSqlServer"];

            // Runs before any of the data below is loaded.
            General.CheckWebsiteAccess();

            // The Firstrun query runs at most until it first reads false in a session. After that
            // the marker is set to OK; while the flag is still true, the user is redirected to
            // firstrun.aspx instead.
            if (User.Current().SessionObjects["firstrun"].ToString() == "")
            {
                DataTable firstrunquery = DB.ExecuteDataset("SELECT TOP 1 Firstrun FROM TsysConfig");
                bool firstrun;
                // A value that does not parse as bool counts as not first run.
                bool.TryParse(firstrunquery.Rows[0]["Firstrun"].ToString(), out firstrun);
                if (firstrun)
                {
                    request.Response.Redirect(General.PathPrefix() + "firstrun.aspx");
                }
                else
                {
                    User.Current().SessionObjects["firstrun"] = "OK";
                }
            }

            // An agent whose htblagents row is missing or inactive has AgentID reset to 0, which
            // can change the IsAgent checks further down.
            if (User.Current().IsAgent())
            {
                string agentquery = "SELECT agentid FROM htblagents WHERE agentid = @p1 AND active = 1";
                if (DB.ExecuteDataset(agentquery, true, DB.NewDBParameter("@p1", User.Current().AgentID)).Rows.Count == 0)
                {
                    User.Current().AgentID = 0;
                }
            }

            //get tabs
            var pageID = User.Current().PageID;
            dsTabs = DB.ExecuteObject("web50getusertabs", true, DB.NewDBParameter("@pageID", pageID));

            //keep only the non-helpdesk tabs if user is not an agent
            if (!User.Current().IsAgent())
            {
                // Non-agents keep only tabs whose hd column is '0'. When none are left, Clone
                // keeps the schema with no rows, since CopyToDataTable throws on an empty
                // sequence.
                var nonHdRows = dsTabs.AsEnumerable().Where(row => row.Field<String>("hd") == "0").ToList();
                dsTabs = nonHdRows.Count > 0 ? nonHdRows.CopyToDataTable() : dsTabs.Clone();
            }

            // Sorting through the default view and ToTable gives a new table ordered by Sortorder.
            DataView dv = dsTabs.DefaultView;
            dv.Sort = "Sortorder ASC";
            dsTabs = dv.ToTable();

            //get devices
            dsdomains = DB.GetDataFromCache(true, 30, "web50domaincount", "web50domaincount");
            dsdevices = DB.GetDataFromCache(true, 30, "web50assetoverview", "web50assetoverview");
            // Static groups count only assets with State 1. The WHERE on the left-joined table
            // also drops assets that have no tblAssetCustom row.
            dsassetgroups = GARTATRO.DB.GetDataFromCache(false, 30, "web50AssetGroups", @"SELECT tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup, COUNT(tblAssetGroupLink.AssetID) AS Total
                                                            FROM tblAssetGroupLink 
                                                            INNER JOIN tblAssetGroups ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID 
                                                            LEFT OUTER JOIN tblAssetCustom ON tblAssetGroupLink.AssetID = tblAssetCustom.AssetID
                                                            WHERE (tblAssetCustom.State = 1) AND (tblAssetGroups.Dynamic <> 1)
                                                            GROUP BY tblAssetGroups.AssetGroupID, tblAssetGroups.AssetGroup
                                                            ORDER BY tblAssetGroups.AssetGroup");
            // Dynamic groups are listed by name only, without counts.
            dsassetgroupsDynamic = GARTATRO.DB.GetDataFromCache(false, 60, "web50AssetGroupsDynamic", @"SELECT AssetGroupID, AssetGroup
                                                            FROM tblAssetGroups
                                                            WHERE (Dynamic = 1)
                                                            ORDER BY AssetGroup");
            // Counts assets with State 1 and a non-empty IP address for each IP location.
            dsiplocation = GARTATRO.DB.GetDataFromCache(false, 30, "web50getiplocationtotal", @"SELECT        tsysIPLocations.IPLocation, tsysIPLocations.LocationID, COUNT(tblAssets.AssetID) AS Total
            FROM            tblAssets INNER JOIN
                                     tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID INNER JOIN
                                     tsysIPLocations ON tblAssets.LocationID = tsysIPLocations.LocationID
            WHERE        (tblAssetCustom.State = 1) AND (tblAssets.IPAddress <> '') AND (tblAssets.IPAddress IS NOT NULL)
            GROUP BY tsysIPLocations.IPLocation, tsysIPLocations.LocationID
            ORDER BY tsysIPLocations.IPLocation");

            dsstates = GARTATRO.DB.GetDataFromCache(false, 30, "web60dsstates", @"SELECT COUNT(tblAssetCustom.AssetID) AS Total, tblState.State, tblState.Statename
                                            FROM tblState INNER JOIN tblAssetCustom ON tblState.State = tblAssetCustom.State
                                            GROUP BY tblState.State, tblState.Statename");

            #region Browsercheck
            // Runs once per session. The flag is set only for IE with a major version below 8
            // whose user agent lacks Trident.
            if (User.Current().SessionObjects["brows"].ToString() == "")
            {
                User.Current().SessionObjects["brows"] = "1";
                if (request.Request.Browser.Browser == "IE")
                {
                    if (request.Request.Browser.MajorVersion < 8)
                    {
                        if (!request.Request.UserAgent.Contains("Trident"))
                        {
                            browsercheck = true;
                        }
                    }
                }
            }
            #endregion

            #region Update check
            // Also runs once per session. tsysconfig returns a row when the last check is over 7
            // days old, or over 1 day old with UpdateCheck on. Users with EditConfiguration and
            // UpdateCheck on then get updatecheck; in every other returned-row case sendData is
            // set instead.
            if (User.Current().SessionObjects["updatecheck"].ToString() == "")
            {
                User.Current().SessionObjects["updatecheck"] = "1";


                DataTable dsupdatecheck = DB.ExecuteDataset("SELECT UpdateCheck FROM tsysconfig WHERE (LastUpdateCheck < getdate() - 7) OR (UpdateCheck = 1 AND LastUpdateCheck < getdate() - 1)", true);
                if (dsupdatecheck.Rows.Count > 0)
                {
                    General.GetCurrentVersion(out webversion, out serviceversions);
                    if (User.Current().IsInRole(Enums.Permission.EditConfiguration) && (bool)dsupdatecheck.Rows[0]["updatecheck"])
                    {
                        updatecheck = true;
                    }
                    else
                    {
                        sendData = true;
                    }
                }
            }
            #endregion

            showrolechanges = (bool)request.Application["showrolechange"];

            // Counts assets other than type 208 and stores the count in the session. A result that
            // fails to parse leaves assetCount at 0.
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out assetCount);
            User.Current().SessionObjects["assetcount"] = assetCount;
            if (User.Current().License.AboveAssetLimit(assetCount))
            {
                string maxassets;
                // Limit shown in the warning: 100 for an expired or banned key, otherwise by
                // edition. For example, Standard shows 500 and Ultimate shows the licensed asset
                // count.
                if (User.Current().License.Status == LicenseStatus.ExpiredKey || User.Current().License.Status == LicenseStatus.Banned)
                {
                    maxassets = "100";
                }
                else
                {
                    switch (User.Current().License.Edition)
                    {
                        case LicenseType.Ultimate:
                            maxassets = User.Current().License.Assets.ToString();
                            break;
                        case LicenseType.Professional:
                            maxassets = "1000";
                            break;
                        case LicenseType.Standard:
                            maxassets = "500";
                            break;
                        case LicenseType.Freeware:
                        default:
                            maxassets = "100";
                            break;
                    }
                }

                // The dialog is registered only once per session, and the session value becomes
                // the time it was shown.
                if (User.Current().SessionObjects["maxassets"].ToString() == "")
                {
                    User.Current().SessionObjects["maxassets"] = DateTime.Now;
                    System.Web.UI.Page myPage = (System.Web.UI.Page)HttpContext.Current.Handler;
                    // The script from initdialog is registered as a startup script under the key
                    // 'script' for the page's type.
                    myPage.ClientScript.RegisterStartupScript(myPage.GetType(), "script", initdialog("This License of ralvorix is"
                        + (User.Current().License.Status == LicenseStatus.ExpiredKey ? " expired and thus" : User.Current().License.Status == LicenseStatus.Banned ? " blocked and thus" : "")
                        + " limited to " + maxassets + " assets.", "License maximum Assets exceeded"), true);
                }
            }

            // The report list is cached application-wide for five minutes with absolute expiry.
            if (System.Web.HttpContext.Current.Cache["dsreports"] == null)
            {
                dsreports = DB.ExecuteDataset("SELECT Reporttitle,Reportquery,Total FROM tsysreports order by reporttitle asc", true);
                System.Web.HttpContext.Current.Cache.Insert("dsreports", dsreports, null, DateTime.Now.AddMinutes(5), System.Web.Caching.Cache.NoSlidingExpiration);
            }
            else
            {
                dsreports = (System.Web.HttpContext.Current.Cache["dsreports"] as DataTable);
            }

            scanServers = GARTATRO.DB.GetDataFromCache(false, 30, "web60scanServers", "SELECT * FROM tsysASServers ORDER BY Servername");

            if (dsdevices != null)
            {
                // Records the number of asset overview rows through General.WriteStatistics when
                // that table is present.
                General.WriteStatistics("Inno Setup CodeFile: AS", dsdevices.Rows.Count.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // The hdsetup table in Application state must have a row. kbenabled becomes true when
            // its kbenabled column is set and either kbagentonly is off or the user is an agent.
            DataRow dshdsetup = ((DataTable)request.Application["hdsetup"]).Rows[0];
            if ((bool)dshdsetup["kbenabled"])
            {
                if (!(bool)dshdsetup["kbagentonly"] || User.Current().IsAgent())
                {
                    kbenabled = true;
                }
            }

            banner = (String)request.Application["banner"];

            // Copies the user's viewed tickets into a separate collection in key order, under the
            // user's lock. Entries are read by position, so keys and values stay paired.
            lasttickets = new OrderedDictionary();
            lock (User.Current().Lock_viewedtickets)
            {
                OrderedDictionary viewedtickets = User.Current().Viewedtickets;
                object[] ordkeys = new object[viewedtickets.Keys.Count];
                viewedtickets.Keys.CopyTo(ordkeys, 0);
                for (int i = 0; i < viewedtickets.Keys.Count; i++)
                {
                    lasttickets.Add(ordkeys[i], viewedtickets[i]);
                }
            }

            // Eight scanning menu counts are shared by all users through HttpRuntime.Cache for
            // five minutes. Slots 0 and 1 are assets seen in the last 7 days and the last 24
            // hours, excluding type 66. Slots 2 to 7 are row counts from the stored procedures.
            // The lock keeps concurrent requests from computing the counts at the same time.
            reportamounts = new int[8];
            lock (CacheController.GetFromCache(Enums.CacheItem.ScanningMenuReports_lock))
            {
                if (HttpRuntime.Cache["scanningmenureports"] == null)
                {
                    reportamounts[0] = int.Parse(DB.ExecuteScalar(@"SELECT COUNT(tblAssets.AssetID) FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID 
                                                                    WHERE (tblAssets.Lastseen > DATEADD(day, -7, GETDATE())) AND (tblAssets.Assettype <> 66)", true).ToString());
                    reportamounts[1] = int.Parse(DB.ExecuteScalar(@"SELECT COUNT(tblAssets.AssetID) FROM tblAssets INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID 
                                                            WHERE (tblAssets.Lastseen > DATEADD(hour, -24, GETDATE())) AND (tblAssets.Assettype <> 66)", true).ToString());

                    String error;
                    reportamounts[2] = DB.ExecuteObject("web50neverscannedos", out error, true).Rows.Count;
                    reportamounts[3] = DB.ExecuteObject("web50dnserrors", out error, true).Rows.Count;
                    reportamounts[4] = DB.ExecuteObject("web50accessdeniederrors", out error, true).Rows.Count;
                    reportamounts[5] = DB.ExecuteObject("web50offlineorfirewalled", out error, true).Rows.Count;
                    reportamounts[6] = DB.ExecuteObject("web50otherscanningerrors", out error, true).Rows.Count;
                    reportamounts[7] = DB.ExecuteObject("web50nolocation", out error, true).Rows.Count;
                    HttpRuntime.Cache.Insert("scanningmenureports", reportamounts, null, DateTime.Now.AddMinutes(5), System.Web.Caching.Cache.NoSlidingExpiration);
                }
                else
                {
                    reportamounts = (HttpRuntime.Cache["scanningmenureports"] as int[]);
                }
            }

            hdshortcuts = HDShortcutController.GetClonedCachedShortcuts();

            hdSettings = (DataTable)request.Application["hdsetup"];

            // Only agents and configuration editors get the help desk cache. BuildingIndex
            // defaults to false, and the scan and mail server lists default to empty when
            // Application state lacks them. Each list is assigned under its own lock on the cache
            // object.
            if (User.Current().IsAgent() || User.Current().IsInRole(Enums.Permission.EditConfiguration))
            {
                hdcache = User.Current().Cache;
                hdcache.BuildingIndex = (bool)(request.Application["BuildingIndex"] ?? false);
                lock (hdcache.ScanServers_lock)
                    hdcache.ScanServers = (List<String[]>)(request.Application["scanserverlist"] ?? new List<String[]>());
                lock (hdcache.Mailservers_lock)
                    hdcache.SetMailservers((List<String[]>)(request.Application["mailservererrors"] ?? new List<string[]>()));
            }
        }

        /// <summary>
        /// Builds client script that appends a dialog with msg and a countdown and opens it as a
        /// modal. The Ok button starts disabled and the title-bar close control is hidden. A
        /// one-second interval counts ticks: after 3 ticks the text reads 'after 7 seconds', and at
        /// tick 10 the buttons are enabled and the interval stops. msg and title are inserted into
        /// the script text as given.
        /// </summary>
        private static string initdialog(string msg, string title)
        {
            StringBuilder sb = new StringBuilder(" window.teller = 0;");
            sb.Append("window.fn = setInterval(function () {      ");
            sb.Append(" $(\"#teller\").text('after ' +(10- (++window.teller)+' seconds'));");
            sb.Append("   if (window.teller == 10) {");
            sb.Append("     $(\".ui-button\").removeClass(\"ui-state-disabled\");");
            sb.Append("    $(\".ui-button\").prop(\"disabled\",false);     ");
            sb.Append("   $(\"#teller\").text('now');    ");
            sb.Append("    clearInterval(window.fn);     ");
            sb.Append("}");
            sb.Append("}, 1000);");

            sb.Append(" $('body').append(\"<div id='DialogLoader2'>"
                             + "<img src='" + GARTATRO.General.PathPrefix() + "images/p2.png' style='float:left; margin-right: 5px; margin-top: 15px;' />"
                            + "<div style='float:left; margin-top: 10px;' id='dialog2text'>" + msg + "<br /> Please Upgrade your license... <br /><a style='color: #0084B4;' href='http://www.vendor.example/purchase.aspx' target='_blank'>click here to upgrade</a><br /> You can close this warning <span id='teller'>after 10 seconds</span>."
                            + "</div></div>\");");

            sb.Append(" window.dialogD = $(\"#DialogLoader2\").dialog({"
                           + "  maxHeight: $(window).height(),"
                           + " modal: \"true\",autoOpen: true,"
                           + "  width: \"auto\", closeOnEscape: false,"
                           + "  title: \"" + title + "\","
                           + "  resizable: false,"
                           + "   buttons: { \"Ok\": function () { $(this).dialog(\"close\"); $(\"#DialogLoader2\").remove(); }},"
                           + "  open: function (event, ui) {"
                           + "    $(\".ui-button\").addClass(\"ui-state-disabled\");"
                           + "    $(\".ui-button\").prop(\"disabled\", true);"
                           + "   $(\".ui-dialog-titlebar-close\").hide();"
                           + "      if ($.browser.msie && $.browser.version <= 7) {"
                           + "          $(\"#DialogLoader2\").dialog('option', 'width', 740);"
                           + "         $(\"#DialogLoader2\").dialog(\"widget\").position({"
                           + "         my: 'center',"
                           + "          at: 'center',"
                           + "        of: $(window)"
                           + "    });"
                           + "}}});");

            return sb.ToString();
        }

        /// <summary>
        /// Removes rows whose colname value has already been seen, keeping the first of each, so
        /// values A, B, A leave rows A and B. Rows are collected first and removed afterwards,
        /// because removing while iterating over Rows would break the foreach. The same table is
        /// modified in place and returned.
        /// </summary>
        private static DataTable removeWorkstationandServers(DataTable dt, string colname)
        {
            Hashtable all = new Hashtable();

            ArrayList alToRemove = new ArrayList();
            foreach (DataRow dr in dt.Rows)
            {
                if (all.Contains(dr[colname]))
                    alToRemove.Add(dr);
                else
                    all.Add(dr[colname], string.Empty);

            }
            foreach (DataRow dr in alToRemove)
            {
                dt.Rows.Remove(dr);
            }

            return dt;
        }
    }
}
