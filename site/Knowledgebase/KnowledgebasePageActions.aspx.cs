/*
 * Page code-behind that, on load, runs the current user's website access check and then passes the
 * same sender and event arguments to a shared load handler, while exposing typed Profile and
 * ApplicationInstance accessors and four form fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public class Knowledgebase_KnowledgebasePageActions : GARTATRO.NoViewStatePage, IRequiresSessionState {

    #region "Strongly Typed Profile"
    /// <summary>
    /// Hides the base Profile with a cast; an explicit cast throws if the context profile is
    /// another type.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }
    #endregion

    protected void Page_Load(object sender, System.EventArgs e) {
        // Runs first, so the shared handler below is reached only after this check returns.
        GARTATRO.User.Current().CheckUserWebsiteAccess();
        GARTATRO.WS.KnowledgebasePageActions.Load(sender, e);
    }

    /// <summary>
    /// ASP.NET assigns protected fields whose names match control IDs in the page markup.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlForm addkbfrm;

    protected System.Web.UI.HtmlControls.HtmlForm addkbfrm2;

    protected System.Web.UI.HtmlControls.HtmlForm altertextlanguagesfrm;

    protected System.Web.UI.HtmlControls.HtmlForm addkbtickfrm;
}
