using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using GARTATRO.Controllers;
using GARTATRO.WS.Exclude;

namespace GARTATRO.CF
{
    public partial class HelpdeskUsersActions
    {
        public static void ChangeMembers()
        {
            Page page = (Page)HttpContext.Current.Handler;
            HttpContext context = HttpContext.Current;
            JsReturnObject myJsReturnObject = new JsReturnObject();

            try
            {
                int webRoleId = int.Parse(context.Request["id"]);
                string[] selectedGroups = context.Request["selectedgroups"].Split(new[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);

                string sqlstr = "DELETE FROM tsysRoleMembers WHERE RoleID = @roleid";
                DB.ExecuteNonQuery(sqlstr, new[] {
                    DB.NewDBParameter("@roleid", webRoleId)
                });

                int counter = 0;
                string membersToReturn = "";
                foreach (string groupName in selectedGroups)
                {
                    string sqlstr2 = "INSERT tsysRoleMembers (RoleID, Member) VALUES (@roleid, @member)";

                    var parameters = new[] {
                        DB.NewDBParameter("@roleid", webRoleId),
                        DB.NewDBParameter("@member", groupName)
                    };

                    DB.ExecuteNonQuery(sqlstr2, parameters);

                    if (counter < 4)
                    {
                        if (counter != 0) membersToReturn += ", ";
                        if (counter == 3) membersToReturn += "...";
                        if (counter < 3) membersToReturn += groupName;
                        counter++;
                    }
                }

                WebroleController.UpdateWebRole(webRoleId);


                if (membersToReturn == "" && !WebroleController.GetCachedWebRoles().Any(c => c.Value.Members.Count > 0))
                {
                    myJsReturnObject.Emsg = "0";
                }
                else
                {
                    myJsReturnObject.Emsg = "1";                }

                myJsReturnObject.AddedRows.Add(new[] { HttpUtility.HtmlEncode(membersToReturn) });

            }
            catch (Exception ex)
            {
                if (ex.GetType() != typeof(Exceptions.CustomException))
                {
                    ErrorLogging.LogToFile(ex, "");
                }
                myJsReturnObject.Error = true;
                myJsReturnObject.Emsg = ex.Message;
            }
            //Return our result in JSON
            page.Response.Clear();
            page.Response.Write(myJsReturnObject.GetJson());
        }
    }
}
