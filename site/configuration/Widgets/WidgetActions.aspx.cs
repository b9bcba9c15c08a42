/*
 * Page that checks the edit-configuration permission with a redirect, then fills Icons by
 * reference through WidgetActions.Load.
 */
using System;
using System.Collections.Generic;
using System.Web;
using GARTATRO.CF;
using GARTATRO.Enums;
using GARTATRO;

public partial class configuration_Widgets_WidgetActions : NoViewStatePage
    {
		public List<string> Icons;
		
		protected void Page_Load(object sender, EventArgs e)
        {
			GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
            
            // Each request starts with a new empty list before the by-reference load.
            Icons = new List<string>();
            GARTATRO.CF.WidgetActions.Load(ref Icons);
		}
	}
