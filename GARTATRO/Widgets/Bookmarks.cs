/*
 * Configures the bookmark-list widget for the current request. On a save request it reads a posted
 * count and turns each numbered title and link pair into a b element under a bookmarks element. It
 * then saves that state and reads it back. Otherwise it loads the stored state. ReadSave supplies
 * a two-entry default list when no state exists. It then hands the bookmarks element and its child
 * count to the caller for rendering.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace GARTATRO.Widgets
{
    public static class Bookmarks
    {
        //Loads the widget when called from the dasboard
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm,
                                                ref XElement bookmarks, ref HiddenField nrBookmarks)
        {


            HttpContext context = HttpContext.Current;
            BaseControl WidgetControlObject = (BaseControl)HttpContext.Current.CurrentHandler;
            WidgetForm.Action = WidgetControlObject.FormAction;
            if (WidgetControlObject.IsSaveState())
            {
                //save the data into the widget
                WidgetControlObject.State = new XElement("state", "");
                //get how many bookmarks there are
                int newNr = 0;
                // A missing or unparsable count gives 0, so the loop never runs and an empty
                // bookmarks element is saved.
                Int32.TryParse(context.Request["nrBookmarks"], out newNr);
                XElement b, bms;
                //the saving skips empty rows so they wont be saved or rendered
                bms = new XElement("bookmarks");
                // Indexes are 1-based; with newNr of 3 the fields link1, link2 and link3 are read.
                for (int i = 1; i < newNr + 1; i++)
                {
                    // Only an absent link field is skipped; a link posted as a blank string is
                    // still stored.
                    if (context.Request["link" + i] != null)
                    {
                        b = new XElement("b");
                        // If the title field is absent its value is null, which XElement ignores,
                        // giving an empty title element.
                        b.Add(new XElement("title", context.Request["title" + i]));
                        b.Add(new XElement("link", context.Request["link" + i]));
                        bms.Add(b);
                    }
                }
                WidgetControlObject.State.Add(new XElement(bms));

                WidgetControlObject.SaveState();

                //read the data and put it in the right format so it can be rendered
                ReadSave(ref bookmarks, ref nrBookmarks);
            }
            else
            {
                // loading the setup
                WidgetControlObject.LoadState();
                ReadSave(ref bookmarks, ref nrBookmarks);
            }


        }

        private static void ReadSave(ref XElement bookmarks, ref HiddenField nrBookMarks)
        {

            BaseControl WidgetControlObject = (BaseControl)HttpContext.Current.CurrentHandler;
            //if we didnt save
            if (WidgetControlObject.State == null)
            {
                // This default is not passed to SaveState, so it is rebuilt on each load until the
                // user saves a list.
                WidgetControlObject.State = new XElement("state", "");
                XElement allBookmarks = new XElement("bookmarks");
                XElement B = new XElement("b");
                B.Add(new XElement("title", "Google"));
                B.Add(new XElement("link", "http://www.google.com"));
                allBookmarks.Add(B);
                B = new XElement("b");
                B.Add(new XElement("title", "Ralvorix"));
                B.Add(new XElement("link", "http://www.ralvorix.com/"));
                allBookmarks.Add(B);
                WidgetControlObject.State.Add(allBookmarks);
            }

            bookmarks = WidgetControlObject.State.Element("bookmarks");
            // Counts the b children, for example 2 for the default list, and passes that count to
            // the page through the hidden field.
            nrBookMarks.Value = bookmarks.Elements().Count().ToString();
        }
    }

}
