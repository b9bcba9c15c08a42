/*
 * Code-behind for the email alerts configuration page. It first checks that the user has
 * configuration-edit permission, then fills the public tables and scan server name through one
 * load call. Its helpers turn boolean strings into checkbox attributes or icon markup.
 */
using System;
using System.Data;
using GARTATRO;

public partial class Configuration_Emailalerts_Default : GARTATRO.NoViewStatePage
{

    public string Scanserver = "";
    public DataTable Mailgroups;
    public DataTable Reports;
    public DataTable Servers;
    public DataTable TsysEventAlerts;
    public DataTable ReportSchedules;
    public DataTable MailConfig;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        GARTATRO.CF.EmailAlerts.Load(ref TsysEventAlerts, ref Reports, ref Mailgroups, ref Servers, ref Scanserver, ref ReportSchedules, ref MailConfig);

    }

    public string ConvertChecked(string b)
    {
        bool val = false;

        // If the input is null or not a boolean, TryParse leaves val false, so the result is an
        // empty string.
        bool.TryParse(b, out val);

        if (val)
        {
            return "checked='checked'";
        }

        return "";
    }

    public string GetImgRep(string b)
    {
        // Unlike ConvertChecked, bool.Parse throws on null or non-boolean text.
        if (bool.Parse(b))
        {
            return "<img src='../../images/rep.png' />";
        }

        return "";
    }

    public string GetImgAl(string b)
    {
        if (bool.Parse(b))
        {
            return "<img src='../../images/event.png' />";
        }

        return "";
    }

}
