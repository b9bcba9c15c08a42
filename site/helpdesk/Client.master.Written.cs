// helpdesk_Client, the code-behind of ~/helpdesk/Client.master: the fields its generated master reads, which its only copy
// (Client.master.cs) does not hold, filled as GARTATRO.WS.ClientMaster.Init fills them.
using System;
using System.Collections.Generic;
using System.Data;

public partial class helpdesk_Client
{
    public DataTable hdheader;
    public string hdlogo = "";
    public DataTable user;
    public Dictionary<int, GARTATRO.Models.HDShortcut> hdshortcuts;
    public DataTable hdSettings;
    public GARTATRO.WS.Exclude.JsHelpdeskCache hdcache;

    protected void Page_Init(object sender, EventArgs e)
    {
        GARTATRO.WS.ClientMaster.Init(sender, e, ref hdheader, ref hdlogo, ref user, ref hdshortcuts, ref hdSettings, ref hdcache);
    }
}
