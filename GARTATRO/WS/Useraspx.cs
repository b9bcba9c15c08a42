/*
 * Gathers everything a user detail page shows about one account and hands it back through the
 * caller's ref variables. The username and domain come from the request. A missing domain falls
 * back to the server's domain, or to the machine name when the server is not in a domain. Every
 * lookup is keyed on that same username and domain pair. When no username is given, nothing is
 * loaded and the caller's variables keep their incoming values. The user table always ends up with
 * at least one row for the page title, and tickets are filled only when help desk data applies.
 */
using System;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI.HtmlControls;

namespace GARTATRO.WS
{
    public static class Useraspx
    {
        /// <summary>
        /// The sender and event arguments are not read; all results leave through the ref
        /// parameters, and customimg is set only when a username is present.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref DataTable dsAdvanced, ref DataTable dsBasic, ref string actionpath, ref DataTable dsuser, ref DataTable logoncomputers, HtmlHead header, ref DataTable dsAssetUserRelations, ref bool existsInDatabase, ref DataTable dsADgroups, ref DataTable manager, ref DataTable underlings, ref DataTable hduserdata, ref DataTable tickets, ref bool  customimg)
        {
            var context = HttpContext.Current;
            // For example, a request without userdomain on a domain-joined server uses the domain
            // name, while on a standalone server it uses Environment.MachineName.
            string domain = string.IsNullOrEmpty(context.Request["userdomain"]) ? 
                (NetUtil.IsInDomain() ? NetUtil.GetDomainName() : Environment.MachineName) : 
                context.Request["userdomain"];
            // A missing username becomes an empty string, so the check below skips every query and
            // file operation.
            string username = context.Request["username"] ?? "";

            if (!string.IsNullOrEmpty(username))
            {
                // The picture path is the mapped userpictures folder joined with domain and
                // username, with ".jpg" appended after mapping; customimg only reports whether
                // that file exists.
                customimg = File.Exists(context.Server.MapPath("~/" + General.JoinPath("userpictures", domain, username)) + ".jpg");
                // A "(temp).jpg" file next to the picture is removed on every load of the page, so
                // only the saved picture remains.
                if (File.Exists(context.Server.MapPath("~/" + General.JoinPath("userpictures", domain, username)) + "(temp).jpg"))
                {
                    File.Delete(context.Server.MapPath("~/" + General.JoinPath("userpictures", domain, username)) + "(temp).jpg");
                }


                //get data for the selected user
                dsuser = DB.ExecuteDataset(@"SELECT tblADusers.*, tblADObjects.LastScanned, Lastchanged FROM  tblADusers LEFT OUTER JOIN tblADObjects ON tblADusers.ADObjectID = tblADObjects.ADObjectID WHERE (tblADusers.Username = @username) AND (tblADusers.Userdomain = @userdomain)", true,
                    DB.NewDBParameter("@username", username),
                    DB.NewDBParameter("@userdomain", domain));

                //get recently used computers
                logoncomputers = DB.ExecuteObject("Web50searchuserlogon", true, DB.NewDBParameter("@username", username),
                    DB.NewDBParameter("@userdomain", domain));

                dsBasic = DB.ExecuteObject("Web50userActionsB", true);
                dsAdvanced = DB.ExecuteObject("Web50userActionsA", true);

                // Rows[0] below assumes TsysConfig holds at least one row.
                DataTable dspath = DB.ExecuteDataset("SELECT      TOP 1 Actionpath  FROM          TsysConfig", true);
                actionpath = dspath.Rows[0]["actionpath"].ToString();
                // Forces a trailing backslash so file names can be appended directly, e.g.
                // "C:\actions" becomes "C:\actions\", while "C:\actions\" stays unchanged.
                if (Strings.Right(actionpath, 1) != "\\")
                {
                    actionpath = actionpath + "\\";
                }

                // For an unknown user, a placeholder row holding only username and domain is added
                // so the title and page code can still read Rows[0]; existsInDatabase tells the
                // page the row is not stored.
                if (dsuser.Rows.Count == 0)
                {
                    existsInDatabase = false;
                    var dr = dsuser.NewRow();
                    dr["username"] = username;
                    dr["userdomain"] = domain;
                    dsuser.Rows.Add(dr);
                }
                else
                {
                    existsInDatabase = true;
                }

                //Load header data 
                header.Title = HttpUtility.HtmlEncode(dsuser.Rows[0]["userdomain"] + @"\" + dsuser.Rows[0]["username"]);

                //get related assets data
                dsAssetUserRelations = DB.ExecuteDataset(@"SELECT TOP 100000 tblAssetUserRelations.RelationID, tblAssetUserRelations.Comments, tblAssetUserRelations.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS icon, tsysAssetRelationTypes.ReverseName AS Type, tsysAssetRelationTypes.RelationTypeIcon16 AS iconType, tblAssetUserRelations.StartDate FROM tsysAssetRelationTypes INNER JOIN tblAssetUserRelations INNER JOIN tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType ON tblAssetUserRelations.AssetID = tblAssets.AssetID ON tsysAssetRelationTypes.RelationTypeID = tblAssetUserRelations.Type WHERE tblAssetUserRelations.Username=@username AND tblAssetUserRelations.Userdomain=@domain ORDER BY tblAssetUserRelations.StartDate ASC", true,
                    DB.NewDBParameter("@username", username),
                    DB.NewDBParameter("@domain", domain));

                //AD Groups Membership
                dsADgroups = DB.ExecuteDataset(@"SELECT  COALESCE(tblADGroups.name, tblADObjects_1.sAMAccountName)  AS groupname, tblADObjects_1.ADObjectID AS id,
    tblADGroups.Description
    FROM tblADMembership 
    INNER JOIN tblADObjects ON tblADMembership.ChildAdObjectID = tblADObjects.ADObjectID 
    INNER JOIN tblADObjects AS tblADObjects_1 ON tblADMembership.ParentAdObjectID = tblADObjects_1.ADObjectID 
    INNER JOIN tblADusers ON tblADObjects.ADObjectID = tblADusers.ADObjectID
    left outer join tblADGroups on tblADGroups.ADObjectID=tblADObjects_1.ADObjectID 
                        WHERE (tblADusers.Userdomain = @p1) AND (tblADusers.Username = @p2)  ORDER BY groupname", true, DB.NewDBParameter("@p1", domain), DB.NewDBParameter("@p2", username));

                //manager
                manager = DB.ExecuteDataset(@"SELECT tblADusers.Username, tblADusers.Userdomain, tblADusers.Displayname FROM tblADusers INNER JOIN
                                            tblADusers AS tblADusers_1 ON tblADusers.ADObjectID = tblADusers_1.ManagerADObjectId
                                            WHERE (tblADusers_1.Userdomain = @userdomain) AND (tblADusers_1.Username = @username)", true, 
                    DB.NewDBParameter("@username", username), DB.NewDBParameter("@userdomain", domain));

                //underlings
                underlings = DB.ExecuteDataset(@"SELECT tblADusers_1.Username, tblADusers_1.Userdomain, tblADusers_1.Displayname FROM tblADusers INNER JOIN
                                                tblADusers AS tblADusers_1 ON tblADusers.ADObjectID = tblADusers_1.ManagerADObjectId
                                                WHERE (tblADusers.Username = @username) AND (tblADusers.Userdomain = @userdomain) ORDER BY tblADusers_1.Displayname", true,
                                                DB.NewDBParameter("@username", username),
                                                DB.NewDBParameter("@userdomain", domain));

                //GARTATRO desk user data
                hduserdata = DB.ExecuteDataset("SELECT htblusers.* FROM htblusers WHERE username = @p1 AND userdomain = @p2",true, 
                    DB.NewDBParameter("@p1", username),DB.NewDBParameter("@p2",domain));

                // Tickets are considered only when a help desk user row exists and the
                // application-wide hdsetup table says the help desk is not disabled; the cast
                // assumes hdsetup is loaded with a row. Otherwise tickets keeps its incoming
                // value.
                if (hduserdata.Rows.Count > 0 && !(bool) ((DataTable) context.Application["hdsetup"]).Rows[0]["disablehelpdesk"])
                {
                    // A non-agent viewing their own account sees tickets they submitted or are
                    // linked to through htblticketuserrelation, excluding spam.
                    if (!User.Current().IsAgent() && hduserdata.Rows[0]["userid"].ToString() == User.Current().UserID.ToString())
                    {
                        tickets = DB.ExecuteDataset(
                            @"SELECT * FROM htblticket WHERE (fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND spam <> 1 ORDER by date DESC", true, DB.NewDBParameter("@p1", hduserdata.Rows[0]["userid"]));
                    }
                    else if (User.Current().IsAgent())
                    {
                        // Agents without the AccessAllTickets permission get a team-restricted
                        // query; agents with it see every non-spam ticket of the viewed user.
                        bool teamCheck = !User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAllTickets);
                        // With teamCheck the query joins htblticketteam and keeps a ticket only if
                        // its team is one of the agent's teams, the agent is assigned, or the
                        // current user submitted it; @p1 is the viewed user, while @aid and @uid
                        // are the viewer.
                        tickets = DB.ExecuteDataset(@"SELECT htblticket.* FROM htblticket " + (teamCheck ? "INNER JOIN htblticketteam ON htblticketteam.ticketid = htblticket.ticketid " : "" )+
                            "WHERE (htblticket.fromuserid = @p1 OR htblticket.ticketid IN (SELECT ticketid FROM htblticketuserrelation WHERE userid = @p1)) AND htblticket.spam <> 1 " +
                            (teamCheck ? "AND (htblticketteam.teamid IN(SELECT teamid FROM htblagentteam WHERE agentid = @aid) OR htblticket.agentid = @aid OR htblticket.fromuserid = @uid) " : "") +
                            "ORDER by date DESC", true, DB.NewDBParameter("@p1", hduserdata.Rows[0]["userid"]),
                            DB.NewDBParameter("@aid", User.Current().AgentID), DB.NewDBParameter("@uid", User.Current().UserID));
                    }
                    else
                    {
                        // A non-agent viewing another user's account gets an empty ticket table
                        // rather than anyone else's tickets.
                        tickets = new DataTable();
                    }
                }
            }
        }
    }
}
