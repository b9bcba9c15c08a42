using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using Microsoft.Win32;

namespace GARTATRO
{
    /// <summary>
    /// General helpers of the website: paths, versions, the start's checks (schema version, scanning service),
    /// dates, file names and extensions, checksums of posted forms.
    /// </summary>
    public static partial class General
    {
        /// <summary>
        /// The database schema version this website needs (tsysconfig.schemaversion). The site reads the columns of the
        /// schemas above 133 (tsysconfig.ServerCurrentlyUpdating, see UpgradeInProgress.aspx).
        /// </summary>
        public const int RequiredSchemaVersion = 134;

        #region Start and versions

        /// <summary>
        /// The virtual path of the website's root, ending with '/': prefix of every link the pages write.
        /// </summary>
        public static string PathPrefix()
        {
            string path = HttpRuntime.AppDomainAppVirtualPath;
            if (string.IsNullOrEmpty(path))
            {
                return "/";
            }
            return path.EndsWith("/") ? path : path + "/";
        }

        /// <summary>
        /// The version of the website (the version of this assembly). refresh = false hands out the version the
        /// start cached (CacheItem.WebVersion) when there is one.
        /// </summary>
        public static string GetWebversion(bool refresh = true)
        {
            if (!refresh)
            {
                try
                {
                    string cached = CacheController.GetFromCache(CacheItem.WebVersion) as string;
                    if (!string.IsNullOrEmpty(cached))
                    {
                        return cached;
                    }
                }
                catch
                {
                    // no cache yet
                }
            }
            return typeof(General).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// The website's version and the version of each scanning server (tsysASServers: ServerName, Version).
        /// </summary>
        public static void GetCurrentVersion(out string webversion, out List<Dictionary<string, string>> serviceversions)
        {
            webversion = GetWebversion();
            serviceversions = new List<Dictionary<string, string>>();
            foreach (DataRow row in DB.ExecuteDataset("SELECT Servername, Version FROM tsysASServers ORDER BY Servername", true).Rows)
            {
                serviceversions.Add(new Dictionary<string, string> { { "ServerName", row["Servername"].ToString() }, { "Version", row["Version"].ToString() } });
            }
        }

        /// <summary>
        /// Reads the database's schema version (tsysconfig.schemaversion, -1 when there is none) and tells whether
        /// it is the one this website needs.
        /// </summary>
        public static bool SchemaVersionUpToDate(out int schemaVersion)
        {
            schemaVersion = -1;
            DataTable dt = DB.ExecuteDataset("SELECT schemaversion FROM tsysconfig");
            if (dt.Rows.Count > 0 && dt.Rows[0]["schemaversion"] != DBNull.Value)
            {
                schemaVersion = Convert.ToInt32(dt.Rows[0]["schemaversion"], CultureInfo.InvariantCulture);
            }
            return schemaVersion == RequiredSchemaVersion;
        }

        /// <summary>
        /// The database's schema version as text (UpgradeInProgress.aspx), "-1" when it can't be read.
        /// </summary>
        public static string GetCurrentSchemaVersion()
        {
            int schemaVersion = -1;
            try
            {
                SchemaVersionUpToDate(out schemaVersion);
            }
            catch
            {
                // no database (yet)
            }
            return schemaVersion.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Whether the scanning service is up (asked of the scanning service; here its stand-in, stubs/ScanServer).
        /// </summary>
        public static bool ScanServerAvailable()
        {
            return ScanServer.ScanService.IsUp();
        }

        /// <summary>
        /// Whether the scanning service is ready to serve the website (UpgradeInProgress.aspx?action=checkready).
        /// </summary>
        public static bool ServiceReady()
        {
            return ScanServerAvailable();
        }

        /// <summary>
        /// Whether the scanning service on the named scanning server is down.
        /// </summary>
        public static bool ServiceDown(string servername)
        {
            return !ScanServer.ScanService.IsUp(servername ?? "");
        }

        /// <summary>
        /// Answer of UpgradeInProgress.aspx?action=checkReady: "schema up to date,ready,schema version,server updating".
        /// When ready, the credential encryption is loaded again (the service may have set a new key).
        /// </summary>
        public static string CheckReady()
        {
            HttpContext context = HttpContext.Current;
            int schemaVersion;
            bool schemaUpToDate = SchemaVersionUpToDate(out schemaVersion);
            bool isReady = schemaUpToDate && ServiceReady();
            if (isReady)
            {
                context.Application["CredentialEncryption"] = new CredentialEncryption();
            }

            string serverCurrentlyUpdating = "";
            if (schemaVersion > 133)
            {
                serverCurrentlyUpdating = (DB.ExecuteScalar("SELECT TOP 1 ServerCurrentlyUpdating FROM tsysconfig") ?? "").ToString();
            }
            return schemaUpToDate + "," + isReady + "," + schemaVersion + "," + context.Server.HtmlEncode(serverCurrentlyUpdating);
        }

        /// <summary>
        /// Sends the current user to noaccess.aspx when he has no access to the website.
        /// </summary>
        public static void CheckWebsiteAccess()
        {
            User.Current().CheckUserWebsiteAccess();
        }

        /// <summary>
        /// The browser of the current request, as "Internet Explorer 9" (the document mode IE runs the site in),
        /// "Microsoft Edge 120", "Chrome 120", "Firefox 115", ...
        /// </summary>
        public static string GetIEBrowserMode()
        {
            HttpContext context = HttpContext.Current;
            string ua = context == null ? null : context.Request.UserAgent;
            if (string.IsNullOrEmpty(ua))
            {
                return "Unknown browser";
            }

            Match msie = Regex.Match(ua, @"MSIE (\d+)");
            Match trident = Regex.Match(ua, @"Trident/(\d+)");
            if (msie.Success || trident.Success)
            {
                int mode = msie.Success ? int.Parse(msie.Groups[1].Value) : int.Parse(trident.Groups[1].Value) + 4;
                if (msie.Success && trident.Success && int.Parse(trident.Groups[1].Value) + 4 > mode)
                {
                    return "Internet Explorer " + mode + " (compatibility view of Internet Explorer " + (int.Parse(trident.Groups[1].Value) + 4) + ")";
                }
                return "Internet Explorer " + mode;
            }

            string[][] browsers =
            {
                new[] { @"Edge?/(\d+)", "Microsoft Edge" },
                new[] { @"OPR/(\d+)", "Opera" },
                new[] { @"Firefox/(\d+)", "Firefox" },
                new[] { @"Chrome/(\d+)", "Chrome" },
                new[] { @"Version/(\d+).*Safari/", "Safari" }
            };
            foreach (string[] browser in browsers)
            {
                Match m = Regex.Match(ua, browser[0]);
                if (m.Success)
                {
                    return browser[1] + " " + m.Groups[1].Value;
                }
            }

            HttpBrowserCapabilities caps = context.Request.Browser;
            return caps != null && !string.IsNullOrEmpty(caps.Browser) ? caps.Browser + " " + caps.MajorVersion : "Unknown browser";
        }

        /// <summary>
        /// Writes a statistic as a value of the installer's key in the registry (Inno Setup reads its
        /// "Inno Setup CodeFile: ..." values when the product is upgraded). Nothing is written when it can't be.
        /// </summary>
        public static void WriteStatistics(string name, string value)
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Ralvorix_is1"))
                {
                    if (key != null && (key.GetValue(name) as string) != value)
                    {
                        key.SetValue(name, value);
                    }
                }
            }
            catch
            {
                // statistics only
            }
        }

        #endregion

        #region Application settings

        /// <summary>
        /// Loads the helpdesk setup (htblsetup) into Application["hdsetup"], which the pages read.
        /// </summary>
        public static void ReloadSetup()
        {
            HttpContext.Current.Application["hdsetup"] = DB.ExecuteDataset("SELECT * FROM htblsetup");
        }

        /// <summary>
        /// Loads again the settings the application keeps of the helpdesk's e-mail setup and setup tables.
        /// </summary>
        public static void RefreshStats()
        {
            HttpContext.Current.Application["personalfooter"] = DB.ExecuteScalar("SELECT TOP 1 footertype FROM htblemailsetup").ToString() != "1";
            ReloadSetup();
        }

        /// <summary>
        /// Drops what the application cached of the helpdesk setup and loads it again.
        /// </summary>
        public static void ApplicationCacheReset()
        {
            ReloadSetup();
        }

        /// <summary>
        /// The folder of the asset actions (tsysconfig.Actionpath), ending with '\'; kept in Application["actionpath"].
        /// </summary>
        public static string GetActionPath()
        {
            HttpContext context = HttpContext.Current;
            string actionpath = context.Application["actionpath"] as string;
            if (actionpath == null)
            {
                DataTable dspath = DB.ExecuteDataset("SELECT TOP 1 Actionpath FROM TsysConfig", true);
                actionpath = dspath.Rows.Count > 0 ? dspath.Rows[0]["Actionpath"].ToString() : "";
                context.Application["actionpath"] = actionpath;
            }
            return actionpath.EndsWith("\\") ? actionpath : actionpath + "\\";
        }

        /// <summary>
        /// The user name of the current web user (domain\user).
        /// </summary>
        public static string GetCurrentWebUserName()
        {
            return User.Current().WindowsName;
        }

        /// <summary>
        /// Whether a report of this name (tsysreports.Reportquery) exists.
        /// </summary>
        public static bool IsReport(string reportname)
        {
            if (string.IsNullOrEmpty(reportname))
            {
                return false;
            }
            object count = DB.ExecuteScalar("SELECT COUNT(Reportquery) FROM tsysreports WHERE Reportquery = @p1", DB.NewDBParameter("@p1", reportname));
            return count != null && count != DBNull.Value && Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// Whether the report lists the assets of an asset group (its link gives "@assetgroupid": web50getassetgroups
        /// for a static group, dynamicGroup for a dynamic one).
        /// </summary>
        public static bool IsGroup(string reportname)
        {
            return string.Equals(reportname, "web50getassetgroups", StringComparison.OrdinalIgnoreCase)
                || string.Equals(reportname, "dynamicGroup", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An asset group's name linked to its report, as the scanning targets' actions answer an asset group target
        /// (ScanningServerActions: dynamicGroup for a dynamic group, else web50getassetgroups): a row with AssetGroupID, AssetGroup, Dynamic.
        /// </summary>
        public static string GroupLink(DataRow group)
        {
            bool dynamic = group["Dynamic"].ToString() == "1" || group["Dynamic"].ToString() == "True";
            return "<a class='groupLink' id='groupLink" + group["AssetGroupID"] + "' href='" + PathPrefix() + "Report/report.aspx?det=" + (dynamic ? "dynamicGroup" : "web50getassetgroups")
                + "&amp;@assetgroupid=" + group["AssetGroupID"] + "&amp;title=" + HttpUtility.UrlEncode((dynamic ? "" : "Assets in ") + group["AssetGroup"]) + "'>" + HttpUtility.HtmlEncode(group["AssetGroup"]) + "</a>";
        }

        /// <summary>
        /// Compacts and repairs the database file in SQL Server Compact mode (after the helpdesk's first run).
        /// </summary>
        public static void RepairDBForSqlCe()
        {
            if ((bool)HttpContext.Current.Application["IsSqlServer"])
            {
                return;
            }
            try
            {
                new SqlCeEngine(HttpContext.Current.Application["connectionstring"].ToString()).Repair(null, RepairOption.RecoverAllOrFail);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "RepairDBForSqlCe");
            }
        }

        #endregion

        #region Files, paths and pictures

        /// <summary>
        /// Joins a folder and the names below it into one path.
        /// </summary>
        public static string CombinePath(string root, params string[] parts)
        {
            string path = root ?? "";
            foreach (string part in parts)
            {
                path = Path.Combine(path, part ?? "");
            }
            return path;
        }

        /// <summary>Same as CombinePath.</summary>
        public static string CombinePaths(string root, params string[] parts)
        {
            return CombinePath(root, parts);
        }

        /// <summary>Same as CombinePath.</summary>
        public static string BuildPath(string root, params string[] parts)
        {
            return CombinePath(root, parts);
        }

        /// <summary>Same as CombinePath.</summary>
        public static string CombineStrings(string root, params string[] parts)
        {
            return CombinePath(root, parts);
        }

        /// <summary>Same as CombinePath.</summary>
        public static string createStringFromFormat(string root, params string[] parts)
        {
            return CombinePath(root, parts);
        }

        /// <summary>Same as CombinePath.</summary>
        public static string JoinPath(string root, params string[] parts)
        {
            return CombinePath(root, parts);
        }

        /// <summary>
        /// The path of a (new) file of the given name in a folder.
        /// </summary>
        public static string GetNewFilename(string folder, string filename)
        {
            return CombinePath(folder, filename);
        }

        /// <summary>
        /// Deletes a folder with all it holds, read-only files included.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
            {
                File.SetAttributes(file, FileAttributes.Normal);
            }
            Directory.Delete(path, true);
        }

        /// <summary>
        /// Link of a user's picture (thumbnail.aspx) of the given size. type 1: a user (userid, domain\username, name);
        /// else an asset (its id in userid).
        /// </summary>
        public static string GetThumbnail(int type, int size, int userid, string userdomain, string username, string name, bool half)
        {
            string url = PathPrefix() + "thumbnail.aspx?";
            if (type != 1)
            {
                return url + "assetid=" + userid + "&size=" + size;
            }
            url += "user=" + HttpUtility.UrlEncode(username ?? "") + "&domain=" + HttpUtility.UrlEncode(userdomain ?? "") + "&size=" + size;
            if (userid != 0)
            {
                url += "&uid=" + userid;
            }
            if (!string.IsNullOrEmpty(name))
            {
                url += "&name=" + HttpUtility.UrlEncode(name);
            }
            if (half)
            {
                url += "&half=1";
            }
            return url + WS.HelpdeskActions.GetUserImageVersion(userid.ToString(CultureInfo.InvariantCulture), userdomain ?? "", username ?? "");
        }

        // The file extensions the site knows, each linked to its media type and icon (images/...).
        private static Dictionary<string, string[]> linkedExtensions;
        private static readonly object linkedExtensionsLock = new object();

        /// <summary>
        /// Links the file extensions the site accepts to their media types and icons (AllowedExtensions,
        /// GetDefaultExtension, GetIcon).
        /// </summary>
        public static void LinkingExtensions()
        {
            lock (linkedExtensionsLock)
            {
                if (linkedExtensions != null)
                {
                    return;
                }
                var links = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
                string[][] table =
                {
                    // extension, media type, icon
                    new[] { ".jpg", "image/jpeg", "picture.png" }, new[] { ".jpeg", "image/pjpeg", "picture.png" },
                    new[] { ".png", "image/png", "picture.png" }, new[] { ".gif", "image/gif", "picture.png" },
                    new[] { ".bmp", "image/bmp", "picture.png" }, new[] { ".tif", "image/tiff", "picture.png" },
                    new[] { ".tiff", "image/tiff", "picture.png" }, new[] { ".ico", "image/x-icon", "picture.png" },
                    new[] { ".txt", "text/plain", "page.png" }, new[] { ".log", "text/x-log", "page.png" },
                    new[] { ".rtf", "application/rtf", "page.png" }, new[] { ".csv", "text/csv", "csv.png" },
                    new[] { ".xml", "text/xml", "xml.png" }, new[] { ".htm", "text/htm", "page_white_world.png" },
                    new[] { ".html", "text/html", "page_white_world.png" }, new[] { ".pdf", "application/pdf", "page.png" },
                    new[] { ".doc", "application/msword", "page.png" },
                    new[] { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document", "page.png" },
                    new[] { ".xls", "application/vnd.ms-excel", "excel.png" },
                    new[] { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", "xlsx.png" },
                    new[] { ".ppt", "application/vnd.ms-powerpoint", "page.png" },
                    new[] { ".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation", "page.png" },
                    new[] { ".vsd", "application/vnd.visio", "page.png" },
                    new[] { ".odt", "application/vnd.oasis.opendocument.text", "page.png" },
                    new[] { ".ods", "application/vnd.oasis.opendocument.spreadsheet", "page.png" },
                    new[] { ".eml", "message/rfc822", "mail.png" }, new[] { ".msg", "application/vnd.ms-outlook", "mail.png" },
                    new[] { ".vcf", "text/vcard", "vcard.png" }, new[] { ".ics", "text/calendar", "date.png" },
                    new[] { ".zip", "application/zip", "package.png" }, new[] { ".7z", "application/x-7z-compressed", "package.png" },
                    new[] { ".rar", "application/x-rar-compressed", "package.png" }, new[] { ".gz", "application/gzip", "package.png" },
                    new[] { ".mp3", "audio/mpeg", "file.png" }, new[] { ".wav", "audio/wav", "file.png" },
                    new[] { ".mp4", "video/mp4", "video.png" }, new[] { ".avi", "video/x-msvideo", "video.png" },
                    new[] { ".wmv", "video/x-ms-wmv", "video.png" }, new[] { ".mov", "video/quicktime", "video.png" }
                };
                foreach (string[] link in table)
                {
                    links[link[0]] = new[] { link[1], link[2] };
                }
                linkedExtensions = links;
            }
        }

        /// <summary>
        /// The file extensions (".jpg", lower case) accepted for uploads and attachments.
        /// </summary>
        public static string[] AllowedExtensions
        {
            get
            {
                LinkingExtensions();
                return linkedExtensions.Keys.ToArray();
            }
        }

        /// <summary>
        /// The extension (without '.') of a file of this media type, for attachments stored without a name.
        /// </summary>
        public static string GetDefaultExtension(string mediatype)
        {
            LinkingExtensions();
            string type = (mediatype ?? "").Split(';')[0].Trim();
            foreach (KeyValuePair<string, string[]> link in linkedExtensions)
            {
                if (string.Equals(link.Value[0], type, StringComparison.OrdinalIgnoreCase))
                {
                    return link.Key.Substring(1);
                }
            }
            string subtype = type.Contains("/") ? type.Substring(type.IndexOf('/') + 1) : "";
            return Regex.IsMatch(subtype, "^[a-z0-9]{1,5}$", RegexOptions.IgnoreCase) ? subtype.ToLowerInvariant() : "dat";
        }

        /// <summary>
        /// The icon (a file in images/) of a file, by its extension ("picture.png" for pictures).
        /// </summary>
        public static string GetIcon(string filename)
        {
            LinkingExtensions();
            string[] link;
            string extension = Path.GetExtension(filename ?? "");
            return extension != "" && linkedExtensions.TryGetValue(extension, out link) ? link[1] : "file.png";
        }

        /// <summary>
        /// The icon (a file in images/) of an event log entry of this type (1 error, 2 warning, 3 information,
        /// 4 audit success, 5 audit failure).
        /// </summary>
        public static string getEventIcon(object eventtype)
        {
            switch ((eventtype ?? "").ToString())
            {
                case "1": return "everror.png";
                case "2": return "evwarning.png";
                case "4": return "evsuccess.png";
                case "5": return "evfailure.png";
                default: return "evinformation.png";
            }
        }

        /// <summary>
        /// The class of a sub tab of an asset's page: the tab that the request shows (maindet) is selected.
        /// </summary>
        public static string getSubclass(string maindet)
        {
            return string.Equals(HttpUtility.UrlDecode(HttpContext.Current.Request["maindet"] ?? ""), maindet, StringComparison.OrdinalIgnoreCase) ? "subselected" : "sub";
        }

        /// <summary>
        /// The tree of a domain's user OUs for ~/Widgets/UserOUOverview.aspx, each OU with its users' report and count.
        /// </summary>
        public static void GenerateUserOU(OU ou, ref string h)
        {
            GenerateOU(ou, ref h, "web50findusersbyou", "Users in OU ");
        }

        /// <summary>
        /// The tree of a domain's computer OUs for ~/Widgets/CompOUOverview.aspx, each OU with its computers' report and count.
        /// </summary>
        public static void GenerateComputerOU(OU ou, ref string h)
        {
            GenerateOU(ou, ref h, "web50findcompbyou", "Computers in OU ");
        }

        /// <summary>
        /// The tree of ou's children, sorted by name: one div per OU, hidden until its parent is expanded (the page's script
        /// shows a div's own divs), each a branch image (images/ar1.gif; the page turns the last into ar3.gif), an expander
        /// where it has children, and the report of its members with their count.
        /// </summary>
        static void GenerateOU(OU ou, ref string h, string report, string title)
        {
            foreach (OU child in ou.Children.Values)
            {
                h += "<div style=\"display: none; margin-left: " + (child.Level > 1 ? 16 : 0) + "px;\">";
                if (child.Children.Count > 0) h += "<img class=\"ouexpander\" data-collapsed=\"1\" src=\"" + PathPrefix() + "images/expand.gif\" width=\"9\" height=\"9\" /> ";
                h += "<img src=\"" + PathPrefix() + "images/ar1.gif\" width=\"16\" height=\"16\" /> ";
                if (child.Fullpath == null) h += HttpUtility.HtmlEncode(child.Displayname);
                else h += "<a href=\"" + PathPrefix() + "Report/report.aspx?det=" + report + "&amp;title=" + title + HttpUtility.UrlEncode(child.Displayname)
                    + "&amp;@ou=" + HttpUtility.UrlEncode(child.Fullpath) + "\">" + HttpUtility.HtmlEncode(child.Displayname) + "</a> <span class=\"lg\">(" + HttpUtility.HtmlEncode(child.Total) + ")</span>";
                GenerateOU(child, ref h, report, title);
                h += "</div>";
            }
        }

        #endregion

        #region Form input and output

        /// <summary>
        /// Whether chksm is the checksum of value that the page handed out (AssetActions "Checksum": the character
        /// codes of the value as one number, divided by 15, without separators, at most 10 digits).
        /// </summary>
        public static bool ValidChecksum(string chksm, string value)
        {
            return !string.IsNullOrEmpty(chksm) && chksm == Checksum(value ?? "");
        }

        private static string Checksum(string value)
        {
            string checksum = "";
            for (int i = 0; i < value.Length; i++)
            {
                checksum += ((int)value[i]).ToString(CultureInfo.InvariantCulture);
            }
            try
            {
                checksum = (double.Parse(checksum, CultureInfo.InvariantCulture) / 15).ToString("R", CultureInfo.InvariantCulture);
            }
            catch
            {
                // empty value
            }
            checksum = checksum.Replace(".", "").Replace(",", "");
            return checksum.Length > 10 ? checksum.Substring(0, 10) : checksum;
        }

        /// <summary>
        /// A date the user typed, in his date format (with a time "HH:mm" when withTime), ready to be saved:
        /// a DateTime, or DBNull.Value when it is empty or no date.
        /// </summary>
        public static object GetSaveDate(string date, bool withTime = false)
        {
            if (string.IsNullOrWhiteSpace(date))
            {
                return DBNull.Value;
            }
            string dateFormat = User.Current().DateFormat;
            string[] formats = withTime
                ? new[] { dateFormat + " HH:mm", dateFormat + " HH:mm:ss", dateFormat + "HH:mm", dateFormat }
                : new[] { dateFormat };
            DateTime result;
            if (DateTime.TryParseExact(date.Trim(), formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result))
            {
                return result;
            }
            return DBNull.Value;
        }

        /// <summary>
        /// A date shown short, against the date now: the time today, day and month this year, else the user's date.
        /// </summary>
        public static string FormatShortDate(DateTime date, DateTime now)
        {
            if (date.Date == now.Date)
            {
                return date.ToString("HH:mm", CultureInfo.InvariantCulture);
            }
            if (date.Year == now.Year)
            {
                return date.ToString("MMM d", CultureInfo.InvariantCulture);
            }
            return date.ToString(User.Current().DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The first day (00:00) of the week that holds date, weeks starting on startOfWeek.
        /// </summary>
        public static DateTime StartOfWeek(DateTime date, DayOfWeek startOfWeek)
        {
            int diff = (7 + (date.DayOfWeek - startOfWeek)) % 7;
            return date.AddDays(-diff).Date;
        }

        /// <summary>
        /// The last moment (23:59:59.999) of the day of date.
        /// </summary>
        public static DateTime EndOfDay(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, 999);
        }

        /// <summary>
        /// Reads a CSV file (comma separated, fields in double quotes may hold commas, quotes and line breaks).
        /// maxLines > 0: more lines than that give an empty list.
        /// </summary>
        public static List<string[]> ParseCSV(Stream stream, int maxLines = -1)
        {
            var lines = new List<string[]>();
            string text;
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
            {
                text = reader.ReadToEnd();
            }

            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            bool lineHasData = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (quoted)
                {
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') { quoted = false; }
                    else { field.Append(c); }
                    continue;
                }
                switch (c)
                {
                    case '"':
                        quoted = true;
                        lineHasData = true;
                        break;
                    case ',':
                        fields.Add(field.ToString());
                        field.Clear();
                        lineHasData = true;
                        break;
                    case '\r':
                        break;
                    case '\n':
                        if (lineHasData || field.Length > 0)
                        {
                            fields.Add(field.ToString());
                            lines.Add(fields.ToArray());
                        }
                        fields.Clear();
                        field.Clear();
                        lineHasData = false;
                        break;
                    default:
                        field.Append(c);
                        break;
                }
            }
            if (lineHasData || field.Length > 0)
            {
                fields.Add(field.ToString());
                lines.Add(fields.ToArray());
            }

            if (maxLines > 0 && lines.Count > maxLines)
            {
                return new List<string[]>();
            }
            return lines;
        }

        /// <summary>
        /// A message (already HTML encoded) shown with its line breaks.
        /// </summary>
        public static string FixMessage(string message)
        {
            return (message ?? "").Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "<br />");
        }

        /// <summary>
        /// Typographic quotes (as pasted from a word processor) made plain, for paths and command lines.
        /// </summary>
        public static string TransformQuotes(string text)
        {
            if (text == null)
            {
                return null;
            }
            return text.Replace('\u201C', '"').Replace('\u201D', '"').Replace('\u201E', '"').Replace('\u2033', '"')
                .Replace('\u2018', '\'').Replace('\u2019', '\'').Replace('\u201A', '\'');
        }

        /// <summary>
        /// A value for a LIKE pattern that matches itself only ('%', '_' and '[' taken literally).
        /// </summary>
        public static string EscapeLikeValue(string value)
        {
            return (value ?? "").Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]");
        }

        /// <summary>
        /// Whether text is one plain e-mail address.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            try
            {
                return new System.Net.Mail.MailAddress(email.Trim()).Address == email.Trim() && Regex.IsMatch(email.Trim(), @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
            }
            catch (FormatException)
            {
                return false;
            }
        }

        /// <summary>
        /// The name part of an asset's unique id (domain\name: name; other ids as they are).
        /// </summary>
        public static string GetAssetID(string assetunique)
        {
            if (assetunique == null)
            {
                return "";
            }
            int slash = assetunique.LastIndexOf('\\');
            return slash >= 0 ? assetunique.Substring(slash + 1) : assetunique;
        }

        /// <summary>
        /// An IPv4 address as the number the database sorts and locates addresses by (each part in 3 digits:
        /// 192.168.1.10 is 192168001010); DBNull.Value when it is no IPv4 address.
        /// </summary>
        public static object IPtoIPnumeric(string ip)
        {
            IPAddress address;
            if (ip == null || !IPAddress.TryParse(ip.Trim(), out address) || address.AddressFamily != AddressFamily.InterNetwork || ip.Trim().Split('.').Length != 4)
            {
                return DBNull.Value;
            }
            byte[] bytes = address.GetAddressBytes();
            return long.Parse(bytes[0].ToString("000") + bytes[1].ToString("000") + bytes[2].ToString("000") + bytes[3].ToString("000"), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A DNS domain name (corp.example.com) as its LDAP path (DC=corp,DC=example,DC=com).
        /// </summary>
        public static string ConvertDNSToADSI(string dnsDomainName)
        {
            if (string.IsNullOrWhiteSpace(dnsDomainName))
            {
                return "";
            }
            return "DC=" + string.Join(",DC=", dnsDomainName.Trim().Trim('.').Split('.'));
        }

        /// <summary>
        /// The NetBIOS computer name and domain/workgroup of the machine at ip (a node status query on UDP 137),
        /// empty when it doesn't answer within timeout milliseconds.
        /// </summary>
        public static Dictionary<string, string> NetbiosProbe(string ip, int timeout)
        {
            var result = new Dictionary<string, string> { { "Computername", "" }, { "Domain", "" } };
            IPAddress address;
            if (!IPAddress.TryParse(ip ?? "", out address) || address.AddressFamily != AddressFamily.InterNetwork)
            {
                return result;
            }

            // node status request for the name "*"
            var request = new List<byte> { 0x80, 0x94, 0x00, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x20 };
            byte[] name = new byte[16];
            name[0] = (byte)'*';
            foreach (byte b in name)
            {
                request.Add((byte)('A' + (b >> 4)));
                request.Add((byte)('A' + (b & 0x0F)));
            }
            request.AddRange(new byte[] { 0x00, 0x00, 0x21, 0x00, 0x01 });

            try
            {
                using (var client = new UdpClient())
                {
                    client.Client.ReceiveTimeout = timeout;
                    client.Connect(address, 137);
                    client.Send(request.ToArray(), request.Count);
                    IPEndPoint remote = null;
                    byte[] answer = client.Receive(ref remote);
                    if (answer.Length < 57)
                    {
                        return result;
                    }
                    int count = answer[56];
                    for (int i = 0; i < count && 57 + i * 18 + 18 <= answer.Length; i++)
                    {
                        int offset = 57 + i * 18;
                        string entry = Encoding.ASCII.GetString(answer, offset, 15).Trim();
                        byte suffix = answer[offset + 15];
                        bool group = (answer[offset + 16] & 0x80) != 0;
                        if (suffix == 0x00 && !group && result["Computername"] == "")
                        {
                            result["Computername"] = entry;
                        }
                        else if (suffix == 0x00 && group && result["Domain"] == "")
                        {
                            result["Domain"] = entry;
                        }
                    }
                }
            }
            catch (SocketException)
            {
                // no answer
            }
            return result;
        }

        /// <summary>
        /// A value shown as text ("" for none).
        /// </summary>
        public static string MakeTextok(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString().Trim();
        }

        /// <summary>
        /// A product name without its trademark signs.
        /// </summary>
        public static string RemoveJunk(string text)
        {
            if (text == null)
            {
                return "";
            }
            text = Regex.Replace(text, @"\((R|TM|C)\)|[\u00AE\u2122\u00A9]", "", RegexOptions.IgnoreCase);
            return Regex.Replace(text, @"\s{2,}", " ").Trim();
        }

        /// <summary>
        /// A search result line, HTML encoded, with the searched text in bold.
        /// </summary>
        public static string MakeLineok(string line, string search)
        {
            line = line ?? "";
            if (string.IsNullOrEmpty(search))
            {
                return HttpUtility.HtmlEncode(line);
            }
            var html = new StringBuilder();
            int start = 0;
            foreach (Match m in Regex.Matches(line, Regex.Escape(search), RegexOptions.IgnoreCase))
            {
                html.Append(HttpUtility.HtmlEncode(line.Substring(start, m.Index - start)));
                html.Append("<b>" + HttpUtility.HtmlEncode(m.Value) + "</b>");
                start = m.Index + m.Length;
            }
            return html.Append(HttpUtility.HtmlEncode(line.Substring(start))).ToString();
        }

        /// <summary>
        /// Compares two dotted version numbers: more than 0 when version1 is the newer one, 0 when equal.
        /// </summary>
        public static int CompareVersions(string version1, string version2)
        {
            string[] parts1 = (version1 ?? "").Trim().Split('.');
            string[] parts2 = (version2 ?? "").Trim().Split('.');
            for (int i = 0; i < Math.Max(parts1.Length, parts2.Length); i++)
            {
                long a, b;
                long.TryParse(i < parts1.Length ? parts1[i] : "0", out a);
                long.TryParse(i < parts2.Length ? parts2[i] : "0", out b);
                if (a != b)
                {
                    return a > b ? 1 : -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// A value as text ("" for none).
        /// </summary>
        public static string CStr(object value)
        {
            return value == null || value == DBNull.Value ? "" : value.ToString();
        }

        /// <summary>
        /// A value as a boolean: true, 1, on, yes.
        /// </summary>
        public static bool CBool(object value)
        {
            string text = CStr(value).Trim().ToLowerInvariant();
            return text == "true" || text == "1" || text == "on" || text == "yes";
        }

        #endregion
    }
}
