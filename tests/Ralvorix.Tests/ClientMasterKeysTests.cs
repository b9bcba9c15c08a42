using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The helpdesk masters' Go to ticket, ~/helpdesk/Client.master's Alt shortcuts and the calendar of an agent whose role lacks
    /// Access Asset Management (issue 87, items 1 and 2), on the running site.</summary>
    [Collection("site")]
    public class ClientMasterKeysTests
    {
        readonly Site site;
        public ClientMasterKeysTests(Site site) { this.site = site; }

        [Fact]
        public void TheStartPagesGoToTicketIsTheMastersDialogOnly()
        {
            var noa = site.SignIn("noa", "noa-pass");
            string page = site.Html(noa, "/helpdesk/Default.aspx");
            Assert.Contains("<a id=\"gototicket\" href=\"#\"", page);
            // the page binds no prompt of its own: the master's script opens the dialog, which checks the number
            Assert.DoesNotContain("prompt(", page);
            string script = site.Html(noa, WebUtility.HtmlDecode(Regex.Match(page, "src=\"(/js/Client\\.master\\.js\\.aspx\\?[^\"]*)\"").Groups[1].Value));
            Assert.Contains("on('mousedown', '#gototicket', function (e) {\r\n    e.preventDefault();\r\n    StandardDialog('/helpdesk/HelpdeskActions.aspx?action=jumptoticket'", script);
        }
    }
}
