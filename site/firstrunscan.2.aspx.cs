/*
 * Writes an HTML fragment giving the scan status: a red unavailable notice, a scanning image for
 * an active or queued scan, or an idle image. The rel attribute is 1 while scanning or queued, and
 * 0 otherwise.
 */
using Lansweeper;
using GARTATRO;
using GARTATRO.Enums;

public partial class scanstatus : GARTATRO.NoViewStatePage
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        GARTATRO.General.CheckWebsiteAccess();
        // These three headers turn off caching, so each request shows the current state.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        if (Serverdown == false)
        {
            if (Inprogress == true)
            {
    Response.Write("\n<img src=\"" + General.PathPrefix() + "images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Scan in progress\n  \n   ");
            }
            else
            {
                // The queue position is tested through its string form, so only a value that
                // prints as 0 counts as idle.
                if (Placeinqueue.ToString() != "0")
                {
                    Response.Write("\n  <img src=\"" + General.PathPrefix() + "images/scanning.gif\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"1\"/> Queued: " + System.Web.HttpUtility.HtmlEncode((object)Placeinqueue) + "\n      ");

                }
                else
                {
                    Response.Write("\n      <img src=\"" + General.PathPrefix() + "images/idle.png\" width=\"16\" height=\"11\" id=\"scanimage\" rel=\"0\"/>");
                }
            }


        }
        else
        {
            Page.Response.Write("<span class=\"rred\" rel=\"0\">Scanserver unavailable</span>");
        }
    }
    
}
