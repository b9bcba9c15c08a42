/*
 * Handles the server-side actions for scanning targets. A scanning target is a row in
 * tsysAssetGroupScan that ties a scanning server to an asset group (type 1), an asset type (type
 * 2) or a report (type 3), along with its weekly or recurring schedule. The add, save and delete
 * handlers read form fields from HttpContext.Current.Request and write that table. The add and
 * save handlers return a JsReturnObject whose AddedRows hold table cells and whose Error/Emsg
 * fields carry failures. Each successful write is followed by UpdateController.Update. A separate
 * upload handler turns an uploaded .txt or .csv file into rows and hands them to the parent
 * frame's closeIframe script. ScanNow sets a flag on the server row.
 */
using System;
using System.IO;
using System.Linq;
using System.Web;
using GARTATRO;
using System.Web.UI;
using Newtonsoft.Json;
using System.Web.UI.WebControls;
using GARTATRO.Controllers;
using System.Data;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using System.Collections.Generic;

namespace GARTATRO.CF
{
	public static partial class ScanningServerActions
	{

		/// <summary>
		/// Reads the file from the page's "FileText" upload control. On success it answers with a
		/// script that passes the parsed rows, as JSON, to window.parent.closeIframe. On any
		/// failure it redirects back to the addscanningtext action with the message in the error
		/// query value.
		/// </summary>
		private static void UploadScanningText()
		{
			HttpContext context = HttpContext.Current;
			// The cast requires the current handler to be a Page, so this action only works when
			// it is served through an .aspx page.
			Page objPage = ((Page)HttpContext.Current.Handler);

			FileUpload FileUploadControl = (FileUpload)(objPage.FindControl("FileText"));
			string message = "";

			JsReturnObject json = new JsReturnObject();	
			// Clears any buffered output so that the response holds only the closing script or the
			// error text.
			context.Response.Clear();

			// A missing file or a zero-length upload takes the else branch, which reports the size
			// limit instead of parsing.
			if ((FileUploadControl.PostedFile != null) && (FileUploadControl.PostedFile.ContentLength > 0)) {
				// Lower-casing makes the extension test case-insensitive, so "Targets.CSV" yields
				// ".csv" and is accepted.
				string fileExtension = Path.GetExtension(FileUploadControl.FileName).ToLower();

				try {
					if ((fileExtension != ".txt" && fileExtension != ".csv")) {
						message += "Only file extensions .csv and .txt are allowed.";
						// The message thrown here reaches the catch below, which shows it and
						// redirects with it URL-encoded.
						throw new Exceptions.CustomException(message, "");
					}

					Stream fs = FileUploadControl.PostedFile.InputStream;
					try {
						if (fileExtension == ".txt") {
							using (var reader = new System.IO.StreamReader(fs)) {
								string line;
								while ((line = reader.ReadLine()) != null) {
									// ReadLine already strips line terminators, so in practice
									// each line splits on commas and semicolons.
									// StringSplitOptions.None keeps empty cells, so "a,,b;c"
									// becomes four cells: "a", "", "b", "c".
									string[] row = line.Split(new string[] { "\r\n", "\n", ",", ";" }, StringSplitOptions.None);
									json.AddedRows.Add(row);
								}
							}
						} else {
							// For .csv files the parsing is left to General.ParseCSV, and each
							// returned row is copied into AddedRows in order.
							List<string[]> values = General.ParseCSV(fs, -1);
							if ((values.Count > 0)) {
								foreach (var item in values) {
									json.AddedRows.Add(item.ToArray());
								}
							}
						}
					} finally {
						// Runs on the .csv path and when parsing throws, so the posted stream is
						// closed on every path out of the inner try.
						if (fs != null)
							fs.Dispose();
					}
                    // The JSON text is placed directly as the argument of the parent window's
                    // closeIframe call, so the parent page receives the rows as a script object.
                    context.Response.Write("<script>window.parent.closeIframe(" + json.GetJson() + ");</script>");
				} catch (Exception ex) {
                    context.Response.Write(HttpUtility.HtmlEncode(ex.Message));
                    // Response.Redirect(string) ends the response, so nothing after this call in
                    // the request runs.
                    context.Response.Redirect("ScanningServerActions.aspx?action=addscanningtext&error=" + HttpUtility.UrlEncode(ex.Message));
				}
			} else {
				// The limit shown comes from the application-level "MaxFileSize" value.
				message += "Filesize has to be between 0MB and " + context.Application["MaxFileSize"] + "MB.";
				context.Response.Write(message);
				context.Response.Redirect("ScanningServerActions.aspx?action=addscanningtext&error=" + message);
			}
		}


		/// <summary>
		/// Creates a new scanning target for the posted server. It requires at least one scheduled
		/// day or the recurring option, and rejects a group, type or report that the server already
		/// has. It looks up the target's display name, writes an audit entry, inserts the row and
		/// then builds the HTML cells for the new table row. Errors go into Error/Emsg instead of
		/// being thrown.
		/// </summary>
		private static JsReturnObject ActEditScanTarget(int type)
		{
			HttpContext context = HttpContext.Current;
			JsReturnObject retObj = new JsReturnObject();

			try {
				string servername = context.Request["servername"];
				// A checked HTML checkbox posts "on" and an unchecked one posts nothing, so a
				// missing field compares unequal and becomes 0.
				int enabled = context.Request["enabledcheck"] == "on" ? 1 : 0;
				int dnscheck = context.Request["DNSCheck"] == "on" ? 1 : 0;
				int day1 = context.Request["chMon"] == "on" ? 1 : 0;
				int day2 = context.Request["chTue"] == "on" ? 1 : 0;
				int day3 = context.Request["chWed"] == "on" ? 1 : 0;
				int day4 = context.Request["chThu"] == "on" ? 1 : 0;
				int day5 = context.Request["chFri"] == "on" ? 1 : 0;
				int day6 = context.Request["chSat"] == "on" ? 1 : 0;
				int day7 = context.Request["chSun"] == "on" ? 1 : 0;
				int recurr = (context.Request["chRecur"] ?? "") == "on" ? 1 : 0;
				// The sum counts the ticked schedule options. For example, only Friday ticked
				// gives 1 and passes, while nothing ticked gives 0 and fails. This is a plain
				// Exception, so the catch also writes it to the error log.
				if (day1 + day2 + day3 + day4 + day5 + day6 + day7 + recurr == 0) {
					throw new Exception("No schedule has been defined. \n Please enter a valid schedule.");
				}
				string time1 = context.Request["txtMon"];
				string time2 = context.Request["txtTue"];
				string time3 = context.Request["txtWed"];
				string time4 = context.Request["txtThu"];
				string time5 = context.Request["txtFri"];
				string time6 = context.Request["txtSat"];
				string time7 = context.Request["txtSun"];
				string timeRecurring = context.Request["txtRecurr"] ?? "";
				// Stores 1 when the interval unit chosen is "Minutes" and 0 for any other or
				// missing value. The recurring wait time itself is stored as text from txtRecurr.
				int minutes = (context.Request["minhourip"] ?? "") == "Minutes" ? 1 : 0;
				string description = context.Request["Description"];

				string javascript = "";
				string targetType = "";
				// Set by ExecuteInsert to the identifier of the inserted row. The returned links
				// use it as UniqueInfo and AssetGroupScanID.
				int uniqueInfo;
				string selid = "";
				string groupname = "";
				// Names the column that receives the selected id in the INSERT below. It is only
				// ever set from the constants in the switch.
				string queryString="";
				switch (type) {
					case 1:
						selid = context.Request["assetGroupSelect"];
						string sql = "SELECT Day1 FROM tsysAssetGroupScan WHERE Servername=@p1 AND AssetGroupID=@p2";
						// Any existing row with the same server name and group counts as a
						// duplicate. The CustomException message goes back to the client without
						// being logged.
						bool group_used = (DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", selid)).Rows.Count > 0);
						if (group_used) {
							throw new Exceptions.CustomException("This Asset group is already used!", "");
						}

						queryString = "AssetGroupID";
						string sql5 = "SELECT AssetGroup, Dynamic FROM tblAssetGroups WHERE AssetGroupID=@gr";
						// Rows[0] throws when the group id matches no row. That exception is
						// caught below and reported as an error.
						DataRow drs = DB.ExecuteDataset(sql5, DB.NewDBParameter("@gr", selid)).Rows[0];
						groupname = (drs["AssetGroup"]).ToString();
						targetType = "Asset Group";

						// Holds the 16-pixel icon file name used in the icon cell of the returned
						// row. For asset types it is read from the database instead.
						javascript = "tag_green.png";
						AuditLog.Log(2,"Added Scanning target of type 'Asset group' for asset group '" + groupname + "'. (Scanning targets)", User.Current());
						break;
					case 2:
						selid = context.Request["assetType"];

						string sql2 = "SELECT Day1 FROM tsysAssetGroupScan WHERE Servername=@p1 AND AssetType=@p2";
						bool type_used = (DB.ExecuteDataset(sql2, DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", selid)).Rows.Count > 0);
						if (type_used) {
							throw new Exceptions.CustomException("This Asset type is already used!", "");
						}

						queryString = "AssetType";
						string sql6 = "SELECT AssetTypename,AssetTypeIcon16 FROM tsysAssetTypes WHERE AssetType=@gr";
						// Column 0 of this query is AssetTypename, used as the display name. The
						// icon is fetched separately below.
						groupname = DB.ExecuteDataset(sql6, DB.NewDBParameter("@gr", selid)).Rows[0][0].ToString();
						string sql44 = "SELECT AssetTypeIcon16 FROM tsysAssetTypes WHERE AssetType=@gr";
						javascript = DB.ExecuteDataset(sql44, DB.NewDBParameter("@gr", selid)).Rows[0][0].ToString();
						targetType = "Asset Type";

						AuditLog.Log(2,"Added Scanning target of type 'Asset type' for asset type '" + groupname + "'. (Scanning targets)", User.Current());
						break;
					case 3:
						
						selid = context.Request["report"];

						string sql3 = "SELECT Day1 FROM tsysAssetGroupScan WHERE Servername=@p1 AND Report=@p2";
						bool report_used = (DB.ExecuteDataset(sql3, DB.NewDBParameter("@p1", servername), DB.NewDBParameter("@p2", selid)).Rows.Count > 0);
						if (report_used) {
							throw new Exceptions.CustomException("This report is already used!", "");
						}

						queryString = "Report";
						// Reports are identified by their Reportquery value, and the title is what
						// is shown and audited.
						string sql4 = "SELECT r.Reporttitle AS ReportName FROM tsysreports AS r WHERE Reportquery = @report";
						groupname = DB.ExecuteDataset(sql4, DB.NewDBParameter("@report", selid)).Rows[0][0].ToString();
						targetType = "Report";

						javascript = "report.png";
						AuditLog.Log(2,"Added Scanning target of type 'Report' for report '" + groupname + "'. (Scanning targets)", User.Current());
						break;
					default:
						groupname = "";
						selid = "";
						targetType = "";
						break;
				}

                // Parameters map to columns by position. @p2 fills the column named by
                // queryString, so type 2 puts the posted asset type into AssetType, and @p19
                // stores the target type itself.
                string sqlx = "INSERT INTO tsysAssetGroupScan (Servername," + queryString + ",Enabled,Day1,Day2,Day3,Day4,Day5,Day6,Day7,Day1time,\r\n                        Day2time,Day3time,Day4time,Day5time,Day6time,Day7time,DNS,Type,Minutes,Recurring,Waittime,Description) \r\n                        VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14,@p15,@p16,@p17,@p18,@p19,@minutes,@recurring,@waittime,@Description)";
				DB.ExecuteInsert(sqlx, out uniqueInfo,
                DB.NewDBParameter( "@p1", servername),
                DB.NewDBParameter("@p2", selid),
                DB.NewDBParameter("@p3", enabled),
                DB.NewDBParameter("@p4", day1),
                DB.NewDBParameter("@p5", day2),
                DB.NewDBParameter("@p6",day3),
                DB.NewDBParameter("@p7", day4),
                DB.NewDBParameter("@p8", day5),
                DB.NewDBParameter("@p9", day6),
                DB.NewDBParameter("@p10", day7),
                DB.NewDBParameter("@p11", time1),
                DB.NewDBParameter("@p12", time2),
                DB.NewDBParameter("@p13", time3),
                DB.NewDBParameter("@p14", time4),
                DB.NewDBParameter("@p15", time5),
                DB.NewDBParameter("@p16", time6),
                DB.NewDBParameter("@p17", time7),
                DB.NewDBParameter("@p18", dnscheck),
                DB.NewDBParameter("@p19", type),
                DB.NewDBParameter("@minutes", minutes),
                DB.NewDBParameter("@recurring", recurr),
                DB.NewDBParameter("@waittime", timeRecurring),
                DB.NewDBParameter("@Description", description));

				// Runs only after the insert succeeds, so other parts of the program are told
				// about changed scan targets only when a row was actually added.
				UpdateItem[] items = {UpdateItem.AssetGroupScan};
				UpdateController.Update(items);

				// Maps target types 1, 2 and 3 to 4, 5 and 6. These are the type values carried by
				// the scan-now and edit links below.
				int bType = type + 3;

                // The cells of one new table row, in order: scan-now button (disabled when the
                // target is off), server name, row id, enabled checkbox with a class per target
                // type, icon, target type, name, description, schedule link, options link, an
                // empty cell, edit link, delete link and a final empty cell. Text from the form or
                // the database is HTML-encoded.
                string[] arr = {
                    "<a href='ScanningServerActions.aspx?action=scantargetnow&amp;type=" + bType + "&amp;UniqueInfo=" + uniqueInfo + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' " + (enabled == 0 ? "disabled='disabled'" : "") + " class='btn scannow scanbtn'><img alt='' src='" + General.PathPrefix() + "images/scannow.png' align='absbottom' width='10' height='10' style='padding-top: 2px;'>&nbsp;Scan now</a>",
                    HttpUtility.HtmlEncode(servername),
                    uniqueInfo.ToString(),
                    "<input type='checkbox' class='checkenabled " + (type == 2 ? "assettypescanningenabled" : (type == 1 ? "assetgroupscanningenabled" : "assetreportscanningenabled")) + "' name='chkEnabled' " + checked1(enabled) + " title='Enabled'/>",
                    "<img src='" + General.PathPrefix() + "images/" + javascript + "' width='16' height='16'>",
                    HttpUtility.HtmlEncode(targetType),
                    HttpUtility.HtmlEncode(groupname),
                    HttpUtility.HtmlEncode(description),
                    "<span class='lock'><a href='ShowSchedule.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=" + uniqueInfo + "' class='ShowAssetGroupSchedule showdetails'><img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show schedule</a></span>",
                    "<span class='lock'><a href='ShowOptions.aspx?type=AssetGroup&amp;at=1&amp;AssetGroupScanID=" + uniqueInfo + "' class='ShowAssetGroupOptions showdetails'><img width='9' height='9' src='" + General.PathPrefix() + "images/expand.gif' style='padding-top:1px'/>&nbsp;Show options</a></span>",
                    "",
                    "<a href='ScanningServerActions.aspx?action=actEditScanTarget&amp;type=" + bType + "&UniqueInfo=" + uniqueInfo + "&amp;Servername=" + HttpUtility.UrlEncode(servername) + "' class='actEditScanTarget' class='table-action-editlink AddForm'><img src='../../images/edit.png'/></a>",
                    "<a class='actDelScanTarget' href='#' rel='actDelScanTarget'><img src='" + General.PathPrefix() + "images/delete16.png'></a>",
                    ""

                };
				retObj.AddedRows.Add(arr);
			} catch (Exception exh) {
                // The exact type comparison means only CustomException itself skips the log file.
                // Validation messages stay out of the log, while database or parse failures are
                // recorded.
                if (exh.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exh, "");
                }
				retObj.Error = true;
				retObj.Emsg = exh.Message;
				// Echoes the client's "originalvalue" so that the caller gets the previous value
				// back along with the error.
				retObj.AddedRows.Add(new string[] { context.Request["originalvalue"] });
			}

			return retObj;
		}

		/// <summary>
		/// Deletes one scanning target. The row must match both the posted UniqueInfo and the
		/// posted Servername, so an id belonging to another server deletes nothing and raises no
		/// error. Failures, including a non-numeric UniqueInfo, are answered with HTTP 500 and a
		/// fixed message.
		/// </summary>
		private static void DeleteAssetGroupScan(HttpContext context)
		{
			Page objPage = ((Page)HttpContext.Current.Handler);
			HttpContext c = context;
			try {
				int unique = int.Parse(c.Request["UniqueInfo"]);
				string sql = "DELETE FROM tsysAssetGroupScan WHERE AssetGroupScanID=@p1 AND Servername=@p2";
				DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", unique), DB.NewDBParameter("@p2", c.Request["Servername"]));
				UpdateItem[] items = { UpdateItem.AssetGroupScan };
				UpdateController.Update(items);
			} catch (Exception) {
				objPage.Response.StatusCode = 500;
				objPage.Response.Write("Error during deleting from table tsysAssetGroupScan");
			}
		}

		/// <summary>
		/// Saves edits to an existing scanning target, identified by the posted UniqueInformation.
		/// The form field names differ from the add form, for example chkDay1 and chDNSg. Each type
		/// updates the matching target column and returns cells with a report link for the target,
		/// the encoded description and the row id.
		/// </summary>
		private static JsReturnObject ActEditScanTargetSave(int type)
		{
			HttpContext c = HttpContext.Current;
			JsReturnObject returnObj = new JsReturnObject();

			try {
				int unique = int.Parse(c.Request["UniqueInformation"]);
				int selid = 0;
				int selidType = 0;
				string selidReport = "";
				// Types 1 and 2 need numeric ids, and int.Parse throws on a missing or non-numeric
				// value, which lands in the catch. Any other type is treated as a report and keeps
				// the raw text.
				if (type == 1)
					selid = int.Parse(c.Request["assetGroupSelect"]);
				else if (type == 2)
					selidType = int.Parse(c.Request["assetType"]);
				else
					selidReport = c.Request["report"];
				string description = c.Request["Description"];
				int day1 = c.Request["chkDay1"] == "on" ? 1 : 0;
				int day2 = c.Request["chkDay2"] == "on" ? 1 : 0;
				int day3 = c.Request["chkDay3"] == "on" ? 1 : 0;
				int day4 = c.Request["chkDay4"] == "on" ? 1 : 0;
				int day5 = c.Request["chkDay5"] == "on" ? 1 : 0;
				int day6 = c.Request["chkDay6"] == "on" ? 1 : 0;
				int day7 = c.Request["chkDay7"] == "on" ? 1 : 0;
				int chRecurringIp = (c.Request["chRecurringip"] ?? "") == "on" ? 1 : 0;
				string day1Time = c.Request["txtMon"];
				string day2Time = c.Request["txtTue"];
				string day3Time = c.Request["txtWed"];
				string day4Time = c.Request["txtThu"];
				string day5Time = c.Request["txtFri"];
				string day6Time = c.Request["txtSat"];
				string day7Time = c.Request["txtSun"];
				string recurringTime = c.Request["txtRecurr"] ?? "";
				int enabled = c.Request["Enabled"] == "on" ? 1 : 0;

                int minutes = (c.Request["minhourip"] ?? "") == "Minutes" ? 1 : 0;
				int dnscheck = c.Request["chDNSg"] == "on" ? 1 : 0;
				if (type == 1) {
                    // The WHERE clause matches on AssetGroupScanID alone. Server name and target
                    // type are left unchanged.
                    string sql = "UPDATE tsysAssetGroupScan SET Enabled=@p1, AssetGroupID=@p3, Description=@p4, DNS=@p5, Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, Recurring = @p22, Minutes = @p23, Waittime = @p24 WHERE AssetGroupScanID=@p2";
					DB.ExecuteNonQuery(sql, 
                    DB.NewDBParameter("@p1", enabled), 
                    DB.NewDBParameter("@p2", unique), 
                    DB.NewDBParameter("@p3", selid), 
                    DB.NewDBParameter("@p4", description), 
                    DB.NewDBParameter("@p5", dnscheck),
                    DB.NewDBParameter("@p7", day1), 
                    DB.NewDBParameter("@p8", day2), 
                    DB.NewDBParameter("@p9", day3), 
                    DB.NewDBParameter("@p10", day4), 
                    DB.NewDBParameter("@p11", day5), 
                    DB.NewDBParameter("@p12", day6), 
                    DB.NewDBParameter("@p13", day7), 
                    DB.NewDBParameter("@p14", day1Time), 
                    DB.NewDBParameter("@p15", day2Time), 
                    DB.NewDBParameter("@p16", day3Time), 
                    DB.NewDBParameter("@p17", day4Time), 
                    DB.NewDBParameter("@p18", day5Time), 
                    DB.NewDBParameter("@p19", day6Time), 
                    DB.NewDBParameter("@p20", day7Time), 
                    DB.NewDBParameter("@p22", chRecurringIp), 
                    DB.NewDBParameter("@p23", minutes), 
                    DB.NewDBParameter("@p24", recurringTime));

                    string sql2 = "Select * FROM tblAssetGroups WHERE AssetGroupID=@p1";
                    DataRow gr =DB.ExecuteDataset(sql2, DB.NewDBParameter("@p1", selid)).Rows[0];
                    string show = "";
                    // Dynamic groups link to the dynamicGroup report and static groups to the
                    // asset list report. Spaces in the group name become '+' in the title, so "Web
                    // Servers" gives title=Web+Servers.
                    if ((bool)gr["Dynamic"]) {
                        show = (String.Format("/Report/report.aspx?det=dynamicGroup&@assetgroupid={0}&title={1}",gr["AssetGroupID"],gr["AssetGroup"].ToString().Replace(' ','+')));
                    } else {
                        show = (String.Format("/Report/report.aspx?det=web50getassetgroups&@assetgroupid={0}&title=Assets+in+{1}",gr["AssetGroupID"],gr["AssetGroup"].ToString().Replace(' ','+')));
                    }
                
					// Returned cells: the group link, the encoded description and the row id.
					returnObj.AddedRows.Add(new string[] {"<a class='groupLink' id='groupLink" + selid + "' href="+show+">"+ gr["AssetGroup"]+"</a>", HttpUtility.HtmlEncode(description), unique.ToString()});
 				} else if (type == 2) {
                    string sql = "UPDATE tsysAssetGroupScan SET Enabled=@p1, AssetType=@p3, Description=@p4, DNS=@p5, Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, Recurring = @p22, Minutes = @p23, Waittime = @p24 WHERE AssetGroupScanID=@p2";
					DB.ExecuteNonQuery(sql, 
                    DB.NewDBParameter("@p1", enabled), 
                    DB.NewDBParameter("@p2", unique), 
                    DB.NewDBParameter("@p3", selidType), 
                    DB.NewDBParameter("@p4", description), 
                    DB.NewDBParameter("@p5", dnscheck),
                    DB.NewDBParameter("@p7", day1), 
                    DB.NewDBParameter("@p8", day2), 
                    DB.NewDBParameter("@p9", day3), 
                    DB.NewDBParameter("@p10", day4), 
                    DB.NewDBParameter("@p11", day5), 
                    DB.NewDBParameter("@p12", day6), 
                    DB.NewDBParameter("@p13", day7), 
                    DB.NewDBParameter("@p14", day1Time), 
                    DB.NewDBParameter("@p15", day2Time), 
                    DB.NewDBParameter("@p16", day3Time), 
                    DB.NewDBParameter("@p17", day4Time), 
                    DB.NewDBParameter("@p18", day5Time), 
                    DB.NewDBParameter("@p19", day6Time), 
                    DB.NewDBParameter("@p20", day7Time), 
                    DB.NewDBParameter("@p22", chRecurringIp), 
                    DB.NewDBParameter("@p23", minutes), 
                    DB.NewDBParameter("@p24", recurringTime));


                    string sql2 = "Select * FROM tsysAssetTypes WHERE AssetType=@p1";
                    DataRow gr = DB.ExecuteDataset(sql2, DB.NewDBParameter("@p1", selidType)).Rows[0];
                
					// Links to the devices-by-type report. The title is "All+" followed by the
					// type name with '+' for spaces and then "assets".
					returnObj.AddedRows.Add(new string[] {"<a class='typeLink' id='typeLink"+gr["AssetType"]+"' href='/Report/report.aspx?det=Web50getdevicebytype&title=All+"+gr["AssetTypename"].ToString().Replace(' ', '+') +"assets&@devicetype=" + gr["AssetType"] + "'>" + gr["AssetTypename"] + "</a>", HttpUtility.HtmlEncode(description), unique.ToString()});
				} else {

                    string sql = "UPDATE tsysAssetGroupScan SET Enabled=@p1, Report=@p3, Description=@p4, DNS=@p5, Day1 = @p7, Day2 = @p8, Day3 = @p9, Day4 = @p10, Day5 =@p11, Day6 =@p12, Day7 = @p13, Day1time = @p14, Day2time = @p15, Day3time = @p16, Day4time = @p17, Day5time = @p18, Day6time = @p19, Day7time =@p20, Recurring = @p22, Minutes = @p23, Waittime = @p24 WHERE AssetGroupScanID=@p2";
					DB.ExecuteNonQuery(sql, 
                    DB.NewDBParameter("@p1", enabled), 
                    DB.NewDBParameter("@p2", unique), 
                    DB.NewDBParameter("@p3", selidReport), 
                    DB.NewDBParameter("@p4", description), 
                    DB.NewDBParameter("@p5", dnscheck),
                    DB.NewDBParameter("@p7", day1), 
                    DB.NewDBParameter("@p8", day2), 
                    DB.NewDBParameter("@p9", day3), 
                    DB.NewDBParameter("@p10", day4), 
                    DB.NewDBParameter("@p11", day5), 
                    DB.NewDBParameter("@p12", day6), 
                    DB.NewDBParameter("@p13", day7), 
                    DB.NewDBParameter("@p14", day1Time), 
                    DB.NewDBParameter("@p15", day2Time), 
                    DB.NewDBParameter("@p16", day3Time), 
                    DB.NewDBParameter("@p17", day4Time), 
                    DB.NewDBParameter("@p18", day5Time), 
                    DB.NewDBParameter("@p19", day6Time), 
                    DB.NewDBParameter("@p20", day7Time), 
                    DB.NewDBParameter("@p22", chRecurringIp), 
                    DB.NewDBParameter("@p23", minutes), 
                    DB.NewDBParameter("@p24", recurringTime));

                    string sql2 = "Select * FROM tsysreports WHERE reportquery=@p1";

                    DataRow gr = DB.ExecuteDataset(sql2, DB.NewDBParameter("@p1", selidReport)).Rows[0];
					// Report rows return five cells. The fourth is empty and the fifth is the
					// enabled flag as "0" or "1".
					returnObj.AddedRows.Add(new string[] {"<a class='reportLink' id='reportLink" + HttpUtility.HtmlEncode(gr["Reportquery"]) + "' href='/Report/report.aspx?det=" + HttpUtility.HtmlEncode(gr["Reportquery"]) + "&title=" + HttpUtility.HtmlEncode(gr["ReportTitle"].ToString().Replace(' ', '+')) + "'>" + HttpUtility.HtmlEncode(gr["ReportTitle"]) + "</a>", HttpUtility.HtmlEncode(description), unique.ToString(), "", enabled.ToString()});
				}

                // Shared by all three branches and skipped when any of them throws, so an update
                // is signalled only after a successful save.
                UpdateItem[] items = {UpdateItem.AssetGroupScan};
				UpdateController.Update(items);
			} catch (Exception exh) {
                if (exh.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(exh, "");
                }
				returnObj.Error = true;
				returnObj.Emsg = exh.Message;
				returnObj.AddedRows.Add(new string[] { c.Request["originalvalue"] });
			}
			return returnObj;
		}

		/// <summary>
		/// Marks the posted server so its asset collections are scanned, by setting
		/// AssetGroupsScannow to 1. It signals the server update and then answers with a plain text
		/// confirmation. There is no catch here, so database errors propagate to the caller.
		/// </summary>
		private static void ScanNow()
		{
			Page objPage = ((Page)HttpContext.Current.Handler);
			HttpContext c = HttpContext.Current;
			string servername = c.Request["servername"];
			string sql = "UPDATE tsysASServers SET AssetGroupsScannow=1 WHERE Servername=@p1";
			DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", servername));
			GARTATRO.Enums.UpdateItem[] items = {GARTATRO.Enums.UpdateItem.AsServers};
			GARTATRO.Controllers.UpdateController.Update(items);

			// Clears buffered output so that the confirmation sentence is the whole response body.
			objPage.Response.Clear();
			objPage.Response.Write("Asset collections will be scanned.");
		}

	}
}
