using System.Web;

namespace GARTATRO
{
    public static partial class General
    {
        /// <summary>Writes a file of the site (a path from the site's root, as ~/incfreeware.aspx?file= names it) into the answer.</summary>
        public static void Include(string file, HttpResponse response)
        {
            response.WriteFile(HttpContext.Current.Server.MapPath("~/" + file));
        }
    }
}
