/*
 * Code-behind for the product key actions page: it declares three text boxes, a type drop-down and
 * two checkboxes. On load it checks EditLicenseKeySettings, then passes sender and event arguments
 * to ProductKeysActions.Load.
 */
using System;
using System.Web.UI.WebControls;
using GARTATRO.Enums;

public class Configuration_ProductKeys_ProductKeysActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
  /// <summary>
  /// Protected fields bind by ID to controls in the markup.
  /// </summary>
  protected System.Web.UI.WebControls.TextBox Product;
  protected System.Web.UI.WebControls.TextBox Regkey;
  protected System.Web.UI.WebControls.TextBox value;
  protected System.Web.UI.WebControls.DropDownList Type;
  protected System.Web.UI.WebControls.CheckBox Variations;
  protected System.Web.UI.WebControls.CheckBox Enabled;
  protected System.Web.UI.HtmlControls.HtmlForm Form1;
  protected System.Web.Profile.DefaultProfile Profile
  {
    get
    {
      return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
    }
  }
  protected ASP.global_asax ApplicationInstance
  {
    get
    {
      return ((ASP.global_asax)(this.Context.ApplicationInstance));
    }
  }
  protected void Page_Load(object sender, EventArgs e)
  {
    GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditLicenseKeySettings);
    // Runs after the permission check, so it sees only permitted requests.
    GARTATRO.CF.ProductKeysActions.Load(sender, e);
  }
}
