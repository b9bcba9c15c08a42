using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LsWebControls;
using LsExt;
using LsiUtils;

public partial class Software_ProductKeys_Default : System.Web.UI.Page
{
    
}
