using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Configuration;

using GARTATRO;

using LicenseManager;
using System.Web.Security;


public partial class WebrolesChanges : System.Web.UI.Page
{
}
