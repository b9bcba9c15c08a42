using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The e-mail alerts /Configuration/Emailalerts/Default.aspx and its dialogs ServerMailOptions.aspx, Mailreports.aspx and
    /// Emailactions.aspx (GARTATRO.CF.EmailAlerts, GARTATRO.CF.Emailactions), on the running site; the mail server that the settings
    /// name is a small SMTP listener on this machine.</summary>
    [Collection("site")]
    public class EmailAlertsTests
    {
        const string Options = "/configuration/Emailalerts/ServerMailOptions.aspx?servername=localhost";
        const string Actions = "/configuration/Emailalerts/Emailactions.aspx?action=";
        readonly Site site;
        public EmailAlertsTests(Site site) { this.site = site; }

        /// <summary>Answers one SMTP session on 127.0.0.1 and hands back what the client sent.</summary>
        static Task<string> SmtpListener(out int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    var received = new StringBuilder();
                    writer.WriteLine("220 localhost");
                    bool data = false;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        received.AppendLine(line);
                        if (data) { if (line == ".") { data = false; writer.WriteLine("250 queued"); } continue; }
                        string verb = line.ToUpperInvariant();
                        if (verb.StartsWith("DATA")) { data = true; writer.WriteLine("354 go on"); }
                        else if (verb.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 localhost");
                    }
                    listener.Stop();
                    return received.ToString();
                }
            });
        }

        Dictionary<string, string> Server(int port) => new Dictionary<string, string>
        {
            ["SMTPserver"] = "127.0.0.1", ["SMTPport"] = port.ToString(), ["SMTPFROM"] = "alerts16@example.org", ["SMTPFROMDISPLAY"] = "Ralvorix alerts", ["SMTPSSL"] = "0"
        };

        [Fact]
        public void AdminSavesTheMailServerAndSendsATestMailThroughIt()
        {
            var browser = site.Admin();
            var mail = SmtpListener(out int port);
            string form = site.Html(browser, Options);
            Assert.Matches("action=savemailconfig&servername=localhost&r=\\w{8}\\.\\w{3}', \\$\\('#frmEmailServeroptions'\\)", form); // the script's url parses
            string saved = site.PostBack(browser, Options + "&action=savemailconfig", form, Server(port)).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"AddedRows\":[[\"1\",", saved);
            Assert.Equal("127.0.0.1", site.Scalar("SELECT SMTPserver FROM tsysMailConfig WHERE Servername = 'localhost'"));
            Assert.Contains("<tr><td>SMTP server:</td><td>127.0.0.1:" + port + "</td></tr>", site.Html(browser, "/Configuration/Emailalerts/Default.aspx"));
            Assert.Contains("value=\"alerts16@example.org\" name=\"SMTPFROM\"", site.Html(browser, Options));

            string answer = site.PostBack(browser, Actions + "testmailconfig&servername=localhost", form, Server(port)).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"AddedRows\":[[\"1\",", answer);
            Assert.True(mail.Wait(10000));
            Assert.Contains("RCPT TO:<alerts16@example.org>", mail.Result);
            Assert.Contains("Subject: Ralvorix test e-mail", mail.Result);
        }

        [Fact]
        public void ATestMailThroughAServerThatDoesNotAnswerFails()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closed = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var browser = site.Admin();
            string answer = site.PostBack(browser, Actions + "testmailconfig&servername=localhost", site.Html(browser, Options), Server(closed)).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"AddedRows\":[[\"0\",", answer);
        }

        [Fact]
        public void AdminAddsAMailGroupAReportAndAnEventAlert()
        {
            site.Execute("DELETE FROM tsysMailgroups WHERE Mailgroup = 'Admins16'; DELETE FROM tsysEventAlerts WHERE Sourcename = 'Disk16';" +
                         "DELETE FROM tsysreports WHERE Reportquery = 'web50rep16'; INSERT INTO tsysreports (Reportquery, Reporttitle, Sendmail) VALUES ('web50rep16', 'Full disks 16', 0);" +
                         "DELETE FROM tblNtlog WHERE eventcode = 7016; DELETE FROM tblNtlogSource WHERE sourcename = 'Disk16'; INSERT INTO tblNtlogSource (sourcename) VALUES ('Disk16');" +
                         "INSERT INTO tblNtlog (assetid, eventcode, eventtype, sourcenameid) SELECT -16, 7016, 1, sourcenameid FROM tblNtlogSource WHERE sourcename = 'Disk16'");
            var browser = site.Admin();
            var group = new Dictionary<string, string> { ["Mailgroup"] = "Admins16", ["Members"] = "a@example.org;b@example.org" };
            string form = site.Html(browser, Actions + "addmailgroup");
            Assert.Contains("\"Error\":false", site.PostBack(browser, Actions + "addmailgroup", form, group).Content.ReadAsStringAsync().Result);
            Assert.Contains("This mail group already exists!", site.PostBack(browser, Actions + "addmailgroup", form, group).Content.ReadAsStringAsync().Result);

            form = site.Html(browser, "/configuration/Emailalerts/Mailreports.aspx");
            Assert.Contains("<option value=\"web50rep16\">Full disks 16</option>", form);
            site.PostBack(browser, "/configuration/Emailalerts/Mailreports.aspx", form, new Dictionary<string, string> { ["Reportquery"] = "web50rep16" });

            form = site.Html(browser, Actions + "addeventalert");
            Assert.Contains("<tr title=\"Disk16\" id=\"7016\">", form);
            object source = site.Scalar("SELECT sourcenameid FROM tblNtlogSource WHERE sourcename = 'Disk16'");
            site.PostBack(browser, Actions + "addeventalert", form, new Dictionary<string, string> { ["EventID"] = "7016", ["Sourcename"] = "Disk16", ["SourcenameID"] = source.ToString() });

            string html = site.Html(browser, "/Configuration/Emailalerts/Default.aspx");
            Assert.Contains("<tr title=\"Admins16\"><td>Admins16</td><td>a@example.org;b@example.org</td>", html);
            Assert.Contains("<td>Full disks 16</td>", html);
            Assert.Contains("<tr title=\"Disk16 7016\"><td>Disk16 7016</td>", html);

            // a filter of the alert: its user must be like admin%
            object alert = site.Scalar("SELECT alertid FROM tsysEventAlerts WHERE Sourcename = 'Disk16'");
            form = site.Html(browser, Actions + "addFilter&alertid=" + alert);
            site.PostBack(browser, Actions + "addFilter&alertid=" + alert, form, new Dictionary<string, string> { ["compare"] = "6", ["Operator"] = "3", ["Filter"] = "admin%" });
            html = site.Html(browser, Actions + "getalertdetails&AlertID=" + alert);
            Assert.Contains("<option value=\"6\" selected='selected'>User</option>", html);
            Assert.Contains("<td>admin%</td>", html);

            site.Html(browser, Actions + "delmailgroup&Mailgroup=Admins16");
            site.Html(browser, Actions + "deltsysreports&Reportquery=web50rep16");
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysMailgroups WHERE Mailgroup = 'Admins16'"));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysreports WHERE Reportquery = 'web50rep16' AND Sendmail = 1"));
        }
    }
}
