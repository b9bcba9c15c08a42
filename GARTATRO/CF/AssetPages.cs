using System.IO;
using System.Data;
using System.Web;

namespace GARTATRO.CF
{
    public static class AssetPages
    {
        /// <summary>
        /// Fills each ref argument with fresh data, replacing whatever the caller passed in; the
        /// database queries run one after another.
        /// </summary>
        public static void Load(ref DataTable tsysactions, ref DataTable tsysCustomNames, ref DataTable tsysassetlinks, ref FileInfo[] iconlist, ref DataTable tsysconfig, ref DataTable dsStates, ref DataTable customTypes)
        {
            tsysactions = DB.ExecuteDataset("SELECT * FROM tsysactions");
            tsysCustomNames = DB.ExecuteDataset("SELECT * FROM tsysCustomNames");
            tsysassetlinks = DB.ExecuteDataset("SELECT * FROM tsysassetlinks ORDER BY Vendor");
            // Resolves the app-relative actions folder through the current HTTP request, so this
            // needs an active request context.
            DirectoryInfo folder = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/actions"));
            // Lists only the folder's top-level files, not subfolders.
            iconlist = folder.GetFiles();
            tsysconfig = DB.ExecuteDataset("SELECT wolport,Actionpath,Qrcodehostname FROM tsysconfig");
            dsStates = DB.ExecuteDataset("SELECT * FROM tblState ORDER BY Statename ASC");
            // Keeps only custom field types whose typeid is below 10.
            customTypes = DB.ExecuteDataset("SELECT * FROM tsysCustomFieldTypes WHERE typeid < 10 ORDER BY typename ASC");
        }

    }
}
