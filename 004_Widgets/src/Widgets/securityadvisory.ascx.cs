using System;
using System.Web;
using GARTATRO;
using GARTATRO.Enums;

	public partial class Widgets_securityadvisory : BaseControl
	{
		public string MyCount = "5";
		
		protected void Page_Load(object sender, EventArgs e)
		{
			GARTATRO.User.Current().CheckRoleRedirect(Permission.AccessToAssetDetails);
		}
}
