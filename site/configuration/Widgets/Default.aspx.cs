/*
 * Page that checks the edit-configuration permission with a redirect, then fills Icons and both
 * widget tables by reference through GARTATRO.CF.Widgets.Load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO;
using GARTATRO.CF;
using GARTATRO.Enums;
using System.Linq;

public partial class configuration_Widgets_Default : NoViewStatePage
	{
        public DataTable StandardWidgets;
        public DataTable Widgets;
        public List<string> Icons = new List<string>();
		
		protected void Page_Load(object sender, EventArgs e)
        {
			GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
            
            GARTATRO.CF.Widgets.Load(ref Icons, ref StandardWidgets, ref Widgets);
		}

        /// <summary>
        /// Returns the text after the last '/', so "a/b/c.png" gives "c.png"; a path without '/'
        /// comes back whole.
        /// </summary>
        public string getFileName(string path)
        {
            var pathSplitted = path.Split('/');
            return pathSplitted.Last();
        }
	}
