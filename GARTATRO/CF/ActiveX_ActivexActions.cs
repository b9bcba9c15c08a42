using System;
using System.Web;
using System.Web.UI;

namespace GARTATRO.CF
{
    /// <summary>The safe ActiveX GUIDs (tblSafeguids) of the software authorization page (~/Software/Authorization/ActivexActions.aspx):
    /// the add dialog (frmaddactivex: guid, remark), a cell's edit (tblSafeguids) and the delete link (deltblSafeguid). Written from the
    /// page's table and dialog.</summary>
    public static class ActiveX_ActivexActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            Page objPage = (Page)context.Handler;
            string action = context.Request["action"];
            if (action == "deltblSafeguid")
            {
                AssetgroupsActions.Answer(objPage, () =>
                {
                    DB.ExecuteNonQuery("DELETE FROM tblSafeguids WHERE guid = @guid", DB.NewDBParameter("@guid", context.Request["guid"] ?? ""));
                    AuditLog.Log(3, "Deleted safe ActiveX GUID: '" + context.Request["guid"] + "'. (Software authorization)", User.Current());
                    return new string[0];
                });
            }
            else if (action == "tblSafeguids")
            {
                // the edited cell's own field is not sent: its new text is value, the old one originalvalue
                string guid = context.Request["guid"] ?? context.Request["originalvalue"];
                string newGuid = context.Request["guid"] ?? context.Request["value"];
                string remark = context.Request["Remark"] ?? context.Request["value"];
                AssetgroupsActions.Answer(objPage, () =>
                {
                    Required(newGuid);
                    DB.ExecuteNonQuery("UPDATE tblSafeguids SET guid = @new, remark = @remark WHERE guid = @guid",
                        DB.NewDBParameter("@new", newGuid.Trim()), DB.NewDBParameter("@remark", remark ?? ""), DB.NewDBParameter("@guid", guid ?? ""));
                    AuditLog.Log(1, "Altered safe ActiveX GUID: '" + newGuid + "'. (Software authorization)", User.Current());
                    return new string[] { context.Request["value"] };
                });
            }
            else if (objPage.IsPostBack && action == "frmaddactivex")
            {
                string guid = context.Request["guid"], remark = context.Request["remark"] ?? "";
                AssetgroupsActions.Answer(objPage, () =>
                {
                    Required(guid);
                    DB.ExecuteNonQuery("INSERT INTO tblSafeguids (guid, remark) VALUES (@guid, @remark)", DB.NewDBParameter("@guid", guid.Trim()), DB.NewDBParameter("@remark", remark));
                    AuditLog.Log(2, "Added safe ActiveX GUID: '" + guid.Trim() + "'. (Software authorization)", User.Current());
                    return new string[] { "<img src='" + General.PathPrefix() + "images/activex.png' width='16' height='16'/>", guid.Trim(), remark };
                });
            }
        }

        // the dialog's GUID field is required
        static void Required(string guid)
        {
            if ((guid ?? "").Trim() == "")
                throw new Exceptions.CustomException("Please enter the ActiveX GUID.", "");
        }
    }
}
