#pragma warning disable 1591

public partial class SiteMaster {
    
    /// <summary>
    /// master_xuaCompatibleMeta 控件。
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlMeta master_xuaCompatibleMeta;
    
    /// <summary>
    /// HeadContent 控件。
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ContentPlaceHolder HeadContent;
    
    /// <summary>
    /// master_Head 控件。
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlHead master_Head;
    
    /// <summary>
    /// MainContent 控件。
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ContentPlaceHolder MainContent;
    
    /// <summary>
    /// serverform 控件。
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm serverform;
}
#pragma warning restore 1591
