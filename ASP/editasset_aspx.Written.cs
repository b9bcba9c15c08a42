// ASP.editasset_aspx, the generated class of ~/editasset.aspx (?new=1 adds an asset, ?AssetID=<id> edits one; logic
// GARTATRO.WS.EditAsset in the code-behind editasset): what its one piece (ASP/editasset_aspx.Head.cs: the head, its script
// mostly lost) does not hold. Written from the fields that GARTATRO.WS.EditAsset reads when the form posts back: the
// constructor, the control tree (the head in ~/asset.master's assethead, the form in assetdetail), the form itself and the
// checksum its script sends (General.ValidChecksum of the asset's unique name, as GetUniqueAssetSystemID makes it).
namespace ASP {
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;

    public partial class editasset_aspx : System.Web.SessionState.IRequiresSessionState {

        static readonly string[][] CustomFields = {
            new[] { "state", "State" }, new[] { "manufacturer", "Manufacturer" }, new[] { "model", "Model" },
            new[] { "serial", "Serialnumber" }, new[] { "location", "Location" }, new[] { "building", "Building" },
            new[] { "department", "Department" }, new[] { "branchoffice", "Branchoffice" }, new[] { "contact", "Contact" },
            new[] { "comments", "Comments" }, new[] { "barcode", "BarCode" }, new[] { "order", "OrderNumber" } };

        static readonly string[][] DateFields = {
            new[] { "purchased", "PurchaseDate" }, new[] { "warranty", "Warrantydate" }, new[] { "lastpatched", "LastPatched" },
            new[] { "lastbackup", "LastFullbackup" }, new[] { "lastimage", "LastFullimage" } };

        public editasset_aspx() {
            this.AppRelativeVirtualPath = "~/editasset.aspx";
        }

        void @__PageInspector_BeginRenderTracing(HtmlTextWriter writer, string path, int position, int length, bool literal) { }

        void @__PageInspector_EndRenderTracing(HtmlTextWriter writer) { }

        private void @__BuildControlTree(editasset_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.ResponseEncoding = "utf-8";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            @__ctrl.AddContentTemplate("assethead", new CompiledTemplateBuilder(c => c.SetRenderMethodDelegate(this.@__RenderContent1)));
            @__ctrl.AddContentTemplate("assetdetail", new CompiledTemplateBuilder(c => c.SetRenderMethodDelegate(this.@__RenderContent2)));
        }

        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }

        static string Value(DataRow asset, string column) {
            return asset == null ? "" : HttpUtility.HtmlAttributeEncode(asset[column].ToString());
        }

        void Input(HtmlTextWriter w, string name, string label, string value, string css = "") {
            Row(w, name, label, "<input type=\"text\" id=\"" + name + "\" name=\"" + name + "\" value=\"" + value + "\"" + (css == "" ? "" : " class=\"" + css + "\"") + " />");
        }

        void Row(HtmlTextWriter w, string name, string label, string field) {
            w.Write("\r\n        <tr><td><label for=\"" + name + "\">" + label + "</label></td><td>" + field + "</td></tr>");
        }

        void Select(HtmlTextWriter w, string name, string label, DataTable rows, string valueColumn, string textColumn, string selected) {
            w.Write("\r\n        <tr><td><label for=\"" + name + "\">" + label + "</label></td><td><select id=\"" + name + "\" name=\"" + name + "\">");
            foreach (DataRow row in rows.Rows) {
                string value = row[valueColumn].ToString();
                w.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"" + (value == selected ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(row[textColumn]) + "</option>");
            }
            w.Write("</select></td></tr>");
        }

        // a relation of the asset: a row as addRelationRow writes one; its .removeRelation hands its id on in removeAssetRelations or removeUserRelations
        void Relation(HtmlTextWriter w, object icon, object type, string link, object name, DataRow relation, string remove) {
            w.Write("<tr><td><img width=\"16\" height=\"16\" src=\"" + GARTATRO.General.PathPrefix() + "images/" + icon + "\" /></td><td>" + HttpUtility.HtmlEncode(type) + "</td><td colspan=\"4\" class=\"lef\"><a href=\"" + GARTATRO.General.PathPrefix() + HttpUtility.HtmlAttributeEncode(link) + "\">" + HttpUtility.HtmlEncode(name) + "</a></td><td>" +
                (relation.IsNull("StartDate") ? "" : ((DateTime)relation["StartDate"]).ToString(GARTATRO.User.Current().DateFormat)) + "</td><td>" + HttpUtility.HtmlEncode(relation["Comments"]) + "</td><td><a href=\"#\" class=\"removeRelation\" data-name=\"" + remove + "\" data-id=\"" + relation["RelationID"] + "\">Remove</a></td></tr>");
        }

        // the form: the asset's own fields (tblAssets), its custom fields (tblAssetCustom), its static groups
        private void @__RenderContent2(HtmlTextWriter w, Control parameterContainer) {
            bool isNew = Request["new"] == "1";
            DataRow asset = isNew || ((global::assetmaster)Master).DsAsset.Rows.Count == 0 ? null : ((global::assetmaster)Master).DsAsset.Rows[0];
            w.Write("\r\n    <table id=\"editassettable\" data-assetunique=\"" + Value(asset, "AssetUnique") + "\">");
            Input(w, "AssetName", "Name", Value(asset, "AssetName"));
            // a location (type 66, which EditAsset.Load leaves out of the types) keeps its type
            if (asset != null && asset["Assettype"].ToString() == "66") w.Write("\r\n        <tr><td>Type</td><td>Location<input type=\"hidden\" id=\"Assettype\" name=\"Assettype\" value=\"66\" /></td></tr>");
            else Select(w, "Assettype", "Type", DsAssetTypes, "AssetType", "AssetTypename", asset == null ? "-1" : asset["Assettype"].ToString());
            Input(w, "IPAddress", "IP Address", Value(asset, "ipaddress"));
            Input(w, "macaddress", "MAC Address", Value(asset, "Mac"));
            Input(w, "domain", "Domain", Value(asset, "Domain"));
            Input(w, "description", "Description", Value(asset, "Description"));
            Select(w, "scanserver", "Scanserver", DsScanservers, "Servername", "Servername", asset == null ? "" : asset["Scanserver"].ToString());
            Select(w, "state", "State", DsStatelist, "State", "Statename", asset == null ? "1" : asset["State"].ToString());
            foreach (string[] field in CustomFields) {
                if (field[0] != "state") Input(w, field[0], field[1], Value(asset, field[1]));
            }
            foreach (string[] field in DateFields) {
                Input(w, field[0], field[1], asset == null || asset.IsNull(field[1]) ? "" : ((DateTime)asset[field[1]]).ToString(GARTATRO.User.Current().DateFormat), "datepicker");
            }
            // each custom field as its type asks, as the save reads it back: a checkbox ticked for "yes", a date in the user's date
            // format, a list or radio buttons of its [Values] (comma separated, as the assets list's Mass Edit offers them; a stored
            // value that is none of them stays offered), a text area
            DataTable customNames = GARTATRO.DB.ExecuteDataset("SELECT Customname, Displayname, Type, [Values] FROM tsysCustomNames");
            for (int i = 1; i <= 20; i++) {
                DataRow[] found = customNames.Select("Customname = 'Custom" + i.ToString("00") + "'");
                DataRow custom = found.Length == 0 ? null : found[0];
                string label = custom == null ? "" : custom["Displayname"].ToString(), name = "customfield" + i, value = asset == null ? "" : asset["Custom" + i].ToString(), field = "";
                label = label == "" ? "Custom" + i : HttpUtility.HtmlEncode(label);
                if (custom == null) { Input(w, name, label, HttpUtility.HtmlAttributeEncode(value)); continue; }
                var choices = new System.Collections.Generic.List<string>(custom["Values"].ToString().Split(','));
                if (!choices.Contains(value)) choices.Insert(0, value);
                DateTime date;
                switch ((GARTATRO.Enums.CustomFieldType)Convert.ToInt32(custom["Type"])) {
                    case GARTATRO.Enums.CustomFieldType.Date:
                        Input(w, name, label, DateTime.TryParse(value, out date) ? date.ToString(GARTATRO.User.Current().DateFormat) : "", "datepicker");
                        break;
                    case GARTATRO.Enums.CustomFieldType.Checkbox:
                        Row(w, name, label, "<input type=\"checkbox\" id=\"" + name + "\" name=\"" + name + "\"" + (value == "yes" ? " checked=\"checked\"" : "") + " />");
                        break;
                    case GARTATRO.Enums.CustomFieldType.Textarea:
                        Row(w, name, label, "<textarea id=\"" + name + "\" name=\"" + name + "\" rows=\"3\" cols=\"30\">" + HttpUtility.HtmlEncode(value) + "</textarea>");
                        break;
                    case GARTATRO.Enums.CustomFieldType.Combobox:
                        foreach (string choice in choices) field += "<option value=\"" + HttpUtility.HtmlAttributeEncode(choice) + "\"" + (choice == value ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(choice) + "</option>";
                        Row(w, name, label, "<select id=\"" + name + "\" name=\"" + name + "\">" + field + "</select>");
                        break;
                    case GARTATRO.Enums.CustomFieldType.Radiobuttons:
                        foreach (string choice in choices) if (choice != "") field += "<label><input type=\"radio\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(choice) + "\"" + (choice == value ? " checked=\"checked\"" : "") + " /> " + HttpUtility.HtmlEncode(choice) + "</label> ";
                        Row(w, name, label, field);
                        break;
                    default:
                        Input(w, name, label, HttpUtility.HtmlAttributeEncode(value));
                        break;
                }
            }
            // the picture: uploaded in #imgUpload's dialog (AssetActions.aspx?action=imgupload&assetid=, the page's script adds a new
            // asset's tempid), kept by the save, removed by #assetPictureDelete's link
            string prefix = GARTATRO.General.PathPrefix(), id = asset == null ? "" : asset["AssetID"].ToString();
            bool picture = id != "" && System.IO.File.Exists(Server.MapPath("~/assetpictures/" + id + ".jpg"));
            w.Write("\r\n        <tr><td>Picture</td><td><a href=\"" + prefix + (picture ? "Thumbnail.aspx?assetid=" + id + "&amp;size=400" : "images/nopicture.png") + "\" rel=\"lightbox\"><img id=\"assetPicture\" src=\"" + (picture ? prefix + "Thumbnail.aspx?assetid=" + id + "&amp;size=100" : "") + "\" /></a>" +
                " <span id=\"assetPictureDelete\">" + (picture ? "<a href=\"#\" class=\"deletePicture\">Remove</a>" : "") + "</span> <a id=\"imgUpload\" href=\"" + prefix + "AssetActions.aspx?action=imgupload&amp;assetid=" + id + "\">Upload picture</a></td></tr>");
            // the relations: the asset's own (the master's), each with its .removeRelation, and the fields addRelationRow reads
            w.Write("\r\n        <tr><td>Relations</td><td><table id=\"relationsTable\">");
            foreach (DataRow r in ((global::assetmaster)Master).DsAssetRelationsParents.Rows) Relation(w, r["iconParent"], r["Type"], "asset.aspx?AssetID=" + r["ParentAssetID"], r["ParentAssetName"], r, "removeAssetRelations");
            foreach (DataRow r in ((global::assetmaster)Master).DsAssetRelationsChildren.Rows) Relation(w, r["iconChild"], r["Type"], "asset.aspx?AssetID=" + r["ChildAssetID"], r["ChildAssetName"], r, "removeAssetRelations");
            foreach (DataRow r in ((global::assetmaster)Master).DsUserRelations.Rows) Relation(w, "user16.png", r["Type"], "user.aspx?username=" + HttpUtility.UrlEncode(r["Username"].ToString()) + "&userdomain=" + HttpUtility.UrlEncode(r["Userdomain"].ToString()), r["User"], r, "removeUserRelations");
            w.Write("</table>\r\n            <img id=\"addAssetRelationTypeIcon\" src=\"" + prefix + "images/relationalmapping.png\" /><select id=\"addAssetRelationTypeSelect\">");
            // an option's text names the relation where this asset is the child, its data-reverse where it is the parent (as the asset's page lists them)
            foreach (DataRow type in DsRelationTypes.Rows) w.Write("<option value=\"" + type["RelationTypeID"] + "\" data-reverse=\"" + HttpUtility.HtmlAttributeEncode(type["ReverseName"].ToString()) + "\">" + HttpUtility.HtmlEncode(type["Name"]) + "</option>");
            w.Write("</select> <img id=\"addAssetRelationIcon\" src=\"" + prefix + "images/hand-point.png\" /><input type=\"text\" id=\"addAssetRelationParentName\" readonly=\"readonly\" />" +
                "<input type=\"hidden\" id=\"addAssetRelationParentSelect\" /><input type=\"hidden\" id=\"addAssetRelationHiddenIcon\" /> <a href=\"#\" id=\"addAssetRelationClear\">Clear</a>" +
                "<br /><a href=\"#\" id=\"addParentRelation\">Add parent asset</a> <a href=\"#\" id=\"addChildRelation\">Add child asset</a> <a href=\"#\" id=\"addAssetRelationUserSelect\">Add user</a></td></tr>");
            w.Write("\r\n        <tr><td>Groups</td><td>");
            foreach (DataRow group in DsGroups.Rows) {
                w.Write("<label><input type=\"checkbox\" name=\"assetgroupsavailable\" value=\"" + group["AssetGroupID"] + "\" /> Remove from " + HttpUtility.HtmlEncode(group["AssetGroup"]) + "</label><br />");
            }
            foreach (DataRow group in DsAllGroups.Rows) {
                w.Write("<label><input type=\"checkbox\" name=\"assetgroups\" value=\"" + group["AssetGroupID"] + "\" /> Add to " + HttpUtility.HtmlEncode(group["AssetGroup"]) + "</label><br />");
            }
            // a new asset's tempid, under which its picture waits for the save: a number (imgupload int.Parses it) that no asset's id is
            w.Write("</td></tr>\r\n    </table>\r\n    <input type=\"hidden\" name=\"tempid\" value=\"" + (isNew ? "-" + new Random().Next(1, int.MaxValue) : "") + "\" />");
            w.Write("\r\n    <input type=\"hidden\" name=\"chksm\" id=\"chksm\" />\r\n    <input type=\"submit\" value=\"Save\" />" + (isNew ? "" : " <input type=\"button\" id=\"deleteasset\" value=\"Delete\" />"));
            // the checksum of the asset's unique name: the stored one for an edit, else the one GetUniqueAssetSystemID makes
            w.Write("\r\n    <script type=\"text/javascript\">\r\n        document.getElementById('" + Page.Form.ClientID + "').onsubmit = function () {\r\n" +
                "            var f = this, v = document.getElementById('editassettable').getAttribute('data-assetunique');\r\n" +
                "            if (v == '') v = f.Assettype.value == '-1' ? f.domain.value + '\\\\' + f.AssetName.value + '\\\\1' : f.macaddress.value != '' ? f.macaddress.value.toUpperCase() : f.IPAddress.value + '\\\\1';\r\n" +
                "            var d = ''; for (var i = 0; i < v.length; i++) d += v.charCodeAt(i);\r\n" +
                "            var s = String(parseFloat(d) / 15).toUpperCase().replace(/[.,]/g, ''); f.chksm.value = s.length > 10 ? s.substring(0, 10) : s;\r\n" +
                "        };\r\n    </script>\r\n");
        }
    }
}
