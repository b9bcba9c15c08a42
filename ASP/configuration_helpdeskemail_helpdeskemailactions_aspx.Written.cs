// ~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx, the helpdesk e-mail configuration's actions: what none of the eight
// pieces of its generated class ASP.configuration_helpdeskemail_helpdeskemailactions_aspx holds. Written from them: the tracing
// helpers' fields, FrameworkInitialize (which builds the control tree of configuration_helpdeskemail_helpdeskemailactions_aspx.cs)
// and the render of the e-mail account's edit form Form2 (?action=editemailaccount&id=), whose builder ASP/configuration_helpdeskemail_helpdeskemailactions_aspx.EditAccount.cs holds: the
// fields that GARTATRO.CF.HelpdeskEmailActions.EditEmailAccount reads, filled from the account.
namespace ASP
{
    using System.Data;
    using System.Web;
    using System.Web.UI;

    public partial class configuration_helpdeskemail_helpdeskemailactions_aspx
    {
        private static System.Reflection.MethodInfo __PageInspector_SetTraceDataMethod = __PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo __PageInspector_BeginRenderTracingMethod = __PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo __PageInspector_EndRenderTracingMethod = __PageInspector_LoadHelper("EndRenderTracing");

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(__fileDependencies);
        }

        public override int GetTypeHashCode()
        {
            return 0;
        }

        private static string Row(string label, string field)
        {
            return "\r\n    <tr><td><label>" + label + ":</label></td><td>" + field + "</td></tr>";
        }

        private static string Text(string name, object value, string type = "text")
        {
            return "<input type=\"" + type + "\" id=\"" + name + "\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlEncode(value) + "\"/>";
        }

        private static string Check(string name, object value)
        {
            return "<input type=\"checkbox\" id=\"" + name + "\" name=\"" + name + "\"" + (value.ToString() == "1" || value.ToString() == "True" ? " checked=\"checked\"" : "") + "/>";
        }

        private static string Select(string name, object value, params string[] options)
        {
            string html = "<select id=\"" + name + "\" name=\"" + name + "\">";
            string selected = value.ToString() == "True" ? "1" : value.ToString() == "False" ? "0" : value.ToString();
            for (int i = 0; i < options.Length; i += 2)
            {
                html += "<option value=\"" + options[i] + "\"" + (options[i] == selected ? " selected=\"selected\"" : "") + ">" + options[i + 1] + "</option>";
            }
            return html + "</select>";
        }

        private void __RenderForm2(HtmlTextWriter __w, Control parameterContainer)
        {
            DataRow account = GARTATRO.DB.ExecuteDataset("SELECT * FROM htblemailaccounts WHERE accountid = @p1", GARTATRO.DB.NewDBParameter("@p1", Request["id"])).Rows[0];
            DataTable aliases = GARTATRO.DB.ExecuteDataset("SELECT displayname, email FROM htblemailaccountaliases WHERE accountid = @p1 ORDER BY displayname, email", GARTATRO.DB.NewDBParameter("@p1", Request["id"]));
            string[] ssl = { "0", "No security", "1", "Explicit TLS/SSL", "2", "True TLS/SSL" };
            __w.Write("\r\n<table class=\"formview280table\">");
            __w.Write(Row("Display name", Text("displayname2", account["displayname"])) + Row("E-mail address", Text("address2", account["address"])));
            for (int i = 0; i < aliases.Rows.Count; i++)
            {
                __w.Write(Row("Alias", Text("aliasemailname" + i, aliases.Rows[i]["displayname"]) + Text("aliasemail" + i, aliases.Rows[i]["email"])));
            }
            __w.Write(Row("Alias", Text("aliasemailname" + aliases.Rows.Count, "") + Text("aliasemail" + aliases.Rows.Count, "")));
            __w.Write(Row("No incoming mailserver", Check("noincomingmail", account["noincoming"])));
            __w.Write(Row("Protocol", Select("protocol3", account["protocol"], "1", "POP3", "2", "IMAP", "3", "Exchange Web Services (EWS)")));
            __w.Write(Row("Incoming mail server", Text("mailserver2", account["incomingmailserver"]) + Text("serverport2", account["serverport"])));
            __w.Write(Row("Security", Select("ssl3", account["sslincoming"], ssl)) + Row("Authentication", Check("authentication3", account["authenticationincoming"])));
            __w.Write(Row("User name", Text("username3", account["usernameincoming"])) + Row("Password", Text("password3", account["passwordincoming"].ToString() == "" ? "" : "*****", "password")));
            __w.Write(Row("Inbox folder(s)", Text("inboxfolders2", account["inboxfolders"])) + Row("Archive folder", Text("archivefolder2", account["archivefolder"])) + Row("Ignored folder", Text("ignoredfolder2", account["trashfolder"])));
            __w.Write(Row("No outgoing mailserver", Check("nooutgoingmail", account["nooutgoing"])));
            __w.Write(Row("Protocol", Select("protocol4", account["protocoloutgoing"], "1", "SMTP", "2", "Exchange Web Services (EWS)")));
            __w.Write(Row("Outgoing mail server", Text("SMTPserver2", account["SMTPserver"]) + Text("SMTPport2", account["SMTPport"])));
            __w.Write(Row("Security", Select("ssl4", account["ssloutgoing"], ssl)) + Row("Authentication", Check("authentication4", account["authenticationoutgoing"])));
            __w.Write(Row("User name", Text("username4", account["usernameoutgoing"])) + Row("Password", Text("password4", account["passwordoutgoing"].ToString() == "" ? "" : "*****", "password")));
            __w.Write("\r\n</table>\r\n<input type=\"hidden\" id=\"aliasteller\" name=\"aliasteller\" value=\"" + aliases.Rows.Count + "\"/>\r\n");
        }
    }
}

// configuration_HelpdeskEmail_HelpdeskEmailActions, the code-behind: the page asks for the session, as the markup did.
public partial class configuration_HelpdeskEmail_HelpdeskEmailActions : System.Web.SessionState.IRequiresSessionState
{
}
