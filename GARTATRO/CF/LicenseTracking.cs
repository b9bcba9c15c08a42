/*
 * Reads the license tracking tables: software licenses joined with their license type and sorted
 * by software name, operating-system licenses sorted by OS, and SQL licenses sorted by name. Load
 * fills all three with the same queries the three single-table loaders run on their own.
 */
using System.Data;

namespace GARTATRO.CF
{
    public static class LicenseTracking
    {

        /// <summary>
        /// Each ref argument is replaced by a newly read table, so whatever the caller passed in is
        /// discarded.
        /// </summary>
        public static void Load(ref DataTable tblLicenses, ref DataTable tbloslicenses, ref DataTable tblsqllicenses)
        {
            //software licenses
            tblLicenses = DB.ExecuteDataset("SELECT * FROM tblLicenses LEFT OUTER JOIN tsyslicensetype ON tsyslicensetype.LicenseType = tblLicenses.LicenseType ORDER BY softwareName");
            //windows licenses
            tbloslicenses = DB.ExecuteDataset("SELECT * FROM tblOsLicenses ORDER BY OS");
            //sql licenses
            tblsqllicenses = DB.ExecuteDataset("SELECT * FROM tblSqlLicenses ORDER BY Name");
        }

        public static void LoadSoftwareLicences(ref DataTable tblLicenses)
        {
            tblLicenses = DB.ExecuteDataset("SELECT * FROM tblLicenses LEFT OUTER JOIN tsyslicensetype ON tsyslicensetype.LicenseType = tblLicenses.LicenseType ORDER BY softwareName");
        }

        public static void LoadWindowsLicences(ref DataTable tbloslicenses)
        {
            tbloslicenses = DB.ExecuteDataset("SELECT * FROM tblOsLicenses ORDER BY OS");
        }

        public static void LoadSQLLicences(ref DataTable tblsqllicenses)
        {
            tblsqllicenses = DB.ExecuteDataset("SELECT * FROM tblSqlLicenses ORDER BY Name");
        }

    }

}
