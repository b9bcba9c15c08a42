/*
 * Bookmarks widget code-behind that delegates page-load work to a shared loader.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Controls_bookmarks : GARTATRO.BaseControl
{
    protected HtmlForm WidgetForm;
    protected HiddenField nrBookmarks;
    protected Button save;
    protected System.Xml.Linq.XElement bookmarks;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Fields go by ref, so the loader can replace them and the control keeps its results.
        GARTATRO.Widgets.Bookmarks.Load(sender, e, ref WidgetForm, ref bookmarks, ref nrBookmarks);
    }
}
