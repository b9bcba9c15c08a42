using System;
using System.Data;

namespace GARTATRO
{
    /// <summary>
    /// The configuration log (tblConfigLog): which web user added (2), altered (1) or deleted (3) which setting, when,
    /// with the old and new value and the kind of field ("checkbox", "radiobutton" ...) where the screen gives them.
    /// </summary>
    public static class AuditLog
    {
        public static void Log(int actionId, string description, WebUser user)
        {
            Log(actionId, description, null, null, user, null);
        }

        /// <summary>
        /// One value: the item that was deleted (old value), or the one that was added or altered (new value).
        /// </summary>
        public static void Log(int actionId, string description, object value, WebUser user)
        {
            if (actionId == 3)
                Log(actionId, description, value, null, user, null);
            else
                Log(actionId, description, null, value, user, null);
        }

        public static void Log(int actionId, string description, object oldValue, object newValue, WebUser user)
        {
            Log(actionId, description, oldValue, newValue, user, null);
        }

        public static void Log(int actionId, string description, object oldValue, object newValue, WebUser user, string controlType)
        {
            string sql = "INSERT INTO tblConfigLog (ActionID, Description, OldValue, NewValue, ControlType, Username, Userdomain, [Date]) " +
                         "VALUES (@actionid, @description, @oldvalue, @newvalue, @controltype, @username, @userdomain, GETDATE())";
            IDbDataParameter[] parms = new IDbDataParameter[]
            {
                DB.NewDBParameter("@actionid", actionId),
                DB.NewDBParameter("@description", (object)description ?? DBNull.Value),
                DB.NewDBParameter("@oldvalue", oldValue == null ? (object)DBNull.Value : oldValue.ToString()),
                DB.NewDBParameter("@newvalue", newValue == null ? (object)DBNull.Value : newValue.ToString()),
                DB.NewDBParameter("@controltype", (object)controlType ?? DBNull.Value),
                DB.NewDBParameter("@username", user == null ? (object)DBNull.Value : (object)user.UserName ?? DBNull.Value),
                DB.NewDBParameter("@userdomain", user == null ? (object)DBNull.Value : (object)user.UserDomain ?? DBNull.Value)
            };
            DB.ExecuteNonQuery(sql, parms);
        }
    }
}
