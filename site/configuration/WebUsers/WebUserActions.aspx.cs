/*
 * Renders one of two page fragments, chosen by the action request value, for users who pass the
 * EditConfiguration permission check. One fragment is a form with a single required group-name
 * text box. The other lets users choose which groups have website access. FrameworkInitialize
 * builds both forms by hand, and a page render delegate writes only the form picked by its
 * position in Controls, so the order the forms are added in matters. The access form reads the
 * stored comma-separated group list, takes those names out of a copy of the scanned group list
 * cached in Application state, and writes both lists as selects, flagging names found in the
 * cached problem list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GARTATRO;
using GARTATRO.Enums;

public class configuration_WebUsers_WebUserActions : NoViewStatePage, IReadOnlySessionState, IRequiresSessionState
{
    protected TextBox groupname;
    protected HtmlForm addgroupform;
    protected HtmlForm changewebsiteaccessfrm;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The permission check runs before the shared load handler is called.
        GARTATRO.User.Current().CheckRoleRedirect(Permission.EditConfiguration);
        GARTATRO.CF.WebUserActions.Load(sender, e);
    }

    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        InitializeCulture();

        addgroupform = new HtmlForm();
        addgroupform.ID = "addgroupform";
        addgroupform.Controls.Add(new LiteralControl("\r\n    <label>Groupname: </label>\r\n    "));
        groupname = new TextBox();
        groupname.ApplyStyleSheetSkin(this);
        groupname.ID = "groupname";
        groupname.CssClass = "required";
        addgroupform.Controls.Add(groupname);
        addgroupform.Controls.Add(new LiteralControl("\r\n"));
        // addgroupform is added first, so RenderPage reaches it as Controls[0]. Inserting another
        // control ahead of it would shift that index.
        Controls.Add(addgroupform);

        changewebsiteaccessfrm = new HtmlForm();
        changewebsiteaccessfrm.ID = "changewebsiteaccessfrm";
        // The form has no child controls, so its whole markup comes from
        // RenderChangeWebsiteAccessForm. It is added second and is therefore Controls[1].
        changewebsiteaccessfrm.SetRenderMethodDelegate(new RenderMethod(RenderChangeWebsiteAccessForm));
        Controls.Add(changewebsiteaccessfrm);

        // This delegate replaces normal rendering of the page's children, so a form appears only
        // when RenderPage renders it explicitly.
        SetRenderMethodDelegate(new RenderMethod(RenderPage));
    }

    private void RenderPage(HtmlTextWriter writer, Control container)
    {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        // An Expires of -1 together with the no-cache headers keeps browsers from reusing an
        // earlier response.
        Response.Expires = -1;

        // On a postback, or when action is missing or holds any other value, neither branch runs
        // and nothing is written.
        var mode = Request["action"];

        if (mode == "addGroup" && !IsPostBack)
        {
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n\r\n\r\n");
        }
        else if (mode == "changewebsiteaccess" && !IsPostBack)
        {
            // This loading indicator is written hidden, ahead of the access form.
            writer.Write("<div id=\"refreshinggroups\" style=\"display: none;\"><img src='");
            writer.Write(General.PathPrefix());
            writer.Write("images/loading.gif' /><div style='float:left;'>Refreshing ...</div></div>\r\n    ");
            container.Controls[1].RenderControl(writer);
            writer.Write("\r\n");
        }
    }

    private void RenderChangeWebsiteAccessForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n        ");

        List<string> foundADgroupsFull = new List<string>();
        List<string> foundADgroupsProblems = new List<string>();

        DataTable dt = DB.ExecuteDataset("SELECT WebsiteAccess FROM TsysConfig");

        // RemoveEmptyEntries drops blank items, so "A,,B," yields ["A","B"] and an empty cell
        // yields no current groups. Entries are not trimmed, so "A, B" yields " B".
        string[] groupsRaw = dt.Rows[0][0].ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

        // Both cached lists must exist. Otherwise the unused list stays empty and the warning
        // further down is written instead.
        if (Application["foundADgroups"] != null && Application["foundADgroupsproblems"] != null)
        {
            // The cached list is copied so that the removals below do not change the shared
            // Application value. The problem list is only read, so it is used directly.
            foundADgroupsFull = new List<string>((List<string>)Application["foundADgroups"]);
            foundADgroupsProblems = (List<string>)Application["foundADgroupsproblems"];

            try
            {
                foreach (string group in groupsRaw)
                {
                    // Matching ignores case, and only the first match is removed for each stored
                    // group. For example, cached ["Admins","Users"] with stored "admins" leaves
                    // ["Users"].
                    IEnumerable<string> match = foundADgroupsFull.Where(delegate(string x) { return x.ToLower() == group.ToLower(); });

                    if (match.Any())
                        foundADgroupsFull.Remove(match.First());
                }

                // Order List A-Z
                foundADgroupsFull = foundADgroupsFull.OrderBy(delegate(string a) { return a; }).ToList();
            }
            catch (Exception ex)
            {
                // After an exception is logged, the list is written as it stood at that moment,
                // possibly unsorted.
                ErrorLogging.LogToFile(ex);
            }
        }

        writer.Write("\r\n        <table>\r\n            <tr>\r\n                <td valign=\"top\">\r\n                    <b><img width=\"16\" hspace=\"1\" align=\"absbottom\" height=\"16\" alt=\"\" src=\"");
        writer.Write(General.PathPrefix());
        writer.Write("images/group.png\">&nbsp;Unused groups:</b>\r\n                    <br />\r\n                    <select multiple=\"multiple\" id=\"possiblegroups\">\r\n                        ");

        foreach (string group in foundADgroupsFull)
            WriteGroupOption(writer, group, foundADgroupsProblems);

        writer.Write("\r\n                    </select>\r\n                    ");

        // This is the inverse of the earlier Application check, so the warning shows exactly when
        // the unused list was not built.
        if (Application["foundADgroups"] == null || Application["foundADgroupsproblems"] == null)
        {
            writer.Write("\r\n                        <br class=\"clear\"/>\r\n                        <span style=\"color: #ff0000; margin-top: 5px; width: 290px; float: left;\">The website either has insufficient permissions to scan ");
            // The message says Active Directory when NetUtil.IsInDomain returns true, and Windows
            // otherwise.
            writer.Write(NetUtil.IsInDomain() ? "Active Directory" : "Windows");
            writer.Write(" groups or there are too many groups to be scanned.</span>\r\n                    ");
        }

        writer.Write(@"
                </td>
            </tr>
        </table>
        <table>
            <tr>
                <td valign=""top"">
                    <b><img width=""16"" hspace=""1"" align=""absbottom"" height=""16"" alt="""" src=""");
        writer.Write(General.PathPrefix());
        writer.Write("images/group.png\">&nbsp;Current groups:</b>\r\n                    <br />\r\n                    <select multiple=\"multiple\" id=\"currentgroups\">\r\n                        ");

        // Current groups are written in their stored order, unsorted and with their original
        // casing.
        foreach (string group in groupsRaw)
            WriteGroupOption(writer, group, foundADgroupsProblems);

        writer.Write("\r\n                    </select>\r\n                </td>\r\n            </tr>\r\n        </table>\r\n        <div style=\"margin-top: 10px;\">\r\n            <b><img width=\"16\" hspace=\"1\" align=\"absbottom\" height=\"16\" alt=\"\" src=\"");
        writer.Write(General.PathPrefix());
        writer.Write(@"images/group_error.png""/>&nbsp;Warnings</b><a href=""javascript:void(0);"" onclick=""createResolutionSetupDialog();""><img width=""12"" hspace=""1"" align=""absbottom"" height=""13"" alt="""" src=""" + General.PathPrefix() + @"images/question.png""/></a><a href=""javascript:void(0);"" onclick=""reloadGroups();return void(0);""><img width=""12"" hspace=""1"" align=""absbottom"" height=""13"" alt="""" src=""");
        writer.Write(General.PathPrefix());
        writer.Write("images/arrow_refresh.png\"/></a>\r\n    ");
        // the lost rest of the form, written plainly: a group typed in, the lists' moves, the current groups posted as selectedgroups
        writer.Write("</div>\r\n        <div style=\"margin-top: 10px;\"><label for=\"newgroup\">Add a Windows account or group (DOMAIN\\name): </label><input type=\"text\" id=\"newgroup\" />\r\n"
            + "            <a href=\"#\" class=\"btn\" id=\"addgroups\">Add</a> <a href=\"#\" class=\"btn\" id=\"removegroups\">Remove</a></div>\r\n"
            + "        <input type=\"hidden\" id=\"selectedgroups\" name=\"selectedgroups\" />\r\n        <a href=\"#\" class=\"btn\" id=\"savewebsiteaccess\">Save</a>\r\n    ");
    }

    /// <summary>
    /// Writes one option whose title, value and text are the HTML-encoded group name. data-uac is 1
    /// when problemGroups contains the exact string under List.Contains, which is case-sensitive,
    /// and 0 otherwise.
    /// </summary>
    private static void WriteGroupOption(HtmlTextWriter writer, string group, List<string> problemGroups)
    {
        writer.Write("\r\n                            <option title=\"");
        writer.Write(HttpUtility.HtmlEncode(group));
        writer.Write("\" value=\"");
        writer.Write(HttpUtility.HtmlEncode(group));
        writer.Write("\" data-uac=\"");
        writer.Write(problemGroups.Contains(group) ? 1 : 0);
        writer.Write("\">");
        writer.Write(HttpUtility.HtmlEncode(group));
        writer.Write("</option>    \r\n                        ");
    }
}
