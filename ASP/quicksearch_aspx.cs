/*
 * Renders a quick-search results page inside the main master page. FrameworkInitialize registers
 * two content templates, and their build methods attach render delegates, so all markup is written
 * straight to the HtmlTextWriter during rendering. The head part adds a JSON2 script reference.
 * The main part checks the current user's asset-management permission and runs web50fullsearch
 * with the "q" request value. It then redirects when exactly one row comes back; otherwise it
 * writes a striped table in which every hit links to goto.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GARTATRO;

namespace ASP
{
    public class quicksearch_aspx : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        public quicksearch_aspx()
        {
            AppRelativeVirtualPath = "~/quicksearch.aspx";
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            Title = "";
            MasterPageFile = "~/main.master";
            ResponseEncoding = "utf-8";
            EnableViewState = false;
            EnableEventValidation = false;
            InitializeCulture();
            AddContentTemplate("HeadContent", new CompiledTemplateBuilder(new BuildTemplateMethod(BuildHeadContent)));
            AddContentTemplate("MainContent", new CompiledTemplateBuilder(new BuildTemplateMethod(BuildMainContent)));
        }

        private void BuildHeadContent(Control ctrl)
        {
            ctrl.SetRenderMethodDelegate(new RenderMethod(RenderHeadContent));
        }

        private void RenderHeadContent(HtmlTextWriter writer, Control container)
        {
            writer.Write("\n    <script src=\"");
            // The web version is appended as a query string, so the script URL changes whenever
            // that value changes.
            writer.Write(ResolveUrl("~/js/JSON2.js?" + GARTATRO.General.GetWebversion(false)));
            writer.Write("\" type=\"text/javascript\" language=\"javascript\"></script>\n");
        }

        private void BuildMainContent(Control ctrl)
        {
            ctrl.SetRenderMethodDelegate(new RenderMethod(RenderMainContent));
        }

        private void RenderMainContent(HtmlTextWriter writer, Control container)
        {
            // The permission check runs before any search, so no query is executed until it has
            // been made.
            GARTATRO.User.Current().CheckRoleRedirect(GARTATRO.Enums.Permission.AccessAssetManagement);

            DataTable ds = new DataTable();
            // A missing or empty "q" skips the search, leaving an empty table and a header of "0
            // items found".
            if (Request["q"] != null && Request["q"] != "")
            {
                // For q = "pc", the parameters become "pc%" for @q and "%pc%" for @qf.
                string q = Request["q"] + "%";
                string qf = "%" + Request["q"] + "%";

                ds = GARTATRO.DB.ExecuteObject("web50fullsearch", true, DB.NewDBParameter("@q", q), DB.NewDBParameter("@qf", qf));
            }
            else
            {
                ds = new DataTable();
            }
            // The counter starts at 1, so the first row is plain, and rows 2, 4, 6 and so on get
            // class "ne".
            int kleur = 1;
            // With a single hit, the user goes straight to goto.aspx with the same s, t and l
            // values as the row links. Response.Redirect(string) ends the response by default, so
            // the table below is not written.
            if (ds.Rows.Count == 1) {
                DataRow dr = ds.Rows[0];
                Response.Redirect("goto.aspx?s=" + HttpUtility.UrlEncode(dr["searchfield"].ToString()) + "&t=" + dr["type"] + "&l=" + HttpUtility.UrlEncode(dr["line1"].ToString()));
            }

            writer.Write("\n    <table width=\"800\" border=\"0\" align=\"center\" cellpadding=\"8\" cellspacing=\"0\" class=\"smlauto\">\n      <tr>\n        <td width=\"827\" class=\"donkergrijsaf\"> <u>");
            writer.Write(HttpUtility.HtmlEncode(Request["q"]));
            writer.Write("&quot; -\n                    ");
            writer.Write(ds.Rows.Count);
            writer.Write("\n                    items found</td>\n          </tr>\n          <tr>\n            <td><table width=\"100%\" border=\"0\" cellpadding=\"2\" cellspacing=\"0\">\n              ");
            foreach (DataRow dr in ds.Rows)
            {
                writer.Write("\n              <tr ");
                if (kleur % 2 == 0)
                {
                    writer.Write("class=\"ne\" ");
                }
                writer.Write(">\n                <td width=\"24\" height=\"24\" align=\"right\" valign=\"top\" class=\"lijntje\"><a href=\"goto.aspx?s=");
                writer.Write(HttpUtility.UrlEncode(dr["searchfield"].ToString()));
                writer.Write("&amp;t=");
                writer.Write(HttpUtility.HtmlEncode(dr["type"]));
                writer.Write("&amp;l=");
                writer.Write(HttpUtility.UrlEncode(dr["line1"].ToString()));
                writer.Write("\"> <img src=\"");
                // Convert.ToInt32 throws on a DBNull or non-numeric "type", so every row must
                // carry a numeric type.
                writer.Write(GARTATRO.General.MakeSearchImageOK(dr["thumbnail"].ToString(), Convert.ToInt32(dr["type"])));
                writer.Write("\" border=\"0\" /></a></td>\n                <td valign=\"top\" class=\"lijntje\"><a href=\"goto.aspx?s=");
                writer.Write(HttpUtility.UrlEncode(dr["searchfield"].ToString()));
                writer.Write("&amp;t=");
                writer.Write(HttpUtility.HtmlEncode(dr["type"]));
                writer.Write("&amp;l=");
                writer.Write(HttpUtility.UrlEncode(dr["line1"].ToString()));
                writer.Write("\" class=\"clicklink\"> ");
                writer.Write(GARTATRO.General.MakeLineok(dr["line1"].ToString(), Request["q"]));
                // The lookup uses "Type" and "Thumbnail", while elsewhere it uses "type" and
                // "thumbnail". DataRow column lookup falls back to a case-insensitive match, so
                // both forms reach the same columns. Rows of type 4 also show their thumbnail text
                // in parentheses when it differs from line1.
                if (dr["Type"].ToString() == "4" && dr["line1"].ToString() != dr["Thumbnail"].ToString())
                {
                    writer.Write("&nbsp;<span class=\"sml\">(");
                    writer.Write(HttpUtility.HtmlEncode(dr["Thumbnail"]));
                    writer.Write(")</span>");
                }
                writer.Write("</a>&nbsp;<br />\n                  <span class=\"sml\"><a href=\"goto.aspx?s=");
                writer.Write(HttpUtility.UrlEncode(dr["searchfield"].ToString()));
                writer.Write("&amp;t=");
                writer.Write(HttpUtility.HtmlEncode(dr["type"].ToString()));
                writer.Write("&amp;l=");
                writer.Write(HttpUtility.UrlEncode(dr["line1"].ToString()));
                writer.Write("\"> ");
                writer.Write(HttpUtility.HtmlEncode(dr["line2"]));
                writer.Write("</a>&nbsp;</span></td>\n              </tr>\n              ");
                // The counter advances once per written row, so striping follows display order.
                kleur++;
            }
            writer.Write("\n            </table></td>\n          </tr>\n        </table></td>\n      </tr>\n    </table>\n");
        }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                // The "as" cast yields null when the context profile is not a DefaultProfile.
                return this.Context.Profile as System.Web.Profile.DefaultProfile;
            }
        }

        protected global_asax ApplicationInstance
        {
            get
            {
                // This yields null when the running application instance is not global_asax.
                return this.Context.ApplicationInstance as global_asax;
            }
        }
    }
}
