using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace GARTATRO.CF
{
    /// <summary>The asset groups' actions (~/configuration/Assetgroups/AssetgroupsActions.aspx): static and dynamic groups added,
    /// renamed and deleted, a dynamic group's filters (tsysassetgroupfilter, read by DynamicGroup) and the IP range locations
    /// (tsysIPLocations). Built-in groups are locked. Written from the page's render and the asset groups page's links.</summary>
    public static class AssetgroupsActions
    {
        public static void Load(out DataTable filters, out Dictionary<int, string> filterTypes, out DataRow currentFilter, out DataTable assetTypes,
            out DataTable domainRoles, out DataTable oss, out DataTable states, out DataTable scanServers, out DataTable customFields,
            out Dictionary<int, string> customNames, out DataTable ipLocations, out DataTable chassiss, out DataRow currentIPLocation,
            out bool hasherror, out int count)
        {
            HttpContext context = HttpContext.Current;
            Page objPage = (Page)context.Handler;
            string action = context.Request["action"] ?? "";

            filterTypes = new Dictionary<int, string>();
            customNames = new Dictionary<int, string>();
            foreach (DynamicGroup.Compare c in Enum.GetValues(typeof(DynamicGroup.Compare)))
            {
                if (c < DynamicGroup.Compare.Custom1) filterTypes[(int)c] = c.ToString();
                else customNames[(int)c] = "Custom" + ((int)c - 18).ToString("00"); // the custom field's name in tsysCustomNames (Custom01 ...)
            }
            filters = DB.ExecuteDataset("SELECT FilterID, Compare, Operator, Comparevalue, VersionCompareValue FROM tsysassetgroupfilter WHERE AssetGroupID = @id ORDER BY FilterID",
                DB.NewDBParameter("@id", Utils.MakeInt(context.Request["assetGroupID"])));
            DataRow[] filter = filters.Select("FilterID = " + Utils.MakeInt(context.Request["filterID"]));
            currentFilter = filter.Length > 0 ? filter[0] : null;
            assetTypes = DB.ExecuteDataset("SELECT AssetType, AssetTypeName FROM tsysAssetTypes ORDER BY AssetTypeName");
            domainRoles = DB.ExecuteDataset("SELECT Domainrole, Domainrolename FROM tblDomainroles ORDER BY Domainrole");
            oss = DB.ExecuteDataset("SELECT OSname FROM tsysOS ORDER BY Sortorder");
            states = DB.ExecuteDataset("SELECT State, Statename AS StateName FROM tblState ORDER BY State");
            scanServers = DB.ExecuteDataset("SELECT Servername FROM tsysASServers ORDER BY Servername");
            customFields = DB.ExecuteDataset("SELECT Customname, Displayname, [Values], [Type] FROM tsysCustomNames WHERE Customname LIKE 'Custom%' AND Displayname <> ''");
            chassiss = DB.ExecuteDataset("SELECT ChassisType, ChassisName FROM tsysChassisTypes ORDER BY ChassisName");
            ipLocations = DB.ExecuteDataset("SELECT LocationID, IPLocation, RealStart, RealEnd, PackageShare, ShareUsername, SharePassword, ShareKeyHash FROM tsysIPLocations ORDER BY IPLocation");
            DataRow[] location = ipLocations.Select("LocationID = " + Utils.MakeInt(context.Request["LocationID"]));
            currentIPLocation = location.Length > 0 ? location[0] : null;
            hasherror = false;
            count = 0;
            foreach (DataRow row in ipLocations.Rows)
            {
                if ((int)row["LocationID"] == -1) continue;
                count++;
                // a share password encrypted with another key than the website's can't be read
                if (row["SharePassword"].ToString() != "" && row["ShareKeyHash"].ToString() != ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash.ToString())
                    hasherror = true;
                else
                    row["SharePassword"] = "";
            }

            switch (action)
            {
                case "groupsTbl":
                case "dynAssetGroupTbl":
                    Answer(objPage, () => Rename(context.Request["groupID"], context.Request["value"]));
                    return;
                case "delassetgroup":
                case "deldynassetgroup":
                    Answer(objPage, () => Delete(context.Request["groupID"]));
                    return;
                case "delFilter":
                    Answer(objPage, () => DB.ExecuteNonQuery("DELETE FROM tsysassetgroupfilter WHERE FilterID = @id", DB.NewDBParameter("@id", Utils.MakeInt(context.Request["filterID"]))));
                    return;
                case "deliplocation":
                    Answer(objPage, () => DeleteLocation(context.Request["IPLocation"]));
                    return;
                case "getcustomtype":
                    objPage.Response.Write("{\"type\":\"" + GetCustomType(Utils.MakeInt(context.Request["compare"])) + "\"}");
                    return;
            }
            if (!objPage.IsPostBack) return;
            DataRow filterRow = currentFilter, locationRow = currentIPLocation;
            switch (action)
            {
                case "frmAddGroup":
                case "addDynamicGroup":
                    Answer(objPage, () => AddGroup(context.Request["groupname"], action == "addDynamicGroup"));
                    break;
                case "addFilter":
                case "editFilter":
                    Answer(objPage, () => SaveFilter(context.Request["assetGroupID"], filterRow));
                    break;
                case "frmaddiprangelocation":
                case "editIPLocation":
                    Answer(objPage, () => SaveLocation(context.Request.Params, locationRow));
                    break;
                case "importiplocation":
                    Answer(objPage, () => ImportLocations(objPage));
                    break;
            }
        }

        internal static void Answer(Page page, Func<string[]> job)
        {
            WS.Exclude.JsReturnObject jsreturnobject = new WS.Exclude.JsReturnObject();
            try
            {
                jsreturnobject.AddedRows.Add(job());
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                jsreturnobject.Error = true;
                jsreturnobject.Emsg = ex.Message;
                jsreturnobject.AddedRows.Add(new string[] { HttpContext.Current.Request["originalvalue"] });
            }
            page.Response.Write(jsreturnobject.GetJson());
        }

        static void Answer(Page page, Action job)
        {
            Answer(page, () => { job(); return new string[0]; });
        }

        static DataRow Group(string groupID)
        {
            DataTable group = DB.ExecuteDataset("SELECT AssetGroupID, AssetGroup, Dynamic, Builtin FROM tblAssetGroups WHERE AssetGroupID = @id", DB.NewDBParameter("@id", Utils.MakeInt(groupID)));
            if (group.Rows.Count == 0)
                throw new Exceptions.CustomException("This asset group does not exist anymore.", "");
            if (group.Rows[0]["Builtin"].ToString() == "True" || group.Rows[0]["Builtin"].ToString() == "1")
                throw new Exceptions.CustomException("This item is locked!!!", "");
            return group.Rows[0];
        }

        static void CheckName(string name)
        {
            // the dialog's field is required
            if ((name ?? "").Trim() == "")
                throw new Exceptions.CustomException("Please enter a group name.", "");
        }

        static string[] AddGroup(string name, bool dynamic)
        {
            CheckName(name);
            DB.ExecuteNonQuery("INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES (@name, @dynamic, 0)", DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@dynamic", dynamic));
            string id = DB.ExecuteScalar("SELECT MAX(AssetGroupID) FROM tblAssetGroups").ToString();
            AuditLog.Log(2, "Added " + (dynamic ? "dynamic" : "static") + " asset group: '" + name.Trim() + "'. (Asset groups)", User.Current());
            return new string[] { "<img src='" + General.PathPrefix() + "images/tag_green.png' width='16' height='16' class='assetgrimg'/>", name.Trim(), "0", id };
        }

        static string[] Rename(string groupID, string name)
        {
            DataRow group = Group(groupID);
            CheckName(name);
            DB.ExecuteNonQuery("UPDATE tblAssetGroups SET AssetGroup = @name WHERE AssetGroupID = @id", DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@id", group["AssetGroupID"]));
            AuditLog.Log(1, "Renamed asset group: '" + group["AssetGroup"] + "' to '" + name.Trim() + "'. (Asset groups)", User.Current());
            return new string[] { name.Trim() };
        }

        static void Delete(string groupID)
        {
            DataRow group = Group(groupID);
            foreach (string table in new[] { "tblAssetGroupLink", "tsysassetgroupfilter", "tsysAssetGroupScan", "tblAssetGroups" })
                DB.ExecuteNonQuery("DELETE FROM " + table + " WHERE AssetGroupID = @id", DB.NewDBParameter("@id", group["AssetGroupID"]));
            AuditLog.Log(3, "Deleted asset group: '" + group["AssetGroup"] + "'. (Asset groups)", User.Current());
        }

        static void SaveFilter(string groupID, DataRow currentFilter)
        {
            HttpRequest request = HttpContext.Current.Request;
            if (Utils.MakeInt(request["filterType"]) < 1 || Utils.MakeInt(request["operator"]) < 1)
                throw new Exceptions.CustomException("Please pick a filter and an operator.", "");
            IDbDataParameter[] values = { DB.NewDBParameter("@group", Utils.MakeInt(groupID)), DB.NewDBParameter("@compare", Utils.MakeInt(request["filterType"])),
                DB.NewDBParameter("@operator", Utils.MakeInt(request["operator"])), DB.NewDBParameter("@value", request["filter"] ?? ""),
                DB.NewDBParameter("@version", request["version"] ?? ""), DB.NewDBParameter("@id", currentFilter == null ? -2 : currentFilter["FilterID"]) };
            if (currentFilter == null)
                DB.ExecuteNonQuery("INSERT INTO tsysassetgroupfilter (AssetGroupID, Compare, Operator, Comparevalue, VersionCompareValue) VALUES (@group, @compare, @operator, @value, @version)", values);
            else
                DB.ExecuteNonQuery("UPDATE tsysassetgroupfilter SET Compare = @compare, Operator = @operator, Comparevalue = @value, VersionCompareValue = @version WHERE FilterID = @id", values);
            AuditLog.Log(currentFilter == null ? 2 : 1, "Saved a filter of asset group " + Utils.MakeInt(groupID) + ". (Asset groups)", User.Current());
        }

        static string LocationName(NameValueCollection request)
        {
            string name = (request["IPLocation"] ?? "").Trim();
            if (name == "" || !RegexValidation.IPs(request["StartIP"] ?? "") || !RegexValidation.IPs(request["EndIP"] ?? ""))
                throw new Exceptions.CustomException("Please enter a name and a valid start and end IP address.", "");
            return name;
        }

        static void SaveLocation(NameValueCollection request, DataRow currentIPLocation)
        {
            string name = LocationName(request);
            string password = request["SharePassword"] ?? "";
            CredentialEncryption encryption = (CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"];
            // StartIP and EndIP hold the addresses as numbers (the assets' IPNumeric is compared with them), RealStart and RealEnd as written
            IDbDataParameter[] values = { DB.NewDBParameter("@name", name), DB.NewDBParameter("@start", request["StartIP"]), DB.NewDBParameter("@end", request["EndIP"]),
                DB.NewDBParameter("@startnumeric", General.IPtoIPnumeric(request["StartIP"])), DB.NewDBParameter("@endnumeric", General.IPtoIPnumeric(request["EndIP"])),
                DB.NewDBParameter("@share", request["PackageShare"] ?? ""), DB.NewDBParameter("@user", request["ShareUsername"] ?? ""),
                DB.NewDBParameter("@password", password == "" ? "" : encryption.GetCipher().Encrypt(password)), DB.NewDBParameter("@hash", (object)encryption.credentialEncryptionHash ?? DBNull.Value),
                DB.NewDBParameter("@id", currentIPLocation == null ? -2 : currentIPLocation["LocationID"]) };
            if (currentIPLocation == null)
                DB.ExecuteNonQuery("INSERT INTO tsysIPLocations (LocationID, IPLocation, RealStart, RealEnd, StartIP, EndIP, PackageShare, ShareUsername, SharePassword, ShareKeyHash) " +
                    "SELECT CASE WHEN MAX(LocationID) > 0 THEN MAX(LocationID) + 1 ELSE 1 END, @name, @start, @end, @startnumeric, @endnumeric, @share, @user, @password, @hash FROM tsysIPLocations", values);
            else
                DB.ExecuteNonQuery("UPDATE tsysIPLocations SET IPLocation = @name, RealStart = @start, RealEnd = @end, StartIP = @startnumeric, EndIP = @endnumeric, PackageShare = @share, ShareUsername = @user" +
                    (password == "" ? "" : ", SharePassword = @password, ShareKeyHash = @hash") + " WHERE LocationID = @id", values);
            AuditLog.Log(currentIPLocation == null ? 2 : 1, "Saved IP location: '" + name + "'. (Asset groups)", User.Current());
        }

        /// <summary>The IP locations of the .csv that the import form (importipranges) posts in FileText: a row holds the name, start IP,
        /// end IP and, where given, the package share and its username; a first row whose start IP is no address is the header.
        /// A bad row stores none.</summary>
        static void ImportLocations(Page page)
        {
            FileUpload file = (FileUpload)page.FindControl("FileText");
            if (file == null || file.PostedFile == null || file.PostedFile.ContentLength == 0)
                throw new Exceptions.CustomException("No file selected.", "");
            if (Path.GetExtension(file.FileName).ToLower() != ".csv")
                throw new Exceptions.CustomException("Only file extensions .csv are allowed.", "");
            List<string[]> lines = General.ParseCSV(file.PostedFile.InputStream);
            var locations = new List<NameValueCollection>();
            string[] fields = { "IPLocation", "StartIP", "EndIP", "PackageShare", "ShareUsername" };
            for (int i = 0; i < lines.Count; i++)
            {
                if (i == 0 && (lines[i].Length < 2 || !RegexValidation.IPs(lines[i][1]))) continue;
                var location = new NameValueCollection();
                for (int f = 0; f < fields.Length && f < lines[i].Length; f++)
                    location[fields[f]] = lines[i][f].Trim();
                try { LocationName(location); }
                catch (Exceptions.CustomException ex) { throw new Exceptions.CustomException((i + 1) + ": " + ex.Message, ""); }
                locations.Add(location);
            }
            foreach (NameValueCollection location in locations)
                SaveLocation(location, null);
        }

        static void DeleteLocation(string name)
        {
            DB.ExecuteNonQuery("DELETE FROM tsysIPLocations WHERE IPLocation = @name AND LocationID <> -1", DB.NewDBParameter("@name", name ?? ""));
            AuditLog.Log(3, "Deleted IP location: '" + name + "'. (Asset groups)", User.Current());
        }

        static string Name(string sql, int id)
        {
            object name = DB.ExecuteScalar(sql, DB.NewDBParameter("@id", id));
            return name == null ? id.ToString() : name.ToString();
        }

        public static string GetAssetTypeByID(int id) => Name("SELECT AssetTypename FROM tsysAssetTypes WHERE AssetType = @id", id);

        public static string GetStateByID(int id) => Name("SELECT Statename FROM tblState WHERE State = @id", id);

        public static string GetDomainRoleByID(int id) => Name("SELECT Domainrolename FROM tblDomainroles WHERE Domainrole = @id", id);

        public static string GetChassisByID(int id) => Name("SELECT ChassisName FROM tsysChassisTypes WHERE ChassisType = @id", id);

        /// <summary>The type of the custom field a filter compares (19 is Custom1): 2 is a date.</summary>
        public static int GetCustomType(int compare)
        {
            object type = DB.ExecuteScalar("SELECT [Type] FROM tsysCustomNames WHERE Customname = @name", DB.NewDBParameter("@name", "Custom" + (compare - 18).ToString("00")));
            return type == null || type is DBNull ? 0 : Convert.ToInt32(type);
        }
    }
}
