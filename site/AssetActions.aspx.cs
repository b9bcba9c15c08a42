/*
 * Turns off client and proxy caching, extends the script timeout, and then passes fileup and
 * txtdocname to GARTATRO.WS.AssetActions.Load, which sets comment and may replace
 * CustomFieldValues.
 */
using System;
using System.Web.UI;
using System.Data;
using System.Security.Cryptography;

public partial class AssetActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable CustomFieldValues = new DataTable();
    public string comment;
    

    protected void Page_Load(object sender, EventArgs e)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;
        Server.ScriptTimeout = 600;
        

        GARTATRO.WS.AssetActions.Load(sender, e, fileup, txtdocname, out comment, ref CustomFieldValues);
    }
}
