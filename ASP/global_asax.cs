/*
 * ASP.NET application and session handlers that decide whether the app starts normally or stays in
 * an update mode, then forward work to GARTATRO.WS.Global. Application_Start clears and reseeds
 * the runtime cache, runs the schema and scan-server checks, and stores the result in
 * Application["updateinprogress"]. While that flag is true or unset, Application_BeginRequest
 * repeats the checks and redirects to UpgradeInProgress.aspx until they pass. It then clears the
 * flag and runs the deferred WS startup. Session handlers keep a per-session-ID counter under a
 * cached lock object, and forward session start only outside update mode.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Diagnostics;
using System.Data.SqlClient;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO;

namespace ASP
{
    [System.Runtime.CompilerServices.CompilerGlobalScope()]
    public class global_asax : HttpApplication
    {
        static bool __initialized;
        
        private void Application_BeginRequest(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;

            int SchemaVersion;
            bool schemaUpToDate;

            // The upgrade page itself also enters this branch, so it never falls through to the
            // HTTPS redirect or the WS BeginRequest handler.
            if (context.Application["updateinprogress"] == null || ((bool)context.Application["updateinprogress"]) || context.Request.RawUrl.ToLower().Contains("upgradeinprogress.aspx"))
            {
                //no need to redirect us if we're already on UpgradeInProgress.aspx, or if the request URL is a specifically excluded one
                if (!context.Request.RawUrl.ToLower().Contains("upgradeinprogress.aspx") && !context.Request.RawUrl.ToLower().Contains("compilecheck.aspx"))
                {
                    //check schemaVersion equal to required schemaVersion
                    schemaUpToDate = false;
                    // Any exception from the schema check leaves schemaUpToDate false, so a
                    // database failure is handled like an outdated schema and ends in the
                    // redirect.
                    try
                    {
                        schemaUpToDate = General.SchemaVersionUpToDate(out SchemaVersion);
                    }
                    catch { }

                    // Because of short-circuit evaluation, the scan server is only probed once the
                    // schema check has passed.
                    if (schemaUpToDate && General.ScanServerAvailable()) //schemaVersion up to date and scanserver working
                    {
                        // Clearing the flag first makes later requests skip this branch, and WS
                        // Application_Start runs here when Application_Start had deferred it.
                        context.Application["updateinprogress"] = false;
                        GARTATRO.WS.Global.Application_Start(sender, e);
                    }
                    else //either the scanserver didn't work, or the schema version is out of date
                    {
                        // Response.Redirect(string) ends the response, so the rest of this method
                        // does not run for this request.
                        context.Response.Redirect(General.PathPrefix() + "UpgradeInProgress.aspx?action=schema");
                    }

                }
            }
            else if (context.Request["action"] != "toggleHttps" && context.Application != null && context.Application["forceHttps"] != null && context.Application["httpsPort"] != null && (GARTATRO.Strings.InStr(System.Environment.CommandLine.ToLowerInvariant(), "iisexpress.config") != -1))
            {
                //else if the updateinprogress flag is false
                if ((bool)context.Application["forceHttps"] == true) //when it's enabled
                {
                    // This path is only reached when the request's action is not toggleHttps,
                    // forceHttps and httpsPort are both set, and the process command line contains
                    // iisexpress.config. Otherwise the request goes to the WS BeginRequest
                    // handler.
                    if (context.Request.IsSecureConnection == false) //and we're on an unsecured connection
                    {
                        // With an empty port no https URL can be built, so the request continues
                        // over the unsecured connection.
                        if ((string)context.Application["httpsPort"] != "")
                        {
                            Response.Redirect("https://" + Request.ServerVariables["SERVER_NAME"] + ":" + context.Application["httpsPort"] + context.Request.RawUrl); //redirect to the requested page on a secured connection
                        }
                        else
                        {
                            GARTATRO.WS.Global.Application_BeginRequest(sender, e);
                        }
                    }
                    else
                    {
                        GARTATRO.WS.Global.Application_BeginRequest(sender, e);
                    }
                }
                else
                {
                    GARTATRO.WS.Global.Application_BeginRequest(sender, e);
                }
            }
            else
            {
                GARTATRO.WS.Global.Application_BeginRequest(sender, e);
            }

            // An exception stored under Application["error"] is rethrown on each request that
            // reaches this point.
            if (Application["error"] != null)
                throw (Exception)Application["error"];
        }

        private void Application_AcquireRequestState(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;

            // This only fires once update mode has ended and session start has not yet been
            // forwarded. It covers sessions that began while Session_Start skipped the WS call.
            if ((context.Application["updateinprogress"] != null) && (context.Application["sessionInitiated"] != null) && (!((bool)context.Application["updateinprogress"]) && (!((bool)context.Application["sessionInitiated"]))))
            {
                // Session can be null in this event when the handler does not use session state,
                // so forwarding waits for a request that has it.
                if (context.Session != null)
                {
                    GARTATRO.WS.Global.Session_Start(sender, e);
                    context.Application["sessionInitiated"] = true;
                }
            }
        }

        private void Application_Start(object sender, EventArgs e)
        {
            // set application to invariant culture
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            HttpContext context = HttpContext.Current;

            // The Application lock keeps other Application writers out while the cache is emptied.
            context.Application.Lock();
            //clear all cache, to start with fresh data
            if (System.Web.HttpRuntime.Cache != null)
            {
                foreach (System.Collections.DictionaryEntry entry in System.Web.HttpRuntime.Cache)
                {
                    System.Web.HttpRuntime.Cache.Remove((string)entry.Key);
                }
            }
            context.Application.UnLock();

            // These items are seeded after the clear. SessionCounts_lock is the object
            // Session_Start locks on before touching the SessionCount dictionary.
            CacheController.SetCacheItem(CacheItem.SessionCount, new Dictionary<string, int>());
            CacheController.SetCacheItem(CacheItem.SessionCounts_lock, new Object());
            CacheController.SetCacheItem(CacheItem.Error, "");
            CacheController.SetCacheItem(CacheItem.ConnectionStatus, true);
            CacheController.SetCacheItem(CacheItem.ScanServerStatus, true);
            CacheController.SetCacheItem(CacheItem.OldCustomCss, "");
            // This is an exact, case-sensitive comparison of the process name.
            bool isIISExpress = string.Compare(Process.GetCurrentProcess().ProcessName, "iisexpress") == 0;

            CacheController.SetCacheItem(CacheItem.IISVersion, isIISExpress ? "IIS Express" : "IIS Server");
            CacheController.SetCacheItem(CacheItem.ErrorLog_lock, new object());

            CacheController.SetCacheItem(CacheItem.CurrentError, 0); //this item works as a switch to on/off the errors handling

            // Database info is set before the schema check, which reads the database.
            GARTATRO.WS.Global.SetDatabaseInfo();

            int SchemaVersion = 0;
            bool schemaUpToDate = false;
            try
            {
                schemaUpToDate = General.SchemaVersionUpToDate(out SchemaVersion);
            }
            catch { }

            // The flag is true if the schema is not up to date or the scan server is unavailable.
            // Application_BeginRequest then keeps rechecking both.
            context.Application["updateinprogress"] = (!schemaUpToDate || !General.ScanServerAvailable());

            // Application_AcquireRequestState uses this false value to forward session start for
            // sessions that began during update mode.
            HttpContext.Current.Application["sessionInitiated"] = false;

            if (!(bool)context.Application["updateinprogress"])
            {
                GARTATRO.WS.Global.Application_Start(sender, e);
            }

            PasswordChanger.EncryptConnectionString();
        }

        private void Session_Start(object sender, EventArgs e)
        {
            // set application to invariant culture
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            // Add user to session list
            bool lockTaken = false;
            object sessionListLock = null;
            try
            {
                // The lock object is captured in sessionListLock so the finally block can release
                // it. lockTaken makes sure Exit is only called when Enter actually acquired the
                // lock.
                Monitor.Enter(sessionListLock = CacheController.GetFromCache(CacheItem.SessionCounts_lock), ref lockTaken);
                Dictionary<string, int> sessionList = (Dictionary<string, int>)CacheController.GetFromCache(CacheItem.SessionCount);
                // Each Session_Start for an ID adds one to its count: the first gives 1, and a
                // repeat for the same ID gives 2.
                if (sessionList.ContainsKey(Session.SessionID))
                {
                    sessionList[Session.SessionID] = sessionList[Session.SessionID] + 1;
                }
                else
                {
                    sessionList.Add(Session.SessionID, 1);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(sessionListLock);
                }
            }

            HttpContext context = HttpContext.Current;

            // Application_Start always sets this flag, so the direct cast expects it to be
            // present.
            if (!((bool)context.Application["updateinprogress"]))
            {
                GARTATRO.WS.Global.Session_Start(sender, e);
                HttpContext.Current.Application["sessionInitiated"] = true;
            }

            // As in Application_BeginRequest, a stored exception is rethrown after the session
            // work is done.
            if (Application["error"] != null)
                throw (Exception)Application["error"];
        }

        private void Application_Error(object sender, EventArgs e)
        {
            GARTATRO.WS.Global.Application_Error(sender, e);
        }

        private void Session_End(object sender, EventArgs e)
        {
            // The current Session and Application objects are passed along, so the WS handler can
            // clean up this session's entries.
            GARTATRO.WS.Global.Session_End(sender, e, Session, Application, false);
        }


        [System.Diagnostics.DebuggerNonUserCode()]
        public global_asax()
        {
            if ((__initialized == false))
            {
                __initialized = true;
            }
        }
        
        /// <summary>
        /// This exposes the request's profile cast to DefaultProfile.
        /// </summary>
        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
    }
}
