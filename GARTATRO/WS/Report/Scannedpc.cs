using System;
using System.Data;
using System.Web;

namespace GARTATRO.WS.Report
{
    /// <summary>
    /// ~/scannedpc.aspx?action=findscan&amp;AssetID=&lt;id&gt;&amp;cfgcode=&lt;scan&gt; (code-behind scannedpc): when the asset was
    /// last scanned by that scan method (tsysLastScan), in the user's date format; nothing where it never was.
    /// </summary>
    public static class Scannedpc
    {
        public static string Findscan(object sender, EventArgs e)
        {
            User.Current().CheckRoleRedirect(Enums.Permission.AccessScanningTargets);
            HttpContext context = HttpContext.Current;
            DataTable last = DB.ExecuteDataset("SELECT lasttime FROM tsysLastScan WHERE AssetID = @assetid AND CFGcode = @cfgcode",
                DB.NewDBParameter("@assetid", context.Request["AssetID"]), DB.NewDBParameter("@cfgcode", context.Request["cfgcode"]));
            return last.Rows.Count == 0 || last.Rows[0].IsNull("lasttime") ? "" : ((DateTime)last.Rows[0]["lasttime"]).ToString(User.Current().DateFormat + " HH:mm:ss");
        }
    }
}
