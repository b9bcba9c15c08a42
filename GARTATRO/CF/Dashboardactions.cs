/*
 * Dispatches dashboard configuration requests on the "action" value of the current request. Load
 * first fills the caller's results table for the two listing actions. On a first request it then
 * runs the edits to report rows, page rows and config flags; on a postback it runs the two
 * inserts. Handlers read their inputs from HttpContext.Current, write to the tsys tables through
 * DB and record changes with AuditLog. Several write a JSON JsReturnObject straight to the
 * response instead of returning a value. No state is shared between handlers beyond the request
 * and the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace GARTATRO.CF
{
    /// <summary>
    /// Every member is static and reads the current request, so calls need an ASP.NET request whose
    /// handler is a Page for the casts to succeed.
    /// </summary>
    public static class Dashboardactions
    {
        /// <summary>
        /// results is replaced, not appended to, and only for addreport and showdashboarddetails;
        /// for any other action the caller's table comes back as passed in.
        /// </summary>
        public static void Load(ref DataTable results)
        {

            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            if (context.Request["action"] != null)
            {
                // This switch runs whether or not the request is a postback, so a posted addreport
                // both reloads the report list here and inserts through Addreport below.
                switch (context.Request["action"])
                {
                    case "addreport":
                        results = DB.ExecuteDataset("SELECT * FROM tsysreports ORDER BY Reporttitle");
                        break;
                    case "showdashboarddetails":
                        // id must parse as an integer or int.Parse throws. The left join keeps
                        // every tsysreportpages row of the page, with null report columns when no
                        // tsysreports query matches.
                        results = DB.ExecuteDataset("SELECT * FROM tsysreportpages LEFT OUTER JOIN tsysreports ON tsysreportpages.HomepageQuery = tsysreports.Reportquery WHERE PageID=@id", DB.NewDBParameter("@id", int.Parse(context.Request["id"])));
                        break;
                }
            }

            if (!p.IsPostBack)
            {
                // Action names are lower-cased here, while the listing switch above matches exact
                // case only.
                switch (context.Request["action"].ToLower())
                {
                    case "removereport":
                        removereport();
                        break;
                    case "saveprior":
                        savePrior();
                        break;
                    case "showcolor":
                        showCol();
                        break;
                    case "dashboardtable":
                        DashboardTable();
                        break;
                    case "deltsyspages":
                        deltsyspages();
                        break;
                    case "advancedreportoptions":
                        advancedReportOptions();
                        break;
                    case "advancedreportoptions2":
                        advancedReportOptions2();
                        break;

                }
            }
            else
            {
                // On a postback only the two insert actions are handled, and their data comes from
                // the posted form.
                switch (context.Request["action"].ToLower())
                {
                    case "addreport":
                        Addreport();
                        break;
                    case "addpage":
                        addpage();
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the assetdash integer in the assetdashboard column of the config row, tells
        /// UpdateController that tsysConfig changed, and audits the old and new values as booleans
        /// (1 is logged as true, 0 as false). The description value is used only in the audit text
        /// and is empty when not posted.
        /// </summary>
        private static void advancedReportOptions2()
        {
            HttpContext context = HttpContext.Current;
            int assetdash = Int32.Parse(context.Request["assetdash"]);
            // Read before the update so the audit can show the previous value; the direct cast
            // needs a non-null boolean scalar.
            bool oldval = (bool)DB.ExecuteScalar("Select assetdashboard from tsysconfig WHERE Config='LSW'");
            string sDescription = "";
            if (context.Request["description"] != null)
            {
                sDescription = context.Request["description"];
            }
            DB.ExecuteNonQuery("UPDATE tsysConfig SET assetdashboard=@refresh WHERE Config='LSW'", DB.NewDBParameter("@refresh", assetdash));
            Controllers.UpdateController.Update(GARTATRO.Enums.UpdateItem.TsysConfig);
            AuditLog.Log(1, "Altered '" + sDescription + "' checkbox. (Advanced report settings)", oldval, Convert.ToBoolean(assetdash), User.Current(), "checkbox");
        }

        /// <summary>
        /// Follows the same read, update, notify and audit order as advancedReportOptions2, here
        /// for the Reportrefresh minute count. Convert.ToInt32 accepts any numeric scalar type and
        /// turns a null into 0.
        /// </summary>
        private static void advancedReportOptions()
        {
            HttpContext context = HttpContext.Current;
            int refreshreports = Int32.Parse(context.Request["refreshreports"]);
            int oldval = Convert.ToInt32(DB.ExecuteScalar("select Reportrefresh from tsysConfig WHERE Config='LSW'"));
            DB.ExecuteNonQuery("UPDATE tsysConfig SET Reportrefresh=@refresh WHERE Config='LSW'", DB.NewDBParameter("@refresh", refreshreports));
            Controllers.UpdateController.Update(GARTATRO.Enums.UpdateItem.TsysConfig);
            AuditLog.Log(1, "Altered 'Refresh report totals every X minutes' textbox. (Advanced Report settings)", oldval, refreshreports, User.Current());
        }

        /// <summary>
        /// Removes the page row and its report rows, audits the deletion, then points any saved
        /// tab-control state that had this page selected back to page 1.
        /// </summary>
        private static void deltsyspages()
        {
            HttpContext context = HttpContext.Current;
            int pageid = Int32.Parse(context.Request["PageID"]);
            if (pageid > 7) // dont allow default tabs to be deleted
            {
                DB.ExecuteNonQuery("DELETE tsyspages WHERE PageID=@id", DB.NewDBParameter("@id", pageid));
                DB.ExecuteNonQuery("DELETE tsysreportpages WHERE PageID=@id", DB.NewDBParameter("@id", pageid));
                AuditLog.Log(3, "Deleted dashboard report page: '" + context.Request["pagename"] + "'. (Dashboard reports)", User.Current());
                // The LIKE matches the stored state text, e.g. PageID 12 matches a state
                // containing <SelectPage>12</SelectPage>. The whole state value of ControlID 1
                // rows is replaced, not just that element.
                DB.ExecuteNonQuery("UPDATE tsysWebTabControls SET [State] = '<state><SelectPage>1</SelectPage></state>'\n                                        WHERE [State] Like ('%<SelectPage>' + CAST(@id as nvarchar(50)) + '</SelectPage>%') AND ControlID = 1", DB.NewDBParameter("@id", pageid));
            }
            else
            {
                // Ids of 7 or below raise CustomException to the caller and nothing is deleted.
                throw new GARTATRO.Exceptions.CustomException("You are not allowed to delete this page!", "");
            }
        }

        /// <summary>
        /// Inserts a page only when chksm validates against pagename followed by the image name. A
        /// failed check inserts nothing and writes an empty JsReturnObject. An empty pagename
        /// writes no response at all.
        /// </summary>
        private static void addpage()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            GARTATRO.WS.Exclude.JsReturnObject JsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();
            string pagename = context.Request["pagename"];
            string img = context.Request["pageimage"];
            if (pagename != "")
            {
                // Exceptions other than CustomException are also written to the error log file.
                // Either way the response carries Error, the message and the request's
                // originalvalue as its single row.
                try
                {
                    if (General.ValidChecksum(context.Request["chksm"], (pagename + img)))
                    {

                        // The new id is the highest PageID plus one, e.g. 12 when the highest is
                        // 11. On an empty table MAX is null and the int cast throws, which the
                        // catch reports.
                        int id = (int)DB.ExecuteScalar("select MAX(PageID) from tsyspages");
                        id++;
                        DB.ExecuteNonQuery("INSERT INTO tsyspages(Pagename,image,PageID) VALUES(@name,@img,@id)",
                            DB.NewDBParameter("@name", pagename),
                            DB.NewDBParameter("@img", img),
                            DB.NewDBParameter("@id", id)
                            );
                        // Cells in this order: image tag, id, name, image file, and a link that
                        // loads this page through the showdashboarddetails action.
                        string[] row = new string[]{"<img src='" + General.PathPrefix() + "images/" + img + "'/>",
                                            id.ToString(), 
                                            pagename, 
                                            img, 
                                            "<a href='" + General.PathPrefix() + "Configuration/Dashboard/Dashboardactions.aspx?action=showdashboarddetails&id=" + id + "' class='showdetailsP showdetails'><img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show details</a>"
                        };
                        JsReturnObject.AddedRows.Add(row);
                        AuditLog.Log(2, "Added new dashboard report page: '" + pagename + "'. (Dashboard reports)", User.Current());
                    }

                }
                catch (Exception ex) { if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); } JsReturnObject.Error = true; JsReturnObject.Emsg = ex.Message; JsReturnObject.AddedRows.Add(new string[] { context.Request["originalvalue"] }); }

                p.Response.Write(JsReturnObject.GetJson());
            }

        }

        /// <summary>
        /// Applies an inline edit of one page row. Image and Pagename each fall back to the generic
        /// value field when not posted, and both columns are written in one UPDATE.
        /// </summary>
        private static void DashboardTable()
        {
            HttpContext context = HttpContext.Current;

            GARTATRO.WS.Exclude.JsReturnObject JsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();
            try
            {
                int id = Int32.Parse(context.Request["PageID"]);
                string img = context.Request["image"] ?? context.Request["value"];
                string pagename = context.Request["Pagename"] ?? context.Request["value"];

                DB.ExecuteNonQuery("UPDATE tsyspages SET Pagename=@name,image=@img WHERE PageID=@id",
                    DB.NewDBParameter("@id", id),
                    DB.NewDBParameter("@name", pagename),
                    DB.NewDBParameter("@img", img)
                    );


                // On success the new value is echoed as the single row. Failures are reported the
                // same way as in addpage, with originalvalue echoed back.
                JsReturnObject.AddedRows.Add(new string[] { context.Request["value"] });
            }
            catch (Exception ex) { if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); } JsReturnObject.Error = true; JsReturnObject.Emsg = ex.Message; JsReturnObject.AddedRows.Add(new string[] { context.Request["originalvalue"] }); }

            Page p = (Page)HttpContext.Current.Handler;
            p.Response.Write(JsReturnObject.GetJson());
        }

        /// <summary>
        /// Sets Showcolor for one report-page row identified by HomepageID. value must be "true" or
        /// "false" (any case) or bool.Parse throws.
        /// </summary>
        private static void showCol()
        {
            int id = 0;
            HttpContext context = HttpContext.Current;
            id = Int32.Parse(context.Request["id"]);
            bool showCol = bool.Parse(context.Request["value"]);

            // The old flag and the report title are read before the update so the audit names the
            // row and shows both values. An unknown HomepageID gives a null scalar, and the cast
            // throws before anything is written.
            bool oldval = (bool)DB.ExecuteScalar("Select Showcolor from tsysreportpages where HomepageID = @homepageid", DB.NewDBParameter("@homepageid", id));
            string reporttitle = (string)DB.ExecuteScalar("Select reporttitle FROM tsysreportpages join tsysreports t on tsysreportpages.HomepageQuery = t.Reportquery where HomepageID = @homepageid", DB.NewDBParameter("@homepageid", id));

            DB.ExecuteNonQuery("UPDATE tsysreportpages SET Showcolor=@color WHERE HomepageID=@id",
                DB.NewDBParameter("@id", id),
                DB.NewDBParameter("@color", showCol)
                );

            AuditLog.Log(1, "Altered 'Color' checkbox in Pages table, row '" + reporttitle + "'. (Dashboard reports)", oldval, Convert.ToBoolean(showCol), User.Current(), "checkbox");
        }
        /// <summary>
        /// Renumbers sortorder from the posted form in field order. Each field's first value is a
        /// homepageID, and the n-th field gets sortorder n: fields a=5 and b=9 give rows 5 and 9
        /// sortorder 1 and 2, and the response reads "1:5&lt;br /&gt;2:9&lt;br /&gt;".
        /// </summary>
        private static void savePrior()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            int prio = 1;
            // Every form field is parsed as an id whatever its name, so a non-numeric field throws
            // and stops the loop after the earlier rows were already updated.
            foreach (string key in context.Request.Form)
            {
                int id = Int32.Parse(context.Request.Form.GetValues(key)[0]);

                p.Response.Write(prio + ":" + id + "<br />");

                DB.ExecuteNonQuery("UPDATE tsysreportpages SET sortorder=@p2 WHERE homepageID=@p1",
                    DB.NewDBParameter("@p1", id),
                    DB.NewDBParameter("@p2", prio++)
                    );
            }
            // The audit entry is written only when reportadded is present and parses to false.
            // When it is absent or true nothing is logged, and a non-boolean value throws after
            // the updates.
            if (context.Request["reportadded"] != null && bool.Parse(context.Request["reportadded"]) == false)
            {
                AuditLog.Log(1, "Altered order of dashboard priorities. (Dashboard reports)", User.Current());
            }
        }

        /// <summary>
        /// Only the part of id before the first underscore is used, e.g. "42_x" removes homepageID
        /// 42. On success the JSON response has no rows and no error.
        /// </summary>
        private static void removereport()
        {
            GARTATRO.WS.Exclude.JsReturnObject JsReturnObject = new GARTATRO.WS.Exclude.JsReturnObject();
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            try
            {
                int id = Int32.Parse(context.Request["id"].Split('_')[0]);
                // Looked up before the delete because the join needs the tsysreportpages row. With
                // no match the title is null and appears as an empty name in the audit text.
                string reporttitle = (string)DB.ExecuteScalar("SELECT reporttitle FROM tsysreports join tsysreportpages on tsysreports.Reportquery = tsysreportpages.HomepageQuery where tsysreportpages.homepageid =@p1", DB.NewDBParameter("@p1", id));
                DB.ExecuteDataset("DELETE tsysreportpages WHERE homepageID=@p1", DB.NewDBParameter("@p1", id));
                AuditLog.Log(3, "Deleted dashboard report: '" + reporttitle + "'. (Dashboard reports)", User.Current());
            }
            catch (Exception ex) { if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) { ErrorLogging.LogToFile(ex, ""); } JsReturnObject.Error = true; JsReturnObject.Emsg = ex.Message; }
            p.Response.Write(JsReturnObject.GetJson());
        }

        /// <summary>
        /// Adds the selected reports to one page and answers with their new ids and titles.
        /// </summary>
        private static void Addreport()
        {
            Page p = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            string to = context.Request["to"];
            // The first four characters of the part before the underscore are dropped, e.g.
            // "abcd2_15" gives pagetype 2 and pageid 15.
            int pagetype = Int32.Parse(to.Split('_')[0].Remove(0, 4));
            int pageid = Int32.Parse(to.Split('_')[1]);

            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            Array selected = (Array)serializer.Deserialize(context.Request["selected"], Type.GetType("Array"));

            List<string[]> DataList = new List<string[]>();

            // Each selected entry is a report query. It gets a tsysreportpages row with Priority
            // set from the page type, Sortorder 1000 and Showcolor on, and ExecuteInsert returns
            // the generated id.
            foreach (string q in selected)
            {
                int id;
                DB.ExecuteInsert("INSERT INTO tsysreportpages(HomepageQuery,Priority,PageID,Sortorder,Showcolor) VALUES(@p1,@p2,@p3,1000, 1)", out id, DB.NewDBParameter("@p1", q),
                    DB.NewDBParameter("@p2", pagetype),
                    DB.NewDBParameter("@p3", pageid));

                // Rows[0] needs a tsysreports row with this query; without one it throws after the
                // insert for that entry has already run.
                string reporttitle = DB.ExecuteDataset("SELECT Reporttitle FROM tsysreports WHERE ReportQuery=@p1", DB.NewDBParameter("@p1", q)).Rows[0]["Reporttitle"].ToString();
                DataList.Add(new string[] { id.ToString(), reporttitle });
                AuditLog.Log(2, "Added dashboard report: '" + reporttitle + "'. (Dashboard reports)", User.Current());
            }

            // Writes a JSON list of [id, title] pairs in selection order.
            p.Response.Write(JSONHelper.ToJSON(DataList));
        }
    }
}
