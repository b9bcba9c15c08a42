using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk users configuration /configuration/HelpdeskUsers/Default.aspx (in ~/configuration/Config.master, its list
    /// CurrentUsers.aspx) and its actions HelpdeskUsersActions.aspx (GARTATRO.CF.HelpdeskUsersActions), on the running site.</summary>
    [Collection("site")]
    public class HelpdeskUsersTests
    {
        const string Actions = "/configuration/HelpdeskUsers/HelpdeskUsersActions.aspx";
        readonly Site site;
        public HelpdeskUsersTests(Site site) { this.site = site; }


        string Page(HttpClient browser, string path)
        {
            var page = site.Get(browser, path);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            return page.Content.ReadAsStringAsync().Result;
        }

        string Post(HttpClient browser, string query, Dictionary<string, string> fields) =>
            browser.PostAsync(site.Url(Actions + "?" + query), new FormUrlEncodedContent(fields)).Result.Content.ReadAsStringAsync().Result;

        long NewUser(string name)
        {
            site.Execute("INSERT INTO htblusers (name, email) VALUES ('" + name + "', '" + name.ToLowerInvariant() + "@example.test')");
            return (long)site.Scalar("SELECT userid FROM htblusers WHERE name = '" + name + "'");
        }

        [Fact]
        public void AdminSeesTheUsersAndEditsOne()
        {
            string name = "Roe" + Guid.NewGuid().ToString("N").Substring(0, 8);
            long id = NewUser(name);
            var browser = site.Admin();
            Assert.Contains("<td axis=\"name\">" + name + "</td>", Page(browser, "/configuration/HelpdeskUsers/Default.aspx"));

            // the edit dialog, and its form posted back as the page posts it
            string query = "action=editclientdata&id=" + id;
            var dialog = site.Get(browser, Actions + "?" + query);
            Assert.Equal(HttpStatusCode.OK, dialog.StatusCode);
            string form = dialog.Content.ReadAsStringAsync().Result;
            Assert.Contains("value=\"" + name + "\"", form);
            var answer = site.PostBack(browser, Actions + "?" + query, form, new Dictionary<string, string> { ["displayname"] = "Jane " + name,
                ["email"] = "jane." + name.ToLowerInvariant() + "@example.test", ["emaillock"] = "on", ["department"] = "IT", ["info"] = "", ["teams"] = "", ["leaders"] = "" });
            string json = answer.Content.ReadAsStringAsync().Result;
            Assert.Contains("\"Error\":false", json);
            Assert.Equal("Jane " + name, site.Scalar("SELECT name FROM htblusers WHERE userid = " + id));
            Assert.Equal("jane." + name.ToLowerInvariant() + "@example.test", site.Scalar("SELECT email FROM htblusers WHERE userid = " + id));
            Assert.Equal("IT", site.Scalar("SELECT department FROM htblusers WHERE userid = " + id));
            Assert.Contains("<td axis=\"name\">Jane " + name + "</td>", Page(browser, "/configuration/HelpdeskUsers/Default.aspx"));

            // an empty e-mail is refused (no AD account to take it from)
            answer = site.PostBack(browser, Actions + "?" + query, form, new Dictionary<string, string> { ["displayname"] = "Jane " + name, ["email"] = "", ["teams"] = "", ["leaders"] = "" });
            Assert.Contains("\"Error\":true,\"Emsg\":\"E-mail must be filled in.\"", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("jane." + name.ToLowerInvariant() + "@example.test", site.Scalar("SELECT email FROM htblusers WHERE userid = " + id));
        }

        [Fact]
        public void AdminAddsAUserThroughTheAddUserDialog()
        {
            string name = "Lee" + Guid.NewGuid().ToString("N").Substring(0, 8), email = name.ToLowerInvariant() + "@example.test";
            var browser = site.Admin();
            string form = Page(browser, Actions + "?action=addclient");
            Assert.Contains("name=\"company\"", form);
            var answer = site.PostBack(browser, Actions + "?action=addclient", form, new Dictionary<string, string> { ["name"] = name, ["email"] = email,
                ["company"] = "Acme", ["telephone"] = "555 0100", ["chksm"] = Site.Checksum(name + email) });
            Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
            Assert.Equal("Acme", site.Scalar("SELECT company FROM htblusers WHERE name = '" + name + "' AND email = '" + email + "' AND telephone = '555 0100'"));
            Assert.Contains("<td axis=\"name\">" + name + "</td>", Page(browser, "/configuration/HelpdeskUsers/Default.aspx"));
        }

        [Fact]
        public void AddUsersFieldsRefuseTheSignsThatFailItsPost()
        {
            var browser = site.Admin();
            // a field holding < or > fails the request's validation (500): each field names the check that refuses them first, as the first
            // commit's copy of the form (HelpdeskActions' addclientfrm) does
            string form = Page(browser, Actions + "?action=addclient");
            Assert.Contains("class=\"required nospecialsigns\" id=\"name\"", form);
            Assert.Contains("class=\"required email nospecialsigns\" id=\"email\"", form);
            foreach (string field in new[] { "description", "address", "telephone", "mobile", "fax", "company", "department", "info" })
                Assert.Contains("id=\"" + field + "\" name=\"" + field + "\" class=\"nospecialsigns\"", form);
            Assert.Equal(HttpStatusCode.InternalServerError, site.PostBack(browser, Actions + "?action=addclient", form, new Dictionary<string, string>
                { ["name"] = "Kim Sign", ["email"] = "kim.sign@example.test", ["telephone"] = "<b>555-0101</b>", ["chksm"] = Site.Checksum("Kim Signkim.sign@example.test") }).StatusCode);
        }

        [Fact]
        public void AUsersRequestedEmailIsListedWithItsLinksAndRefused()
        {
            string name = "Ask" + Guid.NewGuid().ToString("N").Substring(0, 8), email = "asked." + name.ToLowerInvariant() + "@example.test";
            long id = NewUser(name);
            site.Execute("INSERT INTO htblemailverification (userid, email) VALUES (" + id + ", '" + email + "')");
            var browser = site.Admin();
            string list = "/configuration/HelpdeskUsers/CurrentUsers.aspx?page=0&name=" + name;
            // the list's row carries the address asked for, which the page's script posts on accept or refuse
            Assert.Contains("<a href=\"#\" class=\"emailrequest\" data-accept=\"0\" data-email=\"" + email + "\">refuse</a>", Page(browser, list));
            Post(browser, "action=deleteemailrequest", new Dictionary<string, string> { ["userid"] = id.ToString(), ["email"] = email });
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblemailverification WHERE userid = " + id));
            Assert.DoesNotContain(email, Page(browser, list));
        }

        [Fact]
        public void PromotingAUserToAgentIsRefusedByTheLicence()
        {
            long id = NewUser("Poe" + Guid.NewGuid().ToString("N").Substring(0, 8));
            var browser = site.Admin();
            try
            {
                // no agent licence: the user becomes an inactive agent, and activating it is refused
                string answer = Post(browser, "action=delagent&toagent=1&id=" + id, new Dictionary<string, string> { ["teams"] = "1", ["leaders"] = "" });
                Assert.Contains("\"Error\":false,\"Emsg\":\"False\"", answer);
                Assert.Equal(false, site.Scalar("SELECT active FROM htblagents WHERE userid = " + id));
                answer = Post(browser, "action=agentactivity&active=1&id=" + id, new Dictionary<string, string> { ["__EVENTTARGET"] = "" });
                Assert.Contains("\"Error\":true,\"Emsg\":\"You do not have enough licenses to activate another agent.\"", answer);
                Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM htblagents WHERE active = 1"));
            }
            finally
            {
                Post(browser, "action=delagent&id=" + id, new Dictionary<string, string>()); // back to a user, in the agents' cache too
                site.Execute("DELETE FROM htblagentconfig WHERE agentid IN (SELECT agentid FROM htblagents WHERE userid = " + id + ")");
                site.Execute("DELETE FROM htblagentteam WHERE agentid IN (SELECT agentid FROM htblagents WHERE userid = " + id + ")");
                site.Execute("DELETE FROM htblagents WHERE userid = " + id);
            }
        }

        /// <summary>A picture of one colour chosen in Add User's upload frame, posted as the frame posts it; its bytes.</summary>
        byte[] ChoosePicture(HttpClient browser, Color colour)
        {
            byte[] chosen;
            using (var picture = new Bitmap(120, 160))
            using (var file = new MemoryStream())
            {
                using (var g = Graphics.FromImage(picture)) g.Clear(colour);
                picture.Save(file, ImageFormat.Png);
                chosen = file.ToArray();
            }
            var form = new MultipartFormDataContent { { new StringContent(""), "__VIEWSTATE" }, { new ByteArrayContent(chosen), "FileText", "photo.png" } };
            Assert.Contains("window.parent.closeIframex('1')", browser.PostAsync(site.Url(Actions + "?action=uploadhduserimage"), form).Result.Content.ReadAsStringAsync().Result);
            return chosen;
        }

        [Fact]
        public void AnAgentSeesThePictureChosenInAddUserBeforeTheUserIsSaved()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser); // the picture's upload and preview are an agent's
            try
            {
                // the dialog's frame posts its form with the file; the page then shows ?action=tempuserpic, the picture cut to 100 x 100
                Assert.Contains("name=\"FileText\"", Page(browser, Actions + "?action=uploadhduserimage"));
                ChoosePicture(browser, Color.Green);
                var preview = site.Get(browser, Actions + "?action=tempuserpic");
                Assert.Equal(HttpStatusCode.OK, preview.StatusCode);
                using (var shown = new Bitmap(preview.Content.ReadAsStreamAsync().Result))
                {
                    Assert.Equal(new Size(100, 100), shown.Size);
                    Color middle = shown.GetPixel(50, 50);
                    Assert.True(middle.G > 100 && middle.R < 40 && middle.B < 40, middle.ToString());
                }
            }
            finally
            {
                TicketTransferTests.Unmake(site);
            }
        }

        [Fact]
        public void AUserAddedWithoutChoosingAPictureHasNoneAndOneChosenInItsDialogIsKept()
        {
            var browser = site.Admin();
            TicketTransferTests.MakeAdminAnAgent(site, browser); // the picture's upload is an agent's
            try
            {
                var random = new Random();
                long Add(string form)
                {
                    string name = "Pic" + Guid.NewGuid().ToString("N").Substring(0, 8), email = name.ToLowerInvariant() + "@example.test";
                    var answer = site.PostBack(browser, Actions + "?action=addclient", form, new Dictionary<string, string> { ["name"] = name, ["email"] = email, ["chksm"] = Site.Checksum(name + email) });
                    Assert.Contains("\"Error\":false", answer.Content.ReadAsStringAsync().Result);
                    return (long)site.Scalar("SELECT userid FROM htblusers WHERE name = '" + name + "'");
                }
                byte[] Picture(long id)
                {
                    var picture = site.Get(browser, "/helpdesk/pictures/" + id + ".jpg");
                    return picture.StatusCode == HttpStatusCode.OK ? picture.Content.ReadAsByteArrayAsync().Result : null;
                }
                // a picture chosen in Add User, the dialog then cancelled: the next Add User's dialog drops it, and the user saved has none
                Page(browser, Actions + "?action=addclient");
                byte[] cancelled = ChoosePicture(browser, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                Assert.NotEqual(cancelled, Picture(Add(Page(browser, Actions + "?action=addclient"))));
                // one chosen in the dialog is the user's
                string dialog = Page(browser, Actions + "?action=addclient");
                byte[] chosen = ChoosePicture(browser, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                Assert.Equal(chosen, Picture(Add(dialog)));
            }
            finally
            {
                TicketTransferTests.Unmake(site);
            }
        }
    }
}
