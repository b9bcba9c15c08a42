/*
 * Report page that marks itself refreshed on construction and hands loading to Reportaspx.load.
 */
using System;
using GARTATRO;

public partial class report : ReportPage
{
    public report()
    {
        this.IsPageRefreshed = true;
    }
    private void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.WS.Reportaspx.load(sender, e);
    }
}
