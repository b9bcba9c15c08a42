using System;
using System.Web;
using System.Web.UI;

namespace GARTATRO
{
    public static partial class General
    {
        /// <summary>
        /// Keeps the signed-in user's language in the UserSettings cookie, which Tr.Do reads where no session holds the user
        /// (the client and error masters call it at each page).
        /// </summary>
        public static void SetLanguage()
        {
            HttpContext context = HttpContext.Current;
            if (context.Session == null || context.Session["webuser"] == null)
            {
                return;
            }
            HttpCookie cookie = new HttpCookie("UserSettings");
            cookie["language"] = ((int)User.Current().Lang).ToString();
            cookie.Expires = DateTime.Now.AddYears(1);
            context.Response.Cookies.Set(cookie);
        }

        /// <summary>
        /// Keeps a user without website access to the helpdesk's own pages (the helpdesk, its calendar and knowledgebase), which
        /// the client master shows: any other page sends the user to the helpdesk's start page.
        /// </summary>
        public static void Whitelist(Page page)
        {
            if (User.Current().IsInRole(Enums.Permission.WebsiteAccess))
            {
                return;
            }
            string path = page.AppRelativeVirtualPath.ToLowerInvariant();
            if (!path.StartsWith("~/helpdesk/") && !path.StartsWith("~/calendar/") && !path.StartsWith("~/knowledgebase/"))
            {
                page.Response.Redirect(PathPrefix() + "helpdesk/Default.aspx");
            }
        }
    }
}
