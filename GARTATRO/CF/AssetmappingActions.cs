/*
 * Serves the asset mapping page's AJAX and postback requests for two tables: the asset type list
 * (tsysAssetTypes) and the SNMP OID to asset type lookup (tsysOIDlookup). Load reads the "action"
 * request value and calls one handler. Each handler takes its inputs from HttpContext.Current,
 * runs parameterized SQL through DB, writes an audit entry and, except SelectDevice, writes a
 * JsReturnObject or DataTables JSON reply to the current Page's response. Handlers that change
 * tsysOIDlookup then call UpdateController.Update(UpdateItem.OidLookup). A CustomException carries
 * a message meant for the user, and any other exception is also written to the error log file.
 */
using GARTATRO.Controllers;
using GARTATRO.Enums;
using GARTATRO.Exceptions;
using GARTATRO.Utility;
using GARTATRO.WS.Exclude;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace GARTATRO.CF
{
    /// <summary>
    /// Holds no state of its own, so every handler rebuilds its context from HttpContext.Current
    /// and casts the current handler to Page, which assumes the request is served by a Web Forms
    /// page.
    /// </summary>
    public static class AssetmappingActions
    {
        /// <summary>
        /// Routes the request by its "action" value. Actions in the first switch run on any
        /// request, GET or postback. A missing or unknown action does nothing and writes nothing,
        /// and each handler writes its own response.
        /// </summary>
        public static void Load(object sender, EventArgs e)
        {
            var Context = HttpContext.Current;
            Page thispage = (Page)HttpContext.Current.Handler;
            switch (Context.Request["action"])
            {
                case "getassetmapping":
                        GetAssetMapping();
                        break;
                case "SaveAsset":
                        SaveAsset();
                        break;
                case "adddevice":
                        AddDevice();
                        break;
                case "SelectDevice":
                        SelectDevice();
                       break;
                case "edittsysassettypes":
                        EditAssetType();
                        break;
               
                case "removeassettype":
                        RemoveAssetType();
                        break;
                case "removesnmp":
                        RemoveSnmp();
                        break;
            }
            // addassettype is only honoured on postback. AddDevice makes its own postback split,
            // so it sits in the first switch.
            if (thispage.IsPostBack)
            {
                switch (Context.Request["action"])
                {
                    case "addassettype":
                        {
                          AddAssetType();
                          break;
                        }
                }
            }
        }

        /// <summary>
        /// Deletes one OID lookup row named by the "id" request value. The OID text is read before
        /// the delete so the audit entry can still name it once the row is gone.
        /// </summary>
        static void RemoveSnmp()
        {
            var Context = HttpContext.Current;
            Page thispage = (Page)HttpContext.Current.Handler;
             
            string lookupid = Context.Request["id"];
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                // If this read throws, the catch runs and no row is deleted.
                string oidstr = DB.ExecuteScalar(@"SELECT OID FROM tsysOIDlookup WHERE LookupID=@p1", DB.NewDBParameter("@p1",lookupid)).ToString();
                string mySqlQuery =
                  @"DELETE FROM tsysOIDlookup WHERE LookupID=@p1";
                DB.ExecuteNonQuery(mySqlQuery, DB.NewDBParameter("@p1", lookupid));
                // Runs after the delete so the refresh sees the row already removed.
                UpdateController.Update(UpdateItem.OidLookup);
                AuditLog.Log(3, "Deleted Snmp OID: '" + oidstr + "'. (Device Snmp OID lookup)", User.Current());
            }
            catch (Exception ex)
            {
                // This is an exact type comparison, so a subclass of CustomException is still
                // logged to file. The message goes back to the client in every case.
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            // Written on both success and failure. The client tells them apart by the Error flag.
            thispage.Response.Write(jsReturnObject.GetJson());
        }

        static void RemoveAssetType()
        {
            var Context = HttpContext.Current;
            Page thispage = (Page)HttpContext.Current.Handler;
            JsReturnObject jsReturnObject = new JsReturnObject();
            try
            {
                // A missing or non-numeric AssetType makes int.Parse throw. The catch below logs
                // that and returns its message.
                int assettype = int.Parse(Context.Request["AssetType"]);
                //dont allow available assettypes
                if (assettype < 900)
                    throw new CustomException("Assettypes below 900 are reserved for the system and can't be deleted", "");

                //only alow if not used by any asset
                string sql = "SELECT Count(AssetType) As cou FROM tblAssets WHERE Assettype=@p1";
                // Any nonzero count blocks the delete. For example, 3 assets of this type give
                // "There are still 3 Assets using this asset type...", and the DELETE never runs.
                int noofitemstyp = (int)DB.ExecuteScalar(sql, DB.NewDBParameter("@p1", assettype));
                if (noofitemstyp != 0)
                    throw new CustomException("There are still " + noofitemstyp + " Assets using this asset type. Please assign another assettype to these Assets first.", "");

                string mySqlQuery =
                    @"DELETE FROM tsysAssetTypes WHERE AssetType=@p1";
                DB.ExecuteNonQuery(mySqlQuery, DB.NewDBParameter("@p1", assettype));
                // The name in the log comes from the request ("assetTypename"), not from the
                // deleted row.
                AuditLog.Log(3, "Deleted asset type '" + Context.Request["assetTypename"] + "'. (Asset types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
            }
            thispage.Response.Write(jsReturnObject.GetJson());
        }
        /// <summary>
        /// Inserts a new asset type with the next free number at or above 900 and returns the new
        /// grid row. Only Load's postback branch calls it.
        /// </summary>
        static void AddAssetType()
        {
            Page thispage = (Page)HttpContext.Current.Handler;
            var Context = HttpContext.Current;
            JsReturnObject jsReturnObject = new JsReturnObject();
            string icon10 = Context.Request["icon10"];
            string icon16 = Context.Request["icon16"];
            string icon48 = Context.Request["icon48"];
            string assettypename = Context.Request["name"];
            // An empty name writes no response at all.
            if (assettypename != "")
            {
                try
                {
                    // The checksum covers the name and the three icon names joined in that order.
                    // If it fails, nothing is inserted and the reply has no rows and no Error flag
                    // set.
                    if (General.ValidChecksum(Context.Request["chksm"], assettypename + icon10 + icon16 + icon48))
                    {
                        // Picks the new number. If the current maximum is 57 (only system types),
                        // the new type gets 900. If it is 903, the new type gets 904.
                        int maxassettype = (int)DB.ExecuteScalar("SELECT Max(AssetType) As max FROM tsysAssetTypes");
                        if (maxassettype < 900)
                            maxassettype = 900;
                        else
                            maxassettype++;

                        string mySqlQuery =
                            @"INSERT INTO tsysAssetTypes(AssetType, AssetTypename, AssetTypeIcon10,AssetTypeIcon16,AssetTypeIcon48) VALUES(@p1,@p2,@p3,@p4,@p5)";
                        DB.ExecuteNonQuery(mySqlQuery, DB.NewDBParameter("@p1", maxassettype), DB.NewDBParameter("@p2", assettypename),  DB.NewDBParameter("@p3", icon10), DB.NewDBParameter("@p4", icon16), DB.NewDBParameter("@p5", icon48));

                        // The cell order here is the grid's column order. The first cell is
                        // ready-made HTML pointing at the 16-pixel icon under the images folder.
                        string[] result = {"<img src='" + General.PathPrefix() + "images/" + icon16 + "'/>", //icon
                                       assettypename, //assettypename
                                       maxassettype.ToString(), //assettype
                                       icon10, //icon10
                                       icon16, //icon16
                                       icon48}; //icon48
                        jsReturnObject.AddedRows.Add(result);
                        AuditLog.Log(2, "Added asset type '" + assettypename + "'. (Asset types)", User.Current());
                    }
                }
                catch (Exception ex)
                {
                    if (ex.GetType() != typeof(CustomException))
                        ErrorLogging.LogToFile(ex, "");
                    jsReturnObject.Error = true;
                    jsReturnObject.Emsg = ex.Message;
                    // The original cell value is sent back so the client can restore what it
                    // showed before the failed edit.
                    jsReturnObject.AddedRows.Add(new[] { Context.Request["originalvalue"] });
                }
                thispage.Response.Write(jsReturnObject.GetJson());
            }
        }

        /// <summary>
        /// Updates all four columns of one asset type from an inline edit. If a specific field such
        /// as AssetTypeIcon16 is missing, the generic "value" request item is used for it.
        /// </summary>
        static void EditAssetType()
        {
            var Context = HttpContext.Current;
            Page thispage = (Page)HttpContext.Current.Handler;
             
            JsReturnObject jsReturnObject = new JsReturnObject();
            // Asset type numbers in this list cannot be edited. The check runs before the UPDATE,
            // so a locked type is never touched.
            int[] lockeditems = { -1, 57, 53, 16, 0, 15, 11, 3, 4, 18, 22, 13, 1, 12, 10, 52 };
            try
            {
                int assettype = int.Parse(Context.Request["AssetType"]);
                // The ?? fallback applies to each column on its own. With only "value" posted, all
                // four columns receive that same text.
                string name = Context.Request["AssetTypename"] ?? Context.Request["value"];
                string icon10 = Context.Request["AssetTypeIcon10"] ?? Context.Request["value"];
                string icon16 = Context.Request["AssetTypeIcon16"] ?? Context.Request["value"];
                string icon48 = Context.Request["AssetTypeIcon48"] ?? Context.Request["value"];

                if (lockeditems.Contains(assettype))
                    throw new CustomException("This item is locked!!!", "");

                string mySqlQuery = @"UPDATE tsysAssetTypes SET AssetTypename=@p2,AssetTypeIcon10=@p3,AssetTypeIcon16=@p4,AssetTypeIcon48=@p5  WHERE AssetType=@p1";
                DB.ExecuteNonQuery(mySqlQuery, DB.NewDBParameter("@p1", assettype), DB.NewDBParameter("@p2", name), DB.NewDBParameter("@p3", icon10), DB.NewDBParameter("@p4", icon16), DB.NewDBParameter("@p5", icon48));
                // Echoes the submitted value so the edited cell shows what was saved.
                jsReturnObject.AddedRows.Add(new[] { Context.Request["value"] });
                // Logs the "assettypename" request value when one is present. Otherwise it logs
                // "originalvalue", the cell's text before the edit.
                AuditLog.Log(1, Context.Request["assettypename"] == null ? "Altered asset type '" + Context.Request["originalvalue"] + "'. (Asset types)" : "Altered asset type '" + Context.Request["assettypename"] + "'. (Asset types)", User.Current());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
                jsReturnObject.AddedRows.Add(new[] { Context.Request["originalvalue"] });
            }
            thispage.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Has two modes. A first load fills the page's assetType drop-down, and a postback inserts
        /// a new OID lookup row with the chosen type.
        /// </summary>
        static void AddDevice()
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            var Context = HttpContext.Current;
            Page thispage = (Page)HttpContext.Current.Handler;
             
            if (!thispage.IsPostBack)
            {
                DropDownList assetType = (DropDownList)thispage.FindControl("assetType");
                assetType.DataSource =
                    DB.ExecuteDataset("SELECT AssetTypename,AssetType FROM TsysAssetTypes WHERE AssetType > 0 ORDER BY AssetTypename ASC");
                assetType.DataValueField = "AssetType";
                assetType.DataTextField = "AssetTypename";
                assetType.DataBind();
            }
            else
            {
                string oid = Context.Request["OID"];
                string model = Context.Request["model"];
                // Both OID and model must be non-empty. Otherwise no insert happens and no JSON is
                // written.
                if (oid != "" && model != "")
                {
                    // Parsed before the try block, so a parse failure here is not turned into a
                    // JSON error by the catches below.
                    int _AssetType = int.Parse(Context.Request["assetType"]);
                    try
                    {
                        // The reserved check uses the trimmed OID, but the untrimmed text is what
                        // gets stored.
                        if (Constants.ReservedOIDs.Contains(oid.Trim()))
                        {
                            throw new CustomException("This OID is reserved.", "");
                        }
                        // The checksum covers the OID followed by the model. A mismatch skips the
                        // insert and sends back an empty reply with no error.
                        if (General.ValidChecksum(Context.Request["chksm"], oid + model))
                        {
                            string mySqlQuery =
                                       @"INSERT INTO tsysOIDlookup(OID,Itemtype, Model) values(@OID,@Itemtype,@Model)";
                            DB.ExecuteNonQuery(mySqlQuery,
                                DB.NewDBParameter("@OID", oid),
                                DB.NewDBParameter("@Itemtype", _AssetType),
                                DB.NewDBParameter("@Model", model));
                            UpdateController.Update(UpdateItem.OidLookup);
                            // A single empty cell tells the client the insert succeeded.
                            jsReturnObject.AddedRows.Add(new[] { "" });
                            AuditLog.Log(2, "Added Snmp OID: '" + oid + "'. (Device Snmp OID lookup)", User.Current());
                        }
                    }
                    catch (SqlException ex)
                    {
                        // Only the first SQL error is inspected. The two numbers in the test below
                        // get the duplicate-OID message, and any other error gets its code and
                        // text.
                        jsReturnObject.AddedRows.Add(new[] { " " });
                        jsReturnObject.Error = true;
                        if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                        {
                            jsReturnObject.Emsg = "This OID already exists! \n Please enter a unique OID.";
                        }
                        else
                            jsReturnObject.Emsg = ex.ErrorCode + ": " + ex.Message;
                    }
                    catch (System.Data.SqlServerCe.SqlCeException ex)
                    {
                        // Same handling for the SQL Server Compact provider, where the native
                        // error number checked below is treated as a duplicate OID.
                        jsReturnObject.AddedRows.Add(new[] { " " });
                        jsReturnObject.Error = true;
                        if (ex.Errors[0].NativeError == 25016)
                        {
                            jsReturnObject.Emsg = "This OID already exists! \n Please enter a unique OID.";
                        }
                        else
                            jsReturnObject.Emsg = ex.ErrorCode + ": " + ex.Message;
                    }
                    catch (Exception ex)
                    {
                        // Reached for CustomException (reserved OID) and any other failure. The
                        // original value is returned for the client to restore.
                        if (ex.GetType() != typeof(CustomException))
                            ErrorLogging.LogToFile(ex, "");
                        jsReturnObject.Error = true;
                        jsReturnObject.Emsg = ex.Message;
                        jsReturnObject.AddedRows.Add(new[] { Context.Request["originalvalue"] });
                    }
                    thispage.Response.Write(jsReturnObject.GetJson());
                }
            }
        }

        /// <summary>
        /// Saves an inline edit of one OID lookup row's OID or model. The field being edited
        /// arrives as an empty string, so "value" supplies its new text.
        /// </summary>
        static void SaveAsset()
        {
            JsReturnObject jsReturnObject = new JsReturnObject();
            var Context = HttpContext.Current;
            Page thispage = (Page)HttpContext.Current.Handler;
             
            try
            {
                string rowId = Context.Request["row_id"];
                // An empty "model" means the model is the cell being edited, so "value" is used.
                // The same rule applies to "oid" below.
                string model = Context.Request["model"] == "" ? Context.Request["value"] : Context.Request["model"];
                string oid = Context.Request["oid"] == "" ? Context.Request["value"] : Context.Request["oid"];
                // Checked before any database work, so a reserved OID never reaches the UPDATE.
                if (Constants.ReservedOIDs.Contains(oid.Trim()))
                {
                    throw new CustomException("This OID is reserved.", "");
                }
                // Read before the UPDATE so the audit entry names the OID as it was before the
                // change.
                string oidold = (string)DB.ExecuteScalar("Select OID from tsysOIDlookup where lookupid = @p1", DB.NewDBParameter("@p1", rowId));
                string mySqlQuery =
                    @"UPDATE tsysOIDlookup SET OID=@p3,Model=@p2  WHERE LookupID=@p1";

                DB.ExecuteNonQuery(mySqlQuery, DB.NewDBParameter("@p1", rowId), DB.NewDBParameter("@p2", model), DB.NewDBParameter("@p3", oid));
                UpdateController.Update(UpdateItem.OidLookup);
                jsReturnObject.AddedRows.Add(new[] { Context.Request["value"] });
                AuditLog.Log(1, "Altered SNMP OID: '" + oidold + "'. (Device Snmp OID lookup)", User.Current());
            }
            catch (SqlException ex)
            {
                // Sends back the rejected value together with the duplicate or SQL error message.
                jsReturnObject.AddedRows.Add(new[] { Context.Request["value"] });
                jsReturnObject.Error = true;
                if (ex.Errors[0].Number == 2601 || ex.Errors[0].Number == 2627)
                {
                    jsReturnObject.Emsg = "This OID already exists! \n Please enter a unique OID.";
                }
                else
                    jsReturnObject.Emsg = ex.ErrorCode + ": " + ex.Message;
            }
            catch (System.Data.SqlServerCe.SqlCeException ex)
            {
                // Compact provider path, with the same duplicate mapping as in AddDevice.
                jsReturnObject.AddedRows.Add(new[] { Context.Request["value"] });
                jsReturnObject.Error = true;
                if (ex.Errors[0].NativeError == 25016)
                {
                    jsReturnObject.Emsg = "This OID already exists! \n Please enter a unique OID.";
                }
                else
                    jsReturnObject.Emsg = ex.ErrorCode + ": " + ex.Message;
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(ex, "");
                jsReturnObject.Error = true;
                jsReturnObject.Emsg = ex.Message;
                jsReturnObject.AddedRows.Add(new[] { Context.Request["originalvalue"] });
            }
            thispage.Response.Write(jsReturnObject.GetJson());
        }

        /// <summary>
        /// Changes the asset type of one OID lookup row when the page's type drop-down changes.
        /// Unlike the other handlers, it writes no response.
        /// </summary>
        static void SelectDevice()
        {
            var Context = HttpContext.Current;
             
            string rowId = Context.Request["id"];
            // An empty selection returns before int.Parse, so nothing is changed or logged.
            if (Context.Request["val"] == "") return;

            int itemtype = int.Parse(Context.Request["val"]);
            // The OID is read before the update and used only in the audit text.
            string oid = (string)DB.ExecuteScalar("Select OID from tsysOIDlookup where lookupid = @p1", DB.NewDBParameter("@p1", rowId));
            string mySqlQuery =
                @"UPDATE tsysOIDlookup SET Itemtype=@p2 WHERE lookupid=@p1";
            DB.ExecuteNonQuery(mySqlQuery, DB.NewDBParameter("@p1", rowId), DB.NewDBParameter("@p2", itemtype));
            UpdateController.Update(UpdateItem.OidLookup);
            AuditLog.Log(1, "Altered type of SNMP OID : '" + oid + "'. (Device Snmp OID lookup)", User.Current());
        }

        /// <summary>
        /// Answers the server-side paging request of a DataTables grid (sEcho, iDisplayStart,
        /// iDisplayLength, sSearch and per-column searches). Each row is emitted with an asset type
        /// drop-down, followed by the full asset type list as a separate array.
        /// </summary>
        static void GetAssetMapping()
        {
            StringBuilder sb = new StringBuilder();
            string sqlQuerySearch = "";
            var Context = HttpContext.Current;
            Page thispage = (Page)HttpContext.Current.Handler;
             
            // A missing or non-numeric paging value makes int.Parse throw here, because this
            // handler has no try block.
            int sEcho = int.Parse(Context.Request.Params["sEcho"]);
            int iDisplayLength = int.Parse(Context.Request.Params["iDisplayLength"]);
            int iDisplayStart = int.Parse(Context.Request.Params["iDisplayStart"]);
            // Each search text is wrapped for LIKE. "cisco" becomes "%cisco%", and an empty or
            // missing search becomes "%%", which matches any non-null value.
            string searchvalue = "%" + Context.Request.Params["sSearch"] + "%";
            string sSearch_0 = "%" + Context.Request["sSearch_0"] + "%";
            string sSearch_1 = "%" + Context.Request["sSearch_1"] + "%";
            string sSearch_2 = "%" + Context.Request["sSearch_2"] + "%";
            // This start value is always replaced, because the switch below has a default case.
            string sortcolumn = "softwareName";

            string sqlOrder =
                Context.Request["sSortDir_0"];

            // Maps the client's column index to a fixed column name, so request text never reaches
            // ORDER BY. Index 1 sorts by type name, and anything unknown sorts by OID.
            switch (Context.Request["iSortCol_0"])
            {
                case "0":
                    sortcolumn = "OID";
                    break;
                case "1":
                    sortcolumn = "Assettypename";
                    break;
                case "2":
                    sortcolumn = "Model";
                    break;
                default:
                    sortcolumn = "OID";
                    break;
            }


            sb.Clear();
            string allNot = "";
            string and = "";
            sqlQuerySearch += allNot;
            sqlQuerySearch += and;
            // @p1 is the global search over OID or Model. @p11, @p12 and @p13 are the per-column
            // filters on OID, type name and model, and all four must match.
            sqlQuerySearch += " ((OID LIKE @p1) OR (Model LIKE @p1))AND OID LIKE @p11 AND  Assettypename LIKE @p12 AND  Model LIKE @p13  ";
            // The inner join leaves out lookup rows whose Itemtype has no matching asset type, so
            // they are neither shown nor counted.
            sqlQuerySearch = "SELECT LookupID, OID, Model, Assettypename FROM tsysOIDlookup INNER JOIN tsysAssetTypes ON tsysOIDlookup.Itemtype=tsysAssetTypes.AssetType WHERE " + sqlQuerySearch;
            // Only the exact text "desc" gives a descending sort. Anything else, including a
            // missing value, sorts ascending.
            sqlQuerySearch += sqlOrder == "desc" ? " ORDER BY " + sortcolumn + " DESC" : " ORDER BY " + sortcolumn + " ASC";
            // The page of rows to show, using the start offset and length passed to DB.
            DataTable dataTable = DB.ExecuteDataset(sqlQuerySearch, iDisplayStart, iDisplayLength, DB.NewDBParameter("@p1", searchvalue), DB.NewDBParameter("@p11", sSearch_0), DB.NewDBParameter("@p12", sSearch_1), DB.NewDBParameter("@p13", sSearch_2));
            // The same query runs again without paging to count all matching rows. That count is
            // sent as both total fields below.
            int iTotalDisplayRecords = DB.ExecuteDataset(sqlQuerySearch, DB.NewDBParameter("@p1", searchvalue), DB.NewDBParameter("@p11", sSearch_0), DB.NewDBParameter("@p12", sSearch_1), DB.NewDBParameter("@p13", sSearch_2)).Rows.Count;
            // Loaded once and reused for every row's drop-down and for the separate "assettypes"
            // array.
            DataTable types = DB.ExecuteDataset("SELECT AssetTypename,AssetType FROM TsysAssetTypes order by assettypename");
            sb.Clear();
            string data = string.Empty;
            foreach (DataRow row in dataTable.Rows)
            {
                sb.Append('{');
                // DT_RowId carries the LookupID. The client posts it back as "id" or "row_id" for
                // the remove, save and select actions.
                sb.Append("\"DT_RowId\":\"" + row["LookupID"] + "\",");
                sb.Append("\"0\":\"" + row["OID"] + "\",");
                sb.Append("\"1\":");

                string assettypes = "";
                assettypes += "<select class='SLassetType'>";
                // One extra query per row finds the row's current type through a LIKE match on its
                // own OID. The first value returned is used as the type to preselect.
                int itemTypeId = Convert.ToInt32(DB.ExecuteScalar("SELECT tsysAssetTypes.AssetType from tsysAssetTypes join tsysOIDlookup on tsysAssetTypes.AssetType = tsysOIDlookup.Itemtype where oid like @p1", DB.NewDBParameter("@p1", row["OID"])));
                foreach (DataRow drn in types.Rows)
                {
                    // The option whose number equals the row's current type is marked selected, so
                    // the drop-down opens on that type.
                    if (itemTypeId == Convert.ToInt32(drn["assettype"]))
                    {
                        assettypes += "<option selected='selected' value='" + drn["assettype"] + "'>" + drn["Assettypename"] + "</option>";
                    }
                    else
                    {
                        assettypes += "<option value='" + drn["assettype"] + "'>" + drn["Assettypename"] + "</option>";
                    }
                }
                assettypes += "</select>";
                // Serialized as a JSON string, so the HTML markup becomes one quoted cell value.
                sb.Append(JSONHelper.ToJSON(assettypes));
                sb.Append(',');
                sb.Append(string.Format("\"2\":{0},", JSONHelper.ToJSON(row["Model"].ToString())));
                // Every row gets the same remove link. The client supplies the row's id itself
                // when it calls removesnmp.
                sb.Append("\"3\":\" <a href='" + General.PathPrefix() + "configuration/AssetMapping/AssetMappingActions.aspx?action=removesnmp' class='removesnmp'><img src='" + General.PathPrefix() + "images/delete16.png'></a>\"");
                sb.Append("},");
            }
            data = sb.ToString();
            // Drops the trailing comma after the last row. With no rows, data stays empty and
            // aaData becomes an empty array.
            if (data.Length > 1)
                data = data.Remove(data.Length - 1);
            sb.Clear();
            foreach (DataRow drn in types.Rows)
            {
                // Each asset type becomes its own one-key object, such as {"900":"name"}, rather
                // than one combined map.
                sb.Append("{\"" + drn["AssetType"] + "\":" + JSONHelper.ToJSON(drn["AssetTypename"]) + "},");
            }
            string assettypesjson = sb.ToString();
            // This trim has no length guard, so at least one asset type row must exist, or
            // Remove(-1) throws.
            assettypesjson = assettypesjson.Remove(assettypesjson.Length - 1);

            sb.Clear();
            sb.Append('{');
            sb.Append("\"sEcho\": ");
            sb.Append(sEcho);
            sb.Append(',');
            sb.Append("\"iTotalRecords\": ");
            sb.Append(iTotalDisplayRecords);
            sb.Append(',');
            sb.Append("\"iTotalDisplayRecords\": ");
            sb.Append(iTotalDisplayRecords);
            sb.Append(',');
            sb.Append("\"aaData\": [");

            sb.Append(data);
            sb.Append("],");

            sb.Append("\"assettypes\": [");
            sb.Append(assettypesjson);
            sb.Append("]}");

            data = sb.ToString();
            // Clear discards anything already buffered for the page, so only this JSON is sent.
            // End then stops the rest of the page's processing.
            thispage.Response.Clear();
            thispage.Response.Write(data);
            thispage.Response.End();
        }
    }
}
