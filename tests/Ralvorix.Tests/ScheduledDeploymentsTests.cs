using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Scheduled deployments ~/deployment/ScheduleActions.aspx (GARTATRO.CF.DeploymentSchedules): schedules added through
    /// the schedule dialog, renamed, listed and deleted; a deployment configuration of a package (a duplicated one too), an asset group and a schedule; the
    /// configurations' list script (the free version's add link refused), the asset picker and a deployment to selected assets.</summary>
    [Collection("site")]
    public class ScheduledDeploymentsTests
    {
        const string Actions = "/deployment/ScheduleActions.aspx";
        readonly Site site;
        public ScheduledDeploymentsTests(Site site) { this.site = site; }

        string AddSchedule(HttpClient browser, string name, string weekDays)
        {
            string form = site.Html(browser, Actions + "?action=addSchedule");
            return site.PostBack(browser, Actions + "?action=addSchedule", form, new Dictionary<string, string>
            {
                ["name"] = name, ["startTime"] = "12/15/2026 03:00:00", ["executionMode"] = "Weekly", ["repeatWeekDays"] = weekDays, ["DayExecuteTimes"] = "once",
            }).Content.ReadAsStringAsync().Result;
        }

        // jQuery as far as the lists' and the dialog's scripts call it: each $(selector) keeps its calls (calls['sel.method']), binds its
        // handlers by event and selector (bound), reads texts[sel] and el[sel].value; $.post and post() ask the site through the session
        const string JQuery = @"var bound = {}, calls = {}, texts = {}, el = {}, dialog = {}, document = {};
function q(sel, e) {
    var p = new Proxy(function () {}, { get: function (t, k) {
        if (typeof k !== 'string') return undefined;
        if (k === 'on') return function (ev, s, f) { bound[ev + ' ' + (f ? s : sel)] = f || s; return p; };
        if (k === 'each') return function (f) { f.call({}); return p; };
        if (k === 'ready') return function (f) { f(); };
        if (k === 'val') return function () { return e.value; };
        if (k === 'change') return function () { bound['change ' + sel].call(e); return p; };
        if (k === 'find' || k === 'children' || k === 'closest') return function (s) { return q(s, el[s]); };
        if (k === 'eq') return function (i) { return q(sel + ':eq(' + i + ')'); };
        if (k === 'text') return function (v) { if (v === undefined) return texts[sel] || ''; texts[sel] = v; return p; };
        return function () { (calls[sel + '.' + k] = calls[sel + '.' + k] || []).push(Array.prototype.slice.call(arguments)); return p; };
    } });
    return p;
}
function $(s) { return typeof s === 'function' ? s() : typeof s === 'string' ? q(s, el[s]) : q('this', s); }
function form(d) { return Object.keys(d).map(function (k) { return encodeURIComponent(k) + '=' + encodeURIComponent(d[k]); }).join('&'); }
$.post = function (url, data, cb) { cb(post(url, form(data))); }; $.parseJSON = JSON.parse; $.trim = function (s) { return String(s).trim(); };
function StandardDialog(url, title, done) { dialog = { url: url, title: title, done: done }; }
function CustomAlert(m) { calls.alert = m; }";

        Jint.Engine Run(HttpClient browser, string setup, string script)
        {
            var js = new Jint.Engine();
            js.SetValue("post", new Func<string, string, string>((url, body) => browser.PostAsync(site.Url(url),
                new StringContent(body, Encoding.UTF8, "application/x-www-form-urlencoded")).Result.Content.ReadAsStringAsync().Result));
            js.Execute(JQuery);
            js.Execute(setup);
            js.Execute(script);
            return js;
        }

        [Fact]
        public void AScheduleIsRenamedInItsRowAndEditedFromTheCellBeforeItsDeleteLink()
        {
            var browser = site.Admin();
            AddSchedule(browser, "Row nights", "2");
            long id = (long)site.Scalar("SELECT ScheduleID FROM tsysSchedule WHERE ScheduleName = 'Row nights'");
            string list = site.Html(browser, Actions + "?action=loadSchedules");
            var js = Run(browser, "texts['td[axis=ScheduleID]'] = '" + id + "';", Regex.Match(list, "<script type=\"text/javascript\">([\\s\\S]*?)</script>").Groups[1].Value);

            // the Name cell (jeditable, which the Deployment master links) posts its value with the row's ScheduleID; the answer stands in it
            js.Execute("var e = calls['td[axis=Name].editable'][0], d = e[1].submitdata; d.value = 'Row days'; e[1].callback.call({ sel: 'name' }, post('/deployment/' + e[0], form(d)));");
            Assert.Equal("Row days", js.Evaluate("texts['this']").ToString());
            Assert.Equal("Row days", site.Scalar("SELECT ScheduleName FROM tsysSchedule WHERE ScheduleID = " + id));

            // the cell before the delete link: Edit opens the schedule's dialog filled; its save lists the schedules again
            Assert.Contains("class=\"editSchedule\">Edit</a>", js.Evaluate("calls['td:eq(7).html'][0][0]").ToString());
            js.Execute("bound['click .editSchedule'].call({})");
            string url = "/deployment/" + js.Evaluate("dialog.url");
            string dialogForm = site.Html(browser, url);
            Assert.Contains("value=\"Row days\"", dialogForm);
            js.SetValue("answer", site.PostBack(browser, url, dialogForm, new Dictionary<string, string>
            {
                ["name"] = "Row weekends", ["startTime"] = "12/15/2026 03:00:00", ["executionMode"] = "Weekly", ["repeatWeekDays"] = "1,7", ["DayExecuteTimes"] = "once",
            }).Content.ReadAsStringAsync().Result);
            js.Execute("dialog.done(answer)");
            Assert.Equal("ScheduleActions.aspx?action=loadSchedules", js.Evaluate("calls['#scheduleBox.load'][0][0]").ToString());
            Assert.Equal("Row weekends|65", site.Scalar("SELECT ScheduleName || '|' || WeekDays FROM tsysSchedule WHERE ScheduleID = " + id));
        }

        [Fact]
        public void TheDeploymentDialogsRunModeRowFollowsThePackagePicked()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tsysPackages (PackageName, RunMode) VALUES ('Mode asked', -1)");
            long asked = (long)site.Scalar("SELECT MAX(PackageID) FROM tsysPackages");
            site.Execute("INSERT INTO tsysPackages (PackageName, RunMode) VALUES ('Mode fixed', 2)");
            long fix = (long)site.Scalar("SELECT MAX(PackageID) FROM tsysPackages");
            string dialogForm = site.Html(browser, Actions + "?action=addConfig");
            var js = Run(browser, "el['#packageDrp'] = { value: '" + fix + "' };", Regex.Match(dialogForm, "<script type=\"text/javascript\">((?:(?!</script>)[\\s\\S])*?var prefix[\\s\\S]*?)</script>").Groups[1].Value);
            // a package picked (getpackagerunmode): the row only for a package that asks for its run mode (-1)
            js.Execute("$('#packageDrp').change();");
            Assert.Equal("false", js.Evaluate("calls['.runModeRow.toggle'].pop()[0]").ToString().ToLower());
            js.Execute("el['#packageDrp'].value = '" + asked + "'; $('#packageDrp').change();");
            Assert.Equal("true", js.Evaluate("calls['.runModeRow.toggle'].pop()[0]").ToString().ToLower());
        }

        [Fact]
        public void AScheduleIsAddedRenamedAndGetsADeployment()
        {
            var browser = site.Admin();
            Assert.Contains("\"Every Tue, Thu\"", AddSchedule(browser, "Patch nights", "3,5"));
            long id = (long)site.Scalar("SELECT ScheduleID FROM tsysSchedule WHERE ScheduleName = 'Patch nights'");
            Assert.Equal("20", site.Scalar("SELECT WeekDays FROM tsysSchedule WHERE ScheduleID = " + id).ToString());
            Assert.Contains("value=\"3,5\"", site.Html(browser, Actions + "?action=editSchedule&scheduleID=" + id));

            browser.PostAsync(site.Url(Actions + "?action=scheduleTbl"), new FormUrlEncodedContent(new Dictionary<string, string> { ["ScheduleID"] = id.ToString(), ["value"] = "Patch days" })).Wait();
            string list = site.Html(browser, Actions + "?action=loadSchedules");
            Assert.Contains("<td axis=\"Name\">Patch days</td>", list);
            Assert.Matches("<td axis=\"Execution\" class=\"lock\">\\s*Every Tue, Thu", list);
            // the master's Scheduled Deployments page lists the schedules and the deployments in the boxes their scripts reload
            string page = site.Html(browser, "/deployment/deploymentSchedules.aspx");
            Assert.Matches("<div id=\"scheduleBox\">[\\s\\S]*<td axis=\"Name\">Patch days</td>[\\s\\S]*<div id=\"configBox\">", page);

            site.Execute("INSERT INTO tsysPackages (PackageName, RunMode) VALUES ('7-Zip deploy', -1)");
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('Deploy targets', 0)");
            long package = (long)site.Scalar("SELECT MAX(PackageID) FROM tsysPackages"), group = (long)site.Scalar("SELECT MAX(AssetGroupID) FROM tblAssetGroups");
            string form = site.Html(browser, Actions + "?action=addConfig");
            Assert.Contains("<option value=\"" + id + "\" >Patch days</option>", form);
            string answer = site.PostBack(browser, Actions + "?action=addConfig", form, new Dictionary<string, string>
            {
                ["executionPlan"] = "0", ["schedule"] = id.ToString(), ["package"] = package.ToString(), ["assetType"] = "1", ["assetGroup"] = group.ToString(), ["retry"] = "0", ["runMode"] = "1",
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal(1L, site.Scalar("SELECT COUNT(*) FROM tsysPackageSchedule WHERE PackageID = " + package + " AND ScheduleID = " + id + " AND AssetGroupID = " + group));
            Assert.Contains("<span title=\"Deploy targets\">Deploy targets</span>", site.Html(browser, Actions + "?action=loadConfigs"));
        }

        [Fact]
        public void ADuplicatedPackageIsAddedToASchedule()
        {
            var browser = site.Admin();
            AddSchedule(browser, "Copy nights", "4");
            long schedule = (long)site.Scalar("SELECT ScheduleID FROM tsysSchedule WHERE ScheduleName = 'Copy nights'");
            site.Execute("INSERT INTO tsysPackages (PackageName, RunMode) VALUES ('Agent setup', -1)");
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Dynamic) VALUES ('Copy targets', 0)");
            long original = (long)site.Scalar("SELECT MAX(PackageID) FROM tsysPackages"), group = (long)site.Scalar("SELECT MAX(AssetGroupID) FROM tblAssetGroups");

            // the package list's copy link; the copy asks for its run mode on deployment (-1)
            Assert.Contains("\"Copy - Agent setup\"", site.Html(browser, "/deployment/DeploymentActions.aspx?action=duplicatePackage&packageid=" + original));
            long copy = (long)site.Scalar("SELECT PackageID FROM tsysPackages WHERE PackageName = 'Copy - Agent setup'");
            string form = site.Html(browser, Actions + "?action=addConfig");
            string answer = site.PostBack(browser, Actions + "?action=addConfig", form, new Dictionary<string, string>
            {
                ["executionPlan"] = "0", ["schedule"] = schedule.ToString(), ["package"] = copy.ToString(), ["assetType"] = "1", ["assetGroup"] = group.ToString(), ["retry"] = "0", ["runMode"] = "3",
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            Assert.Equal("3", site.Scalar("SELECT RunMode FROM tsysPackageSchedule WHERE PackageID = " + copy + " AND ScheduleID = " + schedule + " AND AssetGroupID = " + group).ToString());
            Assert.Contains(">Copy - Agent setup</td>", site.Html(browser, Actions + "?action=loadConfigs"));
        }

        [Fact]
        public void TheFreeVersionsAddLinkIsRefusedInTheListsScript()
        {
            string list = site.Html(site.Admin(), Actions + "?action=loadConfigs");
            string script = Regex.Match(list, "<script type=\"text/javascript\">(.*?)</script>", RegexOptions.Singleline).Groups[1].Value;
            Assert.DoesNotContain("/*", script);
            Assert.Matches("\\$\\(\".addConfig\"\\).off\\(\\);\\s*\\$\\(document\\).on\\(\"click\", \".addConfig\", function \\(event\\) \\{\\s*event.preventDefault\\(\\);\\s*CustomAlert\\(\"Deployment is not available in the freeware edition.\"", script);
            Assert.Contains("action: \"delConfig\"", script);
            Assert.Contains("action: \"chkconfigTbl\"", script);
        }

        [Fact]
        public void TheAssetPickerListsAssetsAndADeploymentToThemStoresThem()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress, LocationID, Domain) VALUES ('PICKED-PC', 'PICKED-PC', -1, '192.0.2.71', -1, 'PICKDOM')");
            long asset = (long)site.Scalar("SELECT AssetID FROM tblAssets WHERE AssetName = 'PICKED-PC'");
            site.Execute("INSERT INTO tblAssetCustom (AssetID, State) VALUES (" + asset + ", 1)");
            Assert.Contains("getassetslist", site.Html(browser, Actions + "?action=addAssets"));
            Assert.Contains("{\"DT_RowId\":\"asset_" + asset + "\",\"0\":\"<input type=\\\"checkbox\\\" class=\\\"chksoft\\\"/>\",\"1\":\"PICKED-PC\"}",
                site.Html(browser, Actions + "?action=getassetslist&sEcho=1&iDisplayStart=0&iDisplayLength=10&sSearch=PICKED&sSortDir_0=asc"));

            // first in the form's package list by name: the form reads the first package's run mode
            site.Execute("INSERT INTO tsysPackages (PackageName, RunMode) VALUES ('1-Click deploy', 1)");
            long package = (long)site.Scalar("SELECT MAX(PackageID) FROM tsysPackages");
            string form = site.Html(browser, Actions + "?action=addConfig");
            Assert.Contains("name=\"assets\" id=\"selectedAssetIds\"", form);
            string answer = site.PostBack(browser, Actions + "?action=addConfig", form, new Dictionary<string, string>
            {
                ["executionPlan"] = "1", ["package"] = package.ToString(), ["assetType"] = "2", ["assets"] = asset.ToString(), ["retry"] = "0",
            }).Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", answer);
            long config = (long)site.Scalar("SELECT PackageScheduleID FROM tsysPackageSchedule WHERE PackageID = " + package);
            Assert.Equal(asset.ToString(), site.Scalar("SELECT assetid FROM tsysPackageScheduleAsset WHERE scheduleid = " + config).ToString());
            Assert.Contains("<span title=\"PICKED-PC\">PICKED-PC</span>", site.Html(browser, Actions + "?action=loadConfigs"));
        }

        [Fact]
        public void ASchedulesEditDialogCarriesItsStoredRepeat()
        {
            var browser = site.Admin();
            foreach (var f in new[] { new Dictionary<string, string> { ["name"] = "Every 2h30", ["executionMode"] = "Interval", ["repeatDays"] = "0", ["repeatHours"] = "2", ["repeatMins"] = "30" },
                new Dictionary<string, string> { ["name"] = "Daily 4h", ["executionMode"] = "Daily", ["DayExecuteTimes"] = "multi", ["DayInterval"] = "4" } })
            {
                f["startTime"] = "12/15/2026 03:00:00";
                site.PostBack(browser, Actions + "?action=addSchedule", site.Html(browser, Actions + "?action=addSchedule"), f);
            }
            // the Interval schedule's days, hours and minutes; the Daily one's script checks the multi radio of its hours
            string every = site.Html(browser, Actions + "?action=editSchedule&scheduleID=" + site.Scalar("SELECT ScheduleID FROM tsysSchedule WHERE ScheduleName = 'Every 2h30'"));
            Assert.Matches("name=\"repeatDays\"[^>]*value=\"0\"[\\s\\S]*name=\"repeatHours\"[^>]*value=\"2\"[\\s\\S]*name=\"repeatMins\"[^>]*value=\"30\"", every);
            string daily = site.Html(browser, Actions + "?action=editSchedule&scheduleID=" + site.Scalar("SELECT ScheduleID FROM tsysSchedule WHERE ScheduleName = 'Daily 4h'"));
            Assert.Contains("setLinkedRadioButtons($(\".multiRbtn[ref='DayInterval']", daily);
            Assert.Matches("class=\"multiRbtn\" ref=\"DayInterval\"[^>]*value=\"multi\"", daily);
        }

        [Fact]
        public void AWeeklyScheduleNeedsDaysAndAScheduleIsDeleted()
        {
            var browser = site.Admin();
            Assert.Contains("\"Emsg\":\"No days are selected!\"", AddSchedule(browser, "No days", ""));
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysSchedule WHERE ScheduleName = 'No days'"));

            AddSchedule(browser, "Short lived", "2");
            long id = (long)site.Scalar("SELECT ScheduleID FROM tsysSchedule WHERE ScheduleName = 'Short lived'");
            site.Html(browser, Actions + "?action=delSchedule&ScheduleID=" + id);
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tsysSchedule WHERE ScheduleID = " + id));
        }
    }
}
