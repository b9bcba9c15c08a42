/*
 * Backs a credentials edit page: each request first checks the current user for the
 * scanning-credentials permission, then passes the page's form controls by reference to a Load
 * routine.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Configuration_EditCredentials : GARTATRO.NoViewStatePage
{
    protected HtmlImage CredImage;
    protected HtmlInputHidden txtCredID;
    protected HtmlGenericControl lblType;
    protected HtmlInputText name;
    protected HtmlInputText login;
    protected HtmlInputText password2;
    protected HtmlInputText password1;
    protected HtmlForm frmEditCredentials;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningCredentials);
        
        // Because every control goes by ref, Load can reassign these fields, not only change their
        // contents.
        GARTATRO.CF.EditCredentials.Load(ref name, ref login, ref lblType, ref txtCredID, ref password1, ref password2, ref CredImage);
    }

}
