/*
 * Lists cached KB categories: id 0 or a missing id writes all of them with a rule after each, and
 * another id writes the matching one.
 */
using System;
using System.Web;
using System.Data.SqlClient;

public partial class Cache_KBCategory : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        int id = Int32.Parse(Request["id"] ?? "0");

        var cats = GARTATRO.Controllers.KBCategoryController.GetClonedCachedKbCategories();
        if (id == 0)
        {
            foreach (var kb in cats.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(kb).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            // An id with no matching key, including a negative one, produces "Item not found"
            // rather than an exception.
            if (cats.ContainsKey(id))
            {
                Response.Write(HttpUtility.HtmlEncode(cats[id]).Replace("\n", "</br>"));
            }
            else
            {
                Response.Write("Item not found");
            }
        }
    }
}
