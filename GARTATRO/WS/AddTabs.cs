/*
 * Page-load handler for a tab form. When a tabid is in the query string it fills the name box from
 * tsysWebTabs; on postback it inserts a new tab for the current user's page and writes the new id,
 * or 0, to the response. Access is checked through General.CheckWebsiteAccess before any query
 * runs. A posted name is inserted only when General.ValidChecksum accepts its checksum, and each
 * insert shifts sort orders in tsysWebTabs and tsysWebUsersGlobalTabs together.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Linq;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;
using GARTATRO;

namespace GARTATRO.WS
{
    public static  class AddTabs
    {
        public static void Load(object sender,  EventArgs e , TextBox txtTabs, CheckBox isGlobalParam)
        {
            Page refpage = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            General.CheckWebsiteAccess();


            if (context.Request.QueryString["tabid"] != null)
            {
                // Convert.ToInt32 throws on a non-numeric tabid; an id with no row leaves the text
                // box unchanged.
                int ptabid = Convert.ToInt32(context.Request.QueryString["tabid"]);


                string sqtabs = "select * from tsysWebTabs where TabID=@p1";
                IDbDataParameter[] paramstabs = new IDbDataParameter[] { DB.NewDBParameter("@p1", ptabid)};
                DataTable dt;
                dt = DB.ExecuteDataset(sqtabs, paramstabs);

                if (dt.Rows.Count > 0)
                {
                    txtTabs.Text = dt.Rows[0]["TabName"].ToString();
                }

                dt = null;

            }


            if (refpage.IsPostBack) 
            {
                IDbDataParameter[] parameters;
                string tabname;
                string tabid;
                // Values are read from the raw request, not the controls, so the form must post
                // fields named txtTabs and chksm.
                tabname = context.Request["txtTabs"];
                tabid = context.Request["chksm"];
                int globaltabs = Convert.ToInt32(isGlobalParam.Checked);
                int newtabid = 0;
                if (tabname.Length > 0 && General.ValidChecksum(tabid, tabname))
                {



                    int postion = 0;

                    if (isGlobalParam.Checked)
                    {
                        postion = -1;
                    }
                    else
                    {
                        int user_position = 0;
                        int global_position = 0;

                        try
                        {
                            string sqlUserMax = "SELECT max(Sortorder) FROM tsyswebTabs WHERE PageID=@p1";
                            IDbDataParameter[] parametersUserMax = new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().PageID) };
                            // max() over no rows gives NULL, whose text does not parse, so the
                            // catch keeps 0 for that and any later position. For example, a user
                            // max of 4 and a global max of 2 give 5 and 3, and the larger, 5, is
                            // used.
                            user_position = int.Parse(DB.ExecuteScalar(sqlUserMax, parametersUserMax).ToString()) + 1;

                            string sqlGlobalMax = "SELECT max(Sortorder) FROM tsysWebUsersGlobalTabs WHERE PageID=@p1";
                            IDbDataParameter[] parametersGlobalMax = new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().PageID) };
                            global_position = int.Parse(DB.ExecuteScalar(sqlGlobalMax, parametersGlobalMax).ToString()) + 1;

                        }
                        catch
                        {
                        }

                        postion = user_position > global_position ? user_position : global_position;
                    }

                    string sql = "INSERT INTO tsyswebTabs (TabName,PageID, TemplateID, Sortorder, GlobalTabs) VALUES (@TabName,@PageID,6,@p3, @globaltabs)";
                    parameters = new IDbDataParameter[] { 
                            DB.NewDBParameter("@TabName", tabname),
                            DB.NewDBParameter("@PageID", User.Current().PageID),
                            DB.NewDBParameter("@p3", postion),
                            DB.NewDBParameter("@globaltabs", globaltabs)
                    };
                    DB.ExecuteInsert(sql, out newtabid, parameters);

                    //Update table for user
                    string sqlSortOrder = "UPDATE tsysWebTabs SET Sortorder = Sortorder + 1 WHERE PageID = @p1";
                    IDbDataParameter[] paramSortOrder = new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().PageID) };
                    // Runs after the insert, so the new row shifts too: the position 5 above is
                    // stored as 6, and a global tab's -1 becomes 0.
                    DB.ExecuteNonQuery(sqlSortOrder, paramSortOrder);

                    string sqlSortOrder2 = "UPDATE tsysWebUsersGlobalTabs SET Sortorder = Sortorder + 1 WHERE PageID = @p1";
                    IDbDataParameter[] paramSortOrder2 = new IDbDataParameter[] { DB.NewDBParameter("@p1", User.Current().PageID) };
                    DB.ExecuteNonQuery(sqlSortOrder2, paramSortOrder2);
   



                }

                // newtabid stays 0 when the name was empty or the checksum failed, so the client
                // then receives "0".
                context.Response.Write(newtabid.ToString(CultureInfo.InvariantCulture));
            }




        }
    }
}
