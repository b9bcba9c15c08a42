using System;
using System.Web;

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
    }
}
