using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The database options page ~/configuration/DatabaseOptions/Default.aspx shows the schema version, the assets, the tables'
    /// sizes and the log option that its fragment Options.aspx?action=shrinkLog saves (tsysconfig.DoNotShrinkLogFiles, read as LS.Configuration.Setting ASSETS/DatabaseOptions/ShrinkLog).</summary>
    [Collection("site")]
    public class DatabaseOptionsTests
    {
        readonly Site site;
        public DatabaseOptionsTests(Site site) { this.site = site; }

        [Fact]
        public void ThePageShowsTheLogOptionThatOptionsSaves()
        {
            var browser = site.Admin();
            const string page = "/configuration/DatabaseOptions/Default.aspx", options = "/configuration/DatabaseOptions/Options.aspx?action=shrinkLog&description=Shrink%20the%20log%20files&shrink=";
            site.Html(browser, options + "false");
            Assert.Contains("<input type=\"checkbox\" id=\"shrinklog\"  onclick=", site.Html(browser, page));
            site.Html(browser, options + "true");
            long assets = (long)site.Scalar("SELECT COUNT(*) FROM tblAssets");
            string html = site.Html(browser, page);
            Assert.Contains("<input type=\"checkbox\" id=\"shrinklog\" checked=\"checked\" onclick=", html);
            Assert.Contains("<td id=\"schemaversion\">134</td>", html); // LS.Configuration.Setting: SYSTEM/DB/VERSION
            Assert.Contains("<td id=\"totalassets\">" + assets + "</td>", html);
            Assert.Contains("<td>tsysconfig</td>", html); // Options.aspx?action=getsizes, executed in the page
        }
    }
}
