using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using GARTATRO;
using GARTATRO.Enums;

namespace ASP
{
    // What no piece of ASP.hoverasset_aspx holds, written: its page inspector hooks, the user's relations row, the control
    // tree and the hover's card (an asset from the named query web50hover, an AD user, a helpdesk user; else "not found")
    // around the relations rows of hoverasset.aspx.cs.
    public partial class hoverasset_aspx
    {
        private static System.Reflection.MethodInfo @__PageInspector_SetTraceDataMethod = @__PageInspector_LoadHelper("SetTraceData");
        private static System.Reflection.MethodInfo @__PageInspector_BeginRenderTracingMethod = @__PageInspector_LoadHelper("BeginRenderTracing");
        private static System.Reflection.MethodInfo @__PageInspector_EndRenderTracingMethod = @__PageInspector_LoadHelper("EndRenderTracing");

        private HtmlTableRow @__BuildControluserrelationsdiv()
        {
            HtmlTableRow row = new HtmlTableRow();
            this.userrelationsdiv = row;
            row.ID = "userrelationsdiv";
            row.Cells.Add(this.@__BuildControl__control7());
            HtmlTableCell cell = new HtmlTableCell("td");
            IParserAccessor parser = cell;
            parser.AddParsedSubObject(this.@__BuildControl__control10());
            parser.AddParsedSubObject(this.@__BuildControlrelationsrepeateruser());
            parser.AddParsedSubObject(this.@__BuildControl__control16());
            row.Cells.Add(cell);
            return row;
        }

        private void @__BuildControlTree(hoverasset_aspx @__ctrl)
        {
            @__ctrl.EnableViewState = false;
            IParserAccessor parser = @__ctrl;
            parser.AddParsedSubObject(this.@__BuildControlassetrelationsdiv());
            parser.AddParsedSubObject(this.@__BuildControluserrelationsdiv());
            @__ctrl.SetRenderMethodDelegate(new RenderMethod(this.@__Render__control1));
        }

        private static void Line(HtmlTextWriter w, string label, object value)
        {
            if (value == null || value == DBNull.Value || value.ToString() == "") return;
            w.Write("<tr><td width=\"74\" align=\"right\" valign=\"top\"><strong>" + label + ":</strong>&nbsp;</td><td>" + HttpUtility.HtmlEncode(value.ToString()) + "</td></tr>\n");
        }

        private void @__Render__control1(HtmlTextWriter w, Control container)
        {
            DataRow r = ItemData.Rows.Count > 0 ? ItemData.Rows[0] : null;
            w.Write("<div class=\"hovercard\">\n<table>\n");
            if (type == HoverType.Asset && r != null)
            {
                w.Write("<tr><td width=\"74\" align=\"right\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/" + HttpUtility.HtmlEncode(r["icon"]) + "\" width=\"16\" height=\"16\"/></td><td><a href=\"" + General.PathPrefix() + "asset.aspx?AssetID=" + r["AssetID"] + "\"><strong>" + HttpUtility.HtmlEncode(r["AssetName"]) + "</strong></a></td></tr>\n");
                Line(w, "Type", r["AssetTypename"]);
                Line(w, "IP address", r["IPAddress"]);
                Line(w, "Domain", r["Domain"]);
                Line(w, "Description", r["Description"]);
                Line(w, "Last user", r["Username"].ToString() == "" ? "" : r["Userdomain"] + "\\" + r["Username"]);
                Line(w, "Last seen", r["Lastseen"]);
                w.Write("<tr><td></td><td>" + children + " children" + (inlocation ? ", in a location" : "") + " &middot; " + tasks + " tickets &middot; " + comments + " comments &middot; " + docs + " documents &middot; " + deploym + " deployments</td></tr>\n");
                if (assetrelationsdiv.Visible) assetrelationsdiv.RenderControl(w);
            }
            else if (type == HoverType.User && r != null)
            {
                w.Write("<tr><td width=\"74\" align=\"right\"><img alt=\"\" src=\"" + General.PathPrefix() + "images/user.png\" width=\"16\" height=\"16\"/></td><td><a href=\"" + General.PathPrefix() + "user.aspx?username=" + Server.UrlEncode(r["Username"].ToString()) + "&amp;userdomain=" + Server.UrlEncode(r["Userdomain"].ToString()) + "\"><strong>" + HttpUtility.HtmlEncode(r["Displayname"]) + "</strong></a> (" + HttpUtility.HtmlEncode(r["Userdomain"] + "\\" + r["Username"]) + ")</td></tr>\n");
                Line(w, "Description", r["Description"]);
                Line(w, "E-mail", r["email"]);
                Line(w, "Telephone", r["Telephone"]);
                Line(w, "OU", r["OU"]);
                if (lastlogon.Rows.Count > 0)
                    Line(w, "Last logon", lastlogon.Rows[0]["AssetName"] + " (" + lastlogon.Rows[0]["logontime"] + ")");
                if (userrelationsdiv.Visible) userrelationsdiv.RenderControl(w);
            }
            else if (type == HoverType.HelpdeskUser && r != null)
            {
                w.Write("<tr><td></td><td><strong>" + HttpUtility.HtmlEncode(r["name"]) + "</strong></td></tr>\n");
                Line(w, "E-mail", r["email"]);
                Line(w, "Telephone", r["telephone"]);
                Line(w, "Company", r["company"]);
                Line(w, "Department", r["department"]);
            }
            else
            {
                w.Write("<tr><td>Nothing found.</td></tr>\n");
            }
            w.Write("</table>\n</div>\n");
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.hoverasset_aspx.@__fileDependencies);
            this.Request.ValidateInput();
        }

        public override int GetTypeHashCode()
        {
            return 1431226117;
        }

        public override void ProcessRequest(HttpContext context)
        {
            base.ProcessRequest(context);
        }
    }
}
