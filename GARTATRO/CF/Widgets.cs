/*
 * Fills three caller-supplied references for the widget management page: non-default and default
 * rows from tsysWebcontrols, and the file names found in the custom widget images folder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Web.Configuration;
using GARTATRO.WS;
using System.IO;
using GARTATRO.Exceptions;
namespace GARTATRO.CF
{
    public static class Widgets
    {

        /// <summary>
        /// Loads all information required to display the widget management page
        /// </summary>
        public static void Load(ref List<string> icons, ref DataTable standardWidgets, ref DataTable widgets)
        {
            // The check runs before any query, so a null icons reference leaves widgets and
            // standardWidgets unchanged.
            if (icons == null)
                throw new ArgumentNullException("icons");

            // Rows with IsDefault of 0 or NULL count as non-default, while rows with IsDefault of
            // 1 go to standardWidgets.
            widgets = DB.ExecuteDataset("SELECT * FROM tsysWebcontrols WHERE IsDefault=0 OR IsDefault IS Null");
            standardWidgets = DB.ExecuteDataset("SELECT * FROM tsysWebcontrols WHERE IsDefault=1");
            icons = new List<string>();
            DirectoryInfo di = new DirectoryInfo(HttpContext.Current.Server.MapPath("~/WidgetsCustom/images"));
            FileInfo[] rgFiles = di.GetFiles();
            foreach (FileInfo fi in rgFiles)
            {
                // The comparison is case-sensitive, so only the exact name Thumbs.db is left out.
                if (fi.Name != "Thumbs.db")
                {
                    icons.Add(fi.Name);
                }
            }
        }
    }
}
