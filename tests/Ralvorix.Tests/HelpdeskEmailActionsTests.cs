using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The dialogs of the helpdesk e-mail actions ~/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx, served by its
    /// generated class (ASP.configuration_helpdeskemail_helpdeskemailactions_aspx): each dialog asked for as the configuration page's
    /// links ask for it, posted back with its fields, saved by GARTATRO.CF.HelpdeskEmailActions.</summary>
    [Collection("site")]
    public class HelpdeskEmailActionsTests
    {
        const string Actions = "/configuration/HelpdeskEmail/HelpdeskEmailActions.aspx?action=";
        readonly Site site;
        public HelpdeskEmailActionsTests(Site site) { this.site = site; }

        // a dialog as served, posted back with its hidden fields and the given ones (a browser posts the form's __VIEWSTATE)
        string Post(HttpClient browser, string action, string dialog, Dictionary<string, string> fields)
        {
            fields["__VIEWSTATE"] = "";
            return site.PostBack(browser, Actions + action, dialog, fields).Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void AnAccountIsAddedAndEditedThroughItsDialogs()
        {
            site.Execute("DELETE FROM htblemailaccounts WHERE address LIKE 'desk16b%'");
            var browser = site.Admin();
            string dialog = site.Html(browser, Actions + "addemailaccount");
            Assert.Contains("<input type=\"text\" name=\"SMTPserver\" id=\"SMTPserver\"", dialog); // the TextBoxes of the control tree
            Assert.Contains("\"Error\":false", Post(browser, "addemailaccount", dialog, new Dictionary<string, string>
            {
                ["displayname"] = "Desk 16b", ["address"] = "desk16b@example.test", ["protocol"] = "2", ["mailserver"] = "127.0.0.1", ["serverport"] = "1143", ["ssl"] = "0",
                ["inboxfolders"] = "INBOX", ["archivefolder"] = "Archive", ["ignoredfolder"] = "Ignored", ["aliasemailname0"] = "Help", ["aliasemail0"] = "desk16b-help@example.test",
                ["protocol2"] = "1", ["SMTPserver"] = "127.0.0.1", ["SMTPport"] = "1025", ["ssl2"] = "0", ["authentication2"] = "on", ["username2"] = "desk", ["password2"] = "secret",
            }));
            object id = site.Scalar("SELECT accountid FROM htblemailaccounts WHERE address = 'desk16b@example.test'");
            // the account's row's edit link (rel: its id) opens this dialog (it opened nothing)
            string page = site.Html(browser, "/configuration/HelpdeskEmail/Default.aspx");
            Assert.Contains("<a href=\"#\" class=\"editemailaccount\" rel=\"" + id + "\">", page);
            Assert.Contains("$('#emailaccounts').on('click', 'a.editemailaccount', function () { edit(actions + 'editemailaccount&id=' + $(this).attr('rel')", page);

            dialog = site.Html(browser, Actions + "editemailaccount&id=" + id);
            Assert.Contains("id=\"Form2\"", dialog);
            Assert.Contains("name=\"aliasemail0\" value=\"desk16b-help@example.test\"", dialog);
            Assert.Contains("name=\"password4\" value=\"*****\"", dialog);
            Assert.Contains("\"Error\":false", Post(browser, "editemailaccount&id=" + id, dialog, new Dictionary<string, string>
            {
                ["displayname2"] = "Service desk 16b", ["address2"] = "desk16b@example.test", ["aliasemailname0"] = "Help", ["aliasemail0"] = "desk16b-help@example.test",
                ["aliasemailname1"] = "Info", ["aliasemail1"] = "desk16b-info@example.test", ["protocol3"] = "2", ["mailserver2"] = "127.0.0.1", ["serverport2"] = "1993", ["ssl3"] = "0",
                ["inboxfolders2"] = "INBOX", ["archivefolder2"] = "Archive", ["ignoredfolder2"] = "Ignored",
                ["protocol4"] = "1", ["SMTPserver2"] = "127.0.0.1", ["SMTPport2"] = "1025", ["ssl4"] = "0", ["authentication4"] = "on", ["username4"] = "desk", ["password4"] = "*****",
            }));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblemailaccounts WHERE accountid = " + id + " AND displayname = 'Service desk 16b' AND serverport = 1993 AND passwordoutgoing <> ''"));
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblemailaccountaliases WHERE accountid = " + id));
            site.Execute("DELETE FROM htblemailaccountaliases WHERE accountid = " + id + "; DELETE FROM htblemailaccounts WHERE accountid = " + id);

            // an account without incoming mail, its folders left empty, sending through Exchange (EWS), which has no port: added and edited
            Assert.Contains("\"Error\":false", Post(browser, "addemailaccount", site.Html(browser, Actions + "addemailaccount"), new Dictionary<string, string>
            {
                ["displayname"] = "Desk 16c", ["address"] = "desk16b@example.test", ["noincomingmail"] = "on", ["protocol"] = "2", ["ssl"] = "0",
                ["inboxfolders"] = "", ["archivefolder"] = "", ["ignoredfolder"] = "", ["protocol2"] = "2", ["SMTPserver"] = "https://127.0.0.1/EWS/Exchange.asmx", ["SMTPport"] = "0", ["ssl2"] = "0",
            }));
            id = site.Scalar("SELECT accountid FROM htblemailaccounts WHERE address = 'desk16b@example.test'");
            dialog = site.Html(browser, Actions + "editemailaccount&id=" + id);
            Assert.Contains("\"Error\":false", Post(browser, "editemailaccount&id=" + id, dialog, new Dictionary<string, string>
            {
                ["displayname2"] = "Service desk 16c", ["address2"] = "desk16b@example.test", ["noincomingmail"] = "on", ["protocol3"] = "2", ["serverport2"] = "0", ["ssl3"] = "0",
                ["inboxfolders2"] = "", ["archivefolder2"] = "", ["ignoredfolder2"] = "", ["protocol4"] = "2", ["SMTPserver2"] = "https://127.0.0.1/EWS/Exchange.asmx", ["SMTPport2"] = "0", ["ssl4"] = "0",
            }));
            Assert.Equal("Service desk 16c", site.Scalar("SELECT displayname FROM htblemailaccounts WHERE accountid = " + id));
            site.Execute("DELETE FROM htblemailaccounts WHERE accountid = " + id);
        }

        [Fact]
        public void ATemplateIsAddedAndChangedThroughItsDialogs()
        {
            site.Execute("DELETE FROM htblemailtemplates WHERE name LIKE 'Welcome16b%'");
            var browser = site.Admin();
            string dialog = site.Html(browser, Actions + "addtemplate");
            Assert.Contains("<option value=\"9\" >State change (sent to user)</option>", dialog);
            Assert.Contains("<table id=\"tstates\"></table>", dialog);
            Assert.Contains("\"Error\":false", Post(browser, "addtemplate", dialog, new Dictionary<string, string>
            {
                ["name"] = "Welcome16b", ["templatetext"] = "<p>Hello</p>", ["autoreplyoptions"] = "9", ["enabled"] = "on",
                ["shownstates"] = "2", ["showntypes"] = "1", ["shownpriorities"] = "1,2",
            }));
            object id = site.Scalar("SELECT templateid FROM htblemailtemplates WHERE name = 'Welcome16b' AND replytype = 9 AND enabled = 1");
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblemailtemplatespriorities WHERE templateid = " + id));
            // the page's add links and a template row's edit link (with the row's templateid) open their form in ConfigTable.js's dialog
            string page = site.Html(browser, "/configuration/HelpdeskEmail/Default.aspx");
            Assert.Contains("<td axis=\"templateid\" class=\"dummy lock\">" + id + "</td>", page);
            Assert.Contains("$('#tbltemplates').on('click', 'a.changetemplate', function () { edit(this.href + '&id=' + $(this).closest('tr').find('td[axis=templateid]').text()", page);
            Assert.Contains("$('a.AddForm').click(function () { edit(this.href, this.title); return false; });", page);

            dialog = site.Html(browser, Actions + "changetemplatetext&id=" + id);
            Assert.Contains("<input type=\"text\" id=\"name\" name=\"name\" value=\"Welcome16b\"/>", dialog);
            Assert.Contains("<input type=\"hidden\" id=\"shownpriorities\" name=\"shownpriorities\" value=\"1,2\"/>", dialog);
            Assert.Contains("\"Error\":false", Post(browser, "changetemplatetext&id=" + id, dialog, new Dictionary<string, string>
            {
                ["name"] = "Welcome16b again", ["templatetext"] = "<p>Hello again</p>", ["autoreplyoptions"] = "9", ["addnotehistory"] = "on", ["shownpriorities"] = "3",
                ["chksm"] = Site.Checksum("Welcome16b again"),
            }));
            Assert.Equal("<p>Hello again</p>", site.Scalar("SELECT text FROM htblemailtemplates WHERE templateid = " + id + " AND name = 'Welcome16b again' AND addnotehistory = 1 AND enabled = 0"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblemailtemplatespriorities WHERE templateid = " + id + " AND priority = 3"));

            dialog = site.Html(browser, Actions + "changetemplatetextin&id=" + id);
            Assert.Contains("id=\"text\" name=\"text\">&lt;p&gt;Hello again&lt;/p&gt;</textarea>", dialog);
            Assert.Contains("\"Error\":false", Post(browser, "changetemplatetextin&id=" + id, dialog, new Dictionary<string, string> { ["subject"] = "Your ticket", ["text"] = "Plain" }));
            Assert.Equal("Your ticket", site.Scalar("SELECT subject FROM htblemailtemplates WHERE templateid = " + id + " AND text = 'Plain'"));
        }

        [Fact]
        public void ARuleIsAddedAndEditedThroughItsDialogs()
        {
            site.Execute("DELETE FROM htblspecialrules WHERE name LIKE 'Printers16b%'");
            var browser = site.Admin();
            string dialog = site.Html(browser, Actions + "addrule");
            Assert.Contains("name=\"conditiontext1\"", dialog);
            Assert.Contains("<input id=\"nrofactions\" name=\"nrofactions\" value=\"1\"", dialog);
            Assert.Contains("\"Error\":false", Post(browser, "addrule", dialog, new Dictionary<string, string>
            {
                ["name"] = "Printers16b", ["description"] = "Printer mails", ["conditiontype1"] = "1", ["conditioncondition1"] = "3", ["conditiontext1"] = "printer",
                ["actiontype1"] = "2", ["actionaction1"] = "3", ["nrofconditions"] = "1", ["nrofactions"] = "1", ["chksm"] = Site.Checksum("Printers16bprinter"),
            }));
            object id = site.Scalar("SELECT ruleid FROM htblspecialrules WHERE name = 'Printers16b' AND enabled = 1");
            Assert.Equal("printer", site.Scalar("SELECT text FROM htblspecialrulesconditions WHERE ruleid = " + id + " AND type = 1 AND condition = '3'"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblspecialrulesactions WHERE ruleid = " + id + " AND type = 2 AND typeid = 3"));
            // the rule's row's edit link (rel: its id) opens the edit dialog (it opened nothing)
            string page = site.Html(browser, "/configuration/HelpdeskEmail/Default.aspx");
            Assert.Contains("<a href=\"#\" class=\"editdispatchingrule\" rel=\"" + id + "\">", page);
            Assert.Contains("$('#tbldispatching').on('click', 'a.editdispatchingrule', function () { edit(actions + 'editrule&id=' + $(this).attr('rel')", page);

            dialog = site.Html(browser, Actions + "editrule&id=" + id);
            Assert.Contains("name=\"conditiontext1\" id=\"conditiontext1\" style=\"margin-left: 10px;width:400px\" value=\"printer\"", dialog);
            Assert.Contains("name=\"actionaction1\" id=\"actionaction1\" style=\"float: left; width: 227px; margin-left: 10px; \" data-selected=\"3\"", dialog);
            Assert.Contains("\"Error\":false", Post(browser, "editrule&id=" + id, dialog, new Dictionary<string, string>
            {
                ["name"] = "Printers16b", ["description"] = "Printer and scanner mails", ["stopdispatching"] = "on", ["nrofconditions"] = "2", ["nrofactions"] = "1",
                ["conditiontype1"] = "1", ["conditioncondition1"] = "3", ["conditiontext1"] = "printer", ["conditiontype2"] = "5", ["conditioncondition2"] = "1", ["conditiontext2"] = "scan@example.test",
                ["actiontype1"] = "7", ["followuptype1"] = "1", ["followupdays1"] = "3", ["chksm"] = Site.Checksum("Printers16bprinter"),
            }));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblspecialrules WHERE ruleid = " + id + " AND description = 'Printer and scanner mails' AND stopdispatching = 1"));
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblspecialrulesconditions WHERE ruleid = " + id));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblspecialrulesactions WHERE ruleid = " + id + " AND type = 7 AND typeid = 3"));
        }

        [Fact]
        public void AnAutoCloseRuleIsAddedAndItsStatesAndTypesChanged()
        {
            var browser = site.Admin();
            string dialog = site.Html(browser, Actions + "addautomaticclose");
            Assert.Contains("<table id=\"tstates\"", dialog);
            Assert.Contains("\"Error\":false", Post(browser, "addautomaticclose", dialog, new Dictionary<string, string>
            {
                ["time1a"] = "16", ["time1b"] = "1", ["time2a"] = "7", ["time2b"] = "1", ["time3a"] = "1", ["time3b"] = "0", ["mail1"] = "on", ["message1"] = "Still there?",
                ["message2"] = "", ["shownstates"] = "4", ["showntypes"] = "1",
            }));
            object id = site.Scalar("SELECT MAX(autocloseid) FROM htblautomaticclose WHERE time1 = 16 AND message1 = 'Still there?'");
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblautomaticcloseticketstates WHERE autocloseid = " + id + " AND ticketstateid = 4"));

            dialog = site.Html(browser, Actions + "alterautoclosetypes&id=" + id);
            Assert.Contains("<input type=\"hidden\" id=\"shownstates\" name=\"shownstates\" value=\"4\"/>", dialog);
            Assert.Contains("\"Error\":false", Post(browser, "alterautoclosetypes&id=" + id, dialog, new Dictionary<string, string> { ["shownstates"] = "3,4" }));
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblautomaticcloseticketstates WHERE autocloseid = " + id));
            site.Execute("DELETE FROM htblautomaticcloseticketstates WHERE autocloseid = " + id + "; DELETE FROM htblautomaticclosetickettypes WHERE autocloseid = " + id
                + "; DELETE FROM htblautomaticclose WHERE autocloseid = " + id);
        }

        [Fact]
        public void AFilterIsAddedEditedAndDeleted()
        {
            var browser = site.Admin();
            string answer = browser.PostAsync(site.Url(Actions + "addfilter"), new FormUrlEncodedContent(new Dictionary<string, string> { ["type"] = "4" })).Result.Content.ReadAsStringAsync().Result;
            string id = System.Text.RegularExpressions.Regex.Match(answer, "\"AddedRows\":\\[\\[\"(\\d+)\"").Groups[1].Value;
            answer = browser.PostAsync(site.Url(Actions + "editfilter"), new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = id, ["filter"] = "{\"filter\":\"^noreply@\"}" }))
                .Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("^noreply@", site.Scalar("SELECT filter FROM htblemailfilters WHERE type = 4 AND filterid = " + id));
            answer = browser.PostAsync(site.Url(Actions + "deletefilter"), new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = id })).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblemailfilters WHERE filterid = " + id));
        }

        [Fact]
        public void ATemplateForAStateThatIsGoneAndARuleWithAWrongChecksumAreNotSaved()
        {
            site.Execute("DELETE FROM htblemailtemplates WHERE name = 'Gone16b'; DELETE FROM htblspecialrules WHERE name = 'Forged16b'");
            var browser = site.Admin();
            string answer = Post(browser, "addtemplate", site.Html(browser, Actions + "addtemplate"), new Dictionary<string, string>
            {
                ["name"] = "Gone16b", ["templatetext"] = "x", ["autoreplyoptions"] = "1", ["shownstates"] = "999", ["showntypes"] = "1", ["shownpriorities"] = "1",
            });
            Assert.Contains("One or more ticket states have been removed.", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblemailtemplates WHERE name = 'Gone16b'"));

            Post(browser, "addrule", site.Html(browser, Actions + "addrule"), new Dictionary<string, string>
            {
                ["name"] = "Forged16b", ["description"] = "", ["conditiontype1"] = "1", ["conditioncondition1"] = "1", ["conditiontext1"] = "x",
                ["actiontype1"] = "2", ["actionaction1"] = "3", ["nrofconditions"] = "1", ["nrofactions"] = "1", ["chksm"] = Site.Checksum("Another rule"),
            });
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblspecialrules WHERE name = 'Forged16b'"));
        }
    }
}
