/*
 * Declares a protected, fixed-size string array field on the partial Widgets_Site class.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class Widgets_Site
{
    /// <summary>
    /// Holds seven entries, so only indexes 0 through 6 are valid.
    /// </summary>
    protected string[] URLs = new string[7] { "", "", "", "", "", "", "" };

}
