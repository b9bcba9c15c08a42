/*
 * Restricts the asset group actions page to users holding the EditConfiguration permission, then
 * fills all of its public data fields in a single Load call; nothing else here assigns those
 * fields, so they carry values only after Page_Load has run.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using GARTATRO;

public partial class configuration_AssetGroups_AssetgroupsActions : GARTATRO.NoViewStatePage
{
    public DataTable Filters;
    public Dictionary<int, string> FilterTypes;
    public DataRow CurrentFilter;
    public DataTable AssetTypes;
    public DataTable DomainRoles;
    public DataTable Oss;
    public DataTable States;
    public DataTable ScanServers;
    public DataTable CustomFields;
    public Dictionary<int, string> CustomNames;
    public DataTable IPLocations;
    public DataTable Chassiss;
    public DataRow CurrentIPLocation;
    public bool hasherror;
    public int count;
    protected HtmlForm Form1;
    protected TextBox groupname;
    protected HtmlForm Form2;
    protected FileUpload FileText;
    protected HtmlForm importForm;
    protected HtmlInputHidden tempSelectedOptions;
    protected HtmlForm ImportRangesAD;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        // All fifteen fields are passed as out arguments, so the language guarantees each one is
        // assigned whenever this call returns without throwing.
        GARTATRO.CF.AssetgroupsActions.Load(out Filters, out FilterTypes, out CurrentFilter, out AssetTypes, out DomainRoles, out Oss, out States,
            out ScanServers, out CustomFields, out CustomNames, out IPLocations, out Chassiss, out CurrentIPLocation, out hasherror, out count);
    }
}
