/*
 * Shows cached teams as encoded text, picking one by the id query value or listing all with
 * separators when id is absent or 0.
 */
using System;
using System.Web;
using System.Data.SqlClient;

public partial class Cache_Team : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int id = Int32.Parse(Request["id"] ?? "0");

        var teams = GARTATRO.Controllers.TeamController.GetClonedCachedTeams();
        // Zero is the list-all signal, so a team stored under key 0 can never be shown on its own.
        if (id == 0)
        {
            foreach (var kb in teams.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(kb).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (teams.ContainsKey(id))
            {
                Response.Write(HttpUtility.HtmlEncode(teams[id]).Replace("\n", "</br>"));
            }
            else
            {
                Response.Write("Item not found");
            }
        }
    }
}
