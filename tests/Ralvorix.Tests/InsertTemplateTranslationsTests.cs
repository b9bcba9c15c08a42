using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Insert template's Translations (/configuration/HdConfigActions.aspx?action=altertextlanguages&amp;type=template, the helpdesk
    /// master's a.altertextlanguages): a template's name and text saved there are what Insert template (HelpdeskActions' selecttemplate) lists and inserts.</summary>
    [Collection("site")]
    public class InsertTemplateTranslationsTests
    {
        const string Actions = "/helpdesk/HelpdeskActions.aspx?action=";
        readonly Site site;
        public InsertTemplateTranslationsTests(Site site) { this.site = site; }

        [Fact]
        public void ATemplatesTextChangedInItsTranslationsIsListedAndInserted()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser);
            try
            {
                site.PostBack(browser, "/configuration/TicketContent/TicketContentActions.aspx?action=addtemplatecategory", "", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["name"] = "Printers" });
                string category = site.Scalar("SELECT categoryid FROM htbltemplatecategories WHERE name = 'Printers'").ToString();
                site.PostBack(browser, Actions + "addnewtemplate", "", new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["name"] = "Jam", ["text"] = "Open the tray.", ["category"] = category, ["inlineattachments"] = "0" });
                string id = site.Scalar("SELECT templateid FROM htbltemplates WHERE name = 'Jam'").ToString();
                Assert.Contains("<span title=\"Jam\">Jam</span>", site.Html(browser, Actions + "selecttemplate&new=1&clientid=1"));

                string dialog = "/configuration/HdConfigActions.aspx?action=altertextlanguages&type=template&id=" + id;
                string answer = site.PostBack(browser, dialog, site.Html(browser, dialog), new Dictionary<string, string> { ["lang1"] = "Paper jam", ["lang1x"] = "Open the tray and pull the sheet." }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", answer);
                Assert.Contains("<span title=\"Paper jam\">Paper jam</span>", site.Html(browser, Actions + "selecttemplate&new=1&clientid=1"));
                Assert.Contains("\"AddedRows\":[[\"Open the tray and pull the sheet.\"]", site.PostBack(browser, Actions + "selecttemplate&new=1&clientid=1", "",
                    new Dictionary<string, string> { ["__VIEWSTATE"] = "", ["templateid"] = id }).Content.ReadAsStringAsync().Result);
                browser.PostAsync(site.Url(Actions + "deltemplate&tempid=" + id), new StringContent("")).Wait();
            }
            finally
            {
                site.Execute("DELETE FROM htbltemplates WHERE name IN ('Jam', 'Paper jam')");
                site.Execute("DELETE FROM htbltemplatecategories WHERE name = 'Printers'");
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
