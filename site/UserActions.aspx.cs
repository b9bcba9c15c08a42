/*
 * Shows a delete-user form or an image-upload form, or ends the session, chosen by the request's
 * "action" value on a non-postback request, after a permission check for EditData.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class UserActions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState {
    protected HtmlForm frmDeleteUser;
    protected FileUpload FileText;
    protected Button btnOK;
    protected HtmlForm frmUploadImg;

    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return (System.Web.Profile.DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    protected void Page_Load(object sender, EventArgs e) {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditData);
        // Both forms start hidden on every request, postbacks included, so at most one is shown,
        // and only when the page is not posted back.
        frmDeleteUser.Visible = false;
        frmUploadImg.Visible = false;
        if (!IsPostBack) {
            if (Request["action"] == "deleteuser") {
                frmDeleteUser.Visible = true;
            } else if (Request["action"] == "imgupload") {
                frmUploadImg.Visible = true;
            } else if (Request["action"] == "logout") {
                Session.Abandon();
            }
        }

        // Runs on every request, whatever the action or postback state.
        GARTATRO.WS.UserActions.Load();
    }
}
