/*
 * Checks scanning-target access, then passes every display field to one shared loader by reference
 * so that a single call fills them all.
 */
using System;
using System.Data;

public partial class Widgets_scanstatus : GARTATRO.BaseControl
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }

    public bool AssetRecommedation;
    public long Barsize;
    public DataTable DsScanqueue;
    public long Free;
    public bool Serverdown;
    public string Barcolor = "diskblue";
    public long Totalsize;
    public long Used;
    public bool ShowSizeWarning;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The role check runs before any scan data is gathered.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessScanningTargets);
        
        // Every field is passed by ref, so whatever the loader assigns replaces the defaults set
        // here, such as the "diskblue" bar colour.
        GARTATRO.Widgets.ScanStatus.Load(sender, e, ref Serverdown, ref Totalsize, ref Used, ref Free, ref Barsize, ref Barcolor, ref DsScanqueue, ref AssetRecommedation, ref ShowSizeWarning);
    }
}
