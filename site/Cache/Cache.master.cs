/// <summary>
/// Master page that blocks access to its content pages: on load it sends the browser to
/// default.aspx under the site's path prefix unless the hidden-cache setting is switched on.
/// </summary>
public class Cache_Cache : System.Web.UI.MasterPage {
    
    protected System.Web.UI.WebControls.ContentPlaceHolder ContentPlaceHolder1;
    
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    protected void Page_Load(object sender, System.EventArgs e) {
        // Only the exact string "1" lets the page render; a missing key reads as null and
        // redirects too.
        if ((System.Configuration.ConfigurationManager.AppSettings["ShowHiddenCache"] != "1")) {
            System.Web.HttpContext.Current.Response.Redirect((GARTATRO.General.PathPrefix() + "default.aspx"));
        }
    }
}
