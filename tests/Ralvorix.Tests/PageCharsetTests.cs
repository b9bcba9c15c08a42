using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>Every page is sent with its charset, utf-8 (start.sh's nginx settings, site/nginx.conf.in), so a browser does not
    /// read the UTF-8 as windows-1252.</summary>
    [Collection("site")]
    public class PageCharsetTests
    {
        readonly Site site;
        public PageCharsetTests(Site site) { this.site = site; }

        [Fact]
        public void ThePackageSharesPageIsSentAsUtf8()
        {
            var page = site.Get(site.Admin(), "/deployment/PackageShares.aspx");
            Assert.Equal("text/html", page.Content.Headers.ContentType.MediaType);
            Assert.Equal("utf-8", page.Content.Headers.ContentType.CharSet);
            Assert.Contains("<th>位置（名称）</th>", page.Content.ReadAsStringAsync().Result);
        }
    }
}
