using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>An asset's page /asset.aspx (GARTATRO.WS.Asset in ~/asset.master, GARTATRO.WS.AssetMaster) and its action
    /// AssetActions.aspx?action=editcustomfield (GARTATRO.WS.AssetActions), its header's Rescan, New ticket, Deploy, vPro and
    /// location, the master's menu of the asset's pages (its Edit) and its relations, on the running site.</summary>
    [Collection("site")]
    public class AssetTests
    {
        readonly Site site;
        public AssetTests(Site site) { this.site = site; }


        long NewPrinter(string name)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Description) VALUES ('" + name + "', '" + name + "', 16, '192.0.2.15', -1, 'TESTDOM', 'second floor printer')");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Manufacturer, Model, Serialnumber) VALUES (" + id + ", 1, 'Acme', 'LaserJet 9', 'SN-" + name + "')");
            return id;
        }

        HttpResponseMessage EditField(HttpClient browser, long id, string field, string data) =>
            browser.PostAsync(site.Url("/AssetActions.aspx?action=editcustomfield"), new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["data"] = "{\"assetid\":\"" + id + "\",\"field\":\"" + field + "\",\"type\":\"0\",\"data\":\"" + data + "\"}"
            })).Result;

        [Fact]
        public void AdminSeesTheAssetAndChangesItsState()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-ASSETPAGE");

            var page = site.Get(browser, "/asset.aspx?AssetID=" + id);
            string html = page.Content.ReadAsStringAsync().Result;
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<h1 id=\"assetname\">PRN-ASSETPAGE</h1>", html);
            Assert.Contains("<span id=\"assettype\">Printer</span>", html);
            Assert.Contains("<span id=\"assetip\">192.0.2.15</span>", html);
            Assert.Contains("<span id=\"assetstate\">Active</span>", html);
            Assert.Contains(">SN-PRN-ASSETPAGE</td>", html);
            Assert.Contains(">second floor printer</td>", html);

            // the page's Save of the state posts editcustomfield to AssetActions.aspx
            var answer = EditField(browser, id, "State", "2");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal(2L, System.Convert.ToInt64(site.Scalar("SELECT State FROM tblAssetCustom WHERE AssetID = " + id)));
            Assert.Contains("<span id=\"assetstate\">Non-active</span>", site.Get(browser, "/asset.aspx?AssetID=" + id).Content.ReadAsStringAsync().Result);
        }

        [Fact]
        public void TheAssetsPageShowsItsNamedCustomFieldsWithTheirValues()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-CUSTOM");
            site.Execute("UPDATE tblAssetCustom SET Custom3 = 'CC-9', Custom4 = 'unnamed', Custom12 = 'Rack 7' WHERE AssetID = " + id);
            // named as Configuration > Asset pages names them (its action renews the names that the master keeps)
            void Name(string field, string name) => browser.PostAsync(site.Url("/configuration/AssetPages/AssetpagesActions.aspx?action=tsysCustomNames"),
                new FormUrlEncodedContent(new Dictionary<string, string> { ["Customname"] = field, ["Displayname"] = name, ["Values"] = "", ["Info"] = "" })).Wait();
            Name("Custom03", "Cost centre");
            Name("Custom12", "Rack");
            try
            {
                string html = site.Html(browser, "/asset.aspx?AssetID=" + id);
                Assert.Contains("<tr><td>Cost centre:</td><td id=\"Custom3\">CC-9</td></tr>", html);
                Assert.Contains("<tr><td>Rack:</td><td id=\"Custom12\">Rack 7</td></tr>", html);
                Assert.DoesNotContain("unnamed", html);
            }
            finally
            {
                Name("Custom03", "");
                Name("Custom12", "");
            }
        }

        [Fact]
        public void AComputerWhoseDiskHasMoreThan2GBUsedIsShown()
        {
            var browser = site.Admin();
            long id = NewPrinter("PC-BIGDISK");
            site.Execute("UPDATE tblAssets SET Assettype = -1 WHERE AssetID = " + id);
            // web50getdiskspace's Used (Size - Freespace) is bigint: past int's range on the second disk
            site.Execute("INSERT INTO tblDiskdrives (assetid, caption, drivetype, freespace, size) VALUES (" + id + ", 'C:', 3, 1073741824, 2147483648), (" + id + ", 'D:', 3, 1073741824, 536870912000)");
            Assert.Contains("<h1 id=\"assetname\">PC-BIGDISK</h1>", site.Html(browser, "/asset.aspx?AssetID=" + id));
        }

        [Fact]
        public void AFieldThatIsNoColumnNameIsRefused()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-BADFIELD");

            var answer = EditField(browser, id, "Model=Model; DELETE FROM tblAssets --", "x");
            string json = answer.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":true", json);
            Assert.Contains("Invalid field name.", json);
            Assert.Equal("LaserJet 9", (string)site.Scalar("SELECT Model FROM tblAssetCustom WHERE AssetID = " + id));
        }

        [Fact]
        public void TheHeadersRescanQueuesTheAssetForItsScanningServer()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-RESCAN");
            site.Execute("UPDATE tblAssets SET Scanserver = 'localhost' WHERE AssetID = " + id);
            string html = site.Html(browser, "/asset.aspx?AssetID=" + id);

            // the head's script sends the header's Rescan link through askrescan, which follows its href once asked
            Assert.Contains("function askrescan(link)", html);
            var link = Regex.Match(html, "<a class=\"rescan\" href=\"([^\"]+)\">Rescan</a>");
            Assert.True(link.Success);
            Assert.Contains("\"Error\":false", site.Html(browser, WebUtility.HtmlDecode(link.Groups[1].Value)));
            Assert.Equal("localhost|2", site.Scalar("SELECT servername || '|' || [type] FROM tsysscanqueue WHERE scantarget = '" + id + "'"));
            // above the free licence's 100 assets the head's script tells so in place of asking
            site.Execute("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 100) INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, LocationID, Domain) SELECT 'LIMIT' || i, 'LIMIT' || i, -1, -1, 'LIMITDOM' FROM n");
            try { Assert.Contains("CustomAlert(\"<div>Maximum asset count reached.", site.Html(browser, "/asset.aspx?AssetID=" + id)); }
            finally { site.Execute("DELETE FROM tblAssets WHERE Domain = 'LIMITDOM'"); }
        }

        [Fact]
        public void TheMenuLinksThePagesOfTheAssetsKindWithItsCountsAndMarksTheCurrentOne()
        {
            var browser = site.Admin();
            long pc = NewPrinter("PC-MENU"), mac = NewPrinter("MAC-MENU");
            site.Execute("UPDATE tblAssets SET Assettype = -1 WHERE AssetID = " + pc);
            site.Execute("UPDATE tblAssets SET Assettype = 13 WHERE AssetID = " + mac);
            site.Execute("INSERT INTO tblAssetComments (assetid, [comment]) VALUES (" + pc + ", 'new keyboard')");

            // each page that a Windows asset's menu links answers; the pages in the asset's master mark their own item
            string menu = Regex.Match(site.Html(browser, "/asset.aspx?AssetID=" + pc), "<div id=\"assetMenuLeft\">.*?</div>", RegexOptions.Singleline).Value;
            Assert.Contains("href=\"/softcomp.aspx?AssetID=" + pc + "\">Software</a>", menu);
            Assert.Contains("href=\"/AssetComments.aspx?AssetID=" + pc + "\">Comments (1)</a>", menu);
            foreach (Match link in Regex.Matches(menu, "<a href=\"([^\"]+)\">([^<]+)</a>"))
            {
                string html = site.Html(browser, link.Groups[1].Value);
                if (html.Contains("id=\"assetMenuLeft\"")) Assert.Contains("<li class=\"selected\"><b>" + link.Value + "</b></li>", html);
            }

            // a Mac's hardware and software are its own pages; a location leads to its map
            string macpage = site.Html(browser, "/asset.aspx?AssetID=" + mac);
            Assert.Contains("href=\"/hardwaremac.aspx?AssetID=" + mac + "\">Hardware</a>", macpage);
            Assert.Contains("href=\"/softmac.aspx?AssetID=" + mac + "\">Software</a>", macpage);
            Assert.DoesNotContain("/hardware.aspx?", macpage);
            Assert.Contains("href=\"/Map.aspx?AssetID=1\">Map</a>", site.Html(browser, "/asset.aspx?AssetID=1"));
        }

        [Fact]
        public void TheHeaderPutsTheAssetOnALocationAndTakesItOff()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-LOCATION");
            string page = "/asset.aspx?AssetID=" + id, actions = "/AssetActions.aspx?action=addtolocation&assetid=" + id;
            string html = site.Html(browser, page);
            Assert.Contains("$(document).on('click', '#addtolocation'", html);
            Assert.Contains("$(document).on('click', '#removelocation'", html);
            Assert.Contains(">Undefined</a>&nbsp;<a id=\"addtolocation\"", html);

            // #addtolocation's dialog: the locations, Ok stores the asset on the chosen one
            string form = site.Html(browser, actions);
            Assert.Contains("<option value=\"1\">Default location</option>", form);
            Assert.Contains("\"Error\":false", site.PostBack(browser, actions, form, new Dictionary<string, string> { ["locationSelect"] = "1" }).Content.ReadAsStringAsync().Result);
            html = site.Html(browser, page);
            Assert.Contains(">Default location</a>&nbsp;<a id=\"removelocation\"", html);
            Assert.Contains("href=\"/location.aspx?AssetID=" + id + "\">Location</a>", html);

            // #removelocation posts removelocation
            Assert.Equal(HttpStatusCode.OK, browser.PostAsync(site.Url("/AssetActions.aspx?action=removelocation&assetid=" + id), new StringContent("")).Result.StatusCode);
            Assert.Contains(">Undefined</a>&nbsp;<a id=\"addtolocation\"", site.Html(browser, page));
        }

        [Fact]
        public void TheAssetsRelationsToAssetsAndUsersAreListedLinkedOnBothPages()
        {
            var browser = site.Admin();
            long printer = NewPrinter("PRN-RELATED"), pc = NewPrinter("PC-RELATED");
            site.Execute("INSERT INTO tblADusers (name, username, userdomain) VALUES ('Jane Related', 'jrelated', 'TESTDOM')");

            // the assets list's Add Relations for the selected printer: backed up by the computer, used by the user
            string form = site.Html(browser, "/AssetActions.aspx?action=addrelation");
            foreach (var to in new[] { new[] { "4", "1", pc.ToString() }, new[] { "3", "0", "jrelated|||TESTDOM" } })
                Assert.Equal("ok", site.PostBack(browser, "/AssetActions.aspx?action=addrelation", form, new Dictionary<string, string>
                {
                    ["typeSelect"] = to[0], ["startdate"] = "12/01/2026", ["comments"] = "nightly", ["assetOrUser"] = to[1], ["assetOrUserData"] = to[2],
                    ["AddRelation(s)"] = "{\"" + printer + "\":\"\"}"
                }).Content.ReadAsStringAsync().Result);

            string html = site.Html(browser, "/asset.aspx?AssetID=" + printer);
            Assert.Contains("<tr><td>Backed up by</td><td><a href=\"/asset.aspx?AssetID=" + pc + "\">PC-RELATED</a></td><td>12/01/2026</td><td>nightly</td></tr>", html);
            Assert.Contains("<tr><td>Used by</td><td><a href=\"/user.aspx?username=jrelated&amp;userdomain=TESTDOM\">Jane Related</a></td><td>12/01/2026</td>", html);
            Assert.Contains("<tr><td>Backs up</td><td><a href=\"/asset.aspx?AssetID=" + printer + "\">PRN-RELATED</a></td>", site.Html(browser, "/asset.aspx?AssetID=" + pc));

            // the start date left empty: the relation starts today
            long server = NewPrinter("SRV-RELATED");
            Assert.Equal("ok", site.PostBack(browser, "/AssetActions.aspx?action=addrelation", form, new Dictionary<string, string>
                { ["typeSelect"] = "4", ["startdate"] = "", ["comments"] = "", ["assetOrUser"] = "1", ["assetOrUserData"] = server.ToString(), ["AddRelation(s)"] = "{\"" + printer + "\":\"\"}" }).Content.ReadAsStringAsync().Result);
            Assert.Contains("SRV-RELATED</a></td><td>" + System.DateTime.Now.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + "</td>", site.Html(browser, "/asset.aspx?AssetID=" + printer));
        }

        [Fact]
        public void AWindowsAssetsPagesLinkItsEditItsDeploymentAndItsVpro()
        {
            var browser = site.Admin();
            long pc = NewPrinter("PC-LINKS"), printer = NewPrinter("PRN-LINKS");
            site.Execute("UPDATE tblAssets SET Assettype = -1 WHERE AssetID = " + pc);
            site.Execute("INSERT INTO tblVproAMT (assetid, https, httpversion) VALUES (" + pc + ", 0, '9.0')");
            string html = site.Html(browser, "/asset.aspx?AssetID=" + pc), edit = "<a href=\"/editasset.aspx?AssetID=" + pc + "\">Edit</a>";
            Assert.Contains(edit, html);
            Assert.Contains("<li class=\"selected\"><b>" + edit + "</b></li>", site.Html(browser, "/editasset.aspx?AssetID=" + pc));
            // Deploy Package through the head's .executeNow, which refuses without a licence; vPro AMT's page at the asset's address
            Assert.Contains("<a class=\"executeNow\" href=\"#\">Deploy Package</a>", html);
            Assert.Contains("CustomAlert(\"Deployment needs a licence.\", \"Warning\", \"warning\");", html);
            Assert.Contains("<a href=\"http://192.0.2.15:16992\" target=\"_blank\">vPro AMT 9.0</a>", html);
            Assert.DoesNotContain("class=\"executeNow\"", site.Html(browser, "/asset.aspx?AssetID=" + printer));
        }

        /// <summary>A basic and an advanced action added on Configuration > Asset pages (its add dialog's form posted back) are listed on an
        /// asset's page with the icon picked there and the command, its {actionpath} filled with the page's Action path.</summary>
        [Fact]
        public void AnActionAddedOnAssetPagesIsListedOnTheAssetsPageWithItsIconAndCommand()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-ACTIONS");
            const string actions = "/configuration/AssetPages/AssetpagesActions.aspx";
            object path = site.Scalar("SELECT actionpath FROM tsysconfig");
            void SavePath(string val) => browser.PostAsync(site.Url(actions + "?action=save"), new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = "txtactionpath", ["val"] = val })).Wait();
            SavePath("C:\\Tools");
            string form = site.Html(browser, actions + "?action=addassetaction");
            foreach (var a in new[] { new[] { "Ping it", "{actionpath}ping.exe {computer}", "" }, new[] { "Remote it", "mstsc.exe", "on" } })
                site.PostBack(browser, actions + "?action=addassetaction", form, new Dictionary<string, string>
                    { ["description"] = a[0], ["action"] = a[1], ["Icon"] = "ping16.png", ["sortorder"] = "7", ["enabled"] = "on", ["advanced"] = a[2], ["chksm"] = Site.Checksum(a[0] + a[1] + "7") });
            try
            {
                string html = site.Html(browser, "/asset.aspx?AssetID=" + id), icon = "<img src=\"/actions/ping16.png\" width=\"16\" height=\"16\" alt=\"\"/> ";
                Assert.Contains("<li title=\"C:\\Tools\\ping.exe {computer}\">" + icon + "Ping it</li>", html);
                Assert.Contains("<li title=\"mstsc.exe\">" + icon + "Remote it</li>", html);
            }
            finally
            {
                SavePath(path?.ToString() ?? "");
                foreach (var name in new[] { "Ping it", "Remote it" })
                    site.Get(browser, actions + "?action=deltsysactions&Description=" + name + "&actionid=" + site.Scalar("SELECT actionid FROM tsysactions WHERE description = '" + name + "'"));
            }
        }

        [Fact]
        public void TheAssetsNewTicketSavesATicketAboutTheAsset()
        {
            var browser = site.Admin();
            long id = NewPrinter("PRN-TICKET");
            string link = "<a href=\"/helpdesk/NewTicket.aspx?aid=" + id + "\">New ticket</a>";
            Assert.DoesNotContain(link, site.Html(browser, "/asset.aspx?AssetID=" + id));
            // the built-in admin (no agent) uses the printer, a relation shown to clients; a new install's General type shows its extra options (the assets)
            site.Execute("INSERT INTO tblAssetUserRelations (assetid, username, userdomain, [type]) VALUES (" + id + ", 'Unauthenticated', '..', 3)");
            site.Execute("INSERT INTO htblshownclientrelations (relationtypeid) VALUES (3)");
            try
            {
                Assert.Contains(link, site.Html(browser, "/asset.aspx?AssetID=" + id));
                string form = site.Html(browser, "/helpdesk/NewTicket.aspx?aid=" + id);
                string json = site.PostBack(browser, "/helpdesk/HelpdeskActions.aspx?action=savenewticket", form, new Dictionary<string, string>
                    { ["tsubject"] = "Printer 71 jams", ["ttype"] = "1", ["tdescription"] = "Paper jam." }).Content.ReadAsStringAsync().Result;
                string ticket = Regex.Match(json, "\"Error\":false,\"Emsg\":\"(\\d+)\"").Groups[1].Value;
                Assert.Equal(id, System.Convert.ToInt64(site.Scalar("SELECT assetid FROM htblticketasset WHERE ticketid = '" + ticket + "'")));
            }
            finally
            {
                site.Execute("DELETE FROM htblshownclientrelations");
            }
        }
    }
}
