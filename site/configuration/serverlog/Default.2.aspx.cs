/*
 * Builds an error-log view from tblErrorLog for one server on the first, non-postback load of the
 * page. The server comes from the request or the user's saved setting, else the first server found
 * in the log. With an id in the request, Page_Load returns that single entry, and with det=all it
 * adds how often and when the same message occurred. Without an id it lists messages grouped per
 * day, merges matching rows, swaps in short descriptions from dtConfig and ends with a count per
 * row. The outcome is left in Result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using ExtensionMethods;
using GARTATRO;
using GARTATRO.Enums;
public partial class configuration_SystemErrors_Default : GARTATRO.LsPage
{
    /// <summary>
    /// Distinct server names from the log; it stays empty if the query fails.
    /// </summary>
    protected DataTable Servers = new DataTable();
    /// <summary>
    /// Table built by Page_Load, either one entry's details or the grouped summary.
    /// </summary>
    protected DataTable Result = new DataTable();
    /// <summary>
    /// Server whose entries are listed, HTML-encoded when taken from the user setting.
    /// </summary>
    protected string Scanserver = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        // All work happens on the first load only, so a postback leaves Servers and Result as
        // empty tables.
        if (!IsPostBack)        
        {
            if (Request["server"] != null)
            {
                // A server passed in the request is saved in the user's settings, so later visits
                // without the parameter still use it.
                GARTATRO.User.Current().Settings["scanserver_errorlog"] = Request["server"];
            }

            Scanserver = "";
            if (GARTATRO.User.Current().Settings["scanserver_errorlog"] != "")
            {
                Scanserver = GARTATRO.User.Current().HtmlEncode(GARTATRO.User.Current().Settings["scanserver_errorlog"]);
            }

            try
            {
                // A failed query is swallowed, leaving Servers empty so the fallback below is
                // skipped.
                Servers = DBO.QueryArray("SELECT distinct(serverName) FROM tblErrorLog");

            }
            catch
            {
            }
            // With no saved server, the first name returned is used; with no servers at all,
            // Scanserver stays empty.
            if ((Scanserver == "" || Scanserver == null) && Servers.Rows.Count != 0)
            {
                Scanserver = Servers.Rows[0]["serverName"].ToString();
            }
            if (Request["id"] != null)
            {
                // Columns are renamed by position below, so their order in this SELECT must not
                // change.
                var errorloginfo = DBO.QueryArrayMD("SELECT ErrorType,ExceptionMessage,ErrorPage,UserIP,ExceptionStackTrace,InnerException,postedData FROM tblErrorLog WHERE Id = @Id");
                errorloginfo.Parameters.AddWithValue("Id", Request["id"]);

                errorloginfo.Execute();

                errorloginfo.Result.Columns[0].ColumnName = T("Type");                
                errorloginfo.Result.Columns[1].ColumnName = T("Exception Message");
                errorloginfo.Result.Columns[2].ColumnName = T("Page");
                errorloginfo.Result.Columns[3].ColumnName = T("User IP");                
                errorloginfo.Result.Columns[4].ColumnName = T("Stack Trace");
                errorloginfo.Result.Columns[5].ColumnName = T("Inner Exception");
                errorloginfo.Result.Columns[6].ColumnName = T("Posted Data");
                

                // det=all adds totals across every log entry whose message matches this one, not
                // only this id.
                if (Request["det"] == "all")
                {
                    errorloginfo.Result.Columns.Add("icon");
                    errorloginfo.Result.Columns.Add(T("Count"), typeof(int));
                    errorloginfo.Result.Columns.Add(T("First Occurrence"), typeof(DateTime));
                    errorloginfo.Result.Columns.Add(T("Last Occurrence"), typeof(DateTime));
                    string q = "SELECT count(ID) as 'cnt',min(tblErrorLog.timestamp) as 'first',max(tblErrorLog.timestamp) as 'last' FROM tblErrorLog WHERE ";
                      
                    // A message containing "subst" is matched with a LIKE pattern instead of exact
                    // equality; the parameter is added either way.
                    if (errorloginfo.Result.Rows[0][T("Exception Message")].ToString().IndexOf("subst") != -1) q +=  "ExceptionMessage like '%subst%'";
                    else q += "ExceptionMessage=@ExceptionMessage";


                    var errorres = DBO.QueryArrayMD(q);
                    errorres.Parameters.AddWithValue("ExceptionMessage", errorloginfo.Result.Rows[0][T("Exception Message")]);
                    errorres.Execute();
                    errorloginfo.Result.Rows[0][T("Count")] = errorres.Result.Rows[0]["cnt"];
                    errorloginfo.Result.Rows[0][T("First Occurrence")] = errorres.Result.Rows[0]["first"];
                    errorloginfo.Result.Rows[0][T("Last Occurrence")] = errorres.Result.Rows[0]["last"];
                    errorloginfo.Result.Rows[0]["icon"] = "report.png";
                }



                Result = errorloginfo.Result;
                // The message column is dropped only after the aggregate query above has read it.
                Result.Columns.Remove(T("Exception Message"));



            }
            else
            {
                // Each group is one message on one day; max(id) and the latest timestamp stand for
                // the group, newest first.
                var errdt = DBO.QueryArrayMD("SELECT max(id) as id, ExceptionMessage as '" + T("Exception Message") + "', count(ExceptionMessage) as errorcount, max(timestamp) as '" + T("Last Occurrence") +"'  FROM tblErrorLog Where serverName = @ServerName group by ExceptionMessage, Day(timestamp) order by '" + T("Last Occurrence") + "' desc");
                errdt.Parameters.AddWithValue("ServerName", Scanserver);
                errdt.Execute();

                errdt.Result.Columns.Add("icon");
                errdt.Result.Columns.Add(T("Symptoms"));
                int i = 0;
                int k;
                int count = 0;
                while (i < errdt.Result.Rows.Count)
                {
                    count++;
                    int j = 0;
                    try
                    {
                        // The raw message is kept before decoding and truncation, because the
                        // dtConfig lookup below needs the full text.
                        String reportQuery = errdt.Result.Rows[i][T("Exception Message")].ToString();
                        errdt.Result.Rows[i][T("Symptoms")] = "";


                        var errored = DBO.QueryArrayMD("SELECT id,'" + T("Exception Message") + "','" + T("Last Occurrence") + "' FROM tblErrorlog where ExceptionMessage=@ExceptionMessage and serverName=@ServerName order by timestamp desc");
                        errored.Parameters.AddWithValue("ExceptionMessage", reportQuery);
                        errored.Parameters.AddWithValue("ServerName", Scanserver);
                        errored.Execute();
                        errored.Result.Columns.Remove("id");
                        errored.Result.Columns[T("Exception Message")].ColumnName = "Symptoms";

                        // The cell holds the matching entries as a DataTable for now; it is turned
                        // into a number after the loop.
                        errdt.Result.Rows[i][T("Symptoms")] = errored.Result;

                        errored.Result.Dispose();

                        errdt.Result.Rows[i][T("Exception Message")] = HttpUtility.HtmlDecode(errdt.Result.Rows[i][T("Exception Message")].ToString());
                        // A 150-character message becomes its first 110 characters plus "...".
                        if (errdt.Result.Rows[i][T("Exception Message")].ToString().Length > 110)
                        {
                            errdt.Result.Rows[i][T("Exception Message")] = errdt.Result.Rows[i][T("Exception Message")].ToString().Substring(0, 110) + "...";
                        }


                        // Following rows with the same message and the same date (yyMMdd) are
                        // merged into row i and deleted. The scan stops at the first non-match
                        // only if nothing has been merged yet.
                        for (k = i + 1; k < errdt.Result.Rows.Count - 1; k++)
                        {

                            if ((errdt.Result.Rows[k][T("Exception Message")].ToString() == errdt.Result.Rows[i][T("Exception Message")].ToString()) && ((DateTime)errdt.Result.Rows[k][T("Last Occurrence")]).ToString("yyMMdd") == ((DateTime)errdt.Result.Rows[i][T("Last Occurrence")]).ToString("yyMMdd"))
                            {
                                ((DataTable)errdt.Result.Rows[i][T("Symptoms")]).Merge((DataTable)errdt.Result.Rows[k][T("Symptoms")]);
                                errdt.Result.Rows[k].Delete();
                                // AcceptChanges removes the deleted row at once, so Rows.Count
                                // shrinks during the scan.
                                errdt.Result.AcceptChanges();

                                count--;
                                j = 1;
                                
                            }
                            else
                            {
                                if (j == 0)
                                {
                                    break;
                                }
                            }
                        }


                        var configQuery = DBO.QueryArrayMD("SELECT reportQuery, ShortDescription FROM dtConfig WHERE reportQuery=@reportQuery ");
                        // Each % in the message is doubled before it is compared with reportQuery.
                        configQuery.Parameters.AddWithValue("reportQuery", reportQuery.Replace("%", "%%"));

                        configQuery.Execute();
                        // A configured message shows its ShortDescription with the report icon;
                        // any other gets the empty placeholder icon.
                        if (configQuery.Result.Rows.Count != 0)
                        {
                            errdt.Result.Rows[i]["icon"] = "report.png";
                            errdt.Result.Rows[i][T("Exception Message")] = configQuery.Result.Rows[0]["ShortDescription"].ToString();
                        }
                        else
                        {
                            errdt.Result.Rows[i]["icon"] = "Empty.gif";
                        }

                    }
                    catch (Exception ex)
                    {
                        // A failure is only traced, so the row stays in the result with whatever
                        // values were already set.
                        System.Diagnostics.Trace.TraceError(ex.ToString());
                    }


                    i = i + 1;
                    
                }




                Result = errdt.Result;

                foreach (DataRow row in Result.Rows)
                {
                    // Each merged table becomes its row count, and a cell that never got a table
                    // becomes 0.
                    row[T("Symptoms")] = row[T("Symptoms")] is DataTable ? ((DataTable)row[T("Symptoms")]).Rows.Count : 0;
                }


                Result.Columns[T("Symptoms")].ColumnName = T("Count");

                // The id was needed only for grouping and is dropped before display.
                Result.Columns.Remove("id");

                Result.AcceptChanges();
            }


        }
    }
}
