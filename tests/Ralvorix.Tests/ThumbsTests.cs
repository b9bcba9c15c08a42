using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The pictures ~/thumbnail.aspx (GARTATRO.WS.Thumbnailaspx, PictureRenderer) and the user page's saves
    /// ~/UserActions.aspx (GARTATRO.WS.UserActions), on the running site.</summary>
    [Collection("site")]
    public class ThumbsTests
    {
        readonly Site site;
        public ThumbsTests(Site site) { this.site = site; }


        [Fact]
        public void AUserWithoutAPhotoGetsTheInitialsPicture()
        {
            var browser = site.Admin();
            var answer = site.Get(browser, "/thumbnail.aspx?user=nophoto&domain=THUMBS&size=75");
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            Assert.Equal("image/jpeg", answer.Content.Headers.ContentType.MediaType);
            byte[] jpeg = answer.Content.ReadAsByteArrayAsync().Result;
            Assert.True(jpeg.Length > 100);
            Assert.Equal(0xFF, jpeg[0]);
            Assert.Equal(0xD8, jpeg[1]);
        }

        [Fact]
        public void AUserWithAnADPhotoGetsThatPhoto()
        {
            byte[] png;
            using (var photo = new System.Drawing.Bitmap(40, 40))
            using (var stream = new System.IO.MemoryStream())
            {
                System.Drawing.Graphics.FromImage(photo).Clear(System.Drawing.Color.FromArgb(0, 200, 0));
                photo.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                png = stream.ToArray();
            }
            site.Execute("DELETE FROM tblADusers WHERE Username = 'adphoto'");
            site.Execute("INSERT INTO tblADusers (Username, Userdomain, Picture) VALUES ('adphoto', 'THUMBS', X'" + System.BitConverter.ToString(png).Replace("-", "") + "')");
            var answer = site.Get(site.Admin(), "/thumbnail.aspx?user=adphoto&domain=THUMBS&size=75");
            using (var picture = new System.Drawing.Bitmap(answer.Content.ReadAsStreamAsync().Result))
            {
                var centre = picture.GetPixel(37, 37);
                Assert.True(centre.G > 150 && centre.R < 60 && centre.B < 60, centre.ToString());
            }
            site.Execute("DELETE FROM tblADusers WHERE Username = 'adphoto'");
        }

        string Save(HttpClient browser, Dictionary<string, string> fields)
        {
            fields["username"] = "thumbsuser";
            fields["userdomain"] = "THUMBS";
            fields["email"] = "";
            fields["makehd"] = "0";
            var answer = browser.PostAsync(site.Url("/UserActions.aspx?action=saveuser"), new FormUrlEncodedContent(fields)).Result;
            Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
            return answer.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void SavingTheUserPageAddsAndRemovesItsAssetRelations()
        {
            var browser = site.Admin();
            site.Execute("DELETE FROM tblAssetUserRelations WHERE Username = 'thumbsuser'");
            site.Execute("DELETE FROM tblADusers WHERE Username = 'thumbsuser'");
            site.Execute("INSERT INTO tblADusers (Username, Userdomain, Displayname) VALUES ('thumbsuser', 'THUMBS', 'Thumbs User')");

            string json = Save(browser, new Dictionary<string, string>
            {
                ["newUserRelations"] = "new1;1;1", ["usercommentsnew1"] = "his laptop", ["startdatenew1"] = "05/05/2026"
            });
            Assert.Contains("\"Error\":false", json);
            Assert.Equal("his laptop", site.Scalar("SELECT Comments FROM tblAssetUserRelations WHERE Username = 'thumbsuser' AND Userdomain = 'THUMBS' AND AssetID = 1 AND Type = 1"));
            long relation = (long)site.Scalar("SELECT RelationID FROM tblAssetUserRelations WHERE Username = 'thumbsuser'");

            Save(browser, new Dictionary<string, string> { ["removeUserRelations"] = relation.ToString() });
            Assert.Equal(0L, site.Scalar("SELECT COUNT(*) FROM tblAssetUserRelations WHERE Username = 'thumbsuser'"));

            // one added with no start date (it starts today, as on the asset page), then its comment edited (its start date posted blank, as the page posts it)
            Assert.Contains("\"Error\":false", Save(browser, new Dictionary<string, string> { ["newUserRelations"] = "new1;1;1", ["usercommentsnew1"] = "his phone", ["startdatenew1"] = "" }));
            relation = (long)site.Scalar("SELECT RelationID FROM tblAssetUserRelations WHERE Username = 'thumbsuser' AND Comments = 'his phone' AND date(StartDate) = date('now', 'localtime')");
            Assert.Contains("\"Error\":false", Save(browser, new Dictionary<string, string> { ["usercomments" + relation] = "his old phone", ["startdate" + relation] = "" }));
            Assert.Equal("his old phone", site.Scalar("SELECT Comments FROM tblAssetUserRelations WHERE RelationID = " + relation));
            site.Execute("DELETE FROM tblAssetUserRelations WHERE Username = 'thumbsuser'");
            site.Execute("DELETE FROM tblADusers WHERE Username = 'thumbsuser'");
        }
    }
}
