// ASP.assetactions_aspx, the generated class of ~/AssetActions.aspx, which no file holds: the page class AssetActions
// (AssetActions.aspx.cs: its forms; _project/AssetActions.aspx.cs: Page_Load, hands on to GARTATRO.WS.AssetActions)
// builds its own controls, so it only registers the page at its path.
namespace ASP {
    public class assetactions_aspx : global::AssetActions {

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public assetactions_aspx() {
            this.AppRelativeVirtualPath = "~/AssetActions.aspx";
        }
    }
}
