/*
 * Maps the current session to a WebUser kept in a cached dictionary keyed by session id, which
 * Create fills and Current reads. Every access to that shared dictionary is done under a lock on
 * the dictionary itself.
 */
using System;
using System.Web;
using System.Collections.Generic;

namespace GARTATRO
{
    /// <summary>
    ///  This class gives access to the currently logged in user, or the anonymous user.
    /// </summary>
    public class User
    {
        /// <summary>
        /// When the session, the dictionary entry or the session's "Webuser" item is missing, an
        /// authenticated request restarts session setup before the lookup, while any other request
        /// stores the URL to return to and throws MissingTokenException.
        /// </summary>
        public static WebUser Current()
        {
            if (
                HttpContext.Current.Session == null ||
                !HasUser((Dictionary<String, WebUser>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.WebUsers), HttpContext.Current.Session.SessionID) ||
                HttpContext.Current.Session["Webuser"] == null
                )
            {
                if (HttpContext.Current.User.Identity.IsAuthenticated)
                {
                    GARTATRO.WS.Global.ContinueSessionStart();
                }
                else
                {
                    //Save returnurl
                    if (HttpContext.Current.Session != null)
                    {
                        GARTATRO.WS.HelpdeskActions.SetLoginReturn(HttpContext.Current.Request.Url.AbsoluteUri);
                    }
                    throw (new Exceptions.MissingTokenException("You have been logged out."));
                }
            }
            Dictionary<String, WebUser> users = (Dictionary<String, WebUser>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.WebUsers);
            lock (users)
            {
                // The indexer throws if the session id is still not in the dictionary after
                // session setup.
                return users[HttpContext.Current.Session.SessionID];
            }
        }

        private static bool HasUser(Dictionary<String, WebUser> users, String key)
        {
            lock (users)
            {
                return users.ContainsKey(key);
            }
        }
        
        /// <summary>
        /// Does nothing if the session already holds a user; otherwise the same new instance goes
        /// into both the session and the dictionary.
        /// </summary>
        public static void Create()
        {
            if (HttpContext.Current.Session["Webuser"] == null)
            {
                WebUser wu = new WebUser();
                HttpContext.Current.Session["Webuser"] = wu;
                Dictionary<String, WebUser> users = (Dictionary<String, WebUser>)GARTATRO.Controllers.CacheController.GetFromCache(GARTATRO.Enums.CacheItem.WebUsers);
                lock (users)
                {
                    users[HttpContext.Current.Session.SessionID] = wu;
                }
            }
        }
    }
}
