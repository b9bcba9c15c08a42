/*
 * Requires the scanning-credentials permission of the current user via CheckRoleRedirect.
 */
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static class Credentials
    {
        #region Events

        public static void Load()
        {
            User.Current().CheckRoleRedirect(Permission.AccessScanningCredentials);
        }
        #endregion
    }
}
