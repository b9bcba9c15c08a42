/*
 * Base page for the source cache view; with Page_Load empty, the derived page produces the output.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Controllers;
using GARTATRO.Models;

public partial class Cache_Source : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
