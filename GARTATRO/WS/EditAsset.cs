/*
 * Serves an asset edit page. On a plain load it fills the form's lookup tables through ref
 * parameters. On postback it either creates a new asset or saves edits to an existing one, chosen
 * by the "new" request value. Both save paths read every field straight from the posted form,
 * check IP, MAC and checksum, write the tblAssets and tblAssetCustom rows, sync group links and
 * asset and user relations, and move a pending temporary picture into place.
 * GetUniqueAssetSystemID derives the uniqueness key that both paths check and store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Globalization;
using System.Text.RegularExpressions;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.WS
{
    /// <summary>
    /// Holds no state of its own. Every method works on the current request, so calls only make
    /// sense inside a request that carries this edit form's fields.
    /// </summary>
    public static class EditAsset
    {
        /// <summary>
        /// sender and e are not read. On a GET or after a failed save, the ref tables are filled
        /// for binding. dsGroups is only filled for an existing asset. asid is only set on the
        /// create path, by SaveNewAsset. For an existing asset, the AssetID query value must parse
        /// as an integer; otherwise the FormatException is caught below and its message is written
        /// to the response.
        /// </summary>
        public static void Load(object sender, EventArgs e, ref DataTable dsGroups, ref DataTable dsStatelist, ref DataTable dsAllGroups, ref DataTable dsAssetTypes, ref DataTable dsScanservers, ref int asid, ref DataTable dsRelationTypes, ref List<string> dsManufacturers, ref List<string> dsModels)
        {
            // The handler is cast to Page only to read IsPostBack, so this method must run while a
            // Page is handling the request.
            Page thisPage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            // The permission check sits outside the try, so anything it throws is not turned into
            // a written message by the catch below.
            User.Current().CheckRoleRedirect(Permission.EditData);

            try
            {
                // Edit postback. After saving, it redirects to the same URL so the browser reloads
                // the page with a GET and the form shows what was stored.
                if (thisPage.IsPostBack && context.Request["new"] != "1")
                {
                    //See if any values changed

                    SaveAssetEditChanges(context);

                    context.Response.Redirect(context.Request.RawUrl);
                }

                // Create postback. SaveNewAsset writes the new AssetID into asid only when it
                // returns true.
                if (thisPage.IsPostBack && context.Request["new"] == "1")
                {
                    bool saveSuccess = SaveNewAsset(context, ref asid);

                    if (saveSuccess == true)
                    {
                        // The redirect sends the user to the new asset's page, built from the id
                        // that SaveNewAsset returned.
                        context.Response.Redirect(General.PathPrefix() + "asset.aspx?AssetID=" + asid);
                    }
                    else
                    {
                        // SaveNewAsset also returns false for a malformed MAC or an empty name.
                        // Every false return lands here, and the catch at the end writes this
                        // message to the response.
                        throw new Exception("error while saving: AssetUnique already exists! (domain/assetname or ipaddress)");
                    }
                }

                // Lookup lists for the form. Rows with AssetType 66 are left out of the asset type
                // list.
                dsAssetTypes = DB.ExecuteDataset("select * from tsysassettypes where AssetType <> 66 order by AssetTypename");
                dsStatelist = DB.ExecuteDataset("select * from tblstate order by Statename");
                dsScanservers = DB.ExecuteDataset("select Servername from tsysASServers");
                // Distinct non-empty Manufacturer and Model values already stored on any asset,
                // flattened into plain string lists.
                dsManufacturers = DB.ExecuteDataset("SELECT DISTINCT Manufacturer FROM tblAssetCustom WHERE Manufacturer <> ''").AsEnumerable().Select(row => row["Manufacturer"].ToString()).ToList();
                dsModels = DB.ExecuteDataset("SELECT DISTINCT Model FROM tblAssetCustom WHERE Model <> ''").AsEnumerable().Select(row => row["Model"].ToString()).ToList();

                // A new asset has no group links yet, so every non-dynamic group is offered and
                // dsGroups is left as passed in.
                if (context.Request["new"] == "1")
                {
                    dsAllGroups = DB.ExecuteDataset("select * from tblassetgroups WHERE Dynamic = 0 order by AssetGroup");
                }
                else
                {
                    // Groups already linked to this asset, ordered by group id.
                    dsGroups = DB.ExecuteDataset("SELECT * FROM tblAssetGroupLink INNER JOIN tblAssetGroups ON tblAssetGroupLink.AssetGroupID = tblAssetGroups.AssetGroupID WHERE (tblAssetGroupLink.AssetID = @assetid) ORDER BY tblAssetGroups.AssetGroupID", DB.NewDBParameter("@assetid", int.Parse(context.Request["AssetID"])));
                    // Non-dynamic groups not linked to this asset. Together with dsGroups, this
                    // splits the groups into linked and available.
                    dsAllGroups = DB.ExecuteDataset("select * from tblassetgroups WHERE AssetGroupID NOT IN(SELECT AssetGroupID FROM tblAssetGroupLink WHERE AssetID = @assetid) AND Dynamic = 0 order by AssetGroup", DB.NewDBParameter("@assetid", int.Parse(context.Request["AssetID"])));
                }

                // Relation type 14 is left out of the selectable relation types. The icon column
                // is aliased to iconType for binding.
                dsRelationTypes = DB.ExecuteDataset("SELECT RelationTypeID, Name, ReverseName, RelationTypeIcon16 AS iconType FROM tsysAssetRelationTypes WHERE RelationTypeID <> 14 ORDER BY Name");


                // For an existing asset, any leftover temporary picture is removed on every load.
                // The edit save later promotes "(temp).jpg" if it exists, so this keeps a stale
                // upload from an earlier visit from being applied.
                if (context.Request["new"] != "1")
                {
                    string SavePath = context.Server.MapPath(@"~/assetpictures\" + int.Parse(context.Request["AssetID"]));
                    if (File.Exists(SavePath + "(temp).jpg"))
                    {
                        File.Delete(SavePath + "(temp).jpg");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions from loading or saving end here. Only the message text is written,
                // and any ref tables filled before the failure keep their new values.
                context.Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Creates a new asset and returns true. It returns false, before any write, when the
        /// uniqueness key already exists, the MAC is malformed or the name is empty. A checksum
        /// mismatch throws instead. Writes happen in a fixed order: the tblAssets row, group links,
        /// relations, the picture and the audit entry, and last the tblAssetCustom row with its MAC
        /// step. A failure in that last step deletes both rows and rethrows.
        /// </summary>
        private static bool SaveNewAsset(HttpContext context, ref int AssetID)
        {
            string sql = "SELECT * FROM tblAssets WHERE Assetunique=@p1";
            // The duplicate check uses the same key that is stored in AssetUnique below. When
            // GetUniqueAssetSystemID falls through to its GUID case, each of its calls in this
            // method returns a new value.
            System.Data.DataTable dsUnique = DB.ExecuteDataset(sql, DB.NewDBParameter("@p1", GetUniqueAssetSystemID(context)));

            // Any existing row with this AssetUnique counts as a duplicate, whatever its asset
            // type.
            if (dsUnique.Rows.Count != 0) //duplicate exists!
            {
                return false;
            }
            else //no duplicates
            {
                string IP = context.Request["IPAddress"] == "" ? "" : IPAddress.Parse(Regex.Replace(context.Request["IPAddress"], "0*([0-9]+)", "${1}")).ToString();
                // A missing macaddress field is treated as empty, which skips the format check
                // below.
                string macAddress = context.Request["macaddress"] ?? "";

                //Check if the MAC is valid.
                if (macAddress != "" && !new Regex("^([0-9A-F]{2}[:-]){5}([0-9A-F]{2})$", RegexOptions.IgnoreCase).IsMatch(macAddress))
                {
                    return false;
                }

                // The name is checked after HTML decoding, so only an empty decoded value is
                // rejected.
                if (context.Server.HtmlDecode(context.Request["AssetName"]) == "")
                {
                    return false;
                }

                //Check the checksum for manual ip/mac/type assets
                if (context.Request["Assettype"] == "-1" || IP != "" || macAddress != "")
                {
                    if (!General.ValidChecksum(context.Request["chksm"], GetUniqueAssetSystemID(context)))
                    {
                        throw new Exception("Invalid checksum");
                    }
                }

                // The numeric form of the IP is looked up against the StartIP to EndIP ranges to
                // find a location. locationId stays -1 when nothing comes back. A returned value
                // that doesn't parse leaves 0, because TryParse resets its out value.
                object IPnum = General.IPtoIPnumeric(IP);
                int locationId = -1;

                sql = "SELECT LocationID FROM tsysIPLocations WHERE @IP BETWEEN StartIP AND EndIP";
                object location = DB.ExecuteScalar(sql, DB.NewDBParameter("@IP", IPnum));
                if (location != null)
                {
                    Int32.TryParse(location.ToString(), out locationId);
                }

                // Every line break (CRLF, a lone CR or a LF) becomes one space, so "a", CRLF, "b"
                // is stored as "a b".
                string desc = Regex.Replace(context.Server.HtmlDecode(context.Request["description"]), @"\r\n?|\n", " ");

                sql = "INSERT INTO tblAssets(Description,Descriptionlock,IPAddress,Ipnumeric,Assettype,AssetTypeLock,AssetName,AssetNameLock,AssetUnique,Domain,Scanserver,Mac,ManualMAC, LocationID) VALUES(@description, @descriptionlock, @ipaddress, @ipnumeric, @assettype, @assettypelock,  @assetname, @assetnamelock,@assetunique,@domain,@server,@mac,@manualmac,@locationid)";

                int newAssetid;
                // The lock flags come from checkboxes, which post "on" when ticked; any other
                // value, or none, stores 0. The new AssetID comes back through newAssetid.
                DB.ExecuteInsert(sql, out newAssetid,
                    DB.NewDBParameter("@description", desc),
                    DB.NewDBParameter("@descriptionlock", context.Request["descriptionlock"] == "on" ? 1 : 0),
                    DB.NewDBParameter("@ipaddress", IP),
                    DB.NewDBParameter("@ipnumeric", IPnum),
                    DB.NewDBParameter("@assettype", context.Request["Assettype"]),
                    DB.NewDBParameter("@assettypelock", context.Request["AssetTypeLock"] == "on" ? 1 : 0),
                    DB.NewDBParameter("@assetname", context.Server.HtmlDecode(context.Request["AssetName"])),
                    DB.NewDBParameter("@assetnamelock", context.Request["AssetNameLock"] == "on" ? 1 : 0),
                    DB.NewDBParameter("@assetunique", GetUniqueAssetSystemID(context)),
                    DB.NewDBParameter("@domain", context.Server.HtmlDecode(context.Request["domain"])),
                    DB.NewDBParameter("@server", context.Server.HtmlDecode(context.Request["scanserver"])),
                    DB.NewDBParameter("@mac", macAddress),
                    DB.NewDBParameter("@manualmac", context.Request["manualmac"] == "on" ? 1 : 0),
                    DB.NewDBParameter("@locationid", locationId));

                // Set before the relation steps, which use AssetID in place of the "0"
                // placeholder.
                AssetID = newAssetid;

                // assetgroups is a comma-separated list of group ids. Each one is linked inside
                // its own try, so a non-numeric entry or a failed insert only skips that group.
                if (context.Request["assetgroups"] != null)
                {
                    string[] groups = context.Server.HtmlDecode(context.Request["assetgroups"]).Split(',');
                    foreach (string group in groups)
                    {
                        try
                        {
                            int intgroup = int.Parse(group);
                            sql = "INSERT INTO tblAssetGroupLink(AssetID,AssetGroupID) VALUES(@p1,@p2)";
                            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", newAssetid), DB.NewDBParameter("@p2", intgroup));
                        }
                        catch { }
                    }
                }

                // Each relation list is comma-separated. An empty or missing field gives an empty
                // array instead of one empty entry, which Split would otherwise return.
                string[] addAssetRelations = string.IsNullOrEmpty(context.Request["newAssetRelations"]) ? new string[0] : context.Request["newAssetRelations"].Split(',');
                string[] addUserRelations = string.IsNullOrEmpty(context.Request["newUserRelations"]) ? new string[0] : context.Request["newUserRelations"].Split(',');
                string[] deleteAssetRelations = string.IsNullOrEmpty(context.Request["removeAssetRelations"]) ? new string[0] : context.Request["removeAssetRelations"].Split(',');
                string[] deleteUserRelations = string.IsNullOrEmpty(context.Request["removeUserRelations"]) ? new string[0] : context.Request["removeUserRelations"].Split(',');

                // The relations, picture and audit entry share one try with an empty catch. A
                // failure here silently skips the remaining steps of this block, and the asset is
                // still created.
                try
                {
                    if (addAssetRelations.Length > 0)
                    {
                        foreach (var relation in addAssetRelations)
                        {
                            // An entry is key;parent;child;type with an optional fifth start-date
                            // part; shorter entries are skipped. A parent or child of "0" means
                            // the asset being created. For example, "5;0;42;1" makes the new asset
                            // the parent of asset 42 with type 1, taking comments from the form
                            // field "comments5".
                            string[] relationDetail = relation.Split(';');
                            if (relationDetail.Length >= 4)
                            {
                                DateTime dt = DateTime.Now;
                                // The start date is parsed with the user's DateFormat.
                                // TryParseExact sets dt to DateTime.MinValue on failure, so dt is
                                // reset to now when the part is missing or doesn't match.
                                if (!DateTime.TryParseExact(relationDetail.Length > 4 ? relationDetail[4] : "", User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) dt = DateTime.Now;
                                // A key that also appears in removeAssetRelations is not inserted.
                                if (!deleteAssetRelations.Contains(relationDetail[0]))
                                {
                                    sql = "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Comments,StartDate) VALUES (@PID, @CID, @type, @comm,@StartDate)";
                                    DB.ExecuteNonQuery(sql, 
                                        DB.NewDBParameter("@PID", relationDetail[1] == "0" ? AssetID.ToString(CultureInfo.InvariantCulture) : relationDetail[1]), 
                                        DB.NewDBParameter("@CID", relationDetail[2] == "0" ? AssetID.ToString(CultureInfo.InvariantCulture) : relationDetail[2]),
                                        DB.NewDBParameter("@type", relationDetail[3]), 
                                        DB.NewDBParameter("@comm", context.Request["comments" + relationDetail[0]]),
                                        DB.NewDBParameter("@StartDate", dt));
                                }
                            }
                        }
                    }

                    if (addUserRelations.Length > 0)
                    {
                        foreach (var relation in addUserRelations)
                        {
                            // A user entry is key;username;userdomain;type with an optional start
                            // date. Its comments come from "usercomments" plus the key, and the
                            // same removal-list and date rules apply as for asset relations.
                            string[] relationDetail = relation.Split(';');
                            if (relationDetail.Length >= 4)
                            {
                                DateTime dt = DateTime.Now;
                                if (!DateTime.TryParseExact(relationDetail.Length > 4 ? relationDetail[4] : "", User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) dt = DateTime.Now;
                                if (!deleteUserRelations.Contains(relationDetail[0]))
                                {
                                    sql = "INSERT INTO tblAssetUserRelations (Username, Userdomain, AssetID, Type, Comments, StartDate) VALUES (@UN, @domain, @AID, @type, @comm, @StartDate)";
                                    DB.ExecuteNonQuery(sql, DB.NewDBParameter("@UN", relationDetail[1]), DB.NewDBParameter("@domain", relationDetail[2]), DB.NewDBParameter("@AID", AssetID), DB.NewDBParameter("@type", relationDetail[3]), DB.NewDBParameter("@comm", context.Request["usercomments" + relationDetail[0]]), DB.NewDBParameter("@StartDate", dt));
                                }
                            }
                        }
                    }

                    //File copy
                    string path = context.Server.MapPath(@"~/") + General.CombinePath("assetpictures", context.Request["tempid"]);

                    // A pending upload is staged as "<tempid>(temp).jpg" in assetpictures. If it
                    // exists, it is re-saved as "<AssetID>.jpg" and the temp file is removed.
                    string newimage = path + "(temp).jpg";
                    if (File.Exists(newimage))
                    {

                        // The image is disposed before File.Delete because Image.FromFile keeps
                        // the file open until it is disposed.
                        Image img = Image.FromFile(newimage);

                        img.Save(context.Server.MapPath(@"~/") + General.CombinePath("assetpictures", AssetID + ".jpg"));
                        img.Dispose();
                        File.Delete(newimage);
                    }
                    // The audit entry is written only when every relation and picture step before
                    // it succeeded, since it sits at the end of the same try.
                    AuditLog.Log(2, "Added asset with name '" + context.Server.HtmlDecode(context.Request["AssetName"]) + "'. (Assets)", User.Current());                    
                }
                catch
                { 
                }

                // The column list and the VALUES placeholders below pair up by position, 48 of
                // each. Adding a column needs a placeholder in the same position and a matching
                // parameter in the insert call.
                sql = "INSERT INTO tblAssetCustom(" +
                    "State," +
                    "PurchaseDate," +
                    "Warrantydate," +
                    "LastPatched," +
                    "LastFullbackup," +
                    "LastFullimage," +
                    "OrderNumber," +
                    "Comments," +
                    "Location," +
                    "LocationLock," +
                    "Building," +
                    "Department," +
                    "Branchoffice," +
                    "BarCode," +
                    "Custom1," +
                    "Custom2," +
                    "Custom3," +
                    "Custom4," +
                    "Custom5," +
                    "Custom6," +
                    "Custom7," +
                    "Custom8," +
                    "Custom9," +
                    "Custom10," +
                    "Manufacturer," +
                    "ManufacturerLock," +
                    "Contact," +
                    "ContactLock," +
                    "Model," +
                    "ModelLock," +
                    "Serialnumber," +
                    "SerialnumberLock," +
                    "Custom11," +
                    "Custom12," +
                    "Custom13," +
                    "Custom14," +
                    "Custom15," +
                    "Custom16," +
                    "Custom17," +
                    "Custom18," +
                    "Custom19," +
                    "Custom20," +
                    "AssetID, " +
                    "PurchaseDateLock, " +
                    "WarrantyDateLock, " +
                    "PreventCleanup, " +
                    "SystemSKU, " +
                    "LockSystemSKU" +
                    ") VALUES(";

                sql += " @state,@purchasedate,@warrantydate,@lastpatched,@lastfullbackup,@lastfullimage,@ordernumber,@comments,@location,@locationlock,@building,@department,@branchoffice,@barcode,@custom1,@custom2,@custom3,@custom4,@custom5,@custom6,@custom7,@custom8,@custom9,@custom10,@manufacturer,@manufacturerlock,@contact,@contactlock,@model,@modellock,@serialnumber,@serialnumberlock,@custom11,@custom12,@custom13,@custom14,@custom15,@custom16,@custom17,@custom18,@custom19,@custom20, @p1, @pdl, @wdl, @preventcleanup, @SystemSKU, @lockSystemSKU)";

                // Anything that throws from here on, including the MAC validation, triggers the
                // rollback in the catch below.
                try
                {
                    //Get the custom fields
                    var customNames = DB.ExecuteDataset("SELECT Type FROM tsysCustomNames ORDER BY Customname");

                    // Row i of tsysCustomNames, ordered by Customname, supplies the type for form
                    // field customfield(i+1). The table needs at least 20 rows, or Rows[i] throws
                    // and the new asset is rolled back.
                    string[] custom = new string[20];

                    for (int i = 0; i < 20; i++)
                    {
                        // For type "3", the value is "yes" when the field posted "on" and "no"
                        // otherwise, including when the field is absent. For type "2", the value
                        // goes through GetSaveDate and is stored as its string form. Other types
                        // keep the posted text. Posted values are HTML-decoded, and absent fields
                        // of types other than "3" become "".
                        custom[i] = (context.Request["customfield" + (i + 1)] != null) ? context.Server.HtmlDecode(customNames.Rows[i]["Type"].ToString() == "3" ? (context.Request["customfield" + (i + 1)].ToString(CultureInfo.InvariantCulture) == "on" ? "yes" : "no") : (customNames.Rows[i]["Type"].ToString() == "2" ? General.GetSaveDate(context.Request["customfield" + (i + 1)].ToString(CultureInfo.InvariantCulture), false).ToString() : context.Request["customfield" + (i + 1)])) : (customNames.Rows[i]["Type"].ToString() == "3" ? "no" : "");
                    }

                    int customId;
                    // The dates go through GetSaveDate. The lock, PreventCleanup and LockSystemSKU
                    // flags follow the same "on" to 1 rule as the tblAssets row. The new row links
                    // back through @p1, the AssetID created above.
                    DB.ExecuteInsert(sql, out customId,
                        DB.NewDBParameter("@p1", newAssetid), 
                        DB.NewDBParameter("@assettype", context.Request["assettype"]),
                        DB.NewDBParameter("@barcode", context.Server.HtmlDecode(context.Request["barcode"])), 
                        DB.NewDBParameter("@branchoffice", context.Server.HtmlDecode(context.Request["branchoffice"])),
                        DB.NewDBParameter("@building", context.Server.HtmlDecode(context.Request["building"])), 
                        DB.NewDBParameter("@comments", context.Server.HtmlDecode(context.Request["comments"])), 
                        DB.NewDBParameter("@contact", context.Server.HtmlDecode(context.Request["contact"])), 
                        DB.NewDBParameter("@custom1", custom[0]), 
                        DB.NewDBParameter("@custom10", custom[9]), 
                        DB.NewDBParameter("@custom11", custom[10]), 
                        DB.NewDBParameter("@custom12", custom[11]),
                        DB.NewDBParameter("@custom13", custom[12]), 
                        DB.NewDBParameter("@custom14", custom[13]), 
                        DB.NewDBParameter("@custom15", custom[14]), 
                        DB.NewDBParameter("@custom16", custom[15]), 
                        DB.NewDBParameter("@custom17", custom[16]), 
                        DB.NewDBParameter("@custom18", custom[17]), 
                        DB.NewDBParameter("@custom19", custom[18]), 
                        DB.NewDBParameter("@custom2", custom[1]), 
                        DB.NewDBParameter("@custom20", custom[19]), 
                        DB.NewDBParameter("@custom3", custom[2]), 
                        DB.NewDBParameter("@custom4", custom[3]), 
                        DB.NewDBParameter("@custom5", custom[4]), 
                        DB.NewDBParameter("@custom6", custom[5]), 
                        DB.NewDBParameter("@custom7", custom[6]), 
                        DB.NewDBParameter("@custom8", custom[7]), 
                        DB.NewDBParameter("@custom9", custom[8]), 
                        DB.NewDBParameter("@department", context.Server.HtmlDecode(context.Request["department"])), 
                        DB.NewDBParameter("@description", desc), 
                        DB.NewDBParameter("@domain", context.Server.HtmlDecode(context.Request["domain"])), 
                        DB.NewDBParameter("@ipaddress", IP), 
                        DB.NewDBParameter("@lastfullbackup", General.GetSaveDate(context.Request["lastbackup"], false)), 
                        DB.NewDBParameter("@lastfullimage", General.GetSaveDate(context.Request["lastimage"], false)), 
                        DB.NewDBParameter("@lastpatched", General.GetSaveDate(context.Request["lastpatched"], false)), 
                        DB.NewDBParameter("@location", context.Server.HtmlDecode(context.Request["location"])), 
                        DB.NewDBParameter("@manufacturer", context.Server.HtmlDecode(context.Request["manufacturer"])), 
                        DB.NewDBParameter("@model", context.Server.HtmlDecode(context.Request["model"])),  
                        DB.NewDBParameter("@ordernumber", context.Request["order"]),  
                        DB.NewDBParameter("@purchasedate", General.GetSaveDate(context.Request["purchased"], false)), 
                        DB.NewDBParameter("@serialnumber", context.Server.HtmlDecode(context.Request["serial"])),  
                        DB.NewDBParameter("@state", context.Server.HtmlDecode(context.Request["state"])), 
                        DB.NewDBParameter("@warrantydate", General.GetSaveDate(context.Request["warranty"], false)), 
                        DB.NewDBParameter("@locationlock", context.Request["locationlock"] == "on" ? 1 : 0), 
                        DB.NewDBParameter("@manufacturerlock", context.Request["manufacturerlock"] == "on" ? 1 : 0),
                        DB.NewDBParameter("@contactlock", context.Request["contactlock"] == "on" ? 1 : 0), 
                        DB.NewDBParameter("@modellock", context.Request["modellock"] == "on" ? 1 : 0),
                        DB.NewDBParameter("@serialnumberlock", context.Request["SerialnumberLock"] == "on" ? 1 : 0),
                        DB.NewDBParameter("@pdl", context.Request["PurchaseDateLock"] == "on" ? 1 : 0),
                        DB.NewDBParameter("@wdl", context.Request["WarrantyDateLock"] == "on" ? 1 : 0),
                        DB.NewDBParameter("@preventcleanup", context.Request["PreventCleanup"] == "on" ? 1 : 0),
                        DB.NewDBParameter("@SystemSKU", context.Request["SystemSKU"]),
                        DB.NewDBParameter("@lockSystemSKU", context.Request["LockSystemSKU"] == "on" ? 1 : 0));

                    // The MAC is validated and stored only after both rows exist, so
                    // ValidateAssetMac throwing here also rolls the new asset back.
                    if (!string.IsNullOrWhiteSpace(macAddress))
                    {
                        AssetController.ValidateAssetMac(macAddress, newAssetid);
                        AssetController.SaveAssetMac(macAddress, newAssetid);
                    }
                }
                catch (Exception ex)
                {
                    // On exception DELETE the inserted Asset so it will not stick in database!
                    sql = "DELETE FROM tblAssets WHERE AssetID=@p1";
                    // Both rows are deleted by AssetID so a half-created asset doesn't stay in
                    // these tables. Only the message text is carried into the rethrown exception,
                    // which Load writes to the response.
                    DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", newAssetid));

                    sql = "DELETE FROM tblAssetCustom WHERE AssetID=@p1";
                    DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", newAssetid));

                    throw new Exception(ex.Message);
                }

                return true;
            }
        }

        /// <summary>
        /// Parses with the current culture's rules and re-formats with the user's DateFormat,
        /// inserted into a composite format string. Text that doesn't parse, including null or
        /// empty, gives an empty string.
        /// </summary>
        public static string FormatDateTime(string date)
        {
            DateTime dat;
            if (DateTime.TryParse(date, out dat))
            {
                return string.Format("{0:" + User.Current().DateFormat + "}", dat);
            }
            return "";
        }

        /// <summary>
        /// Applies an edit postback to the asset named by the assetid form field. The steps run in
        /// this order: group links, MAC, checksum, then relations, picture and audit entry inside a
        /// silent try, then the tblAssetCustom update, the tblAssets update and finally
        /// AssetUnique. The checksum is compared with the stored AssetUnique. A mismatch throws
        /// after the group and MAC steps have already run, and the exception reaches Load's catch.
        /// </summary>
        private static void SaveAssetEditChanges(HttpContext context)
        {
            // Upper-cased once here, so ValidateAssetMac, SaveAssetMac and the tblAssets update
            // all receive the same form of the MAC.
            string macAddress = (context.Request["macaddress"] ?? "").ToUpper();
            // A missing or non-numeric assetid throws here, before anything is written.
            int id = int.Parse(context.Request["assetid"]);
            string sql;

            // The ids posted in assetgroups are linked to the asset and 0 is skipped. An insert
            // that fails, for a non-numeric id or one the database rejects, only skips that group.
            if (context.Request["assetgroups"] != null)
            {
                string[] groups = context.Server.HtmlDecode(context.Request["assetgroups"]).Split(',');
                foreach (string group in groups)
                {
                    try
                    {
                        int intgroup = int.Parse(group);

                        if (intgroup == 0)
                            continue;

                        sql = "INSERT INTO tblAssetGroupLink(AssetID,AssetGroupID) VALUES(@p1,@p2)";
                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", intgroup));
                    }
                    catch { }
                }
            }

            // The ids in assetgroupsavailable are unlinked from this asset. Deleting a link that
            // doesn't exist affects no rows.
            if (context.Request["assetgroupsavailable"] != null)
            {
                string[] groups = context.Request["assetgroupsavailable"].Split(',');
                foreach (string group in groups)
                {
                    try
                    {
                        int intgroup = int.Parse(group);
                        sql = "DELETE FROM tblAssetGroupLink WHERE AssetID=@p1 AND AssetGroupID=@p2";
                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", id), DB.NewDBParameter("@p2", intgroup));
                    }
                    catch { }
                }
            }

            string IP = context.Request["IPAddress"] == "" ? "" : IPAddress.Parse(Regex.Replace(context.Request["IPAddress"], "0*([0-9]+)", "${1}")).ToString();

            //Check if the MAC is valid.
            if (context.Request["Assettype"] != "-1" && !string.IsNullOrWhiteSpace(macAddress))
            {
                AssetController.ValidateAssetMac(macAddress, id);
                AssetController.SaveAssetMac(macAddress, id);
            }

            //Check the checksum for manual ip/mac/type assets
            string chksm = context.Request["chksm"];
            string chksmsql = "SELECT AssetUnique FROM tblAssets WHERE AssetID = @p1";
            // The posted checksum is checked against the AssetUnique currently stored for this
            // asset, not against the key this save may compute at the end.
            if (!General.ValidChecksum(chksm, DB.ExecuteScalar(chksmsql, DB.NewDBParameter("@p1", context.Request["AssetID"])).ToString()))
            {
                throw new Exception("Invalid checksum");
            }


            // The same comma-separated lists as on the create path. An empty or missing field
            // gives an empty array.
            string[] addAssetRelations = string.IsNullOrEmpty(context.Request["newAssetRelations"]) ? new string[0] : context.Request["newAssetRelations"].Split(',');
            string[] addUserRelations = string.IsNullOrEmpty(context.Request["newUserRelations"]) ? new string[0] : context.Request["newUserRelations"].Split(',');
            string[] deleteAssetRelations = string.IsNullOrEmpty(context.Request["removeAssetRelations"]) ? new string[0] : context.Request["removeAssetRelations"].Split(',');
            string[] deleteUserRelations = string.IsNullOrEmpty(context.Request["removeUserRelations"]) ? new string[0] : context.Request["removeUserRelations"].Split(',');

            try
            {
                int relationID;

                // Removal entries are relation ids, and non-numeric ones are ignored. The
                // deletions run before the comment and date updates, so removed rows are not
                // selected below.
                if (deleteAssetRelations.Length > 0)
                {
                    foreach (string relation in deleteAssetRelations)
                    {
                        if (int.TryParse(relation, out relationID))
                        {
                            sql = "DELETE FROM tblAssetRelations WHERE RelationID = @RID";
                            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@RID", relationID));
                        }
                    }
                }

                // Selects relations where this asset is the parent or the child. The same id is
                // bound to both named parameters.
                sql = "SELECT RelationID FROM tblAssetRelations WHERE ChildAssetID=@id OR ParentAssetID=@idd";
                System.Data.DataTable dsComment = DB.ExecuteDataset(sql, DB.NewDBParameter("@id", context.Request["AssetID"]), DB.NewDBParameter("@idd", context.Request["AssetID"]));

                // Comments are updated only for relations whose comments field was posted.
                // Relations without such a field keep their stored text.
                foreach (System.Data.DataRow dr in dsComment.Rows)
                {
                    if (context.Request["comments" + dr["RelationID"]] != null)
                    {
                        sql = "UPDATE tblAssetRelations SET Comments=@comm WHERE RelationID=@rid";
                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@comm", context.Request["comments" + dr["RelationID"]]), DB.NewDBParameter("@rid", dr["RelationID"]));
                    }
                }

                foreach (System.Data.DataRow dr in dsComment.Rows)
                {
                    // A start date is updated only when its field is present and non-empty. It is
                    // parsed with the user's DateFormat.
                    if (context.Request["startdateasset" + dr["RelationID"]] != null && context.Request["startdateasset" + dr["RelationID"]] != "")
                    {
                        DateTime dt = DateTime.Now;
                        DateTime.TryParseExact(context.Request["startdateasset" + dr["RelationID"]], User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
                        sql = "UPDATE tblAssetRelations SET StartDate=@comm WHERE RelationID=@rid";
                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@comm", dt), DB.NewDBParameter("@rid", dr["RelationID"]));
                    }
                }

                if (addAssetRelations.Length > 0)
                {
                    foreach (string add in addAssetRelations)
                    {
                        string[] relationDetail = add.Split(';');
                        // Uses the same key;parent;child;type[;date] format as SaveNewAsset, with
                        // "0" standing for this asset and entries of fewer than four parts
                        // skipped.
                        if (relationDetail.Length >= 4)
                        {
                            DateTime dt = DateTime.Now;
                            if (!DateTime.TryParseExact(relationDetail.Length > 4 ? relationDetail[4] : "", User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) dt = DateTime.Now;

                            if (!deleteAssetRelations.Contains(relationDetail[0]))
                            {
                                // An exact match on parent, child, type, comments and start date
                                // is looked up first. The entry is inserted only when no such row
                                // exists, so the same pending entry posted again doesn't add a
                                // second row.
                                sql = "SELECT RelationID FROM tblAssetRelations WHERE ParentAssetID=@PID AND ChildAssetID=@CID AND Type=@type AND Comments = @comm AND StartDate = @StartDate";
                                if (DB.ExecuteDataset(sql, DB.NewDBParameter("@PID", relationDetail[1] == "0" ? context.Request["assetid"] : relationDetail[1]), 
                                    DB.NewDBParameter("@CID", relationDetail[2] == "0" ? context.Request["assetid"] : relationDetail[2]),
                                    DB.NewDBParameter("@type", relationDetail[3]), 
                                    DB.NewDBParameter("@StartDate", dt), 
                                    DB.NewDBParameter("@comm", context.Request["comments" + relationDetail[0]])).Rows.Count == 0)
                                {
                                    sql = "INSERT INTO tblAssetRelations (ParentAssetID, ChildAssetID, Type, Comments,StartDate) VALUES (@PID, @CID, @type, @comm,@StartDate)";
                                    DB.ExecuteNonQuery(sql, DB.NewDBParameter("@PID", relationDetail[1] == "0" ? context.Request["assetid"] : relationDetail[1]), 
                                        DB.NewDBParameter("@CID", relationDetail[2] == "0" ? context.Request["assetid"] : relationDetail[2]),
                                        DB.NewDBParameter("@type", relationDetail[3]), 
                                        DB.NewDBParameter("@StartDate", dt), 
                                        DB.NewDBParameter("@comm", context.Request["comments" + relationDetail[0]]));
                                }
                            }
                        }
                    }
                }

                // User relation removals are relation ids, and non-numeric entries are ignored, as
                // for asset relations.
                if (deleteUserRelations.Length > 0)
                {
                    foreach (string relation in deleteUserRelations)
                    {
                        if (int.TryParse(relation, out relationID))
                        {
                            sql = "DELETE FROM tblAssetUserRelations WHERE RelationID = @RID";
                            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@RID", relationID));
                        }
                    }
                }

                // User relations are tied only to AssetID. Their comments and start dates come
                // from the "usercomments" and "startdate" fields plus the RelationID.
                sql = "SELECT RelationID FROM tblAssetUserRelations WHERE AssetID=@id";
                System.Data.DataTable dsUserComment = DB.ExecuteDataset(sql, DB.NewDBParameter("@id", context.Request["AssetID"]));

                foreach (System.Data.DataRow dr in dsUserComment.Rows)
                {
                    if (context.Request["usercomments" + dr["RelationID"]] != null)
                    {
                        sql = "UPDATE tblAssetUserRelations SET Comments=@comm WHERE RelationID=@rid";
                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@comm", context.Request["usercomments" + dr["RelationID"]]), DB.NewDBParameter("@rid", dr["RelationID"]));
                    }
                }

                foreach (System.Data.DataRow dr in dsUserComment.Rows)
                {
                    // Updated whenever the field is present, even when it is empty.
                    if (context.Request["startdate" + dr["RelationID"]] != null)
                    {
                        DateTime dt = DateTime.Now;
                        DateTime.TryParseExact(context.Request["startdate" + dr["RelationID"]], User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
                        sql = "UPDATE tblAssetUserRelations SET StartDate=@comm WHERE RelationID=@rid";
                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@comm", dt), DB.NewDBParameter("@rid", dr["RelationID"]));
                    }
                }

                if (addUserRelations.Length > 0)
                {
                    foreach (string add in addUserRelations)
                    {
                        // Uses the same key;username;userdomain;type[;date] format and duplicate
                        // lookup as the asset relations, with AssetID taken from the posted
                        // assetid.
                        string[] results = add.Split(';');
                        if (results.Length >= 4)
                        {
                            DateTime dt = DateTime.Now;
                            if (!DateTime.TryParseExact(results.Length > 4 ? results[4] : "", User.Current().DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) dt = DateTime.Now;
                            if (!deleteUserRelations.Contains(results[0]))
                            {
                                sql = "SELECT RelationID FROM tblAssetUserRelations WHERE Username=@UN AND Userdomain=@domain AND AssetID=@AID AND Type=@type AND Comments = @comm AND StartDate = @StartDate";
                                if (DB.ExecuteDataset(sql, DB.NewDBParameter("@UN", results[1]), DB.NewDBParameter("@domain", results[2]), DB.NewDBParameter("@AID", context.Request["assetid"]), DB.NewDBParameter("@type", results[3]), DB.NewDBParameter("@comm", context.Request["usercomments" + results[0]]), DB.NewDBParameter("@StartDate", dt)).Rows.Count == 0)
                                {
                                    sql = "INSERT INTO tblAssetUserRelations (Username, Userdomain, AssetID, Type, Comments,StartDate) VALUES (@UN, @domain, @AID, @type, @comm,@StartDate)";
                                    DB.ExecuteNonQuery(sql, DB.NewDBParameter("@UN", results[1]), DB.NewDBParameter("@domain", results[2]), DB.NewDBParameter("@AID", context.Request["assetid"]), DB.NewDBParameter("@type", results[3]), DB.NewDBParameter("@comm", context.Request["usercomments" + results[0]]), DB.NewDBParameter("@StartDate", dt));
                                }
                            }
                        }
                    }
                }

                // The picture paths come from the posted assetid string: "<id>.jpg" for the stored
                // picture and "<id>(temp).jpg" for a pending upload.
                string path = context.Server.MapPath(@"~/") + General.CombinePath("assetpictures", context.Request["assetid"]);

                // delimg=1 takes priority over a pending upload. The picture is removed and any
                // temp file is left in place, to be deleted by Load on the next visit.
                if (context.Request["delimg"] == "1")
                {
                    if (File.Exists(path + ".jpg"))
                    {
                        File.Delete(path + ".jpg");
                    }
                    AssetActions.IncrementThumbnailVersion(int.Parse(context.Request["assetid"]));
                }
                else
                {
                    {
                        string newimage = path + "(temp).jpg";
                        if (File.Exists(newimage))
                        {
                            // The old picture is deleted first and the temp image is re-saved
                            // under the final name. Disposing before File.Delete releases the file
                            // that Image.FromFile holds open.
                            if (File.Exists(path + ".jpg"))
                            {
                                File.Delete(path + ".jpg");
                            }

                            Image img = Image.FromFile(newimage);
                            img.Save(path + ".jpg");
                            img.Dispose();
                            File.Delete(newimage);
                            // The thumbnail version is incremented only when the picture file was
                            // actually replaced or removed.
                            AssetActions.IncrementThumbnailVersion(int.Parse(context.Request["assetid"]));
                        }
                    }
                }
                // Logged only when none of the relation and picture steps above threw.
                AuditLog.Log(1, "Altered asset with name '" + context.Server.HtmlDecode(context.Request["AssetName"]) + "'. (Assets)", User.Current());
            }
            catch { }

            // Save general data
            sql = "UPDATE [tblAssetCustom] SET ";

            // Each [column]=@param pair needs a parameter of the same name in the call below.
            // DNSName is written here, while the create path never sets it.
            sql += @"[State]=@state,[PurchaseDate]=@purchasedate,[Warrantydate]=@warrantydate,[LastPatched]=@lastpatched,
                [LastFullbackup]=@lastfullbackup,[LastFullimage]=@lastfullimage,[OrderNumber]=@ordernumber,[Comments]=@comments,
                [Location]=@location,[LocationLock]=@locationlock,[Building]=@building,[Department]=@department,[Branchoffice]=@branchoffice,
                [BarCode]=@barcode,[Custom1]=@custom1,[Custom2]=@custom2,[Custom3]=@custom3,[Custom4]=@custom4,[Custom5]=@custom5,
                [Custom6]=@custom6,[Custom7]=@custom7,[Custom8]=@custom8,[Custom9]=@custom9,[Custom10]=@custom10,[Manufacturer]=@manufacturer,
                [ManufacturerLock]=@manufacturerlock,[Contact]=@contact,[ContactLock]=@contactlock,[Model]=@model,[ModelLock]=@modellock,
                [Serialnumber]=@serialnumber,[SerialnumberLock]=@serialnumberlock,
                [Custom11]=@custom11,[Custom12]=@custom12,[Custom13]=@custom13,[Custom14]=@custom14,[Custom15]=@custom15,
                [Custom16]=@custom16,[Custom17]=@custom17,[Custom18]=@custom18,[Custom19]=@custom19,[Custom20]=@custom20,
                [DNSName]=@dns,PurchaseDateLock=@pdl,WarrantyDateLock=@wdl,PreventCleanup=@preventcleanup,
                SystemSKU = @SystemSKU ,LockSystemSKU=@LockSystemSKU";


            sql += " WHERE [AssetID]=@p1";

            //Get the custom fields
            System.Data.DataTable customNames = DB.ExecuteDataset("SELECT Type FROM tsysCustomNames ORDER BY Customname");

            // Uses the same per-type rules as the create path: type "3" becomes yes/no, type "2"
            // goes through GetSaveDate, and other types keep the text. tsysCustomNames again needs
            // at least 20 rows.
            string[] custom = new string[20];

            for (int i = 0; i < 20; i++)
            {
                custom[i] = (context.Request["customfield" + (i + 1)] != null) ? context.Server.HtmlDecode(customNames.Rows[i]["Type"].ToString() == "3" ? (context.Request["customfield" + (i + 1)].ToString(CultureInfo.InvariantCulture) == "on" ? "yes" : "no") : (customNames.Rows[i]["Type"].ToString() == "2" ? General.GetSaveDate(context.Request["customfield" + (i + 1)].ToString(CultureInfo.InvariantCulture), false).ToString() : context.Request["customfield" + (i + 1)])) : (customNames.Rows[i]["Type"].ToString() == "3" ? "no" : "");
            }

            // Line breaks become single spaces, as on the create path.
            string desc = Regex.Replace(context.Server.HtmlDecode(context.Request["description"]), @"\r\n?|\n", " ");

            // Every column in the statement is overwritten on each save. Lock flags whose checkbox
            // wasn't posted become 0.
            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", int.Parse(context.Request["assetid"])), 
                DB.NewDBParameter("@assettype", context.Request["assettype"]), 
                DB.NewDBParameter("@barcode", context.Server.HtmlDecode(context.Request["barcode"])), 
                DB.NewDBParameter("@branchoffice", context.Server.HtmlDecode(context.Request["branchoffice"])), 
                DB.NewDBParameter("@building", context.Server.HtmlDecode(context.Request["building"])), 
                DB.NewDBParameter("@comments", context.Server.HtmlDecode(context.Request["comments"])), 
                DB.NewDBParameter("@contact", context.Server.HtmlDecode(context.Request["contact"])), 
                DB.NewDBParameter("@custom1", custom[0]), 
                DB.NewDBParameter("@custom10", custom[9]), 
                DB.NewDBParameter("@custom11", custom[10]), 
                DB.NewDBParameter("@custom12", custom[11]), 
                DB.NewDBParameter("@custom13", custom[12]), 
                DB.NewDBParameter("@custom14", custom[13]), 
                DB.NewDBParameter("@custom15", custom[14]), 
                DB.NewDBParameter("@custom16", custom[15]), 
                DB.NewDBParameter("@custom17", custom[16]), 
                DB.NewDBParameter("@custom18", custom[17]), 
                DB.NewDBParameter("@custom19", custom[18]), 
                DB.NewDBParameter("@custom2", custom[1]), 
                DB.NewDBParameter("@custom20", custom[19]), 
                DB.NewDBParameter("@custom3", custom[2]), 
                DB.NewDBParameter("@custom4", custom[3]), 
                DB.NewDBParameter("@custom5", custom[4]), 
                DB.NewDBParameter("@custom6", custom[5]), 
                DB.NewDBParameter("@custom7", custom[6]), 
                DB.NewDBParameter("@custom8", custom[7]), 
                DB.NewDBParameter("@custom9", custom[8]), 
                DB.NewDBParameter("@department", context.Server.HtmlDecode(context.Request["department"])), 
                DB.NewDBParameter("@description", desc), 
                DB.NewDBParameter("@domain", context.Server.HtmlDecode(context.Request["domain"])), 
                DB.NewDBParameter("@ipaddress", IP), 
                DB.NewDBParameter("@lastfullbackup", General.GetSaveDate(context.Request["lastbackup"], false)),
                DB.NewDBParameter("@lastfullimage", General.GetSaveDate(context.Request["lastimage"], false)),
                DB.NewDBParameter("@lastpatched", General.GetSaveDate(context.Request["lastpatched"], false)), 
                DB.NewDBParameter("@location", context.Server.HtmlDecode(context.Request["location"])), 
                DB.NewDBParameter("@manufacturer", context.Server.HtmlDecode(context.Request["manufacturer"])), 
                DB.NewDBParameter("@model", context.Server.HtmlDecode(context.Request["model"])), 
                DB.NewDBParameter("@ordernumber", context.Server.HtmlDecode(context.Request["order"])), 
                DB.NewDBParameter("@purchasedate", General.GetSaveDate(context.Request["purchased"], false)), 
                DB.NewDBParameter("@serialnumber", context.Server.HtmlDecode(context.Request["serial"])), 
                DB.NewDBParameter("@state", context.Server.HtmlDecode(context.Request["state"])), 
                DB.NewDBParameter("@warrantydate", General.GetSaveDate(context.Request["warranty"], false)), 
                DB.NewDBParameter("@locationlock", context.Request["locationlock"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@manufacturerlock", context.Request["manufacturerlock"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@contactlock", context.Request["contactlock"] == "on" ? 1 : 0),
                DB.NewDBParameter("@modellock", context.Request["modellock"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@serialnumberlock", context.Request["SerialnumberLock"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@dns", context.Server.HtmlDecode(context.Request["DNSName"])), 
                DB.NewDBParameter("@pdl", context.Request["PurchaseDateLock"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@wdl", context.Request["WarrantyDateLock"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@preventcleanup", context.Request["PreventCleanup"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@SystemSKU", context.Request["SystemSKU"]), 
                DB.NewDBParameter("@LockSystemSKU", context.Request["LockSystemSKU"] == "on" ? 1 : 0));

            // The location is recomputed from the current IP on every save, with the same -1 and
            // TryParse behaviour as on the create path.
            object IPnum = General.IPtoIPnumeric(IP);
            int locationId = -1;

            sql = "SELECT LocationID FROM tsysIPLocations WHERE @IP BETWEEN StartIP AND EndIP";
            object location = DB.ExecuteScalar(sql, DB.NewDBParameter("@IP", IPnum));
            if (location != null)
            {
                Int32.TryParse(location.ToString(), out locationId);
            }

            // FQDN is written here, while the create path never sets it. The MAC is stored
            // upper-cased.
            sql = "UPDATE tblAssets SET Description=@description, Descriptionlock=@descriptionlock, IPAddress=@ipaddress, Ipnumeric=@ipnumeric, Assettype=@assettype, AssetTypeLock=@assettypelock,  AssetName=@assetname, AssetNameLock=@assetnamelock, Domain=@domain, Scanserver=@server, [FQDN]=@fqdn, Mac=@mac, ManualMAC=@manualmac, LocationID=@LocationID WHERE AssetID=@p1";

            DB.ExecuteNonQuery(sql, DB.NewDBParameter("@description", desc), 
                DB.NewDBParameter("@descriptionlock", context.Request["descriptionlock"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@ipaddress", IP), 
                DB.NewDBParameter("@ipnumeric", IPnum), 
                DB.NewDBParameter("@assettype", context.Request["Assettype"]), 
                DB.NewDBParameter("@assettypelock", context.Request["AssetTypeLock"] == "on" ? 1 : 0), 
                DB.NewDBParameter("@assetname", context.Server.HtmlDecode(context.Request["AssetName"])), 
                DB.NewDBParameter("@assetnamelock", context.Request["AssetNameLock"] == "on" ? 1 : 0),
                DB.NewDBParameter("@p1", int.Parse(context.Request["assetid"])), 
                DB.NewDBParameter("@domain", context.Server.HtmlDecode(context.Request["domain"])), 
                DB.NewDBParameter("@server", context.Server.HtmlDecode(context.Request["scanserver"])),
                DB.NewDBParameter("@fqdn", context.Server.HtmlDecode(context.Request["FQDN"])), 
                DB.NewDBParameter("@mac", macAddress.ToUpper()), 
                DB.NewDBParameter("@manualmac", context.Request["manualmac"] == "on" ? 1 : 0),
                DB.NewDBParameter("@LocationID", locationId)
                );

            sql = "SELECT AssetUnique FROM tblAssets WHERE AssetID= @p1";

            // "^Mon:*" matches any value that starts with "Mon". The key is rewritten when the
            // newly computed key starts with "Mon" or the stored one doesn't. A stored key
            // starting with "Mon" is therefore only replaced by another such key. When
            // GetUniqueAssetSystemID falls back to a GUID, any other stored key gets a fresh GUID
            // on that save.
            if (new Regex("^Mon:*").IsMatch(GetUniqueAssetSystemID(context)) || !new Regex("^Mon:*").IsMatch(DB.ExecuteScalar(sql, DB.NewDBParameter("@p1", int.Parse(context.Request["assetid"]))).ToString()))
            {
                sql = "UPDATE tblAssets SET AssetUnique=@assetunique WHERE AssetID=@p1";
                DB.ExecuteNonQuery(sql, DB.NewDBParameter("@assetunique", GetUniqueAssetSystemID(context)), 
                    DB.NewDBParameter("@p1", int.Parse(context.Request["assetid"])));
            }
        }

        /// <summary>
        /// Builds the uniqueness key from the posted form, and the first matching rule wins. Asset
        /// type "-1" gives domain\name\1, such as "D\PC\1". For types other than "208", a non-empty
        /// MAC gives the upper-cased MAC, or else a non-empty IP gives ip\1. For type "208" with a
        /// three-character manufacturer and a serial, the key is "Mon:" plus manufacturer, ":" and
        /// serial, so "ABC" and "X1" give "Mon:ABC:X1". Anything else returns a new GUID, different
        /// on every call. The IP is used as posted, before normalisation.
        /// </summary>
        private static string GetUniqueAssetSystemID(HttpContext context)
        {
            if (context.Request["Assettype"] == "-1")
                return context.Request["domain"] + @"\" + context.Request["AssetName"] + @"\1";

            if (context.Request["Assettype"] != "208" && context.Request["macaddress"] != "")
                return context.Request["macaddress"].ToUpper();

            if (context.Request["Assettype"] != "208" && context.Request["IPAddress"] != "")
                return context.Request["IPAddress"] + @"\1";

            if (context.Request["Assettype"] == "208" && context.Request["manufacturer"] != "" && context.Request["manufacturer"].Length == 3 && context.Request["serial"] != "")
                return "Mon:" + context.Request["manufacturer"] + ":" + context.Request["serial"];

            return Guid.NewGuid().ToString();
        }
        
    }
}
