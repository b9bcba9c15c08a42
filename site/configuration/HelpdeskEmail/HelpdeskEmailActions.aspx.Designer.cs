// The controls of configuration_HelpdeskEmail_HelpdeskEmailActions, as the page compiler declares them from runat="server"
// controls: the add form's TextBoxes and CheckBoxes and the dialogs' forms, which the generated control tree
// (ASP.configuration_helpdeskemail_helpdeskemailactions_aspx) builds, and the inputs that the save handlers
// saveEmailAccount1/2/3_Click read (no control wires these handlers: the page's actions go through
// GARTATRO.CF.HelpdeskEmailActions.Load).
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class configuration_HelpdeskEmail_HelpdeskEmailActions
{
    protected TextBox displayname, address, mailserver, serverport, username, password, inboxfolders, archivefolder, ignoredfolder,
        SMTPserver, SMTPport, username2, password2;
    protected CheckBox authentication, authentication2;
    protected HtmlForm addemailaccountfrm, Form2, addtemplatefrm, frmchangetemplatetext, frmchangetemptt, frmAddRule, editrulefrm,
        autoclosefrm, autoclosetypesfrm;
    protected HtmlInputText displayname1, address1, displayname2, address2, serverport2, usernameincoming2, inboxfolders2, archivefolder2,
        ignoredfolder2, incomingmailserver2, displayname3, address3, usernameoutgoing3;
    protected HtmlInputHidden teams;
    protected HtmlInputCheckBox noincoming1, nooutgoing1, noincoming2, nooutgoing2, authenticationincoming2, nooutgoing3, authenticationoutgoing3;
    protected HtmlSelect sslincoming2, protocol2, ssloutgoing3, protocoloutgoing3;
    protected HtmlInputPassword password3;
}
