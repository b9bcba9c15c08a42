/*
 * Page code-behind whose load passes the request to a shared loader, which can fill the public
 * mappings tuple through a ref argument.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GARTATRO.Models;

public partial class Scanning_Credentials_CredentialsMappings : System.Web.UI.Page
{
    public Tuple<int, Dictionary<string, CredentialMapping>> CredentialMappings;
    protected void Page_Load(object sender, EventArgs e)
    {
        // Passing by ref lets the loader assign a new tuple to the field itself.
        GARTATRO.CF.CredentialsMappings.Load(sender, e, ref CredentialMappings);
    }
}
