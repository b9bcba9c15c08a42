/*
 * Gathers license, service, version and agent-license figures for a page, writing them back
 * through ref parameters. Load reads the session's WebUser license, queries the database and
 * application state, and may register a one-time startup script built by GetAjaxScriptCallback. It
 * then copies the licensed-agents table and marks which license rows are covered by active agents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Xml.Linq;
using GARTATRO.Controllers;
using GARTATRO.Enums;

namespace GARTATRO.CF
{
    public static class Default
    {

        public static void Load(ref bool FreeOrTrial, ref DataTable dsservices, ref string licenseEdition, ref LicenseStatus licenseStatus, ref string serviceversion, ref string validuntil, ref string webversion, ref bool updates, ref DataTable agentlicenses, ref DataTable standardlicense, ref bool standardused, ref DataTable apikeys, ref int activeagents, ref bool agenttrial, ref string agenttrialvalidto, ref int trialleft)
        {
            HttpContext httpContext = HttpContext.Current;
            WebUser webUser = (WebUser)httpContext.Session["Webuser"];

            int iCount;
            int iCount2;

            licenseEdition = webUser.License.Edition.ToString();
            validuntil = webUser.License.Validto.ToString(webUser.DateFormat);
            licenseStatus = webUser.License.Status;
            FreeOrTrial = webUser.License.FreeOrTrial;

            dsservices = DB.ExecuteDataset(@"select servername, version from tsysasservers ORDER BY Servername");
            // Takes the version from the first server row, ordered by server name, so an empty
            // server table throws here.
            serviceversion = dsservices.Rows[0]["version"].ToString();
            updates = (bool)DB.ExecuteScalar(@"SELECT UpdateCheck FROM TsysConfig WHERE Config='LSW'");
            webversion = httpContext.Application["webversion"].ToString();
            agenttrial = User.Current().License.AgentTrial;
            agenttrialvalidto = webUser.License.AgentTrialValidTo.ToString(webUser.DateFormat);
            // The cast truncates toward zero before adding one: 2.7 days remaining gives 2 + 1 =
            // 3.
            trialleft = (int)webUser.License.AgentTrialValidTo.Subtract(DateTime.Now).TotalDays + 1;

            // The session flag "gogo" set to "1" means no agent id is sent, and any other value is
            // passed as the agent id. Removing it makes the script register only once.
            if ((string)httpContext.Session["gogo"] != null)
            {
                Page page = (Page)HttpContext.Current.Handler;
                page.ClientScript.RegisterStartupScript(page.GetType(), "script", GetAjaxScriptCallback((httpContext.Session["gogo"].ToString() == "1" ? "" : httpContext.Session["gogo"].ToString())), true);
                httpContext.Session.Remove("gogo");
            }

            #region Agents license table

            agentlicenses = User.Current().License.LicensedAgentsData.Copy();
            agentlicenses.Columns.Add("assigned");


            iCount = 0;

            // Counts active agents whose user id is positive and has a matching user row.
            iCount2 = (int)DB.ExecuteScalar(@"SELECT COUNT(agentid) 
                                FROM htblagents
                                INNER JOIN htblusers ON htblusers.userid = htblagents.userid 
                                WHERE (active = 1) AND htblagents.userid > 0");
            activeagents = iCount2;



            // One active agent is covered by the standard license, so only the rest use agent
            // licenses: 3 active gives standardused true and 2 to spread over rows.
            if (iCount2 > 0)
            {
                standardused = true;
                iCount2 -= 1;
            }
            else
            {
                standardused = false;
            }

            // Fills each row's quantity slots in table order until the active count is used up. A
            // row becomes "yes" if any slot was filled, and "Not in use" if its first slot got
            // none. With 1 agent left and rows of quantity 1 and 3, the first row is "yes" and the
            // second is "Not in use".
            foreach (DataRow row in agentlicenses.Rows)
            {
                for (int i = 0; i < int.Parse(row["agentlicensequantity"].ToString()); i++)
                {
                    if (iCount < iCount2)
                    {
                        row["assigned"] = "yes";
                        iCount++;
                    }
                    else if (i == 0)
                    {
                        row["assigned"] = @"<span style=""color: blue;"">Not in use</span>";
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Returns jQuery code that disables ajax caching and sends a JSONP GET to the update
        /// service.
        /// </summary>
        private static string GetAjaxScriptCallback(string selectedAgent)
        {

            var sb = new StringBuilder();

            License license = User.Current().License;

            bool isIISversion = CacheController.GetFromCache(CacheItem.IISVersion).ToString().ToLower() == "iis server";
            bool isSQLServer = (bool)HttpContext.Current.Application["IsSqlServer"];
            
            sb.AppendLine("$.ajaxSetup({cache: false});");
            // sqlv is "0" on SQL Server and wserver is "0" on IIS, otherwise "1". The agentid
            // parameter is appended only for a non-empty agent.
            sb.Append("$.ajax( { type:'Get', dataType: 'jsonp',url:'https://update.example/validatelicense.aspx?assetstate=" + User.Current().AssetState + "&id=" + license.UpdateCheckOrderReference + "&ver=" + General.GetWebversion(false) + "&sqlv=" + ( isSQLServer ? "0" : "1") + "&wserver=" + ( isIISversion ? "0" : "1") + "&lic=" + HttpUtility.UrlDecode(license.Orderedby) + (selectedAgent != "" ? "&agentid=" + selectedAgent : "") + "' });");

            return sb.ToString();
        }
    }
}
