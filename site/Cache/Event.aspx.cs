/*
 * The page load handler is empty, so this code-behind adds no output.
 */
using System;
using System.Web;
using System.Data.SqlClient;

public partial class Cache_Event : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
