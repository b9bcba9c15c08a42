/*
 * Handles helpdesk web-service actions for ticket filter tabs, first-run setup, notification
 * acknowledgement and the chosen template category. Each handler reads parameters from the current
 * HTTP request and works on the database or session. It then writes a JsReturnObject as JSON to
 * the page response, and any exception is caught into its Error and Emsg fields. Saved filters
 * live as one row in htblcustomticketfilters plus item rows in htblcustomticketfilteritems. The
 * user's open tabs form a dictionary keyed by position and guarded by TabsLock. Each handler that
 * changes the tabs calls SaveFilterTabs after the change.
 */
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using GARTATRO;
using GARTATRO.CF;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using Newtonsoft.Json;
using System;
namespace GARTATRO.WS {
	#region Helpdesk
	public partial class HelpdeskActions2 {
		#region Helpdesk Filters
		#region SaveFilter
		/// <summary>
		/// Creates or overwrites a saved ticket filter for the current user and puts it into the
		/// requesting tab. It validates the title and the content first, then writes the filter
		/// row, then its item rows, and only after that updates the tab.
		/// </summary>
		private static void SaveFilter() {
			JsReturnObject js = new JsReturnObject();
			Page page = (Page) HttpContext.Current.Handler;
			HttpContext context = HttpContext.Current;
			JavaScriptSerializer serializer = new JavaScriptSerializer();
			try {
				// The key in the user's Tabs dictionary whose entry is replaced by the saved
				// filter at the end.
				int tabID = int.Parse(context.Request["fid"]);
				// A flat string map; the per-category filters inside it are themselves JSON
				// strings, deserialized further down.
				Dictionary<string, string> dict = JsonConvert.DeserializeObject<Dictionary<string, string>>(context.Request[Tr.Do("Save", Tr.TranslationEncoding.None)]);
				// A value of 0 means a new filter is inserted; any other value is the id of an
				// existing filter to overwrite.
				int id = int.Parse(context.Request["overwritefilter"]);
				string title = context.Request["title"];

				// Titles must be unique per user. The filter being overwritten is excluded, so
				// re-saving a filter under its own title passes.
				string varExists = "SELECT filterid FROM htblcustomticketfilters WHERE title = @p1 AND userid = @p2 AND filterid <> @p3";
				IDbDataParameter[] parameters = {
				                                	DB.NewDBParameter("@p1",title),
													DB.NewDBParameter("@p2",User.Current().UserID),
													DB.NewDBParameter("@p3",id)
				                                };
				if (DB.ExecuteDataset(varExists, parameters).Rows.Count > 0) {
					throw new CustomException(Tr.Do("This title is already used", Tr.TranslationEncoding.Html) + "!");
				}

				// A missing key or non-numeric value throws here; the catch below turns that into
				// an error response, so nothing has been written yet.
				int flagged = int.Parse(dict["flagged"]);
				int assigned = int.Parse(dict["assigned"]);
				int unassigned = int.Parse(dict["unassigned"]);
				int related = int.Parse(dict["related"]);
				int spam = int.Parse(dict["isspam"]);
				int slaovertime = int.Parse(dict["slaovertime"]);
				int subscribed = int.Parse(dict["subscribed"]);
				int agentinit = int.Parse(dict["agentinit"]);
				int unanswered = int.Parse(dict["unanswered"]);

				int sort = int.Parse(dict["sort"]);
				string order = dict["order"];
				int top = int.Parse(dict["top"]);

				// Pipe-separated field ids with empty pieces dropped, so "3||7|" yields "3" and
				// "7".
				string[] customfieldsInFilter = dict["customfieldsshown"].Split(new [] { "|" }, StringSplitOptions.RemoveEmptyEntries);

				// The array index doubles as the [type] value written to the item table. Indexes 4
				// (agents) and 5 (clients) are stored on the filter row itself instead.
				Dictionary<string, string>[] statusTypeAgentClient = new Dictionary<string, string>[8];
				statusTypeAgentClient[0] = serializer.Deserialize<Dictionary<string, string>>(dict["statusfilters"]);
				statusTypeAgentClient[1] = serializer.Deserialize<Dictionary<string, string>>(dict["typefilters"]);
				statusTypeAgentClient[2] = serializer.Deserialize<Dictionary<string, string>>(dict["priorityfilters"]);
				statusTypeAgentClient[3] = serializer.Deserialize<Dictionary<string, string>>(dict["teamfilters"]);
				statusTypeAgentClient[4] = serializer.Deserialize<Dictionary<string, string>>(dict["agentfilters"]);
				statusTypeAgentClient[5] = serializer.Deserialize<Dictionary<string, string>>(dict["clientfilters"]);
				statusTypeAgentClient[6] = serializer.Deserialize<Dictionary<string, string>>(dict["sourcefilters"]);
				statusTypeAgentClient[7] = serializer.Deserialize<Dictionary<string, string>>(dict["customfields"]);

				string search = dict["search"];
				// Quotes arrive HTML-encoded from the client and are stored as plain quote
				// characters.
				search = search.Replace("&quot;", "\"");


				DateTime df;
				object datefrom = DBNull.Value;
				// Spaces are removed and a midnight time is appended so the user's date format
				// plus " HH:mm" can parse it. A blank or unparseable value leaves DBNull, meaning
				// no lower bound; the same holds for the upper bound below.
				if (DateTime.TryParseExact(dict["datefrom"].Replace(" ", "") + " 00:00", User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out df)) {
					datefrom = df;
				}
				DateTime dt;
				object dateto = DBNull.Value;
				if (DateTime.TryParseExact(dict["dateto"].Replace(" ", "") + " 00:00", User.Current().DateFormat + " HH:mm", CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal, out dt)) {
					dateto = dt;
				}
				// A filter with no search text, every flag at 0, every category empty, no dates
				// and no shown custom fields is refused. Sort, order and top are not part of this
				// check, so they alone do not make a valid filter.
				if (search == "" && flagged == 0 && assigned == 0 && unassigned == 0 && related == 0 && spam == 0 && slaovertime == 0 && subscribed == 0 && unanswered == 0 && statusTypeAgentClient[0].Count == 0 && statusTypeAgentClient[1].Count == 0
				 && statusTypeAgentClient[2].Count == 0 && statusTypeAgentClient[3].Count == 0 && statusTypeAgentClient[4].Count == 0 && statusTypeAgentClient[5].Count == 0 && statusTypeAgentClient[6].Count == 0 && statusTypeAgentClient[7].Count == 0
				    && datefrom == DBNull.Value && dateto == DBNull.Value && agentinit == 0 && customfieldsInFilter.Length == 0) {
					throw new CustomException(Tr.Do("No filters selected", Tr.TranslationEncoding.Html) + "!");
				}

				// Ownership is checked before anything is deleted, so a failed check leaves the
				// stored filter untouched.
				if (id != 0) { //edit
					int filterid = id;
					string ownerQuery = "SELECT filterid FROM htblcustomticketfilters WHERE filterid = @p1 AND userid = @p2";
					IDbDataParameter[] ownerParameters = {DB.NewDBParameter("@p1",filterid), DB.NewDBParameter("@p2",User.Current().UserID)};
					if (DB.ExecuteDataset(ownerQuery, ownerParameters).Rows.Count == 0) {
						throw new CustomException("You can only overwrite your own filters.");
					}
					// All old item rows are removed and then recreated below, so an edit fully
					// replaces the categories rather than merging them.
					string deleteQuery = "DELETE FROM htblcustomticketfilteritems WHERE filterid = @p1";
					IDbDataParameter[] deleteParameters = {DB.NewDBParameter("@p1",filterid)};
					DB.ExecuteNonQuery(deleteQuery, deleteParameters);

					string updateQuery = @"UPDATE htblcustomticketfilters SET title = @p1, agents = @p2, clients = @p3, flagged = @p4, datefrom = @p5, dateto = @p6, spam = @p7, userid = @p8, 
                                        slaovertime = @p9, assigned = @p10, unassigned  = @p11, related = @p12, subscribed = @p13, agentinit = @p14, [search] = @p15, unanswered = @p16,
                                        [sort] = @p17, [order] = @p18, [top] = @p19 WHERE filterid = @px";
					// Parameters are bound by name, so @px can sit anywhere in the array. Agent
					// and client keys are joined with "//", for example keys 12 and 15 become
					// "12//15".
					IDbDataParameter[] updateParameters = {
					                                    	DB.NewDBParameter("@p1",title),
															DB.NewDBParameter("@p2",string.Join("//", statusTypeAgentClient[4].Keys.ToArray())),
															DB.NewDBParameter("@p3",string.Join("//", statusTypeAgentClient[5].Keys.ToArray())),
															DB.NewDBParameter("@p4",flagged),
															DB.NewDBParameter("@p5",datefrom),
															DB.NewDBParameter("@p6",dateto),
															DB.NewDBParameter("@p7",spam),
															DB.NewDBParameter("@p8",User.Current().UserID),
															DB.NewDBParameter("@p9",slaovertime),
															DB.NewDBParameter("@p10",assigned),
															DB.NewDBParameter("@p11",unassigned),
															DB.NewDBParameter("@p12",related),
															DB.NewDBParameter("@p13",subscribed),
															DB.NewDBParameter("@p14",agentinit),
															DB.NewDBParameter("@p15",search),
															DB.NewDBParameter("@px",filterid),
															DB.NewDBParameter("@p16",unanswered),
															DB.NewDBParameter("@p17",sort),
															DB.NewDBParameter("@p18",order),
															DB.NewDBParameter("@p19",top)
					                                    };
					DB.ExecuteNonQuery(updateQuery, updateParameters);
				} else { //insert
					// Parameter names skip some numbers, but each name in VALUES has a matching
					// entry below, which is all that name binding needs.
					string insertQuery = @"INSERT htblcustomticketfilters (title, agents, clients, flagged, datefrom, dateto, spam, userid, slaovertime, assigned, unassigned, related, subscribed, 
                                        agentinit, [search], unanswered, [sort], [order], [top]) VALUES (@p1, @p3, @p4, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17, @p18, @p19, @p20, @p21)";
					IDbDataParameter[] insertParameters = {
					                                      	DB.NewDBParameter("@p1",title),
					                                      	DB.NewDBParameter("@p3",string.Join("//", statusTypeAgentClient[4].Keys.ToArray())),
					                                      	DB.NewDBParameter("@p4",string.Join("//", statusTypeAgentClient[5].Keys.ToArray())),
															DB.NewDBParameter("@p6",flagged),
															DB.NewDBParameter("@p7",datefrom),
															DB.NewDBParameter("@p8",dateto),
															DB.NewDBParameter("@p9",spam),
															DB.NewDBParameter("@p10",User.Current().UserID),
															DB.NewDBParameter("@p11",slaovertime),
															DB.NewDBParameter("@p12",assigned),
															DB.NewDBParameter("@p13",unassigned),
															DB.NewDBParameter("@p14",related),
															DB.NewDBParameter("@p15",subscribed),
															DB.NewDBParameter("@p16",agentinit),
															DB.NewDBParameter("@p17",search),
															DB.NewDBParameter("@p18",unanswered),
															DB.NewDBParameter("@p19",sort),
															DB.NewDBParameter("@p20",order),
															DB.NewDBParameter("@p21",top)};
					// ExecuteInsert writes the new filter id into id, which the item inserts and
					// the tab update below depend on.
					DB.ExecuteInsert(insertQuery, out id, insertParameters);
				}

				for (int i = 0; i < 8; i++) {
					// Each key/value pair becomes one item row with the category index as its
					// type; an empty category writes nothing.
					if (i != 4 && i != 5) { //for agents and clients we already did it
						foreach (KeyValuePair<string, string> pair in statusTypeAgentClient[i]) {
							string insertFilterItemQuery = "INSERT htblcustomticketfilteritems (filterid, [type], itemid, [value]) VALUES (@p1,@p2,@p3,@p4)";
							IDbDataParameter[] insertFilterItemParams = {
							                                            	DB.NewDBParameter("@p1",id),
							                                            	DB.NewDBParameter("@p2",i),
							                                            	DB.NewDBParameter("@p3",pair.Key),
							                                            	DB.NewDBParameter("@p4",pair.Value)
							                                            };
							DB.ExecuteNonQuery(insertFilterItemQuery, insertFilterItemParams);
						}
					}
				}

				// Shown custom fields are stored as item rows of type ShownCustomField with no
				// value column.
				foreach (string fieldid in customfieldsInFilter) {
					string insertFilterItemQuery = "INSERT htblcustomticketfilteritems (filterid, [type], itemid) VALUES (@p1,@p2,@p3)";
					IDbDataParameter[] insertFilterItemParams = {
					                                            	DB.NewDBParameter("@p1", id),
					                                            	DB.NewDBParameter("@p2", (int)Enums.FilterType.ShownCustomField),
					                                            	DB.NewDBParameter("@p3", fieldid),
					                                            };
					DB.ExecuteNonQuery(insertFilterItemQuery, insertFilterItemParams);
				}

				// The tab entry is replaced and persisted under TabsLock so concurrent tab changes
				// by the same user cannot interleave.
				lock (User.Current().TabsLock) {
					var tabs = User.Current().Tabs;
					tabs[tabID] = AddSessionFilter(id);
					User.Current().Tabs = tabs;
					SaveFilterTabs();
				}
				// The client receives the filter id (new or existing) and its title.
				js.AddedRows.Add(new[] {id.ToString(), title});
			} catch (Exception e) {
				ErrorLogging.LogToFile(e);
				js.Error = true;
				js.Emsg = e.Message;
			}
			page.Response.Write(js.GetJson());
		}
		#endregion
		
		#region DeleteFilter
		/// <summary>
		/// Deletes a saved filter, then removes its tab and renumbers the remaining tabs. Users
		/// without EditConfiguration may only delete their own filters, and never global ones.
		/// </summary>
		private static void DeleteFilter() {
			JsReturnObject js = new JsReturnObject();
			Page page = (Page)HttpContext.Current.Handler;
			HttpContext context = HttpContext.Current;
			try {
				int filterid = int.Parse(context.Request["id"]);
				int tabid = int.Parse(context.Request["fid"]);

				if (!User.Current().IsInRole(Permission.EditConfiguration)) {
					string varIsGlobal = "SELECT userid FROM htblcustomticketfilters WHERE filterid = @p1";
					IDbDataParameter[] parameters = {DB.NewDBParameter("@p1", filterid)};
					// DBNull converts to an empty string, so an empty owner means a filter row
					// with no userid, which is treated as global.
					string owner = DB.ExecuteScalar(varIsGlobal, parameters).ToString();
					if (owner == "") {
						throw new CustomException("Only someone with helpdesk configuration access can delete a global filter.");
					}
					if (owner != User.Current().UserID.ToString()) {
						throw new CustomException("You can only delete your own filters.");
					}
				}

				string deleteQuery = "DELETE FROM htblcustomticketfilters WHERE filterid=@p1";
				IDbDataParameter[] deleteParameters = {DB.NewDBParameter("@p1",filterid)};
				DB.ExecuteNonQuery(deleteQuery, deleteParameters);
				
				lock (User.Current().TabsLock) {
					// The requested tab is removed first. If none remain, a single tab 0 with
					// filter 0 is created.
					User.Current().Tabs.Remove(tabid);
					if (User.Current().Tabs.Count == 0) {
						User.Current().Tabs.Add(0, AddSessionFilter(0));
					} else {
						Dictionary<int, DataRow> newTabs = new Dictionary<int, DataRow>();
						int index = 0;
						// The remaining tabs are walked in sortorder, and any other tab showing
						// the deleted filter is dropped as well. Keys and sortorder are renumbered
						// from 0, so tabs 0, 1 and 2 with tab 1 deleted become tabs 0 and 1.
						foreach (KeyValuePair<int, DataRow> pair in from pair in User.Current().Tabs.AsEnumerable() orderby pair.Value["sortorder"] select pair) {
							if (pair.Value["filterid"].ToString() != filterid.ToString()) {
								DataRow row = pair.Value;
								row["sortorder"] = index;
								newTabs.Add(index++, row);
							}
						}
						User.Current().Tabs = newTabs;
					}
				}
				
				// Ticket counts are refreshed for the new tab set before the tabs are persisted.
				User.Current().Cache.RefreshTabsTicketCount(false, false);
				SaveFilterTabs();
			} catch (Exception e) {
				ErrorLogging.LogToFile(e);
				js.Error = true;
				js.Emsg = e.Message;
			}
			page.Response.Write(js.GetJson());
		}
		#endregion
		
		#region SortTabs
		/// <summary>
		/// Reorders the user's tabs from a comma-separated list of current tab keys and renumbers
		/// them from 0 in that order.
		/// </summary>
		private static void SortTabs() {
			JsReturnObject js = new JsReturnObject();
			Page page = (Page)HttpContext.Current.Handler;
			HttpContext context = HttpContext.Current;
			try {
				lock (User.Current().TabsLock) {
					Dictionary<int, DataRow> newTabs = new Dictionary<int, DataRow>();
					Dictionary<int, DataRow> tabs = User.Current().Tabs;
					// For example "2,0,1" makes old tab 2 key 0, old tab 0 key 1 and old tab 1 key
					// 2.
					string[] ids = context.Request["order"].Split(',');
					int index = 0;
					foreach (var id in ids) {
						int intid = int.Parse(id);
						// Unknown keys are skipped. Tabs missing from the list are not carried
						// into the new dictionary.
						if (tabs.ContainsKey(intid)) {
							var row = tabs[intid];
							row["sortorder"] = index;
							newTabs.Add(index++, row);
						}
					}
					User.Current().Tabs = newTabs;
				}
				User.Current().Cache.RefreshTabsTicketCount(false, false);
				SaveFilterTabs();
			} catch (Exception e) {
				ErrorLogging.LogToFile(e);
				js.Error = true;
				// A fixed message is returned instead of the exception text, asking the user to
				// refresh.
				js.Emsg = "Something went wrong with the helpdesk tabs.<br> Please refresh before using the helpdesk tabs again.";
			}
			page.Response.Write(js.GetJson());
		}
		#endregion
		#endregion

		#region DataCollectionHelpdeskConfig

		/// <summary>
		/// Applies the helpdesk first-run setup form. It can make the current user the first agent
		/// with admin access to every team, create a mail account linked to every team, choose the
		/// mail scan server and add creation history for tickets that lack it. Afterwards it clears
		/// the first-run flag.
		/// </summary>
		private static void DataCollectionHelpdeskConfig()
		{
			HttpContext context = HttpContext.Current;
			JsReturnObject js = new JsReturnObject();
			Page page = (Page)HttpContext.Current.Handler;
			try
			{
				bool isAgent = User.Current().IsAgent();
				// Agent creation only happens when the current user is not an agent and the agents
				// table is empty.
				bool init = !isAgent && DB.ExecuteDataset("SELECT agentid FROM htblagents").Rows.Count == 0;

				string teamjson = context.Request["dsend"];
				// The mail account is set up only when the "noaccnow" checkbox is not "on" and the
				// dsend value contains "y".
				bool setupMailAccount = context.Request["noaccnow"] != "on" && teamjson.Contains("y");
				DataTable teamlist = DB.ExecuteDataset(
					"SELECT teamid FROM htblteams");

				//INITIAL - Create agent
				#region
				if (init && teamjson.Contains("x"))
				{
					// The user gets the first role row returned, or a null role if tsysroles is
					// empty.
					DataTable roles = DB.ExecuteDataset("SELECT TOP 1 roleid FROM tsysroles");
					const string varUpdate = "UPDATE htblUsers SET roleid = @roleid WHERE userid = @userid";
					IDbDataParameter[] parameteres = { 
					                               	DB.NewDBParameter("@userid", User.Current().UserID),
													DB.NewDBParameter("@roleid", (roles.Rows.Count > 0) ? roles.Rows[0]["roleid"] : DBNull.Value)
					                               };
					DB.ExecuteNonQuery(varUpdate,parameteres);

					string insertAgentQuery = "INSERT htblAgents (userid,active) VALUES (@p1,1)";
					IDbDataParameter[] insertAgentParameters = {DB.NewDBParameter("@p1",User.Current().UserID)};
					int agentid;
					// ExecuteInsert outputs the new agent id, which the config row, team links and
					// the user object below all use.
					DB.ExecuteInsert(insertAgentQuery, out agentid, insertAgentParameters);

					string insertAgentConfigQuery = "INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)";
					IDbDataParameter[] insertAgentConfigParameters = {DB.NewDBParameter("@p1",agentid)};
					DB.ExecuteNonQuery(insertAgentConfigQuery, insertAgentConfigParameters);

					// The new agent joins every existing team with Admin access.
					foreach (DataRow team in teamlist.Rows)
					{
						string insertAgentTeamsQuery = "INSERT htblagentteam (agentid,teamid,webroleid) VALUES (@p1,@p2,@p3)";
						IDbDataParameter[] insertAgentTeamsParameters = {
						                                                	DB.NewDBParameter("@p1", agentid),
																			DB.NewDBParameter("@p2", team["teamid"]),
																			DB.NewDBParameter("@p3", (int)AgentAccessLevel.Admin)
						                                                };
						DB.ExecuteNonQuery(insertAgentTeamsQuery, insertAgentTeamsParameters);
					}
					// The in-memory user, agent and team data are refreshed, and the cached open
					// tabs are cleared so they are rebuilt for the new agent.
					User.Current().AgentID = agentid;
					AgentController.UpdateAgent(agentid);
					TeamController.UpdateAllTeams();
					context.Session["opentabs"] = null;
					
					string sqlQuery = "SELECT * FROM htblagentconfig WHERE agentid = @p1";
					IDbDataParameter[] parameters2 = {DB.NewDBParameter("@p1",User.Current().AgentID)};
					DataTable config = DB.ExecuteDataset(sqlQuery, parameters2);
					
					// If no config row is found, one is inserted and the session copy gets a new
					// row with every column set to 1.
					if (config.Rows.Count == 0) {
						const string sqlQuerry = "INSERT htblagentconfig ([agentid],[emailonassigned],[emailonagentupdate],[emailonclientupdate],[emailonstatechange],[emailonmyupdate],[emailoncreation]) VALUES (@p1,0,0,0,0,0,0)";
						IDbDataParameter[] parameters = {DB.NewDBParameter("@p1",User.Current().AgentID)};
						DB.ExecuteNonQuery(sqlQuerry, parameters);
						
						config.Rows.Add(config.NewRow());
						
						foreach (DataColumn col in config.Columns) {
							config.Rows[0][col.ColumnName] = 1;
						}
					}
					
					context.Session["agentconfig"] = config;
					// UserID is converted through its string form to obtain the int this call
					// takes.
					HelpdeskUsersActions.AddDefaultCustomerFilters(int.Parse(User.Current().UserID.ToString()));
				}
				#endregion

				//SMTP SERVER
				#region
				if (setupMailAccount)
				{
					string serversmtp = context.Request["SMTPserver"];
					string servermail = context.Request["mailserver"];
					string address = context.Request["address"];
					string displayname = context.Request["displayname"];
					// HTML checkboxes post "on" when ticked and nothing when not, so a missing
					// value counts as 0.
					int ssl = (context.Request["ssl"] ?? "") == "on" ? 1 : 0;
					int authentication = (context.Request["authentication"] ?? "") == "on" ? 1 : 0;
					string username = context.Request["username"] ?? "";
					string password = context.Request["password"] ?? "";
					// The port values are parsed with int.Parse, so an empty or non-numeric port
					// throws and stops the remaining setup steps.
					int serversmtpport = int.Parse(context.Request["SMTPport"]);
					int serverport = int.Parse(context.Request["serverport"]);
					int active = 1;
					int protocol = 2;
					string inboxfolders = context.Request["inboxfolders"] ?? "";
					string archivefolder = context.Request["archivefolder"] ?? "";
					string trashfolder = context.Request["ignoredfolder"] ?? "";
					string aliases = context.Request["aliases"] ?? "";
					// Newlines and semicolons both separate aliases and empty entries are dropped,
					// so "one\r\ntwo;;three" becomes "one;two;three".
					aliases = string.Join(";", aliases.Split(new [] { Environment.NewLine, ";" }, StringSplitOptions.RemoveEmptyEntries));
					
					// The password is encrypted with the application-wide cipher, and the cipher's
					// key hash is stored with it in PasswordKeyHash.
					CredentialEncryption encrypt = (CredentialEncryption) context.Application["CredentialEncryption"];
					var encryptor = encrypt.GetCipher();
					int? passwordHash = encrypt.credentialEncryptionHash;
					
					string insertQuery = @"INSERT INTO htblemailaccounts(SMTPserver, incomingmailserver, address,displayname,ssl, authentication, username, password, SMTPport, serverport, [default], protocol, inboxfolders, archivefolder, trashfolder, aliases, PasswordKeyHash) 
                                    VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@hash)";
					IDbDataParameter[] parameters = {
					                                	DB.NewDBParameter("@p1",serversmtp),
														DB.NewDBParameter("@p2",servermail),
														DB.NewDBParameter("@p3",address),
														DB.NewDBParameter("@p4",displayname),
														DB.NewDBParameter("@p5",ssl),
														DB.NewDBParameter("@p6",authentication),
														DB.NewDBParameter("@p7",username),
														DB.NewDBParameter("@p8",encryptor.Encrypt(password)),
														DB.NewDBParameter("@p9",serversmtpport),
														DB.NewDBParameter("@p10",serverport),
														DB.NewDBParameter("@p11",active),
														DB.NewDBParameter("@p12",protocol),
														DB.NewDBParameter("@p13",inboxfolders),
														DB.NewDBParameter("@p14",archivefolder),
														DB.NewDBParameter("@p15",trashfolder),
														DB.NewDBParameter("@p16",aliases),
														DB.NewDBParameter("@hash",(object) passwordHash)};
					int accountid;
					DB.ExecuteInsert(insertQuery, out accountid, parameters);

					// The new account is linked to every team.
					foreach (DataRow team in teamlist.Rows)
					{
						string insertEmailAccountQuery = "INSERT htblemailaccountsteams (teamid,accountid) VALUES (@p1,@p2)";
						IDbDataParameter[] insertEmailAccountParams = {
						                                              	DB.NewDBParameter("@p1", team["teamid"]),
																		DB.NewDBParameter("@p2", accountid)
						                                              };
						DB.ExecuteNonQuery(insertEmailAccountQuery, insertEmailAccountParams);
					}
				}
				#endregion

				//Scan server
				#region
				if (context.Request["scanserver"] != null)
				{
					// With a scan server given, every server's flag is cleared and then only that
					// server is set. Otherwise every server is flagged.
					DB.ExecuteNonQuery("UPDATE tsysASServers SET mailserver = 0");
					string updateASServerQuery = "UPDATE tsysASServers SET mailserver = 1 WHERE Servername = @p1";
					IDbDataParameter[] updateASServerParams = {DB.NewDBParameter("@p1",context.Request["scanserver"])};
					DB.ExecuteNonQuery(updateASServerQuery, updateASServerParams);
				}
				else
				{
					DB.ExecuteNonQuery("UPDATE tsysASServers SET mailserver = 1");
				}
				#endregion

				//HISTORY
				#region
				DataTable hlist = DB.ExecuteDataset("SELECT * FROM htblticket WHERE htblticket.ticketid NOT IN (SELECT ticketid FROM htblhistory)");
				string updateTicketQuery = "UPDATE htblticket SET fromuserid = @p1 WHERE fromuserid IS NULL";
				IDbDataParameter[] updateTicketParams = {DB.NewDBParameter("@p1",User.Current().UserID)};
				DB.ExecuteNonQuery(updateTicketQuery, updateTicketParams);
				foreach (DataRow row in hlist.Rows)
				{
					var historyValues = new Dictionary<HistoryItem, object>
					                    	{
					                    		{HistoryItem.TeamID, 1}
					                    	};

					HistoryController.InsertHistory(HistoryType.TicketCreated, (int)(row["ticketid"] ?? 0), historyValues);
				}
				#endregion
			}
			catch (Exception e)
			{
				ErrorLogging.LogToFile(e);
				js.Error = true;
				js.Emsg = e.Message;
			}

			//FIRSTRUN to false
			#region
			DB.ExecuteNonQuery("UPDATE htblsetup set firstrun = 0");
			General.RepairDBForSqlCe();
			#endregion
			page.Response.Write(js.GetJson());
		}

		#endregion
		
		#region HelpdeskHistoryUpdate
		/// <summary>
		/// Marks one notification as read and returns the user's remaining notification count.
		/// </summary>
		private static void HelpdeskHistoryUpdate() {
			JsReturnObject js = new JsReturnObject();
			HttpContext context = HttpContext.Current;
			
			try {
				int historyid;
				// TryParse leaves 0 for a missing or non-numeric id, which skips the marking and
				// only returns the count.
				int.TryParse(context.Request["id"], out historyid);
				JsHelpdeskCache hd = User.Current().Cache;
				if (historyid != 0) {
					#region
					//Remember which histories have been checked, so that we dont create a useless cacheupdate
					try {
						const string varInsert = "INSERT htblnotificationschecked (userid, histid) VALUES (@p1, @p2)";
						IDbDataParameter[] parameters = {DB.NewDBParameter("@p1",User.Current().UserID),DB.NewDBParameter("@p2",historyid)};
						DB.ExecuteNonQuery(varInsert,parameters);
					} catch (Exception) {
						//Ignored because of errors with multiple insert
					}

					// The session flag is set and the notification removed from the cache even
					// when the insert above failed.
					context.Session["hdcacheupdate"] = true;
					hd.RemoveNotification(historyid);
					#endregion
				}
				// The count reflects the cache after any removal above.
				js.AddedRows.Add(new [] {hd.NotificationCount.ToString()});
			} catch (Exception e) {
				// CustomException messages go to the client without being logged; other exceptions
				// are logged together with the raw id.
				if (e.GetType() != typeof (CustomException)) {
					ErrorLogging.LogToFile(e, "HistoryID: " + context.Request["id"]);
				}
				js.Error = true;
				js.Emsg = e.Message;
			}
			Page page = (Page)HttpContext.Current.Handler;
			page.Response.Write(js.GetJson());
		}
		#endregion

		#region Helpdesk templates categories

		/// <summary>
		/// Stores the selected template category in the session.
		/// </summary>
		private static void SetHelpdeskTemplateCategory()
		{
			Page page = (Page)HttpContext.Current.Handler;
			HttpContext context = HttpContext.Current;
			JsReturnObject js = new JsReturnObject();
			try
			{
				// The raw request string is stored as is, so a missing "cid" stores null.
				context.Session["hdtemplatescategory"] = context.Request["cid"];
			}
			catch (Exception e)
			{
				ErrorLogging.LogToFile(e);
				js.Error = true;
				js.Emsg = e.Message;
			}
			page.Response.Write(js.GetJson());
		}

		#endregion
	}
	#endregion
}
