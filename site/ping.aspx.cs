/*
 * Passes every load of this page, with its sender and event arguments, to GARTATRO.WS.Ping.Load.
 * The page holds no state of its own and only reads the session.
 */
using GARTATRO.Models;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Sockets;
using System.Net.NetworkInformation;

public partial class ping : GARTATRO.NoViewStatePage, System.Web.SessionState.IReadOnlySessionState
{

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Ping.Load(sender, e);
    }

}
