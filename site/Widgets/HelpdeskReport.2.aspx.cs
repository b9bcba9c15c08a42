using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using RalvorixUtils;
using System.Linq.Expressions;

public partial class Widgets_HelpdeskReport : System.Web.UI.Page
{
}
