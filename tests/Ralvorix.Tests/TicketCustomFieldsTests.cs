using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The ticket page (~/helpdesk/ticket.aspx): its custom fields (GARTATRO.WS.Ticket.Load, RenderTicketCustomFields), a field
    /// outside the ticket's type added and removed by an agent (customfieldselect, addcustom, removecustom), a field required on closing
    /// asked for before the ticket closes, a field's values in the history, and its state, type and priority in the user's language, on
    /// the running site.</summary>
    [Collection("site")]
    public class TicketCustomFieldsTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public TicketCustomFieldsTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string path, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(path), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        /// <summary>A Combobox field of the ticket type General (Ticket content's type dialog, as its script posts it).</summary>
        long GeneralField(HttpClient browser, string name, bool requiredOnClosing = false)
        {
            long field = TicketContentValuesTests.AddCombobox(site, browser, name);
            Post(browser, "/configuration/TicketContent/TicketContentActions.aspx?action=altertypecustomfields&id=1", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["id"] = "1",
                ["fieldsJSON"] = "{\"custom_" + field + "\":{\"id\":" + field + ",\"selected\":true,\"required\":false,\"requiredOnClosing\":" + (requiredOnClosing ? "true" : "false") + ",\"agentsOnly\":false,\"parentid\":null,\"parentvalueid\":null,\"collapsed\":false,\"linked\":false,\"order\":1}}" });
            return field;
        }

        /// <summary>The ticket's form (savefrmticket) saved with a state and a value of the type's field, as its dialog posts it.</summary>
        string Save(HttpClient browser, string query, long tid, string state, long field, string value) =>
            Post(browser, Actions + "savefrmticket&id=" + tid + query, new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["tid"] = tid.ToString(), ["state"] = state, ["agent"] = "0",
                ["editfrmsubscribers"] = "", ["editfrmsubscribersremove"] = "", ["customfields"] = field.ToString(), ["customfieldsIndependant"] = "", ["deletedCustomFields"] = "", ["c_" + field] = value });

        void Delete(HttpClient browser, long field)
        {
            site.Execute("DELETE FROM htbltickettypecustomfield WHERE fieldid = " + field + "; DELETE FROM htblticketcustomfield WHERE fieldid = " + field);
            Post(browser, "/configuration/TicketContent/TicketContentActions.aspx?action=delcustomfield&fieldid=" + field, new Dictionary<string, string>());
        }

        [Fact]
        public void ATicketsFieldValueIsShownOnItsPage()
        {
            var browser = site.Admin();
            long field = GeneralField(browser, "Floor57");
            try
            {
                long tid = TicketPageStateTests.NewTicket(site, "Cold office");
                site.Execute("INSERT INTO htblticketcustomfield (ticketid, fieldid, data, tickettypefieldid) SELECT " + tid + ", fieldid, 'Ground', tickettypecustomfieldid FROM htbltickettypecustomfield WHERE fieldid = " + field);
                string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                Assert.Contains("<strong>Floor57:</strong>", page);
                Assert.Contains("<span class='displayspan'>Ground</span>", page);
            }
            finally { Delete(browser, field); }
        }

        [Fact]
        public void AnAgentAddsAFieldOutsideTheTicketsTypeAndRemovesIt()
        {
            TicketPageStateTests.AsAgent(site, "Desk phone dead", (browser, tid, script) =>
            {
                long typeField = GeneralField(browser, "Desk57"), field = TicketContentValuesTests.AddCombobox(site, browser, "Room57"); // the ticket holds no value of its type's field
                try
                {
                    Assert.Contains("<a href=\"#\" id=\"addcustomfield\">Add custom field</a>", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                    Assert.Contains("StandardDialog('HelpdeskActions.aspx?action=getticketcustfields&tid=' + window.ticketid", script);
                    Assert.Contains("$(this).closest('form').attr('action', 'HelpdeskActions.aspx?action=addcustom&tid=' + window.ticketid)", script);
                    Assert.Contains("<dd data-aid=\"" + field + "\">", site.Html(browser, Actions + "getticketcustfields&tid=" + tid));
                    // the picker's form posted to addcustom, then the value saved as the script posts it
                    Assert.Contains("\"Error\":false", Post(browser, Actions + "addcustom&tid=" + tid, new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["fieldid"] = field.ToString() }));
                    Assert.Contains("\"Error\":false", Post(browser, Actions + "savefrmticket&id=" + tid, new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["tid"] = tid.ToString(), ["agent"] = "0",
                        ["editfrmsubscribers"] = "", ["editfrmsubscribersremove"] = "", ["customfields"] = "", ["customfieldsIndependant"] = field.ToString(), ["deletedCustomFields"] = "", ["c_" + field] = "B12" }));
                    string page = site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid);
                    Assert.Contains("<strong>Room57:</strong>", page);
                    Assert.Contains("<span class='displayspan'>B12</span>", page);
                    Assert.Contains("<a href=\"#\" class=\"removecustomfield\" data-fieldid=\"" + field + "\">Remove Room57</a>", page);

                    Assert.Contains("$.post('HelpdeskActions.aspx?action=removecustom&tid=' + window.ticketid + '&fieldid=' + $(this).attr('data-fieldid'), ticketAnswer);", script);
                    Assert.Contains("\"Error\":false", Post(browser, Actions + "removecustom&tid=" + tid + "&fieldid=" + field, new Dictionary<string, string>()));
                    Assert.DoesNotContain("Room57", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                    Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblticketcustomfield WHERE fieldid = " + field));
                }
                finally { Delete(browser, typeField); Delete(browser, field); }
            });
        }

        [Fact]
        public void AFieldRequiredOnClosingIsAskedForBeforeTheTicketCloses()
        {
            TicketPageStateTests.AsAgent(site, "Cold office", (browser, tid, script) =>
            {
                long field = GeneralField(browser, "Floor60", true);
                try
                {
                    Assert.Contains("window.requiredfields = 'True' === 'True';", site.Html(browser, "/helpdesk/ticket.aspx?tid=" + tid));
                    // the form that closes the ticket requires the field (the plain edit form does not), and its dialog posts it only where
                    // its jQuery Validate classes pass it: from Close ticket, and from a note's send whose new state is Closed
                    Assert.Contains("<select id=\"c_" + field + "\" name=\"c_" + field + "\" class=\"required\">", site.Html(browser, Actions + "savefrmticket&id=" + tid + "&closing=1"));
                    Assert.Contains("<select id=\"c_" + field + "\" name=\"c_" + field + "\"><option", site.Html(browser, Actions + "savefrmticket&id=" + tid));
                    Assert.Contains("if (!$(e.target).valid()) { e.preventDefault(); e.stopPropagation(); }", script);
                    Assert.Contains("if (data) validDialog(StandardDialog('/helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid + '&closing=1', 'Custom Fields', reloadTicket, 'Save'));", script);
                    Assert.Contains("if (!e.isTrigger && askEmptyNote($(this))) return;\r\n    if (askClosingFields($(this))) return;", script);
                    Assert.Contains("if (!window.requiredfields || $('#notestatechange').val() != 1) return false;\r\n" +
                        "    validDialog(StandardDialog('/helpdesk/HelpdeskActions.aspx?action=savefrmticket&id=' + window.ticketid + '&closing=1' + '&sendingNote=1', 'Custom Fields', function () {", script);
                    // saved from the note's send: the field stored, the state left to the note
                    Assert.Contains("\"Error\":false", Save(browser, "&closing=1&sendingNote=1", tid, "1", field, "Ground"));
                    Assert.Equal("Ground|2", site.Scalar("SELECT data || '|' || ticketstateid FROM htblticketcustomfield JOIN htblticket ON htblticket.ticketid = htblticketcustomfield.ticketid WHERE fieldid = " + field));
                }
                finally { Delete(browser, field); }
            });
        }

        [Fact]
        public void AFieldsHistoryShowsItsOldAndNewValue()
        {
            TicketPageStateTests.AsAgent(site, "Cold office", (browser, tid, script) =>
            {
                long field = GeneralField(browser, "Floor60h");
                try
                {
                    Save(browser, "", tid, "2", field, "Ground");
                    Save(browser, "", tid, "2", field, "Second");
                    string history = Post(browser, Actions + "gettickethistory&tid=" + tid, new Dictionary<string, string>());
                    Assert.Matches("\\[\"16\",[^\\]]*,\"<span class='displayspan'>Ground</span>\",", history); // added: its value (newvalue)
                    Assert.Matches("\\[\"18\",[^\\]]*,\"<span class='displayspan'>Ground</span>\",[^\\]]*,\"<span class='displayspan'>Second</span>\",", history); // altered: old, new
                    Assert.Contains("+ (dat[i][0] == 18 ? ' &rarr; ' + dat[i][9] : dat[i][0] == 16 ? dat[i][9] : '') +", script);
                }
                finally { Delete(browser, field); }
            });
        }

        [Fact]
        public void ANederlandsUserSeesTheTicketsStateTypeAndPriorityTranslated()
        {
            var browser = site.Admin();
            site.Html(browser, "/configuration/Translations/TranslationsActions.aspx?action=enableLanguage&selectedLanguageCode=NLD&languageEnabled=true");
            try
            {
                foreach (var t in new[] { new[] { "ticketstate", "2", "Open", "Nieuw" }, new[] { "tickettype", "1", "General", "Algemeen" }, new[] { "priority", "1", "Low", "Laag" } })
                {
                    string dialog = "/configuration/HdConfigActions.aspx?action=alteritemlanguages&type=" + t[0] + "&id=" + t[1];
                    Assert.Contains("\"Error\":false", site.PostBack(browser, dialog, site.Html(browser, dialog), new Dictionary<string, string> { ["lang1"] = t[2], ["lang24"] = t[3] }).Content.ReadAsStringAsync().Result);
                }
                long tid = TicketPageStateTests.NewTicket(site, "Scherm flikkert");
                site.Execute("UPDATE htblusers SET [language] = 24 WHERE userid = 1");
                Assert.Contains("<span id=\"ticketstate\" style=\"color: #3c78b4;\">Nieuw</span> <span id=\"tickettype\">Algemeen</span> <span id=\"ticketpriority\" style=\"color: #8cb43c;\">Laag</span>",
                    site.Html(site.Admin(), "/helpdesk/ticket.aspx?tid=" + tid));
            }
            finally
            {
                site.Execute("UPDATE htblusers SET [language] = 1 WHERE userid = 1; DELETE FROM htblticketstatesLang; DELETE FROM htbltickettypesLang; DELETE FROM htblprioritiesLang");
                site.Html(browser, "/configuration/Translations/TranslationsActions.aspx?action=enableLanguage&selectedLanguageCode=NLD&languageEnabled=false");
            }
        }
    }
}
