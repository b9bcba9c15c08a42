/*
 * Appends plain-text diagnostics under the application's App_Data folder: error entries go to
 * web_errorlog.txt and free-form notes go to troubleshootLog.txt. LogToFile skips two exception
 * types and 404 responses. Otherwise it holds a lock object kept in the application cache and
 * writes a detailed entry with version, database, server and client details, falling back to a
 * short entry when gathering those details throws. WriteJSError records browser-reported errors
 * for signed-in sessions. Both read the current user from a cached dictionary keyed by session ID,
 * and GetIP4Address supplies the client address.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using GARTATRO.Enums;
using GARTATRO.Controllers;

namespace GARTATRO
{
    public static class ErrorLogging
    {
        /// <summary>
        /// Callers never see an exception from here: a failure while gathering details produces a
        /// shorter entry, and any other failure is logged as a logging failure next to the original
        /// exception. A non-empty extra is appended after the entry, followed by a blank line.
        /// </summary>
        public static void LogToFile(Exception ex, string extra = "")
        {
            try
            {
                // The comparison is on exact runtime type, so subclasses of CustomException or
                // InvalidProductKeyException are still logged.
                if (ex.GetType() != typeof(Exceptions.CustomException) && ex.GetType() != typeof(InvalidProductKeyException))
                {
                    HttpContext context = HttpContext.Current;
                    string path = AppDomain.CurrentDomain.BaseDirectory + "App_Data";

                    // Defaults to 500, and only an HttpException left as the server's last error
                    // supplies a different code; 404 then suppresses logging below.
                    int ResponseCode = 500;
                    if (context != null)
                    {
                        HttpException httpEx = context.Server.GetLastError() as HttpException;
                        if (httpEx != null)
                        {
                            ResponseCode = httpEx.GetHttpCode();
                        }
                    }

                    // When the lock object is absent from the cache, nothing is written at all.
                    if (ResponseCode != 404 && CacheController.GetFromCache(CacheItem.ErrorLog_lock) != null)
                    {
                        // WriteJSError locks on the object from the same cache entry before
                        // appending to the same file.
                        lock (CacheController.GetFromCache(CacheItem.ErrorLog_lock))
                        {
                            if (!Directory.Exists(path))
                                Directory.CreateDirectory(path);

                            WebUser curUser = null;
                            // The user is found only when a session exists and its ID is a key in
                            // the cached WebUsers dictionary; otherwise curUser stays null and the
                            // User line is left out.
                            if (context.Session != null && CacheController.GetFromCache(CacheItem.WebUsers) != null && ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(context.Session.SessionID))
                            {
                                curUser = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID];
                            }
                            string time = DateTime.Now.ToString();

                            string URL = context.Request.Url.ToString();

                            // Any exception while collecting the extra details, such as a failed
                            // DNS lookup, drops to the catch below, which still records time,
                            // code, URL, message and stack trace.
                            try
                            {
                                string SQLType = "Unknown";
                                string Browsertype = General.GetIEBrowserMode() + " (" + context.Request.UserAgent + ")";
                                string WebVersion = "Unknown version";
                                string IISVersion = "Unknown IIS version";
                                int SQLVersion = 0;
                                string ServerName = null;

                                // Identity and AppPool are written only when the cached IIS
                                // version reads "iis server" in any letter case.
                                string Identity = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                                string AppPool = context.Request.ServerVariables["APP_POOL_ID"];
                                

                                string username = curUser?.Displayname;

                                if (CacheController.GetFromCache(CacheItem.WebVersion) != null)
                                    WebVersion = (string)CacheController.GetFromCache(CacheItem.WebVersion);
                                if (CacheController.GetFromCache(CacheItem.IISVersion) != null)
                                    IISVersion = (string)CacheController.GetFromCache(CacheItem.IISVersion);

                                // SQLVersion stays 0 unless the cache says SQL Server and also
                                // holds a version, and 0 leaves the SQL Server Version line out.
                                if (CacheController.GetFromCache(CacheItem.IsSqlServer) != null)
                                {
                                    bool issqlserver = (bool)CacheController.GetFromCache(CacheItem.IsSqlServer);
                                    SQLType = issqlserver ? "SQL Server" : "SQL Compact";
                                    if (issqlserver && CacheController.GetFromCache(CacheItem.SQLVersion) != null)
                                    {
                                        SQLVersion = (int)CacheController.GetFromCache(CacheItem.SQLVersion);
                                    }
                                }

                                if (CacheController.GetFromCache(CacheItem.ConnectionString) != null)
                                {
                                    object cachecon = CacheController.GetFromCache(CacheItem.ConnectionString);
                                    ServerName = cachecon.ToString();
                                    // Takes the text between position 12 and the first semicolon:
                                    // for "Data Source=SRV\SQL;Initial Catalog=X" the semicolon is
                                    // at 19, index is 7 and the result is "SRV\SQL". With no
                                    // semicolon, or one at position 12 or earlier, the full cached
                                    // string is kept.
                                    int index = ServerName.IndexOf(";") - 12;
                                    if (index > 0)
                                        ServerName = ServerName.Substring(12, index);
                                }

                                // Only the first label of the machine's DNS domain is kept, so
                                // "a.b.c" gives "a"; with no domain this is empty.
                                string netbiosDomainName = System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName.Split('.')[0];
                                string netbiosServerName = System.Net.Dns.GetHostName();

                                string ComputerDomain = "";
                                string ComputerName = "";
                                // Client machine details come from the user's Computer entries
                                // when both Domain and Computername are non-empty. Otherwise a
                                // reverse DNS lookup of the client address supplies the first
                                // label of the host name, and the domain comes from Active
                                // Directory, left empty if that lookup throws.
                                if (curUser != null && !String.IsNullOrEmpty(curUser.Computer["Domain"]) && !String.IsNullOrEmpty(curUser.Computer["Computername"]))
                                {
                                    ComputerDomain = curUser.Computer["Domain"];
                                    ComputerName = curUser.Computer["Computername"];
                                }
                                else
                                {
                                    System.Net.IPHostEntry computerIpInfo = System.Net.Dns.GetHostEntry(GetIP4Address());
                                    ComputerName = computerIpInfo == null ? "Unknown" : computerIpInfo.HostName.Split('.')[0];

                                    try
                                    {
                                        ComputerDomain = System.DirectoryServices.ActiveDirectory.Domain.GetComputerDomain().Name.Split('.')[0];
                                    }
                                    catch { }
                                }

                                // The entry starts with a header line of time, version, response
                                // code, URL and message. The stack trace follows, then one
                                // labelled line per detail, with optional lines omitted when their
                                // value is missing. A final newline, or the extra text plus a
                                // blank line, separates entries.
                                File.AppendAllText(path + "/web_errorlog.txt", time + " v|" + WebVersion + "| : (" + ResponseCode + ") " + (context != null ? URL : "") + " : " + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine +
                                    "Additional Information: " + Environment.NewLine + "IIS Version: " + IISVersion + Environment.NewLine +
                                        (IISVersion.ToLowerInvariant() == "iis server" ? "Application Pool: " + AppPool + Environment.NewLine : "") +
                                        (IISVersion.ToLowerInvariant() == "iis server" ? "Identity: " + Identity + Environment.NewLine : "") +
                                        "DB Version: " + SQLType + Environment.NewLine +
                                        (SQLVersion == 0 ? "" : "SQL Server Version: " + SQLVersion + Environment.NewLine) +
                                        (ServerName != null ? "Database Server/Instance: " + ServerName + Environment.NewLine : "") +
                                        "Server Name, IP & port: " + netbiosDomainName + @"\" + netbiosServerName + " / " + context.Request.ServerVariables["LOCAL_ADDR"] + " / " + context.Request.ServerVariables["SERVER_PORT"] + Environment.NewLine +
                                        "Machine Name & IP: " + (string.IsNullOrEmpty(ComputerDomain) ? "" : ComputerDomain + @"\") + ComputerName + " / " + GetIP4Address() + Environment.NewLine +
                                        "Browser: " + Browsertype + Environment.NewLine + (username != null ? "User: " + username + Environment.NewLine : "") +
                                        (extra != "" ? extra + Environment.NewLine + Environment.NewLine : Environment.NewLine));
                            }
                            catch (Exception)
                            {
                                // The short form drops the version and every Additional
                                // Information line.
                                File.AppendAllText(path + "/web_errorlog.txt", time + ": (" + ResponseCode + ") " + (context != null ? URL : "") + " : " + ex.Message + Environment.NewLine +
                                        ex.StackTrace + Environment.NewLine +
                                        (extra != "" ? extra + Environment.NewLine + Environment.NewLine : Environment.NewLine));
                            }
                        }
                    }
                }
            }
            catch (Exception exLog)
            {
                // Records both the logging failure and the original exception; if even this write
                // fails, the error is silently lost.
                try
                {
                    string path = AppDomain.CurrentDomain.BaseDirectory + "App_Data";
                    File.AppendAllText(path + "/web_errorlog.txt", DateTime.Now + " | : Errorlogging exception : " + exLog.Message + Environment.NewLine +
                        exLog.StackTrace + Environment.NewLine + "Real error: " + ex.Message + Environment.NewLine + 
                        ex.StackTrace + Environment.NewLine + (extra != "" ? extra + Environment.NewLine + Environment.NewLine : Environment.NewLine));
                }
                catch { }
            }
        }
        /// <summary>
        /// Writes only when the current session maps to a cached WebUser, taking the error text
        /// from the request's "error" value, so calls without a known user are ignored.
        /// </summary>
        public static void WriteJSError()
        {
            HttpContext context = HttpContext.Current;
            WebUser curUser = null;
            if (CacheController.GetFromCache(CacheItem.WebUsers) != null && ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(context.Session.SessionID))
            {
                curUser = ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID];
            }
            if (curUser != null)
            {
                string error = context.Request["error"];
                string path = AppDomain.CurrentDomain.BaseDirectory + "App_Data";

                lock (CacheController.GetFromCache(CacheItem.ErrorLog_lock))
                {
                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);

                    // Each JS entry starts with an empty line and lists the client IP, the browser
                    // mode and user agent, the IIS version and the display name.
                    File.AppendAllText(path + "/web_errorlog.txt", Environment.NewLine + DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + "| : (JSError) " + error + Environment.NewLine + "   IP: " + GetIP4Address() + " Browser: " + General.GetIEBrowserMode() + " (" + context.Request.UserAgent + ")" + Environment.NewLine + (string)CacheController.GetFromCache(CacheItem.IISVersion) + Environment.NewLine + "User: " + curUser.Displayname + Environment.NewLine);
                }
            }
        }

        /// <summary>
        /// Appends a timestamped, versioned line followed by the action text to troubleshootLog.txt
        /// without taking the error-log lock, and ignores any failure.
        /// </summary>
        internal static void troubleshootlog(string action)
        {
            try
            {
                string path = AppDomain.CurrentDomain.BaseDirectory + "App_Data";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);

                string filePath = path + "/troubleshootLog.txt";

                File.AppendAllText(filePath, DateTime.Now + " v|" + (string)CacheController.GetFromCache(CacheItem.WebVersion) + Environment.NewLine + action + Environment.NewLine);
            }
            catch (Exception) { }
        }

        internal static string GetIP4Address()
        {
            HttpContext context = HttpContext.Current;
            string forwardedFor = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(forwardedFor))
            {
                string[] addresses = forwardedFor.Split(',');
                if (addresses.Length != 0)
                    return addresses[0];
            }
            return context.Request.ServerVariables["REMOTE_ADDR"];
        }
    }
}
