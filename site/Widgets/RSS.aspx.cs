/*
 * Drives a feed widget's settings form. Each load checks site access and permission, fills the
 * layout choices, then either builds a new State XML element from the posted values and saves it,
 * or loads the stored State. In both cases ShowWidget copies State into the controls and public
 * fields, supplying defaults when nothing is stored.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml.Linq;
using GARTATRO;

public class Controls_RssReader : BaseControl
{
    /// <summary>
    /// Filled by ShowWidget from State; MyUrl holds the URL-encoded feed address.
    /// </summary>
    public string MyCount;
    public string MyUrl;
    public string llayout;

    protected TextBox FeedUrl;
    protected DropDownList FeedCount;
    protected TextBox refresh;
    protected DropDownList layout;
    protected Button save;
    protected HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        General.CheckWebsiteAccess();

        // Redirect only when the user lacks the asset management permission and is also not an
        // agent.
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessAssetManagement) && !GARTATRO.User.Current().IsAgent())
        {
            Response.Redirect(General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.AccessAssetManagement) + "%20or%20Agent%20Permissions");
        }

        WidgetForm.Action = FormAction;

        save.Text = Tr.Do("Save Settings");

        // The values are the codes kept in State; a stored layout must match one of them for
        // SelectedValue to work.
        layout.Items.Add(new ListItem(Tr.Do("Text only"), "1"));
        layout.Items.Add(new ListItem(Tr.Do("Titles only"), "2"));
        layout.Items.Add(new ListItem(Tr.Do("Full HTML"), "3"));
        layout.Items.Add(new ListItem(Tr.Do("Only HTML"), "5"));
        layout.Items.Add(new ListItem(Tr.Do("First Image only"), "4"));

        if (IsSaveState())
        {
            State = new XElement("state", "");

            State.Add(new XElement("feedurl", FeedUrl.Text.Trim()));
            // Count and layout come straight from the posted form fields by name, not from the
            // controls.
            State.Add(new XElement("feedcount", HttpContext.Current.Request["FeedCount"]));
            State.Add(new XElement("layout", HttpContext.Current.Request["layout"]));
            // Empty or non-numeric refresh text makes int.Parse throw before SaveState runs.
            State.Add(new XElement("refresh", int.Parse(refresh.Text.Trim())));

            SaveState();

            ShowWidget();
        }
        else
        {
            LoadState();

            ShowWidget();
        }
    }

    private void ShowWidget()
    {
        if (State == null)
        {
            State = new XElement("state", "");

            State.Add(new XElement("feedurl", "http://news.example/blog-rss.aspx"));
            State.Add(new XElement("feedcount", "10"));
            State.Add(new XElement("layout", "1"));
            State.Add(new XElement("refresh", "60"));
        }

        // States stored without a refresh element get the default of 60.
        if (State.Element("refresh") == null)
        {
            State.Add(new XElement("refresh", "60"));
        }

        MyUrl = HttpUtility.UrlEncode(State.Element("feedurl").Value);

        FeedUrl.Text = State.Element("feedurl").Value;
        FeedCount.SelectedValue = MyCount = State.Element("feedcount").Value;
        layout.SelectedValue = llayout = State.Element("layout").Value;
        refresh.Text = State.Element("refresh").Value;
    }
}
