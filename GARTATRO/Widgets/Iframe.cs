/*
 * Saves and restores the settings of a widget that embeds a web page: URL, height, title, a
 * seven-entry weekday URL list and a daily flag. On a save postback Load copies these from request
 * fields into the handler's XML state, then reloads them. Otherwise it calls LoadState before
 * reading. LoadSettings starts from defaults and replaces each one that the state holds.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public static class Iframe
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref string url, ref int height, ref string title, ref string[] URLs, ref bool dailyURL)
        {
            HttpContext context = HttpContext.Current;
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = baseControl.FormAction;

            if (baseControl.IsSaveState())
            {
                baseControl.State = new XElement("state", "");
                XElement xElement = new XElement("url", context.Request["siteURL"]);
                baseControl.State.Add(new XElement(xElement));
                // Blank or non-numeric input parses to 0, and any height below 50, such as 20, is
                // raised to 50.
                int.TryParse(context.Request["siteHeight"], out height);
                if (height == 0 || height < 50)
                {
                    height = 50;
                }
                XElement xElement2 = new XElement("height", height);
                baseControl.State.Add(new XElement(xElement2));
                XElement xElement3 = new XElement("title", context.Request["siteTitle"]);
                baseControl.State.Add(new XElement(xElement3));
                // The checkbox field name includes TabControlID, so each widget instance reads its
                // own field.
                XElement xElement4 = new XElement("daily", context.Request["dailyURL" + baseControl.TabControlID]);
                baseControl.State.Add(new XElement(xElement4));
                // Slots follow DayOfWeek numbering: 0 is Sunday, 1 is Monday and 6 is Saturday.
                // The caller's array must exist and have at least seven slots, or these writes
                // throw.
                URLs[1] = context.Request["monURL"];
                URLs[2] = context.Request["tueURL"];
                URLs[3] = context.Request["wedURL"];
                URLs[4] = context.Request["thuURL"];
                URLs[5] = context.Request["friURL"];
                URLs[6] = context.Request["satURL"];
                URLs[0] = context.Request["sunURL"];
                // Null entries join as empty text. For example, only Monday set to X gives
                // ";X;;;;;".
                XElement xElement5 = new XElement("urls", string.Join(";", URLs));
                baseControl.State.Add(new XElement(xElement5));
                baseControl.SaveState();

                LoadSettings(ref url, ref height, ref title, ref URLs, ref dailyURL);
                return;
            }

            baseControl.LoadState();
            LoadSettings(ref url, ref height, ref title, ref URLs, ref dailyURL);
        }

        /// <summary>
        /// Defaults are set first, and each element is read in its own try. A missing element
        /// therefore leaves only that one setting at its default.
        /// </summary>
        private static void LoadSettings(ref string url, ref int height, ref string title, ref string[] URLs, ref bool dailyURL)
        {
            BaseControl baseControl = (BaseControl)HttpContext.Current.CurrentHandler;
            height = 300;
            url = "http://www.intranet.example";
            title = "Iframe";
            URLs = new string[7];
            dailyURL = false;
            if (baseControl.State != null)
            {
                try
                {
                    url = baseControl.State.Element("url").Value;
                }
                catch
                {
                }
                try
                {
                    // A stored height that does not parse gives 0, not 300, because TryParse
                    // always writes its out value.
                    int.TryParse(baseControl.State.Element("height").Value, out height);
                }
                catch
                {
                }
                try
                {
                    title = baseControl.State.Element("title").Value;
                }
                catch
                {
                }
                try
                {
                    URLs = baseControl.State.Element("urls").Value.Split(new char[]
                    {
                        ';'
                    });
                }
                catch
                {
                }
                try
                {
                    // Only the checkbox value "on" sets the flag. An unchecked box saves an empty
                    // element, which reads as false.
                    dailyURL = (baseControl.State.Element("daily").Value == "on");
                }
                catch
                {
                }
            }
            // A shorter list is padded to seven entries with empty strings, so any weekday index
            // is valid. For example, stored "a;b" becomes a, b and five empty entries. A longer
            // list is left as it is.
            if (URLs.Length < 7)
            {
                string[] array = new string[7];
                for (int i = 0; i < URLs.Length; i++)
                {
                    array[i] = URLs[i];
                }
                for (int i = URLs.Length; i < 7; i++)
                {
                    array[i] = "";
                }
                URLs = array;
            }
        }
    }
}
