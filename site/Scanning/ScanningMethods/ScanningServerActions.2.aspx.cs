using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Scanning_ScanningMethods_ScanningServerActions : System.Web.UI.Page
{
}
