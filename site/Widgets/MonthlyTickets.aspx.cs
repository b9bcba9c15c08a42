/*
 * Sets up the monthly tickets widget for agents: it localizes the save button and fills the
 * grouping choices. Loading and charting are handed to GARTATRO.Widgets.MonthlyTickets.Load, which
 * fills these fields by reference.
 */
using System;
using System.Web;
using GARTATRO;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

	public partial class Widgets_MonthlyTickets : BaseControl
	{
		/// <summary>
		/// These defaults are passed by ref to Load, which may overwrite them.
		/// </summary>
		public DataTable data = new DataTable();
		public int minyear = 2014;
		public int year = System.DateTime.Now.Year;
		public string title = "";
		public string elementtype = "";
		
		
		protected void Page_Load(object sender, EventArgs e)
		{
			GARTATRO.User.Current().CheckAgentRedirect();
			
			save.Text = Tr.Do("Save Settings");
			
			// The option values 2, 3 and 4 are the grouping codes submitted with the form.
			monthwidgettype.Items.Add(new ListItem(Tr.Do("Ticket Priority"), "2"));
			monthwidgettype.Items.Add(new ListItem(Tr.Do("Ticket Type"), "3"));
			monthwidgettype.Items.Add(new ListItem(Tr.Do("Ticket Source"), "4"));
			
			GARTATRO.Widgets.MonthlyTickets.Load(sender, e, ref WidgetForm, ref data, ref minyear, ref year, ref title, ref monthwidgettype, ref monthwidgetyear, ref elementtype);
		}
	}
