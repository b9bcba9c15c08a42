/*
 * Code-behind for an event-filter widget. On load it checks website access, then hands its public
 * data fields, form and text boxes by reference to GARTATRO.Widgets.Eventfilter.Load, which fills
 * the widget's settings. It then sets the save button's caption.
 */
using System;
using System.Data;
using System.Xml.Linq;
using System.Linq;
using System.Web;
using System.Web.Configuration;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

public partial class Controls_eventfilter : GARTATRO.BaseControl
{
    /// <summary>
    /// These fields are passed by ref to Eventfilter.Load, so that call can assign or replace them;
    /// this class only passes them along.
    /// </summary>
    public DataTable domainroles;
    public XElement filters;
    public string height;
    public DataTable ntlogfiles;
    public DataTable result;
    public DataTable sources;
    public string title;
    protected HtmlForm WidgetForm;
    /// <summary>
    /// The save button is not passed to Load; its caption is set here instead.
    /// </summary>
    protected Button save;
    protected TextBox nrFilters, txttitle, txtdays, txtheight, txttop;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The access check runs first, so Load is reached only after it returns.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.WebsiteAccess);
        // Load widget specific settings
        GARTATRO.Widgets.Eventfilter.Load(sender, e,
        ref WidgetForm,
        ref domainroles,
        ref filters,
        ref height,
        ref ntlogfiles,
        ref result,
        ref sources,
        ref title,
        ref txtdays,
        ref txttitle,
        ref txttop,
        ref txtheight,
        ref nrFilters
        );

        // Load text from language file translation.

        save.Text = Tr.Do("Save Settings");
    }
}
