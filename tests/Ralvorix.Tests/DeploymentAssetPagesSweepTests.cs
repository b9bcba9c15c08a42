using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Jobs of the deployment, asset, user and software pages carried to their end as a browser posts them.</summary>
    [Collection("site")]
    public class DeploymentAssetPagesSweepTests
    {
        readonly Site site;
        public DeploymentAssetPagesSweepTests(Site site) { this.site = site; }

        /// <summary>The fields a browser posts from a served form: its inputs not disabled (radio buttons and check boxes only when checked)
        /// and each select's selected option.</summary>
        static Dictionary<string, string> Posted(string form)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(form, "<input[^>]*>"))
            {
                string input = m.Value, name = Regex.Match(input, "name=\"([^\"]*)\"").Groups[1].Value;
                if (name == "" || input.Contains("disabled") || Regex.IsMatch(input, "type=\"(radio|checkbox)\"") && !input.Contains("checked")) continue;
                fields[name] = Regex.Match(input, "value=\"([^\"]*)\"").Groups[1].Value;
            }
            foreach (Match m in Regex.Matches(form, "<select[^>]*name=\"([^\"]*)\"[^>]*>([\\s\\S]*?)</select>"))
            {
                var option = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"[^>]*selected");
                if (!option.Success) option = Regex.Match(m.Groups[2].Value, "<option value=\"([^\"]*)\"");
                if (option.Success) fields[m.Groups[1].Value] = option.Groups[1].Value;
            }
            return fields;
        }

        [Fact]
        public void ADeploymentToAnAssetGroupIsEditedAsItsFormIsServed()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysPackages (PackageName, Timeout, RunMode, ShutdownOption, ShutdownTime) VALUES ('Edit me deploy', 3600, 1, 0, 0)");
            site.Execute("INSERT INTO tsysSchedule (ScheduleName, StartTime, WeekDays, Interval, ExecutionMode) VALUES ('Edit me nights', '2026-12-15 03:00:00', 4, 0, 'Weekly')");
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('Edit me group', 0)");
            object package = site.Scalar("SELECT MAX(PackageID) FROM tsysPackages"), schedule = site.Scalar("SELECT MAX(ScheduleID) FROM tsysSchedule"),
                group = site.Scalar("SELECT MAX(AssetGroupID) FROM tblAssetGroups");
            site.Execute("INSERT INTO tsysPackageSchedule (PackageID, ScheduleID, AssetGroupID, LinkType, DeployAfterScan, WOL, RunMode, Enabled) VALUES (" + package + ", " + schedule + ", " + group + ", 1, 0, 0, 1, 1)");
            object config = site.Scalar("SELECT MAX(PackageScheduleID) FROM tsysPackageSchedule");

            string edit = "/deployment/ScheduleActions.aspx?action=editConfig&configID=" + config;
            string form = site.Html(browser, edit);
            var fields = Posted(form);
            Assert.Equal("1", fields["assetType"]); // the asset group's radio button, checked as its list is shown
            fields.Remove("WakeOnLanTime"); // its spinner is disabled by the form's script while wake on lan is off
            fields["retry"] = "1"; fields["retryTime"] = "6";
            string answer = site.PostBack(browser, edit, form, fields).Content.ReadAsStringAsync().Result;
            Assert.True(answer.Contains("\"Error\":false"), answer);
            Assert.Equal("6|" + group, site.Scalar("SELECT RetryTime || '|' || AssetGroupID FROM tsysPackageSchedule WHERE PackageScheduleID = " + config));
        }

        [Fact]
        public void AScheduleThatADeploymentUsesIsDeletedWithItOnlyAfterTheQuestion()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysSchedule (ScheduleName, StartTime, WeekDays, Interval, ExecutionMode) VALUES ('Used nights', '2026-12-15 03:00:00', 4, 0, 'Weekly')");
            object schedule = site.Scalar("SELECT MAX(ScheduleID) FROM tsysSchedule");
            site.Execute("INSERT INTO tsysPackageSchedule (PackageID, ScheduleID, LinkType, RunMode, Enabled) VALUES (1, " + schedule + ", 1, 1, 1)");
            const string actions = "/deployment/ScheduleActions.aspx";
            Assert.Contains("if (answer.ErrorType == \"Cascade\") CustomConfirm(answer.Emsg", site.Html(browser, actions + "?action=loadSchedules"));

            string answer = browser.PostAsync(site.Url(actions + "?action=delSchedule&ScheduleID=" + schedule), null).Result.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"ErrorType\":\"Cascade\"", answer);
            Assert.Contains("\"Action\":\"cascadeSchedules\"", answer);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysPackageSchedule WHERE ScheduleID = " + schedule));

            site.Html(browser, actions + "?action=cascadeSchedules&id=" + schedule);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysSchedule WHERE ScheduleID = " + schedule));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysPackageSchedule WHERE ScheduleID = " + schedule));
        }

        [Fact]
        public void AFreshInstallsRunNowFormHasItsDefaultRunModeChecked()
        {
            var browser = site.Admin();
            // a package whose run mode is chosen per deployment (-1) takes the Security Options' default, which a fresh install sets
            string form = site.Html(browser, "/deployment/ScheduleActions.aspx?action=addConfig&source=config&configID=1&packageID=1&RunMod=-1");
            Assert.Equal("1", Posted(form)["runMode"]);
            Assert.Matches("id=\"localRbtn\" value=\"1\" checked", site.Html(browser, "/deployment/packageShares.aspx"));
        }

        [Fact]
        public void TheDocumentsUploadFormIsShownInADialogWhoseUploadPressesItsButton()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('DOCS-DIALOG-PC', 'DOCS-DIALOG-PC', -1, '192.0.2.31', -1, 'SWEEPDOM')");
            object asset = site.Scalar("SELECT MAX(AssetID) FROM tblAssets");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + asset + ", 1)");
            string page = site.Html(browser, "/AssetDocs.aspx?AssetID=" + asset);
            Assert.Contains("<div id=\"frfileupload\" style=\"display: none\"><iframe name=\"frmact\"", page);
            Assert.Contains("$('#frfileupload').dialog({ modal: true, title: this.title, width: 460, buttons: { Upload: function () {", page);
            Assert.Contains("contentDocument.getElementById('btnOK').click();", page);
            // the button it presses: the upload form's own, hidden in its markup
            Assert.Contains("<input type=\"submit\" name=\"btnOK\" value=\"Upload\" id=\"btnOK\" />", site.Html(browser, "/AssetActions.aspx?action=addDoc&assetId=" + asset));
        }

        [Fact]
        public void AUsersRelationAddedAndDeletedOnItsPageIsStoredAsSaveuserReadsIt()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblADusers (username, userdomain, name, displayname) VALUES ('reluser', 'RELDOM', 'Rel User', 'Rel User')");
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('REL-USER-PC', 'REL-USER-PC', -1, '192.0.2.31', -1, 'RELDOM')");
            object asset = site.Scalar("SELECT MAX(AssetID) FROM tblAssets");
            string page = site.Html(browser, "/user.aspx?username=reluser&userdomain=RELDOM&edit=1");
            Assert.Contains("$('<input type=\"hidden\" name=\"newUserRelations\"/>').val([key, $('#addUserRelationAssetSelect').val(), type.val()].join(';'))", page);
            Assert.Contains("$('<input type=\"hidden\" name=\"removeUserRelations\"/>').val(relation)", page);

            // Add, then Save, as the page posts them
            const string save = "/UserActions.aspx?action=saveuser&username=reluser&userdomain=RELDOM";
            browser.PostAsync(site.Url(save), new System.Net.Http.FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["newUserRelations"] = "new1;" + asset + ";4", ["usercommentsnew1"] = "her laptop", ["startdatenew1"] = "12/20/2026",
            })).Wait();
            object relation = site.Scalar("SELECT RelationID FROM tblAssetUserRelations WHERE Username = 'reluser' AND AssetID = " + asset + " AND Comments = 'her laptop'");
            Assert.NotNull(relation);
            Assert.Contains("her laptop", site.Html(browser, "/user.aspx?username=reluser&userdomain=RELDOM"));

            // its delete icon, then Save
            browser.PostAsync(site.Url(save), new System.Net.Http.FormUrlEncodedContent(new Dictionary<string, string> { ["removeUserRelations"] = relation.ToString() })).Wait();
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetUserRelations WHERE Username = 'reluser'"));
        }

        /// <summary>A user's page in edit mode, its form posted to saveuser as its Save posts it (the fields and makehd): the helpdesk user's
        /// info and a telephone typed where the AD has none are kept, and a user with no helpdesk user saves.</summary>
        [Fact]
        public void TheUserPagesSaveKeepsTheHelpdeskUsersDetailsAndSavesAUserWithNone()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblADusers (username, userdomain, displayname, email) VALUES ('withhd', 'HDSAVE', 'With Hd', 'withhd@hdsave.test'), ('nohd', 'HDSAVE', 'No Hd', '')");
            site.Execute("INSERT INTO htblusers (username, userdomain, name, email, telephone, info) VALUES ('withhd', 'HDSAVE', 'With Hd', 'withhd@hdsave.test', '555-0142', 'VIP, call first')");
            foreach (string user in new[] { "withhd", "nohd" })
            {
                string query = "username=" + user + "&userdomain=HDSAVE", page = site.Html(browser, "/user.aspx?" + query + "&edit=1");
                Assert.Contains("data: form.serialize() + '&makehd=' + ($('#makehd').is(':checked') ? 1 : 0),", page);
                var fields = Posted(page.Substring(page.IndexOf("id=\"userpage\"")));
                fields["info"] = Regex.Match(page, "<textarea name=\"info\"[^>]*>([^<]*)</textarea>").Groups[1].Value;
                fields["makehd"] = "0";
                var answer = browser.PostAsync(site.Url("/UserActions.aspx?action=saveuser&" + query), new System.Net.Http.FormUrlEncodedContent(fields)).Result;
                Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
            }
            Assert.Equal("555-0142|VIP, call first", site.Scalar("SELECT telephone || '|' || info FROM htblusers WHERE username = 'withhd'"));
        }

        [Fact]
        public void ASoftwareLicenceIsDeletedFromItsRowWithItsSoftware()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblLicenses (softwareName, Priceperlicense) VALUES ('Delete Me Suite', 12)");
            object licence = site.Scalar("SELECT MAX(LicenseidID) FROM tblLicenses");
            site.Execute("INSERT INTO tblSublicenses (LicenseidID, softwareName) VALUES (" + licence + ", 'Delete Me Suite 1.0')");
            string page = site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx");
            Assert.Matches("<tr id=\"license" + licence + "\">[\\s\\S]*?<a href=\"#\" class=\"dellicense\"", page);
            Assert.Contains("$.get(\"LicenseActions.aspx\", { action: \"dellicense\", LicenseidID: row.attr(\"id\").replace(\"license\", \"\") }", page);

            site.Html(browser, "/Software/licenses/LicenseActions.aspx?action=dellicense&LicenseidID=" + licence);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblLicenses WHERE LicenseidID = " + licence));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblSublicenses WHERE LicenseidID = " + licence));
            Assert.DoesNotContain("Delete Me Suite", site.Html(browser, "/Software/licenses/SoftwareLicenses.aspx"));
        }

        [Fact]
        public void EachListedPackageGetsItsCopyLink()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/deployment/");
            Assert.Contains("$(\"#packageTbl tbody tr:not(.dummy)\").each(function () {", page);
            Assert.Contains("$(\"<a />\", { href: \"DeploymentActions.aspx?action=duplicatePackage&packageid=\" + this.id, rel: \"packageTbl\" })", page);
        }

        [Fact]
        public void TheSafeActiveXTableIsBoundAndItsAddLinkOpensItsForm()
        {
            var browser = site.Admin();
            string page = site.Html(browser, "/Software/Authorization/Default.aspx");
            Assert.Contains("<a href=\"#\" class=\"table-action-addlink\" rel=\"ActivexActions.aspx\">", page);
            Assert.Contains("MakeConfigtablesArray(\"#tblSafeguids\", \"ActivexActions.aspx\");", page);
            Assert.Contains("popEditForm($(this).attr(\"rel\") + \"?action=frmaddactivex\", \"Add\"", page);
        }

        [Fact]
        public void AnOSLicenceIsDeletedAsItsRowsLinkSendsIt()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblOslicenses (OS) VALUES ('Windows Delete Me')");
            object licence = site.Scalar("SELECT MAX(OSLicenseidID) FROM tblOslicenses");
            string page = site.Html(browser, "/Software/licenses/WindowsLicenses.aspx");
            Assert.Contains("$.get(\"LicenseActions.aspx\", { action: rel, LicenseidID: row.find(\"td[axis=LicenseidID]\").text() }", page);
            Assert.Contains("<a href=\"#\" rel=\"delosLicense\" class=\"table-action-deletelink\">", page);

            site.Html(browser, "/Software/licenses/LicenseActions.aspx?action=delosLicense&LicenseidID=" + licence);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblOslicenses WHERE OSLicenseidID = " + licence));
        }
    }
}
