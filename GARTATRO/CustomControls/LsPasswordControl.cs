using System.Web.UI;
using System.Web.UI.WebControls;

namespace GARTATRO.CustomControls
{
    /// <summary>
    /// Password box of the login and the scanning wizard: the typed password is posted under RealName
    /// (login.aspx reads Request["PasswordTextBox"]); FakeName is an empty decoy field that keeps browsers
    /// from filling in stored passwords; Trigger is the button that posts the form.
    /// </summary>
    public class LsPasswordControl : WebControl
    {
        public string RealName { get; set; }
        public string FakeName { get; set; }
        public string Trigger { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(FakeName))
            {
                writer.Write("<input type=\"text\" name=\"" + FakeName + "\" style=\"display:none\" tabindex=\"-1\" />");
            }
            writer.Write("<input type=\"password\" id=\"" + RealName + "\" name=\"" + RealName + "\" autocomplete=\"off\" class=\"" + CssClass + "\" placeholder=\"" + Tr.Do("Password") + "\" />");
        }
    }
}
