/*
 * Adds two protected DataTable fields to the partial Maps page, so subclasses such as the page
 * markup can read them.
 */
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Configuration;

public partial class Maps : GARTATRO.Page
{
    protected DataTable assetdata;
    protected DataTable childassets;
}
