/*
 * Page that loads license-action data into public fields for the markup and formats prices for
 * display.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using System.Data;

public partial class configuration_LicenseTracking_LicenseActions : GARTATRO.NoViewStatePage
{
    public string currentsymbol;
    public DataTable Dtresults;

    public DataTable Licensetypes;

    protected System.Web.UI.HtmlControls.HtmlForm frmlicense;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.HtmlControls.HtmlForm Form2;
    protected FileUpload fileupload;
    protected TextBox docname;
    protected TextBox doccomment;
    protected Button btnOK;
    protected System.Web.UI.HtmlControls.HtmlForm Form3;
    protected System.Web.UI.HtmlControls.HtmlForm Form4;
    protected System.Web.UI.HtmlControls.HtmlForm frmos;
    protected System.Web.UI.HtmlControls.HtmlForm Form5;
    protected System.Web.UI.HtmlControls.HtmlForm Form6;
    protected System.Web.UI.HtmlControls.HtmlForm Form7;


    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.ViewLicenseCompliance);
        
        // The permission check runs before this load, which fills the three public fields by
        // reference.
        GARTATRO.CF.LicenseActions.Load(ref currentsymbol, ref Licensetypes, ref Dtresults);        
    }

    protected string FormatCurrency(string priceString, string currencySymbol)
    {
        // Uses the current culture's currency pattern with two decimals, then strips the given
        // symbol; decimal.Parse throws on non-numeric input.
        string res = String.Format("{0:C2}", decimal.Parse(priceString)).Replace(currencySymbol, string.Empty).Trim();
        // Drops the separator and zero cents: in en-US, "12" becomes "12.00" and then "12", while
        // "12.5" stays "12.50".
        if (res.EndsWith("00"))
        {
            res = res.Substring(0, res.Length - 3);
        }
        return res;
    }
}
