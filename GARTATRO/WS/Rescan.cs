/*
 * Handles a web request that queues asset scans and writes a JSON result object to the response.
 * With scantarget and type present, it inserts one scan-queue row for the given scan server.
 * Otherwise, with det present, it runs a stored report or query (or builds a dynamic group),
 * narrows the rows with per-column query-string filters, and inserts one queue row for each
 * distinct asset that has a scan server. Both paths record counts and error text in one
 * JsReturnObject, which is serialized at the end. The caller needs one of two permissions, which
 * are checked before any work; IndexesOf is a separate string helper.
 */
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace GARTATRO.WS
{
    public static class Rescan
    {
        /// <summary>
        /// Reads all its input from HttpContext.Current and ignores its arguments, so it works only
        /// while an ASP.NET request is being served.
        /// </summary>
        public static void Load(Object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;

            // A user needs either WakeOnLan or Rescan. The single-argument Redirect ends the
            // response, so the rest of the method does not run for a user who holds neither.
            if (!(User.Current().IsInRole(Permission.WakeOnLan) || User.Current().IsInRole(Permission.Rescan))) {
                HttpContext.Current.Response.Redirect(General.PathPrefix() + "noaccess.aspx" + "?failed=1");
            }

            // Holds the outcome of whichever branch runs; if neither branch applies, it is written
            // out unchanged.
            GARTATRO.WS.Exclude.JsReturnObject ret = new GARTATRO.WS.Exclude.JsReturnObject();

            // Direct queueing needs both scantarget and type. scanserver is not checked for
            // emptiness and goes into the insert as given.
            if (!string.IsNullOrEmpty(context.Request["scantarget"]) & !string.IsNullOrEmpty(context.Request["type"])) {
                try {
                    if (General.ServiceDown(context.Request["scanserver"])) {
                        ret.Emsg = "Scanserver is unavailable...";
                    }

                    string myxquery = "INSERT INTO tsysscanqueue (servername, type,scantarget) VALUES(@servername, @thetype,@scantarget)";

                    IDbDataParameter[] myxparams = new IDbDataParameter[3];
                    myxparams[0] = DB.NewDBParameter("@servername", context.Request["scanserver"]);
                    myxparams[1] = DB.NewDBParameter("@thetype", context.Request["type"]);
                    myxparams[2] = DB.NewDBParameter("@scantarget", context.Request["scantarget"]);

                    int tmpRowCount;
                    // tmpRowCount receives the affected-row count reported by DB.ExecuteInsert and
                    // becomes the first element of the added row.
                    DB.ExecuteInsert(myxquery, out tmpRowCount, myxparams);

                    // Request values are HTML-encoded before being echoed back, in the order
                    // count, target, type, server.
                    ret.AddedRows.Add(new string[] { tmpRowCount.ToString(), HttpUtility.HtmlEncode(context.Request["scantarget"]), HttpUtility.HtmlEncode(context.Request["type"]), HttpUtility.HtmlEncode(context.Request["scanserver"]) });
                }
                catch (Exception ex) {
                    // Only exceptions whose exact runtime type is CustomException skip logging;
                    // subclasses of it are still logged.
                    if (ex.GetType() != typeof(CustomException)) {
                        ErrorLogging.LogToFile(ex);
                    }
                    // The message is JavaScript-encoded by default. A failure on the scan-server
                    // foreign-key constraint replaces it with a readable text naming the server.
                    ret.Emsg = HttpUtility.JavaScriptStringEncode(ex.Message);
                    if (ex.Message.IndexOf("FK_tsysscanqueue_tsysASServers", StringComparison.OrdinalIgnoreCase) != -1) {
                        ret.Emsg = "Scanserver '" + HttpUtility.HtmlEncode(context.Request["scanserver"]) + "' doesn't exist.";
                    }
                    ret.Error = true;
                }
            }
            else if (!string.IsNullOrEmpty(context.Request["det"])) {
                // Scan type comes from flags: full=1 gives 2, anything else gives 1, and wol=1
                // overrides both with ScanType.wakeup. For example, full=1&wol=0 yields 2.
                int myType = context.Request["full"] == "1" ? 2 : 1;
                if (context.Request["wol"] != null && context.Request["wol"] == "1") {
                    myType = (int)ScanType.wakeup;
                }

                DataTable myview;

                // det names a report or stored query whose SQL supplies the asset list; the value
                // dynamicGroup builds the list from @assetgroupid instead.
                if (context.Request["det"] != "dynamicGroup") {
                      string all;

                    // query to execute to get the initial data from the selected query
                    // select actual query if present in the querylist directly....
                    if (General.IsReport(context.Request["det"])) {
                        // The out parameter is required by the call but is not used afterwards.
                        string query;
                        all = DB.GetReportSQL(context.Request["det"], out query);
                    }
                    else {
                        string query = "SELECT Query FROM tsysDBobjects WHERE DBobjName=@p1";
                        IDbDataParameter[] theDBParameter = new IDbDataParameter[1];
                        theDBParameter[0] = DB.NewDBParameter("@p1", context.Request["det"]);
                        // An unknown det name returns no rows, so Rows[0] throws. This happens
                        // before the try below, so the exception leaves Load instead of becoming a
                        // JSON error.
                        all = DB.ExecuteDataset(query, theDBParameter).Rows[0]["Query"].ToString();
                    }


                    // Every query-string key whose first character is '@' becomes a parameter for
                    // the fetched SQL, with its value read through Request.Params. For example,
                    // ?@groupid=5 binds @groupid to 5.
                    List<IDbDataParameter> tmpParams = (from key in HttpContext.Current.Request.QueryString.Cast<string>()
                                                        where Strings.Left(key, 1) == "@"
                                                        select DB.NewDBParameter(key, HttpContext.Current.Request.Params[key])).ToList();

                    myview = DB.ExecuteDataset(all, tmpParams.ToArray());
                }
                else {
                    // Querybuilder returns the table directly, so no '@' parameters are collected
                    // on this path.
                    myview = DynamicGroup.Querybuilder(context.Request["@assetgroupid"]);
                }

                try {
                    // it could be this was a report, in that case the alias in the output xml is "ComputerUnique" instead of "AssetUnique". Fix that here.
                    if (myview.DefaultView.Table.Columns["ComputerUnique"] != null) {
                        try {
                            // Any exception from the rename is swallowed, and the column keeps the
                            // name ComputerUnique.
                            myview.DefaultView.Table.Columns["ComputerUnique"].ColumnName = "Assetunique";
                        }
                        catch {
                        }
                    }

                    // it could be this was a report, in that case the id is unparseable like "Workstation" instead of unquiid. Fix that here.
                    if (myview.Columns.Contains("Assetunique")) {
                        foreach (DataRow row in myview.Rows) {
                            // Each value is replaced in place by General.GetAssetID of its text.
                            // The column is then renamed to Assetname, so later steps do not read
                            // it as assetid.
                            row["Assetunique"] = General.GetAssetID(row["Assetunique"].ToString());
                        }
                        myview.Columns["Assetunique"].ColumnName = "Assetname";
                    }

                    List<string> filterString = new List<string>();


                    // now for all returned columns, add the posted filters....
                    foreach (DataColumn col in myview.Columns) {
                        // Filters are looked up by lower-cased column name, so a column named
                        // AssetName is filtered by the query-string key assetname.
                        string sValue = HttpContext.Current.Request.QueryString[col.ColumnName.ToLower()];
                        if (sValue != null) {
                            // Single quotes are doubled because each value ends up inside a quoted
                            // literal of a DataTable.Select expression.
                            sValue = sValue.Replace("'", "''");
                            if (col.DataType == typeof(DateTime)) {
                                // because of cultures, the date format could either be mm/dd/yyyy or dd/mm/yyyy or yyyy-mm-dd. Make it ALWAYS match the DB..
                                string[] dateTest = sValue.Split('/');
                                if (User.Current().DateFormat == "yyyy'-'MM'-'dd") dateTest = sValue.Split('-');
                                // Only one leading zero is removed, so '05' becomes '5' but '007'
                                // becomes '07'.
                                if (dateTest[0].StartsWith("0")) dateTest[0] = dateTest[0].Remove(0, 1);
                                // doAppend adds a second, day-first alternative to a two-part
                                // dd/MM filter.
                                bool doAppend = false;
                                if (dateTest.Length > 1) {
                                    if (dateTest[1].StartsWith("0")) dateTest[1] = dateTest[1].Remove(0, 1);
                                    switch (User.Current().DateFormat) {
                                        case "dd'/'MM'/'yyyy":
                                            if (dateTest.Length == 3) {
                                                // Three parts are reordered month-first:
                                                // '05/03/2020' gives parts 5, 3, 2020 and the prefix
                                                // pattern '3/5/2020%'.
                                                sValue = dateTest[1] + "/" + dateTest[0] + "/" + dateTest[2];
                                            }
                                            else {
                                                // A trailing slash such as '05/' leaves an empty
                                                // second part; the value becomes '/5' and falls
                                                // through to the contains-match added after the
                                                // switch.
                                                if (dateTest[1].Length == 0) {
                                                    sValue = "/" + dateTest[0];
                                                    break;
                                                }
                                                else {
                                                    // '05/03' becomes '3/5', and the appended
                                                    // alternative also accepts text starting with '5/'
                                                    // that contains '/3'.
                                                    sValue = dateTest[1] + "/" + dateTest[0];
                                                    doAppend = true;
                                                }
                                            }
                                            filterString.Add("(Convert([" + col.ColumnName + "], System.String) LIKE '" + sValue + "%'" + (doAppend ? " OR (Convert([" + col.ColumnName + "], System.String) LIKE '" + dateTest[0] + "/%' AND Convert([" + col.ColumnName + "], System.String) LIKE '%/" + dateTest[1] + "%')" : "") + ")");
                                            // continue skips the generic filter after the switch,
                                            // since this case has already added its own.
                                            continue;
                                        case "yyyy'-'MM'-'dd":
                                            if (dateTest.Length == 3) {
                                                if (dateTest[2].StartsWith("0")) dateTest[2] = dateTest[2].Remove(0, 1);
                                                if (dateTest[1].StartsWith("0")) dateTest[1] = dateTest[1].Remove(0, 1);

                                                // With parts year, month, day, '2020-03-' leaves an
                                                // empty day and matches any text containing both
                                                // '3/' and '/2020'.
                                                if (dateTest[2].Length == 0) {
                                                    filterString.Add("Convert([" + col.ColumnName + "], System.String) LIKE '%" + dateTest[1] + "/%' AND Convert([" + col.ColumnName + "], System.String) LIKE '%/" + dateTest[0] + "%'");
                                                    continue;
                                                }
                                                else {
                                                    // A two-digit day, as in '2020-03-15', becomes
                                                    // '3/15/2020' for the prefix filter below the if
                                                    // chain. A one-digit day after stripping, as in
                                                    // '2020-03-05', is added directly as '3/5/2020%'.
                                                    if (dateTest[2].Length == 2) {
                                                        sValue = dateTest[1] + "/" + dateTest[2] + "/" + dateTest[0];
                                                    }
                                                    else {
                                                        filterString.Add("Convert([" + col.ColumnName + "], System.String) LIKE '" + dateTest[1] + "/" + dateTest[2] + "/" + dateTest[0] + "%'");
                                                        continue;
                                                    }
                                                }
                                            }
                                            else if (dateTest.Length == 2) {
                                                if (dateTest[1].StartsWith("0")) dateTest[1] = dateTest[1].Remove(0, 1);
                                                // '2020-' gives an empty month; the value becomes
                                                // '2020' and takes the contains-match after the
                                                // switch.
                                                if (dateTest[1].Length == 0) {
                                                    sValue = dateTest[0];
                                                    break;
                                                }
                                                else {
                                                    // '2020-03' matches text that starts with '3' and
                                                    // contains '/2020', or text that starts with
                                                    // '2020/3'.
                                                    filterString.Add("((Convert([" + col.ColumnName + "], System.String) LIKE '" + dateTest[1] + "%' AND Convert([" + col.ColumnName + "], System.String) LIKE '%/" + dateTest[0] + "%') OR (Convert([" + col.ColumnName + "], System.String) LIKE '" + dateTest[0] + "/" + dateTest[1] + "%'))");
                                                    continue;
                                                }
                                            }
                                            else {
                                                // More than three parts keep only the first part,
                                                // which is used as a prefix.
                                                sValue = dateTest[0];
                                            }
                                            filterString.Add("Convert([" + col.ColumnName + "], System.String) LIKE '" + sValue + "%'");
                                            continue;
                                        default:
                                            // Any other user format keeps the entered order:
                                            // '03/05' becomes '3/5' and '03/05/2020' becomes
                                            // '3/5/2020', matched anywhere in the text. Parts
                                            // after the third are dropped.
                                            if (dateTest.Length == 2) {
                                                if (dateTest[1].StartsWith("0")) dateTest[1] = dateTest[1].Remove(0, 1);
                                                sValue = dateTest[0] + "/" + dateTest[1];
                                            }
                                            else {
                                                sValue = dateTest[0] + "/" + dateTest[1] + "/" + dateTest[2];
                                            }
                                            break;
                                    }
                                }
                                else {
                                    // A value with no separator, such as '07', is matched as
                                    // '%7%'.
                                    sValue = dateTest[0];
                                }
                                filterString.Add("Convert([" + col.ColumnName + "], System.String) LIKE '%" + sValue + "%'");
                            }
                            else {
                                // Non-date columns are compared as text with a contains-match.
                                filterString.Add("Convert([" + col.ColumnName + "], System.String) LIKE '%" + sValue + "%'");
                            }
                        }
                    }

                    // All filters are combined with AND; with no filters the string is empty and
                    // Select returns every row.
                    string mySrt = string.Join(" AND ", filterString.ToArray());

                    DataRow[] result = myview.Select(mySrt);

                    // CopyToDataTable throws on an empty row set. Zero matches are therefore
                    // replaced by an empty table with no columns, which skips the queueing loop
                    // and reports 0.
                    if (result.Length > 0) {
                        myview = result.CopyToDataTable();
                        // computername serves as the asset id only when the result has no assetid
                        // column; the loop below reads assetid from every row.
                        if (myview.DefaultView.Table.Columns["computername"] != null && myview.DefaultView.Table.Columns["assetid"] == null) {
                            myview.DefaultView.Table.Columns["computername"].ColumnName = "assetid";
                        }
                    }
                    else {
                        myview = new DataTable();
                    }

                    List<string> cleanUp = new List<string>();
                    int tmpnumrows = 0;
                    List<KeyValuePair<string, string>> failedAssets = new List<KeyValuePair<string, string>>();
                    foreach (DataRow row in myview.Rows) {
                        // cleanUp records each asset id once, on success or failure, so duplicate
                        // rows for the same asset queue it only once.
                        if (!cleanUp.Contains(row["assetid"].ToString())) {

                            IDbDataParameter[] DBparams = new IDbDataParameter[1];
                            DBparams[0] = DB.NewDBParameter("@id", row["assetid"]);
                            // The asset's own Scanserver decides where its scan is queued, and an
                            // empty value skips the insert.
                            string scanserver = DB.ExecuteScalar("SELECT Scanserver FROM tblAssets WHERE AssetID=@id", DBparams).ToString();

                            try {
                                if (!string.IsNullOrEmpty(scanserver)) {
                                    string queryString = "INSERT INTO tsysscanqueue (Scantarget, Type, Servername) VALUES (@assetid,@thetype,@scanserver)";

                                    IDbDataParameter[] MyParams = new IDbDataParameter[3];
                                    MyParams[0] = DB.NewDBParameter("@assetid", row["assetid"]);
                                    MyParams[1] = DB.NewDBParameter("@thetype", myType);
                                    MyParams[2] = DB.NewDBParameter("@scanserver", scanserver);

                                    DB.ExecuteNonQuery(queryString, MyParams);
                                }
                                cleanUp.Add(row["assetid"].ToString());
                                // The count includes assets skipped for having no scan server,
                                // since only an exception keeps an asset out of it.
                                tmpnumrows += 1;
                            }
                            catch (Exception myError) {
                                cleanUp.Add(row["assetid"].ToString());
                                string myassetname;
                                IDbDataParameter[] myparams = new IDbDataParameter[1];
                                myparams[0] = DB.NewDBParameter("@assetid", row["assetid"]);

                                // The name lookup runs inside the catch, so a failure here reaches
                                // the outer catch and ends the whole batch.
                                myassetname = DB.ExecuteScalar("SELECT AssetName FROM tblAssets WHERE AssetID = @assetid", myparams).ToString();

                                if (myError.Message.IndexOf("FK_tsysscanqueue_tsysASServers", StringComparison.OrdinalIgnoreCase) != -1) {
                                    failedAssets.Add(new KeyValuePair<string, string>(myassetname, "Scanserver '" + HttpUtility.HtmlEncode(scanserver) + "' doesn't exist."));
                                }
                                else {
                                    failedAssets.Add(new KeyValuePair<string, string>(myassetname, HttpUtility.HtmlEncode(myError.Message)));
                                }
                            }
                        }
                    }

                    string emsg = "";
                    foreach (KeyValuePair<string, string> failure in failedAssets) {
                        // Failure texts were HTML-encoded when stored, so only the asset name is
                        // encoded while the list is built.
                        emsg = emsg + "<li>" + HttpUtility.HtmlEncode(failure.Key) + ": " + failure.Value + "</li>";
                    }

                    // One summary row holds the count, a label, and either an HTML list of
                    // per-asset failures or an empty string.
                    ret.AddedRows.Add(new string[] { tmpnumrows.ToString(), "Asset(s) Added", string.IsNullOrEmpty(emsg) ? "" : "<ul>" + emsg + "</ul>" });
                }
                catch (Exception ex) {
                    // Same logging rule as the direct-queue branch, but the exception message is
                    // passed on as is.
                    if (ex.GetType() != typeof(CustomException)) {
                        ErrorLogging.LogToFile(ex);
                    }
                    ret.Error = true;
                    ret.Emsg = ex.Message;
                }
            }
            // The JSON is written for both branches and also when neither applies; errors travel
            // inside it rather than as an HTTP status.
            context.Response.Write(ret.GetJson());
        }

        /// <summary>
        /// Case-insensitive, culture-invariant search that returns the start positions of
        /// non-overlapping matches. "aAa".IndexesOf("aa") gives [0], because the search resumes
        /// after each whole match.
        /// </summary>
        internal static List<int> IndexesOf(this string str, string value)
        {
            // An empty value would match at the same index forever because index would never
            // advance, so it is rejected.
            if (string.IsNullOrEmpty(value)) {
                throw new ArgumentException("the string to find may not be empty", "value");
            }
            List<int> indexes = new List<int>();
            int index = 0;
            while (true) {
                index = str.IndexOf(value, index, StringComparison.InvariantCultureIgnoreCase);
                if (index == -1) {
                    return indexes;
                }
                indexes.Add(index);
                index += value.Length;
            }
        }
    }
}
