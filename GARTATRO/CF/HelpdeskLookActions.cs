/*
 * Handles the helpdesk appearance settings after a permission check, using the "action" value to
 * pick one of three paths. On a postback with action hdlogo, an uploaded image replaces every file
 * in the logo folder, and the reply is a script that calls the parent window's closeIframe. The
 * editlook action writes one column of the htbllook table, writes an audit entry with the old and
 * new values, and reloads the whole table into application state. The deletelogo action empties
 * the logo folder. Both editlook and deletelogo answer with the JSON of a JsReturnObject.
 */
using System;
using System.Web.UI;
using GARTATRO.Exceptions;
using GARTATRO.WS.Exclude;
using GARTATRO.Enums;
using Newtonsoft.Json;
using System.IO;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.Security;
using System.Text.RegularExpressions;

namespace GARTATRO.CF
{
    public class HelpdeskLookActions
    {
        public static void Load()
        {
            //first check if user has permission to access this page
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            // The permission check comes before any action is handled.
            User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
            Page page = (Page)System.Web.HttpContext.Current.Handler;

            // A plain request with action hdlogo also lands in the else-if chain below, where
            // neither editlook nor deletelogo matches, so nothing happens.
            if ((page.IsPostBack) && (context.Request["action"] == "hdlogo"))
            {
                string error = "error: ";
                FileUpload FileLogo = (FileUpload)page.FindControl("FileLogo");

                // If no file was posted, or the file has length zero, the else branch redirects
                // back with a size message.
                if (FileLogo.PostedFile != null && FileLogo.PostedFile.ContentLength > 0)
                {
                    string FileName = Path.GetFileName(FileLogo.PostedFile.FileName);
                    // The guid prefix keeps the stored name unique, so photo.png is saved as
                    // "<guid>_photo.png". That same prefixed name is sent back to the parent page.
                    string guid = Guid.NewGuid().ToString();

                    //.jpg en .gif or png or bmp or jpeg
                    string[] permitterExtensions = new string[5]{".jpg", ".gif",".png",".bmp",".jpeg"};

                    // Lower-casing makes the comparison ignore case, so ".PNG" matches ".png". A
                    // name without an extension gives an empty string, which matches nothing and
                    // is rejected.
                    string fileExtension = Path.GetExtension(FileLogo.FileName).ToLower();
                    bool hasPermittedExtension = false;
                    foreach (string extension in permitterExtensions)
                    {
                        if (extension == fileExtension)
                        {
                            hasPermittedExtension = true;
                            break;
                        }
                    }

                    //create the directory to upload the file in
                    if (!Directory.Exists(FolderMethods.GetPath(LSFolder.HelpdeskLogo)))
                    {
                        Directory.CreateDirectory(FolderMethods.GetPath(LSFolder.HelpdeskLogo));
                    }

                    // This save path is built with MapPath from the helpdesk/logo folder. The
                    // existence check and the clearing use
                    // FolderMethods.GetPath(LSFolder.HelpdeskLogo) instead.
                    string LogoPath = context.Server.MapPath("~/helpdesk/") + General.CombinePath("logo", guid + "_" + FileName);
                    try
                    {
                        // Throwing inside the try sends a rejected extension through the same
                        // catch and redirect as a failed save. Because it is a CustomException, it
                        // is not written to the error log.
                        if (!hasPermittedExtension) throw new CustomException(error + "file extension (" + fileExtension + ") is not alllowed.", "");

                        DirectoryInfo dirLogo = new DirectoryInfo(FolderMethods.GetPath(LSFolder.HelpdeskLogo));
                        // All existing files are deleted before the new one is saved, so the
                        // folder holds at most this one logo afterwards.
                        foreach (FileInfo file in dirLogo.GetFiles())
                        {
                            file.Delete();
                        }

                        FileLogo.PostedFile.SaveAs(LogoPath);
                        AuditLog.Log(1, "Altered helpdesk logo. (Helpdesk look)", User.Current());
                        jsReturnObject.AddedRows.Add(new string[1] { guid + "_" + FileName });
                        context.Response.Clear();
                        // The response is cleared so that only this script is sent. It passes the
                        // JSON, with the new file name in AddedRows, to closeIframe on the parent
                        // window.
                        context.Response.Write("<script>window.parent.closeIframe(" + jsReturnObject.GetJson() + ");</script>");
                    }
                    catch (Exception ex)
                    {
                        // Only exceptions other than CustomException are logged to file. In every
                        // case the encoded message goes back in the redirect's error parameter.
                        if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                        context.Response.Write(context.Server.HtmlEncode(ex.Message));
                        context.Response.Redirect("HelpdeskLookActions.aspx?action=hdlogo&error=" + context.Server.HtmlEncode(ex.Message));
                    }
                }
                else
                {
                    // The message quotes the MaxFileSize value kept in application state.
                    error += "Filesize has to be between 0MB and " + context.Application["MaxFileSize"] + "MB.";
                    context.Response.Redirect("HelpdeskLookActions.aspx?action=hdlogo&error=" + context.Server.HtmlEncode(error));
                    return;
                }
            }
            else
            if (context.Request["action"] == "editlook")
            {
                JsReturnObject jsreturnobject = new JsReturnObject();

                try
                {
                    // The id names an htbllook column and is placed straight into the SQL text.
                    // The regex therefore limits it to letters, digits and underscores, and a
                    // missing id is rejected the same way.
                    string id = context.Request["id"];
                    string value = context.Request["color"];
                    string description = "";

                    if (id == null || !Regex.IsMatch(id, "^[A-Za-z0-9_]+$")) throw new CustomException("Invalid setting.", "");

                    if (context.Request["description"] != null)
                    {
                        description = context.Request["description"];
                    }

                    // A value of "1" or "0" is handled as a checkbox or radio button setting. Any
                    // other value, such as a colour or font name, is stored as text in the else
                    // branch.
                    if (value == "1" || value == "0")//is id a checkbox or radiobutton?
                    {
                        bool valueNew = false;
                        bool valueOld = false;

                        //radio button
                        int oldRValue = 0;
                        string oldRValueDescription = "";
                        string newRValueDescription = "";

                        // singlebg is the one 1/0 setting read as an integer. Every other 1/0
                        // setting is read back as a bool so the audit entry can show true or
                        // false.
                        if (id != "singlebg")
                        {
                            // For example, "1" parses to 1 and converts to true, while "0"
                            // converts to false.
                            valueNew = Convert.ToBoolean(int.Parse(value));
                            valueOld = (bool)DB.ExecuteScalar("Select " + id + " from htbllook");
                        }
                        else
                        {
                            oldRValue = Convert.ToInt32(DB.ExecuteScalar("Select " + id + " from htbllook"));
                            oldRValueDescription = GetSingleBGName(oldRValue);
                            // These descriptions feed only the audit entry: 0 becomes Gradient and
                            // 1 becomes Single color.
                            newRValueDescription = GetSingleBGName(int.Parse(value));
                        }

                        // The new value goes in as a parameter, and only the column name comes
                        // from the request. The UPDATE has no WHERE clause, so every row of
                        // htbllook gets the value.
                        DB.ExecuteNonQuery("UPDATE htbllook SET " + id + "=@p1", DB.NewDBParameter("@p1", int.Parse(value)));

                        //logging
                        if (id == "singlebg")
                        {
                            AuditLog.Log(1, "Altered 'background' radiobutton. (Helpdesk look)", oldRValueDescription, newRValueDescription, User.Current(), "radiobutton");
                        }
                        else
                        {
                            AuditLog.Log(1, "Altered '" + description + "' checkbox. (Helpdesk look)", valueOld, valueNew, User.Current(), "checkbox");
                        }
                    }
                    else
                    {
                        //logging
                        object oldValue = DB.ExecuteScalar("Select " + id + " from htbllook");

                        DB.ExecuteNonQuery("UPDATE htbllook SET " + id + "=@p1", DB.NewDBParameter("@p1", value));
                        // An id not listed in these cases is still saved, but it leaves no audit
                        // entry.
                        switch (context.Request["id"])
                        {
                            case "name":
                                AuditLog.Log(1, "Altered 'Name helpdesk' textbox'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "colorbg":
                                AuditLog.Log(1, "Altered 'Background color' textbox'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "colorgradient1":
                                AuditLog.Log(1, "Altered 'Color 1'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "colorgradient2":
                                AuditLog.Log(1, "Altered 'Color 2'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "colortext":
                                AuditLog.Log(1, "Altered 'Text color'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "font":
                                AuditLog.Log(1, "Altered 'Text font'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "selectedtabcolor":
                                AuditLog.Log(1, "Altered 'Active tab color'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "selectedtabtext":
                                AuditLog.Log(1, "Altered 'Active tab text color'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "tabcolor":
                                AuditLog.Log(1, "Altered 'Inactive tab color'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                            case "tabtext":
                                AuditLog.Log(1, "Altered 'Inactive tab text color'. (Helpdesk look)", oldValue, value, User.Current());
                                break;
                        }
                    }

                    // After a successful change, the whole table is reloaded into application
                    // state under hdlook, so later requests see the new look. If any step above
                    // throws, this reload is skipped.
                    context.Application["hdlook"] = DB.ExecuteDataset("SELECT * FROM htbllook");
                }
                catch (Exception ex)
                {
                    // Errors other than CustomException go to the error log. In every case the
                    // message is returned in Emsg with Error set.
                    if (ex.GetType() != typeof(CustomException)) ErrorLogging.LogToFile(ex, "");
                    jsreturnobject.Error = true;
                    jsreturnobject.Emsg = ex.Message;
                }

                // The JSON is written on both success and failure, so the caller always receives a
                // reply.
                context.Response.Write(jsreturnobject.GetJson());
            }
            else
            if (context.Request["action"] == "deletelogo")
            {
                JsReturnObject jsreturnobject = new JsReturnObject();
                try
                {
                    // Creating the folder when it is missing lets the file listing below run
                    // without failing.
                    if (!Directory.Exists(FolderMethods.GetPath(LSFolder.HelpdeskLogo)))
                    {
                        Directory.CreateDirectory(FolderMethods.GetPath(LSFolder.HelpdeskLogo));
                    }

                    DirectoryInfo dirLogo = new DirectoryInfo(FolderMethods.GetPath(LSFolder.HelpdeskLogo));
                    foreach (FileInfo file in dirLogo.GetFiles())
                    {
                        file.Delete();
                    }

                    AuditLog.Log(3, "Deleted helpdesk logo. (Helpdesk look)", User.Current());
                }
                catch
                {
                    // Any failure only sets Error, with no message and no log entry.
                    jsreturnobject.Error = true;
                }

                context.Response.Write(jsreturnobject.GetJson());
            }
        }

        /// <summary>
        /// Any id other than 0 or 1 returns an empty string.
        /// </summary>
        private static string GetSingleBGName(int id)
        {
            string singlebg = "";
            if (id == 0)
            {
                singlebg = "Gradient";
            }
            if (id == 1)
            {
                singlebg = "Single color";
            }
            return singlebg;
        }
    }
}
