/*
 * Base class of cache_state_aspx. Page_Load is empty, and Profile and ApplicationInstance return
 * typed views of the context's objects, or null if the cast fails.
 */
using System;
using GARTATRO.Controllers;
using GARTATRO.Models;

public partial class Cache_State : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return Context.Profile as System.Web.Profile.DefaultProfile; }
    }
    protected new ASP.global_asax ApplicationInstance
    {
        get { return Context.ApplicationInstance as ASP.global_asax; }
    }
}
