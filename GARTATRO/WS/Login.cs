/*
 * Drives the login page. Load prepares the page's state and may sign in the built-in admin account
 * at once. LoginBtnClick splits the typed name into domain and user, checks the credentials
 * through CheckNTUser and records the outcome with LoginAudit. Both hand successful logins to
 * Login_Click, which refreshes permissions, writes the custauth cookie that Load later reads to
 * prefill the previous user, and then redirects. The target is either a return URL stored under
 * the session id or a default page chosen by role. Results reach the page through ref parameters
 * and the session key loginerror.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Caching;
using System.Web.Configuration;
using System.Web.Routing;
using System.Web.SessionState;
using System.Web.UI.WebControls;
using GARTATRO.Controllers;
using GARTATRO.WS;
using GARTATRO.WS.Exclude;

namespace GARTATRO.WS
{
    public class Login
    {
        public Login()
        {
        }


        /// <summary>
        /// Fills the ref parameters that the page renders from. Login_Click ends with
        /// Response.Redirect, which by default ends the response. So when the Firstrun flag is set,
        /// or when ?admin=1 is allowed, the rest of Load is not reached for that request.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref bool adminlogin, ref DataRow customlayout, ref string[] previouslogin, ref string thisdomain, ref bool indomain, ref string hostname, ref bool oldwebbrowser)
        {
            // The value is cast straight to bool, so tsysconfig must have a row and a non-null
            // Firstrun.
            if ((bool)DB.ExecuteDataset("SELECT Firstrun FROM tsysconfig", true).Rows[0][0] == true)
            {
                Login_Click(sender, e, "admin", "admin", "admin");
            }

            HttpContext cntxt = HttpContext.Current;

            // Each picture table is created lazily under its own lock object from Application
            // state. Those lock objects must already exist, because lock on a null reference
            // throws.
            lock (System.Web.HttpContext.Current.Application["lock_userpictures"])
            {
                if (System.Web.HttpContext.Current.Application["userpictures"] == null)
                {
                    System.Web.HttpContext.Current.Application["userpictures"] = new Hashtable();
                }
            }
            lock (System.Web.HttpContext.Current.Application["lock_hduserpictures"])
            {
                if (System.Web.HttpContext.Current.Application["hduserpictures"] == null)
                {
                    System.Web.HttpContext.Current.Application["hduserpictures"] = new Hashtable();
                }
            }
            lock (System.Web.HttpContext.Current.Application["lock_metropictures"])
            {
                if (System.Web.HttpContext.Current.Application["metropictures"] == null)
                {
                    System.Web.HttpContext.Current.Application["metropictures"] = new Hashtable();
                }
            }

            // A user who is already authenticated is sent on from the login page.
            if (System.Web.HttpContext.Current.User.Identity.IsAuthenticated)
            {
                cntxt.Response.Redirect(General.PathPrefix() + "Default.aspx");
            }

            // adminlogin is returned to the page and also gates the ?admin=1 shortcut just below.
            // bool.Parse expects the text True or False here.
            adminlogin = bool.Parse(DB.ExecuteScalar("SELECT TOP 1 adminlogin FROM TsysConfig", true).ToString());
            if (adminlogin && cntxt.Request["admin"] != null)
            {
                if (cntxt.Request["admin"] == "1")
                {
                    Login_Click(sender, e, "admin", "admin", "admin");
                }
            }

            // The handler is cast to Page. The cookie lookup and the session reset run only on the
            // first request, not on postbacks.
            System.Web.UI.Page myPage = (System.Web.UI.Page)HttpContext.Current.Handler;
            if (!myPage.IsPostBack)
            {
                HttpCookie cookie = cntxt.Request.Cookies["custauth"];
                if (cookie == null)
                {
                    cookie = new HttpCookie("custauth");
                }
                // Slots 0 and 1 hold the domain and user name from the cookie. Slots 2 and 3 hold
                // the display name and user id from htblusers, and they stay null when no row
                // matches.
                previouslogin = new string[4];
                // Any failure in the lookup is swallowed, so the page still renders with whatever
                // slots were filled.
                try
                {
                    previouslogin[0] = cookie.Values["userdomain"];
                    previouslogin[1] = cookie.Values["username"];
                    string sql = @"SELECT htblusers.userid, htblusers.name FROM htblusers
                                                       WHERE htblusers.userdomain = @p1 AND htblusers.username = @p2";

                    DataTable dtt = DB.ExecuteDataset(sql, true, DB.NewDBParameter("@p1", previouslogin[0]), DB.NewDBParameter("@p2", previouslogin[1]));
                    if (dtt.Rows.Count > 0)
                    {
                        previouslogin[2] = dtt.Rows[0]["name"].ToString();
                        previouslogin[3] = dtt.Rows[0]["userid"].ToString();
                    }
                }
                catch { }

                // newSession is false for a session that has already passed through this page or
                // Login_Click. Coming back here clears that session and runs Global.Session_End,
                // whose last argument is false only when the query string has lo=1.
                if (cntxt.Session["newSession"] != null && !(bool)cntxt.Session["newSession"])
                {
                    cntxt.Session.RemoveAll();
                    Global.Session_End(sender, e, cntxt.Session, cntxt.Application, cntxt.Request["lo"] != null && cntxt.Request["lo"] == "1" ? false : true);
                }
            }

            // Set after the check above, so the next visit with this session triggers the reset.
            cntxt.Session["newSession"] = false;
            indomain = NetUtil.IsInDomain();
            // If the domain lookup throws, thisdomain keeps the value the caller passed in.
            try
            {
                if (indomain)
                {
                    thisdomain = NetUtil.GetDomainName();
                }
                else
                {
                    thisdomain = Environment.MachineName;
                }
            }
            catch { }

            // Only the first row of TsysCustomLayout is used, so the table must not be empty.
            customlayout = DB.ExecuteDataset("SELECT * FROM TsysCustomLayout", true).Rows[0]; ;
            hostname = Environment.MachineName;

            string ua = GARTATRO.General.GetIEBrowserMode();
            // The flag is set when the mode text from General.GetIEBrowserMode names version 8 or
            // 9.
            oldwebbrowser = ua.Contains("Internet Explorer 9") || ua.Contains("Internet Explorer 8");
        }

        public static void LoginBtnClick(object sender, EventArgs e, TextBox NameTextBox, CustomValidator CustomValidator1, bool adminlogin)
        {
            HttpContext request = HttpContext.Current;
            System.Web.UI.Page myPage = (System.Web.UI.Page)HttpContext.Current.Handler;

            string address = HttpContext.Current.Request.UserHostAddress;

            // With more than one backslash only the first two pieces are used, so a\b\c gives
            // domain a and user b.
            string domainname = NameTextBox.Text.Split(new char[] { '\\' }).Length != 1 ? NameTextBox.Text.Split(new char[] { '\\' })[0] : "";
            string domain = domainname;
            string usern = NameTextBox.Text.Split(new char[] { '\\' }).Length != 1 ? NameTextBox.Text.Split(new char[] { '\\' })[1] : NameTextBox.Text.Split(new char[] { '\\' })[0];
            string username = usern.Trim();

            // The built-in admin, typed with an empty domain or '.', skips the Windows check when
            // adminlogin is on. Login_Click then redirects.
            if (domain == "." || domain == "")
            {
                if (username == "admin")
                {
                    if (adminlogin == true)
                    {
                        LoginAudit.Log(true, address, "Built-in admin");
                        Login_Click(sender, e, "admin", "admin", "admin");
                    }
                }
            }

            if (myPage.IsValid)
            {
                // An empty domain becomes the joined domain's name, or '.' when the machine is not
                // joined. A '.' then becomes the machine name, so CheckNTUser always gets a
                // concrete domain.
                if (domain == "")
                {
                    if (NetUtil.IsInDomain())
                    {
                        domain = NetUtil.GetDomainName();
                    }
                    else
                    {
                        domain = ".";
                    }
                }

                if (domain == ".")
                {
                    domain = Environment.MachineName;
                }

                // The password is read from the posted form field PasswordTextBox, not from a
                // control.
                var valid = CheckNTUser.Check(username, request.Request["PasswordTextBox"], domain, domain);

                // Emsg must hold an integer, since int.Parse throws otherwise. Codes 0, 1, 2 and 4
                // count as success, and any other code takes its message from AddedRows[0][0].
                int returncode = int.Parse(valid.Emsg);
                if (returncode == 0 || returncode == 1 || returncode == 2 || returncode == 4)
                {
                    // For a name typed with @, the second added row supplies the resolved domain
                    // at [0] and the account at [1]. These replace the typed values only when the
                    // resolved account has no @.
                    if (NameTextBox.Text.Contains("@"))
                    {
                        if (!valid.AddedRows[1][1].Contains("@"))
                        {
                            username = valid.AddedRows[1][1];
                            domain = valid.AddedRows[1][0];
                        }
                    }

                    if (username.Contains("@"))
                    {
                        //UPN login is on, but no match
                        CustomValidator1.IsValid = false;
                        request.Session["loginerror"] = "Unable to match UPN to username.";
                    }
                    else
                    {
                        LoginAudit.Log(true, address, domain + "\\" + username);
                        Login_Click(sender, e, domain, username, request.Request["PasswordTextBox"]);
                        request.Session["loginerror"] = "";
                    }
                }
                else
                {
                    CustomValidator1.IsValid = false;
                    request.Session["loginerror"] = valid.AddedRows[0][0];
                }
                // Records the outcome from loginerror, where an empty string means success.
                LoginAudit.Log((string)request.Session["loginerror"] == "" ? true : false, address, domain + "\\" + username);
            }
            // Makes the stored error end in punctuation, so 'Bad password' becomes 'Bad
            // password.'. Texts of two characters or fewer are left unchanged.
            string loginerror = (string)request.Session["loginerror"] ?? "";
            if (loginerror.Length > 2)
            {
                if (loginerror[loginerror.Length - 1] != '.' && loginerror[loginerror.Length - 1] != '?' && loginerror[loginerror.Length - 1] != '!')
                {
                    request.Session["loginerror"] = loginerror + ".";
                }
            }
        }

        /// <summary>
        /// Completes a login. The steps run in order: mark the session as not new, refresh
        /// permissions through Global.updateuserpermissions, write the cookie, then redirect. The
        /// cookie is HttpOnly, is marked Secure only over HTTPS, holds the user name and domain,
        /// and lasts 15 days.
        /// </summary>
        private static void Login_Click(object sender, EventArgs args, string domain, string username, string password)
        {
            HttpContext context = HttpContext.Current;
            context.Session["newSession"] = false;

            Global.updateuserpermissions(domain, username, password);

            HttpCookie cookie = new HttpCookie("custauth");
            cookie.HttpOnly = true;
            if (context.Request.IsSecureConnection)
            {
                cookie.Secure = true;
            }
            cookie.Values["username"] = username;
            cookie.Values["userdomain"] = domain;
            cookie.Expires = DateTime.Now.AddDays(15);
            context.Response.Cookies.Add(cookie);

            bool redirected = false;
            string redirect = "";
            // LoginReturn maps a session id to the URL requested before login. It is read under
            // its own lock object, which also comes from the cache.
            lock (CacheController.GetFromCache(Enums.CacheItem.LoginReturn_lock))
            {
                if (((Dictionary<string, string>)CacheController.GetFromCache(Enums.CacheItem.LoginReturn)).ContainsKey(context.Session.SessionID))
                {
                    redirect = ((Dictionary<string, string>)CacheController.GetFromCache(Enums.CacheItem.LoginReturn))[context.Session.SessionID];
                }
            }

            if (redirect != "")
            {
                // A return URL containing any of these lowercase fragments is dropped in favour of
                // the default page. For example, /images/x.png matches /images. This keeps users
                // from landing on handlers, static folders, helper pages or the login page itself.
                string[] ignore = new string[] { "login.aspx", "?action=", ".ashx", "/actions", "/cleditor", "/css", "/customdata", "/datadictionary", "fullcalendar",
                        "/images", "/img", "/js", "/lang", "/templates", "/userpictures", "/vendors", "/widgets", "/widgetscustom", "usersettings.aspx", "upgradeinprogress.aspx",
                        "hoverasset.aspx", "thumbnail.aspx", "refreshcache.aspx","reportjson.aspx", "custompages", "scanstatus.aspx", "scanningqueueactions.aspx" };

                bool alright = true;
                foreach (String ig in ignore)
                {
                    if (redirect.ToLower().Contains(ig))
                    {
                        alright = false;
                        break;
                    }
                }
                if (alright)
                {
                    context.Response.Redirect(redirect);
                    redirected = true;
                }
            }

            if (!redirected)
            {
                // The fallback sends users with AccessAssetManagement to Default.aspx and everyone
                // else to helpdesk/Default.aspx.
                context.Response.Redirect(General.PathPrefix() + (User.Current().IsInRole(Enums.Permission.AccessAssetManagement) ? "Default.aspx" : "helpdesk/Default.aspx"));
            }
        }
    }
}
