using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class js_jquery_multifile_js_aspx : System.Web.UI.Page
{
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/javascript";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        Response.Expires = 7 * 24 * 60;
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write(GARTATRO.General.PathPrefix());
    }
}
