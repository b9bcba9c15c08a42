using System;
using System.Data;
using System.Net;
using System.Net.Mail;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    /// <summary>The e-mail alerts' actions (~/Configuration/Emailalerts/Emailactions.aspx, Mailreports.aspx, ServerMailOptions.aspx):
    /// the mail groups (tsysMailgroups), the reports sent by mail (tsysreports.Sendmail), the event log alerts (tsysEventAlerts) and their
    /// filters (tsysEventAlertFilters),
    /// and each scanning server's mail server (tsysMailConfig), with a test mail sent through the server the settings name.</summary>
    public static class Emailactions
    {
        public static void Load(ref DataTable result, ref int alertID)
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)context.Handler;
            JsReturnObject ret = new JsReturnObject();
            try
            {
                switch (context.Request["action"])
                {
                    case "addmailgroup":
                        if (!page.IsPostBack) return;
                        string mailgroup = (context.Request["Mailgroup"] ?? "").Trim(), members = (context.Request["Members"] ?? "").Trim();
                        if ((int)DB.ExecuteScalar("SELECT COUNT(*) FROM tsysMailgroups WHERE Mailgroup = @p1", DB.NewDBParameter("@p1", mailgroup)) > 0)
                            throw new Exceptions.CustomException("This mail group already exists!", "");
                        DB.ExecuteNonQuery("INSERT INTO tsysMailgroups (Mailgroup, Members) VALUES (@p1, @p2)", DB.NewDBParameter("@p1", mailgroup), DB.NewDBParameter("@p2", members));
                        AuditLog.Log(2, "Added mail group '" + mailgroup + "'. (E-mail alerts)", User.Current());
                        ret.AddedRows.Add(new[] { mailgroup, members });
                        break;
                    case "delmailgroup":
                        DB.ExecuteNonQuery("DELETE FROM tsysMailgroups WHERE Mailgroup = @p1", DB.NewDBParameter("@p1", context.Request["Mailgroup"]));
                        break;
                    case "addmailreport":
                        if (page.IsPostBack) { Addreport(null, EventArgs.Empty); return; }
                        result = DB.ExecuteDataset("SELECT * FROM tsysreports WHERE Sendmail=0 OR Sendmail IS NULL ORDER BY Reporttitle");
                        ListView reports = (ListView)page.FindControl("lstreports");
                        reports.DataSource = result;
                        reports.DataBind();
                        return;
                    case "edittsysreports":
                        Addreport(null, EventArgs.Empty);
                        return;
                    case "deltsysreports":
                        DB.ExecuteNonQuery("UPDATE tsysreports SET Sendmail = 0 WHERE Reportquery = @p1", DB.NewDBParameter("@p1", context.Request["Reportquery"]));
                        break;
                    case "addeventalert":
                        if (page.IsPostBack && Predefined.ContainsKey(context.Request.QueryString["Alert"] ?? ""))
                        {
                            AddPredefined(context.Request.QueryString["Alert"]);
                            break;
                        }
                        if (page.IsPostBack)
                        {
                            DB.ExecuteNonQuery("INSERT INTO tsysEventAlerts (Alertname, Eventcode, Sourcename, SourcenameID) VALUES (@p1, @p2, @p3, @p4)",
                                DB.NewDBParameter("@p1", context.Request["Sourcename"] + " " + context.Request["EventID"]), DB.NewDBParameter("@p2", int.Parse(context.Request["EventID"])),
                                DB.NewDBParameter("@p3", context.Request["Sourcename"]), DB.NewDBParameter("@p4", context.Request["SourcenameID"]));
                            break;
                        }
                        result = DB.ExecuteDataset("SELECT tblNtlogSource.Sourcename, tblNtlog.Eventcode, MAX(tblNtlog.Eventtype) AS Eventtype, COUNT(*) AS total, tblNtlogSource.SourcenameID FROM tblNtlog INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID GROUP BY tblNtlogSource.Sourcename, tblNtlog.Eventcode, tblNtlogSource.SourcenameID ORDER BY total DESC");
                        return;
                    case "delEventAlert":
                        DB.ExecuteNonQuery("DELETE FROM tsysEventAlerts WHERE Alertname = @p1", DB.NewDBParameter("@p1", context.Request["Alertname"]));
                        break;
                    case "getalertdetails":
                        alertID = int.Parse(context.Request["AlertID"]);
                        ListView filters = (ListView)page.FindControl("lstAlertDetails");
                        filters.DataSource = DB.ExecuteDataset("SELECT tsysEventAlerts.Eventcode, tsysEventAlerts.Sourcename, tsysEventAlerts.SourcenameID, tsysEventAlertFilters.FilterID, tsysEventAlertFilters.Compare, tsysEventAlertFilters.Operator, tsysEventAlertFilters.Comparevalue FROM tsysEventAlerts INNER JOIN tsysEventAlertFilters ON tsysEventAlertFilters.AlertID = tsysEventAlerts.AlertID WHERE tsysEventAlerts.AlertID = @p1 ORDER BY tsysEventAlertFilters.FilterID",
                            DB.NewDBParameter("@p1", alertID));
                        filters.DataBind();
                        return;
                    case "addFilter":
                        if (!page.IsPostBack) return;
                        DB.ExecuteNonQuery("INSERT INTO tsysEventAlertFilters (AlertID, Compare, Operator, Comparevalue) VALUES (@p1, @p2, @p3, @p4)",
                            DB.NewDBParameter("@p1", int.Parse(context.Request["alertid"])), DB.NewDBParameter("@p2", int.Parse(context.Request["compare"])),
                            DB.NewDBParameter("@p3", int.Parse(context.Request["Operator"])), DB.NewDBParameter("@p4", context.Request["Filter"]));
                        break;
                    case "delalertdetails":
                        DB.ExecuteNonQuery("DELETE FROM tsysEventAlertFilters WHERE FilterID = @p1", DB.NewDBParameter("@p1", int.Parse(context.Request["FilterID"])));
                        break;
                    case "SELECTtblAlertDetails":
                        string column = context.Request["Compare"] != null ? "Compare" : "Operator";
                        DB.ExecuteNonQuery("UPDATE tsysEventAlertFilters SET " + column + " = @p2 WHERE FilterID = @p1",
                            DB.NewDBParameter("@p1", int.Parse(context.Request["FilterID"])), DB.NewDBParameter("@p2", int.Parse(context.Request[column])));
                        break;
                    case "testmailconfig":
                        ret.AddedRows.Add(SendTestMail(context.Request));
                        break;
                    default:
                        return;
                }
            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException)) ErrorLogging.LogToFile(ex);
                ret.Error = true;
                ret.Emsg = ex.Message;
            }
            page.Response.Write(ret.GetJson());
        }

        /// <summary>The predefined alerts of the event alert form's list (its links' Alert=): the alert's name, event code and source, and
        /// the event type its filter asks for (Eventtype Equal; none where the event itself is the alert). "None" picks no predefined alert.</summary>
        static readonly System.Collections.Generic.Dictionary<string, object[]> Predefined = new System.Collections.Generic.Dictionary<string, object[]>
        {
            { "Critical", new object[] { "Event Critical", 41, "Microsoft-Windows-Kernel-Power", null } },
            { "Error", new object[] { "Event Error", 0, "", "1" } },
            { "Warning", new object[] { "Event Warning", 0, "", "2" } },
            { "PowerState", new object[] { "Asset PowerState", 1074, "USER32", null } },
        };

        static void AddPredefined(string alert)
        {
            object[] preset = Predefined[alert];
            DB.ExecuteNonQuery("INSERT INTO tsysEventAlerts (Alertname, Eventcode, Sourcename) VALUES (@p1, @p2, @p3)",
                DB.NewDBParameter("@p1", preset[0]), DB.NewDBParameter("@p2", preset[1]), DB.NewDBParameter("@p3", preset[2]));
            if (preset[3] != null)
                DB.ExecuteNonQuery("INSERT INTO tsysEventAlertFilters (AlertID, Compare, Operator, Comparevalue) SELECT MAX(AlertID), 3, 1, @p1 FROM tsysEventAlerts",
                    DB.NewDBParameter("@p1", preset[3]));
        }

        /// <summary>Sends the posted report (Reportquery) by mail: Mailreports.aspx's post back, and the add dialog's report.</summary>
        public static void Addreport(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            JsReturnObject ret = new JsReturnObject();
            if ((int)DB.ExecuteScalar("SELECT COUNT(*) FROM tsysreports WHERE Reportquery = @p1", DB.NewDBParameter("@p1", context.Request["Reportquery"])) == 0)
            {
                ret.Error = true;
                ret.Emsg = "This report doesn't exist.";
            }
            else
            {
                DB.ExecuteNonQuery("UPDATE tsysreports SET Sendmail = 1 WHERE Reportquery = @p1", DB.NewDBParameter("@p1", context.Request["Reportquery"]));
                ret.AddedRows.Add(new[] { context.Request["Reportquery"], context.Request["Reporttitle"] });
            }
            context.Response.Write(ret.GetJson());
        }

        /// <summary>ServerMailOptions.aspx: the scanning server's mail server in the form; ?action=savemailconfig saves the
        /// posted form (for every scanning server where forall is checked), savealertsetting and savereportsetting whether
        /// event alerts and mailed reports use it.</summary>
        public static void ServerMailOptionsLoad(object sender, EventArgs e, ref bool alertReports, ref bool eventAlerts, ref string scanserver)
        {
            HttpContext context = HttpContext.Current;
            Page page = (Page)context.Handler;
            scanserver = context.Request["servername"] ?? "";
            IDbDataParameter server = DB.NewDBParameter("@server", scanserver);
            if ((int)DB.ExecuteScalar("SELECT COUNT(*) FROM tsysMailConfig WHERE Servername = @server", server) == 0)
                DB.ExecuteNonQuery("INSERT INTO tsysMailConfig (Servername) VALUES (@server)", DB.NewDBParameter("@server", scanserver));
            DataRow config = DB.ExecuteDataset("SELECT * FROM tsysMailConfig WHERE Servername = @server", DB.NewDBParameter("@server", scanserver)).Rows[0];
            alertReports = config["alertreports"] != DBNull.Value && Convert.ToBoolean(config["alertreports"]);
            eventAlerts = config["eventalerts"] != DBNull.Value && Convert.ToBoolean(config["eventalerts"]);

            switch (context.Request["action"])
            {
                case "savealertsetting":
                case "savereportsetting":
                    DB.ExecuteNonQuery("UPDATE tsysMailConfig SET " + (context.Request["action"] == "savealertsetting" ? "eventalerts" : "alertreports") + " = @p1 WHERE Servername = @server",
                        DB.NewDBParameter("@p1", context.Request["value"] == "1" || context.Request["value"] == "true"), DB.NewDBParameter("@server", scanserver));
                    return;
                case "savemailconfig":
                    JsReturnObject ret = new JsReturnObject();
                    try
                    {
                        HttpRequest form = context.Request;
                        string password = form["SMTPPassword"] ?? "";
                        bool keep = password == "" || password == "*****";
                        string sql = "UPDATE tsysMailConfig SET SMTPserver=@p1, SMTPport=@p2, SMTPFrom=@p3, SMTPFromDisplay=@p4, SMTPSSL=@p5, SMTPAuthenticate=@p6, SMTPUsername=@p7" +
                                     (keep ? "" : ", SMTPPassword=@p8, SMTPPasswordKeyHash=@hash") + (form["forall"] == "on" ? "" : " WHERE Servername = @server");
                        DB.ExecuteNonQuery(sql, DB.NewDBParameter("@p1", form["SMTPserver"]), DB.NewDBParameter("@p2", int.Parse(form["SMTPport"])),
                            DB.NewDBParameter("@p3", new MailAddress(form["SMTPFROM"]).Address), DB.NewDBParameter("@p4", form["SMTPFROMDISPLAY"] ?? ""),
                            DB.NewDBParameter("@p5", int.Parse(form["SMTPSSL"] ?? "0")), DB.NewDBParameter("@p6", form["SMTPAuthenticate"] == "on"),
                            DB.NewDBParameter("@p7", form["SMTPUsername"] ?? ""), DB.NewDBParameter("@p8", Mailer.EncryptString(password)),
                            DB.NewDBParameter("@hash", ((CredentialEncryption)context.Application["CredentialEncryption"]).credentialEncryptionHash), DB.NewDBParameter("@server", scanserver));
                        AuditLog.Log(1, "Altered the mail server of '" + scanserver + "'. (E-mail alerts)", User.Current());
                        ret.AddedRows.Add(new[] { "1", DateTime.Now.ToString(User.Current().DateTimeFormat) });
                    }
                    catch (Exception ex)
                    {
                        if (ex.GetType() != typeof(Exceptions.CustomException)) ErrorLogging.LogToFile(ex);
                        ret.Error = true;
                        ret.Emsg = ex.Message;
                        ret.AddedRows.Add(new[] { "0", ex.Message });
                    }
                    page.Response.Write(ret.GetJson());
                    return;
            }

            if (page.IsPostBack) return;
            Control form0 = page.FindControl("frmEmailServeroptions");
            ((TextBox)form0.FindControl("SMTPserver")).Text = config["SMTPserver"].ToString();
            ((TextBox)form0.FindControl("SMTPport")).Text = config["SMTPport"] == DBNull.Value ? "25" : config["SMTPport"].ToString();
            ((TextBox)form0.FindControl("SMTPFROM")).Text = config["SMTPFrom"].ToString();
            ((TextBox)form0.FindControl("SMTPFROMDISPLAY")).Text = config["SMTPFromDisplay"].ToString();
            ((HtmlSelect)form0.FindControl("SMTPSSL")).Value = config["SMTPSSL"] == DBNull.Value ? "0" : config["SMTPSSL"].ToString();
            ((CheckBox)form0.FindControl("SMTPAuthenticate")).Checked = config["SMTPAuthenticate"] != DBNull.Value && Convert.ToBoolean(config["SMTPAuthenticate"]);
            ((TextBox)form0.FindControl("SMTPUsername")).Text = config["SMTPUsername"].ToString();
            if (config["SMTPPassword"].ToString() != "")
                ((TextBox)form0.FindControl("SMTPPassword")).Attributes["value"] = "*****";
        }

        /// <summary>Sends a test mail to the From address through the posted mail server; { "1", time } when it went, else { "0", the error }.</summary>
        private static string[] SendTestMail(HttpRequest form)
        {
            try
            {
                string password = form["SMTPPassword"] ?? "";
                if (password == "*****")
                {
                    DataRow stored = DB.ExecuteDataset("SELECT SMTPserver, SMTPPassword, SMTPPasswordKeyHash FROM tsysMailConfig WHERE Servername = @p1", DB.NewDBParameter("@p1", form["servername"] ?? "")).Rows[0];
                    if (!string.Equals(stored["SMTPserver"].ToString().Trim(), (form["SMTPserver"] ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                        throw new Exceptions.CustomException("Enter the password to test a different mail server.", "");
                    password = ((CredentialEncryption)HttpContext.Current.Application["CredentialEncryption"]).GetCipher().Decrypt(stored["SMTPPassword"].ToString(), stored["SMTPPasswordKeyHash"] == DBNull.Value ? (int?)null : Convert.ToInt32(stored["SMTPPasswordKeyHash"]));
                }
                MailAddress from = new MailAddress(form["SMTPFROM"], form["SMTPFROMDISPLAY"] ?? "");
                using (SmtpClient client = new SmtpClient(form["SMTPserver"], int.Parse(form["SMTPport"])))
                using (MailMessage message = new MailMessage(from, from))
                {
                    client.EnableSsl = (form["SMTPSSL"] ?? "0") != "0";
                    if (form["SMTPAuthenticate"] == "on")
                        client.Credentials = new NetworkCredential(form["SMTPUsername"], password);
                    message.Subject = "Ralvorix test e-mail";
                    message.Body = "This is a test e-mail sent by the Ralvorix mail server settings of " + form["servername"] + ".";
                    client.Send(message);
                }
                return new[] { "1", DateTime.Now.ToString(User.Current().DateTimeFormat) };
            }
            catch (Exception ex)
            {
                return new[] { "0", ex.Message + (ex.InnerException != null ? " " + ex.InnerException.Message : "") };
            }
        }

        /// <summary>selected='selected' where a filter's value is the option's.</summary>
        public static string CompareSelected(string value, string option)
        {
            return value == option ? "selected='selected'" : "";
        }

        /// <summary>The text of a filter's value: the event type's name for an Eventtype filter (3), else the value.</summary>
        public static string Selectortext(string comparevalue, string compare)
        {
            if (compare != "3") return comparevalue;
            switch (comparevalue)
            {
                case "1": return "Error";
                case "2": return "Warning";
                case "3": return "Information";
                case "4": return "Success Audit";
                case "5": return "Failure Audit";
                default: return comparevalue;
            }
        }
    }
}
