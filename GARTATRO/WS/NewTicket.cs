/*
 * Prepares the data for a new-ticket form from request query values and cached application
 * settings, handing every result back through ref parameters. Load sets a deadline from the
 * configured standard minutes, reads two display flags and the template list, and, when an aid is
 * given, loads that asset, which non-agents see only through a relation of a shown type. It then
 * resolves the target user from uid, or from username and userdomain, inserting a new htblusers
 * row filled from directory data when none exists. Only agents get that user's row back.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using Newtonsoft.Json.Linq;
using GARTATRO.Controllers;

namespace GARTATRO.WS
{
    /// <summary>
    /// Holds no state; all work happens in the static Load.
    /// </summary>
    public class NewTicket
    {
        public NewTicket()
        {

        }

        /// <summary>
        /// Ref parameters not reached on a path keep the caller's value: asset is assigned only
        /// when an aid passes the visibility check.
        /// </summary>
        public static void Load(ref DateTime deadline, ref DataTable assetrelations, ref DataTable templates, ref DataTable asset, ref bool selectunrelated, ref bool rendercustomheader, ref DataTable foruser)
        {
            HttpContext CONTEXT = HttpContext.Current;
            deadline = DateTime.Now;

            // Reads row 0 of the cached setup table, so Application["hdsetup"] must hold at least
            // one row whose standarddeadline parses as an integer, or this throws; with 240, a
            // ticket opened at 09:00 is due at 13:00.
            var standarddeadline = int.Parse(((DataTable)CONTEXT.Application["hdsetup"]).Rows[0]["standarddeadline"].ToString());
            deadline = deadline.AddMinutes((double)standarddeadline);

            // Standard select unrelated asset on ticket creation
            DataTable dt;
            dt = (DataTable)CONTEXT.Application["hdsetup"];
            selectunrelated = (Boolean)dt.Rows[0]["selectunrelated"];

            templates = DB.ExecuteDataset("SELECT templateid, name FROM htbltemplates");

            // A missing or empty aid skips asset loading entirely.
            if (CONTEXT.Request["aid"] != null && CONTEXT.Request["aid"] != "")
            {
                bool loadAsset = true;
                if (!User.Current().IsAgent())
                {
                    // The join keeps only relations whose type is listed in
                    // htblshownclientrelations, so a relation of a hidden type counts as no
                    // relation.
                    const string strSqlVC = @"SELECT htblshownclientrelations.RelationTypeID FROM htblshownclientrelations INNER JOIN
                                            tblAssetUserRelations ON htblshownclientrelations.RelationTypeID = tblAssetUserRelations.Type
                                            WHERE tblAssetUserRelations.Username = @p1 AND tblAssetUserRelations.Userdomain = @p2 AND tblAssetUserRelations.AssetID = @p3";
                    IDbDataParameter[] p = new IDbDataParameter[3];
                    p[0] = DB.NewDBParameter("@p1", User.Current().UserName);
                    p[1] = DB.NewDBParameter("@p2", User.Current().UserDomain);
                    p[2] = DB.NewDBParameter("@p3", CONTEXT.Request["aid"]);
                    var vCount = DB.ExecuteDataset(strSqlVC, p);
                    // No row means the client has no visible relation to this asset, so asset is
                    // not assigned.
                    if (vCount.Rows.Count <= 0)
                    {
                        loadAsset = false;
                    }
                }

                if (loadAsset)
                {
                    asset = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon10, tblAssets.Domain FROM tblAssets INNER JOIN
                                                tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE tblAssets.AssetID = @p1", DB.NewDBParameter("@p1", CONTEXT.Request["aid"]));
                }
            }

            // Check if we need to render a custom header
            dt = (DataTable)CONTEXT.Application["hdlook"];
            // Like the setup table, the cached hdlook table must have a row 0 with a boolean
            // customheader column.
            rendercustomheader = (Boolean)dt.Rows[0]["customheader"];

            // Get user info
            // User id of user to create ticket for:
            string uid = "";
            string username = CONTEXT.Request["username"] ?? "";
            string userdomain = CONTEXT.Request["userdomain"] ?? "";
            // An explicit uid takes precedence over username and userdomain; without it, both
            // names must be non-empty for a lookup, otherwise uid stays empty.
            if (CONTEXT.Request["uid"] != null)
            {
                uid = CONTEXT.Request["uid"];
            }
            else if (username != "" && userdomain != "")
            {
                // Add the user if it doesn't exist
                string strSql = "SELECT htblusers.userid FROM htblusers WHERE username = @p1 AND userdomain = @p2";
                IDbDataParameter[] p = new IDbDataParameter[2];
                p[0] = DB.NewDBParameter("@p1", username);
                p[1] = DB.NewDBParameter("@p2", userdomain);
                DataTable dtUser = DB.ExecuteDataset(strSql, p);
                if (dtUser.Rows.Count == 0)
                {
                    // Filled by the insert's out parameter and then used as the key for the update
                    // and for uid.
                    int newUserId = 0;
                    // Get user details
                    string strSql2 = @"SELECT tblADusers.*, tblADObjects.LastScanned, Lastchanged FROM  tblADusers LEFT OUTER JOIN " +
                                           @"tblADObjects ON tblADusers.ADObjectID = tblADObjects.ADObjectID " +
                                           @"WHERE (tblADusers.Username = @username) AND (tblADusers.Userdomain = @userdomain)";
                    IDbDataParameter[] p2 = new IDbDataParameter[2];
                    p2[0] = DB.NewDBParameter("@username", username);
                    p2[1] = DB.NewDBParameter("@userdomain", userdomain);
                    DataTable dtAduser = DB.ExecuteDataset(strSql2, true, p2);

                    // Set Users Full Name
                    string userFullName;
                    if ((dtAduser.Rows.Count > 0) && (dtAduser.Rows[0]["Displayname"] != DBNull.Value) && (((string)dtAduser.Rows[0]["Displayname"]) != ""))
                    {
                        userFullName = (string)dtAduser.Rows[0]["Displayname"];
                    }
                    else
                    {
                        userFullName = userdomain + "\\" + username;
                    }

                    // Insert new user details to htblusers
                    string strSql3 =
                        @"INSERT INTO htblusers(username, userdomain, name) VALUES(@p1,@p2,@p3)";
                    IDbDataParameter[] p3 = new IDbDataParameter[3];
                    p3[0] = DB.NewDBParameter("@p1", username);
                    p3[1] = DB.NewDBParameter("@p2", userdomain);
                    p3[2] = DB.NewDBParameter("@p3", userFullName);
                    // Inserting first creates the row and yields its id for the update below; the
                    // name is set here so the row has one even without directory data.
                    DB.ExecuteInsert(strSql3, out newUserId, p3);

                    if (dtAduser.Rows.Count > 0)
                    {
                        // Update Data
                        string strSql4 = @"UPDATE htblusers SET name = @p0, email = @p1, upn = @p2, description = @p3, telephone = @p4, fax = @p5, mobile = @p6, " +
                            @"company = @p7, department = @p8, address = @p9 WHERE userid = @p10";
                        IDbDataParameter[] p4 = new IDbDataParameter[11];
                        p4[0] = DB.NewDBParameter("@p0", userFullName);
                        p4[1] = DB.NewDBParameter("@p1", dtAduser.Rows[0]["Email"]);
                        p4[2] = DB.NewDBParameter("@p2", dtAduser.Rows[0]["UPN"]);
                        p4[3] = DB.NewDBParameter("@p3", dtAduser.Rows[0]["Description"]);
                        p4[4] = DB.NewDBParameter("@p4", dtAduser.Rows[0]["Telephone"]);
                        p4[5] = DB.NewDBParameter("@p5", dtAduser.Rows[0]["Fax"]);
                        p4[6] = DB.NewDBParameter("@p6", dtAduser.Rows[0]["Mobile"]);
                        p4[7] = DB.NewDBParameter("@p7", dtAduser.Rows[0]["Company"]);
                        p4[8] = DB.NewDBParameter("@p8", dtAduser.Rows[0]["Department"]);
                        // DBNull fields concatenate as empty strings, so a missing Zip gives the
                        // street and city separated by two spaces.
                        p4[9] = DB.NewDBParameter("@p9", dtAduser.Rows[0]["Street"] + " " + dtAduser.Rows[0]["Zip"] + " " + dtAduser.Rows[0]["City"]);
                        p4[10] = DB.NewDBParameter("@p10", newUserId);
                        DB.ExecuteNonQuery(strSql4, p4);
                    }
                    // Set variable to new entry
                    uid = newUserId.ToString();
                    // Runs only for users inserted on this call; existing users skip it.
                    ClientController.UpdateClient(newUserId);
                }
                else
                {
                    // Takes the first column of the first row, the userid; if several rows match,
                    // the first one returned is used.
                    uid = dtUser.Rows[0][0].ToString();
                }
            }
            // Non-agents get an empty table even when a user was resolved or just inserted.
            if ((uid != "") && User.Current().IsAgent())
            {
                foruser = DB.ExecuteDataset("SELECT * FROM htblusers WHERE userid = @p1", DB.NewDBParameter("@p1", uid));
            }
            else
            {
                // An empty table rather than null, so callers can check the row count without a
                // null test.
                foruser = new DataTable();
            }
        }
    }
}
