/*
 * Page class holding a public collection of integers and a load handler that does nothing.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using LsTypes;


public partial class Configuration_AssetMapping_Default : System.Web.UI.Page
{
    /// <summary>
    /// The field has no initializer, so it stays null until something assigns it.
    /// </summary>
    public IEnumerable<int> Lockeditems;

    protected void Page_Load(object sender, EventArgs e)
    {
    }

}
