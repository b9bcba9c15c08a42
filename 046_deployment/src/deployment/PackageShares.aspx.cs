using System.Web.UI;
using System.Web.UI.WebControls;

using GARTATRO;

public partial class deployment_PackageShares : System.Web.UI.Page
{
}
