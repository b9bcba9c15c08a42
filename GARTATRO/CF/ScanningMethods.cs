/*
 * Fills the page tables for the scanning configuration of one selected scan server. Both loaders
 * read the server list and pick the server named in the Server request value, falling back to the
 * first server by name. Load also counts assets for licensing and reads the per-server detail, OU,
 * site and domain controller tables only on a first request. LoadExclusions reads every exclusion
 * table on every call.
 */
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;

namespace GARTATRO.CF
{
    public static class ScanningMethods
    {

        public static void Load(ref string scanserver, ref DataTable serverDetails, ref DataTable oUfilter, ref DataTable sitefilter, ref DataTable servers, ref DataTable reportScan, ref int licensedAssets, ref DataTable DomainControllers)
        {
            //Load the servers
            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");

            scanserver = HttpContext.Current.Request["Server"];

            // Falling back to Rows[0] requires at least one server row. Because the list is sorted
            // by name, the fallback is the alphabetically first server.
            if (scanserver == null)
            {
                scanserver = servers.Rows[0]["Servername"].ToString();
            }

            // Counts assets whose Assettype is not 208. If the scalar's text does not parse as an
            // integer, TryParse sets licensedAssets to 0.
            int.TryParse(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208").ToString(), out licensedAssets);

            Page objPage = (Page)HttpContext.Current.Handler;

            // On a postback these four ref tables are not assigned, so they keep whatever the
            // caller passed in.
            if (!objPage.IsPostBack)
            {

                //load server details
                serverDetails = DB.ExecuteDataset("SELECT * FROM tsysASServers WHERE Servername=@p1", DB.NewDBParameter("@p1", scanserver));

                //geloade Ou's per server
                oUfilter = DB.ExecuteDataset("SELECT * FROM tsysASOU WHERE Servername=@p1", DB.NewDBParameter("@p1", scanserver));

                //load sites per server
                sitefilter = DB.ExecuteDataset("SELECT * FROM tsysASSites WHERE Servername=@p1", DB.NewDBParameter("@p1", scanserver));

                //load DcServerNames
                DomainControllers = DB.ExecuteDataset("SELECT * FROM tsysDomainControllers WHERE ServerName=@p1", DB.NewDBParameter("@p1", scanserver));
            }
        }

        public static void LoadExclusions(ref string scanserver, ref DataTable servers, ref DataTable ipExclude, ref DataTable Donotscan, ref DataTable ExcludeType, ref DataTable EventIgnore, ref DataTable ExcludeDomain)
        {
            //Load the servers
            servers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");

            scanserver = HttpContext.Current.Request["Server"];

            if (scanserver == null)
            {
                // As in Load, this needs at least one server row when the request names no server.
                scanserver = servers.Rows[0]["Servername"].ToString();
            }


            //geloade ipexclude tabellen
            ipExclude = DB.ExecuteDataset("SELECT * FROM tsysIPExclude WHERE Servername=@p1", DB.NewDBParameter("@p1", scanserver));

            //geloade assettypes tabellen
            ExcludeType = DB.ExecuteDataset("select b.AssetTypename, b.AssetTypeIcon16, b.AssetType, Comment, a.ServerName from tsysAssetTypeExclude a, tsysAssetTypes b where a.AssetType = b.AssetType AND ServerName=@p1 order by AssetTypename", DB.NewDBParameter("@p1", scanserver));

            //load exlude domains
            ExcludeDomain = DB.ExecuteDataset("SELECT * FROM tsysDomainExclude WHERE ServerName=@p1 ORDER BY DomainName", DB.NewDBParameter("@p1", scanserver));

            //load do not scan
            Donotscan = DB.ExecuteDataset("SELECT * FROM TsysDonotscan WHERE ServerName=@p1 ORDER BY AssetName", DB.NewDBParameter("@p1", scanserver));

            // Unlike the other exclusion tables, ignored events are not filtered by server, so
            // every server gets the same list.
            EventIgnore = DB.ExecuteDataset("SELECT * FROM tsyseventignore");

        }
    }
}
