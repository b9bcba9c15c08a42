using System.Collections.Generic;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>General configuration pages carried to their end: an IP range location edited from its row's edit link; an e-mail alert
    /// filter's Compare and Operator changed in its list; a remote database disabled and deleted from its table; the asset pages' add forms send their checksum, an asset state renamed in place, a custom field's type picked.</summary>
    [Collection("site")]
    public class ConfigSweepTests
    {
        const string Actions = "/configuration/Assetgroups/AssetgroupsActions.aspx";
        readonly Site site;
        public ConfigSweepTests(Site site) { this.site = site; }

        [Fact]
        public void AnIPLocationIsEditedFromItsRowsEditLink()
        {
            var browser = site.Admin();
            site.PostBack(browser, Actions + "?action=frmaddiprangelocation", site.Html(browser, Actions + "?action=frmaddiprangelocation"),
                new Dictionary<string, string> { ["IPLocation"] = "Sweep office", ["StartIP"] = "10.9.0.1", ["EndIP"] = "10.9.0.254" });
            long id = System.Convert.ToInt64(site.Scalar("SELECT LocationID FROM tsysIPLocations WHERE IPLocation = 'Sweep office'"));
            string edit = Actions + "?action=editIPLocation&amp;LocationID=" + id;
            // the row's edit link opens its form through the page's a.AddForm binding, which reloads the locations after the save
            Assert.Contains("<a href=\"" + edit + "\" class=\"editLocation AddForm\" rel=\"iprangelocations\"", site.Html(browser, Actions + "?action=loadiplocations"));
            string form = site.Html(browser, edit.Replace("&amp;", "&"));
            Assert.Contains("value='Sweep office'", form);
            string answer = site.PostBack(browser, edit.Replace("&amp;", "&"), form, new Dictionary<string, string>
                { ["LocationID"] = id.ToString(), ["IPLocation"] = "Sweep office 2", ["StartIP"] = "10.9.0.1", ["EndIP"] = "10.9.0.200" }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Sweep office 2|10.9.0.200", site.Scalar("SELECT IPLocation || '|' || RealEnd FROM tsysIPLocations WHERE LocationID = " + id));
        }

        [Fact]
        public void AnAlertFiltersCompareAndOperatorAreSavedFromItsSelects()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysEventAlerts (Alertname, Eventcode, Sourcename) VALUES ('Sweep alert', 0, '')");
            long alert = System.Convert.ToInt64(site.Scalar("SELECT AlertID FROM tsysEventAlerts WHERE Alertname = 'Sweep alert'"));
            site.Execute("INSERT INTO tsysEventAlertFilters (AlertID, Compare, Operator, Comparevalue) VALUES (" + alert + ", 3, 1, '1')");
            long filter = System.Convert.ToInt64(site.Scalar("SELECT FilterID FROM tsysEventAlertFilters WHERE AlertID = " + alert));
            Assert.Contains("$('#emaildialog').on('change', '#tblAlertDetails select[title]', function () {", site.Html(browser, "/Configuration/Emailalerts/Default.aspx"));
            string details = site.Html(browser, "/Configuration/Emailalerts/Emailactions.aspx?action=getalertdetails&AlertID=" + alert);
            Assert.Contains("<td axis=\"FilterID\" class=\"dummy\">" + filter + "</td>", details);
            Assert.Contains("<select title=\"Operator\">", details);
            Assert.Contains("\"Error\":false", site.Html(browser, "/Configuration/Emailalerts/Emailactions.aspx?action=SELECTtblAlertDetails&FilterID=" + filter + "&Operator=2"));
            Assert.Contains("\"Error\":false", site.Html(browser, "/Configuration/Emailalerts/Emailactions.aspx?action=SELECTtblAlertDetails&FilterID=" + filter + "&Compare=5"));
            Assert.Equal("5|2|1", site.Scalar("SELECT Compare || '|' || Operator || '|' || Comparevalue FROM tsysEventAlertFilters WHERE FilterID = " + filter));
        }

        [Fact]
        public void ARemoteDatabaseIsDisabledAndDeletedFromItsTable()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysRemoteDatabases ([IP/DNS], Port, Password, RunNow, Enabled, Description) VALUES ('db9.example.com', 1433, '', 0, 1, 'Sweep')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT RemoteDatabaseID FROM tsysRemoteDatabases WHERE [IP/DNS] = 'db9.example.com'"));
            string page = site.Html(browser, "/configuration/DatabaseReplication/Default.aspx");
            Assert.Contains("MakeConfigtablesArray(\"#actDatabaseReplication\", \"RemoteDatabaseActions.aspx\");", page);
            Assert.Contains("<td class=\"dummy\" axis=\"id\">" + id + "</td>", page);
            string actions = "/configuration/DatabaseReplication/RemoteDatabaseActions.aspx?action=";
            // the row's checkbox and delete link, as ConfigTable.js posts them: CHK<table id> and the link's rel, with the row's axis cells
            browser.PostAsync(site.Url(actions + "CHKactDatabaseReplication"), new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = id.ToString(), ["Enabled"] = "0" })).Wait();
            Assert.Equal(0L, System.Convert.ToInt64(site.Scalar("SELECT Enabled FROM tsysRemoteDatabases WHERE RemoteDatabaseID = " + id)));
            browser.PostAsync(site.Url(actions + "actDelRemoteDatabase&id=" + id), new StringContent("")).Wait();
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysRemoteDatabases WHERE RemoteDatabaseID = " + id));
        }

        [Fact]
        public void AssetPagesAddFormsSendTheirChecksumAndAStateIsRenamedInPlace()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/configuration/AssetPages/Default.aspx");
            Assert.Contains("MakeConfigtablesArray(table, \"AssetpagesActions.aspx\"); });", page);
            Assert.Contains("checksum(v(\"statename\") + v(\"vendor\") + v(\"assetlink\") + v(\"description\") + v(\"action\") + v(\"sortorder\"))", page);
            Assert.Contains("<table id=\"edittsysactions\"", page);
            site.Execute("INSERT INTO tblState (State, Statename) SELECT MAX(State) + 1, 'Sweep loaned' FROM tblState");
            long state = System.Convert.ToInt64(site.Scalar("SELECT State FROM tblState WHERE Statename = 'Sweep loaned'"));
            Assert.Contains("<td class=\"dummy\" axis=\"State\">" + state + "</td>", site.Html(browser, "/configuration/AssetPages/Default.aspx"));
            browser.PostAsync(site.Url("/configuration/AssetPages/AssetpagesActions.aspx?action=tblstates"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["State"] = state.ToString(), ["value"] = "Sweep loaned out", ["originalvalue"] = "Sweep loaned" })).Wait();
            Assert.Equal("Sweep loaned out", site.Scalar("SELECT Statename FROM tblState WHERE State = " + state));
            // another state's name is refused
            string refused = browser.PostAsync(site.Url("/configuration/AssetPages/AssetpagesActions.aspx?action=tblstates"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["State"] = state.ToString(), ["value"] = "Non-active", ["originalvalue"] = "Sweep loaned out" })).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("This State name already exists!", refused);
            Assert.Equal("Sweep loaned out", site.Scalar("SELECT Statename FROM tblState WHERE State = " + state));
        }

        [Fact]
        public void AnAssetCustomFieldsTypeIsPickedFromAFreshInstallsTypes()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/configuration/AssetPages/Default.aspx");
            Assert.Contains("<td axis=\"Customname\" class=\"lock\">Custom07</td>", page);
            Assert.Contains("<option value=\"2\" >Date</option>", page); // tsysCustomFieldTypes' rows, typeid < 10: the select was empty
            Assert.DoesNotContain(">Color Combobox</option>", page);
            browser.PostAsync(site.Url("/configuration/AssetPages/AssetpagesActions.aspx?action=SELECTtsysCustomNames"), new FormUrlEncodedContent(new Dictionary<string, string>
                { ["Customname"] = "Custom07", ["Displayname"] = "", ["Type"] = "2" })).Wait();
            Assert.Equal(2, System.Convert.ToInt32(site.Scalar("SELECT Type FROM tsysCustomNames WHERE Customname = 'Custom07'")));
        }
    }
}
