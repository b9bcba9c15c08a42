using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Ralvorix.Tests
{
    /// <summary>The third-party scripts and styles that the pages link (jQuery, jQuery UI, DataTables, moment, jqPlot, select2,
    /// CodeMirror ..., shipped in site/, see build/site.static.props) answer from the running site with their type.</summary>
    [Collection("site")]
    public class StaticLibrariesTests
    {
        readonly Site site;
        public StaticLibrariesTests(Site site) { this.site = site; }

        // linked, but served by no registry or the product's own and lost (build/site.static.props)
        static readonly HashSet<string> LeftOut = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "/js/enums.js", "/js/DragUpload.js", "/js/CustomControls.js", "/js/ConfigTable.js",
            "/js/jquery.ui.datepicker-eng.js", "/js/jquery.dataTables.Tomextensions.js",
            "/js/jquery.textarea-expander.js", "/js/xml2json.js",
            "/cleditor/jquery.cleditor.css", "/css/tableMultiselect.css", "/css/error.css",
        };

        [Fact]
        public void PagesLinkedLibrariesAnswerWithTheirType()
        {
            var browser = site.Admin();
            var linked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (string page in new[] { "/default.aspx", "/helpdesk/Default.aspx", "/Knowledgebase/Default.aspx", "/Assets.aspx",
                "/configuration/Api/HelpdeskApi.aspx", "/configuration/HelpdeskEmail/Default.aspx", "/Widgets/Chart.aspx", "/noaccess.aspx",
                "/Software/licenses/WindowsLicenses.aspx" })
            {
                foreach (Match m in Regex.Matches(site.Html(browser, page), "(?:src|href)=\"([^\"?]+\\.(?:js|css))(?:\\?[^\"]*)?\""))
                    linked.Add(new Uri(new Uri(site.Url(page)), m.Groups[1].Value).AbsolutePath);
            }
            foreach (string library in new[] { "/js/jquery-1.9.1.min.js", "/js/jquery-ui-1.10.1.custom.min.js", "/css/lansweeper/jquery-ui-1.10.1.custom.css",
                "/css/ralvorix/jquery-ui-1.10.1.custom.css", "/js/jquery.dataTables.js", "/js/moment.min.js", "/js/jquery.jqplot.min.js",
                "/Widgets/jqplot/plugins/jqplot.pieRenderer.min.js", "/js/select2.js", "/js/codemirror.js", "/css/multi-select.css",
                "/js/jquery-migrate-1.4.1.min.js", "/js/jquery.datepick.min.js" })
                Assert.Contains(library, linked);
            foreach (string path in linked)
            {
                if (LeftOut.Contains(path)) continue;
                var answer = site.Get(browser, path);
                Assert.True(answer.StatusCode == HttpStatusCode.OK, path + " answers " + answer.StatusCode);
                Assert.Equal(path.EndsWith(".css") ? "text/css" : "application/javascript", answer.Content.Headers.ContentType.MediaType);
            }
        }
    }
}
