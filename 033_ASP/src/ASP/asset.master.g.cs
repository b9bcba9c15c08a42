// ASP.asset_master, the generated class of ~/asset.master: what none of its pieces holds (ASP/asset.master.cs: the
// constructor and the head's placeholder assethead; Books/App_Web_r2hpzrgw.cs: the head; Global.asax.cs: the page's
// placeholder assetdetail). Written from them: the control tree (the head and the page in ~/main.master's HeadContent
// and MainContent) and the page's frame (__RenderContent2): the asset's header (with its Rescan), then assetdetail.
namespace ASP {
    using System.Web;
    using System.Web.UI;

    public partial class asset_master {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(asset_master @__ctrl) {
            @__ctrl.MasterPageFile = "~/main.master";
            @__ctrl.AddContentTemplate("HeadContent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent1)));
            @__ctrl.AddContentTemplate("MainContent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlContent2)));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
        }

        // MainContent of ~/main.master: the asset's header (name, type, IP address, state, location), then the page
        private void @__RenderContent2(HtmlTextWriter __w, Control parameterContainer) {
            if (DsAsset.Rows.Count > 0) {
                System.Data.DataRow a = DsAsset.Rows[0];
                __w.Write("\r\n    <div id=\"assetMenuLeft\"></div>\r\n    <div id=\"assetheader\">\r\n        <img src=\"" + GARTATRO.General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(a["AssetTypeIcon48"]) + "\" alt=\"\"/>");
                __w.Write("\r\n        <h1 id=\"assetname\">" + HttpUtility.HtmlEncode(a["AssetName"]) + "</h1>");
                __w.Write("\r\n        <span id=\"assettype\">" + HttpUtility.HtmlEncode(a["AssetTypename"]) + "</span>");
                __w.Write("\r\n        <span id=\"assetip\">" + HttpUtility.HtmlEncode(a["IP Address"]) + "</span>");
                __w.Write("\r\n        <span id=\"assetstate\">" + HttpUtility.HtmlEncode(a["Statename"]) + "</span>");
                __w.Write("\r\n        <span id=\"assetlocation\">" + (location.Rows.Count > 0
                    ? "<a href=\"" + GARTATRO.General.PathPrefix() + "asset.aspx?AssetID=" + HttpUtility.HtmlEncode(location.Rows[0]["AssetID"]) + "\">" + HttpUtility.HtmlEncode(location.Rows[0]["AssetName"]) + "</a>"
                    : "Undefined") + "</span>");
                // the asset's Rescan (a full scan queued for its scanning server through rescan.aspx), sent by the head's script (askrescan)
                if (GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.Rescan))
                    __w.Write("\r\n        <a class=\"rescan\" href=\"" + HttpUtility.HtmlAttributeEncode(GARTATRO.General.PathPrefix() + "rescan.aspx?scantarget=" + a["AssetID"] + "&type=2&scanserver=" + HttpUtility.UrlEncode(a["Scanserver"].ToString())) + "\">Rescan</a>");
                __w.Write("\r\n    </div>\r\n    <div id=\"assetdetaildiv\">\r\n        ");
            }
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write(DsAsset.Rows.Count > 0 ? "\r\n    </div>\r\n" : "\r\n");
        }
    }
}
