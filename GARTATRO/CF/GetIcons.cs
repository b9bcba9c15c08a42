/*
 * After the EditConfiguration role check, lists the files in the site's actions folder as a
 * name-to-name map and writes it through JSONHelper.ToJSON.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static class GetIcons
    {
        public static void Load()
        {
            HttpContext context = HttpContext.Current;
            User.Current().CheckRoleRedirect(Permission.EditConfiguration);

            DirectoryInfo dir = new DirectoryInfo(context.Server.MapPath("~/actions"));
            FileInfo[] fi = dir.GetFiles();

            string data = "{";
            foreach (FileInfo file in fi)
            {
                if (file.Name != "Thumbs.db")
                    data += "'" + file.Name + "':'" + file.Name + "',";
            }
            // Files a.png and b.png give {'a.png':'a.png','b.png':'b.png'}. An empty folder gives
            // {}.
            if (data.EndsWith(","))
                data = data.Remove(data.Length - 1);
            data += "}";

            context.Response.Write(JSONHelper.ToJSON(data));
        }
    }
}
