/*
 * Reads every row of TsysSerials, sorted by Product, into the public Productkeys table for the
 * page markup, but only after CheckRoleRedirect runs for EditLicenseKeySettings. ConvertChecked
 * turns a stored boolean string into a checkbox attribute.
 */
using System;
using System.Web.UI.WebControls;
using GARTATRO.Enums;

public class Software_ProductKeys_Default : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{

  public System.Data.DataTable Productkeys;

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
    Productkeys = GARTATRO.DB.ExecuteDataset("" + "SELECT * FROM TsysSerials " + "ORDER BY Product", new System.Data.IDbDataParameter[0]);
  }

  public string ConvertChecked(string s)
  {
    // bool.Parse accepts only "True" or "False" (any case); other text throws FormatException and
    // null throws ArgumentNullException.
    if (bool.Parse(s))
      return "checked='checked'";
    else
      return "";
  }
}
