/*
 * On first load, lists reports whose Sendmail is 0 or null, sorted by title; on postback, passes
 * the event to Emailactions.Addreport instead.
 */
using System;
using System.Data;
using GARTATRO;

public partial class Configuration_Emailalerts_Mailreports : GARTATRO.NoViewStatePage
{
    private DataTable _results;
    public DataTable Results { get { return _results; } }


    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        if (!IsPostBack)
        {
            // The OR catches rows where Sendmail was never set, so both 0 and NULL count as
            // unmailed.
            _results = GARTATRO.DB.ExecuteDataset("Select * From tsysreports  WHERE Sendmail=0 OR Sendmail IS NULL  ORDER BY Reporttitle", new IDbDataParameter[0]);
        }
        else
        {
            // _results is not filled on postback, so Results returns null here.
            GARTATRO.CF.Emailactions.Addreport(sender, e);
        }
    }
}
