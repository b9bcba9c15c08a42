/*
 * Base class of cache_credentialmapping_aspx. Page_Load does nothing, and Profile and
 * ApplicationInstance are typed casts of the context objects that return null when the type does
 * not match.
 */
using System;
using GARTATRO.Models;
using GARTATRO.Controllers;

public partial class Cache_CredentialMapping : System.Web.UI.Page
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return Context.Profile as System.Web.Profile.DefaultProfile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return Context.ApplicationInstance as ASP.global_asax; }
    }
    
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
