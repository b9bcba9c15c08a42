// events: the code-behind of ~/events.aspx (ASP.events_aspx, in ~/asset.master), which no file holds. Written from what the
// generated class reads: the asset's Windows event log entries (tblNtlog and its tblNtlogSource, tblNtlogFile, tblNtlogUser,
// tblNtlogMessage) newest first, reclength at a time from start, of one source (recsource, ?source=) or of all, and the
// drop-down list source of the asset's event sources ("All sources" first). The master checks the AssetID.
using System;
using System.Data;
using System.Web.UI.WebControls;
using GARTATRO;

public class events : GARTATRO.NoViewStatePage
{
    protected DropDownList source;

    public DataTable DsEvents;
    public int start = 0;
    public int reclength = 50;
    public string recsource = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        int assetid = int.Parse(Request["AssetID"]);
        int.TryParse(Request["start"], out start);
        if (start < 0) start = 0;
        recsource = Request["source"] ?? "";

        source.Items.Add("All sources");
        foreach (DataRow row in DB.ExecuteDataset(@"SELECT DISTINCT tblNtlogSource.Sourcename FROM tblNtlog INNER JOIN tblNtlogSource ON tblNtlog.SourcenameID = tblNtlogSource.SourcenameID
            WHERE tblNtlog.AssetID = @assetid ORDER BY tblNtlogSource.Sourcename", true, DB.NewDBParameter("@assetid", assetid)).Rows)
        {
            source.Items.Add(row["Sourcename"].ToString());
        }
        if (source.Items.FindByValue(recsource) != null) source.SelectedValue = recsource;

        string q = @"SELECT tblNtlog.TimeGenerated, tblNtlog.Eventtype, tblNtlog.Eventcode, tblNtlogSource.Sourcename, tblNtlogFile.Logfile,
            COALESCE(tblNtlogUser.Loguser, N'') AS [User], tblNtlogMessage.Message FROM tblNtlog
            INNER JOIN tblNtlogSource ON tblNtlog.SourcenameID = tblNtlogSource.SourcenameID
            LEFT OUTER JOIN tblNtlogFile ON tblNtlog.LogfileID = tblNtlogFile.LogfileID
            LEFT OUTER JOIN tblNtlogUser ON tblNtlog.LoguserID = tblNtlogUser.LoguserID
            LEFT OUTER JOIN tblNtlogMessage ON tblNtlog.MessageID = tblNtlogMessage.MessageID
            WHERE tblNtlog.AssetID = @assetid" + (recsource != "" ? " AND tblNtlogSource.Sourcename = @source" : "") + " ORDER BY tblNtlog.TimeGenerated DESC";
        DsEvents = DB.ExecuteDataset(q, start, reclength, true, DB.NewDBParameter("@assetid", assetid), DB.NewDBParameter("@source", recsource));
    }
}
