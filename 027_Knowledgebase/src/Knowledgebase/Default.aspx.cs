using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LSLogger;

public partial class Knowledgebase
{
}
