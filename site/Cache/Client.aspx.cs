/*
 * Shows cached clients as encoded text: one client when the id query value matches a dictionary
 * key, and every client when id is absent or 0.
 */
using System;
using System.Web;
using System.Data.SqlClient;

public partial class Cache_Client : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no id, the fallback "0" selects the full listing; text that is not an integer makes
        // Int32.Parse throw.
        int id = Int32.Parse(Request["id"] ?? "0");

        var clients = GARTATRO.Controllers.ClientController.GetClonedCachedClients();
        if (id == 0)
        {
            foreach (var client in clients.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(client).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (clients.ContainsKey(id))
            {
                Response.Write(HttpUtility.HtmlEncode(clients[id]).Replace("\n", "</br>"));
            }
            else
            {
                Response.Write("Item not found");
            }
        }
    }
}
