/*
 * Shows and saves a free-text note kept in a small XML state element: a save request stores the
 * posted text and stops, and any other load fills the text box from stored state.
 */
using System;
using System.Xml.Linq;

public partial class Controls_note : GARTATRO.BaseControl
{
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return ((System.Web.Profile.DefaultProfile)(this.Context.Profile)); }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return ((ASP.global_asax)(this.Context.ApplicationInstance)); }
    }



    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.General.CheckWebsiteAccess();

        //Agent
        if (!GARTATRO.User.Current().IsInRole(GARTATRO.Enums.Permission.AccessScanningTargets) && !GARTATRO.User.Current().IsAgent())
            Response.Redirect(GARTATRO.General.PathPrefix() + "noaccess.aspx?failed=1&permissions=" + GARTATRO.WebUser.GetPermissionDescription(GARTATRO.Enums.Permission.AccessScanningTargets) + "%20or%20Agent%20Permissions");


        WidgetForm.Action = FormAction;

        // A save rebuilds the state so it holds only the note, which drops any earlier elements;
        // the return skips loading.
        if (IsSaveState())
        {
            State = new XElement("state", "");
            // The text is HTML-decoded before it is stored, so "&amp;" becomes "&".
            State.Add(new XElement("note", Server.HtmlDecode(txtnote.Text)));
            SaveState();
            return;
        }

        LoadState();
        ShowWidget();
    }

    private void ShowWidget()
    {
        // With no stored state, an empty note is supplied so the Element lookup below has
        // something to read.
        if (State == null) { State = new XElement("state", ""); State.Add(new XElement("note", "")); }
        string note = Server.HtmlDecode(State.Element("note").Value);
        txtnote.Text = note;
    }
}
