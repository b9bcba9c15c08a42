/*
 * Calls the EditConfiguration role check on the current user, then fills the public DataTable and
 * DataRow fields that the render method reads through one ref-argument call. ConvertChecked maps
 * boolean text to a checked attribute.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;

public partial class configuration_HelpdeskEmail_Default : GARTATRO.NoViewStatePage
{
    public DataTable DsEmailAccounts;
    public DataRow DsSetup;
    public DataTable DsFilters;
    public DataTable DsTemplates;
    public DataTable DsTemplatesIncoming;
    public DataTable DsRules;
    public DataTable DsAutomaticClose;
    public DataTable scanservers;
    public bool hasherror;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.WS.HelpdeskEmail.Load(ref DsEmailAccounts, ref DsSetup, ref DsFilters, ref DsTemplates, ref DsTemplatesIncoming, ref DsRules, ref DsAutomaticClose, ref scanservers, ref hasherror);
    }

    public string ConvertChecked(string s)
    {
        bool ok = false;
        // TryParse sets ok to false for null or for text other than True or False, so for example
        // "1" returns an empty string.
        bool.TryParse(s, out ok);
        if (ok) return "checked='checked'";
        else return "";
    }
}
