// The controls of configuration_HelpdeskEmail_HelpdeskEmailActions that its save handlers (saveEmailAccount1/2/3_Click) read,
// as the page compiler declares them from runat="server" controls. The markup laid out (HelpdeskEmailActions.aspx) holds
// none of them and wires no handler: the page's actions go through GARTATRO.CF.HelpdeskEmailActions.Load.
using System.Web.UI.HtmlControls;

public partial class configuration_HelpdeskEmail_HelpdeskEmailActions
{
    protected HtmlInputText displayname1, address1, displayname2, address2, serverport2, usernameincoming2, inboxfolders2, archivefolder2,
        ignoredfolder2, incomingmailserver2, displayname3, address3, SMTPserver, SMTPport, usernameoutgoing3;
    protected HtmlInputHidden teams;
    protected HtmlInputCheckBox noincoming1, nooutgoing1, noincoming2, nooutgoing2, authenticationincoming2, nooutgoing3, authenticationoutgoing3;
    protected HtmlSelect sslincoming2, protocol2, ssloutgoing3, protocoloutgoing3;
    protected HtmlInputPassword password2, password3;
}
