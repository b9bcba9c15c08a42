/*
 * Checks the edit-configuration permission, then fills the public tables and icon list through one
 * loader call so the page markup can read them; ConvertChecked turns a stored boolean string into
 * a checkbox attribute.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO.Enums;

public partial class Configuration_AssetPages_Default : GARTATRO.NoViewStatePage
    {
    public System.IO.FileInfo[] Iconlist; public DataTable TsysCustomNames, Tsysactions, Tsysassetlinks, Tsysconfig, DsStates, CustomFieldTypes;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        GARTATRO.CF.AssetPages.Load(ref Tsysactions, ref TsysCustomNames, ref Tsysassetlinks, ref Iconlist, ref Tsysconfig, ref DsStates, ref CustomFieldTypes);
    }

    public string ConvertChecked(string s)
    {
        bool isChecked = false;
        // TryParse accepts "true" in any letter case; null, empty or other text leaves isChecked
        // false, giving an empty string.
        bool.TryParse(s, out isChecked);
        if (isChecked) return "checked='checked'";
        return "";
    }

}
