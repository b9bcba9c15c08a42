using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The e-mail alerts page's dialogs (/Configuration/Emailalerts/Default.aspx): their forms are loaded into a dialog out of
    /// the master's form, so that the browser keeps them, and the event alert form's predefined alerts add theirs.</summary>
    [Collection("site")]
    public class EmailAlertsDialogTests
    {
        const string Actions = "/configuration/Emailalerts/Emailactions.aspx?action=";
        readonly Site site;
        public EmailAlertsDialogTests(Site site) { this.site = site; }

        [Fact]
        public void APredefinedAlertIsAddedFromItsLink()
        {
            site.Execute("DELETE FROM tsysEventAlertFilters WHERE AlertID IN (SELECT AlertID FROM tsysEventAlerts WHERE Alertname IN ('Event Warning', 'Event Critical'));" +
                         "DELETE FROM tsysEventAlerts WHERE Alertname IN ('Event Warning', 'Event Critical')");
            var browser = site.Admin();
            // the dialog is moved out of aspnetForm (jQuery UI's dialog moves it to the body) before a form is loaded into it
            Assert.Contains("$('#emaildialog').dialog({ autoOpen: false", site.Html(browser, "/Configuration/Emailalerts/Default.aspx"));

            string form = site.Html(browser, Actions + "addeventalert");
            const string warning = "/Configuration/Emailalerts/Emailactions.aspx?action=addeventalert&Alert=Warning";
            Assert.Contains("<a href=\"" + warning + "\">", form);
            Assert.Contains("\"Error\":false", site.PostBack(browser, warning, form, new Dictionary<string, string>()).Content.ReadAsStringAsync().Result);
            Assert.Equal("3|1|2", site.Scalar("SELECT Compare || '|' || Operator || '|' || Comparevalue FROM tsysEventAlertFilters WHERE AlertID = (SELECT AlertID FROM tsysEventAlerts WHERE Alertname = 'Event Warning')"));

            // an event's own alert has no filter
            site.PostBack(browser, "/Configuration/Emailalerts/Emailactions.aspx?action=addeventalert&Alert=Critical", form, new Dictionary<string, string>());
            Assert.Equal("41|Microsoft-Windows-Kernel-Power|0", site.Scalar("SELECT Eventcode || '|' || Sourcename || '|' || (SELECT COUNT(*) FROM tsysEventAlertFilters f WHERE f.AlertID = a.AlertID) FROM tsysEventAlerts a WHERE Alertname = 'Event Critical'"));
            string page = site.Html(browser, "/Configuration/Emailalerts/Default.aspx");
            Assert.Contains("<tr title=\"Event Warning\"><td>Event Warning</td>", page);
            Assert.Contains("<tr title=\"Event Critical\"><td>Event Critical</td>", page);
        }
    }
}
