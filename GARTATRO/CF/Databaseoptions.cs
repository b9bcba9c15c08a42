/*
 * Serves the database options page by branching on the request's "action" value: table sizes, a
 * staged CSV asset import, or the log-shrink setting. Load reads everything from
 * HttpContext.Current and returns results either through its ref parameters or as text in the
 * page's "litData" Literal. The parsed CSV rows are kept between requests under the session key
 * "IACSV". They must be validated and then imported in separate requests, and each step may clear
 * them. RunSQLCode separately runs a script batch by batch, splitting on GO lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;

namespace GARTATRO.CF
{
    public static class Databaseoptions
    {

        /// <summary>
        /// The request's single "action" value selects at most one branch. For "getsizes", only one
        /// ref parameter is assigned, chosen by the application's IsSqlServer flag, and the other
        /// is left as the caller passed it.
        /// </summary>
        public static void Load(ref DataTable dsTableSpace, ref Dictionary<string, long> size)
        {
            HttpContext httpContext = HttpContext.Current;

            if (httpContext.Request["action"] == "getsizes")
            {
                if ((bool)HttpContext.Current.Application["IsSqlServer"])
                {
                    dsTableSpace = DB.ExecuteDataset("execute psystablesizes");
                }
                else
                {
                    size = GetTableSizes();
                }
            }

            if (httpContext.Request["action"] == "assetimports")
            {
                if (HttpContext.Current.Request["type"] == "import")
                {
                    try
                    {
                        ((Literal)((Page)HttpContext.Current.Handler).FindControl("litData")).Text = CsvAssetImport.ImportAssetsCSV((List<string[]>)HttpContext.Current.Session["IACSV"]);
                        // The staged rows are cleared only when the import returns normally. If it
                        // throws, they stay in session.
                        HttpContext.Current.Session["IACSV"] = null;
                    }
                    catch (Exception exception)
                    {
                        // This is an exact type match, so subclasses of CustomException are still
                        // logged. The exception is not rethrown, and litData keeps whatever text
                        // it had.
                        if (exception.GetType() != typeof(CustomException))
                        {
                            ErrorLogging.LogToFile(exception, "");
                        }
                    }
                }
                else if (HttpContext.Current.Request["type"] == "validate")
                {
                    try
                    {
                        if ((List<string[]>)HttpContext.Current.Session["IACSV"] == null)
                        {
                            ((Literal)((Page)HttpContext.Current.Handler).FindControl("litData")).Text = "No file selected!";
                        }
                        else
                        {
                            ((Literal)((Page)HttpContext.Current.Handler).FindControl("litData")).Text = CsvAssetImport.CheckUploadCSV((List<string[]>)HttpContext.Current.Session["IACSV"]);
                            // The exact string "Everything checked out." is the success marker.
                            // Any other text is treated as an error report: it is saved under
                            // "AssetImportErrors" and the staged rows are dropped, so the file
                            // must be uploaded again before an import.
                            if (((Literal)((Page)HttpContext.Current.Handler).FindControl("litData")).Text != "Everything checked out.")
                            {
                                HttpContext.Current.Session["AssetImportErrors"] = ((Literal)((Page)HttpContext.Current.Handler).FindControl("litData")).Text;
                                HttpContext.Current.Session["IACSV"] = null;
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        if (exception.GetType() != typeof(CustomException))
                        {
                            ErrorLogging.LogToFile(exception, "");
                        }
                    }
                }
            }


            if (httpContext.Request["action"] == "shrinkLog")
            {
                // bool.Parse throws if "shrink" is missing or is not a boolean string.
                bool shrink = bool.Parse(httpContext.Request["shrink"]);
                bool originalValue = shrink;

                // The column stores the opposite ("do not shrink"), so it is negated to get the
                // previous shrink state. For example, if the stored value is true, the old shrink
                // value is false. Sending shrink=true then writes false.
                bool originalDoNotVal = !(bool)DB.ExecuteScalar("Select DoNotShrinkLogFiles from tsysconfig");

                string description = "";
                if (httpContext.Request["description"] != null)
                {
                    description = httpContext.Request["description"];
                }

                string sql = "UPDATE tsysConfig SET DoNotShrinkLogFiles = @DontShrink";

                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@DontShrink", !shrink));
                UpdateController.Update(UpdateItem.TsysConfig);

                AuditLog.Log(1, "Altered '" + description + "' checkbox. (Database scripts options)", originalDoNotVal, originalValue, User.Current(), "checkbox");
            }
        }



        /// <summary>
        /// Uses the primary-key index cardinality as the table's row count. It returns -1 when no
        /// such index row is found.
        /// </summary>
        internal static long GetTableSize(string tablename)
        {
            const string sql = "SELECT CARDINALITY FROM INFORMATION_SCHEMA.INDEXES WHERE PRIMARY_KEY = 1 AND TABLE_NAME = @tablename";
            object value = DB.ExecuteScalar(sql, DB.NewDBParameter("@tablename", tablename));

            if (value != null)
            {
                return (long)value;
            }

            return -1;
        }


        internal static Dictionary<string, long> GetTableSizes()
        {

            Dictionary<string, long> temp = new Dictionary<string, long>();

            // Each listed table then costs one more query in GetTableSize.
            DataTable dsTables = DB.ExecuteDataset("SELECT * from information_schema.tables");

            foreach (DataRow row in dsTables.Rows)
            {
                long records = GetTableSize(row["TABLE_NAME"].ToString());

                // Add throws if two rows share the same TABLE_NAME.
                temp.Add(row["TABLE_NAME"].ToString(), records);
            }


            // Sorted by count, largest first, so tables with no primary key (-1) come last.
            temp = temp.OrderByDescending(x => x.Value).ToDictionary(x => x.Key, x => x.Value);

            return temp;
        }


        internal static string RunSQLCode(string inputCode)
        {

            string line;
            int iCount = 0;


            string returnMessage = "";
            string commBuilder = "";

            inputCode = inputCode.Trim();
            // The appended GO makes sure the final batch runs even when the script has no trailing
            // GO.
            inputCode = inputCode + "\n GO";

            StringReader CommandsRead = new StringReader(inputCode);

            while ((line = CommandsRead.ReadLine()) != null)
            {
                // GO is matched without regard to case or surrounding spaces.
                if (line.ToUpperInvariant().Trim() == "GO" && commBuilder != "")
                {
                    iCount++;
                    try
                    {
                        // Each batch runs on its own, so a failing batch does not stop the batches
                        // after it.
                        DB.ExecuteNonQuery(commBuilder);
                        returnMessage += "<span>- Command completed successfully</span>";
                        AuditLog.Log(1, "Executed SQL code. (Database scripts)", User.Current());
                    }
                    catch (Exception E)
                    {
                        returnMessage += "<span class='rred'>- " + E.Message + "</span>";
                        commBuilder = "";
                    }
                    commBuilder = "";
                }
                else
                {
                    // For example, "A\nGO\nB" yields the batches "\nA" and "\nB", which produce
                    // two result spans.
                    commBuilder += "\n" + line.Trim();
                }
            }

            CommandsRead.Dispose();
            return returnMessage;
        }

    }
}
