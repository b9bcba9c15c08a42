/*
 * Runs the asset-management permission check on each load, then fills the public DsTickets table,
 * which the markup reads, with the requested asset's tickets, their type, state and sender.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class AssetTickets : System.Web.UI.Page
{
    // the tickets about the asset (htblticket.assetid, or linked in htblticketasset), newest first; the markup lists them
    public System.Data.DataTable DsTickets = new System.Data.DataTable();

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
        // One @assetid value serves both the direct match and the htblticketasset subquery, so a
        // ticket linked both ways still appears once. The inner joins drop any ticket lacking a
        // matching type, state or sending user.
        DsTickets = GARTATRO.DB.ExecuteDataset("SELECT htblticket.ticketid, htblticket.[date], htblticket.subject, htbltickettypes.icon, htbltickettypes.typename, htblticketstates.color, htblticketstates.statename, htblusers.username AS hdusername, htblusers.userdomain AS hduserdomain, htblusers.name FROM htblticket INNER JOIN htbltickettypes ON htbltickettypes.tickettypeid = htblticket.tickettypeid INNER JOIN htblticketstates ON htblticketstates.ticketstateid = htblticket.ticketstateid INNER JOIN htblusers ON htblusers.userid = htblticket.fromuserid WHERE htblticket.assetid = @assetid OR htblticket.ticketid IN (SELECT ticketid FROM htblticketasset WHERE assetid = @assetid) ORDER BY htblticket.[date] DESC", GARTATRO.DB.NewDBParameter("@assetid", Request["AssetID"]));
    }
}
