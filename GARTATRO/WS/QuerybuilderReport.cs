/*
 * Drives a query-builder page where a user writes SQL over the application database and stores it
 * as a report. Init connects the ActiveQueryBuilder control to SQL Server or SQL Server CE
 * metadata, chosen by the application-wide IsSqlServer flag, and hides credential and config
 * tables; Page_Load then fills the SQL editor on the first request. SaveQuery, ExecuteQuery and
 * SaveAs store the SQL. The first two go through SaveReport, which rewrites the SQL with
 * AddTopClause, checks the title and checksum, test-runs the SQL, then alters or creates a view or
 * a tsysDBObjects row, plus a tsysreports row for new reports. Results reach the page through ref
 * strings, registered startup scripts, redirects and the status bar.
 */
namespace GARTATRO.WS
{
    using ActiveDatabaseSoftware.ActiveQueryBuilder;
    using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Control;
    using System;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI;
    using System.Data;
    using System.Web.UI.WebControls;
    using System.Configuration;
    using System.Data.SqlClient;
    using ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Server.Models;
    using System.Text.RegularExpressions;
    using System.Security.Cryptography;
    using System.Data.SqlServerCe;



    //------------------------------------------------------------------------------
    //Page_Load function for querybuilderreport.aspx
    //

    // 
    // Class with all the functions for the query builder page
    //
    public static class QuerybuilderReport
    {
        /// <summary>
        /// Fills SQLEditor1 only when the page is first requested; postbacks leave the editor
        /// alone, so SQL the user has edited is not replaced by the stored version.
        /// </summary>
        public static void Page_Load(object sender, EventArgs e, ref QueryBuilderControl queryBuilderControl, ref SqlEditor SQLEditor1)
        {

            System.Web.HttpContext ctx = System.Web.HttpContext.Current;
            Page page = (Page)System.Web.HttpContext.Current.Handler;
            string sql;
            if (!page.Page.IsPostBack)
            {
                string reporttitle = "";
                sql = "";
                if (ctx.Request["det"] != null)
                {
                    // The "det" value is URL-decoded before both the report check and the lookup,
                    // so an encoded object name in the link is matched in its plain form.
                    if (General.IsReport(ctx.Server.UrlDecode(ctx.Request["det"])))
                    {
                        sql = DB.GetReportSQL(ctx.Server.UrlDecode(ctx.Request["det"]), out reporttitle);
                    }
                    else
                    {
                        string SQLObj = "select query from tsysDBObjects where DBobjName=@DBobjName";
                        // Names that are not reports are looked up in tsysDBObjects by a
                        // parameterized name, and the query column of the first returned row
                        // becomes the editor text.
                        sql = DB.ExecuteDataset(SQLObj, new IDbDataParameter[] { DB.NewDBParameter("@DBobjName", ctx.Server.UrlDecode(ctx.Request["det"])) }).Rows[0]["query"].ToString();
                    }
                    SQLEditor1.SQL = sql;
                }
                else
                {
                    // Default text for a new report: up to 1000000 assets with their type name and
                    // icon, joined through tblassetcustom and limited to rows whose State is 1.
                    SQLEditor1.SQL = "Select Top 1000000 tblassets.AssetID,tblassets.AssetName,tsysassettypes.AssetTypename,tsysassettypes.AssetTypeIcon10 As icon, tblassets.IPAddress,tblassets.Lastseen, tblassets.Lasttried From tblassets Inner Join tblassetcustom On tblassets.AssetID = tblassetcustom.AssetID Inner Join tsysassettypes On tsysassettypes.AssetType = tblassets.Assettype Where tblassetcustom.State = 1";
                }
            }
        }
        //
        // Function to setup the query builder, steup to read tables from the sql server, setup to filter out some tables and make SQL MDB setup also work.
        //
        public static void Init(ref QueryBuilderControl queryBuilderControl, ref string sql)
        {
            // The syntax and metadata providers are set before RefreshMetadata below, which reads
            // the database objects through the metadata provider's connection.
            QueryBuilder lqueryBuilder = queryBuilderControl.QueryBuilder;
            try {
                // The cast throws when the IsSqlServer application value is missing; that
                // exception is caught below and logged, and the filter step still runs.
                if ((bool)HttpContext.Current.Application["IsSqlServer"])
                {
                    lqueryBuilder.SyntaxProvider = new MSSQLSyntaxProvider();
                    // The connection object is created once and kept in application state, so
                    // every later request reuses the same instance; its connection string comes
                    // from the configured connection entry.
                    if (System.Web.HttpContext.Current.Application["sqlConn"] == null)
                    {
                        System.Web.HttpContext.Current.Application["sqlConn"] = new System.Data.SqlClient.SqlConnection();
                        ((SqlConnection)System.Web.HttpContext.Current.Application["sqlConn"]).ConnectionString = ConfigurationManager.ConnectionStrings["ralvorix"].ConnectionString;
                    }
                    MSSQLMetadataProvider provider = new ActiveDatabaseSoftware.ActiveQueryBuilder.MSSQLMetadataProvider();
                    provider.Connection = (SqlConnection)System.Web.HttpContext.Current.Application["sqlConn"];
                    lqueryBuilder.MetadataProvider = provider;
                }
                else
                {
                    lqueryBuilder.SyntaxProvider = new MSSQLCESyntaxProvider();
                    // SQL Server CE keeps its connection under a separate application key, so the
                    // two connection types never share a slot.
                    if (System.Web.HttpContext.Current.Application["sqlceConnAQB"] == null)
                    {
                        System.Web.HttpContext.Current.Application["sqlceConnAQB"] = new System.Data.SqlServerCe.SqlCeConnection();
                        ((SqlCeConnection)System.Web.HttpContext.Current.Application["sqlceConnAQB"]).ConnectionString = ConfigurationManager.ConnectionStrings["ralvorix"].ConnectionString;
                    }
                    MSSQLCEMetadataProvider provider = new ActiveDatabaseSoftware.ActiveQueryBuilder.MSSQLCEMetadataProvider();
                    provider.Connection = (SqlCeConnection)System.Web.HttpContext.Current.Application["sqlceConnAQB"];
                    lqueryBuilder.MetadataProvider = provider;
                }
            } catch (Exception ex){
                ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Server.Logger.Error("Error-MetaDataProvidor: " + ex);
            }
            //
            try {
                // With this set, the parser reports SQL that names objects absent from the loaded
                // metadata instead of accepting it.
                lqueryBuilder.ParsingErrorOnUnknownObjects = true;
                // Two case-insensitive exclusion filters hide tables from the builder's object
                // list: names matching the mask tsys%Credentials, and the tsysconfig table.
                MetadataFilterItem mfCustcred = lqueryBuilder.MetadataFilter.Add();
                mfCustcred.Exclude = true;
                mfCustcred.ObjectMaskCaseSensitive = false;
                mfCustcred.ObjectMask = "tsys%Credentials";

                MetadataFilterItem mfsysconfig = lqueryBuilder.MetadataFilter.Add();
                mfsysconfig.Exclude = true;
                mfsysconfig.ObjectMaskCaseSensitive = false;
                mfsysconfig.ObjectMask = "tsysconfig";
                // Metadata is reloaded after the filters are added so that the exclusions apply to
                // the object list; a failure here is only logged.
                lqueryBuilder.RefreshMetadata();
            } catch (Exception ex) {
                ActiveDatabaseSoftware.ActiveQueryBuilder.Web.Server.Logger.Error("Error loading metadata from the database..", ex);
            }
        }

        //
        // Function to save the report as a new report
        //
        public static void SaveQuery(ref string currenterror, ref string dbParams, ref string javascript, ref string repname, ref string reptitle, ref bool run, ref QueryBuilderControl queryBuilderControl, Type thetype)
        {
            // SaveReport runs first and fills repname, reptitle, javascript and currenterror,
            // which the code below relies on; for a brand-new report with run false it already
            // issues its own redirect.
            bool success = SaveReport(ref queryBuilderControl, ref javascript, ref repname, ref reptitle, ref run, ref currenterror);
            
            Page page = (Page)System.Web.HttpContext.Current.Handler;
            System.Web.HttpContext ctx = System.Web.HttpContext.Current;
            // An absent "det" becomes an empty string, which marks the save as a new report.
            string DBobjName = ctx.Server.UrlDecode(ctx.Request["det"] ?? "");

            if (!run)
            {
                // A successful first save outside execute mode sends the browser to the edit page
                // for the new name, carrying the title as it is and the caller's dbParams.
                if (success && DBobjName == "")
                {
                    ctx.Response.Redirect(General.PathPrefix() + "editreport.aspx?det=" + System.Web.HttpContext.Current.Server.UrlEncode(repname) + "&title=" + reptitle + dbParams);
                }
            }
            //if new report save and reload the page
            if (success)
            {
                //success

                string Displayname = User.Current().Displayname;
                System.Web.UI.ScriptManager.RegisterStartupScript(page.Page, thetype, "temp", "<script type='text/javascript'>$('#qb-ui-editor-statusbar-message').html('<span style=\"color:black;\">Report saved...</span>').fadeIn().delay(2000).fadeOut('slow'); ;$('#lastsaved').html('" + System.DateTime.Now.ToString(User.Current().DateTimeFormat) + "');$('#lastsavedby').html('" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.HtmlEncode(Displayname)).Replace("&", "\\u0026") + "');</script>", false);

            }
            else
            {
                // The error text is passed through JSONHelper.ToJSON and then JavaScript-encoded
                // before it is written into the status bar message.
                System.Web.UI.ScriptManager.RegisterStartupScript(page.Page, thetype, "temp", "<script type='text/javascript'>$('#qb-ui-editor-statusbar-message').html('Error while saving: " + System.Web.HttpUtility.JavaScriptStringEncode(JSONHelper.ToJSON(currenterror)).Replace("&", "\\u0026") + "');</script>", false);
            }
        }

        //
        // On execute save, execute the report from the searchcenter as a new tab
        //
        public static void ExecuteQuery(ref string dbParams, ref string javascript, ref string repname, ref string reptitle, ref bool run, ref QueryBuilderControl QueryBuilderControl1, ref string currenterror)
        {
            // Forcing run to true tells SaveReport not to redirect to the edit page, because this
            // method redirects to the result page itself.
            run = true;
            bool success = SaveReport(ref QueryBuilderControl1, ref javascript, ref repname, ref reptitle, ref run, ref currenterror);

            if (success)
            {
                // On success the report page opens for the saved name, with dbParams appended
                // unchanged.
                System.Web.HttpContext.Current.Response.Redirect(General.PathPrefix() + "Report/report.aspx?det=" + System.Web.HttpContext.Current.Server.UrlEncode(repname) + dbParams);
            }
            else
            {
                // On failure the builder SQL is cleared; SaveReport's catch block has already put
                // a script into javascript that writes the failing query back into #sql-code.
                QueryBuilderControl1.QueryBuilder.SQL = "";
            }
        }

        //
        // The save function to save and execute the sql generated by the query builder
        //
        static bool SaveReport(ref QueryBuilderControl queryBuilderControl, ref string javascript, ref string repname, ref string reptitle, ref bool run, ref string currenterror) {
            bool success = true;
            // repname and reptitle are overwritten from the request ("det" decoded, "reporttitle"
            // as sent), whatever the caller passed in.
            repname = System.Web.HttpContext.Current.Server.UrlDecode(System.Web.HttpContext.Current.Request["det"] ?? "");
            reptitle = System.Web.HttpContext.Current.Request["reporttitle"];
            string query = queryBuilderControl.QueryBuilder.SQL;
            // Any text shaped like an opening script tag followed by a closing script tag is
            // replaced by its HTML-encoded form before the query is tested or stored.
            MatchCollection scriptMatches = Regex.Matches(query, @"<([\s\S]*?)script\b[^>]*>([\s\S]*?)<([\s\S  ]*?)\/([\s\S]*?)script([\s\S]*?)>");
            foreach (Match match in scriptMatches)
            {
                query = query.Replace(match.Value, System.Web.HttpUtility.HtmlEncode(match.Value));
            }
            // The tested and stored SQL gains TOP 1000000 when it lacks a TOP after SELECT or
            // DISTINCT.
            query = AddTopClause(query);

            try
            {
                // Each failed check throws into the catch below, which turns it into currenterror,
                // an alert script and a false result; the checksum is checked against the title
                // using the "chksm" request value.
                if (reptitle == "")
                {
                    throw new Exception("Report title is required...");
                }
                if (!General.ValidChecksum(System.Web.HttpContext.Current.Request["chksm"], reptitle))
                {
                    throw new Exception("Invalid checksum.");
                }
                // DB.TestCommand runs before any write, so a query that fails there changes no
                // table or view.
                DB.TestCommand(query);
                string Displayname = User.Current().Displayname;
                if (repname != "")
                {
                    string viewSql;
                    IDbDataParameter[] parameters;
                    // Existing names split three ways. A report on SQL Server gets its view
                    // altered or created. A report on SQL Server CE, and any name that is not a
                    // report, gets its Query column in tsysDBObjects updated. Reports also get
                    // their title, change time and editor updated first.
                    if (General.IsReport(repname))
                    {
                        string updateReportSql = "UPDATE tsysreports SET Reporttitle=@p2,Lastchanged=getdate(),ChangedBy=@p3 WHERE Reportquery=@p1";
                        parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", repname), DB.NewDBParameter("@p2", reptitle), DB.NewDBParameter("@p3", Displayname) };
                        DB.ExecuteNonQuery(updateReportSql, parameters);

                        // The time format is the user's DateFormat plus "-hh:mm", which gives a
                        // 12-hour clock with no AM/PM marker.
                        javascript = "$('#lastsaved').html('" + System.DateTime.Now.ToString(User.Current().DateFormat + "-hh:mm") + "');";
                        javascript += "$('#lastsavedby').html('" + System.Web.HttpUtility.JavaScriptStringEncode(System.Web.HttpUtility.HtmlEncode(Displayname)) + "');";
                        javascript += "$('#reporttitle').attr('value','" + System.Web.HttpUtility.JavaScriptStringEncode(reptitle) + "');";
                        if ((bool)System.Web.HttpContext.Current.Application["IsSqlServer"])
                        {
                            // The name is bracket-quoted with ] doubled. Both the name and the
                            // query have single quotes doubled because they sit inside the EXEC
                            // string literal; for example, WHERE x='a' becomes WHERE x=''a'' in
                            // the batch.
                            string viewName = "[" + repname.Replace("]", "]]").Replace("'", "''") + "]";
                            // The existence check is parameterized on the plain name, and the
                            // chosen ALTER or CREATE runs in the same batch.
                            viewSql = "IF EXISTS (SELECT * FROM dbo.sysobjects WHERE name = @p1) ";
                            viewSql = viewSql + "EXEC('ALTER VIEW dbo." + viewName + " AS " + query.Replace("'", "''") + "')";
                            viewSql = viewSql + "ELSE EXEC('CREATE VIEW dbo." + viewName + " AS " + query.Replace("'", "''") + "')";
                            DB.ExecuteNonQuery(viewSql, new IDbDataParameter[] { DB.NewDBParameter("@p1", repname) });
                        }
                        else
                        {
                            string updateObjectSql = "UPDATE tsysDBObjects SET Query=@p3 WHERE DBobjName=@p1";
                            parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", repname), DB.NewDBParameter("@p3", query) };
                            DB.ExecuteNonQuery(updateObjectSql, parameters);
                        }
                    }
                    else
                    {
                        string updateObjectSql = "UPDATE tsysDBObjects SET Query=@p3 WHERE DBobjName=@p1";
                        parameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", repname), DB.NewDBParameter("@p3", query) };
                        DB.ExecuteNonQuery(updateObjectSql, parameters);
                    }
                }
                else
                {
                    // A new name is the prefix web50rep plus the GUID's 32 hex digits with hyphens
                    // removed (default GUID text has no braces). The result is a plain identifier,
                    // so CREATE VIEW uses it without brackets.
                    repname = "web50rep" + Guid.NewGuid().ToString().Replace("{", "").Replace("}", "").Replace("-", "");
                    if ((bool)System.Web.HttpContext.Current.Application["IsSqlServer"])
                    {
                        DB.ExecuteNonQuery("CREATE VIEW dbo." + repname + " AS " + query, new IDbDataParameter[0]);
                    }
                    else
                    {
                        string insertObjectSql = "INSERT INTO tsysDBObjects(Query,DBobjName) VALUES(@p3,@p1)";
                        IDbDataParameter[] objectParameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", repname), DB.NewDBParameter("@p3", query) };
                        DB.ExecuteNonQuery(insertObjectSql, objectParameters);
                    }
                    // tsysreports links the title to the object name through Reportquery, and
                    // records the display name as both creator and last editor.
                    string insertReportSql = ("INSERT INTO tsysreports(Reporttitle,Reportquery,Lastchanged,ChangedBy,Created,CreatedBy) VALUES(@p2,@p1,getdate(),@p3,getdate(),@p3)");
                    IDbDataParameter[] reportParameters = new IDbDataParameter[] { DB.NewDBParameter("@p1", repname), DB.NewDBParameter("@p2", reptitle), DB.NewDBParameter("@p3", Displayname) };
                    DB.ExecuteNonQuery(insertReportSql, reportParameters);


                    javascript = "$('#lastsaved').html('" + JSONHelper.ToJSON(System.DateTime.Now.ToString(User.Current().DateFormat + "-hh:mm")) + "');";
                    javascript += "$('#lastsavedby').html('" + JSONHelper.ToJSON(Displayname) + "');";

                    //reload page with the new tables
                    if (!run)//don't reload on execute, it will reload the result page
                    {
                        // With run false the browser goes to the edit page for the new name;
                        // execute mode skips this so the caller can redirect to the result page.
                        System.Web.HttpContext.Current.Response.Redirect(General.PathPrefix() + "editreport.aspx?det=" + System.Web.HttpContext.Current.Server.UrlEncode(repname));
                    }
                }

                // After a successful save the whole report list is re-read and cached under
                // "dsreports" with an absolute five-minute expiry, replacing any earlier entry.
                System.Data.DataTable dt = DB.ExecuteDataset("SELECT Reporttitle,Reportquery,Total FROM tsysreports order by reporttitle asc",true);
                System.Web.HttpContext.Current.Cache.Insert("dsreports", dt, null,
                   System.DateTime.Now.AddMinutes(5), System.Web.Caching.Cache.NoSlidingExpiration);
            }
            catch (Exception Err)
            {
                currenterror = Err.Message;
                // The error script shows an alert. Once the page is ready, it writes the processed
                // query (after script encoding and TOP insertion) back into #sql-code and
                // refreshes the builder from it.
                javascript = "alert('Error while saving report: " + System.Web.HttpUtility.JavaScriptStringEncode(JSONHelper.ToJSON(Err.Message)) + "'); $(document).ready(function () {$(\"#sql-code\").val(\"" + System.Web.HttpUtility.JavaScriptStringEncode(query) + "\"); QB.Web.Application.refreshSql();});";
                success = false;
            }
            return success;
        }

        //
        // Function to fix top dropping problem 
        //
        static string AddTopClause(string sql) {
            string result = "";
            // Line breaks and tabs become spaces so that the TOP 100 PERCENT pattern and the
            // fixed-offset checks below see single-line text.
            sql = sql.Replace('\n', ' ');
            sql = sql.Replace('\r', ' ');
            sql = sql.Replace('\t', ' ');
            sql = sql.Trim();
            // The pattern needs a space on each side; for example, "SELECT TOP 100 PERCENT a"
            // becomes "SELECT TOP 1000000 a".
            Regex topPercent = new Regex(" top 100 percent ", RegexOptions.IgnoreCase);
            sql = topPercent.Replace(sql, " TOP 1000000 ");

            // The offsets 7 and 9 are the lengths of "SELECT " and "distinct ", so rest holds the
            // text where a TOP would follow the keywords.
            string rest = Strings.Mid(sql, 7, sql.Length - 7).Trim();
            bool isDistinct = false;
            if (Strings.Left(rest.ToLower(), 9) == "distinct ")
            {
                isDistinct = true;
                rest = Strings.Mid(rest, 9, rest.Length - 9).Trim();
            }
            // Example: for "SELECT DISTINCT a FROM t", rest is "a FROM t" with no TOP, so the
            // result is "SELECT distinct TOP 1000000 a FROM t". For "select a from t" the result
            // is "SELECT TOP 1000000  a from t", with two spaces.
            if (Strings.Left(rest.ToLower(), 4) != "top ")
            {
                if (isDistinct)
                {
                    result = Strings.ReplaceFirst(sql, "distinct ", "distinct TOP 1000000 ", StringComparison.InvariantCultureIgnoreCase);
                }
                else
                {
                    result = Strings.ReplaceFirst(sql, "SELECT", "SELECT TOP 1000000 ", StringComparison.InvariantCultureIgnoreCase);
                }
            }
            else
            {
                // SQL that already has TOP after SELECT or DISTINCT is returned only with the
                // whitespace normalized and the percent form replaced.
                result = sql;
            }
            return result;
        }


        //
        // On after sql update, test the generated sql and show errors in the status bar at the bottom of the screen
        //
        public static void OnSQLUpdated(object sender, EventArgs e, ref StatusBar statbar)
        {
            // Handles the builder's SQL-updated event; the sender is taken to be the QueryBuilder
            // that raised it.
            QueryBuilder fQueryBuilder = (QueryBuilder)sender;

            // test SQL
            try
            {
                // Blank SQL is not tested. The test runs the SQL of the builder's top-level query;
                // any exception message goes to the status bar as an error, while a passing test
                // leaves the status bar as it was.
                if (fQueryBuilder.SQL.Trim() != "")
                {
                    DB.TestCommand(((ActiveDatabaseSoftware.ActiveQueryBuilder.SubQuery)fQueryBuilder.Query).SQL);
                }
            }
            catch (Exception exc)
            {
                statbar.Message.Text = exc.Message;
                statbar.Message.Type = MessageObjectType.Error;
            }
        }

        //
        // On sql error, show errors in the status bar
        //
        public static void OnSQLError(object sender, string sql, string error, string errorToken, Pos errorTokenPos, ref StatusBar statbar)
        {
            string detail = string.Format("Unexpected token \"{0}\" at line {1}, column {2}",
                errorToken,
                errorTokenPos.line,
                errorTokenPos.col);
            statbar.Message.Text = error + ": " + detail;
            statbar.Message.Type = MessageObjectType.Error;
        }

        //
        // Save the search result as a new report
        //
        public static void SaveAs(ref QueryBuilderControl queryBuilderControl, ref string reptitle)
        {
            // Unlike in SaveReport, these checks throw straight to the caller, since nothing here
            // catches them.
            if (reptitle == "")
            {
                throw new Exception("Report title is required...");
            }
            if (!General.ValidChecksum(System.Web.HttpContext.Current.Request["chksm"], reptitle))
            {
                throw new Exception("Invalid checksum.");
            }
            // Uses the same naming scheme as new reports in SaveReport, so names from both paths
            // share the web50rep prefix.
            string dbObjName = "web50rep" + Guid.NewGuid().ToString().Replace("{", "").Replace("}", "").Replace("-", "");

            // The builder SQL is stored as it is; this path does no script encoding, no TOP
            // insertion and no test run.
            string sql = queryBuilderControl.QueryBuilder.SQL;
            string Displayname = User.Current().Displayname;

            if ((bool)System.Web.HttpContext.Current.Application["IsSqlServer"])
            {
                DB.ExecuteNonQuery("CREATE VIEW dbo." + dbObjName + " AS " + sql, new IDbDataParameter[0]);
            }
            else
            {
                string p2 = "INSERT INTO tsysDBObjects(Query,DBobjName) VALUES(@p3,@p1)";
                IDbDataParameter[] r = new IDbDataParameter[] { DB.NewDBParameter("@p1", dbObjName), DB.NewDBParameter("@p3", sql) };
                DB.ExecuteNonQuery(p2, r);
            }
            // The tsysreports row ties the title to the new object name, with both timestamps from
            // GETDATE().
            string p3 = "INSERT INTO tsysreports(Reporttitle,Reportquery,Lastchanged,ChangedBy,Created,CreatedBy) VALUES(@p2,@p1,GETDATE(),@p3,GETDATE(),@p3)";
            IDbDataParameter[] p = new IDbDataParameter[] { DB.NewDBParameter("@p1", dbObjName), DB.NewDBParameter("@p2", reptitle), DB.NewDBParameter("@p3", Displayname) };

            // The redirect after this call URL-encodes both the name and the title, whereas
            // SaveQuery's redirect passes the title unencoded.
            DB.ExecuteNonQuery(p3, p);

            //We will need to reload the page with the new tables and save-as header
            System.Web.HttpContext.Current.Response.Redirect(General.PathPrefix() + "editreport.aspx?det=" + System.Web.HttpContext.Current.Server.UrlEncode(dbObjName) + "&title=" + System.Web.HttpContext.Current.Server.UrlEncode(reptitle));
        }
    }
}
