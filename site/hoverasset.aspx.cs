/*
 * Checks the current user's website access and then has GARTATRO.WS.HoverAsset.Load fill all
 * public fields and the three relation controls. Everything is passed by ref, so the work happens
 * in that one call, and the page only reads the session.
 */
using System;
using System.Data;
using System.Web.UI.HtmlControls;

public partial class hoverasset : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{
    public DataTable ItemData = new DataTable();
    public int children;
    public GARTATRO.Enums.HoverType type;
    public DataTable lastlogon = new DataTable();
    public int assetid;
    public DataTable dsAssetRelations;
    public int tasks;
    public int notes;
    public int agentnotes;
    public string[] metroimgs;
    public string lastnote = "";
    public DataTable subscribers = new DataTable();
    public int subtype;
    public int comments;
    public int docs;
    public int deploym;
    public bool showpriority;
    public bool inlocation;
    public GARTATRO.Models.Event ev;
    protected HtmlTableRow assetrelationsdiv;
    protected HtmlTableRow userrelationsdiv;
    protected System.Web.UI.WebControls.Repeater relationsrepeateruser;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The check runs before Load, so Load is reached only if it returns normally.
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        // Because these are ref arguments, Load can replace the initialized DataTables and
        // lastnote rather than only read them. dsAssetRelations and ev start out null.
        GARTATRO.WS.HoverAsset.Load(sender, e, ref ItemData, ref ev, ref children, ref type, ref lastlogon, ref assetid, ref dsAssetRelations, ref tasks, ref notes, ref agentnotes, ref metroimgs, ref lastnote, ref subscribers, ref subtype, ref assetrelationsdiv, ref userrelationsdiv, ref relationsrepeateruser, ref comments, ref docs, ref deploym, ref showpriority, ref inlocation);
    }
}
