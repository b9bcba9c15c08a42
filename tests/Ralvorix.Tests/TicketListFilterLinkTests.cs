using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The tickets list's saved filter tab: the link beside its title (?ff=, Tickets.js) shows images/link.png, which the site serves.</summary>
    [Collection("site")]
    public class TicketListFilterLinkTests
    {
        readonly Site site;
        public TicketListFilterLinkTests(Site site) { this.site = site; }

        [Fact]
        public void TheSavedFiltersLinkImageIsServedSoThatTheLinkHasAWidth()
        {
            var answer = site.Get(site.Admin(), "/images/link.png");
            Assert.Equal(200, (int)answer.StatusCode);
            byte[] png = answer.Content.ReadAsByteArrayAsync().Result;
            Assert.Equal("PNG", System.Text.Encoding.ASCII.GetString(png, 1, 3));
            Assert.Equal(16, png[19]); // its width (IHDR), as the link's icons beside it
        }
    }
}
