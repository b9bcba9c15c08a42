using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

public partial class AssetUptime : NoViewStatePage
{
    public int[,] DsUptimeData;
    public int[] DsMinutesOn;
    public List<KeyValuePair<string, DateTime>> DsDateList = new List<KeyValuePair<string, DateTime>>();
    public int[] AverageDaysOn;
    public int weekdays;
    public int weekdaysontotal;
    public bool daysbefore;
    public int minutesPerPixel = 2;
    public int heightCalendarrows = 23;

    /// <summary>
    /// Loads the page.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessUptimeInformation);
        // ~/uptime.aspx executes this page with its scale and row height
        if (Request["minpix"] != null) minutesPerPixel = int.Parse(Request["minpix"]);
        if (Request["height"] != null) heightCalendarrows = int.Parse(Request["height"]);
        GARTATRO.CF.AssetUptime.Load(sender, e, ref DsUptimeData, ref DsMinutesOn, ref DsDateList, minutesPerPixel, Request["lastSeen"], ref AverageDaysOn, ref weekdays, ref weekdaysontotal, ref daysbefore);
    }
}
