using System;
using System.Web;
using GARTATRO;
using GARTATRO.Enums;

	public partial class Widgets_securityadvisory : BaseControl
	{
		public string MyCount = "5";
		public string MyUrl = "http://technet.microsoft.com/en-us/security/rss/advisory";
		
		protected void Page_Load(object sender, EventArgs e)
		{
			GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessAssetManagement);
			// the feed's address: the widget's own setting where it has one
			LoadState();
			if (State != null && State.Element("feedurl") != null) MyUrl = State.Element("feedurl").Value;
		}
}
