/*
 * Handles widget action requests by passing control to GARTATRO.Widgets.WidgetActions.Load after a
 * permission check.
 */
using System;


using System.Web;

public class Widgets_widgetactions : GARTATRO.NoViewStatePage
{
	
	protected void Page_Load(object sender, EventArgs e)
	{
		GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.WebsiteAccess);
		GARTATRO.Widgets.WidgetActions.Load();
	}
}
