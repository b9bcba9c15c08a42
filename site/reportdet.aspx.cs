/*
 * Like the report page, it marks itself refreshed and delegates loading to Reportdetaspx.load.
 */
using System;
using GARTATRO;

public partial class Reportdet : ReportPage
{
    public Reportdet(){
       		this.IsPageRefreshed = true;
	}
	private  void  Page_Load (object sender,EventArgs e ){
		GARTATRO.WS.Reportdetaspx.load(sender,e);
	}
}
