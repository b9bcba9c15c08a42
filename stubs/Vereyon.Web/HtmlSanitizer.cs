// Stub: stands in for Vereyon.Web.HtmlSanitizer (Vereyon's HTML sanitizer, not served).
// Hands the work on to the HtmlSanitizer package (Ganss.Xss) and its HTML parser AngleSharp.
// Only the members that Ralvorix calls: SanitizeHtml(html), SanitizeHtml(html, blackList), CloseTags(html).
using System.Linq;
using AngleSharp.Html.Parser;

namespace Vereyon.Web
{
    public static class HtmlSanitizer
    {
        /// <summary>
        /// Removes scripts, event handlers and other unsafe markup; formatting tags, links and pictures stay.
        /// </summary>
        public static string SanitizeHtml(string html)
        {
            return SanitizeHtml(html, new string[0]);
        }

        /// <summary>
        /// As SanitizeHtml(html), also removing the tags named in blackList.
        /// </summary>
        public static string SanitizeHtml(string html, string[] blackList)
        {
            if (string.IsNullOrEmpty(html))
                return html ?? "";
            var sanitizer = new Ganss.Xss.HtmlSanitizer();
            sanitizer.AllowedSchemes.Add("mailto");
            sanitizer.AllowedSchemes.Add("data");
            sanitizer.AllowedSchemes.Add("cid");
            foreach (string tag in (blackList ?? new string[0]).Where(t => !string.IsNullOrWhiteSpace(t)))
                sanitizer.AllowedTags.Remove(tag.Trim().ToLowerInvariant());
            return sanitizer.Sanitize(html);
        }

        /// <summary>
        /// Closes the tags that a cut-off piece of HTML leaves open.
        /// </summary>
        public static string CloseTags(string html)
        {
            if (string.IsNullOrEmpty(html))
                return html ?? "";
            return new HtmlParser().ParseDocument("<body>" + html + "</body>").Body.InnerHtml;
        }
    }
}
