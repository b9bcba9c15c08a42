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
        // the logic is GARTATRO.WS.Default.Load (the page's tabs come from the master); the text resource 203 of
        // the loader is not in the first commit: the loader shows its image only, until Load puts the widgets' loading script there.
        // The page writes it into its script (window.Loadertext = ...): on a tab without widgets it stands there as a string
        Loadertext = "'<img src=\"images/icons/loader_small.gif\"> '";
        GARTATRO.WS.Default.Load(sender, e, ref tabID, ref TemplateID, out NumberOfWidgets, ref Loadertext, ref Master.dsTabs, template, pageHeader, mainWidgets, listDiv, ref isGlobal);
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
