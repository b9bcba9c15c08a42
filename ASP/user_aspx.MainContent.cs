using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using GARTATRO;
using GARTATRO.Enums;

namespace ASP
{
    // What no piece of ASP.user_aspx holds, written: its page inspector hooks, the control tree in ~/main.master and the page's
    // main content, the user (GARTATRO.WS.Useraspx.Load): details, manager and direct reports, the computers he was last
    // seen on, his asset relations (with the add form in edit mode, the elements the head's script looks up), his AD
    // groups, his helpdesk tickets and the user actions; in edit mode the picture opens its upload (data-upload) and the
    // helpdesk user's details that saveuser writes are shown.
    public partial class user_aspx : System.Web.SessionState.IRequiresSessionState
    {
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        private static System.Reflection.MethodInfo @__PageInspector_LoadHelper(string helperName)
        {
            Type helper = Type.GetType("Microsoft.VisualStudio.Web.PageInspector.Runtime.WebForms.TraceHelpers, Microsoft.VisualStudio.Web.PageInspector.Tracing, Version=14.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false, false);
            return helper == null ? null : helper.GetMethod(helperName);
        }

        private void @__PageInspector_BeginRenderTracing(object[] parameters)
        {
            if (@__PageInspector_BeginRenderTracingMethod != null) @__PageInspector_BeginRenderTracingMethod.Invoke(null, parameters);
        }

        private void @__PageInspector_EndRenderTracing(object[] parameters)
        {
            if (@__PageInspector_EndRenderTracingMethod != null) @__PageInspector_EndRenderTracingMethod.Invoke(null, parameters);
        }

        private void @__BuildControlTree(user_aspx @__ctrl)
        {
            @__ctrl.MasterPageFile = "~/main.master";
            @__ctrl.EnableViewState = false;
            @__ctrl.EnableEventValidation = false;
            @__ctrl.ResponseEncoding = "utf-8";
            this.InitializeCulture();
            this.AddContentTemplate("HeadContent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlHeadContent1)));
            this.AddContentTemplate("MainContent", new CompiledTemplateBuilder(new BuildTemplateMethod(this.@__BuildControlMainContent1)));
        }

        private void @__BuildControlMainContent1(Control @__ctrl)
        {
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__RenderMainContent1));
        }

        private static string H(object value)
        {
            return HttpUtility.HtmlEncode(value == null ? "" : value.ToString());
        }

        private static void Detail(HtmlTextWriter w, string label, object value)
        {
            if (value == null || value == DBNull.Value || value.ToString() == "") return;
            w.Write("<tr><td><strong>" + label + ":</strong></td><td>" + H(value) + "</td></tr>\n");
        }

        private static string UserLink(DataRow r)
        {
            return "<a href=\"" + General.PathPrefix() + "user.aspx?username=" + HttpUtility.UrlEncode(r["Username"].ToString()) + "&amp;userdomain=" + HttpUtility.UrlEncode(r["Userdomain"].ToString()) + "\">" + H(r["Displayname"].ToString() != "" ? r["Displayname"] : r["Username"]) + "</a>";
        }

        private void @__RenderMainContent1(HtmlTextWriter w, Control container)
        {
            if (string.IsNullOrEmpty(Request["username"]))
            {
                w.Write("<div id=\"userpage\">No user given.</div>\n");
                return;
            }
            DataRow u = dsuser.Rows[0];
            string username = u["username"].ToString(), userdomain = u["userdomain"].ToString();
            string query = "username=" + HttpUtility.UrlEncode(username) + "&amp;userdomain=" + HttpUtility.UrlEncode(userdomain);
            // the version that the upload and saveuser raise (PictureRenderer.ResetUserPictures), as the head's temp=1 and temp=0 addresses write it
            var versions = Application["UserThumbnailVersions"] as System.Collections.Generic.Dictionary<string, int>;
            w.Write("<div id=\"userpage\">\n<table><tr><td><img id=\"userPicture\" src=\"" + General.PathPrefix() + "Thumbnail.aspx?user=" + HttpUtility.UrlEncode(username) + "&amp;domain=" + HttpUtility.UrlEncode(userdomain) + "&amp;size=100" + (versions != null && versions.ContainsKey(userdomain + "\\" + username) ? "&amp;imageversion=" + versions[userdomain + "\\" + username] : "") + "\" width=\"100\" height=\"100\" alt=\"\"" + (editing ? " data-upload=\"" + General.PathPrefix() + "UserActions.aspx?action=imgupload&amp;" + query + "\"" : "") + "/></td>\n");
            w.Write("<td><h1 id=\"username\">" + H(existsInDatabase && u["displayname"].ToString() != "" ? u["displayname"] : username) + "</h1>" + H(userdomain + "\\" + username) + "</td></tr></table>\n");
            if (!existsInDatabase)
                w.Write("<div class=\"userblock\">This user was not found in the database.</div>\n");
            if (editing)
            {
                w.Write("<div class=\"userblock\"><input type=\"hidden\" name=\"delimg\" id=\"delimg\" value=\"0\"/><a href=\"#\" id=\"userPictureReset\">Reset picture</a> &middot; <a href=\"#\" id=\"saveUser\">Save</a> &middot; <a href=\"#\" id=\"deleteUser\">Delete user</a> &middot; <a href=\"" + General.PathPrefix() + "user.aspx?" + query + "\">Cancel</a></div>\n");
            }
            else if (GARTATRO.User.Current().IsInRole(Permission.EditData))
            {
                w.Write("<div class=\"userblock\"><a href=\"" + General.PathPrefix() + "user.aspx?" + query + "&amp;edit=1\">Edit user</a></div>\n");
            }

            w.Write("<table id=\"userdetails\">\n");
            if (existsInDatabase)
            {
                foreach (string[] f in new[] { new[] { "Description", "description" }, new[] { "E-mail", "email" }, new[] { "Telephone", "telephone" }, new[] { "Mobile", "mobile" }, new[] { "Fax", "fax" }, new[] { "Company", "company" }, new[] { "Department", "department" }, new[] { "Street", "street" }, new[] { "City", "city" }, new[] { "Zip", "zip" }, new[] { "Country", "country" }, new[] { "UPN", "upn" }, new[] { "OU", "ou" }, new[] { "Created", "whencreated" }, new[] { "Last scanned", "LastScanned" }, new[] { "Last changed", "Lastchanged" } })
                    Detail(w, f[0], u[f[1]]);
            }
            if (manager.Rows.Count > 0)
                w.Write("<tr><td><strong>Manager:</strong></td><td>" + UserLink(manager.Rows[0]) + "</td></tr>\n");
            if (underlings.Rows.Count > 0)
            {
                w.Write("<tr><td><strong>Direct reports:</strong></td><td>");
                foreach (DataRow r in underlings.Rows) w.Write(UserLink(r) + "<br/>");
                w.Write("</td></tr>\n");
            }
            w.Write("</table>\n");

            w.Write("<div class=\"userblock\"><h2>Last logged on to</h2>\n<table id=\"logoncomputers\">\n");
            foreach (DataRow r in logoncomputers.Rows)
                w.Write("<tr><td><a href=\"" + General.PathPrefix() + "asset.aspx?AssetID=" + r["AssetID"] + "\">" + H(r["AssetName"]) + "</a></td><td>" + H(r["logontime"]) + "</td></tr>\n");
            if (logoncomputers.Rows.Count == 0) w.Write("<tr><td>No data available</td></tr>\n");
            w.Write("</table></div>\n");

            w.Write("<div class=\"userblock\"><h2>Asset relations</h2>\n<table id=\"assetUserRelations\">\n<tr><th></th><th>Type</th><th></th><th>Asset</th><th>Start date</th><th>Comments</th></tr>\n");
            foreach (DataRow r in DsAssetUserRelations.Rows)
            {
                w.Write("<tr><td><img src=\"" + General.PathPrefix() + "images/" + H(r["iconType"]) + "\" width=\"16\" height=\"16\" alt=\"\"/></td><td>" + H(r["Type"]) + "</td><td><img src=\"" + General.PathPrefix() + "images/" + H(r["icon"]) + "\" width=\"16\" height=\"16\" alt=\"\"/></td>");
                w.Write("<td class=\"lef\"><a class=\"popup\" rel=\"" + r["AssetID"] + "\" href=\"" + General.PathPrefix() + "asset.aspx?AssetID=" + r["AssetID"] + "\">" + H(r["AssetName"]) + "</a></td>");
                string start = H(r["StartDate"] is DateTime ? ((DateTime)r["StartDate"]).ToString(GARTATRO.User.Current().DateFormat, CultureInfo.InvariantCulture) : "");
                // edit mode: the start date (in the user's date format) and comment that saveuser reads, posted once the row is edited
                if (editing)
                    w.Write("<td class=\"reldate\">" + start + "<input type=\"hidden\" name=\"startdate" + r["RelationID"] + "\" value=\"" + start + "\" disabled=\"disabled\"/></td><td class=\"changeComment\"><span>" + H(r["Comments"]) + "</span><input type=\"text\" name=\"usercomments" + r["RelationID"] + "\" value=\"" + H(r["Comments"]) + "\" disabled=\"disabled\" style=\"display:none\"/></td>");
                else
                    w.Write("<td>" + start + "</td><td>" + H(r["Comments"]) + "</td>");
                w.Write(editing ? "<td><img class=\"deleteRelation\" src=\"" + General.PathPrefix() + "images/delete.png\" alt=\"\"/><input type=\"hidden\" name=\"relation\" value=\"" + r["RelationID"] + "\"/></td></tr>\n" : "</tr>\n");
            }
            w.Write("</table>\n");
            if (editing)
            {
                w.Write("<div>Add a relation: <select id=\"addUserRelationTypeSelect\">");
                foreach (DataRow r in RelationTypes.Rows)
                    w.Write("<option value=\"" + r["RelationTypeID"] + "\" data-icon=\"" + H(r["iconType"]) + "\">" + H(r["ReverseName"]) + "</option>");
                w.Write("</select> start date <input type=\"text\" id=\"addUserRelationDate\"/> comment <input type=\"text\" id=\"addUserRelationComment\"/><input type=\"hidden\" id=\"addUserRelationAssetSelect\"/><input type=\"hidden\" id=\"addUserRelationHiddenAssetIcon\"/> <a href=\"#\" id=\"addUserRelationButton\">Select asset</a></div>\n");
            }
            w.Write("</div>\n");

            // edit mode: the helpdesk user's details that saveuser writes, each but info with its lock against scanning (ticked: the typed
            // value is kept over the AD one); for a user who has none, makehd (posted by the save) makes one
            if (editing)
            {
                DataRow hd = hduserdata.Rows.Count > 0 ? hduserdata.Rows[0] : null;
                w.Write("<div class=\"userblock\"><h2>Helpdesk user</h2>\n" + (hd == null ? "<label><input type=\"checkbox\" id=\"makehd\"/> Make a helpdesk user</label>\n" : "") + "<table id=\"hduserdetails\">\n<tr><th></th><th></th><th>Lock against scanning</th></tr>\n");
                foreach (string[] f in new[] { new[] { "Name", "name" }, new[] { "E-mail", "email" }, new[] { "Description", "description" }, new[] { "Address", "address" }, new[] { "Telephone", "telephone" }, new[] { "Mobile", "mobile" }, new[] { "Fax", "fax" }, new[] { "Company", "company" }, new[] { "Department", "department" } })
                    w.Write("<tr><td>" + f[0] + ":</td><td><input type=\"text\" name=\"" + f[1] + "\" value=\"" + H(hd == null ? null : hd[f[1]]) + "\"/></td><td><input type=\"checkbox\" name=\"" + f[1] + "Lock\"" + (hd != null && hd[f[1] + "Lock"] is bool && (bool)hd[f[1] + "Lock"] ? " checked=\"checked\"" : "") + "/></td></tr>\n");
                w.Write("<tr><td>Info:</td><td><textarea name=\"info\" rows=\"3\" cols=\"40\">" + H(hd == null ? null : hd["info"]) + "</textarea></td></tr>\n</table></div>\n");
            }

            if (DsADgroups.Rows.Count > 0)
            {
                w.Write("<div class=\"userblock\"><h2>Active Directory groups</h2>\n<table id=\"adgroups\">\n");
                foreach (DataRow r in DsADgroups.Rows)
                    w.Write("<tr><td>" + H(r["groupname"]) + "</td><td>" + H(r["Description"]) + "</td></tr>\n");
                w.Write("</table></div>\n");
            }

            if (tickets.Rows.Count > 0)
            {
                w.Write("<div class=\"userblock\"><h2>Helpdesk tickets</h2>\n<table id=\"usertickets\">\n");
                foreach (DataRow r in tickets.Rows)
                    w.Write("<tr><td><a href=\"" + General.PathPrefix() + "helpdesk/ticket.aspx?tid=" + r["ticketid"] + "\">#" + r["ticketid"] + " " + H(r["subject"]) + "</a></td><td>" + H(r["date"]) + "</td></tr>\n");
                w.Write("</table></div>\n");
            }

            if (DsBasic.Rows.Count + DsAdvanced.Rows.Count > 0)
            {
                w.Write("<div class=\"userblock\"><h2>Actions</h2>\n<ul id=\"useractions\">\n");
                foreach (DataTable t in new[] { DsBasic, DsAdvanced })
                    foreach (DataRow r in t.Rows)
                        w.Write("<li title=\"" + H(r["action"].ToString().Replace("{actionpath}", actionpath)) + "\">" + H(r["description"]) + "</li>\n");
                w.Write("</ul></div>\n");
            }
            w.Write("</div>\n");
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.user_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        public override int GetTypeHashCode()
        {
            return -1189306651;
        }

        public override void ProcessRequest(HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
