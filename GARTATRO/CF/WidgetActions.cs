/*
 * Serves the requests behind the custom web widgets table, which is stored in tsyswebcontrols.
 * Load reads the "action" request value and picks a handler. On a first request it can edit a
 * cell, change an icon, delete a row, toggle a checkbox or list the icons. On a postback it acts
 * only on "addWidget", which inserts a row. Handlers take the row id from "rid", change the table
 * through DB and write an audit entry. The add and cell-edit handlers also write a JsReturnObject
 * as JSON to the response. Icon choices are the file names in ~/WidgetsCustom/images, which
 * WebwidgetIcons collects.
 */
using System;
using GARTATRO.WS.Exclude;
using System.Collections.Generic;
using DDay.iCal;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI;
using System.IO;
using System.Linq;
using System.DirectoryServices;
using System.Management;
using HtmlAgilityPack;
using GARTATRO.WS;
using GARTATRO.Exceptions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ICSharpCode.SharpZipLib.Zip;

namespace GARTATRO.CF
{
    public static class WidgetActions
    {
        /// <summary>
        /// icons is passed by ref so the "addWidget" paths can fill the caller's list: a first
        /// request only lists the icons, and the postback lists them again inside WebwidgetAdd
        /// before building the dropdown.
        /// </summary>
        public static void Load(ref List<string> icons)
        {
            Page p = ((Page)HttpContext.Current.Handler);
            HttpContext thisContext = HttpContext.Current;
            // The split on IsPostBack lets one action name, "addWidget", serve both the form load
            // and the form submit; a missing or unknown action does nothing.
            if (!p.IsPostBack)
            {
                switch (thisContext.Request["action"])
                {
                    case "widgettable":
                        WebwidgetEditedCell(); break;
                    case "SELECTwidgettable":
                        WebwidgetIconChange(); break;
                    case "delwidgets":
                        WebwidgetDelete(); break;
                    case "CHKwidgettable":
                        WebwidgetCheckBoxChange(); break;
                    case "addWidget":
                        WebwidgetIcons(ref icons); break;
                }
            }
            else
            {
                if (thisContext.Request["action"] == "addWidget")
                {
                    WebwidgetAdd(ref icons);
                }
            }
        }

        /// <summary>
        /// Which column changes depends only on whether "Canedit" is present; otherwise
        /// "NoHelpdesk" must be present and numeric. The parsed integer is stored as-is, and
        /// Convert.ToBoolean turns any non-zero value into true for the audit, e.g. 1 gives true
        /// and 0 gives false.
        /// </summary>
        private static void WebwidgetCheckBoxChange()
        {
            HttpContext thisContext = HttpContext.Current;
            if (thisContext.Request["Canedit"] != null)
            {
                int val = int.Parse(thisContext.Request["Canedit"]);
                int rid = int.Parse(thisContext.Request["rid"]);
                // The old value and the name are read before the UPDATE so the audit entry can
                // record before and after; the (bool) cast expects the row to exist with a bit
                // value.
                bool oldusr = (bool)DB.ExecuteScalar("Select CanEdit from tsyswebcontrols where controlID = @controlid", DB.NewDBParameter("@controlid", rid));
                string controlname = (string)DB.ExecuteScalar("Select controlname from tsyswebcontrols where controlID = @controlid", DB.NewDBParameter("@controlid", rid));
                DB.ExecuteNonQuery(
                    "UPDATE tsyswebcontrols SET CanEdit=@val WHERE controlID=@id",
                    DB.NewDBParameter("@id", rid),
                    DB.NewDBParameter("@val", val)
                );
                AuditLog.Log(1, "Altered 'Can edit' checkbox in Web widgets table, row '" + controlname + "'. (Web widgets)", oldusr, Convert.ToBoolean(val), User.Current(), "checkbox");
            }
            else
            {
                int val = int.Parse(thisContext.Request["NoHelpdesk"]);
                int rid = int.Parse(thisContext.Request["rid"]);
                bool oldusr = (bool)DB.ExecuteScalar("Select NoHelpdesk from tsyswebcontrols where controlID = @controlid", DB.NewDBParameter("@controlid", rid));
                string controlname = (string)DB.ExecuteScalar("Select controlname from tsyswebcontrols where controlID = @controlid", DB.NewDBParameter("@controlid", rid));
                DB.ExecuteNonQuery(
                    "UPDATE tsyswebcontrols SET NoHelpdesk=@val WHERE controlID=@id",
                    DB.NewDBParameter("@id", rid),
                    DB.NewDBParameter("@val", val)
                );
                AuditLog.Log(1, "Altered 'Not shown in helpdesk' checkbox in Web widgets table, row '" + controlname + "'. (Web widgets)", oldusr, Convert.ToBoolean(val), User.Current(), "checkbox");
            }
        }


        /// <summary>
        /// The name is read before the DELETE because the row is gone afterwards and the audit
        /// message needs it.
        /// </summary>
        private static void WebwidgetDelete()
        {
            int rid = int.Parse(HttpContext.Current.Request["rid"]);
            string controlname = (string)DB.ExecuteScalar("Select controlname from tsyswebcontrols where controlID=@p1", DB.NewDBParameter("@p1", rid));
            DB.ExecuteNonQuery(
                "DELETE FROM tsyswebcontrols WHERE controlID=@p1",
                DB.NewDBParameter("@p1", rid));
            AuditLog.Log(3, "Deleted custom widget: '" + controlname + "'. (Web widgets)", User.Current());
        }

        /// <summary>
        /// Nothing is inserted unless the name and page are non-empty and chksm passes
        /// General.ValidChecksum over controlname followed by path; in every case a JSON object is
        /// written, empty when the check fails.
        /// </summary>
        private static void WebwidgetAdd(ref List<string> icons)
        {
            JsReturnObject jro = new JsReturnObject();
            Page p = ((Page)HttpContext.Current.Handler);
            HttpContext thisContext = HttpContext.Current;
            string controlname = thisContext.Request["controlname"],
                icon = thisContext.Request["icon"],
                newIcon = "widget.png",
                path = thisContext.Request["pagename"],
                chksm = thisContext.Request["chksm"];
            // A ticked checkbox arrives as "on" and an unticked one is absent, hence the
            // empty-string fallback before the comparison.
            int Canedit = (thisContext.Request["Canedit"] ?? "") == "on" ? 1 : 0,
                NoHelpdesk = (thisContext.Request["NoHelpdesk"] ?? "") == "on" ? 1 : 0;
            int controlID = 0;

            if (controlname != "" && path != "" && General.ValidChecksum(chksm, controlname + path))
            {

                try
                {
                    // New ids are MAX+1 with a floor of 1000, e.g. a maximum of 57 gives 1000,
                    // while 1203 gives 1204.
                    controlID = (int)DB.ExecuteScalar("SELECT MAX(ControlID) FROM tsysWebControls");
                    controlID++;
                    if (controlID < 1000)
                    {
                        controlID = 1000;
                    }

                    //get all icons to build dropdown
                    WebwidgetIcons(ref icons);
                    //build dropdown
                    string DdlPriotity = "<select  title='icon'>";
                    // newIcon stays "widget.png" unless the requested icon equals one of the
                    // listed file names, so the stored icon is either a listed file or the default
                    // name.
                    foreach (string s in icons)
                    {
                        string selected = "";
                        if (s == icon)
                        {
                            selected = "selected='selected'";
                            newIcon = s;
                        }
                        DdlPriotity +=
                            "<option value='" + s + "' " + selected + " >" + s + "</option>";
                    }
                    DdlPriotity += "</select>";

                    // Path and Icon are stored with the /WidgetsCustom/ prefixes, while the
                    // returned cells carry the bare path and an icon URL built from
                    // General.PathPrefix.
                    DB.ExecuteNonQuery(
                        "INSERT INTO tsysWebControls(ControlID,ControlName, Path, Icon, Isdefault,Canedit,NoHelpdesk) VALUES(@ControlID,@p1,@p2,@p3,0,@p4,@p5)",
                        DB.NewDBParameter("@ControlID", controlID),
                        DB.NewDBParameter("@p1", controlname),
                        DB.NewDBParameter("@p2", "/WidgetsCustom/" + path),
                        DB.NewDBParameter("@p3", "/WidgetsCustom/images/" + newIcon),
                        DB.NewDBParameter("@p4", Canedit),
                        DB.NewDBParameter("@p5", NoHelpdesk)
                    );

                    // The cells follow the table's column order: icon image, the two checkboxes,
                    // encoded name, path, icon dropdown, then the new id.
                    string[] cel = new string[]{
                        "<img src='"+General.PathPrefix()+"WidgetsCustom/images/"+newIcon+"'/>",
                        "<input type='checkbox' title='Canedit' "+ ((Canedit==1) ? "checked='checked'" : "")+"/>",
                        "<input type='checkbox' title='NoHelpdesk' "+ ((NoHelpdesk==1) ? "checked='checked'" : "")+"/>",
                        HttpUtility.HtmlEncode(controlname),
                        path,
                        DdlPriotity,
                        controlID.ToString()

                };
                    jro.AddedRows.Add(cel);

                    AuditLog.Log(2, "Added custom widget: '" + controlname + "'. (Web widgets)", User.Current());
                }
                catch (Exception ex)
                {
                    // CustomException messages go only to the client; every other exception is
                    // also logged to file. The client then gets "originalvalue" back as the only
                    // row so it can restore the cell.
                    if (ex.GetType() != typeof(CustomException))
                    {
                        ErrorLogging.LogToFile(ex, "");
                    }

                    jro.Error = true;
                    jro.Emsg = ex.Message;
                    jro.AddedRows.Add(new string[] { thisContext.Request["originalvalue"] });
                }
            }

            p.Response.Write(jro.GetJson());
        }

        /// <summary>
        /// A single request edits either the path cell or the name cell. The new text arrives in
        /// "value", and the other column is expected in its own field. Whichever of "path" or
        /// "controlname" is missing takes "value". Both columns are rewritten every time, e.g.
        /// path=x with value=New stores ControlName "New" and Path "/WidgetsCustom/x".
        /// </summary>
        private static void WebwidgetEditedCell()
        {
            Page p = ((Page)HttpContext.Current.Handler);
            HttpContext thisContext = HttpContext.Current;
            JsReturnObject jro = new JsReturnObject();
            try
            {
                string path = (thisContext.Request["path"] ?? thisContext.Request["value"]);
                string controlname = (thisContext.Request["controlname"] ?? thisContext.Request["value"]);
                int rid = int.Parse(thisContext.Request["rid"]);
                DB.ExecuteNonQuery(
                    "UPDATE tsysWebControls SET Path=@p2, ControlName=@p3 WHERE ControlID=@p1",
                    DB.NewDBParameter("@p1", rid),
                    DB.NewDBParameter("@p2", "/WidgetsCustom/" + path),
                    DB.NewDBParameter("@p3", controlname)
                );
                // The submitted value is echoed so the client cell shows what was stored.
                jro.AddedRows.Add(new string[] { thisContext.Request["value"] });
                // Without "controlname" the audit names the widget by "originalvalue"; otherwise
                // it uses the submitted name.
                if (thisContext.Request["controlname"] == null)
                {
                    AuditLog.Log(1, "Altered custom widget: '" +
                        thisContext.Request["originalvalue"] + "'. (Web widgets)",
                        User.Current());
                }
                else
                {
                    AuditLog.Log(1, "Altered custom widget: '" +
                        thisContext.Request["controlname"] + "'. (Web widgets)",
                        User.Current());
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }

                jro.Error = true;
                jro.Emsg = ex.Message;
                jro.AddedRows.Add(new string[] { thisContext.Request["originalvalue"] });
            }

            p.Response.Write(jro.GetJson());
        }
        /// <summary>
        /// It uses the same fallback as the add handler: an icon not found among the image files is
        /// stored as "widget.png". This handler writes nothing to the response.
        /// </summary>
        private static void WebwidgetIconChange()
        {

            HttpContext thisContext = HttpContext.Current;
            int rid = int.Parse(thisContext.Request["rid"]);

            string icon = thisContext.Request["icon"], newIcon = "widget.png";
            //get all icons
            List<string> icons = new List<string>();
            WebwidgetIcons(ref icons);

            //find selected icon in list of available icons, so it can be inserted
            foreach (string s in icons)
            {
                if (s == icon)
                {
                    newIcon = s;
                    break;
                }
            }

            string SQL = "UPDATE tsysWebControls SET Icon=@p2 WHERE ControlID=@p1";

            DB.ExecuteNonQuery(
                SQL,
                DB.NewDBParameter("@p1", rid),
                DB.NewDBParameter("@p2", "/WidgetsCustom/images/" + newIcon)
            );
            AuditLog.Log(1, "Altered icon of custom widget. (Web widgets)", User.Current());
        }

        /// <summary>
        /// Appends to the given list without clearing it. It adds only file names from the top
        /// level of the images folder and skips Thumbs.db. A missing folder throws from GetFiles.
        /// </summary>
        private static void WebwidgetIcons(ref List<string> icons)
        {
            HttpContext thisContext = HttpContext.Current;
            DirectoryInfo dir = new DirectoryInfo(thisContext.Server.MapPath("~/WidgetsCustom/images"));
            FileInfo[] files = dir.GetFiles();
            foreach (FileInfo file in files)
            {
                if (file.Name != "Thumbs.db")
                {
                    icons.Add(file.Name);
                }
            }
        }
    }
}
