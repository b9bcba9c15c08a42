/*
 * On load, checks the current user's website access, then has GARTATRO.WS.Asset.LoadLocation fill
 * the two public tables and the offset string, passed by ref.
 */
using System;
using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
// for queries and database
using System.Data.SqlClient;
using System.Data.OleDb;


public partial class location : GARTATRO.NoViewStatePage
{

    /// <summary>
    /// Typed accessors over the base objects; each cast throws InvalidCastException if the runtime
    /// type differs.
    /// </summary>
    new protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)Context.ApplicationInstance;
        }
    }
    new public ASP.asset_master Master
    {
        get { return ((ASP.asset_master)base.Master); }
    }



    public DataTable childassets = new DataTable();
    public DataTable assetdata = new DataTable();
    /// <summary>
    /// Semicolon-separated pair that stays "0;0" unless LoadLocation assigns it.
    /// </summary>
    public string relationoffset = "0;0";
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any asset data is loaded.
        GARTATRO.User.Current().CheckUserWebsiteAccess();

        GARTATRO.WS.Asset.LoadLocation(sender, e, ref childassets, ref assetdata, ref relationoffset);

    }
}
