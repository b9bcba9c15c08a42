/*
 * Checks the current user for the Deployment permission, then loads a package share row and a
 * password-empty flag into public fields.
 */
using CF = GARTATRO.CF;
using System.Data;


public partial class deployment_PackageShareActions : GARTATRO.NoViewStatePage
{
    public DataRow PackageShare;
    public bool PasswordEmpty = false;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Deployment);

        // Passing by ref lets Load assign both fields directly.
        CF.PackageShares.Load(
            ref PackageShare,
            ref PasswordEmpty
        );
    }
}
