using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;

public class user : GARTATRO.NoViewStatePage
{
    //create datatables
    public DataTable DsAdvanced = new DataTable();
    public DataTable DsBasic = new DataTable();
    public string actionpath = "";
    public DataTable dsuser = new DataTable();
    public DataTable logoncomputers = new DataTable();
    public DataTable DsAssetUserRelations = new DataTable();
    public DataTable RelationTypes = new DataTable();
    public DataTable DsADgroups = new DataTable();
    public DataTable manager = new DataTable();
    public DataTable underlings = new DataTable();
    public DataTable hduserdata = new DataTable();
    public DataTable tickets = new DataTable();
    public bool editing = false;
    public bool existsInDatabase = false;
    public int Tel;
    public bool customimg = false;

  
    protected void Page_Load(object sender, EventArgs e)
    {
        //check user permission to access user/asset (user needs read permission)
        GARTATRO.General.CheckWebsiteAccess();

        //create user/asset summary Use class Useraspx to make the actual page
        GARTATRO.WS.Useraspx.Load(sender, e, 
        //these are datatables and other objects that are used on the page, they are callled ref so they can be altered in the Class Useraspx
        ref DsAdvanced, ref DsBasic, ref actionpath, ref dsuser, ref logoncomputers, this.Page.Header, ref DsAssetUserRelations, ref existsInDatabase, ref DsADgroups, ref manager, ref underlings, ref hduserdata, ref tickets, ref customimg);

        //check editing user link and set values needed for editing mode
        if (Request["edit"] == "1")
        {
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
            editing = true;
            RelationTypes = GARTATRO.DB.ExecuteDataset("SELECT RelationTypeID, ReverseName, RelationTypeIcon16 AS iconType FROM tsysAssetRelationTypes ORDER BY Name");
        }
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return this.Context.Profile as System.Web.Profile.DefaultProfile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }
}
