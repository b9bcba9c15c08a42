/*
 * Gathers the figures for a widget that shows the scan queue and how full the database is. The
 * queue comes from web50GetScanQueue. On SQL Server the size comes from system views, and only
 * when the engine edition is 4 and the version yields a positive cap. Otherwise it comes from the
 * file length of the .sdf named in the connection string. Both paths set a warning when free is
 * 300 or less and scale used onto a 140-wide bar. Any failure after the queue load is swallowed,
 * leaving the remaining ref values as they were passed in.
 */
using System;
using System.Data;
using System.IO;
using System.Web;

namespace GARTATRO.Widgets
{
    public static class ScanStatus
    {
        public static void Load(object sender, EventArgs e, ref bool serverdown, ref long totalsize, ref long used, ref long free, ref long barsize, ref string barcolor, ref DataTable DsScanqueue, ref bool assetRecommedation, ref bool showSizeWarning)
        {
            // The queue is loaded before the try, so a failure here is not swallowed.
            DsScanqueue = DB.ExecuteObject("web50GetScanQueue", true);

            try
            {
                if ((bool)HttpContext.Current.Application["IsSqlServer"])
                {
                    // maxsize is picked by matching text from @@VERSION when engine_edition is 4,
                    // and is -1 otherwise. If no version matches, maxsize is NULL, the int cast
                    // below throws and the outer catch ends the work.
                    DataTable serverInfo = DB.ExecuteDataset("SELECT d.engine_edition , \r\n                                                maxsize = CASE WHEN engine_edition = 4 THEN CASE WHEN d.sversion_name LIKE '%2014%' THEN 10 WHEN d.sversion_name LIKE '%2016%' THEN 10 WHEN d.sversion_name LIKE '%2012%' THEN 10 WHEN d.sversion_name LIKE '%2008 R2%' THEN 10 WHEN d.sversion_name LIKE '%2008%' THEN 4 WHEN d.sversion_name LIKE '%2005%' THEN 4 END ELSE -1 END \r\n                                                FROM (SELECT sversion_name = SUBSTRING(v.ver, 0, CHARINDEX('-', v.ver) - 1) , engine_edition = SERVERPROPERTY('EngineEdition') , edition = SERVERPROPERTY('Edition') , server_name = SERVERPROPERTY('ServerName') FROM (SELECT ver = @@VERSION) v ) d\r\n                                                ",true);
                    DataTable mdfinfo = DB.ExecuteDataset("SELECT name AS 'File Name' , physical_name AS 'Physical Name' , size/128 AS 'Size',size/128.0 - CAST(FILEPROPERTY(name, 'SpaceUsed') AS int)/128.0 AS 'Available'FROM sys.database_files;",true);
                    if (serverInfo.Rows.Count > 0 && serverInfo.Rows[0]["engine_edition"].ToString() == "4")
                    {
                        // A maxsize of -1 gives -1024, which fails the check below, so no bar or
                        // warning is set.
                        totalsize = (int)serverInfo.Rows[0]["maxsize"] * 1024;
                        if (totalsize > 0)
                        {
                            //Size property is in "number of 8 KB pages". 128 pages per MB.
                            //Available has significant digits after the decimal so round to proper value before using.difference can be up to 8kb
                            foreach (DataRow dr in mdfinfo.Rows)
                            {
                                // used starts from the caller's value. For each file it adds Size
                                // minus Available truncated toward zero: for example, Size 500 and
                                // Available 120.7 add 380.
                                used = used + Convert.ToInt32(dr["Size"].ToString());
                                used = used - Convert.ToInt32(Math.Truncate((decimal)dr["Available"]));
                            }

                            //Create Status Bar
                            free = totalsize - used;

                            if (free <= 300)
                            {
                                showSizeWarning = true;
                            }

                            // The bar width is the used share of 140. For example, 2048 used of
                            // 10240 gives 0.2 * 140 = 28. A width that truncates to 0 is raised to
                            // 1. A width of 120 or more, about 86 percent, sets barcolor to
                            // diskred.
                            decimal convert = (((decimal)used) / totalsize) * 140;
                            barsize = (long)Math.Truncate(convert);

                            if (barsize == 0)
                            {
                                barsize = 1;
                            }

                            if (barsize >= 120)
                            {
                                barcolor = "diskred";
                            }
                        }
                    }
                }
                else
                {
                    string lnsserverdb = HttpContext.Current.Application["connectionstring"].ToString();
                    // Keeps the text after the first '=' up to and including ".sdf". For example,
                    // "Data Source=|DataDirectory|\x.sdf;..." gives "|DataDirectory|\x.sdf". The
                    // placeholder is then replaced by a SQLDATA folder one level above the site
                    // root.
                    lnsserverdb = lnsserverdb.Substring(lnsserverdb.IndexOf('=') + 1);
                    lnsserverdb = lnsserverdb.Substring(0, lnsserverdb.IndexOf(".sdf", StringComparison.Ordinal) + 4);
                    string SQLDATA = HttpContext.Current.Server.MapPath("/") + "..\\SQLDATA";
                    lnsserverdb = lnsserverdb.Replace("|DataDirectory|", SQLDATA);
                    FileInfo mdfinfo = new FileInfo(lnsserverdb);
                    // The cap is fixed at 4090. used is the file length in whole megabytes: for
                    // example, 1,572,864,000 bytes gives 1500.
                    totalsize = 4090;
                    used = mdfinfo.Length / 1048576;

                    //Create Status Bar
                    free = totalsize - used;

                    if (free <= 300)
                    {
                        showSizeWarning = true;
                    }

                    decimal convert = (((decimal)used) / totalsize) * 140;
                    barsize = (long)Math.Truncate(convert);

                    if (barsize == 0)
                    {
                        barsize = 1;
                    }

                    // This path sets the color from used rather than from bar width. 3700 of 4090
                    // corresponds to a width of 126.
                    if (used >= 3700)
                    {
                        barcolor = "diskred";
                    }

                    try
                    {
                        // Assets are counted only in this branch. A count of 1000 or more sets
                        // assetRecommedation, and a failed count leaves the flag unchanged.
                        int totalassets = (int)DB.ExecuteScalar("select count(*) from tblassets", true);
                        if (totalassets >= 1000)
                        {
                            assetRecommedation = true;
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch { }
        }
    }
}
