/*
 * On a POST, deletes the web tab named by the form's tabID from the current user's page, writing
 * progress text to the response.
 */
namespace GARTATRO.WS
{
    using System;
    using System.Web;
    using System.Web.UI.HtmlControls;
    using System.Web.UI;
    using System.Data;
    using System.Web.UI.WebControls;
    using System.Data.SqlClient;
    using System.Data.SqlServerCe;
    using System.Data.Sql;

    //
    // Load function for the removetab.aspx, used to remove tabs from the web interface
    //
    public static class RemoveTab
    {
        public static void Load(object sender, EventArgs e)
        {
            System.Web.HttpContext ctx = System.Web.HttpContext.Current;
            // Other HTTP methods write nothing.
            if (ctx.Request.HttpMethod == "POST")
            {
                // Convert.ToInt32 gives 0 for a missing field and throws on non-numeric text.
                int tabid = Convert.ToInt32(ctx.Request.Form["tabID"]);

                ctx.Response.Write("saving...");

                string delTabsSQL = "delete from tsysWebTabs where TabID=@tabid and pageid=@pageid";
                // Matching pageid as well means only a tab on the current user's page can be
                // removed.
                DB.ExecuteNonQuery(delTabsSQL, new IDbDataParameter[] { DB.NewDBParameter("@tabid", tabid), DB.NewDBParameter("@pageid", User.Current().PageID) });

                ctx.Response.Write("saved");
            }
        }
    }
}
