/*
 * Backs the user settings page. It first copies the current user's date format, display name and
 * language into out values. On a postback it saves either mail notification options or general
 * preferences, writing to the database, the session, a cookie and the shared web user cache. On a
 * normal request it can instead rearrange a tab's widget layout or switch off the browser check.
 * Afterwards it loads agent configuration, template counts and help desk setup for the page.
 * Because saving happens before those loads, the page shows the freshly saved values.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using System.Collections.Generic;

namespace GARTATRO.WS
{
    public static class Usersettings
    {
        /// <summary>
        /// The out values are assigned at the start so they are set on every path; the
        /// general-preferences branch later overwrites dateformat and lang with the new choices.
        /// </summary>
        public static void Load(object sender, EventArgs e, out string dateformat, out string webusername, out Language lang, ref DataTable agconf, ref Dictionary<int, int> templatetypes, ref DataTable hdSettings)
        {
            // Assumes the current handler is a Page; any other handler gives null and IsPostBack
            // would throw.
            Page current = HttpContext.Current.Handler as Page;
            var context = HttpContext.Current;
            WebUser user = User.Current();

            // Removes the quoting around separators, e.g. "dd'/'MM'/'yyyy" becomes "dd/MM/yyyy".
            dateformat = user.DateFormat.Replace("'/'", "/").Replace("'-'", "-");
            webusername = user.Displayname;
            lang = user.Lang;

            if (current.IsPostBack)
            {
                // The action "agentmails" saves notification options; any other value, including
                // none, saves general preferences.
                switch (context.Request["action"])
                {
                    case "agentmails":
                        {
                            // Only agents have an htblagentconfig row to update. Each checkbox
                            // maps "on" to 1 and anything else to 0, so an unchecked box, which
                            // the browser does not post, is stored as 0.
                            if (User.Current().IsAgent())
                            {
                                DB.ExecuteNonQuery(
                                    "UPDATE htblagentconfig SET emailonassigned = @p1, emailonagentupdate = @p2, emailonclientupdate = @p3, emailonstatechange = @p4, emailonmyupdate = @p6, shortcuts = @p7, emailoncreation = @p8, emailonteamchange = @p9 WHERE agentid = @p5",
                                    DB.NewDBParameter("@p1",
                                                      context.Request["emailonassigned"] == "on" ? 1 : 0),
                                    DB.NewDBParameter("@p2",
                                                      context.Request["emailonagentupdate"] == "on" ? 1 : 0),
                                    DB.NewDBParameter("@p3",
                                                      context.Request["emailonclientupdate"] == "on" ? 1 : 0),
                                    DB.NewDBParameter("@p4",
                                                      context.Request["emailonstatechange"] == "on" ? 1 : 0),
                                    DB.NewDBParameter("@p5", User.Current().AgentID),
                                    DB.NewDBParameter("@p6",
                                                      context.Request["emailonmyupdate"] == "on" ? 1 : 0),
                                    DB.NewDBParameter("@p7",
                                                      context.Request["shortcuts"] == "on" ? 1 : 0),
                                    DB.NewDBParameter("@p8",
                                                      context.Request["emailoncreation"] == "on" ? 1 : 0),
                                    DB.NewDBParameter("@p9",
                                                      context.Request["emailonteamchange"] == "on" ? 1 : 0));
                                // Refreshes the session copy so that agconf, read from the session
                                // at the end of Load, reflects what was just saved.
                                context.Session["agentconfig"] = DB.ExecuteDataset(
                                    "SELECT * FROM htblagentconfig WHERE agentid = @p1",
                                    DB.NewDBParameter("@p1", User.Current().AgentID));
                            }
                            // This mail opt-out applies to every user, agent or not.
                            DB.ExecuteNonQuery("UPDATE htblusers SET NoMailAsUser = @NoMailAsUser WHERE userid = @userid",
                                               DB.NewDBParameter("@NoMailAsUser",
                                                                 context.Request["NoMailAsUser"] == "on" ? 1 : 0),
                                               DB.NewDBParameter("@userid", User.Current().UserID));
                            // Keeps the in-memory user in step with the row just written.
                            User.Current().NoMailAsUser = context.Request["NoMailAsUser"] == "on";
                        }
                        break;
                    default:
                        {
                            // Maps the posted code to a format: "1" gives day first, "2" gives
                            // month first, and "3" gives ISO order. Any other value, including a
                            // missing one, throws before anything in this branch is saved.
                            switch (context.Request["dateformat"])
                            {
                                case "1":
                                    dateformat = "dd/MM/yyyy";
                                    break;
                                case "2":
                                    dateformat = "MM/dd/yyyy";
                                    break;
                                case "3":
                                    dateformat = "yyyy-MM-dd";
                                    break;
                                default:
                                    throw new Exception("dateformat not found");
                            }

                            // int.Parse throws on a missing or non-numeric language value.
                            user.Lang = (Language) int.Parse(context.Request["language"]);
                            lang = user.Lang;
                            // The language is also stored in a cookie that never expires, so it
                            // survives the session. The cookie is marked Secure only on HTTPS
                            // requests and is always HttpOnly.
                            var cookie = new HttpCookie("UserSettings")
                            {
                                ["language"] = context.Request["language"],
                                Expires = DateTime.MaxValue
                            };
                            if (context.Request.IsSecureConnection)
                            {
                                cookie.Secure = true;
                            }
                            cookie.HttpOnly = true;
                            context.Response.Cookies.Add(cookie);

                            // The in-memory user's DateFormat and LanguageCulture are blanked,
                            // while the new format goes only to tsysWebUsers below.
                            user.DateFormat = "";
                            user.LanguageCulture = "";
                            // Only "1" counts as ascending. The database update then parses the
                            // same field, so a missing value throws there.
                            user.SortAscending = context.Request["sortascending"] == "1";

                            DB.ExecuteNonQuery(
                                "UPDATE tsysWebUsers SET DateFormat=@format, sortascending = @srtasc WHERE PageID=@pid",
                                DB.NewDBParameter("@format", dateformat),
                                DB.NewDBParameter("@pid", user.PageID),
                                DB.NewDBParameter("@srtasc", int.Parse(context.Request["sortascending"])));
                            // The first day of the week is stored in htblusers together with the
                            // language as its integer value.
                            user.Firstdayofweek = int.Parse(context.Request["firstdayoftheweek"]);
                            DB.ExecuteNonQuery(
                                "UPDATE htblusers SET firstdayofweek = @p1, language=@p3 WHERE userid = @p2",
                                DB.NewDBParameter("@p1", user.Firstdayofweek),
                                DB.NewDBParameter("@p2", User.Current().UserID),
                                DB.NewDBParameter("@p3", (int) user.Lang));
                            // The ticket sort order is saved only for agents and is stored as the
                            // raw request string.
                            if (user.IsAgent())
                            {
                                DB.ExecuteNonQuery("UPDATE htblusers SET ticketssort = @p3 WHERE userid = @p2",
                                                   DB.NewDBParameter("@p2", User.Current().UserID),
                                                   DB.NewDBParameter("@p3", context.Request["ticketssort"]));
                                User.Current().TicketsSort = context.Request["ticketssort"];
                            }
                            // The updated user is stored both in the session and in the shared web
                            // user cache under this session's ID. The lock guards the dictionary,
                            // which every request shares.
                            context.Session["Webuser"] = user;
                            var webUsers = (Dictionary<string, WebUser>)CacheController.GetFromCache(CacheItem.WebUsers);
                            lock (webUsers)
                            {
                                webUsers[context.Session.SessionID] = user;
                            }
                            // Reminders are rebuilt after the settings change.
                            user.Cache.RefreshReminders();
                            break;
                        }
                }
                // Any postback by an agent, whichever branch ran, triggers an AgentOptions update.
                if (User.Current().IsAgent()) UpdateController.Update(UpdateItem.AgentOptions);
            }
            else
            {
                // On a normal request the action comes from the request, while its arguments come
                // from the query string.
                switch (context.Request["action"])
                {
                    case "savetemplate":
                        // Convert.ToInt32 turns a missing tabID or template into 0, and template 0
                        // is rejected inside SaveUserTemplate.
                        SaveUserTemplate(Convert.ToInt32(context.Request.QueryString["tabID"]), Convert.ToInt32(context.Request.QueryString["template"]));
                        break;
                    case "disablebrowsercheck":
                        DisableBrowserCheck();
                        break;
                }
            }
            if (User.Current().IsAgent())
            {
                // Only agents get the session's agent configuration; for everyone else agconf
                // keeps its incoming value.
                agconf = (DataTable) context.Session["agentconfig"];
            }
            // Builds a map from reply type to the number of enabled templates of that type; GROUP
            // BY makes each key unique, and Field<int> requires both columns to be int.
            templatetypes = DB.ExecuteDataset(
                "SELECT replytype, COUNT(name) AS Expr1 FROM  htblemailtemplates WHERE enabled = 1 GROUP BY replytype").AsEnumerable().ToDictionary(x => x.Field<int>(0), x =>
                x.Field<int>(1));
            // The as cast yields null instead of throwing when hdsetup is missing.
            hdSettings = context.Application["hdsetup"] as DataTable;
        }

        

        /// <summary>
        /// Sets the browsercheck cookie to "0" with a lifetime of ten years, which turns the check
        /// off for this browser.
        /// </summary>
        private static void DisableBrowserCheck()
        {
            HttpContext.Current.Response.Cookies["browsercheck"].Value = "0";
            HttpContext.Current.Response.Cookies["browsercheck"].Expires = DateTime.Now.AddYears(10);
        }

        /// <summary>
        /// Re-flows a tab's widgets into the column count of the chosen template and then records
        /// the template on the tab.
        /// </summary>
        private static void SaveUserTemplate(int tabID, int template)
        {
            string tabid = tabID.ToString();
            string temp = template.ToString();
            int row = 1;
            int column=0;
            int colMax = 1;

            // Only the owner of the tab's page, or a user with the GlobalTabs permission, may
            // change it; anyone else gets an exception before any row changes.
            if ((int)DB.ExecuteScalar("SELECT PageID FROM tsysWebTabs WHERE TabID=@tid", DB.NewDBParameter("@tid", tabID)) != User.Current().PageID && !User.Current().IsInRole(Enums.Permission.GlobalTabs))
                throw new Exception("This user is not allowed to change this tab (" + tabID + ").");

            DataTable dt = DB.ExecuteDataset(@"SELECT * FROM tsysWebTabControls WHERE TabID=@tid ORDER BY RowID,ColumnID", 
                DB.NewDBParameter("@tid", tabID));

            // Template 1 has one column, templates 2 to 4 have two, templates 5 to 7 have three,
            // and template 8 has four; any other value throws.
            switch (template)
            {
                case 1:
                    colMax = 1;
                    break;
                case 2:
                case 3:
                case 4:
                    colMax = 2;
                    break;
                case 5:
                case 6:
                case 7:
                    colMax = 3;
                    break;
                case 8:
                    colMax = 4;
                    break;
                default:
                    throw new Exception("This template id doesn't exist");
            }

            // Widgets are placed left to right in their existing row and column order, wrapping to
            // a new row when the template's columns are full.
            foreach (DataRow row1 in dt.Rows)
            {
                // Worked example with colMax 2: the first widget goes to column 1, row 1, the
                // second to column 2, row 1, and the third sees column 2 >= 2, so it resets to
                // column 1, row 2.
                if(column++>=colMax)
                {
                    column = 1;
                    row++;
                }
                DB.ExecuteNonQuery(@"UPDATE tsysWebTabControls SET ColumnID=@col, RowID=@row WHERE TabControlID=@tabcontid"
                    , DB.NewDBParameter("@tabcontid", row1["TabControlID"])
                    ,DB.NewDBParameter("@col",column)
                    ,DB.NewDBParameter("@row",row));
            }

            //template ID van het tabje aanpassen
            string query = "update tsysWebTabs set templateID=@templateid where tabid=@tabid";
            // The template change is saved only after every widget has been repositioned.
            DB.ExecuteNonQuery(query,
                DB.NewDBParameter("@templateid", temp),
                DB.NewDBParameter("@tabid", tabid));
        }
    }
}
