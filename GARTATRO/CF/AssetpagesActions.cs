/*
 * Serves the asset-page settings requests. Load reads the "action" request field and routes a
 * non-postback request to an edit, delete or settings handler, and a postback to one of three add
 * handlers. Each handler reads its inputs from HttpContext.Current.Request, changes tsysactions,
 * tsysassetlinks, tsysCustomNames, tblState or tsysConfig through DB with parameterised commands,
 * and records the change with AuditLog. Most handlers reply with a JsReturnObject serialised as
 * JSON, holding added or restored cell values, an error flag and a message. The two non-state
 * delete handlers, the icon handler and the settings handler write no body. Some handlers refill
 * datasets in the shared Application state, and Load clears those entries after every dispatch.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using HtmlAgilityPack;
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.WS.Exclude;
using Microsoft.Win32;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Web.Script.Serialization;
using System.Data.SqlClient;
using GARTATRO.Exceptions;


namespace GARTATRO.CF
{
    /// <summary>
    /// Stateless dispatcher whose handlers all take their input from the current HTTP request
    /// rather than from parameters, so each one only works inside a live ASP.NET request on a Page
    /// handler.
    /// </summary>
    public static class AssetpagesActions
    {
        /// <summary>
        /// Page load hook. The postback flag splits inline edits, deletes and settings saves
        /// (non-postback) from the three add forms (postback). An action value that matches no case
        /// runs no handler but still reaches the cache clearing at the end.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            // The cast assumes the current handler is a Page; another handler type would throw
            // InvalidCastException here, before any dispatch.
            var p = (System.Web.UI.Page) HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            if (!p.IsPostBack)
            {
                // The switch is case-sensitive, so an action value must match a case label
                // exactly, including capitals such as "SELECTedittsysactions".
                switch (ctx.Request["action"])
                {
                        case "edittsysactions":
                            edittsysactions();
                            break;
                        case "SELECTedittsysactions":
                            SELECTedittsysactions();
                            break;
                        case "CHKedittsysactions":
                            CHKedittsysactions();
                            break;
                        case "deltsysactions":
                            deltsysactions();
                            break;
                        case "SELECTtsysCustomNames":
                            SELECTtsysCustomNames();
                            break;
                        case "tsysCustomNames":
                            tsysCustomNames();
                            break;
                        case "tsysassetlinks":
                            tsysassetlinks();
                            break;
                        case "deltsysassetlinks":
                            deltsysassetlinks();
                            break;
                        case "save":
                            savesettings();
                            break;
                        case "delstates":
                            delstates();
                            break;
                        case "tblstates":
                            tblstates();
                            break;
                }
            }
            else
            {
                // Only these three add actions are accepted on a postback. A postback carrying any
                // other action, such as "save", runs nothing.
                switch (ctx.Request["action"])
                {
                    case "addtsysassetlinks":
                        addtsysassetlinks();
                        break;
                    case "addassetaction":
                        addassetaction();
                        break;
                    case "addassetstate":
                        addassetstate();
                        break;
                }
            }


            // Runs after every dispatch, including requests with no matching action. It also
            // clears the DsBasic, DsAdvanced and DsCustomNames datasets that addassetaction,
            // edittsysactions and the custom-name handlers have just stored, and the actionpath
            // value savesettings has just set. Application state is shared by all sessions, so the
            // entries stay null for every later reader as well.
            ctx.Application["actionpath"] = null;
            ctx.Application["DsBasic"] = null;
            ctx.Application["DsAdvanced"] = null;
            ctx.Application["DsCustomNames"] = null;
        }

        /// <summary>
        /// Saves one tsysConfig field on the 'LSW' row, chosen by the id request field, with the
        /// new value taken from val. For each case it reads the old value first so the audit entry
        /// can record both old and new. It writes no response body.
        /// </summary>
        private static void savesettings()
        {
            var ctx = HttpContext.Current;

            string id = ctx.Request["id"];
            string val = ctx.Request["val"];
            // An id that matches no case changes nothing and logs nothing, but
            // UpdateController.Update still runs below.
            switch (id)
            {
                case "txtactionpath":
                    // The old path is read before the UPDATE so the audit entry can show the value
                    // being replaced.
                    var oldpath = (string)DB.ExecuteScalar("Select actionpath from tsysconfig where Config='LSW'");
                    const string pathSql = "UPDATE tsysConfig SET Actionpath=@val WHERE Config='LSW'";
                    var pathParms = new IDbDataParameter[1];
                    pathParms[0] = DB.NewDBParameter("@val", val);
                    DB.ExecuteDataset(pathSql, pathParms);
                    //store the new path as application variable
                    System.Web.HttpContext.Current.Application["actionpath"] = val;
                    // Audit level 1 marks an alteration in this file; adds use 2 and deletes use
                    // 3.
                    AuditLog.Log(1, "Altered 'Action path'. (Action path)", oldpath, val, User.Current());
                    break;
                case "txtwolport":
                    // Convert.ToInt32 turns the stored port into an int for the audit entry. The
                    // new value goes to the database as the raw val string.
                    var oldwolport = Convert.ToInt32(DB.ExecuteScalar("Select wolport from tsysconfig where Config='LSW'"));
                    const string wolportSql = "UPDATE tsysConfig SET wolport=@val WHERE Config='LSW'";
                    var sqlParams = new IDbDataParameter[1];
                    sqlParams[0] = DB.NewDBParameter("@val", val);
                    DB.ExecuteDataset(wolportSql, sqlParams);
                    AuditLog.Log(1, "Altered 'WOL port'. (Wake on lan)", oldwolport, val, User.Current());
                    break;
                case "Qrcodehostname":
                        // ToString is called on the scalar result, so the stored hostname is
                        // logged as text.
                        var oldQrcodehostname = DB.ExecuteScalar("Select Qrcodehostname from tsysconfig where Config='LSW'").ToString();
                        const string QrcodehostnameSql = "UPDATE tsysConfig SET Qrcodehostname=@val WHERE Config='LSW'";
                        var sqlParams1 = new IDbDataParameter[1];
                        sqlParams1[0] = DB.NewDBParameter("@val", val);
                        DB.ExecuteDataset(QrcodehostnameSql, sqlParams1);
                        AuditLog.Log(1, "Altered 'Hostname'. (QR code)", oldQrcodehostname, val, User.Current());
                        break;
            }

            // Called after every save, whichever case ran, so that dependants of tsysConfig are
            // notified.
            UpdateController.Update(UpdateItem.TsysConfig);
        }

        /// <summary>
        /// Handles the add-asset-action form. It validates the checksum and the hyperlink rule,
        /// inserts the row, rebuilds both cached action lists, and replies with a ready-made HTML
        /// table row. On a checksum mismatch nothing is inserted and an empty, non-error
        /// JsReturnObject is written.
        /// </summary>
        public static void addassetaction()
        {
            var context = (System.Web.UI.Page)HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            var jsr = new JsReturnObject();

            try
            {
                string icon = ctx.Request["Icon"];
                // Trim removes surrounding spaces from the action before the hyperlink space check
                // and the insert. A missing action field gives null here, which throws and is
                // reported through the general catch.
                var aAction = ctx.Request.Form["action"].Trim();
                string description = ctx.Request["description"];
                // int.Parse throws FormatException on a non-numeric sort order. The general catch
                // logs it to file and returns its message.
                int sortorder = int.Parse(ctx.Request["sortorder"]);

                // The checksum covers the three fields joined without separators. For example,
                // description "Ping", action "ping.exe" and sort order 3 give the string
                // "Pingping.exe3".
                if (General.ValidChecksum(ctx.Request["chksm"], description + aAction + sortorder))
                {
                    // Convert the booleans to Int for database
                    var enabled =  (ctx.Request["enabled"]=="on");
                    var advanced = (ctx.Request["advanced"] == "on");
                    var confirmation = (ctx.Request["Confirmation"] == "on");
                    var hyperLink = (ctx.Request["ishyperlink"] == "on");

                    // An action rendered as a hyperlink may not contain a space. For example,
                    // "ping.exe %1" with the hyperlink box ticked is rejected before any insert.
                    if (hyperLink && aAction.Contains(" "))
                    {
                        throw new CustomException("Action should be a URL when the 'Render as hyperlink' option is checked.", "");
                    }

                    const string sqlCommandText = "INSERT INTO tsysactions(Icon,Action,Description,sortorder,enabled,confirmation,Advanced,ishyperlink) VALUES(@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8)";
                    var parms = new IDbDataParameter[8];
                    parms[0] = DB.NewDBParameter("@p1", icon);
                    parms[1] = DB.NewDBParameter("@p2", aAction);
                    parms[2] = DB.NewDBParameter("@p3", description);
                    parms[3] = DB.NewDBParameter("@p4", sortorder);
                    parms[4] = DB.NewDBParameter("@p5", enabled);
                    parms[5] = DB.NewDBParameter("@p6", confirmation);
                    parms[6] = DB.NewDBParameter("@p7", advanced);
                    parms[7] = DB.NewDBParameter("@p8", hyperLink);

                    int actionID;
                    // ExecuteInsert returns the new ActionID through the out parameter. That ID
                    // fills the second cell of the returned row.
                    DB.ExecuteInsert(sqlCommandText, out actionID, parms);

                    // rebinding Application states.
                    // BASIC ASSET ACTIONS
                    var dsc = DB.ExecuteDataset(
                        "SELECT     Description, Action, Icon, confirmation,ishyperlink   FROM         tsysactions   WHERE     (enabled = 1) AND (Advanced IS NULL OR  Advanced = 0)   ORDER BY sortorder");

                    // The basic list holds enabled actions whose Advanced flag is null or 0,
                    // ordered by sortorder.
                    System.Web.HttpContext.Current.Application["DsBasic"] = dsc;

                    // ADVANCED ASSET ACTIONS
                    var dsadv = DB.ExecuteDataset(
                        "SELECT Description, Action, Icon, confirmation,ishyperlink   FROM  tsysactions   WHERE     (enabled = 1) AND (Advanced = 1)   ORDER BY sortorder");

                    // The advanced list holds only enabled rows with Advanced = 1, so a disabled
                    // action is in neither list.
                    System.Web.HttpContext.Current.Application["DsAdvanced"] = dsadv;

                    // Builds an icon picker listing every file in the site's actions folder except
                    // Thumbs.db. The option whose file name equals the submitted icon is marked
                    // selected.
                    string str = "<select title='Icon' name='Icon'>";

                    var dir = new DirectoryInfo(ctx.Server.MapPath("~/actions"));
                    var fInfo = dir.GetFiles();
                    foreach (var fInf in fInfo)
                    {
                        if (fInf.Name != "Thumbs.db")
                        {
                            str += "<option value='" + fInf.Name + "' ";
                            if (icon == fInf.Name)
                            {
                                str += "selected='selected' ";
                            }
                            str += ">" + fInf.Name + "</option>";
                        }
                    }

                    // The file names go into the markup unescaped, as the files are named in the
                    // folder.
                    str += "</select>";

                    // The reply row has ten cells in this fixed order: icon image, ActionID,
                    // description, action, icon picker, sort order, then the enabled,
                    // confirmation, advanced and hyperlink checkboxes.
                    var row = new[]
                              {
                                  "<img width='16' height='16' src='" +
                                  General.PathPrefix() + "actions/"
                                  + icon + "'>", actionID.ToString(), description, aAction, str,
                                  sortorder.ToString(), "<input type='checkbox' " + CheckCheckbox(enabled) + " title='Enabled'/>",
                                  "<input type='checkbox' " + CheckCheckbox(confirmation) + " title='confirmation'/>",
                                  "<input type='checkbox' " + CheckCheckbox(advanced) + " title='Advanced'/>",
                                  "<input type='checkbox' " + CheckCheckbox(hyperLink) + " class='hyperlinkCheck' title='ishyperlink'/>"
                              };


                    jsr.AddedRows.Add(row);
                    AuditLog.Log(2, "Added Asset action '" + description + "'. (Asset actions)", User.Current());
                }
            }
            catch (SqlException ex)
            {
                jsr.Error = true;

                // SQL Server error numbers 2601 and 2627 are duplicate-key violations. They get a
                // friendly message about the Description; any other SQL error returns its code and
                // text.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jsr.Emsg = "This Description exists! \n Please enter a unique Description.";
                }
                else
                {
                    // Unlike the general catch, the SQL catches neither log to file nor return the
                    // original value.
                    jsr.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jsr.Error = true;

                // Native error 25016 is SQL Server Compact's duplicate-value error in a unique
                // index.
                if (ex.Errors[0].NativeError == 25016)
                {
                    jsr.Emsg = "This Description exists! \n Please enter a unique Description.";
                }
                else
                {
                    jsr.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                // The exact type comparison means only CustomException itself skips file logging;
                // a subclass of it would still be logged. CustomException carries a user-facing
                // validation message rather than a fault.
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jsr.Error = true;
                jsr.Emsg = ex.Message;
                // The original value goes back in the reply so the sender can show the previous
                // value.
                jsr.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
            }

            context.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Handles the add-support-link form. The row is written only when the assetlink field is
        /// not an empty string and the checksum over vendor followed by assetlink matches.
        /// Otherwise an empty, non-error reply is sent.
        /// </summary>
        private static void addtsysassetlinks()
        {
            var jsr = new JsReturnObject();

            var context = (System.Web.UI.Page) HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            try
            {
                string assetLink = ctx.Request["assetlink"];
                string vendor = ctx.Request["vendor"];

                if (assetLink != "" && General.ValidChecksum(ctx.Request["chksm"], vendor + assetLink))
                {
                    string sqlCommandText = "INSERT INTO tsysassetlinks(Assetlink,Vendor) VALUES(@p1,@p2)";
                    var parms = new IDbDataParameter[2];
                    parms[0] = DB.NewDBParameter("@p1", assetLink);
                    parms[1] = DB.NewDBParameter("@p2", vendor);

                    DB.ExecuteNonQuery(sqlCommandText, parms);

                    // The reply row holds the vendor first and then the link, matching the order
                    // the caller receives.
                    var row = new[] {vendor, assetLink};

                    jsr.AddedRows.Add(row);
                    AuditLog.Log(2,
                        "Added Manufacturer support link for vendor '" + vendor +
                        "'. (Asset manufacturer support links)", User.Current());
                }
            }
            catch (SqlException ex)
            {
                jsr.Error = true;

                // A duplicate-key error here means the Vendor value already exists in
                // tsysassetlinks.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jsr.Emsg = "This Vendor already exists! \n Please enter a unique Vendor.";
                }
                else
                {
                    jsr.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jsr.Error = true;

                if (ex.Errors[0].NativeError == 25016)
                {
                    jsr.Emsg = "This Vendor already exists! \n Please enter a unique Vendor.";
                }
                else
                {
                    jsr.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jsr.Error = true;
                jsr.Emsg = ex.Message;
                jsr.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
            }

            context.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Deletes the support link whose Vendor equals the request's Vendor field and writes no
        /// response. It has no try block, so a database error propagates to the page.
        /// </summary>
        private static void deltsysassetlinks()
        {
            var ctx = HttpContext.Current;

            string vendor =
                        ctx.Request["Vendor"];

            const string sqlCommandText = "DELETE FROM tsysassetlinks WHERE Vendor=@p1";
            var parms = new IDbDataParameter[1];
            parms[0] = DB.NewDBParameter("@p1", vendor);

            DB.ExecuteNonQuery(sqlCommandText, parms);
            AuditLog.Log(3,
                "Deleted Manufacturer support link for vendor '" + vendor + "'. (Asset manufacturer support links)", User.Current());
        }

        /// <summary>
        /// Updates one support link, keyed on its current Vendor. Any field the request leaves out
        /// falls back to value. For example, Vendor="VendorA" with value="support-page" and no
        /// Assetlink gives old key "VendorA", vendor "VendorA" and address "support-page".
        /// </summary>
        private static void tsysassetlinks()
        {
            var jsr = new JsReturnObject();

            var context = (System.Web.UI.Page) HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            try
            {
                // When Vendor is sent, it serves as both the lookup key and the new vendor, so
                // only the address changes. Without Vendor, originalvalue is the key and value is
                // the new vendor.
                string oldValue = ctx.Request["Vendor"] ?? ctx.Request["originalvalue"];

                string vendor =
                        ctx.Request["Vendor"] ?? ctx.Request["value"];
                // When neither Vendor nor Assetlink is sent, both new columns receive the same
                // value string.
                string addr =
                        ctx.Request["Assetlink"] ?? ctx.Request["value"];


                const string sqlCommandText = "UPDATE tsysassetlinks SET Vendor=@p2,Assetlink=@p3 WHERE Vendor=@p1";

                var parms = new IDbDataParameter[3];
                parms[0] = DB.NewDBParameter("@p1", oldValue);
                parms[1] = DB.NewDBParameter("@p2", vendor);
                parms[2] = DB.NewDBParameter("@p3", addr);

                DB.ExecuteNonQuery(sqlCommandText, parms);

                // On success the reply carries the new cell text; each failure path adds
                // originalvalue instead.
                jsr.AddedRows.Add(new[] {ctx.Request["value"]});
                AuditLog.Log(1,
                    "Altered Manufacturer support link '" + oldValue + "'. (Asset manufacturer support links)", User.Current());
            }
            catch (SqlException ex)
            {
                jsr.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
                jsr.Error = true;

                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jsr.Emsg = "This Vendor already exists! \n Please enter a unique Vendor.";
                }
                else
                {
                    jsr.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jsr.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
                jsr.Error = true;

                if (ex.Errors[0].NativeError == 25016)
                {
                    jsr.Emsg = "This Vendor already exists! \n Please enter a unique Vendor.";
                }
                else
                {
                    jsr.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jsr.Error = true;
                jsr.Emsg = ex.Message;
                jsr.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
            }

            context.Response.Write(jsr.GetJson());
        }

        /// <summary>
        /// Updates the display name, values list and info text of one custom field, keyed on
        /// Customname. It then reloads the cached custom-name dataset.
        /// </summary>
        private static void tsysCustomNames()
        {
            var jrsp = new JsReturnObject();

            var context = (System.Web.UI.Page) HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            try
            {
                // Each of the three updated columns falls back to value when its own field is
                // absent. A request sending only Customname and value therefore writes value into
                // all three columns.
                var displayname = ctx.Request["Displayname"] ?? ctx.Request["value"];
                var customname = ctx.Request["Customname"];
                var values = ctx.Request["Values"] ?? ctx.Request["value"];
                var info = ctx.Request["Info"] ?? ctx.Request["value"];


                // Values and Info are bracketed because they are SQL keywords as column names. A
                // Customname that matches no row updates nothing and still succeeds.
                const string sqlCommandText = "UPDATE tsysCustomNames SET DisplayName=@p3,[Values]=@p5, [Info]=@p6 WHERE CustomName=@p2";

                var parms = new IDbDataParameter[4];
                parms[0] = DB.NewDBParameter("@p2", customname);
                parms[1] = DB.NewDBParameter("@p3", displayname);
                parms[2] = DB.NewDBParameter("@p5", values);
                parms[3] = DB.NewDBParameter("@p6", info);

                DB.ExecuteNonQuery(sqlCommandText, parms);

                jrsp.AddedRows.Add(new[] {ctx.Request["value"]});

                // The full tsyscustomnames table is reloaded in customname order and stored in
                // Application state for all sessions.
                var ds = DB.ExecuteDataset("select * from tsyscustomnames order by customname");
                System.Web.HttpContext.Current.Application["DsCustomNames"] = ds;
                AuditLog.Log(1, "Altered asset custom field '" + customname + "'. (Asset actions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jrsp.Error = true;
                jrsp.Emsg = ex.Message;
                jrsp.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
            }

            context.Response.Write(jrsp.GetJson());
        }

        /// <summary>
        /// Changes only the Type of one custom field. The row must match both DisplayName and
        /// CustomName; when either is missing, originalvalue stands in for it.
        /// </summary>
        private static void SELECTtsysCustomNames()
        {
            var jrsp = new JsReturnObject();

            var context = (System.Web.UI.Page) HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            try
            {
                // When both names are absent, both take originalvalue, so the update needs a row
                // whose display name and custom name are equal.
                var displayname = ctx.Request["DisplayName"] ?? ctx.Request["originalvalue"];
                var customname = ctx.Request["Customname"] ?? ctx.Request["originalvalue"];
                // The new type comes from Type, or from value when Type is absent. A mismatch on
                // either key updates no row and still reports success.
                var type = ctx.Request["Type"] ?? ctx.Request["value"];

                const string sqlCommandText = "UPDATE tsysCustomNames SET [Type]=@p5 WHERE DisplayName=@p1 AND CustomName=@p2";

                var parms = new IDbDataParameter[3];
                parms[0] = DB.NewDBParameter("@p1", displayname);
                parms[1] = DB.NewDBParameter("@p2", customname);
                parms[2] = DB.NewDBParameter("@p5", type);

                DB.ExecuteNonQuery(sqlCommandText, parms);

                jrsp.AddedRows.Add(new[] {ctx.Request["value"]});

                var ds = DB.ExecuteDataset("select * from tsyscustomnames order by customname");
                System.Web.HttpContext.Current.Application["DsCustomNames"] = ds;
                AuditLog.Log(1,
                    "Altered 'type' of Asset custom field  '" + customname + "'. (Asset actions)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jrsp.Error = true;
                jrsp.Emsg = ex.Message;
                jrsp.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
            }

            context.Response.Write(jrsp.GetJson());
        }

        /// <summary>
        /// Deletes an asset action by numeric ID. The Description field is HTML-decoded only for
        /// the audit text. The method writes no response and has no try block, so a non-numeric
        /// actionid propagates as a FormatException.
        /// </summary>
        private static void deltsysactions()
        {
            var ctx = HttpContext.Current;

            int actionId = int.Parse(ctx.Request["actionid"]);
            var actionName = HttpUtility.HtmlDecode(ctx.Request["Description"]);

            const string sqlCommandText = "DELETE FROM tsysactions WHERE ActionID = @id";
            var parms = new IDbDataParameter[1];
            parms[0] = DB.NewDBParameter("@id", actionId);

            DB.ExecuteNonQuery(sqlCommandText, parms);
            AuditLog.Log(3, "Deleted Asset action '" + actionName + "'. (Asset actions)", User.Current());
        }

        /// <summary>
        /// Toggles one checkbox column of an asset action. The first present field among
        /// confirmation, enabled, advanced and ishyperlink selects the column. The field's value,
        /// "0" or "1", is parsed as the new setting.
        /// </summary>
        private static void CHKedittsysactions()
        {
            var ctx = HttpContext.Current;

            var jrsp = new JsReturnObject();

            try
            {
                var actionName = ctx.Request["Description"];
                var actionId = int.Parse(ctx.Request["actionid"]);
                var sqlCommandText = "";
                // Each branch reads the current value and writes the audit entry before the UPDATE
                // below runs. A failing update therefore still leaves its audit entry.
                if (ctx.Request["confirmation"] != null)
                {
                    sqlCommandText = "UPDATE tsysactions SET Confirmation=@p2 WHERE ActionID = @id";

                    const string getOrignalvalueStr = "Select Confirmation from tsysactions where ActionID = @id";
                    var originalvalueParms = new IDbDataParameter[1];
                    originalvalueParms[0] = DB.NewDBParameter("@id", actionId);
                    // Confirmation is cast straight to bool, so it is expected to be non-null for
                    // an existing ActionID.
                    var oldresult = (bool)DB.ExecuteScalar(getOrignalvalueStr, originalvalueParms);
                    AuditLog.Log(1,
                        "Altered 'Confirmation' checkbox in asset actions table, row '" + actionName +
                        "'. (Asset actions)", oldresult, Convert.ToBoolean(int.Parse(ctx.Request["confirmation"])),
                        User.Current(), "checkbox");
                }
                else if (ctx.Request["enabled"] != null)
                {
                    sqlCommandText = "UPDATE tsysactions SET enabled=@p2 WHERE ActionID = @id";

                    const string getOrignalvalueStr = "Select enabled from tsysactions where ActionID = @id";
                    var originalvalueParms = new IDbDataParameter[1];
                    originalvalueParms[0] = DB.NewDBParameter("@id", actionId);
                    var oldresult = (bool)DB.ExecuteScalar(getOrignalvalueStr, originalvalueParms);

                    AuditLog.Log(1,
                    "Altered 'Enabled' checkbox in asset actions table, row '" + actionName +
                    "'. (Asset actions)", oldresult, Convert.ToBoolean(int.Parse(ctx.Request["enabled"])),
                    User.Current(), "checkbox");
                }
                else if (ctx.Request["advanced"] != null)
                {
                    sqlCommandText = "UPDATE tsysactions SET advanced=@p2 WHERE ActionID = @id";

                    const string getOrignalvalueStr = "Select advanced from tsysactions where ActionID = @id";
                    var originalvalueParms = new IDbDataParameter[1];
                    originalvalueParms[0] = DB.NewDBParameter("@id", actionId);
                    // Advanced can be null in tsysactions, as the basic-list query's "Advanced IS
                    // NULL" shows, so it is read without a cast.
                    var oldresult = DB.ExecuteScalar(getOrignalvalueStr, originalvalueParms);
                    // A null Advanced is logged as false, matching how the basic list treats a
                    // null.
                    if (oldresult == DBNull.Value)
                        oldresult = false;

                    AuditLog.Log(1,
                    "Altered 'Advanced' checkbox in asset actions table, row '" + actionName +
                    "'. (Asset actions)", oldresult, Convert.ToBoolean(int.Parse(ctx.Request["advanced"])),
                    User.Current(), "checkbox");
                }
                else if (ctx.Request["ishyperlink"] != null)
                {
                    var action = ctx.Request["aAction"];
                    // Only switching the hyperlink on is checked. The action text comes from the
                    // separate aAction field, and one containing a space is rejected before any
                    // read or write.
                    if (ctx.Request["ishyperlink"] == "1" && action.Contains(" "))
                    {
                        throw new CustomException("Action should be a URL when the 'hyperlink' option is checked.", "");
                    }

                    sqlCommandText = "UPDATE tsysactions SET ishyperlink=@p2 WHERE ActionID = @id";

                    const string getOrignalvalueStr = "Select ishyperlink from tsysactions where ActionID = @id";
                    var originalvalueParms = new IDbDataParameter[1];
                    originalvalueParms[0] = DB.NewDBParameter("@id", actionId);
                    var oldresult = (bool)DB.ExecuteScalar(getOrignalvalueStr, originalvalueParms);

                    AuditLog.Log(1,
                    "Altered 'Hyperlink' checkbox in asset actions table, row '" + actionName +
                    "'. (Asset actions)", oldresult, Convert.ToBoolean(int.Parse(ctx.Request["ishyperlink"])),
                    User.Current(), "checkbox");
                }


                // The null-coalescing chain follows the same precedence as the if chain above, so
                // the parsed value belongs to the column the UPDATE names. When none of the four
                // fields is present, int.Parse(null) throws ArgumentNullException, which the catch
                // returns as an error.
                var checkboxValue = int.Parse(ctx.Request["confirmation"] ?? ctx.Request["enabled"] ??  ctx.Request["advanced"] ?? ctx.Request["ishyperlink"]);

                var parms = new IDbDataParameter[2];
                parms[0] = DB.NewDBParameter("@id", actionId);
                parms[1] = DB.NewDBParameter("@p2", checkboxValue);


                DB.ExecuteNonQuery(sqlCommandText, parms);
            }
            catch (Exception ex)
            {
                jrsp.Error = true;
                jrsp.Emsg = ex.Message;
            }

            // This reply is serialised by JSONHelper rather than GetJson, and the catch above
            // neither logs to file nor adds an original value.
            ctx.Response.Write(JSONHelper.ToJSON(jrsp));
        }

        //update icon in table.
        private static void SELECTedittsysactions()
        {
            // Updates an action's icon file name by ActionID. It writes no response body and has
            // no try block.
            var ctx = HttpContext.Current;

            var actionName = ctx.Request["Description"];
            var icon = ctx.Request["icon"];
            int actionId = int.Parse(ctx.Request["actionid"]);

            const string sqlCommandText = "UPDATE tsysactions SET Icon=@p2 WHERE ActionID = @id";
            var parms = new IDbDataParameter[2];
            parms[0] = DB.NewDBParameter("@id", actionId);
            parms[1] = DB.NewDBParameter("@p2", icon);

            DB.ExecuteNonQuery(sqlCommandText, parms);
            AuditLog.Log(1, "Altered 'Icon' in asset actions table, row '" + actionName + "'. (Asset actions)", User.Current());
        }

        /// <summary>
        /// Saves an inline edit to an action's description, action text or sort order. Each field
        /// not sent falls back to value. For example, Description="Ping", Sortorder="3" and
        /// value="ping.exe" without aAction give action "ping.exe".
        /// </summary>
        private static void edittsysactions()
        {
            var jrsp = new JsReturnObject();

            var context = (System.Web.UI.Page) HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            try
            {
                // editing is true exactly when the action text itself is the edited cell, that is,
                // when no aAction field was sent.
                var editing = ctx.Request["aAction"] == null;

                string actionName = ctx.Request["Description"] ?? ctx.Request["value"];

                // Trim applies only to the value fallback; an explicit aAction is used as sent.
                string aAction = ctx.Request["aAction"] ?? ctx.Request["value"].Trim();

                // Sortorder falls back to value, so a request sending neither a numeric Sortorder
                // nor a numeric value fails to parse and is reported as an error.
                int sortorder = int.Parse(ctx.Request["Sortorder"] ?? ctx.Request["value"]);

                var oldactionid = int.Parse(ctx.Request["actionid"]);

                // The stored hyperlink flag decides whether the new action text may contain
                // spaces, because this request does not carry that flag.
                var newHyperLink = (bool)DB.ExecuteScalar("SELECT ishyperlink FROM tsysactions WHERE ActionID=@id", DB.NewDBParameter("@id", oldactionid));

                // The space rule is enforced only when the action text is the edited cell.
                if (editing)
                {
                    if (newHyperLink && aAction.Contains(" "))
                    {
                        throw new CustomException("Action should be a URL when the 'hyperlink' option is checked.", "");
                    }
                }

                // All three columns are rewritten together, so the request must carry the current
                // values of the two columns not being edited.
                const string sqlCommandText = "UPDATE tsysactions SET Description=@p2,Action=@p3,sortorder=@p4 WHERE ActionID=@id";

                var parms = new IDbDataParameter[4];
                parms[0] = DB.NewDBParameter("@id", oldactionid);
                parms[1] = DB.NewDBParameter("@p2", actionName);
                parms[2] = DB.NewDBParameter("@p3", aAction);
                parms[3] = DB.NewDBParameter("@p4", sortorder);

                DB.ExecuteNonQuery(sqlCommandText, parms);

                // rebinding Application states.
                // BASIC ASSET ACTIONS
                var dsc = DB.ExecuteDataset(
                    "SELECT     Description, Action, Icon, confirmation,ishyperlink   FROM         tsysactions   WHERE     (enabled = 1) AND (Advanced IS NULL OR  Advanced = 0)   ORDER BY sortorder");

                // Both cached action lists are rebuilt because a change to the description, action
                // or sort order changes their content and order.
                System.Web.HttpContext.Current.Application["DsBasic"] = dsc;

                // ADVANCED ASSET ACTIONS
                var dsadv = DB.ExecuteDataset(
                    "SELECT Description, Action, Icon, confirmation,ishyperlink   FROM  tsysactions   WHERE     (enabled = 1) AND (Advanced = 1)   ORDER BY sortorder");

                System.Web.HttpContext.Current.Application["DsAdvanced"] = dsadv;

                // On success the reply returns the new cell text so it can be shown.
                jrsp.AddedRows.Add(new[] {ctx.Request["value"]});

                // The audit entry names the action by its description when one is sent. Otherwise
                // it uses originalvalue, the cell's text before the edit.
                if (ctx.Request["description"] == null)
                {
                    AuditLog.Log(1,
                                  "Altered asset action '" + ctx.Request["originalvalue"] +
                                  "' in Asset actions table. (Asset actions)", User.Current());
                }
                else
                {
                    AuditLog.Log(1,
                                  "Altered asset action '" + ctx.Request["description"] +
                                  "' in Asset actions table. (Asset actions)", User.Current());
                }
            }
            catch (SqlException ex)
            {
                jrsp.Error = true;
                jrsp.AddedRows.Add(new[] {ctx.Request["originalvalue"]});

                // A duplicate-key error on this update means another action already uses the new
                // Description.
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jrsp.Emsg = "This Description already exists! \n Please enter a unique Description.";
                }
                else
                {
                    jrsp.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (SqlCeException ex)
            {
                jrsp.Error = true;
                jrsp.AddedRows.Add(new[] {ctx.Request["originalvalue"]});

                if (ex.Errors[0].NativeError == 25016)
                {
                    jrsp.Emsg = "This Description already exists! \n Please enter a unique Description.";
                }
                else
                {
                    jrsp.Emsg = ex.ErrorCode + ": " + ex.Message;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jrsp.Error = true;
                jrsp.Emsg = ex.Message;
                jrsp.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
            }

            context.Response.Write(jrsp.GetJson());
        }

        /// <summary>
        /// Returns the checked attribute text to place inside an input tag, or an empty string when
        /// false.
        /// </summary>
        private static string CheckCheckbox(bool c)
        {
            return c ? "checked='checked'" : "";
        }

        /// <summary>
        /// Deletes an asset state, but only when no record in tblAssetCustom uses it. Otherwise it
        /// returns the in-use message as an error.
        /// </summary>
        private static void delstates()
        {
            var jrsp = new JsReturnObject();

            var context = (System.Web.UI.Page)HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            // The State field is HTML-decoded before it is used as the key for both the usage
            // query and the delete.
            string stateName = HttpUtility.HtmlDecode(ctx.Request["State"]);

            try
            {
                string sqlCommandText = "SELECT AssetID FROM tblAssetCustom WHERE State=@state";
                var parms = new IDbDataParameter[1];
                parms[0] = DB.NewDBParameter("@state", stateName);
                var ds = DB.ExecuteDataset(sqlCommandText, parms);

                // Zero matching assets is the only case in which the delete runs.
                if (ds.Rows.Count == 0)
                {
                    const string sqlCommandText2 = "DELETE FROM tblState WHERE State=@p1";
                    var parms1 = new IDbDataParameter[1];
                    parms1[0] = DB.NewDBParameter("@p1", stateName);

                    DB.ExecuteNonQuery(sqlCommandText2, parms1);
                    AuditLog.Log(3,
                                  "Deleted Asset state '" + ctx.Request["statename"] + "'. (Asset states)", User.Current());
                }
                else
                {
                    throw new CustomException("There are some assets which use this state!", "");
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jrsp.Error = true;
                jrsp.Emsg = ex.Message;
            }

            context.Response.Write(jrsp.GetJson());
        }

        /// <summary>
        /// Adds a new asset state. It validates the name and checksum, rejects a name already in
        /// tblState, and gives the new state the next number after the current highest.
        /// </summary>
        private static void addassetstate()
        {
            var jrsp = new JsReturnObject();

            var context = (System.Web.UI.Page) HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            try
            {
                string stateName = ctx.Request["statename"];
                // An empty name and a checksum mismatch both raise the same "State name is empty."
                // message.
                if (stateName == "" || !General.ValidChecksum(ctx.Request["chksm"], stateName))
                {
                    throw new CustomException("State name is empty.", "");
                }
                const string sqlCommandText = "SELECT State FROM tblState WHERE Statename=@st";

                var parms = new IDbDataParameter[1];
                parms[0] = DB.NewDBParameter("@st", stateName);
                var ds = DB.ExecuteDataset(sqlCommandText, parms);

                // Comparing names exactly as the database does, any existing row with this name
                // blocks the insert.
                if (ds.Rows.Count > 0)
                {
                    throw new CustomException("This State name already exists!", "");
                }
                // The new number is the highest existing State plus one: with states 1 to 5 the
                // new state gets 6. On an empty table MAX returns NULL, whose text is empty, so
                // int.Parse throws and the caught error is returned.
                int state =
                    int.Parse(
                        DB.ExecuteDataset("SELECT MAX(State) FROM tblState").Rows[0][0].ToString()) + 1;

                const string sqlCommandText1 = "INSERT INTO tblState(State,Statename) VALUES(@p1,@p2)";
                var parms1 = new IDbDataParameter[2];
                parms1[0] = DB.NewDBParameter("@p1", state);
                parms1[1] = DB.NewDBParameter("@p2", stateName);


                DB.ExecuteNonQuery(sqlCommandText1, parms1);

                // The reply row holds the name first and then the new number.
                string[] row = {stateName, state.ToString()};
                jrsp.AddedRows.Add(row);
                AuditLog.Log(2, "Added Asset state '" + stateName + "'. (Asset states)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jrsp.Error = true;
                jrsp.Emsg = ex.Message;
                jrsp.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
            }
            context.Response.Write(jrsp.GetJson());
        }

        /// <summary>
        /// Renames an existing state. The state is identified by its number in the State field, and
        /// the new name comes from value.
        /// </summary>
        private static void tblstates()
        {
            var jrsp = new JsReturnObject();

            var context = (System.Web.UI.Page) HttpContext.Current.Handler;
            var ctx = HttpContext.Current;

            try
            {
                var stateName = ctx.Request["value"];

                // The duplicate check excludes the state's own row. Saving a state under its
                // current name therefore passes, while taking another state's name fails.
                string sqlCommandText0 = "SELECT State FROM tblState WHERE Statename=@st AND State<>@st1";
                var parms0 = new IDbDataParameter[2];
                parms0[0] = DB.NewDBParameter("@st", stateName);
                // State is parsed as an int both here and for the update. A missing State field
                // throws on ToString and is reported as an error.
                parms0[1] = DB.NewDBParameter("@st1", int.Parse(ctx.Request["State"].ToString()));
                var ds = DB.ExecuteDataset(sqlCommandText0, parms0);


                if (ds.Rows.Count > 0)
                {
                    throw new CustomException("This State name already exists!", "");
                }


                const string sqlCommandText = "UPDATE tblState SET Statename=@st WHERE State=@st1";
                var parms = new IDbDataParameter[2];
                parms[0] = DB.NewDBParameter("@st", stateName);
                parms[1] = DB.NewDBParameter("@st1", int.Parse(ctx.Request["State"].ToString()));

                DB.ExecuteNonQuery(sqlCommandText, parms);

                jrsp.AddedRows.Add(new[] {ctx.Request["value"]});
                // The audit entry records originalvalue as the old name and the new name as the
                // new value.
                AuditLog.Log(1, "Altered Asset state name: '" + ctx.Request["originalvalue"] + "'. (Asset states)",
                              ctx.Request["originalvalue"], stateName, User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof (CustomException))
                    ErrorLogging.LogToFile(ex);
                jrsp.Error = true;
                jrsp.Emsg = ex.Message;
                jrsp.AddedRows.Add(new[] {ctx.Request["originalvalue"]});
            }

            context.Response.Write(jrsp.GetJson());
        }
    }
}
