/*
 * Fills the markers in the posted HTML with HTML-encoded request values and the current date, then
 * writes the result to a file under Temp.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class PrintPreview : NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        User.Current().CheckUserWebsiteAccess();

        string html = Request["html"];

        StreamWriter writer;

        // With count 2, the markers x1, rc1, x2 and rc2 are each replaced by the matching request
        // field.
        for (int i = 1; i <= Int32.Parse(Request["count"]); ++i)
        {
            html = html.Replace("<--x" + i + "-->", Server.HtmlEncode(Request["x" + i]));
            html = html.Replace("<--rc" + i + "-->", Server.HtmlEncode(Request["rc" + i]));
        }

        html = html.Replace("<--tabtitle-->", Server.HtmlEncode(Request["tabtitle"]));

        html = html.Replace("<--date-->", DateTime.Now.ToShortDateString());

        // Only the file-name part of the html parameter is kept, so the file lands directly in
        // Temp.
        writer = new StreamWriter(Server.MapPath("Temp/" + Path.GetFileName(Request["html"])));

        writer.WriteLine(html);

        writer.Flush();

        writer.Close();
    }
}
