/*
 * Serves the dashboard script's requests for changing tabs and widgets. Each method reads query
 * string values, changes tsysWebTabs or tsysWebTabControls, and writes a plain-text or JSON reply.
 * Tab deletion, tab creation, widget deletion and tab reordering are scoped by the PageID of the
 * WebUser held in the session. Replies are new IDs, pipe-separated widget descriptions, "error" or
 * "0" markers, or a JSON status object.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using GARTATRO.Exceptions;

namespace GARTATRO.WS
{
    public static class WidgetHandler
    {
        #region "Tabs"

        /// <summary>
        /// The tab is deleted only if it belongs to the user's page. The method then replies with
        /// the first remaining tab by Sortorder, global tabs included, so the client can switch to
        /// it; it writes nothing when no tabs remain.
        /// </summary>
        public static void DeleteTabs(HttpContext context)
        {
            int tabID = int.Parse(context.Request.QueryString["tabID"]);
            // The round trip through an invariant-culture string leaves the same integer PageID.
            int pageID = int.Parse(((WebUser)context.Session["Webuser"]).PageID.ToString(CultureInfo.InvariantCulture));

            DB.ExecuteNonQuery("delete from tsyswebtabs where tabid=@tabid and PageID=@pageid",DB.NewDBParameter("@tabid", tabID),
                DB.NewDBParameter("@pageid", pageID));

            DataTable dt = DB.ExecuteDataset("SELECT * FROM tsysWebTabs where PageID=@pageid OR GlobalTabs = 1 ORDER BY Sortorder",
                DB.NewDBParameter("@pageid", pageID));

            if (dt.Rows.Count > 0)
            {
                // Writes "0" when the first column of the first row equals the integer 0, and that
                // row's TabID otherwise.
                if (dt.Rows[0][0].Equals(0))
                {
                    context.Response.Write("0");
                }
                else
                {
                    context.Response.Write(dt.Rows[0]["TabID"].ToString());
                }
            }

        }

        /// <summary>
        /// Creates a tab on the user's page and replies with its new ID. New tabs start with
        /// TemplateID 6, which SaveUserTemplate treats as a three-column layout.
        /// </summary>
        public static void AddTabs(HttpContext context)
        {
            int pageID = int.Parse(((WebUser)context.Session["Webuser"]).PageID.ToString(CultureInfo.InvariantCulture));
            string tabName = context.Request.QueryString["tabName"];

            int id = 0;
            DB.ExecuteInsert("INSERT INTO tsyswebTabs (TabName,PageID, TemplateID) VALUES (@tabName,@pageid,6)", out id, DB.NewDBParameter("@tabName", tabName),
                DB.NewDBParameter("@pageid", pageID));
            context.Response.Write(id.ToString(CultureInfo.InvariantCulture));
        }

        #endregion

        #region "Controls"

        /// <summary>
        /// The ID parameter is a TabControlID, meaning a widget instance.
        /// </summary>
        public static void DeleteWidgets(HttpContext context)
        {
            int tabID = int.Parse(context.Request.QueryString["ID"]);
            WebUser user = (WebUser)context.Session["Webuser"];

            // Users with the GlobalTabs permission may also delete widgets from global tabs,
            // because the subquery then ends with " or GlobalTabs = 1)"; others can delete only
            // from their own page's tabs.
            DB.ExecuteNonQuery("delete from tsysWebTabControls where TabControlID=@tabid and TabID in (select TabID from tsysWebTabs where PageID=@pageid" + (user.IsInRole(Enums.Permission.GlobalTabs) ? " or GlobalTabs = 1)" : ")"),
                DB.NewDBParameter("@tabid", tabID), DB.NewDBParameter("@pageid", user.PageID));
        }

        #endregion

        #region "Template"

        public static void SaveTemplate(HttpContext context)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            StringBuilder sb3 = new StringBuilder();

            // The pageID query value is used as a tab ID in the updates below.
            int pageID = int.Parse(context.Request.QueryString["pageID"]);
            int templateID = int.Parse(context.Request.QueryString["templateID"]);

            //bij wijziging een rij naar boven changen
            if (templateID.Equals("1"))
            {
                sb2.AppendFormat(
                    "UPDATE tsysWebTabControls SET RowID=t.RowID+ 1 FROM  tsysWebTabControls t WHERE  TabID={0} AND ColumnID=3"
                    , pageID);
                DB.ExecuteNonQuery(sb2.ToString());

                sb3.AppendFormat("UPDATE tsysWebTabControls SET ColumnID=2 WHERE TabID={0} AND ColumnID=3", pageID);
                DB.ExecuteNonQuery(sb3.ToString());
            }

            // Both values are parsed integers before being formatted into the statement.
            sb.AppendFormat("update tsysWebTabs set templateID={0} where tabid={1}",templateID,pageID);
            DB.ExecuteNonQuery(sb.ToString());
        }

        #endregion

        /// <summary>
        /// Moves one widget instance to the posted row and column, which are passed as strings.
        /// </summary>
        public static void Sort(HttpContext context)
        {
            StringBuilder sb = new StringBuilder();
            int ID = int.Parse(context.Request.QueryString["ID"]);
            string row = context.Request.QueryString["row"];
            string col = context.Request.QueryString["column"];

            sb.Append("update tsysWebTabControls set RowID=@row , ColumnID=@col where TabControlID=@id");
            DB.ExecuteNonQuery(sb.ToString(),
                DB.NewDBParameter("@row", row),
                DB.NewDBParameter("@col", col),
                DB.NewDBParameter("@id", ID));
        }

        /// <summary>
        /// Adds an instance of the requested widget to a tab in the given column at row 1, but only
        /// if the widget's control file exists under the application path.
        /// </summary>
        public static void GetWidgets(HttpContext context)
        {
            int controlID = int.Parse(context.Request.QueryString["ID"]);
            int tabID = int.Parse(context.Request.QueryString["tabID"]);
            string column = context.Request.QueryString["column"];


            DataTable dt = DB.ExecuteDataset(@"select * from tsysWebControls where ControlID=@controlID",
                DB.NewDBParameter("@controlID", controlID));

            if (dt.Rows.Count > 0)
            {
                string path = General.PathPrefix() + Strings.StripLeftSlash(dt.Rows[0]["Path"].ToString());

                // When the file is missing, nothing is inserted and the reply is "error".
                if (File.Exists(context.Server.MapPath(path)))
                {
                    int id = 0;
                    DB.ExecuteInsert(@"insert into tsyswebTabControls(TabID,ControlID,ColumnID,RowID) values(@TabID,@ControlID,@ColumnID,1)", out id, DB.NewDBParameter("@TabID", tabID),
                        DB.NewDBParameter("@ControlID", controlID),
                        DB.NewDBParameter("@ColumnID", column));
                    // The reply has the form "newID|ControlName|icon URL|canedit|control path",
                    // with the icon path URL-encoded, CanEdit lower-cased (e.g. "true"), and both
                    // paths prefixed with General.PathPrefix().
                    context.Response.Write(id.ToString(CultureInfo.InvariantCulture) + "|" + dt.Rows[0]["ControlName"] + "|" +
                                           General.PathPrefix() +
                                           HttpUtility.UrlEncode(Strings.StripLeftSlash(dt.Rows[0]["Icon"].ToString())) + "|" +
                                           dt.Rows[0]["CanEdit"].ToString().ToLower() + "|" +
                                           General.PathPrefix() +
                                           Strings.StripLeftSlash(dt.Rows[0]["Path"].ToString()));
                }
                else
                {
                    context.Response.Write("error");
                }
            }
            else
            {
                // "0 | No Widget found" is written when no control has this ControlID.
                context.Response.Write("0 | No Widget found");
            }
        }

        /// <summary>
        /// Applies a comma-separated tab order from the client. A single counter numbers all tabs,
        /// with global tabs getting per-user order rows and other tabs getting Sortorder updated in
        /// place. For example, the order "5,9,7" with 9 global gives tab 5 Sortorder 0, a row for 9
        /// with 1, and tab 7 Sortorder 2.
        /// </summary>
        public static void ChangeTabOrder(HttpContext context)
        {
            var res = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {

                string order = context.Request["order"];
                string[] tabs = order.Split(new [] {","}, System.StringSplitOptions.RemoveEmptyEntries);

                int sortorder;
                DataTable tabids = DB.ExecuteDataset("SELECT tabID FROM tsysWebTabs WHERE GlobalTabs = 1");
                Dictionary<string,int> tabidsDict = new Dictionary<string, int>();

                foreach (DataRow tabid in tabids.Rows)
                {
                    tabidsDict.Add(tabid["tabid"].ToString(), 0);
                }

                // All of the user's global tab order rows are deleted first, so global tabs left
                // out of the new order lose their per-user position.
                DB.ExecuteNonQuery("DELETE FROM tsysWebUsersGlobalTabs WHERE PageID = @p3", DB.NewDBParameter("@p3",((WebUser)context.Session["Webuser"]).PageID));

                sortorder = 0;
                foreach (string tab in tabs)
                {
                    if (tabidsDict.ContainsKey(tab))
                    {
                        DB.ExecuteNonQuery("INSERT tsysWebUsersGlobalTabs (Sortorder, TabID, PageID) VALUES (@p1,@p2,@p3)",
                                             DB.NewDBParameter("@p1", sortorder++), 
                                             DB.NewDBParameter("@p2", tab),
                                             DB.NewDBParameter("@p3", ((WebUser)context.Session["Webuser"]).PageID));
                    }
                    else
                    {
                        DB.ExecuteNonQuery("UPDATE tsysWebTabs SET Sortorder = @p1 WHERE TabID = @p2",
                            DB.NewDBParameter("@p1", sortorder++),
                            DB.NewDBParameter("@p2", tab));
                    }
                }
                // The reply is always written. On success it is a JSON object with an "ok" row; on
                // failure it carries the error flag and message.
                res.AddedRows.Add(new[] { "ok" });

            }
            catch (System.Exception ex)
            {
                // CustomException messages go back to the client without being logged, while every
                // other exception is also written to the error log.
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                res.Error = true;
                res.Emsg = ex.Message;
            }
            context.Response.Write(res.GetJson());

        }
    }
}
