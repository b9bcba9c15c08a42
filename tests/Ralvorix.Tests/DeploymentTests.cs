using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The installer packages /deployment/ (in ~/deployment/Deployment.master) and their actions
    /// ~/deployment/DeploymentActions.aspx (GARTATRO.CF.DeploymentActions), on the running site.</summary>
    [Collection("site")]
    public class DeploymentTests
    {
        const string Actions = "/deployment/DeploymentActions.aspx";
        readonly Site site;
        public DeploymentTests(Site site) { this.site = site; }



        /// <summary>The new package dialog's form, posted back as the dialog posts it.</summary>
        string AddPackage(HttpClient browser, Dictionary<string, string> fields)
        {
            const string add = Actions + "?action=addPackage";
            string form = site.Html(browser, add);
            Assert.Contains("name=\"packageName\"", form);
            return site.PostBack(browser, add, form, fields).Content.ReadAsStringAsync().Result;
        }

        static string Row(string html, object id)
        {
            int at = html.IndexOf("<tr id=\"" + id + "\"");
            Assert.True(at >= 0, "no row of package " + id);
            string row = html.Substring(at);
            return row.Substring(0, row.IndexOf("</tr>"));
        }

        [Fact]
        public void AdminAddsAPackageRenamesItAndSeesItListed()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysPackages (PackageName, Description, Timeout, RunMode, ShutdownOption, ShutdownTime, Createdby) VALUES ('Seven-Zip silent', 'from the database', 3600, -1, 0, 0, 'test')");
            long seeded = (long)site.Scalar("SELECT PackageID FROM tsysPackages WHERE PackageName = 'Seven-Zip silent'");
            string html = site.Html(browser, "/deployment/");
            Assert.Contains("id=\"installLink\">Installer Packages</a>", html);
            Assert.Contains("<table id=\"packageTbl\"", html);
            Assert.Contains("axis=\"packageName\" style=\"max-width: 200px; width: 200px\">Seven-Zip silent</td>", Row(html, seeded));

            string answer = AddPackage(browser, new Dictionary<string, string> { ["packageName"] = "Notepad Plus", ["description"] = "editor", ["timeOutMins"] = "30", ["timeOutHours"] = "1", ["runMode"] = "2", ["rescan"] = "true" });
            Assert.Contains("\"Error\":false", answer);
            long id = (long)site.Scalar("SELECT PackageID FROM tsysPackages WHERE PackageName = 'Notepad Plus'");
            Assert.Contains("[\"True\",\"\",\"Notepad Plus\",\"" + id + "\",\"\"]", answer);
            Assert.Equal("5400|2|1|Built-in admin|editor", site.Scalar("SELECT Timeout || '|' || RunMode || '|' || Rescan || '|' || Createdby || '|' || Description FROM tsysPackages WHERE PackageID = " + id));

            // renamed as the package's name field posts it
            answer = site.Get(browser, Actions + "?action=editPackageName&PackageID=" + id + "&value=" + Uri.EscapeDataString("Notepad++ ")).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Notepad++|Built-in admin", site.Scalar("SELECT PackageName || '|' || Changedby FROM tsysPackages WHERE PackageID = " + id));
            Assert.NotEqual(DBNull.Value, site.Scalar("SELECT Lastchanged FROM tsysPackages WHERE PackageID = " + id));

            html = site.Html(browser, "/deployment/");
            string row = Row(html, id);
            Assert.Contains(">Notepad++</td>", row);
            Assert.Contains("images/package.png", row); // enabled
            Assert.DoesNotContain("Notepad Plus", html);
        }

        [Fact]
        public void AdminAddsAndEditsAStepThroughTheStepDialogAndSeesThePackageDetails()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysPackages (PackageName, Description, Timeout, RunMode, ShutdownOption, ShutdownTime, Createdby) VALUES ('Office config', 'script', 5400, 2, 2, 90, 'test')");
            long id = (long)site.Scalar("SELECT PackageID FROM tsysPackages WHERE PackageName = 'Office config'");

            // the step dialog's form, posted back as its Save button posts it
            string add = Actions + "?action=addStep&id=" + id;
            string form = site.Html(browser, add);
            Assert.Contains("<option value=\"4\">Script</option>", form);
            var fields = new Dictionary<string, string> { ["stepName"] = "Configure", ["type"] = "4", ["success"] = "-1", ["fail"] = "-3", ["succesCodes"] = "0",
                ["path"] = @"\\srv\share\conf.ps1", ["parameters"] = "-Quiet", ["command"] = @"powershell.exe -File ""\\srv\share\conf.ps1"" -Quiet" };
            string answer = site.PostBack(browser, add, form, fields).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            long step = (long)site.Scalar("SELECT PackageStepID FROM tsysPackageSteps WHERE PackageID = " + id);

            // the details show the step and the package's settings
            string details = site.Html(browser, Actions + "?action=getSteps&id=" + id);
            Assert.Contains("<td axis=\"name\">Configure</td>\r\n                                <td axis=\"type\" class=\"leftColumn lock\">Script</td>", details);
            Assert.Contains("<textarea id=\"packageDescription\" class=\"stylish\" spellcheck=\"false\">script</textarea>", details);
            Assert.Contains("id=\"rebootChk\" class=\"shutdownOption\" type=\"checkbox\" name=\"shutdownOption\" value=\"2\" style=\"margin: 0px; vertical-align: middle;\" checked/>", details);
            Assert.Contains("id=\"shutdownSecSpn\" min=\"0\" value=\"30\"", details);
            Assert.Contains("id=\"runModeCredentials\" value=\"2\" checked/>", details);

            // edited through the dialog, which shows the step
            string edit = Actions + "?action=editStep&id=" + id + "&stepId=" + step;
            form = site.Html(browser, edit);
            Assert.Contains("id=\"stepNameTxt\" name=\"stepName\" class=\"stylish required\" value=\"Configure\"", form);
            fields["stepName"] = "Configure all";
            fields["fail"] = "-2";
            fields["editMode"] = "on";
            answer = site.PostBack(browser, edit, form, fields).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("Configure all|4|-2|1|-Quiet", site.Scalar("SELECT StepName || '|' || StepType || '|' || OnFailure || '|' || EditMode || '|' || Parameters FROM tsysPackageSteps WHERE PackageStepID = " + step));
        }

        [Fact]
        public void AdminCopiesAndDeletesPackagesAsTheListAsks()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysPackages (PackageName, Description, Timeout, RunMode, ShutdownOption, ShutdownTime, Createdby, Enabled) VALUES ('Viewer', 'pdf', 3600, -1, 0, 0, 'test', 0)");
            long id = (long)site.Scalar("SELECT PackageID FROM tsysPackages WHERE PackageName = 'Viewer'");
            site.Execute("INSERT INTO tsysPackageSteps (PackageID, StepNr, StepType, StepName, OnSuccess, OnFailure, Exitcodes, Commandline) VALUES (" + id + ", 1, 2, 'Install', -1, -3, '0', 'viewer.exe /S')");
            Assert.Contains("action: \"delPackage\"", site.Html(browser, "/deployment/"));

            // the copy link's answer: the row the list adds (enabled, "", name, ID, ""), the copy holding the package's steps
            string answer = site.Html(browser, Actions + "?action=duplicatePackage&packageid=" + id);
            long copy = (long)site.Scalar("SELECT PackageID FROM tsysPackages WHERE PackageName = 'Copy - Viewer'");
            Assert.Contains("[\"False\",\"\",\"Copy - Viewer\",\"" + copy + "\",\"\"]", answer);
            Assert.Equal("Install|viewer.exe /S", site.Scalar("SELECT StepName || '|' || Commandline FROM tsysPackageSteps WHERE PackageID = " + copy));

            // a package that a deployment configuration names: refused, then deleted with it (cascadePackage) as the list asks again
            site.Execute("INSERT INTO tsysPackageSchedule (PackageID, ScheduleID, Enabled) VALUES (" + copy + ", 1, 1)");
            answer = site.Html(browser, Actions + "?action=delPackage&packageID=" + copy + "&packagename=Copy");
            Assert.Contains("\"ErrorType\":\"Cascade\"", answer);
            Assert.Contains("\"Action\":\"cascadePackage\"", answer);
            Assert.Equal(1L, (long)site.Scalar("SELECT COUNT(*) FROM tsysPackages WHERE PackageID = " + copy));
            site.Html(browser, Actions + "?action=cascadePackage&id=" + copy);
            Assert.Equal(0L, (long)site.Scalar("SELECT COUNT(*) FROM tsysPackages WHERE PackageID = " + copy));
            Assert.Equal(0L, (long)site.Scalar("SELECT COUNT(*) FROM tsysPackageSchedule WHERE PackageID = " + copy));

            answer = site.Html(browser, Actions + "?action=delPackage&packageID=" + id + "&packagename=Viewer");
            Assert.Contains("\"Error\":false", answer);
            Assert.DoesNotContain("<tr id=\"" + id + "\"", site.Html(browser, "/deployment/"));
        }

        [Fact]
        public void APackageWithoutDurationIsRefused()
        {
            var browser = site.Admin();
            long before = (long)site.Scalar("SELECT COUNT(*) FROM tsysPackages");
            string answer = AddPackage(browser, new Dictionary<string, string> { ["packageName"] = "No time", ["description"] = "", ["timeOutMins"] = "0", ["timeOutHours"] = "0", ["runMode"] = "-1" });
            Assert.Contains("\"Error\":true", answer);
            Assert.Contains("\"Emsg\":\"Maximum duration must be at least 1 minute!\"", answer);
            Assert.Equal(before, (long)site.Scalar("SELECT COUNT(*) FROM tsysPackages"));

            // and nobody signed in is sent to the login
            var stranger = site.Browser();
            Assert.Equal(HttpStatusCode.Found, site.Get(stranger, "/deployment/").StatusCode);
        }
    }
}
