using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>A dynamic asset group's saved filter opened from its row and changed; Helpdesk users' Edit posting every
    /// field it shows; Add User and the e-mail alerts' mail group members checked before they are posted.</summary>
    [Collection("site")]
    public class FilterEditUserFieldsChecksTests
    {
        const string Filters = "/configuration/Assetgroups/AssetgroupsActions.aspx";
        const string Users = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
        readonly Site site;
        public FilterEditUserFieldsChecksTests(Site site) { this.site = site; }

        [Fact]
        public void ADynamicGroupsFilterRowOpensItsEditFormWhoseOkStoresTheChange()
        {
            var browser = site.Admin();
            site.Execute("INSERT INTO tblAssetGroups (AssetGroup, Dynamic, Builtin) VALUES ('Lab PCs', 1, 0)");
            long id = (long)site.Scalar("SELECT AssetGroupID FROM tblAssetGroups WHERE AssetGroup = 'Lab PCs'");
            site.Execute("INSERT INTO tsysassetgroupfilter (AssetGroupID, Compare, Operator, Comparevalue) VALUES (" + id + ", 11, 1, 'X86-based PC')");
            long filter = (long)site.Scalar("SELECT FilterID FROM tsysassetgroupfilter WHERE AssetGroupID = " + id);

            Assert.Contains("$(\"#filterBox\").on(\"click\", \"#filterTbl tbody tr:not(.dummy) td.lock:not(:last-child)\", function () {\n" +
                "                popEditForm(editFilterUrl + $.trim($(this).parent().find(\"td[axis='filterID']\").text()), \"Edit filter\"",
                site.Html(browser, "/configuration/AssetGroups/Default.aspx").Replace("\r", ""));
            Assert.Contains("var editFilterUrl = \"" + Filters + "?action=editFilter&assetGroupID=" + id + "&filterID=\"",
                site.Html(browser, Filters + "?action=loadFilters&assetGroupID=" + id));

            string edit = Filters + "?action=editFilter&assetGroupID=" + id + "&filterID=" + filter, form = site.Html(browser, edit);
            Assert.Contains("swapFilterType(\"11\")", form);
            Assert.Contains("\"Error\":false", site.PostBack(browser, edit, form, new Dictionary<string, string> { ["filterType"] = "11", ["operator"] = "2", ["filter"] = "x64-based PC" })
                .Content.ReadAsStringAsync().Result);
            Assert.Equal("11|2|x64-based PC|1", site.Scalar("SELECT Compare || '|' || Operator || '|' || Comparevalue || '|' || COUNT(*) FROM tsysassetgroupfilter WHERE AssetGroupID = " + id));
        }

        [Fact]
        public void EditUserPostsTheTelephoneMobileFaxAndCompanyItShows()
        {
            string name = "Ann" + Guid.NewGuid().ToString("N").Substring(0, 8);
            site.Execute("INSERT INTO htblusers (name, email, telephone, mobile, fax, company) VALUES ('" + name + "', '" + name + "@example.test', '555-0101', '555-0102', '555-0103', 'Acme')");
            long id = (long)site.Scalar("SELECT userid FROM htblusers WHERE name = '" + name + "'");
            var browser = site.Admin();

            // the dialog's form as the browser posts it: each named field with what it shows, the name changed
            string query = Users + "?action=editclientdata&id=" + id, form = site.Html(browser, query);
            var fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(form, "<input type=\"text\" value=\"([^\"]*)\"[^>]* name=\"([^\"]*)\"/>"))
                fields[m.Groups[2].Value] = WebUtility.HtmlDecode(m.Groups[1].Value);
            foreach (Match m in Regex.Matches(form, "<textarea[^>]* name=\"([^\"]*)\">([^<]*)</textarea>"))
                fields[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
            fields["displayname"] = "Ann Lee";
            Assert.Contains("\"Error\":false", site.PostBack(browser, query, form, fields).Content.ReadAsStringAsync().Result);
            Assert.Equal("Ann Lee|555-0101|555-0102|555-0103|Acme", site.Scalar("SELECT name || '|' || telephone || '|' || mobile || '|' || fax || '|' || company FROM htblusers WHERE userid = " + id));
        }

        [Fact]
        public void AddUserAndMailGroupMembersAreCheckedBeforeTheyArePosted()
        {
            var browser = site.Admin();
            // the helpdesk users page's dialogs post a form only where its jQuery Validate classes pass it (Add User's e-mail: "required email")
            Assert.Contains("StandardDialog(url, title, function (data) { answered(data, done); }, 'Ok')[0].addEventListener('submit', function (e) {\r\n" +
                "            if (!$(e.target).valid()) { e.preventDefault(); e.stopPropagation(); }", site.Html(browser, "/configuration/HelpdeskUsers/Default.aspx"));
            Assert.Contains("class=\"required email nospecialsigns\" id=\"email\" name=\"email\"", site.Html(browser, Users + "?action=addclient"));

            // a mail group's members ("required emailgroup") are checked by the main master's Validate-additional-methods-v6.js
            Assert.Contains("class=\"required emailgroup\"", site.Html(browser, "/configuration/Emailalerts/Emailactions.aspx?action=addmailgroup"));
            string script = site.Html(browser, "/js/Validate-additional-methods-v6.js");
            Assert.Contains("$.validator.addMethod(\"emailgroup\", function (value, element) {", script);
            Assert.Contains("value.split(\";\")", script);
        }
    }
}
