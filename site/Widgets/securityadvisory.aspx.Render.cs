/*
 * Renders a feed widget: a container div keyed by TabControlID, followed by a client script that
 * fetches a feed as JSON through the YQL service and lists up to MyCount item links.
 * FrameworkInitialize sets UTF-8 output with view state and event validation off, and Render
 * writes no-cache headers before the markup. The script finds its title and list elements by ID in
 * the top-level window's document.
 */
using System.Web;
using System.Web.UI;

public partial class Widgets_securityadvisory
{
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // Expires of -1 with the no-cache headers marks the response as already stale, so each
        // view requests fresh markup. The script also turns off jQuery's ajax caching for the feed
        // request.
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        writer.Write("\n<div class=\"dragbox-content\" style=\"padding:2px;\">\n\n    <div id=\"RSSfeed");
        writer.Write(TabControlID);
        writer.Write("\">\n    </div>\n    \n        ");
        writer.Write(AutoRefresh(7200));
        writer.Write(" \n</div>\n  <script type=\"text/javascript\">\n       $.ajaxSetup({ cache: false });\n      var gurl = \"");
        writer.Write(Yql.YqlService.Url);
        writer.Write("?q=select%20*%20from%20xml%20where%20url%3D'");
        // The feed address is URL-encoded because it sits inside the quoted url value of the
        // query's where clause. MyCount then sets the query's limit.
        writer.Write(HttpUtility.HtmlEncode(HttpUtility.UrlEncode(MyUrl)));
        writer.Write("'%20limit%20");
        writer.Write(HttpUtility.HtmlEncode(MyCount));
        writer.Write("&format=json&env=store%3A%2F%2Fdatatables.org%2Falltableswithkeys\";\n      $.getJSON(gurl, function(data) {\n          if (!data.query || !data.query.results) {\n              $(\"#RSSfeed");
        writer.Write(TabControlID);
        // A response without query results gets an appended error message, while a missing channel
        // replaces the list's content with one.
        writer.Write("\").append('<span style=\"color:Red;\">There was an error loading this feed.</span>');\n          } else {\n              var feeds = data.query.results.rss.channel;\n              if (!feeds) {\n                  $(\"#RSSfeed");
        writer.Write(TabControlID);
        // The count is capped again on the client: a feed with 25 items and MyCount 10 lists 10.
        writer.Write("\").html('There was an error loading this feed.');\n              } else {\n\n               \n\n                  var cnt = feeds.item.length;\n                  if (cnt > ");
        writer.Write(MyCount);
        writer.Write(") {\n                      cnt = ");
        writer.Write(MyCount);
        writer.Write(";\n                  }\n                  var widgettitle = feeds.title;\n                  $('#WTitle");
        writer.Write(TabControlID);
        // Each link and title goes through esc before being joined into the table, so feed text is
        // inserted as text rather than markup. Rows alternate between the list and list2 classes.
        writer.Write("', window.top.document).text(widgettitle);\n                  var esc = function (s) { return String(s == null ? '' : s).replace(/&/g, '&amp;').replace(/</g, '&lt;').replace(/>/g, '&gt;').replace(/\"/g, '&quot;').replace(/'/g, '&#39;'); };\n                  var html = \"<table width='100%' border='0' cellspacing='0' cellpadding='2'>\";\n                  for (var i = 0; i < cnt; i++) {\n                      html += \"<tr class='\" + (i % 2 == 0 ? \"list\" : \"list2\") + \"'><td><img src='images/show.gif' width='7' height='7' vspace='2' /></td>\";\n                      html += \"<td><a target='_blank' href='\" + esc(feeds.item[i].link) + \"'>\" + esc(feeds.item[i].title) + \"</a></td></tr>\";\n                  }\n                  html += \"</table>\";\n                  $(\"#RSSfeed");
        writer.Write(TabControlID);
        writer.Write("\", window.top.document).append(html);\n\n              }\n          }\n      });\n\n        \n  </script>    \n\n\n\n\n");
    }
}
