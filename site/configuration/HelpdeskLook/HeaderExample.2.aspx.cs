using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using RalvorixNET;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RalvorixKeys_;

public partial class configuration_HelpdeskLook_HeaderExample : System.Web.UI.Page
{

}
