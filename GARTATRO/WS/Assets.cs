using System;
using System.Data;

namespace GARTATRO.WS
{
    /// <summary>
    /// The assets list ~/Assets.aspx (code-behind Assets): what its page renders besides the rows, which its script loads from
    /// AssetActions.aspx?action=getallassets. Written from its one caller: the 20 custom fields (their column headers and
    /// filters, in the order of their number), the states, asset types and scanning servers that its edit boxes offer.
    /// </summary>
    public static class Assets
    {
        public static void Load(ref DataTable customTypesTable, ref DataTable states, ref bool showMassEditInfo, ref bool multipleScanservers, ref DataTable assettypes, ref DataTable scanservers, ref int licensedAssets)
        {
            customTypesTable = DB.ExecuteDataset("SELECT Customname, Displayname, [Type], [Values] FROM tsysCustomNames ORDER BY LEN(Customname), Customname");
            states = DB.ExecuteDataset("SELECT State, Statename FROM tblState ORDER BY Statename");
            assettypes = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename");
            scanservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            multipleScanservers = scanservers.Rows.Count > 1;
            showMassEditInfo = Convert.ToBoolean(DB.ExecuteScalar("SELECT MassEditInfo FROM tsysconfig"));
            licensedAssets = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(AssetID) FROM tblAssets WHERE Assettype <> 208"));
        }
    }
}
