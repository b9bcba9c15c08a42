/*
 * Works out which licensed agent seats the active helpdesk agents fill, filling license rows in
 * table order once the standard license has taken one agent.
 */
using System;
using System.Data;

namespace GARTATRO.WS
{
    public class HelpdeskLicenses
    {
        public static void Load(object sender, EventArgs e, ref DataTable agentlicenses, ref DataTable standardlicense, ref bool standardused, 
                                ref DataTable apikeys, ref int activeagents)
        {
            // Copying keeps the added column off the current user's license table.
            agentlicenses = User.Current().License.LicensedAgentsData.Copy();
            agentlicenses.Columns.Add("assigned");
            int assigned = 0;
            int activeagentcount = (int)DB.ExecuteScalar("SELECT COUNT(agentid) FROM htblagents INNER JOIN htblusers ON htblusers.userid = htblagents.userid WHERE (active = 1)", true);
            activeagents = activeagentcount;
            // The standard license covers one active agent, so only the rest are spread over the
            // agent license rows.
            if (activeagentcount > 0)
            {
                standardused = true;
                activeagentcount--;
            }
            else
            {
                standardused = false;
            }
            foreach (DataRow r in agentlicenses.Rows)
            {
                for (int i = 0; i < int.Parse(r["agentlicensequantity"].ToString()); i++)
                {
                    // Example: 3 active agents leave 2, so a quantity-5 row is marked "yes"; the
                    // next row finds none left at i == 0 and shows Not in use.
                    if (assigned < activeagentcount)
                    {
                        r["assigned"] = "yes";
                        assigned++;
                    }
                    else if (i == 0)
                    {
                        r["assigned"] = "<span style=\"color: blue;\">Not in use</span>";
                    }
                }
            }
        }

    }
}
