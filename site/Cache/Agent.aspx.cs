/*
 * Dumps cached agents as HTML-encoded text: an id query value shows the entry with that key, and a
 * missing or zero id lists all entries, each followed by a rule line.
 */
using System;
using System.Web;
using System.Data.SqlClient;

public partial class Cache_Agent : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int id = Int32.Parse(Request["id"] ?? "0");

        var agents = GARTATRO.Controllers.AgentController.GetClonedCachedAgents();
        if (id == 0)
        {
            foreach (var kb in agents.Values)
            {
                // Encoding comes before the newline swap, so the inserted break tags reach the
                // browser unescaped.
                Response.Write(HttpUtility.HtmlEncode(kb).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (agents.ContainsKey(id))
            {
                Response.Write(HttpUtility.HtmlEncode(agents[id]).Replace("\n", "</br>"));
            }
            else
            {
                Response.Write("Item not found");
            }
        }
    }
}
