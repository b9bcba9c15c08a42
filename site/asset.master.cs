/*
 * Serves as the master page for asset screens. It holds many public tables, flags and counters
 * about one asset, and fills all of them in a single Init-phase call to
 * GARTATRO.WS.AssetMaster.Init. The permission check runs first. The state is then passed by ref
 * or out, so the helper can assign or replace each value in place, and anything holding a
 * reference to this master can read the results afterwards.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;

using GARTATRO;
using GARTATRO.Enums;

public class assetmaster : System.Web.UI.MasterPage
{
    #region Controls

    /// <summary>
    /// Only assethead is passed to Init (by ref); assetdetail is not passed.
    /// </summary>
    protected ContentPlaceHolder assethead;
    protected ContentPlaceHolder assetdetail;

    #endregion

    #region Request parameters

    /// <summary>
    /// Init takes this as an out argument, so it must assign it, and the empty default never
    /// survives a normal return.
    /// </summary>
    public string Currentpage = "";

    #endregion

    #region Datasets

    /// <summary>
    /// These tables start empty rather than null, so readers see zero rows if Init leaves one
    /// untouched. Because they go by ref, Init may also replace the instance.
    /// </summary>
    public DataTable DsActiveDirectory = new DataTable();
    public DataTable DsAsset = new DataTable();
    public DataTable DsAssetVendor = new DataTable();
    public DataTable DsDiskspace = new DataTable();
    public DataTable DsDoNotScan = new DataTable();
    public DataTable DsDomainExclude = new DataTable();
    public DataTable DsTypeExclude = new DataTable();
    public DataTable DsErrors = new DataTable();
    public DataTable DsOnlyIpAndMac = new DataTable();
    public DataTable DsSNMPInterfaces = new DataTable();
    public DataTable DsToners = new DataTable();
    public DataTable DsVmwareDisk = new DataTable();
    public DataTable DsVmwareGuest = new DataTable();
    public DataTable DsVmwareInfo = new DataTable();
    public DataTable DsVmwareNetwork = new DataTable();
    public DataTable DsWindowsNetwork = new DataTable();
    public DataTable DsVproAMT = new DataTable();
    public DataTable DsSound = new DataTable();
    public DataTable DsMotherboard = new DataTable();
    public DataTable DsGraphics = new DataTable();
    public DataTable DsOptical = new DataTable();
    public DataTable DsAssetRelationsChildren = new DataTable();
    public DataTable DsAssetRelationsParents = new DataTable();
    public DataTable DsUserRelations = new DataTable();
    public DataTable DsSNMPInterfaces2 = new DataTable();
    public DataTable DsLinuxNetwork = new DataTable();
    public DataTable location = new DataTable();
    public DataTable coordinates = new DataTable();
    /// <summary>
    /// Defaults to two zeros joined by a semicolon. It is passed by ref, so Init can read this
    /// default and overwrite it.
    /// </summary>
    public string relationoffset = "0;0";
    public DataTable dsIPExclude = new DataTable();

    public string Vprourl = "";
    public string Vproversion = "";


    public string Actionpath;

    /// <summary>
    /// Unlike the tables above, these start null. DsCustomNames is an out argument and is always
    /// assigned by Init, while DsAdvanced and DsBasic stay null unless Init sets them.
    /// </summary>
    public DataTable DsAdvanced;
    public DataTable DsBasic;
    public DataTable DsCustomNames;

    public bool Editing;

    public int licensedAssets;

    public bool HasErrors;
    public int Tel;

    public bool newasset;

    public string assetimage;
    public string Memoryname;

    public DataTable DsMacintoshNetwork = new DataTable();
    public DataTable combinedrelations;
    public int CommentCount;
    public int DeploymentCount;
    public int DocCount;

    public bool IsVistaOrLater;

    public bool Vproenabled;

    public int tickets;
    public int unclosedtickets;
    public bool createticket;

    #endregion

    #region Page events

    /// <summary>
    /// Runs in the ASP.NET Init phase, so every field is filled before any Load handler on this
    /// master or its content page runs.
    /// </summary>
    protected void Page_Init(object sender, EventArgs e)
    {
        // Keep this first: moving it after the Init call would gather the asset data before the
        // permission is checked.
        User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);

        // Argument order must match the helper's parameters exactly. Many arguments share a type
        // (DataTable, int, bool, string), so swapping two still compiles but fills the wrong
        // field.
        GARTATRO.WS.AssetMaster.Init(sender, e, ref Actionpath, ref DsActiveDirectory, ref DsAdvanced,
            ref DsAsset, ref DsAssetVendor, ref DsBasic, out DsCustomNames, ref DsDiskspace, ref DsErrors,
            ref DsToners, ref DsWindowsNetwork, ref DsOnlyIpAndMac, ref DsSNMPInterfaces, ref DsVmwareInfo,
            ref DsVmwareDisk, ref DsVmwareNetwork, ref DsVmwareGuest, ref DsDoNotScan,
            ref HasErrors, ref Editing, out newasset, out Currentpage, ref assethead,
            ref DsSNMPInterfaces2, out assetimage, ref DsLinuxNetwork, ref DsAssetRelationsChildren,
            ref DsAssetRelationsParents, ref DsUserRelations, ref location, ref coordinates, ref IsVistaOrLater,
            ref relationoffset, ref combinedrelations, ref DsMacintoshNetwork, ref DocCount,
            ref CommentCount, ref DeploymentCount, ref DsDomainExclude, ref DsTypeExclude,
            ref tickets, ref unclosedtickets, ref createticket, ref Vproenabled, ref Vprourl, ref Vproversion, ref dsIPExclude,
            ref licensedAssets, ref Memoryname, ref DsSound, ref DsMotherboard, ref DsGraphics, ref DsOptical);
    }

	#endregion
}
