/*
 * After a permission check, one service call fills the page's public tables and icon list by
 * reference so the markup can read them. If loading throws, the error is swallowed and the fields
 * keep their earlier values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARTATRO;
using GARTATRO.Models;
using GARTATRO.Controllers;
using System.Web.UI;

public partial class configuration_TicketContent_Default : System.Web.UI.Page
{

    /// <summary>
    /// Unlike the other tables this starts null, so it stays null unless Load assigns it.
    /// </summary>
    public DataTable DsTeams;
    public DataTable DsPriorities = new DataTable();
    public DataTable DsStates = new DataTable();
    public DataTable DsTypes = new DataTable();
    public DataTable DsAgents = new DataTable();
    public DataTable DsTemplateCategories = new DataTable();
    public List<string> icons = new List<string>();

    /// <summary>
    /// Hex colour codes without a leading '#'; static, so every request shares the same arrays.
    /// </summary>
    public static string[] Metrocolors = new string[20] {"1ba1e2", "00aba9", "008a00", "6d8764", "339933", "647687", "ff0097", "e671b8", "00a4a6", "3700c4", "a4c400", "d80073", "a200ff", "aa00ff", "60a917", "f472d0", "1e7145", "eeaa00", "fa6800", "a0522d"};
    public static string[] Metrocolors2 = new string[15] { "1ba1e2", "00aba9", "008a00", "339933", "d80073", "a200ff", "aa00ff", "60a917", "f472d0", "1e7145", "eeaa00", "fa6800", "a0522d", "d90000", "333399" };

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs outside the try, so anything it throws is not swallowed by the catch below.
        GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.EditConfiguration);
        try
        {
            // Filled by Load but dropped once the call returns.
            DataTable DsSetup = null;
            GARTATRO.WS.TicketContent.Load(ref DsTypes, ref DsStates, ref DsPriorities, ref icons, ref DsAgents, ref DsSetup, ref DsTeams, ref DsTemplateCategories);
        }
        catch (Exception)
        {
            //possibly just no customfield enabled or value doesnt exist yet.
        }
    }


}
