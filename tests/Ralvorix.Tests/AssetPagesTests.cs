using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The asset and report pages of build/site.assets.props on the running site: an asset's hardware, scan times,
    /// tickets and place on its location's map, the history, the database documentation, the upgrade notice, the report
    /// thumbnail and the CSV asset import.</summary>
    [Collection("site")]
    public class AssetPagesTests
    {
        readonly Site site;
        public AssetPagesTests(Site site) { this.site = site; }

        long NewAsset(string name, int type)
        {
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain, Uptime) VALUES ('" + name + "', '" + name + "', " + type + ", '192.0.2.60', -1, 'PAGESDOM', 93784)");
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = '" + name + "'"));
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + id + ", 1)");
            return id;
        }

        // the edit form's fields as its Save posts them: a Windows asset's name and domain, the checksum of the unique name the save checks
        static Dictionary<string, string> AssetFields(string name, string domain, string unique)
        {
            var fields = new Dictionary<string, string> { ["AssetName"] = name, ["Assettype"] = "-1", ["domain"] = domain, ["state"] = "1", ["chksm"] = Site.Checksum(unique) };
            foreach (string f in "IPAddress,macaddress,description,scanserver,manufacturer,model,serial,location,building,department,branchoffice,contact,comments,barcode,order,purchased,warranty,lastpatched,lastbackup,lastimage".Split(',')) fields[f] = "";
            return fields;
        }

        [Fact]
        public void AdminSeesAnAssetsHardwareScanTimesTicketsAndLocation()
        {
            var browser = site.Admin();
            long pc = NewAsset("PC-HWPAGE", -1), room = NewAsset("Room 12", 66);
            site.Execute("INSERT INTO tblOperatingsystem (assetid, caption) VALUES (" + pc + ", 'Windows 11 Enterprise')");
            string html = site.Html(browser, "/hardware.aspx?AssetID=" + pc);
            Assert.Contains("Operating System</div>", html);
            Assert.Contains("Windows 11 Enterprise", html);

            // a Mac's hardware: the overview and a category (long=1) from web50hwmac<category>
            long mac = NewAsset("MAC-HWPAGE", 13);
            site.Execute("INSERT INTO tblMacOSInfo (assetid, systemversion) VALUES (" + mac + ", 'macOS 14.5')");
            site.Execute("INSERT INTO tblMacNetwork (assetid, name, ipv4, mac) VALUES (" + mac + ", 'en0', '192.0.2.61', 'AA:BB:CC:DD:EE:01')");
            html = site.Html(browser, "/hardwaremac.aspx?AssetID=" + mac);
            Assert.Contains("macOS 14.5", html);
            Assert.Contains("AA:BB:CC:DD:EE:01", site.Html(browser, "/hardwaremac.aspx?AssetID=" + mac + "&subdet=Network&long=1"));
            // each category the page links answers, an empty one as empty; a memory module is listed
            site.Execute("INSERT INTO tblMacMemory (assetid, name, size) VALUES (" + mac + ", 'DIMM0/0', '8 GB')");
            var links = Regex.Matches(html, "href=\"(hardwaremac\\.aspx\\?[^\"]*subdet=[^\"]*)\"");
            Assert.Equal(10, links.Count);
            foreach (Match link in links) site.Html(browser, "/" + WebUtility.HtmlDecode(link.Groups[1].Value));
            Assert.Contains("No information found", site.Html(browser, "/hardwaremac.aspx?AssetID=" + mac + "&subdet=Modem&long=1"));
            Assert.Contains("DIMM0/0", site.Html(browser, "/hardwaremac.aspx?AssetID=" + mac + "&subdet=Memorydevices&long=0"));

            site.Execute("INSERT INTO tsysWaittime (cfgcode, cfgname, waitdays) VALUES ('PAGESWMI', 'Pages wmi scan', 2)");
            site.Execute("INSERT INTO tsysLastScan (assetid, cfgcode, lasttime) VALUES (" + pc + ", 'PAGESWMI', '2026-11-20 08:00:00')");
            html = site.Html(browser, "/AssetScanTime.aspx?AssetID=" + pc);
            Assert.Contains("1 days 2 h 3 m", html);
            Assert.Contains("pages wmi scan", html);

            site.Execute("INSERT INTO htblticket (subject, ticketstateid, tickettypeid, fromuserid, assetid) VALUES ('Printer jams in room 12', (SELECT MIN(ticketstateid) FROM htblticketstates), (SELECT MIN(tickettypeid) FROM htbltickettypes), (SELECT MIN(userid) FROM htblusers), " + pc + ")");
            site.Execute("INSERT INTO htblticket (subject, ticketstateid, tickettypeid, fromuserid, assetid) VALUES ('Another asset', (SELECT MIN(ticketstateid) FROM htblticketstates), (SELECT MIN(tickettypeid) FROM htbltickettypes), (SELECT MIN(userid) FROM htblusers), " + room + ")");
            html = site.Html(browser, "/AssetTickets.aspx?AssetID=" + pc);
            Assert.Contains(">Printer jams in room 12</a>", html);
            Assert.DoesNotContain("Another asset", html);

            // an asset in no location is sent to its asset page; one placed on a map shows the map with its pin
            var page = site.Get(browser, "/location.aspx?AssetID=" + pc);
            Assert.Equal(HttpStatusCode.Found, page.StatusCode);
            site.Execute("INSERT INTO tblAssetRelations (parentassetid, childassetid, [type], posx, posy) VALUES (" + room + ", " + pc + ", 14, 40, 70)");
            html = site.Html(browser, "/location.aspx?AssetID=" + pc);
            Assert.Contains("left: 40px; top: 70px;", html);
            Assert.Contains("title=\"PC-HWPAGE\"", html);
        }

        [Fact]
        public void AdminListsTheAssetsFilteredByName()
        {
            var browser = site.Admin();
            NewAsset("LIST-PC1", -1);
            NewAsset("OTHER-PC2", -1);
            site.Execute("UPDATE tsysCustomNames SET displayname = 'Cost centre' WHERE customname = 'Custom02'");
            string html = site.Html(browser, "/Assets.aspx");
            Assert.Matches("id=\"colCustom01\"[^>]*><span[^>]*>Custom01</span>\\s*</th>\\s*<th id=\"colCustom02\"[^>]*><span[^>]*>Cost centre</span>", html);
            Assert.Contains("id=\"s51\"", html);
            Assert.Contains("<tbody id=\"assetsbody\"></tbody>", html);

            // the rows the page's script loads: the name filter s1
            string url = "/AssetActions.aspx?action=getallassets&top=100&page=1&orderby=1&order=asc";
            for (int j = 1; j < 52; j++) url += "&s" + j + "=" + (j == 1 ? "LIST-PC" : "");
            string json = site.Html(browser, url + "&s52=-1&s53=");
            Assert.Contains("\"LIST-PC1\",\"Windows\",\"PAGESDOM\"", json);
            Assert.DoesNotContain("OTHER-PC2", json);
        }

        [Fact]
        public void WithTwoScanningServersTheAssetsListReadsItsScanserverFilterFromItsHead()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysASServers (Servername, IPscanThreads) VALUES ('LIST-SCAN2', 50)");
            try
            {
                // the script reads the Scanserver filter as #reptablehead2 input#s53: a filter it can't find sends "undefined", which no asset matches
                string html = site.Html(browser, "/Assets.aspx");
                Assert.Contains("url += \"&s53=\" + encodeURIComponent($(\"#reptablehead2 input#s53\").val());", html);
                Assert.Matches("(?s)id=\"reptablehead2\">((?!</thead>).)*id=\"s53\"", html);
            }
            finally { site.Execute("DELETE FROM tsysASServers WHERE Servername = 'LIST-SCAN2'"); }
        }

        [Fact]
        public void TheAssetsListLinksARowsLastUserAndDomain()
        {
            var browser = site.Admin();
            long pc = NewAsset("LASTUSER-PC", -1);
            site.Execute("UPDATE tblAssets SET Username = 'lujane', Userdomain = 'LUCORP' WHERE AssetID = " + pc);
            site.Execute("INSERT INTO tblADusers (Username, Userdomain, Displayname) VALUES ('lujane', 'LUCORP', 'Jane Last')");
            string url = "/AssetActions.aspx?action=getallassets&top=100&page=1&orderby=1&order=asc";
            for (int j = 1; j < 52; j++) url += "&s" + j + "=" + (j == 1 ? "LASTUSER-PC" : "");
            // the row's fields 68 to 70: the user's name, domain and display name; the script links the user by the first two
            Assert.Contains("\"lujane\",\"LUCORP\",\"Jane Last\"]", site.Html(browser, url + "&s52=-1&s53="));
            string html = site.Html(browser, "/Assets.aspx");
            Assert.Contains("user.aspx?username=\" + encodeURIComponent(val[68]) + \"&userdomain=\" + encodeURIComponent(val[69]) + \"\\\">\" + val[70] + \"</a>", html);
            Assert.Contains("Report/report.aspx?det=Web50getdomain&title=Computers%20in%20domain%20\" + encodeURIComponent(val[4]) + \"&@domain=\" + encodeURIComponent(val[4]) + \"\\\">\" + val[4] + \"</a>", html);
            Assert.Contains("Jane Last", site.Html(browser, "/user.aspx?username=lujane&userdomain=LUCORP"));
        }

        [Fact]
        public void TheAssetsListsActionsAreLiveAndItsRescanQueuesTheSelectedAssets()
        {
            var browser = site.Admin();
            long pc = NewAsset("ACTION-PC1", -1);
            site.Execute("UPDATE tblAssets SET Scanserver = 'localhost' WHERE AssetID = " + pc);
            // the page's script runs as a whole, no part of it in a comment: the actions menu's handlers, Deploy Package
            // answering this install's licence with its notice
            string html = site.Html(browser, "/Assets.aspx");
            Assert.DoesNotContain("/*", html);
            Assert.Contains("$(document).on('click', '.assetaction', function (e) {", html);
            Assert.Matches("(?s)\\$\\(document\\).on\\('click', '\\.executeNow', function \\(e\\) \\{.{0,400}?\\}\\s*CustomAlert\\(\"Deployment is not part of this licence\\.\"", html);
            // Rescan: the selected rows' assets, {AssetID: scanning server}, posted to the menu's link as the script does
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["AssetIDS"] = "{\"" + pc + "\":\"localhost\"}" });
            Assert.Equal(HttpStatusCode.OK, browser.PostAsync(site.Url("/AssetActions.aspx?action=rescans"), form).Result.StatusCode);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysscanqueue WHERE scantarget = '" + pc + "' AND servername = 'localhost' AND type = 2"));
        }

        [Fact]
        public void AdminSeesTheHistoryTheDatabaseDocumentationAndTheUpgradeNotice()
        {
            var browser = site.Admin();
            long pc = NewAsset("PC-FULLHISTORY", -1);
            site.Execute("INSERT INTO tblSoftwareUni (softwarename) VALUES ('Full history zip')");
            site.Execute("INSERT INTO tblSoftwareHist (AssetID, SoftID, [Action], Lastchanged) VALUES (" + pc + ", (SELECT MAX(softid) FROM tblSoftwareUni), 2, '2030-01-01 10:20:00')");
            string html = site.Html(browser, "/history.aspx");
            Assert.Matches("01/01/2030 10h</td></tr>\\s*<tr>\\s*<td><a[^>]*>PC-FULLHISTORY</a></td>\\s*<td>Software removed</td>", html);
            Assert.Matches("PC-FULLHISTORY</a></td>\\s*<td>First added</td>", html);

            html = site.Html(browser, "/Reports/DatabaseDocumentation.aspx");
            Assert.Contains("<h3 id=\"tblAssets\">", html);
            Assert.Contains("<td>AssetName</td>", html);

            html = site.Html(browser, "/Upgrade.aspx?action=upgrade&w=1.0&nw=1.1&ns=2.0&s=" + WebUtility.UrlEncode("[{\"ServerName\":\"SCAN-01\",\"Version\":\"1.5\"}]"));
            Assert.Contains("<td>SCAN-01</td>", html);
            Assert.Contains("images/nok.png", html);
            site.Execute("UPDATE tsysconfig SET Lastupdatecheck = NULL");
            site.Html(browser, "/Upgrade.aspx?action=lastupdatecheck");
            Assert.NotEqual(System.DBNull.Value, site.Scalar("SELECT Lastupdatecheck FROM tsysconfig"));

            var thumb = site.Get(browser, "/Report/Thumbnail.aspx?user=admin&size=16");
            Assert.Equal(HttpStatusCode.Found, thumb.StatusCode);
            Assert.Equal("/Thumbnail.aspx?user=admin&size=16", thumb.Headers.Location.OriginalString);
        }

        [Fact]
        public void AdminAddsAnAssetByHandAndEditsIt()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/editasset.aspx?new=1");
            var fields = AssetFields("HAND-PC1", "HANDDOM", "HANDDOM\\HAND-PC1\\1");
            fields["IPAddress"] = "192.0.2.90";
            fields["description"] = "Added by hand";
            fields["manufacturer"] = "Contoso";
            fields["chksm"] = "0";
            // the checksum of the asset's unique name (domain\\name\\1 for a Windows asset) is checked: a wrong one adds nothing
            Assert.Contains("Invalid checksum", site.PostBack(browser, "/editasset.aspx?new=1", page, fields).Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssets WHERE AssetName = 'HAND-PC1'"));
            fields["chksm"] = Site.Checksum("HANDDOM\\HAND-PC1\\1");
            var answer = site.PostBack(browser, "/editasset.aspx?new=1", page, fields);
            long id = System.Convert.ToInt64(site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetUnique = 'HANDDOM\\HAND-PC1\\1'"));
            Assert.Equal("/asset.aspx?AssetID=" + id, answer.Headers.Location.OriginalString);
            Assert.Equal("Contoso", site.Scalar("SELECT Manufacturer FROM tblAssetCustom WHERE AssetID = " + id));

            page = site.Html(browser, "/editasset.aspx?AssetID=" + id);
            Assert.Contains("name=\"manufacturer\" value=\"Contoso\"", page);
            fields["manufacturer"] = "Fabrikam";
            fields["state"] = "2";
            answer = site.PostBack(browser, "/editasset.aspx?AssetID=" + id, page, fields);
            Assert.Equal(HttpStatusCode.Found, answer.StatusCode);
            Assert.Equal("Fabrikam", site.Scalar("SELECT Manufacturer FROM tblAssetCustom WHERE AssetID = " + id));
            Assert.Equal(2L, System.Convert.ToInt64(site.Scalar("SELECT State FROM tblAssetCustom WHERE AssetID = " + id)));
        }

        [Fact]
        public void EachCustomFieldIsEditedAsItsTypeAndASaveWithNothingChangedKeepsItsValues()
        {
            var browser = site.Admin();
            long pc = NewAsset("CFDOM\\CF-PC1\\1", -1);
            // GARTATRO.Enums.CustomFieldType: Custom1 a date, Custom2 a combobox, Custom3 radio buttons (of their values), Custom4 a text area, Custom10 a checkbox
            site.Execute("UPDATE tsysCustomNames SET [type] = CASE customname WHEN 'Custom01' THEN 2 WHEN 'Custom02' THEN 4 WHEN 'Custom03' THEN 5 WHEN 'Custom04' THEN 1 ELSE 3 END, [values] = 'S,M,L' WHERE customname IN ('Custom01', 'Custom02', 'Custom03', 'Custom04', 'Custom10')");
            try
            {
                string page = site.Html(browser, "/editasset.aspx?AssetID=" + pc);
                Assert.Contains("<input type=\"text\" id=\"customfield1\" name=\"customfield1\" value=\"\" class=\"datepicker\" />", page);
                Assert.Contains("<select id=\"customfield2\" name=\"customfield2\"><option value=\"\" selected=\"selected\"></option><option value=\"S\">S</option><option value=\"M\">M</option><option value=\"L\">L</option></select>", page);
                Assert.Contains("<label><input type=\"radio\" name=\"customfield3\" value=\"S\" /> S</label>", page);
                Assert.Contains("<textarea id=\"customfield4\" name=\"customfield4\" rows=\"3\" cols=\"30\"></textarea>", page);
                Assert.Contains("<input type=\"checkbox\" id=\"customfield10\" name=\"customfield10\" />", page);
                // saved as a browser posts them: the date in the user's date format, a ticked box "on"
                var fields = AssetFields("CF-PC1", "CFDOM", "CFDOM\\CF-PC1\\1");
                fields["customfield1"] = "03/31/2027"; fields["customfield2"] = "M"; fields["customfield3"] = "L"; fields["customfield4"] = "Dock A"; fields["customfield10"] = "on";
                site.PostBack(browser, "/editasset.aspx?AssetID=" + pc, page, fields);
                const string stored = "SELECT Custom1 || '|' || Custom2 || '|' || Custom3 || '|' || Custom4 || '|' || Custom10 FROM tblAssetCustom WHERE AssetID = ";
                string before = (string)site.Scalar(stored + pc);
                Assert.EndsWith("|M|L|Dock A|yes", before);

                // the page shows them again as they were typed, and a save of what it shows, only the description changed, keeps them
                page = site.Html(browser, "/editasset.aspx?AssetID=" + pc);
                fields = AssetFields("CF-PC1", "CFDOM", "CFDOM\\CF-PC1\\1");
                fields["description"] = "Docked";
                fields["customfield1"] = Regex.Match(page, "name=\"customfield1\" value=\"([^\"]*)\"").Groups[1].Value;
                fields["customfield2"] = Regex.Match(page, "name=\"customfield2\">.*?<option value=\"([^\"]*)\" selected").Groups[1].Value;
                fields["customfield3"] = Regex.Match(page, "name=\"customfield3\" value=\"([^\"]*)\" checked=\"checked\"").Groups[1].Value;
                fields["customfield4"] = Regex.Match(page, "name=\"customfield4\" rows=\"3\" cols=\"30\">([^<]*)</textarea>").Groups[1].Value;
                if (page.Contains("name=\"customfield10\" checked=\"checked\"")) fields["customfield10"] = "on";
                Assert.Equal(new[] { "03/31/2027", "M", "L", "Dock A", "on" }, new[] { fields["customfield1"], fields["customfield2"], fields["customfield3"], fields["customfield4"], fields.ContainsKey("customfield10") ? "on" : "" });
                site.PostBack(browser, "/editasset.aspx?AssetID=" + pc, page, fields);
                Assert.Equal(before, site.Scalar(stored + pc));
            }
            finally
            {
                site.Execute("UPDATE tsysCustomNames SET [type] = 0, [values] = '' WHERE customname IN ('Custom01', 'Custom02', 'Custom03', 'Custom04', 'Custom10')");
            }
        }

        [Fact]
        public void TheEditFormsScriptChecksTheUniqueNameOnTheServerBeforeItSaves()
        {
            var browser = site.Admin();
            // the page's script runs as a whole, no part of it in a comment: Save asks the server first
            string page = site.Html(browser, "/editasset.aspx?new=1");
            Assert.DoesNotContain("/*", page);
            Assert.Contains("AssetActions.aspx?action=checkAssetValidity\", { assettype: assetType, assetunique: assetunique, mac: mac }", page);
            // its answer: the checksum the form is sent with, or the asset that already holds the name
            string check = "/AssetActions.aspx?action=checkAssetValidity&assettype=-1&mac=&assetunique=" + WebUtility.UrlEncode("CHKDOM\\CHK-PC1\\1");
            Assert.Contains("\"Checksum\":\"" + Site.Checksum("CHKDOM\\CHK-PC1\\1") + "\"", site.Html(browser, check));
            long id = NewAsset("CHKDOM\\CHK-PC1\\1", -1);
            Assert.Contains("\"ErrorType\":\"AssetUniqueExisting\",\"Error\":true,\"Emsg\":\"\"", site.Html(browser, check));
            Assert.Contains("\"ReturnValue\":\"" + id + "\"", site.Html(browser, check));

            // an asset's edit page checks the unique name made from its edited fields, with its id: another asset's is refused, its own passes
            long other = NewAsset("CHKDOM\\CHK-PC2\\1", -1);
            page = site.Html(browser, "/editasset.aspx?AssetID=" + other);
            Assert.Contains("var assetunique = assetType == '-1' ? $('#domain').val() + '\\\\' + $('#AssetName').val() + '\\\\1' : mac != '' ? mac.toUpperCase() : $('#IPAddress').val() + '\\\\1';", page);
            check += "&assetid=" + other;
            Assert.Contains("\"ErrorType\":\"AssetUniqueExisting\"", site.Html(browser, check));
            Assert.Contains("\"Error\":false", site.Html(browser, check.Replace("CHK-PC1", "CHK-PC2")));
        }

        static readonly byte[] Picture = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAACgAAAAeCAIAAADRv8uKAAAAK0lEQVR4nO3NMQ0AAAgDsCmZfynIQgYcTfo3056IWCwWi8VisVgsFov/xgvk2cL9h1Oh3gAAAABJRU5ErkJggg==");

        [Fact]
        public void AnAssetsPictureIsUploadedKeptAndRemovedFromItsEditPage()
        {
            var browser = site.Admin();
            // a new asset's page: the upload link, to which its script adds the page's tempid (a number, as imgupload reads it)
            string page = site.Html(browser, "/editasset.aspx?new=1");
            Assert.Contains("id=\"assetPicture\" src=\"\"", page);
            Assert.Contains("id=\"imgUpload\" href=\"/AssetActions.aspx?action=imgupload&amp;assetid=\"", page);
            string tempid = Regex.Match(page, "name=\"tempid\" value=\"([^\"]*)\"").Groups[1].Value;
            // the form opens in a frame: a refused file's answer is the form with its message, a stored picture's calls the page's closeIframe
            Assert.Contains("function closeIframe() {", page);
            string refused = Upload(browser, "/AssetActions.aspx?action=imgupload&assetid=" + tempid, "FileText", "notes.txt", Encoding.UTF8.GetBytes("notes")).Headers.Location.OriginalString;
            Assert.Contains("Only file extension .jpg, .png, .gif and .bmp are allowed.", site.Html(browser, refused));
            var stored = Upload(browser, "/AssetActions.aspx?action=imgupload&assetid=" + tempid, "FileText", "red.png", Picture);
            Assert.StartsWith("<script>window.parent.closeIframe(", stored.Content.ReadAsStringAsync().Result);

            // kept by the save: the asset's edit page shows it, with its remove link
            var fields = AssetFields("PIC-PC1", "PICDOM", "PICDOM\\PIC-PC1\\1");
            string id = site.PostBack(browser, "/editasset.aspx?new=1", page, fields).Headers.Location.OriginalString.Split('=')[1];
            page = site.Html(browser, "/editasset.aspx?AssetID=" + id);
            Assert.Contains("id=\"assetPicture\" src=\"/Thumbnail.aspx?assetid=" + id + "&amp;size=100\" /></a> <span id=\"assetPictureDelete\"><a href=\"#\" class=\"deletePicture\">", page);
            // removed: the remove link's field, as the save reads it
            Assert.Contains("$('#assetPictureDelete').html('<input type=\"hidden\" name=\"delimg\" value=\"1\"/>');", page);
            fields["delimg"] = "1";
            site.PostBack(browser, "/editasset.aspx?AssetID=" + id, page, fields);
            Assert.Contains("id=\"assetPicture\" src=\"\"", site.Html(browser, "/editasset.aspx?AssetID=" + id));
        }

        [Fact]
        public void RelationsToAnAssetAndAUserAreAddedAndRemovedFromTheEditPage()
        {
            var browser = site.Admin();
            long pc = NewAsset("RELDOM\\REL-PC1\\1", -1), other = NewAsset("REL-PC2", -1);
            site.Execute("INSERT INTO tblADusers (Username, Userdomain, Name) VALUES ('reluser', 'reldom', 'Rel User')");
            string page = site.Html(browser, "/editasset.aspx?AssetID=" + pc);
            // the relations' table that addRelationRow fills, the relation types, the pickers; each row's field as the save reads it
            Assert.Contains("<table id=\"relationsTable\"></table>", page);
            Assert.Contains("<select id=\"addAssetRelationTypeSelect\"><option value=\"4\" data-reverse=\"Backs up\">Backed up by</option>", page);
            foreach (string field in new[] { "addAssetRelationParentSelect", "addAssetRelationParentName", "addAssetRelationHiddenIcon", "addParentRelation", "addChildRelation", "addAssetRelationUserSelect" })
                Assert.Contains("id=\"" + field + "\"", page);
            Assert.Contains("addRelationCells(tr, 'newAssetRelations', child ? [$('#addAssetRelationParentSelect').val(), 0] : [0, $('#addAssetRelationParentSelect').val()], 'comments');", page);
            Assert.Contains("'newUserRelations', [dat[0], dat[2]], 'usercomments');", page);
            // the new row names and links the picked asset, whether it is the parent or (Add child asset) the child
            Assert.Contains(": ('<a href=\"/asset.aspx?AssetID=' + $('#addAssetRelationParentSelect').val() + '\">' + $('<div/>').text($('#addAssetRelationParentName').val()).html() + '</a>')) + '<\\/td>';", page);
            // and reads its type as the saved row will: the type's name where this asset is the child, its reverse name (Add child asset) where it is the parent
            Assert.Contains("tr += '<td>' + (child ? $('#addAssetRelationTypeSelect option:selected').text() : $('#addAssetRelationTypeSelect option:selected').attr('data-reverse')) + '<\\/td>';", page);

            // added (key;parent;child, 0 this asset, or key;user;domain, then type;start date) and listed after a reload
            var fields = AssetFields("REL-PC1", "RELDOM", "RELDOM\\REL-PC1\\1");
            fields["newAssetRelations"] = "new1;0;" + other + ";4;05/05/2026";
            fields["newUserRelations"] = "new2;reluser;reldom;3;05/06/2026";
            fields["usercommentsnew2"] = "her desk";
            site.PostBack(browser, "/editasset.aspx?AssetID=" + pc, page, fields);
            page = site.Html(browser, "/editasset.aspx?AssetID=" + pc);
            Assert.Contains("<td>Backs up</td><td colspan=\"4\" class=\"lef\"><a href=\"/asset.aspx?AssetID=" + other + "\">REL-PC2</a></td><td>05/05/2026</td><td></td>", page);
            Assert.Contains(">Rel User</a></td><td>05/06/2026</td><td>her desk</td>", page);

            // removed: a row's remove link hands its relation on in removeAssetRelations or removeUserRelations
            object asset = site.Scalar("SELECT RelationID FROM tblAssetRelations WHERE ParentAssetID = " + pc), user = site.Scalar("SELECT RelationID FROM tblAssetUserRelations WHERE AssetID = " + pc);
            Assert.Contains("class=\"removeRelation\" data-name=\"removeAssetRelations\" data-id=\"" + asset + "\"", page);
            Assert.Contains("class=\"removeRelation\" data-name=\"removeUserRelations\" data-id=\"" + user + "\"", page);
            fields.Remove("newAssetRelations");
            fields.Remove("newUserRelations");
            fields["removeAssetRelations"] = asset.ToString();
            fields["removeUserRelations"] = user.ToString();
            site.PostBack(browser, "/editasset.aspx?AssetID=" + pc, page, fields);
            Assert.Contains("<table id=\"relationsTable\"></table>", site.Html(browser, "/editasset.aspx?AssetID=" + pc));
        }

        [Fact]
        public void DeleteOnTheEditPageRemovesTheAsset()
        {
            var browser = site.Admin();
            long pc = NewAsset("DEL-PC1", -1);
            // Delete asks, then posts the asset to AssetActions.aspx?action=delete
            string page = site.Html(browser, "/editasset.aspx?AssetID=" + pc);
            Assert.Contains("<input type=\"button\" id=\"deleteasset\" value=\"Delete\" />", page);
            Assert.Contains("CustomConfirm('Delete this asset?'", page);
            var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["assetid"] = pc.ToString() });
            Assert.Contains("\"Error\":false", browser.PostAsync(site.Url("/AssetActions.aspx?action=delete"), form).Result.Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssets WHERE AssetID = " + pc));
        }

        [Fact]
        public void ALocationSavedFromItsEditPageStaysALocation()
        {
            var browser = site.Admin();
            long room = NewAsset("Room 7", 66);
            // the types list leaves Location out (EditAsset.Load): a location's form keeps its type
            string page = site.Html(browser, "/editasset.aspx?AssetID=" + room);
            var fields = AssetFields("Room 7", "", "Room 7");
            fields.Remove("Assettype");
            Assert.Equal(HttpStatusCode.Found, site.PostBack(browser, "/editasset.aspx?AssetID=" + room, page, fields).StatusCode);
            Assert.Equal(66L, System.Convert.ToInt64(site.Scalar("SELECT Assettype FROM tblAssets WHERE AssetID = " + room)));
        }

        [Fact]
        public void TheScanningReportLoadsItsRowsFromTheReportsJson()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50repScanning', 'Scanned assets', 0)");
            site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES ('web50repScanning', 'Scanned assets', 'SELECT tblAssets.AssetName FROM tblAssets')");
            string html = site.Html(browser, "/Scanning/report.aspx?det=web50repScanning");
            Assert.Matches("<span id=\"titletext\">\\s*Scanned assets", html);
            Assert.Contains("$.getJSON(\"/ReportJson.aspx?det=web50repScanning&top=\" + $('#top').val()", html);
            Assert.Contains("<tbody id=\"reportbody\"></tbody>", html);
            // the head's script runs as a whole, no part of it in a comment: Deploy Package answers this install's licence
            Assert.DoesNotContain("/*", html);
            Assert.Matches("(?s)\\$\\(document\\).on\\('click', '#deploylink', function \\(e\\) \\{.{0,100}?CustomAlert\\(\"Deployment is not part of this licence\\.\"", html);
        }

        [Fact]
        public void TheSearchWindowSuggestsAssetsByNameAndMac()
        {
            var browser = site.Admin();
            long id = NewAsset("SUGGEST-PC1", -1);
            site.Execute("UPDATE tblAssets SET Mac = '0A:1B:2C:3D:4E:5F' WHERE AssetID = " + id);
            Assert.Contains("<rs id=\"" + id + "\" info=\"Asset\">SUGGEST-PC1</rs>", site.Html(browser, "/autosuggest.aspx?q=SUGGEST-"));
            Assert.Contains("<rs id=\"" + id + "\" info=\"MAC\">0A:1B:2C:3D:4E:5F</rs>", site.Html(browser, "/autosuggest.aspx?q=0A:1B"));
        }

        [Fact]
        public void TheSmallHandlersAnswer()
        {
            var browser = site.Admin();
            string html = site.Html(browser, "/GlobalActions.aspx?action=shortcutinfo");
            Assert.Contains("<b>Keyboard shortcuts:</b>", html);
            Assert.Contains("<td style=\"text-align: center;\">Ctrl + Enter</td><td>Send note **</td>", html);
            Assert.Contains("Do not notify me again.", site.Html(browser, "/browserupgrade.aspx"));
            // a local account can't be checked on this machine (no Windows accounts): CannotValidateLocal
            Assert.Equal("4", site.Html(browser, "/credentialcheck.aspx?Username=admin&Password=wrong").Trim());
        }

        [Fact]
        public void AdminEditsAReportsQuery()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysreports (Reportquery, Reporttitle, Total) VALUES ('web50repEditor', 'Editor report', 0)");
            site.Execute("INSERT INTO tsysDBObjects (DBobjName, Displayname, [Query]) VALUES ('web50repEditor', 'Editor report', 'SELECT tblAssets.AssetName FROM tblAssets')");
            string page = site.Html(browser, "/editreport.aspx?det=web50repEditor");
            Assert.Contains(">SELECT tblAssets.AssetName FROM tblAssets</textarea>", page);
            var fields = new Dictionary<string, string> { ["QueryBuilder1$SQLEditor1"] = "SELECT tblAssets.AssetName FROM tblAssets WHERE tblAssets.Domain = 'EDITDOM'", ["QueryBuilder1$Save"] = "Save", ["reporttitle"] = "Editor report", ["chksm"] = "0" };
            // the title's checksum is checked: a wrong one saves nothing
            Assert.Contains("Invalid checksum.", site.PostBack(browser, "/editreport.aspx?det=web50repEditor", page, fields).Content.ReadAsStringAsync().Result);
            Assert.DoesNotContain("EDITDOM", (string)site.Scalar("SELECT [Query] FROM tsysDBObjects WHERE DBobjName = 'web50repEditor'"));
            fields["chksm"] = Site.Checksum("Editor report");
            Assert.Contains("Report saved...", site.PostBack(browser, "/editreport.aspx?det=web50repEditor", page, fields).Content.ReadAsStringAsync().Result);
            Assert.Contains("WHERE tblAssets.Domain = 'EDITDOM'", (string)site.Scalar("SELECT [Query] FROM tsysDBObjects WHERE DBobjName = 'web50repEditor'"));
        }

        [Fact]
        public void AdminMakesANewReportExecutesSavesAndCopiesIt()
        {
            var browser = site.Admin();
            const string sql = "SELECT tblAssets.AssetName FROM tblAssets WHERE tblAssets.Domain = 'NEWREPDOM'";
            string page = site.Html(browser, "/editreport.aspx");
            Assert.Contains("<script src=\"js/jquery-1.9.1.min.js\"", page); // the saves' answers call jQuery
            Assert.Contains("<a href=\"Report/report.aspx?det=all\">Back</a>", page); // GARTATRO.WS.EditReport
            var fields = new Dictionary<string, string> { ["QueryBuilder1$SQLEditor1"] = sql, ["QueryBuilder1$Execute"] = "Execute", ["reporttitle"] = "", ["chksm"] = "" };
            // the title is required: nothing is stored
            Assert.Contains("Report title is required...", site.PostBack(browser, "/editreport.aspx", page, fields).Content.ReadAsStringAsync().Result);
            Assert.Equal(0L, (long)site.Scalar("SELECT COUNT(*) FROM tsysreports WHERE Reporttitle = 'New domain report'"));

            // Execute stores the new report and shows it; the reports list has it
            fields["reporttitle"] = "New domain report";
            fields["chksm"] = Site.Checksum("New domain report");
            var executed = site.PostBack(browser, "/editreport.aspx", page, fields);
            string name = (string)site.Scalar("SELECT Reportquery FROM tsysreports WHERE Reporttitle = 'New domain report'");
            Assert.Equal("/Report/report.aspx?det=" + name, executed.Headers.Location.OriginalString);
            Assert.StartsWith("SELECT TOP 1000000 ", (string)site.Scalar("SELECT [Query] FROM tsysDBObjects WHERE DBobjName = '" + name + "'"));
            Assert.Contains(">New domain report</a>\",\"" + name + "\"", site.Html(browser, "/ReportJson.aspx?det=all&top=500&page=1"));

            // Save of a new report opens it in the editor, with its title and who saved it
            fields.Remove("QueryBuilder1$Execute");
            fields["QueryBuilder1$Save"] = "Save";
            fields["reporttitle"] = "Saved domain report";
            fields["chksm"] = Site.Checksum("Saved domain report");
            string saved = site.PostBack(browser, "/editreport.aspx", page, fields).Headers.Location.OriginalString;
            Assert.StartsWith("/editreport.aspx?det=web50rep", saved);
            string editor = site.Html(browser, saved);
            Assert.Contains("name=\"reporttitle\" value=\"Saved domain report\"", editor);
            Assert.Contains("<span id=\"lastsavedby\">Built-in admin</span>", editor);

            // Save As copies it under another title
            fields.Remove("QueryBuilder1$Save");
            fields["QueryBuilder1$SaveAs"] = "Execute";
            fields["reporttitle"] = "Copied domain report";
            fields["chksm"] = Site.Checksum("Copied domain report");
            Assert.Contains("&title=Copied+domain+report", site.PostBack(browser, saved, editor, fields).Headers.Location.OriginalString);
            string copy = (string)site.Scalar("SELECT Reportquery FROM tsysreports WHERE Reporttitle = 'Copied domain report'");
            Assert.Contains("NEWREPDOM", (string)site.Scalar("SELECT [Query] FROM tsysDBObjects WHERE DBobjName = '" + copy + "'"));
        }

        // a file form (the CSV import, the picture's upload) posted back with a file
        HttpResponseMessage Upload(HttpClient browser, string path, string field, string fileName, byte[] file)
        {
            string page = site.Html(browser, path);
            var form = new MultipartFormDataContent();
            foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*name=\"([^\"]*)\"[^>]*value=\"([^\"]*)\""))
                form.Add(new StringContent(WebUtility.HtmlDecode(m.Groups[2].Value)), m.Groups[1].Value);
            form.Add(new ByteArrayContent(file), field, fileName);
            return browser.PostAsync(site.Url(path), form).Result;
        }

        HttpResponseMessage Upload(HttpClient browser, string csv) => Upload(browser, "/AssetsImport.aspx", "FileImportAssets", "assets.csv", Encoding.UTF8.GetBytes(csv));

        [Fact]
        public void AdminImportsAssetsFromACsvFile()
        {
            var browser = site.Admin();
            var heads = new List<string> { "domain", "ipaddress", "oscode", "sp", "description", "assettype", "assetname", "fqdn", "mac", "memory (mb)", "nrprocessors", "processor", "state" };
            foreach (string h in "purchasedate,warrantydate,lastpatched,lastfullbackup,lastfullimage,ordernumber,comments,location,building,department,branchoffice,barcode,manufacturer,contact,model,serialnumber,scanserver".Split(',')) heads.Add(h);
            for (int i = 1; i <= 20; i++) heads.Add("custom" + i);
            var row = new List<string> { "IMPDOM", "192.0.2.77", "", "", "Imported printer", "Printer", "IMP-PRN1", "", "", "", "", "", "Active" };
            while (row.Count < heads.Count) row.Add("");
            Assert.Equal(HttpStatusCode.OK, Upload(browser, string.Join(",", heads) + "\r\n" + string.Join(",", row) + "\r\n").StatusCode);
            Assert.Contains("Everything checked out.", site.Html(browser, "/configuration/DatabaseOptions/Options.aspx?action=assetimports&type=validate"));
            Assert.Contains("Everything imported.", site.Html(browser, "/configuration/DatabaseOptions/Options.aspx?action=assetimports&type=import"));
            Assert.Equal(16L, System.Convert.ToInt64(site.Scalar("SELECT Assettype FROM tblAssets WHERE AssetName = 'IMP-PRN1' AND Domain = 'IMPDOM'")));

            // a file without the import's columns is refused and nothing is imported
            Upload(browser, "name,ip\r\nIMP-BAD,192.0.2.78\r\n");
            Assert.Contains("wrong format", site.Html(browser, "/configuration/DatabaseOptions/Options.aspx?action=assetimports&type=validate"));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssets WHERE AssetName = 'IMP-BAD'"));
        }
    }
}
