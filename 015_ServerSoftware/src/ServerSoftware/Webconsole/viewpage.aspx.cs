using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO.WS;

public class ViewPage : GARTATRO.NoViewStatePage
{
    //default template id
    public int TemplateID = 1;
    public string Loadertext;
    public int NumberOfWidgets;
    public int tabID;
    public bool isGlobal;

    protected HtmlGenericControl Div1;
    protected HtmlGenericControl body;
    protected RadioButtonList template;
    protected DataList listDiv;
    protected HtmlGenericControl pageHeader;
    protected HtmlGenericControl mainWidgets;
    
    /// <summary>
    /// Page_load (fires on load of ViewPage.aspx)
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Viewpage.Load(sender, e, ref listDiv, pageHeader, ref TemplateID, ref tabID, ref isGlobal);
        Loadertext = "<img src=\"images/icons/loader_small.gif\"> "+ GARTATRO.General.getWebResource(203);
        NumberOfWidgets = listDiv.Items.Count;
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return this.Context.Profile as System.Web.Profile.DefaultProfile;
        }
    }
    
    public new ASP.main_master Master
    {
        get
        {
            return ((ASP.main_master)(base.Master));
        }
    }
    
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return this.Context.ApplicationInstance as ASP.global_asax;
        }
    }
}
