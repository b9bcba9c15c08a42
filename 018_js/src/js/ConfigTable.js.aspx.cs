using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class js_configtable_js_aspx : System.Web.UI.Page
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
        writer.Write(GARTATRO.General.PathPrefix());
        writer.Write(GARTATRO.General.PathPrefix());

        writer.Write(GARTATRO.Tr.Do("Confirmation", GARTATRO.Tr.TranslationEncoding.JavaScript, new object[0]));
        writer.Write("\",\r\n        resizable: false,\r\n        draggable: false,\r\n     \r\n        buttons: {\r\n            \"");
        writer.Write(GARTATRO.Tr.Do("Ok", GARTATRO.Tr.TranslationEncoding.JavaScript, new object[0]));
        writer.Write("\": function () {\r\n                return true;\r\n\r\n            },\r\n            \"");
        writer.Write(GARTATRO.Tr.Do("Cancel", GARTATRO.Tr.TranslationEncoding.JavaScript, new object[0]));
    }
}
