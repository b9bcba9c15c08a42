using System.Collections.Generic;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The dialogs of /configuration/TicketContent/TicketContentActions.aspx (its generated class, GARTATRO.CF.TicketContentActions):
    /// custom fields, sources and a team's ticket types, on the running site.</summary>
    [Collection("site")]
    public class TicketContentActionsTests
    {
        const string Actions = "/configuration/TicketContent/TicketContentActions.aspx?action=";
        readonly Site site;
        public TicketContentActionsTests(Site site) { this.site = site; }

        string Post(System.Net.Http.HttpClient browser, string action, Dictionary<string, string> fields) =>
            site.PostBack(browser, Actions + action, site.Html(browser, Actions + action), fields).Content.ReadAsStringAsync().Result;

        [Fact]
        public void AdminAddsACustomFieldWithValuesThroughItsDialogs()
        {
            site.Execute("DELETE FROM htblcustomfieldvalues WHERE fieldid IN (SELECT fieldid FROM htblcustomfields WHERE name = 'Floor16'); DELETE FROM htblcustomfields WHERE name = 'Floor16'");
            var browser = site.Admin();
            Assert.Contains("<input type=\"text\" name=\"val1\"/>", site.Html(browser, Actions + "addcustomfield"));
            string answer = Post(browser, "addcustomfield", new Dictionary<string, string> { ["name"] = "Floor16", ["labeltext"] = "The floor", ["type"] = "4",
                ["val1"] = "Ground", ["val2"] = "First", ["val3"] = "", ["val4"] = "", ["val5"] = "", ["chksm"] = Site.Checksum("Floor16GroundFirst") });
            Assert.Contains("\"Error\":false", answer);
            object id = site.Scalar("SELECT fieldid FROM htblcustomfields WHERE name = 'Floor16'");
            Assert.Equal(2L, site.Scalar("SELECT COUNT(*) FROM htblcustomfieldvalues WHERE fieldid = " + id + " AND value IN ('Ground', 'First')"));

            string values = site.Html(browser, Actions + "addvalues&id=" + id);
            Assert.Contains("<input type=\"hidden\" id=\"fieldtype\" name=\"fieldtype\" value=\"4\"/>", values);
            answer = site.PostBack(browser, Actions + "addvalues&id=" + id, values, new Dictionary<string, string> { ["val1"] = "Second", ["val2"] = "", ["val3"] = "", ["val4"] = "", ["val5"] = "" })
                .Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htblcustomfieldvalues WHERE fieldid = " + id + " AND value = 'Second'"));
            Assert.Contains("<td axis=\"name\" >Floor16</td>", site.Html(browser, Actions + "getCustomFields"));
        }

        [Fact]
        public void ACustomFieldWithTwiceTheSameValueIsRefused()
        {
            var browser = site.Admin();
            string answer = Post(browser, "addcustomfield", new Dictionary<string, string> { ["name"] = "Twice16", ["labeltext"] = "", ["type"] = "4",
                ["val1"] = "Yes", ["val2"] = "yes", ["val3"] = "", ["val4"] = "", ["val5"] = "", ["chksm"] = Site.Checksum("Twice16Yesyes") });
            Assert.Contains("\"Error\":true,\"Emsg\":\"A duplicate value was filled in.\"", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblcustomfields WHERE name = 'Twice16'"));
        }

        [Fact]
        public void AdminAddsASourceAndDeletesIt()
        {
            site.Execute("DELETE FROM htblsource WHERE name = 'Phone16'");
            var browser = site.Admin();
            Assert.Contains("\"Error\":false", Post(browser, "addticketsource", new Dictionary<string, string> { ["name"] = "Phone16", ["description"] = "By phone", ["icon"] = "phone16.png" }));
            object sid = site.Scalar("SELECT sourceid FROM htblsource WHERE name = 'Phone16'");

            string dialog = site.Html(browser, Actions + "delsource&sid=" + sid);
            Assert.Contains("<tr data-sid=\"1\">", dialog); // the sources that may replace it
            Assert.DoesNotContain("<tr data-sid=\"" + sid + "\">", dialog);
            string answer = site.PostBack(browser, Actions + "delsource&sid=" + sid, dialog, new Dictionary<string, string> { ["sid"] = sid.ToString(), ["repl"] = "2" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("Invalid replacement source.", answer);
            answer = site.PostBack(browser, Actions + "delsource&sid=" + sid, dialog, new Dictionary<string, string> { ["sid"] = sid.ToString(), ["repl"] = "1" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblsource WHERE name = 'Phone16'"));
        }

        [Fact]
        public void AdminChoosesATeamsTicketTypes()
        {
            var browser = site.Admin();
            string dialog = site.Html(browser, Actions + "alterteamstypes&id=1");
            Assert.Contains("<input type=\"checkbox\" name=\"typeids\" id=\"type1\" value=\"1\"", dialog);
            string answer = site.PostBack(browser, Actions + "alterteamstypes&id=1", dialog, new Dictionary<string, string> { ["typeids"] = "1" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM htbltickettypeteams WHERE teamid = 1 AND tickettypeid = 1"));
        }
    }
}
