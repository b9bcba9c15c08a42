using System;
using System.Web;

namespace GARTATRO
{
    /// <summary>
    /// The log of logins to the website (tblLoginLog): each login attempt with its outcome, the address it came
    /// from and the account it was for.
    /// </summary>
    public static class LoginAudit
    {
        public static void Log(bool success, string address, string user)
        {
            try
            {
                DB.ExecuteNonQuery("INSERT INTO tblLoginLog (Date, Success, IPAddress, Username) VALUES (GETDATE(), @p1, @p2, @p3)",
                    DB.NewDBParameter("@p1", success),
                    DB.NewDBParameter("@p2", address ?? ""),
                    DB.NewDBParameter("@p3", user ?? ""));
            }
            catch (Exception ex)
            {
                ErrorLogging.LogToFile(ex, "LoginAudit");
            }
        }
    }
}
