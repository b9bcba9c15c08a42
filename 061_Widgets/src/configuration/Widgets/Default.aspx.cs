using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO;
using GARTATRO.CF;
using LS.Configuration;
using LS.Configuration.Custom;
using LS.Data;
using LS.Database;
using GARTATRO.Enums;
using System.Linq;

public partial class configuration_Widgets_Default : NoViewStatePage
	{
        public DataTable StandardWidgets;
        public DataTable Widgets;
        public List<string> Icons = new List<string>();
		
		protected void Page_Load(object sender, EventArgs e)
        {
			User.Current().CheckRoleRedirect(Permission.Dashboard);
            
            GARTATRO.CF.Widgets.Load(ref Icons, ref StandardWidgets, ref Widgets);
		}

        public string getFileName(string path)
        {
            var pathSplitted = path.Split('/');
            return pathSplitted.Last();
        }
	}
