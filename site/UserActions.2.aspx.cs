/*
 * Shows one of two hidden forms, or ends the session, based on the "action" request value. Both
 * forms are hidden on every load, and only a first (non-postback) request can reveal one, so a
 * postback always renders with both hidden.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Net.Mail;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GARTATRO;

public partial class UserActions : GARTATRO.Page {
    protected void Page_Load(object sender, EventArgs e) {
        frmDeleteUser.Visible = false;
        frmUploadImg.Visible = false;
        if (!IsPostBack) {
            // An unrecognised or missing action leaves both forms hidden and the session intact.
            if (Request["action"] == "deleteuser") {
                frmDeleteUser.Visible = true;
            } else if (Request["action"] == "imgupload") {
                frmUploadImg.Visible = true;
            } else if (Request["action"] == "logout") {
                // Abandoning the session logs the user out; no form is shown for this action.
                Session.Abandon();
            }
        }
    }
}
