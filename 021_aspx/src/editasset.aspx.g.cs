// ASP.editasset_aspx, the generated class of ~/editasset.aspx (?new=1 adds an asset, ?AssetID=<id> edits one; logic
// GARTATRO.WS.EditAsset in the code-behind editasset): what its one piece (App_Web_jgrb1rzn.2.cs: the head, its script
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

        void Input(HtmlTextWriter w, string name, string label, string value) {
            w.Write("\r\n        <tr><td><label for=\"" + name + "\">" + label + "</label></td><td><input type=\"text\" id=\"" + name + "\" name=\"" + name + "\" value=\"" + value + "\" /></td></tr>");
        }

        void Select(HtmlTextWriter w, string name, string label, DataTable rows, string valueColumn, string textColumn, string selected) {
            w.Write("\r\n        <tr><td><label for=\"" + name + "\">" + label + "</label></td><td><select id=\"" + name + "\" name=\"" + name + "\">");
            foreach (DataRow row in rows.Rows) {
                string value = row[valueColumn].ToString();
                w.Write("<option value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"" + (value == selected ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(row[textColumn]) + "</option>");
            }
            w.Write("</select></td></tr>");
        }

        // the form: the asset's own fields (tblAssets), its custom fields (tblAssetCustom), its static groups
        private void @__RenderContent2(HtmlTextWriter w, Control parameterContainer) {
            bool isNew = Request["new"] == "1";
            DataRow asset = isNew || ((global::assetmaster)Master).DsAsset.Rows.Count == 0 ? null : ((global::assetmaster)Master).DsAsset.Rows[0];
            w.Write("\r\n    <table id=\"editassettable\" data-assetunique=\"" + Value(asset, "AssetUnique") + "\">");
            Input(w, "AssetName", "Name", Value(asset, "AssetName"));
            Select(w, "Assettype", "Type", DsAssetTypes, "AssetType", "AssetTypename", asset == null ? "-1" : asset["Assettype"].ToString());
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
                Input(w, field[0], field[1], asset == null || asset.IsNull(field[1]) ? "" : ((DateTime)asset[field[1]]).ToString(GARTATRO.User.Current().DateFormat));
            }
            DataTable customNames = GARTATRO.DB.ExecuteDataset("SELECT Customname, Displayname FROM tsysCustomNames");
            for (int i = 1; i <= 20 && i <= customNames.Rows.Count; i++) {
                string label = customNames.Rows[i - 1]["Displayname"].ToString();
                Input(w, "customfield" + i, label == "" ? "Custom" + i : HttpUtility.HtmlEncode(label), Value(asset, "Custom" + i));
            }
            w.Write("\r\n        <tr><td>Groups</td><td>");
            foreach (DataRow group in DsGroups.Rows) {
                w.Write("<label><input type=\"checkbox\" name=\"assetgroupsavailable\" value=\"" + group["AssetGroupID"] + "\" /> Remove from " + HttpUtility.HtmlEncode(group["AssetGroup"]) + "</label><br />");
            }
            foreach (DataRow group in DsAllGroups.Rows) {
                w.Write("<label><input type=\"checkbox\" name=\"assetgroups\" value=\"" + group["AssetGroupID"] + "\" /> Add to " + HttpUtility.HtmlEncode(group["AssetGroup"]) + "</label><br />");
            }
            w.Write("</td></tr>\r\n    </table>\r\n    <input type=\"hidden\" name=\"tempid\" value=\"" + (isNew ? Guid.NewGuid().ToString("N") : "") + "\" />");
            w.Write("\r\n    <input type=\"hidden\" name=\"chksm\" id=\"chksm\" />\r\n    <input type=\"submit\" value=\"Save\" />");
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
