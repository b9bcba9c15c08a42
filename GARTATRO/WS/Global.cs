/*
 * Runs the web application's lifecycle handlers: per-request culture and framing-header setup,
 * one-time startup work, per-session user setup, the error page and session teardown.
 * SetDatabaseInfo and Application_Start store shared values, dictionaries and lock objects in
 * Application state and CacheController. Later handlers read those entries, cast them and lock on
 * them, so they must exist before sessions start. Session_Start checks the optional client
 * certificate and the login, then ContinueSessionStart builds the WebUser, adds database rows for
 * first-time users and starts one RefreshSessionVars thread per session. Session_End, or a later
 * ContinueSessionStart for the same session, stops that thread by listing its managed id in
 * TerminateThreads.
 */
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Configuration;
using System.Web.SessionState;

namespace GARTATRO.WS
{
	/// <summary>
	/// The class has no fields of its own. All shared state lives in HttpContext Application
	/// entries and CacheController items, so the methods fetch and cast these entries each time
	/// they use them, under the lock objects created at startup.
	/// </summary>
	public static class Global
    {
        /// <summary>
        /// Runs for each request. It switches the thread to an en-US based culture with fixed date
        /// and time patterns, but keeps the server's original number format and records its
        /// original short date pattern for later use.
        /// </summary>
        public static void Application_BeginRequest(Object sender, EventArgs e)
        {

            System.Globalization.NumberFormatInfo numbers = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat;
            CultureInfo cultures = new CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.ToString());
            // Stores the server culture's short date pattern in Application state, so other code
            // can still find the native format after this request's culture is forced to M/d/yyyy.
            HttpContext.Current.Application["nativeDateFormat"] = cultures.DateTimeFormat.ShortDatePattern;
            // Passing false for useUserOverride keeps the thread from picking up any user
            // overrides of the en-US culture from the host. A newly built CultureInfo is writable,
            // so the pattern assignments below are allowed.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US", false);
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);
            // Puts back the captured number format. As a result, decimal and group separators
            // follow the server's locale while dates and times use the fixed patterns below.
            Thread.CurrentThread.CurrentCulture.NumberFormat = numbers;
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern = "HH:mm";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.DateSeparator = "/";
            Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "M/d/yyyy";
            // A missing setting becomes an empty string, and ToUpper makes the test
            // case-insensitive. So "allow" or "Allow" skip the header, while a missing or any
            // other value adds SAMEORIGIN.
            string headersetting = (ConfigurationManager.AppSettings["x-frame-options"] ?? "").ToUpper();
            if (headersetting != "ALLOW")
            {
                HttpContext.Current.Response.AddHeader("x-frame-options", "SAMEORIGIN");
            }
        }

        /// <summary>
        /// Runs once when the application starts. Every step sits inside one try block, so the
        /// first exception is logged and all later steps are skipped, which leaves the caches,
        /// threads and flags after that point unset.
        /// </summary>
        public static void Application_Start(object sender, EventArgs e)
        {
            try
            {
                //Dictionary has to exist at the start.
                HttpContext context = HttpContext.Current;
                // These empty per-session dictionaries, keyed by session id, are created before
                // any session can begin. ContinueSessionStart and Session_End cast and index them
                // without a null check.
                CacheController.SetCacheItem(CacheItem.WebUsers, new Dictionary<string, WebUser>());
                CacheController.SetCacheItem(CacheItem.AgentTeams, new Dictionary<string, DataTable>());
                CacheController.SetCacheItem(CacheItem.TeamMembers, new Dictionary<string, DataTable>());
                CacheController.SetCacheItem(CacheItem.LoginReturn, new Dictionary<string, string>());
                // Each *_lock entry is a plain object that other code locks on before it touches
                // the matching cache item. It has to be in place before the first lock statement
                // runs, because locking on a null reference throws.
                CacheController.SetCacheItem(CacheItem.HDReport_lock, new object());
                CacheController.SetCacheItem(CacheItem.TicketTypes_lock, new object());
                CacheController.SetCacheItem(CacheItem.TicketStates_lock, new object());
                CacheController.SetCacheItem(CacheItem.Teams_lock, new object());
                CacheController.SetCacheItem(CacheItem.Priorities_lock, new object());
                CacheController.SetCacheItem(CacheItem.Eventtypes_lock, new object());
                CacheController.SetCacheItem(CacheItem.KBCategories_lock, new object());
                CacheController.SetCacheItem(CacheItem.News_lock, new object());
                CacheController.SetCacheItem(CacheItem.HDCustomfields_lock, new object());
                CacheController.SetCacheItem(CacheItem.KBArticles_lock, new object());
                CacheController.SetCacheItem(CacheItem.HDShortcuts_lock, new object());
                CacheController.SetCacheItem(CacheItem.TerminateThreads_lock, new object());
                CacheController.SetCacheItem(CacheItem.ScanningMenuReports_lock, new object());
                CacheController.SetCacheItem(CacheItem.TemplateCategories_lock, new object());
                CacheController.SetCacheItem(CacheItem.Templates_lock, new object());
                CacheController.SetCacheItem(CacheItem.LoginReturn_lock, new object());
                CacheController.SetCacheItem(CacheItem.Events_lock, new object());
                CacheController.SetCacheItem(CacheItem.HDSource_lock, new object());
                CacheController.SetCacheItem(CacheItem.TicketCustomField_lock, new object());
                CacheController.SetCacheItem(CacheItem.Ticketdescription_lock, new object());
                // TerminateThreads maps managed thread ids to refresh threads that must stop.
                // RefreshThreads maps session ids to the running refresh thread for each session.
                // Both are used together by RefreshSessionVars, ContinueSessionStart and
                // Session_End.
                CacheController.SetCacheItem(CacheItem.TerminateThreads, new Dictionary<int, Thread>());
                CacheController.SetCacheItem(CacheItem.RefreshThreads, new Dictionary<string, Thread>());
                CacheController.SetCacheItem(CacheItem.WebVersion, General.GetWebversion());
                // The web version is also copied into Application state so the error page can show
                // it without going through CacheController.
                context.Application["webversion"] = General.GetWebversion();

                // The License cache is filled on its own, ahead of the larger FillCache call
                // further down, and before the steps that read settings from the database.
                CacheController.FillCache(new List<CacheItem> { CacheItem.License }, true);
                // Ticket custom fields and ticket descriptions each get their own named
                // MemoryCache, with no configuration, instead of a plain dictionary.
                CacheController.SetCacheItem(CacheItem.TicketCustomField, new System.Runtime.Caching.MemoryCache("TicketCustomField", null));
                CacheController.SetCacheItem(CacheItem.Ticketdescription, new System.Runtime.Caching.MemoryCache("Ticketdescription", null));

                //Delete all old temporary asset pictures when the application restarts
                try
                {
                    // Only files that match "*(temp).jpg" are removed. Each folder has its own try
                    // block, so a missing folder or a locked file does not stop the rest of
                    // startup.
                    foreach (FileInfo f in new DirectoryInfo(context.Server.MapPath("~/assetpictures/")).GetFiles("*(temp).jpg"))
                        f.Delete();
                }
                catch
                {
                    // ignored
                }

                //Delete all old temporary user pictures when the application restarts
                try
                {
                    foreach (FileInfo f in new DirectoryInfo(context.Server.MapPath("~/userpictures/")).GetFiles("*(temp).jpg"))
                        f.Delete();
                }
                catch
                {
                    // ignored
                }

                //Check is the stacktrace in every error must be hidden (setting in web.config is present and correct)
                string hidestackstring = ConfigurationManager.AppSettings["hidestackerror"];
                // The stack trace is hidden only when the setting is exactly "1".
                // Application_Error reads Application["hidestack"] to decide whether the technical
                // details block is shown.
                if (hidestackstring != null && hidestackstring == "1") { context.Application["hidestack"] = "1"; }

                // Each picture Hashtable below is paired with its own lock_ object. Code that
                // reads or writes one of these tables is expected to lock the matching object,
                // since a Hashtable allows only one writer at a time.
                context.Application["userpictures"] = new Hashtable();
                context.Application["assetpictures"] = new Hashtable();
                context.Application["hduserpictures"] = new Hashtable();
                context.Application["metropictures"] = new Hashtable();
                context.Application["lock_userpictures"] = new object();
                context.Application["lock_assetpictures"] = new object();
                context.Application["lock_hduserpictures"] = new object();
                context.Application["lock_metropictures"] = new object();

                //Set translation mode
                bool languageAddMissing = GetAppSetting("AddLanguage", "0", "1") == "1";
                bool languageTextToXx = GetAppSetting("TextToXX", "0", "1") == "1";
                bool languageTextToJunk = GetAppSetting("TextToJunk", "0", "1") == "1";
                // The three flags are fixed here for the life of the application, inside a
                // TranslationContainer that starts with an empty Hashtable of texts.
                CacheController.SetCacheItem(CacheItem.TranslationContainer, new TranslationContainer(new Hashtable(), languageAddMissing, languageTextToXx, languageTextToJunk));

                // runningSessions maps session id to WebUser for every live session.
                // ContinueSessionStart adds to it and Session_End removes from it, always under
                // lock_runningSessions.
                context.Application["runningSessions"] = new Dictionary<string, WebUser>();
                context.Application["lock_runningSessions"] = new object();

                context.Application["lock_refreshThreads"] = new object();

                // These two maps hold per-ticket UserStamp dictionaries keyed by int. Unlike most
                // entries here, they get no lock_ object.
                context.Application["edittickets"] = new Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>();
                context.Application["addingnotes"] = new Dictionary<int, Dictionary<int, HelpdeskActions.UserStamp>>();

                context.Application["lock_ticketmozaiek"] = new object();
                context.Application["ticketmozaiek"] = new Dictionary<int, string[]>();

                context.Application["lock_ticketdescriptions"] = new object();
                context.Application["ticketdescriptions"] = new Dictionary<int, string>();

                context.Application["lock_ticketSLAfinals"] = new object();
                context.Application["ticketSLAfinals"] = new Dictionary<int, string[]>();

                context.Application["lock_customfieldsCollection"] = new object();

                context.Application["lock_ticketAssets"] = new object();
                context.Application["ticketAssets"] = new Dictionary<int, List<string[]>>();

                context.Application["lock_ticketCCusers"] = new object();
                context.Application["ticketCCusers"] = new Dictionary<int, List<Client>>();

                context.Application["lock_ticketNotes"] = new object();
                context.Application["ticketNotes"] = new Dictionary<int, Dictionary<int, int>>();

                // From here on, startup reads settings from the database. An empty table or a
                // failed query throws into the outer catch, which stops all later startup work,
                // including the index threads and image generation.
                context.Application["hdlook"] = DB.ExecuteDataset("SELECT * FROM htbllook");
                General.ReloadSetup();

                General.LinkingExtensions();

                context.Application["CredentialEncryption"] = new CredentialEncryption();

                // The personal footer is on unless the first email setup row has footertype "1".
                context.Application["personalfooter"] = DB.ExecuteScalar("SELECT TOP 1 footertype FROM htblemailsetup").ToString() != "1";

                // For each weekday the query returns both times and a computed "not" column. When
                // the two times of a day are equal, the column is forced to 'True'; otherwise the
                // stored value is kept. For example, mon = mon2 gives monnot = 'True'. Only the
                // first row is kept.
                context.Application["businesshours"] = DB.ExecuteDataset(@"SELECT [mon],[mon2],[tue],[tue2],[wed],[wed2],[thu],[thu2],[fri],[fri2],[sat],[sat2],[sun],[sun2],
                                                                    CASE WHEN [mon] = [mon2] THEN 'True' ELSE [monnot] END AS [monnot],
                                                                    CASE WHEN [tue] = [tue2] THEN 'True' ELSE [tuenot] END AS [tuenot],
                                                                    CASE WHEN [wed] = [wed2] THEN 'True' ELSE [wednot] END AS [wednot],
                                                                    CASE WHEN [thu] = [thu2] THEN 'True' ELSE [thunot] END AS [thunot],
                                                                    CASE WHEN [fri] = [fri2] THEN 'True' ELSE [frinot] END AS [frinot],
                                                                    CASE WHEN [sat] = [sat2] THEN 'True' ELSE [satnot] END AS [satnot],
                                                                    CASE WHEN [sun] = [sun2] THEN 'True' ELSE [sunnot] END AS [sunnot]
                                                                    FROM [htblbusinesshours]").Rows[0];

                // The banner text is stored only when showbanner is 1; otherwise an empty string
                // is stored, so callers can test for empty instead of reading the flag.
                context.Application["banner"] =
                    DB.ExecuteScalar("SELECT TOP 1 CASE WHEN showbanner = 1 THEN banner ELSE '' END AS thebanner FROM TsysConfig").ToString();

                context.Application["showrolechange"] = (bool)DB.ExecuteDataset("SELECT showrolechanges FROM tsysconfig").Rows[0][0];

                // FixDbNull turns a database null in LanguageUpdate into the int default before it
                // is stored.
                context.Application["LanguageUpdate"] = Utils.FixDbNull<int>(DB.ExecuteDataset("SELECT LanguageUpdate FROM tsysconfig").Rows[0][0]);

                context.Application["lock_ClearIndexRecord"] = new object();

                var section = ConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
                // MaxRequestLength is given in kilobytes, so dividing by 1024 and flooring gives
                // whole megabytes. For example, 30720 gives 30 and 4500 gives 4. When the
                // httpRuntime section cannot be read, 30 is used. The error page quotes this
                // number for uploads that are too large.
                context.Application["MaxFileSize"] = section != null ? (int)Math.Floor(section.MaxRequestLength / 1024.0) : 30;
                // This list names CacheItem.EventType twice. The second entry simply asks
                // FillCache to load the same item again.
                CacheController.FillCache(new List<CacheItem> { CacheItem.Client, CacheItem.TicketType, CacheItem.Agent,
                CacheItem.Team, CacheItem.TicketState, CacheItem.Priority, CacheItem.KBCategory,
                CacheItem.HDCustomField, CacheItem.EventType, CacheItem.Event, CacheItem.News, CacheItem.HDReport, CacheItem.HDShortcut,
                CacheItem.EventType, CacheItem.Languages, CacheItem.TemplateCategory, CacheItem.Template, CacheItem.HDSource, CacheItem.WebRoles,
                CacheItem.CredentialMappings}, true);

                // The language dictionary is built after the Languages cache item was loaded by
                // the FillCache call above.
                Tr.BuildLanguageDictionary();

                //rebuild indexes if necessary
                DataTable resultTable = DB.ExecuteDataset("SELECT rebuildTicketIndex, rebuildKBIndex FROM tsysConfig");

                // When the rebuild flag is set, the ticket index folder is deleted and then the
                // flag is cleared. If the deletion throws, the UPDATE is skipped, so the flag
                // stays set and the rebuild is tried again at the next start.
                if (Utils.FixDbNull<bool>(resultTable.Rows[0]["rebuildTicketIndex"]))
                {
                    try
                    {
                        if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index"))
                        {
                            General.DeleteDirectory(AppDomain.CurrentDomain.BaseDirectory + "App_Data/tickets_index");
                        }
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET rebuildTicketIndex = 0");
                    }
                    catch (Exception ex)
                    {
                        ErrorLogging.LogToFile(ex, "Application_Start");
                    }
                }

                // Works the same way as the ticket index block above, but for the knowledge base
                // index folder and its own flag.
                if (Utils.FixDbNull<bool>(resultTable.Rows[0]["rebuildKBIndex"]))
                {
                    try
                    {
                        if (Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index"))
                        {
                            General.DeleteDirectory(AppDomain.CurrentDomain.BaseDirectory + "App_Data/kbs_index");
                        }
                        DB.ExecuteNonQuery("UPDATE tsysConfig SET rebuildKBIndex = 0");
                    }
                    catch (Exception ex)
                    {
                        ErrorLogging.LogToFile(ex, "Application_Start");
                    }
                }

                // Indexing runs after any deletions above, so a folder removed there is already
                // gone by the time the indexers run.
                TicketIndexer.IndexTickets();

                KnowledgeBaseActions.IndexArticles();
                // HdLuceneRamReady is 0 only when HdRAMIndex is exactly "1"; otherwise it is -1.
                if (ConfigurationManager.AppSettings["HdRAMIndex"] == "1")
                {
                    context.Application["HdLuceneRamReady"] = 0;
                }
                else
                {
                    context.Application["HdLuceneRamReady"] = -1;
                }

                // The first update thread starts only when HdUpdateThread is "1". The second one
                // below always starts. Both are background threads, so they do not keep the
                // process alive at shutdown. They receive the startup HttpContext as their start
                // argument.
                if (ConfigurationManager.AppSettings["HdUpdateThread"] == "1")
                {
                    context.Application["HdUpdateThread"] = new Thread(
                        HelpdeskActions.HdUpdateIndex);
                    ((Thread)context.Application["HdUpdateThread"]).IsBackground = true;
                    ((Thread)context.Application["HdUpdateThread"]).Start(context);
                }

                context.Application["HdUpdateThread2"] = new Thread(
                    HelpdeskActions.HdUpdateIndex2);
                ((Thread)context.Application["HdUpdateThread2"]).IsBackground = true;
                ((Thread)context.Application["HdUpdateThread2"]).Start(context);

                #region Dynamic metro colors
                // Every file in images/dynamic is deleted and then created again on each start, so
                // the folder holds exactly one 16x16 PNG per entry in MetroColors1.
                string metrocolorsPath = context.Server.MapPath("~/images/dynamic");

                if (!Directory.Exists(metrocolorsPath))
                {
                    Directory.CreateDirectory(metrocolorsPath);
                }

                DirectoryInfo directory = new DirectoryInfo(metrocolorsPath);
                foreach (FileInfo file in directory.GetFiles()) file.Delete();

                string[] _mc1 = LSColors.MetroColors1();
                string[] _mc2 = LSColors.MetroColors2();

                // The two color arrays are paired by index and each image is named after its
                // MetroColors1 entry. MetroColors2 must therefore have at least as many entries as
                // MetroColors1.
                for (int i = 0; i < _mc1.Length; i++)
                {
                    //Filling
                    using (Bitmap img = UserPictureHelper.CreateInitiales(_mc1[i], _mc2[i], 16, 16))
                    {
                        //Write to directory
                        img.Save(context.Server.MapPath("~/images/dynamic/" + _mc1[i] + ".png"));
                    }
                }
                #endregion

                // ForceHttps must be a non-null bit. The direct bool cast throws on a database
                // null.
                DataRow cfg = DB.ExecuteDataset("SELECT TOP 1 ForceHttps FROM tsysconfig").Rows[0];
                HttpContext.Current.Application["forceHttps"] = (bool)cfg["ForceHttps"];
                HttpContext.Current.Application["httpsPort"] = "";
                // The HTTPS port is looked for only when HTTPS is forced and an IIS Express config
                // file exists one folder above the site. Otherwise httpsPort stays an empty
                // string.
                if ((bool)HttpContext.Current.Application["forceHttps"] && File.Exists(AppDomain.CurrentDomain.BaseDirectory + "..\\IISExpress\\IISExpress.config"))
                {
                    using (StreamReader sr = new StreamReader(AppDomain.CurrentDomain.BaseDirectory + "..\\IISExpress\\IISExpress.config"))
                    {
                        string IISconfig = sr.ReadToEnd();
                        // The search runs on a lower-cased copy, and the cuts below run on the
                        // original text. The two have the same length for ASCII, so the offsets
                        // match.
                        int startpos = IISconfig.ToLowerInvariant().IndexOf("<binding protocol=\"https\"", StringComparison.Ordinal);
                        if (startpos >= 0)
                        {
                            IISconfig = IISconfig.Remove(0, startpos);
                            int endpos = IISconfig.ToLowerInvariant().IndexOf(">", StringComparison.Ordinal);
                            IISconfig = IISconfig.Remove(endpos, IISconfig.Length - endpos);
                            // The string is cut at the first '>', then the first line is split on
                            // ':', and element 1 is the port. For example, binding
                            // protocol="https" bindingInformation="*:44300:localhost" / splits
                            // into three parts, and the second part is 44300.
                            string[] tempstrings = IISconfig.Split('\n')[0].Split(':');
                            if (!string.IsNullOrWhiteSpace(tempstrings[1]))
                            {
                                HttpContext.Current.Application["httpsPort"] = tempstrings[1];
                            }
                        }
                    }
                }

                // When no asset of type 66 exists, one is inserted with a fresh GUID as its unique
                // key and "Default location" as its name. Its matching custom row is then added in
                // state 1, using the new key returned by ExecuteInsert.
                if (DB.ExecuteDataset("SELECT TOP 1 AssetID FROM tblAssets WHERE Assettype = 66").Rows.Count == 0)
                {
                    string sql = "INSERT tblAssets (Assettype, AssetUnique, AssetName) VALUES (66,@p1,@p2)";
                    IDbDataParameter[] parameters = new IDbDataParameter[2];
                    parameters[0] = DB.NewDBParameter("@p1", Guid.NewGuid().ToString());
                    parameters[1] = DB.NewDBParameter("@p2", "Default location");
                    int newKey;
                    DB.ExecuteInsert(sql, out newKey, parameters);

                    sql = "INSERT tblAssetCustom (AssetID, State, Lastchanged) VALUES (@p1,@p2,@p3)";
                    parameters = new IDbDataParameter[3];
                    parameters[0] = DB.NewDBParameter("@p1", newKey);
                    parameters[1] = DB.NewDBParameter("@p2", 1); //Active state
                    parameters[2] = DB.NewDBParameter("@p3", DateTime.Now);
                    DB.ExecuteNonQuery(sql, parameters);
                }

                // These two dictionaries and the KBArticle cache are loaded last. If any earlier
                // step throws, they are never filled.
                GlobalActions.Set24RulesDictionary();

                GlobalActions.SetGeoliteDictionary();

                CacheController.FillCache(new List<CacheItem> { CacheItem.KBArticle }, true);
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Application_Start");
            }
        }

        /// <summary>
        /// Runs when a new session begins. It marks the session as new, hardens the session cookie,
        /// optionally checks a client certificate, and then either sends unauthenticated visitors
        /// to login or finishes user setup through ContinueSessionStart.
        /// </summary>
        public static void Session_Start(object sender, EventArgs e)
		{
            try
            {
                HttpContext context = HttpContext.Current;
                context.Session["newSession"] = true;
                if (context.Response.Cookies["ASP.NET_SessionId"] != null)
                {
                    // HttpOnly keeps script from reading the session cookie. Secure is set only
                    // when the current request came over HTTPS, so plain HTTP sessions still get
                    // their cookie back.
                    context.Response.Cookies["ASP.NET_SessionId"].HttpOnly = true;
                    if (context.Request.IsSecureConnection)
                        context.Response.Cookies["ASP.NET_SessionId"].Secure = true;
                }

                try
                {
                    // The client certificate check runs only when RequiresCertificate is exactly
                    // "1". Any exception in it, such as a missing certificate or a missing
                    // setting, goes to the catch, which sends the browser to the invalid
                    // certificate page with "?main".
                    if (ConfigurationManager.AppSettings["RequiresCertificate"] == "1")
                    {
                        X509Certificate2 certificate = new X509Certificate2(context.Request.ClientCertificate.Certificate);
                        // The chain is built against the machine store, with revocation checked
                        // from cached data only (Offline), so the build does not need network
                        // access to revocation servers.
                        X509Chain chain = new X509Chain(true) { ChainPolicy = { RevocationMode = X509RevocationMode.Offline } };
                        if (!chain.Build(certificate))
                        {
                            context.Response.Redirect(General.PathPrefix() + "invalidcertificate.aspx?main", true);
                            return;
                        }

                        string allowedIssuerThumbprints = ConfigurationManager.AppSettings["ClientCertificateIssuerThumbprints"].Replace(" ", "");
                        // Spaces are removed from the allowed lists, the lists are split on commas
                        // or semicolons, and they are compared case-insensitively. For example,
                        // "AB12, cd34;EF56" allows three issuer thumbprints.
                        HashSet<string> issuerThumbprints = new HashSet<string>(allowedIssuerThumbprints.Split(',', ';'), StringComparer.OrdinalIgnoreCase);
                        string allowedSubjects = ConfigurationManager.AppSettings["AllowedCertificates"].Replace(" ", "");
                        HashSet<string> allowedSubjectsList = new HashSet<string>(allowedSubjects.Split(',', ';'), StringComparer.OrdinalIgnoreCase);

                        // ChainElements lists the client certificate first, so index 1 is its
                        // direct issuer. That issuer's thumbprint must appear in the allowed list.
                        if (!issuerThumbprints.Contains(chain.ChainElements[1].Certificate.Thumbprint))
                        {
                            context.Response.Redirect(General.PathPrefix() + "invalidcertificate.aspx?containsthumb", true);
                            return;
                        }
                        // Spaces are also removed from the subject before it is compared. For
                        // example, "CN=host01, O=Unit" is matched as "CN=host01,O=Unit".
                        if (!allowedSubjectsList.Contains(certificate.Subject.Replace(" ", "")))
                        {
                            context.Response.Redirect(General.PathPrefix() + "invalidcertificate.aspx?containssubject", true);
                            return;
                        }
                        //Pass the user subject to Login
                        context.Session["x509Subject"] = certificate.Subject;
                    }
                }
                catch
                {
                    // could not retrieve the certificate
                    context.Response.Redirect(General.PathPrefix() + "invalidcertificate.aspx?main", true);
                    return;
                }

                string url = HttpContext.Current.Request.Url.AbsoluteUri;
                // Requests to api.aspx bypass the login redirect and go straight to
                // ContinueSessionStart, which sets them up with an API user.
                if (!HttpContext.Current.User.Identity.IsAuthenticated && !context.Request.Url.AbsolutePath.ToLowerInvariant().Contains("api.aspx"))
                {
                    // A request for the login page itself gets no redirect and no session setup
                    // here. Setup for that session happens through updateuserpermissions after the
                    // login.
                    if (!context.Request.Url.AbsolutePath.Contains("login.aspx"))
                    {
                        // The return URL is saved before the redirect so the login page can send
                        // the user back. Expires -1 keeps the browser from caching this redirect.
                        // Passing false lets the rest of the request run.
                        HttpContext.Current.Response.Expires = -1;
                        HelpdeskActions.SetLoginReturn(url);
                        context.Response.Redirect(General.PathPrefix() + "login.aspx", false);
                    }
                }
                else
                {
                    ContinueSessionStart();
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "Session_Start");
            }
		}

        #region Background refreshing thread
        /// <summary>
        /// Runs on a background thread for one session. About once a minute it refreshes that
        /// session's WebUser cache, and it stops when its own managed thread id shows up in
        /// TerminateThreads. Because of the one-minute sleep, a stop request can take up to a
        /// minute to take effect.
        /// </summary>
        private static void RefreshSessionVars(string sessionId, WebUser user)
        {
            try
            {
                // loop until the thread is marked for termination
                while (!((Dictionary<int, Thread>)CacheController.GetFromCache(CacheItem.TerminateThreads)).ContainsKey(
                    Thread.CurrentThread.ManagedThreadId))
                {

                    //update
                    try
                    {
                        ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[sessionId].Cache.RefreshCache(sessionId, false);
                    }
                    catch (Exception ex)
                    {
                        // The check compares exact types, so only CustomException itself is left
                        // unlogged. Subclasses of it and all other errors are logged, and the loop
                        // keeps going either way. If the session's WebUser is gone, the lookup
                        // throws here and the thread keeps waiting.
                        if (ex.GetType() != typeof(CustomException))
                        {
                            ErrorLogging.LogToFile(ex, "");
                        }
                    }
                    Thread.Sleep(TimeSpan.FromMinutes(1));
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
            }

            // After the loop ends, the thread removes its own id from TerminateThreads under its
            // lock. This stops the dictionary from filling up and keeps a later thread that reuses
            // the same managed id from being stopped at once.
            try
            {
                lock (CacheController.GetFromCache(CacheItem.TerminateThreads_lock))
                {
                    ((Dictionary<int, Thread>)CacheController.GetFromCache(CacheItem.TerminateThreads)).Remove(Thread.CurrentThread.ManagedThreadId);
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "");
            }
        }
        #endregion

        //* Login: the session's web user becomes the user who logged in (WebUser(userdomain, username, pass)), with his roles. *
        internal static void updateuserpermissions(string domain, string username, string password)
        {
            // The arguments are passed by position. So domain fills the parameter named username,
            // username fills domain, and password fills fallbackusername. They then reach the
            // three-argument WebUser constructor in that same order.
            ContinueSessionStart(domain, username, password);
        }

        //* All session initialisation, eg. new webuser for requests from base application, check. * 
        internal static void ContinueSessionStart(string username = null, string domain = null, string fallbackusername = null)
        {
            string sessionid;
            HttpContext context;
            IDbDataParameter[] param;

            try
            {
                context = HttpContext.Current;
                string pageUrl = context.Request.Url.AbsolutePath;

                //Create new webuser. or retrieve it from the webusers dictionary (depending on username being null).
                sessionid = context.Session.SessionID;

                if (!pageUrl.ToLowerInvariant().Contains("api.aspx"))
                {
                    WebUser user;
                    License l = new License();

                    // If any of the three arguments is null or empty, the WebUser is built with
                    // its default constructor. All three must be set before the three-argument
                    // constructor is used.
                    if (String.IsNullOrEmpty(fallbackusername) || String.IsNullOrEmpty(username) || String.IsNullOrEmpty(domain))
                    {
                        user = new WebUser();
                    }
                    else
                    {
                        user = new WebUser(username, domain, fallbackusername);
                    }

                    user.License = l;
                    //Register web user
                    try
                    {
                        context.Session["Webuser"] = user;
                        // The WebUsers dictionary is locked on itself while this session's entry
                        // is set, and any older user for the same session id is replaced.
                        // RefreshSessionVars later finds the user by this session id.
                        lock (CacheController.GetFromCache(CacheItem.WebUsers)) ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID] = user;

                        //Create cookie for user settings
                        HttpCookie languageCookie = new HttpCookie("UserSettings");
                        // The cookie stores the language as its numeric enum value. Expires
                        // DateTime.MaxValue makes the cookie persistent, and HttpOnly keeps it out
                        // of script.
                        languageCookie["language"] = ((int)user.Lang).ToString();
                        languageCookie.Expires = DateTime.MaxValue;
                        if (context.Request.IsSecureConnection) { languageCookie.Secure = true; }
                        languageCookie.HttpOnly = true;
                        context.Response.Cookies.Add(languageCookie);
                    }
                    catch (Exception ex)
                    {
                        ErrorLogging.LogToFile(ex, "WebUsers");
                    }

                    context.Session["lock_opentickets"] = new object();
                    context.Session["opentickets"] = new System.Collections.Specialized.OrderedDictionary();
                    context.Session["browser"] = "0";

                    // The file check uses the physical site root plus a fixed relative path. The
                    // session flag is set only when the custom page exists.
                    if (File.Exists(context.Server.MapPath("~") + @"helpdesk\CustomPages\CustomPage.aspx"))
                    {
                        context.Session["custompage.aspx"] = 1;
                    }

                    //Register as running session
                    lock (context.Application["lock_runningSessions"])
                    {
                        var sessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];
                        // Removing an existing entry before Add keeps Add from throwing on a
                        // duplicate session id, for example when this method runs again after
                        // login. Writing the dictionary back stores the same reference again.
                        if (sessions.ContainsKey(sessionid)) { sessions.Remove(sessionid); }
                        sessions.Add(sessionid, user);
                        context.Application["runningSessions"] = sessions;
                    }

                    //Get userid
                    string sql = "SELECT TOP 1 userid FROM htblusers WHERE username=@username AND userdomain=@userdomain";
                    param = new IDbDataParameter[2];
                    param[0] = DB.NewDBParameter("@username", user.UserName);
                    param[1] = DB.NewDBParameter("@userdomain", user.UserDomain);
                    DataTable checkTable = DB.ExecuteDataset(sql, param);

                    int userid;

                    // A user already found in htblusers skips the whole creation block and just
                    // takes the stored userid.
                    if (checkTable.Rows.Count != 0)
                    {
                        userid = int.Parse(checkTable.Rows[0]["userid"].ToString());
                    }
                    else
                    {
                        IDbDataParameter[] parameters;
                        //Check if this user will become an agent
                        string queries = "SELECT COUNT(PageID) FROM tsysWebusers WHERE Username <> '.\\Unauthenticated' AND Username <> '..\\Unauthenticated' AND Username <> @username";
                        parameters = new IDbDataParameter[1];
                        parameters[0] = DB.NewDBParameter("@username", user.UserDomain + "\\" + user.UserName);
                        bool isFirstUser = DB.ExecuteScalar(queries, parameters).ToString() == "0";

                        if (isFirstUser)
                        {
                            // A candidate still becomes an agent only under an agent trial, or
                            // when the licensed agent count is greater than the number of active
                            // agents with a positive userid. For example, 5 licensed agents with 5
                            // active agents gives false.
                            int count = (int)DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE (active = 1) AND htblusers.userid > 0");
                            isFirstUser = User.Current().License.AgentTrial || User.Current().License.LicensedAgents > count;
                        }

                        //Check from AD if this user exists
                        if (user.IsAuthenticated)
                        {

                            string checksql = "SELECT *, Street + ' ' + City + ' ' + Zip + ' ' + Country AS Address from tblADusers WHERE username=@username AND userdomain=@userdomain";
                            IDbDataParameter[] checkparam = new IDbDataParameter[2];
                            checkparam[0] = DB.NewDBParameter("@username", user.UserName);
                            checkparam[1] = DB.NewDBParameter("@userdomain", user.UserDomain);
                            DataTable checkTable2 = DB.ExecuteDataset(checksql, checkparam);

                            // When the directory table has the user, the new htblusers row is
                            // filled from that data. Address is built in the query by joining
                            // street, city, zip and country with spaces.
                            if (checkTable2.Rows.Count != 0)
                            {
                                //Check if e-mail is not taken already, if it is get rid of it (person is creating another account for him- or herself)
                                string email = checkTable2.Rows[0]["email"].ToString();
                                string checksqlemail = "SELECT email FROM htblusers WHERE email = @email";
                                IDbDataParameter[] checkparamemail = new IDbDataParameter[1];
                                checkparamemail[0] = DB.NewDBParameter("@email", email);
                                // If another htblusers row already has this email, the new user
                                // gets an empty email, so no two user rows share an address.
                                if (DB.ExecuteDataset(checksqlemail, checkparamemail).Rows.Count > 0) { email = ""; }

                                //New user
                                string sqlnewuser = "INSERT INTO htblusers(email,img,name,upn,username,userdomain, description, address, telephone, mobile, fax, company, language) VALUES(@email,@img,@name,@upn,@username,@userdomain,@p7,@p8,@p9,@p10,@p11,@p12,@p13)";
                                parameters = new IDbDataParameter[13];
                                parameters[0] = DB.NewDBParameter("@email", email);
                                parameters[1] = DB.NewDBParameter("@img", "");
                                parameters[2] = DB.NewDBParameter("@name", checkTable2.Rows[0]["Displayname"]);
                                parameters[3] = DB.NewDBParameter("@upn", checkTable2.Rows[0]["UPN"]);
                                parameters[4] = DB.NewDBParameter("@username", checkTable2.Rows[0]["Username"]);
                                parameters[5] = DB.NewDBParameter("@userdomain", checkTable2.Rows[0]["Userdomain"]);
                                parameters[6] = DB.NewDBParameter("@p7", checkTable2.Rows[0]["Description"]);
                                parameters[7] = DB.NewDBParameter("@p8", checkTable2.Rows[0]["Address"]);
                                parameters[8] = DB.NewDBParameter("@p9", checkTable2.Rows[0]["Telephone"]);
                                parameters[9] = DB.NewDBParameter("@p10", checkTable2.Rows[0]["Mobile"]);
                                parameters[10] = DB.NewDBParameter("@p11", checkTable2.Rows[0]["Fax"]);
                                parameters[11] = DB.NewDBParameter("@p12", checkTable2.Rows[0]["Company"]);
                                parameters[12] = DB.NewDBParameter("@p13", (int)user.Lang);

                                DB.ExecuteInsert(sqlnewuser, out userid, parameters);
                            }
                            else
                            {
                                //New user
                                string sqlnewuser = "INSERT INTO htblusers(name,username,userdomain,language) VALUES(@name,@username,@userdomain,@language)";
                                parameters = new IDbDataParameter[4];
                                parameters[0] = DB.NewDBParameter("@name", user.Displayname);
                                parameters[1] = DB.NewDBParameter("@username", user.UserName);
                                parameters[2] = DB.NewDBParameter("@userdomain", user.UserDomain);
                                parameters[3] = DB.NewDBParameter("@language", (int)user.Lang);
                                DB.ExecuteInsert(sqlnewuser, out userid, parameters);
                            }
                        }
                        else
                        {
                            //New user
                            string sqlnewuser = "INSERT INTO htblusers(name,username,userdomain,language) VALUES(@name,@username,@userdomain,@language)";
                            parameters = new IDbDataParameter[4];
                            parameters[0] = DB.NewDBParameter("@name", user.Displayname);
                            parameters[1] = DB.NewDBParameter("@username", user.UserName);
                            parameters[2] = DB.NewDBParameter("@userdomain", user.UserDomain);
                            parameters[3] = DB.NewDBParameter("@language", (int)user.Lang);
                            DB.ExecuteInsert(sqlnewuser, out userid, parameters);
                        }
                        // The client record is updated as soon as the user row exists, before the
                        // agent steps below use the new userid.
                        ClientController.UpdateClient(userid);
                        //Add this user as an agent (if his account is the first user's account)
                        if (isFirstUser)
                        {

                            // The user gets Roleid 1 only when tsysRoles holds exactly one row
                            // with that id. Otherwise the role is left as it is.
                            bool adminrole = DB.ExecuteDataset("SELECT * FROM tsysRoles WHERE Roleid = 1").Rows.Count == 1;
                            if (adminrole)
                            {
                                string sqlupdateuser = "UPDATE htblusers SET Roleid = 1 WHERE userid = @userid";
                                parameters = new IDbDataParameter[1];
                                parameters[0] = DB.NewDBParameter("@userid", userid);
                                DB.ExecuteNonQuery(sqlupdateuser, parameters);
                            }

                            int agentid = 0;
                            string agentsql = "INSERT htblagents (userid, active) VALUES (@userid, 1)";
                            IDbDataParameter[] parameters2 = new IDbDataParameter[1];
                            parameters2[0] = DB.NewDBParameter("@userid", userid);
                            // The new agent id is stored on the current user before UpdateAgent
                            // loads the agent object, which is then added to the cached teams
                            // below.
                            DB.ExecuteInsert(agentsql, out agentid, parameters2);
                            User.Current().AgentID = agentid;
                            var agent = AgentController.UpdateAgent(agentid);

                            // The agent is inserted into every cached team in the database with
                            // webroleid 2. It is also added to each cached Team's Members and
                            // Teamleads, so the in-memory teams match without a reload. The
                            // ContainsKey checks avoid duplicate-key exceptions.
                            foreach (Team team in TeamController.GetCachedTeams().Values)
                            {
                                //Add agent to all teams
                                string agentteamsql = "INSERT htblagentteam (agentid, teamid, webroleid) VALUES (@agentid, @teamid, 2)";
                                IDbDataParameter[] agentteamparameters = new IDbDataParameter[2];
                                agentteamparameters[0] = DB.NewDBParameter("@agentid", agentid);
                                agentteamparameters[1] = DB.NewDBParameter("@teamid", team.TeamID);
                                DB.ExecuteNonQuery(agentteamsql, agentteamparameters);
                                if (!team.Members.ContainsKey(agentid))
                                {
                                    team.Members.Add(agentid, agent);
                                }
                                if (!team.Teamleads.ContainsKey(agentid))
                                {
                                    team.Teamleads.Add(agentid, agent);
                                }
                            }

                            // Tabs are copied only when the current PageID is not 1. Existing tabs
                            // for the page are deleted first, so the copy replaces them rather
                            // than adding to them.
                            if (User.Current().PageID != 1)
                            {
                                //Clone tabs of unauthenticated user to this user
                                DataTable wtabs = DB.ExecuteDataset("SELECT tsysWebTabs.* FROM tsysWebTabs INNER JOIN tsysWebUsers ON tsysWebUsers.PageID = tsysWebTabs.PageID WHERE tsysWebUsers.Username = '..\\Unauthenticated'");
                                if (wtabs.Rows.Count > 0)
                                {
                                    string sqlemptytabs =
                                        "DELETE FROM tsysWebTabs WHERE PageID = @pageid";
                                    param = new IDbDataParameter[1];
                                    param[0] = DB.NewDBParameter("@pageid", User.Current().PageID);
                                    DB.ExecuteNonQuery(sqlemptytabs, param);

                                    // Each copied tab gets a new TabID from the insert. Its
                                    // controls are read under the old TabID and written under the
                                    // new one, so the control rows follow their own tab.
                                    foreach (DataRow rew in wtabs.Rows)
                                    {
                                        int newtabid = 0;
                                        string sqlinserttab =
                                            "INSERT tsysWebTabs (TabName, PageID, TemplateID, Sortorder, GlobalTabs, Helpdesk) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)";
                                        param = new IDbDataParameter[6];
                                        param[0] = DB.NewDBParameter("@p1", rew["TabName"]);
                                        param[1] = DB.NewDBParameter("@p2", User.Current().PageID);
                                        param[2] = DB.NewDBParameter("@p3", rew["TemplateID"]);
                                        param[3] = DB.NewDBParameter("@p4", rew["Sortorder"]);
                                        // A database null in GlobalTabs or Helpdesk is read as
                                        // false and written as 0.
                                        param[4] = DB.NewDBParameter("@p5", (Utils.FixDbNull<bool>(rew["GlobalTabs"]) ? 1 : 0));
                                        param[5] = DB.NewDBParameter("@p6", (Utils.FixDbNull<bool>(rew["Helpdesk"]) ? 1 : 0));
                                        DB.ExecuteInsert(sqlinserttab, out newtabid, param);

                                        string sqlgrabcontrols =
                                            "SELECT * FROM tsysWebTabControls WHERE TabID = @tabid";
                                        param = new IDbDataParameter[1];
                                        param[0] = DB.NewDBParameter("@tabid", rew["TabID"]);
                                        DataTable tabcontrols = DB.ExecuteDataset(sqlgrabcontrols, param);

                                        foreach (DataRow row in tabcontrols.Rows)
                                        {
                                            string sqlinsertcontrols =
                                                "INSERT tsysWebTabControls (TabID, ControlID, RowID, ColumnID, State) VALUES (@p1,@p2,@p3,@p4,@p5)";
                                            param = new IDbDataParameter[5];
                                            param[0] = DB.NewDBParameter("@p1", newtabid);
                                            param[1] = DB.NewDBParameter("@p2", row["ControlID"]);
                                            param[2] = DB.NewDBParameter("@p3", row["RowID"]);
                                            param[3] = DB.NewDBParameter("@p4", row["ColumnID"]);
                                            param[4] = DB.NewDBParameter("@p5", row["State"]);
                                            DB.ExecuteNonQuery(sqlinsertcontrols, param);
                                        }
                                    }
                                }
                            }

                            //Set dateformat for new user to that of anonymous
                            DataTable datec = DB.ExecuteDataset("SELECT * FROM tsysWebUsers WHERE Username = '..\\Unauthenticated'");
                            if (datec.Rows.Count > 0)
                            {
                                string sq = "UPDATE tsysWebUsers SET DateFormat = @dateformat WHERE PageID = @pageid";
                                param = new IDbDataParameter[2];
                                param[0] = DB.NewDBParameter("@dateformat", datec.Rows[0]["DateFormat"]);
                                param[1] = DB.NewDBParameter("@pageid", User.Current().PageID);
                                DB.ExecuteNonQuery(sq, param);
                            }

                            //Re-/load userdata for the new agent (mainly for the date format)
                            User.Current().SetUserData();
                        }
                        // UpdateClient runs a second time, after any agent and page changes above,
                        // for both new agents and new plain users.
                        ClientController.UpdateClient(userid);
                    }
                    User.Current().UserID = userid;
                    // Agents always end up with an agentconfig table in the session, even when no
                    // row existed in the database.
                    if (user.IsAgent())
                    {
                        string agentconfigsql = "SELECT * FROM htblagentconfig WHERE agentid = @p1";
                        param = new IDbDataParameter[1];
                        param[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
                        var agentconfigsqlresult = DB.ExecuteDataset(agentconfigsql, param);
                        // When no configuration row exists, one is inserted with agentid and all
                        // six email flags set to 0. A row is then added by hand to the result
                        // table so the session gets a one-row table without another query, and the
                        // loop below sets every column of that row.
                        if (agentconfigsqlresult.Rows.Count == 0)
                        {
                            //No configuration for this user, create it.
                            string agentconfigsql2 =
                                "INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)";
                            param = new IDbDataParameter[1];
                            param[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
                            DB.ExecuteNonQuery(agentconfigsql2, param);

                            //Fill the datatable manually to avoid another query
                            agentconfigsqlresult.Rows.Add(agentconfigsqlresult.NewRow());
                            foreach (DataColumn agentconfigsqlresultrow in agentconfigsqlresult.Columns)
                            {
                                agentconfigsqlresult.Rows[0][agentconfigsqlresultrow.ColumnName] = 1;
                            }
                        }
                        context.Session["agentconfig"] = agentconfigsqlresult;
                    }

                    //Fill in knowledgebase sesssion
                    Dictionary<int, bool> kbCategories = new Dictionary<int, bool>();
                    try
                    {
                        Dictionary<int, KBCategory> cachedKbcategories = KBCategoryController.GetClonedCachedKbCategories();
                        foreach (KeyValuePair<int, KBCategory> kbcat in cachedKbcategories)
                        {
                            // Users with EditConfiguration get every category set to true.
                            if (User.Current().IsInRole(Permission.EditConfiguration))
                            {
                                kbCategories.Add(kbcat.Value.KBCatergoryID, true);
                            }
                            else
                            {
                                // For other users, access starts from the category's UserAccess.
                                // For an agent, each team the category lists sets access to true.
                                // The first listed team whose flag is true adds the category as
                                // true and stops the loop. For example, teams A:false and B:true
                                // give true, and A:false alone gives false.
                                bool access = kbcat.Value.UserAccess;
                                if (User.Current().IsAgent())
                                {
                                    var agent = AgentController.GetCachedAgent(User.Current().AgentID);
                                    foreach (Team team in agent.Teams.Values)
                                    {
                                        if (kbcat.Value.TeamAccess.ContainsKey(team.TeamID))
                                        {
                                            access = true;
                                            if (kbcat.Value.TeamAccess[team.TeamID])
                                            {
                                                kbCategories.Add(kbcat.Value.KBCatergoryID, true);
                                                access = false;
                                                break;
                                            }
                                        }
                                    }
                                }
                                if (access) { kbCategories.Add(kbcat.Value.KBCatergoryID, false); }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // If the loop throws, for example on a duplicate key or a missing agent,
                        // the error is logged and whatever entries were added so far are stored in
                        // the session.
                        ErrorLogging.LogToFile(ex, "KBCategory");
                    }
                    context.Session["kbcategories"] = kbCategories;

                    //Set session vars
                    User.Current().TicketsSort = DB.ExecuteScalar("SELECT ticketssort FROM htblusers WHERE userid = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().UserID) }).ToString();
                    HelpdeskActions2.ExecuteSavedFilters(false);
                    HelpdeskActions2.SetPrevTabsSession(0);
                    context.Session["lock_helpdeskcache"] = new object();

                    if (user.IsAgent())
                    {
                        // The ticket summary filter is built only when the session has none yet,
                        // so calling this method again keeps the existing filter.
                        if (context.Session["ticketssummary"] == null)
                        {
                            //fill in ticket filters
                            string sql2 = "SELECT TOP 1 * FROM htblticketssummary WHERE userid = @p1";
                            param = new IDbDataParameter[1];
                            param[0] = DB.NewDBParameter("@p1", User.Current().UserID);
                            DataTable tt = DB.ExecuteDataset(sql2, param);
                            // When the user has no stored summary row, a default row is built in
                            // memory and not saved. It covers today minus 7 days up to today, for
                            // this agent, with 100 results.
                            if (tt.Rows.Count == 0)
                            {
                                DataRow sshot = tt.NewRow();
                                sshot["customtime"] = false;
                                sshot["standardtime"] = 11;
                                sshot["time1"] = DateTime.Today.AddDays(-7);
                                sshot["time2"] = DateTime.Today;
                                sshot["endtoday"] = true;
                                sshot["agents"] = User.Current().AgentID;
                                sshot["sort"] = 1;
                                sshot["order"] = 0;
                                sshot["amount"] = 100;
                                tt.Rows.Add(sshot);
                            }
                            // A "page" column starting at 1 is added whether the row came from the
                            // database or from the defaults above.
                            tt.Columns.Add("page", typeof(int));
                            tt.Rows[0]["page"] = 1;
                            context.Session["ticketssummary"] = tt;
                        }
                    }
                    #region Threading
                    // The refresh thread captures this call's session id and user. It runs with
                    // the invariant culture, so it does not take on the request thread's modified
                    // culture.
                    var rt = new Thread(
                        () => RefreshSessionVars(sessionid, user));
                    rt.IsBackground = true;
                    rt.CurrentCulture = CultureInfo.InvariantCulture;
                    Thread refreshThread = rt;
                    lock (context.Application["lock_refreshThreads"])
                    {
                        var taks = (Dictionary<string, Thread>)CacheController.GetFromCache(CacheItem.RefreshThreads);
                        // If this session already has a refresh thread, that thread's managed id
                        // is put in TerminateThreads so its loop stops at its next check, and it
                        // is replaced. lock_refreshThreads is taken before TerminateThreads_lock,
                        // the same order Session_End uses.
                        if (taks.ContainsKey(sessionid))
                        {
                            lock (CacheController.GetFromCache(CacheItem.TerminateThreads_lock)) {
                                try
                                {
                                    ((Dictionary<int, Thread>)CacheController.GetFromCache(CacheItem.TerminateThreads))[taks[sessionid].ManagedThreadId] =
                                    taks[sessionid];
                                } catch (Exception ex)
                                {
                                    ErrorLogging.LogToFile(ex, "TerminateThreads");
                                }
                            }
                            taks.Remove(sessionid);
                        }
                        // The new thread is started inside the lock and then stored, so any other
                        // call for this session sees either the old thread or the started new one.
                        refreshThread.Start();
                        taks[sessionid] = refreshThread;
                    }
                    #endregion
                }
                else
                {
                    // Api.aspx requests get a WebUser built with "API" and a license, and are
                    // registered the same way as other users. No database user rows, session
                    // settings or refresh thread are created for them.
                    try
                    {
                        WebUser user = new WebUser("API");

                        License l = new License();
                        user.License = l;

                        //Register web user
                        context.Session["Webuser"] = user;
                        lock (CacheController.GetFromCache(CacheItem.WebUsers)) ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers))[context.Session.SessionID] = user;

                        //Register as running session
                        lock (context.Application["lock_runningSessions"])
                        {
                            var sessions = (Dictionary<string, WebUser>)context.Application["runningSessions"];
                            if (sessions.ContainsKey(sessionid)) { sessions.Remove(sessionid); }
                            sessions.Add(sessionid, user);
                            context.Application["runningSessions"] = sessions;
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLogging.LogToFile(ex, "WebUsers");
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "ContinueSessionStart");
            }
        }

        #region Application_Error
        /// <summary>
        /// Builds the error response for the last server error. It redirects to login on a missing
        /// token, logs most errors, picks a hint from the database error number, and writes an HTML
        /// page with optional technical details. Finally it clears the error so no other error page
        /// is shown.
        /// </summary>
        public static void Application_Error(Object sender, EventArgs e)
        {
            string sqlstring;
            StringBuilder sb;
            HttpContext context = HttpContext.Current;
            context.Application["error"] = null;

            //Check for try/catch error.
            Exception rawError = context.Server.GetLastError().GetBaseException();
            if (rawError.GetType() == typeof(MissingTokenException))
            {
                // Redirect to login if token is missing
                HttpContext.Current.Response.Expires = -1;
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "login.aspx", false);
                context.Server.ClearError();
                return;
            }
            //General
            int httpCode = 500;
            // Any HttpException gives its own status code. Every other error stays at 500.
            if (context.Server.GetLastError() is HttpException) { httpCode = ((HttpException)(context.Server.GetLastError())).GetHttpCode(); }

            //Check for sql connection error.
            int errorNumber = 0;
            if (httpCode == 500)
            {
                try
                {
                    // The error number is read from the exception type that matches the configured
                    // provider. If IsSqlServer is missing, the cast throws and the empty catch
                    // keeps errorNumber at 0.
                    if ((bool)HttpContext.Current.Application["IsSqlServer"])
                    {
                        if (rawError is SqlException) { errorNumber = ((SqlException)rawError).Number; }
                    }
                    else
                    {
                        if (rawError is SqlCeException) { errorNumber = ((SqlCeException)rawError).NativeError; }
                    }
                }
                catch { }
            }

            //Check if webversion has been set properly
            if (context.Application["webversion"] == null)
            {
                try { context.Application["webversion"] = General.GetWebversion(); } catch { }
            }

            //Check for too large view state error.
            if (IsEntireRawContentError(context.Server.GetLastError()))
            {
                context.Server.ClearError();
                string currentUrl = HttpContext.Current.Request.Url.AbsoluteUri;
                context.Response.Write("The file is too big to upload to the webserver. Maximum file size is " + context.Application["MaxFileSize"] + "MB.");
                context.Response.Redirect(currentUrl + "&error=The file is too big to upload to the webserver. Maximum size is " + context.Application["MaxFileSize"] + "MB.");
            }

            //Check if directory exists, otherwise we can't write errorlogs. Can happen if server is moved for example.
            string contextError = context.Server.MapPath("~/") + "App_Data";
            // App_Data is created when missing so the log write below has a folder to write to.
            if (!Directory.Exists(contextError))
            {
                Directory.CreateDirectory(contextError);
            }

            //Don't notify the admin on a page not found (404).
            if (httpCode != 404 && httpCode != 400) //400 is given when the viewstate fails to validate
            {
                // Errors are logged unless the status is 404 or 400, the HttpException wraps a
                // CustomException, or the message is the redirect-after-headers text.
                // Application.Lock makes concurrent error logging take turns.
                if (!(context.Server.GetLastError() is HttpException && ((HttpException)context.Server.GetLastError()).InnerException is CustomException) && rawError.Message != "Cannot redirect after HTTP headers have been sent.")
                {
                    context.Application.Lock();
                    ErrorLogging.LogToFile(rawError, "");
                    context.Application.UnLock();
                }
            }

            bool showstacktrace = true;
            bool hidestacktrace = false;

            //Get value specified in web.config
            if ((string)context.Application["hidestack"] == "1") { showstacktrace = false; hidestacktrace = true; }


            HttpRequestValidationException err = context.Server.GetLastError() as HttpRequestValidationException;
            // A request validation error keeps the technical message but hides its stack trace.
            if (err != null) showstacktrace = false; ; //Hide stacktrace when just an html injection

            context.Server.ClearError();
            context.Response.Clear();
            context.Response.StatusCode = httpCode;

            bool replacedMessage = false;

            string solution = "";
            //Check for connection or schema update exceptions
            if (httpCode == 500)
            {
                // An error number of 0 together with an empty cached connection string gets the
                // connection string hint. Otherwise each SQL error number listed below selects the
                // hint written beside it, and any other number, including 0, gets the general
                // support hint.
                if (errorNumber == 0 && string.IsNullOrEmpty((string)CacheController.GetFromCache(CacheItem.ConnectionString)))
                {
                    solution = @"<p>There seems to be a problem with your database connectionstring. You can verify and fix this setting using <b>ConfigEditor.exe</b>, located in Program Files (x86)\Lansweeper\Tools. More info about this tool can be found in <a href=""https://www.vendor.example/kb/211/how-to-use-the-configeditor-tool.html"" target=""_blank"">this knowledge base article</a>.</p>";
                }
                else
                {
                    switch (errorNumber)
                    {
                        case -1:
                            solution = "<p>The Ralvorix web console is unable to connect to the SQL Server instance hosting the Ralvorix database. Please follow the instructions in <a href=\"http://www.vendor.example/kb/174/a-network-related-or-instance-specific-error-occurred.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                            break;
                        case 18456:
                            solution = "<p>The Ralvorix web console is unable to connect to the database with the user specified in your configuration files. Please follow the instructions in <a href=\"http://www.vendor.example/kb/173/login-failed-for-user.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                            break;
                        case 25009:
                        case 25046:
                            solution = "<p>The Ralvorix database file cannot be found. Please make sure the path to the file is correct. This can be verified by using <b>ConfigEditor.exe</b>, located in Program Files (x86)\\Ralvorix\\Tools. More info about this tool can be found in <a href=\"https://www.vendor.example/kb/211/how-to-use-the-configeditor-tool.html\" target=\"_blank\">this knowledge base article</a>.</p>";
                            break;
                        case 25104:
                            solution = "<p>The Ralvorix database has reached the size limit imposed by Microsoft for SQL Compact and SQL Server Express databases. Please follow the instructions in <a href=\"http://www.vendor.example/kb/147/clearing-tables-to-free-up-space-and-improve-performance.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";

                            solution += @"<br/><p>If this issue persists, please contact <a href=""mailto:support@vendor.example"">support@vendor.example</a> and provide:</p>";
                            solution += "<ul style=\"padding: 0px; margin-left: 35px;\"><li>A screenshot of this error message. Include your entire browser window.</li>";
                            solution += "<li>Program Files (x86)\\Ralvorix\\Service\\Errorlog.txt, as present on your Ralvorix server.</li>";
                            solution += "<li>If it exists, the error log present in Program Files (x86)\\Ralvorix\\Website\\App_Data.</li>";
                            solution += "<li>Program Files (x86)\\Ralvorix\\Service\\Lansweeperservice.exe.config.</li>";
                            solution += "<li>Program Files (x86)\\Ralvorix\\Website\\web.config.</li></ul>";
                            break;
                        case 25017:
                            solution = "<p>The Ralvorix database is corrupt. Please follow the instructions in <a href=\"http://www.vendor.example/kb/65/How-to-repair-a-corrupt-SQL-Compact-database.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                            break;
                        case 25118:
                            solution =
                                       "<p> Internal error: Cannot open the shared memory region. Please try restarting your Ralvorix Service. Info on how to restart your Ralvorix Service can be found in <a href=\"https://www.vendor.example/kb/186/update-in-progress.html\" target=\"_blank\">this knowledge base article</a>.</p>";
                            break;
                        default:
                            solution = "<p>An unexpected error occurred. To troubleshoot this issue, please contact <a href=\"mailto:support@vendor.example\">support@vendor.example</a> and provide:</p>";
                            solution += "<ul style=\"padding: 0px; margin-left: 35px;\"><li>A screenshot of this error message. Include your entire browser window.</li>";
                            solution += "<li>Program Files (x86)\\Ralvorix\\Service\\Errorlog.txt, as present on your Ralvorix server.</li>";
                            solution += @"<li>Program Files (x86)\Lansweeper\Website\App_Data\web_errorlog.txt</li>";
                            solution += "<li>Program Files (x86)\\Ralvorix\\Service\\Lansweeperservice.exe.config.</li>";
                            solution += "<li>Program Files (x86)\\Ralvorix\\Website\\web.config.</li></ul>";
                            break;
                    }
                }
            }

            //Check if database connection can be opened
            if (!DB.Connectionsuccess(out sqlstring, out errorNumber))
            {
                if (errorNumber == 25104)
                {
                    solution = "<p>The Ralvorix database has reached the size limit imposed by Microsoft for SQL Compact and SQL Server Express databases. Please follow the instructions in <a href=\"http://www.vendor.example/kb/147/clearing-tables-to-free-up-space-and-improve-performance.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";

                    solution += @"<br/><p>If this issue persists, please contact <a href=""mailto:support@vendor.example"">support@vendor.example</a> and provide:</p>";
                    solution += "<ul style=\"padding: 0px; margin-left: 35px;\"><li>A screenshot of this error message. Include your entire browser window.</li>";
                    solution += "<li>Program Files (x86)\\Ralvorix\\Service\\Errorlog.txt, as present on your Ralvorix server.</li>";
                    solution += "<li>If it exists, the error log present in Program Files (x86)\\Ralvorix\\Website\\App_Data.</li>";
                    solution += "<li>Program Files (x86)\\Ralvorix\\Service\\Lansweeperservice.exe.config.</li>";
                    solution += "<li>Program Files (x86)\\Ralvorix\\Website\\web.config.</li></ul>";
                }
                else if (sqlstring.ToLower().Contains("network-related or instance-specific"))
                {
                    solution = "<p>The Ralvorix web console is unable to connect to the SQL Server instance hosting the Ralvorix database. Please follow the instructions in <a href=\"http://www.vendor.example/kb/174/a-network-related-or-instance-specific-error-occurred.html\" target=\"_blank\">this knowledge base article</a> to resolve this issue.</p>";
                }
                rawError = new Exception("<div>SQL Error: Cannot connect to database.</br>" + sqlstring + "</br></br><b><u>If you receive this message after upgrading, the database upgrade is most likely still in progress, Please wait!</u></b></div>");
                // replacedMessage marks messages built here with their own markup. They are
                // written raw, while other messages are HTML-encoded.
                replacedMessage = true;
            } //Check if database schema is up-to-date
            else if (!DB.IsVersion50())
            {
                // The schema check runs only when the connection works. If the database is not at
                // the expected version, the shown error is replaced with an update-in-progress
                // message.
                rawError = new Exception("<div>SQL Schema update in progress.</br>" + sqlstring + "</br></br><b><u>The database upgrade is still in progress, Please wait!</u></b></div>");
                replacedMessage = true;
            }

            //Check for invalid asset id and replace the whole thing with a redirect and message
            if (rawError.Message.Contains("Invalid AssetID detected"))
            {
                showstacktrace = false;
            }


            if (httpCode == 404) { showstacktrace = false; }

            //Write error message
            sb = new StringBuilder();

            bool generateBasicHtmlContent = true;
            //Only create a basic html if we are not inside a widget (otherwise styling will be lost)
            if (context.Request.CurrentExecutionFilePath.ToLowerInvariant().Contains("widgets") &&
                context.Request["action"] != null)
            {
                generateBasicHtmlContent = false;
            }
            //Don't add html when being called via API
            else if (context.Request.CurrentExecutionFilePath.ToLowerInvariant().Contains("reportjson.aspx"))
            {
                generateBasicHtmlContent = false;
            }

            if (generateBasicHtmlContent)
            {
                sb.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\"><head runat=\"server\"><title>Ralvorix - Error</title><link href=\"" + General.PathPrefix() + "css/error.css\" rel=\"stylesheet\" type=\"text/css\" /></head><body>");
            }
            sb.Append("<div class='errorContainer'><div id=\"errorpage\" style=\"width: 100%\"><img src=\"" + General.PathPrefix() + "images/ralvorix.png\" style=\"margin-bottom: 4px;\"/><h1 style=\"margin-bottom: 4px;\">Webserver Error</h1><strong style=\"font: 15px arial,sans-serif; color: grey;\">");
            sb.Append("<a href=\"");
            // The request URL is URL-encoded for the link target and HTML-encoded for the link
            // text, so the raw URL is never written straight into the markup.
            sb.Append(HttpUtility.UrlEncode(context.Request.Url.ToString()));
            sb.Append("\">");
            sb.Append(HttpUtility.HtmlEncode(context.Request.Url.ToString()));
            sb.Append("</a>");
            sb.Append("</strong><div style=\"float: left; width: 100%; margin-top: 10px;line-height:24px;\">");
            // Status 500 shows the chosen hint and, unless details are hidden or the message is
            // empty, the technical details. Other status codes show a generic support note, and
            // the stack trace only when showstacktrace is still true.
            if (httpCode == 500)
            {
                    sb.Append("<div style=\"background-color: #FFFFB9; padding: 15px; border-radius: 6px; margin-top: 5px;\">" + solution + "</div>");

                    if (rawError.Message != "" && !hidestacktrace) { sb.Append("<div style=\"background-color: #FFFFE1; padding: 15px; border-radius: 6px; margin-top: 20px; min-height: 75px;\"><b>Technical details:</b><br style=\"margin-bottom: 10px;\"/><img src=\"" + General.PathPrefix() + "images/bug.png\" style=\"float: left;margin-right:4px;\" />" + (replacedMessage ? rawError.Message : HttpUtility.HtmlEncode(rawError.Message)) + "</div>"); }
            }
            else
            {
                sb.Append("<div style=\"background-color: #FFFFB9; padding: 15px; border-radius: 6px; margin-top: 5px;\">Please contact <a href=\"mailto:support@vendor.example\">support@vendor.example</a> for technical assistance about this problem. <br /></div>");

                if (!hidestacktrace) { sb.Append("<div style=\"background-color: #FFFFE1; padding: 15px; border-radius: 6px; margin-top: 20px; min-height: 75px;\"><b>Technical details:</b><br style=\"margin-bottom: 10px;\"/><img src=\"" + General.PathPrefix() + "images/bug.png\" style=\"float: left;margin-right:4px;\" />" + (replacedMessage ? rawError.Message : HttpUtility.HtmlEncode(rawError.Message)) + "</div>"); }

                if (rawError.StackTrace != null)
                {
                    if (showstacktrace)
                    {
                        sb.Append("</p><h2>Details</h2><p><strong>Stack trace: </strong>");
                        sb.Append(HttpUtility.HtmlEncode(rawError.StackTrace));
                        sb.Append("<br /><strong>Target: </strong>");
                        sb.Append(HttpUtility.HtmlEncode(rawError.TargetSite));
                    }
                }
                sb.Append(@"</p>");
            }

            sb.Append(HttpUtility.HtmlEncode(rawError.HelpLink));
            sb.Append("</br class=\"clear\"><p>Webversion: " + context.Application["webversion"] + "</p><br/>");
            sb.Append("<a href=\"" + General.PathPrefix() + "default.aspx\">Return to Homepage </a>");


            if (generateBasicHtmlContent)
            {
                sb.Append("</div></body></html>");
            }
            // TrySkipIisCustomErrors keeps IIS from replacing this page with its own error page
            // for the status code set above.
            context.Response.TrySkipIisCustomErrors = true;
            context.Response.Write(sb.ToString());
            sb.Clear();

            // When the session exists but has no WebUser, session setup runs now, so the next
            // request from this session has a user.
            if (context.Session != null && HttpContext.Current.Session["Webuser"] == null)
            {
                ContinueSessionStart();
            }
            context.Server.ClearError();
        }
        #endregion

        /// <summary>
        /// Returns true only for an HttpException with error code -2147467259 whose stack trace
        /// mentions GetEntireRawContent. If the error is an HttpUnhandledException with that same
        /// code, its inner exception is checked instead.
        /// </summary>
        internal static bool IsEntireRawContentError(Exception exception)
		{
			// Unwrap the inner exception if the error was an HttpUnhandledException
			Exception error;
			HttpUnhandledException unhandledException = exception as HttpUnhandledException;
			if (unhandledException != null && unhandledException.ErrorCode == -2147467259)
			{
				error = unhandledException.InnerException;
			}
			else
			{
				error = exception;
			}

			// If the error is an HttpException and the ErrorCode is -2147467259, then it 
			// is most likely the one that is thrown after grinding through the Event Log.
			HttpException httpEx = error as HttpException;
			if ( httpEx != null && httpEx.ErrorCode == -2147467259 && httpEx.StackTrace.Contains("GetEntireRawContent") )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Runs cleanup when a session ends, using the session and application state passed in
		/// rather than HttpContext.Current. Every shared entry is null-checked first, because
		/// startup may have stopped before creating it. The manual flag decides whether the saved
		/// login return URL is kept.
		/// </summary>
		public static void Session_End(Object sender, EventArgs e, HttpSessionState session, HttpApplicationState application, bool manual = false)
		{
			try
			{
				// Locks are taken in a fixed order: lock_runningSessions, then SessionCounts_lock,
				// then lock_refreshThreads, then TerminateThreads_lock. ContinueSessionStart takes
				// the last two in the same order.
				if (!String.IsNullOrEmpty(session.SessionID))
				{
					if (application["lock_runningSessions"] != null)
					{
                        //Unregister session
                        lock (application["lock_runningSessions"])
                        {
                            if (application["runningSessions"] != null)
                            {
                                var sessions = (Dictionary<string, WebUser>)application["runningSessions"];
                                if (sessions.ContainsKey(session.SessionID))
                                {
                                    sessions.Remove(session.SessionID);
                                }
                                application["runningSessions"] = sessions;

                                //Remove self as running session
                                if (CacheController.GetFromCache(CacheItem.SessionCounts_lock) != null)
                                {
                                    lock (CacheController.GetFromCache(CacheItem.SessionCounts_lock))
                                    {
                                        // SessionCount holds a per-session counter. Only when the
                                        // counter is at 1 or below is the refresh thread stopped
                                        // and the session's cache entries removed, and the counter
                                        // is decremented either way. For example, 2 becomes 1 with
                                        // no cleanup, and 1 triggers cleanup and becomes 0.
                                        if (CacheController.GetFromCache(CacheItem.SessionCount) != null)
                                        {
                                            // remove the information of other threads when last connection is closed
                                            Dictionary<string, int> scount = (Dictionary<string, int>)CacheController.GetFromCache(CacheItem.SessionCount);
                                            if (scount.ContainsKey(session.SessionID))
                                            {
                                                if (scount[session.SessionID] <= 1)
                                                {
                                                    if (application["lock_refreshThreads"] != null)
                                                    {
                                                        lock (application["lock_refreshThreads"])
                                                        {
                                                            if (CacheController.GetFromCache(CacheItem.RefreshThreads) != null)
                                                            {
                                                                //remove thread
                                                                var taks =
                                                                (Dictionary<string, Thread>)CacheController.GetFromCache(CacheItem.RefreshThreads);

                                                                //stop the thread, because there is no need for it anymore
                                                                try
                                                                {
                                                                    if (taks.ContainsKey(session.SessionID))
                                                                    {
                                                                        // The session's refresh thread is stopped by listing
                                                                        // its managed id in TerminateThreads.
                                                                        // RefreshSessionVars sees it at its next check,
                                                                        // within about a minute.
                                                                        lock (CacheController.GetFromCache(CacheItem.TerminateThreads_lock))
                                                                        {
                                                                            ((Dictionary<int, Thread>)
                                                                                CacheController.GetFromCache(
                                                                                    CacheItem.TerminateThreads))[
                                                                                taks[session.SessionID].ManagedThreadId
                                                                            ] = taks[session.SessionID];
                                                                        }

                                                                        taks.Remove(session.SessionID);
                                                                    }

                                                                    // The WebUsers removal is done under that
                                                                    // dictionary's own lock. The AgentTeams and
                                                                    // TeamMembers removals below run without a lock.
                                                                    lock (CacheController.GetFromCache(CacheItem.WebUsers))
                                                                    if (((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).ContainsKey(session.SessionID))
                                                                    {
                                                                        ((Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers)).Remove(session.SessionID);
                                                                    }

                                                                    if (((Dictionary<string, DataTable>)CacheController.GetFromCache(CacheItem.AgentTeams)).ContainsKey(session.SessionID))
                                                                    {
                                                                        ((Dictionary<string, DataTable>)CacheController.GetFromCache(CacheItem.AgentTeams)).Remove(session.SessionID);
                                                                    }

                                                                    if (((Dictionary<string, DataTable>)CacheController.GetFromCache(CacheItem.TeamMembers)).ContainsKey(session.SessionID))
                                                                    {
                                                                        ((Dictionary<string, DataTable>)CacheController.GetFromCache(CacheItem.TeamMembers)).Remove(session.SessionID);
                                                                    }
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                //reduce concurrent user count
                                                scount[session.SessionID] = scount[session.SessionID] - 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

					// Only automatic session ends drop the saved login return URL. A call with
					// manual true leaves it for the login flow.
					if (!manual)
					{
						if ( CacheController.GetFromCache(CacheItem.LoginReturn_lock) != null )
						{
							lock (CacheController.GetFromCache(CacheItem.LoginReturn_lock))
							{
								if (CacheController.GetFromCache(CacheItem.LoginReturn) != null && ((Dictionary<string, string>)CacheController.GetFromCache(CacheItem.LoginReturn)).ContainsKey(session.SessionID))
								{
									((Dictionary<string, string>)CacheController.GetFromCache(CacheItem.LoginReturn)).Remove(session.SessionID);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLogging.LogToFile(ex, "Session End");
			}
		}

		/// <summary>
		/// Sets the properties for the database connection object.
		/// </summary>
		public static void SetDatabaseInfo()
		{
			var context = HttpContext.Current;
			try
			{
				// SQL logging is on only when the setting is exactly "1". Any exception in this
				// block stores false.
				if (ConfigurationManager.AppSettings["SQLLogging"] == "1")
				{
					context.Application["SQLLogging"] = true;
					// NotRemovable with no absolute expiration and a zero sliding window keeps the
					// entry in the runtime cache until the application restarts.
					HttpRuntime.Cache.Insert("SQLLogging", true, null,
						  System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.Zero,
						  System.Web.Caching.CacheItemPriority.NotRemovable, null);
				}
				else
				{
					context.Application["SQLLogging"] = false;
					HttpRuntime.Cache.Insert("SQLLogging", false, null,
						  System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.Zero,
						  System.Web.Caching.CacheItemPriority.NotRemovable, null);
				}
			}
			catch
			{
				context.Application["SQLLogging"] = false;
				HttpRuntime.Cache.Insert("SQLLogging", false, null,
					  System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.Zero,
					  System.Web.Caching.CacheItemPriority.NotRemovable, null);
			}

			context.Application["DBObjects"] = new Hashtable();

			context.Application["connectionstring"] = ConfigurationManager.ConnectionStrings["ralvorix"].ConnectionString;
			HttpRuntime.Cache.Insert("ConnectionString", ConfigurationManager.ConnectionStrings["ralvorix"].ConnectionString, null,
				System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.Zero,
				System.Web.Caching.CacheItemPriority.NotRemovable, null);

			// DataDirectory points to a SQLDATA folder next to the site root. Connection strings
			// that use |DataDirectory| resolve their file path against it.
			var path = context.Server.MapPath("/") + "..\\SQLDATA";
			AppDomain.CurrentDomain.SetData("DataDirectory", path);

			try
			{
				// Any provider other than System.Data.SqlClient, compared without regard to case,
				// is treated as not SQL Server. For that case one connection is opened and kept in
				// Application state.
				if (ConfigurationManager.ConnectionStrings["ralvorix"].ProviderName.ToLower() != "system.data.sqlclient")
				{
					context.Application["IsSqlServer"] = false;
					HttpRuntime.Cache.Insert("IsSqlServer", false, null,
						System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.Zero,
						System.Web.Caching.CacheItemPriority.NotRemovable, null);


					context.Application["sqlCEConn"] = DB.NewDbConnection(HttpContext.Current.Application["connectionstring"].ToString());
					((IDbConnection)context.Application["sqlCEConn"]).Open();
				}
				else
				{
					context.Application["IsSqlServer"] = true;
					HttpRuntime.Cache.Insert("IsSqlServer", true, null,
						System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.Zero,
						System.Web.Caching.CacheItemPriority.NotRemovable, null);

					//Get version of sql server
					string ver = (DB.ExecuteScalar("SELECT SERVERPROPERTY('ProductVersion') AS [Version]") as string);
					// Only the major part of the product version is kept. For example,
					// "15.0.2000.5" stores 15 as SQLVersion. An empty value or a non-numeric first
					// part leaves SQLVersion unset.
					if (!string.IsNullOrWhiteSpace(ver))
					{
						string[] vers = ver.Split('.');
						int verInt;
						if ((vers.Length > 0) && (int.TryParse(vers[0], out verInt)))
						{
							CacheController.SetCacheItem(CacheItem.SQLVersion, verInt);
						}
					}
				}
			}
			catch (Exception ex)
			{
				ErrorLogging.LogToFile(ex, "");
			}
		}

        /// <summary>
        /// Returns the setting when it exists and either no forValue is given or the setting equals
        /// forValue. Otherwise it returns defaultValue. For example, with default "0" and forValue
        /// "1", a missing key gives "0", "1" gives "1" and "yes" gives "0".
        /// </summary>
        private static string GetAppSetting(string key, string defaultValue = null, string forValue = null)
        {
            string result = ConfigurationManager.AppSettings[key];
            if (result == null)
            {
                return defaultValue;
            }

            if (forValue == null || result == forValue)
            {
                return result;
            }

            return defaultValue;
        }
    }
}
