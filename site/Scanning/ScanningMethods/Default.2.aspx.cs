public partial class Scanning_ScanningMethods_ScanServer : System.Web.UI.Page
{

    /// <summary>
    /// Protected, so the markup page class deriving from this one can read it.
    /// </summary>
    protected bool licensedAssets = false;
}
