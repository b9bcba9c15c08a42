using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The site's pages of group "pages": the quick search (/quicksearch.aspx, /goto.aspx), the main master's menu,
    /// /configrep.aspx, /hduser.aspx, /rescan.aspx, /ping.aspx, /exportlicenses.aspx, /freeware.aspx, /Pages/AssetInDashboard.aspx,
    /// /InvalidCertificate.aspx, on the running site.</summary>
    [Collection("site")]
    public class PagesTests
    {
        readonly Site site;
        public PagesTests(Site site) { this.site = site; }

        long NewAsset(string name, int type, string ip)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Description, Scanserver) VALUES ('" + name + "', '" + name + "', " + type + ", '" + ip + "', -1, 'PGDOM', 'pages test asset', 'localhost')");
            long id = (long)site.Scalar("SELECT MAX(AssetID) FROM tblAssets");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State, Manufacturer, Model) VALUES (" + id + ", 1, 'Acme', 'Box 7')");
            return id;
        }

        // follows the site's redirects from path, gives the last address and its page
        (string url, string html) Follow(HttpClient browser, string path)
        {
            for (int i = 0; i < 5; i++)
            {
                var answer = site.Get(browser, path);
                if (answer.StatusCode != HttpStatusCode.Found) return (path, answer.Content.ReadAsStringAsync().Result);
                path = new Uri(new Uri(site.Url("/")), answer.Headers.Location).PathAndQuery;
            }
            throw new Exception("too many redirects");
        }

        [Fact]
        public void QuickSearchOpensTheAssetTheUserAndTheTicketFoundAndSaysWhenNothingMatches()
        {
            var browser = site.Admin();
            long asset = NewAsset("QSEARCHPC", 16, "192.0.2.44");
            site.Execute("INSERT INTO tblADusers (username, userdomain, displayname, description) VALUES ('qsuser', 'QSDOM', 'Quincy Searcher', 'Sales')");
            long admin = (long)site.Scalar("SELECT userid FROM htblusers WHERE userdomain = '..' AND username = 'Unauthenticated'");
            site.Execute("INSERT INTO htblticket (subject, priority, ticketstateid, tickettypeid, fromuserid, sourceid, spam) VALUES ('Scanner QSJAMMED', 1, 2, 1, " + admin + ", 1, 0)");
            long ticket = (long)site.Scalar("SELECT MAX(ticketid) FROM htblticket");

            var (url, html) = Follow(browser, "/quicksearch.aspx?q=QSEARCH");
            Assert.Equal("/asset.aspx?AssetID=" + asset, url);
            Assert.Contains("QSEARCHPC", html);
            (url, html) = Follow(browser, "/quicksearch.aspx?q=Quincy");
            Assert.Equal("/user.aspx?username=qsuser&userdomain=QSDOM", url);
            Assert.Contains("Quincy Searcher", html);
            (url, _) = Follow(browser, "/quicksearch.aspx?q=QSJAMMED");
            Assert.Equal("/helpdesk/ticket.aspx?tid=" + ticket, url);

            // several results are listed, each opening its page through goto.aspx; the user's account follows its name
            html = site.Html(browser, "/quicksearch.aspx?q=Q");
            Assert.Contains("goto.aspx?s=" + asset + "&amp;t=1&amp;l=QSEARCHPC", html);
            Assert.Contains("goto.aspx?s=" + ticket + "&amp;t=2&amp;", html);
            Assert.Contains("<b>Q</b>uincy Searcher&nbsp;<span class=\"sml\">(QSDOM\\qsuser)</span>", html);
            Assert.Equal("/hduser.aspx?uid=" + admin, Follow(browser, "/goto.aspx?s=" + admin + "&t=3").url);

            html = site.Html(browser, "/quicksearch.aspx?q=nomatchxyz");
            Assert.Matches("nomatchxyz&quot; -\\s+0\\s+items found", html);
        }

        [Fact]
        public void TheMenuLinksThePagesTheUserMayOpenInTheirGroups()
        {
            var browser = site.Admin();
            string html = site.Html(browser, "/Default.aspx");
            string menu = Regex.Match(html, "<div id=\"menu\">.*?</div>", RegexOptions.Singleline).Value;
            Assert.Contains("action=\"/quicksearch.aspx\"", menu);
            foreach (string group in new[] { "Dashboard", "Assets and reports", "Software", "Scanning", "Deployment", "Helpdesk", "Knowledgebase", "Configuration" })
                Assert.Contains("<li class=\"menugroup\"><span>" + group + "</span>", menu);
            Assert.Contains("<a href=\"/Software/licenses/licensecalc.aspx\">License compliance</a>", menu);
            Assert.DoesNotContain("Calendar/Default.aspx", menu); // the calendar is the agents', and the built-in admin is none
            foreach (Match link in Regex.Matches(menu, "<li><a href=\"([^\"]+)\""))
                Assert.True(site.Get(browser, link.Groups[1].Value).StatusCode == HttpStatusCode.OK, link.Groups[1].Value);
        }

        [Fact]
        public void ConfigurationReportShowsTheAssetsDescriptionAndDetails()
        {
            var browser = site.Admin();
            long asset = NewAsset("CONFREPPC", 16, "192.0.2.45");
            string html = site.Html(browser, "/configrep.aspx?AssetID=" + asset);
            Assert.Contains("<td id=\"configdescription\">Asset " + asset, html);
            Assert.Contains("<b>CONFREPPC</b> <span class=\"sml\">pages test asset</span>", html);
            Assert.Contains("<b>IP address</b></td><td class=\"lunit\">192.0.2.45</td>", html);
            Assert.Contains("<b>Model</b></td><td class=\"lunit\">Box 7</td>", html);
        }

        [Fact]
        public void HelpdeskUserPageShowsTheUserAndItsEditFormSavesThroughUserActions()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO htblusers (name, email, company) VALUES ('Hilda Client', 'hilda@example.test', 'Acme')");
            long uid = (long)site.Scalar("SELECT MAX(userid) FROM htblusers");
            string html = site.Html(browser, "/hduser.aspx?uid=" + uid);
            Assert.Contains("<title>Hilda Client</title>", html);
            Assert.Contains("hilda@example.test", html);
            Assert.Contains("hduser.aspx?uid=" + uid + "&amp;edit=1", html);

            html = site.Html(browser, "/hduser.aspx?uid=" + uid + "&edit=1");
            Assert.Contains("<input id=\"company\" name=\"company\" value=\"Acme\"", html);
            Assert.Contains("UserActions.aspx?action=savehduser&uid=" + uid, html);
            Assert.Contains("\"Error\":false", Post(browser, "/UserActions.aspx?action=savehduser&uid=" + uid,
                "name", "Hilda Client", "email", "hilda@example.test", "company", "Acme Ltd", "department", "Purchasing"));
            Assert.Contains("Purchasing", site.Html(browser, "/hduser.aspx?uid=" + uid));
        }

        [Fact]
        public void RescanQueuesTheAssetForItsScanningServerAndSaysWhenTheServerIsDown()
        {
            var browser = site.Admin();
            long asset = NewAsset("RESCANPC", 16, "192.0.2.46");
            string answer = site.Html(browser, "/rescan.aspx?scantarget=" + asset + "&type=1&scanserver=localhost");
            Assert.Contains("\"Error\":false,\"Emsg\":\"\"", answer);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysscanqueue WHERE scantarget = '" + asset + "' AND servername = 'localhost' AND type = 1"));

            answer = site.Html(browser, "/rescan.aspx?scantarget=" + asset + "&type=2&scanserver=farawayscanner");
            Assert.Contains("\"Emsg\":\"Scanserver is unavailable...\"", answer);

            // a report's assets (?det=), each for its own scanning server; full=1 is a full scan (type 2)
            site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, Query) VALUES ('pgrescan', 'pages', 'SELECT AssetID, AssetName FROM tblAssets WHERE AssetName = ''RESCANPC''')");
            Assert.Contains("[\"1\",\"Asset(s) Added\",\"\"]", site.Html(browser, "/rescan.aspx?det=pgrescan&full=1"));
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysscanqueue WHERE scantarget = '" + asset + "' AND servername = 'localhost' AND type = 2"));
        }

        [Fact]
        public void PingAnswersOnlineForAReachableAssetAndNeutralForOneWithoutAddress()
        {
            var browser = site.Admin();
            long up = NewAsset("PINGUP", 16, "127.0.0.1");
            long none = NewAsset("PINGNONE", 16, "");
            Assert.Equal("{\"Status\":1}", site.Html(browser, "/ping.aspx?AssetID=" + up));
            Assert.Equal("{\"Status\":0}", site.Html(browser, "/ping.aspx?AssetID=" + none)); // no address: neither online nor offline
        }

        [Fact]
        public void LicenceComplianceExportsAnExcelWorkbookAndTheFreewarePageSaysSo()
        {
            var browser = site.Admin();
            var answer = site.Get(browser, "/exportlicenses.aspx?type=software");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal("application/vnd.ms-excel", answer.Content.Headers.ContentType.MediaType);
            string sheet = Encoding.GetEncoding("ISO-8859-1").GetString(answer.Content.ReadAsByteArrayAsync().Result);
            Assert.StartsWith("\xD0\xCF\x11\xE0", sheet); // an Excel 97 workbook
            Assert.Contains("licensetypename", sheet); // its header row: the columns of web50licenses
            Assert.Contains("OSLicenses.xls", site.Get(browser, "/exportlicenses.aspx?type=oslicenses").Content.Headers.ContentDisposition.ToString());

            Assert.Contains("This information is not available in the freeware edition.", site.Html(browser, "/freeware.aspx"));
        }

        [Fact]
        public void AssetInDashboardListsTheDashboardReportsTheAssetIsIn()
        {
            var browser = site.Admin();
            long asset = NewAsset("DASHREPPC", 16, "192.0.2.47");
            long other = NewAsset("CLEANPC", 16, "192.0.2.48");
            site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, Query) VALUES ('pgdashrep', 'pages', 'SELECT AssetID, AssetName FROM tblAssets WHERE AssetName = ''DASHREPPC''')");
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle) VALUES ('pgdashrep', 'Assets without antivirus')");
            site.Execute("INSERT INTO tsysreportpages (pageid, homepagequery, priority, sortorder) VALUES (1, 'pgdashrep', 1, 99)");
            try
            {
                string html = site.Html(browser, "/Pages/AssetInDashboard.aspx?AssetID=" + asset);
                Assert.Contains("Report/report.aspx?det=pgdashrep\"", html);
                Assert.Contains("Assets without antivirus</a>", html);
                Assert.Contains("Asset is compliant", site.Html(browser, "/Pages/AssetInDashboard.aspx?AssetID=" + other));
            }
            finally
            {
                site.Execute("DELETE FROM tsysreportpages WHERE homepagequery = 'pgdashrep'");
            }
        }

        [Fact]
        public void LocationMapSavesANewLocationWithAnAssetOnItAndRemovesIt()
        {
            var browser = site.Admin();
            long asset = NewAsset("MAPPEDPC", 16, "192.0.2.49");
            string html = site.Html(browser, "/Map.aspx?new=1&aid=" + asset);
            Assert.Matches("<input type=\"hidden\" name=\"assetid\" id=\"assetid\" value=\"-\\d+\" />", html); // a new location's temporary id
            Assert.Contains("id=\"addasset\" value=\"" + asset + "\"", html);
            Assert.Contains("AssetActions.aspx?action=savemap", html);
            Assert.Contains("$('#frfileupload').dialog({ autoOpen: false,", html); // the Change picture box stays closed, off the menu
            Assert.Contains("$('a#goback[href=\"#\"]').click(function () { history.back(); return false; });", html); // Go back

            // the fields the page's save posts
            string answer = Post(browser, "/AssetActions.aspx?action=savemap", "assetid", "-1", "location", "Floor 3", "description", "east wing",
                "relationsadd", "-1|" + asset, "Relations", "{\"-1\":\"120;120\"}", "delete", "[]");
            long location = long.Parse(Regex.Match(answer, "\"AddedRows\":\\[\\[\"(\\d+)\"").Groups[1].Value);
            html = site.Html(browser, "/Map.aspx?AssetID=" + location);
            Assert.Contains("<title>Floor 3</title>", html);
            Assert.Contains("east wing</textarea>", html);
            Assert.Contains("style=\"position: absolute; left: 120px; top: 120px;\"", html);
            Assert.Contains("asset.aspx?AssetID=" + asset + "\">MAPPEDPC</a>", html);
            // a location's asset page, the first start's and this new one (tblAssets.LocationID -1: AssetMaster joins tsysIPLocations)
            html = site.Html(browser, "/asset.aspx?AssetID=" + location);
            Assert.Contains("<h1 id=\"assetname\">Floor 3</h1>", html);
            Assert.Contains("<div id=\"map\" style=\"position: relative;\"><img id=\"headimg\" alt=\"\" src=\"/images/floormap.png\" /></div>", html); // its map, where the head's script places its pins
            Assert.Contains("\">MAPPEDPC</a>", html);
            Assert.Contains("<h1 id=\"assetname\">Default location</h1>", site.Html(browser, "/asset.aspx?AssetID=" + site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'Default location'")));

            long relation = (long)site.Scalar("SELECT RelationID FROM tblAssetRelations WHERE ParentAssetID = " + location + " AND ChildAssetID = " + asset + " AND Type = 14");

            // the asset's place, location.aspx (its lost chunks mended): the location's picture, the pins with their users, the asset's
            // own marked; its Save posts savemap2 (a moved pin's place), its Change picture box the upload of the location's picture
            site.Execute("UPDATE tblAssets SET Username = 'mapuser', Userdomain = 'PGDOM' WHERE AssetID = " + asset);
            site.Execute("INSERT INTO tblADusers (Name, Username, Userdomain, Displayname) VALUES ('Map User', 'mapuser', 'PGDOM', 'Map User'), ('Map Friend', 'mapfriend', 'PGDOM', 'Map Friend')");
            site.Execute("INSERT INTO tblAssetUserRelations (Username, Userdomain, AssetID, Type) VALUES ('mapfriend', 'PGDOM', " + asset + ", 12)");
            string place = "/location.aspx?AssetID=" + asset;
            html = site.Html(browser, place);
            Assert.Contains("<div id=\"map\"><img id=\"headimg\" alt=\"\" src=\"/images/floormap.png\" /></div>", html);
            Assert.Contains("var selectedclass = 'positionedasset';", html);
            Assert.Contains("class=\"popup\" rel=\"u||PGDOM||mapuser\">Map User</a></div>", html);
            Assert.Contains("class=\"popup\" rel=\"u||PGDOM||mapfriend\">Map Friend</a></div>", html);
            Assert.Contains("function setAllPins()", html);
            Assert.Contains("$(\"#frfileupload iframe\").attr(\"src\", '/AssetActions.aspx?action=imgupload&assetid=" + location + "');", html);
            Assert.Contains("$.post('/AssetActions.aspx?action=savemap2&assetid=" + location + "', { Relations: JSON.stringify(relations), 'delete': JSON.stringify(deleted), relationsadd: added.join(';') }", html);
            Assert.Contains("\"Error\":false", Post(browser, "/AssetActions.aspx?action=savemap2&assetid=" + location, "Relations", "{\"" + relation + "\":\"200;90\"}", "delete", "[]", "relationsadd", ""));
            Assert.Contains("style=\"position: absolute; left: 200px; top: 90px;\"", site.Html(browser, place));
            Post(browser, "/AssetActions.aspx?action=savemap", "assetid", location.ToString(), "location", "Floor 3", "description", "east wing",
                "relationsadd", "", "Relations", "{}", "delete", "[\"" + relation + "\"]");
            Assert.DoesNotContain("MAPPEDPC", site.Html(browser, "/Map.aspx?AssetID=" + location));
            Assert.Contains("Missing asset ID.", site.Html(browser, "/Map.aspx"));
        }

        [Fact]
        public void ADeletedLocationOrAssetTakesItsRowsAlongAndTheAssetIsPlacedAgain()
        {
            var browser = site.Admin();
            long asset = NewAsset("PLACEDPC", 16, "192.0.2.50");
            string answer = Post(browser, "/AssetActions.aspx?action=savemap", "assetid", "-1", "location", "Floor 9", "description", "",
                "relationsadd", "-1|" + asset, "Relations", "{\"-1\":\"40;40\"}", "delete", "[]");
            string location = Regex.Match(answer, "\"AddedRows\":\\[\\[\"(\\d+)\"").Groups[1].Value;
            Assert.Contains(">Floor 9</a>&nbsp;<a id=\"removelocation\"", site.Html(browser, "/asset.aspx?AssetID=" + asset));

            // the assets list's Delete of the location (RemoveAssets deletes its tblAssets row)
            Post(browser, "/AssetActions.aspx?action=remove", "AssetIDS", "{\"" + location + "\":\"\"}");
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetRelations WHERE ParentAssetID = " + location + " OR ChildAssetID = " + location));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetCustom WHERE AssetID = " + location));
            Assert.Contains(">Undefined</a>&nbsp;<a id=\"addtolocation\"", site.Html(browser, "/asset.aspx?AssetID=" + asset));
            Assert.EndsWith("/asset.aspx?AssetID=" + asset, site.Get(browser, "/location.aspx?AssetID=" + asset).Headers.Location.ToString());
            string actions = "/AssetActions.aspx?action=addtolocation&assetid=" + asset, form = site.Html(browser, actions);
            Assert.DoesNotContain("This asset already has a location", form);
            Assert.Contains("\"Error\":false", site.PostBack(browser, actions, form, new System.Collections.Generic.Dictionary<string, string> { ["locationSelect"] = "1" }).Content.ReadAsStringAsync().Result);
            Assert.Contains(">Default location</a>&nbsp;<a id=\"removelocation\"", site.Html(browser, "/asset.aspx?AssetID=" + asset));

            // the asset deleted from its edit page: its place, custom fields and user relations go with it
            site.Execute("INSERT INTO tblAssetUserRelations (Username, Userdomain, AssetID, Type) VALUES ('placeduser', 'PGDOM', " + asset + ", 12)");
            Assert.Contains("\"Error\":false", Post(browser, "/AssetActions.aspx?action=delete", "assetid", asset.ToString()));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetRelations WHERE ChildAssetID = " + asset));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetCustom WHERE AssetID = " + asset));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetUserRelations WHERE AssetID = " + asset));
        }

        [Fact]
        public void LocationMapsChangePictureUploadsAPictureThatSaveShowsOnTheMap()
        {
            var browser = site.Admin();
            string html = site.Html(browser, "/Map.aspx?new=1");
            string temp = Regex.Match(html, "id=\"assetid\" value=\"(-\\d+)\"").Groups[1].Value; // the new location's temporary id: the upload's and the Save's
            Assert.Contains("<input type=\"button\" id=\"changepicture\" value=\"Change picture\"", html);
            Assert.Contains("$('#frfileuploadform').attr('src', '/AssetActions.aspx?action=imgupload&assetid=' + $('#assetid').val());", html);
            Assert.Contains("function closeIframe()", html); // the upload form's answer
            Assert.Contains("Only file extension .jpg, .png, .gif and .bmp are allowed.", WebUtility.UrlDecode(UploadPicture(browser, temp, "plan.txt", "a plan")));

            Assert.StartsWith("<script>window.parent.closeIframe(", UploadPicture(browser, temp, "plan.bmp", Bmp('\u0010')));
            string answer = Post(browser, "/AssetActions.aspx?action=savemap", "assetid", temp, "location", "Floor 4", "description", "",
                "relationsadd", "", "Relations", "{}", "delete", "[]");
            string location = Regex.Match(answer, "\"AddedRows\":\\[\\[\"(\\d+)\"").Groups[1].Value;
            Assert.Contains("<img id=\"assetimage\" alt=\"\" src=\"/assetpictures/" + location + ".jpg?ddd=", site.Html(browser, "/Map.aspx?AssetID=" + location));
            Assert.Equal(0x10, MapPicture(browser, location).B);

            // the existing location's map: another picture replaces it
            Assert.StartsWith("<script>window.parent.closeIframe(", UploadPicture(browser, location, "plan2.bmp", Bmp('\u0070')));
            Post(browser, "/AssetActions.aspx?action=savemap", "assetid", location, "location", "Floor 4", "description", "", "relationsadd", "", "Relations", "{}", "delete", "[]");
            Assert.Equal(0x70, MapPicture(browser, location).B);
        }

        // the Change picture box's form (AssetActions.aspx?action=imgupload) as its frame posts it
        string UploadPicture(HttpClient browser, string assetid, string name, string content)
        {
            string form = "/AssetActions.aspx?action=imgupload&assetid=" + assetid;
            return site.PostFile(browser, form, site.Html(browser, form), "FileText", name, content);
        }

        // a 1x1 24-bit BMP whose pixel is blue (the bytes all under 0x80, as PostFile sends text)
        static string Bmp(char blue) => "BM:" + new string('\0', 7) + "6\0\0\0(\0\0\0\u0001\0\0\0\u0001\0\0\0\u0001\0\u0018" + new string('\0', 5) + "\u0004" + new string('\0', 19) + blue + "\0\0\0";

        System.Drawing.Color MapPicture(HttpClient browser, string location)
        {
            using (var picture = new System.Drawing.Bitmap(site.Get(browser, "/assetpictures/" + location + ".jpg").Content.ReadAsStreamAsync().Result))
                return picture.GetPixel(0, 0);
        }

        string Post(HttpClient browser, string path, params string[] fields)
        {
            var form = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) form.Add(new System.Collections.Generic.KeyValuePair<string, string>(fields[i], fields[i + 1]));
            var answer = browser.PostAsync(site.Url(path), new FormUrlEncodedContent(form)).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void ConfigurePluginShowsTheSetupOfTheActionsExtensionForTheBrowser()
        {
            var browser = site.Admin();
            Assert.Contains("<h2>Ralvorix actions in Chrome</h2>", site.Html(browser, "/ConfigurePlugin.aspx"));
            Assert.Contains("<h2>Ralvorix actions in Microsoft Edge</h2>", site.Html(browser, "/ConfigurePlugin.aspx?br=edge"));
            Assert.Contains("<h2>Ralvorix actions in Firefox</h2>", site.Html(browser, "/ConfigurePlugin.aspx?br=ff"));
        }

        [Fact]
        public void InvalidCertificateEndsTheSession()
        {
            var browser = site.Admin();
            Assert.Contains("Invalid Certificate!", site.Html(browser, "/InvalidCertificate.aspx?main"));
            Assert.EndsWith("/login.aspx", site.Get(browser, "/Default.aspx").Headers.Location.ToString());
        }
    }
}
