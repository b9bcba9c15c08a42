using System.Collections.Generic;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Ticket content's custom field values (/configuration/TicketContent/Default.aspx: the Values dialog addvalues, a value's
    /// text editcustomfieldvaluetxt, removevalue) and New ticket showing a type's custom fields (getcustfields), on the running site.</summary>
    [Collection("site")]
    public class TicketContentValuesTests
    {
        const string Actions = "/configuration/TicketContent/TicketContentActions.aspx";
        readonly Site site;
        public TicketContentValuesTests(Site site) { this.site = site; }

        string Post(HttpClient browser, string action, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?action=" + action), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        long AddCombobox(HttpClient browser, string name) => AddCombobox(site, browser, name);

        /// <summary>A Combobox field (value Ground) added on Ticket content.</summary>
        internal static long AddCombobox(Site site, HttpClient browser, string name)
        {
            Assert.Contains("\"Error\":false", browser.PostAsync(site.Url(Actions + "?action=addcustomfield"), new FormUrlEncodedContent(new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["name"] = name, ["labeltext"] = "", ["type"] = "4",
                ["val1"] = "Ground", ["color1"] = "", ["color21"] = "", ["val2"] = "", ["val3"] = "", ["val4"] = "", ["val5"] = "", ["nroffields"] = "5", ["chksm"] = Site.Checksum(name + "Ground") })).Result.Content.ReadAsStringAsync().Result);
            return (long)site.Scalar("SELECT fieldid FROM htblcustomfields WHERE name = '" + name + "'");
        }

        Dictionary<string, string> Values(params string[] values)
        {
            var fields = new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["nroffields"] = values.Length.ToString() };
            for (int i = 1; i <= values.Length; i++) { fields["val" + i] = values[i - 1]; fields["color" + i] = ""; fields["color2" + i] = ""; }
            return fields;
        }

        [Fact]
        public void AdminAddsRenamesAndRemovesAFieldsValues()
        {
            var browser = site.Admin();
            long id = AddCombobox(browser, "Floor50");
            string page = site.Html(browser, "/configuration/TicketContent/Default.aspx");
            Assert.Contains("$('#customfieldlist').on('click', 'a.showdetails'", page);
            Assert.Contains("'?action=addvalues&id=' + $(this).data('fid')", page);
            Assert.Contains("id=\"addvaluefield\"", site.Html(browser, Actions + "?action=addvalues&id=" + id));

            // the dialog with a sixth row (Add value), as the page's script posts it; an empty and a duplicate value refused
            Assert.Contains("There were no values to add", Post(browser, "addvalues&id=" + id, Values("", "", "", "", "", "")));
            Assert.Contains("A duplicate value was filled in.", Post(browser, "addvalues&id=" + id, Values("Ground", "", "", "", "", "")));
            string added = Post(browser, "addvalues&id=" + id, Values("First", "", "", "", "", "Second"));
            Assert.Matches("\"AddedRows\":\\[\\[\"\\d+\",\"First\",\"\",\"\"\\],\\[\"\\d+\",\"Second\"", added);
            object first = site.Scalar("SELECT fieldvalueid FROM htblcustomfieldvalues WHERE fieldid = " + id + " AND value = 'First'");
            object second = site.Scalar("SELECT fieldvalueid FROM htblcustomfieldvalues WHERE fieldid = " + id + " AND value = 'Second'");

            Assert.Contains("There was no value filled in", Post(browser, "editcustomfieldvaluetxt", new Dictionary<string, string> { ["fid"] = id.ToString(), ["fvid"] = first.ToString(), ["text"] = " " }));
            Assert.Contains("A duplicate value was filled in.", Post(browser, "editcustomfieldvaluetxt", new Dictionary<string, string> { ["fid"] = id.ToString(), ["fvid"] = first.ToString(), ["text"] = "second" }));
            Assert.Contains("\"Error\":false", Post(browser, "editcustomfieldvaluetxt", new Dictionary<string, string> { ["fid"] = id.ToString(), ["fvid"] = first.ToString(), ["text"] = "First floor" }));
            Assert.Contains("\"Error\":false", Post(browser, "removevalue&id=" + second, new Dictionary<string, string>()));

            string list = site.Html(browser, Actions + "?action=getCustomFields");
            Assert.Contains("data-fvid=\"" + first + "\"", list);
            Assert.Contains(">First floor</span>", list);
            Assert.DoesNotContain("data-fvid=\"" + second + "\"", list);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblcustomfieldvalues WHERE fieldvalueid = " + second));
            Post(browser, "delcustomfield&fieldid=" + id, new Dictionary<string, string>());
        }

        [Fact]
        public void NewTicketShowsTheChosenTypesFieldsAndStoresTheirValue()
        {
            var browser = site.Admin();
            long id = AddCombobox(browser, "Desk50");
            // the type's dialog: the field ticked and Required (fieldsJSON as the page's script sends it)
            Post(browser, "altertypecustomfields&id=1", new Dictionary<string, string> { ["__EVENTTARGET"] = "", ["id"] = "1", ["fieldsJSON"] = "{\"custom_" + id + "\":{\"id\":" + id +
                ",\"selected\":true,\"required\":true,\"requiredOnClosing\":false,\"agentsOnly\":false,\"parentid\":null,\"parentvalueid\":null,\"collapsed\":false,\"linked\":false,\"order\":1}}" });
            try
            {
                string form = site.Html(browser, "/helpdesk/NewTicket.aspx");
                Assert.Contains("helpdesk/HelpdeskActions.aspx?action=getcustfields&ticketid=0&typeid=' + $(this).val()", form); // a type chosen: its rows
                string rows = site.Html(browser, "/helpdesk/HelpdeskActions.aspx?action=getcustfields&ticketid=0&typeid=1");
                Assert.Contains("<label for=\"c_" + id + "\">Desk50:</label>", rows);
                Assert.Contains("<select id=\"c_" + id + "\" name=\"c_" + id + "\" class=\"required\"><option value=\"\"></option><option>Ground</option></select>", rows);

                var answer = site.PostBack(browser, "/helpdesk/HelpdeskActions.aspx?action=savenewticket", form, new Dictionary<string, string> { ["tsubject"] = "Desk wobbles",
                    ["ttype"] = "1", ["tpriority"] = "3", ["sourceselect"] = "1", ["tdescription"] = "It wobbles", ["customfields"] = id.ToString(), ["c_" + id] = "Ground" });
                string ticket = Regex.Match(answer.Content.ReadAsStringAsync().Result, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.Equal("Ground", site.Scalar("SELECT data FROM htblticketcustomfield WHERE ticketid = " + ticket + " AND fieldid = " + id));
            }
            finally
            {
                site.Execute("DELETE FROM htbltickettypecustomfield WHERE fieldid = " + id);
                site.Execute("DELETE FROM htblticketcustomfield WHERE fieldid = " + id);
                Post(browser, "delcustomfield&fieldid=" + id, new Dictionary<string, string>());
            }
        }
    }
}
