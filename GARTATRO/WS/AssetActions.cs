/*
 * Handles the asset pages' AJAX and form actions from one entry point. Load reads the request's
 * "action" value and runs the matching branch. Most branches first check a permission through
 * User.Current, then read or write asset rows through DB, and answer with JSON, plain text, a
 * script tag or a redirect. Bulk actions receive asset ids as JSON objects keyed by asset id,
 * which the private Remove, Rescan and WakeOnLan helpers loop over. GetAllAssets pages the asset
 * grid with SQL pieces that BuildAssetsQuery builds from request fields s1 to s53, orderby, order,
 * top and page. Uploaded pictures land as "<id>(temp).jpg", which the map save branches later turn
 * into "<id>.jpg".
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Web.Routing;
using System.Web.UI.WebControls;
using System.Globalization;
using System.IO;
using System.Data;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using System.Threading;
using System.Data.SqlServerCe;
using GARTATRO;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Controllers;
using GARTATRO.Models;
using Newtonsoft.Json;

namespace GARTATRO.WS
{
	/// <summary>
	/// Holds no fields of its own. Every value it works with comes from the current HttpContext
	/// (request, session, application) or from the database, so its methods can only run inside an
	/// ASP.NET request.
	/// </summary>
	public static class AssetActions
	{
		/// <summary>
		/// Runs the branch named by the request's action value. fileup and txtdocname are read only
		/// by addDoc. OUTcomment is set only by the editcomment GET branch and is empty for every
		/// other action. customFieldValues is replaced by the assetfieldschange and
		/// testfieldschange branches, and the caller sees the new table after the call.
		/// </summary>
		public static void Load(object sender, EventArgs e, FileUpload fileup, TextBox txtdocname, out string OUTcomment, ref DataTable customFieldValues)
		{
			// Runs before any action is examined, so every branch, including those without a
			// permission check of their own, first passes the website access check.
			User.Current().CheckUserWebsiteAccess();
			// Out parameters must be assigned on every path. This empty default is what the caller
			// receives for all actions except the first editcomment branch.
			OUTcomment = "";
			// The cast uses 'as', so page is null when the handler is not a Page. The branches
			// that read page.IsPostBack then throw, so Load has to be called from a Page.
			Page page = System.Web.HttpContext.Current.Handler as Page;
			// The local's name equals its type's name. Members such as Request use this instance,
			// while HttpContext.Current further down still reaches the static property.
			var HttpContext = System.Web.HttpContext.Current;


			// Standalone if, outside the else-if chain below. It deletes the asset's MAC rows
			// whose online flag is 0, and the request then falls through the chain, where no
			// branch matches this action.
			if (HttpContext.Request["action"] == "removeDisconnected")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				// int.Parse throws on a missing or non-numeric assetid, and nothing here catches
				// it, so the exception leaves Load.
				int assetid = int.Parse(HttpContext.Request["assetid"]);

				DB.ExecuteNonQuery("DELETE FROM tblSNMPAssetMac WHERE assetid = @assetid AND online = 0", new IDbDataParameter[] { DB.NewDBParameter("@assetid", assetid) });
			}
			// Also a standalone if. On the first GET of the edit form it loads the stored comment
			// into OUTcomment. If no row has that id, Rows[0] throws, and that exception is not
			// caught here.
			if (HttpContext.Request["action"] == "editcomment" && !page.IsPostBack)
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AddComments);
				int comId = int.Parse(HttpContext.Request["commentId"]);

				DataTable dt = DB.ExecuteDataset("SELECT Comment FROM tblAssetComments WHERE CommentID=@id", new IDbDataParameter[] { DB.NewDBParameter("@id", comId) });
				OUTcomment = dt.Rows[0]["Comment"].ToString();
			}
			// The else-if chain starts here, so at most one of the following branches runs per
			// request. The POST of the edit form overwrites the text and stamps the editor's
			// display name and the server time as the new author and date.
			if (HttpContext.Request["action"] == "editcomment" && page.IsPostBack)
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AddComments);
				JsReturnObject jsRet = new JsReturnObject();
				try
				{

					// A missing txtcomment field is null and throws at the Length test below. The
					// catch turns that into an error reply.
					string txtcomment = HttpContext.Request["txtcomment"];
					int comId = int.Parse(HttpContext.Request["commentId"]);
					string addedby = User.Current().Displayname;
					DateTime now = DateTime.Now;

					// The limit is checked before the UPDATE, so an over-long text leaves the
					// stored comment unchanged. The CustomException message becomes Emsg in the
					// reply.
					if (txtcomment.Length > 4000)
					{
						throw new CustomException("Length of comment can't be longer than 4000 characters!", "");
					}

					// The same DateTime 'now' is stored and returned, so the date shown in the
					// reply equals the stored one, formatted with the user's DateTimeFormat.
					DB.ExecuteNonQuery("UPDATE tblAssetComments SET Comment=@com,AddedBy=@by,Added=@now  WHERE CommentID=@id", new IDbDataParameter[] { DB.NewDBParameter("@com", txtcomment), DB.NewDBParameter("@now", now), DB.NewDBParameter("@by", addedby), DB.NewDBParameter("@id", comId) });

					jsRet.ReturnValues = new Dictionary<string, object> { { "date", now.ToString(User.Current().DateTimeFormat) }, { "comment", General.FixMessage(HttpUtility.HtmlEncode(txtcomment)) }, { "addedby", HttpUtility.HtmlEncode(addedby) } };

				}
				catch (Exception ex)
				{
					// Any failure, including a non-numeric commentId or the length check, is
					// reported in the JSON body with Error set, not as an HTTP error status.
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
				}

				// Written after both success and failure, so this action always answers with
				// exactly one JsReturnObject.
				HttpContext.Response.Write(JSONHelper.ToJSON(jsRet));
			}
			else if (HttpContext.Request["action"] == "getallassets")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				// The page size, page number, filters and sort order are read inside
				// BuildAssetsQuery, which GetAllAssets calls.
				GetAllAssets(HttpContext, page);
			}
			else if (HttpContext.Request["action"] == "rescans")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Rescan);
				// AssetIDS is a JSON object whose keys are asset ids and whose values are scan
				// server names. RescanAssets skips pairs with an empty server.
				RescanAssets(HttpContext.Request["AssetIDS"]);
			}
			else if (HttpContext.Request["action"] == "wol")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WakeOnLan);
				// Same AssetIDS layout as rescans. WakeOnLanAssets queues a different entry type
				// for each asset with a non-empty server value.
				WakeOnLanAssets(HttpContext.Request["AssetIDS"]);
			}
			else if (HttpContext.Request["action"] == "remove")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				// Only the keys of the JSON object are used. RemoveAssets repeats the EditData
				// check itself before deleting anything.
				RemoveAssets(HttpContext.Request["AssetIDS"]);
			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "addcomment")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AddComments);
				// The session's Webuser supplies IsAuthenticated, UserDomain and UserName, which
				// choose the author string below. A missing session entry makes the cast yield
				// null, and the first member access inside the try then fails into the error
				// reply.
				WebUser Current = (WebUser)HttpContext.Session["Webuser"];

				string txtcomment = HttpContext.Request["txtcomment"];

				// An empty comment produces no response body at all. A missing field is null,
				// which is not equal to "", so it goes on to throw at Length inside the try and
				// gets an error reply.
				if (txtcomment != "")
				{

					JsReturnObject jsRet = new JsReturnObject();
					try
					{
						if (txtcomment.Length > 4000)
						{
							throw new CustomException("Length of comment can't be longer than 4000 characters!", "");
						}
						// The asset id is parsed inside the try, so a bad value becomes an error
						// reply instead of an unhandled exception.
						int assetId = int.Parse(HttpContext.Request["assetId"]);
						string addedBy;
						if (Current.IsAuthenticated)
							addedBy = Current.UserDomain + "\\" + Current.UserName;
						else
							addedBy = Current.Displayname;

						// Used only in the reply. The INSERT below does not write an Added value,
						// so this DateTime is not stored.
						DateTime now = DateTime.Now;
						int insertId;
						// ExecuteInsert hands back the new CommentID through insertId. The reply
						// returns it as "id", the value that editcomment and delcomment take as
						// commentId.
						DB.ExecuteInsert("INSERT INTO tblAssetComments(AssetID,Comment,AddedBy) VALUES(@p1,@p2,@p3)", out insertId, new IDbDataParameter[] { DB.NewDBParameter("@p1", assetId), DB.NewDBParameter("@p2", txtcomment), DB.NewDBParameter("@p3", addedBy) });

						jsRet.ReturnValues = new Dictionary<string, object> { { "date", now.ToString(User.Current().DateTimeFormat) }, { "comment", General.FixMessage(HttpUtility.HtmlEncode(txtcomment)) }, { "addedby", HttpUtility.HtmlEncode(addedBy) }, { "id", insertId } };

					}
					catch (Exception ex)
					{
						jsRet.Error = true;
						jsRet.Emsg = ex.Message;
					}

					// The reply goes out only when the comment was non-empty. Both success and
					// failure produce one JsReturnObject.
					HttpContext.Response.Write(JSONHelper.ToJSON(jsRet));
				}
			}
			else if (HttpContext.Request["action"] == "delcomment")
			{
				// Deletes by comment id alone. Failures answer HTTP 500 with the exception text as
				// the body, and success writes nothing.
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AddComments);
				try
				{
					int id = int.Parse(HttpContext.Request["commentId"]);
					DB.ExecuteNonQuery("DELETE FROM tblAssetComments WHERE CommentID=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", id) });
				}
				catch (Exception ex)
				{
					HttpContext.Response.StatusCode = 500;
					HttpContext.Response.Write(ex.Message);
				}
			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "addDoc")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AddDocs);
				// Prefix shared by both failure messages below. The finished message travels back
				// to the upload form in the redirect's query string.
				string error = "error: ";

				// A missing or zero-byte upload goes to the else branch, which redirects with the
				// size range taken from Application["MaxFileSize"].
				if (fileup.PostedFile != null && fileup.PostedFile.ContentLength > 0)
				{
					// Path.GetFileName strips any folder part from the posted name, so only the
					// bare file name is used in the disk path.
					string fileName = Path.GetFileName(fileup.PostedFile.FileName);

					// The GUID prefixes the stored file name and is saved as Docguid, so two
					// documents with the same name do not overwrite each other. getDoc and delDoc
					// rebuild the disk path from it.
					Guid newId = Guid.NewGuid();
					string id = newId.ToString();

					// Parsed outside the inner try, so a bad assetId throws out of Load instead of
					// redirecting.
					int assetId = int.Parse(HttpContext.Request["assetId"]);
					string date = DateTime.Now.ToString(User.Current().DateTimeFormat);
					WebUser Current = (WebUser)HttpContext.Session["Webuser"];
					string userid;
					if (Current.IsAuthenticated)
						userid = Current.UserDomain + "\\" + Current.UserName;
					else
						userid = Current.Displayname;

					// Extensions are compared after ToLower with plain ==. Only list entries
					// written in lower case with a leading dot, as Path.GetExtension returns them,
					// can match.
					string[] allowedExtensions = General.AllowedExtensions;
					string extension = Path.GetExtension(fileup.FileName).ToLower();
					// A typed document name replaces the uploaded name but keeps the uploaded
					// file's extension, and Path.GetFileName drops any folder part typed in.
					// Example: uploading "report.PDF" with the name "Q1" stores "Q1.pdf".
					if (txtdocname.Text != "") { fileName = Path.GetFileName(txtdocname.Text) + extension; }

					bool allowed = false;
					foreach (string a in allowedExtensions)
					{
						if (a == extension)
						{
							allowed = true;
						}
					}

					// Documents live in the DOCS folder under the application root. The folder is
					// created on the first upload, before the extension check runs.
					string pathPostfix = HttpContext.Current.Server.MapPath("~") + "\\DOCS\\";
					string path = pathPostfix + id + "_" + fileName;

					if (!Directory.Exists(pathPostfix))
					{
						Directory.CreateDirectory(pathPostfix);
					}
					try
					{
						// The extension check sits inside the try, so a rejected type follows the
						// same redirect path as a save failure. In that case nothing is written to
						// disk or to the database.
						if (!allowed)
						{
							error += "file extension ('" + extension + "') is not allowed.";
							throw new CustomException(error, "");
						}
						// The file is saved first, then the tblAssetDocs row that getDoc and
						// delDoc use to find it is inserted.
						fileup.PostedFile.SaveAs(path);
						DB.ExecuteNonQuery("INSERT INTO tblAssetDocs(AssetID,Docname,Docguid,AddedBy) VALUES(@p1,@p2,@p3,@p4)",
							new IDbDataParameter[] { DB.NewDBParameter("@p1", assetId), DB.NewDBParameter("@p2", fileName), DB.NewDBParameter("@p3", id), DB.NewDBParameter("@p4", userid) });

						// The reply array has a fixed order: asset id, encoded file name, GUID,
						// encoded author, formatted date. The parent window's closeIframe receives
						// it as its argument.
						List<string> returnValues = new List<string>();
						returnValues.Add(assetId.ToString());
						returnValues.Add(HttpUtility.HtmlEncode(fileName));
						returnValues.Add(id);
						returnValues.Add(HttpUtility.HtmlEncode(userid));
						returnValues.Add(date);
						// Clears anything already buffered, so the body holds only the script tag,
						// which runs in the upload iframe and calls the parent page.
						HttpContext.Response.Clear();
						HttpContext.Response.Write("<script>window.parent.closeIframe(" + JSONHelper.ToJSON(returnValues) + ");</script>");
					}
					catch (Exception ex)
					{
						// Only unexpected exceptions are written to the log file. CustomException
						// carries a user-facing message, such as the extension error.
						if (ex.GetType() != typeof(CustomException))
						{
							ErrorLogging.LogToFile(ex, "");
						}
						HttpContext.Response.Write(ex.Message);
						// Sends the browser back to the upload form with the message and the
						// assetId in the query string.
						HttpContext.Response.Redirect("AssetActions.aspx?action=addDoc&error=" + ex.Message + "&assetId=" + HttpContext.Request["assetId"]);
					}
				}
				else
				{
					// The message shows the range from 0 MB up to the configured MaxFileSize
					// application value.
					error += "Filesize has to be between 0MB and " + HttpContext.Application["MaxFileSize"] + "MB.";
					HttpContext.Response.Redirect("AssetActions.aspx?action=addDoc&error=" + error + "&assetId=" + HttpContext.Request["assetId"]);
					return;
				}
			}
			else if (HttpContext.Request["action"] == "getDoc")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				// Response.Redirect with its default endResponse throws ThreadAbortException,
				// which the bare catch below would intercept. The flag moves the redirect after
				// the try. It stays false when the catch runs, so a failure gives a 500 reply and
				// no redirect.
				bool end = false;
				try
				{

					string docguid = HttpContext.Request["docId"];
					int assetId = int.Parse(HttpContext.Request["assetId"]);

					// The lookup needs both the GUID and the asset id, so a docId only resolves
					// under the asset it was uploaded for. With no match, Rows[0] throws and the
					// catch answers 500.
					DataTable dt = DB.ExecuteDataset("SELECT Docname FROM tblAssetDocs WHERE Docguid=@p1 AND AssetID=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", docguid), DB.NewDBParameter("@p2", assetId) });


					string pathPostfix = HttpContext.Current.Server.MapPath("~") + "\\DOCS\\";
					// The name on disk is "<guid>_<Docname>", the same layout addDoc wrote.
					string realDocName = docguid + "_" + dt.Rows[0]["Docname"];
					if (!File.Exists(pathPostfix + realDocName))
					{
						end = true;
					}
					else
					{
						// The stored Docname is offered as the download name, while the file on
						// disk carries the GUID prefix.
						HttpContext.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + dt.Rows[0]["Docname"] + "\"");
						HttpContext.Response.ContentType = "application/octet-stream";
						// TransmitFile streams the file straight from disk into the response
						// without buffering it in memory.
						HttpContext.Response.TransmitFile(pathPostfix + realDocName);
					}
				}
				catch
				{
					HttpContext.Response.StatusCode = 500;
					HttpContext.Response.Write("Error while getting file");
				}
				if (end)
				{
					// The id is parsed again, so only an integer reaches the query string. The
					// error flag tells AssetDocs.aspx that the file was missing.
					HttpContext.Response.Redirect(General.PathPrefix() + "AssetDocs.aspx?error=true&AssetID=" + int.Parse(HttpContext.Request["assetId"]));
					HttpContext.Response.Flush();
				}

			}
			else if (HttpContext.Request["action"] == "delDoc")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AddDocs);
				string docguid = HttpContext.Request["docId"];
				int assetId = int.Parse(HttpContext.Request["assetId"]);

				// Same GUID-plus-asset lookup as getDoc. It supplies the Docname needed to rebuild
				// the disk path before the row goes. There is no try here, so a missing row throws
				// out of Load before anything is deleted.
				DataTable dt = DB.ExecuteDataset("SELECT Docname FROM tblAssetDocs WHERE Docguid=@p1 AND AssetID=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", docguid), DB.NewDBParameter("@p2", assetId) });
				string pathPostfix = HttpContext.Current.Server.MapPath("~") + "\\DOCS\\";
				string realDocName = docguid + "_" + dt.Rows[0]["Docname"];


				// The row is deleted before the file. File.Delete does not throw when the file is
				// already gone, so a missing disk file still leaves the row removed.
				DB.ExecuteNonQuery("DELETE FROM tblAssetDocs WHERE Docguid=@p1 AND AssetID=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", docguid), DB.NewDBParameter("@p2", assetId) });
				File.Delete(pathPostfix + realDocName);

			}
			else if (HttpContext.Request["action"] == "delete")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);

				JsReturnObject jsRet = new JsReturnObject();
				string name;
				try
				{
					// A missing or non-numeric assetid throws here and lands in the general catch
					// below as an error reply.
					int id = int.Parse(HttpContext.Request["assetid"]);

                    // The name is read before the DELETE because the row is gone afterwards, and
                    // the audit entry needs it.
                    name = (string)DB.ExecuteScalar("select assetname from tblassets where assetid = @id", new IDbDataParameter[] { DB.NewDBParameter("@id", id) });
					DB.ExecuteNonQuery("DELETE FROM tblAssets WHERE AssetID=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", id) });
					
                    // Pictures are "<id>.jpg" and "<id>(temp).jpg" in assetpictures, and both are
                    // removed when present. For asset 42 that means 42.jpg and 42(temp).jpg.
                    string pathPrefix = HttpContext.Server.MapPath("~/assetpictures/\\" + id);
					if (File.Exists(pathPrefix + "(temp).jpg"))
					{
						File.Delete(pathPrefix + "(temp).jpg");
					}
					if (File.Exists(pathPrefix + ".jpg"))
					{
						File.Delete(pathPrefix + ".jpg");
					}

					// Level 3 is the audit level RemoveAssets also uses for deletions.
					AuditLog.Log(3, "Deleted asset with name '" + name + "'. (Assets)", User.Current());

				}
				catch (SqlCeLockTimeoutException ex)
				{
					ErrorLogging.LogToFile(ex, "AssetActions->delete(lockTimeout)");

					jsRet.Error = true;
					jsRet.Emsg = "<div style=\"width: 325px;\">SQL Server Compact timed out waiting for a lock. Please try improving the performance of your database using the knowledgebase article found <a href=\"http://www.support-portal.example/kb/147/clearing-tables-to-free-up-space-and-improve-performance.html\">here</a>.</div>";
				}
				catch (Exception ex)
				{
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
					ErrorLogging.LogToFile(ex, "AssetActions->delete");

				}
				// One JsReturnObject reply, whether the delete succeeded or failed.
				HttpContext.Response.Write(jsRet.GetJson());
			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "addtogroup")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				try
				{
					// AddToGroupSelect is a comma-separated list of group ids. String.ToString
					// with a format provider returns the same string.
					string addtogroupselect = HttpContext.Request["AddToGroupSelect"].ToString(CultureInfo.InvariantCulture);
					string[] ids2 = addtogroupselect.Split(',');
					JavaScriptSerializer js = new JavaScriptSerializer();
					// AddToGroup is a JSON object keyed by asset id. Its values are not used.
					Dictionary<string, string> asset = js.Deserialize<Dictionary<string, string>>((HttpContext.Request["AddToGroup"]));

					foreach (KeyValuePair<string, string> pair in asset)
					{
						foreach (string gid in ids2)
						{
							// The existence check before the INSERT keeps each asset-group pair at
							// most once, so submitting the same selection again adds nothing.
							if (DB.ExecuteDataset("SELECT * FROM tblAssetGroupLink WHERE AssetID=@assetID AND AssetGroupID=@gid", new IDbDataParameter[] { DB.NewDBParameter("@assetID", pair.Key), DB.NewDBParameter("@gid", gid) }).Rows.Count <= 0)
							{
								DB.ExecuteNonQuery("INSERT INTO tblAssetGroupLink (AssetID, AssetGroupID) VALUES (@assetID, @gid)", new IDbDataParameter[] { DB.NewDBParameter("@assetID", pair.Key), DB.NewDBParameter("@gid", gid) });
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Links inserted before a failure stay in place. The client gets HTTP 500 with
					// the message as plain text.
					HttpContext.Response.StatusCode = 500;
					HttpContext.Response.Write(ex.Message);
				}

			}
			else if (HttpContext.Request["action"] == "checkAssetValidity")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				// TryParse leaves id at 0 when assetid is missing or not a number. The checks
				// below treat 0 as a new asset, so the AssetUnique test compares against every
				// asset.
				int id;
				int.TryParse(HttpContext.Request["assetid"], out id);

				// int.Parse here is not guarded, so a missing or non-numeric assetType throws out
				// of Load.
				int assetType = int.Parse(HttpContext.Request["assetType"]);
				// The MAC check runs for new assets (id 0) and for any asset whose submitted type
				// is not -1. An existing asset submitted as type -1 skips it.
				bool enablePhysicalCheck = id == 0 || assetType != -1;

				JsReturnObject jsRet = new JsReturnObject();
				jsRet.Error = false;
				// A missing mac field becomes "", so the whitespace test skips the check instead
				// of throwing.
				string mac = HttpContext.Request["mac"] ?? "";

				if (enablePhysicalCheck)
				{
					if (!string.IsNullOrWhiteSpace(mac))
					{
						try
						{
							// The MAC is upper-cased first, so the comparison does not depend on
							// the case of the hex letters. ValidateAssetMac signals a problem by
							// throwing.
							AssetController.ValidateAssetMac(mac.ToUpper(), int.Parse(HttpContext.Request["assetid"] ?? "0"));
						}
						catch (Exception ex)
						{
							// For a CustomException, its Data is handed back in ReturnValue. Any
							// exception, not only a clash, marks the reply with the MacExisting
							// error type.
							if (ex.GetType() == typeof(CustomException))
                                jsRet.ReturnValue = ((CustomException)ex).Data;

							jsRet.Error = true;
							jsRet.ErrorType = "MacExisting";
						}
					}
				}

				// The AssetUnique check runs only when the MAC check passed, so the reply reports
				// at most one error type.
				if (!jsRet.Error)
				{
					// Looks for another asset that already holds the submitted AssetUnique,
					// excluding this asset's own id. The clashing asset's id is returned in
					// ReturnValue.
					DataTable dt = DB.ExecuteDataset("SELECT * FROM tblAssets WHERE Assetunique=@p1 AND AssetID <> @p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", HttpContext.Request["assetunique"]), DB.NewDBParameter("@p2", id) });

					if (dt.Rows.Count > 0)
					{
						jsRet.Error = true;
						jsRet.ErrorType = "AssetUniqueExisting";
						jsRet.ReturnValue = dt.Rows[0]["AssetID"].ToString();
					}

					if (!jsRet.Error)
					{
						// "$$$$" is mapped to an empty string. The checksum joins each character's
						// decimal code, divides the number by 15, prints it with "R", strips '.'
						// and ',', and keeps at most 10 characters. Example: "ZZ" gives "9090",
						// and 9090 / 15 = 606, so the checksum is "606".
						string assetuniquestr = HttpContext.Request["assetunique"] == "$$$$" ? "" : HttpContext.Request["assetunique"];
						string checksum = "";
						for (int i = 0; i < assetuniquestr.Length; i++)
							checksum += ((int)assetuniquestr[i]).ToString();

						try
						{
							// An empty digit string makes double.Parse throw, and the empty catch
							// keeps the raw text, so "$$$$" yields an empty checksum. For long
							// inputs "R" can print exponent notation; only '.' and ',' are removed
							// afterwards, so the exponent part stays in the text.
							checksum = (double.Parse(checksum) / 15).ToString("R");
						}
						catch { }
						checksum = checksum.Replace(".", "");
						checksum = checksum.Replace(",", "");
						jsRet.ReturnValues = new Dictionary<string, object>();
						// Values longer than 10 characters are cut to their first 10; shorter ones
						// are returned as they are.
						jsRet.ReturnValues.Add("Checksum", checksum.Length > 10 ? checksum.Substring(0, 10) : checksum);
					}
				}

				// Clear drops anything buffered before, so the body is only this JSON, serialized
				// here with Newtonsoft.
				HttpContext.Response.Clear();
				HttpContext.Response.Write(JsonConvert.SerializeObject(jsRet));

			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "qrcodes")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				try
				{

					HttpContext.Response.Clear();

					JavaScriptSerializer js = new JavaScriptSerializer();
					// Ok is a JSON array of asset id strings. The raw JSON and the hostname are
					// also kept in the session as QRIDS and QRhost, where other requests in the
					// same session can read them.
					var ids = js.Deserialize<string[]>(HttpContext.Request["Ok"].ToString(CultureInfo.InvariantCulture));

					HttpContext.Session["QRIDS"] = HttpContext.Request["Ok"].ToString(CultureInfo.InvariantCulture);
					HttpContext.Session["QRhost"] = HttpContext.Request["hostname"].ToString(CultureInfo.InvariantCulture);
					string typeselect = HttpContext.Request["typeselect"].ToString(CultureInfo.InvariantCulture);
					string toAppend = HttpContext.Request["ToAppend"].ToString(CultureInfo.InvariantCulture);
					string orientation = HttpContext.Request["orientation"].ToString(CultureInfo.InvariantCulture);
					string paperType = HttpContext.Request["papertype"].ToString(CultureInfo.InvariantCulture);
					string color = HttpContext.Request["color"].ToString(CultureInfo.InvariantCulture);
					// Optional fields fall back to "" when absent. The fields above without this
					// guard throw on a null value and end in the 500 reply.
					string textalignselect = HttpContext.Request["textalign"] == null ? "" : HttpContext.Request["textalign"].ToString(CultureInfo.InvariantCulture);
					string url = HttpContext.Request["url"] == null ? "" : HttpContext.Request["url"].ToString(CultureInfo.InvariantCulture);
					string position = HttpContext.Request["titleposition"] == null ? "" : HttpContext.Request["titleposition"].ToString(CultureInfo.InvariantCulture);
					bool go = true;

					// Type "3" requires a serial number for every selected asset; an empty value
					// or the text "None" counts as missing. The loop continues after the first
					// miss, and an id with no tblAssets row makes Rows[0] throw.
					if (typeselect == "3")
					{
						foreach (string id in ids)
						{
							// The LEFT OUTER JOIN keeps assets without a tblAssetCustom row, so
							// their Serialnumber comes back as DBNull, whose ToString is "", which
							// counts as missing.
							DataTable dt2 = DB.ExecuteDataset("SELECT tblAssetCustom.Serialnumber FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID=@id", new IDbDataParameter[] { DB.NewDBParameter("@id", int.Parse(id)) });
							if (dt2.Rows[0]["Serialnumber"].ToString() == "" || dt2.Rows[0]["Serialnumber"].ToString() == "None")
							{
								go = false;
							}
						}
					}
					if (go)
					{
						// The reply is an eight-string array in a fixed order. Orientation is
						// flipped: "1" becomes "2" and any other value becomes "1".
						HttpContext.Response.Write(JSONHelper.ToJSON(new string[] { HttpUtility.HtmlEncode(typeselect), orientation == "1" ? "2" : "1", HttpUtility.HtmlEncode(toAppend), HttpUtility.HtmlEncode(color), HttpUtility.HtmlEncode(paperType), HttpUtility.HtmlEncode(url), HttpUtility.HtmlEncode(textalignselect), HttpUtility.HtmlEncode(position) }));
					}
					else
					{
						JsReturnObject jret = new JsReturnObject();
						jret.Error = true;
						// A single selected asset gets a period; several get "for some assets".
						jret.Emsg = "No serial found" + (ids.Length == 1 ? "." : " for some assets.");

						HttpContext.Response.Write(jret.GetJson());
					}

				}
				catch (Exception ex)
				{
					HttpContext.Response.StatusCode = 500;
					HttpContext.Response.Write(ex.Message);
				}
			}

			else if (page.IsPostBack && HttpContext.Request["action"] == "labeldocs")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

				// Echoes the posted LabelDocSelect value HTML-encoded. Nothing is stored.
				page.Response.Write(HttpUtility.HtmlEncode(HttpContext.Request["LabelDocSelect"]));
			}

			else if (page.IsPostBack && HttpContext.Request["action"] == "qrcodesingle")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				try
				{

					HttpContext.Response.Clear();

					JavaScriptSerializer js = new JavaScriptSerializer();
					// Same id array and session entries as the qrcodes branch.
					var ids = js.Deserialize<string[]>(HttpContext.Request["Ok"].ToString(CultureInfo.InvariantCulture));

					HttpContext.Session["QRIDS"] = HttpContext.Request["Ok"].ToString(CultureInfo.InvariantCulture);
					HttpContext.Session["QRhost"] = HttpContext.Request["hostname"].ToString(CultureInfo.InvariantCulture);
					string typeselect = HttpContext.Request["typeselect"].ToString(CultureInfo.InvariantCulture);
					string color = HttpContext.Request["color"].ToString(CultureInfo.InvariantCulture);                    
					string sizeselect = HttpContext.Request["sizeselect"].ToString(CultureInfo.InvariantCulture);
					// Browsers post "on" for a checked checkbox and omit the field otherwise, so
					// showname becomes "1" or "0".
					string showname = HttpContext.Request["showname"] == "on" ? "1" : "0";
					bool go = true;

					if (typeselect == "3")
					{
						foreach (string id in ids)
						{
							// Same serial-number rule as the qrcodes branch: an empty value or
							// "None" stops the labels.
							DataTable dt2 = DB.ExecuteDataset("SELECT tblAssetCustom.Serialnumber FROM tblAssets LEFT OUTER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID WHERE tblAssets.AssetID=@id", new IDbDataParameter[] { DB.NewDBParameter("@id", int.Parse(id)) });
							if (dt2.Rows[0]["Serialnumber"].ToString() == "" || dt2.Rows[0]["Serialnumber"].ToString() == "None")
							{
								go = false;
							}
						}
					}
					if (go)
					{
						// Four-string reply: type, color, size and the show-name flag, each
						// HTML-encoded.
						HttpContext.Response.Write(JSONHelper.ToJSON(new string[] { HttpUtility.HtmlEncode(typeselect), HttpUtility.HtmlEncode(color), HttpUtility.HtmlEncode(sizeselect), HttpUtility.HtmlEncode(showname) }));
					}
					else
					{
						JsReturnObject jret = new JsReturnObject();
						jret.Error = true;
						jret.Emsg = "No serial found" + (ids.Length == 1 ? "." : " for some assets.");

						HttpContext.Response.Write(jret.GetJson());
					}

				}
				catch (Exception ex)
				{
					HttpContext.Response.StatusCode = 500;
					HttpContext.Response.Write(ex.Message);
				}
			}
			else if (!page.IsPostBack && HttpContext.Request["action"] == "assetfieldschange")
			{
				// Custom field rows come first. The CASE falls back to Customname when Displayname
				// is empty, and every row from this query is tagged Custom "1". The query's
				// columns set the shape that the built-in rows below fill in.
				customFieldValues = DB.ExecuteDataset("SELECT Customname, CASE WHEN Displayname = '' THEN Customname ELSE Displayname END AS Displayname, convert(nvarchar(25), Type) AS Type, Info, [Values], '1' AS Custom FROM tsysCustomNames ORDER By Displayname ASC");

				// Three parallel arrays with one entry per built-in field, 21 each. The loop runs
				// over types.Length, so all three must keep the same length and order. Each code
				// lands in the same Type column as the custom rows, and "state" marks the State
				// field.
				string[] types = { "0", "0", "0", "0", "1", "0", "0", "1", "0", "2", "2", "2", "0", "0", "0", "2", "0", "state", "2", "0", "3" };
				string[] fieldsNorm = { "AssetName", "Barcode", "Branchoffice", "Building", "Comments", "Contact", "Department", "Description", "Domain", "LastFullBackup", "LastFullimage", "LastPatched", "Location", "Manufacturer", "Model", "PurchaseDate", "Serialnumber", "State", "WarrantyDate", "OrderNumber", "PreventCleanup" };
				string[] fieldsDisp = { "Asset Name", "Barcode", "Branchoffice", "Building", "Comments", "Contact", "Department", "Description", "Domain", "Last Full Backup", "Last Full Image", "Last Patched", "Location", "Manufacturer", "Model", "Purchase Date", "Serialnumber", "State", "Warranty Date", "Order Number", "Not affected by cleanup options" };


				for (int i = 0; i < types.Length; i++)
				{

					// Built-in rows get Custom "0" and empty Info and Values, so the Custom column
					// separates them from the tsysCustomNames rows.
					DataRow dr = customFieldValues.NewRow();
					dr["Customname"] = fieldsNorm[i];
					dr["Displayname"] = fieldsDisp[i];
					dr["Type"] = types[i];
					dr["Info"] = "";
					dr["Values"] = "";
					dr["Custom"] = "0";

					customFieldValues.Rows.Add(dr);
				}


				// Asset type names in alphabetical order become the option list of the AssetType
				// row.
				DataTable dt3 = DB.ExecuteDataset("SELECT AssetType, AssetTypename FROM tsysAssetTypes ORDER BY AssetTypename ASC");

				string dt4 = "";
				foreach (DataRow dr in dt3.Rows)
				{
					if (dt4 != "")
						dt4 += ",";
					// The query selects AssetTypename, but DataRow lookup falls back to a
					// case-insensitive match, so "AssetTypeName" finds it. The names are joined
					// with commas, for example "Printer,Switch".
					dt4 += dr["AssetTypeName"];
				}

				// AssetType is added as a type "4" row whose Values hold the comma list built
				// above.
				DataRow dr2 = customFieldValues.NewRow();
				dr2["Customname"] = "AssetType";
				dr2["Displayname"] = "Asset Type";
				dr2["Type"] = "4";
				dr2["Info"] = "";
				dr2["Values"] = dt4;
				dr2["Custom"] = "0";
				customFieldValues.Rows.Add(dr2);


				DataTable dt5 = DB.ExecuteDataset("SELECT Servername FROM tsysASServers");
				// The Scanserver field is offered only when more than one scan server exists; with
				// zero or one it is left out.
				if (dt5.Rows.Count > 1)
				{
					string scanservername = "";
					foreach (DataRow dr3 in dt5.Rows)
					{
						if (scanservername != "")
							scanservername += ",";
						scanservername += dr3["Servername"];
					}

					// Same type "4" row shape as AssetType, with the server names as its
					// comma-separated Values.
					DataRow dr4 = customFieldValues.NewRow();
					dr4["Customname"] = "Scanserver";
					dr4["Displayname"] = "Scanserver";
					dr4["Type"] = "4";
					dr4["Info"] = "";
					dr4["Values"] = scanservername;
					dr4["Custom"] = "0";
					customFieldValues.Rows.Add(dr4);
				}


				// Sorting the DefaultView and calling ToTable creates a new table in display-name
				// order. It replaces the ref argument, so the caller receives the new instance.
				DataView dv = customFieldValues.DefaultView;
				dv.Sort = "Displayname asc";
				customFieldValues = dv.ToTable();
			}
			else if (HttpContext.Request["action"] == "testfieldschange")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JsReturnObject jsRet = new JsReturnObject();

				// fieldselect is a comma-separated list of field names as compared in the branches
				// below, for example "Location,AssetType". A missing field is null and Split
				// throws outside any try.
				string fieldsStr = HttpContext.Request["fieldselect"];
				string[] fieldsele = fieldsStr.Split(',');
				string changedname = "";
				string assetypech = "";
				string domainUnknown = "";
				customFieldValues = DB.ExecuteDataset("SELECT Customname, Displayname, [Type] FROM tsysCustomNames");
				// The domain typed in the form, or "" when absent. It decides whether an asset
				// becoming type Windows has any domain at all.
				string domain = HttpContext.Request["xxDomain"] ?? "";

				JavaScriptSerializer js = new JavaScriptSerializer();
				// assets is a JSON object keyed by asset id. Only the keys are used.
				Dictionary<string, string> asset = js.Deserialize<Dictionary<string, string>>((HttpContext.Request["assets"]));


				// newdomain and newassetname are set only when their field is selected. An empty
				// value means each asset keeps its own domain or name in the AssetUnique computed
				// below.
				string newdomain = fieldsele.Contains("Domain") ? HttpContext.Request["xxDomain"] : "";
				string newassetname = fieldsele.Contains("AssetName") ? HttpContext.Request["xxAssetName"] : "";

				try
				{
					List<string> windowsAssets = new List<string>();
					// The uniqueness pass runs only when the domain or name changes or the type
					// becomes Windows. Other field edits do not change AssetUnique in this code.
					if (newdomain + newassetname != "" || (fieldsele.Contains("AssetType") && HttpContext.Request["xxAssetType"] == "Windows"))
					{
						foreach (KeyValuePair<string, string> pair in asset)
						{
							DataTable dt = DB.ExecuteDataset("SELECT Domain, AssetName, AssetType FROM tblAssets WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@assetid", pair.Key) });

							// && binds tighter than ||, so this is true when the type becomes
							// Windows or the asset already has type -1, which the error texts here
							// call a Windows asset. Such assets get the AssetUnique
							// "<domain>\<name>\1" built from new or existing values; for example,
							// domain CORP and new name PC7 give "CORP\PC7\1".
							if (fieldsele.Contains("AssetType") && HttpContext.Request["xxAssetType"] == "Windows"
								|| dt.Rows[0]["Assettype"].ToString() == "-1")
							{
								string newassetunique = (newdomain == "" ? dt.Rows[0]["Domain"] : newdomain) + "\\" + (newassetname == "" ? dt.Rows[0]["AssetName"] : newassetname) + "\\1";
								DataTable dt2 = DB.ExecuteDataset("SELECT AssetID FROM tblAssets WHERE AssetID <> @assetid AND AssetUnique = @data", new IDbDataParameter[] { DB.NewDBParameter("@data", newassetunique), DB.NewDBParameter("@assetid", pair.Key) });

								// A clash with an asset outside the batch, or with one earlier in
								// the same batch (windowsAssets), aborts with the same message.
								if (dt2.Rows.Count > 0)
								{
									throw new CustomException("More than one Windows computer with the same domain and assetname detected.", "");
								}

								if (windowsAssets.IndexOf(newassetunique) > -1)
								{
									throw new CustomException("More than one Windows computer with the same domain and assetname detected.", "");
								}

								windowsAssets.Add(newassetunique);
							}
						}
					}

					// Second pass. It collects three name lists: assets with locked fields, type
					// -1 assets whose type would change, and assets that would become Windows with
					// no domain.
					foreach (KeyValuePair<string, string> pair in asset)
					{
						foreach (string f in fieldsele)
						{
							// These seven fields keep a "<Field>Lock" column in tblAssetCustom.
							// The comparison restricts f to these literals before it is
							// concatenated into the SELECT.
							if (f == "Location" || f == "Manufacturer" || f == "Contact" || f == "Model" || f == "Serialnumber" || f == "WarrantyDate" || f == "PurchaseDate")
							{
								if (f != "-1")
								{
									// The implicit join needs a tblAssetCustom row for the asset.
									// Without one, Rows[0] throws and the general catch reports
									// it.
									DataTable dt = DB.ExecuteDataset("SELECT tblAssetCustom." + f + "Lock, tblAssets.AssetName FROM tblAssetCustom, tblAssets WHERE tblAssets.AssetID=@aid AND tblAssets.AssetID = tblAssetCustom.AssetID", new IDbDataParameter[] { DB.NewDBParameter("@aid", pair.Key) });
									bool locked;
									// bool.TryParse on the lock text reads "True" or "False" in
									// any letter case. Empty text, such as from NULL, leaves
									// locked false.
									bool.TryParse(dt.Rows[0][f + "Lock"].ToString(), out locked);
									if (dt.Rows[0][f + "Lock"].ToString() != "" && locked)
									{
										if (changedname != "")
											changedname += ", ";
										changedname += dt.Rows[0]["AssetName"].ToString();
										// break ends the field loop for this asset, so it is
										// listed once. Its remaining fields, including the
										// AssetType checks, are not examined.
										break;
									}
								}
							}
							// AssetName and Description keep their lock columns in tblAssets
							// instead of tblAssetCustom.
							if (f == "AssetName" || f == "Description")
							{
								if (f != "-1")
								{
									DataTable dt = DB.ExecuteDataset("SELECT tblAssets." + f + "Lock, tblAssets.AssetName FROM tblAssets WHERE tblAssets.AssetID=@aid", new IDbDataParameter[] { DB.NewDBParameter("@aid", pair.Key) });
									bool locked;
									bool.TryParse(dt.Rows[0][f + "Lock"].ToString(), out locked);
									if (dt.Rows[0][f + "Lock"].ToString() != "" && locked)
									{
										if (changedname != "")
											changedname += ", ";
										changedname += dt.Rows[0]["AssetName"].ToString();
										break;
									}
								}
							}
							if (f == "AssetType")
							{
								// The AssetType checks read the current type, its lock and the
								// domain in one query.
								DataTable dt = DB.ExecuteDataset("SELECT Assettype, AssetName, AssetTypeLock, Domain FROM tblAssets WHERE AssetID=@aid", new IDbDataParameter[] { DB.NewDBParameter("@aid", pair.Key) });

								// An asset of type -1 can only stay Windows; choosing any other
								// type lists it in assetypech. Request lookups ignore case, so
								// xxAssettype reads the same field as xxAssetType.
								if (dt.Rows[0]["Assettype"].ToString() == "-1"
									&& HttpContext.Request["xxAssettype"] != "Windows")
								{
									if (assetypech != "")
										assetypech += ", ";
									assetypech += dt.Rows[0]["AssetName"].ToString();
								}

								bool locked2;
								// A locked asset type adds the asset to the lock list, the same
								// list the field locks above use.
								bool.TryParse(dt.Rows[0]["AssetTypeLock"].ToString(), out locked2);
								if (locked2)
								{
									if (changedname != "")
										changedname += ", ";
									changedname += dt.Rows[0]["AssetName"].ToString();
								}

								// A target type of Windows needs a domain, either already on the
								// asset or typed in the form.
								if (HttpContext.Request["xxAssettype"] == "Windows" && dt.Rows[0]["Domain"].ToString() == "" && domain == "")
								{
									if (domainUnknown != "")
										domainUnknown += ", ";
									domainUnknown += dt.Rows[0]["AssetName"].ToString();
								}
							}
						}
					}
					// Locks alone produce a message ending in "Continue anyway?". When type or
					// domain problems also exist, the check below builds the combined message
					// instead.
					if (assetypech == "" && domainUnknown == "" && changedname != "")
					{
						throw new CustomException("These assets have got some of their fields locked: " + HttpUtility.HtmlEncode(changedname) + Environment.NewLine + "Continue anyway?", "");
					}

					if (assetypech != "" || domainUnknown != "" || changedname != "")
					{
						// The three parts are joined with <br/>, and the asset names are
						// HTML-encoded because the message itself contains markup.
						throw new CustomException((changedname == "" ? "" : "These assets have got some of their fields locked: " + HttpUtility.HtmlEncode(changedname)) + "<br/>" + (assetypech == "" ? "" : "These are Windows assets, which types' cannot be changed: " + HttpUtility.HtmlEncode(assetypech)) + "<br/>" + (domainUnknown == "" ? "" : "These assets require a domain in order to become a Windows asset: " + HttpUtility.HtmlEncode(domainUnknown)), "");
					}
				}
				catch (Exception ex)
				{
					// Only unexpected exceptions are logged. The CustomException messages above
					// are expected validation results.
					if (ex.GetType() != typeof(CustomException))
					{
						ErrorLogging.LogToFile(ex, "");
					}
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
				}
				// Error stays false only when no lock or conflict was found. This branch writes
				// nothing to the database.
				HttpContext.Response.Write(jsRet.GetJson());
			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "assetfieldschange")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JsReturnObject jsRet = new JsReturnObject();
				try
				{
					// Same request layout as testfieldschange, but the asset list arrives in the
					// "ChangeField(s)" field and this branch writes the changes.
					string fieldsStr = HttpContext.Request["fieldselect"];
					string[] fieldsele = fieldsStr.Split(',');
					string assetypech = "";
					string domainUnknown = "";

					// dict2 collects custom-field column names and their converted values, so each
					// one is written to every asset after the other fields.
					Dictionary<string, string> dict2 = new Dictionary<string, string>();

					customFieldValues = DB.ExecuteDataset("SELECT Customname, Displayname, [Type] FROM tsysCustomNames");

					string domain = HttpContext.Request["xxDomain"] ?? "";

					JavaScriptSerializer js = new JavaScriptSerializer();
					Dictionary<string, string> asset = js.Deserialize<Dictionary<string, string>>((HttpContext.Request["ChangeField(s)"]));


					string newdomain = fieldsele.Contains("Domain") ? HttpContext.Request["xxDomain"] : "";
					string newassetname = fieldsele.Contains("AssetName") ? HttpContext.Request["xxAssetName"] : "";
					// asids collects asset names for the audit entries at the end.
					List<string> asids = new List<string>();
					List<string> windowsAssets = new List<string>();

					if (newdomain + newassetname != "" || (fieldsele.Contains("AssetType") && HttpContext.Request["xxAssetType"] == "Windows"))
					{
						foreach (KeyValuePair<string, string> pair in asset)
						{
							// Same AssetUnique collision check as in testfieldschange, repeated
							// here because this request writes the values.
							DataTable dt = DB.ExecuteDataset("SELECT Domain, AssetName, AssetType FROM tblAssets WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@assetid", pair.Key) });

							if (fieldsele.Contains("AssetType") && HttpContext.Request["xxAssetType"] == "Windows"
								|| dt.Rows[0]["Assettype"].ToString() == "-1")
							{

								string newassetunique = (newdomain == "" ? dt.Rows[0]["Domain"] : newdomain) + "\\" + (newassetname == "" ? dt.Rows[0]["AssetName"] : newassetname) + "\\1";
								DataTable dt2 = DB.ExecuteDataset("SELECT AssetID FROM tblAssets WHERE AssetID <> @assetid AND AssetUnique = @data", new IDbDataParameter[] { DB.NewDBParameter("@data", newassetunique), DB.NewDBParameter("@assetid", pair.Key) });

								if (dt2.Rows.Count > 0)
								{
									throw new CustomException("More than one Windows computer with the same domain and assetname detected.", "");
								}

								if (windowsAssets.IndexOf(newassetunique) > -1)
								{
									throw new CustomException("More than one Windows computer with the same domain and assetname detected.", "");
								}

								windowsAssets.Add(newassetunique);
							}
						}
					}

					// Field locks are not consulted in this branch. Only the type and domain rules
					// can stop the edit.
					foreach (KeyValuePair<string, string> pair in asset)
					{
						foreach (string f in fieldsele)
						{
							if (f == "AssetType")
							{
								DataTable dt = DB.ExecuteDataset("SELECT Assettype, AssetName, AssetTypeLock, Domain FROM tblAssets WHERE AssetID=@aid", new IDbDataParameter[] { DB.NewDBParameter("@aid", pair.Key) });

								if (dt.Rows[0]["Assettype"].ToString() == "-1"
									&& HttpContext.Request["xxAssettype"] != "Windows")
								{
									if (assetypech != "")
										assetypech += ", ";
									assetypech += dt.Rows[0]["AssetName"].ToString();
								}

								if (HttpContext.Request["xxAssettype"] == "Windows" && dt.Rows[0]["Domain"].ToString() == "" && domain == "")
								{
									if (domainUnknown != "")
										domainUnknown += ", ";
									domainUnknown += dt.Rows[0]["AssetName"].ToString();
								}
								asids.Add(dt.Rows[0]["assetname"].ToString());
							}
						}
					}

					// Clears earlier buffered output, so the body holds only the JSON reply.
					HttpContext.Response.Clear();

					// Nothing is written unless both problem lists are empty; otherwise the else
					// branch throws one message. Every write of this branch sits inside this
					// block.
					if (assetypech == "" && domainUnknown == "")
					{
						// AssetUnique is rewritten first with the same "<domain>\<name>\1" rule
						// the checks above verified, for assets that are or become Windows.
						if (newdomain + newassetname != "" || (fieldsele.Contains("AssetType") && HttpContext.Request["xxAssetType"] == "Windows"))
						{
							foreach (KeyValuePair<string, string> pair in asset)
							{
								DataTable dt = DB.ExecuteDataset("SELECT Domain, AssetName, AssetType FROM tblAssets WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@assetid", pair.Key) });

								if (dt.Rows[0]["Assettype"].ToString() == "-1"
									|| (fieldsele.Contains("AssetType") && HttpContext.Request["xxAssetType"] == "Windows"))
								{
									// The domain and name come from the form when selected,
									// otherwise from the asset's current row, for example
									// "CORP\PC7\1".
									DB.ExecuteDataset("UPDATE tblAssets SET AssetUnique=@data WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@data", (newdomain == "" ? dt.Rows[0]["Domain"] : newdomain) + "\\" + (newassetname == "" ? dt.Rows[0]["AssetName"] : newassetname) + "\\1"), DB.NewDBParameter("@assetid", pair.Key) });
								}
							}
						}


						foreach (string f in fieldsele)
						{
							// Entries equal to "-1" are skipped.
							if (f != "-1")
							{
								// Any name containing "Custom" is matched against tsysCustomNames;
								// a name with no matching row is ignored.
								if (f.IndexOf("Custom") > -1)
								{
									foreach (DataRow dr in customFieldValues.Rows)
									{
										if (f == dr["Customname"].ToString())
										{
											string cusName = dr["Customname"].ToString();
											// A Customname with a zero-padded number is shortened
											// to the column name: "Custom05" gives 5 < 10, so
											// "Custom" + "5" = "Custom5", while "Custom12" stays
											// as it is. Names shorter than eight characters make
											// Substring throw, which aborts the whole edit.
											cusName = int.Parse(cusName.Substring(6, 2)) < 10 ? cusName.Substring(0, 6) + cusName.Substring(7, 1) : cusName;
											// The request field uses the unshortened Customname,
											// for example "xxCustom05".
											string data = HttpContext.Request["xx" + dr["Customname"]] ?? "";

											// Type "3" stores "yes" when any value was posted and
											// "no" when it is empty. Type "2" is parsed by
											// General.GetSaveDate and stored as text.
											if (dr["Type"].ToString() == "3") { data = data == "" ? "no" : "yes"; }
											else if (dr["Type"].ToString() == "2") { data = General.GetSaveDate(HttpContext.Request["xx" + dr["Customname"]].ToString(CultureInfo.InvariantCulture), false).ToString(); }
											// Dictionary.Add throws if the same custom field
											// appears twice in fieldselect, and that error aborts
											// the edit.
											dict2.Add(cusName, data);
											break;
										}
									}
								}
								else if (f == "Domain")
								{
									foreach (KeyValuePair<string, string> pair in asset)
									{
										// Domain is written to each asset from xxDomain, after
										// AssetUnique was already updated above.
										DB.ExecuteDataset("UPDATE tblAssets SET Domain=@data WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@data", HttpContext.Request["xx" + f]), DB.NewDBParameter("@assetid", pair.Key) });
									}
								}
								else if (f == "AssetType")
								{
									// The type name from the form is converted to its id through
									// tsysAssetTypes, then that id is written to every asset.
									string typeg = DB.ExecuteScalar("SELECT AssetType FROM tsysAssetTypes WHERE AssetTypename = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", HttpContext.Request["xx" + f].ToString()) }).ToString();

									foreach (KeyValuePair<string, string> pair in asset)
									{
										DB.ExecuteNonQuery("UPDATE tblAssets SET Assettype=@type WHERE AssetID=@assetID", new IDbDataParameter[] { DB.NewDBParameter("@assetID", pair.Key), DB.NewDBParameter("@type", typeg) });
										// AssetTypeLock is set to 1 on each asset, the flag
										// testfieldschange checks before a later type change.
										DB.ExecuteDataset("UPDATE tblAssets SET AssetTypeLock=@locked WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", pair.Key) });
									}

								}
								else if (f == "Scanserver")
								{
									foreach (KeyValuePair<string, string> pair in asset)
									{
										// "-1" from the form clears Scanserver to NULL; any other
										// value is stored as given.
										DB.ExecuteNonQuery("UPDATE tblAssets SET Scanserver=@sn WHERE AssetID=@assetID", new IDbDataParameter[] { DB.NewDBParameter("@assetID", pair.Key), DB.NewDBParameter("@sn", HttpContext.Request["xx" + f] == "-1" ? DBNull.Value : (object)HttpContext.Request["xx" + f]) });
									}
								}
								else if (f == "PreventCleanup")
								{
									foreach (KeyValuePair<string, string> pair in asset)
									{
										// The checkbox value "on" stores 1, anything else stores
										// 0.
										DB.ExecuteNonQuery("UPDATE tblAssetCustom SET PreventCleanup=@type WHERE AssetID=@assetID", new IDbDataParameter[] { DB.NewDBParameter("@assetID", pair.Key), DB.NewDBParameter("@type", HttpContext.Request["xx" + f] == "on" ? 1 : 0) });
									}
								}
								else
								{
									foreach (KeyValuePair<string, string> pair in asset)
									{
										// Column names reach the SQL text by concatenation. A name
										// containing anything but letters and digits aborts the
										// edit before any statement for this field runs.
										if (!IsSafeColumnName(f))
										{
											throw new CustomException("Invalid field name.", "");
										}

										// Date fields are written only when a value was typed, so
										// an empty box leaves the stored date unchanged. The value
										// goes through General.GetSaveDate and is passed as text.
										if (f == "PurchaseDate" || f == "WarrantyDate" || f == "LastPatched" || f == "LastFullBackup" || f == "LastFullimage")
										{
											if (HttpContext.Request["xx" + f] != "")
											{
												DB.ExecuteDataset("UPDATE tblAssetCustom SET " + f + "=@data WHERE AssetID=@aid", new IDbDataParameter[] { DB.NewDBParameter("@data", General.GetSaveDate(HttpContext.Request["xx" + f], false).ToString()), DB.NewDBParameter("@aid", pair.Key) });
											}
										}
										else if (f == "AssetName" || f == "Description")
										{
											// AssetName and Description live in tblAssets; every
											// other name falls through to tblAssetCustom.
											DB.ExecuteDataset("UPDATE tblAssets SET " + f + "=@data WHERE AssetID=@aid", new IDbDataParameter[] { DB.NewDBParameter("@data", HttpContext.Request["xx" + f]), DB.NewDBParameter("@aid", pair.Key) });
										}
										else
										{
											DB.ExecuteDataset("UPDATE tblAssetCustom SET " + f + "=@data WHERE AssetID=@aid", new IDbDataParameter[] { DB.NewDBParameter("@data", HttpContext.Request["xx" + f]), DB.NewDBParameter("@aid", pair.Key) });
										}

										// These fields get their Lock flag set to 1 after the
										// edit, the flag testfieldschange reports on.
										if (f == "Manufacturer" || f == "Location" || f == "Contact" || f == "Model" || f == "Serialnumber" || f == "PurchaseDate" || f == "WarrantyDate")
										{
											DB.ExecuteDataset("UPDATE tblAssetCustom SET " + f + "Lock=@locked WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", pair.Key) });
										}
										if (f == "AssetName" || f == "Description")
										{
											DB.ExecuteDataset("UPDATE tblAssets SET " + f + "Lock=@locked WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", pair.Key) });
										}
									}
								}
							}
						}

						// Custom values collected above are written last, each one to every asset
						// in the batch.
						foreach (KeyValuePair<string, string> pair in dict2)
						{
							foreach (KeyValuePair<string, string> pair2 in asset)
							{
								DB.ExecuteNonQuery("UPDATE tblAssetCustom SET " + pair.Key + "=@pp WHERE AssetID=@assetID", new IDbDataParameter[] { DB.NewDBParameter("@assetID", pair2.Key), DB.NewDBParameter("@pp", pair.Value) });
							}
						}
						// AddedRows echoes each selected field with its new value, HTML-encoded.
						// An AssetType row carries the type id, name and icon looked up by name.
						foreach (string f in fieldsele)
						{
							if (f == "AssetType")
							{
								DataRow dr = DB.ExecuteDataset("SELECT AssetType, AssetTypename, AssetTypeIcon16 FROM tsysAssetTypes WHERE AssetTypename = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", HttpContext.Request["xxAssetType"]) }).Rows[0];

								jsRet.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(f), dr["AssetType"].ToString(), HttpUtility.HtmlEncode(dr["AssetTypename"].ToString()), HttpUtility.HtmlEncode(dr["AssetTypeIcon16"].ToString()) });
							}
							else
								jsRet.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(f), HttpUtility.HtmlEncode(HttpContext.Request["xx" + f]) });
						}
					}
					else
					{
						// Raised when any asset fails the type or domain rule. Nothing has been
						// written at this point, because every write sits in the if branch above.
						throw new CustomException((assetypech == "" ? "" : "These are Windows assets, which types' cannot be changed: " + assetypech) + (domainUnknown == "" ? "" : "These assets require a domain in order to become a Windows asset: " + domainUnknown), "");
					}

					foreach (string s in asids)
					{
                        // One audit entry per collected asset name, at level 1, the level
                        // editcustomfield also uses.
                        AuditLog.Log(1, "Altered asset with name '" + s + "'. (Assets - Mass edit assets)", User.Current());
					}

				}
				catch (Exception ex)
				{
					if (ex.GetType() != typeof(CustomException))
					{
						ErrorLogging.LogToFile(ex, "");
					}
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
				}
				HttpContext.Response.Write(jsRet.GetJson());
			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "selectasset")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				try
				{
					HttpContext.Response.Clear();

					// multiple "1" returns rows for a comma-separated list of asset ids in
					// addingassets; otherwise addingassets holds a single id.
					if (HttpContext.Request["multiple"] == "1")
					{

						JsReturnObject jsRet = new JsReturnObject();
						string[] ids = HttpContext.Request["addingassets"].Split(',');

						if (ids.Length == 0)
						{
							throw new CustomException("No assets selected.", "");
						}

						foreach (string s in ids)
						{
							// Type "location" also returns the last user and the related users.
							// Any other type, or none, returns only id, name and icon.
							if (HttpContext.Request["type"] == null || HttpContext.Request["type"] != "location")
							{
								DataTable dt = DB.ExecuteDataset("SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE tblAssets.AssetID = @assetID", new IDbDataParameter[] { DB.NewDBParameter("@assetID", s) });
								jsRet.AddedRows.Add(new string[] { dt.Rows[0]["AssetID"].ToString(), HttpUtility.HtmlEncode(dt.Rows[0]["AssetName"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["AssetTypeIcon16"].ToString()) });
							}
							else
							{
								DataTable dt = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 AS Icon, tblAssets.Username, tblAssets.Userdomain, 
                                                CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAssets.Userdomain + '\' + tblAssets.Username ELSE tblAdusers.Displayname END AS Displayname
                                                FROM tblAssets INNER JOIN
                                                      tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN
                                                      tblADusers ON tblADusers.Username = tblAssets.Username AND tblADusers.Userdomain = tblAssets.Userdomain
                                                WHERE (tblAssets.AssetID = @assetid)", new IDbDataParameter[] { DB.NewDBParameter("@assetid", s) });

								dt.Columns.Add("relations", typeof(DataTable));

								// Users linked by relations of Type 12 become
								// "user|||domain|||display" entries joined with "|||||", for
								// example "a|||D|||A B|||||c|||D|||C D".
								DataTable dt2 = DB.ExecuteDataset(@"SELECT tblAssetUserRelations.Userdomain, tblAssetUserRelations.Username, CASE WHEN tblAdusers.Displayname IS NULL OR tblAdusers.Displayname = '' THEN tblAdusers.Userdomain + '\\' + tblAdusers.Username ELSE tblAdusers.Displayname END AS Displayname
                                                                        FROM tblAssetUserRelations INNER JOIN tblADusers ON tblAssetUserRelations.Userdomain = tblAdusers.Userdomain AND tblAssetUserRelations.Username = tblADusers.Username
                                                                        WHERE tblAssetUserRelations.AssetID = @p1 AND tblAssetUserRelations.Type = 12", new IDbDataParameter[] { DB.NewDBParameter("@p1", s) });

								string s1 = "";
								foreach (DataRow d in dt2.Rows)
								{
									if (s1 != "")
									{
										s1 += "|||||";
									}
									// After encoding, '#' and ':' are removed from usernames, the
									// same treatment the last-user column receives below.
									s1 = s1 + HttpUtility.HtmlEncode(d["Username"].ToString()).Replace("#", "").Replace(":", "") + "|||" + HttpUtility.HtmlEncode(d["Userdomain"]) + "|||" + HttpUtility.HtmlEncode(d["Displayname"]);
								}
								// Eight-element row: id, name, icon, last user name, domain,
								// display name, the related-users string, and
								// HelpdeskActions.GetUserImageVersion called with column 4
								// (Userdomain) and then column 3 (Username).
								jsRet.AddedRows.Add(new string[] { dt.Rows[0]["AssetID"].ToString(), HttpUtility.HtmlEncode(dt.Rows[0]["AssetName"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["Icon"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["Username"].ToString().Replace("#", "").Replace(":", "")), HttpUtility.HtmlEncode(dt.Rows[0]["Userdomain"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["Displayname"].ToString()), s1, HelpdeskActions.GetUserImageVersion("", dt.Rows[0][4].ToString(), dt.Rows[0][3].ToString()) });
							}
						}

						HttpContext.Response.Write(jsRet.GetJson());
					}
					else
					{
						// A single selection with an empty id is rejected with a message. A
						// missing field is null, not "", and goes on to the query.
						if (HttpContext.Request["addingassets"] == "")
						{
							throw new CustomException("No asset selected.", "");
						}
						DataTable dt = DB.ExecuteDataset("SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypeIcon16 FROM tblAssets INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType WHERE tblAssets.AssetID = @assetID", new IDbDataParameter[] { DB.NewDBParameter("@assetID", HttpContext.Request["addingassets"]) });
						HttpContext.Response.Write(JSONHelper.ToJSON(new string[] { dt.Rows[0]["AssetID"].ToString(), HttpUtility.HtmlEncode(dt.Rows[0]["AssetName"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["AssetTypeIcon16"].ToString()) }));
					}

				}
				catch (Exception ex)
				{
					// Errors in either mode answer HTTP 500 with the message as plain text.
					HttpContext.Response.StatusCode = 500;
					HttpContext.Response.Write(ex.Message);
				}

			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "selectuser")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JsReturnObject jsRet = new JsReturnObject();
				// userSelect holds "user|||domain" entries joined by "|||||". The HTML entity
				// "&#94;" is turned back into '^' before splitting.
				string[] sid = (HttpContext.Request["userSelect"].Replace("&#94;", "^")).Split(new string[] { "|||||" }, StringSplitOptions.None);
				if (HttpContext.Request["multiple"] != null && HttpContext.Request["multiple"] == "1")
				{
					try
					{
						for (int i = 0; i < sid.Length; i++)
						{
							string sid3 = sid[i];

							// Every entry after the first loses its first character; for example
							// "_bob|||CORP" is looked up as "bob|||CORP".
							if (i > 0 && sid3.Length > 0)
							{
								sid3 = sid3.Substring(1, sid3.Length - 1);
							}
							// Empty entries are skipped. An entry without "|||" makes [1] throw,
							// which the catch reports as an error.
							if (sid3.Length > 0)
							{
								// Each pair must match a tblADusers row exactly; no match makes
								// Rows[0] throw and ends the loop with an error.
								DataTable dt = DB.ExecuteDataset("SELECT Username, Name, Userdomain FROM tblADusers WHERE Username=@unm AND Userdomain=@dom", new IDbDataParameter[] { DB.NewDBParameter("@unm", sid3.Split(new string[] { "|||" }, StringSplitOptions.None)[0]), DB.NewDBParameter("@dom", sid3.Split(new string[] { "|||" }, StringSplitOptions.None)[1]) });
								jsRet.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(dt.Rows[0]["Username"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["Name"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["Userdomain"].ToString()) });
							}
						}
					}
					catch (Exception ex)
					{
						if (ex.GetType() != typeof(CustomException))
						{
							ErrorLogging.LogToFile(ex, "");
						}
						jsRet.Emsg = ex.Message;
						jsRet.Error = true;
					}
					HttpContext.Response.Clear();
					HttpContext.Response.Write(jsRet.GetJson());
				}
				else
				{
					try
					{

						string s2 = HttpContext.Request["userSelect"].Replace("&#94;", "^");
						// Single mode uses the whole field as one "user|||domain" pair. No
						// matching user makes Rows[0] throw, and the catch answers 500.
						DataTable dt = DB.ExecuteDataset("SELECT Username, Name, Userdomain FROM tblADusers WHERE Username=@unm AND Userdomain=@dom", new IDbDataParameter[] { DB.NewDBParameter("@unm", s2.Split(new string[] { "|||" }, StringSplitOptions.None)[0]), DB.NewDBParameter("@dom", s2.Split(new string[] { "|||" }, StringSplitOptions.None)[1]) });

						HttpContext.Response.Clear();

						HttpContext.Response.Write(JSONHelper.ToJSON(new string[] { HttpUtility.HtmlEncode(dt.Rows[0]["Username"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["Name"].ToString()), HttpUtility.HtmlEncode(dt.Rows[0]["Userdomain"].ToString()) }));

					}
					catch (Exception ex)
					{
						HttpContext.Response.StatusCode = 500;
						HttpContext.Response.Write(ex.Message);
					}
				}
			}
			else if (HttpContext.Request["action"] == "showusers")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				try
				{

					string username = HttpContext.Request["username"] ?? "";
					int total;
					// The count uses the same filters as the page query below, so total covers
					// every row that query can page through. The search term matches anywhere in
					// name, username, display name or domain, but the domain must equal dom
					// exactly.
					string query2 = "SELECT  distinct COUNT(Name) FROM tblADusers s  WHERE (Name LIKE @unm OR Username LIKE @unm OR Displayname LIKE @unm OR Userdomain LIKE @unm) AND Userdomain=@dom";
					if (HttpContext.Request["type"] == "location")
					{
						// Type "location" leaves out users who already have a Type 14 relation;
						// the page query adds the same filter.
						query2 += " AND (NOT EXISTS (SELECT Username, Userdomain FROM tblAssetUserRelations WHERE (Type = 14) AND (Username = s.Username) AND (Userdomain = s.Userdomain)))";
					}

					// The search term is wrapped in '%' on both sides for a substring match, and
					// the count is read from the first cell.
					total = int.Parse(DB.ExecuteDataset(query2, true, DB.NewDBParameter("@unm", "%" + username + "%"), DB.NewDBParameter("@dom", HttpContext.Request["dom"])).Rows[0][0].ToString());

					string query = "SELECT distinct Username, Name, Userdomain, Displayname FROM tblADusers s WHERE (Name LIKE @unm OR Username LIKE @unm OR Displayname LIKE @unm OR Userdomain LIKE @unm) AND Userdomain=@dom ";
					if (HttpContext.Request["type"] == "location")
					{
						query += "AND (NOT EXISTS (SELECT Username, Userdomain FROM tblAssetUserRelations WHERE (Type = 14) AND (Username = s.Username) AND (Userdomain = s.Userdomain))) ";
					}
					query += "ORDER BY Name";

					// Page numbers start at 1: page 3 with display 25 skips (3 - 1) * 25 = 50 rows
					// and takes 25.
					int start = (int.Parse(HttpContext.Request["page"]) - 1) * int.Parse(HttpContext.Request["display"]);
					int limit = int.Parse(HttpContext.Request["display"]);
					DataTable dt = DB.ExecuteDataset(query, start, limit, true, DB.NewDBParameter("@unm", "%" + username + "%"), DB.NewDBParameter("@dom", HttpContext.Request["dom"]));
					List<object> obj = new List<object>();

					// Element 0 of the reply is the total as a string, followed by one string
					// array per row.
					obj.Add(total.ToString(CultureInfo.InvariantCulture));
					// Rows are added from last to first, so the client receives them in the
					// reverse of the ORDER BY Name order.
					for (int i = dt.Rows.Count - 1; i > -1; i--)
					{
						string[] rowarray = new string[dt.Columns.Count];

						for (int j = 0; j < dt.Columns.Count; j++)
						{
							rowarray[j] = HttpUtility.HtmlEncode(dt.Rows[i][j].ToString());
						}

						obj.Add(rowarray);
					}

					HttpContext.Response.Clear();
					HttpContext.Response.Write(JSONHelper.ToJSON(obj));

				}
				catch (Exception ex)
				{
					HttpContext.Response.StatusCode = 500;
					HttpContext.Response.Write(ex.Message);
				}
			}
			else if (HttpContext.Request["action"] == "editcustomfield")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JsReturnObject jsRet = new JsReturnObject();
				JavaScriptSerializer js = new JavaScriptSerializer();
				// data is a JSON object with the keys assetid, data, field and type. A missing key
				// makes the indexer throw inside the try, which gives an error reply.
				Dictionary<string, string> newData = js.Deserialize<Dictionary<string, string>>(HttpContext.Request["data"]);


				try
				{
					int id = int.Parse(newData["assetid"]);
					// "?? \"\"" turns a JSON null into an empty string.
					string data = newData["data"] ?? "";
					string field = newData["field"];
					string type = newData["type"];


					// The name is read first for the audit entry written after a successful
					// change.
					string changedname = (string)DB.ExecuteScalar("select assetname from tblassets where assetid = @id", new IDbDataParameter[] { DB.NewDBParameter("@id", id) });

					if (field == "State")
					{
						// State is the only field in this chain that is written to tblAssetCustom
						// with no lock and no conversion.
						DB.ExecuteDataset("UPDATE tblAssetCustom SET " + field + "=@data WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@data", data), DB.NewDBParameter("@assetid", id) });
					}
					else if (field == "IPAddress")
					{
						// UpdateAssetUnique runs before the address columns change.
						AssetController.UpdateAssetUnique(id, data, field);
						if (data == "")
						{
							// Clearing the address also sets IPNumeric to NULL and LocationID to
							// -1.
							DB.ExecuteDataset("UPDATE tblAssets SET IPNumeric=@data, LocationID=-1, IPAddress='' WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@data", DBNull.Value), DB.NewDBParameter("@assetid", id) });
						}
						else
						{
							// The numeric form allows the range test below: a tsysIPLocations row
							// whose StartIP to EndIP span contains it supplies the LocationID;
							// otherwise -1 remains.
							object numeric = General.IPtoIPnumeric(data);

							int locid = -1;

							object tempval = DB.ExecuteScalar("SELECT LocationID FROM tsysIPLocations WHERE @IP BETWEEN StartIP AND EndIP", new IDbDataParameter[] { DB.NewDBParameter("@IP", numeric) });
							// A null result or a non-numeric value keeps the -1 default.
							if (tempval != null)
								int.TryParse(tempval.ToString(), out locid);

							DB.ExecuteDataset("UPDATE tblAssets SET IPNumeric=@data, LocationID=@LocationID, IPAddress=@IPAdress WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@data", numeric), DB.NewDBParameter("@assetid", id), DB.NewDBParameter("@LocationID", locid), DB.NewDBParameter("@IPAdress", data) });
						}
					}
					else if (field == "FQDN" || field == "Mac" || field == "Description")
					{
						if (field == "Mac")
						{
							// Assets of type -1 must keep a MAC, so clearing it is refused. For
							// other types, a non-empty MAC is validated first and saved through
							// SaveAssetMac after AssetUnique is updated.
							int typ_int = int.Parse(DB.ExecuteScalar("SELECT Assettype FROM tblAssets WHERE AssetID=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", id) }).ToString());

							if (data == "" && typ_int == -1)
							{
								throw new CustomException("Windows assets require a MAC address.", "");
							}
							if (data != "" && typ_int != -1)
							{
								AssetController.ValidateAssetMac(data, id);
							}


							// Runs for every Mac edit, including type -1 assets and empty values
							// on other types.
							AssetController.UpdateAssetUnique(id, data, field);

							if (data != "" && typ_int != -1)
							{
								AssetController.SaveAssetMac(data, id);
							}
						}
						// FQDN, Mac and Description are written into the tblAssets column of the
						// same name. field can only be one of these three literals here.
						DB.ExecuteDataset("UPDATE tblAssets SET " + field + "=@data WHERE AssetID=@id", new IDbDataParameter[] { DB.NewDBParameter("@data", data), DB.NewDBParameter("@id", id) });

						if (field == "Description")
						{
							// An edited description sets DescriptionLock to 1.
							DB.ExecuteDataset("UPDATE tblAssets SET DescriptionLock=@locked WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", id) });
						}
					}
					else if (field == "PreventCleanup")
					{
						// The checkbox value "on" stores 1, anything else 0.
						DB.ExecuteNonQuery("UPDATE tblAssetCustom SET PreventCleanup=@p1 WHERE AssetID=@p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", data == "on" ? 1 : 0), DB.NewDBParameter("@p2", id) });
					}
					else if (field == "Assettype")
					{
						// AssetUnique is updated before the type itself changes.
						AssetController.UpdateAssetUnique(id, data, field);

						DB.ExecuteNonQuery("UPDATE tblAssets SET Assettype = @p1 WHERE AssetID = @p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", data), DB.NewDBParameter("@p2", id) });

						// The reply returns the new type's AssetTypeIcon10 value in ReturnValue.
						string programImage = (string)DB.ExecuteScalar("SELECT AssetTypeIcon10 FROM tsysAssetTypes WHERE AssetType = @assetType", new IDbDataParameter[] { DB.NewDBParameter("@assetType", data) });
						jsRet.ReturnValue = programImage;
					}
					else if (field == "Scanserver")
					{
						// "-1" clears Scanserver to NULL.
						DB.ExecuteNonQuery("UPDATE tblAssets SET Scanserver = @p1 WHERE AssetID = @p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", data == "-1" ? DBNull.Value : (object)data), DB.NewDBParameter("@p2", id) });
					}
					else if (field == "Domain")
					{
						DataTable dt = DB.ExecuteDataset("SELECT Assettype, AssetName, AssetUnique FROM tblAssets WHERE AssetID = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", id) });

						// For type -1 assets the domain is part of AssetUnique
						// "<domain>\<name>\1", so uniqueness is checked and both columns change
						// together. Example: name PC7 and new domain LAB give "LAB\PC7\1". Other
						// assets only change Domain.
						if (dt.Rows[0]["Assettype"].ToString() == "-1")
						{
							DataTable dt2 = DB.ExecuteDataset("SELECT AssetID FROM tblAssets WHERE AssetUnique = @p1 AND AssetID <> @p2", new IDbDataParameter[] { DB.NewDBParameter("@p1", data + "\\" + dt.Rows[0]["AssetName"] + "\\1"), DB.NewDBParameter("@p2", id) });

							if (dt2.Rows.Count > 0)
							{
								// Nothing is written when another asset already holds the new
								// AssetUnique.
								throw new CustomException("There already is another asset with this domain and assetname.", "");
							}

							DB.ExecuteNonQuery("UPDATE tblAssets SET Domain = @p1, AssetUnique = @p2 WHERE AssetID = @p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", data), DB.NewDBParameter("@p2", dt.Rows[0]["Assettype"].ToString() == "-1" ? data + "\\" + dt.Rows[0]["AssetName"] + "\\1" : dt.Rows[0]["AssetUnique"]), DB.NewDBParameter("@p3", id) });
						}
						else
						{
							DB.ExecuteNonQuery("UPDATE tblAssets SET Domain = @p1 WHERE AssetID = @p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", data), DB.NewDBParameter("@p3", id) });
						}
					}
					else
					{
						bool isCustom = false;

						// isCustom is true for names that start with "Custom" followed by a digit,
						// such as "Custom3". Names shorter than seven characters either fail the
						// first test or throw in Substring, which the empty catch turns into
						// false.
						try { int nbr; isCustom = field.Substring(0, 6) == "Custom" && int.TryParse(field.Substring(6, 1), out nbr); }
						catch { }

						// The field name is concatenated into the UPDATE below, so only letters
						// and digits are accepted.
						if (!IsSafeColumnName(field))
						{
							throw new CustomException("Invalid field name.", "");
						}

						// Value by type: "3" stores "yes" for "on" and "no" otherwise. "2" parses
						// a date with General.GetSaveDate, stored as text for custom fields and as
						// the returned value for built-in date columns. Any other type stores data
						// unchanged.
						DB.ExecuteDataset("UPDATE tblAssetCustom SET " + field + "=@data WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@data", type == "3" ? (data == "on" ? "yes" : "no") : (type == "2" ? (isCustom ? General.GetSaveDate(data, false).ToString() : (object) General.GetSaveDate(data, false)) : data)), DB.NewDBParameter("@assetid", id) });


						// Fields in this list get their Lock flag set. The comparison is
						// case-sensitive, so only these exact spellings match.
						if (field == "Manufacturer" || field == "Location" || field == "Contact" || field == "Model" || field == "Serialnumber" || field == "Warrantydate" || field == "PurchaseDate")
						{
							DB.ExecuteDataset("UPDATE tblAssetCustom SET " + field + "Lock=@locked WHERE AssetID=@assetid", new IDbDataParameter[] { DB.NewDBParameter("@locked", 1), DB.NewDBParameter("@assetid", id) });
						}
						HttpContext.Response.Clear();
					}

					// Reached only when the change above did not throw.
					AuditLog.Log(1, "Altered asset with name '" + changedname + "'. (Assets)", User.Current());
				}
				catch (Exception ex)
				{
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
				}
				// Success and failure both answer HTTP 200 with one JSON object; a failure carries
				// Error and the message.
				HttpContext.Response.Write(JSONHelper.ToJSON(jsRet));
			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "addrelation")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				HttpContext.Response.Clear();
				bool good = true;

				try
				{
					JavaScriptSerializer js = new JavaScriptSerializer();
					// "AddRelation(s)" is a JSON object keyed by asset id; typeSelect is the
					// relation type id.
					Dictionary<string, string> asset = js.Deserialize<Dictionary<string, string>>((HttpContext.Request["AddRelation(s)"]));
					int relType = int.Parse(HttpContext.Request["typeSelect"]);
					DateTime startDate;
					// startdate must match the user's DateFormat exactly; anything else falls back
					// to the current time.
					if (!DateTime.TryParseExact(HttpContext.Request["startdate"], User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out startDate))
						startDate = DateTime.Now;

					// assetOrUser "-1" relates each asset to the user with the most logon records
					// on it. "1" makes assetOrUserData the parent asset. Any other value treats
					// assetOrUserData as "user|||domain".
					if (HttpContext.Request["assetOrUser"] == "-1")
					{
						foreach (KeyValuePair<string, string> pair in asset)
						{
							// Counts logons per user on this asset, only for users known in
							// tblADusers, highest count first, so Rows[0] is the most frequent
							// user. Example: user A with 12 logons and user B with 3 picks A.
							DataTable dt = DB.ExecuteDataset(@"SELECT tblCPlogoninfo.Username, tblCPlogoninfo.Domain, COUNT(tblCPlogoninfo.AssetID) AS cnt
                                                                FROM tblCPlogoninfo INNER JOIN
                                                                tblADusers ON tblCPlogoninfo.Username = tblADusers.Username AND tblCPlogoninfo.Domain = tblADusers.Userdomain
                                                                WHERE (tblCPlogoninfo.AssetID = @p1)
                                                                GROUP BY tblCPlogoninfo.Username, tblCPlogoninfo.Domain
                                                                ORDER BY cnt DESC", new IDbDataParameter[] { DB.NewDBParameter("@p1", pair.Key) });
							if (dt.Rows.Count > 0)
							{
								string userNa = dt.Rows[0]["Username"].ToString();
								// The domain is stored in lower case in this mode only.
								string dom = dt.Rows[0]["Domain"].ToString().ToLower();

								try
								{


									// An insert failure for one asset is ignored and the loop
									// moves on. Assets without logon records get no relation.
									DB.ExecuteNonQuery("INSERT tblAssetUserRelations (Username, Userdomain, AssetID, Type, Comments, StartDate) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)", new IDbDataParameter[] { DB.NewDBParameter("@p1", userNa), DB.NewDBParameter("@p2", dom), DB.NewDBParameter("@p3", pair.Key), DB.NewDBParameter("@p4", relType), DB.NewDBParameter("@p5", HttpContext.Request["comments"]), DB.NewDBParameter("@p6", startDate) });
								}
								catch { }
							}
						}
					}
					else if (HttpContext.Request["assetOrUser"] == "1")
					{
						// The id of the chosen parent asset.
						string id = HttpContext.Request["assetOrUserData"];

						foreach (KeyValuePair<string, string> pair in asset)
						{
							// Every asset is checked before any insert, so a rejected asset leaves
							// no partial relations from this request.
							DataTable dt = DB.ExecuteDataset("SELECT AssetType FROM tblAssets WHERE AssetID=@id", new IDbDataParameter[] { DB.NewDBParameter("@id", pair.Key) });

							// Assets of type 66 are refused with the message that locations cannot
							// have relations.
							if (dt.Rows[0][0].ToString() == "66")
							{
								throw new CustomException("Locations can't have relations.", "");
							}

							// The parent asset may not also be among the selected children.
							if (id == pair.Key)
							{
								throw new CustomException("Could not complete the action: the selected parent asset was found in the group of selected assets.", "");
							}
						}

						foreach (KeyValuePair<string, string> pair in asset)
						{
							// Each selected asset becomes a child of the parent, with the chosen
							// type, comments and start date.
							DB.ExecuteNonQuery("INSERT tblAssetRelations (ParentAssetID, ChildAssetID, Type, Comments, StartDate) VALUES (@p1,@p2,@p3,@p4,@p5)", new IDbDataParameter[] { DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", pair.Key), DB.NewDBParameter("@p3", relType), DB.NewDBParameter("@p4", HttpContext.Request["comments"]), DB.NewDBParameter("@p5", startDate) });
						}
					}
					else
					{
						// The "user|||domain" value is split. Without "|||", [1] throws and the
						// message becomes the reply.
						string userNa = HttpContext.Request["assetOrUserData"].Split(new string[] { "|||" }, StringSplitOptions.None)[0];
						string dom = HttpContext.Request["assetOrUserData"].Split(new string[] { "|||" }, StringSplitOptions.None)[1];
						foreach (KeyValuePair<string, string> pair in asset)
						{
							DB.ExecuteNonQuery("INSERT tblAssetUserRelations (Username, Userdomain, AssetID, Type, Comments, StartDate) VALUES (@p1,@p2,@p3,@p4,@p5,@p6)", new IDbDataParameter[] { DB.NewDBParameter("@p1", userNa), DB.NewDBParameter("@p2", dom), DB.NewDBParameter("@p3", pair.Key), DB.NewDBParameter("@p4", relType), DB.NewDBParameter("@p5", HttpContext.Request["comments"]), DB.NewDBParameter("@p6", startDate) });
						}

					}
				}
				catch (Exception ex)
				{
					good = false;
					// The body is either the exception message or "ok"; no status code is set in
					// either case.
					HttpContext.Response.Write(ex.Message);

				}
				if (good)
				{
					HttpContext.Response.Write("ok");
				}
			}

			else if (!page.IsPostBack && HttpContext.Request["action"] == "getassets")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				JsReturnObject jsRet = new JsReturnObject();
				try
				{
					// top is the page size, capped at 5000 rows.
					int perPage = int.Parse(HttpContext.Request["top"]);

					if (perPage > 5000)
						perPage = 5000;

					// Pages start at 1: page 3 with 50 per page starts at row 100.
					int start = (int.Parse(HttpContext.Request["page"]) - 1) * perPage;

					// searchField[i] comes from request field s<i> and is bound to @s<i+1>. s3
					// stays bare for the exact state match on @s4, where "" means any state. The
					// others become "%value%" for LIKE, and a missing field gives "%%", which
					// matches everything.
					string[] searchField = new string[9];

					for (int i = 0; i < 9; i++)
					{
						if (i == 3)
							searchField[i] = HttpContext.Request["s" + i];
						else
							searchField[i] = "%" + HttpContext.Request["s" + i] + "%";
					}


					// COALESCE turns NULL into '' so that a "%%" filter still matches rows with no
					// value. The state filter passes when @s4 is empty.
					string query2 = @"SELECT DISTINCT s.AssetID, tsysAssetTypes.AssetTypename, s.IPAddress, tblAssetCustom.Model, tblAssetCustom.Manufacturer, tsysOS.OSname, tsysAssetTypes.AssetTypeIcon16, 
                        s.Domain, COALESCE (tblADComputers.OU, '') AS OU, s.AssetName, tblstate.State, tblstate.Statename
                        FROM tblAssets AS s INNER JOIN
                        tsysAssetTypes ON s.Assettype = tsysAssetTypes.AssetType LEFT OUTER JOIN
                        tblADComputers ON s.AssetID = tblADComputers.AssetID INNER JOIN
                        tblAssetCustom ON s.AssetID = tblAssetCustom.AssetID INNER JOIN
                        tblstate ON tblAssetCustom.State = tblstate.State LEFT OUTER JOIN
                        tsysOS ON s.OScode = tsysOS.OScode
                        WHERE (COALESCE (s.AssetName, '') LIKE @s1) AND (COALESCE (s.Domain, '') LIKE @s2) AND (COALESCE (tsysAssetTypes.AssetTypename, '') LIKE @s3) AND 
                        (COALESCE (tblADComputers.OU, '') LIKE @s5) AND (COALESCE (s.IPAddress, '') LIKE @s6) AND (COALESCE (tblAssetCustom.Model, '') LIKE @s7) AND 
                        (COALESCE (tblAssetCustom.Manufacturer, '') LIKE @s8) AND (COALESCE (tsysOS.OSname, '') LIKE @s9) AND (@s4 = '' OR tblstate.State = @s4) ";

					// Type "location" hides assets that are already the child of a Type 14
					// relation.
					if (HttpContext.Request["type"] == "location")
					{
						query2 += @"AND (NOT EXISTS
                                                                  (SELECT     ChildAssetID
                                                                    FROM          tblAssetRelations
                                                                    WHERE      (Type = 14) AND (ChildAssetID = s.AssetID))) ";
					}

					// Type "relation" hides assets of type 66.
					if (HttpContext.Request["type"] == "relation")
					{
						query2 += "AND tsysAssetTypes.AssetType <> 66 ";
					}



					// orderby is mapped through fixed cases, so only the listed column names reach
					// the SQL; any other value sorts by AssetName.
					switch (HttpContext.Request["orderby"])
					{
						case "2": query2 += " ORDER BY AssetName"; break;
						case "3": query2 += " ORDER BY Domain"; break;
						case "4": query2 += " ORDER BY AssetTypename"; break;
						case "5": query2 += " ORDER BY tblstate.Statename"; break;
						case "6": query2 += " ORDER BY OU"; break;
						case "7": query2 += " ORDER BY IPAddress"; break;
						case "8": query2 += " ORDER BY Model"; break;
						case "9": query2 += " ORDER BY Manufacturer"; break;
						case "10": query2 += " ORDER BY OSname"; break;
						default: query2 += " ORDER BY AssetName"; break;
					}

					// "desc" sorts descending; any other value sorts ascending.
					if (HttpContext.Request["dir"] == "desc") { query2 += " DESC"; }
					else { query2 += " ASC"; }




					IDbDataParameter[] para = new IDbDataParameter[9];
					for (int i = 0; i < 9; i++)
					{
						para[i] = DB.NewDBParameter("@s" + (i + 1), searchField[i]);
					}
					// Every matching row is fetched, and paging happens in memory below.
					DataTable dt = DB.ExecuteDataset(query2, para);

					// temp is the end index, clipped to the row count. Example: 120 rows, page 3,
					// top 50 gives start 100 and end 120, so 20 rows are returned.
					int temp = start + perPage;
					if (temp > dt.Rows.Count) { temp = dt.Rows.Count; }

					for (int i = start; i < temp; i++)
					{
						DataRow dr = dt.Rows[i];


						// Eleven values per row in a fixed order. Every value except the id is
						// HTML-encoded.
						jsRet.AddedRows.Add(new string[] { dr["AssetID"].ToString(), HttpContext.Server.HtmlEncode(dr["AssetTypeIcon16"].ToString()), HttpContext.Server.HtmlEncode(dr["AssetName"].ToString()), HttpContext.Server.HtmlEncode(dr["Domain"].ToString()), HttpContext.Server.HtmlEncode(dr["AssetTypename"].ToString()), HttpContext.Server.HtmlEncode(dr["Statename"].ToString()), HttpContext.Server.HtmlEncode(dr["OU"].ToString()), HttpContext.Server.HtmlEncode(dr["IPAddress"].ToString()), HttpContext.Server.HtmlEncode(dr["Model"].ToString()), HttpContext.Server.HtmlEncode(dr["Manufacturer"].ToString()), HttpContext.Server.HtmlEncode(dr["OSname"].ToString()) });
					}

					// On success Emsg carries the total number of matches, not an error text.
					jsRet.Emsg = dt.Rows.Count.ToString(CultureInfo.InvariantCulture);
				}
				catch (Exception ex)
				{
					if (ex.GetType() != typeof(CustomException))
					{
						ErrorLogging.LogToFile(ex, "");
					}
					jsRet.Emsg = ex.Message;
					jsRet.Error = true;
				}
				page.Response.Write(jsRet.GetJson());
			}

			else if (HttpContext.Request["action"] == "imgupload" && page.IsPostBack)
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				// The FileText control is looked up on the page; the fileup parameter is not used
				// by this branch.
				FileUpload FileText = (FileUpload)page.FindControl("FileText");

				string checkme = "";
				JsReturnObject jsret = new JsReturnObject();
				HttpContext.Response.Clear();


				try
				{
					// A missing or empty upload throws a message that ends up in the redirect
					// below.
					if (FileText.PostedFile == null || FileText.PostedFile.ContentLength == 0) { throw new CustomException("No file selected.", ""); }
					string extension = Path.GetExtension(FileText.FileName).ToLower();

					// Only these four lower-cased extensions pass. Whatever the format, the file
					// is saved under the name "<id>(temp).jpg".
					if (extension != ".jpg" && extension != ".png" && extension != ".gif" && extension != ".bmp")
					{
						checkme += "Only file extension .jpg, .png, .gif and .bmp are allowed.";
						throw new CustomException(checkme, "");
					}

					// Creates the assetpictures folder, suffixed with the userdomain request
					// value, when it does not exist.
					string directory = General.PathPrefix() + "assetpictures\\" + HttpContext.Request["userdomain"];
					if (!Directory.Exists(HttpContext.Server.MapPath(directory))) { Directory.CreateDirectory(HttpContext.Server.MapPath(directory)); }

					// assetid is parsed to int before it goes into the path, so only a number
					// reaches the file name.
					string path = HttpContext.Server.MapPath("~/assetpictures\\" + int.Parse(HttpContext.Request["assetid"]));
					// The upload is kept as the temp picture. savemap and savemap2 later turn
					// "<id>(temp).jpg" into "<id>.jpg".
					FileText.SaveAs(path + "(temp).jpg");

                    // Application["assetpictures"] is a Hashtable shared by all requests, and the
                    // removal runs under a lock on it. The key is the lower-cased path plus
                    // ".jpg-100", for example "...\assetpictures\42.jpg-100".
                    lock (HttpContext.Current.Application["assetpictures"])
                    {
                        ((Hashtable)HttpContext.Current.Application["assetpictures"]).Remove(path.ToLowerInvariant().ToString(CultureInfo.InvariantCulture) + ".jpg-100");
                    }
				    
                    // Raises this asset's entry in the application's thumbnail version table.
                    AssetActions.IncrementThumbnailVersion(int.Parse(HttpContext.Request["assetid"]));
					// The success reply is a script that calls window.parent.closeIframe with an
					// empty JsReturnObject.
					HttpContext.Response.Write("<script>window.parent.closeIframe(" + jsret.GetJson() + ");</script>");
				}
				catch (Exception ex)
				{
					HttpContext.Response.Write(ex.Message);

					// Errors send the iframe back to the upload form. assetid and userdomain are
					// URL-encoded; the message is appended as it is.
					HttpContext.Response.Redirect("AssetActions.aspx?action=imgupload&assetid=" + HttpUtility.UrlEncode(HttpContext.Request["assetid"]) + "&userdomain=" + HttpUtility.UrlEncode(HttpContext.Request["userdomain"]) + "&error=" + ex.Message);
				}
			}
			else if (HttpContext.Request["action"] == "savemap")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JsReturnObject jsRet = new JsReturnObject();

				JavaScriptSerializer js = new JavaScriptSerializer();
				// Relations is a JSON object from relation key to an "x;y" position. delete is a
				// JSON array of relation ids. relationsadd is a ';'-separated list of
				// "key|childAssetId" items.
				Dictionary<string, string> relations = js.Deserialize<Dictionary<string, string>>(HttpContext.Request["Relations"]);

				string[] del = js.Deserialize<string[]>(HttpContext.Request["delete"]);
				string[] add = HttpContext.Request["relationsadd"].Split(';');

				// Parsed outside the try, so a non-numeric assetid throws out of Load.
				int assetid = int.Parse(HttpContext.Request["assetid"]);

				try
				{
					// A negative assetid creates the location asset first. The new row has type
					// 66, a fresh GUID string as AssetUnique and the location text as its name,
					// together with a tblAssetCustom row with State 1. assetid then holds the new
					// id.
					if (assetid < 0)
					{
						DB.ExecuteInsert("INSERT tblAssets (Assettype, AssetUnique, AssetName) VALUES (66,@p1,@p2)", out assetid, new IDbDataParameter[] { DB.NewDBParameter("@p1", Guid.NewGuid().ToString()), DB.NewDBParameter("@p2", HttpContext.Request["location"]) });
						DB.ExecuteNonQuery("INSERT tblAssetCustom (AssetID, State, Lastchanged) VALUES (@p1,@p2,@p3)", new IDbDataParameter[] { DB.NewDBParameter("@p1", assetid), DB.NewDBParameter("@p2", 1), DB.NewDBParameter("@p3", DateTime.Now) });
					}

					foreach (string x in add)
					{
						// The split yields empty items, for example from a trailing ';', and these
						// are skipped.
						if (x != "")
						{
							bool nobreak = false;
							// An added item whose key also appears in delete is skipped, so an
							// item added and removed in the same edit is never inserted.
							foreach (string y in del)
							{
								if (x.Split('|')[0] == y)
								{
									nobreak = true;
									break;
								}
							}
							if (!nobreak)
							{
								int id = 0;
								// The relation always has type 14, with the location as parent and
								// the item's second part as child. ExecuteInsert returns the new
								// RelationID in id.
								DB.ExecuteInsert("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p2,@p3,14)",
									out id, new IDbDataParameter[] { DB.NewDBParameter("@p2", assetid), DB.NewDBParameter("@p3", x.Split('|')[1]) });

								// The position stored under the item's key is applied to the new
								// row. The key and the new RelationID differ, so the match is made
								// by key.
								foreach (KeyValuePair<string, string> pair in relations)
								{
									if (pair.Value != "")
									{
										if (pair.Key == x.Split('|')[0])
										{
											DB.ExecuteNonQuery("UPDATE tblAssetRelations SET posX=@x, posY=@y WHERE RelationID=@rid", new IDbDataParameter[] { DB.NewDBParameter("@x", pair.Value.Split(';')[0]), DB.NewDBParameter("@y", pair.Value.Split(';')[1]), DB.NewDBParameter("@rid", id) });
											break;
										}
									}
								}
							}
						}
					}

					foreach (string d in del)
					{
						// Ids below 0 are skipped; only non-negative ids are deleted.
						if (d != "" && int.Parse(d) > -1)
						{
							DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE RelationID=@id", new IDbDataParameter[] { DB.NewDBParameter("@id", d) });
						}
					}

					foreach (KeyValuePair<string, string> pair in relations)
					{
						// Positions of existing relations are updated by RelationID. Keys below 0
						// are skipped here, so their positions can only come from the add loop
						// above.
						if (pair.Value != "" && int.Parse(pair.Key) > -1)
						{
							DB.ExecuteNonQuery("UPDATE tblAssetRelations SET posX=@x, posY=@y WHERE RelationID=@rid", new IDbDataParameter[] { DB.NewDBParameter("@x", pair.Value.Split(';')[0]), DB.NewDBParameter("@y", pair.Value.Split(';')[1]), DB.NewDBParameter("@rid", pair.Key) });
						}
					}

					// The location's description and name are updated, and Lastseen is set to now.
					DB.ExecuteNonQuery("UPDATE tblAssets SET Description=@desc, Lastseen=@ls, AssetName=@an WHERE AssetID=@id", new IDbDataParameter[] { DB.NewDBParameter("@desc", HttpContext.Request["description"]), DB.NewDBParameter("@ls", DateTime.Now), DB.NewDBParameter("@an", HttpContext.Request["location"]), DB.NewDBParameter("@id", assetid) });

					// The original request id chooses the picture path. For an existing location,
					// its temp picture replaces "<id>.jpg". For a new one, the temp picture was
					// stored under the negative request id and is saved under the newly created
					// id.
					if (int.Parse(HttpContext.Request["assetid"]) > 0)
					{
						string pathPrefix = HttpContext.Server.MapPath("~/") + General.CombinePath("assetpictures", assetid.ToString());
						if (File.Exists(pathPrefix + "(temp).jpg"))
						{
							if (File.Exists(pathPrefix + ".jpg"))
							{
								File.Delete(pathPrefix + ".jpg");
							}
							// Image.FromFile keeps the source file locked until Dispose, so
							// Dispose has to come before File.Delete on the temp file.
							System.Drawing.Image image1 = System.Drawing.Image.FromFile(pathPrefix + "(temp).jpg");
							image1.Save(pathPrefix + ".jpg");
							image1.Dispose();
							File.Delete(pathPrefix + "(temp).jpg");
						}
					}
					else
					{
						// Uses the negative id from the request, under which the temp picture was
						// uploaded before the asset existed.
						string pathPrefix2 = HttpContext.Server.MapPath("~/") + General.CombinePath("assetpictures", int.Parse(HttpContext.Request["assetid"]).ToString());
						if (File.Exists(pathPrefix2 + "(temp).jpg"))
						{
							System.Drawing.Image image1 = System.Drawing.Image.FromFile(pathPrefix2 + "(temp).jpg");
							image1.Save(HttpContext.Server.MapPath("~/") + General.CombinePath("assetpictures", assetid + ".jpg"));
							image1.Dispose();
							File.Delete(pathPrefix2 + "(temp).jpg");
						}

					}



					// The reply returns the location's asset id, which is the new id when one was
					// created.
					jsRet.AddedRows.Add(new string[] { assetid.ToString() });
				}
				catch (Exception ex)
				{
					if (ex.GetType() != typeof(CustomException))
					{
						ErrorLogging.LogToFile(ex, "");
					}
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
				}

				HttpContext.Response.Write(jsRet.GetJson());
			}
			else if (HttpContext.Request["action"] == "savemap2")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JsReturnObject jsRet = new JsReturnObject();
				JavaScriptSerializer js = new JavaScriptSerializer();
				// Same relation format as savemap, for an asset that already exists. No asset is
				// created and its name and description are not touched.
				Dictionary<string, string> relations = js.Deserialize<Dictionary<string, string>>(HttpContext.Request["Relations"]);
				string[] del = js.Deserialize<string[]>(HttpContext.Request["delete"]);
				string[] add = HttpContext.Request["relationsadd"].Split(';');

				int assetid = int.Parse(HttpContext.Request["assetid"]);

				try
				{


					// Same add, skip-if-deleted and position logic as the savemap branch.
					foreach (string x in add)
					{
						if (x != "")
						{
							bool nobreak = false;
							foreach (string y in del)
							{
								if (x.Split('|')[0] == y)
								{
									nobreak = true;
									break;
								}
							}
							if (!nobreak)
							{
								int id = 0;
								DB.ExecuteInsert("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p2,@p3,14)", out id, new IDbDataParameter[] { DB.NewDBParameter("@p2", assetid), DB.NewDBParameter("@p3", x.Split('|')[1]) });

								foreach (KeyValuePair<string, string> pair in relations)
								{
									if (pair.Value != "")
									{
										if (pair.Key == x.Split('|')[0])
										{
											DB.ExecuteNonQuery("UPDATE tblAssetRelations SET posX=@x, posY=@y WHERE RelationID=@rid", new IDbDataParameter[] { DB.NewDBParameter("@x", pair.Value.Split(';')[0]), DB.NewDBParameter("@y", pair.Value.Split(';')[1]), DB.NewDBParameter("@rid", id) });
											break;
										}
									}
								}
							}
						}
					}

					foreach (string d in del)
					{
						if (d != "" && int.Parse(d) > -1)
						{
							DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE RelationID=@id", new IDbDataParameter[] { DB.NewDBParameter("@id", d) });
						}
					}

					foreach (KeyValuePair<string, string> pair in relations)
					{
						if (pair.Value != "" && int.Parse(pair.Key) > -1)
						{
							DB.ExecuteNonQuery("UPDATE tblAssetRelations SET posX=@x, posY=@y WHERE RelationID=@rid", new IDbDataParameter[] { DB.NewDBParameter("@x", pair.Value.Split(';')[0]), DB.NewDBParameter("@y", pair.Value.Split(';')[1]), DB.NewDBParameter("@rid", pair.Key) });
						}
					}

					// The same temp-to-final picture promotion as savemap, keyed by the request's
					// asset id.
					if (int.Parse(HttpContext.Request["assetid"]) > 0)
					{
						string pathPrefix = HttpContext.Server.MapPath("~/") + General.CombinePath("assetpictures", assetid.ToString());
						if (File.Exists(pathPrefix + "(temp).jpg"))
						{
							if (File.Exists(pathPrefix + ".jpg"))
							{
								File.Delete(pathPrefix + ".jpg");
							}
							System.Drawing.Image image1 = System.Drawing.Image.FromFile(pathPrefix + "(temp).jpg");
							image1.Save(pathPrefix + ".jpg");
							image1.Dispose();
							File.Delete(pathPrefix + "(temp).jpg");
						}
					}
					else
					{
						string pathPrefix3 = HttpContext.Server.MapPath("~/") + General.CombinePath("assetpictures", assetid.ToString());
						if (File.Exists(pathPrefix3 + "(temp).jpg"))
						{
							System.Drawing.Image image1 = System.Drawing.Image.FromFile(pathPrefix3 + "(temp).jpg");
							image1.Save(HttpContext.Server.MapPath("~/assetpictures\\" + assetid + ".jpg"));
							image1.Dispose();
							File.Delete(pathPrefix3 + "(temp).jpg");
						}
					}

					jsRet.AddedRows.Add(new string[] { assetid.ToString() });
				}
				catch (Exception ex)
				{
					if (ex.GetType() != typeof(CustomException))
					{
						ErrorLogging.LogToFile(ex, "");
					}
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
				}

				HttpContext.Response.Write(jsRet.GetJson());
			}
			else if (HttpContext.Request["action"] == "addmapassets")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JavaScriptSerializer js = new JavaScriptSerializer();
				// Assets is a JSON array of asset ids. Each one is linked as a Type 14 child of
				// the asset given by assetid.
				string[] ids = js.Deserialize<string[]>(HttpContext.Request["Assets"]);

				int locid = int.Parse(HttpContext.Request["assetid"]);
				HttpContext.Response.Clear();
				int thisid = 0;
				try
				{
					foreach (string id in ids)
					{
						// thisid keeps only the RelationID of the last insert.
						DB.ExecuteInsert("INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type) VALUES (@p2,@p3,14)", out thisid, new IDbDataParameter[] { DB.NewDBParameter("@p2", locid), DB.NewDBParameter("@p3", id) });
					}
					// The parent's Lastseen is refreshed after the inserts.
					DB.ExecuteNonQuery("UPDATE tblAssets SET Lastseen=@ls WHERE AssetID=@id", new IDbDataParameter[] { DB.NewDBParameter("@ls", DateTime.Now), DB.NewDBParameter("@id", locid) });
				}
				catch (Exception ex)
				{
					HttpContext.Response.Write(ex.Message);
				}
				// Written after a failure too, so an error body holds the message followed by the
				// last id.
				HttpContext.Response.Write(thisid);
			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "addtolocation")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JsReturnObject jsRet = new JsReturnObject();
				try
				{
					string locid = HttpContext.Request["locationSelect"];
					// The new placement gets position 10,10 and the database's current time as
					// Lastchanged and Startdate. Existing placements of the asset are not removed
					// here.
					DB.ExecuteDataset("INSERT tblAssetRelations (ParentAssetID, ChildAssetID, Type, posX, posY, Lastchanged, Startdate) VALUES (@p1,@p2,14,10,10,GETDATE(),GETDATE())", new IDbDataParameter[] { DB.NewDBParameter("@p1", locid), DB.NewDBParameter("@p2", HttpContext.Request["assetid"]) });

				}
				catch (Exception ex)
				{
					if (ex.GetType() != typeof(CustomException))
					{
						ErrorLogging.LogToFile(ex, "");
					}
					jsRet.Emsg = ex.Message;
					jsRet.Error = true;
				}
				HttpContext.Response.Clear();
				HttpContext.Response.Write(jsRet.GetJson());
			}
			else if (HttpContext.Request["action"] == "removelocation")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				try
				{

					// Removes every Type 14 relation in which the asset is the child, whatever the
					// parent.
					DB.ExecuteNonQuery("DELETE FROM tblAssetRelations WHERE Type=14 AND ChildAssetID=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", HttpContext.Request["assetid"]) });
				}
				catch (Exception ex)
				{
					HttpContext.Response.Write(ex.Message);
				}
			}
			else if (HttpContext.Request["action"] == "haslocation")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				try
				{
					DataTable dt = DB.ExecuteDataset("SELECT RelationID FROM tblAssetRelations WHERE ChildAssetID=@child AND Type=14", new IDbDataParameter[] { DB.NewDBParameter("@child", HttpContext.Request["assetid"]) });

					// Response.Write of a bool writes its ToString value, "True" or "False".
					HttpContext.Response.Write(dt.Rows.Count > 0);

				}
				catch (Exception ex)
				{
					HttpContext.Response.Write(ex.Message);
				}
			}

			else if (HttpContext.Request["action"] == "havelocation")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				JavaScriptSerializer js = new JavaScriptSerializer();
				string[] ids = js.Deserialize<string[]>(HttpContext.Request["Assets"]);

				HttpContext.Response.Clear();
				bool ret = false;
				try
				{
					// Stops at the first asset found as a Type 14 child. The reply is "True" if
					// any selected asset has such a relation.
					foreach (string id in ids)
					{
						DataTable dt = DB.ExecuteDataset("SELECT RelationID FROM tblAssetRelations WHERE ChildAssetID=@child AND Type=14", new IDbDataParameter[] { DB.NewDBParameter("@child", id) });
						if (dt.Rows.Count > 0)
						{
							ret = true;
							break;
						}
					}
					HttpContext.Response.Write(ret);
				}
				catch (Exception ex)
				{
					HttpContext.Response.Write(ex.Message);
				}
			}
			else if (HttpContext.Request["action"] == "deletemap")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				try
				{
					int id = int.Parse(HttpContext.Request["assetid"]);
					// Deletes the asset row and its picture files, the same file layout the delete
					// branch removes.
					DB.ExecuteNonQuery("DELETE FROM tblAssets WHERE AssetID=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", id) });

					string doc = HttpContext.Server.MapPath("~/assetpictures\\" + id);
					if (File.Exists(doc + "(temp).jpg"))
					{
						File.Delete(doc + "(temp).jpg");
					}
					if (File.Exists(doc + ".jpg"))
					{
						File.Delete(doc + ".jpg");
					}

				}
				catch (Exception ex)
				{
					HttpContext.Response.Write(ex.Message);
				}
			}
			else if (HttpContext.Request["action"] == "editportname")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
				JsReturnObject jsRet = new JsReturnObject();

				try
				{
					JavaScriptSerializer js = new JavaScriptSerializer();
					// ports is a JSON object from IfIndex to the new port name.
					Dictionary<string, string> ports = js.Deserialize<Dictionary<string, string>>(HttpContext.Request["ports"]);
					int assetid = int.Parse(HttpContext.Request["assetid"]);


					foreach (KeyValuePair<string, string> pair in ports)
					{
						DB.ExecuteNonQuery("UPDATE tblSNMPInfo SET Portname=@p1 WHERE AssetID=@p2 AND IfIndex=@p3", new IDbDataParameter[] { DB.NewDBParameter("@p1", pair.Value), DB.NewDBParameter("@p2", assetid), DB.NewDBParameter("@p3", pair.Key) });
						// Each updated pair is echoed back as [name, IfIndex], HTML-encoded.
						jsRet.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(pair.Value), HttpUtility.HtmlEncode(pair.Key) });
					}
				}
				catch (Exception ex)
				{
					if (ex.GetType() != typeof(CustomException))
					{
						ErrorLogging.LogToFile(ex, "");
					}
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
				}
				HttpContext.Response.Write(jsRet.GetJson());
			}
			else if (page.IsPostBack && HttpContext.Request["action"] == "masseditinfo")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				// A checked "seenit" stores 0, otherwise 1, in every TsysConfig row.
				// UpdateController.Update is then called with the TsysConfig item.
				DB.ExecuteNonQuery("UPDATE TsysConfig SET MassEditInfo=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", HttpContext.Request["seenit"] == "on" ? 0 : 1) });
				UpdateController.Update(Enums.UpdateItem.TsysConfig);
			}

			else if (HttpContext.Request["action"] == "setassetsexport")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				JsReturnObject jsRet = new JsReturnObject();

				try
				{
					// AssetIDS is stored in the session as received, where a later request in the
					// same session can read it.
					HttpContext.Session["assetsexport"] = HttpContext.Request["AssetIDS"];
				}
				catch (Exception ex)
				{
					if (ex.GetType() != typeof(CustomException))
					{
						ErrorLogging.LogToFile(ex, "");
					}
					jsRet.Error = true;
					jsRet.Emsg = ex.Message;
				}
				page.Response.Write(jsRet.GetJson());
			}
			else if (HttpContext.Request["action"] == "rescanwarranty")
			{
				JsReturnObject jsRet = new JsReturnObject();
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Rescan);
				try
				{

					int assetid = int.Parse(HttpContext.Request["id"]);
					// The asset is added to tsysWarrantyQueue only when it is not queued yet, so
					// repeated requests keep a single entry.
					DataTable dt = DB.ExecuteDataset("SELECT AssetID FROM tsysWarrantyQueue WHERE AssetId = @p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", assetid) });
					if (dt.Rows.Count == 0)
					{
						DB.ExecuteNonQuery("INSERT tsysWarrantyQueue (AssetId) VALUES (@p1)", new IDbDataParameter[] { DB.NewDBParameter("@p1", assetid) });
					}
				}
				catch
				{
					// Any failure, including a non-numeric id, sets Error without a message.
					jsRet.Error = true;
				}
				HttpContext.Response.Write(jsRet.GetJson());
			}
			else if (HttpContext.Request["action"] == "bannershown")
			{
				User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);
				// Sets a session flag only; nothing is stored in the database.
				HttpContext.Current.Session["bannershown"] = "1";
			}
			else if (HttpContext.Request["action"] == "aboveassetlimit")
			{
				JsReturnObject jsRet = new JsReturnObject();

				int sum = 0;
				// Counts assets per type with State 1. State is part of the GROUP BY so that the
				// HAVING clause can filter on it.
				DataTable dt = DB.ExecuteDataset(@"SELECT tsysAssetTypes.AssetType, AssetCount.Total FROM (SELECT tblAssets.Assettype, COUNT(tblAssets.AssetID) AS Total FROM tblAssets 
                                                            INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID GROUP BY tblAssetCustom.State, tblAssets.Assettype                          HAVING        (tblAssetCustom.State = 1)) AssetCount INNER JOIN                          tsysAssetTypes ON AssetCount.Assettype = tsysAssetTypes.AssetType  ORDER BY tsysAssetTypes.AssetTypename");
				foreach (DataRow dr in dt.Rows)
				{
					try
					{
						// Type 208 is left out of the sum. A Total that is not boxed as an int
						// makes the cast throw, and the empty catch skips that row.
						if (dr["AssetType"].ToString() != "208")
							sum += (int)dr["Total"];
					}
					catch { }
				}
				// Error is set when License.AboveAssetLimit returns true for the summed count.
				if (User.Current().License.AboveAssetLimit(sum))
				{
					jsRet.Error = true;
				}
				HttpContext.Response.Write(jsRet.GetJson());
			}
		}

		/// <summary>
		/// Accepts only letters and digits as tested by char.IsLetterOrDigit, which also counts
		/// non-ASCII letters. Null or empty returns false. Callers run it before a field name is
		/// concatenated into an UPDATE.
		/// </summary>
		private static bool IsSafeColumnName(string name)
		{
			if (string.IsNullOrEmpty(name))
				return false;
			foreach (char c in name)
			{
				if (!char.IsLetterOrDigit(c))
					return false;
			}
			return true;
		}

		private static void GetAllAssets(HttpContext context, Page page)
		{
			DataTable dt = new DataTable();

			// forExport false selects the grid column set, whose names match the dr[...] lookups
			// below.
			SQLBuilder sqlBuilder = BuildAssetsQuery(false);

			try
			{
				// Counts the distinct assets that match the filters and stores the count in Emsg.
				// It uses the same joins, WHERE clause and parameters as the page query.
				sqlBuilder.outgoingFormat.Emsg = DB.ExecuteScalar("SELECT count(*) AS Count FROM (SELECT DISTINCT tblAssets.AssetID as Count FROM tblAssets" + sqlBuilder.innerJoin + sqlBuilder.where + ") assetsQuery", sqlBuilder.parameters.ToArray()).ToString();

				// The page query. skipValue and pageValue from BuildAssetsQuery give the offset
				// and page size; for example, page 2 with 50 per page skips 50 rows.
				dt = DB.ExecuteDataset("SELECT DISTINCT" + sqlBuilder.columns + " FROM tblAssets " + sqlBuilder.innerJoin + sqlBuilder.where + sqlBuilder.orderBy, sqlBuilder.skipValue, sqlBuilder.pageValue, sqlBuilder.parameters.ToArray());
			}
			catch (Exception ex)
			{
				if (ex.GetType() != typeof(CustomException))
				{
					ErrorLogging.LogToFile(ex, "");
				}
				// A failure leaves dt as the empty table created above, so the reply has no rows
				// but carries Error and the message.
				sqlBuilder.outgoingFormat.Error = true;
				sqlBuilder.outgoingFormat.Emsg = ex.Message;
			}


			// Custom field definitions ordered by Customname. Row i is read as the definition of
			// column Custom(i+1), so the loop below needs at least 20 rows.
			DataTable dt2 = DB.ExecuteDataset("SELECT Customname, Type FROM tsysCustomNames ORDER BY Customname ASC");

			foreach (DataRow dr in dt.Rows)
			{
				DateTime checkdate2;
				// Dates are shown in the user's DateTimeFormat. Empty or unparsable values become
				// "". DateTime.TryParse works on the value's text in the current culture.
				string firstseen = DateTime.TryParse(dr["Firstseen"].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateTimeFormat, CultureInfo.InvariantCulture) : "";
				string lastseen = DateTime.TryParse(dr["Lastseen"].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateTimeFormat, CultureInfo.InvariantCulture) : "";
				string lasttried = DateTime.TryParse(dr["Lasttried"].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateTimeFormat, CultureInfo.InvariantCulture) : "";
				string pdate = DateTime.TryParse(dr["PurchaseDate"].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateTimeFormat, CultureInfo.InvariantCulture) : "";
				string wdate = DateTime.TryParse(dr["WarrantyDate"].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateTimeFormat, CultureInfo.InvariantCulture) : "";
				string lastpatche = DateTime.TryParse(dr["LastPatched"].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateTimeFormat, CultureInfo.InvariantCulture) : "";
				string lastfullbac = DateTime.TryParse(dr["LastFullBackup"].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateTimeFormat, CultureInfo.InvariantCulture) : "";
				string lastfullim = DateTime.TryParse(dr["LastFullimage"].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateTimeFormat, CultureInfo.InvariantCulture) : "";


				string[] custom = new string[20];
				NumberStyles nst = NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
					NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands;

				// Per custom column: type "2" is formatted as a date with DateFormat. Types "7"
				// and "8" keep the raw text only if it parses as a number in the invariant
				// culture, so " -1,234.5 " passes and "abc" becomes "". All other types are
				// HTML-encoded.
				for (int i = 0; i < 20; i++)
				{
					if (dt2.Rows[i]["Type"].ToString() == "2")
					{
						custom[i] = DateTime.TryParse(dr["Custom" + (i + 1)].ToString(), out checkdate2) ? checkdate2.ToString(User.Current().DateFormat) : "";
					}
					else if (dt2.Rows[i]["Type"].ToString() == "7" || dt2.Rows[i]["Type"].ToString() == "8")
					{
						double tempval;
						custom[i] = double.TryParse(dr["Custom" + (i + 1)].ToString(), nst, CultureInfo.InvariantCulture, out tempval) ? dr["Custom" + (i + 1)].ToString() : "";
					}
					else
					{
						custom[i] = HttpUtility.HtmlEncode(dr["Custom" + (i + 1)].ToString());
					}
				}

				bool preventCleanup = false;
				// PreventCleanup is shown as "yes" only when its text parses as true.
				bool.TryParse(dr["PreventCleanup"].ToString(), out preventCleanup);

				try
				{
					// The row layout is positional: 32 standard fields, then 20 custom fields,
					// then lock flags, type, state and the extra values. Scanserver appears twice.
					// A missing column makes this row throw, and the empty catch drops only that
					// row.
					sqlBuilder.outgoingFormat.AddedRows.Add(new string[] { HttpUtility.HtmlEncode(dr["AssetID"].ToString()), HttpUtility.HtmlEncode(dr["Icon"].ToString()), HttpUtility.HtmlEncode(dr["AssetName"].ToString()), HttpUtility.HtmlEncode(dr["AssetTypename"].ToString()), HttpUtility.HtmlEncode(dr["Domain"].ToString()), HttpUtility.HtmlEncode(dr["OS"].ToString()), HttpUtility.HtmlEncode(dr["Model"].ToString()), HttpUtility.HtmlEncode(dr["Manufacturer"].ToString()), HttpUtility.HtmlEncode(dr["IPAddress"].ToString()), HttpUtility.HtmlEncode(dr["IPLocation"].ToString()), HttpUtility.HtmlEncode(dr["Mac"].ToString()), HttpUtility.HtmlEncode(dr["OU"].ToString()), HttpUtility.HtmlEncode(dr["thestate"].ToString()), firstseen, lastseen, lasttried, HttpUtility.HtmlEncode(dr["Description"].ToString()), pdate, wdate, HttpUtility.HtmlEncode(dr["FQDN"].ToString()), HttpUtility.HtmlEncode(dr["DNSName"].ToString()), lastpatche, lastfullbac, lastfullim, HttpUtility.HtmlEncode(dr["Location"].ToString()), HttpUtility.HtmlEncode(dr["Building"].ToString()), HttpUtility.HtmlEncode(dr["Department"].ToString()), HttpUtility.HtmlEncode(dr["Branchoffice"].ToString()), HttpUtility.HtmlEncode(dr["Barcode"].ToString()), HttpUtility.HtmlEncode(dr["Contact"].ToString()), HttpUtility.HtmlEncode(dr["Serialnumber"].ToString()), HttpUtility.HtmlEncode(dr["Scanserver"].ToString()), custom[0], custom[1], custom[2], custom[3], custom[4], custom[5], custom[6], custom[7], custom[8], custom[9], custom[10], custom[11], custom[12], custom[13], custom[14], custom[15], custom[16], custom[17], custom[18], custom[19], HttpUtility.HtmlEncode(dr["LocationLock"].ToString()), HttpUtility.HtmlEncode(dr["ManufacturerLock"].ToString()), HttpUtility.HtmlEncode(dr["ContactLock"].ToString()), HttpUtility.HtmlEncode(dr["SerialnumberLock"].ToString()), HttpUtility.HtmlEncode(dr["ModelLock"].ToString()), HttpUtility.HtmlEncode(dr["assettype"].ToString()), HttpUtility.HtmlEncode(dr["PurchaseDateLock"].ToString()), HttpUtility.HtmlEncode(dr["WarrantyDateLock"].ToString()), HttpUtility.HtmlEncode(dr["State"].ToString()), HttpUtility.HtmlEncode(dr["OSRelease"].ToString()), HttpUtility.HtmlEncode(dr["Icon2"].ToString()), HttpUtility.HtmlEncode(dr["SystemVersion"].ToString()), HttpUtility.HtmlEncode(dr["Icon3"].ToString()), preventCleanup ? "yes" : "no", HttpUtility.HtmlEncode(dr["Scanserver"].ToString()), HttpUtility.HtmlEncode(dr["OrderNumber"].ToString()), HttpUtility.HtmlEncode(dr["Username"].ToString()), HttpUtility.HtmlEncode(dr["Userdomain"].ToString()), HttpUtility.HtmlEncode(dr["lastuser"].ToString()) });
				}
				catch
				{ }
			}

			// Written even when the queries failed; in that case Error and the message are set.
			page.Response.Write(sqlBuilder.outgoingFormat.GetJson());
		}

		/// <summary>
		/// Deletes each asset named by a key of the JSON object, together with its picture files,
		/// then writes one audit entry per deleted asset. A failure for one asset is swallowed,
		/// that asset is left out of the audit list, and the rest continue.
		/// </summary>
		private static void RemoveAssets(string assetIds)
		{
			User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);

			JavaScriptSerializer js = new JavaScriptSerializer();
			Dictionary<string, string> asset = js.Deserialize<Dictionary<string, string>>((assetIds));
			var context = HttpContext.Current;

			List<string> nameList = new List<string>();

			foreach (KeyValuePair<string, string> pair in asset)
			{
				try
				{
					// A non-numeric key throws here and only skips that asset.
					int assetid = int.Parse(pair.Key);

					string name = (string)DB.ExecuteScalar("select assetname from tblassets where assetid = @id", new IDbDataParameter[] { DB.NewDBParameter("@id", assetid) });

					// The name is read before the row is deleted. It joins the audit list only
					// after the DELETE succeeded.
					DB.ExecuteNonQuery("DELETE tblAssets WHERE AssetID=@p1", new IDbDataParameter[] { DB.NewDBParameter("@p1", assetid) });
					nameList.Add(name);
					// Same picture layout as the delete branch: "<id>(temp).jpg" and "<id>.jpg"
					// under assetpictures.
					String pathPrefix = context.Server.MapPath("~/assetpictures\\" + assetid);
					if (File.Exists(pathPrefix + "(temp).jpg"))
					{
						File.Delete(pathPrefix + "(temp).jpg");
					}
					if (File.Exists(pathPrefix + ".jpg"))
					{
						File.Delete(pathPrefix + ".jpg");
					}
				}
				catch { }
			}

			foreach (string s in nameList)
			{
                // Audit entries are written after the loop, one per name in nameList.
                AuditLog.Log(3, "Deleted asset with name '" + s + "'. (Assets)", User.Current());
			}
		}

		/// <summary>
		/// Queues a rescan for each asset id key whose value, the scan server name, is non-empty.
		/// Each failure is ignored and the loop continues.
		/// </summary>
		private static void RescanAssets(string assetIds)
		{
			User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.Rescan);

			JavaScriptSerializer js = new JavaScriptSerializer();
			Dictionary<string, string> asset = js.Deserialize<Dictionary<string, string>>((assetIds));
			foreach (KeyValuePair<string, string> pair in asset)
			{
				if (pair.Value != "")
				{
					try
					{

						// The key is parsed to int before it is spliced into the SQL, and the
						// server name goes in as a parameter. The queue entry has Type 2.
						DB.ExecuteNonQuery("INSERT INTO tsysscanqueue (Scantarget, Type, Servername) VALUES(" + int.Parse(pair.Key) + ",2, @server )", new IDbDataParameter[] { DB.NewDBParameter("@server", pair.Value) });
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Same key and value layout as RescanAssets; the queue entries have Type 5 instead of 2.
		/// </summary>
		private static void WakeOnLanAssets(string assetIds)
		{
			User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WakeOnLan);

			JavaScriptSerializer js = new JavaScriptSerializer();
			Dictionary<string, string> asset = js.Deserialize<Dictionary<string, string>>((assetIds));
			foreach (KeyValuePair<string, string> pair in asset)
			{
				if (pair.Value != "")
				{
					try
					{

						DB.ExecuteNonQuery("INSERT INTO tsysscanqueue (Scantarget, Type, Servername) VALUES(" + int.Parse(pair.Key) + ",5, @server )", new IDbDataParameter[] { DB.NewDBParameter("@server", pair.Value) });
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Turns a typed date fragment into a LIKE pattern in month/day/year order without leading
		/// zeros. With MM/dd/yyyy, "03/07/2020" gives "%3/7/2020%" and "03/07" gives "%3/7%". With
		/// dd/MM/yyyy, "07/03/2020" also gives "%3/7/2020%". With yyyy-MM-dd, "2020-03-07" gives
		/// "%3/7/2020%". Values without '/' or '-' become "%value%".
		/// </summary>
		internal static String GetDateSearchPattern(String value, HttpContext context)
		{
			// The default "%%" matches anything. It is returned whenever parsing throws, for
			// example on a null value or an empty part such as "03/".
			string checkval = "%%";
			try
			{
				// The user's DateFormat chooses which part of the value is taken as month, day and
				// year.
				WebUser obj = (WebUser)context.Session["Webuser"];

				// Without a separator the value is used as a plain substring.
				if (value.IndexOf('/') == -1 && value.IndexOf('-') == -1)
				{
					checkval = "%" + value + "%";
				}
				else
				{
					if (obj.DateFormat == "MM'/'dd'/'yyyy")
					{
						// With three parts, m is cut before the first '/', d between the slashes,
						// and y after the second slash; a leading '0' is dropped from m and d.
						if (value.Split('/').Length > 2)
						{
							string m = value.Substring(0, value.IndexOf('/'));
							if (m.Substring(0, 1) == "0") { m = m.Substring(1); }
							string d = value.Substring(value.IndexOf('/') + 1, value.Substring(value.IndexOf('/') + 1).IndexOf('/'));
							if (d.Substring(0, 1) == "0") { d = d.Substring(1); }
							string y = value.Substring(value.Substring(value.IndexOf('/') + 1).IndexOf('/') + 2 + value.IndexOf('/'));
							checkval = "%" + m + "/" + d + "/" + y + "%";
						}
						else
						{
							string m = value.Substring(0, value.IndexOf('/'));
							if (m.Substring(0, 1) == "0") { m = m.Substring(1); }
							string d = value.Substring(value.IndexOf('/') + 1);
							if (d.Substring(0, 1) == "0") { d = d.Substring(1); }
							checkval = "%" + m + "/" + d + "%";
						}
					}
					else if (obj.DateFormat == "dd'/'MM'/'yyyy")
					{
						// The first part is the day here, but the pattern is still built as
						// month/day/year, matching the MM/dd branch.
						if (value.Split('/').Length > 2)
						{
							string m = value.Substring(0, value.IndexOf('/'));
							if (m.Substring(0, 1) == "0") { m = m.Substring(1); }
							string d = value.Substring(value.IndexOf('/') + 1, value.Substring(value.IndexOf('/') + 1).IndexOf('/'));
							if (d.Substring(0, 1) == "0") { d = d.Substring(1); }
							string y = value.Substring(value.Substring(value.IndexOf('/') + 1).IndexOf('/') + 2 + value.IndexOf('/'));
							checkval = "%" + d + "/" + m + "/" + y + "%";
						}
						else
						{
							string d = value.Substring(0, value.IndexOf('/'));
							if (d.Substring(0, 1) == "0") { d = d.Substring(1); }
							string m = value.Substring(value.IndexOf('/') + 1);
							if (m.Substring(0, 1) == "0") { m = m.Substring(1); }
							// With two parts and a second part longer than two characters, that
							// part is taken as a year: "07/2020" gives "%7/%/2020%".
							if (m.Length > 2) { checkval = "%" + d + "/%/" + m + "%"; }
							else { checkval = "%" + m + "/" + d + "%"; }
						}
					}
					else if (obj.DateFormat == "yyyy'-'MM'-'dd")
					{
						// Year first: y is cut before the first '-', m between the dashes, and d
						// after the second dash.
						if (value.Split('-').Length > 2)
						{
							string y = value.Substring(0, value.IndexOf('-'));
							string m = value.Substring(value.IndexOf('-') + 1, value.Substring(value.IndexOf('-') + 1).IndexOf('-'));
							if (m.Substring(0, 1) == "0") { m = m.Substring(1); }
							string d = value.Substring(value.Substring(value.IndexOf('-') + 1).IndexOf('-') + 2 + value.IndexOf('-'));
							if (d.Substring(0, 1) == "0") { d = d.Substring(1); }
							checkval = "%" + m + "/" + d + "/" + y + "%";
						}
						else
						{
							string m = value.Substring(0, value.IndexOf('-'));
							if (m.Substring(0, 1) == "0") { m = m.Substring(1); }
							string d = value.Substring(value.IndexOf('-') + 1);
							if (d.Substring(0, 1) == "0") { d = d.Substring(1); }
							// "2020-03" gives m "2020" and d "3". Because m is longer than two
							// characters, the pattern is "%3/%/2020%".
							if (m.Length > 2) { checkval = "%" + d + "/%/" + m + "%"; }
							else { checkval = "%" + m + "/" + d + "%"; }
						}
					}
				}
			}
			catch { }
			return checkval;
		}

		/// <summary>
		/// Keeps a Dictionary&lt;int,int&gt; in application state. The first call for an asset
		/// stores 1, and each later call adds 1, so asset 42 goes to 1, then 2.
		/// </summary>
		internal static void IncrementThumbnailVersion(int assetid)
		{
			HttpContext currentcontext = HttpContext.Current;

			if (currentcontext.Application["AssetThumbnailVersions"] == null)
			{
				// The dictionary is created on first use and shared by all requests through
				// Application.
				currentcontext.Application["AssetThumbnailVersions"] = new Dictionary<int, int>();
			}
			if (((Dictionary<int, int>)currentcontext.Application["AssetThumbnailVersions"]).ContainsKey(assetid))
			{
				((Dictionary<int, int>)currentcontext.Application["AssetThumbnailVersions"])[assetid]++;
			}
			else
			{
				((Dictionary<int, int>)currentcontext.Application["AssetThumbnailVersions"]).Add(assetid, 1);
			}
		}

		/// <summary>
		/// Builds the pieces of the asset-grid SQL from the request: column list, joins, WHERE
		/// clause with parameters, ORDER BY and paging values. forExport switches to aliased column
		/// names and names custom columns after their display names. A failure while reading the
		/// custom field names is recorded in outgoingFormat.
		/// </summary>
		internal static SQLBuilder BuildAssetsQuery(bool forExport)
		{
			HttpContext context = HttpContext.Current;

			#region variables we need to define in this context
			string dateFormatString = "";
			List<string> columns = new List<string>();
			Dictionary<string, int> disCostings = new Dictionary<string, int>();
			Dictionary<string, string> columnDic = new Dictionary<string, string>();
			List<string> columnVariables;
			string sortColumn = "";
			string order;
			int pageTotal;
			List<string> temporaryColumnList = new List<string>();
			int pageIndent;
			// The initial value is overwritten when orderBy is built in the return statement.
			string orderByColumn = " ORDER BY 6789";
			DataTable dt2;
			List<IDbDataParameter> listParams = new List<IDbDataParameter>();

			string temporaryCustomColumn;

			GARTATRO.WS.Exclude.JsReturnObject jsonObj = new GARTATRO.WS.Exclude.JsReturnObject();

			#endregion
			#region do we use american date format?

			temporaryColumnList = new List<string>();


			// Maps the user's date format to a SQL Server CONVERT style for the date filters: 101
			// for MM/dd/yyyy, 120 for yyyy-MM-dd, 103 for anything else.
			switch (User.Current().DateFormat)
			{
				case "MM'/'dd'/'yyyy":
					dateFormatString = "101";
					break;
				case "yyyy'-'MM'-'dd":
					dateFormatString = "120";
					break;
				default:
					dateFormatString = "103";
					break;
			}
			#endregion
			#region predefine all our linking columns

			sortColumn = context.Request["orderby"];
			order = context.Request["order"];
			// top is the page size and page starts at 1: page 3 with top 50 gives pageIndent 3 *
			// 50 - 50 = 100 rows skipped.
			pageTotal = int.Parse(context.Request["top"]);
			pageIndent = int.Parse(context.Request["page"]) * pageTotal - pageTotal;

			string[] searchField = new string[31];
			for (int i = 1; i < 32; i++)
			{
				// Request fields s1 to s31 become @s1 to @s31 as "%value%" after
				// General.EscapeLikeValue, so each one filters by substring.
				listParams.Add(DB.NewDBParameter("@s" + i, ("%" + General.EscapeLikeValue(context.Request["s" + i]) + "%")));
			}

			disCostings = new Dictionary<string, int>();
			// Lower-cased names of the standard export columns, each with a use counter, so custom
			// display names that collide with them get a number appended.
			disCostings.Add("ipnumeric", 0);
			disCostings.Add("name", 0);
			disCostings.Add("type", 0);
			disCostings.Add("domain", 0);
			disCostings.Add("last user", 0);
			disCostings.Add("os", 0);
			disCostings.Add("model", 0);
			disCostings.Add("manufacturer", 0);
			disCostings.Add("ip address", 0);
			disCostings.Add("ip location", 0);
			disCostings.Add("mac address", 0);
			disCostings.Add("ou", 0);
			disCostings.Add("state", 0);
			disCostings.Add("firstseen", 0);
			disCostings.Add("lastseen", 0);
			disCostings.Add("lasttried", 0);
			disCostings.Add("description", 0);
			disCostings.Add("purchase date", 0);
			disCostings.Add("warranty date", 0);
			disCostings.Add("fqdn", 0);
			disCostings.Add("dns name", 0);
			disCostings.Add("last patched", 0);
			disCostings.Add("last full backup", 0);
			disCostings.Add("last full image", 0);
			disCostings.Add("location", 0);
			disCostings.Add("building", 0);
			disCostings.Add("department", 0);
			disCostings.Add("branchoffice", 0);
			disCostings.Add("barcode", 0);
			disCostings.Add("contact", 0);
			disCostings.Add("serialnumber", 0);
			disCostings.Add("preventcleanup", 0);
			disCostings.Add("scanserver", 0);

			// Custom column definitions in Customname order; row i stands for Custom(i+1).
			dt2 = DB.ExecuteDataset("SELECT Customname, Type, Displayname FROM tsysCustomNames ORDER BY Customname ASC");
			columnVariables = new List<string>();
			try
			{
				// Exactly 20 custom columns are built. Fewer rows in tsysCustomNames make Rows[i]
				// throw; the catch records the error in outgoingFormat, and the remaining custom
				// filters are left out.
				for (int i = 0; i < 20; i++)
				{
					string temporaryString = "tblAssetCustom.Custom" + (i + 1);
					string temporaryReplaceString = "";
					// Custom columns get an alias only when exporting and a display name is set;
					// otherwise they stay "tblAssetCustom.CustomN".
					if (dt2.Rows[i]["Displayname"].ToString() != "")
					{

						temporaryReplaceString = dt2.Rows[i]["Customname"].ToString();
						if (forExport && !string.IsNullOrEmpty(dt2.Rows[i]["Displayname"].ToString()))
						{
							if (disCostings.ContainsKey(dt2.Rows[i]["Displayname"].ToString().ToLowerInvariant()))
							{
								// Colliding display names get a counter. A custom field named
								// "Location" becomes [Location1], because "location" is a standard
								// column. A second custom field named "Cost" becomes [Cost1] after
								// the first one registered "cost".
								temporaryReplaceString = dt2.Rows[i]["Displayname"].ToString() + (++disCostings[dt2.Rows[i]["Displayname"].ToString().ToLowerInvariant()]);
							}
							else
							{
								temporaryReplaceString = dt2.Rows[i]["Displayname"].ToString();
								disCostings.Add(dt2.Rows[i]["Displayname"].ToString().ToLowerInvariant(), 0);
							}
							temporaryString = temporaryString + " AS [" + temporaryReplaceString + "]";
						}
					}
					columnVariables.Add(temporaryString);
					// Custom filters use @s32 to @s51, read from request fields s32 to s51.
					temporaryColumnList.Add("COALESCE(Custom" + (i + 1) + ",'') LIKE @s" + (32 + i));
					if (dt2.Rows[i]["Type"].ToString() == "2")
					{
						// Date-typed custom fields, type "2", filter through GetDateSearchPattern;
						// an empty value gives "%%".
						listParams.Add(DB.NewDBParameter("@s" + (32 + i), context.Request["s" + (32 + i)] == "" ? "%%" : GetDateSearchPattern(context.Request["s" + (32 + i)], context)));
					}
					else
					{
						listParams.Add(DB.NewDBParameter("@s" + (32 + i), ("%" + General.EscapeLikeValue(context.Request["s" + (32 + i)]) + "%")));
					}
				}
			}
			catch (Exception ex)
			{
				if (ex.GetType() != typeof(CustomException))
				{
					ErrorLogging.LogToFile(ex, "");
				}
				jsonObj.Error = true;
				jsonObj.Emsg = ex.Message;
			}
			// An s52 value other than "-1" filters PreventCleanup by the integer before its first
			// space. A missing s52 is not "-1", so the Split on null throws here.
			if (context.Request["s52"] != "-1")
			{
				temporaryColumnList.Add("tblAssetCustom.PreventCleanup = @cleanup");
				listParams.Add(DB.NewDBParameter("@cleanup", int.Parse((context.Request["s52"].Split(' '))[0])));
			}
			// Scanserver's filter parameter is named @s52 but reads request field s53.
			listParams.Add(DB.NewDBParameter("@s52", ("%" + General.EscapeLikeValue(context.Request["s53"]) + "%")));

			string username = "CASE WHEN tblADusers.Userdomain IS NULL OR tblADusers.Displayname IS NULL OR tblADusers.Displayname = '' THEN tblAssets.Userdomain + '\\' + tblAssets.Username ELSE tblADusers.Displayname END";
			#endregion
			#region define if we're exporting, columns on this situation will be different

			if (forExport)
			{
				// Export columns carry readable aliases such as [IP Address]. Custom columns
				// follow Order Number, and PreventCleanup and Scanserver come last.
				columns.AddRange(new List<string>{"tblAssets.IPNumeric", "tblAssets.AssetName AS Name", "tsysAssetTypes.AssetTypename AS Type",
					"tblAssets.Domain", username + " AS lastuser",
					"CASE WHEN (tblAssets.Assettype = - 1 AND tblAssets.OScode IS NULL) OR (tblAssets.Assettype = 11 AND (tblAssetCustom.SnmpOID IS NULL OR tblAssetCustom.SnmpOID = '') " +
					"AND (tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '')) OR (tblAssets.Assettype = 13 AND (tblAssetCustom.SnmpOID IS NULL OR tblAssetCustom.SnmpOID = '') " +
					"AND (tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '')) THEN 'Not scanned' ELSE (CASE WHEN tblAssets.Assettype = 11 THEN tblLinuxSystem.OSRelease " +
					"ELSE (CASE WHEN tblAssets.Assettype = 13 THEN tblMacOSInfo.SystemVersion ELSE OSName END) END) END AS OS",
					"tblAssetCustom.Model","tblAssetCustom.Manufacturer", "tblAssets.IPAddress AS [IP Address]",
					"tsysIPLocations.IPLocation AS [IP Location]", "tblAssets.Mac AS [MAC Address]", "tblADComputers.OU", "tblState.Statename AS [State]", "tblAssets.Firstseen",
					"tblAssets.Lastseen", "tblAssets.Lasttried AS [LastTried]", "tblAssets.Description", "tblAssetCustom.PurchaseDate AS [Purchase Date]", "tblAssetCustom.WarrantyDate AS [Warranty Date]",
					"tblAssets.FQDN", "tblAssetCustom.DNSName AS [DNS Name]", "tblAssetCustom.LastPatched AS [Last Patched]", "tblAssetCustom.LastFullBackup AS [Last Full Backup]",
					"tblAssetCustom.LastFullimage AS [Last Full Image]",
					"tblAssetCustom.Location", "tblAssetCustom.Building", "tblAssetCustom.Department", "tblAssetCustom.Branchoffice",
					"tblAssetCustom.Barcode", "tblAssetCustom.Contact", "tblAssetCustom.Serialnumber", "tblAssetCustom.OrderNumber AS [Order Number]" });
				columns.AddRange(columnVariables);
				columns.AddRange(new List<string> { "tblAssetCustom.PreventCleanup AS [Not Affected by Cleanup Options]", "tblAssets.Scanserver" });
			}
			else
			{
				// Grid columns, read by name in GetAllAssets. They include the Lock flags and the
				// Icon, Icon2 and Icon3 expressions, which fall back to "notscanned.png" for
				// assets without scan data.
				columns.AddRange(new List<string> { "CASE WHEN tblassets.Assettype = - 1 AND tblAssets.OScode IS NULL THEN 'notscanned.png' ELSE AssetTypeIcon16 END AS Icon", 
					"tblAssets.AssetID",
					"tblAssets.AssetName",
					"tblassets.Assettype",
					"tsysAssetTypes.AssetTypename",
					"tblAssets.Domain",
					"tblAssets.Lasttried",
					"tblAssets.FQDN",
					"tblAssets.Description",
					"tblAssetCustom.OrderNumber",
					"CASE WHEN (tblAssets.Assettype = - 1 AND tblAssets.OScode IS NULL) OR (tblAssets.Assettype = 11 AND (tblAssetCustom.SnmpOID IS NULL OR tblAssetCustom.SnmpOID = '') " +
					"AND (tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '')) OR (tblAssets.Assettype = 13 AND (tblAssetCustom.SnmpOID IS NULL OR tblAssetCustom.SnmpOID = '') " +
					"AND (tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '')) THEN 'Not scanned' ELSE (CASE WHEN tblAssets.Assettype = 11 THEN tblLinuxSystem.OSRelease " +
					"ELSE (CASE WHEN tblAssets.Assettype = 13 THEN tblMacOSInfo.SystemVersion ELSE OSName END) END) END AS OS",
					"tblAssetCustom.Model",
					"tblAssetCustom.ModelLock",
					"tblAssetCustom.Manufacturer", 
					"tblAssetCustom.ManufacturerLock",
					"tblAssetCustom.PurchaseDate",
					"tblAssetCustom.WarrantyDate",
					"tblAssets.Mac"});
				columns.AddRange(columnVariables);
				columns.AddRange(new List<string>{"tblState.Statename AS thestate",
					"tblState.State",
					"tblAssets.IPAddress",
					"tblAssets.IPNumeric",
					"tblAssets.Scanserver",
					"tsysIPLocations.IPLocation",
					"tblAssetCustom.LastPatched",
					"tblAssetCustom.LastFullBackup",
					"tblAssetCustom.LastFullimage",
					"tblAssetCustom.Building",
					"tblAssetCustom.Department","tblAssetCustom.Branchoffice", 
					"tblAssetCustom.Barcode",
					"tblAssetCustom.Contact", 
					"tblAssetCustom.ContactLock",
					"tblAssetCustom.Location",
					"tblAssetCustom.DNSName",
					"tblAssetCustom.LocationLock",
					"tblAssetCustom.WarrantyDateLock",
					"tblAssetCustom.PurchaseDateLock",
					"tblAssetCustom.Serialnumber", 
					"tblAssetCustom.SerialnumberLock",
					"tblADComputers.OU",
					"tblAssets.Firstseen",
					"tblAssets.Lastseen",
					"tblLinuxSystem.OSRelease",
					"CASE WHEN tblassets.Assettype = 11 AND (tblAssetCustom.SnmpOID IS NULL OR tblAssetCustom.SnmpOID = '') AND " +
					"(tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '') THEN 'notscanned.png' ELSE AssetTypeIcon16 END AS Icon2",
					"tblMacOSInfo.SystemVersion",
					"CASE WHEN tblassets.Assettype = 13 AND (tblAssetCustom.SnmpOID IS NULL OR tblAssetCustom.SnmpOID = '') AND (tblMacOSInfo.SystemVersion IS NULL OR " +
					"tblMacOSInfo.SystemVersion = '') THEN 'notscanned.png' ELSE AssetTypeIcon16 END AS Icon3",
					"tblAssetCustom.PreventCleanup",
					"tblAssets.Scanserver",
					"tblAssets.Userdomain",
					"tblAssets.Username",
					username + " AS lastuser"});
			}
			#endregion
			#region define the where clause of our query

			// Each standard filter wraps its column in COALESCE so that an empty "%%" filter still
			// matches rows with NULL values.
			temporaryColumnList.Add("COALESCE(AssetName,'') LIKE @s1");
			temporaryColumnList.Add("COALESCE(AssetTypename,'') LIKE @s2");
			temporaryColumnList.Add("COALESCE(Domain,'') LIKE @s3");
			temporaryColumnList.Add("(" + (searchField[30] == "%%" ? "tblADusers.Displayname IS NULL OR " : "") + "COALESCE(" + username + ",'') LIKE @s4)");
			temporaryColumnList.Add("COALESCE(CASE WHEN (tblAssets.Assettype = - 1 AND tblAssets.OScode IS NULL) OR (tblAssets.Assettype = 11 AND " +
				"(tblLinuxSystem.OSRelease IS NULL OR tblLinuxSystem.OSRelease = '')) OR (tblAssets.Assettype = 13 AND " +
				"(tblMacOSInfo.SystemVersion IS NULL OR tblMacOSInfo.SystemVersion = '')) THEN 'Not scanned' " +
				"ELSE (CASE WHEN tblAssets.Assettype = 11 THEN tblLinuxSystem.OSRelease ELSE (CASE WHEN tblAssets.Assettype = 13 " +
				"THEN tblMacOSInfo.SystemVersion ELSE OSName END) END) END,'') LIKE @s5");
			temporaryColumnList.Add("COALESCE(Model,'') LIKE @s6");
			temporaryColumnList.Add("COALESCE(tblAssetCustom.Manufacturer,'') LIKE @s7");
			temporaryColumnList.Add("COALESCE(IPAddress,'') LIKE @s8");
			temporaryColumnList.Add("COALESCE(IPLocation,'') LIKE @s9");
			temporaryColumnList.Add("COALESCE(Mac,'') LIKE @s10");
			temporaryColumnList.Add("COALESCE(tblADComputers.OU,'') LIKE @s11");
			temporaryColumnList.Add("COALESCE(Statename,'') LIKE @s12");
			// Date filters compare against the text "date time", built with the CONVERT style
			// chosen above plus style 108 for the time, so typing part of the displayed date
			// matches.
			temporaryColumnList.Add("COALESCE(CONVERT(nvarchar(24),Firstseen," + dateFormatString + ") + ' ' + CONVERT(nvarchar(24),Firstseen,108),'') LIKE @s13");
			temporaryColumnList.Add("COALESCE(CONVERT(nvarchar(24),Lastseen," + dateFormatString + ") + ' ' + CONVERT(nvarchar(24),Lastseen,108),'') LIKE @s14");
			temporaryColumnList.Add("COALESCE(CONVERT(nvarchar(24),Lasttried," + dateFormatString + ") + ' ' + CONVERT(nvarchar(24),Lasttried,108),'') LIKE @s15");
			temporaryColumnList.Add("COALESCE(tblAssets.Description,'') LIKE @s16");
			temporaryColumnList.Add("COALESCE(CONVERT(nvarchar(24),PurchaseDate," + dateFormatString + ") + ' ' + CONVERT(nvarchar(24),PurchaseDate,108),'') LIKE @s17");
			temporaryColumnList.Add("COALESCE(CONVERT(nvarchar(24),WarrantyDate," + dateFormatString + ") + ' ' + CONVERT(nvarchar(24),WarrantyDate,108),'') LIKE @s18");
			temporaryColumnList.Add("COALESCE(FQDN,'') LIKE @s19");
			temporaryColumnList.Add("COALESCE(DNSName,'') LIKE @s20");
			temporaryColumnList.Add("COALESCE(CONVERT(nvarchar(24),LastPatched," + dateFormatString + ") + ' ' + CONVERT(nvarchar(24),LastPatched,108),'') LIKE @s21");
			temporaryColumnList.Add("COALESCE(CONVERT(nvarchar(24),LastFullBackup," + dateFormatString + ") + ' ' + CONVERT(nvarchar(24),LastFullBackup,108),'') LIKE @s22");
			temporaryColumnList.Add("COALESCE(CONVERT(nvarchar(24),LastFullimage," + dateFormatString + ") + ' ' + CONVERT(nvarchar(24),LastFullimage,108),'') LIKE @s23");
			temporaryColumnList.Add("COALESCE(tblAssetCustom.Location,'') LIKE @s24");
			temporaryColumnList.Add("COALESCE(Building,'') LIKE @s25");
			temporaryColumnList.Add("COALESCE(tblAssetCustom.Department,'') LIKE @s26");
			temporaryColumnList.Add("COALESCE(Branchoffice,'') LIKE @s27");
			temporaryColumnList.Add("COALESCE(Barcode,'') LIKE @s28");
			temporaryColumnList.Add("COALESCE(Contact ,'') LIKE @s29");
			temporaryColumnList.Add("COALESCE(Serialnumber,'') LIKE @s30");
			temporaryColumnList.Add("COALESCE(OrderNumber,'') LIKE @s31");
			// Uses @s52, which was bound to request field s53 above.
			temporaryColumnList.Add("COALESCE(Scanserver,'') LIKE @s52");

			temporaryCustomColumn = "CASE WHEN tblADusers.Userdomain IS NULL OR tblADusers.Displayname IS NULL OR tblADusers.Displayname = '' THEN tblAssets.Userdomain + '\\' + tblAssets.Username ELSE tblADusers.Displayname END";

			// Maps orderby codes to column expressions. Code 8 sorts by IPNumeric instead of the
			// address text, and codes 52 and 53 sort by PreventCleanup and Scanserver.
			columnDic = new Dictionary<string, string>();
			columnDic.Add("1", "AssetName");
			columnDic.Add("2", "AssetTypename");
			columnDic.Add("3", "Domain");
			columnDic.Add("4", temporaryCustomColumn);
			columnDic.Add("5", "OS");
			columnDic.Add("6", "Model");
			columnDic.Add("7", "Manufacturer");
			columnDic.Add("8", "IPNumeric");
			columnDic.Add("9", "IPLocation");
			columnDic.Add("10", "Mac");
			columnDic.Add("11", "OU");
			columnDic.Add("12", "Statename");
			columnDic.Add("13", "Firstseen");
			columnDic.Add("14", "Lastseen");
			columnDic.Add("15", "Lasttried");
			columnDic.Add("16", "Description");
			columnDic.Add("17", "PurchaseDate");
			columnDic.Add("18", "WarrantyDate");
			columnDic.Add("19", "FQDN");
			columnDic.Add("20", "DNSName");
			columnDic.Add("21", "LastPatched");
			columnDic.Add("22", "LastFullBackup");
			columnDic.Add("23", "LastFullimage");
			columnDic.Add("24", "Location");
			columnDic.Add("25", "Building");
			columnDic.Add("26", "Department");
			columnDic.Add("27", "Branchoffice");
			columnDic.Add("28", "Barcode");
			columnDic.Add("29", "Contact");
			columnDic.Add("30", "Serialnumber");
			columnDic.Add("31", "OrderNumber");
			columnDic.Add("52", "tblAssetCustom.PreventCleanup");
			columnDic.Add("53", "tblAssets.Scanserver");

			#endregion
			// Codes in columnDic map directly; any other code n sorts by Custom(n - 31), so 35
			// gives Custom4, and a non-numeric unknown code makes int.Parse throw. Unless the code
			// is 1, AssetName is added as a second key in the same direction: orderby 7 with order
			// desc gives " ORDER BY Manufacturer DESC, tblAssets.AssetName  DESC". The INNER JOIN
			// on tsysIPLocations drops assets whose locationid has no row there.
			return new SQLBuilder()
			{
				columns = " " + string.Join(", ", columns),
				where = " WHERE " + string.Join(" AND ", temporaryColumnList),
				parameters = listParams,
				outgoingFormat = jsonObj,
				orderBy = orderByColumn = " ORDER BY " + (columnDic.ContainsKey(sortColumn) ? columnDic[sortColumn] : "Custom" + (int.Parse(sortColumn) - 31)) + (order == "desc" ? " DESC" : " ASC") + (sortColumn != "1" ? ", tblAssets.AssetName " + (order == "desc" ? " DESC" : " ASC") : ""),
				pageValue = pageTotal,
				skipValue = pageIndent,
				innerJoin = " INNER JOIN tsysAssetTypes ON tblAssets.Assettype = tsysAssetTypes.AssetType \r\n                        LEFT OUTER JOIN tsysOS ON tblAssets.OScode = tsysOS.OScode \r\n                        INNER JOIN tsysIPLocations ON tblAssets.locationid = tsysIPLocations.locationid \r\n                        INNER JOIN tblAssetCustom ON tblAssets.AssetID = tblAssetCustom.AssetID INNER JOIN tblState ON tblAssetCustom.State = tblState.State \r\n                        LEFT OUTER JOIN tblADComputers ON tblADComputers.AssetID = tblAssets.AssetID \r\n                        LEFT OUTER JOIN tblLinuxSystem ON tblLinuxSystem.AssetID = tblAssets.AssetID \r\n                        LEFT OUTER JOIN tblMacOSInfo ON tblMacOSInfo.AssetID = tblAssets.AssetID \r\n                        LEFT OUTER JOIN tblADusers ON tblAssets.Userdomain = tblADusers.Userdomain AND tblAssets.Username = tblADusers.Username"
			};
		}
	}
}
