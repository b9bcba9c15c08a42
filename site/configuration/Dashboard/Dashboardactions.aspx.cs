using System;
using System.Data;
using System.Web.UI.WebControls;

// The code-behind of ~/configuration/Dashboard/Dashboardactions.aspx, which its generated class
// ASP.configuration_dashboard_dashboardactions_aspx derives from; written from that class (its text boxes, Results)
// and the page beside it (configuration_Dashboard_Default), handing on to GARTATRO.CF.Dashboardactions.
public class configuration_Dashboard_Dashboardactions : GARTATRO.NoViewStatePage
{
    protected TextBox pagename;
    protected TextBox pageimage;
    public DataTable Results;

    protected void Page_Load(object sender, EventArgs e)
    {
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        GARTATRO.CF.Dashboardactions.Load(ref this.Results);
    }
}
