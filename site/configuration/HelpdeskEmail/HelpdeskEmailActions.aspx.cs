/*
 * Edits one helpdesk email account, chosen by the "id" request value, across three tabs: general,
 * incoming and outgoing settings. Page loading is handed off to
 * GARTATRO.CF.HelpdeskEmailActions.Load. Each save handler writes its own tab's controls into the
 * account's htblemailaccounts row with parameterized SQL and stamps the current time and logged-on
 * user. It then redirects back to this page with the saved tab's number, so the user returns to
 * the tab they just saved. The general save also replaces the account's alias rows.
 */
using System;
using GARTATRO;

public partial class configuration_HelpdeskEmail_HelpdeskEmailActions : System.Web.UI.Page
{
    #region general settings

    protected void Page_Load(object sender, EventArgs e)
    {
        // All load-time work, including filling the controls the save handlers later read, happens
        // in this call with the page's own sender and event arguments.
        GARTATRO.CF.HelpdeskEmailActions.Load(sender, e);
    }

    protected void saveEmailAccount1_Click(object sender, EventArgs e)
    {
        // Stores the general tab's fields, including the team ids and both the no-incoming and
        // no-outgoing flags from the tab 1 checkboxes.
        GARTATRO.DB.ExecuteNonQuery("UPDATE htblemailaccounts SET displayname=@p1, address=@p2, teamids=@p3, modifieddatetime=@p4, modifieduserid=@p5, noincoming=@p6, nooutgoing=@p7 WHERE accountid=@p8",
            GARTATRO.DB.NewDBParameter("@p1", displayname1.Value),
            GARTATRO.DB.NewDBParameter("@p2", address1.Value),
            GARTATRO.DB.NewDBParameter("@p3", teams.Value),
            GARTATRO.DB.NewDBParameter("@p4", DateTime.Now),
            GARTATRO.DB.NewDBParameter("@p5", GARTATRO.Security.LoggedOnUser),
            GARTATRO.DB.NewDBParameter("@p6", noincoming1.Checked),
            GARTATRO.DB.NewDBParameter("@p7", nooutgoing1.Checked),
            GARTATRO.DB.NewDBParameter("@p8", Request["id"]));

        // Aliases are replaced as a whole rather than merged: every existing alias row for the
        // account is deleted first, so any alias missing from the posted form disappears.
        GARTATRO.DB.ExecuteNonQuery("DELETE FROM htblemailaccountaliases WHERE accountid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
        // New aliases are inserted only when at least one of the noincoming2 and nooutgoing2
        // checkboxes is unchecked; when both are checked, the account is left with no aliases. The
        // loop count comes from the posted aliasteller1 value, so a count of 2 reads
        // aliasemailname0/aliasemail0 and aliasemailname1/aliasemail1.
        if ((!noincoming2.Checked) || (!nooutgoing2.Checked))
            for (int i = 0; i < Utils.MakeInt(Request["aliasteller1"]); i++)
            {                
                // I don't want an empty alias
                if (Utils.MakeString(Request["aliasemailname" + i]) != "" && Utils.MakeString(Request["aliasemail" + i]) != "")
                {
                    // Both the created and modified stamps get the same current time and user,
                    // since each alias row is newly inserted.
                    GARTATRO.DB.ExecuteNonQuery("INSERT into htblemailaccountaliases (accountid, displayname, email, createddatetime, createduserid, modifieddatetime, modifieduserid) VALUES (@p1, @p2, @p3, @p4, @p5, @p6, @p7)",
                        GARTATRO.DB.NewDBParameter("@p1", Request["id"]),
                        GARTATRO.DB.NewDBParameter("@p2", Request["aliasemailname" + i]),
                        GARTATRO.DB.NewDBParameter("@p3", Request["aliasemail" + i]),
                        GARTATRO.DB.NewDBParameter("@p4", DateTime.Now),
                        GARTATRO.DB.NewDBParameter("@p5", GARTATRO.Security.LoggedOnUser),
                        GARTATRO.DB.NewDBParameter("@p6", DateTime.Now),
                        GARTATRO.DB.NewDBParameter("@p7", GARTATRO.Security.LoggedOnUser));
                }
            }
        // Reopens the page on the general tab.
        Response.Redirect("HelpdeskEmailActions.aspx?id=" + Request["id"] + "&tab=1");
    }

    #endregion

    #region incoming settings

    protected void saveEmailAccount2_Click(object sender, EventArgs e)
    {
        // Stores the incoming settings, encrypting the password with Mailer.EncryptString before
        // it is written. The trashfolder column takes the value of the ignoredfolder2 control.
        GARTATRO.DB.ExecuteNonQuery("UPDATE htblemailaccounts SET displayname=@p1, address=@p2, noincoming=@p3, serverport=@p4, authenticationincoming=@p5, usernameincoming=@p6, sslincoming=@p7, inboxfolders=@p8, archivefolder=@p9, trashfolder=@p10, protocol=@p11, modifieddatetime=@p12, modifieduserid=@p13, incomingmailserver=@p14, passwordincoming=@p15 WHERE accountid=@p16",
            GARTATRO.DB.NewDBParameter("@p1", displayname2.Value),
            GARTATRO.DB.NewDBParameter("@p2", address2.Value),
            GARTATRO.DB.NewDBParameter("@p3", noincoming2.Checked),
            GARTATRO.DB.NewDBParameter("@p4", serverport2.Value),
            GARTATRO.DB.NewDBParameter("@p5", authenticationincoming2.Checked),
            GARTATRO.DB.NewDBParameter("@p6", usernameincoming2.Value),
            GARTATRO.DB.NewDBParameter("@p7", sslincoming2.Value),
            GARTATRO.DB.NewDBParameter("@p8", inboxfolders2.Value),
            GARTATRO.DB.NewDBParameter("@p9", archivefolder2.Value),
            GARTATRO.DB.NewDBParameter("@p10", ignoredfolder2.Value),
            GARTATRO.DB.NewDBParameter("@p11", protocol2.Value),
            GARTATRO.DB.NewDBParameter("@p12", DateTime.Now),
            GARTATRO.DB.NewDBParameter("@p13", GARTATRO.Security.LoggedOnUser),
            GARTATRO.DB.NewDBParameter("@p14", incomingmailserver2.Value),
            GARTATRO.DB.NewDBParameter("@p15", GARTATRO.Mailer.EncryptString(password2.Text)),
            GARTATRO.DB.NewDBParameter("@p16", Request["id"]));
        // Reopens the page on the incoming tab.
        Response.Redirect("HelpdeskEmailActions.aspx?id=" + Request["id"] + "&tab=2");
    }

    #endregion

    #region outgoing settings    


    protected void saveEmailAccount3_Click(object sender, EventArgs e)
    {
        // Stores the outgoing settings. The SMTP server and port are passed as the text boxes' raw
        // text, and password3 is encrypted before storage.
        GARTATRO.DB.ExecuteNonQuery("UPDATE htblemailaccounts SET displayname=@p1, address=@p2, nooutgoing=@p3, SMTPserver=@p4, SMTPport=@p5, authenticationoutgoing=@p6, usernameoutgoing=@p7, ssloutgoing=@p8, protocoloutgoing=@p9, modifieddatetime=@p10, modifieduserid=@p11, passwordoutgoing=@p12 WHERE accountid=@p13",
            GARTATRO.DB.NewDBParameter("@p1", displayname3.Value),
            GARTATRO.DB.NewDBParameter("@p2", address3.Value),
            GARTATRO.DB.NewDBParameter("@p3", nooutgoing3.Checked),
            GARTATRO.DB.NewDBParameter("@p4", SMTPserver.Text),
            GARTATRO.DB.NewDBParameter("@p5", SMTPport.Text),
            GARTATRO.DB.NewDBParameter("@p6", authenticationoutgoing3.Checked),
            GARTATRO.DB.NewDBParameter("@p7", usernameoutgoing3.Value),
            GARTATRO.DB.NewDBParameter("@p8", ssloutgoing3.Value),
            GARTATRO.DB.NewDBParameter("@p9", protocoloutgoing3.Value),
            GARTATRO.DB.NewDBParameter("@p10", DateTime.Now),
            GARTATRO.DB.NewDBParameter("@p11", GARTATRO.Security.LoggedOnUser),
            GARTATRO.DB.NewDBParameter("@p12", GARTATRO.Mailer.EncryptString(password3.Value)),
            GARTATRO.DB.NewDBParameter("@p13", Request["id"]));
        // Reopens the page on the outgoing tab.
        Response.Redirect("HelpdeskEmailActions.aspx?id=" + Request["id"] + "&tab=3");
    }

    #endregion
}
