// ASP.asset_aspx, the generated class of ~/asset.aspx: what none of its pieces holds (ASP/asset_aspx.cs: the
// constructor and the head's builder; ASP/asset_aspx.Head.cs: the head). Written from them and the master's data
// (assetmaster.DsAsset) and the page's (asset.DsGroups): the control tree (the head in ~/asset.master's assethead,
// the details in assetdetail), the details (__RenderContent2) and the session state that the user needs.
namespace ASP {
    using System.Data;
    using System.Web;
    using System.Web.UI;

    public partial class asset_aspx : System.Web.SessionState.IRequiresSessionState {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(asset_aspx @__ctrl) {
            @__ctrl.MasterPageFile = "~/asset.master";
            @__ctrl.AddContentTemplate("assethead", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent1)));
            @__ctrl.AddContentTemplate("assetdetail", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent2)));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlContent2(Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__RenderContent2));
        }

        // the asset's details: its fields, its state (changed through AssetActions.aspx?action=editcustomfield), its groups
        private void @__RenderContent2(HtmlTextWriter writer, Control container) {
            DataTable dsAsset = ((global::assetmaster)Master).DsAsset;
            if (dsAsset.Rows.Count == 0) return;
            DataRow a = dsAsset.Rows[0];
            writer.Write("\r\n    <table id=\"assetsummary\">");
            foreach (string field in new[] { "AssetName", "AssetTypename", "IP Address", "Domain", "FQDN", "Mac", "Description", "OS", "Manufacturer", "Model", "Serialnumber", "Location", "Building", "Department", "Contact", "Username", "Lastseen" }) {
                writer.Write("\r\n        <tr><td>" + HttpUtility.HtmlEncode(field) + ":</td><td id=\"" + HttpUtility.HtmlEncode(field.Replace(" ", "")) + "\">" + HttpUtility.HtmlEncode(a[field]) + "</td></tr>");
            }
            // the custom fields that have a name (the master's DsCustomNames, Custom1-20 in their order), as the edit page shows them: a date in the
            // user's date format, the others as stored
            DataTable customNames = ((global::assetmaster)Master).DsCustomNames;
            for (int i = 1; i <= 20 && i <= customNames.Rows.Count; i++) {
                string label = customNames.Rows[i - 1]["Displayname"].ToString(), value = a["Custom" + i].ToString();
                System.DateTime date;
                if (customNames.Rows[i - 1]["Type"].ToString() == "2" && System.DateTime.TryParse(value, out date)) value = date.ToString(GARTATRO.User.Current().DateFormat);
                if (label != "") writer.Write("\r\n        <tr><td>" + HttpUtility.HtmlEncode(label) + ":</td><td id=\"Custom" + i + "\">" + HttpUtility.HtmlEncode(value) + "</td></tr>");
            }
            writer.Write("\r\n        <tr><td>State:</td><td><select id=\"Statevalue\">");
            foreach (DataRow state in GARTATRO.DB.ExecuteDataset("SELECT State, Statename FROM tblState ORDER BY Statename").Rows) {
                writer.Write("<option value=\"" + HttpUtility.HtmlEncode(state["State"]) + "\"" + (state["State"].ToString() == a["State"].ToString() ? " selected=\"selected\"" : "") + ">" + HttpUtility.HtmlEncode(state["Statename"]) + "</option>");
            }
            writer.Write("</select> <a href=\"#\" class=\"btn editcustomfield\" data-assetid=\"" + HttpUtility.HtmlEncode(a["AssetID"]) + "\" data-field=\"State\" data-type=\"0\">Save</a></td></tr>");
            writer.Write("\r\n        <tr><td>Groups:</td><td id=\"assetgroups\">");
            foreach (DataRow group in DsGroups.Rows) {
                writer.Write(GARTATRO.General.GroupLink(group) + " ");
            }
            writer.Write("</td></tr>\r\n        <tr><td>Comments:</td><td><a href=\"#\" class=\"addcomment\" data-assetid=\"" + HttpUtility.HtmlEncode(a["AssetID"]) + "\">" + ((global::assetmaster)Master).CommentCount + "</a></td></tr>\r\n    </table>\r\n");
            // a location's map: its picture (or the default), on which the head's script places the pins of the assets on it
            if (a["Assettype"].ToString() == "66")
                writer.Write("\r\n    <div id=\"map\" style=\"position: relative;\"><img id=\"headimg\" alt=\"\" src=\"" + GARTATRO.General.PathPrefix() + (System.IO.File.Exists(Server.MapPath("~/assetpictures/" + a["AssetID"] + ".jpg")) ? "assetpictures/" + a["AssetID"] + ".jpg" : "images/floormap.png") + "\" /></div>\r\n");
        }
    }
}
