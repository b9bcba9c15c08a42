/*
 * Calls CheckRoleRedirect for asset-management permission, then fills Deployments through
 * AssetDeployments.Load, before the page renders the table.
 */
using System;
using System.Data;
using GARTATRO;

public partial class AssetDeployments_CodeBehind : NoViewStatePage
{
    public DataTable Deployments;
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

        GARTATRO.CF.AssetDeployments.Load(ref Deployments);
    }
}
