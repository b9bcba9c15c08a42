/*
 * Streams the license export to users allowed to edit configuration, bypassing normal page
 * rendering.
 */
using System.Data.SqlServerCe;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public class exportlicenses : System.Web.UI.Page {
    protected override void FrameworkInitialize() {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    /// <summary>
    /// base.Render is never called, so the response holds only what these two calls write, with the
    /// permission check running before the export.
    /// </summary>
    protected override void Render(HtmlTextWriter writer) {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        General.ExportLicense();
    }
}
