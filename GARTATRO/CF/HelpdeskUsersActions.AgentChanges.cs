using System;
using System.Data;
using System.Data.SqlTypes;
using System.Web;
using System.Linq;
using System.Security.Cryptography;
using System.Collections.Generic;
using GARTATRO;
using GARTATRO.Enums;
using GARTATRO.Controllers;
using GARTATRO.Models;
using GARTATRO.Exceptions;

namespace GARTATRO.CF
{
	public partial class HelpdeskUsersActions
	{
		#region Friend Shared Subs


		/// <summary>
		/// Changing user's information
		/// </summary>
		private static void ChangeUserInformation() {
			string Json;
			System.Web.HttpContext Context;
			Context = System.Web.HttpContext.Current;

			GARTATRO.WS.Exclude.JsReturnObject JsReturn = new GARTATRO.WS.Exclude.JsReturnObject();
			try {
				int UserID = int.Parse(Context.Request["userid"]);

				var column = "";
				if (Context.Request["name"] == null) {
					column = "name";
				} else if (Context.Request["email"] == null) {
					column = "email";
				} else if (Context.Request["img"] == null) {
					column = "img";
				}

				if (column == "email" && Context.Request["value"].ToString() != "")
				{
					string emailQuery = "SELECT userid FROM htblusers WHERE userid <> @p1 AND email = @p2";
					System.Data.IDbDataParameter[] emailParams = new System.Data.IDbDataParameter[2];
					emailParams[0] = DB.NewDBParameter("@p1", UserID);
					emailParams[1] = DB.NewDBParameter("@p2", Context.Request["value"]);
					if (DB.ExecuteDataset(emailQuery, emailParams).Rows.Count > 0)
					{
						throw new GARTATRO.Exceptions.CustomException("This email is already in use!", "");
					}
				}


				if (column == "email" && Context.Request["value"].ToString() != "")
				{
					string accountQuery = "SELECT accountid FROM htblemailaccounts WHERE address = @address";
					System.Data.IDbDataParameter[] accountParams = new System.Data.IDbDataParameter[1];
					accountParams[0] = DB.NewDBParameter("@address", Context.Request["value"]);
					if (DB.ExecuteDataset(accountQuery, accountParams).Rows.Count > 0)
					{
						throw new GARTATRO.Exceptions.CustomException("This email is already used for a helpdesk email account!", "");
					}
				}

				string updateQuery = "UPDATE htblUsers SET " + column + "=@p1 WHERE userid=@p2";
				System.Data.IDbDataParameter[] updateParams = new System.Data.IDbDataParameter[2];
				updateParams[0] = DB.NewDBParameter("@p1", Context.Request["value"]);
				updateParams[1] = DB.NewDBParameter("@p2", UserID);
				DB.ExecuteNonQuery(updateQuery, updateParams);

				JsReturn.AddedRows.Add(new string[] {Context.Request["value"]});

				GARTATRO.Controllers.ClientController.UpdateClient(UserID);
				AuditLog.Log(1, "Altered agent. (Users)", User.Current());
			} catch (System.Exception ex) {
				if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) {
				ErrorLogging.LogToFile(ex, "");}
				JsReturn.Error = true;
				JsReturn.Emsg = ex.Message;
				JsReturn.AddedRows.Add(new string[] {Context.Request["originalvalue"]});
			}

			Json = JsReturn.GetJson();
			((System.Web.UI.Page)HttpContext.Current.Handler).Response.Write(Json);
		}


		/// <summary>
		/// Alters the teams that the user belongs to
		/// </summary>
		private static void ChangeAgentTeams() {
			string Json;
			System.Web.HttpContext Context;
			Context = System.Web.HttpContext.Current;

			GARTATRO.WS.Exclude.JsReturnObject returnobj = new GARTATRO.WS.Exclude.JsReturnObject();

			try {
				string agentQuery = "SELECT agentid, active FROM htblagents WHERE userid = @p1";
				System.Data.IDbDataParameter[] agentParams = new System.Data.IDbDataParameter[1];
				agentParams[0] = DB.NewDBParameter("@p1", int.Parse(Context.Request["id"]));
				var dt = DB.ExecuteDataset(agentQuery, agentParams);
				var agentid = int.Parse(dt.Rows[0]["agentid"].ToString());

				string userQuery = "SELECT userid FROM htblagents WHERE agentid = @p2";
				System.Data.IDbDataParameter[] userParams = new System.Data.IDbDataParameter[1];
				userParams[0] = DB.NewDBParameter("@p2", agentid);
				var userId = int.Parse(DB.ExecuteScalar(userQuery, userParams).ToString());

				var nameQuery = "Select name from htblUsers  where userid = @userid";
				System.Data.IDbDataParameter[] nameParams = new System.Data.IDbDataParameter[1];
				nameParams[0] = DB.NewDBParameter("@userid", userId);
				string AgentName = Utils.FixDbNull<string>(DB.ExecuteScalar(nameQuery, nameParams));

				var teamids = Context.Request["teams"].Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

				var leaders = Context.Request["leaders"].Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

				if (bool.Parse(dt.Rows[0]["active"].ToString()) && teamids.Count == 0) {
					throw new GARTATRO.Exceptions.CustomException("Agents need to belong to at least one team.", "");
				}

				AgentController.AlterAgentTeams(agentid, teamids, leaders);

				string teamsQuery = "SELECT htblagentteam.agentid, htblagentteam.teamid, MAX(htblagentteam.webroleid) AS WRI, htblteams.teamname, htblteams.color\r\n                                                FROM htblagentteam JOIN htblteams ON htblagentteam.teamid = htblteams.teamid\r\n                                                WHERE (htblagentteam.agentid = @p1) GROUP BY htblagentteam.teamid, htblteams.teamname, htblteams.color, htblagentteam.agentid";
				System.Data.IDbDataParameter[] teamsParams = new System.Data.IDbDataParameter[1];
				teamsParams[0] = DB.NewDBParameter("@p1", agentid);
				dt = DB.ExecuteDataset(teamsQuery, teamsParams);
				var textt = "";
				foreach (DataRow dr in dt.Rows) {
					if (textt !=  "") {textt += "<li style=\"float: left; color: black;\">,&nbsp;</li>";}
					textt = textt + "<li style=\"float: left; font-size: 6px; width: 12px; height: 12px; border-radius: 1px; background-color: " + dr["color"] + "; color: " + dr["color"] + "; margin-top: 1px;\">" + ((dr["WRI"].ToString() == "2") ? "<img style=\"float: left; margin-left: -1px;\" src=\"" + General.PathPrefix() + "images/crown.png\" alt=\"\" align=\"absbottom\"/>&nbsp;" : "..") + "</li>";
					textt = textt + "<li style=\"float: left; color: black; margin-left: 2px;\">" + HttpUtility.HtmlEncode(dr["teamname"]) + "</li>";
				}

				if (dt.Rows.Count == 0) {textt = "<span>None</span>";}
				textt = textt + "<br/>";
				returnobj.AddedRows.Add(new string[] {"<ul style=\"list-style: none; padding: 0px; margin: 0px;\">" + textt + "</ul>"});

				AuditLog.Log(1, "Altered teams for agent: '" + AgentName + "'. (Users)", (object)AgentName, User.Current());
			} catch (System.Exception ex) {
				if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) {
				ErrorLogging.LogToFile(ex, "");}
				returnobj.Error = true;
				returnobj.Emsg = ex.Message;
			}
			Context.Response.Clear();
			Context.Response.Write(returnobj.GetJson());
		}


#if false // built from HelpdeskUsersActions.Avatars.cs (the fuller DeleteUser: users and agents)
		/// <summary>
		/// Deletes a user & also an agent if the user is an agent
		/// </summary>
		private static void DeleteUser() {
			System.Web.HttpContext Context = System.Web.HttpContext.Current;
			System.Web.UI.Page Page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
			int UserID = int.Parse(Context.Request["userid"]);

			try {
				int FoundAgentID;
				
				string agentQuery = "SELECT agentid FROM htblagents WHERE userid=@p1";
				System.Data.IDbDataParameter[] agentParams = new System.Data.IDbDataParameter[1];
				agentParams[0] = DB.NewDBParameter("@p1", UserID);
				FoundAgentID = int.Parse(DB.ExecuteDataset(agentQuery, agentParams).Rows[0][0].ToString());



				string ticketQuery = "SELECT count(ticketid) FROM htblticket WHERE agentid=@p1";
				System.Data.IDbDataParameter[] ticketParams = new System.Data.IDbDataParameter[1];
				ticketParams[0] = DB.NewDBParameter("@p1", FoundAgentID);
				if (int.Parse(DB.ExecuteDataset(ticketQuery, ticketParams).Rows[0][0].ToString()) > 0) {
					throw new GARTATRO.Exceptions.CustomException("This agent still has some tickets.", "");
				}



				string historyQuery = "SELECT count(ticketid) FROM htblhistory WHERE userid=@p1";
				System.Data.IDbDataParameter[] historyParams = new System.Data.IDbDataParameter[1];
				historyParams[0] = DB.NewDBParameter("@p1", UserID);
				if (int.Parse(DB.ExecuteDataset(historyQuery, historyParams).Rows[0][0].ToString()) > 0) {
					throw new GARTATRO.Exceptions.CustomException("Can't delete an agent with history.", "");
				}





				string deleteUserQuery = "DELETE FROM htblUsers WHERE userid=@p1";
				System.Data.IDbDataParameter[] deleteUserParams = new System.Data.IDbDataParameter[1];
				deleteUserParams[0] = DB.NewDBParameter("@p1", UserID);
				DB.ExecuteNonQuery(deleteUserQuery, deleteUserParams);

				string exclusionsQuery = "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=1";
				System.Data.IDbDataParameter[] exclusionsParams = new System.Data.IDbDataParameter[1];
				exclusionsParams[0] = DB.NewDBParameter("@p1", FoundAgentID);
				DB.ExecuteNonQuery(exclusionsQuery, exclusionsParams);

				Page.Response.Clear();
				Page.Response.Write(UserID);

				AgentController.DeleteAgent(FoundAgentID);

				AuditLog.Log(3, "Deleted agent. (Users)", User.Current());
			} catch (System.Exception ex) {
				Page.Response.StatusCode = 500;
				Page.Response.Write(ex.Message);
			}
		}
#endif


		/// <summary>
		/// Changes an agent's Active status
		/// </summary>
		private static void ChangeAgentActive() {
			System.Web.HttpContext Context = System.Web.HttpContext.Current;
			var UserID = int.Parse(Context.Request["id"]);
			var Active = int.Parse(Context.Request["active"]);

			System.Web.UI.Page Page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
			GARTATRO.WS.Exclude.JsReturnObject JSreturn = new GARTATRO.WS.Exclude.JsReturnObject();

			try {
				string agentQuery = "SELECT htblusers.username, htblusers.userdomain, htblagents.agentid FROM htblusers INNER JOIN htblagents ON htblagents.userid = htblusers.userid WHERE htblusers.userid = @p1";
				System.Data.IDbDataParameter[] agentParams = new System.Data.IDbDataParameter[1];
				agentParams[0] = DB.NewDBParameter("@p1", UserID);
				DataTable dt = DB.ExecuteDataset(agentQuery, agentParams);
				var License = User.Current().License.LicensedAgents;
				if (Active == 0) {
					var removeablesResult = new List<string>(); // Used for assambling an error message.

					string ticketTypesQuery = "SELECT typename FROM htbltickettypes WHERE agentid = @p1";
					System.Data.IDbDataParameter[] ticketTypesParams = new System.Data.IDbDataParameter[1];
					ticketTypesParams[0] = DB.NewDBParameter("@p1", dt.Rows[0]["agentid"]);
					DataTable retrievedData = DB.ExecuteDataset(ticketTypesQuery, ticketTypesParams);
					if (retrievedData.Rows.Count > 0) {
						var ticketTypeNames = "";
						foreach (DataRow dr in retrievedData.Rows) {
							if (ticketTypeNames != "") {ticketTypeNames += ", ";}
							ticketTypeNames += dr[0];
						}
						removeablesResult.Add("Default agent of ticket types: " + ticketTypeNames + ".");
					}

					string rulesQuery = "SELECT htblspecialrules.name FROM htblspecialrulesactions JOIN htblspecialrules on htblspecialrules.ruleid = htblspecialrulesactions.ruleid WHERE type = 5 AND typeid = @p1";
					System.Data.IDbDataParameter[] rulesParams = new System.Data.IDbDataParameter[1];
					rulesParams[0] = DB.NewDBParameter("@p1", dt.Rows[0]["agentid"]);
					DataTable retrievedData2 = DB.ExecuteDataset(rulesQuery, rulesParams);
					if (retrievedData2.Rows.Count > 0) {
						var ticketDispatchRulesList = "";
						foreach (DataRow dr in retrievedData2.Rows) {
							if (ticketDispatchRulesList != "") {ticketDispatchRulesList += ", ";}
							ticketDispatchRulesList += dr[0];
						}
						removeablesResult.Add("Linked to ticket dispatching rules: " + ticketDispatchRulesList + ".");
					}

					if (removeablesResult.Count > 0) {
						var message = "<p>This agent is still linked to the following configurated options:</p><ul>";
						foreach (var s in removeablesResult) {
							message += "<li>" + s + "</li>";
						}
						message += "</ul>";
						throw new GARTATRO.Exceptions.CustomException(message, "");
					}
				}

				if (!User.Current().License.AgentTrial) {
					var activeAgents = (int) DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE (active = 1) AND htblusers.userid > 0");
					if (Active == 1 && License <= activeAgents) {
						throw new GARTATRO.Exceptions.CustomException("You do not have enough licenses to activate another agent.", "");
					}
				}

				if (Active == 1) {
					string teamQuery = "SELECT teamid FROM htblagentteam WHERE agentid = @p1";
					System.Data.IDbDataParameter[] teamParams = new System.Data.IDbDataParameter[1];
					teamParams[0] = DB.NewDBParameter("@p1", dt.Rows[0]["agentid"]);
					if (DB.ExecuteDataset(teamQuery, teamParams).Rows.Count == 0) {
						throw new GARTATRO.Exceptions.CustomException("Agents need to belong to at least one team.", "");
					}
				}

				var activeQuery = "Select active from htblAgents where userid = @userid";
				System.Data.IDbDataParameter[] activeParams = new System.Data.IDbDataParameter[1];
				activeParams[0] = DB.NewDBParameter("@userid", System.Convert.ToInt32(Context.Request["id"]));
				bool oldLogging = (bool)DB.ExecuteScalar(activeQuery, activeParams);

				var nameQuery = "Select name from htblUsers  where userid = @userid";
				System.Data.IDbDataParameter[] nameParams = new System.Data.IDbDataParameter[1];
				nameParams[0] = DB.NewDBParameter("@userid", System.Convert.ToInt32(Context.Request["id"]));
				string AgentName = Utils.FixDbNull<string>(DB.ExecuteScalar(nameQuery, nameParams));

				string updateQuery = "UPDATE htblAgents SET active=@p1, disabledbysystem=0 WHERE userid=@p2";
				System.Data.IDbDataParameter[] updateParams = new System.Data.IDbDataParameter[2];
				updateParams[0] = DB.NewDBParameter("@p1", Active);
				updateParams[1] = DB.NewDBParameter("@p2", UserID);
				DB.ExecuteNonQuery(updateQuery, updateParams);

				AuditLog.Log(1, "Altered 'Active' checkbox in Users table, row '" + AgentName + "'.", oldLogging, Convert.ToBoolean(Active), User.Current(), "checkbox");

				string agentIdQuery = "SELECT agentid FROM htblagents where userid = @p1";
				System.Data.IDbDataParameter[] agentIdParams = new System.Data.IDbDataParameter[1];
				agentIdParams[0] = DB.NewDBParameter("@p1", UserID);
				var agentid = int.Parse(DB.ExecuteScalar(agentIdQuery, agentIdParams).ToString());

				if (User.Current().UserID.ToString() == Context.Request["id"])
				{
					if (Active == 1)
					{
						User.Current().AgentID = agentid;

						string configQuery = "SELECT * FROM htblagentconfig WHERE agentid = @p1";
						System.Data.IDbDataParameter[] configParams = new System.Data.IDbDataParameter[1];
						configParams[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
						var agentConfig = DB.ExecuteDataset(configQuery, configParams);

						if (agentConfig.Rows.Count == 0)
						{
							string insertConfigQuery = "INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)";
							System.Data.IDbDataParameter[] insertConfigParams = new System.Data.IDbDataParameter[1];
							insertConfigParams[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
							DB.ExecuteNonQuery(insertConfigQuery, insertConfigParams);
							agentConfig.Rows.Add(agentConfig.NewRow());

							foreach (DataColumn column in agentConfig.Columns)
							{
								agentConfig.Rows[0][column.ColumnName] = 1;
							}
						}

						Context.Session["agentconfig"] = agentConfig;
						GARTATRO.WS.HelpdeskActions2.ExecuteSavedFilters(false);
					}
					else
					{
						User.Current().AgentID = 0;

						string filtersQuery = "DELETE FROM htblsavedcustomfilters WHERE userid=@p1";
						System.Data.IDbDataParameter[] filtersParams = new System.Data.IDbDataParameter[1];
						filtersParams[0] = DB.NewDBParameter("@p1", UserID);
						DB.ExecuteNonQuery(filtersQuery, filtersParams);

						if (Context.Request["id"] == User.Current().UserID.ToString())
						{
							GARTATRO.WS.HelpdeskActions2.ExecuteSavedFilters(false);
						}
					}

					User.Current().Inactive = (Active == 0);
					Context.Session["opentabs"] = null;
				}

				Controllers.AgentController.UpdateAgent(agentid);
			} catch (System.Exception ex) {
				if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) {
				ErrorLogging.LogToFile(ex, "");}
				JSreturn.Error = true;
				JSreturn.Emsg = ex.Message;
			}

			Page.Response.Clear();
			Page.Response.Write(JSreturn.GetJson());
		}


		/// <summary>
		/// Changes a user's role in terms of permissions
		/// </summary>
		private static void ChangeUserRole() {
			var Context = System.Web.HttpContext.Current;
			var uid = int.Parse(Context.Request["userid"]);
			var pid = int.Parse(Context.Request["permissionselect"]);
			System.Web.UI.Page Page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
			try {
				var nameQuery = "Select name from htblUsers  where userid = @userid";
				System.Data.IDbDataParameter[] nameParams = new System.Data.IDbDataParameter[1];
				nameParams[0] = DB.NewDBParameter("@userid", System.Convert.ToInt32(Context.Request["userid"]));
				string AgentName = Utils.FixDbNull<string>(DB.ExecuteScalar(nameQuery, nameParams));

				string updateQuery = "UPDATE htblusers SET roleid=@p1 WHERE userid=@p2";
				System.Data.IDbDataParameter[] updateParams = new System.Data.IDbDataParameter[2];
				updateParams[0] = DB.NewDBParameter("@p1", (pid == 0 ? (object)DBNull.Value : pid));
				updateParams[1] = DB.NewDBParameter("@p2", uid);
				DB.ExecuteNonQuery(updateQuery, updateParams);

				Page.Response.Write("ok");

				GARTATRO.Controllers.ClientController.UpdateClient(uid);
				GARTATRO.Controllers.UpdateController.Update(GARTATRO.Enums.UpdateItem.AgentOptions);
				AuditLog.Log(1, "Altered 'Role' in users table, row '" + AgentName + "'. (Users)", User.Current());
			} catch (System.Exception ex) {
				Page.Response.Write(ex.Message);
			}
		}


		/// <summary>
		/// Changes a user's Agent status
		/// </summary>
		private static void ChangeAgentStatus() {
			System.Web.HttpContext Context = System.Web.HttpContext.Current;
			System.Web.UI.Page Page = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
			GARTATRO.WS.Exclude.JsReturnObject JSreturn = new GARTATRO.WS.Exclude.JsReturnObject();

			try
			{
				bool createnew = false;


				var nameQuery = "select name from htblusers where userid = @userid";
				System.Data.IDbDataParameter[] nameParams = new System.Data.IDbDataParameter[1];
				nameParams[0] = DB.NewDBParameter("@userid", int.Parse(Context.Request["id"]));
				string AgentName = Utils.FixDbNull<string>(DB.ExecuteScalar(nameQuery, nameParams));

				if (Context.Request["toagent"] == "1") {
					var oldLogging = User.Current().License.LicensedAgents;

					var teams = new List<int>();
					var leaders = new List<int>();
					if (!string.IsNullOrWhiteSpace(Context.Request["teams"])) {
						teams = Context.Request["teams"].Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
					}
					if (!string.IsNullOrWhiteSpace(Context.Request["leaders"])) {
						leaders = Context.Request["leaders"].Split(new[] {';'}, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
					}

					if (teams.Count == 0) {
						throw new GARTATRO.Exceptions.CustomException("Agents need to belong to at least one team.", "");
					}

					int agentidCreated;

					if (!User.Current().License.AgentTrial)
					{
						var activeAgents = (int) DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE (active = 1) AND htblusers.userid > 0");

						
						if (oldLogging > activeAgents)
						{
							string insertAgentQuery = "INSERT htblAgents (userid,active) VALUES (@p1,1)";
							System.Data.IDbDataParameter[] insertAgentParams = new System.Data.IDbDataParameter[1];
							insertAgentParams[0] = DB.NewDBParameter("@p1", Context.Request["id"]);
							DB.ExecuteInsert(insertAgentQuery, out agentidCreated, insertAgentParams);
							createnew = true;
						}
						else
						{
							string insertAgentQuery = "INSERT htblAgents (userid,active) VALUES (@p1,0)";
							System.Data.IDbDataParameter[] insertAgentParams = new System.Data.IDbDataParameter[1];
							insertAgentParams[0] = DB.NewDBParameter("@p1", Context.Request["id"]);
							DB.ExecuteInsert(insertAgentQuery, out agentidCreated, insertAgentParams);
						}
					}
					else
					{
						string insertAgentQuery = "INSERT htblAgents (userid,active) VALUES (@p1,1)";
						System.Data.IDbDataParameter[] insertAgentParams = new System.Data.IDbDataParameter[1];
						insertAgentParams[0] = DB.NewDBParameter("@p1", Context.Request["id"]);
						DB.ExecuteInsert(insertAgentQuery, out agentidCreated, insertAgentParams);
						createnew = true;
					}

					var client = GARTATRO.Controllers.ClientController.GetCachedClient(int.Parse(Context.Request["id"]));
					var newAgent = new GARTATRO.Models.Agent(agentidCreated, createnew, client);
					GARTATRO.Controllers.AgentController.GetCachedAgents()[agentidCreated] = newAgent;

					AgentController.AlterAgentTeams(agentidCreated, teams, leaders);

					//New agents need config set
					string newConfigQuery = "INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)";
					System.Data.IDbDataParameter[] newConfigParams = new System.Data.IDbDataParameter[1];
					newConfigParams[0] = DB.NewDBParameter("@p1", agentidCreated);
					DB.ExecuteNonQuery(newConfigQuery, newConfigParams);

					//Create filter for new agents
					string filterQuery = "SELECT filterid FROM htblcustomticketfilters WHERE userid = @p1";
					System.Data.IDbDataParameter[] filterParams = new System.Data.IDbDataParameter[1];
					filterParams[0] = DB.NewDBParameter("@p1", Context.Request["id"]);
					if (DB.ExecuteDataset(filterQuery, filterParams).Rows.Count == 0) {
						AddDefaultCustomerFilters(int.Parse(Context.Request["id"]));}

					if (Context.Request["id"] == User.Current().UserID.ToString()) {
						string agentIdQuery = "SELECT agentid FROM htblagents where userid = @p1";
						System.Data.IDbDataParameter[] agentIdParams = new System.Data.IDbDataParameter[1];
						agentIdParams[0] = DB.NewDBParameter("@p1", Context.Request["id"]);
						var whocares = int.Parse(DB.ExecuteScalar(agentIdQuery, agentIdParams).ToString());
						User.Current().AgentID = whocares;

						string configQuery = "SELECT * FROM htblagentconfig WHERE agentid = @p1";
						System.Data.IDbDataParameter[] configParams = new System.Data.IDbDataParameter[1];
						configParams[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
						DataTable agentConfig = DB.ExecuteDataset(configQuery, configParams);

						if (agentConfig.Rows.Count == 0) {
							string insertConfigQuery = "INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)";
							System.Data.IDbDataParameter[] insertConfigParams = new System.Data.IDbDataParameter[1];
							insertConfigParams[0] = DB.NewDBParameter("@p1", User.Current().AgentID);
							DB.ExecuteNonQuery(insertConfigQuery, insertConfigParams);
							agentConfig.Rows.Add(agentConfig.NewRow());
							foreach (DataColumn column in agentConfig.Columns) {agentConfig.Rows[0][column.ColumnName] = 1;}
						}

						Context.Session["agentconfig"] = agentConfig;
						Context.Session["opentabs"] = null;
						GARTATRO.WS.HelpdeskActions2.ExecuteSavedFilters(false);
					}

					WebUser.SetHelpdeskTab(-1, int.Parse(Context.Request["id"]));

					AuditLog.Log(1, "Made user '" + AgentName + "' an agent. (Users)", User.Current());

					UpdateController.Update(GARTATRO.Enums.UpdateItem.AgentOptions);
				} else {
					string agentQuery = "SELECT agentid FROM htblagents WHERE userid=@p1";
					System.Data.IDbDataParameter[] agentParams = new System.Data.IDbDataParameter[1];
					agentParams[0] = DB.NewDBParameter("@p1", Context.Request["id"]);
					var FoundAgentID = int.Parse(DB.ExecuteDataset(agentQuery, agentParams).Rows[0][0].ToString());

					string ticketQuery = "SELECT ticketid FROM htblticket WHERE agentid=@p1";
					System.Data.IDbDataParameter[] ticketParams = new System.Data.IDbDataParameter[1];
					ticketParams[0] = DB.NewDBParameter("@p1", FoundAgentID);
					if (DB.ExecuteDataset(ticketQuery, ticketParams).Rows.Count > 0) {
						throw new GARTATRO.Exceptions.CustomException("This agent still has some tickets.", "");
					}

					string historyQuery = "SELECT histid FROM htblhistory WHERE agentid = @p1";
					System.Data.IDbDataParameter[] historyParams = new System.Data.IDbDataParameter[1];
					historyParams[0] = DB.NewDBParameter("@p1", FoundAgentID);
					if (DB.ExecuteDataset(historyQuery, historyParams).Rows.Count > 0) {
						throw new GARTATRO.Exceptions.CustomException("Please transfer this agent's data to a different agent first.", "");
					}

					string secondAgentHistoryQuery = "SELECT histid FROM htblhistory WHERE agentid2 = @p1";
					System.Data.IDbDataParameter[] secondAgentHistoryParams = new System.Data.IDbDataParameter[1];
					secondAgentHistoryParams[0] = DB.NewDBParameter("@p1", FoundAgentID);
					if (DB.ExecuteDataset(secondAgentHistoryQuery, secondAgentHistoryParams).Rows.Count > 0) {
						throw new GARTATRO.Exceptions.CustomException("Please transfer this agent's data to a different agent first.", "");
					}







					string ticketTypesQuery = "UPDATE htbltickettypes SET agentid = NULL WHERE agentid=@p1";
					System.Data.IDbDataParameter[] ticketTypesParams = new System.Data.IDbDataParameter[1];
					ticketTypesParams[0] = DB.NewDBParameter("@p1", FoundAgentID);
					DB.ExecuteNonQuery(ticketTypesQuery, ticketTypesParams);

					string agentTeamQuery = "DELETE FROM htblAgentTeam WHERE agentid=@p1";
					System.Data.IDbDataParameter[] agentTeamParams = new System.Data.IDbDataParameter[1];
					agentTeamParams[0] = DB.NewDBParameter("@p1", FoundAgentID);
					DB.ExecuteNonQuery(agentTeamQuery, agentTeamParams);


					string deleteAgentQuery = "DELETE FROM htblAgents WHERE userid=@p1";
					System.Data.IDbDataParameter[] deleteAgentParams = new System.Data.IDbDataParameter[1];
					deleteAgentParams[0] = DB.NewDBParameter("@p1", Context.Request["id"]);
					DB.ExecuteNonQuery(deleteAgentQuery, deleteAgentParams);

					string exclusionsQuery = "DELETE FROM htblassignexclusions WHERE typeid=@p1 AND type=1";
					System.Data.IDbDataParameter[] exclusionsParams = new System.Data.IDbDataParameter[1];
					exclusionsParams[0] = DB.NewDBParameter("@p1", FoundAgentID);
					DB.ExecuteNonQuery(exclusionsQuery, exclusionsParams);


					string filtersQuery = "DELETE FROM htblsavedcustomfilters WHERE userid=@p1";
					System.Data.IDbDataParameter[] filtersParams = new System.Data.IDbDataParameter[1];
					filtersParams[0] = DB.NewDBParameter("@p1", Context.Request["id"]);
					DB.ExecuteNonQuery(filtersQuery, filtersParams);


					if (Context.Request["id"] == User.Current().UserID.ToString()) {
						GARTATRO.WS.HelpdeskActions2.ExecuteSavedFilters(false);
					}
					if (User.Current().IsAgent() && User.Current().AgentID.ToString() == FoundAgentID.ToString()) {
						User.Current().AgentID = 0;
					}

					AuditLog.Log(1, "Made agent '" + AgentName + "' a user. (Users)", User.Current());

					Controllers.AgentController.DeleteAgent(FoundAgentID);
					Controllers.AgentController.AlterAgentTeams(FoundAgentID, new List<int>(), new List<int>());
				}

				JSreturn.Emsg = createnew.ToString();
			} catch (System.Exception ex) {
				if (ex.GetType() != typeof(GARTATRO.Exceptions.CustomException)) {
				ErrorLogging.LogToFile(ex, "");
				}
				JSreturn.Emsg = ex.Message;
				JSreturn.Error = true;
			}
			Page.Response.Write(JSreturn.GetJson());
		}


		/// <summary>
		/// Gets agents last found
		/// </summary>
		private static void GetAgentsLastFound() {
			var Context = System.Web.HttpContext.Current;
			try {
				var lastfound = int.Parse(Context.Request["lastfound"]);

				string agentsQuery = "SELECT htblUsers.userid, htblUsers.name FROM htblagents INNER JOIN\r\n                                                    htblUsers ON htblagents.userid = htblUsers.userid WHERE htblUsers.userid > @p1\r\n                                                    ORDER BY htblagents.agentid DESC";
				System.Data.IDbDataParameter[] agentsParams = new System.Data.IDbDataParameter[1];
				agentsParams[0] = DB.NewDBParameter("@p1", lastfound);
				DataTable FoundDataTable = DB.ExecuteDataset(agentsQuery, agentsParams);
				GARTATRO.WS.Exclude.JsReturnObject returnobj = new GARTATRO.WS.Exclude.JsReturnObject();
				foreach (DataRow dr in FoundDataTable.Rows) {
					var row = new string[] {dr[0].ToString(), dr[1].ToString()};
					returnobj.AddedRows.Add(row);
				}
				Context.ClearError();
				Context.Response.Write(returnobj.GetJson());
			} catch { }
		}


		/// <summary>
		/// Gets the last added team
		/// </summary>
		private static void GetLastTeam() {
			try {
				//Get max team id
				DataTable FoundDataTable = DB.ExecuteDataset("SELECT TOP 1 htblTeams.teamid, htblTeams.teamname FROM htblTeams ORDER BY htblTeams.teamid DESC");
				GARTATRO.WS.Exclude.JsReturnObject returnobj = new GARTATRO.WS.Exclude.JsReturnObject();

				var row = new string[] {FoundDataTable.Rows[0][0].ToString(), FoundDataTable.Rows[0][1].ToString()};
				returnobj.AddedRows.Add(row);

				var Context = System.Web.HttpContext.Current;
				Context.ClearError();
				Context.Response.Write(returnobj.GetJson());
			} catch { }
		}


		#endregion
	}




}
