/*
 * Handles form posts that add or delete scanning exclusions and that add scanning targets.
 * AddExclusion branches on the "exclusions" form value into five kinds: computer, domain, asset
 * type, IP address or range, and event source with ID. For the kinds kept per scan server, it
 * checks every targeted server for an existing entry and inserts only when none is found anywhere.
 * DeleteExclusion removes one entry of a given kind, either for one server or for all of them.
 * GetExclusionServerNames summarizes which servers hold an entry, and AddScanningTarget dispatches
 * on a numeric target type to other handlers; the three request handlers write a JSON result
 * object to the page response, turning exceptions from their try blocks into Error and Emsg.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
	public static partial class ScanningServerActions
	{
		/// <summary>
		/// Reads every input from the current request rather than from parameters. All kinds except
		/// asset type and event ignore reject duplicates by returning a warning in Emsg with Error
		/// set, not by throwing. On success Emsg stays unset, and the update and audit calls run
		/// after the inserts.
		/// </summary>
		internal static void AddExclusion()
		{
			Page page = (Page)System.Web.HttpContext.Current.Handler;
			HttpContext thisContext = HttpContext.Current;
			JsReturnObject retObj = new JsReturnObject();
			try
			{
				// check if the checkbox 'Apply globally' was checked
				var global = thisContext.Request["isGlobal"] == "on" ? true : false;
				var warning = "";
				var comment = thisContext.Request["comment"].Trim();
				var exclude = thisContext.Request["excludewindows"];
				var domainName = thisContext.Request["domainName"];
				// Every scan server row is loaded once and reused by every loop below. A row
				// counts as targeted when the global checkbox is on or the request carries "on" in
				// the field "server" plus that row's ServerName.
				var scanservers = DB.ExecuteDataset("SELECT ServerName FROM tsysASServers");
				var dups = new List<string>();
				if (!global)
				{
					// The server selection is only enforced when more than one scan server exists;
					// with a single server no choice is demanded here.
					if (scanservers.Rows.Count > 1)
					{
						var scanServerSelected = false;
						foreach (DataRow row in scanservers.Rows)
						{
							if (thisContext.Request["server" + row["ServerName"]] == "on")
							{
								scanServerSelected = true;
								break;
							}
						}
						if (!scanServerSelected)
							throw new Exception("* No scanserver selected.");
					}
				}
				// 1 = Windows (specific) computer
				if (thisContext.Request["exclusions"] == "1")
				{
					// When the checksum does not match the submitted computer name, this branch
					// writes nothing, and the untouched response object is sent at the end.
					if (General.ValidChecksum(thisContext.Request["chksm"], exclude))
					{
						exclude = exclude.Trim();
						// check for duplicates
						foreach (DataRow row in scanservers.Rows)
						{
							// The duplicate pass runs over the same targeted servers as the insert
							// pass below, so both passes see the same set.
							if (global || thisContext.Request["server" + row["ServerName"]] == "on")
							{
								var strSql = "SELECT AssetName FROM TsysDonotscan WHERE Servername = @ServerName AND Assetname=@Assetname";
								var parameters = new IDbDataParameter[]
								{
									DB.NewDBParameter("@ServerName", row["ServerName"].ToString()),
									DB.NewDBParameter("@Assetname", exclude)
								};
								if (DB.ExecuteScalar(strSql, parameters) != null)
									dups.Add(row["ServerName"].ToString());
							}
						}

						// A duplicate on any targeted server blocks the insert for all of them.
						// With one server in total the message is plain; otherwise the duplicate
						// server names are joined into an HTML list, e.g. dups ["A","B"] gives
						// "<li>A</li><li>B</li></ul>" after the opening tags.
						if (dups.Count > 0)
						{
							if (scanservers.Rows.Count == 1)
							{
								warning = "This computer is already excluded.";
							}
							else
							{
								warning = "This computer is already exluded for the following scanservers: <ul style=\"margin: 5px 0px 0px 0px;\"><li>";
								warning += string.Join("</li><li>", dups) + "</li></ul>";
							}
						}
						else
						{
							// One row is inserted per targeted server, so a global exclusion over
							// three servers adds three rows that share the same name and comment.
							foreach (DataRow row in scanservers.Rows)
							{
								if (global || thisContext.Request["server" + row["ServerName"]] == "on")
								{
									// specific computer
									var strSql = "INSERT INTO TsysDonotscan(AssetName, Comment, ServerName) VALUES(@p1, @p2,@p3)";
									var parameters = new IDbDataParameter[]
									{
										DB.NewDBParameter("@p1", exclude),
										DB.NewDBParameter("@p2", comment),
										DB.NewDBParameter("@p3", row["ServerName"])
									};
									DB.ExecuteNonQuery(strSql, parameters);
								}
							}
						}

						// The update call and the audit entry only happen when no duplicate
						// warning was built.
						if (string.IsNullOrEmpty(warning))
						{
							Controllers.UpdateController.Update(UpdateItem.DoNotScan);
							AuditLog.Log(2, "Added Exclusion of type 'Windows computer'. (Scanning exclusions)",
								User.Current());
						}
						else
						{
							retObj.Error = true;
							retObj.Emsg = warning;
						}
					}
				}
				// 2 = Domain
				else if (thisContext.Request["exclusions"] == "2")
				{
					// The domain branch mirrors the computer branch: checksum, trim, a duplicate
					// check per targeted server, then either a warning or one insert per server.
					if (General.ValidChecksum(thisContext.Request["chksm"], domainName))
					{
						domainName = domainName.Trim();

						foreach (DataRow row in scanservers.Rows)
						{
							if (global || thisContext.Request["server" + row["ServerName"]] == "on")
							{
								var strSql = "SELECT DomainName FROM tsysDomainExclude WHERE Servername = @ServerName AND DomainName = @DomainName";
								var parameters = new IDbDataParameter[]
								{
									DB.NewDBParameter("@ServerName", row["ServerName"].ToString()),
									DB.NewDBParameter("@DomainName", domainName)
								};
								if (DB.ExecuteScalar(strSql, parameters) != null)
									dups.Add(row["ServerName"].ToString());
							}
						}
						if (dups.Count > 0)
						{
							if (scanservers.Rows.Count == 1)
							{
								warning = "This domain is already excluded.";
							}
							else
							{
								warning = "This domain is already exluded for the following scanservers:<ul style=\"margin: 5px 0px 0px 0px;\"><li>";
								warning += string.Join("</li><li>", dups) + "</li></ul>";
							}
						}
						else
						{
							foreach (DataRow row in scanservers.Rows)
							{
								if (global || thisContext.Request["server" + row["ServerName"]] == "on")
								{
									var strSql = "INSERT INTO tsysDomainExclude(ServerName, DomainName, Comment) VALUES(@p1, @p2, @p3)";
									var parameters = new IDbDataParameter[]
									{
										DB.NewDBParameter("@p1", row["ServerName"]),
										DB.NewDBParameter("@p2", domainName),
										DB.NewDBParameter("@p3", comment)
									};
									// execute DB insert
									DB.ExecuteNonQuery(strSql, parameters);
								}
							}
						}

						if (string.IsNullOrEmpty(warning))
						{
							Controllers.UpdateController.Update(UpdateItem.DomainExclusions);
							AuditLog.Log(2, "Added Exclusion of type 'Domain exclusion'. (Scanning exclusions)",
								User.Current());
						}
						else
						{
							retObj.Error = true;
							retObj.Emsg = warning;
						}
					}
				}
				// 3 = assettype
				else if (thisContext.Request["exclusions"] == "3")
				{
					// The asset types arrive as one comma-separated list, and empty entries are
					// dropped, so "3,,7" yields ["3","7"] and an empty or missing value yields
					// none.
					var excludedTypes = (thisContext.Request["excludedTypes"] ?? "").Trim();
					var exTypes = excludedTypes.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);

					if (exTypes.Length == 0)
						throw new CustomException("* " + Tr.Do("Select at least one asset type", Tr.TranslationEncoding.Html), "");

					// Check for duplicates
					for (int i = 0; i < exTypes.Length; i++)
					{
						var sql = "select AssetType, AssetTypename, AssetTypeIcon16 from tsysAssetTypes where AssetType = @assettype";
						var parameters = new IDbDataParameter[]
						{
							DB.NewDBParameter("@assettype", exTypes[i])
						};
						// This lookup is only used to supply the asset type's display name for the
						// warning list.
						var asset = DB.ExecuteDataset(sql, parameters);
						foreach (DataRow row in scanservers.Rows)
						{
							if (global || thisContext.Request["server" + row["ServerName"]] == "on")
							{
								var strSql = "SELECT AssetType FROM tsysAssetTypeExclude WHERE AssetType = @assettype AND ServerName = @ScanServer";
								var parameters2 = new IDbDataParameter[]
								{
									DB.NewDBParameter("@assettype", exTypes[i]),
									DB.NewDBParameter("@ScanServer", row["ServerName"])
								};
								var existing = DB.ExecuteDataset(strSql, parameters2);
								if (existing.Rows.Count > 0)
								{
									// Rows[0] is read without a row count check, so this step
									// expects the submitted asset type to exist in tsysAssetTypes.
									dups.Add(asset.Rows[0]["AssetTypename"].ToString());
									// Stopping at the first server that already has this type
									// keeps each type name in dups at most once, even when it is
									// excluded on several servers.
									break;
								}
							}
						}
					}
					// All-or-nothing: if any selected type is already excluded on any targeted
					// server, none of the selected types is inserted.
					if (dups.Count > 0)
					{
						warning = "The following asset types are already excluded for the selected scanservers:<ul style=\"margin: 5px 0px 0px 0px;\"><li>";
						warning += string.Join("</li><li>", dups) + "</li></ul>";
						retObj.Error = true;
						retObj.Emsg = warning;
					}
					else
					{
						// Insert pass: one row for each pair of selected type and targeted server,
						// e.g. 2 types on 3 servers gives 6 rows.
						for (int i = 0; i < exTypes.Length; i++)
						{
							var sql = "select AssetType, AssetTypename, AssetTypeIcon16 from tsysAssetTypes where AssetType = @assettype";
							var parameters = new IDbDataParameter[]
							{
								DB.NewDBParameter("@assettype", exTypes[i])
							};
							var asset = DB.ExecuteDataset(sql, parameters);
							foreach (DataRow row in scanservers.Rows)
							{
								if (global || thisContext.Request["server" + row["ServerName"]] == "on")
								{
									string strSql = "insert into tsysAssetTypeExclude(AssetType, ServerName, Comment) VALUES(@assettype,@ScanServer, @Comment)";
									var parameters2 = new IDbDataParameter[]
									{
										DB.NewDBParameter("@assettype", exTypes[i]),
										DB.NewDBParameter("@ScanServer", row["ServerName"]),
										DB.NewDBParameter("@Comment", comment)
									};
									DB.ExecuteNonQuery(strSql, parameters2);
								}
							}
						}
						Controllers.UpdateController.Update(UpdateItem.AssetTypeExclusions);
						AuditLog.Log(2,
							"Added Exclusion of type 'Assettype exclusion'. (Scanning exclusions)",
							User.Current());
					}
				}
				// 4 = IP Address
				else if (thisContext.Request["exclusions"] == "4")
				{
					//check if it's a valid checksum
					if (General.ValidChecksum(thisContext.Request["chksm"], thisContext.Request["IPaddress"]))
					{
						var exclude1 = "";
						// A dash separates a range's start and end; with no dash the value is
						// treated as one address in the else branch.
						var ips = thisContext.Request["IPaddress"].Split('-');
						// remove leading zeros from the ip addresses
						if (ips.Length > 1)
						{
							var ip1 = Regex.Replace(ips[0], "0*([0-9]+)", "${1}");
							var ip2 = Regex.Replace(ips[1], "0*([0-9]+)", "${1}");
							// Each side must split into exactly four dot parts, and each part must
							// parse as an int, be at most four characters long and be no greater
							// than 255. So "0010" passes, while "256" or "1.2.3" throws.
							if (ips[0].Split('.').Length == 4 && ips[1].Split('.').Length == 4)
							{
								foreach (var part in ips[0].Split('.'))
								{
									if (!int.TryParse(part, out var r))
										throw new CustomException("Please enter a valid IP v4 range.", "");
									if (part.Length > 4)
										throw new CustomException("Please enter a valid IP v4 range.", "");
									if (int.Parse(part) > 255)
										throw new CustomException("Please enter a valid IP v4 range.", "");
								}
								foreach (var part in ips[1].Split('.'))
								{
									if (!int.TryParse(part, out var r))
										throw new CustomException("Please enter a valid IP v4 range.", "");
									if (part.Length > 4)
										throw new CustomException("Please enter a valid IP v4 range.", "");
									if (int.Parse(part) > 255)
										throw new CustomException("Please enter a valid IP v4 range.", "");
								}

							}
							else
							{
								throw new CustomException("Please enter a valid IP v4 range.", "");
							}

							if (int.Parse(ips[0].Split('.')[0]) > int.Parse(ips[1].Split('.')[0]))
								throw new CustomException("The end IP should be bigger than the start IP of the range", "");
							if (int.Parse(ips[0].Split('.')[0]) == int.Parse(ips[1].Split('.')[0]))
							{
								if (int.Parse(ips[0].Split('.')[1]) > int.Parse(ips[1].Split('.')[1]))
									throw new CustomException("The end IP should be bigger than the start IP of the range", "");
							}
							if (int.Parse(ips[0].Split('.')[0]) == int.Parse(ips[1].Split('.')[0]))
							{
								if (int.Parse(ips[0].Split('.')[1]) == int.Parse(ips[1].Split('.')[1]))
								{
									if (int.Parse(ips[0].Split('.')[2]) > int.Parse(ips[1].Split('.')[2]))
										throw new CustomException("The end IP should be bigger than the start IP of the range", "");
								}
							}
							if (int.Parse(ips[0].Split('.')[0]) == int.Parse(ips[1].Split('.')[0]))
							{
								if (int.Parse(ips[0].Split('.')[1]) == int.Parse(ips[1].Split('.')[1]))
								{
									if (int.Parse(ips[0].Split('.')[2]) == int.Parse(ips[1].Split('.')[2]))
									{
										if (int.Parse(ips[0].Split('.')[3]) > int.Parse(ips[1].Split('.')[3]))
											throw new CustomException("The end IP should be bigger than the start IP of the range", "");
									}
								}
							}
							exclude1 = (ip1 + "-" + ip2).Trim();
						}
						else
						{
							// A single address gets the same zero stripping and per-part
							// validation as each side of a range.
							var ip = Regex.Replace(ips[0], "0*([0-9]+)", "${1}");
							if (ips[0].Split('.').Length == 4)
							{
								foreach (var part in ips[0].Split('.'))
								{
									if (!int.TryParse(part, out var r))
										throw new CustomException("Please enter a valid IP v4 range.", "");
									if (part.Length > 4)
										throw new CustomException("Please enter a valid IP v4 range.", "");
									if (int.Parse(part) > 255)
										throw new CustomException("Please enter a valid IP v4 range.", "");
								}
							}
							else
							{
								throw new CustomException("Please enter a valid IP v4 range.", "");
							}

							exclude1 = ip.Trim();
						}

						//check for existing
						foreach (DataRow row in scanservers.Rows)
						{
							if (global || thisContext.Request["server" + row["ServerName"]] == "on")
							{
								var strSql = "SELECT Servername FROM tsysIPExclude WHERE Servername = @p1 AND IPaddress = @p2";
								var parameters = new IDbDataParameter[]
								{
									DB.NewDBParameter("@p1", row["ServerName"]),
									DB.NewDBParameter("@p2", exclude1)
								};
								var existing = DB.ExecuteDataset(strSql, parameters);
								if (existing.Rows.Count > 0)
								{
									dups.Add(row["ServerName"].ToString());
								}
							}
						}

						// As with the other kinds, a match on any targeted server blocks the
						// insert on every server.
						if (dups.Count == 0)
						{
							foreach (DataRow row in scanservers.Rows)
							{
								if (global || thisContext.Request["server" + row["ServerName"]] == "on")
								{
									var strSql = "INSERT INTO tsysIPExclude(Servername, IPaddress, Comment) VALUES(@p1,@p2,@p3)";
									var parameters = new IDbDataParameter[]
									{
										DB.NewDBParameter("@p1", row["ServerName"]),
										DB.NewDBParameter("@p2", exclude1),
										DB.NewDBParameter("@p3", comment)
									};
									DB.ExecuteNonQuery(strSql, parameters);
								}
							}
							Controllers.UpdateController.Update(UpdateItem.IpExcluxions);
							AuditLog.Log(2, "Added Exclusion of type 'IP Address exclusion'. (Scanning exclusions)",
								User.Current());
						}
						else
						{
							if (scanservers.Rows.Count > 1)
							{
								// The wording picks "IP range" or "IP address" by whether the
								// stored value contains a dash.
								warning = "This " + (exclude1.Contains('-') ? "IP range" : "IP address") + " is already exluded for the following scanservers:<ul style=\"margin: 5px 0px 0px 0px;\"><li>";
								warning += string.Join("</li><li>", dups) + "</li></ul>";
							}
							else
								warning = "This " + (exclude1.Contains('-') ? "IP range" : "IP address") + " is already exluded.";
							retObj.Error = true;
							retObj.Emsg = warning;
						}
					}
				}
				// event ignore
				else if (thisContext.Request["exclusions"] == "5")
				{
					var rowsaffected = 0;
					if (string.IsNullOrEmpty(thisContext.Request["EventID"]))
						throw new CustomException("The event ID was not in a correct format", "");
					// EventID must be present and parse as an Int32; the parsed value, not the raw
					// text, is what gets stored and compared.
					if (!Int32.TryParse(thisContext.Request["EventID"], out var evid))
						throw new CustomException("The event ID must be a numeric value.", "");

					var eventname = thisContext.Request["Sourcename"];

					if (string.IsNullOrEmpty(eventname))
						throw new CustomException("The event name was empty", "");
					// Event ignores are not kept per scan server, so the duplicate check and the
					// insert ignore the server selection and the global flag. A match throws a
					// plain Exception, so the general catch below also writes it to the error log
					// file.
					var strSql1 = "SELECT Sourcename FROM tsyseventignore WHERE Sourcename = @source AND Eventcode = @code";
					var parameters0 = new IDbDataParameter[]
					{
						DB.NewDBParameter("@source", eventname),
						DB.NewDBParameter("@code", evid)
					};
					var existing = DB.ExecuteDataset(strSql1, parameters0);
					if (existing.Rows.Count > 0)
					{
						throw new Exception("This event is already excluded.");
					}

					var strSql = "INSERT INTO tsyseventignore(Sourcename, Eventcode, Comment) VALUES(@source,@code, @Comment)";
					var parameters = new IDbDataParameter[]
					{
						DB.NewDBParameter("@source", eventname),
						DB.NewDBParameter("@code", evid),
						DB.NewDBParameter("@Comment", comment)
					};
					// The row count comes back through the out parameter, and the update and audit
					// calls run right after the insert.
					DB.ExecuteInsert(strSql, out rowsaffected, parameters);
					Controllers.UpdateController.Update(UpdateItem.EventsIgnore);
					AuditLog.Log(2, "Added Exclusion of type 'Eventsource - Event ID exclusion'. (Scanning exclusions)", User.Current());
				}
			}
			catch (SqlException ex)
			{
				retObj.Error = true;
				// Only the two error numbers tested here map to the fixed uniqueness message,
				// whatever kind of exclusion was submitted. Any other SQL error is shown as its
				// ErrorCode followed by its message.
				if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
					retObj.Emsg = "This IP address already exists! \n Please enter a unique IP address.";
				else
					retObj.Emsg = ex.ErrorCode + ": " + ex.Message;
			}
			catch (System.Data.SqlServerCe.SqlCeException ex)
			{
				retObj.Error = true;
				// The same mapping for the compact SQL Server provider, keyed on the native error
				// number of the first error.
				if (ex.Errors[0].NativeError == 25016)
					retObj.Emsg = "This IP address already exists! \n Please enter a unique IP address.";
				else
					retObj.Emsg = ex.ErrorCode + ": " + ex.Message;
			}
			catch (Exception ex)
			{
				// CustomException carries messages meant for the user, so only other exception
				// types are written to the error log file. In every case the message goes to Emsg,
				// and the request's "originalvalue" is sent back HTML-encoded as a single-cell row
				// in AddedRows.
				if (ex.GetType() != typeof(CustomException))
					GARTATRO.ErrorLogging.LogToFile(ex, "");
				retObj.Error = true;
				retObj.Emsg = ex.Message;
				retObj.AddedRows.Add(new[] { HttpUtility.HtmlEncode(thisContext.Request["originalvalue"]) });
			}
			// The JSON is written on every path, whether it reports success, a warning or an
			// error.
			page.Response.Write(retObj.GetJson());
		}

		/// <summary>
		/// Returns a display string of the scan servers holding an exclusion of kind type ("1" to
		/// "4") whose key column equals tableID. It returns "All Scanningservers" when the match
		/// count equals the server count, whenAll when nothing matches, and otherwise a
		/// comma-separated list of names.
		/// </summary>
		private static string GetExclusionServerNames(string tableID, string whenAll, string type)
		{
			string ret = "";
			string table = "";
			string table_value = "";

			// Each kind code maps to its table and key column, using the same codes as the
			// "exclusions" values in AddExclusion.
			switch (type)
			{
				case "1":
					table = "TsysDonotscan";
					table_value = "AssetName";
					break;
				case "2":
					table = "tsysDomainExclude";
					table_value = "DomainName";
					break;
				case "3":
					table = "tsysAssetTypeExclude";
					table_value = "AssetType";
					break;
				case "4":
					table = "tsysIPExclude";
					table_value = "IPaddress";
					break;
			}

			DataTable allScanservers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
			var sql = "SELECT * FROM " + table + " WHERE " + table_value + "=@p1";
			var parameters = new IDbDataParameter[]
			{
				DB.NewDBParameter("@p1", tableID)
			};
			DataTable ret1 = DB.ExecuteDataset(sql, parameters);

			// The all-servers test comes first, so with zero scan servers and zero matches the
			// result is "All Scanningservers" rather than whenAll. Equality is only a count
			// comparison, so 3 matching rows on 3 servers counts as all.
			if (allScanservers.Rows.Count == ret1.Rows.Count)
				ret = "All Scanningservers";
			else if (ret1.Rows.Count == 0)
				ret = whenAll;
			else
			{
				foreach (DataRow row in ret1.Rows)
				{
					if (ret1.Rows.Count == 1)
						ret = row["Servername"].ToString();
					else
						ret = ret + ", " + row["Servername"];

					// Trimming after each append removes the leading separator. With matches A and
					// B, the first pass gives ", A", trimmed to "A", and the second gives "A, B".
					ret = ret.Trim(' ', ',');
				}
			}

			return ret.TrimEnd(',');
		}

		/// <summary>
		/// Deletes one exclusion, with its kind taken from "type" and its key from "target". Each
		/// kind then runs the matching update call and writes an audit entry; any exception becomes
		/// Emsg in the JSON result.
		/// </summary>
		private static void DeleteExclusion()
		{
			HttpContext thisContext = HttpContext.Current;
			JsReturnObject ret = new JsReturnObject();

			Page page = (Page)System.Web.HttpContext.Current.Handler;
			try
			{
				// The server name is URL-decoded before use, unlike the other request fields.
				var Servername = HttpUtility.UrlDecode(thisContext.Request["Servername"]);
				var target = thisContext.Request["target"];
				// With excludeOption "all", the server condition is left out of the DELETE, so the
				// entry is removed from every scan server. The server parameter is still supplied
				// but is not referenced in the SQL.
				var allScanservers = (thisContext.Request["excludeOption"] ?? "") == "all";
				if (thisContext.Request["type"] == "1")
				{
					string strSql =
						"DELETE FROM TsysDonotscan WHERE AssetName=@p1" +
						(allScanservers ? "" : " AND Servername=@Servername");
					var parameters = new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", target),
						DB.NewDBParameter("@Servername", Servername)
					};
					DB.ExecuteNonQuery(strSql, parameters);
					Controllers.UpdateController.Update(UpdateItem.DoNotScan);
					AuditLog.Log(3, "Deleted exclusion of type 'Windows computer'. (Scanning exclusions)",
						User.Current());
				}
				else if (thisContext.Request["type"] == "2")
				{
					string strSql =
						"DELETE FROM tsysDomainExclude WHERE DomainName = @p1" +
						(allScanservers ? "" : " AND ServerName = @p2");
					var parameters = new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", target),
						DB.NewDBParameter("@p2", Servername)
					};
					DB.ExecuteNonQuery(strSql, parameters);
					Controllers.UpdateController.Update(UpdateItem.DomainExclusions);
					AuditLog.Log(3, "Deleted exclusion of type 'Domain'. (Scanning exclusions)",
						User.Current());
				}
				else if (thisContext.Request["type"] == "3")
				{
					// Asset type exclusions are addressed by type name from the client, so the
					// name is first resolved to the AssetType key stored in tsysAssetTypeExclude.
					string getAssettype = "select AssetType from tsysAssetTypes where AssetTypename = @assettypename";
					var parameters = new IDbDataParameter[]
					{
						DB.NewDBParameter("@assettypename", target)
					};
					var id = DB.ExecuteScalar(getAssettype, parameters);
					string strSql = "delete from tsysAssetTypeExclude where AssetType = @assettype" + (allScanservers ? "" : " AND ServerName = @ServerName");
					var parameters2 = new IDbDataParameter[]
					{
						DB.NewDBParameter("@assettype", id.ToString()),
						DB.NewDBParameter("@ServerName", Servername)
					};
					DB.ExecuteNonQuery(strSql, parameters2);
					Controllers.UpdateController.Update(UpdateItem.AssetTypeExclusions);
					AuditLog.Log(3, "Deleted exclusion of type 'Assettype'. (Scanning exclusions)",
						User.Current());
				}
				else if (thisContext.Request["type"] == "4")
				{
					string strSql =
						"DELETE FROM tsysIPExclude WHERE IPaddress=@p1" +
						(allScanservers ? "" : " AND ServerName=@p2");
					var parameters = new IDbDataParameter[]
					{
						DB.NewDBParameter("@p1", target),
						DB.NewDBParameter("@p2", Servername)
					};
					DB.ExecuteNonQuery(strSql, parameters);
					Controllers.UpdateController.Update(UpdateItem.IpExcluxions);
					AuditLog.Log(3, "Deleted exclusion of type 'IP Address'. (Scanning exclusions)",
						User.Current());
				}
				// event ignore
				else if (thisContext.Request["type"] == "5")
				{
					// Event ignores are deleted by their IgnoreID row key, read from the "eventid"
					// field, and not by source name and event code.
					var ID = thisContext.Request["eventid"];
					string strSql = "DELETE FROM tsyseventignore WHERE IgnoreID=@p2";
					var parameters = new IDbDataParameter[]
					{
						DB.NewDBParameter("@p2", ID)
					};
					DB.ExecuteNonQuery(strSql, parameters);
					Controllers.UpdateController.Update(UpdateItem.EventsIgnore);
					AuditLog.Log(3, "Deleted exclusion of type 'Eventsource - Eventid'. (Scanning exclusions)", User.Current());
				}
			}
			catch (Exception ex)
			{
				ret.Error = true;
				ret.Emsg = ex.Message;
			}
			page.Response.Write(ret.GetJson());
		}

		/// <summary>
		/// Dispatches a new scanning target to a handler chosen by the numeric "ScanningTarget"
		/// field and writes whatever result object it returns. Several target types share one
		/// handler with a selector argument: 1, 2 or 3 for ActEditScanTarget, and 1 or 2 for
		/// GeneralAddIpRange and GeneralAddExcludeLog.
		/// </summary>
		internal static void AddScanningTarget()
		{
			JsReturnObject retObj = new JsReturnObject();
			System.Web.UI.Page page = (System.Web.UI.Page)HttpContext.Current.Handler;
			HttpContext thisContext = HttpContext.Current;
			try
			{
				// A non-numeric value makes int.Parse throw a FormatException, which the catch
				// logs to file. A number that matches no case leaves the default result object, so
				// the response reports no error.
				switch ((ScanningTargetType)int.Parse(thisContext.Request["ScanningTarget"]))
				{
					case ScanningTargetType.ADDomain:
						retObj = AddDomain();
						break;
					case ScanningTargetType.Workgroup:
						retObj = AddWorkgroup();
						break;
					case ScanningTargetType.IPRange:
						retObj = AddIpRange();
						break;
					case ScanningTargetType.AssetGroup:
						retObj = ActEditScanTarget(1);
						break;
					case ScanningTargetType.AssetType:
						retObj = ActEditScanTarget(2);
						break;
					case ScanningTargetType.Report:
						retObj = ActEditScanTarget(3);
						break;
					case ScanningTargetType.WindowsComputer:
						retObj = GeneralAddIpRange(1);
						break;
					case ScanningTargetType.ADComputerPath:
						retObj = GeneralAddIpRange(2);
						break;
					case ScanningTargetType.ADUserOrGroupPath:
						retObj = EditScanTargetActions();
						break;
					case ScanningTargetType.WindowsComputerEventlog:
						retObj = GeneralAddExcludeLog(1);
						break;
					case ScanningTargetType.ADPathEventlog:
						retObj = GeneralAddExcludeLog(2);
						break;
				}
			}
			catch (Exception ex)
			{
				// Exceptions other than CustomException are logged, and the HTML-encoded
				// "originalvalue" is echoed back in AddedRows, as in AddExclusion.
				if (ex.GetType() != typeof(CustomException))
					GARTATRO.ErrorLogging.LogToFile(ex, "");
				retObj.Error = true;
				retObj.Emsg = ex.Message;
				retObj.AddedRows.Add(new[] { HttpUtility.HtmlEncode(thisContext.Request["originalvalue"]) });
			}

			page.Response.Write(retObj.GetJson());
		}
	}
}
