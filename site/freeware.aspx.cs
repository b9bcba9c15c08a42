/*
 * Renders a fixed "License required" box and fills its inner cell by running incfreeware.aspx
 * inside the same request. View state and event validation are off because the page has no
 * controls or postbacks.
 */
using System.Web;
using System.Web.UI;
using GARTATRO;

public class freeware : System.Web.UI.Page {
    protected override void FrameworkInitialize() {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer) {
        writer.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\" class=\"boxg\">\n  <tr>\n    <td class=\"mhead\" ><img src=\"");
        // The prefix is written just before "images/premium.png" so the icon URL resolves relative
        // to the site root rather than the current path.
        writer.Write(General.PathPrefix());
        writer.Write("images/premium.png\" width=\"16\" height=\"16\" align=\"absbottom\" /> License required</td>\n  </tr>\n  <tr>\n    <td><div class=\"mcontent0\">\n        <table width=\"100%\" border=\"0\" cellspacing=\"8\" cellpadding=\"2\">\n          <tr>\n            <td>");
        // Server.Execute runs the other page in this request, keeping the same request context,
        // and supplies the content of the inner table cell.
        Server.Execute("incfreeware.aspx");
        writer.Write("</td>\n          </tr>\n        </table>\n    </div></td>\n  </tr>\n</table>\n");
    }
}
