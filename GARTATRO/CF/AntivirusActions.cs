using System;
using System.Web;
using System.Web.UI;

namespace GARTATRO.CF
{
    /// <summary>The anti-virus software names of tsysantivirus (~/Software/Antivirus/AntivirusActions.aspx): the add dialog
    /// (frmaddantivirus: name), a name's edit (tsysantivirus) and the delete link (deltsysantivirus). Written from the page's table and
    /// dialog.</summary>
    public static class AntivirusActions
    {
        public static void Load(object sender, EventArgs e)
        {
            HttpContext context = HttpContext.Current;
            Page objPage = (Page)context.Handler;
            string action = context.Request["action"];
            if (action == "deltsysantivirus")
            {
                AssetgroupsActions.Answer(objPage, () =>
                {
                    DB.ExecuteNonQuery("DELETE FROM tsysantivirus WHERE software = @name", DB.NewDBParameter("@name", context.Request["Software"] ?? ""));
                    AuditLog.Log(3, "Deleted anti-virus software: '" + context.Request["Software"] + "'. (Anti-virus software)", User.Current());
                    return new string[0];
                });
            }
            else if (action == "tsysantivirus")
            {
                string name = context.Request["value"];
                AssetgroupsActions.Answer(objPage, () =>
                {
                    Required(name);
                    DB.ExecuteNonQuery("UPDATE tsysantivirus SET software = @name WHERE software = @old", DB.NewDBParameter("@name", name.Trim()), DB.NewDBParameter("@old", context.Request["originalvalue"] ?? ""));
                    AuditLog.Log(1, "Altered anti-virus software: '" + context.Request["originalvalue"] + "' to '" + name.Trim() + "'. (Anti-virus software)", User.Current());
                    return new string[] { name.Trim() };
                });
            }
            else if (objPage.IsPostBack && action == "frmaddantivirus")
            {
                string name = context.Request["name"];
                AssetgroupsActions.Answer(objPage, () =>
                {
                    Required(name);
                    DB.ExecuteNonQuery("INSERT INTO tsysantivirus (software) VALUES (@name)", DB.NewDBParameter("@name", name.Trim()));
                    AuditLog.Log(2, "Added anti-virus software: '" + name.Trim() + "'. (Anti-virus software)", User.Current());
                    return new string[] { "<img src='" + General.PathPrefix() + "images/shield.png' width='16' height='16'/>", name.Trim() };
                });
            }
        }

        // the dialog's field is required
        static void Required(string name)
        {
            if ((name ?? "").Trim() == "")
                throw new Exceptions.CustomException("Please enter the anti-virus software's name.", "");
        }
    }
}
