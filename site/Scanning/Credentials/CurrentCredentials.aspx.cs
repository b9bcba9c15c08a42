/*
 * Code-behind for a credentials page: on load it passes its tables, hash-error flag and count by
 * reference to a CF loader that fills them for the markup, and CheckLoginAssigned formats a login.
 */
using GARTATRO;
using System;
using System.Data;
using System.Collections.Generic;

public partial class Scanning_Credentials_CurrentCredentials : System.Web.UI.Page
{
    public DataTable credentials = new DataTable();
    public DataTable globalcredentials = new DataTable();
    public int amount = 0;

    public List<string> UniqueIps = new List<string>();
    public bool hasherror = false;
    public DataTable Uniqueipcredentials;
    public DataTable Uniquewindowscredentials;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.CF.CurrentCredentials.Load(sender, e, ref credentials, ref globalcredentials, ref hasherror, ref amount);
    }

    public string CheckLoginAssigned(string login)
    {
        // An empty login shows as a red "no login assigned" span; any other value is HTML-encoded,
        // so markup in it displays as text.
        if (login == "")
        {
            return "<span style='color: rgb(255, 0, 0);'>no login assigned</span>";
        }
        else
        {
            return Server.HtmlEncode(login);
        }
    }
}
