using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net.Mail;

public class Configuration_Emailalerts_ServerMailOptions : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    protected TextBox SMTPserver;
    protected TextBox SMTPport;
    protected TextBox SMTPFROM;
    protected TextBox SMTPFROMDISPLAY;
    protected HtmlSelect SMTPSSL;
    protected CheckBox SMTPAuthenticate;
    protected TextBox SMTPUsername;
    protected TextBox SMTPPassword;
    protected HtmlInputCheckBox forall;
    protected PlaceHolder useforall;
    protected HtmlForm frmEmailServeroptions;

    public bool alertReports;
    public bool eventAlerts;
    public string scanserver = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        GARTATRO.CF.Emailactions.ServerMailOptionsLoad(sender, e, ref alertReports, ref eventAlerts, ref scanserver);

        int srv;
        srv = int.Parse(GARTATRO.DB.ExecuteScalar("SELECT COUNT(Servername) FROM tsysASServers").ToString());
        //Hide the checkbox in case we only have 1 scanning server
        if (srv == 1)
        {
            useforall.Visible = false;
        }
        //Check the checkbox by default in case all scanning servers have the same settings

        else if (srv == int.Parse(GARTATRO.DB.ExecuteScalar("SELECT COUNT(Servername) FROM tsysMailConfig").ToString()))
        {
            //if we only have 1 distinct result then they're all the same so check the checkbox
            if (GARTATRO.DB.ExecuteDataset("SELECT DISTINCT [SMTPserver],[SMTPport],[SMTPFrom],[SMTPFromDisplay],[SMTPAuthenticate],[SMTPUsername],[SMTPPassword],[SMTPSSL],[SMTPPasswordKeyHash] FROM [tsysMailConfig]").Rows.Count == 1)
            {
                forall.Checked = true;
            }
        }
    }
}
