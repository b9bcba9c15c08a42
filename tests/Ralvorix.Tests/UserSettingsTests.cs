using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The user's own settings ~/usersettings.aspx (GARTATRO.WS.Usersettings) and its action savetemplate, on the running site.</summary>
    [Collection("site")]
    public class UserSettingsTests
    {
        readonly Site site;
        public UserSettingsTests(Site site) { this.site = site; }


        [Fact]
        public void AdminSeesItsSettingsAndSavesThem()
        {
            site.Execute("UPDATE tsysWebUsers SET DateFormat = 'dd/MM/yyyy', sortascending = 0 WHERE PageID = 1");
            site.Execute("UPDATE htblusers SET firstdayofweek = 3");
            try
            {
                var browser = site.Admin();
                var page = site.Get(browser, "/usersettings.aspx");
                Assert.Equal(HttpStatusCode.OK, page.StatusCode);
                string form = page.Content.ReadAsStringAsync().Result;
                Assert.Contains("<option value=\"1\" selected=\"selected\">dd/MM/yyyy</option>", form);
                Assert.Contains("<option value=\"3\" selected=\"selected\">Wednesday</option>", form);
                Assert.Contains("<option value=\"0\" selected=\"selected\">Descending</option>", form);

                // the page's script posts the form back when a setting changes
                var saved = site.PostBack(browser, "/usersettings.aspx", form, new Dictionary<string, string>
                {
                    ["dateformat"] = "3", ["firstdayoftheweek"] = "0", ["language"] = "1", ["sortascending"] = "1"
                });
                Assert.Equal(HttpStatusCode.OK, saved.StatusCode);
                Assert.Equal("yyyy-MM-dd", site.Scalar("SELECT DateFormat FROM tsysWebUsers WHERE PageID = 1"));
                Assert.Equal(true, site.Scalar("SELECT sortascending FROM tsysWebUsers WHERE PageID = 1"));
                Assert.Equal(0L, Convert.ToInt64(site.Scalar("SELECT firstdayofweek FROM htblusers WHERE userid = 1")));

                string shown = site.Get(browser, "/usersettings.aspx").Content.ReadAsStringAsync().Result;
                Assert.Contains("<option value=\"3\" selected=\"selected\">yyyy-MM-dd</option>", shown);
                Assert.Contains("<option value=\"0\" selected=\"selected\">Sunday</option>", shown);
                Assert.Contains("<option value=\"1\" selected=\"selected\">Ascending</option>", shown);

                // a date format the form doesn't offer saves nothing
                var wrong = site.PostBack(browser, "/usersettings.aspx", form, new Dictionary<string, string>
                {
                    ["dateformat"] = "7", ["firstdayoftheweek"] = "1", ["language"] = "1", ["sortascending"] = "0"
                });
                Assert.Equal(HttpStatusCode.InternalServerError, wrong.StatusCode);
                Assert.Equal("yyyy-MM-dd", site.Scalar("SELECT DateFormat FROM tsysWebUsers WHERE PageID = 1"));
            }
            finally
            {
                site.Execute("UPDATE tsysWebUsers SET DateFormat = 'MM/dd/yyyy', sortascending = 0 WHERE PageID = 1");
                site.Execute("UPDATE htblusers SET firstdayofweek = 1");
            }
        }

        [Fact]
        public void StartPageTemplateChangesTheTabAndLaysOutItsWidgets()
        {
            var browser = site.Admin();
            long tab = (long)site.Scalar("SELECT MIN(TabID) FROM tsysWebTabs WHERE PageID = 1 AND (Helpdesk IS NULL OR Helpdesk = 0)");
            long template = Convert.ToInt64(site.Scalar("SELECT TemplateID FROM tsysWebTabs WHERE TabID = " + tab));
            site.Execute("CREATE TABLE IF NOT EXISTS ust_positions AS SELECT TabControlID, ColumnID, RowID FROM tsysWebTabControls WHERE TabID = " + tab);
            try
            {
                // as the start page's script posts it
                var answer = browser.PostAsync(site.Url("/usersettings.aspx?action=savetemplate&tabID=" + tab + "&template=8"), new StringContent("")).Result;
                Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
                Assert.Equal(8L, Convert.ToInt64(site.Scalar("SELECT TemplateID FROM tsysWebTabs WHERE TabID = " + tab)));
                Assert.Equal(4L, Convert.ToInt64(site.Scalar("SELECT MAX(ColumnID) FROM tsysWebTabControls WHERE TabID = " + tab)));
                Assert.Equal(4L, site.Scalar("SELECT COUNT(*) FROM tsysWebTabControls WHERE TabID = " + tab + " AND RowID = 1"));

                // a template that doesn't exist changes nothing
                answer = browser.PostAsync(site.Url("/usersettings.aspx?action=savetemplate&tabID=" + tab + "&template=9"), new StringContent("")).Result;
                Assert.Equal(HttpStatusCode.InternalServerError, answer.StatusCode);
                Assert.Equal(8L, Convert.ToInt64(site.Scalar("SELECT TemplateID FROM tsysWebTabs WHERE TabID = " + tab)));
            }
            finally
            {
                site.Execute("UPDATE tsysWebTabs SET TemplateID = " + template + " WHERE TabID = " + tab);
                site.Execute("UPDATE tsysWebTabControls SET ColumnID = (SELECT ColumnID FROM ust_positions p WHERE p.TabControlID = tsysWebTabControls.TabControlID), " +
                    "RowID = (SELECT RowID FROM ust_positions p WHERE p.TabControlID = tsysWebTabControls.TabControlID) WHERE TabID = " + tab);
                site.Execute("DROP TABLE ust_positions");
            }
        }
    }
}
