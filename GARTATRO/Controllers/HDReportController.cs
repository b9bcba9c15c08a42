/*
 * Loads report definitions and their per-language titles from the database into HDReport objects,
 * and maintains a cached dictionary of them keyed by report ID. GetReportsFromDB runs one query
 * for all reports, then Report issues a further translation query for each row to assemble the
 * object. The cache readers reach that dictionary through CacheController. The cloned reader
 * copies every entry under a lock object also held in the cache, while GetCachedReports hands out
 * the live dictionary itself. UpdateHDReport and DeleteHDReport change the live dictionary in
 * place, so every holder of it sees their effects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using GARTATRO.Enums;
using GARTATRO.Models;

namespace GARTATRO.Controllers
{
    public class HDReportController
    {

        /// <summary>
        /// Returns every report row with the four columns Report reads, sorted by title. That sort
        /// decides which row GetReportsFromDB keeps when two rows share an ID.
        /// </summary>
        internal static DataTable GetReports()
        {
            DataTable reports = DB.ExecuteDataset(@"SELECT htblreports.reportid, htblreports.query, htblreports.builtin, htblreports.title
                                                FROM htblreports 
                                                ORDER BY title", true);

            return reports;
        }

        /// <summary>
        /// Retrieves all translations for a specified ReportID
        /// </summary>
        /// <param name="reportID"></param>
        /// <returns></returns>
        internal static DataTable GetReportLanguages(int reportID)
        {
            DataTable langTitleTbl = DB.ExecuteDataset(@"SELECT [language] , title
                                FROM htblreportsLang
                                WHERE  reportid = @id
                                ORDER BY [language]", true, DB.NewDBParameter("@id", reportID));
            return langTitleTbl;
        }

        /// <summary>
        /// Creates a report by including translations.
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        internal static HDReport Report(DataRow row)
        {
            Dictionary<Language, string> titleTranslations;

            // The ID comes from the passed row, so building each report costs one extra
            // translation query.
            DataTable langTitleTbl = GetReportLanguages(Utils.FixDbNull<int>(row["reportid"]));
            titleTranslations = new Dictionary<Language, string>();
            foreach (DataRow translationRow in langTitleTbl.Rows)
            {
                // DBNull and whitespace-only titles are skipped, so that language gets no entry at
                // all. A second row for the same language would make Dictionary.Add throw an
                // ArgumentException.
                if (translationRow["title"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)translationRow["title"]))
                {
                    // The unboxing cast to Language only succeeds when the column value is boxed
                    // as the enum's underlying type.
                    titleTranslations.Add((Language)(translationRow["language"]), (string)translationRow["title"]);
                }
            }


            HDReport report = new HDReport(
                    Utils.FixDbNull<int>(row["reportid"]),
                    Utils.FixDbNull<string>(row["title"]),
                    Utils.FixDbNull<string>(row["query"]),
                    Utils.FixDbNull<bool>(row["builtin"]),
                    titleTranslations
                );

            return report;
        }


        #region DB Functions

        internal static Dictionary<int, HDReport> GetReportsFromDB()
        {
            DataTable reports = GetReports();

            Dictionary<int, HDReport> tempReports = new Dictionary<int, HDReport>();

            foreach (DataRow row in reports.Rows)
            {
                // Report runs before the duplicate check, so even a row that is dropped costs a
                // translation query.
                var report = Report(row);
                // Only the first row for each ID is kept, which with the title ordering means the
                // alphabetically earliest title wins.
                if (!tempReports.ContainsKey(report.ReportID))
                {
                    tempReports.Add(report.ReportID, report);
                }
            }

            return tempReports;
        }
        #endregion

        #region Cache Functions

        public static Dictionary<int, HDReport> GetClonedCachedReports()
        {
            // A missing cache entry yields an empty dictionary rather than null.
            var tempList = (Dictionary<int, HDReport>)CacheController.GetFromCache(CacheItem.HDReport);
            var reports = new Dictionary<int, HDReport>();


            if (tempList != null)
            {
                // The lock object is also fetched from the cache. It must be the same instance on
                // every call to exclude DeleteHDReport, and a null lock object makes lock throw
                // ArgumentNullException.
                lock (CacheController.GetFromCache(CacheItem.HDReport_lock))
                {
                    foreach (var report in tempList.Values)
                    {
                        // Each entry is cloned, so callers can change the copies without touching
                        // the cached reports. Keys are the reports' own IDs, which match the cache
                        // keys.
                        reports.Add(report.ReportID, report.Clone());
                    }
                }
            }

            

            return reports;
        }

        /// <summary>
        /// !!Note, the generated dictionary will act as a reference-function, meaning it will 
        /// act on the cached list. This means updating objects on the generated list will
        /// also update the cached list. USE SAFELY.
        /// </summary>
        /// <returns></returns>
        public static Dictionary<int, HDReport> GetCachedReports()
        {
            // With nothing cached, the caller gets a new empty dictionary, and anything added to
            // it stays out of the cache.
            var reports = (Dictionary<int, HDReport>)CacheController.GetFromCache(CacheItem.HDReport) ?? new Dictionary<int, HDReport>();

            return reports;
        }

        public static HDReport GetCachedReport(int reportID)
        {
            // The whole cache is cloned to return one entry, so the result is a detached copy and
            // changing it does not affect the cache.
            var reports = GetClonedCachedReports();

            if (reports.ContainsKey(reportID))
            {
                return reports[reportID];
            }

            return null;
        }

        public static HDReport UpdateHDReport(int id)
        {
            HDReport report = null;


            // The live dictionary is used so that the changes below land in the cache. No lock is
            // taken here.
            var reports = GetCachedReports();


            DataTable dt = DB.ExecuteDataset(
                            @"SELECT htblreports.reportid, htblreports.query, htblreports.builtin, htblreports.title
                                                FROM htblreports WHERE htblreports.reportid = @p1"
                            , DB.NewDBParameter("@p1", id));

            // If the report is gone from the database, the cache is left as it is and null is
            // returned.
            if (dt.Rows.Count > 0)
            {
                // An already cached object is updated field by field instead of being replaced, so
                // code holding that instance sees the new values.
                if (reports.ContainsKey(id))
                {
                    DataTable langTitleTbl = GetReportLanguages(id);
                    Dictionary<Language, string> titleTranslations = new Dictionary<Language, string>();
                    foreach (DataRow row in langTitleTbl.Rows)
                    {
                        if (row["title"] != DBNull.Value && !String.IsNullOrWhiteSpace((string)row["title"]))
                        {
                            titleTranslations.Add((Language)(row["language"]), (string)row["title"]);
                        }
                    }


                    #region Update HDReport

                    report = reports[id];
                    report.Builtin = Utils.FixDbNull<bool>(dt.Rows[0]["builtin"]);
                    report.Query = Utils.FixDbNull<string>(dt.Rows[0]["query"]);
                    report.Title = Utils.FixDbNull<string>(dt.Rows[0]["title"]);
                    report.TitleTranslations = titleTranslations;
                    #endregion

                }
                else
                {
                    // When the report is not cached yet, Report builds it with its translations
                    // and it is stored under the requested ID.
                    report = Report(dt.Rows[0]);

                    reports[id] = report;
                }

            }

            return report;
        }

        /// <summary>
        /// Removes the HDReport with the given id from cache
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Dictionary<int, HDReport> DeleteHDReport(int id)
        {
            // Reads the cache directly, so a missing dictionary returns an empty one before any
            // lock object is fetched.
            var reports = (Dictionary<int, HDReport>)CacheController.GetFromCache(CacheItem.HDReport);

            if (reports == null)
            {
                return new Dictionary<int, HDReport>();
            }

            lock (CacheController.GetFromCache(CacheItem.HDReport_lock))
            {
                if (reports.ContainsKey(id))
                {
                    reports.Remove(id);
                }
            }

            // The returned dictionary is the live cached one, not a copy.
            return reports;
        }


        /// <summary>
        /// Builds a text listing of all of the reports in the cache. This function is a helper for debugging
        /// </summary>
        public static void PrintCachedHDReports() {
            StringBuilder sb = new StringBuilder();
            var reports = GetClonedCachedReports();
            foreach (var report in reports.Values)
            {
                sb.Append(report + "\n");
            }
        }

        #endregion

    }
}
