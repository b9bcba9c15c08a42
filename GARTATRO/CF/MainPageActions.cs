/*
 * Serves news and report editing on the configuration page. Load checks that the user may edit
 * configuration, then dispatches on the action request field to one private handler. Each handler
 * reads its input from the request and changes htblnews or htblreports with parameterized SQL. It
 * then refreshes the matching cached entry through NewsController or HDReportController, and news
 * handlers also write an audit entry. Every handler answers by writing a JsReturnObject as JSON to
 * the response: Error and Emsg come from any exception, and AddedRows holds cells the page
 * redraws. For editnews and editreport, a non-postback request instead loads the current row into
 * the data table for the edit form.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Data;
using System.Data.SqlClient;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    /// <summary>
    /// All members are static; the public constructor creates an instance with no state.
    /// </summary>
    public class MainPageActions
    {
        #region Constructor(s)
        /// <summary>
        /// Constuctor
        /// </summary>
        public MainPageActions() { }
        #endregion

        #region Load
        /// <summary>
        /// Request loading of the page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void Load(object sender, EventArgs e, ref DataTable data)
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // User must have edit right to proceed
            WebUser user = User.Current();
            // The role check is made before the switch, for every action alike.
            user.CheckRoleRedirect(Permission.EditConfiguration);

            #region Action Check
            // A missing action or a name not listed here matches no case, and nothing happens.
            switch (context.Request["action"])
            {
                #region News Action(s)
                // SELECTtblnews, tblnews, deletenews, CHKtblnews and newssort run on any request,
                // postback or not.
                case "SELECTtblnews": SELECTtblnews();
                    break;
                case "tblnews": tblnews();
                    break;
                case "deletenews": deletenews();
                    break;
                case "addnews":
                    // addnews reads the add form fields, so it runs only when the form is posted
                    // back; a plain request with this action writes nothing.
                    if (page.IsPostBack) addnews();
                    break;
                case "editnews":
                    if (page.IsPostBack) editnews();
                    else
                    {
                        // On a first request the stored news text for the requested id comes back
                        // through the ref data table for the edit form; the postback then saves
                        // the edited text.
                        data = DB.ExecuteDataset("SELECT [text] FROM htblnews WHERE newsid = @p1",
                        DB.NewDBParameter("@p1", context.Request["id"]));
                    }
                    break;
                case "CHKtblnews": CHKtblnews();
                    break;
                case "newssort": newssort();
                    break;
                #endregion

                #region Report Action(s)
                case "addreport":
                    if (page.IsPostBack) addreport();
                    break;
                case "editreport":
                    if (page.IsPostBack) editreport();
                    else
                    {
                        // Likewise loads the query and title of the requested report for the edit
                        // form.
                        data = DB.ExecuteDataset("SELECT [query], title FROM htblreports WHERE reportid = @p1",
                      DB.NewDBParameter("@p1", context.Request["id"]));
                    }
                    break;
                case "deletereport": deletereport();
                    break;
                    #endregion
            }
            #endregion

        }

        #endregion

        #region SELECTtblnews()
        /// <summary>
        /// Change Type of News (Error, Warning etc.)
        /// </summary>
        private static void SELECTtblnews()
        {
            // context
            Page page = (Page)HttpContext.Current.Handler;
            // Each handler reads the page and context afresh from HttpContext.Current; no state is
            // kept between calls.
            HttpContext context = HttpContext.Current;

            // instance of our webservice return object
            JsReturnObject jso = new JsReturnObject();

            // try the input
            try
            {

                // vars
                int i = int.Parse(context.Request["type"]);
                // type and newsid must both be integers. int.Parse throws on a missing or
                // non-numeric value, and the catch returns that as the error message.
                int newsid = int.Parse(context.Request["newsid"]);

                #region Update Databse
                string sql = "UPDATE htblnews SET [type] = @p1 " +
                    "WHERE newsid = @p2";

                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = DB.NewDBParameter("@p1", i);
                parameters[1] = DB.NewDBParameter("@p2", newsid);

                // After the write the cached news entry is refreshed. The audit line names the row
                // by the description the page sent, not the stored one.
                DB.ExecuteNonQuery(sql, parameters);

                #endregion

                // update cache
                GARTATRO.Controllers.NewsController.UpdateNews(newsid);

                // log it
                AuditLog.Log(1, "Changed 'Type' of news row '" + context.Request["description"] + "' (News).", User.Current());

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                // Emsg carries the raw exception text to the page and Error marks the reply as
                // failed.
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }
        #endregion

        #region tblnews()
        /// <summary>
        /// Change the short description of News
        /// </summary>
        private static void tblnews()
        {
            // context
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;

            // instance of our webservice return object
            JsReturnObject jso = new JsReturnObject();

            // try the input
            try
            {

                // vars
                int newsid = int.Parse(context.Request["newsid"]);
                string value = context.Request["value"];

                // The stored description is read before the update so the audit entry can record
                // old and new values.
                string sql = "Select description from htblnews where newsid = @p2";
                IDbDataParameter[] parameters2 = new IDbDataParameter[1];
                parameters2[0] = DB.NewDBParameter("@p2", newsid);
                string originalvalue = (string)DB.ExecuteScalar(sql, parameters2);

                #region Update Database
                string sql2 = "UPDATE htblnews SET description = @p1 " +
                    "WHERE newsid = @p2";

                IDbDataParameter[] parameter = new IDbDataParameter[2];
                parameter[0] = DB.NewDBParameter("@p1", value);
                parameter[1] = DB.NewDBParameter("@p2", newsid);

                DB.ExecuteNonQuery(sql2, parameter);

                #endregion

                // On success the page gets back the new description as a single cell to display.
                jso.AddedRows.Add(new string[] { context.Request["value"] });

                // update cache
                GARTATRO.Controllers.NewsController.UpdateNews(newsid);

                // log it
                AuditLog.Log(1, "Altered 'news table' row '" + value + "'. (News)", originalvalue, value, User.Current());

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;
                // On failure the page gets back the originalvalue request field it sent itself,
                // not the value read from the database, so the cell can show the old text again.
                jso.AddedRows.Add(new string[] { context.Request["originalvalue"] });

            }

            //send output
            page.Response.Write(jso.GetJson());
        }
        #endregion

        #region deletenews()
        /// <summary>
        /// Delete news
        /// </summary>
        private static void deletenews()
        {
            // context
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            // try the input
            try
            {

                // delete news
                int id = int.Parse(HttpContext.Current.Request["newsid"]);

                #region Update Database
                string sql = "DELETE FROM htblnews WHERE newsid = @p1";

                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0] = DB.NewDBParameter("@p1", id);

                // The row is removed from the database before NewsController.DeleteNews drops it
                // from the cache, so if the delete throws the cache is left as it was. The audit
                // text uses the description sent with the request.
                DB.ExecuteNonQuery(sql, parameters);

                #endregion

                // update cache
                GARTATRO.Controllers.NewsController.DeleteNews(id);
                
                // log it
                AuditLog.Log(3, "Deleted '" + context.Request["description"] + "' row in news table.", User.Current());

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;
            }

            //send output
            page.Response.Write(jso.GetJson());
        }
        #endregion

        #region addnews()
        /// <summary>
        /// Add news
        /// </summary>
        private static void addnews()
        {
            // context
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            // try the input
            try
            {

                // insert news
                string html = "";
                // Both description and text pass through the HTML sanitizer before they are
                // checked or stored.
                string description = Vereyon.Web.HtmlSanitizer.SanitizeHtml(context.Request["description"]);
                string text = Vereyon.Web.HtmlSanitizer.SanitizeHtml(context.Request["addnewstext"]);
                // type is parsed before the description check, so a missing or non-numeric type
                // fails the request even when no row would be added.
                int type = int.Parse(context.Request["type"]);
                // The checkbox field is "on" only when ticked; any other value, or none, stores 0.
                int enabled = context.Request["enabled"] == "on" ? 1 : 0;
                // With no description, or with a chksm value that General.ValidChecksum does not
                // accept for the sanitized description, nothing is inserted. The response then
                // carries neither an error nor a row.
                if (description != null) // add news on standard configuration page
                {
                    if (General.ValidChecksum(HttpContext.Current.Request["chksm"], description))
                    {
                        //SQL
                        //for ordering the news
                        DataTable dt = DB.ExecuteDataset("SELECT TOP 1 sort FROM htblnews ORDER BY sort DESC");

                        #region Update Database
                        string sql = "INSERT htblnews (type, description, text, enabled, sort) " +
                            "VALUES (@p1, @p2, @p3, @p4, @p5)";

                        IDbDataParameter[] parameters = new IDbDataParameter[5];
                        parameters[0] = DB.NewDBParameter("@p1", type);
                        parameters[1] = DB.NewDBParameter("@p2", description);
                        parameters[2] = DB.NewDBParameter("@p3", text);
                        parameters[3] = DB.NewDBParameter("@p4", enabled);
                        // The new row sorts after all others: one more than the highest existing
                        // sort, or 1 when htblnews is empty. Example: a highest sort of 7 gives
                        // the new row 8.
                        parameters[4] = DB.NewDBParameter("@p5", dt.Rows.Count > 0 ? (int.Parse(dt.Rows[0][0].ToString()) + 1) : 1);

                        int id;
                        // ExecuteInsert yields the new row's id through its out parameter; the
                        // returned cells and the cache update both use it.
                        DB.ExecuteInsert(sql, out id, parameters);
                       
                        // The type dropdown offers values 1, 2, 4 and 5 and marks the one equal to
                        // the posted type as selected. Any other type leaves none selected.
                        html = "<select class=\"newstypechange\" title=\"type\">";
                        html += "<option value=\"1\" " + ((int)type == 1 ? "selected=\"selected\"" : "") + ">Error</option>";
                        html += "<option value=\"2\" " + ((int)type == 2 ? "selected=\"selected\"" : "") + ">Warning</option>";
                        html += "<option value=\"4\" " + ((int)type == 4 ? "selected=\"selected\"" : "") + ">Information</option>";
                        html += "<option value=\"5\" " + ((int)type == 5 ? "selected=\"selected\"" : "") + ">Other</option></select>";

                        //return results back to page
                        var all = jso.AddedRows;
                        // Eight cells go back for the new table row: type icon, type dropdown, id,
                        // description, down/up sort arrows, enabled checkbox, edit link and
                        // translation link. The icon is blank.png for type 5, error2.gif for 2,
                        // bugsmall.gif for 1 and evinformation.png for any other type.
                        all.Add(
                            new string[] {
                                "<img alt=\"\" src=\"" + General.PathPrefix() + "images/" + (type != 5 ? type == 2 ? "error2.gif" : type == 1 ? "bugsmall.gif" : "evinformation.png" : "blank.png") + "\"/>",
                                html,
                                id.ToString(),
                                description,
                                "<a href=\"#\" class=\"down\" style=\"float: left;\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_down.png\" width=\"16\" height=\"16\"/></a>" +
                                "<a href=\"#\" class=\"up\" style=\"float: left;\"><img src=\"" + General.PathPrefix() + "img/ContextMenu/arrow_up.png\" width=\"16\" height=\"16\"/></a>",
                                "<input type=\"checkbox\" name=\"newsenabling\" title=\"newsenabling\" " + (enabled == 1 ? "checked=\"checked\"" : "") + "/>",
                                "<a href=\"#\" class=\"editnews\" rel=\"" + id.ToString() + "\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\"/></a>",
                                "<a href=\"#\" class=\"altertextlanguages\" data-type=\"news\" data-id=\"" + id + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>"
                            }
                        );
                        #endregion

                        // update cache
                        GARTATRO.Controllers.NewsController.UpdateNews(id);

                        // log it
                        AuditLog.Log(2, "Added '" + description + "' row in news table. (News)", description, User.Current());
                    }
                }
            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                // The insert runs before the cache update and audit log, so a failure in either
                // returns Error even though the row is already saved.
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }

        #endregion

        #region editnews()
        /// <summary>
        /// Edit news
        /// </summary>
        private static void editnews()
        {
            // context
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            // try the input
            try
            {

                // edit news
                string html = "";
                // The edited text is sanitized the same way as new news text before it is stored.
                string text = Vereyon.Web.HtmlSanitizer.SanitizeHtml(context.Request["editnewstext"]);
                int id = int.Parse(context.Request["newsid"]);

                // Only the text column changes; the description is read first just to name the row
                // in the audit entry.
                string sql = "Select description from htblnews where newsid = @p2";
                IDbDataParameter[] parameters2 = new IDbDataParameter[1];
                parameters2[0] = DB.NewDBParameter("@p2", id);
                string originalvalue = (string)DB.ExecuteScalar(sql, parameters2);


                #region Update Database
                string sql2 = "UPDATE htblnews SET text = @p1 " +
                    "WHERE newsid = @p2";

                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = DB.NewDBParameter("@p1", text);
                parameters[1] = DB.NewDBParameter("@p2", id);

                DB.ExecuteNonQuery(sql2, parameters);

                #endregion

                // update cache
                GARTATRO.Controllers.NewsController.UpdateNews(id);

                // log it
                AuditLog.Log(1, "Altered row with description '" + originalvalue + "' in news table.", User.Current());

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }

        #endregion

        #region CHKtblnews()
        /// <summary>
        /// Change the 'Enabled' checkbox
        /// </summary>
        private static void CHKtblnews()
        {
            // context
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            // try the input
            try
            {

                // variables
                int newsid, enabled;
                newsid = int.Parse(context.Request["newsid"]);
                // newsenabling must be an integer and is written to the column as is. The audit
                // entry turns it into a boolean, so 0 logs false and any other number logs true.
                enabled = int.Parse(context.Request["newsenabling"]);

                string sql4 = "Select enabled from htblnews where newsid = @p2";
                IDbDataParameter[] parameters4 = new IDbDataParameter[1];
                parameters4[0] = DB.NewDBParameter("@p2", newsid);
                // The cast needs the enabled column to come back as a boolean; any other type
                // throws and ends in the catch.
                bool originalenabling = (bool)DB.ExecuteScalar(sql4, parameters4);

                string sql = "Select description from htblnews where newsid = @p2";
                IDbDataParameter[] parameters2 = new IDbDataParameter[1];
                parameters2[0] = DB.NewDBParameter("@p2", newsid);
                // Both the old enabled state and the description are read before the update so the
                // audit entry can show before and after.
                string originaldescription = (string)DB.ExecuteScalar(sql, parameters2);

                #region Update Database
                //update
                string sql2 = "UPDATE htblnews SET enabled = @p1 WHERE newsid = @p2";

                IDbDataParameter[] parameters = new IDbDataParameter[2];
                parameters[0] = DB.NewDBParameter("@p1", enabled);
                parameters[1] = DB.NewDBParameter("@p2", newsid);

                DB.ExecuteNonQuery(sql2, parameters);

                #endregion

                // update cache
                GARTATRO.Controllers.NewsController.UpdateNews(newsid);

                // log it
                AuditLog.Log(1, "Altered 'Enabled' checkbox in news table '" + originaldescription + "' row.", originalenabling, Convert.ToBoolean(enabled), User.Current(), "checkbox");

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }
        #endregion

        #region addreport()
        /// <summary>
        /// Add Report
        /// </summary>
        private static void addreport()
        {
            //context
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            // try the input
            try
            {

                // get variables
                string title = context.Request["reporttitle"];
                string text = context.Request["text"];
                // As with news, a missing title or a chksm value not accepted for it adds nothing
                // and returns an empty success reply.
                if (title != null) // add report on standard configuration page
                {

                    if (General.ValidChecksum(HttpContext.Current.Request["chksm"], title))
                    {

                        #region Update Database
                        //insert to database
                        string sql = "INSERT htblreports (title, [query]) VALUES (@p1, @p2)";

                        IDbDataParameter[] parameters = new IDbDataParameter[2];
                        parameters[0] = DB.NewDBParameter("@p1", title);
                        parameters[1] = DB.NewDBParameter("@p2", text);

                        int id;
                        DB.ExecuteInsert(sql, out id, parameters);

                        //return result
                        var all = jso.AddedRows;
                        // Four cells go back: title, new id, edit link and translation link. The
                        // cache then loads the report by that id.
                        all.Add(
                            new string[] {
                                title,
                                id.ToString(),
                                "<a href=\"#\" class=\"editreport\" rel=\"" + id + "\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/edit.png\"/></a>",
                                "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"report\" data-id=\"" + id + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>"
                            }
                        );

                        // update cache
                        GARTATRO.Controllers.HDReportController.UpdateHDReport(id);
                        #endregion

                    }

                }

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }

        #endregion

        #region editreport()
        /// <summary>
        /// Edit Report
        /// </summary>
        private static void editreport()
        {
            //context
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            // try the input
            try
            {

                // fetch url vars
                string text = context.Request["text"];
                string title = context.Request["title"];
                // id must be an integer; int.Parse throws otherwise and nothing is written.
                int id = int.Parse(context.Request["id"]);

                #region  Update Database
                // Query and title are overwritten together; the page gets the title back as the
                // single returned cell.
                string sql = "UPDATE htblreports SET [query] = @p1, title = @p3 WHERE reportid = @p2";

                IDbDataParameter[] parameters = new IDbDataParameter[3];
                parameters[0] = DB.NewDBParameter("@p1", text);
                parameters[1] = DB.NewDBParameter("@p2", id);
                parameters[2] = DB.NewDBParameter("@p3", title);

                DB.ExecuteNonQuery(sql, parameters);
                #endregion

                //return result

                jso.AddedRows.Add(
                    new string[] {
                        title
                    }
                );

                // update cache
                GARTATRO.Controllers.HDReportController.UpdateHDReport(id);

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }

        #endregion

        #region deletereport()
        /// <summary>
        /// Delete Report
        /// </summary>
        private static void deletereport()
        {
            //context
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            // try the input
            try
            {

                // delete report
                int id = int.Parse(HttpContext.Current.Request["reportid"]);

                #region Update Database
                string sql = "DELETE FROM htblreports WHERE reportid = @p1";

                IDbDataParameter[] parameters = new IDbDataParameter[1];
                parameters[0]  = DB.NewDBParameter("@p1", id);

                // The database delete runs first, and the cached report is dropped only after it
                // succeeds.
                DB.ExecuteNonQuery(sql, parameters);
                #endregion

                // update cache
                GARTATRO.Controllers.HDReportController.DeleteHDReport(id);

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }

        #endregion

        #region newssort()
        /// <summary>
        /// Reorder the news ordering
        /// </summary>
        private static void newssort()
        {
             // context
            Page page = (Page)HttpContext.Current.Handler;
            JsReturnObject jso = new JsReturnObject();
            HttpContext context = HttpContext.Current;

            // try the input
            try
            {

                // reorder
                if (!String.IsNullOrEmpty(HttpContext.Current.Request["ids"]))
                {
                    // ids is a comma-separated list in display order, and each id gets its 1-based
                    // position as sort. Example: "12,5,9" sets 12 to 1, 5 to 2 and 9 to 3. An
                    // empty or missing list changes nothing, yet the audit entry is still written.
                    string[] newsorder = context.Request["ids"].Split(',');
                    int index = 1;
                    foreach(string n in newsorder) 
                    {

                        #region Update Database
                        string sql = "UPDATE htblnews SET sort = @p1 WHERE newsid = @p2";

                        IDbDataParameter[] parameters = new IDbDataParameter[2];
                        parameters[0] = DB.NewDBParameter("@p1", index);
                        // Each id is passed to the parameter as the string from the list, without
                        // parsing.
                        parameters[1] = DB.NewDBParameter("@p2", n);

                        // One UPDATE runs per id. If one fails, earlier ones stay written and the
                        // full cache reload after the loop is skipped.
                        DB.ExecuteNonQuery(sql, parameters);
                        #endregion

                        index++;
                    }

                    // update cache
                    GARTATRO.Controllers.NewsController.UpdateAllNews();

                }


                // log it
                AuditLog.Log(1, "Altered news position (News).", User.Current());

            }
            catch (Exception ex)
            {

                // log it
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex);
                }
                // return result
                jso.Error = true;
                jso.Emsg = ex.Message;

            }

            //send output
            page.Response.Write(jso.GetJson());
        }

        #endregion

    }

}
