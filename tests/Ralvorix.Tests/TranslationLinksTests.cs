using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The configuration pages' translation links (a.alteritemlanguages, a.altertextlanguages), which ConfigTable.js opens in
    /// HdConfigActions' dialog, on the running site.</summary>
    [Collection("site")]
    public class TranslationLinksTests
    {
        const string Dialog = "/configuration/HdConfigActions.aspx?action=alteritemlanguages&type=tickettype&id=1";
        readonly Site site;
        public TranslationLinksTests(Site site) { this.site = site; }

        [Fact]
        public void ATicketTypeTranslatedThroughItsLinkIsShownToAUserWhoPickedThatLanguage()
        {
            var browser = site.Admin();
            site.Html(browser, "/configuration/Translations/TranslationsActions.aspx?action=enableLanguage&selectedLanguageCode=NLD&languageEnabled=true");
            try
            {
                Assert.Contains("<a href=\"#\" class=\"alteritemlanguages\" data-type=\"tickettype\" data-id=\"1\">", site.Html(browser, "/configuration/TicketContent/Default.aspx"));
                Assert.Contains("StandardDialog(\"/configuration/HdConfigActions.aspx?action=\" + (link.hasClass(\"altertextlanguages\") ? \"altertextlanguages\" : \"alteritemlanguages\") + \"&type=\" + link.data(\"type\") + \"&id=\" + link.data(\"id\")",
                    site.Html(browser, "/js/ConfigTable.js.aspx"));

                string form = site.Html(browser, Dialog);
                string answer = site.PostBack(browser, Dialog, form, new Dictionary<string, string> { ["lang1"] = "General", ["lang24"] = "Algemeen" }).Content.ReadAsStringAsync().Result;
                Assert.Contains("\"Error\":false", answer);
                Assert.Equal("Algemeen", site.Scalar("SELECT typename FROM htbltickettypesLang WHERE tickettypeid = 1 AND [language] = 24"));

                site.Execute("UPDATE htblusers SET [language] = 24 WHERE userid = 1");
                Assert.Contains(">Algemeen<", site.Html(site.Admin(), "/helpdesk/NewTicket.aspx"));
            }
            finally
            {
                site.Execute("UPDATE htblusers SET [language] = 1 WHERE userid = 1; DELETE FROM htbltickettypesLang");
                site.Html(browser, "/configuration/Translations/TranslationsActions.aspx?action=enableLanguage&selectedLanguageCode=NLD&languageEnabled=false");
            }
        }
    }
}
