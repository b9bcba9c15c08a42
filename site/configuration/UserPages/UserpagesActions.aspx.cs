/*
 * Gates the page on the EditConfiguration permission, then hands the request to
 * GARTATRO.CF.UserpagesActions.Load, which receives the table and counter below by reference.
 */
using System;
using System.Data;

public partial class Configuration_UserPages_UserpagesActions : GARTATRO.NoViewStatePage
{
    protected System.Web.UI.WebControls.TextBox Description;
    protected System.Web.UI.WebControls.TextBox aAction;
    protected System.Web.UI.WebControls.TextBox Sortorder;
    protected System.Web.UI.WebControls.CheckBox Enabled;
    protected System.Web.UI.WebControls.CheckBox Confirmation;
    protected System.Web.UI.WebControls.CheckBox Advanced;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;
    protected System.Web.UI.HtmlControls.HtmlForm Form2;

    /// <summary>
    /// Passed by ref to Load, so Load may fill this table or replace it with another instance.
    /// </summary>
    public DataTable DsAdmins = new DataTable();

    /// <summary>
    /// Set only through Load's ref parameter; stays 0 unless Load assigns it.
    /// </summary>
    public int count;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before Load so the role check comes ahead of any data work.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);

        GARTATRO.CF.UserpagesActions.Load(sender, e, ref DsAdmins,ref count);
    }
}
