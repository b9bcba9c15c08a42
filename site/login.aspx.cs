/*
 * ASP.NET login page that hands page load and login handling to GARTATRO.WS.Login, which fills
 * this page's public fields by reference. On each request it sets translated control texts and a
 * user thumbnail. On first load it prefills the username from the previous login unless that login
 * was admin\admin. Both buttons call the same login handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GARTATRO;

public class login : GARTATRO.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public bool adminlogin = false;
    public DataRow customlayout = null;
    /// <summary>
    /// Index 0 is used as the domain, 1 as the user name and 3 as a number for the thumbnail.
    /// </summary>
    public string[] previouslogin = new string[4];
    public string thisdomain = "";
    public bool indomain = true;
    public string hostname = "";
    public bool oldwebbrowser = false;

    protected HtmlMeta master_xuaCompatibleMeta;
    protected Image userpicbox;
    protected TextBox NameTextBox;
    protected RequiredFieldValidator RequiredFieldValidator1;
    protected GARTATRO.CustomControls.LsPasswordControl passwordControl;
    protected CustomValidator CustomValidator1;
    protected ValidationSummary ValidationSummary1;
    protected Button LoginButton;
    protected Button defaultuser;
    protected HtmlForm loginform;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Must run first, since every later line reads fields this call fills through ref.
        GARTATRO.WS.Login.Load(sender, e, ref adminlogin, ref customlayout, ref previouslogin, ref thisdomain, ref indomain, ref hostname, ref oldwebbrowser);
        this.NameTextBox.Attributes.Add("placeholder", Tr.Do("Username"));
        this.RequiredFieldValidator1.Text = Tr.Do("Name not filled in") + "!";
        this.RequiredFieldValidator1.ErrorMessage = Tr.Do("Name not filled in", Tr.TranslationEncoding.HTMLAttribute) + "!";
        this.LoginButton.Text = Strings.UCaseFirst(Tr.Do("Login"));
        this.defaultuser.Text = Tr.Do("Built-in Admin");
        this.CustomValidator1.ErrorMessage = "Invalid login credentials!";
        if (!IsPostBack)
        {			
            if (previouslogin[0] != null && previouslogin[1] != null && (previouslogin[0] + @"\" + previouslogin[1]) != @"admin\admin")
            {
                // The domain prefix is dropped when it matches thisdomain: previous login
                // {"corp","jo"} with thisdomain "corp" gives "jo", otherwise "corp\jo".
                this.NameTextBox.Text = (thisdomain == previouslogin[0] ? "" : previouslogin[0] + @"\") + previouslogin[1];
            }
        }
        // A missing index 3 falls back to "0"; int.Parse throws if it holds non-numeric text.
        userpicbox.ImageUrl = GARTATRO.General.GetThumbnail(1, 75, int.Parse(previouslogin[3] != null ? previouslogin[3] : "0"), previouslogin[0] != null ? previouslogin[0] : "", previouslogin[1], "", false);
	}

    protected void LoginButton_OnClick(object sender, EventArgs e)
    {
        GARTATRO.WS.Login.LoginBtnClick(sender, e, this.NameTextBox, this.CustomValidator1, adminlogin);
    }

    protected void defaultuser_OnClick(object sender, EventArgs e)
    {
        // Overwrites whatever name was typed, so the shared handler logs in as admin.
        this.NameTextBox.Text = "admin";
        GARTATRO.WS.Login.LoginBtnClick(sender, e, this.NameTextBox, this.CustomValidator1, adminlogin);
    }
}
