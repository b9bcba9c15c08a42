namespace LsiUtils
{
    /// <summary>The base of LsiUtils.Software_Software (the code-behind of another product's ~/Software/Software.master beside it):
    /// it stands in no file of the first commit. That master's code-behind is a master page's; nothing else is called on it.</summary>
    public class LsiPage : System.Web.UI.MasterPage
    {
    }
}
