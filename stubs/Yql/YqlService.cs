// Stand-in for Yahoo's public YQL service (query.yahooapis.com/v1/public/yql, shut down by Yahoo): the feed widgets
// (~/Widgets/RSS.aspx, securityadvisory.aspx) ask it from the browser for a feed as JSON with
//   ?q=select * from xml where url='<feed address>' limit <n>&format=json
// It answers {"query":{"count":1,"results":{<the feed's XML as JSON, a CDATA section as its text>}}}, or results null where the feed can't be read.
// The site serves it itself at ~/yql.ashx (registered in web.config) to signed-in users (the session sends others to the login);
// appSetting "YqlUrl" names another address.
using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Yql
{
    public class YqlService : IHttpHandler, System.Web.SessionState.IRequiresSessionState
    {
        /// <summary>The service's address (setting "YqlUrl", else this site's ~/yql.ashx).</summary>
        public static string Url
        {
            get { return ConfigurationManager.AppSettings["YqlUrl"] ?? VirtualPathUtility.ToAbsolute("~/yql.ashx"); }
        }

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            JToken results = null;
            Match query = Regex.Match(context.Request["q"] ?? "", @"^\s*select\s+\*\s+from\s+xml\s+where\s+url\s*=\s*'([^']*)'", RegexOptions.IgnoreCase);
            Uri feed;
            if (query.Success && Uri.TryCreate(query.Groups[1].Value, UriKind.Absolute, out feed) && (feed.Scheme == Uri.UriSchemeHttp || feed.Scheme == Uri.UriSchemeHttps))
            {
                try
                {
                    using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        XDocument xml = XDocument.Parse(client.DownloadString(feed));
                        // a text in a CDATA section (an item's HTML description) answered as its text, as YQL answered it (and escaped text)
                        foreach (XElement text in xml.Descendants().Where(e => !e.HasElements && e.Nodes().OfType<XCData>().Any()).ToList()) text.Value = text.Value;
                        results = JObject.Parse(JsonConvert.SerializeXNode(xml.Root));
                    }
                }
                catch (Exception)
                {
                    // the feed can't be read: no results
                }
            }
            JObject answer = new JObject(new JProperty("query", new JObject(new JProperty("count", results == null ? 0 : 1), new JProperty("results", results))));
            context.Response.ContentType = "application/json";
            context.Response.Write(answer.ToString(Formatting.None));
        }
    }
}
