using System;

public class RemoveTab : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    #region Properties

    /// <summary> 
    /// Gets the application's <see cref="P:HttpApplication.Profile">Profile</see> object.
    /// </summary>
    /// <value>
    /// An HttpProfile object representing the user's <see cref="P:HttpApplication.Profile">Profile</see> properties.
    /// </value>
    protected System.Web.Profile.DefaultProfile Profile
    {
      get
      {
        return (global::System.Web.Profile.DefaultProfile)Context.Profile;
      }
    }

    /// <summary>
    /// Gets the instance of the <see cref="P:HttpContext.ApplicationInstance">ApplicationInstance</see> <see cref="T:System.Web.HttpApplication">HttpApplication</see> in the HTTP pipeline.
    /// </summary>
    /// <value>
    /// An <see cref="T:System.Web.HttpApplication">HttpApplication</see> that represents the current <see cref="P:HttpContext.ApplicationInstance">ApplicationInstance</see> that is processing a Web request.
    /// </value>
    protected global::ASP.global_asax ApplicationInstance
    {
      get
      {
        return (global::ASP.global_asax)Context.ApplicationInstance;
      }
    }
#endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        ; GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess); GARTATRO.WS.RemoveTab.Load(sender, e);
    }
}
