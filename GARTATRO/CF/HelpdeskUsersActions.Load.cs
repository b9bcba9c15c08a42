using System;
using System.Data;
using System.Linq;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;
using System.Web;
using System.IO;
using System.Web.UI;
using GARTATRO.Models;
using System.Web.Security;
using GARTATRO.Controllers;
using GARTATRO.CF;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        
        public static void Load(object obj, EventArgs e, ref DataTable data, ref DataTable userdoms)
        {
            Page p = HttpContext.Current.Handler as Page;
            var context = HttpContext.Current;
            //only check rights of editconfiguration if the action isn't for self service:
            if (context.Request["action"] != "uploadhduserimage" && context.Request["action"] != "tempuserpic" && context.Request["action"] != "addclient")
                User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
            //make sure only agents and admins can do this
            else if (!(User.Current().IsAgent() && User.Current().IsInRole(GARTATRO.Enums.Permission.PerformTicketActions) && User.Current().IsInRole(GARTATRO.Enums.Permission.AlterClient)))
            {
                if (context.Request["action"] == "addclient")
                    User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
                else
                    return;
            }
            switch (context.Request["action"])
            {
                case "validateemailrequest":
                    ValidateEmailRequest();
                    break;
                case "deleteemailrequest":
                    DeleteEmailRequest();
                    break;
                case "tblteams":
                    TblTeamChanged();
                    break;
                case "teamcolor":
                    TeamColorChanged();
                    break;
                case "addteam":
                    if (p.IsPostBack)
                        AddTeam();
                    break;
                case "delteam":
                    DelTeam();
                    break;
                case "alterteamstypes":
                    if(p.IsPostBack)
                        AlterTeamStyle();
                    break;
                case "tblclients":
                    TblClientsChanged();
                    break;
                case "addclient":
                    if (p.IsPostBack)
                        AddClient();
                    break;
                case "addadclients":
                    if (!p.IsPostBack)
                        ADUsersFilter(ref data, ref userdoms);
                    else
                        AddUsers();
                    break;
                case "addlocalclients":
                    if (!p.IsPostBack)
                        try { LocalUsersFilter(ref data); } catch (NotImplementedException) { } // Mono's WMI (System.Management) lists no Windows accounts
                    else
                        AddUsers();
                    break;
                case "delclient":
                    DelClient();
                    break;
                case "editclientdata":
                    if (p.IsPostBack)
                        EditUser();
                    break;
                case "tblusers":
                    ChangeUserInformation();
                    break;
                case "changeteams":
                    if (p.IsPostBack)
                        ChangeAgentTeams();
                    break;
                case "delagent":
                    ChangeAgentStatus();
                    break;
                case "agentactivity":
                    ChangeAgentActive();
                    break;
#if false // SelectClients: no body of it stands in the first commit, nor the page script that posts this action
                case "SELECTtblusers":
                    SelectClients();
                    break;
#endif
                case "copyfromagent":
                    if (p.IsPostBack)
                        CopyFromAgent();
                    break;
                case "transferfromagent":
                    if (p.IsPostBack)
                        TransferFromAgent();
                    break;
                case "changeuserrole":
                    ChangeUserRole();
                    break;
                case "lastagent":
                    GetAgentsLastFound();
                    break;
                case "lastteam":
                    GetLastTeam();
                    break;
                case "showadusers":
                    GetADUsers();
                    break;
                case "addcsvusers":
                    if(User.Current().IsInRole(GARTATRO.Enums.Permission.EditConfiguration))
                        ImportCSV();
                    break;
                case "selectteams":
                    if (p.IsPostBack)
                        PromoteToAgent();
                    break;
                case "deluser":
                    DeleteUser();
                    break;
                case "oldwebroles":
                    data = DB.ExecuteDataset("SELECT * FROM tsysWebRoles");
                    break;
                case "addpermission":
                    if (p.IsPostBack)
                        AddRole();
                    break;
                case "delpermission":
                    DeleteRole();
                    break;
                case "changepermission":
                    if (p.IsPostBack)
                        ModifyRole();
                    break;
                case "tblpermissions":
                    AlterRoleName();
                    break;
                case "defaultpermission":
                    if (!p.IsPostBack)
                        SetDefault();
                    break;
                case "changemembers":
                    if (p.IsPostBack)
                        ChangeMembers();
                    else
                        data = DB.ExecuteDataset("SELECT MemberID, Member FROM tsysRoleMembers WHERE RoleID = @roleid ORDER BY Member", DB.NewDBParameter("@roleid", context.Request["id"]));
                    break;
                case "uploadhduserimage":
                    if (p.IsPostBack)
                        UploadUserImage();
                    break;
                case "tempuserpic":
                    StreamTempAvatar();
                    break;
#if false // UserInfo: no body of it stands in the first commit, nor the page script that posts this action
                case "userinfo":
                    UserInfo();
                    break;
#endif
                default:
                    break;
            }
        }

        #region Team Management

        private static void TblTeamChanged()
        {
            var context = HttpContext.Current;
            Page p = HttpContext.Current.Handler as Page;
            var d = new JsReturnObject();
            try
            {
                int teamId = int.Parse(context.Request["teamid"]);
                string originalValue = context.Request["originalvalue"];
                string value = context.Request["value"];

                DB.ExecuteNonQuery("UPDATE htblteams SET teamname=@p1 WHERE teamid=@p2", DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", teamId));
                d.AddedRows.Add(new[] { context.Request["value"] });

                GARTATRO.Controllers.TeamController.UpdateTeam(teamId);

                // LOG change
                AuditLog.Log(1, "Altered teamname of helpdesk team '" + originalValue + "'. (Helpdesk teams)", ((object)originalValue), ((object)value), User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                d.Error = true;
                d.Emsg = ex.Message;
                d.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            p.Response.Write(d.GetJson());
        }

        private static void TeamColorChanged()
        {

            var d = new JsReturnObject();
            var context = HttpContext.Current;
            Page p = HttpContext.Current.Handler as Page;
            int id = int.Parse(context.Request["id"]);
            string color = context.Request["color"];
            try
            {
                string oldColor = (string)DB.ExecuteScalar("Select color from htblteams where teamid=@p2", DB.NewDBParameter("@p2", id));

                string teamname = DB.ExecuteScalar("SELECT teamname FROM htblteams WHERE teamid = @p1", DB.NewDBParameter("@p1", id)).ToString();

                DB.ExecuteNonQuery("UPDATE htblteams SET color=@p1 WHERE teamid=@p2", DB.NewDBParameter("@p1", color), DB.NewDBParameter("@p2", id));
                d.AddedRows.Add(new[] { teamname, color });
                GARTATRO.Controllers.TeamController.UpdateTeam(id);

                // LOG change
                AuditLog.Log(1, "Altered color for team: '" + teamname + "'. (Helpdesk teams)", ((object)oldColor), ((object)color), User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                d.Error = true;
                d.Emsg = ex.Message;
            }
            p.Response.Clear();
            p.Response.Write(d.GetJson());
        }

        private static void AddTeam()
        {
            var context = HttpContext.Current;
            Page p = HttpContext.Current.Handler as Page;
            JsReturnObject d = new JsReturnObject();
            try
            {
                String teamname = context.Request["teamname"];
                string color = context.Request["color"];
                string types = "";
                if (teamname != "" && General.ValidChecksum(context.Request["chksm"], teamname))
                {
                    int id;
                    DB.ExecuteInsert("INSERT INTO htblteams(teamname, color) VALUES(@p1,@p2)", out id,
                             DB.NewDBParameter("@p1", teamname),
                             DB.NewDBParameter("@p2", color));

                    if (!string.IsNullOrWhiteSpace(context.Request["typeids"]))
                    {
                        string type = context.Request["typeids"];
                        var typelist = type.Split(',').Select(int.Parse).ToList();

                        foreach (int typeid in typelist)
                        {
                            string typename =
                                DB.ExecuteDataset("SELECT typename FROM htbltickettypes WHERE tickettypeid=@p1",
                                                  DB.NewDBParameter("@p1", typeid))
                                  .Rows[0][0].ToString();
                            if (types != "")
                                types += ", ";
                            types += typename;
                            DB.ExecuteNonQuery("INSERT htbltickettypeteams (teamid,tickettypeid) VALUES (@p1,@p2)",
                                       DB.NewDBParameter("@p1", id),
                                       DB.NewDBParameter("@p2", typeid));
                            GARTATRO.Controllers.TicketTypeController.UpdateTicketType(typeid);
                        }
                    }
                    string[] a = new[]
                                         {
                                             teamname, id.ToString(), "<input type=\"text\" data-type=\"teamcolor\" data-id=\"" + id + "\" class=\"colorSelect stylish\" style=\"background-color: " + HttpUtility.HtmlAttributeEncode(color) + "\"/>",
                                             types,
                                             "<a href=\"#\" class=\"alteritemlanguages\" data-type=\"agentteam\" data-id=\"" + id + "\"><img alt=\"lang\" src=\"" + General.PathPrefix() + "images/translate.png\" /></a>"
                                             
                                         };
                    d.AddedRows.Add(a);
                    GARTATRO.Controllers.TeamController.UpdateTeam(id);

                    // LOG Change
                    AuditLog.Log(2, "Added new helpdesk team: '" + teamname + "'. (Helpdesk teams)", (teamname), (User.Current()));

                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                d.Error = true;
                d.Emsg = ex.Message;
                d.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            p.Response.Clear();
            p.Response.Write(d.GetJson());
        }

        private static void DelTeam()
        {
            int id = 0;
            var context = HttpContext.Current;
            Page p = HttpContext.Current.Handler as Page;
            JsReturnObject d = new JsReturnObject();
            id = int.Parse(context.Request["teamid"]);

            try
            {
                string teamName =
                    (string)
                    DB.ExecuteScalar("Select teamname from htblteams where teamid=@p2", DB.NewDBParameter("@p2", id));



                if (DB.ExecuteDataset("SELECT agentid FROM htblagentteam WHERE teamid=@p1", DB.NewDBParameter("@p1", id)).Rows.Count > 0)
                {
                    throw new GARTATRO.Exceptions.CustomException("This team still has some agents.", "");
                }
                if (DB.ExecuteDataset("SELECT tickettypeid FROM htbltickettypeteams WHERE teamid = @p1", DB.NewDBParameter("@p1", id)).Rows.Count > 0)
                {
                    throw new GARTATRO.Exceptions.CustomException("This team still has some linked ticket types.", "");
                }
                if (DB.ExecuteDataset("SELECT ticketid FROM htblticketteam WHERE teamid = @teamid", DB.NewDBParameter("@teamid", id)).Rows.Count > 0)
                {
                    throw new GARTATRO.Exceptions.CustomException("This team still has some tickets.", "");
                }

                DB.ExecuteNonQuery("DELETE FROM htblteams WHERE teamid=@p1", DB.NewDBParameter("@p1", id));

                DB.ExecuteNonQuery("DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=2", DB.NewDBParameter("@p1", id));

                DB.ExecuteNonQuery("DELETE FROM htblcustomticketfilteritems WHERE type = 3 AND itemid = @p1", DB.NewDBParameter("@p1", id));

                d.AddedRows.Add(new[] { "ok" });

                GARTATRO.Controllers.TeamController.DeleteTeam(id);

                // LOG change
                AuditLog.Log(3, "Deleted team: '" + teamName + "'. (Helpdesk teams)", (teamName), (User.Current()));
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                d.Error = true;
                d.Emsg = ex.Message;
                d.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            p.Response.Clear();
            p.Response.Write(d.GetJson());
        }

        private static void AlterTeamStyle()
        {
            JsReturnObject d = new JsReturnObject();
            var context = HttpContext.Current;
            Page p = HttpContext.Current.Handler as Page;
            int id = int.Parse(context.Request["id"]);
            string typeids = context.Request["typeids"];
            string[] newids = typeids.Split(',');
            string types = "", typeidss = "";
            try
            {
                DB.ExecuteNonQuery("DELETE FROM htbltickettypeteams WHERE teamid=@p1", DB.NewDBParameter("@p1", id));
                if (newids[0] != "")
                {
                    foreach (string s in newids)
                    {
                        string typename =
                               DB.ExecuteDataset("SELECT typename FROM htbltickettypes WHERE tickettypeid=@p1",
                                                 DB.NewDBParameter("@p1", s))
                                 .Rows[0][0].ToString();
                        if (types != "")
                            types += ", ";

                        if (typeidss != "")
                            typeidss += ",";

                        types += typename;
                        typeidss += s;
                        DB.ExecuteNonQuery("INSERT htbltickettypeteams (teamid,tickettypeid) VALUES (@p1,@p2)",
                                   DB.NewDBParameter("@p1", id),
                                   DB.NewDBParameter("@p2", s));
                    }
                }
                d.AddedRows.Add(new[] { types });
                d.AddedRows.Add(new[] { typeidss });
                GARTATRO.Controllers.TeamController.UpdateTeam(id);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                d.Error = true;
                d.Emsg = ex.Message;
                d.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            p.Response.Clear();
            p.Response.Write(d.GetJson());
        }

        #endregion

        #region Client Management

        private static void TblClientsChanged()
        {
            var context = HttpContext.Current;
            Page p = HttpContext.Current.Handler as Page;
            JsReturnObject d = new JsReturnObject();
            try
            {
                int userId = int.Parse(context.Request["userid"]);
                string id = "";
                if (context.Request["name"] == null)
                {
                    id = "name";
                }
                else if (context.Request["email"] == null)
                {
                    id = "email";
                }
                else if (context.Request["img"] == null)
                {
                    id = "img";
                }
                string value = context.Request["value"];

                //trying to set an empty email! (fetch the active directory email)
                if (id == "email" && value == "")
                {
                    var user = DB.ExecuteDataset(@"SELECT tblADusers.Email FROM tblADusers INNER JOIN htblusers ON htblusers.username = tblADusers.Username AND htblusers.userdomain = tblADusers.Userdomain
                                                        WHERE htblusers.userid = @p1", DB.NewDBParameter("@p1", userId));
                    if(user.Rows.Count > 0)
                    {
                        value = user.Rows[0][0].ToString();
                    }
                    else
                    {
                        throw new Exception("E-mail must be filled in.");
                    }
                }
                //someone trying to set an existing email address
                if (id == "email" && value != "")
                {
                    if (DB.ExecuteDataset("SELECT userid FROM htblusers WHERE userid <> @p1 AND email = @p2", DB.NewDBParameter("@p1", userId), DB.NewDBParameter("@p2", value)).Rows.Count > 0)
                        throw new GARTATRO.Exceptions.CustomException("This email is already in use!", "");
                }

                //someone trying to set an existing helpdesk email
                if (id == "email" && value != "")
                {
                    if (DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE address = @address", DB.NewDBParameter("@address", value)).Rows.Count > 0)
                        throw new GARTATRO.Exceptions.CustomException("This email is already used for a helpdesk email account (" + value + ")!", "");
                }

                DB.ExecuteNonQuery("UPDATE htblUsers SET " + id + "=@p1 WHERE userid=@p2", DB.NewDBParameter("@p1", value), DB.NewDBParameter("@p2", userId));
                d.AddedRows.Add(new[] { context.Request["value"] });

                GARTATRO.Controllers.ClientController.UpdateClient(userId);
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                d.Error = true;
                d.Emsg = ex.Message;
                d.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            p.Response.Write(d.GetJson());
        }

        private static void AddClient() {
            var context = HttpContext.Current;
            Page p = HttpContext.Current.Handler as Page;
            var d = new JsReturnObject();
            try
            {
                string name = context.Request["name"];
                string email = context.Request["email"],
                       description = context.Request["description"],
                       address = context.Request["address"],
                       telephone = context.Request["telephone"],
                       mobile = context.Request["mobile"],
                       fax = context.Request["fax"],
                       company = context.Request["company"],
                       department = context.Request["department"],
                       info = context.Request["info"];
                int defaultLangauge = GARTATRO.Controllers.TranslationController.GetDefaultLanguage().Id;
                if (name != "" && General.ValidChecksum(context.Request["chksm"], name + email))
                {
                    int id;
                    if (DB.ExecuteDataset(@"SELECT * FROM htblusers LEFT JOIN tblADusers ON htblusers.userdomain = tblADusers.Userdomain AND htblusers.username = tblADusers.Username
                                                WHERE htblusers.email = @email OR tblADusers.Email = @email", DB.NewDBParameter("@email", email)).Rows.Count != 0)
                        throw new GARTATRO.Exceptions.CustomException("This email is already in use!", "");

                    if (DB.ExecuteDataset("SELECT accountid FROM htblemailaccounts WHERE address = @address", DB.NewDBParameter("@address", email)).Rows.Count > 0)
                        throw new GARTATRO.Exceptions.CustomException("This email is already used for a helpdesk email account!", "");

                    DB.ExecuteInsert(@"INSERT INTO htblUsers(name, email, description, address, telephone, mobile, fax, company, department, info, language) 
                             VALUES(@p1,@p3,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13)", out id,
                             DB.NewDBParameter("@p1", name),
                             DB.NewDBParameter("@p3", email),
                             DB.NewDBParameter("@p5", description),
                             DB.NewDBParameter("@p6", address),
                             DB.NewDBParameter("@p7", telephone),
                             DB.NewDBParameter("@p8", mobile),
                             DB.NewDBParameter("@p9", fax),
                             DB.NewDBParameter("@p10", company),
                             DB.NewDBParameter("@p11", department),
                             DB.NewDBParameter("@p12", info),
                             DB.NewDBParameter("@p13", defaultLangauge));

                    string[] a = new[]
                                         {
                                             id.ToString(), HttpUtility.HtmlEncode(name), HttpUtility.HtmlEncode(email), "", "", "", "", "", "","","","",""
                                         };
                    try
                    {
                        // Move pic
                        string path = context.Server.MapPath("~/helpdesk/pictures" + Path.DirectorySeparatorChar + id + ".jpg");
                        string temppath = context.Server.MapPath("~/helpdesk/pictures" + Path.DirectorySeparatorChar + User.Current().UserID + "(temp).jpg");
                        File.Copy(temppath, path, true);
                        File.Delete(temppath);
                    }
                    catch
                    { }
                    d.AddedRows.Add(a);
                    GARTATRO.Controllers.ClientController.UpdateClient(id);

                    // Mails
#if false // no class Mail (nor ProcessNotification) stands in the first commit, nor anything telling which mail it sent
                    Mail.ProcessNotification("", "", id);
#endif

                    // LOG Change
                    AuditLog.Log(2, "Added user: '" + name + "'. (Users)", (name), (User.Current()));
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException))
                    ErrorLogging.LogToFile(ex, "");
                d.Error = true;
                d.Emsg = ex.Message;
                d.AddedRows.Add(new[] { context.Request["originalvalue"] });
            }
            p.Response.Clear();
            p.Response.Write(d.GetJson());
        }

        private static void DelClient()
        {
            int id = 0;
            var context = HttpContext.Current;
            Page p = HttpContext.Current.Handler as Page;
            id = int.Parse(context.Request["userid"]);
            try
            {
                if (int.Parse(DB.ExecuteDataset("SELECT count(ticketid) FROM htblticket WHERE fromuserid=@p1", DB.NewDBParameter("@p1", id)).Rows[0][0].ToString()) > 0)
                {
                    throw new GARTATRO.Exceptions.CustomException("This client still has some tickets.", "");
                }
                if (int.Parse(DB.ExecuteDataset("SELECT count(ticketid) FROM htblhistory WHERE userid=@p1", DB.NewDBParameter("@p1", id)).Rows[0][0].ToString()) > 0)
                {
                    throw new GARTATRO.Exceptions.CustomException("Can't delete a client with history.", "");
                }
                DB.ExecuteNonQuery("DELETE FROM htblUsers WHERE userid=@p1", DB.NewDBParameter("@p1", id));

                GARTATRO.Controllers.ClientController.DeleteClient(id);

                DB.ExecuteNonQuery("DELETE htblemailverification WHERE userid = @userid", DB.NewDBParameter("@userid", id));

                try
                {
                    // Delete pic
                    File.Delete(context.Server.MapPath("~/helpdesk/pictures" + Path.DirectorySeparatorChar + id + ".jpg"));
                }
                catch
                { }

            }
            catch (Exception ex)
            {
                //do not log
                p.Response.StatusCode = 500; // note: delete client users action doesn't check array return of action if error is true, therefore we need to catch this and return a non 200 OK status.
                p.Response.Write(ex.Message);
            }
        }

        #endregion
    }
}
