using System;
using System.Collections.Generic;
using System.Web;
using GARTATRO.CF;
using LS.Configuration;
using LS.Configuration.Custom;
using GARTATRO.Enums;
using GARTATRO;
using LS.Languages;

public partial class configuration_Widgets_WidgetActions : NoViewStatePage
    {
		public List<string> Icons;
		
		protected void Page_Load(object sender, EventArgs e)
        {
			User.Current().CheckRoleRedirect(Permission.Dashboard);
            
            Icons = new List<string>();
            GARTATRO.CF.WidgetActions.Load(ref Icons);
		}
	}
